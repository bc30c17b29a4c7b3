// Stand-in for UnityEngine.UI.ContentSizeFitter: a component the game only finds and enables or disables.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	[RequireComponent(typeof(RectTransform))]
	public class ContentSizeFitter : UIBehaviour
	{
	}
}
