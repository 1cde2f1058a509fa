/*
 * Builds two template objects in code, a monster shell and a pet shell, and spawns pooled copies
 * of them at world positions from two separate PoolManager pools. SpawMonsterGameObj and
 * SpawPetGameObj first make sure the template and its PrefabPool exist, building the template on
 * first use. They then spawn synchronously and return the instance. The template caches are
 * static, so they outlive a destroyed spawner and are reused by the next one. Despawning hands a
 * shell's first child back to MiracleSpawnerMonster before the shell returns to its own pool.
 */
using UnityEngine;
using System.Collections.Generic;
using PathologicalGames;

public class MiracleSpawnerMonsterGameObj : MonoBehaviour
{
    public string poolName = "MonsterGameObj";
    public string petPoolName = "PetGameObj";
    private SpawnPool pool;
    private SpawnPool petPool;
    /// <summary>
    /// Static, unlike the pools: OnDestroy leaves these entries, so the templates, kept across
    /// scene loads, are reused after the spawner is recreated.
    /// </summary>
    private static Dictionary<string, Transform> prefabs = new Dictionary<string, Transform>();
    private static Dictionary<string, Transform> petPrefabs = new Dictionary<string, Transform>();

    //--静态--
    private static MiracleSpawnerMonsterGameObj instance;
    /// <summary>
    /// Creates a new holder object whenever no instance is set; Awake does not assign instance, so
    /// only this getter or the setter does.
    /// </summary>
    public static MiracleSpawnerMonsterGameObj Instance
    {
        get
        {
            if (null == instance)
            {
                GameObject go = new GameObject("PoolManagerMonsterGameObj");
                instance = Singleton<ToolHelper>.Instance.AddComponent<MiracleSpawnerMonsterGameObj>(go);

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
        DontDestroyOnLoad(gameObject);
    }

    private void OnDestroy()
    {
        DestroyImmediate(pool);
        DestroyImmediate(petPool);
        Instance = null;
    }


    /// <summary>
    /// 获取预制，类型：怪物
    /// </summary>
    private void CreateMonsterPoolData(string avatar)
    {
        // Only "MonsterGameObj" can be built here; any other name not already cached throws at the
        // dictionary lookup below. If the pool already holds the template, nothing is done.
        if (pool != null)
        {
            if (!pool.prefabs.ContainsKey(avatar))
            {
                if (!prefabs.ContainsKey(avatar))
                {
                    // The template's GameObject carries this same name, so later calls find it in
                    // the pool's prefab table under the avatar string.
                    if (avatar == "MonsterGameObj")
                    {
                        CreateMonsterGameObjPrefab();
                    }
                }
                CreateMonsterPrefabPool(prefabs[avatar]);
            }
        }
        else
        {
            if (!prefabs.ContainsKey(avatar))
            {
                if (avatar == "MonsterGameObj")
                {
                    CreateMonsterGameObjPrefab();
                }
            }
            CreateMonsterPrefabPool(prefabs[avatar]);
        }
    }
    /// <summary>
    /// 获取预制，类型：宠物
    /// </summary>
    private void CreatePetPoolData(string avatar)
    {
        // The same flow as CreateMonsterPoolData, for the pet template and the pet pool; only
        // "PetGameObj" can be built here.
        if (petPool != null)
        {
            if (!petPool.prefabs.ContainsKey(avatar))
            {
                if (!petPrefabs.ContainsKey(avatar))
                {
                    if (avatar == "PetGameObj")
                    {
                        CreatePetGameObjPrefab();
                    }
                }
                CreatePetPrefabPool(petPrefabs[avatar]);
            }
        }
        else
        {
            if (!petPrefabs.ContainsKey(avatar))
            {
                if (avatar == "PetGameObj")
                {
                    CreatePetGameObjPrefab();
                }
            }
            CreatePetPrefabPool(petPrefabs[avatar]);
        }
    }

    /// <summary>
    /// Builds the monster template in code: tag and layer "Monster", a disabled NavMeshAgent, a
    /// small capsule collider, a kinematic rigidbody and the monster controller components. It is
    /// only called when the key is absent, since the Add at the end throws on a duplicate key.
    /// </summary>
    private void CreateMonsterGameObjPrefab()
    {
        GameObject go = new GameObject("MonsterGameObj");
        go.tag = "Monster";
        go.layer = LayerMask.NameToLayer("Monster");

        NavMeshAgent navMeshAgent = Singleton<ToolHelper>.Instance.AddComponent<NavMeshAgent>(go);
        if (navMeshAgent != null)
        {
            // These agent settings live on the template, so each pooled copy starts with the agent
            // disabled and configured this way.
            navMeshAgent.enabled = false;
            navMeshAgent.radius = 0.0001f;
            navMeshAgent.acceleration = 8;
            navMeshAgent.angularSpeed = 120;
            navMeshAgent.stoppingDistance = 0;
            navMeshAgent.height = 0.1f;
            navMeshAgent.baseOffset = 0;
            navMeshAgent.obstacleAvoidanceType = ObstacleAvoidanceType.LowQualityObstacleAvoidance;
            navMeshAgent.avoidancePriority = 50;
            navMeshAgent.walkableMask = 5;
        }

        CapsuleCollider capCollider = Singleton<ToolHelper>.Instance.AddComponent<CapsuleCollider>(go);
        if (capCollider != null)
        {
            capCollider.radius = 0.08f;
            capCollider.height = 0.3f;
        }

        Rigidbody rigidbody = Singleton<ToolHelper>.Instance.AddComponent<Rigidbody>(go);
        if (rigidbody != null)
        {
            rigidbody.mass = 1;
            // Kinematic, so gravity and physics forces don't move the shell; only transform
            // changes do.
            rigidbody.isKinematic = true;
        }

        Singleton<ToolHelper>.Instance.AddComponent<MiracleMonsterSyncPosition>(go);
        Singleton<ToolHelper>.Instance.AddComponent<MiracleMonsterSkillController>(go);
        Singleton<ToolHelper>.Instance.AddComponent<MiracleMonsterParticleController>(go);
        Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleBuffController>(go);
        Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleMonsterAnimatorController>(go);
        Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleHudInfo>(go);

        Transform trans = go.transform;
        // Kept across scene loads because the static dictionary still points at it after the
        // spawner is gone.
        DontDestroyOnLoad(go);
        prefabs.Add("MonsterGameObj", trans);

    }

    /// <summary>
    /// Same setup as the monster template except tag "Pet", a capsule height of 0.2 instead of 0.3,
    /// and no MiracleBuffController.
    /// </summary>
    private void CreatePetGameObjPrefab()
    {
        GameObject go = new GameObject("PetGameObj");
        go.tag = "Pet";
        go.layer = LayerMask.NameToLayer("Monster");

        NavMeshAgent navMeshAgent = Singleton<ToolHelper>.Instance.AddComponent<NavMeshAgent>(go);
        if (navMeshAgent != null)
        {
            navMeshAgent.enabled = false;
            navMeshAgent.radius = 0.0001f;
            navMeshAgent.acceleration = 8;
            navMeshAgent.angularSpeed = 120;
            navMeshAgent.stoppingDistance = 0;
            navMeshAgent.height = 0.1f;
            navMeshAgent.baseOffset = 0;
            navMeshAgent.obstacleAvoidanceType = ObstacleAvoidanceType.LowQualityObstacleAvoidance;
            navMeshAgent.avoidancePriority = 50;
            navMeshAgent.walkableMask = 5;
        }

        CapsuleCollider capCollider = Singleton<ToolHelper>.Instance.AddComponent<CapsuleCollider>(go);
        if (capCollider != null)
        {
            capCollider.radius = 0.08f;
            capCollider.height = 0.2f;
        }

        Rigidbody rigidbody = Singleton<ToolHelper>.Instance.AddComponent<Rigidbody>(go);
        if (rigidbody != null)
        {
            rigidbody.mass = 1;
            rigidbody.isKinematic = true;
        }

        Singleton<ToolHelper>.Instance.AddComponent<MiracleMonsterSyncPosition>(go);
        Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleMonsterAnimatorController>(go);
        Singleton<ToolHelper>.Instance.AddComponent<MiracleMonsterSkillController>(go);
        Singleton<ToolHelper>.Instance.AddComponent<MiracleMonsterParticleController>(go);
        Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleHudInfo>(go);

        Transform trans = go.transform;
        DontDestroyOnLoad(go);
        petPrefabs.Add("PetGameObj", trans);

    }
    /// <summary>
    /// 创建预制池
    /// </summary>
    private void CreateMonsterPrefabPool(Transform spawTrans)
    {
        if (null == spawTrans)
        {
            return;
        }
        
		// Gets or creates the pool named poolName; only a newly created pool has its group moved
		// under this object at local origin.
		if(!PoolManager.Pools.ContainsKey (poolName)){
			pool = PoolManager.Pools.Create (poolName);
			pool.group.parent = transform;
			pool.group.localPosition = Vector3.zero;
			pool.group.localRotation = Quaternion.identity;
		}else{
			pool = PoolManager.Pools[poolName];
		}

		// Checked by prefab object rather than by name. Three instances are preloaded, and
		// despawned instances above 3 are culled with a cullDelay of 10.
		if(pool.GetPrefabPool(spawTrans) == null){
			PrefabPool prefabPool = new PrefabPool(spawTrans);
			prefabPool.preloadAmount = 3;

			prefabPool.cullDespawned = true;
			prefabPool.cullAbove = 3;
			prefabPool.cullDelay = 10;
			
			pool.CreatePrefabPool(prefabPool);
		}

    }
    /// <summary>
    /// 创建预制池
    /// </summary>
    private void CreatePetPrefabPool(Transform spawTrans)
    {
        if (null == spawTrans)
        {
            return;
        }

        // The same pool setup as CreateMonsterPrefabPool, using petPoolName and the petPool field.
        if (!PoolManager.Pools.ContainsKey(petPoolName))
        {
            petPool = PoolManager.Pools.Create(petPoolName);
            petPool.group.parent = transform;
            petPool.group.localPosition = Vector3.zero;
            petPool.group.localRotation = Quaternion.identity;
        }
        else
        {
            petPool = PoolManager.Pools[petPoolName];
        }

        if (petPool.GetPrefabPool(spawTrans) == null)
        {
            PrefabPool prefabPool = new PrefabPool(spawTrans);
            prefabPool.preloadAmount = 3;

            prefabPool.cullDespawned = true;
            prefabPool.cullAbove = 3;
            prefabPool.cullDelay = 10;

            petPool.CreatePrefabPool(prefabPool);
        }
    }


    /// <summary>
    /// 生成宠物
    /// </summary>
    public Transform SpawPetGameObj(Vector3 position)
    {
        string avatar = "PetGameObj";
        CreatePetPoolData(avatar);
        // Synchronous: the template and pool exist by now, and the pet is spawned at position with
        // identity rotation and no parent.
        return SpawnerPetGameObj(position, petPrefabs[avatar]);
    }

    /// <summary>
    /// 生成怪物
    /// </summary>
    public Transform SpawMonsterGameObj(MiracleMonster monster)
    {
        if (monster == null)
        {
            return null;
        }
        string avatar = "MonsterGameObj";
        CreateMonsterPoolData(avatar);
        // Spawns at the monster's postion; a null monster returns null without touching the pool.
        return SpawnerMonsterGameObj(monster.postion, prefabs[avatar]);
    }
    /// <summary>
    /// 创建复本
    /// </summary>
    /// <returns>The 复本.</returns>
    private Transform SpawnerPetGameObj(Vector3 pos, Transform spawPrefab)
    {
        if (null != spawPrefab && null != petPool)
        {
            // Returns null if the template or the pet pool is missing.
            Transform trans = petPool.Spawn(spawPrefab, pos, Quaternion.identity);
            return trans;
        }
        return null;
    }
    /// <summary>
    /// 创建复本
    /// </summary>
    /// <returns>The 复本.</returns>
    private Transform SpawnerMonsterGameObj(Vector3 pos, Transform spawPrefab)
    {
        if (null != spawPrefab && null != pool)
        {
            Transform trans = pool.Spawn(spawPrefab, pos, Quaternion.identity);
            return trans;
        }
        return null;
    }

    /// <summary>
    /// 销毁复本
    /// </summary>
    public void DespawnerPet(Transform trans)
    {
        // Only instances spawned from the pet pool are handled; anything else is left untouched.
        if (petPool == null || trans == null)
        {
            return;
        }
        if (petPool.IsSpawned(trans))
        {
            if (trans != null)
            {
                // Only the first child is treated as a model spawned by MiracleSpawnerMonster and
                // returned there, which reparents it to that pool's group so it isn't despawned
                // still attached to this shell. Reading Instance creates that spawner if none
                // exists.
                if (trans.childCount > 0)
                {
                    Transform tr = trans.GetChild(0);
                    if (tr != null)
                    {
                        if (MiracleSpawnerMonster.Instance != null)
                        {
                            MiracleSpawnerMonster.Instance.Despawner(tr);
                        }
                        else
                        {
                            // Fallback when no model spawner instance is available: detaches the
                            // child and passes it to Destroy.
                            tr.parent = null;
                            Destroy(tr);
                        }
                    }
                }

                petPool.Despawn(trans);
            }
        }
    }

    /// <summary>
    /// 销毁复本
    /// </summary>
    public void Despawner(Transform trans)
    {
        // The monster-pool counterpart of DespawnerPet, with the same first-child handling.
        if (pool == null || trans == null)
        {
            return;
        }

        if (pool.IsSpawned(trans))
        {
            if (trans.childCount > 0)
            {
                Transform tr = trans.GetChild(0);
                if (tr != null)
                {
                    if (MiracleSpawnerMonster.Instance != null)
                    {
                        MiracleSpawnerMonster.Instance.Despawner(tr);
                    }
                    else
                    {
                        tr.parent = null;
                        Destroy(tr);
                    }
                }
            }
            if (trans != null)
            {
                pool.Despawn(trans);
            }
        }
    }


    /// <summary>
    /// 销毁全部复本
    /// </summary>
    public void DespawnerAll()
    {
        if (null != pool)
        {
            // Each pool is snapshotted first because Despawner removes entries from _spawned
            // during the loop; the monster pool is done first, then the pet pool.
            var tempArr = new List<Transform>(pool._spawned);
            for (int i = 0; i < tempArr.Count; i++)
            {
                Despawner(tempArr[i]);
            }

            pool.DespawnAll();
        }

        if (null != petPool)
        {
            var tempArr = new List<Transform>(petPool._spawned);
            for (int i = 0; i < tempArr.Count; i++)
            {
                DespawnerPet(tempArr[i]);
            }

            petPool.DespawnAll();
        }
    }
}
