/*
 * Pools an NPC shell that is built in code. SpawNpcGameObj builds a template carrying MiracleNpc
 * and a HUD component once, registers it in a PoolManager pool named by poolName, and spawns a
 * copy at the given position. The template sits in a static table kept across scene loads, while
 * the pool is fetched or created on first use. Despawner first hands the instance's first child to
 * MiracleSpawnerNpc, which links the two spawners, and then returns the shell.
 */
using System.Collections.Generic;
using UnityEngine;
using PathologicalGames;
/// <summary>
/// 通用Npc角色类型 池的管理类型
/// </summary>
public class MiracleSpawnerNpcGameObj : MonoBehaviour
{
    public string poolName = "NpcGameObj";

    private SpawnPool pool = null;

    /// <summary>
    /// Static and never cleared here, so the built template outlives this component.
    /// </summary>
    static Dictionary<string, Transform> prefabs = new Dictionary<string, Transform>();   //模型prefab表

    static MiracleSpawnerNpcGameObj instance;
    public static MiracleSpawnerNpcGameObj Instance
    {
        get
        {
            if (null == instance)
            {
                var obj = new GameObject("PoolManagerNpcGameObj");
                instance = ToolHelper.Instance.AddComponent<MiracleSpawnerNpcGameObj>(obj);
            }
            return instance;
        }
        set
        {
            instance = value;
        }
    }

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    void OnDestroy()
    {
        DestroyImmediate(pool);
        pool = null;
        // Goes through the setter, so the next Instance read builds a new host.
        Instance = null;
    }
    /// <summary>
    /// 创建池数据记录
    /// </summary>
    private void CreatePoolData(string avatar)
    {
        if (pool != null)
        {
            // If the pool already has the entry, nothing is built, and the spawn reads the static
            // table, which must still hold the template.
            if (!pool.prefabs.ContainsKey(avatar))
            {
                if (!prefabs.ContainsKey(avatar))
                    CreateNpcGameObjPrefab();
                CreatePrefabPool(prefabs[avatar]);
            }
        }
        else
        {
            if (!prefabs.ContainsKey(avatar))
                CreateNpcGameObjPrefab();
            CreatePrefabPool(prefabs[avatar]);
        }
    }
    
    /// <summary>
    /// Dictionary.Add throws if the key is already present, so this must only run after the table
    /// check.
    /// </summary>
    private void CreateNpcGameObjPrefab()
    {
        GameObject obj = new GameObject("NpcGameObj");
        obj.tag = "Npc";

        MiracleNpc npc = ToolHelper.Instance.GetComponentNeed<MiracleNpc>(obj);

        MiracleHudInfo hud = ToolHelper.Instance.AddComponent<MiracleHudInfo>(obj);

        DontDestroyOnLoad(obj);

        Transform trans = obj.transform;

        prefabs.Add("NpcGameObj", trans);
    }
    /// <summary>
    /// 生成池
    /// </summary>
    /// <param name="spawTrans">生成模型原型</param>
    private void CreatePrefabPool(Transform spawTrans)
    {
        if (null == spawTrans)
            return;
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

        // Only a template not yet in the pool is registered. It preloads 3 copies, and despawned
        // copies above 3 are culled, with 10 seconds between culls.
        if (pool.GetPrefabPool(spawTrans) == null)
        {
            PrefabPool prePool = new PrefabPool(spawTrans);
            prePool.preloadAmount = 3;
            prePool.cullDespawned = true;
            prePool.cullAbove = 3;
            prePool.cullDelay = 10;
            pool.CreatePrefabPool(prePool);
        }
    }
    /// <summary>
    /// 产生Npc角色模型
    /// </summary>
    /// <param name="position">模型显示位置</param>
    public Transform SpawNpcGameObj(Vector3 position)
    {
        string avatar = "NpcGameObj";
        CreatePoolData(avatar);
        return SpawnerNpcGameObj(position, prefabs[avatar]);
    }
    /// <summary>
    /// 真正生成模型
    /// </summary>
    /// <param name="pos">模型显示位置</param>
    /// <param name="spawPrefab">模型原型</param>
    private Transform SpawnerNpcGameObj(Vector3 pos, Transform spawPrefab)
    {
        if (null != spawPrefab && null != pool)
        {
            Transform instanceTrans = pool.Spawn(spawPrefab, pos, Quaternion.identity);
            return instanceTrans;
        }
        return null;
    }

    /// <summary>
    /// 回收一个模型 
    /// </summary>
    /// <param name="trans">回收模型</param>
    public void Despawner(Transform trans)
    {
        if (pool == null || trans == null )
        {
            return;
        }
        if(pool.IsSpawned(trans)&& trans != null)
        {
            // Only the first child is handled; any further children stay on the shell when it is
            // despawned.
            if (trans.childCount > 0)
            {
                Transform child = trans.GetChild(0);
                if (child != null)
                {
                    // The child goes to the NPC spawner, whose Despawner returns it only if that
                    // pool spawned it; otherwise the child stays attached.
                    if (MiracleSpawnerNpc.Instance != null)
                    {
                        MiracleSpawnerNpc.Instance.Despawner(child);
                    }
                    else
                    {
                        child.parent = null;
                        Destroy(child.gameObject);
                    }
                }
            }
            pool.Despawn(trans);
        }
    }
    /// <summary>
    /// 回收池中所有模型
    /// </summary>
    public void DespawnerAll()
    {
        if (null != pool)
        {
            // Takes a copy because Despawner changes the spawned set; DespawnAll then catches
            // whatever the loop left.
            List<Transform> spawnList = new List<Transform>(pool._spawned);
            for (int i = 0; i < spawnList.Count; i++)
            {
                Despawner(spawnList[i]);
            }
            pool.DespawnAll();
        }
    }
}
