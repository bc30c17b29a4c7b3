// Stands in for spine-unity's SkeletonUtility and SkeletonUtilityBone (Spine.Unity): bone-following GameObjects and the constraints registered on them.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Spine.Unity
{
	/// <summary>
	/// Keeps the constraints that SkeletonUtilityConstraint.OnEnable registers and calls their
	/// DoUpdate each frame. SkeletonUtilityConstraint is the game's own copy (src/Spine/Unity), built
	/// after this library, so it is taken here as a MonoBehaviour and its DoUpdate found by name.
	/// </summary>
	public class SkeletonUtility : MonoBehaviour
	{
		readonly List<KeyValuePair<MonoBehaviour, Action>> constraintComponents = new List<KeyValuePair<MonoBehaviour, Action>>();

		public void RegisterConstraint(MonoBehaviour constraint)
		{
			var doUpdate = (Action)Delegate.CreateDelegate(typeof(Action), constraint, "DoUpdate");
			constraintComponents.Add(new KeyValuePair<MonoBehaviour, Action>(constraint, doUpdate));
		}

		public void UnregisterConstraint(MonoBehaviour constraint)
		{
			constraintComponents.RemoveAll(c => ReferenceEquals(c.Key, constraint));
		}

		void Update()
		{
			foreach (KeyValuePair<MonoBehaviour, Action> c in constraintComponents.ToArray())
				if (c.Key != null && c.Key.enabled) c.Value();
		}
	}

	/// <summary>A GameObject that follows one bone; the stand-in has no bones, so it only marks the object.</summary>
	public class SkeletonUtilityBone : MonoBehaviour
	{
	}
}
