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

	public enum NavMeshPathStatus
	{
		PathComplete = 0,
		PathPartial = 1,
		PathInvalid = 2
	}

	public struct NavMeshHit
	{
		public Vector3 position { get; set; }
		public Vector3 normal { get; set; }
		public float distance { get; set; }
		public int mask { get; set; }
		public bool hit { get; set; }
	}

	public sealed class NavMeshPath
	{
		internal Vector3[] m_Corners = new Vector3[0];

		public Vector3[] corners { get { return (Vector3[])m_Corners.Clone(); } }
		public NavMeshPathStatus status { get; internal set; } = NavMeshPathStatus.PathInvalid;

		public int GetCornersNonAlloc(Vector3[] results)
		{
			int n = Math.Min(results.Length, m_Corners.Length);
			Array.Copy(m_Corners, results, n);
			return n;
		}

		public void ClearCorners()
		{
			m_Corners = new Vector3[0];
			status = NavMeshPathStatus.PathInvalid;
		}
	}

	public sealed class NavMesh
	{
		public const int AllAreas = -1;

		private static readonly List<string> s_Layers = new List<string> { "Default", "Not Walkable", "Jump" };

		// The nearest walkable point is the point itself.
		public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
		{
			NavMeshHit h = new NavMeshHit();
			h.position = sourcePosition;
			h.normal = Vector3.up;
			h.distance = 0f;
			h.mask = 1;
			h.hit = true;
			hit = h;
			return true;
		}

		public static bool CalculatePath(Vector3 sourcePosition, Vector3 targetPosition, int areaMask, NavMeshPath path)
		{
			path.m_Corners = new Vector3[] { sourcePosition, targetPosition };
			path.status = NavMeshPathStatus.PathComplete;
			return true;
		}

		// Nothing blocks a straight line: false, with the hit at the target.
		public static bool Raycast(Vector3 sourcePosition, Vector3 targetPosition, out NavMeshHit hit, int areaMask)
		{
			NavMeshHit h = new NavMeshHit();
			h.position = targetPosition;
			h.normal = Vector3.up;
			h.distance = Vector3.Distance(sourcePosition, targetPosition);
			h.mask = 1;
			h.hit = false;
			hit = h;
			return false;
		}

		// Unity 4's navigation layers: the three built in, then the project's in the order first named.
		public static int GetNavMeshLayerFromName(string layerName)
		{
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
		private bool m_Stopped;
		private Vector3 m_Velocity;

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
		public bool autoBraking { get; set; } = true;
		public bool autoRepath { get; set; } = true;
		public bool autoTraverseOffMeshLink { get; set; } = true;
		public bool updatePosition { get; set; } = true;
		public bool updateRotation { get; set; } = true;
		public bool isOnNavMesh { get { return isActiveAndEnabled; } }
		public bool pathPending { get { return false; } }
		public bool isPathStale { get { return false; } }
		public bool hasPath { get { return m_HasPath; } }
		public Vector3 velocity { get { return m_Velocity; } set { m_Velocity = value; } }
		public Vector3 desiredVelocity { get { return m_HasPath && !m_Stopped ? (m_Destination - transform.position).normalized * speed : Vector3.zero; } }
		public Vector3 nextPosition { get { return transform.position; } set { transform.position = value; } }
		public Vector3 steeringTarget { get { return m_HasPath ? m_Destination : transform.position; } }
		public NavMeshPathStatus pathStatus { get { return m_HasPath ? NavMeshPathStatus.PathComplete : NavMeshPathStatus.PathInvalid; } }

		public Vector3 destination
		{
			get { return m_HasPath ? m_Destination : transform.position; }
			set { SetDestination(value); }
		}

		public float remainingDistance
		{
			get { return m_HasPath ? Vector3.Distance(transform.position, m_Destination) : 0f; }
		}

		public NavMeshPath path
		{
			get
			{
				NavMeshPath p = new NavMeshPath();
				if (m_HasPath)
				{
					NavMesh.CalculatePath(transform.position, m_Destination, walkableMask, p);
				}
				return p;
			}
			set { SetPath(value); }
		}

		public bool SetDestination(Vector3 target)
		{
			if (!isActiveAndEnabled)
			{
				return false;
			}
			m_Destination = target;
			m_HasPath = true;
			m_Stopped = false;
			return true;
		}

		public bool SetPath(NavMeshPath path)
		{
			Vector3[] c = path != null ? path.m_Corners : new Vector3[0];
			if (c.Length == 0)
			{
				ResetPath();
				return false;
			}
			return SetDestination(c[c.Length - 1]);
		}

		public bool CalculatePath(Vector3 targetPosition, NavMeshPath path)
		{
			return NavMesh.CalculatePath(transform.position, targetPosition, walkableMask, path);
		}

		public void ResetPath()
		{
			m_HasPath = false;
			m_Velocity = Vector3.zero;
		}

		public void Stop()
		{
			m_Stopped = true;
			m_Velocity = Vector3.zero;
		}

		public void Stop(bool stopUpdates)
		{
			Stop();
		}

		public void Resume()
		{
			m_Stopped = false;
		}

		public bool Warp(Vector3 newPosition)
		{
			transform.position = newPosition;
			ResetPath();
			return true;
		}

		public void Move(Vector3 offset)
		{
			transform.position += offset;
		}

		private void Step(float dt)
		{
			if (!m_HasPath || m_Stopped || !isActiveAndEnabled)
			{
				m_Velocity = Vector3.zero;
				return;
			}
			Transform t = transform;
			Vector3 to = m_Destination - t.position;
			float dist = to.magnitude;
			if (dist <= Math.Max(stoppingDistance, 1e-4f))
			{
				m_Velocity = Vector3.zero;
				if (dist <= 1e-4f)
				{
					m_HasPath = false;
				}
				return;
			}
			float step = Math.Min(speed * dt, dist - Math.Min(stoppingDistance, dist));
			Vector3 dir = to / dist;
			m_Velocity = dir * (dt > 0f ? step / dt : 0f);
			if (updatePosition)
			{
				t.position += dir * step;
			}
			Vector3 flat = new Vector3(dir.x, 0f, dir.z);
			if (updateRotation && flat.sqrMagnitude > 1e-8f)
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
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
		public Vector3 velocity { get; set; }
	}
}
