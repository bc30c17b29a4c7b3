// Stands in for Master Audio (DarkTonic.MasterAudio): the sound-group mixer.
namespace DarkTonic.MasterAudio
{
	/// <summary>The game's files only import this namespace and call none of its members; its sounds go through AudioManager.</summary>
	public class MasterAudio : UnityEngine.MonoBehaviour
	{
	}
}
