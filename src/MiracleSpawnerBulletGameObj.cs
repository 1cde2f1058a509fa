/*
 * Lazily created singleton that persists across scenes and pools bare GameObjects carrying a
 * NavMeshAgent in a SpawnPool called "BulletGameObj". No asset is loaded.
 * CreateBulletGameObjPrefab builds the template in code, keeps it across scene loads and stores it
 * in a static dictionary under "BulletGameObj". CreatePrefabPool registers it with three preloaded
 * instances. SpawBulletGameObj spawns one at a monster's position with no parent. Despawner first
 * passes the holder's first child to MiracleSpawnerBullet, then despawns the holder.
 */
using PathologicalGames;
using System.Collections.Generic;
using UnityEngine;

public class MiracleSpawnerBulletGameObj : MonoBehaviour
{
    private SpawnPool pool;
    public string poolName = "BulletGameObj";
    static private MiracleSpawnerBulletGameObj instance;
    static public MiracleSpawnerBulletGameObj Instance
    {
        get
        {
            if (null == instance)
            {
                GameObject obj = new GameObject("PoolManagerBulletGameObj");
                // The object is created through ToolHelper, and Awake then marks it to survive
                // scene loads. Unlike MiracleSpawnerBullet, Awake does not assign the static.
                instance = Singleton<ToolHelper>.Instance.AddComponent<MiracleSpawnerBulletGameObj>(obj);
            }
            return instance;
        }
        set { instance = value; }
    }

    /// <summary>
    /// Static, so the built template outlives a destroyed manager and is reused by the next one.
    /// Its only key is "BulletGameObj".
    /// </summary>
    static Dictionary<string, Transform> prefabs = new Dictionary<string, Transform>();
    // Use this for initialization
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    void OnDestroy()
    {
        DestroyImmediate(pool);
        // Goes through the setter, clearing the static so Instance rebuilds the manager on the
        // next access.
        Instance = null;
    }


    /// <summary>
    /// Fully synchronous. When the pool already holds the avatar, nothing happens.
    /// CreateBulletGameObjPrefab always adds the key "BulletGameObj" whatever avatar is, so the
    /// lookup that follows only succeeds for that name.
    /// </summary>
    private void CreatePoolData(string avatar)
    {
        if (pool != null)
        {
            if (!pool.prefabs.ContainsKey(avatar))
            {

                if (!prefabs.ContainsKey(avatar))
                {
                    CreateBulletGameObjPrefab();
                }
                CreatePrefabPool(prefabs[avatar]);
            }
        }
        else
        {
            if (!prefabs.ContainsKey(avatar))
            {
                CreateBulletGameObjPrefab();
            }
            CreatePrefabPool(prefabs[avatar]);
        }
    }

    private void CreateBulletGameObjPrefab()
    {
        GameObject go = new GameObject("BulletGameObj");

        NavMeshAgent meshAgent = Singleton<ToolHelper>.Instance.AddComponent<NavMeshAgent>(go);
        // If ToolHelper returns no agent, the template keeps the default agent settings.
        if (meshAgent != null)
        {
            // These agent settings are set on the template and come with every pooled copy made
            // from it.
            meshAgent.radius = 0.00001f;
            meshAgent.stoppingDistance = 0;
            meshAgent.height = 0.2f;
            meshAgent.speed = 3.5f;
            meshAgent.obstacleAvoidanceType = ObstacleAvoidanceType.LowQualityObstacleAvoidance;
            meshAgent.avoidancePriority = 50;
            meshAgent.walkableMask = 5;
        }

        Transform svatarInfoTrans = go.transform;

        // Keeps the template across scene loads, as the static dictionary holding it does.
        DontDestroyOnLoad(go);

        // Dictionary.Add throws on a duplicate key, so this runs only after the caller's
        // ContainsKey check.
        prefabs.Add("BulletGameObj", svatarInfoTrans);
    }

    private void CreatePrefabPool(Transform spawTrans)
    {
        if (spawTrans == null)
        {
            return;
        }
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

        // Looks up the prefab pool by transform rather than by name.
        if (pool.GetPrefabPool(spawTrans) == null)
        {
            PrefabPool option = new PrefabPool(spawTrans);
            // Three instances are created at registration. With culling on, despawned instances
            // beyond 3 are trimmed, using a cull delay of 10.
            option.preloadAmount = 3;
            option.cullDespawned = true;
            option.cullAbove = 3;
            option.cullDelay = 10;

            pool.CreatePrefabPool(option);
        }
    }

    public Transform SpawBulletGameObj(MiracleMonster monster)
    {
        // A null monster returns null before any pool or template is created.
        if(monster == null)
        {
            return null;
        }

        string avatar = "BulletGameObj";
        CreatePoolData(avatar);

        // Spawns at monster.postion with no parent, so the instance stays under the pool group.
        return SpawnerMonsterGameObj(monster.postion, prefabs[avatar]);
    }

    private Transform SpawnerMonsterGameObj(Vector3 pos, Transform spawPrefab)
    {
        if (null != spawPrefab && null != pool)
        {
            Transform instance = null;
            instance = pool.Spawn(spawPrefab, pos, Quaternion.identity);
            return instance;
        }
        return null;
    }

    /// <summary>
    /// Let the object return to the object pool
    /// </summary>
    /// <param name="trans"></param>
    public void Despawner(Transform trans)
    {
        if(pool == null || trans == null)
        {
            return;
        }
        if (pool.IsSpawned(trans))
        {
            if (trans != null)
            {
                if (trans.childCount > 0)
                {
                    // Only the first child is handled. It goes back to the bullet pool, which
                    // moves it under that pool's group before this holder is despawned.
                    Transform child = trans.GetChild(0);
                    if (child != null)
                    {
                        if (null != MiracleSpawnerBullet.Instance)
                        {
                            MiracleSpawnerBullet.Instance.Despawner(child);
                        }
                        else
                        {
                            child.parent = null;
                            Destroy(child);
                        }
                    }
                }
            }
            pool.Despawn(trans);
        }
    }
    /// <summary>
    /// Release all instances
    /// </summary>
    public void DespawnerAll()
    {
        if (null != pool)
        {
            // Copies the list because Despawner removes entries from _spawned while the loop runs.
            List<Transform> instanceList = new List<Transform>(pool._spawned);
            for (int i = 0; i < instanceList.Count; i++)
            {
                this.Despawner(instanceList[i]);
            }

            pool.DespawnAll();
        }
    }
}
