// Stand-in for UnityEngine.MonoBehaviour: scripts with a lifecycle, coroutines and Invoke timers.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, enableCalled, started;

		public bool useGUILayout { get; set; } = true;

		public Coroutine StartCoroutine(IEnumerator routine) { return StandInEngine.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine(string methodName) { return StandInEngine.StartCoroutine(this, methodName, null, false); }
		public Coroutine StartCoroutine(string methodName, object value) { return StandInEngine.StartCoroutine(this, methodName, value, true); }
		public void StopCoroutine(IEnumerator routine) { StandInEngine.StopCoroutine(this, routine); }
		public void StopCoroutine(Coroutine routine) { StandInEngine.StopCoroutine(this, routine); }
		public void StopCoroutine(string methodName) { StandInEngine.StopCoroutine(this, methodName); }
		public void StopAllCoroutines() { StandInEngine.StopAllCoroutines(this); }

		public void Invoke(string methodName, float time) { StandInEngine.Invoke(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { StandInEngine.Invoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { StandInEngine.CancelInvoke(this, null); }
		public void CancelInvoke(string methodName) { StandInEngine.CancelInvoke(this, methodName); }
		public bool IsInvoking() { return StandInEngine.IsInvoking(this, null); }
		public bool IsInvoking(string methodName) { return StandInEngine.IsInvoking(this, methodName); }

		public static void print(object message) { Debug.Log(message); }
	}
}
