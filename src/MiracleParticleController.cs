/*
 * Turns skill, pet-skill, hit, buff and system effect records into particle objects placed around
 * one character model. Asset names come from GetParticle, which picks a high or low name by the
 * shared static quality setting. Skill effect ids are looked up in SkillEffectInfo tables and
 * spawned at once, after a coroutine delay, or through the animator controller's timed actions,
 * and all of these paths end in AddCharacterParticles_. That method takes pooled particles from
 * MiracleSpawnerParticle, attaches follow, move, lock or link components, and returns them to the
 * pool after the effect's lifetime. Buff particles are kept per buff id until removed, and
 * main-character particles are listed in particleObjs so ClearParticles can despawn them together.
 * InstantiateParticle and InstantiateUpgradeParticle load effects asynchronously from asset
 * bundles and instantiate them rather than taking them from the pool.
 */
using UnityEngine;
using System.Collections;
using Proto;
using System;
using System.Collections.Generic;

public class MiracleParticleController : MonoBehaviour
{
    /// <summary>
    /// Attribute
    /// </summary>

    protected Transform modelTrans;

    /// <summary>
    /// When set, flying particles get this callback and the flyNtf notification; it takes
    /// precedence over petEffectHitCallBack in AddCharacterParticles_.
    /// </summary>
    public Action<CmdSkillFightNtf> effectHitCallBack;
    public Action<CmdPetFightNtf> petEffectHitCallBack;

    /// <summary>
    /// ntf is the notification stored by callers; flyNtf is the copy handed to flying particles,
    /// taken from ntf when an attack effect with a positive fly speed is scheduled.
    /// </summary>
    public CmdSkillFightNtf ntf;
    public CmdSkillFightNtf flyNtf;
    /// <summary>
    /// petNtf is copied into petFlyNtf only at the moment a flying particle is spawned with the pet
    /// callback.
    /// </summary>
    public CmdPetFightNtf petNtf;
    public CmdPetFightNtf petFlyNtf;

    /// <summary>
    /// One live particle per buff id; AddBuffParticle ignores an id that is already present, and
    /// RemoveBuffParticle despawns and drops it.
    /// </summary>
    protected Dictionary<int, GameObject> buffIdToGameObjectDic = new Dictionary<int, GameObject>();
    /// <summary>
    /// Particles registered only when isMainCharacter is true, so ClearParticles can despawn them
    /// all at once.
    /// </summary>
    public List<GameObject> particleObjs = new List<GameObject>();

    /// <summary>
    /// When set, flying particles move toward this transform; when null, effects that must follow a
    /// target are despawned at once instead of flying.
    /// </summary>
    public Transform target;            // 技能特效飞行的模拟目标
    public MiracleAnimatorController animController;
    /// <summary>
    /// Controls whether spawned effects are tracked in particleObjs and linked back to this
    /// controller.
    /// </summary>
    public bool isMainCharacter = false;

    /// <summary>
    /// Static, so one quality setting is shared by every controller in the scene.
    /// </summary>
    public static MiracleEnumType.ParticleQuality curParticleQuality;

    /// <summary>
    /// Hero rotate speed saved while a rotating effect changes it; 0 means nothing is saved, and
    /// RefreshSpeed restores it only when nonzero.
    /// </summary>
    private float tempSpeed = 0;

    /// <summary>
    /// Init
    /// </summary>
    void Start()
    {
        // Later methods read modelTrans without a null check, so calls that arrive before Start
        // would fail on it.
        modelTrans = transform;    
        animController = GetComponent<MiracleAnimatorController>();
    }

