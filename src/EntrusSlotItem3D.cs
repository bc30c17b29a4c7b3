/*
 * Toggles the scene objects of one 3D slot: its arrow, its selection effect, and either the common
 * or the special slot look, never both.
 */
using UnityEngine;

public class EntrusSlotItem3D : ImplMonoBehaviour {

	public GameObject ArrowGO;
	public GameObject CommonSlotGO;
	public GameObject SpecialSlotGO;
	public GameObject SelectedEffect;

	public void ShowArrow(bool value)
	{
		ArrowGO.SetActive (value);
	}

	public void ShowSpecialSlot(bool value)
	{
		CommonSlotGO.SetActive (!value);
		SpecialSlotGO.SetActive (value);
	}

	public void ShowSelectedEffect(bool value)
	{
		SelectedEffect.SetActive (value);
	}
}
