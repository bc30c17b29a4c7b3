// Stands in for spine-unity's SkeletonGraphic (Spine.Unity): a Spine skeleton shown in the UI, its animations run by the frame loop.
using System;
using UnityEngine;

namespace Spine.Unity
{
	/// <summary>
	/// Holds the skeleton and its AnimationState and advances the state by Time.deltaTime in Update,
	/// so track events (Complete ...) fire on the frame loop. Nothing is drawn. A MonoBehaviour here
	/// (spine-unity derives it from MaskableGraphic): the game only uses it as a component.
	/// </summary>
	public class SkeletonGraphic : MonoBehaviour
	{
		[NonSerialized] Spine.AnimationState state;
		[NonSerialized] Skeleton skeleton;

		public Spine.AnimationState AnimationState
		{
			get { return state ?? (state = new Spine.AnimationState()); }
		}

		public Skeleton Skeleton
		{
			get { return skeleton ?? (skeleton = new Skeleton()); }
		}

		void Update()
		{
			if (state != null) state.Update(Time.deltaTime);
		}
	}
}