    /// <summary>
    /// Get Particle Name By Quality Setting
    /// </summary>
    /// <returns></returns>
    string GetParticle(SkillEffectInfo skillEffectInfo = null, PetSkillInfo petSkillInfo = null, SkillInfo skillInfo = null, BuffInfo buffInfo = null)
    {
        // The first non-null argument decides which record is read, in the order skill effect, pet
        // skill, skill, buff; the others are ignored.
        if (skillEffectInfo!=null)
        {
            if (curParticleQuality == MiracleEnumType.ParticleQuality.High)
            {
                return skillEffectInfo.effectName;
            }
            else if (curParticleQuality == MiracleEnumType.ParticleQuality.Low)
            {
                return skillEffectInfo.effectLowName;
            }
            else if (curParticleQuality == MiracleEnumType.ParticleQuality.Mid)
            {
                // At Mid quality only the object whose transform is the game manager's m_player
                // gets the full effect; every other model gets the low one. For example, Mid on an
                // enemy returns effectLowName.
                if (modelTrans == MiracleGameManager.Instance.m_player)
                {
                    return skillEffectInfo.effectName;
                }
                else
                {
                    return skillEffectInfo.effectLowName;
                }
            }
        }
        else if (petSkillInfo != null)
        {
            if (curParticleQuality == MiracleEnumType.ParticleQuality.High)
            {
                return petSkillInfo.hitEffect;
            }
            else if (curParticleQuality == MiracleEnumType.ParticleQuality.Low)
            {
                return petSkillInfo.hitEffectLow;
            }
            else if (curParticleQuality == MiracleEnumType.ParticleQuality.Mid)
            {
                if (modelTrans == MiracleGameManager.Instance.m_player)
                {
                    return petSkillInfo.hitEffect;
                }
                else
                {
                    return petSkillInfo.hitEffectLow;
                }
            }
        }
        else if (skillInfo != null)
        {
            if (curParticleQuality == MiracleEnumType.ParticleQuality.High)
            {
                return skillInfo.hitEffect;
            }
            else if (curParticleQuality == MiracleEnumType.ParticleQuality.Low)
            {
                return skillInfo.hitEffectLow;
            }
            else if (curParticleQuality == MiracleEnumType.ParticleQuality.Mid)
            {
                if (modelTrans == MiracleGameManager.Instance.m_player)
                {
                    return skillInfo.hitEffect;
                }
                else
                {
                    return skillInfo.hitEffectLow;
                }
            }
        }
        else if (buffInfo != null)
        {
            if (curParticleQuality == MiracleEnumType.ParticleQuality.High)
            {
                return buffInfo.effect;
            }
            else if (curParticleQuality == MiracleEnumType.ParticleQuality.Low)
            {
                return buffInfo.effectLow;
            }
            else if (curParticleQuality == MiracleEnumType.ParticleQuality.Mid)
            {
                if (modelTrans == MiracleGameManager.Instance.m_player)
                {
                    return buffInfo.effect;
                }
                else
                {
                    return buffInfo.effectLow;
                }
            }
        }
        // Reached when every argument is null or the quality is none of High, Low or Mid; callers
        // treat the null result as "no effect" through IsNullOrEmpty.
        return null;
    }

    public void RemoveParticleGameObj(GameObject ga)
    {
        // Removing an object that is not in the list does nothing.
        particleObjs.Remove(ga);
    }

    /// <summary>
    /// Each non-null tracked particle is despawned with no delay, then the whole list is cleared,
    /// so destroyed entries are dropped as well.
    /// </summary>
    public void ClearParticles()
    {
        if (particleObjs.Count>0)
        {
            for (int i = 0; i < particleObjs.Count; i++)
            {
                if (particleObjs[i]!=null)
                {
                    MiracleSpawnerParticle.instance.Despawner(particleObjs[i].transform, 0);
                }
            }
            particleObjs.Clear();
        }
    }

    /// <summary>
    /// Instantiate CharacterPreParticle
    /// </summary>
    /// <param name="skill"></param>
    public void InstantiateCharacterPreParticle(SkillInfo skill,List<Transform> targets)
    {
        // A null skill is ignored here because InstantiateCharacterParticle reads skill.skillId
        // without checking.
        if(skill == null)
        {
            return;
        }
        InstantiateCharacterParticle(skill, targets);
    }
    /// <summary>
    /// Instantiate CharacterAtkParticle
    /// </summary>
    /// <param name="skill"></param>
    public void InstantiateCharacterAtkParticle(SkillInfo skill, List<Transform> targets)
    {
        if (skill == null)
        {
            return;
        }
        // The true flag makes InstantiateCharacterParticle read attack effect ids rather than
        // pre-cast ids.
        InstantiateCharacterParticle(skill, targets, true);
    }

    public void InstantiatePetAtkParticle(PetSkillInfo skill, PetSkillTarget petskilltarget)
    {
        if (skill == null)
        {
            return;
        }
        InstantiatePetParticle(skill, petskilltarget);
    }


    void InstantiatePetParticle(PetSkillInfo skill, PetSkillTarget petskilltarget)
    {
        // skillEffectId holds semicolon-separated ids; for example "101;0;abc;102" yields 101 and
        // 102, since "0" and the unparsable "abc" both leave id at 0 and are skipped.
        string effect = "";
        effect = skill.skillEffectId;
        if (string.IsNullOrEmpty(effect))
        {
            return;
        }
        string[] effects = effect.Split(';');
        for (int i = 0; i < effects.Length; i++)
        {
            int id = 0;
            int.TryParse(effects[i], out id);
            if (id == 0)
            {
                continue;
            }
            SkillEffectInfo skillEffectInfo = InfoMgr<SkillEffectInfo>.Instance.GetInfo(id);
            if (skillEffectInfo != null)
            {
                string effectName = GetParticle(skillEffectInfo);
                if (string.IsNullOrEmpty(effectName))
                {
                    continue;
                }
                // Pet effects are only scheduled through the animator controller, so with no
                // animController nothing is spawned for this id.
                if (animController != null)
                {
                    // effectStartTime is in milliseconds; 500 becomes a 0.5 second wait. The
                    // height offset is scaled by 0.0001, so 15000 becomes 1.5 units added to the
                    // particle's height.
                    animController.WaitAndDo(skillEffectInfo.effectStartTime * 0.001f, () =>
                    {
                        AddCharacterParticles(skillEffectInfo, effectName, skill.skillEffectHeightOffset * 0.0001f, petskilltarget);
                    });
                }
            }
            else
            {
                // The logged text includes the whole id string, not only the failing id.
                DebugUtil.LogError("该特效不存在技能特效表中，特效ID：" + effect);
            }
        }
    }

