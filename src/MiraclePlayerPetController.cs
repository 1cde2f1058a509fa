/*
 * Controls a character's pet and spirit companion. It spawns the pet model from config tables,
 * keeps the pet near the character, and for the local player's own pet picks skills and sends
 * fight requests to the server. Awake reads distance and timing values from ConstData, registers
 * callbacks on the character's animator and network sync components, and starts the spirit
 * coroutine. SetPetId builds the pet asynchronously and fills in the speed, splash passive and pet
 * data that Update later reads. Update runs on every fifth frame and either teleports, moves or
 * casts, in that order of precedence. FilterAttackTarget collects roles and monsters by skill
 * flags and range, and Compare trims the lists nearest first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Proto;
using Net;
using System;
/// <summary>
/// 角色宠物控制器
/// </summary>
public class MiraclePlayerPetController : MonoBehaviour
{
    /// <summary>
    /// 距离
    /// </summary>
    public float scale = 10000f;

    /// <summary>
    /// 自己 Transform
    /// </summary>
    private Transform myTrans;

    /// <summary>
    /// 宠物 
    /// </summary>
    public Transform pet;
    /// <summary>
    /// 魔灵
    /// </summary>
    public Transform sprite = null;
    /// <summary>
    ///  攻击对象
    /// </summary>
    private Transform petAtkTarget;

    /// <summary>
    /// 当前的宠物Id
    /// </summary>
    private int curPetInfoId;

    /// <summary>
    /// 当前宠物动画ID
    /// </summary>
    public int curPetAnimatorId;

    /// <summary>
    /// 动画控制器
    /// </summary>
    private MiracleMonsterAnimatorController animatorController;

    /// <summary>
    /// 怪物粒子控制器
    /// </summary>
    private MiracleMonsterParticleController particleController;

    /// <summary>
    /// 技能控制器
    /// </summary>
    private MiracleMonsterSkillController skillController;

    /// <summary>
    /// 怪物位置更新器
    /// </summary>
    private MiracleMonsterSyncPosition syscPos;

    /// <summary>
    /// 技能释放器
    /// </summary>
    private MiracleMainCharacterSkillController mainCharacterSkillController;

	/// <summary>
	/// player's animator
   /// </summary>
	private MiraclePlayerAnimatorController playerAnimController;

    /// <summary>
    /// 检查
    /// </summary>
    MiraclePlayerDectSecurityArea secArea;
    /// <summary>
    /// The pet's NavMeshAgent, fetched in SetPetId. Update disables it around every direct position
    /// change and re-enables it afterwards, so the teleported position is kept instead of the agent
    /// holding the pet where it was.
    /// </summary>
    private NavMeshAgent naveMeshAgent;
    /// <summary>
    /// 技能的释放时间
    /// </summary>
    private float[] skillCastLastTime = new float[9];

    /// <summary>
    /// 上次施放的技能时间
    /// </summary>
    private float lastSkillCastTime;

    /// <summary>
    /// 上次移动的时间
    /// </summary>
    private float lastMoveTime;

    /// <summary>
    /// 上次设置能攻击的时间
    /// </summary>
    private float lastSetAtkTime;

    /// <summary>
    /// 无法攻击的时间间隔
    /// </summary>
    private float atkInternalTime;

    /// <summary>
    /// 上次施放的技能Id
    /// </summary>
    private int lastSkillId;

    /// <summary>
    /// 要移动到的点
    /// </summary>
    private Vector2 destPos;

    /// <summary>
    /// 是否需要更新位置
    /// </summary>
    private bool needUpdatePos;

    /// <summary>
    /// 接近距离
    /// </summary>
    private float nearDis;

    /// <summary>
    /// 跟随距离
    /// </summary>
    private float followDis;

    /// <summary>
    /// 传送距离
    /// </summary>
    private float transDis;

    /// <summary>
    /// 跑动的速度
    /// </summary>
    private float petSpeed;
    /// <summary>
    /// 宠物是否有分裂
    /// </summary>
    private bool isSplash;

    /// <summary>
    /// 是否可以攻击
    /// </summary>
    private bool isCanAttack;
    /// <summary>
    /// 是否可以攻击的属性
    /// </summary>
    public bool IsCanAttack
    {
        get { return isCanAttack; }
        // Setting true also stamps lastSetAtkTime. Update clears the flag once atkInternalTime has
        // passed since that stamp, so each true opens an attack window of limited length rather
        // than a permanent permission.
        set
        {
            isCanAttack = value;
            if (value)
            {
                lastSetAtkTime = Time.time;
            }
        }
    }

    /// <summary>
    /// 是否是主角的宠物
    /// </summary>
    private bool isMainPet;

    /// <summary>
    /// PetData of the pet that is out. It is found in the spawn callback of SetPetId, and only for
    /// the main character's pet. Update's skill choice does nothing while it is null.
    /// </summary>
    private PetData currentPetData;

    /// <summary>
    /// Seconds of follow movement after which Update stops chasing and teleports the pet. The
    /// default is 2; Awake replaces it with ConstData 370, which is stored in milliseconds.
    /// </summary>
    private float PetBlockTime = 2f;
    /// <summary>
    /// Running total that is compared with PetBlockTime. It is reset only when that blocked-pet
    /// teleport fires.
    /// </summary>
    private float petBlockTime;

    /// <summary>
    /// 当前释放的被动技能信息
    /// </summary>
    private PetPassiveSkillInfo curPassiveSkillInfo;
    /// <summary>
    /// Caches the character's components, hooks this controller's callbacks into them and loads
    /// tuning values. The pet itself is not spawned here; that happens in SetPetId.
    /// </summary>
    private void Awake()
    {
        myTrans = transform;
        // True only when this component sits on the local player's character. Only that pet
        // chooses and sends skills and scans for splash passives; other characters' pets only
        // follow.
        isMainPet = MiracleGameManager.Instance.m_player == myTrans;

        mainCharacterSkillController = GetComponent<MiracleMainCharacterSkillController>();
        secArea = Singleton<ToolHelper>.Instance.GetComponentNeed<MiraclePlayerDectSecurityArea>(gameObject);
        playerAnimController = Singleton<ToolHelper>.Instance.GetComponentNeed<MiraclePlayerAnimatorController>(gameObject);
        particleController = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleMonsterParticleController>(gameObject);

        // Whenever the character's safe state flips, the animator calls SafeModeChangeCallBack,
        // which retunes the pet speed between the safe and unsafe values.
        if (playerAnimController != null)
        {
            playerAnimController.safeChangedAct = SafeModeChangeCallBack;
        }

        var netSync = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleNetPlayerSyncPosition>(gameObject);

        // Destination updates from the character's network position sync reach destPos through
        // ChangePetDest, which also flags Update to move the pet.
        if (netSync != null)
        {
            netSync.changeDestAct = ChangePetDest;
        }

        // Each ConstData value is an integer string scaled to world units, for example 15000 *
        // 0.0001 = 1.5. A missing entry leaves the field at its default of zero, and int.Parse
        // throws if the stored text is not an integer.
        var iniNear = InfoMgr<ConstData>.Instance.GetInfo(17);
        if (iniNear != null)
        {
            nearDis = int.Parse(iniNear.constdata) * 0.0001f;
        }

        var iniFollow = InfoMgr<ConstData>.Instance.GetInfo(18);
        if (iniFollow != null)
        {
            followDis = int.Parse(iniFollow.constdata) * 0.0001f;
        }

        var iniTrans = InfoMgr<ConstData>.Instance.GetInfo(19);
        if (iniTrans != null)
        {
            transDis = int.Parse(iniTrans.constdata) * 0.0001f;
        }

        var iniAtkInternal = InfoMgr<ConstData>.Instance.GetInfo(44);
        if (iniAtkInternal != null)
        {
            // This value is stored in milliseconds, hence the 0.001 factor: 3000 becomes an attack
            // window of 3 seconds.
            atkInternalTime = int.Parse(iniAtkInternal.constdata) * 0.001f;
        }
        // The spirit check runs once, two seconds after Awake, by which time the role's equipped
        // spirit data is read.
        StartCoroutine(CreateSprite());

        var iniBlockTime = InfoMgr<ConstData>.Instance.GetInfo(370);
        if (iniBlockTime!=null)
        {
            // Also stored in milliseconds: 2500 becomes 2.5 seconds of follow movement before the
            // pet is teleported.
            PetBlockTime = int.Parse(iniBlockTime.constdata) * 0.001f;
        }
    }

    /// <summary>
    /// 设置宠物
    /// </summary>
    /// <param name="petInfoId"></param>
    public void SetPetId(uint petInfoId)
    {
        //如果设置宠物不可显示，则petInfoId为0
        if (MiracleGameManager.Instance.MapInfo != null && pet != null && MiracleGameManager.Instance.MapInfo.isAllowShowPet == 0)
        {
            // When the map disallows pets and a pet already exists, the request becomes a removal.
            // With no pet yet, the id passes through, and the spawn callback later hides the new
            // pet through the same map flag.
            petInfoId = 0;
        }

        // Splash state is cleared before spawning, so a new pet never keeps the previous pet's
        // splash passive. Only the scan in the spawn callback can turn it on again.
        curPetInfoId = (int)petInfoId;
        isSplash = false;
        curPassiveSkillInfo = null;
        if (petInfoId == 0)
        {
            curPetAnimatorId = 0;

            if (pet != null)
            {
                // Id zero despawns the current container; the pet field itself is not cleared
                // here.
                MiracleSpawnerMonsterGameObj.Instance.DespawnerPet(pet);
            }
        }
        else
        {
            if (curPetInfoId != 0 && pet != null)
            {
                // Any existing pet is despawned before a new container is spawned, so switching
                // pets replaces the old model rather than adding a second one.
                MiracleSpawnerMonsterGameObj.Instance.DespawnerPet(pet);
            }

            PetInfo info = InfoMgr<PetInfo>.Instance.GetInfo((int)petInfoId);

            if (info == null)
            {
                DebugUtil.LogError("Can't find pet id = " + petInfoId);
                // An unknown pet id returns early. By this point the old pet is despawned and
                // curPetInfoId already holds the unknown id.
                return;
            }      

            // The container spawns at the character's position. The actual model is loaded into it
            // asynchronously further below.
            pet = MiracleSpawnerMonsterGameObj.Instance.SpawPetGameObj(myTrans.position);

            if (pet == null)
            {
                DebugUtil.LogError("Can't create pet model ,can't find pet model "+ info.model);
                return;
            }

            // Adds a simple blob shadow to the container, using the game manager's shared shadow
            // material.
            var shadow = Singleton<ToolHelper>.Instance.AddComponent<FS_ShadowSimple>(pet.gameObject);

            if (shadow != null)
            {
                shadow.shadowHoverHeight = 0.01f;
                shadow.shadowMaterial = MiracleGameManager.Instance.shadowMat;
                shadow.girth = 0.05f;
            }

            // Position sync component that Update uses to move the pet and that Attack resets when
            // a skill is cast.
            syscPos = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleMonsterSyncPosition>(pet.gameObject);

            // curPetAnimatorId and the container name come from the requested pet's info, before
            // any split-package fallback below.
            curPetAnimatorId = info.animatorId;
            pet.transform.name = "AniId" + info.animatorId;
            naveMeshAgent = pet.GetComponent<NavMeshAgent>();

            if (naveMeshAgent!=null)
            {
                naveMeshAgent.enabled = true;
            }

			bool changeColor = false;
			
			// In split-package builds, a pet whose animator controller or model resource is not
			// present falls back to pet info 1 and is drawn with a zero tint. Every later value
			// read from info, such as scale, model and speeds, then comes from that fallback,
			// while curPetInfoId keeps the requested id.
			if (MiracleGameManager.Instance.isSplitPackageEdition)
			{
				string oriAnim = null;
				var animInfo = InfoMgr<ProfessionAnimStateInfo>.Instance.GetInfo(info.animatorId);

			if (animInfo != null)
			{
				oriAnim = animInfo.note;
			}
	
			// A missing ProfessionAnimStateInfo entry counts as a missing animator, which also
			// triggers the fallback.
			bool animExists = oriAnim == null ? false : MiracleResourceManager.Instance.IsResExists(oriAnim, MiracleEnumType.TargetType.ACTION, typeof(RuntimeAnimatorController));
			bool modelExists = MiracleResourceManager.Instance.IsResExists(info.model, MiracleEnumType.TargetType.Pet, typeof(GameObject));
			
			if (!animExists || !modelExists)
			{
				info = InfoMgr<PetInfo>.Instance.GetInfo(1);
				changeColor = true;
			}
		}
			
            // Removes any earlier model from the container before the new one is loaded into it.
            NGUITools.DestroyChildren(pet);

            // The callback runs when the model is ready. By then the pet may have been replaced,
            // despawned or hidden, which is why the checks below decide whether to attach the
            // model or return it.
            MiracleSpawnerMonster.Instance.SpawnerMonster(info.model, (int)MiracleMonsterType.MonsterType_Pet, pet, trans =>
            {
                if (null != pet)
                {
                    // If the container was deactivated while the model was loading, the fresh
                    // model is despawned instead of being set up.
                    if (!pet.gameObject.activeInHierarchy)
                    {
                        MiracleSpawnerMonster.Instance.Despawner(trans);
                        return;
                    }

                    // Scale is stored times 10000, so 8000 gives a uniform scale of 0.8 on the
                    // container.
                    float s = info.scale * 0.0001f;
                    pet.localScale = new Vector3(s, s, s);

                    //(暂时)屏蔽颜色
                    var meshRen = pet.GetComponentInChildren<SkinnedMeshRenderer>();
                    if (meshRen != null)//this may be null when is disabled
                    {
                        // Fallback models get a transparent black _TintColor. Normal models clear
                        // any property block, so a tint left from an earlier fallback on this
                        // renderer does not persist.
                        if (changeColor)
                        {
                            var mpb = new MaterialPropertyBlock();
                            mpb.AddColor("_TintColor", new Color(0, 0, 0, 0));
                            meshRen.SetPropertyBlock(mpb);
                        }
                        else
                        {
                            meshRen.SetPropertyBlock(null);
                        }
                    }

                    animatorController = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleMonsterAnimatorController>(pet.gameObject);
        
                    // The container's animator component is cleared and reinitialised before the
                    // new controller asset arrives.
                    animatorController.ClearAction();
                    animatorController.InitAniId();
                    animatorController.ResetAnimState(true);

                    var animInfo = InfoMgr<ProfessionAnimStateInfo>.Instance.GetInfo(info.animatorId);

                    if (animInfo != null)
                    {
                        // The controller asset loads asynchronously and is applied to every
                        // Animator under the pet, inactive ones included. The null checks skip
                        // this if this component, the animator controller or the pet is gone by
                        // then.
                        MiracleResourceManager.Instance.LoadAssetBundle((string)animInfo.note, (MiracleEnumType.TargetType)enumTargetTyp.ACTION, typeof(RuntimeAnimatorController), asset =>
                        {
                            RuntimeAnimatorController controller = asset as RuntimeAnimatorController;

                            if (animatorController != null && this != null && pet != null)
                            {
                                foreach (Animator animator in pet.GetComponentsInChildren<Animator>(true))
                                {
                                    if (animator != null)
                                    {
                                        animator.runtimeAnimatorController = controller;
                                    }
                                }
                            }
                        });
                    }

                    // The starting speed follows the character's current safe state. Later changes
                    // come through SafeModeChangeCallBack; the config values are stored times
                    // 10000.
                    if (playerAnimController.Safe)
                    {
                        petSpeed = info.safeSpeed * 0.0001f;
                    }
                    else
                    {
                        petSpeed = info.unsafeSpeed * 0.0001f;
                    }

                    // destPos starts at the character's current XZ position, so the new pet does
                    // not start a chase toward a stale destination.
                    destPos = new Vector2(myTrans.position.x, myTrans.position.z);

                    if (MiracleGameManager.Instance.MapInfo != null)
                    {
                        // Hides the pet on maps that disallow pets, which covers pets created
                        // before this map flag was applied.
                        pet.gameObject.SetActive(MiracleGameManager.Instance.MapInfo.isAllowShowPet != 0);
                    }

                    // Only the main character's pet looks up its PetData and scans the current
                    // fight group for a splash passive.
                    if (isMainPet)
                    {
                        // If the pet id is not found in petList, currentPetData keeps whatever
                        // value it had before.
                        for (int i = 0; i < Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count; i++)
                        {
                            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].infoId == petInfoId)
                            {
                                currentPetData = Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i];
                                break;
                            }
                        }
                        
                        // The fight group is chosen by currGroup. Its entries are pet info ids,
                        // and zero marks an empty slot.
                        var list = Singleton<MiracleHero>.Instance.OnLineHeroRole.petFightGroup[Singleton<MiracleHero>.Instance.OnLineHeroRole.currGroup];

                        if (null != list)
                        {
                            for (int i = 0; i < list.Count; i++)
                            {
                                //主被动都是0，就不用特殊处理了
                                if (list[i] != 0)
                                {
                                    // For each filled slot, every owned pet with that info id is
                                    // examined, and each of its nonzero potential skills is
                                    // checked.
                                    UInt32 petID = list[i];

                                    //循环查找宠物
                                    for (int j = 0; j < Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count; j++)
                                    {
                                        PetData fightPet = Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[j];
                                        if (null != fightPet && fightPet.infoId == petID)
                                        {
                                            if (fightPet != null)
                                            {
                                                for (int k = 0; k < fightPet.currPotential.skills.Count; k++)
                                                {
                                                    if (fightPet.currPotential.skills[k] != 0)
                                                    {
                                                        // Skill ids found in PetSkillInfo are active skills
                                                        // and are ignored here; all other ids are looked up
                                                        // as passives.
                                                        var petSkill = InfoMgr<PetSkillInfo>.Instance.GetInfo((int)fightPet.currPotential.skills[k]);

                                                        if (petSkill == null)
                                                        {
                                                            // A passive counts only when its skillType matches
                                                            // the slot: type 1 in slot 0, type 2 in any other
                                                            // slot. Among those, effect type 6 marks splash, and
                                                            // the last match in scan order becomes
                                                            // curPassiveSkillInfo.
                                                            var passiveSkill = InfoMgr<PetPassiveSkillInfo>.Instance.GetInfo((int)fightPet.currPotential.skills[k]);

                                                            //主动技能同时出战
                                                            if ((i == 0 && passiveSkill.skillType == 1) ||
                                                                (i != 0 && passiveSkill.skillType == 2))
                                                            {
                                                                //检查分裂
                                                                if (passiveSkill.effectType1 == 6)
                                                                {
                                                                    // FilterAttackTarget and the passive PtInCircleArea
                                                                    // overload read these two fields when building the
                                                                    // splash target list.
                                                                    isSplash = true;
                                                                    curPassiveSkillInfo = passiveSkill;
                                                                }
                                                            }
                                                        }

                                                    }
                                                }

                                            }

                                        }
                                    }

                                }
                            }
                        }
                    }

                    // ResetMaterial is called on the pet's skill controller, if present, before
                    // the model is used. Attack needs this controller to be non-null.
                    skillController = pet.GetComponent<MiracleMonsterSkillController>();

                    if (skillController != null)
                    {
                        skillController.ResetMaterial();
                    }

                    // The loaded model sits at the container origin at unit scale, because the
                    // container carries the pet's scale and position.
                    trans.localScale = new Vector3(1, 1, 1);
                    trans.localPosition = new Vector3(0, 0, 0);
                    
                }
                else
                {
                    MiracleSpawnerMonster.Instance.Despawner(trans);
                }
            });
        }
    }

    //自动圣灵功能
    public IEnumerator CreateSprite()
    {
        // Waits two seconds, then checks the equipped spirit once. It does not loop or retry.
        yield return new WaitForSeconds(2);
        //02指令的数据过来了
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.equipedSpriteId == 0)
        {
            // With no equipped spirit, the routine ends without creating anything.
            StopCoroutine("CreateSprite");
            yield return null;
        }
        else
        {
            // A spirit is created only when no SpiritRotateAround instance exists, the character
            // has a MiraclePlayerHangController, and the SpiritList entry for the equipped id is
            // later than the current server time. Otherwise the routine ends without a spirit.
            if (!SpiritRotateAround.Instance
                && Singleton<MiracleHero>.Instance.OnLineHeroRole.equipedSpriteId != 0
                && this.GetComponent<MiraclePlayerHangController>() != null
                && Singleton<MiracleHero>.Instance.OnLineHeroRole.SpiritList[Singleton<MiracleHero>.Instance.OnLineHeroRole.equipedSpriteId] > Singleton<MiracleTime>.Instance.CurServerTime)
            {
                SetSpriteId(Singleton<MiracleHero>.Instance.OnLineHeroRole.equipedSpriteId);
                StopCoroutine("CreateSprite");
            }
        }
    }

    //圣灵启用
    /// <summary>
    /// 圣灵（和宠物创建过程几乎一致，注意区分）
    /// </summary>
    /// <param name="petInfoId"></param>
    public void SetSpriteId(uint petInfoId)
    {
        // This shares curPetInfoId, isSplash and curPassiveSkillInfo with the pet, so they are
        // set here only while no pet is out.
        if (pet == null)
        {
            curPetInfoId = (int)petInfoId;
            isSplash = false;
            curPassiveSkillInfo = null;
        }

        //清空换灵之前的精灵对象
        if (SpiritRotateAround.Instance && !string.IsNullOrEmpty(SpiritRotateAround.Instance.spriteName))
        {
            // An existing spirit object is destroyed before a new one is made, so at most one is
            // created through this path at a time.
            Singleton<ToolHelper>.Instance.DestroyGameObject(sprite.gameObject, true);
            SpiritRotateAround.Instance = null;
            Destroy(SpiritRotateAround.Instance);
        }

        // Unknown spirit ids log an error and stop before any object is spawned.
        SpiritInfo info = InfoMgr<SpiritInfo>.Instance.GetInfo((int)petInfoId);

        if (info == null)
        {
            DebugUtil.LogError("Can't find pet id = " + petInfoId);
            return;
        }

        // sprite first points to a pooled container. The callback then replaces it with the
        // instantiated model.
        sprite = MiracleSpawnerMonsterGameObj.Instance.SpawPetGameObj(myTrans.position);

        MiracleResourceManager.Instance.LoadAssetBundle(info.model, MiracleEnumType.TargetType.Pet, typeof(GameObject), asset =>
        {
            // The model is instantiated directly rather than through the pet spawner. Its
            // NavMeshAgent is turned off so the agent does not move it.
            GameObject game = Instantiate(asset) as GameObject;
            
            var agent = game.GetComponent<NavMeshAgent>();

            if (agent != null)
            {
                agent.enabled = false;
            }

            // modelScale and modelOffset are stored times 10000. An offset of 5000 raises the
            // spirit 0.5 units, on top of a fixed 0.1 on x.
            float s = info.modelScale * 0.0001f;
            sprite = game.transform;
            // The spirit is parented to the character's parent, not the character, so its local
            // position is relative to that parent.
            sprite.transform.parent = gameObject.transform.parent;
            sprite.transform.localScale = new Vector3(s, s, s);
            sprite.transform.localPosition = Vector3.zero + new Vector3(0.1f, info.modelOffset * 0.0001f, 0f);
            DebugUtil.Log("SpriteScale:" + info.modelScale + " Offset:" + info.modelOffset+"isInStory:"+ Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory);
            sprite.transform.localRotation = Quaternion.identity;
            sprite.transform.name = "AniId" + info.animatorId;

            // The spriteName set here is what the cleanup at the top of this method checks the
            // next time a spirit is set.
            sprite.gameObject.AddComponent<SpiritRotateAround>();
            SpiritRotateAround.Instance.spriteName = sprite.transform.name;

            ProfessionAnimStateInfo animInfo = InfoMgr<ProfessionAnimStateInfo>.Instance.GetInfo(info.animatorId);

            if (animInfo != null)
            {
                var monster = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleMonsterAnimatorController>(game.gameObject);

                if (monster != null && game.transform != null)
                {
                    // Only the first direct child with an Animator receives the controller, and
                    // that controller is loaded asynchronously.
                    foreach (Transform trans in game.transform)
                    {
                        Animator ani = trans.GetComponent<Animator>();

                        if (ani != null)
                        {
                            MiracleResourceManager.Instance.LoadAssetBundle(animInfo.note, (MiracleEnumType.TargetType)enumTargetTyp.ACTION, typeof(RuntimeAnimatorController), asset1 =>
                            {
                                ani.runtimeAnimatorController = (RuntimeAnimatorController)asset1;
                            });
                            break;
                        }

                    }
                }
            }

            // When sprites are not allowed to show, the freshly created spirit is deactivated
            // straight away.
            if (!MiracleGameManager.Instance.isAllowShowSprite && SpiritRotateAround.Instance)
            {
                SpiritRotateAround.Instance.gameObject.SetActive(false);
            }
        });
    }

    /// <summary>
    /// 移动到目标点，发送到怪物位置同步器
    /// </summary>
    /// <param name="target"></param>
    public void ChangePetDest(Vector2 dest)
    {
        // Update consumes needUpdatePos in its follow branch. While syscPos reports Move, this
        // forces a move even when the pet is already inside followDis.
        destPos = dest;
        needUpdatePos = true;
    }

    /// <summary>
    /// 安全状态改变
    /// </summary>
    /// <param name="isSafe"></param>
    void SafeModeChangeCallBack(bool isSafe)
    {
        // Without a pet there is nothing to retune.
        if (curPetInfoId == 0)
        {
            return;
        }

        // Looks up curPetInfoId, so after a split-package fallback the speeds come from the
        // requested pet rather than from pet info 1.
        PetInfo info = InfoMgr<PetInfo>.Instance.GetInfo(curPetInfoId);

        if (info != null)
        {
            if (isSafe)
            {
                petSpeed = info.safeSpeed * 0.0001f;
            }
            else
            {
                petSpeed = info.unsafeSpeed * 0.0001f;
            }
        }
    }

    /// <summary>
    /// All logic runs only on every fifth frame, and only while a pet is set, exists and is active.
    /// </summary>
    private void Update()
    {
        if ((Time.frameCount % 5) == 0)
        {
            if (curPetInfoId != 0 && pet != null && pet.gameObject.activeSelf)
            {
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole == null)
                {
                    return;
                }
                // A dead hero stops the local player's pet. Other characters' pets keep following.
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroDie)
                {
                    if (isMainPet)
                    {
                        return;
                    }
                }
                bool canCastSkill = false;

                //计算主角是否需要向目标靠近，向目标靠近时不允许放技能
                if (lastSkillId != 0)
                {
                    PetSkillInfo skill = InfoMgr<PetSkillInfo>.Instance.GetInfo(lastSkillId);
                    // Moving and casting wait until the last skill's hardOnTime, in milliseconds,
                    // has passed. For example, hardOnTime 800 blocks both for 0.8 s after
                    // lastSkillCastTime. With no skill cast yet, both are allowed.
                    if (Time.time - lastSkillCastTime > skill.hardOnTime * 0.001f) //施放之前的技能硬直时间已过
                    {
                        canCastSkill = true;
                    }
                }
                else
                {
                    canCastSkill = true;
                }

                if (canCastSkill)
                {
                    //超出传送距离，瞬移
                    float dis = Vector2.Distance(destPos, new Vector2(pet.position.x, pet.position.z));

                    // Distance is measured on the XZ plane between destPos and the pet. Beyond
                    // transDis, the pet is placed directly on the character.
                    if (dis > transDis)
                    {
                        naveMeshAgent.enabled = false;
                        pet.position = myTrans.position;
                        naveMeshAgent.enabled = true;
                    }
                    //超出跟随距离且不超过传送距离，则向角色靠近
                    else if (dis < transDis && dis > followDis || needUpdatePos && syscPos.Move)
                    {
                        // The else-if condition reads as either dis between followDis and
                        // transDis, or a pending destination while syscPos.Move is true, because
                        // && binds tighter than ||.
                        needUpdatePos = false;
                        //若无阻挡，靠近角色并预留跟随距离

                        //方向
                        Vector3 dir = (new Vector3(destPos.x, 0, destPos.y) - pet.position) / dis;

                        //目标点
                        Vector3 targetDest = dir * (dis - nearDis) + pet.position;

                        // The target point is nearDis short of destPos along the line from the
                        // pet. With dis 10 and nearDis 1.5, the pet is sent 8.5 units toward
                        // destPos.
                        float speed = petSpeed;

                        syscPos.SynchroMonsterPosition(new Vector2(targetDest.x, targetDest.z), speed);

                        // Each pass through this branch adds the frame's deltaTime. Once the total
                        // reaches PetBlockTime, the pet is teleported to the character and destPos
                        // is reset there, which ends the chase.
                        petBlockTime += Time.deltaTime;

                        if (petBlockTime >= PetBlockTime)
                        {
                            naveMeshAgent.enabled = false;
                            pet.position = myTrans.position;
                            naveMeshAgent.enabled = true;
                            destPos = new Vector2(myTrans.position.x, myTrans.position.z);
                            petBlockTime = 0;
                        }
                    }  
                    else if (isMainPet)
                    {
                        //检查是否能释放攻击技能
                        if (secArea.isInSecurityArea)
                        {
                            // Inside the follow radius the main pet may cast, but nothing is cast
                            // while the character is in a security area.
                            return;

                        }

                        // Closes the attack window opened through IsCanAttack once atkInternalTime
                        // has passed.
                        if (Time.time - lastSetAtkTime > atkInternalTime)
                        {
                            IsCanAttack = false;
                        }

                        if (canCastSkill && IsCanAttack && Singleton<MiracleHero>.Instance.OnLineHeroRole.OnBattlePetId != 0)
                        {
                            // Candidates are the pet's main skill, tracked in slot 0 of
                            // skillCastLastTime, and each nonzero potential skill j, tracked in
                            // slot j + 1.
                            Proto.PetData petData = currentPetData;

                            if (petData != null)
                            {
                                int selectIndex = -1;

                                // The skill off cooldown with the lowest skillPriority wins, and
                                // ties keep the earlier slot. For example, a ready main skill with
                                // priority 5 and a ready potential skill j = 1 with priority 3
                                // give selectIndex 2.
                                int targetSkillPriority = int.MaxValue;


                                PetInfo petInfo = InfoMgr<PetInfo>.Instance.GetInfo((int)petData.infoId);

                                if (petInfo != null)
                                {
                                    var skill = InfoMgr<PetSkillInfo>.Instance.GetInfo(petInfo.mainSkill);

                                    // coldTime is in milliseconds: 5000 requires 5 s since that
                                    // slot's last cast.
                                    if (skill != null &&
                                        Time.time - skillCastLastTime[0] > skill.coldTime * 0.001f &&
                                        skill.skillPriority < targetSkillPriority)
                                    {
                                        selectIndex = 0;
                                        targetSkillPriority = skill.skillPriority;
                                    }
                                }
                                //特殊技能
                                for (int j = 0; j < petData.currPotential.skills.Count; j++)
                                {
                                    if (petData.currPotential.skills[j] != 0)
                                    {
                                        PetSkillInfo skill = InfoMgr<PetSkillInfo>.Instance.GetInfo((int)petData.currPotential.skills[j]);

                                        if (skill != null &&
                                            Time.time - skillCastLastTime[j + 1] > skill.coldTime * 0.001f &&
                                            skill.skillPriority < targetSkillPriority)
                                        {
                                            selectIndex = j + 1;
                                            targetSkillPriority = skill.skillPriority;
                                        }

                                    }
                                }
                                // selectIndex stays -1 when every candidate is still cooling down
                                // or has no skill info.
                                if (selectIndex != -1)
                                {
                                    uint skillId = 0;

                                    if (selectIndex == 0)
                                    {
                                        skillId = (uint)petInfo.mainSkill;
                                    }
                                    else
                                    {
                                        skillId = petData.currPotential.skills[selectIndex - 1];
                                    }

                                    Proto.CmdPetFightReq cmdReq = new Proto.CmdPetFightReq();

                                    cmdReq.skillId = skillId;

                                    //过滤攻击者，发包
                                    FilterAttackTarget((int)skillId, ref cmdReq);

                                    // FilterAttackTarget fills the target lists. With no targets,
                                    // nothing is sent and no cooldown starts, so the same skill is
                                    // tried again on a later pass.
                                    if (cmdReq.target.Count > 0)
                                    {
                                        PetSkillInfo skillInfo = InfoMgr<PetSkillInfo>.Instance.GetInfo((int)skillId);
                                        // Summon skills also send the attack target's yaw and a
                                        // point triggerOffset / 10000 units ahead of it, converted
                                        // to server coordinates.
                                        if (skillInfo.isTriggerSummon == 1 && petAtkTarget != null)
                                        {
                                            cmdReq.summonAngle = petAtkTarget.eulerAngles.y;

                                            float offset = skillInfo.triggerOffset / 10000.0f;
                                            Vector3 summonPos = petAtkTarget.TransformPoint(Vector3.forward * offset);
                                            var pos = Singleton<ToolHelper>.Instance.Client2ServerLocation(new Vector2(summonPos.x, summonPos.z));

                                            cmdReq.summonPosX = pos.x;
                                            cmdReq.summonPosY = pos.y;
                                        }

                                        byte[] data = Message<PetFightMessage>.Instance.GetData(cmdReq);

                                        // The request is serialised through the PetFightMessage
                                        // handler and sent at once.
                                        NetClient.Instance.SendData(data, true);

                                        // These timestamps drive the slot cooldown, the hardOnTime
                                        // wait and the lastSkillId lookup at the top of Update.
                                        skillCastLastTime[selectIndex] = Time.time;
                                        lastSkillCastTime = Time.time;
                                        lastSkillId = (int)skillId;
                                    }

                                }

                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 攻击目标
    /// </summary>
    /// <param name="skillId"></param>
    public void Attack(int skillId, Transform target)
    {
        // Plays a pet skill on the pet. It records the cast for Update's hardOnTime wait, starts
        // the skill, stops walking, pins position sync to where the pet stands and turns the pet
        // toward the target. Nothing happens without a skill controller or skill info.
        PetSkillInfo skill = InfoMgr<PetSkillInfo>.Instance.GetInfo(skillId);

        if (skillController != null && skill != null)
        {
            lastSkillCastTime = Time.time;
            lastSkillId = skillId;

            //技能控制器
            skillController.PetAttack(skillId);

            animatorController.Walk = false;

            //重置位置同步
            if (pet != null)
            {
                syscPos.ResetPosition(pet.position);
            }

            // Bullet skills hand the target to the particle controller that Awake fetched from the
            // character.
            if (skill.isBullet == 1 && particleController != null)
            {
                particleController.target = target;
            }

            FightLookatTarget(pet, target, true);

        }
    }
    /// <summary>
    /// 设置攻击目标
    /// </summary>
    /// <param name="skillID"></param>
    /// <param name="req"></param>
    public void FilterAttackTarget(int skillID, ref Proto.CmdPetFightReq req)
    {
        // HitPointType_Host centres every range check on the character and reads effectTarget
        // bits. HitPointType_Target centres on the main character's current target and reads
        // attackTarget. Any other attack point only sets the skill id.
        PetSkillInfo skillInfo = InfoMgr<PetSkillInfo>.Instance.GetInfo(skillID);

        if (skillInfo == null)
        {
            DebugUtil.LogError("Can't find skill, skill ID = " + skillID);
            return;
        }

        Vector3 position = myTrans.position;

        req.skillId = (uint)skillID;

        if (skillInfo.attackPoint == HitPointType.HitPointType_Host)
        {
            // petAtkTarget is the point that Compare measures distances from when trimming the
            // lists.
            petAtkTarget = MiracleGameManager.Instance.m_player;

            //角色
            if ((skillInfo.effectTarget & 1) != 0)
            {
                // Bit 1 adds the character itself as a role target, type 1, with no range check.
                // It also becomes a splash target when splash is active.
                PetSkillTarget pst = new PetSkillTarget();
                pst.targetType = 1;
                pst.targetId = Singleton<MiracleHero>.Instance.onLineRoleID;

                req.target.Add(pst);

                if (isSplash)
                {
                    req.splashTarget.Add(pst);
                }
            }

            //队伍
            if ((skillInfo.effectTarget & 2) != 0 && skillInfo.attackRange != 0 && Singleton<MiracleTeamMessage>.Instance.IsHaveTeam)
            {
                //队长
                for (int i = 0; i < Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Count; i++)
                {
                    // Bit 2, with a nonzero attackRange and a team, checks the leader list and
                    // then the other members. It skips the character itself, offline members and
                    // members whose model is not loaded.
                    MiracleTeam team = Singleton<MiracleTeamMessage>.Instance.LeaderInfo[i];

                    if (team.roleId != Singleton<MiracleHero>.Instance.onLineRoleID &&
                        team.isOnline &&
                        Singleton<MiracleData>.Instance.rolesModel.ContainsKey(team.roleId))
                    {
                        Transform trans = Singleton<MiracleData>.Instance.rolesModel[team.roleId];

                        // isPlus 1 flips IsCanAttack, so such skills pick exactly the roles it
                        // rejects. In this branch, roles inside a security area are dropped either
                        // way.
                        bool isCanAttack = Singleton<MiracleSkillLogic>.Instance.IsCanAttack(Singleton<MiracleData>.Instance.roles[team.roleId]);

                        if (skillInfo.isPlus == 1)
                        {
                            isCanAttack = !isCanAttack;
                        }

                        var area = trans.GetComponent<MiraclePlayerDectSecurityArea>();

                        if (area != null && area.isInSecurityArea)
                        {
                            isCanAttack = false;
                        }

                        if (isCanAttack)
                        {
                            if (null == myTrans || null == trans)
                            {
                                continue;
                            }

                            //若在范围内
                            if (PtInCircleArea(skillInfo, myTrans.position, trans.position))
                            {
                                // The main and splash lists are filled independently, each by its
                                // own radius, so a role can end up in either list, both or
                                // neither.
                                PetSkillTarget pst = new PetSkillTarget();
                                pst.targetType = 1;
                                pst.targetId = team.roleId;
                                req.target.Add(pst);
                            }

                            //若有分裂
                            if (isSplash && PtInCircleArea(curPassiveSkillInfo, myTrans.position, trans.position))
                            {
                                PetSkillTarget pst = new PetSkillTarget();
                                pst.targetType = 1;
                                pst.targetId = team.roleId;
                                req.splashTarget.Add(pst);
                            }
                        }
                    }
                }

                //其他成员
                for (int i = 0; i < Singleton<MiracleTeamMessage>.Instance.OthersInfo.Count; i++)
                {
                    MiracleTeam team = Singleton<MiracleTeamMessage>.Instance.OthersInfo[i];

                    if (team.roleId != Singleton<MiracleHero>.Instance.onLineRoleID &&
                        team.isOnline &&
                        Singleton<MiracleData>.Instance.rolesModel.ContainsKey(team.roleId))
                    {
                        Transform trans = Singleton<MiracleData>.Instance.rolesModel[team.roleId];

                        bool isCanAttack = Singleton<MiracleSkillLogic>.Instance.IsCanAttack(Singleton<MiracleData>.Instance.roles[team.roleId]);

                        if (skillInfo.isPlus == 1)
                        {
                            isCanAttack = !isCanAttack;
                        }

                        var area = trans.GetComponent<MiraclePlayerDectSecurityArea>();

                        if (area != null && area.isInSecurityArea)
                        {
                            isCanAttack = false;
                        }
                                                                     
                        if (isCanAttack)
                        {
                            if (null == myTrans || null == trans)
                            {
                                continue;
                            }

                            //若在范围内
                            if (PtInCircleArea(skillInfo, myTrans.position, trans.position))
                            {
                                PetSkillTarget pst = new PetSkillTarget();
                                pst.targetType = 1;
                                pst.targetId = team.roleId;
                                req.target.Add(pst);
                            }

                            //若有分裂
                            if (isSplash && PtInCircleArea(curPassiveSkillInfo, myTrans.position, trans.position))
                            {
                                PetSkillTarget pst = new PetSkillTarget();
                                pst.targetType = 1;
                                pst.targetId = team.roleId;
                                req.splashTarget.Add(pst);
                            }
                        }
                    }
                }
            }

            //玩家
            if ((skillInfo.effectTarget & 4) != 0 && skillInfo.attackRange != 0)
            {
                // Bit 4 scans every loaded role model whose role entry has HP above zero. It
                // applies the same attack and security-area rules as the team loops.
                foreach (var roleModel in Singleton<MiracleData>.Instance.rolesModel)
                {
                    if (Singleton<MiracleData>.Instance.roles.ContainsKey(roleModel.Key) &&
                        Singleton<MiracleData>.Instance.roles[roleModel.Key].CurHp > 0)
                    {
                        MiracleNetRole role = Singleton<MiracleData>.Instance.roles[roleModel.Key];

                        bool isCanAttack = Singleton<MiracleSkillLogic>.Instance.IsCanAttack(role);

                        if (skillInfo.isPlus == 1)
                        {
                            isCanAttack = !isCanAttack;
                        }

                        var area = roleModel.Value.GetComponent<MiraclePlayerDectSecurityArea>();

                        if (area != null && area.isInSecurityArea)
                        {
                            isCanAttack = false;
                        }
                 
                        if (isCanAttack)
                        {
                            //若在范围内
                            if (PtInCircleArea(skillInfo, myTrans.position, roleModel.Value.position))
                            {
                                PetSkillTarget pst = new PetSkillTarget();
                                pst.targetType = 1;
                                pst.targetId = role.roleID;
                                req.target.Add(pst);
                            }

                            //若有分裂
                            if (isSplash && PtInCircleArea(curPassiveSkillInfo, myTrans.position, roleModel.Value.position))
                            {
                                PetSkillTarget pst = new PetSkillTarget();
                                pst.targetType = 1;
                                pst.targetId = role.roleID;
                                req.splashTarget.Add(pst);
                            }
                        }

                    }


                }
            }

            //怪物
            if ((skillInfo.effectTarget & ((int)AttackFlag.AttackFlag_EnemyBoss |
                   (int)AttackFlag.AttackFlag_EnemyMonster |
                   (int)AttackFlag.AttackFlag_EnemyElite)) != 0 && skillInfo.attackRange != 0)
            {

                // Monster flags: a live monster passes when its type's flag is set. Boss and
                // WorldBoss share the boss flag, and other types are skipped. When the monster or
                // its config is not found, the type filter is bypassed.
                foreach (var monsterModel in Singleton<MiracleData>.Instance.monstersModel)
                {
                    if (Singleton<MiracleData>.Instance.monsters.ContainsKey(monsterModel.Key)&&
                        Singleton<MiracleData>.Instance.monsters[monsterModel.Key].CurHp > 0)
                    {
                        //类型筛选
                        MiracleMonster monstor = Singleton<MiracleData>.Instance.monsters[monsterModel.Key];

                        if (monstor != null)
                        {
                            MonsterInfo monsterInfo = InfoMgr<MonsterInfo>.Instance.GetInfo((uint)monstor.confId);
                            if (monsterInfo != null)
                            {
                                // A continue inside this switch moves the foreach on to the next
                                // monster. A break leaves the switch and goes on to the range
                                // checks below.
                                switch ((MonsterType)monsterInfo.type)
                                {
                                    case MonsterType.MonsterType_Boss:
                                    case MonsterType.MonsterType_WorldBoss:
                                        {
                                            if ((skillInfo.effectTarget & (int)AttackFlag.AttackFlag_EnemyBoss) == 0)
                                                continue;
                                            break;
                                        }

                                    case MonsterType.MonsterType_Monster:
                                        {
                                            if ((skillInfo.effectTarget & (int)AttackFlag.AttackFlag_EnemyMonster) == 0)
                                                continue;
                                            break;
                                        }

                                    case MonsterType.MonsterType_Jingying:
                                        {
                                            if ((skillInfo.effectTarget & (int)AttackFlag.AttackFlag_EnemyElite) == 0)
                                                continue;
                                            break;
                                        }

                                    default:
                                        continue;
                                }
                            }
                           
                        }

                        if (null == monsterModel.Value || null == myTrans)
                        {
                            continue;
                        }

                        //若在范围内
                        if (PtInCircleArea(skillInfo, myTrans.position, monsterModel.Value.position))
                        {
                            PetSkillTarget pst = new PetSkillTarget();
                            // Monsters are sent as target type 2, keyed by their monstersModel
                            // key.
                            pst.targetType = 2;
                            pst.targetId = monsterModel.Key;
                            req.target.Add(pst);
                        }

                        if (isSplash && PtInCircleArea(curPassiveSkillInfo, myTrans.position, monsterModel.Value.position))
                        {
                            PetSkillTarget pst = new PetSkillTarget();
                            pst.targetType = 2;
                            pst.targetId = monsterModel.Key;
                            req.splashTarget.Add(pst);
                        }
                    }

                }
            }

            // Above maxTargetNum, the list is sorted nearest first from petAtkTarget and the tail
            // is cut. For example, max 3 with 5 found removes 2 entries starting at index 3.
            if (skillInfo.maxTargetNum < req.target.Count)
            {
                req.target.Sort(Compare);
                req.target.RemoveRange(skillInfo.maxTargetNum, req.target.Count - skillInfo.maxTargetNum);
            }

            // Splash targets are capped the same way by effectParam13 of the splash passive.
            if (isSplash && curPassiveSkillInfo.effectParam13 < req.splashTarget.Count)
            {
                req.splashTarget.Sort(Compare);
                req.splashTarget.RemoveRange(curPassiveSkillInfo.effectParam13, req.splashTarget.Count - curPassiveSkillInfo.effectParam13);
            }

        }
        else if (skillInfo.attackPoint == HitPointType.HitPointType_Target)
        {
            AttackTarget tarTrans = mainCharacterSkillController.Target;

            if (tarTrans == null)
            {
                // Without a current target of the main character, nothing is added to either list.
                return;
            }

            petAtkTarget = tarTrans.targetTrans;

            //角色
            if ((skillInfo.attackTarget & 1) != 0 && null != tarTrans.targetTrans && null != myTrans)
            {
                //若在范围内
                if (PtInCircleArea(skillInfo, tarTrans.targetTrans.position, myTrans.position))
                {
                    // In this mode the character counts only when it stands within attackRange of
                    // the target.
                    PetSkillTarget pst = new PetSkillTarget();
                    pst.targetType = 1;
                    pst.targetId = Singleton<MiracleHero>.Instance.onLineRoleID;
                    req.target.Add(pst);
                }

                //若有分裂
                if (isSplash && PtInCircleArea(curPassiveSkillInfo, tarTrans.targetTrans.position, myTrans.position))
                {
                    PetSkillTarget pst = new PetSkillTarget();
                    pst.targetType = 1;
                    pst.targetId = Singleton<MiracleHero>.Instance.onLineRoleID;
                    req.splashTarget.Add(pst);
                }
            }

            //队伍
            if ((skillInfo.attackTarget & 2) != 0
                && Singleton<MiracleTeamMessage>.Instance.IsHaveTeam)
            {
                //队长
                for (int i = 0; i < Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Count; i++)
                {
                    MiracleTeam team = Singleton<MiracleTeamMessage>.Instance.LeaderInfo[i];

                    if (team.roleId != Singleton<MiracleHero>.Instance.onLineRoleID &&
                        team.isOnline &&
                        Singleton<MiracleData>.Instance.rolesModel.ContainsKey(team.roleId))
                    {
                        Transform trans = Singleton<MiracleData>.Instance.rolesModel[team.roleId];

                        bool isCanAttack = Singleton<MiracleSkillLogic>.Instance.IsCanAttack(Singleton<MiracleData>.Instance.roles[team.roleId]);

                        // For leaders, isPlus 1 flips the result and skips the security check,
                        // while isPlus 0 keeps the result and drops roles inside a security area.
                        if (skillInfo.isPlus == 1)
                        {
                            isCanAttack = !isCanAttack;
                        }
                        else if (skillInfo.isPlus == 0)
                        {
                            var area = trans.GetComponent<MiraclePlayerDectSecurityArea>();

                            if (area != null && area.isInSecurityArea)
                            {
                                isCanAttack = false;
                            }
                        }

                        if (isCanAttack)
                        {
                            if (null == tarTrans.targetTrans || null == trans)
                            {
                                continue;
                            }

                            //若在范围内
                            if (PtInCircleArea(skillInfo, tarTrans.targetTrans.position, trans.position))
                            {
                                // The main list uses attackRange. The splash check below has no
                                // isSplash guard and relies on the passive overload returning
                                // false when curPassiveSkillInfo is null or not a splash passive.
                                PetSkillTarget pst = new PetSkillTarget();
                                pst.targetType = 1;
                                pst.targetId = team.roleId;
                                req.target.Add(pst);
                            }

                            //若有分裂
                            if (PtInCircleArea(curPassiveSkillInfo, tarTrans.targetTrans.position, trans.position))
                            {
                                PetSkillTarget pst = new PetSkillTarget();
                                pst.targetType = 1;
                                pst.targetId = team.roleId;
                                req.splashTarget.Add(pst);
                            }
                        }
                    }
                }

                for (int i = 0; i < Singleton<MiracleTeamMessage>.Instance.OthersInfo.Count; i++)
                {
                    MiracleTeam team = Singleton<MiracleTeamMessage>.Instance.OthersInfo[i];

                    if (team.roleId != Singleton<MiracleHero>.Instance.onLineRoleID &&
                        team.isOnline &&
                        Singleton<MiracleData>.Instance.rolesModel.ContainsKey(team.roleId))
                    {
                        Transform trans = Singleton<MiracleData>.Instance.rolesModel[team.roleId];

                        bool isCanAttack = Singleton<MiracleSkillLogic>.Instance.IsCanAttack(Singleton<MiracleData>.Instance.roles[team.roleId]);

                        // For the other members, the security area is checked only within the
                        // isPlus 1 case.
                        if (skillInfo.isPlus == 1)
                        {
                            isCanAttack = !isCanAttack;

                            var area = trans.GetComponent<MiraclePlayerDectSecurityArea>();

                            if (area != null && area.isInSecurityArea)
                            {
                                isCanAttack = false;
                            }
                        }

                        if (isCanAttack)
                        {
                            if (null == tarTrans.targetTrans || null == trans)
                            {
                                continue;
                            }

                            //若在范围内
                            if (PtInCircleArea(skillInfo, tarTrans.targetTrans.position, trans.position))
                            {
                                PetSkillTarget pst = new PetSkillTarget();
                                pst.targetType = 1;
                                pst.targetId = team.roleId;
                                req.target.Add(pst);
                            }

                            //若有分裂
                            if (PtInCircleArea(curPassiveSkillInfo, tarTrans.targetTrans.position, trans.position))
                            {
                                PetSkillTarget pst = new PetSkillTarget();
                                pst.targetType = 1;
                                pst.targetId = team.roleId;
                                req.splashTarget.Add(pst);
                            }
                        }
                    }
                }
            }

            //玩家
            if ((skillInfo.attackTarget & 4) != 0)
            {
                foreach (var roleModel in Singleton<MiracleData>.Instance.rolesModel)
                {
                    if (Singleton<MiracleData>.Instance.roles.ContainsKey(roleModel.Key) &&
                        Singleton<MiracleData>.Instance.roles[roleModel.Key].CurHp > 0)
                    {
                        MiracleNetRole role = Singleton<MiracleData>.Instance.roles[roleModel.Key];

                        bool isCanAttack = Singleton<MiracleSkillLogic>.Instance.IsCanAttack(role);

                        if (skillInfo.isPlus == 1)
                        {
                            isCanAttack = !isCanAttack;
                        }
                        // Players flagged isHeroSafe are dropped whatever isPlus is.
                        if (role.isHeroSafe)
                        {
                            isCanAttack = false;
                        }

                        if (isCanAttack)
                        {
                            if (null == tarTrans.targetTrans || null == roleModel.Value)
                            {
                                continue;
                            }

                            //若在范围内
                            if (PtInCircleArea(skillInfo, tarTrans.targetTrans.position, roleModel.Value.position))
                            {
                                PetSkillTarget pst = new PetSkillTarget();
                                pst.targetType = 1;
                                pst.targetId = role.roleID;
                                req.target.Add(pst);
                            }

                            //若有分裂
                            if (isSplash && PtInCircleArea(curPassiveSkillInfo, tarTrans.targetTrans.position, roleModel.Value.position))
                            {
                                PetSkillTarget pst = new PetSkillTarget();
                                pst.targetType = 1;
                                pst.targetId = role.roleID;
                                req.splashTarget.Add(pst);
                            }
                        }
                    }


                }
            }

            //怪物
            if ((skillInfo.attackTarget & ((int)AttackFlag.AttackFlag_EnemyBoss |
                   (int)AttackFlag.AttackFlag_EnemyMonster |
                   (int)AttackFlag.AttackFlag_EnemyElite)) != 0)
            {
                // Live monsters go through the same type filter as in the host branch before the
                // range checks.
                foreach (var monsterModel in Singleton<MiracleData>.Instance.monstersModel)
                {
                    if (Singleton<MiracleData>.Instance.monsters.ContainsKey(monsterModel.Key) &&
                        Singleton<MiracleData>.Instance.monsters[monsterModel.Key].CurHp > 0)
                    {
                        //类型筛选
                        MiracleMonster monster = Singleton<MiracleData>.Instance.monsters[monsterModel.Key];

                        if (monster != null)
                        {
                            MonsterInfo monsterInfo = InfoMgr<MonsterInfo>.Instance.GetInfo((uint)monster.confId);

                            if (monsterInfo != null)
                            {
                                switch ((MonsterType)monsterInfo.type)
                                {
                                    case MonsterType.MonsterType_Boss:
                                    case MonsterType.MonsterType_WorldBoss:
                                        {
                                            if ((skillInfo.effectTarget & (int)AttackFlag.AttackFlag_EnemyBoss) == 0)
                                                continue;
                                            break;
                                        }

                                    case MonsterType.MonsterType_Monster:
                                        {
                                            if ((skillInfo.effectTarget & (int)AttackFlag.AttackFlag_EnemyMonster) == 0)
                                                continue;
                                            break;
                                        }

                                    case MonsterType.MonsterType_Jingying:
                                        {
                                            if ((skillInfo.effectTarget & (int)AttackFlag.AttackFlag_EnemyElite) == 0)
                                                continue;
                                            break;
                                        }

                                    default:
                                        continue;
                                }
                            }
                            
                        }

                        if (null == tarTrans.targetTrans || null == monsterModel.Value)
                        {
                            continue;
                        }

                        //若在范围内
                        if (PtInCircleArea(skillInfo, tarTrans.targetTrans.position, monsterModel.Value.position))
                        {
                            PetSkillTarget pst = new PetSkillTarget();
                            pst.targetType = 2;
                            pst.targetId = monsterModel.Key;
                            req.target.Add(pst);
                        }

                        //若有分裂
                        if (isSplash && PtInCircleArea(curPassiveSkillInfo, tarTrans.targetTrans.position, monsterModel.Value.position))
                        {
                            PetSkillTarget pst = new PetSkillTarget();
                            pst.targetType = 2;
                            pst.targetId = monsterModel.Key;
                            req.splashTarget.Add(pst);
                        }
                    }

                }
            }

            // Trimming works as in the host branch, with distances measured from the current
            // target.
            if (skillInfo.maxTargetNum < req.target.Count)
            {
                req.target.Sort(Compare);
                req.target.RemoveRange(skillInfo.maxTargetNum, req.target.Count - skillInfo.maxTargetNum);
            }

            if (isSplash && curPassiveSkillInfo.effectParam13 < req.splashTarget.Count)
            {
                req.splashTarget.Sort(Compare);
                req.splashTarget.RemoveRange(curPassiveSkillInfo.effectParam13, req.splashTarget.Count - curPassiveSkillInfo.effectParam13);
            }
        }
    }

    /// <summary>
    /// 判断宠物主动技能出手范围
    /// </summary>
    /// <param name="skill"></param>
    /// <param name="position"></param>
    /// <param name="target"></param>
    /// <returns></returns>
    private bool PtInCircleArea(PetSkillInfo skill, Vector3 position, Vector3 target)
    {
        // Compares flat XZ distance, ignoring height, with attackRange / scale, boundary included.
        // For example, attackRange 25000 with scale 10000 gives 2.5 units.
        Vector3 petPt = position;
        return Vector2.Distance(new Vector2(petPt.x, petPt.z), new Vector2(target.x, target.z)) <= skill.attackRange / scale;

    }
    /// <summary>
    /// 判断宠物分裂范围
    /// </summary>
    /// <param name="passiveSkill"></param>
    /// <param name="position"></param>
    /// <param name="target"></param>
    /// <returns></returns>
    private bool PtInCircleArea(PetPassiveSkillInfo passiveSkill, Vector3 position, Vector3 target)
    {
        // Null or non-splash passives never match, so a caller gets no splash targets without
        // checking isSplash first.
        if (passiveSkill == null ||
            passiveSkill.effectType1 != 6)
        {
            return false;
        }
        // The splash radius is effectParam11 / scale, measured from the same centre as the main
        // check.
        return Vector2.Distance(new Vector2(position.x, position.z), new Vector2(target.x, target.z)) <= passiveSkill.effectParam11 / scale;
    }

    /// <summary>
    /// 开始面向目标
    /// </summary>
    /// <param name="source"></param>
    /// <param name="target"></param>
    /// <param name="turn"></param>
    private void FightLookatTarget(Transform source, Transform target, bool turn)
    {
        // Turns the source only within the XZ plane. A zero offset leaves the rotation unchanged,
        // because a zero forward vector has no direction.
        if (turn && null != source && null != target)
        {
            Vector2 vec = new Vector2(target.position.x, target.position.z) - new Vector2(source.position.x, source.position.z);

            if (vec != Vector2.zero)
            {
                source.forward = new Vector3(vec.x, 0, vec.y);
            }
        }
    }
    /// <summary>
    /// Orders targets by XZ distance from petAtkTarget, nearest first, and puts targets whose model
    /// is not loaded after the loaded ones. For example, roles 2 and 5 units away compare as -1, so
    /// the 2-unit role survives the cut.
    /// </summary>
    private int Compare(PetSkillTarget l, PetSkillTarget r)
    {
        Transform ltrans = null;
        Transform rtrans = null;

        // Type 1 is looked up in rolesModel and type 2 in monstersModel. Any other type leaves its
        // transform null and sorts last.
        if (l.targetType == 1)
        {
            if (r.targetType == 1)
            {
                ltrans = Singleton<MiracleData>.Instance.rolesModel.ContainsKey(l.targetId) ? Singleton<MiracleData>.Instance.rolesModel[l.targetId] : null;
                rtrans = Singleton<MiracleData>.Instance.rolesModel.ContainsKey(r.targetId) ? Singleton<MiracleData>.Instance.rolesModel[r.targetId] : null;
            }
            else if (r.targetType == 2)
            {
                ltrans = Singleton<MiracleData>.Instance.rolesModel.ContainsKey(l.targetId) ? Singleton<MiracleData>.Instance.rolesModel[l.targetId] : null;
                rtrans = Singleton<MiracleData>.Instance.monstersModel.ContainsKey((uint)r.targetId) ? Singleton<MiracleData>.Instance.monstersModel[(uint)r.targetId] : null;
            }
        }
        else if (l.targetType == 2)
        {
            if (r.targetType == 1)
            {
                ltrans = Singleton<MiracleData>.Instance.monstersModel.ContainsKey((uint)l.targetId) ? Singleton<MiracleData>.Instance.monstersModel[(uint)l.targetId] : null;
                rtrans = Singleton<MiracleData>.Instance.rolesModel.ContainsKey(r.targetId) ? Singleton<MiracleData>.Instance.rolesModel[r.targetId] : null;
            }
            else if (r.targetType == 2)
            {
                ltrans = Singleton<MiracleData>.Instance.monstersModel.ContainsKey((uint)l.targetId) ? Singleton<MiracleData>.Instance.monstersModel[(uint)l.targetId] : null;
                rtrans = Singleton<MiracleData>.Instance.monstersModel.ContainsKey((uint)r.targetId) ? Singleton<MiracleData>.Instance.monstersModel[(uint)r.targetId] : null;
            }
        }
        //判断Trans是否为空
        if (ltrans == null && rtrans == null)
        {
            return 0;
        }
        else if (ltrans != null && rtrans == null)
        {
            return -1;
        }
        else if (ltrans == null && rtrans != null)
        {
            return 1;
        }
        else if (ltrans != null && rtrans != null)
        {
            // Both transforms exist here, so the result is the sign of the difference in their
            // distances.
            Vector2 petPos = new Vector2(petAtkTarget.position.x, petAtkTarget.position.z);
            Vector2 lt = new Vector2(ltrans.position.x, ltrans.position.z);
            Vector2 rt = new Vector2(rtrans.position.x, rtrans.position.z);

            float leftDis = Vector2.Distance(lt, petPos);
            float rightDis = Vector2.Distance(rt, petPos);

            return leftDis.CompareTo(rightDis);
        }

        return 0;
    }

    public float GetPetSkillAtkOffsetTime(PetSkillInfo petSkill)
    {
        // Returns zero until a pet model has loaded and the spawn callback has set
        // animatorController.
        if (null == animatorController)
            return 0;

        float atkTime = animatorController.GetPetSkillAtkOffsetTime(petSkill);
        return atkTime;
    }

    /// <summary>
    /// 设置宠物模型显示状态
    /// </summary>
    /// <param name="show"></param>
    public void ShowPetModel(bool show)
    {
        // Child 0 is the loaded model inside the container. SetActive runs only when the state
        // actually changes.
        if (pet != null && pet.childCount > 0)
        {
            Transform skin = pet.GetChild(0);

            if (null != skin && skin.gameObject.activeSelf != show)
            {
                skin.gameObject.SetActive(show);
            }
        }
    }

    private void OnDisable()
    {
        // Only a set pet is cleaned up. Coroutines stop, and when the spawner exists the pet is
        // despawned and the ids reset, so a later SetPetId starts from a clean state.
        if (curPetInfoId != 0)
        {
            StopAllCoroutines();
            if (MiracleSpawnerMonsterGameObj.Instance != null)
            {
                MiracleSpawnerMonsterGameObj.Instance.DespawnerPet(pet);
                pet = null;
                curPetAnimatorId = 0;
                curPetInfoId = 0;
            }

        }
    }


}
