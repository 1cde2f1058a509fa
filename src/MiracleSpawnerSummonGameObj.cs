/*
 * Provides a lazily created, scene-persistent singleton that spawns and despawns empty
 * "SummonGameObj" transforms from a PoolManager SpawnPool. SpawSummonGameObj first runs
 * CreatePoolData, which builds the empty prefab object on first use and then looks up or creates
 * the named pool, parented under this component's transform. The spawn then goes through the pool
 * field that step sets. Despawner hands a spawned object's first child to a MiracleSpawnerSummon
 * found in the scene, or destroys it, before returning the object to the pool. DespawnerAll
 * applies this to a snapshot of every spawned object.
 */
using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;

public class MiracleSpawnerSummonGameObj : MonoBehaviour
{
    SpawnPool pool = null;
    private Dictionary<string, Transform> prefabs = new Dictionary<string, Transform>();

    public string poolName = "SummonGameObj";
    private static MiracleSpawnerSummonGameObj instance = null;

    /// <summary>
    /// When no instance exists, reading Instance creates a GameObject named
    /// "PoolManagerSummonGameObj" and adds this component through ToolHelper. The setter lets
    /// OnDestroy clear the reference, so the next read builds a fresh one.
    /// </summary>
    public static MiracleSpawnerSummonGameObj Instance
    {
        get
        {
            if (null == instance)
            {
                GameObject tempObj = new GameObject("PoolManagerSummonGameObj");
                instance = Singleton<ToolHelper>.Instance.AddComponent<MiracleSpawnerSummonGameObj>(tempObj);
            }
            return instance;
        }
        set
        {
            instance = value;
        }
    }

    /// <summary>
    /// Keeps the pool group, which is parented under this transform, alive across scene loads.
    /// </summary>
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }


    void OnDestroy()
    {
        Instance = null;
    }

    /// <summary>
    /// The prefab is looked up by avatar, but CreateSummonGameObjPrefab only ever adds the
    /// "SummonGameObj" key. Any other name therefore makes prefabs[avatar] throw
    /// KeyNotFoundException.
    /// </summary>
    private void CreatePoolData(string avatar)
    {
        if (pool != null)
        {
            if (!pool.prefabs.ContainsKey(avatar))
            {
                if (!prefabs.ContainsKey(avatar))
                    CreateSummonGameObjPrefab();
                CreatePrefabPool(prefabs[avatar]);
            }
        }
        else
        {
            if (!prefabs.ContainsKey(avatar))
                CreateSummonGameObjPrefab();
            CreatePrefabPool(prefabs[avatar]);
        }
    }

    private void CreateSummonGameObjPrefab()
    {
        // An empty GameObject that survives scene loads serves as the prefab to clone. The
        // ContainsKey checks before each call stop a second Add from throwing on the duplicate
        // key.
        GameObject tempGameObj = new GameObject("SummonGameObj");
        Transform tempTransform = tempGameObj.transform;
        GameObject.DontDestroyOnLoad(tempGameObj);
        prefabs.Add("SummonGameObj", tempTransform);
    }

    private void CreatePrefabPool(Transform spawTrans)
    {
        // A null transform leaves pool untouched, so a later spawn returns null if no pool was
        // ever set.
        if (null == spawTrans)
        {
            return;
        }
        // The pool is shared by name through PoolManager. When it is created here, its group sits
        // under this persistent object at zero offset and identity rotation.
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
        if (pool.GetPrefabPool(spawTrans) != null)
        {
            // Preloads three instances and culls despawned ones above three after a delay of 10.
            PrefabPool prefabPool = new PrefabPool(spawTrans);
            prefabPool.preloadAmount = 3;
            prefabPool.cullDespawned = true;
            prefabPool.cullAbove = 3;
            prefabPool.cullDelay = 10;
            prefabPool.spawnPool = pool;
            pool.CreatePrefabPool(prefabPool);
        }
    }

    /// <summary>
    /// Spawns at identity rotation, and returns null when no pool could be obtained.
    /// </summary>
    public Transform SpawSummonGameObj(Vector3 position)
    {
        string avatar = "SummonGameObj";
        CreatePoolData(avatar);
        return SpawnerSummonGameObj(position, prefabs[avatar]);
    }

    private Transform SpawnerSummonGameObj(Vector3 pos, Transform spawPrefab)
    {
        if (null != spawPrefab && null != pool)
        {
            Transform t = pool.Spawn(spawPrefab, pos, Quaternion.identity);

            return t;
        }

        return null;
    }

    public void Despawner(Transform trans)
    {
        // Ignores a null pool, a null transform, or an object this pool did not spawn.
        if (pool == null || trans == null)
        {
            return;
        }
        if (pool.IsSpawned(trans))
        {
            if (trans != null)
            {
                // Only the first child is handled. It is passed to a scene MiracleSpawnerSummon if
                // one exists. Otherwise it is detached at once, since Destroy is deferred, so it
                // is not pooled along with its parent.
                if (trans.childCount > 0)
                {
                    Transform ch = trans.GetChild(0);
                    if (ch != null)
                    {
                        MiracleSpawnerSummon summonSpawner = FindObjectOfType<MiracleSpawnerSummon>();
                        if (summonSpawner != null)
                        {
                            summonSpawner.Despawner(ch);
                        }
                        else
                        {
                            ch.parent = null;
                            GameObject.Destroy(ch.gameObject);
                        }
                    }
                }
                pool.Despawn(trans);
            }
        }
    }

    public void DespawnerAll()
    {
        if (null != pool)
        {
            // Walks a copy so that despawning inside the loop cannot alter the list being
            // iterated. DespawnAll then covers anything left over.
            List<Transform> ls = new List<Transform>(pool._spawned);
            for (int i = 0; i < ls.Count; i++)
            {
                Despawner(ls[i]);
            }
            pool.DespawnAll();
        }
    }
}