    public void InstantiateParticle(int effectid, Transform parent, int layer, int queue, float time, Vector3 v)
    {
        // Same as the overload below with no local rotation.
        InstantiateParticle(effectid, parent, layer, queue, time, v, Vector3.zero);
    }
    public void InstantiateParticle(int effectid, Transform parent, int layer, int queue, float time, Vector3 v, Vector3 euler)
    {
        SystemEffectInfo info = InfoMgr<SystemEffectInfo>.Instance.GetInfo(effectid);
        if (info != null && !string.IsNullOrEmpty(info.name))
        {
            // Loading is asynchronous; the object is created inside the callback, so the method
            // returns before anything exists and a failed load creates nothing.
            MiracleResourceManager.Instance.LoadAssetBundle(info.name, MiracleEnumType.TargetType.Effect, typeof(GameObject), (asset) =>
            {
                GameObject gameObject = asset as GameObject;
                if (gameObject!=null)
                {
                    GameObject instant = Instantiate(gameObject, Vector3.zero, Quaternion.identity) as GameObject;
                    // The parent is set before the local position, rotation and scale so those
                    // values are taken relative to the parent.
                    instant.transform.parent = parent;
                    instant.transform.localEulerAngles = euler;
                    instant.transform.localScale = Vector3.one;
                    instant.transform.localPosition = v;
                    NGUITools.SetLayer(instant, layer);

                    Renderer[] rs = instant.transform.GetComponentsInChildren<Renderer>();
                    if (rs != null && rs.Length > 0)
                    {
                        for (int j = 0; j < rs.Length; j++)
                        {
                            if (rs[j].sharedMaterial != null)
                            {
                                // Setting renderQueue on sharedMaterial changes the material asset
                                // itself, so every renderer sharing that material gets the same
                                // queue.
                                rs[j].sharedMaterial.renderQueue = queue;
                            }
                        }
                    }
                    // The destroy helper receives the time argument as its destroyTime.
                    MiracleEffectDestroyTime instScript = ToolHelper.Instance.AddComponent<MiracleEffectDestroyTime>(instant);
                    if (instScript != null)
                    {
                        instScript.destroyTime = time;
                    }
                }
            });
        }
    }

    /// <summary>
    /// Unlike the id overload, the layer is taken from the parent and the created object is handed
    /// to cal, so the caller owns its lifetime.
    /// </summary>
    public void InstantiateParticle(string effectName, Transform parent, int queue, Vector3 v, Action<GameObject> cal)
    {
        if (!string.IsNullOrEmpty(effectName))
        {
            MiracleResourceManager.Instance.LoadAssetBundle(effectName, MiracleEnumType.TargetType.Effect, typeof(GameObject), (asset) =>
            {
                GameObject gameObject = asset as GameObject;
                if (gameObject != null)
                {
                    GameObject instant = Instantiate(gameObject, Vector3.zero, Quaternion.identity) as GameObject;
                    instant.transform.parent = parent;
                    instant.transform.localScale = Vector3.one;
                    instant.transform.localPosition = v;
                    NGUITools.SetLayer(instant, parent.gameObject.layer);
                    Renderer[] rs = instant.transform.GetComponentsInChildren<Renderer>();
                    if (rs != null && rs.Length > 0)
                    {
                        for (int j = 0; j < rs.Length; j++)
                        {
                            if (rs[j].sharedMaterial != null)
                            {
                                rs[j].sharedMaterial.renderQueue = queue;
                            }
                        }
                    }

                    if (cal != null)
                    {
                        cal(instant);
                    }
                }
                else
                {
                    Debug.Log(effectName + " is NULL");
                }
            });
        }
    }
    
