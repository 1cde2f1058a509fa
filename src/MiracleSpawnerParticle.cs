/*
 * Spawns particle effects by name from a PoolManager pool named "Particle", loading each effect
 * from an asset bundle the first time it is requested. SpawnerParticle lower-cases the name.
 * CreatePoolData loads the asset, renames it to that lower-case name and registers it through
 * CreatPool, and the spawn then looks up the prefab by the same name. Despawner returns an effect
 * after a delay, and DestroyPool removes the whole pool from PoolManager.
 */
using PathologicalGames;
using UnityEngine;

public  class MiracleSpawnerParticle : MonoBehaviour
{
    string poolName = "Particle";

    public static MiracleSpawnerParticle instance;
    public SpawnPool spawnPool;
    public static MiracleSpawnerParticle Instance
    {
        get {
            if (null == instance)
            {
                // Reuses a scene object already named PoolManagerParticle before creating a new
                // one.
                GameObject ga = GameObject.Find("PoolManagerParticle");
                if(null == ga)
                {
                    ga = new GameObject("PoolManagerParticle");
                }
                instance = ToolHelper.Instance.GetComponentNeed<MiracleSpawnerParticle>(ga);
            }
            return instance;
        }
        set { instance = value; }
    }

    void Awake()
    { }
    void OnDestroy()
    {
        DestroyImmediate(spawnPool);
        spawnPool = null;
        instance = null;
    }

    private bool CreatePoolData(string hitEffectName)
    {
        // Pool prefabs are keyed by name, so every path uses the lower-case form. For example,
        // "Hit_Fire" is loaded, renamed and looked up as "hit_fire".
        string newHitEffectName = hitEffectName.ToLower();
        if (spawnPool != null)
        {
            // When the pool already holds the name, nothing is loaded and true is returned.
            if (!spawnPool.prefabs.ContainsKey(newHitEffectName))
            {
                GameObject particle = null;
                // The asset is captured only inside the callback. The check below sees it only if
                // the callback ran before LoadAssetBundle returned; otherwise false is returned
                // and nothing spawns.
                MiracleResourceManager.Instance.LoadAssetBundle(newHitEffectName, MiracleEnumType.TargetType.FX, typeof(GameObject), (Object asset) =>
                {
                    if (this != null)
                    {
                        particle = (GameObject)asset;
                        if (particle == null)
                        {
                            DebugUtil.LogError("找不到特效：" + hitEffectName);
                            return;
                        }
                        // The rename makes CreatPool register the asset under the same key that
                        // SpawnerParticle later reads.
                        particle.name = newHitEffectName;
                    }
                });
                if (particle == null)
                {
                    return false;
                }
                CreatPool(particle.transform);
            }
        }
        else
        {
            GameObject particle = null;
            MiracleResourceManager.Instance.LoadAssetBundle(hitEffectName, MiracleEnumType.TargetType.FX, typeof(GameObject), (Object asset) =>
            {
                particle = (GameObject)asset;
                if (particle == null)
                {
                    DebugUtil.LogError("找不到特效：" + hitEffectName);
                    return;
                }
                particle.name = newHitEffectName;
            });
            if (particle == null)
            {
                return false;
            }
            CreatPool(particle.transform);
        }
        return true;
    }

    private void CreatPool(Transform spawTrans)
    {
        if (!PoolManager.Pools.ContainsKey(poolName))
        {
            spawnPool = PoolManager.Pools.Create(poolName);
            spawnPool.group.parent = this.transform;
            spawnPool.group.localPosition = Vector3.zero;
            spawnPool.group.localRotation = Quaternion.identity;
        }
        else
        {
            spawnPool = PoolManager.Pools[poolName];
        }

        if (!spawnPool.prefabs.ContainsKey(spawTrans.name))
        {
            // Runs on the prefab before registration, so it happens once per effect rather than
            // once per spawn.
            ToolHelper.Instance.AddFXMiracleRemoveMatScript(spawTrans.gameObject);
            PrefabPool prePool = new PrefabPool(spawTrans);
            // No preload. Despawned copies above a total of 1 are destroyed, with 10 seconds
            // between culls.
            prePool.preloadAmount = 0;
            prePool.cullDespawned = true;
            prePool.cullAbove = 1;
            prePool.cullDelay = 10;
            prePool.spawnPool = spawnPool;

            spawnPool.CreatePrefabPool(prePool);
        }
    }
    /// <summary>
    /// 产生粒子特效
    /// </summary>
    /// <param name="hitEffectName">粒子特效名称</param>
    public Transform SpawnerParticle(string hitEffectName)
    {
        string hitEffectNameNew = hitEffectName.ToLower();
        bool isDone = CreatePoolData(hitEffectNameNew);
        if (spawnPool != null)
        {
            if (isDone)
            {
                // isDone being true means the name is in the pool's table, either registered just
                // now by CreatPool or already present.
                Transform particlePrefab = spawnPool.prefabs[hitEffectNameNew];
                if (particlePrefab != null)
                {
                    Transform particle = spawnPool.Spawn(particlePrefab);
                    return particle;
                }
            }
        }
        return null;
    }
    /// <summary>
    /// 回收一个模型 
    /// </summary>
    /// <param name="inst">回收模型</param>
    public void Despawner(Transform inst, float time)
    {
        if (inst != null)
        {
            // The instance goes back to the pool after time seconds; a null instance is ignored.
            spawnPool.Despawn(inst, time);
        }
    }

    /// <summary>
    /// 回收池中所有模型
    /// </summary>
    public void DespawnerAll()
    {
        if (spawnPool != null)
        {
            spawnPool.DespawnAll();
        }
    }
    public void DestroyPool()
    {
        // Removes the pool by name; the spawnPool field still holds the old reference afterward.
        PoolManager.Pools.Destroy(poolName);
    }
}
