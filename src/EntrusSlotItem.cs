/*
 * Holds the state of one of the panel's three party slots: the pokemon tag it holds, where its
 * model goes, and the arrow, highlight and special flags. Setting ShowArrow, ShowSelectedEffect or
 * IsSpecialSlot forwards the value to the linked 3D slot when one is set. HasPokemonSlot is plain
 * state.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class EntrusSlotItem : BaseUI {

	public Button ChangeBtn;

	EntrusSlotItem3D slotItem3D;

	/// <summary>
	/// Zero means empty; EntrusPanel skips zero when building the send list.
	/// </summary>
	[HideInInspector]
	public int SlotPokemonID;
	[HideInInspector]
	public Vector3 SlotPosition;
	bool showArrow;
	bool showSelectedEffect;
	bool isSpecialSlot;
	bool hasPokemonSlot;

	public EntrusSlotItem3D SlotItem3D {
		get {
			return slotItem3D;
		}
		set {
			slotItem3D = value;
		}
	}

	/// <summary>
	/// The last model ID loaded for this slot, used to unload it when a different pokemon replaces
	/// it. It starts at 0.
	/// </summary>
	public int OldPokeModelID {
		get;
		set;
	}

	public bool ShowArrow
	{
		get {
			return showArrow;
		}
		set {
			showArrow = value;
			if (slotItem3D != null)
			{
				slotItem3D.ShowArrow(value);
			}
		}
	}

	public bool ShowSelectedEffect
	{
		get {
			return showSelectedEffect;
		}
		set {
			showSelectedEffect = value;
			if (slotItem3D != null)
			{
				slotItem3D.ShowSelectedEffect(value);
			}
		}
	}

	public bool IsSpecialSlot
	{
		get {
			return isSpecialSlot;
		}
		set {
			isSpecialSlot = value;
			if (slotItem3D != null)
			{
				slotItem3D.ShowSpecialSlot(value);
			}
		}
	}

	public bool HasPokemonSlot
	{
		get {
			return hasPokemonSlot;
		}
		set {
			hasPokemonSlot = value;
		}
	}
}
