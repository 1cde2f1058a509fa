/*
 * Spawns other players' character models from asset bundles through a PoolManager pool named by
 * poolName. SpawNetPlayer turns an occupation id into a bundle name. CreatePoolData then loads or
 * reuses the prefab, makes sure a PrefabPool exists for it and spawns under the given parent. The
 * instance goes to the callback, which can run after the call returns when a load is needed.
 * Despawning reparents instances to the pool group before returning them.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using PathologicalGames;

public class MiracleSpawnerNetPlayer : MonoBehaviour
{
	public string poolName = "NetPlayer";
	public SpawnPool pool;
    private Dictionary<string, Transform> prefabs = new Dictionary<string, Transform>();
    /// <summary>
    /// Caches occupation id to avatar name, filled by GetAvatarName so the config table is read
    /// once per known occupation.
    /// </summary>
    private Dictionary<int, string> occupationToAvatarName = new Dictionary<int, string>();
	private static readonly Vector3 newInstPos = new Vector3(0, 40000, 0);
	//--静态--
	private static MiracleSpawnerNetPlayer instance;
	/// <summary>
	/// The holder is created only here; Awake does not assign instance.
	/// </summary>
	public static MiracleSpawnerNetPlayer Instance
	{
        get
        {
            if (null == instance)
            {
                GameObject go = new GameObject("PoolManagerNetPlayer");
                instance = Singleton<ToolHelper>.Instance.AddComponent<MiracleSpawnerNetPlayer>(go);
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
        DontDestroyOnLoad(gameObject);
	}
	
	private void OnDestroy()
	{
        DestroyImmediate(pool);
        prefabs.Clear();
		pool = null;
		Instance = null;
	}
	
	/// <summary>
	/// 获取预制
	/// </summary>
	private void CreatePoolData(string avatar, Transform parent, Action<Transform> action = null)
	{
        // The same three cases as in the monster spawner: spawn directly, pool a cached prefab, or
        // load the bundle first. The loaded prefab is cached as it is.
        if (pool != null)
        {
            if (!pool.prefabs.ContainsKey(avatar))
            {
                if (!prefabs.ContainsKey(avatar))
                {
                    MiracleResourceManager.Instance.LoadAssetBundle(avatar, MiracleEnumType.TargetType.NetPlayer, typeof(GameObject), (asset) =>
                    {
                        Transform trans = ((GameObject)asset).transform;
                        // Checked again so two overlapping loads of the same avatar don't both Add
                        // it.
                        if (!prefabs.ContainsKey(avatar))
                        {
                            prefabs.Add(avatar, trans);
                        }
                        CreatePrefabPool(prefabs[avatar]);
                        SpawnerNetPlayer(prefabs[avatar], parent, action);
                    });
                }
                else
                {
                    CreatePrefabPool(prefabs[avatar]);
                    SpawnerNetPlayer(prefabs[avatar], parent, action);
                }
            }
            else
            {
                // The pool already has this avatar, so the prefab comes from the local cache under
                // the same key.
                SpawnerNetPlayer(prefabs[avatar], parent, action);
            }
            return;
        }
        if (!prefabs.ContainsKey(avatar))
        {
            MiracleResourceManager.Instance.LoadAssetBundle(avatar, MiracleEnumType.TargetType.NetPlayer, typeof(GameObject), (asset) =>
            {
                Transform trans = ((GameObject)asset).transform;
                if (!prefabs.ContainsKey(avatar))
                {
                    prefabs.Add(avatar, trans);
                }
                CreatePrefabPool(prefabs[avatar]);

                SpawnerNetPlayer(prefabs[avatar], parent, action);
            });
        }
        else
        {
            CreatePrefabPool(prefabs[avatar]);

            SpawnerNetPlayer(prefabs[avatar], parent, action);
        }
	}
	
	/// <summary>
	/// 创建预制池
	/// </summary>
	private void CreatePrefabPool(Transform spawTrans)
	{
        if (null == spawTrans)
        {
            return;
        }

		if(!PoolManager.Pools.ContainsKey (poolName)){
			pool = PoolManager.Pools.Create (poolName);
			pool.group.parent = transform;
			pool.group.localPosition = Vector3.zero;
			pool.group.localRotation = Quaternion.identity;
		}else{
			pool = PoolManager.Pools[poolName];
		}
		
		// Nothing is preloaded; despawned instances above 3 per prefab are culled, with a
		// cullDelay of 10.
		if(pool.GetPrefabPool(spawTrans) == null ){
			PrefabPool prefabPool = new PrefabPool(spawTrans);
			prefabPool.preloadAmount = 0;
			prefabPool.cullDespawned = true;
			prefabPool.cullAbove = 3;
			prefabPool.cullDelay = 10;

            prefabPool.spawnPool = pool;

			pool.CreatePrefabPool(prefabPool);	
		}
	}

    /// <summary>
    /// For example, an occupation whose config dirName is "Archer" maps to "NetArcher". An id
    /// missing from the config logs an error and returns null without caching, so it is looked up
    /// again on the next call.
    /// </summary>
    public string GetAvatarName(int occupation)
    {
        if (occupationToAvatarName.ContainsKey(occupation))
        {
            return occupationToAvatarName[occupation];
        }
        OccupationInfo occupationInfo = InfoMgr<OccupationInfo>.Instance.GetInfo(occupation); 
        if(occupationInfo == null)
        {
            DebugUtil.LogError("配置表中无" + occupation.ToString());
            return null;
        }

        string avatar = "Net" + occupationInfo.dirName;
        occupationToAvatarName.Add(occupation, avatar);
        return avatar;
    }

	/// <summary>
	/// 生成
	/// </summary>
	public void SpawNetPlayer(int occupation, Transform parent, Action<Transform> action = null)
	{
        string avatar = GetAvatarName(occupation);
        if(avatar == null)
        {
            return;
        }
		CreatePoolData(avatar, parent, action);
	}
	
	/// <summary>
	/// 创建复本
	/// </summary>
	/// <returns>The 复本.</returns>
	private Transform SpawnerNetPlayer(Transform spawPrefab, Transform parent, Action<Transform> action = null)
	{
		if (null != spawPrefab && null != pool)
		{
			// Instances start 40000 units above the origin, under parent. If the prefab or pool is
			// missing, returns null without calling back.
			Transform trans = pool.Spawn(spawPrefab, newInstPos, Quaternion.identity, parent);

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
	public void Despawner(Transform trans)
	{
        if (trans == null)
        {
            return;
        }

        if (pool.IsSpawned(trans))
		{
            if (trans != null)
            {
                // Moved under the pool group first so the instance no longer hangs under the
                // caller's object.
                trans.parent = pool.group;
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
            // Copied first because Despawner removes entries from _spawned during the loop;
            // DespawnAll handles anything left.
            var tempArr = new List<Transform>(pool._spawned);
            for (int i = 0; i < tempArr.Count; i++)
            {
                Despawner(tempArr[i]);
            }

            pool.DespawnAll();
        }
	}
}
