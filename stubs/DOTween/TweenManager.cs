// Stands in for DOTween's TweenManager and DOTweenComponent (DG.Tweening.Core): the list of live tweens and the hidden object whose Update moves them.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	/// <summary>
	/// Live top-level tweens. The first tween made creates a hidden DontDestroyOnLoad GameObject
	/// "[DOTween]" carrying the driver; the engine calls its Update each frame, which advances every
	/// playing tween by Time.deltaTime (so Time.timeScale applies) times DOTween.timeScale and the
	/// tween's own timeScale. When the driver is destroyed (StandInEngine.Reset) the live tweens are
	/// dropped with it, and the next tween made creates a new driver.
	/// </summary>
	internal static class TweenManager
	{
		internal static readonly List<Tween> tweens = new List<Tween>();
		static DOTweenComponent driver;

		internal static void Add(Tween t)
		{
			EnsureDriver();
			t.isPlaying = DOTween.defaultAutoPlay;
			tweens.Add(t);
		}

		internal static void Remove(Tween t)
		{
			tweens.Remove(t);
		}

		static void EnsureDriver()
		{
			if (driver != null) return;
			var go = new GameObject("[DOTween]");
			go.hideFlags = HideFlags.HideAndDontSave;
			Object.DontDestroyOnLoad(go);
			driver = go.AddComponent<DOTweenComponent>();
		}

		internal static void Update(float deltaTime)
		{
			foreach (Tween t in tweens.ToArray())
			{
				if (!t.active || !t.isPlaying) continue;
				Object unityTarget = t.target as Object;
				if (!ReferenceEquals(unityTarget, null) && unityTarget == null)
				{
					// Safe mode: a tween whose target was destroyed is killed without callbacks.
					t.onKill = null;
					t.DoKill();
					continue;
				}
				t.Advance(deltaTime * t.timeScale * DOTween.timeScale);
			}
		}

		internal static void DriverDestroyed(DOTweenComponent c)
		{
			if (c != driver) return;
			driver = null;
			foreach (Tween t in tweens.ToArray())
			{
				t.onKill = null;
				t.DoKill();
			}
		}
	}

	/// <summary>The driver: its Update advances the tweens.</summary>
	internal sealed class DOTweenComponent : MonoBehaviour
	{
		void Update()
		{
			TweenManager.Update(Time.deltaTime);
		}

		void OnDestroy()
		{
			TweenManager.DriverDestroyed(this);
		}
	}
}