    /// <summary>
    /// Looks up the system effect by id, loads its asset asynchronously and passes it to the
    /// private overload; a missing record, empty name or failed load produces no effect.
    /// </summary>
    public void InstantiateUpgradeParticle(int effectid, Transform parent,bool isHero=true)
    {
        SystemEffectInfo effectinfo = InfoMgr<SystemEffectInfo>.Instance.GetInfo(effectid);

        if (effectinfo != null)
        {
            string effectname = effectinfo.name;
            if (string.IsNullOrEmpty(effectname))
            {
                return;
            }
            if (isHero)
            {
                MiracleResourceManager.Instance.LoadAssetBundle(effectname, MiracleEnumType.TargetType.Effect, typeof(GameObject), (asset) =>
                {
                    UnityEngine.Object obj = asset;
                    if (obj == null)
                    {
                        DebugUtil.LogError("找不到特效：" + effectname + "技能ID：" + effectinfo.ID);
                        return;
                    }
                    InstantiateUpgradeParticle(effectid,parent, obj);
                });
            }
            else
            {
                MiracleResourceManager.Instance.LoadAssetBundle(effectname, MiracleEnumType.TargetType.Effect, typeof(GameObject), (asset) =>
                {
                    UnityEngine.Object obj = asset;
                    if (obj == null)
                    {
                        DebugUtil.LogError("找不到特效：" + effectname + "技能ID：" + effectinfo.ID);
                        return;
                    }
                    InstantiateUpgradeParticle(effectid, parent, obj);
                });
            }
        }
    }

    /// <summary>
    /// Places the loaded upgrade effect at the parent's origin with no rotation and sets it to be
    /// destroyed 2.5 after creation.
    /// </summary>
    void InstantiateUpgradeParticle(int effectid, Transform parent, UnityEngine.Object particle)
    {
        if (particle == null)
        {
            return;
        }
        GameObject effectobj = Instantiate(particle, Vector3.zero, Quaternion.identity) as GameObject;
        ToolHelper.Instance.AddFXMiracleRemoveMatScript(effectobj);
        effectobj.transform.parent = parent;
        effectobj.transform.localPosition = Vector3.zero;
        effectobj.transform.localEulerAngles = Vector3.zero;
        // Effect ids 5 and 2 get layer 5 and render queue 3500 on the root's direct children, plus
        // fixed local positions; id 5 is also scaled by 200 on each axis.
        if (effectid == 5 || effectid == 2)
        {
            effectobj.layer = 5;

            // Only direct children are visited, so deeper descendants keep their own layer and
            // render queue.
            for (int i = 0; i < effectobj.transform.childCount; i++)
            {
                Transform tf = effectobj.transform.GetChild(i);
                tf.gameObject.layer = 5;
                MeshRenderer rd = tf.GetComponent<MeshRenderer>();
                ParticleSystem ps = tf.GetComponent<ParticleSystem>();

                if (rd != null)
                {
                    rd.sharedMaterial.renderQueue = 3500;
                }
                if (ps != null)
                {
                    ps.renderer.sharedMaterial.renderQueue = 3500;
                }
            }
            if (effectid == 5)
            {
                effectobj.transform.localScale = new Vector3(200, 200, 200);
                effectobj.transform.localPosition = new Vector3(-10, -15, 0);
            }
            else
            {
                effectobj.transform.localPosition = new Vector3(235, -113, 0);
            }
        }
        // An existing destroy helper on the prefab is reused; otherwise one is added.
        MiracleEffectDestroyTime particleDestroy = effectobj.GetComponent<MiracleEffectDestroyTime>();

        if (particleDestroy == null)
        {
            particleDestroy = effectobj.AddComponent<MiracleEffectDestroyTime>();
        }
        if (particleDestroy != null)
        {
            // Only the main character's upgrade effects are tracked, so ClearParticles can remove
            // them early.
            if (isMainCharacter)
            {
                particleObjs.Add(effectobj);
                particleDestroy.SetParticleController(this);
            }
            particleDestroy.destroyTime = 2.5f;
        }
    }

