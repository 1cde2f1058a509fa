/*
 * Spawns summoned creatures loaded from asset bundles into a PoolManager pool named by poolName,
 * and passes each new instance to a callback. When the pool has no entry for the avatar, the asset
 * is loaded, a prefab pool is registered, and the spawn under the given parent happens inside the
 * load callback. When the pool already has the entry, the spawn happens at once. Despawner moves
 * an instance back under the pool's group before returning it. DespawnerAll returns everything,
 * and GetPoolSpawnerInstanceNum reports how many instances are out.
 */
using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;

/// <summary>
/// 召唤物角色类型 池的管理类型
/// </summary>
public class MiracleSpawnerSummon : MonoBehaviour
{
    public string poolName = "Summon";
    /// <summary>
    /// All instances appear at this fixed position under the given parent; the callback receives
    /// each one for placement.
    /// </summary>
    private static readonly Vector3 netInstPos = new Vector3(0, 40000, 0);
    private SpawnPool pool = null;

    Dictionary<string, Transform> prefabs = new Dictionary<string, Transform>();   //模型prefab表

    static MiracleSpawnerSummon instance;
    public static MiracleSpawnerSummon Instance
    {
        get
        {
            if (null == instance)
            {
                GameObject gameObj = new GameObject("PoolManagerSummon");
                instance = ToolHelper.Instance.GetComponentNeed<MiracleSpawnerSummon>(gameObj);
            }
            return instance;
        }
        set { instance = value; }
    }
    private void Awake()
    {
        // Registers a component created by other means as the singleton, so that Instance does not
        // build a second host.
        instance = this;
    }
    private void OnDestroy()
    {
        DestroyImmediate(pool);
        pool = null;
        instance = null;
    }

    /// <summary>
    /// 获取当前已生成游戏物体数量
    /// </summary>
    public int GetPoolSpawnerInstanceNum()
    {
        if (pool != null)
        {
            // Counts active instances of every prefab in the pool, not just one avatar.
            return pool._spawned.Count;
        }
        return 0;
    }
    /// <summary>
    /// 创建池数据记录
    /// </summary>
    private void CreatePoolData(string avatar,Transform parent,System.Action<Transform> action = null)
    {
        if (pool != null)
        {
            // Checks the pool's own table, which is keyed by prefab name, so a hit depends on the
            // asset being named after avatar.
            if (!pool.prefabs.ContainsKey(avatar))
            {
                MiracleResourceManager.Instance.LoadAssetBundle(avatar, MiracleEnumType.TargetType.NetRole, typeof(GameObject), (Object asset) =>
                {
                    // A destroyed component compares equal to null in Unity, so a late load does
                    // nothing.
                    if (this != null)
                    {
                        Transform mob = ((GameObject)asset).transform;
                        // This table is only written here; the lines below use the loaded
                        // transform directly.
                        if (!prefabs.ContainsKey(avatar))
                            prefabs.Add(avatar, mob);

                        CreatePrefabPool(mob);
                        SpawnerSummon(mob, parent, action);
                    }
                });
            }
            else
            {
                // Already registered, so there is no load: the spawn uses the pool's own prefab
                // entry straight away.
                SpawnerSummon(pool.prefabs[avatar],parent,action);
            }
        }
        else
        {
            MiracleResourceManager.Instance.LoadAssetBundle(avatar, MiracleEnumType.TargetType.NetRole, typeof(GameObject), (Object asset) =>
            {
                if (this != null)
                {
                    Transform mob = ((GameObject)asset).transform;
                    if (!prefabs.ContainsKey(avatar))
                        prefabs.Add(avatar, mob);

                    CreatePrefabPool(mob);
                    SpawnerSummon(mob, parent, action);
                }
            });
        }
    }
    /// <summary>
    /// 生成池
    /// </summary>
    /// <param name="spawTrans">生成模型原型</param>
    private void CreatePrefabPool(Transform spawTrans)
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

            if (!pool.prefabs.ContainsKey(spawTrans.name))
            {
                PrefabPool prePool = new PrefabPool(spawTrans);
                prePool.preloadAmount = 0;
                prePool.cullDespawned = true;
                // No preload. Despawned copies above a total of 3 are culled, with 10 seconds
                // between culls.
                prePool.cullAbove = 3;
                prePool.cullDelay = 10;
                prePool.spawnPool = pool;

                pool.CreatePrefabPool(prePool);
            }
    }

    /// <summary>
    /// 产生召唤物
    /// </summary>
    public void SpawnerSummon(string avatar, Transform parent, System.Action<Transform> action = null)
    {
        CreatePoolData(avatar, parent,action);
    }
    /// <summary>
    /// 真正生成网络角色
    /// </summary>
    /// <param name="spawPrefab">模型原型</param>
    private Transform SpawnerSummon(Transform spawPrefab,Transform parent, System.Action<Transform> action = null)
    {
        if (null != spawPrefab && null != pool)
        {
            Transform instanceTrans = pool.Spawn(spawPrefab, netInstPos, Quaternion.identity,parent);
            // The callback runs only when a spawn actually happened.
            if(action!=null) action(instanceTrans);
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
            // Iterates a copy because each Despawner call changes the spawned set; DespawnAll then
            // returns anything left over.
            List<Transform> spawnList = new List<Transform>(pool._spawned);
            for (int i = 0; i < spawnList.Count; i++)
            {
                Despawner(spawnList[i]);
            }
            pool.DespawnAll();
        }
    }
}
