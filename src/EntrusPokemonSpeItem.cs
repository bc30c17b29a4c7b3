/*
 * Exposes one button, RemoveEntrusBtn, and adds no logic to BaseUI.
 */
using UnityEngine;
using UnityEngine.UI;

public class EntrusPokemonSpeItem : BaseUI {

	public Button RemoveEntrusBtn;

}
