/*
 * Singleton that persists across scenes and pools instances loaded by name from "Other" asset
 * bundles into a SpawnPool called "Horse". SpawnerHorse(string) always parents the instance under
 * this manager and goes through CreatePoolData. If the pool lacks the prefab, the bundle is loaded
 * asynchronously, the transform is cached, the prefab is registered and the instance is spawned at
 * the origin in the callback. Otherwise the spawn happens at once. Despawner can reset a
 * renderer's property block before returning an instance. DespawnerExcept returns every instance
 * but one. DespawnerAll first drops destroyed entries from the pool's spawned list.
 */
using System;
using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;

public class MiracleSpawnerHorse : MonoBehaviour
{
    private SpawnPool pool;
    public string poolName = "Horse";

    static private MiracleSpawnerHorse instance;
    static public MiracleSpawnerHorse Instance
    {
        get
        {
            if (null == instance)
            {
                GameObject obj = new GameObject("PoolManagerHorse");
                // The object is made persistent here, and Awake repeats this for the component.
                instance = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleSpawnerHorse>(obj);

                DontDestroyOnLoad(obj);
            }

            return instance;
        }
        set { instance = value; }
    }

    /// <summary>
    /// Per-manager cache of loaded transforms keyed by avatar. A duplicate name is not added twice.
    /// </summary>
    private Dictionary<String, Transform> prefabs = new Dictionary<string, Transform>();

    // Use this for initialization
    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    void OnDestroy()
    {
        DestroyImmediate(pool);
        instance = null;
    }

    private void CreatePoolData(string avatar, Transform parent, Action<Transform> action = null)
    {
        if (pool != null)
        {
            // A later call takes this path only if the loaded asset's own name equals avatar,
            // because CreatePrefabPool registers it under spawTrans.name and the asset is not
            // renamed.
            if (!pool.prefabs.ContainsKey(avatar))
            {

                MiracleResourceManager.Instance.LoadAssetBundle(avatar, MiracleEnumType.TargetType.Other, typeof(GameObject), asset =>
                {
                // A null asset logs an error tagged 1, the spawn does not happen and the callback
                // is never called.
                Transform svatarInfoTrans = null != asset ? ((GameObject)asset).transform : null;
                    if (null != svatarInfoTrans)
                    {
                        if (!prefabs.ContainsKey(avatar))
                        {
                            prefabs.Add(avatar, svatarInfoTrans);
                        }
                        CreatePrefabPool(svatarInfoTrans);
                        SpawnerHorse(svatarInfoTrans, parent, action);
                    }
                    else
                    {
                        UnityEngine.Debug.LogError("avatar load exception1:" + avatar);
                    }

                });
            }
            else
            {
                SpawnerHorse(pool.prefabs[avatar], parent, action);
            }
        }
        else
        {
            // With no pool yet, every call starts its own load. The ContainsKey check inside the
            // callback stops a second pending load from adding the same key.
            MiracleResourceManager.Instance.LoadAssetBundle(avatar, MiracleEnumType.TargetType.Other, typeof(GameObject), asset =>
            {
            Transform svatarInfoTrans = null != asset ? ((GameObject)asset).transform : null;
                if (null != svatarInfoTrans)
                {
                    if (!prefabs.ContainsKey(avatar))
                    {
                        prefabs.Add(avatar, svatarInfoTrans);
                    }
                    CreatePrefabPool(svatarInfoTrans);
                    SpawnerHorse(svatarInfoTrans, parent, action);

                }
                else
                {
                    // The tag 2 tells this failure apart from the one logged when the pool already
                    // existed.
                    UnityEngine.Debug.LogError("avatar load exception2:" + avatar);
                }

            });
        }
    }

    private void CreatePrefabPool(Transform spawTrans)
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
            // No instances are made in advance. With culling on, despawned instances beyond one
            // are trimmed, using a cull delay of 10.
            option.cullAbove = 1;
            option.cullDelay = 10;
            option.spawnPool = pool;
            pool.CreatePrefabPool(option);
        }
    }

    /// <summary>
    /// Callers cannot choose a parent. Every instance is placed under this manager's transform.
    /// </summary>
    public void SpawnerHorse(string avatar, Action<Transform> action = null)
    {
        CreatePoolData(avatar, this.transform, action);
    }


    /// <summary>
    /// Router-Spawner network
    /// </summary>
    private void SpawnerHorse(Transform spawPrefab, Transform parent, Action<Transform> action = null)
    {
        if (null != spawPrefab && null != pool)
        {
            Transform instance = null;
            instance = pool.Spawn(spawPrefab, Vector3.zero, Quaternion.identity, parent);
            // If Spawn returns null, the callback is not called.
            if (action != null && null != instance)
            {
                action(instance);
            }
        }
    }

    /// <summary>
    /// Let the object return to the object pool
    /// </summary>
    /// <param name="instance"></param>
    public void Despawner(Transform instance)
    {
        if (null != pool && pool.IsSpawned(instance) && instance != null)
        {
            // In that edition, only the first SkinnedMeshRenderer found on the instance or its
            // children has its property block cleared.
            if (MiracleGameManager.Instance.isSplitPackageEdition)
            {
                //需要重置材质属性。因为材质属性会存储在shader上
                SkinnedMeshRenderer meshRenderer = instance.GetComponentInChildren<SkinnedMeshRenderer>();
                if (meshRenderer != null)
                {
                    meshRenderer.SetPropertyBlock(null);
                }
            }
            // Moves the instance back under the pool group before it is despawned.
            instance.parent = pool.group;
            pool.Despawn(instance);
        }
    }

    /// <summary>
    /// Returns every spawned instance to the pool except the one passed in. Destroyed entries are
    /// skipped, and the pool itself is left in place.
    /// </summary>
    public void DespawnerExcept(Transform instance)
    {
        if (pool == null)
        {
            return;
        }
        List<Transform> instanceList = new List<Transform>(pool._spawned);
        for (int i = 0; i < instanceList.Count; i++)
        {
            if (instanceList[i] == instance || null == instanceList[i])
            {
                continue;
            }
            this.Despawner(instanceList[i]);
        }

    }

    /// <summary>
    /// Release all instances
    /// </summary>
    public void DespawnerAll()
    {
        if (pool != null)
        {
            // Unity's overloaded null check also matches destroyed objects, so these entries are
            // removed before Despawner and DespawnAll run.
            pool._spawned.RemoveAll(tran =>
            {
                return null == tran;
            });

            // Iterates over a copy because each Despawn edits _spawned.
            List<Transform> instanceList = new List<Transform>(pool._spawned);
            for (int i = 0; i < instanceList.Count; i++)
            {
                this.Despawner(instanceList[i]);
            }

            pool.DespawnAll();
        }
    }
}
