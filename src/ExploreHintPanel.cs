/*
 * Popup panel with no members of its own; all of its behaviour comes from BasePopupPanel.
 */
using UnityEngine;


public class ExploreHintPanel : BasePopupPanel
{
}
