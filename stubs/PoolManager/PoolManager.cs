// Stand-in of PathologicalGames PoolManager (object pooling plug-in): the named pools of the program.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	public static class PoolManager
	{
		public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
	}

	/// <summary>
	/// The pools by name.
	/// </summary>
	public class SpawnPoolsDict
	{
		private readonly Dictionary<string, SpawnPool> pools = new Dictionary<string, SpawnPool>();

		public SpawnPool this[string poolName]
		{
			get { return pools[poolName]; }
		}

		public bool ContainsKey(string poolName)
		{
			return pools.ContainsKey(poolName);
		}

		/// <summary>
		/// Makes a pool on a new GameObject named poolName + "Pool".
		/// </summary>
		public SpawnPool Create(string poolName)
		{
			return Create(poolName, new GameObject(poolName + "Pool"));
		}

		/// <summary>
		/// Makes a pool on the given GameObject; its transform is the pool's group.
		/// </summary>
		public SpawnPool Create(string poolName, GameObject owner)
		{
			SpawnPool pool = owner.AddComponent<SpawnPool>();
			pool.poolName = poolName;
			pools[poolName] = pool;
			return pool;
		}

		/// <summary>
		/// Destroys the pool's GameObject, and with it the pool and its instances.
		/// </summary>
		public bool Destroy(string poolName)
		{
			SpawnPool pool;
			if (!pools.TryGetValue(poolName, out pool))
			{
				return false;
			}
			pools.Remove(poolName);
			Object.Destroy(pool.gameObject);
			return true;
		}

		internal void Remove(SpawnPool pool)
		{
			if (pool.poolName != null && pools.ContainsKey(pool.poolName) && pools[pool.poolName] == pool)
			{
				pools.Remove(pool.poolName);
			}
		}
	}
}
