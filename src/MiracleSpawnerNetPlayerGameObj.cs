/*
 * Keeps a pooled, networked player body that is built in code rather than loaded from an asset.
 * SpawNetPlayerGameObj builds the template once, registers it in a PoolManager pool named by
 * poolName, and spawns a copy at the role's position. The template lives in a static table that
 * outlives this component. The pool belongs to the component and is created or re-fetched on first
 * use. Despawner strips a body's children before returning it: children spawned by
 * MiracleSpawnerNetPlayer go back to that pool, and the rest are destroyed. DespawnerAll walks a
 * snapshot of the spawned set, and DestroyAll only empties the template table.
 */
using System.Collections.Generic;
using UnityEngine;
using PathologicalGames;

/// <summary>
/// 镜像角色模型 池的管理类型
/// </summary>
public class MiracleSpawnerNetPlayerGameObj: MonoBehaviour
{
    public string poolName = "NetPlayerGameObj";
    
    private SpawnPool pool = null;

    /// <summary>
    /// Static, so every instance of this component shares the built template, and it survives
    /// OnDestroy; only DestroyAll empties it.
    /// </summary>
    static Dictionary<string, Transform> prefabs = new   Dictionary<string, Transform>();   //模型prefab表

    static MiracleSpawnerNetPlayerGameObj instance;
    /// <summary>
    /// The first read creates a host object and the component; Awake then marks that object to
    /// persist across scene loads.
    /// </summary>
    public static MiracleSpawnerNetPlayerGameObj Instance
    {
        get
        {
            if (null == instance)
            {
                var g = new GameObject("PoolManagerNetPlayerGameObj");
                instance = ToolHelper.Instance.AddComponent<MiracleSpawnerNetPlayerGameObj>(g);
            }
            return instance;
        }
        set { instance = value; }
    }
    
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    void OnDestroy()
    {
        DestroyImmediate(pool);
        // Goes through the setter, so the next read of Instance builds a fresh host; the static
        // template table is left as it is.
        Instance = null;
    }
    /// <summary>
    /// 创建池数据记录
    /// </summary>
    private void CreatePoolData(string avatar)
    {
        // If the pool exists but has no entry for avatar, the template is built when missing and
        // then registered; if the pool already has the entry, the table is only back-filled from
        // it.
        if (pool != null)
        {
            if (!pool.prefabs.ContainsKey(avatar))
            {
                // The builder always stores under the fixed key "NetPlayerGameObj", so the lookup
                // that follows succeeds only when avatar is that key, which is what the shown
                // caller passes.
                if (!prefabs.ContainsKey(avatar))
                    CreateNetPlayerGameObjPrefab();
                CreatePrefabPool(prefabs[avatar]);
            }
            else if (!prefabs.ContainsKey(avatar))
                prefabs[avatar] = pool.prefabs[avatar];
        }
        else
        {
            if (!prefabs.ContainsKey(avatar))
                CreateNetPlayerGameObjPrefab();
            CreatePrefabPool(prefabs[avatar]);
        }
    }
    
