// Stand-in of PathologicalGames PoolManager (object pooling plug-in): the instances of one prefab in a pool, spawned and despawned, with preloading and culling.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	public class PrefabPool
	{
		public Transform prefab;
		public SpawnPool spawnPool;

		/// <summary>
		/// Instances made, despawned, when the prefab pool is created.
		/// </summary>
		public int preloadAmount = 1;

		/// <summary>
		/// When set, despawned instances above cullAbove are destroyed, cullMaxPerPass at a time,
		/// every cullDelay seconds.
		/// </summary>
		public bool cullDespawned = false;
		public int cullAbove = 50;
		public int cullDelay = 60;
		public int cullMaxPerPass = 5;

		private readonly List<Transform> spawned = new List<Transform>();
		private readonly List<Transform> despawned = new List<Transform>();
		private bool cullingActive;

		public PrefabPool(Transform prefab)
		{
			this.prefab = prefab;
		}

		private int totalCount
		{
			get { return spawned.Count + despawned.Count; }
		}

		internal void PreloadInstances()
		{
			while (totalCount < preloadAmount)
			{
				Transform inst = NewInstance(Vector3.zero, Quaternion.identity);
				inst.gameObject.SetActive(false);
				despawned.Add(inst);
			}
		}

		internal Transform SpawnInstance(Vector3 pos, Quaternion rot)
		{
			Transform inst;
			despawned.RemoveAll(t => t == null);
			if (despawned.Count > 0)
			{
				inst = despawned[0];
				despawned.RemoveAt(0);
				inst.position = pos;
				inst.rotation = rot;
			}
			else
			{
				inst = NewInstance(pos, rot);
			}
			spawned.Add(inst);
			inst.gameObject.SetActive(true);
			return inst;
		}

		private Transform NewInstance(Vector3 pos, Quaternion rot)
		{
			Transform inst = (Transform)Object.Instantiate(prefab, pos, rot);
			inst.name = prefab.name + (totalCount + 1).ToString("000");
			inst.parent = spawnPool.group;
			return inst;
		}

		/// <summary>
		/// Takes the instance back when it is one of this prefab's spawned instances.
		/// </summary>
		internal bool DespawnInstance(Transform inst)
		{
			if (inst == null || !spawned.Remove(inst))
			{
				return false;
			}
			inst.gameObject.BroadcastMessage("OnDespawned", spawnPool, SendMessageOptions.DontRequireReceiver);
			inst.gameObject.SetActive(false);
			inst.parent = spawnPool.group;
			despawned.Add(inst);
			if (cullDespawned && !cullingActive && totalCount > cullAbove)
			{
				cullingActive = true;
				spawnPool.StartCoroutine(CullDespawned());
			}
			return true;
		}

		private IEnumerator CullDespawned()
		{
			yield return new WaitForSeconds(cullDelay);
			while (totalCount > cullAbove && despawned.Count > 0)
			{
				for (int i = 0; i < cullMaxPerPass && totalCount > cullAbove && despawned.Count > 0; i++)
				{
					Transform inst = despawned[0];
					despawned.RemoveAt(0);
					if (inst != null)
					{
						Object.Destroy(inst.gameObject);
					}
				}
				yield return new WaitForSeconds(cullDelay);
			}
			cullingActive = false;
		}

		internal void SelfDestruct()
		{
			foreach (Transform inst in despawned)
			{
				if (inst != null)
				{
					Object.Destroy(inst.gameObject);
				}
			}
			foreach (Transform inst in spawned)
			{
				if (inst != null)
				{
					Object.Destroy(inst.gameObject);
				}
			}
			despawned.Clear();
			spawned.Clear();
		}
	}
}