    /// <summary>
    /// Looks up the skill's attack or pre-cast effect ids, then spawns each one at a time chosen by
    /// the skill and animator state.
    /// </summary>
    void InstantiateCharacterParticle(SkillInfo skill, List<Transform> targets, bool attack = false)
    {
        int[] ids;
        if (attack)
        {
            // A skill with no entry in the matching dictionary has no effects, so the method
            // returns without logging.
            if (Singleton<MiracleSkillLogic>.Instance.skillAtkEffectsIdsDic.ContainsKey(skill.skillId))
            {
                ids = Singleton<MiracleSkillLogic>.Instance.skillAtkEffectsIdsDic[skill.skillId];
            }
            else
            {
                return;
            }
        }
        else
        {
            if (Singleton<MiracleSkillLogic>.Instance.skillPreEffectsIdsDic.ContainsKey(skill.skillId))
            {
                ids = Singleton<MiracleSkillLogic>.Instance.skillPreEffectsIdsDic[skill.skillId];
            }
            else
            {
                return;
            }
        }

        for (int i = 0; i < ids.Length; i++)
        {
            int id =ids[i];
            // An id of 0 marks an empty slot and is skipped.
            if (id == 0)
            {
                continue;
            }
            SkillEffectInfo skillEffectInfo = InfoMgr<SkillEffectInfo>.Instance.GetInfo(id);
            if (skillEffectInfo != null)
            {
                string effectName = GetParticle(skillEffectInfo);
                if (string.IsNullOrEmpty(effectName))
                {
                    continue;
                }
                // Without an animator controller no effect is spawned on any path below.
                if (animController != null)
                {

                    // An attack time of 0 spawns the effect at once, ignoring effectStartTime, and
                    // passes no targets, so AddCharacterParticles uses the target field.
                    if (skill.attcktime == 0)
                    {
                        AddCharacterParticles(skillEffectInfo, effectName);
                    }
                    else if (animController.animator != null && animController.animator.gameObject.activeInHierarchy)
                    {
                        if (attack)
                        {
                            // The current ntf is captured into flyNtf when the effect is
                            // scheduled, since the flying particle reads flyNtf only when it is
                            // spawned later.
                            if (skillEffectInfo.effectFlySpeed > 0 && ntf!= null)
                            {
                                flyNtf = ntf;
                            }

                            // The animator controller runs the action at effectStartTime relative
                            // to the skill's attack or pre-cast timing.
                            animController.AddSkillAtkOffsetAction(skill, skillEffectInfo.effectStartTime, () =>
                            {
                                AddCharacterParticles(skillEffectInfo, effectName,0,null,targets);
                            });
                        }                       
                        else
                        {
                            animController.AddSkillPreOffsetAction(skill, skillEffectInfo.effectStartTime, () =>
                            {
                                AddCharacterParticles(skillEffectInfo, effectName, 0, null, targets);
                            });
                        }
                    }
                    else
                    {
                        // With no active animator a coroutine waits instead; effectStartTime 800
                        // becomes 0.8 seconds.
                        if (skillEffectInfo.effectFlySpeed > 0 && ntf != null)
                        {
                            flyNtf = ntf;
                        }

                        // Like every coroutine here, this stops if the GameObject is deactivated
                        // or destroyed before the wait ends, and the effect is then never spawned.
                        StartCoroutine(WaitAddCharacterParticles(skillEffectInfo.effectStartTime * 0.001f, skillEffectInfo, effectName, targets));
                    }
                }
                
            }
            else
            {
                DebugUtil.LogError("该特效不存在技能特效表中，特效ID：" + id);
            }
        }
    }

    /// <summary>
    /// Waits, then spawns with the given targets and no height offset or pet target.
    /// </summary>
    IEnumerator WaitAddCharacterParticles(float waitTime, SkillEffectInfo skillEffectInfo, string name, List<Transform> targets)
    {
        yield return new WaitForSeconds(waitTime);
        AddCharacterParticles(skillEffectInfo, name,0,null,targets);
    }

    /// <summary>
    /// Spawns with an empty name after the wait; the particle argument is not read.
    /// </summary>
    IEnumerator WaitAddEffect(float waitTime, SkillEffectInfo skillEffectInfo, UnityEngine.Object particle)
    {
        yield return new WaitForSeconds(waitTime);
        AddCharacterParticles(skillEffectInfo, "");
    }


    /// <summary>
    /// The public AddHitEffect overloads start a coroutine that waits delay seconds, scaled by
    /// Time.timeScale, before spawning the matching hit effect.
    /// </summary>
    public void AddHitEffect(SkillInfo skill,float delay)
    {
        StartCoroutine(WaitAddEffect(delay, skill));
    }
    /// <summary>
    /// needShowShield is passed through to choose a shield effect; 0 shows nothing.
    /// </summary>
    public void AddHitEffect(float delay, int needShowShield = 0)
    {
        StartCoroutine(WaitAddEffect(delay, needShowShield));
    }
    public void AddHitEffect(PetSkillInfo skill, float delay)
    {
        StartCoroutine(WaitAddEffect(delay, skill));
    }

    IEnumerator WaitAddEffect(float waitTime, int needShowShield = 0)
    {
        yield return new WaitForSeconds(waitTime);
        AddHitEffect(needShowShield);
    }
    IEnumerator WaitAddEffect(float waitTime, SkillInfo skill)
    {
        yield return new WaitForSeconds(waitTime);
        AddHitEffect(skill);
    }
    IEnumerator WaitAddEffect(float waitTime, PetSkillInfo skill)
    {
        yield return new WaitForSeconds(waitTime);
        AddHitEffect(skill);
    }

