// Stand-in for UnityEngine.UI.Mask and RectMask2D: masking components (nothing is drawn, so nothing is clipped); RectMask2D still tests raycast points against its rect.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	[DisallowMultipleComponent]
	[RequireComponent(typeof(RectTransform))]
	public class Mask : UIBehaviour
	{
	}

	[DisallowMultipleComponent]
	[RequireComponent(typeof(RectTransform))]
	public class RectMask2D : UIBehaviour
	{
		public RectTransform rectTransform { get { return transform as RectTransform; } }

		/// <summary>A disabled mask lets every point through; otherwise only points inside its rect.</summary>
		public virtual bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
		{
			if (!isActiveAndEnabled) return true;
			return RectTransformUtility.RectangleContainsScreenPoint(rectTransform, sp, eventCamera);
		}

		public virtual void PerformClipping() { }
	}
}
