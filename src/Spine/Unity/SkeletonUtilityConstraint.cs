/*
 * Base for bone constraints: when enabled it finds its SkeletonUtilityBone and the SkeletonUtility
 * above it and registers itself there, and when disabled it unregisters.
 */
using UnityEngine;

namespace Spine.Unity {
	[RequireComponent(typeof(SkeletonUtilityBone))]
	[ExecuteInEditMode]
	public abstract class SkeletonUtilityConstraint : MonoBehaviour {
		protected SkeletonUtilityBone utilBone;
		protected SkeletonUtility skeletonUtility;

		public abstract void DoUpdate();

		protected virtual void OnEnable () {
			utilBone = GetComponent<SkeletonUtilityBone>();
			// A SkeletonUtility must exist on this object or an ancestor, or the next line throws.
			skeletonUtility = transform.GetComponentInParent<SkeletonUtility>();
			skeletonUtility.RegisterConstraint(this);
		}

		protected virtual void OnDisable () {
			skeletonUtility.UnregisterConstraint(this);
		}
	}
}