    /// <summary>
    /// Value 1 selects system effect 41 and value 2 selects 42; any other positive value leaves the
    /// name empty and nothing is spawned.
    /// </summary>
    void AddHitEffect(int needShowEnergyShield = 0)
    {
        if(needShowEnergyShield > 0)
        {
            string effectName = "";
            if(needShowEnergyShield == 1)
            {
                // GetInfo's result is read without a null check.
                effectName = InfoMgr<SystemEffectInfo>.Instance.GetInfo(41).name;
            }
            else if(needShowEnergyShield == 2)
            {
                effectName = InfoMgr<SystemEffectInfo>.Instance.GetInfo(42).name;
            }

            if (!string.IsNullOrEmpty(effectName))
            {
                Transform particle = MiracleSpawnerParticle.Instance.SpawnerParticle(effectName);
                if (particle == null)
                {
                    return;
                }
                // The particle copies the model's local position and rotation, then follows the
                // model.
                particle.localPosition = modelTrans.localPosition;
                particle.localEulerAngles = modelTrans.localEulerAngles;
                particle.localScale = Vector3.one;
                MiracleFollowTarget mft = ToolHelper.Instance.AddComponent<MiracleFollowTarget>(particle.gameObject);
                if (mft != null)
                {
                    mft.target = modelTrans;
                }

                // Returned to the pool with a delay of 1, in the same seconds unit that the
                // effectLastTime conversion uses elsewhere.
                MiracleSpawnerParticle.instance.Despawner(particle, 1);
            }
        }

    }

    void AddHitEffect(PetSkillInfo skill)
    {
        if (skill == null)
        {
            return;
        }
        // GetParticle is called with only the pet skill set, so it returns hitEffect or
        // hitEffectLow by quality.
        string effect = GetParticle(null, skill);
        if (string.IsNullOrEmpty(effect))
        {
            return;
        }
        Transform particle = MiracleSpawnerParticle.Instance.SpawnerParticle(effect);
        if (particle == null)
        {
            return;
        }
        particle.localPosition = modelTrans.localPosition;
        particle.localEulerAngles = modelTrans.localEulerAngles;
        particle.localScale = Vector3.one;
        MiracleFollowTarget mft = ToolHelper.Instance.AddComponent<MiracleFollowTarget>(particle.gameObject);
        if (mft != null)
        {
            mft.target = modelTrans;
        }

        // Pet hit effects live for the same fixed delay as the other hit effects.
        MiracleSpawnerParticle.instance.Despawner(particle, 1);
    }
    void AddHitEffect(SkillInfo skill)
    {
        if (skill == null)
        {
            return;
        }
        // Passing only the third argument makes GetParticle read the skill's hitEffect or
        // hitEffectLow.
        string effect = GetParticle(null,null,skill);
        if (string.IsNullOrEmpty(effect))
        {
            return;
        }
        Transform particle = MiracleSpawnerParticle.Instance.SpawnerParticle(effect);
        if (particle == null)
        {
            return;
        }
        particle.localPosition = modelTrans.localPosition;
        particle.localEulerAngles = modelTrans.localEulerAngles;
        particle.localScale = Vector3.one;
        MiracleFollowTarget mft = ToolHelper.Instance.AddComponent<MiracleFollowTarget>(particle.gameObject);
        if (mft != null)
        {
            mft.target = modelTrans;
        }

        MiracleSpawnerParticle.instance.Despawner(particle, 1);
    }
    /// <summary>
    /// Despawns the buff's particle if one is stored and always removes the key, so removing an
    /// unknown buff is harmless.
    /// </summary>
    public void RemoveBuffParticle(BuffInfo buffInfo)
    {
        if (buffInfo == null)
        {
            DebugUtil.LogError("BuffInfo is null");
            return;
        }
        GameObject go;
        buffIdToGameObjectDic.TryGetValue(buffInfo.id, out go);
        if (go != null)
        {

            MiracleSpawnerParticle.instance.Despawner(go.transform, 0);
        }
        // The key is removed even when the stored object was null.
        buffIdToGameObjectDic.Remove(buffInfo.id);
    }
    /// <summary>
    /// Spawns at most one particle per buff id; the buff must have a non-empty effect name for the
    /// current quality.
    /// </summary>
    public void AddBuffParticle(BuffInfo buffInfo)
    {
        if (buffInfo == null)
        {
            DebugUtil.LogError("BuffInfo is null");
            return;
        }

        string particleName = GetParticle(null, null,null, buffInfo);
        if (string.IsNullOrEmpty(particleName))
        {            
            return;
        }
        // The name is resolved before the duplicate check, so a buff with no name for this quality
        // is never stored.
        if (buffIdToGameObjectDic.ContainsKey(buffInfo.id))
        {
            return;
        }
        Transform particle = MiracleSpawnerParticle.Instance.SpawnerParticle(particleName);

        if (particle == null)
        {
            return;
        }
        particle.localPosition = modelTrans.localPosition;
        particle.localEulerAngles = modelTrans.localEulerAngles;
        particle.localScale = Vector3.one;
        // When isEffectRotate is 0 the particle follows the model with rotation; otherwise it
        // stays where it was placed.
        if (buffInfo.isEffectRotate == 0)
        {
            MiracleFollowTarget mft = ToolHelper.Instance.AddComponent<MiracleFollowTarget>(particle.gameObject);
            if (mft != null)
            {
                mft.target = transform;
                mft.isrotate = true;
            }
        }
        // Not despawned by time; it lives until RemoveBuffParticle is called for the same id.
        buffIdToGameObjectDic.Add(buffInfo.id, particle.gameObject);
    }

