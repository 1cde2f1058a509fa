// Stand-in of the Unity engine: navigation (no baked mesh here: every point is walkable, paths are straight lines).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ObstacleAvoidanceType
	{
		NoObstacleAvoidance = 0,
		LowQualityObstacleAvoidance = 1,
		MedQualityObstacleAvoidance = 2,
		GoodQualityObstacleAvoidance = 3,
		HighQualityObstacleAvoidance = 4
	}

	public struct NavMeshHit
	{
		public Vector3 position { get; set; }
		public float distance { get; set; }
	}

	public sealed class NavMeshPath
	{
		internal Vector3[] m_Corners = new Vector3[0];

		public Vector3[] corners { get { return (Vector3[])m_Corners.Clone(); } }
	}

	public sealed class NavMesh
	{
		private static readonly List<string> s_Layers = new List<string> { "Default", "Not Walkable", "Jump" };

		// The nearest walkable point is the point itself.
		public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
		{
			NavMeshHit h = new NavMeshHit();
			h.position = sourcePosition;
			h.distance = 0f;
			hit = h;
			return true;
		}

		public static bool CalculatePath(Vector3 sourcePosition, Vector3 targetPosition, int areaMask, NavMeshPath path)
		{
			path.m_Corners = new Vector3[] { sourcePosition, targetPosition };
			return true;
		}

		// Nothing blocks a straight line: false, with the hit at the target.
		public static bool Raycast(Vector3 sourcePosition, Vector3 targetPosition, out NavMeshHit hit, int areaMask)
		{
			NavMeshHit h = new NavMeshHit();
			h.position = targetPosition;
			h.distance = Vector3.Distance(sourcePosition, targetPosition);
			hit = h;
			return false;
		}

		// Unity 4's navigation layers: the three built in, then the project's in the order first named.
		public static int GetNavMeshLayerFromName(string layerName)
		{
			// Unity returns -1 for a layer name the project does not define, but here an unknown
			// name is added as the next index, and -1 comes only once 32 names exist.
			int i = s_Layers.IndexOf(layerName);
			if (i >= 0)
			{
				return i;
			}
			if (s_Layers.Count >= 32)
			{
				return -1;
			}
			s_Layers.Add(layerName);
			return s_Layers.Count - 1;
		}
	}

	/// <summary>Moves its transform in a straight line toward its destination at its speed as frames pass.</summary>
	public sealed class NavMeshAgent : Behaviour
	{
		private static readonly List<NavMeshAgent> s_Agents = new List<NavMeshAgent>();
		private static bool s_TaskAdded;
		private Vector3 m_Destination;
		private bool m_HasPath;

		public NavMeshAgent()
		{
			if (!s_TaskAdded)
			{
				s_TaskAdded = true;
				PlayerLoop.AddFrameTask(Tick);
			}
			s_Agents.Add(this);
		}

		public float speed { get; set; } = 3.5f;
		public float angularSpeed { get; set; } = 120f;
		public float acceleration { get; set; } = 8f;
		public float stoppingDistance { get; set; }
		public float radius { get; set; } = 0.5f;
		public float height { get; set; } = 2f;
		public float baseOffset { get; set; }
		public int avoidancePriority { get; set; } = 50;
		public ObstacleAvoidanceType obstacleAvoidanceType { get; set; } = ObstacleAvoidanceType.HighQualityObstacleAvoidance;
		public int walkableMask { get; set; } = -1;

		public Vector3 destination
		{
			get { return m_HasPath ? m_Destination : transform.position; }
			set { SetDestination(value); }
		}

		public bool SetDestination(Vector3 target)
		{
			if (!isActiveAndEnabled)
			{
				return false;
			}
			m_Destination = target;
			m_HasPath = true;
			return true;
		}

		/// <summary>
		/// The agent moves at full speed from its first frame and ignores its acceleration, radius
		/// and avoidance settings, which Unity's agent uses to speed up and steer round others.
		/// </summary>
		private void Step(float dt)
		{
			if (!m_HasPath || !isActiveAndEnabled)
			{
				return;
			}
			Transform t = transform;
			Vector3 to = m_Destination - t.position;
			float dist = to.magnitude;
			if (dist <= Math.Max(stoppingDistance, 1e-4f))
			{
				if (dist <= 1e-4f)
				{
					m_HasPath = false;
				}
				return;
			}
			float step = Math.Min(speed * dt, dist - Math.Min(stoppingDistance, dist));
			Vector3 dir = to / dist;
			t.position += dir * step;
			Vector3 flat = new Vector3(dir.x, 0f, dir.z);
			if (flat.sqrMagnitude > 1e-8f)
			{
				t.rotation = Quaternion.RotateTowards(t.rotation, Quaternion.LookRotation(flat), angularSpeed * dt);
			}
		}

		private static void Tick()
		{
			float dt = Time.deltaTime;
			s_Agents.RemoveAll(a => a.m_Destroyed);
			foreach (NavMeshAgent a in s_Agents.ToArray())
			{
				if (a.m_GameObject != null && !a.m_GameObject.m_IsAsset)
				{
					a.Step(dt);
				}
			}
		}
	}

	public sealed class NavMeshObstacle : Behaviour
	{
		public bool carving { get; set; }
		public float radius { get; set; } = 0.5f;
		public float height { get; set; } = 2f;
	}
}
