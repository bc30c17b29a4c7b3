/*
 * Popup whose one button quits the application; its listener is added before the base class sets
 * up its events.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class DialogQuitApPanel : BasePopupPanel
{
	public Button BtnQuit;

	protected override void InitEvent()
	{
        BtnQuit.onClick.AddListener(() =>
                {
                    Application.Quit();
				});
		base.InitEvent();
	}
}