    /// <summary>
    /// Spawns one pooled particle for a skill effect and configures it; targets here is a single
    /// transform, chosen by AddCharacterParticles.
    /// </summary>
    void AddCharacterParticles_(SkillEffectInfo skill, string name, float yOffset=0, PetSkillTarget petskilltarget=null, Transform targets = null)
    {
        Transform particle = MiracleSpawnerParticle.Instance.SpawnerParticle(name);
        if (particle == null)
        {
            return;
        }
        // Set when the particle is despawned early, so the timed despawn at the end is skipped.
        bool isCanReMove = false;
        // Main-character particles are tracked and given a destroy helper linked back to this
        // controller.
        if (isMainCharacter)
        {
            particleObjs.Add(particle.gameObject);
            MiracleParticleDestroy particleDestroy = particle.GetComponent<MiracleParticleDestroy>();

            if (particleDestroy == null)
            {
                particleDestroy = particle.gameObject.AddComponent<MiracleParticleDestroy>();
            }
            if (particleDestroy != null)
            {
                particleDestroy.SetParticleController(this);
            }
        }
        // Any nonzero fly speed makes the particle a mover that carries the hit callback and
        // notification.
        if (skill.effectFlySpeed != 0)
        {
            MiracleParticleMoveController move = particle.gameObject.GetComponent<MiracleParticleMoveController>();
            if (move == null)
            {
                move = particle.gameObject.AddComponent<MiracleParticleMoveController>();
            }
            if (move != null)
            {
                // The skill-fight callback wins when both are set; the pet path copies petNtf into
                // petFlyNtf at spawn time.
                if (effectHitCallBack != null)
                {
                    move.effectHitCallBack = effectHitCallBack;
                    move.ntf = flyNtf;
                }
                else if (petEffectHitCallBack != null)
                {
                    move.petEffectHitCallBack = petEffectHitCallBack;
                    petFlyNtf = petNtf;
                    move.petNtf = petFlyNtf;
                }

                if (target != null)
                {
                    // With a target field the particle moves from this transform toward it, raised
                    // by yOffset.
                    move.SetTarget(skill, transform, target, yOffset);
                }
                else if (skill.effectIsFollowTarget != 0)
                {
                    MiracleSpawnerParticle.instance.Despawner(particle,0 );
                    isCanReMove = true;
                }
                else
                {
                    move.SetTarget(skill, transform);
                }
                if(petskilltarget!=null)
                {
                    move.PetSkillTarget = petskilltarget;
                }
            }

        }
        // Table values are scaled by 0.0001; effectScale 10000 gives a scale of 1, and
        // effectEmitOffset 5000 moves the particle 0.5 units forward.
        float scale = skill.effectScale * 0.0001f;
        // Follow plus rotate: placed at the model, pushed forward by the emit offset and up by
        // yOffset, then made to follow and turn with the model.
        if (skill.effectIsFollow!= 0 && skill.effectIsRotate != 0)
        {
            particle.localPosition = modelTrans.localPosition;
            particle.localEulerAngles = modelTrans.localEulerAngles;
            particle.localScale = new Vector3(scale, scale, scale);
            particle.position = particle.transform.position + particle.transform.forward * skill.effectEmitOffset * 0.0001f + new Vector3(0, yOffset, 0);
            MiracleFollowTarget mft = ToolHelper.Instance.AddComponent<MiracleFollowTarget>(particle.gameObject);
            if (mft != null)
            {
                mft.target = modelTrans;
                mft.isrotate = true;
            }
            // The tempSpeed check keeps a speed saved by an earlier effect from being replaced;
            // rotateSpeed 20000 sets the joystick rotate speed to 2.
            if (skill.rotateSpeed != 0 && tempSpeed == 0)
            {              
                MiraclePlayerJoystickController controller = transform.GetComponent<MiraclePlayerJoystickController>();
                if (controller != null)
                {
                    controller.isrotatespeedchange = true;
                    controller.rotateSpeed = skill.rotateSpeed/10000f;
                }
                // The hero's current rotate speed is saved so RefreshSpeed can put it back.
                tempSpeed = Singleton<MiracleHero>.Instance.OnLineHeroRole.RotateSpeed;              
            }
            // Started whenever this branch runs; RefreshSpeed restores only if a speed is saved,
            // after effectLastTime milliseconds.
            StartCoroutine(RefreshSpeed(skill.effectLastTime * 0.001f));
        }
        else if (skill.effectIsFollow!= 0)
        {
            particle.localPosition = modelTrans.localPosition;
            particle.localEulerAngles = modelTrans.localEulerAngles;
            particle.localScale = new Vector3(scale, scale, scale);
            particle.position = particle.transform.position + particle.transform.forward * skill.effectEmitOffset * 0.0001f + new Vector3(0, yOffset, 0);
            MiracleFollowTarget mft = ToolHelper.Instance.AddComponent<MiracleFollowTarget>(particle.gameObject);
            if (mft != null)
            {
                mft.target = modelTrans;
            }
        }
        else if(skill.effectIsRotate != 0)
        {
            DebugUtil.LogError("No meaning");
        }
        // Neither flag set: placed once at the model with the emit and height offsets and left in
        // place.
        if (skill.effectIsRotate == 0 && skill.effectIsFollow == 0 )
        {
            particle.localPosition = modelTrans.localPosition;
            particle.localEulerAngles = modelTrans.localEulerAngles;
            particle.localScale = new Vector3(scale, scale, scale);
            particle.position = particle.transform.position + particle.transform.forward * skill.effectEmitOffset * 0.0001f + new Vector3(0, yOffset, 0);
            particle.localScale = new Vector3(scale, scale, scale);
            // With effectLockTarget 1 and a target given, a lock component is set from the model
            // to that target.
            if (skill.effectLockTarget == 1 && targets != null)
            {
                MiracleParticleLock mpl = ToolHelper.Instance.GetComponentNeed<MiracleParticleLock>(particle.gameObject);
                mpl.StartTrans = modelTrans;
                mpl.TargetTrans = targets;
            }
        }

        // Link effects get a link component from the model to the single target passed in.
        if (skill.effectIsLink == 1)
        {
            MiracleParticleLink link = ToolHelper.Instance.GetComponentNeed<MiracleParticleLink>(particle.gameObject);
            link.StartTrans = modelTrans;
            link.TargetTrans = targets;
        }

        if (!isCanReMove)
        {
            // effectLastTime is in milliseconds; 1500 returns the particle to the pool after 1.5
            // seconds.
            MiracleSpawnerParticle.instance.Despawner(particle, skill.effectLastTime * 0.001f);
        }
    }

