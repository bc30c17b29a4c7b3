// Stand-in for UnityEngine.EventSystems.EventSystem: the scene's event system, EventSystem.current while enabled.
namespace UnityEngine.EventSystems
{
	public class EventSystem : UIBehaviour
	{
		public static EventSystem current { get; set; }

		protected override void OnEnable()
		{
			base.OnEnable();
			current = this;
		}

		protected override void OnDisable()
		{
			if (current == this) current = null;
			base.OnDisable();
		}

		/// <summary>No pointer exists here (nothing is raycast), so no pointer is ever over an object.</summary>
		public bool IsPointerOverGameObject() { return false; }

		public bool IsPointerOverGameObject(int pointerId) { return false; }
	}
}
