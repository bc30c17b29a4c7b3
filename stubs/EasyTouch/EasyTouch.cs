// Stands in for EasyTouch (HedgehogTeam.EasyTouch): touch gesture recognition; with no touch screen here it stays idle.
namespace HedgehogTeam.EasyTouch
{
	/// <summary>
	/// The game's files only import this namespace and use none of its members; no touches come in
	/// here, so there is nothing to recognise or raise.
	/// </summary>
	public class EasyTouch : UnityEngine.MonoBehaviour
	{
	}
}
