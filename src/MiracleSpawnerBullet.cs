/*
 * Lazily created singleton that spawns pooled instances of FX assets by name from a SpawnPool
 * called "Bullet". The public SpawnerBullet goes through CreatePoolData. If the pool has no prefab
 * for that name yet, the asset bundle is loaded asynchronously, the prefab is registered with
 * CreatePrefabPool, and the spawn happens in the load callback. Otherwise the spawn happens at
 * once. Each instance is spawned under the caller's parent at a fixed far-off point and handed to
 * the optional callback. Despawner moves instances back under the pool group before returning
 * them, and DespawnerAll applies it to a copy of every spawned entry.
 */
using PathologicalGames;
using System;
using System.Collections.Generic;
using UnityEngine;

public class MiracleSpawnerBullet : MonoBehaviour
{
    private SpawnPool pool;
    public string poolName = "Bullet";
    /// <summary>
    /// Every instance is spawned at this point, 40000 units above the origin, before the callback
    /// gets it.
    /// </summary>
    private static readonly Vector3 netInstPos = new Vector3(0, 40000, 0);
    static private MiracleSpawnerBullet instance;
    /// <summary>
    /// With no instance set, the getter builds a new GameObject carrying this component. Awake also
    /// assigns the static, so the component that woke last becomes the singleton.
    /// </summary>
    static public MiracleSpawnerBullet Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject obj = new GameObject("PoolManagerBullet");
                instance = obj.AddComponent<MiracleSpawnerBullet>();
            }
            return instance;
        }
        set { instance = value; }
    }

    // Use this for initialization
    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        // Destroys the pool component and clears the static, so the next Instance access builds a
        // fresh manager.
        DestroyImmediate(pool);
        instance = null;
    }


    public int GetPoolSpawnerInstanceNum()
    {
        // Returns 0 until the first prefab has been registered and the pool exists.
        if (pool != null)
        {
            return pool._spawned.Count;
        }
        return 0;

    }

    /// <summary>
    /// When the pool exists and already knows the avatar, the spawn is synchronous. When the pool
    /// does not exist yet, the asset is always loaded first, even if another load for the same name
    /// is pending.
    /// </summary>
    public void CreatePoolData(string avatar, Transform parent, Action<Transform> action = null)
    {
        if (pool != null)
        {
            if (!pool.prefabs.ContainsKey(avatar))
            {
                GameObject temp = null;
                MiracleResourceManager.Instance.LoadAssetBundle(avatar,MiracleEnumType.TargetType.FX, typeof(GameObject), asset =>
                {
                    // The load may finish after this manager is destroyed. Unity's overloaded
                    // comparison then makes this false, and the spawn is skipped.
                    if (this != null)
                    {
                        temp = (GameObject)asset;

                        if (temp == null)
                        {
                            DebugUtil.LogError("Error : " + avatar);
                            return;
                        }
                        // Renames the asset to avatar so the name CreatePrefabPool registers
                        // matches the key that pool.prefabs is checked against on later calls.
                        temp.name = avatar;
                        CreatePrefabPool(temp.transform);
                        this.SpawnerBullet(temp.transform, parent, action);
                    }
                });
            }
            else
            {
                this.SpawnerBullet(pool.prefabs[avatar], parent, action);
            }
        }
        else
        {
            GameObject temp = null;
            MiracleResourceManager.Instance.LoadAssetBundle(avatar, MiracleEnumType.TargetType.FX, typeof(GameObject), asset =>
            {
                if (this != null)
                {
                    temp = (GameObject)asset;

                    if (temp == null)
                    {
                        DebugUtil.LogError("Error : " + avatar);
                        return;
                    }
                    temp.name = avatar;
                    CreatePrefabPool(temp.transform);
                    this.SpawnerBullet(temp.transform, parent, action);
                }
            });
        }
    }

    private void CreatePrefabPool(Transform spawTrans)
    {
        if (!PoolManager.Pools.ContainsKey(poolName))
        {
            pool = PoolManager.Pools.Create(poolName);
            // Places the pool's group under this manager at its local origin.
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
            Singleton<ToolHelper>.Instance.AddFXMiracleRemoveMatScript(spawTrans.gameObject);

            PrefabPool option = new PrefabPool(spawTrans);
            // No instances are made in advance. With culling on, despawned instances beyond 3 are
            // trimmed, using a cull delay of 10.
            option.preloadAmount = 0;
            option.cullDespawned = true;
            option.cullAbove = 3;
            option.cullDelay = 10;
            option.spawnPool = pool;
            pool.CreatePrefabPool(option);
        }
    }

    /// <summary>
    /// Returns nothing because the instance may only exist after an asynchronous load, so callers
    /// receive it through action.
    /// </summary>
    public void SpawnerBullet(string avatar, Transform parent, Action<Transform> action = null)
    {
        CreatePoolData(avatar, parent, action);
    }

    /// <summary>
    /// Router-Spawner network
    /// </summary>
    private Transform SpawnerBullet(Transform spawPrefab, Transform parent, Action<Transform> action = null)
    {
        // With no pool or no prefab, returns null and never calls action.
        if (null != spawPrefab && null != pool)
        {
            Transform instance = null;
            instance = pool.Spawn(spawPrefab, netInstPos, Quaternion.identity, parent);
            if (action != null)
            {
                // The callback runs before the ToolHelper script is added to the instance just
                // below.
                action(instance);
            }

            Singleton<ToolHelper>.Instance.AddFXMiracleRemoveMatScript(instance.gameObject);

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
        // Instances this pool did not spawn, or has already despawned, are ignored.
        if (pool != null && pool.IsSpawned(instance) && instance != null)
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
