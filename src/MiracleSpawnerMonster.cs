/*
 * Spawns monster, pet and boss models from asset bundles through a PoolManager pool named by
 * poolName, and caches one loaded prefab per avatar name. A public SpawnerMonster call goes to
 * CreatePoolData. That method either loads the bundle asynchronously or reuses the cached prefab,
 * makes sure the pool and a PrefabPool for that prefab exist, then spawns an instance and passes
 * it to the caller's callback. When a load is needed, the callback can run after the call has
 * returned. Despawner and DespawnerAll return instances to the pool, reparenting them under the
 * pool group first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PathologicalGames;

[HideInInspector]
public class MiracleSpawnerMonster : MonoBehaviour
{
    public string poolName = "Monster";
    private SpawnPool pool;
    /// <summary>
    /// Loaded prefabs keyed by avatar name; CreatePoolData checks both this table and the pool's
    /// prefab table with the same avatar string.
    /// </summary>
    private Dictionary<string, Transform> prefabs = new Dictionary<string, Transform>();
    private static bool init = false;
    /// <summary>
    /// Every new instance is spawned 40000 units above the origin; callers get it through the
    /// callback and can move it from there.
    /// </summary>
    private static readonly Vector3 netInstPos = new Vector3(0, 40000, 0);
    //--静态--
    private static MiracleSpawnerMonster instance;
    /// <summary>
    /// Finds the "PoolManagerMonster" object or creates it, gets this component on it and keeps it
    /// across scene loads. Awake also assigns the instance, so a spawner already in a scene takes
    /// over when it wakes.
    /// </summary>
    public static MiracleSpawnerMonster Instance
    {
        get
        {
            if (null == instance)
            {
                GameObject go = GameObject.Find("PoolManagerMonster");
                if (null == go)
                {
                    go = new GameObject("PoolManagerMonster");
                }
                instance = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleSpawnerMonster>(go);
                init = true;
                DontDestroyOnLoad(go);
            }
            return instance;
        }
        set
        {
            instance = value;
        }
    }
    
    //--生命周期---
    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Drops the pool and the prefab cache together and clears the static instance, so the next
    /// Instance access builds a fresh spawner.
    /// </summary>
    private void OnDestroy()
    {
        DestroyImmediate(pool);
        pool = null;
        prefabs.Clear();
        instance = null;
    }

    /// <summary>
    /// 获取预制，类型：怪物,宠物，安全区域Boss等
    /// </summary>
    private void CreatePoolData(string avatar, int type, Transform parent, Action<Transform> action = null)
    {
        // Three cases: the pool already holds this avatar, so spawn at once; the prefab is cached
        // but has no PrefabPool yet; or nothing is cached and the bundle must be loaded. The
        // pool-null branch below repeats the last two cases.
        if (pool != null)
        {
            if (!pool.prefabs.ContainsKey(avatar))
            {
                if (!prefabs.ContainsKey(avatar))
                {
                    //悬浮的boss是安全区域Boss
                    MiracleEnumType.TargetType mtype = MiracleEnumType.TargetType.NONE;
                    // Type 2 loads as SBMonster and type 7 as Pet; any other value, for example 5,
                    // falls to MONSTER.
                    if (type == 2)
                    {
                        mtype = MiracleEnumType.TargetType.SBMonster;
                    }
                    else if(type == 7)
                    {
                        mtype = MiracleEnumType.TargetType.Pet;
                    }
                    else
                    {
                        mtype = MiracleEnumType.TargetType.MONSTER;
                    }

                    MiracleResourceManager.Instance.LoadAssetBundle(avatar, mtype, typeof(GameObject), (asset) => 
                    {
                        // Unity's overloaded null check: if this spawner was destroyed while the
                        // bundle loaded, the result is dropped and the callback is never called.
                        if(this != null)
                        {
                            // Checked again because two requests for the same avatar can both
                            // start a load before either finishes; the second callback then reuses
                            // the first prefab instead of throwing on a duplicate Add.
                            if (!prefabs.ContainsKey(avatar))
                            {
                                Transform trans = ((GameObject)asset).transform;
                                NavMeshAgent agent = trans.GetComponent<NavMeshAgent>();
                                if (agent != null)
                                {
                                    // Removes the NavMeshAgent from the loaded prefab itself
                                    // (asset destruction allowed), so no spawned copy carries one.
                                    DestroyImmediate(agent, true);
                                }
                                
                                prefabs.Add(avatar, trans);
                            }
                            CreatePrefabPool(prefabs[avatar]);
                            SpawnerMonster(prefabs[avatar], parent, action);
                        }
                    });
                }
                else
                {
                    CreatePrefabPool(prefabs[avatar]);
                    SpawnerMonster(prefabs[avatar], parent, action);
                }
            }
            else
            {
                SpawnerMonster(prefabs[avatar], parent, action);
            }
            return;
        }
        else
        {
            if (!prefabs.ContainsKey(avatar))
            {
                //悬浮的boss是安全区域Boss
                MiracleEnumType.TargetType mtype = MiracleEnumType.TargetType.NONE;
                if (type == 2)
                {
                    mtype = MiracleEnumType.TargetType.SBMonster;
                }
                else if (type == 7)
                {
                    mtype = MiracleEnumType.TargetType.Pet;
                }
                else
                {
                    mtype = MiracleEnumType.TargetType.MONSTER;
                }

                MiracleResourceManager.Instance.LoadAssetBundle(avatar, mtype, typeof(GameObject), (asset) =>
                {
                    if (this != null)
                    {
                        if (!prefabs.ContainsKey(avatar))
                        {
                            Transform trans = ((GameObject)asset).transform;
                            NavMeshAgent agent = trans.GetComponent<NavMeshAgent>();
                            if (agent != null)
                            {
                                DestroyImmediate(agent, true);
                            }
                            
                            prefabs.Add(avatar, trans);
                        }
                        CreatePrefabPool(prefabs[avatar]);

                        SpawnerMonster(prefabs[avatar], parent, action);
                    }
                });
            }
            else
            {
                CreatePrefabPool(prefabs[avatar]);

                SpawnerMonster(prefabs[avatar], parent, action);
            }
        }
    }
    /// <summary>
    /// 创建预制池
    /// </summary>
    private void CreatePrefabPool(Transform spawTrans)
    {
        // The same Unity null check as in the load callbacks, so a destroyed spawner creates no
        // pool.
        if (null != this)
        {
            // Reuses any pool already registered under poolName; only a newly created pool has its
            // group placed at this object's origin.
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
                PrefabPool prefabPool = new PrefabPool(spawTrans);
                // Nothing is preloaded; despawned instances above 1 per prefab are culled, with a
                // cullDelay of 5.
                prefabPool.preloadAmount = 0;
                prefabPool.cullDespawned = true;
                prefabPool.cullAbove = 1;
                prefabPool.cullDelay = 5;

                prefabPool.spawnPool = pool;
                pool.CreatePrefabPool(prefabPool);
            }
        }
    }

    /// <summary>
    /// 生成(界面的)
    /// </summary>
    public void SpawnerMonster(string avatar, int type, Transform parent, Action<Transform> action = null)
    {
        CreatePoolData(avatar, type, parent, action);
    }

    /// <summary>
    /// 生成
    /// </summary>
    /// <param name="info">Info.</param>
    public void SpawnerMonster(MonsterInfo info, Transform parent, Action<Transform> action = null)
    {
        CreatePoolData(info.avatar, info.type, parent, action);
    }

    /// <summary>
    /// 创建复本
    /// </summary>
    /// <returns>The 复本.</returns>
    private Transform SpawnerMonster(Transform spawPrefab, Transform parent, Action<Transform> action = null)
    {
        if (null != spawPrefab && null != pool)
        {
            // If the prefab or pool is missing, returns null and the callback is not called.
            Transform trans = pool.Spawn(spawPrefab, netInstPos, Quaternion.identity, parent);

            if (action != null)
            {
                action(trans);
            }
            
            return trans;
        }
        return null;
    }


    /// <summary>
    /// 销毁复本
    /// </summary>
    public void Despawner(Transform inst)
    {
        if (inst == null)
        {
            return;
        }

        if (null != pool && pool.IsSpawned(inst))
        {
            // In the split package edition, clears the property block of the first
            // SkinnedMeshRenderer in children, so overrides set while in use don't carry into the
            // next spawn.
            if (MiracleGameManager.Instance.isSplitPackageEdition)
            {
                SkinnedMeshRenderer r = inst.GetComponentInChildren<SkinnedMeshRenderer>();
                if (r != null)
                {
                    r.SetPropertyBlock(null);
                }
            }

            if (inst != null)
            {
                // Reparented first so the instance stops being a child of the caller's object and
                // isn't destroyed along with it.
                inst.parent = pool.group;
                pool.Despawn(inst); 
            }

        }
    }


    /// <summary>
    /// 销毁全部复本
    /// </summary>
    public void DespawnerAll()
    {
        if (pool != null)
        {
            // Copied first because Despawner removes entries from _spawned during the loop;
            // DespawnAll then returns anything still spawned.
            var tempArr = new List<Transform>(pool._spawned);
            for (int i = 0; i < tempArr.Count; i++)
            {
                Despawner(tempArr[i]);
            }

            pool.DespawnAll();
        }
    }

    public void DestroyPool()
    {
        // Removes the pool from PoolManager by name; the pool field and the prefab cache are left
        // as they are.
        PoolManager.Pools.Destroy(poolName);
    }
}
