/*
 * A single selectable pokemon entry. UpdateItem fills the icon, frame, corner mark, level and
 * "name+strength" text, colouring them from AnnounceModel by awake tier. Each lock or selection
 * property toggles its marker object as it is set. The lock setters read entrusPokemonInfo for the
 * disabled name colour, so that info must be set before they run.
 */
using UnityEngine;
using UnityEngine.UI;

public class EntrusPokemonItem : BaseUI {

	public Button EntrusSelectBtn;

	public GameObject lockedLowGO;
	public GameObject lockedLowLevGO;
	public GameObject lockedLowStrGO;
	public GameObject lockedSendGO;
	public GameObject SelectedGO;

	public Image PokemonHead;
	public Image PokemonWakeFrame;
	public Image PokemonCornerMark;
	public Text PokemonLvText;
	public Text PokemonDetailText;

	bool isLockedByAny;
	bool isLockedLowLev;
	bool isLockedLowStr;
	bool isLockedSend;
	bool isSelected;

	public PokemonInfo entrusPokemonInfo;

	/// <summary>
	/// True shows the generic lock marker and the disabled name colour. False clears the low-level
	/// and low-strength flags and their markers but leaves the name colour as it is.
	/// </summary>
	public bool IsLockedByAnyCase
	{
		get {
			return isLockedByAny;
		}
		set {
			isLockedByAny = value;
			lockedLowGO.SetActive (value);
			if (value) {
				PokemonDetailText.color = AnnounceModel.Instance.GetPokeNameDisColor (entrusPokemonInfo.PokeAwake);
			} else {
				IsLockedByLowLevel = false;
				IsLockedByLowStrength = false;
			}
		}
	}

	public bool IsLockedByLowLevel
	{
		get {
			return isLockedLowLev;
		}
		set {
			isLockedLowLev = value;
			lockedLowLevGO.SetActive (value);
		}
	}

	public bool IsLockedByLowStrength
	{
		get {
			return isLockedLowStr;
		}
		set {
			isLockedLowStr = value;
			lockedLowStrGO.SetActive (value);
		}
	}

	/// <summary>
	/// Shows the sent marker and, when true, the disabled name colour. This is independent of the
	/// other locks.
	/// </summary>
	public bool IsLockedBySend
	{
		get {
			return isLockedSend;
		}
		set {
			isLockedSend = value;
			lockedSendGO.SetActive (value);
			if (value) {
				PokemonDetailText.color = AnnounceModel.Instance.GetPokeNameDisColor (entrusPokemonInfo.PokeAwake);
			}
		}
	}

	public bool IsSelected
	{
		get {
			return isSelected;
		}
		set {
			isSelected = value;
			SelectedGO.SetActive (value);
		}
	}

	public void UpdateItem(PokemonInfo info)
	{
		// Tag*10+rank, for example tag 25 at rank 3 gives icon "253".
		int iconID = info.PokemonTag * 10 + info.PokemonRank;
		PokemonHead.sprite = GenericResourceManager.Instance.GetIcon (iconID.ToString ());
		PokemonWakeFrame.sprite = GenericResourceManager.Instance.GetSprite (AnnounceModel.Instance.GetCurrentColorFrame(info.PokeAwake));
		PokemonCornerMark.sprite = GenericResourceManager.Instance.GetSprite (AnnounceModel.Instance.GetCurrentColorCorner(info.PokeAwake));
		PokemonLvText.text = info.PokeLevel.ToString ();
		PokemonDetailText.text = string.Format("{0}+{1}", info.GetPokemonName(), info.PokemonStrenth);
		PokemonLvText.GetComponent<Outline>().effectColor = AnnounceModel.Instance.GetNumberOutLineColor (info.PokeAwake);
		PokemonDetailText.color = AnnounceModel.Instance.GetPokeNameColor (info.PokeAwake);
		// Stored last; the lines above read from info directly.
		entrusPokemonInfo = info;
	}
}