    /// <summary>
    /// With a link effect and a non-empty target list, one particle is spawned per target;
    /// otherwise a single particle uses the target field and the list is not read.
    /// </summary>
    public void AddCharacterParticles(SkillEffectInfo skill, string name, float yOffset = 0,PetSkillTarget petskilltarget=null, List<Transform> targets=null)
    {
        if (skill.effectIsLink == 1 && targets != null && targets.Count > 0)
        {
            for (int i = 0; i < targets.Count; i++)
            {
                AddCharacterParticles_(skill, name, yOffset,petskilltarget, targets[i]);
            }
        }
        else
        {
            AddCharacterParticles_(skill, name, yOffset, petskilltarget, target);
        }
    }


    /// <summary>
    /// After the wait, turns off the joystick override and gives the hero back the saved rotate
    /// speed, then marks nothing as saved.
    /// </summary>
    IEnumerator RefreshSpeed(float waittime)
    {
        yield return new WaitForSeconds(waittime);
        if (tempSpeed != 0)
        {
            MiraclePlayerJoystickController controller = transform.GetComponent<MiraclePlayerJoystickController>();
            if (controller != null)
            {
                controller.isrotatespeedchange = false;
                controller.rotateSpeed = 0;
            }
            Singleton<MiracleHero>.Instance.OnLineHeroRole.RotateSpeed = tempSpeed;
            tempSpeed = 0;
        }
    }
        
    /// <summary>
    /// Restarts an existing buff particle by turning it off and on; unknown buff ids are ignored.
    /// </summary>
    public void RefreshBuffParticle(CBuffData cBuffData)
    {
        if (cBuffData == null)
        {
            DebugUtil.LogError("BuffInfo is null");
            return;
        }
        if (!buffIdToGameObjectDic.ContainsKey(cBuffData.buffId))
        {
            return;
        }
        // Toggling active state re-runs the enable handling of the particle's components, so the
        // effect starts over without being respawned.
        buffIdToGameObjectDic[cBuffData.buffId].SetActive(false);
        buffIdToGameObjectDic[cBuffData.buffId].SetActive(true);
    }
}
