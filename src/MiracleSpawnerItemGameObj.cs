/*
 * Lazily created singleton that persists across scenes and pools GameObjects built in code, each
 * carrying MiracleItemTrigger and MiracleHudInfo, in a SpawnPool called "ItemGameObj".
 * CreateItemGameObjPrefab builds the template once per manager, keeps it across scene loads and
 * stores it under "ItemGameObj". CreatePrefabPool registers it with three preloaded instances.
 * SpawItemGameObj spawns a holder at a world position with no parent. Despawner returns the
 * holder's first child to MiracleSpawnerItem before despawning the holder.
 */
using PathologicalGames;
using System;
using System.Collections.Generic;
using UnityEngine;

public class MiracleSpawnerItemGameObj : MonoBehaviour
{
    private SpawnPool pool;
    public string poolName = "ItemGameObj";
    static private MiracleSpawnerItemGameObj instance;
    static public MiracleSpawnerItemGameObj Instance
    {
        get
        {
            if (null == instance)
            {
                GameObject obj = new GameObject("PoolManagerItemGameObj");
                // Created through ToolHelper, and Awake then marks the object to survive scene
                // loads.
                instance = Singleton<ToolHelper>.Instance.AddComponent<MiracleSpawnerItemGameObj>(obj);
            }
            return instance;
        }
        set { instance = value; }
    }

    /// <summary>
    /// Per-manager cache, unlike the static one in MiracleSpawnerBulletGameObj, so a new manager
    /// builds its template again.
    /// </summary>
    Dictionary<String, Transform> prefabs = new Dictionary<string, Transform>();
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
    /// Synchronous. CreateItemGameObjPrefab always adds the key "ItemGameObj", so the lookup that
    /// follows only succeeds for that name.
    /// </summary>
    private void CreatePoolData(string avatar)
    {
        if (pool != null)
        {
            if (!pool.prefabs.ContainsKey(avatar))
            {

                if (!prefabs.ContainsKey(avatar))
                {
                    CreateItemGameObjPrefab();
                }
                CreatePrefabPool(prefabs[avatar]);
            }
        }
        else
        {
            if (!prefabs.ContainsKey(avatar))
            {
                CreateItemGameObjPrefab();
            }
            CreatePrefabPool(prefabs[avatar]);
        }
    }

    private void CreateItemGameObjPrefab()
    {
        GameObject go = new GameObject("ItemGameObj");

        // The components are added to the template, and every pooled copy comes with them.
        Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleItemTrigger>(go);
        Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleHudInfo>(go);
        Transform svatarInfoTrans = go.transform;

        DontDestroyOnLoad(go);

        // Dictionary.Add throws on a duplicate key, so this runs only after the caller's
        // ContainsKey check.
        prefabs.Add("ItemGameObj", svatarInfoTrans);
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
            option.spawnPool = pool;
            pool.CreatePrefabPool(option);
        }
    }

    public Transform SpawItemGameObj(Vector3 position)
    {
        string avatar = "ItemGameObj";
        CreatePoolData(avatar);
        // The avatar is fixed, so every call shares a single prefab pool.
        return SpawnerItemGameObj(position, prefabs[avatar]);
    }

    private Transform SpawnerItemGameObj(Vector3 pos, Transform spawPrefab)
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
                    // Only the first child is handled. It goes back to the item pool, which moves
                    // it under that pool's group before this holder is despawned.
                    Transform child = trans.GetChild(0);
                    if (child != null)
                    {
                        if (null != MiracleSpawnerItem.Instance)
                        {
                            MiracleSpawnerItem.Instance.Despawner(child);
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
