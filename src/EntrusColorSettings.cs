/*
 * Copies three sets of seven inspector-editable colours into the AnnounceModel singleton when the
 * component wakes. The sets are awake-level number outlines, pokemon names, and names of pokemon
 * that cannot be chosen. Other code then reads the colours from AnnounceModel instead of from this
 * component. Anything that reads those AnnounceModel fields before this Awake has run sees
 * whatever values they held beforehand.
 */
using UnityEngine;

public class EntrusColorSettings : MonoBehaviour {

	/// <summary>
	/// Each group has one colour per awake tier, in the order white, green, cyan, blue, purple,
	/// orange, red. Changing a default here only matters when the scene object does not override it
	/// in the inspector.
	/// </summary>
	[Header("精灵觉醒等级数字描边颜色")]
	public Color PokeAwakeOutWhiteColor = Color.white;
	public Color PokeAwakeOutGreenColor = Color.green;
	public Color PokeAwakeOutCyanColor = Color.cyan;
	public Color PokeAwakeOutBlueColor = Color.blue;
	public Color PokeAwakeOutPurpleColor = Color.yellow;
	public Color PokeAwakeOutOrangeColor = Color.yellow;
	public Color PokeAwakeOutRedColor = Color.red;

	[Header("精灵名字字体颜色")]
	public Color PokeAwakeNameWhiteColor = Color.white;
	public Color PokeAwakeNameGreenColor = Color.green;
	public Color PokeAwakeNameCyanColor = Color.cyan;
	public Color PokeAwakeNameBlueColor = Color.blue;
	public Color PokeAwakeNamePurpleColor = Color.yellow;
	public Color PokeAwakeNameOrangeColor = Color.yellow;
	public Color PokeAwakeNameRedColor = Color.red;

	[Header("不可选精灵名字字体颜色")]
	public Color NotAllowWhiteColor = Color.white;
	public Color NotAllowGreenColor = Color.green;
	public Color NotAllowCyanColor = Color.cyan;
	public Color NotAllowBlueColor = Color.blue;
	public Color NotAllowPurpleColor = Color.yellow;
	public Color NotAllowOrangeColor = Color.yellow;
	public Color NotAllowRedColor = Color.red;

	/// <summary>
	/// Each assignment pairs a field with the AnnounceModel field of the same tier and group.
	/// Adding a tier means adding both the field here and the matching assignment, or the model
	/// keeps its old value for that tier.
	/// </summary>
	void Awake ()
	{
		AnnounceModel.Instance.awakeWhiteOut = PokeAwakeOutWhiteColor;
		AnnounceModel.Instance.awakeGreenOut = PokeAwakeOutGreenColor;
		AnnounceModel.Instance.awakeCyanOut = PokeAwakeOutCyanColor;
		AnnounceModel.Instance.awakeBlueOut = PokeAwakeOutBlueColor;
		AnnounceModel.Instance.awakePurpleOut = PokeAwakeOutPurpleColor;
		AnnounceModel.Instance.awakeOrangeOut = PokeAwakeOutOrangeColor;
		AnnounceModel.Instance.awakeRedOut = PokeAwakeOutRedColor;

		AnnounceModel.Instance.awakeWhiteName = PokeAwakeNameWhiteColor;
		AnnounceModel.Instance.awakeGreenName = PokeAwakeNameGreenColor;
		AnnounceModel.Instance.awakeCyanName = PokeAwakeNameCyanColor;
		AnnounceModel.Instance.awakeBlueName = PokeAwakeNameBlueColor;
		AnnounceModel.Instance.awakePurpleName = PokeAwakeNamePurpleColor;
		AnnounceModel.Instance.awakeOrangeName = PokeAwakeNameOrangeColor;
		AnnounceModel.Instance.awakeRedName = PokeAwakeNameRedColor;

		AnnounceModel.Instance.disableWhite = NotAllowWhiteColor;
		AnnounceModel.Instance.disableGreen = NotAllowGreenColor;
		AnnounceModel.Instance.disableCyan = NotAllowCyanColor;
		AnnounceModel.Instance.disableBlue = NotAllowBlueColor;
		AnnounceModel.Instance.disablePurple = NotAllowPurpleColor;
		AnnounceModel.Instance.disableOrange = NotAllowOrangeColor;
		AnnounceModel.Instance.disableRed = NotAllowRedColor;
	}
}
