// Stand-in of PathologicalGames PoolManager (object pooling plug-in): a pool that hands out instances of its prefabs and takes them back for reuse.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	public class SpawnPool : MonoBehaviour
	{
		public string poolName = "";

		/// <summary>
		/// Prefab pools to be made for this pool.
		/// </summary>
		public List<PrefabPool> _perPrefabPoolOptions = new List<PrefabPool>();

		/// <summary>
		/// The prefabs of this pool by name (in any case: a prefab loaded from its bundle is named after the bundle's lower-case path).
		/// </summary>
		public Dictionary<string, Transform> prefabs = new Dictionary<string, Transform>(System.StringComparer.OrdinalIgnoreCase);

		/// <summary>
		/// The instances that are out of the pool now.
		/// </summary>
		public List<Transform> _spawned = new List<Transform>();

		private readonly List<PrefabPool> _prefabPools = new List<PrefabPool>();

		/// <summary>
		/// The transform that pooled instances are kept under.
		/// </summary>
		public Transform group
		{
			get { return transform; }
		}

		public void CreatePrefabPool(PrefabPool prefabPool)
		{
			if (prefabPool.prefab == null || GetPrefabPool(prefabPool.prefab) != null)
			{
				return;
			}
			prefabPool.spawnPool = this;
			_prefabPools.Add(prefabPool);
			prefabs[prefabPool.prefab.name] = prefabPool.prefab;
			prefabPool.PreloadInstances();
		}

		public PrefabPool GetPrefabPool(Transform prefab)
		{
			for (int i = 0; i < _prefabPools.Count; i++)
			{
				if (_prefabPools[i].prefab == prefab)
				{
					return _prefabPools[i];
				}
			}
			return null;
		}

		public Transform Spawn(string prefabName)
		{
			return Spawn(prefabs[prefabName]);
		}

		public Transform Spawn(Transform prefab)
		{
			return Spawn(prefab, Vector3.zero, Quaternion.identity, null);
		}

		public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot)
		{
			return Spawn(prefab, pos, rot, null);
		}

		/// <summary>
		/// Reuses a despawned instance of the prefab, or makes a new one, places it and puts it
		/// under parent (under the group when parent is null).
		/// </summary>
		public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot, Transform parent)
		{
			PrefabPool prefabPool = GetPrefabPool(prefab);
			if (prefabPool == null)
			{
				prefabPool = new PrefabPool(prefab);
				CreatePrefabPool(prefabPool);
			}
			Transform inst = prefabPool.SpawnInstance(pos, rot);
			if (inst == null)
			{
				return null;
			}
			inst.parent = parent != null ? parent : group;
			_spawned.Add(inst);
			inst.gameObject.BroadcastMessage("OnSpawned", this, SendMessageOptions.DontRequireReceiver);
			return inst;
		}

		/// <summary>
		/// Deactivates the instance and keeps it under the group for reuse.
		/// </summary>
		public void Despawn(Transform instance)
		{
			for (int i = 0; i < _prefabPools.Count; i++)
			{
				if (_prefabPools[i].DespawnInstance(instance))
				{
					_spawned.Remove(instance);
					return;
				}
			}
			Debug.LogError(string.Format("SpawnPool {0}: {1} is not an instance of this pool", poolName, instance != null ? instance.name : "null"));
		}

		public void Despawn(Transform instance, float seconds)
		{
			StartCoroutine(DespawnAfter(instance, seconds));
		}

		private IEnumerator DespawnAfter(Transform instance, float seconds)
		{
			yield return new WaitForSeconds(seconds);
			if (instance != null && IsSpawned(instance))
			{
				Despawn(instance);
			}
		}

		public void DespawnAll()
		{
			List<Transform> spawned = new List<Transform>(_spawned);
			for (int i = 0; i < spawned.Count; i++)
			{
				Despawn(spawned[i]);
			}
		}

		public bool IsSpawned(Transform instance)
		{
			return _spawned.Contains(instance);
		}

		/// <summary>
		/// A destroyed pool leaves PoolManager.Pools and destroys its instances.
		/// </summary>
		private void OnDestroy()
		{
			PoolManager.Pools.Remove(this);
			StopAllCoroutines();
			for (int i = 0; i < _prefabPools.Count; i++)
			{
				_prefabPools[i].SelfDestruct();
			}
			_prefabPools.Clear();
			_spawned.Clear();
			prefabs.Clear();
		}
	}
}