    /// <summary>
    /// Assembles the template as an object tagged and layered NetPlayer, with navigation,
    /// collision, a kinematic body and the gameplay components, kept across scene loads. It is
    /// stored with Dictionary.Add, which throws if the key already exists, so callers check the
    /// table first.
    /// </summary>
    private  void CreateNetPlayerGameObjPrefab()
    {
        GameObject obj = new GameObject("NetPlayerGameObj");
        obj.tag = "NetPlayer";
        obj.layer = LayerMask.NameToLayer("NetPlayer");
        //NavMeshAgent
        var nav = ToolHelper.Instance.AddComponent<NavMeshAgent>(obj);

        if(nav!=null)
        {
            // The agent is disabled on the template, so spawned copies start with navigation off
            // until other code enables it.
            nav.enabled = false;
            nav.radius = 0.0001f;
            nav.acceleration = 8;
            nav.angularSpeed = 120;
            nav.stoppingDistance = 0f;
            nav.height = 0.1f;
            nav.baseOffset = 0;
            nav.obstacleAvoidanceType = ObstacleAvoidanceType.HighQualityObstacleAvoidance;
            nav.avoidancePriority = 50;
            // The bit mask 5 sets bits 0 and 2, so only navigation areas 0 and 2 are walkable.
            nav.walkableMask = 5;
        }

        //CapsuleCollider
        var bc = ToolHelper.Instance.AddComponent<CapsuleCollider>(obj);
        if (bc != null)
        {
            bc.radius = 0.08f;
            bc.center = new Vector3(0, 0.1f, 0);
            bc.height = 0.3f;
        }

        //Rigidbody
        var rb = ToolHelper.Instance.AddComponent<Rigidbody>(obj);
        if (rb != null)
        {
            rb.mass = 1.0f;
            // Kinematic, so gravity and physics forces do not move the body; only code changes its
            // position.
            rb.isKinematic = true;
        }

        MiracleNetPlayerSyncPosition mirrorNetworkTransform = ToolHelper.Instance.GetComponentNeed<MiracleNetPlayerSyncPosition>(obj);

        MiracleHudInfo hud= ToolHelper.Instance.AddComponent<MiracleHudInfo>(obj);
        
        MiraclePlayerAnimatorController animatorCt =ToolHelper.Instance.AddComponent<MiraclePlayerAnimatorController>(obj);

        MiraclePlayerSkillController skillController =ToolHelper.Instance.AddComponent<MiraclePlayerSkillController>(obj);

        MiraclePlayerParticleController player_particleCt =ToolHelper.Instance.AddComponent<MiraclePlayerParticleController>(obj);

        MiraclePlayerDectSecurityArea securityAreaDected =ToolHelper.Instance.AddComponent<MiraclePlayerDectSecurityArea>(obj);

        MiracleBuffController buffCt = ToolHelper.Instance.GetComponentNeed<MiracleBuffController>(obj);

        MiraclePlayerPetController playerPetCt = ToolHelper.Instance.GetComponentNeed<MiraclePlayerPetController>(obj);

        Transform trans = obj.transform;
        DontDestroyOnLoad(obj);
        prefabs.Add("NetPlayerGameObj", trans);
    }
    /// <summary>
    /// 生成池
    /// </summary>
    /// <param name="spawTrans">生成模型原型</param>
    private  void CreatePrefabPool(Transform spawTrans)
    {
        // A null template leaves everything unchanged, and pool stays null if it was null.
        if (null == spawTrans)
            return;
        // Reuses a pool of this name if PoolManager already has one. Otherwise it creates the pool
        // and parents its group under this persistent object at zero offset.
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

        if (pool.GetPrefabPool(spawTrans) == null)
        {
            PrefabPool prePool = new PrefabPool(spawTrans);
            // Preloads 3 copies. With culling on, despawned copies above a total of 3 are
            // destroyed, with 10 seconds between culls.
            prePool.preloadAmount = 3;
            prePool.cullDespawned = true;
            prePool.cullAbove = 3;
            prePool.cullDelay = 10;
            pool.CreatePrefabPool(prePool);
        }
    }
    /// <summary>
    /// 产生网络角色模型
    /// </summary>
    public Transform SpawNetPlayerGameObj(MiracleNetRole role)
    {
        if(role == null)
        {
            return null;
        }
        OccupationInfo occInfo = InfoMgr<OccupationInfo>.Instance.GetInfo(role.occupation);
        // A missing occupation entry is only logged, and the body is still spawned, because avatar
        // does not depend on it.
        if (occInfo == null)
        {
            DebugUtil.LogError("配置表中" + role.occupation);
        }
        string avatar = "NetPlayerGameObj";
        CreatePoolData(avatar);
        return SpawnerNetPlayerGameObj(role.postion, prefabs[avatar]);
    }
    /// <summary>
    /// 真正生成模型
    /// </summary>
    /// <param name="pos">模型显示位置</param>
    /// <param name="spawPrefab">模型原型</param>
    private Transform SpawnerNetPlayerGameObj(Vector3 pos, Transform spawPrefab)
    {
        // Returns null when there is no template or pool. Otherwise the copy spawns at pos with
        // identity rotation.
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
        // Only bodies that this pool spawned are handled; any other transform is ignored.
        if(pool.IsSpawned(trans)&& trans != null)
        {
            // Each pass works on child 0, so the loop ends only if every branch detaches that
            // child from the body, either through the other spawner's Despawner or through the
            // unparent-and-destroy path.
            while (trans.childCount > 0)
            {
                Transform child = trans.GetChild(0);
                if (child != null)
                {
                    if (MiracleSpawnerNetPlayer.Instance != null && MiracleSpawnerNetPlayer.Instance.pool != null && MiracleSpawnerNetPlayer.Instance.pool.IsSpawned(child))
                    {
                        MiracleSpawnerNetPlayer.Instance.Despawner(child);
                    }
                    else
                    {
                        // Unparenting removes the child at once, because Destroy takes effect only
                        // at the end of the frame and would leave childCount unchanged.
                        child.parent = null;
                        Destroy(child.gameObject);
                    }
                }
            }
            if (pool != null)
            {
                pool.Despawn(trans);
            }
        }
    }
    /// <summary>
    /// 回收池中所有模型
    /// </summary>
    public void DespawnerAll()
    {
        if (null != pool)
        {
            // Iterates a copy of the spawned set, because each Despawner call changes that set
            // while the loop runs.
            List<Transform> spawnList = new List<Transform>(pool._spawned);
            for (int i = 0; i < spawnList.Count; i++)
            {
                Despawner(spawnList[i]);
            }
        }
    }

    public void DestroyAll()
    {
        // Only the static template table is cleared; the pool and its instances remain. If the
        // pool still has the entry, the next spawn back-fills the table from it.
        prefabs.Clear();
    }
}
