/*
 * Lazily created singleton that pools instances loaded by name from "Other" asset bundles into a
 * SpawnPool called "Item". Loaded transforms are cached in a per-manager dictionary keyed by
 * avatar. CreatePoolData loads asynchronously only when that cache lacks the name. Otherwise it
 * registers the prefab and spawns synchronously. Instances are spawned under the caller's parent
 * at a fixed far-off point and passed to the optional callback. OnDestroy clears the cache, the
 * pool field and the static, so a new manager starts from nothing.
 */
using PathologicalGames;
using System;
using System.Collections.Generic;
using UnityEngine;

public class MiracleSpawnerItem : MonoBehaviour
{
    private SpawnPool pool;
    public string poolName = "Item";
    /// <summary>
    /// Every instance is spawned at this point, 40000 units above the origin, before the callback
    /// gets it.
    /// </summary>
    private static readonly Vector3 netInstPos = new Vector3(0, 40000, 0);
    static private MiracleSpawnerItem instance;
    static public MiracleSpawnerItem Instance
    {
        get
        {
            if (null == instance)
            {
                GameObject obj = new GameObject("PoolManagerItem");
                // Awake is empty, so the static is set only here or through the setter.
                instance = obj.AddComponent<MiracleSpawnerItem>();
            }
            return instance;
        }
        set { instance = value; }
    }

    Dictionary<String, Transform> prefabs = new Dictionary<string, Transform>();
    // Use this for initialization
    void Awake()
    {
    }

    void OnDestroy()
    {
        DestroyImmediate(pool);
        prefabs.Clear();
        pool = null;
        instance = null;
    }

    private void CreatePoolData(string avatar, Transform parent, Action<Transform> action = null)
    {
        if (pool != null)
        {
            if (!pool.prefabs.ContainsKey(avatar))
            {

                // On a cache miss, the load is started and the method returns. Registration and
                // spawning then happen only inside the callback.
                if (!prefabs.ContainsKey(avatar))
                {
                        MiracleResourceManager.Instance.LoadAssetBundle(avatar,MiracleEnumType.TargetType.Other, typeof(GameObject), asset =>
                        {
						Transform svatarInfoTrans = ((GameObject)asset).transform;

                            // Checked again inside the callback because two loads for the same
                            // avatar can be pending, and the second must not call Add again.
                            if (!prefabs.ContainsKey(avatar))
                            {
                                prefabs.Add(avatar, svatarInfoTrans);
                            }

                            CreatePrefabPool(prefabs[avatar]);
                            SpawnerItem(prefabs[avatar], parent, action);
                        });

                    return;
                }

                CreatePrefabPool(prefabs[avatar]);
                SpawnerItem(prefabs[avatar], parent, action);
            }
            else
            {
                // The pool already holds this avatar, so the transform cached in prefabs from an
                // earlier load is spawned directly.
                SpawnerItem(prefabs[avatar], parent, action);
            }
        }
        else
        {

            if (!prefabs.ContainsKey(avatar))
            {
                MiracleResourceManager.Instance.LoadAssetBundle(avatar,MiracleEnumType.TargetType.Other, typeof(GameObject), asset =>
                {
				Transform svatarInfoTrans = ((GameObject)asset).transform;

                    if (!prefabs.ContainsKey(avatar))
                    {
                        prefabs.Add(avatar, svatarInfoTrans);
                    }

                    CreatePrefabPool(prefabs[avatar]);
                    SpawnerItem(prefabs[avatar], parent, action);
				});

                return;
            }
            CreatePrefabPool(prefabs[avatar]);
            SpawnerItem(prefabs[avatar], parent, action);
        }
    }
    private void CreatePrefabPool(Transform spawTrans)
    {
        // If the manager was destroyed before a load callback runs, registration is skipped.
        // OnDestroy has nulled pool, so the SpawnerItem call that follows returns null without
        // calling action.
        if (null != this)
        {
            if (!PoolManager.Pools.ContainsKey(poolName))
            {
                pool = PoolManager.Pools.Create(poolName);
                pool.group.parent = transform;
                pool.group.localPosition = Vector3.zero;
                pool.group.localRotation = Quaternion.identity;
            }
            else
            {
                pool = PoolManager.Pools[poolName];
            }

            if (!pool.prefabs.ContainsKey(spawTrans.name))
            {
                PrefabPool option = new PrefabPool(spawTrans);
                option.preloadAmount = 0;
                option.cullDespawned = true;
                // No instances are made in advance. With culling on, despawned instances beyond
                // one are trimmed, using a cull delay of 10.
                option.cullAbove = 1;
                option.cullDelay = 10;
                option.spawnPool = pool;
                pool.CreatePrefabPool(option);

            }
        }
    }

    public void SpawnerItem(string avatar, Transform parent, Action<Transform> action = null)
    {
        CreatePoolData(avatar, parent, action);
    }


    /// <summary>
    /// Router-Spawner network
    /// </summary>
    private Transform SpawnerItem(Transform spawPrefab, Transform parent, Action<Transform> action = null)
    {
        if (null != spawPrefab && null != pool)
        {
            Transform instance = null;
            instance = pool.Spawn(spawPrefab, netInstPos, Quaternion.identity, parent);
            if (action != null)
            {
                action(instance);
            }

            return instance;
        }
        return null;
    }

    /// <summary>
    /// Let the object return to the object pool
    /// </summary>
    /// <param name="instance"></param>
    public void Despawner(Transform instance)
    {
        if (null != pool && pool.IsSpawned(instance) && instance != null)
        {
            // Moves the instance back under the pool group, undoing the caller's parent set at
            // spawn.
            instance.parent = pool.group;

            pool.Despawn(instance);
        }
    }
    /// <summary>
    /// Release all instances
    /// </summary>
    public void DespawnerAll()
    {
        if (pool != null)
        {
            // Iterates over a copy because each Despawn removes entries from _spawned.
            List<Transform> instanceList = new List<Transform>(pool._spawned);
            for (int i = 0; i < instanceList.Count; i++)
            {
                this.Despawner(instanceList[i]);
            }
            pool.DespawnAll();
        }
    }
}
