/*
 * Spawns NPC models loaded from asset bundles into a PoolManager pool named by poolName, and hands
 * each new instance to a callback. CreatePoolData loads the asset when this component's table
 * lacks the avatar, registers a prefab pool for it, and spawns under the given parent inside the
 * load callback. Once the avatar is known, spawning happens at once. The table belongs to the
 * component and is cleared on destroy. Despawner moves an instance back under the pool's group
 * before returning it, and DespawnerAll returns everything.
 */
using System.Collections.Generic;
using UnityEngine;
using PathologicalGames;
/// <summary>
/// 通用Npc角色类型 池的管理类型
/// </summary>
public class MiracleSpawnerNpc : MonoBehaviour 
{
    public string poolName = "Npc";
    /// <summary>
    /// Every instance appears at this fixed position under the given parent; callers place it
    /// through the action callback.
    /// </summary>
    private static readonly Vector3 netInstPos = new Vector3(0, 40000, 0);
    private SpawnPool pool = null;

    /// <summary>
    /// Not static, so loaded prefabs are forgotten when this component is destroyed.
    /// </summary>
    Dictionary<string, Transform> prefabs = new Dictionary<string, Transform>();   //模型prefab表

    static MiracleSpawnerNpc instance;
    public static MiracleSpawnerNpc Instance
    {
        get 
        {
            // The getter makes the host persistent here, since Awake does nothing.
            if (null == instance)
            {
                GameObject obj = new GameObject("PoolManagerNpc");
                instance = obj.AddComponent<MiracleSpawnerNpc>();
                DontDestroyOnLoad(obj);
            }
            return instance; 
        }
        set 
        { 
            instance = value; 
        }
    }

    void Awake()
    { }
    void OnDestroy()
    {
        DestroyImmediate(pool);
        pool = null;
        prefabs.Clear();
        instance = null;
    }
    /// <summary>
    /// 创建池数据记录
    /// </summary>
    private void CreatePoolData(string avatar, Transform parent, System.Action<Transform> action = null)
    {
        if (pool != null)
        {
            // The pool's prefab table is keyed by the prefab's object name, so this check matches
            // only when the loaded asset is named after avatar.
            if (!pool.prefabs.ContainsKey(avatar))
            {
                if (!prefabs.ContainsKey(avatar))
                {
                    // The model arrives only through this callback, so the spawn and the caller's
                    // action run inside it rather than on return.
                    MiracleResourceManager.Instance.LoadAssetBundle(avatar, MiracleEnumType.TargetType.Character, typeof(GameObject), (Object asset) =>
                    {
                        // Unity reports a destroyed component as null, so a load that finishes
                        // after this spawner is gone does nothing.
                        if (this != null)
                        {
                            Transform mob = ((GameObject)asset).transform;
                            // Skips the add if another request for the same avatar already filled
                            // the table.
                            if (!prefabs.ContainsKey(avatar))
                                prefabs.Add(avatar, mob);

                            CreatePrefabPool(prefabs[avatar]);
                            SpawnerNpc(prefabs[avatar], parent, action);
                        }
                    });
                }
                else
                {
                    CreatePrefabPool(prefabs[avatar]);
                    SpawnerNpc(prefabs[avatar], parent, action);
                }
            }
            else
            {
                // Depends on this component's table already holding avatar; the earlier load paths
                // fill it.
                SpawnerNpc(prefabs[avatar], parent, action);
            }
        }
        else
        {
            if (!prefabs.ContainsKey(avatar))
            {
                MiracleResourceManager.Instance.LoadAssetBundle(avatar, MiracleEnumType.TargetType.Character, typeof(GameObject), (Object asset) =>
                {
                    if (this != null)
                    {
                        Transform mob = ((GameObject)asset).transform;
                        if (!prefabs.ContainsKey(avatar))
                            prefabs.Add(avatar, mob);

                        CreatePrefabPool(prefabs[avatar]);
                        SpawnerNpc(prefabs[avatar], parent, action);
                    }
                });
            }
            else
            {
                CreatePrefabPool(prefabs[avatar]);
                SpawnerNpc(prefabs[avatar], parent, action);
            }
        }
    }
    /// <summary>
    /// 生成池
    /// </summary>
    /// <param name="spawTrans">生成模型原型</param>
    private void CreatePrefabPool(Transform spawTrans)
    {
        // Does nothing once the component has been destroyed, which Unity reports as null.
        if (null != this)
        {
            if (!PoolManager.Pools.ContainsKey(poolName))
            {
                pool = PoolManager.Pools.Create(poolName);
                pool.group.parent = this.transform;
                pool.group.localPosition = Vector3.zero;
                pool.group.localRotation = Quaternion.identity;
            }
            else
            {
                pool = PoolManager.Pools[poolName];
            }

            // Keyed by object name, so a second prefab with the same name is not registered again.
            if (!pool.prefabs.ContainsKey(spawTrans.name))
            {
                PrefabPool prePool = new PrefabPool(spawTrans);
                // No preload. With culling on, despawned copies above a total of 1 are destroyed,
                // with 5 seconds between culls.
                prePool.preloadAmount = 0;
                prePool.cullDespawned = true;
                prePool.cullAbove = 1;
                prePool.cullDelay = 5;
                prePool.spawnPool = pool;

                pool.CreatePrefabPool(prePool);
            }
        }
    }
    /// <summary>
    /// 产生Npc角色
    /// </summary>
    public void SpawnerNpc(string avatar, Transform parent, System.Action<Transform> action = null)
    {
        CreatePoolData(avatar, parent, action);
    }

    /// <summary>
    /// 真正生成模型
    /// </summary>
    /// <param name="spawPrefab">模型原型</param>
    private Transform SpawnerNpc(Transform spawPrefab,Transform parent, System.Action<Transform> action = null)
    {
        if (null != spawPrefab && null != pool)
        {
            Transform instanceTrans = pool.Spawn(spawPrefab, netInstPos, Quaternion.identity, parent);
            // The callback runs only when an instance was spawned; with no prefab or pool it is
            // never called.
            if (action != null) action(instanceTrans);
            return instanceTrans;
        }
        return null;
    }
    /// <summary>
    /// 回收一个模型 
    /// </summary>
    /// <param name="instance">回收模型</param>
    public void Despawner(Transform instance)
    {
        if(instance == null)
        {
            return;
        }
        if (null != pool && pool.IsSpawned(instance) && instance != null)
        {
            // Moving the instance under the pool's group first means that destroying the caller's
            // parent later cannot destroy the pooled instance with it.
            instance.parent = pool.group;  //回收前重置位置
            pool.Despawn(instance);
        }
    }
    /// <summary>
    /// 回收池中所有模型
    /// </summary>
    public void DespawnerAll()
    {
        if (pool != null)
        {
            // Despawns from a copy because each call changes the spawned set; DespawnAll then
            // returns anything the loop skipped.
            List<Transform> spawnList = new List<Transform>(pool._spawned);
            for (int i = 0; i < spawnList.Count; i++)
            {
                Despawner(spawnList[i]);
            }
            pool.DespawnAll();
        }
    }
}
