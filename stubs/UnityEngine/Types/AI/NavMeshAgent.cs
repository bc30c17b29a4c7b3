// Stand-in for UnityEngine.AI.NavMeshAgent and NavMeshPath: no nav mesh; the agent walks the straight line to its destination.
using UnityEngine;

namespace UnityEngine.AI
{
	public sealed class NavMeshPath
	{
		internal Vector3[] m_Corners = new Vector3[0];

		public Vector3[] corners => (Vector3[])m_Corners.Clone();
	}

	public sealed class NavMeshAgent : Behaviour
	{
		bool m_HasPath;
		Vector3 m_Destination;
		Vector3 m_Velocity;

		public float speed { get; set; } = 3.5f;
		public float angularSpeed { get; set; } = 120f;
		public float acceleration { get; set; } = 8f;
		public float stoppingDistance { get; set; }
		public bool isStopped { get; set; }
		public bool updateRotation { get; set; } = true;

		public bool hasPath => m_HasPath;
		public Vector3 velocity => m_Velocity;

		public Vector3 destination
		{
			get => m_HasPath ? m_Destination : transform.position;
			set => SetDestination(value);
		}

		public float remainingDistance => m_HasPath ? Vector3.Distance(transform.position, m_Destination) : 0f;

		public NavMeshPath path
		{
			get
			{
				NavMeshPath p = new NavMeshPath();
				if (m_HasPath) p.m_Corners = new[] { transform.position, m_Destination };
				return p;
			}
		}

		public bool SetDestination(Vector3 target)
		{
			if (!isActiveAndEnabled) return false;
			m_Destination = target;
			m_HasPath = true;
			if (GetComponent<NavMeshAgentMotion>() == null) gameObject.AddComponent<NavMeshAgentMotion>();
			return true;
		}

		public void ResetPath()
		{
			m_HasPath = false;
			m_Velocity = Vector3.zero;
		}

		// One frame's walk: straight at the destination at full speed, turning to face the way it goes; the path ends
		// on arrival.
		internal void Step(float deltaTime)
		{
			m_Velocity = Vector3.zero;
			if (!m_HasPath || isStopped || !isActiveAndEnabled || deltaTime <= 0f) return;
			Vector3 from = transform.position;
			Vector3 to = Vector3.MoveTowards(from, m_Destination, speed * deltaTime);
			Vector3 flat = new Vector3(to.x - from.x, 0f, to.z - from.z);
			if (updateRotation && flat.sqrMagnitude > 1e-8f) transform.rotation = Quaternion.LookRotation(flat);
			transform.position = to;
			m_Velocity = (to - from) / deltaTime;
			if (Vector3.Distance(to, m_Destination) <= Mathf.Max(stoppingDistance, 1e-4f)) m_HasPath = false;
		}
	}

	// Moves the agent on its object each frame (an agent is not a script, so the frame loop doesn't call it).
	sealed class NavMeshAgentMotion : MonoBehaviour
	{
		void Update()
		{
			NavMeshAgent agent = GetComponent<NavMeshAgent>();
			if (agent != null) agent.Step(Time.deltaTime);
		}
	}
}
