/*
 * Builds cached lookup tables from skill, passive skill, animation and effect configuration, and
 * chooses which players and monsters a skill cast reaches. InitSkillInfo runs once, behind a flag,
 * and is started lazily by the property getters; in one pass it fills the per-animator,
 * per-profession, effect, delay and quake tables. Casting goes through FilterAttackTarget, which
 * fills a CmdSkillFightReq. It adds self and team targets, then players and monsters that pass the
 * attack-mode checks and the shape test in IsTargetInSkillRange, and finally trims the list to the
 * skill's target limit. Attack priorities come from a base row plus bonuses that the SetPriority
 * methods choose; RefreshAttackPriority sums them, and GetSkillAttackTargetsDic uses the sums to
 * group candidates. GetSkillDelayTime turns the skill's delay settings and the geometry between
 * source and target into a delay value.
 */
using Proto;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Singleton that shares all of its tables and priority values with every caller, so a change to
/// them is seen everywhere.
/// </summary>
public class MiracleSkillLogic : Singleton<MiracleSkillLogic>
{
    public Dictionary<int, Dictionary<StateTransType, List<SkillInfo>>> prefessionStateToAutoComboSkillsDic = new Dictionary<int, Dictionary<StateTransType, List<SkillInfo>>>();
    public Dictionary<int, Dictionary<int, SkillInfo>> prefessionToStateHashToSkillInfoDic = new Dictionary<int, Dictionary<int, SkillInfo>>();
    public Dictionary<int, Dictionary<int, float>> prefessionToStateHashToHardNormalizedTimeDic = new Dictionary<int, Dictionary<int, float>>();
    public Dictionary<int, Dictionary<int, MiracleEnumType.AnimState>> prefessionStateToStateHashToAnimStateDic = new Dictionary<int, Dictionary<int, MiracleEnumType.AnimState>>();
    /// <summary>
    /// Keyed by SkillInfo.animatorId, then by animStateType. Stays null until InitSkillInfo runs,
    /// so read it through PrefessionToSkillInfoDic.
    /// </summary>
    private Dictionary<int, Dictionary<StateTransType, List<SkillInfo>>> prefessionToSkillInfosDic;
    /// <summary>
    /// Keyed by profession. Holds only role-triggered skills with a nonzero profession whose state
    /// falls between stateTrans_6_skill_1 and stateTrans_6_skill_8.
    /// </summary>
    private Dictionary<int, List<SkillInfo>> prefessiontoSkillInfoListsDic;
    /// <summary>
    /// Keyed by profession, with the same role-trigger filter, but the state range begins at
    /// stateTrans_skill_mercenary instead of skill_1.
    /// </summary>
    private Dictionary<int, List<SkillInfo>> allSkillInfoListsDic;
    /// <summary>
    /// Keyed by unlockParam[0] of passive skills that unlock by occupation grade; built on first
    /// access to AllPassiveSkillInfoListsDic.
    /// </summary>
    private Dictionary<int, List<PassiveSkillInfo>> allPassiveSkillInfoListsDic;
    /// <summary>
    /// skillId mapped to the pre-effect ids parsed from the ';'-separated preEffectId text; an
    /// entry that fails to parse is stored as 0.
    /// </summary>
    public Dictionary<int, int[]> skillPreEffectsIdsDic = new Dictionary<int, int[]>();
    /// <summary>
    /// Same as the pre-effect table, parsed from atkEffectId.
    /// </summary>
    public Dictionary<int, int[]> skillAtkEffectsIdsDic = new Dictionary<int, int[]>();
    /// <summary>
    /// skillIds where at least one pre or attack effect has effectIsLink equal to 1.
    /// </summary>
    public HashSet<int> skillEffectIsLinksSet = new HashSet<int>();
    /// <summary>
    /// skillId mapped to seconds: the longest pre-effect time plus the longest attack-effect time,
    /// where each effect time is start plus last time, converted from milliseconds.
    /// </summary>
    public Dictionary<int, float> skillDelayTimesDic = new Dictionary<int, float>();
    /// <summary>
    /// skillId mapped to quake ids, paired by index with the delays in skillQuakeDelayTimesDic.
    /// </summary>
    public Dictionary<int, int[]> skillQuakeIdsDic = new Dictionary<int, int[]>();
    /// <summary>
    /// Quake delays in seconds, with the same length and order as the matching quake id array.
    /// </summary>
    public Dictionary<int, float[]> skillQuakeDelayTimesDic = new Dictionary<int, float[]>();
    /// <summary>
    /// outputAnim mapped to the normalized hard time, or -1 when the clip has no hard frame. The
    /// field is public and is null until the AnimNameToAnimInfoDic getter has run.
    /// </summary>
    public Dictionary<string, float> animNameToAnimInfoDic;
    /// <summary>
    /// Divisor that turns integer configuration distances into world units; for example, hurtParam1
    /// 30000 becomes a radius of 3.
    /// </summary>
    public float scale = 10000;
    private Material circleMat;
    private Material rectMat;
    private Material sectorMat;
    /// <summary>
    /// Sizes the vertex arrays of the mesh builders: 9 vertices for the circle, 4 for the
    /// rectangle, 7 for the sector.
    /// </summary>
    private Vector3[] circlePositions = new Vector3[9];
    private Vector3[] rectPositions = new Vector3[4];
    private Vector3[] sectorPositions = new Vector3[7];
    private GameObject poly;
    /// <summary>
    /// Set at the start of InitSkillInfo so that any later call returns at once and the tables are
    /// filled only once.
    /// </summary>
    private bool isInitSkillInfo = false;
    /// <summary>
    /// Effective priorities, each equal to a base value plus a bonus and recomputed by
    /// RefreshAttackPriority. The "selected" variants apply to the target that is currently chosen.
    /// </summary>
    public int selectedBossPriority;
    public int bossPriority;
    public int selectedNetPlayerPriority;
    public int netPlayerPriority;
    public int selectedMercenaryPriority;
    public int mercenaryPriority;
    public int selectedElitePriority;
    public int elitePriority;
    public int selectedMonsterPriority;
    public int monsterPriority;

    /// <summary>
    /// Base priorities copied from an AttackPriorityInfo row by InitMapAttackPriority.
    /// </summary>
    private int m_selectedBossPriority;
    private int m_bossPriority;
    private int m_selectedNetPlayerPriority;
    private int m_netPlayerPriority;
    private int m_selectedMercenaryPriority;
    private int m_mercenaryPriority;
    private int m_selectedElitePriority;
    private int m_elitePriority;
    private int m_selectedMonsterPriority;
    private int m_monsterPriority;
    /// <summary>
    /// Bonuses added on top of the base values. ResetAppendPriorityValue zeroes them, and only the
    /// SetPriority*First methods set them.
    /// </summary>
    private int appendSelectedBossPriotity;
    private int appendBossPriority;
    private int appendSelectedNetPlayerPriority;
    private int appendNetPlayerPriority;
    private int appendSelectedMercenaryPriority;
    private int appendMercenaryPriority;
    private int appendSelectedElitePriority;
    private int appendElitePriority;
    private int appendSelectedMonsterPriority;
    private int appendMonsterPriority;
    /// <summary>
    /// Bonus amounts read from ConstData in InitAttackPriority. They stay 0 when the text does not
    /// parse as an int.
    /// </summary>
    private int appendNetPlayerPriorityValue;
    private int appendBossPriorityValue;
    private int appendMonsterPriorityValue;
    /// <summary>
    /// The first access builds every skill table through InitSkillInfo; after that the cached
    /// dictionary is returned.
    /// </summary>
    public Dictionary<int, Dictionary<StateTransType, List<SkillInfo>>> PrefessionToSkillInfoDic
    {
        get
        {
            if (prefessionToSkillInfosDic == null)
            {
                InitSkillInfo();
            }
            return prefessionToSkillInfosDic;
        }
    }

    /// <summary>
    /// Filled in the same InitSkillInfo pass as the other skill tables, so reading any one of them
    /// also builds the others.
    /// </summary>
    public Dictionary<int, List<SkillInfo>> PrefessiontoSkillInfoListsDic
    {
        get
        {
            if (prefessiontoSkillInfoListsDic == null)
            {
                InitSkillInfo();
            }
            return prefessiontoSkillInfoListsDic;
        }
    }

    /// <summary>
    /// Filled in the same pass as the other skill tables; its range of states is wider than
    /// PrefessiontoSkillInfoListsDic.
    /// </summary>
    public Dictionary<int, List<SkillInfo>> AllSkillInfoListsDic
    {
        get
        {
            if (allSkillInfoListsDic == null)
            {
                InitSkillInfo();
            }
            return allSkillInfoListsDic;
        }
    }

    /// <summary>
    /// Built on first access by grouping passive skill configuration by the unlock grade in
    /// unlockParam[0].
    /// </summary>
    public Dictionary<int, List<PassiveSkillInfo>> AllPassiveSkillInfoListsDic
    {
        get
        {
            if (allPassiveSkillInfoListsDic == null)
            {
                allPassiveSkillInfoListsDic = new Dictionary<int, List<PassiveSkillInfo>>();

                foreach (PassiveSkillInfo info in InfoMgr<PassiveSkillInfo>.Instance.InfoDic.Values)
                {
                    if (info.unlockType == PassiveSkillUnlockType.PassiveSkillUnlockType_OccGrade)
                    {
                        // The key is created for any occupation-grade passive, whatever its type,
                        // so a grade can map to an empty list when none of its passives are of
                        // Occupation type.
                        if (!allPassiveSkillInfoListsDic.ContainsKey(info.unlockParam[0]))
                        {
                            allPassiveSkillInfoListsDic[info.unlockParam[0]] = new List<PassiveSkillInfo>();
                        }
                        if (info.type == PassiveSkillType.PassiveSkillType_Occupation)
                        {
                            allPassiveSkillInfoListsDic[info.unlockParam[0]].Add(info);
                        }
                    }
                }
            }
            return allPassiveSkillInfoListsDic;
        }
    }

    /// <summary>
    /// Built on first access from AnimInfo configuration; later calls return the cached dictionary.
    /// </summary>
    public Dictionary<string, float> AnimNameToAnimInfoDic
    {
        get
        {
            if (animNameToAnimInfoDic == null)
            {
                animNameToAnimInfoDic = new Dictionary<string, float>();

                foreach(AnimInfo info in InfoMgr<AnimInfo>.Instance.InfoDic.Values)
                {
                    if(info.isHard > 0)
                    {
                        // A hard frame counts only when it lies inside the clip's start and end
                        // frames, both ends included.
                        if(info.isHard>=info.startFrame && info.isHard <= info.endFrame)
                        {
                            // Maps the hard frame into 0..1 across the clip. For example, start
                            // 10, end 30 and isHard 15 give 5 / 20 = 0.25.
                            float normalizedTime = (info.isHard - info.startFrame) / (float)(info.endFrame  - info.startFrame);
                            // Dictionary.Add throws if the same outputAnim appears twice in the
                            // configuration.
                            animNameToAnimInfoDic.Add(info.outputAnim, normalizedTime);
                        }
                        else
                        {
                            // An out-of-range clip is logged and left out of the dictionary, so a
                            // lookup for that clip finds no key.
                            DebugUtil.LogError("Hard frame is not in start and end frame rage, start frame = " + info.startFrame + " end frame = " + info.endFrame + "isHard = " + info.isHard);
                        }
                    }
                    else
                    {
                        // -1 marks a clip without a hard frame, since a real normalized time is
                        // never negative.
                        animNameToAnimInfoDic.Add(info.outputAnim, -1);
                    }
                }

                // The AnimInfo table is cleared once the dictionary is built. Because the
                // dictionary is then non-null, this getter never reads the table again.
                InfoMgr<AnimInfo>.Instance.Clear();
            }

            return animNameToAnimInfoDic;
        }
    }

    /// <summary>
    /// One pass over every SkillInfo fills the grouping tables, the effect id arrays, the effect
    /// delays, the link set and the quake tables. It returns at once if it has already run.
    /// </summary>
    public void InitSkillInfo()
    {
        if (isInitSkillInfo)
        {
            return;
        }

        isInitSkillInfo = true;
        // Each dictionary is created only if it is null, so any instance that already exists is
        // kept and filled further.
        if (prefessionToSkillInfosDic == null)
        {
            prefessionToSkillInfosDic = new Dictionary<int, Dictionary<StateTransType, List<SkillInfo>>>();
        }

        if (prefessiontoSkillInfoListsDic == null)
        {
            prefessiontoSkillInfoListsDic = new Dictionary<int, List<SkillInfo>>();
        }

        if (allSkillInfoListsDic == null)
        {
            allSkillInfoListsDic = new Dictionary<int, List<SkillInfo>>();
        }

        // Each SkillInfo is grouped by animator and state with no filter; only the profession
        // lists below apply trigger and state filters.
        foreach (SkillInfo info in InfoMgr<SkillInfo>.Instance.InfoDic.Values)
        {
            if (!prefessionToSkillInfosDic.ContainsKey(info.animatorId))
            {
                prefessionToSkillInfosDic[info.animatorId] = new Dictionary<StateTransType, List<SkillInfo>>(new FastEnumIntEqualityComparer<StateTransType>());
            }
            if (!prefessionToSkillInfosDic[info.animatorId].ContainsKey(info.animStateType))
            {
                prefessionToSkillInfosDic[info.animatorId][info.animStateType] = new List<SkillInfo>();
            }
            prefessionToSkillInfosDic[info.animatorId][info.animStateType].Add(info);

            // Only skills tied to a profession and triggered by a role go into the two profession
            // tables.
            if (info.profession != 0 && info.triggerType == SkillTriggerType.SkillTriggerType_Role)
            {
                // The range test compares enum values, so it depends on the order of the
                // StateTransType members.
                if (info.animStateType >= StateTransType.stateTrans_6_skill_1 && info.animStateType <= StateTransType.stateTrans_6_skill_8)
                {
                    if (!prefessiontoSkillInfoListsDic.ContainsKey(info.profession))
                    {
                        prefessiontoSkillInfoListsDic[info.profession] = new List<SkillInfo>();
                    }
                    prefessiontoSkillInfoListsDic[info.profession].Add(info);
                }

                if (info.animStateType >= StateTransType.stateTrans_skill_mercenary && info.animStateType <= StateTransType.stateTrans_6_skill_8)
                {
                    if (!allSkillInfoListsDic.ContainsKey(info.profession))
                    {
                        allSkillInfoListsDic[info.profession] = new List<SkillInfo>();
                    }
                    allSkillInfoListsDic[info.profession].Add(info);
                }
            }

            //初始化技能特效延迟时间
            bool effectIsLink = false;
            // Collects the longest pre-effect time and the longest attack-effect time for this
            // skill; their sum becomes its delay.
            float delayTime = 0.0f;
            if (!string.IsNullOrEmpty(info.preEffectId))
            {
                float longerTime = 0.0f;
                string[] preEffectsIdsArray = info.preEffectId.Split(';');
                // If this skillId was already stored, the ids are not parsed again and longerTime
                // stays 0. The repeat entry then adds nothing here, and the first entry's values
                // are the ones kept.
                if (!skillPreEffectsIdsDic.ContainsKey(info.skillId))
                {
                    int[] preEffectsIds = new int[preEffectsIdsArray.Length];
                    for (int i = 0; i < preEffectsIdsArray.Length; ++i)
                    {
                        int preEffectId = 0;
                        // A piece that fails to parse leaves 0, which is then both stored and
                        // looked up as an effect id.
                        int.TryParse(preEffectsIdsArray[i], out preEffectId);
                        preEffectsIds[i] = preEffectId;

                        SkillEffectInfo preEffectInfo = InfoMgr<SkillEffectInfo>.Instance.GetInfo(preEffectId);
                        // Ids with no SkillEffectInfo still appear in the id array but add no
                        // time.
                        if (preEffectInfo != null)
                        {
                            if (preEffectInfo.effectIsLink == 1)
                            {
                                effectIsLink = true;
                            }
                            // Converts milliseconds to seconds; for example, a start of 200 and a
                            // last time of 800 give 1.0.
                            float oneEffectTime = (preEffectInfo.effectStartTime + preEffectInfo.effectLastTime) * 0.001f;
                            if (oneEffectTime > longerTime)
                            {
                                longerTime = oneEffectTime;
                            }
                        }
                    }
                    skillPreEffectsIdsDic.Add(info.skillId, preEffectsIds);
                }
                // For example, a longest pre-effect time of 1.0 and a longest attack-effect time
                // of 0.5 give a delay of 1.5 seconds.
                delayTime += longerTime;
            }

            if (!string.IsNullOrEmpty(info.atkEffectId))
            {
                float longerTime = 0.0f;
                string[] atkEffectsIdsArray = info.atkEffectId.Split(';');
                // Same first-entry-wins rule as for pre-effects, keyed by skillId.
                if (!skillAtkEffectsIdsDic.ContainsKey(info.skillId))
                {
                    int[] atkEffectsIds = new int[atkEffectsIdsArray.Length];
                    for (int i = 0; i < atkEffectsIdsArray.Length; ++i)
                    {
                        int atkEffectId = 0;
                        int.TryParse(atkEffectsIdsArray[i], out atkEffectId);
                        atkEffectsIds[i] = atkEffectId;

                        SkillEffectInfo atkEffectInfo = InfoMgr<SkillEffectInfo>.Instance.GetInfo(atkEffectId);
                        if (atkEffectInfo != null)
                        {
                            if (atkEffectInfo.effectIsLink == 1)
                            {
                                effectIsLink = true;
                            }
                            float oneEffectTime = (atkEffectInfo.effectStartTime + atkEffectInfo.effectLastTime) * 0.001f;
                            if (oneEffectTime > longerTime)
                            {
                                longerTime = oneEffectTime;
                            }
                        }
                    }
                    skillAtkEffectsIdsDic.Add(info.skillId, atkEffectsIds);
                }
                delayTime += longerTime;
            }

            // For a repeated skillId, the delay from its first entry is kept.
            if (!skillDelayTimesDic.ContainsKey(info.skillId))
            {
                skillDelayTimesDic.Add(info.skillId, delayTime);
            }

            // The skill is marked as linked if any parsed pre or attack effect had effectIsLink
            // equal to 1.
            if (effectIsLink)
            {
                skillEffectIsLinksSet.Add(info.skillId);
            }

            //初始化震屏时间
            if (!string.IsNullOrEmpty(info.quakeId))
            {
                // Quake data is stored only when both the ids and the delays are present.
                if (!string.IsNullOrEmpty(info.quakeDelayTime))
                {
                    string[] quakeIdsStrArray = info.quakeId.Split(';');
                    string[] quakeDelayTimesStrArray = info.quakeDelayTime.Split(';');
                    // Ids and delays are paired by index, so their counts must match. For example,
                    // "101;102" with "0;300" gives ids [101, 102] and delays [0, 0.3].
                    if (quakeIdsStrArray.Length == quakeDelayTimesStrArray.Length)
                    {
                        if (!skillQuakeIdsDic.ContainsKey(info.skillId))
                        {
                            int[] quakeIds = new int[quakeIdsStrArray.Length];
                            for (int i = 0; i < quakeIdsStrArray.Length; ++i)
                            {
                                int quakeId = 0;
                                int.TryParse(quakeIdsStrArray[i], out quakeId);
                                quakeIds[i] = quakeId;
                            }
                            skillQuakeIdsDic.Add(info.skillId, quakeIds);
                        }

                        if (!skillQuakeDelayTimesDic.ContainsKey(info.skillId))
                        {
                            float[] quakeDelayTimes = new float[quakeDelayTimesStrArray.Length];
                            for (int i = 0; i < quakeDelayTimesStrArray.Length; ++i)
                            {
                                int quakeDelayTimeInt = 0;
                                // Each delay is parsed as an integer number of milliseconds; text
                                // such as "1.5" fails to parse and becomes 0.
                                int.TryParse(quakeDelayTimesStrArray[i], out quakeDelayTimeInt);
                                quakeDelayTimes[i] = quakeDelayTimeInt * 0.001f;
                            }
                            skillQuakeDelayTimesDic.Add(info.skillId, quakeDelayTimes);
                        }
                    }
                    else
                    {
                        DebugUtil.LogError("quake id 's count != quake delay time 's count!!!!");
                    }
                }
                else
                {
                    DebugUtil.LogError("quake id 's count != quake delay time 's count!!!!");
                }
            }
        }

    }

    /// <summary>
    /// Adds to the request every living monster within the skill's shape, after mercenary rules
    /// that depend on the attack mode and on who owns the mercenary.
    /// </summary>
    private void CalcuCanAttackMonster(int skillID, ref CmdSkillFightReq req, float moveOffset = 0)
    {
        SkillInfo skill = InfoMgr<SkillInfo>.Instance.GetInfo(skillID);
        Vector3 curPos = MiracleGameManager.Instance.m_player.position;

        // Works on a copy of the model keys, so the loop walks the keys that exist at the time of
        // the call.
        List<uint> monsterIdList = new List<uint>(Singleton<MiracleData>.Instance.monstersModel.Keys);
        for (int i = 0; i < monsterIdList.Count; ++i)
        {
            // A monster needs both a data entry with positive HP and a model transform before it
            // is considered.
            if (Singleton<MiracleData>.Instance.monsters.ContainsKey(monsterIdList[i]) && Singleton<MiracleData>.Instance.monsters[monsterIdList[i]].CurHp > 0)
            {
                Transform monster = Singleton<MiracleData>.Instance.monstersModel[monsterIdList[i]];
                if (null == monster)
                {
                    continue;
                }
                MiracleMonster miracleMonster = Singleton<MiracleData>.Instance.monsters[monsterIdList[i]];
                // Monsters with no mercenary owner skip these rules and go straight to the range
                // test.
                if (miracleMonster != null && miracleMonster.mercenaryOwner != null)
                {
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID != miracleMonster.mercenaryOwner.roleId)
                    {
                        switch (MiracleGameManager.Instance.AttackTypeMode)
                        {
                            // In peace mode, mercenaries owned by other players are never
                            // targeted.
                            case AttackType.AttackType_Peace:
                                continue;
                            case AttackType.AttackType_Alliance:
                                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience && miracleMonster.mercenaryOwner.guildId == Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.uid)
                                {
                                    continue;
                                }
                                break;
                            case AttackType.AttackType_Self:
                                // If the owner is not among the known roles, the mercenary is not
                                // filtered out and goes on to the range test.
                                if(Singleton<MiracleData>.Instance.roles.ContainsKey(miracleMonster.mercenaryOwner.roleId) == false)
                                {
                                    break;
                                }
                                MiracleNetRole host = Singleton<MiracleData>.Instance.roles[miracleMonster.mercenaryOwner.roleId];
                                if (host == null)
                                {
                                    break;
                                }
                                // In self mode, mercenaries of pink-named and red-named owners are
                                // skipped.
                                if(host.nameColor == (uint)HeroNameColor.HeroNameColor_Pink)
                                {
                                    continue;
                                }
                                else if(host.nameColor == (uint)HeroNameColor.HeroNameColor_Red)
                                {
                                    continue;
                                }
                                break;
                            // In camp mode, this compares the mercenary's own camp, not its
                            // owner's camp.
                            case AttackType.AttackType_Camp:
                                if (miracleMonster.camp == Singleton<MiracleHero>.Instance.OnLineHeroRole.camp)
                                {
                                    continue;
                                }
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        // The player's own mercenaries are hit only by skills that have _BIT7 set
                        // in attType.
                        if ((skill.attType & Common._BIT7) == 0)
                        {
                            continue;
                        }
                    }
                }
                if (IsTargetInSkillRange(skill, curPos, monster.position, moveOffset))
                {
                    DtoSkillTarget target = new DtoSkillTarget();
                    target.targetId = monsterIdList[i];
                    // Monsters are sent as target type 2; players use type 1 throughout this
                    // class.
                    target.targetType = 2;
                    Vector2 pos = new Vector2(monster.position.x, monster.position.z);
                    // The server position is built from the model's x and z, converted by
                    // Client2ServerLocation.
                    Vector2 newPos = Singleton<ToolHelper>.Instance.Client2ServerLocation(pos);
                    target.curPosX = newPos.x;
                    target.curPosY = newPos.y;
                    req.target.Add(target);
                }
            }

        }
    }

    /// <summary>
    /// Adds to the request every living remote player that IsCanAttack allows and that lies within
    /// the skill's shape.
    /// </summary>
    private void CalcuCanAttackNetPlayer(int skillID, ref CmdSkillFightReq req, float moveOffset = 0)
    {
        SkillInfo skill = InfoMgr<SkillInfo>.Instance.GetInfo(skillID);
        Vector3 curPos = MiracleGameManager.Instance.m_player.position;

        foreach (var roleModel in Singleton<MiracleData>.Instance.rolesModel)
        {
            if (Singleton<MiracleData>.Instance.roles.ContainsKey(roleModel.Key) && Singleton<MiracleData>.Instance.roles[roleModel.Key].CurHp > 0)
            {
                MiracleNetRole role = Singleton<MiracleData>.Instance.roles[roleModel.Key];

                // IsCanAttack leaves out team members and applies the current attack mode before
                // any geometry is tested.
                if (IsCanAttack(role))
                {
                    if (IsTargetInSkillRange(skill, curPos, roleModel.Value.position, moveOffset))
                    {
                        DtoSkillTarget target = new DtoSkillTarget();
                        target.targetId = roleModel.Key;
                        target.targetType = 1;
                        Vector2 pos = new Vector2(roleModel.Value.position.x, roleModel.Value.position.z);
                        Vector2 newPos = Singleton<ToolHelper>.Instance.Client2ServerLocation(pos);
                        target.curPosX = newPos.x;
                        target.curPosY = newPos.y;
                        req.target.Add(target);
                    }
                }

            }
        }
    }

    /// <summary>
    /// 某技能所能攻击到的目标是否包含pos位置处的目标
    /// </summary>
    public bool IsTargetInSkillRange(SkillInfo skill, Vector3 pos, Vector3 targetPos, float moveOffset = 0)
    {
        // Picks the shape test by hurtType. Lock, None or any other type returns false, and
        // moveOffset is only used by the rectangle test.
        if (skill.hurtType == SkillAttackRangeType.SkillAttackRangeType_Sector)
        {
            if (PtInSecorArea(skill, pos, targetPos))
            {
                return true;
            }
        }
        else if (skill.hurtType == SkillAttackRangeType.SkillAttackRangeType_Circle)
        {
            if (PtInCircleArea(skill, pos, targetPos))
            {
                return true;
            }
        }
        else if (skill.hurtType == SkillAttackRangeType.SkillAttackRangeType_Rectangle)
        {
            if (PtInRectArea(skill, pos, targetPos, moveOffset))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Reads the three bonus amounts from ConstData, then loads the base priorities from
    /// AttackPriorityInfo row 1. Run it before any SetPriority*First call, since those copy the
    /// amounts read here.
    /// </summary>
    public void InitAttackPriority()
    {
        appendNetPlayerPriorityValue = 0;
        appendBossPriorityValue = 0;
        appendMonsterPriorityValue = 0;
        int.TryParse(InfoMgr<ConstData>.Instance.GetInfo(342).constdata, out appendNetPlayerPriorityValue);
        int.TryParse(InfoMgr<ConstData>.Instance.GetInfo(343).constdata, out appendBossPriorityValue);
        int.TryParse(InfoMgr<ConstData>.Instance.GetInfo(344).constdata, out appendMonsterPriorityValue);
        InitMapAttackPriority(1);
    }

    /// <summary>
    /// If the id has no row, the previous base and effective priorities stay unchanged.
    /// </summary>
    public void InitMapAttackPriority(int id)
    {
        AttackPriorityInfo priorityInfo = InfoMgr<AttackPriorityInfo>.Instance.GetInfo(id);
        if (priorityInfo != null)
        {
            m_selectedBossPriority = priorityInfo.selectedBoss;
            m_bossPriority = priorityInfo.Boss;
            m_selectedNetPlayerPriority = priorityInfo.selectedNetPlayer;
            m_netPlayerPriority = priorityInfo.NetPlayer;
            m_selectedElitePriority = priorityInfo.selectedElite;
            m_elitePriority = priorityInfo.Elite;
            m_selectedMercenaryPriority = priorityInfo.selectedMercenary;
            m_mercenaryPriority = priorityInfo.mercenary;
            m_selectedMonsterPriority = priorityInfo.selectedMonster;
            m_monsterPriority = priorityInfo.monster;

            // Recomputes right away so that the public priorities reflect the new base values
            // together with the current bonuses.
            RefreshAttackPriority();
        }
    }

    /// <summary>
    /// 刷新优先级
    /// </summary>
    private void RefreshAttackPriority()
    {
        // Each public value is its base plus its bonus; for example, a base of 50 with a bonus of
        // 20 gives 70.
        selectedNetPlayerPriority = m_selectedNetPlayerPriority + appendSelectedNetPlayerPriority;
        netPlayerPriority = m_netPlayerPriority + appendNetPlayerPriority;
        selectedBossPriority = m_selectedBossPriority + appendSelectedBossPriotity;
        bossPriority = m_bossPriority + appendBossPriority;
        selectedMercenaryPriority = m_selectedMercenaryPriority + appendSelectedMercenaryPriority;
        mercenaryPriority = m_mercenaryPriority + appendMercenaryPriority;
        selectedElitePriority = m_selectedElitePriority + appendSelectedElitePriority;
        elitePriority = m_elitePriority + appendElitePriority;
        selectedMonsterPriority = m_selectedMonsterPriority + appendSelectedMonsterPriority;
        monsterPriority = m_monsterPriority + appendMonsterPriority;
    }

    /// <summary>
    /// Zeroes every bonus; the public values do not change until RefreshAttackPriority runs.
    /// </summary>
    private void ResetAppendPriorityValue()
    {
        appendSelectedBossPriotity = 0;
        appendBossPriority = 0;
        appendSelectedNetPlayerPriority = 0;
        appendNetPlayerPriority = 0;
        appendSelectedMercenaryPriority = 0;
        appendMercenaryPriority = 0;
        appendSelectedElitePriority = 0;
        appendElitePriority = 0;
        appendSelectedMonsterPriority = 0;
        appendMonsterPriority = 0;
    }

    /// <summary>
    /// 打开大厅，默认设置
    /// </summary>
    public void SetPriorityDefault()
    {
        // Removes every bonus, so the effective priorities equal the map's base values.
        ResetAppendPriorityValue();
        RefreshAttackPriority();
    }

    /// <summary>
    /// 牧场采集一键点Boss优先
    /// </summary>
    public void SetPriorityBossFirst()
    {
        ResetAppendPriorityValue();
        // The bonus is applied only on maps whose isAffectBySystemSetting is nonzero; elsewhere
        // this leaves base priorities. The same amount raises both the selected and the unselected
        // boss priority.
        if(MiracleGameManager.Instance != null && MiracleGameManager.Instance.MapInfo != null && MiracleGameManager.Instance.MapInfo.isAffectBySystemSetting != 0)
        {
            appendBossPriority = appendBossPriorityValue;
            appendSelectedBossPriotity = appendBossPriorityValue;
        }
        RefreshAttackPriority();
    }

    public void SetPriorityPlayerFirst()
    {
        ResetAppendPriorityValue();
        if (MiracleGameManager.Instance != null && MiracleGameManager.Instance.MapInfo != null && MiracleGameManager.Instance.MapInfo.isAffectBySystemSetting != 0)
        {
            // Same map condition as the boss case; the net-player bonus raises both the selected
            // and the unselected player priority.
            appendNetPlayerPriority = appendNetPlayerPriorityValue;
            appendSelectedNetPlayerPriority = appendNetPlayerPriorityValue;
        }
        
        RefreshAttackPriority();
    }

    public void SetPriorityMonsterFirst()
    {
        ResetAppendPriorityValue();
        if (MiracleGameManager.Instance != null && MiracleGameManager.Instance.MapInfo != null && MiracleGameManager.Instance.MapInfo.isAffectBySystemSetting != 0)
        {
            // Same map condition; the monster bonus raises only the plain monster priorities, not
            // elite, boss or mercenary.
            appendMonsterPriority = appendMonsterPriorityValue;
            appendSelectedMonsterPriority = appendMonsterPriorityValue;
        }
        RefreshAttackPriority();
    }

    /// <summary>
    /// Groups candidate targets by their effective priority for the given skill, with no range
    /// test. Returns null for a null skill, and an empty dictionary when no target qualifies.
    /// </summary>
    public Dictionary<int, List<AttackTarget>> GetSkillAttackTargetsDic(SkillInfo skill, AttackTarget attackTarget)
    {
        if (skill == null)
        {
            return null;
        }
        Dictionary<int, List<AttackTarget>> dic = new Dictionary<int, List<AttackTarget>>();

        // Players are considered only when attType has _BIT2 set and the attack mode is not peace.
        if (((skill.attType & Common._BIT2) != 0 && MiracleGameManager.Instance.AttackTypeMode != AttackType.AttackType_Peace))
        {
            //攻击玩家
            foreach (var o in Singleton<MiracleData>.Instance.rolesModel)
            {
                if (Singleton<MiracleData>.Instance.roles.ContainsKey(o.Key) && Singleton<MiracleData>.Instance.roles[o.Key].CurHp > 0)
                {
                    MiracleNetRole role = Singleton<MiracleData>.Instance.roles[o.Key];

                    if (IsCanAttack(role))
                    {
                        // The player that attackTarget currently points at gets the
                        // selected-player priority; every other player gets the plain one.
                        int priority = netPlayerPriority;
                        if (attackTarget != null && attackTarget.isRole == true && attackTarget.id == o.Key)
                        {
                            priority = selectedNetPlayerPriority;
                        }

                        if (!dic.ContainsKey(priority))
                        {
                            dic.Add(priority, new List<AttackTarget>());
                        }
                        AttackTarget newAttackTarget = new AttackTarget();
                        newAttackTarget.id = o.Key;
                        newAttackTarget.isRole = true;
                        newAttackTarget.priority = priority;
                        newAttackTarget.targetTrans = o.Value;
                        newAttackTarget.skillTargetType = MiracleEnumType.SkillTargetType.Player;
                        dic[priority].Add(newAttackTarget);
                    }
                }
            }
        }

        if ((skill.attType & Common._BIT3) != 0)
        {
            //攻击怪物、佣兵
            foreach (var o in Singleton<MiracleData>.Instance.monstersModel)
            {
                // Starts at the plain monster priority. This value is kept if the monster has no
                // MonsterInfo.
                int priority = monsterPriority;
                if (Singleton<MiracleData>.Instance.monsters.ContainsKey(o.Key) && Singleton<MiracleData>.Instance.monsters[o.Key].CurHp > 0)
                {
                    MiracleMonster miracleMonster = Singleton<MiracleData>.Instance.monsters[o.Key];
                    // In camp mode, any monster in the hero's camp is skipped before the owner
                    // checks.
                    if (MiracleGameManager.Instance.AttackTypeMode == AttackType.AttackType_Camp && Singleton<MiracleHero>.Instance.OnLineHeroRole.camp == miracleMonster.camp)
                    {
                        continue;
                    }
                    if (miracleMonster != null)
                    {
                        if (miracleMonster.mercenaryOwner != null)
                        {
                            // The player's own mercenaries need _BIT7 in attType. The
                            // mercenaryPriority set here lasts only if the MonsterInfo lookup
                            // below fails, because the type block that follows sets priority
                            // again.
                            if (miracleMonster.mercenaryOwner.roleId == Singleton<MiracleHero>.Instance.onLineRoleID)
                            {
                                if ((skill.attType & Common._BIT7) == 0)
                                {
                                    continue;
                                }
                                else
                                {
                                    priority = mercenaryPriority;
                                }
                            }
                            else
                            {
                                // A mercenary owned by a known role that IsCanAttack rejects is
                                // skipped; one whose owner is unknown is kept.
                                if(Singleton<MiracleData>.Instance.roles.ContainsKey(miracleMonster.mercenaryOwner.roleId))
                                {
                                    MiracleNetRole host = Singleton<MiracleData>.Instance.roles[miracleMonster.mercenaryOwner.roleId];
                                    if (IsCanAttack(host) == false)
                                    {
                                        continue;
                                    }
                                }
                            }
                        }

                        MonsterInfo info = InfoMgr<MonsterInfo>.Instance.GetInfo(miracleMonster.confId);
                        if(info != null)
                        {
                            // Since && binds tighter than ||, the last test is IsHang combined
                            // with disableAvoid. Unselectable monsters are skipped whether or not
                            // hang mode is on.
                            if(miracleMonster.isDisSelect || info.isCannotSelect != 0 || Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang && info.disableAvoid != 0)
                            {
                                continue;
                            }

                            // Monster type picks the priority: type 2 takes the elite value, 3 or
                            // 6 the boss value, 8 the mercenary value, and any other type the
                            // monster value. The selected variant is used for the clicked monster.
                            if (attackTarget != null && attackTarget.isRole == false && attackTarget.id == o.Key)
                            {
                                if(info.type == 2)
                                {
                                    priority = selectedElitePriority;
                                }
                                else if(info.type == 3 || info.type == 6)
                                {
                                    priority = selectedBossPriority;
                                }
                                else if(info.type == 8)
                                {
                                    priority = selectedMercenaryPriority;
                                }
                                else
                                {
                                    priority = selectedMonsterPriority;
                                }
                            }
                            else
                            {
                                if (info.type == 2)
                                {
                                    priority = elitePriority;
                                }
                                else if (info.type == 3 || info.type == 6)
                                {
                                    priority = bossPriority;
                                }
                                else if (info.type == 8)
                                {
                                    priority = mercenaryPriority;
                                }
                                else
                                {
                                    priority = monsterPriority;
                                }
                            }
                        }
                    }
                    // Targets with the same priority share one list, in the order the models are
                    // enumerated.
                    if (!dic.ContainsKey(priority))
                    {
                        dic.Add(priority, new List<AttackTarget>());
                    }
                    AttackTarget newAttackTarget = new AttackTarget();
                    newAttackTarget.id = o.Key;
                    newAttackTarget.isRole = false;
                    newAttackTarget.priority = priority;
                    newAttackTarget.targetTrans = o.Value;
                    newAttackTarget.skillTargetType = MiracleEnumType.SkillTargetType.Normal;
                    dic[priority].Add(newAttackTarget);
                }
            }
        }

        return dic;
    }

    /// <summary>
    /// Returns false for a member of the player's team, whatever the mode; otherwise the attack
    /// mode decides.
    /// </summary>
    public bool IsCanAttack(MiracleNetRole role)
    {
        if (Singleton<MiracleTeamMessage>.Instance.IsHaveTeam)
        {
            bool isTeamMember = false;
            for (int i = 0; i < Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Count; ++i)
            {
                if (role.roleID == Singleton<MiracleTeamMessage>.Instance.LeaderInfo[i].roleId)
                {
                    isTeamMember = true;
                    break;
                }
            }
            if (isTeamMember == false)
            {
                for (int i = 0; i < Singleton<MiracleTeamMessage>.Instance.OthersInfo.Count; ++i)
                {
                    if (role.roleID == Singleton<MiracleTeamMessage>.Instance.OthersInfo[i].roleId)
                    {
                        isTeamMember = true;
                        break;
                    }
                }
            }

            if (isTeamMember == true)
            {
                return false;
            }
        }

        // All allows any non-team role. Peace allows none. Alliance, Self and Camp reject one
        // group each, and any other mode allows the role.
        switch (MiracleGameManager.Instance.AttackTypeMode)
        {
            case AttackType.AttackType_All:
                return true;
            case AttackType.AttackType_Alliance:
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience && role.guildId == Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.uid)
                {
                    return false;
                }
                break;
            case AttackType.AttackType_Self:
                // In self mode, pink-named and red-named roles cannot be attacked.
                if (role.nameColor == (uint)HeroNameColor.HeroNameColor_Pink)
                {
                    return false;
                }
                else if (role.nameColor == (uint)HeroNameColor.HeroNameColor_Red)
                {
                    return false;
                }
                break;
            case AttackType.AttackType_Camp:
                if (role.camp == Singleton<MiracleHero>.Instance.OnLineHeroRole.camp)
                {
                    return false;
                }
                break;
            case AttackType.AttackType_Peace:
                return false;
            default:
                break;
        }
        return true;
    }

    /// <summary>
    /// Ignores the attack mode. It rejects monsters in the hero's camp, monsters marked as
    /// unselectable, and the player's own mercenaries.
    /// </summary>
    public bool IsCanAttackMonster(MiracleMonster monster)
    {
        // Since && binds tighter than ||, the owner test is a single term: an owner exists and it
        // is the online role.
        if(monster.camp == Singleton<MiracleHero>.Instance.OnLineHeroRole.camp || monster.isDisSelect || monster.mercenaryOwner != null && monster.mercenaryOwner.roleId == Singleton<MiracleHero>.Instance.onLineRoleID)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 所攻击的目标排序，目标超出上限截掉多余目标
    /// </summary>
    public void FilterAttackTarget(int skillID, ref CmdSkillFightReq req, AttackTarget atkTarget = null, float moveOffset = 0)
    {
        // Fills req with targets, positions and facing for a cast. Lock skills send only the
        // clicked target; other skills gather self, team, players and monsters, then trim to
        // maxTarget. Logs and returns without changes for an unknown skill.
        SkillInfo skill = InfoMgr<SkillInfo>.Instance.GetInfo(skillID);
        if (skill == null)
        {
            DebugUtil.LogError("技能不存在：skill ID = " + skillID);
            return;
        }
        // The reported cast point is hurtOffset / scale ahead of the player; for example,
        // hurtOffset 20000 puts it 2 units forward. The range helpers start again from the
        // player's position and add this offset themselves.
        Vector3 curPos = MiracleGameManager.Instance.m_player.position + MiracleGameManager.Instance.m_player.forward * skill.hurtOffset / scale;

        if (skill.triggerType == SkillTriggerType.SkillTriggerType_Skill)
        {
            MiracleMainCharacterSkillController skillController = MiracleGameManager.Instance.MainCharacterSkillController;
            // For skill-triggered casts with a set position, EndPos replaces the player's
            // position. Its y component is used as world z.
            if (skillController != null && skillController.setPos)
            {
                curPos = new Vector3(skillController.EndPos.x, MiracleGameManager.Instance.m_player.position.y, skillController.EndPos.y) + MiracleGameManager.Instance.m_player.forward * skill.hurtOffset / scale;
            }
        }

        Vector2 pos = new Vector2(curPos.x, curPos.z);
        Vector2 newPos = Singleton<ToolHelper>.Instance.Client2ServerLocation(pos);

        // Every hurt type except Lock gathers targets by attType bits and shape.
        if (skill.hurtType != SkillAttackRangeType.SkillAttackRangeType_Lock)
        {
            // With _BIT0 set, the caster is added as a role target at the cast point rather than
            // at the player's actual position.
            if ((skill.attType & Common._BIT0) != 0)
            {
                DtoSkillTarget target = new DtoSkillTarget();
                target.targetId = Singleton<MiracleHero>.Instance.onLineRoleID;
                target.targetType = 1;
                target.curPosX = newPos.x;
                target.curPosY = newPos.y;
                req.target.Add(target);
            }

            // With _BIT1 set and a team present, every leader and member except the caster who has
            // a loaded model is added at its model position.
            if ((skill.attType & Common._BIT1) != 0 && Singleton<MiracleTeamMessage>.Instance.IsHaveTeam)
            {
                for (int i = 0; i < Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Count; ++i)
                {
                    if (Singleton<MiracleTeamMessage>.Instance.LeaderInfo[i].roleId != Singleton<MiracleHero>.Instance.onLineRoleID)
                    {
                        ulong id = Singleton<MiracleTeamMessage>.Instance.LeaderInfo[i].roleId;
                        if (Singleton<MiracleData>.Instance.rolesModel.ContainsKey(id))
                        {
                            Transform role = Singleton<MiracleData>.Instance.rolesModel[id];
                            DtoSkillTarget target = new DtoSkillTarget();
                            target.targetId = id;
                            target.targetType = 1;
                            Vector2 posRole = new Vector2(role.position.x, role.position.z);
                            Vector2 newPostRole = Singleton<ToolHelper>.Instance.Client2ServerLocation(posRole);
                            target.curPosX = newPostRole.x;
                            target.curPosY = newPostRole.y;
                            req.target.Add(target);
                        }
                    }
                }

                for (int i = 0; i < Singleton<MiracleTeamMessage>.Instance.OthersInfo.Count; ++i)
                {
                    if (Singleton<MiracleTeamMessage>.Instance.OthersInfo[i].roleId != Singleton<MiracleHero>.Instance.onLineRoleID)
                    {
                        ulong id = Singleton<MiracleTeamMessage>.Instance.OthersInfo[i].roleId;
                        if (Singleton<MiracleData>.Instance.rolesModel.ContainsKey(id))
                        {
                            Transform role = Singleton<MiracleData>.Instance.rolesModel[id];
                            DtoSkillTarget target = new DtoSkillTarget();
                            target.targetId = id;
                            target.targetType = 1;
                            Vector2 posRole = new Vector2(role.position.x, role.position.z);
                            Vector2 newPostRole = Singleton<ToolHelper>.Instance.Client2ServerLocation(posRole);
                            target.curPosX = newPostRole.x;
                            target.curPosY = newPostRole.y;
                            req.target.Add(target);
                        }
                    }
                }
            }

            // Players need _BIT2 and a non-peace mode, as in GetSkillAttackTargetsDic.
            if ((skill.attType & Common._BIT2) != 0 && MiracleGameManager.Instance.AttackTypeMode != AttackType.AttackType_Peace)
            {
                //攻击玩家
                CalcuCanAttackNetPlayer(skillID, ref req, moveOffset);
            }


            // Monsters and mercenaries need _BIT3; CalcuCanAttackMonster applies the mercenary
            // rules.
            if ((skill.attType & Common._BIT3) != 0)
            {
                //攻击怪物、佣兵
                CalcuCanAttackMonster(skillID, ref req, moveOffset);
            }

            // Trimming happens only when there are more targets than maxTarget. The list is sorted
            // first, so the ones kept are the first maxTarget in SkillTargetComparer order.
            if (skill.maxTarget < req.target.Count)
            {
                req.target.Sort(SkillTargetComparer.Instance.Compare);

                //注意保证当前点击要攻击的目标不被截掉
                if (atkTarget != null)
                {
                    bool temp = true;
                    // If the clicked target is already among the first maxTarget entries, it is
                    // swapped to index 0 and nothing is inserted.
                    for (int i = 0; i < skill.maxTarget; ++i)
                    {
                        if (req.target[i].targetId == atkTarget.id)
                        {
                            temp = false;
                            if (i == 0)
                            {
                                break;
                            }
                            DtoSkillTarget oriFirst = req.target[i];
                            req.target[i] = req.target[0];
                            req.target[0] = oriFirst;
                            break;
                        }
                    }
                    // Otherwise a fresh entry for the clicked target is inserted at index 0 so the
                    // cut keeps it. For example, with maxTarget 3, five targets and the clicked
                    // one at index 4, the list grows to six and indexes 0 to 2 remain.
                    if (temp)
                    {
                        DtoSkillTarget first = new DtoSkillTarget();
                        first.targetId = atkTarget.id;
                        if (atkTarget.isRole)
                        {
                            first.targetType = 1;
                        }
                        else
                        {
                            first.targetType = 2;
                        }
                        // Building this entry reads atkTarget.targetTrans, so a clicked target
                        // must carry its transform.
                        Vector2 posFirst = new Vector2(atkTarget.targetTrans.position.x, atkTarget.targetTrans.position.z);
                        Vector2 newPosFirst = Singleton<ToolHelper>.Instance.Client2ServerLocation(posFirst);
                        first.curPosX = newPosFirst.x;
                        first.curPosY = newPosFirst.y;
                        req.target.Insert(0, first);
                    }
                }
                // Keeps indexes 0 to maxTarget - 1; with maxTarget 0 every entry is removed, the
                // clicked one included.
                req.target.RemoveRange(skill.maxTarget, req.target.Count - skill.maxTarget);
            }
        }
        else
        {
            // Lock skills send only the clicked target; with no atkTarget the target list is left
            // as it was.
            if (atkTarget != null)
            {
                DtoSkillTarget target = new DtoSkillTarget();
                target.targetId = atkTarget.id;
                if(atkTarget.isRole)
                {
                    target.targetType = 1;
                }
                else
                {
                    target.targetType = 2;
                }
              
                Vector2 pos2 = new Vector2(atkTarget.targetTrans.position.x, atkTarget.targetTrans.position.z);
                Vector2 newPos2 = Singleton<ToolHelper>.Instance.Client2ServerLocation(pos2);
                target.curPosX = newPos2.x;
                target.curPosY = newPos2.y;
                req.target.Add(target);
            }
        }
        // The cast point and the facing are always written, whichever branch ran. The facing is
        // the player's forward vector flattened to x,z and normalized.
        req.curPosX = newPos.x;
        req.curPosY = newPos.y;
        Vector2 dir = new Vector2(MiracleGameManager.Instance.m_player.forward.x, MiracleGameManager.Instance.m_player.forward.z);
        req.dirX = dir.normalized.x;
        req.dirY = dir.normalized.y;
    }

    /// <summary>
    /// True when the target lies within radius hurtParam1 / scale of a center moved hurtOffset /
    /// scale along the player's forward. Height is ignored.
    /// </summary>
    private bool PtInCircleArea(SkillInfo skill, Vector3 position, Vector3 target)
    {
        Vector3 center = position + MiracleGameManager.Instance.m_player.forward * skill.hurtOffset / scale;
        Vector2 pos1 = new Vector2(center.x, center.z);
        Vector2 pos2 = new Vector2(target.x, target.z);
        // For example, hurtParam1 30000 gives a radius of 3 units; a point exactly on the edge
        // counts as inside.
        if (Vector2.Distance(pos1, pos2) <= skill.hurtParam1 / scale)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// True when the target lies in a rectangle that starts at the offset center and runs forward:
    /// hurtParam1 / scale long, reduced by moveOffset, and hurtParam2 / scale wide, centered on the
    /// forward axis.
    /// </summary>
    private bool PtInRectArea(SkillInfo skill, Vector3 position, Vector3 target, float moveOffset = 0)
    {
        // moveOffset shortens the reach; if it exceeds the length, the length is logged and
        // clamped to 0, which makes every test below fail.
        float a = skill.hurtParam1 / scale - moveOffset;
        if(a < 0)
        {
            DebugUtil.LogError("b is less than zero ,skill id = " + skill.skillId);
            a = 0;
        }
        float b = skill.hurtParam2 / scale;

        Vector3 center = position + MiracleGameManager.Instance.m_player.forward * skill.hurtOffset / scale;
        Vector3 vector_right = MiracleGameManager.Instance.m_player.right;
        // Dropping the y parts keeps the test in the ground plane; the dot products then give the
        // sideways and forward distances from the center.
        vector_right = new Vector3(vector_right.x, 0, vector_right.z);
        Vector3 vector_forward = MiracleGameManager.Instance.m_player.forward;
        vector_forward = new Vector3(vector_forward.x, 0, vector_forward.z);

        Vector3 vector = new Vector3(target.x - center.x, 0, target.z - center.z);

        // The sideways distance must be under half the width; for example, a width of 2 means
        // |side| < 1.
        if (Mathf.Abs(Vector3.Dot(vector, vector_right)) < b * 0.5f)
        {
            float length = Vector3.Dot(vector, vector_forward);
            // Points behind the center, or at exactly the full length, are outside the rectangle.
            if (length >= 0 && length < a)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// True when the target is within the circle radius hurtParam1 / scale and within half of
    /// hurtParam2 degrees of the player's facing, both measured from the offset center.
    /// </summary>
    private bool PtInSecorArea(SkillInfo skill, Vector3 position, Vector3 target)
    {
        Vector3 center = position + MiracleGameManager.Instance.m_player.forward * skill.hurtOffset / scale;
        Transform forward = MiracleGameManager.Instance.m_player;
        Vector2 pos1 = new Vector2(center.x, center.z);
        Vector2 pos2 = new Vector2(target.x, target.z);
        if (Vector2.Distance(pos1, pos2) <= skill.hurtParam1 / scale)
        {
            Vector3 dir = target - center;
            // TransformDirection(Vector3.forward) is the player's forward vector; only its x and z
            // are used for the angle.
            Vector3 dir1 = forward.TransformDirection(Vector3.forward);
            // Vector2.Angle gives an unsigned angle in degrees, so hurtParam2 is the full opening;
            // for example, 90 accepts targets within 45 degrees on either side.
            return Vector2.Angle(new Vector2(dir.x, dir.z), new Vector2(dir1.x, dir1.z)) <= skill.hurtParam2 * 0.5f;
        }
        return false;
    }

    /// <summary>
    /// Finds the SkillInfo list for the animator and the pet's animation state, and returns the
    /// delay of the first entry. Returns 0 if the animator, the state or any entries are missing.
    /// </summary>
    public float GetPetSkillDelayTime(int animatorId, PetSkillInfo petSkillInfo, Transform source, Transform target)
    {
        if (!PrefessionToSkillInfoDic.ContainsKey(animatorId))
        {
            return 0;
        }
        Dictionary<StateTransType, List<SkillInfo>> dic = PrefessionToSkillInfoDic[animatorId];
        if (dic != null)
        {
            if (!dic.ContainsKey(petSkillInfo.AnimStateType))
            {
                return 0;
            }
            List<SkillInfo> skillInfoList = dic[petSkillInfo.AnimStateType];
            if (skillInfoList != null && skillInfoList.Count > 0)
            {
                return GetSkillDelayTime(skillInfoList[0], source, target);
            }
            return 0;
        }
        return 0;
    }

    /// <summary>
    /// Returns 0 when the skill, source or target is null, for delay type None, and for shape types
    /// that the chosen delay type does not handle.
    /// </summary>
    public float GetSkillDelayTime(SkillInfo skillInfo, Transform source, Transform target)
    {
        float delayTime = 0;
        if (skillInfo == null || source == null || target == null)
        {
            return delayTime;
        }
        switch (skillInfo.delayType)
        {
            case SkillDelayType.SkillDelayType_None:
                delayTime = 0;
                break;
            case SkillDelayType.SkillDelayType_Circle:
                switch (skillInfo.hurtType)
                {
                    case SkillAttackRangeType.SkillAttackRangeType_Circle:
                        {
                            // Angle in degrees, counterclockwise in the x,z plane, from the
                            // source's facing to the target, then moved into 0 to 360. For
                            // example, 90 degrees with delayParam 180 gives 0.5.
                            float circleAngle = (Mathf.Atan2(target.position.z - source.position.z, target.position.x - source.position.x) - Mathf.Atan2(source.forward.z, source.forward.x)) * 180 / Mathf.PI;
                            if (circleAngle < 0)
                            {
                                circleAngle += 360;
                            }
                            delayTime = circleAngle / skillInfo.delayParam;
                        }
                        break;
                    case SkillAttackRangeType.SkillAttackRangeType_Sector:
                        {
                            float sectorAngle = (Mathf.Atan2(target.position.z - source.position.z, target.position.x - source.position.x) - Mathf.Atan2(source.forward.z, source.forward.x)) * 180 / Mathf.PI;
                            // DeltaAngle brings the angle into -180 to 180; adding half the
                            // opening makes the sector's negative edge 0. For example, with
                            // hurtParam2 90, a target at -45 gives 0 and one at +45 gives 90 /
                            // delayParam.
                            sectorAngle = Mathf.DeltaAngle(0, sectorAngle);
                            delayTime = (sectorAngle + skillInfo.hurtParam2 * 0.5f) / skillInfo.delayParam;
                        }
                        break;
                    case SkillAttackRangeType.SkillAttackRangeType_None:
                    case SkillAttackRangeType.SkillAttackRangeType_Rectangle:
                    case SkillAttackRangeType.SkillAttackRangeType_Lock:
                        delayTime = 0;
                        break;
                    default:
                        break;
                }
                break;
            case SkillDelayType.SkillDelayType_Spread:
                switch (skillInfo.hurtType)
                {
                    case SkillAttackRangeType.SkillAttackRangeType_Circle:
                    case SkillAttackRangeType.SkillAttackRangeType_Sector:
                        {
                            Vector2 tempTarget = new Vector2(target.position.x, target.position.z);
                            Vector2 tempSource = new Vector2(source.position.x, source.position.z);
                            float distance = (tempSource - tempTarget).magnitude;
                            // delayParam * 0.0001 is the spread speed in world units. For example,
                            // a distance of 5 with delayParam 50000 gives a speed of 5 and a delay
                            // of 1.
                            delayTime = distance / (skillInfo.delayParam * 0.0001f);
                        }
                        break;
                    case SkillAttackRangeType.SkillAttackRangeType_Rectangle:
                        {
                            Vector2 distanceVector = new Vector2(target.position.x - source.position.x, target.position.z - source.position.z);
                            Vector2 forwardVector = new Vector2(source.forward.x, source.forward.z);
                            // Only the distance along the source's facing counts; a target behind
                            // the source gives a negative distance and so a negative delay.
                            float distance = Vector2.Dot(distanceVector, forwardVector.normalized);
                            delayTime = distance / (skillInfo.delayParam * 0.0001f);
                        }
                        break;
                    case SkillAttackRangeType.SkillAttackRangeType_None:
                    case SkillAttackRangeType.SkillAttackRangeType_Lock:
                        delayTime = 0;
                        break;
                    default:
                        break;
                }
                break;
        }
        return delayTime;
    }

    public void UpdatePolygon(Transform trans, SkillInfo skill)
    {
    }


    /// <summary>
    /// Quad in the local x,z plane that starts at the origin, runs length forward and is width
    /// wide, centered on the forward axis. This is the same layout PtInRectArea tests.
    /// </summary>
    private Mesh CreateRectMesh(float length, float width)
    {
        Mesh mesh = new Mesh();
        Vector3[] vertices = new Vector3[rectPositions.Length];
        vertices[0] = Vector3.right * width / 2;
        vertices[1] = Vector3.forward * length + Vector3.right * width / 2;
        vertices[2] = Vector3.forward * length - Vector3.right * width / 2;
        vertices[3] = -Vector3.right * width / 2;

        Vector2[] uvs = new Vector2[vertices.Length];
        uvs[0] = new Vector2(0, 0);
        uvs[1] = new Vector2(0, 1);
        uvs[2] = new Vector2(1, 1);
        uvs[3] = new Vector2(1, 0);

        // Two triangles, 0-2-1 and 0-3-2, share the diagonal from vertex 0 to vertex 2 and cover
        // the quad.
        int[] tris = new int[6];
        tris[0] = 0;
        tris[1] = 2;
        tris[2] = 1;
        tris[3] = 0;
        tris[4] = 3;
        tris[5] = 2;

        mesh.vertices = vertices;
        mesh.uv = uvs;
        mesh.triangles = tris;
        mesh.RecalculateNormals();
        mesh.RecalculateBounds();
        mesh.Optimize();

        mesh.name = "MyMesh";
        return mesh;
    }

    /// <summary>
    /// Fan mesh with a center vertex and eight vertices at the corners and edge midpoints of a
    /// square of half-side radius. UVs map that square onto 0..1.
    /// </summary>
    private Mesh CreateCircleMesh(float radius)
    {
        Mesh mesh = new Mesh();
        Vector3[] vertices = new Vector3[circlePositions.Length];
        vertices[0] = new Vector3(0, 0, 0);
        vertices[1] = new Vector3(0, 0, radius);
        vertices[2] = new Vector3(radius, 0, radius);
        vertices[3] = new Vector3(radius, 0, 0);
        vertices[4] = new Vector3(radius, 0, -radius);
        vertices[5] = new Vector3(0, 0, -radius);
        vertices[6] = new Vector3(-radius, 0, -radius);
        vertices[7] = new Vector3(-radius, 0, 0);
        vertices[8] = new Vector3(-radius, 0, radius);

        Vector2[] uvs = new Vector2[vertices.Length];
        uvs[0] = new Vector2(0.5f, 0.5f);
        uvs[1] = new Vector2(0.5f, 1);
        uvs[2] = new Vector2(1, 1);
        uvs[3] = new Vector2(1, 0.5f);
        uvs[4] = new Vector2(1, 0);
        uvs[5] = new Vector2(0.5f, 0);
        uvs[6] = new Vector2(0, 0);
        uvs[7] = new Vector2(0, 0.5f);
        uvs[8] = new Vector2(0, 1);

        // Eight triangles, 24 indices, fan out from vertex 0; each one takes the next pair of
        // outer vertices.
        int[] tris = new int[3 * (vertices.Length - 1)];
        int baseIndex = 0;
        int base1 = 1;
        int base2 = 2;
        for (int i = 0; i < tris.Length - 1; i += 3)
        {
            tris[i] = baseIndex;
            tris[i + 1] = base1;
            tris[i + 2] = base2;
            base1++;
            base2++;
        }

        // The loop's last triangle is then written over so the fan closes from vertex 8 back to
        // vertex 1.
        tris[tris.Length - 3] = 0;
        tris[tris.Length - 2] = 8;
        tris[tris.Length - 1] = 1;


        mesh.vertices = vertices;
        mesh.uv = uvs;
        mesh.triangles = tris;
        mesh.RecalculateNormals();
        mesh.RecalculateBounds();
        mesh.Optimize();

        mesh.name = "MyMesh";
        return mesh;
    }

    /// <summary>
    /// Sector fan with the origin at vertex 0, five arc vertices from -angle/2 to +angle/2 in
    /// quarter steps, and a second origin vertex at the end. Sin and Cos take radians, so angle is
    /// read as radians, with 0 pointing along +z.
    /// </summary>
    private Mesh CreateSectorMesh(float radius, float angle)
    {
        Mesh mesh = new Mesh();
        Vector3[] vertices = new Vector3[sectorPositions.Length];
        vertices[0] = Vector3.zero;
        for (int i = 1; i < sectorPositions.Length - 1; ++i)
        {
            float temp = -angle * 0.5f + angle * 0.25f * (i - 1);
            float x = radius * Mathf.Sin(temp);
            float z = radius * Mathf.Cos(temp);
            vertices[i] = new Vector3(x, 0, z);
        }
        vertices[sectorPositions.Length - 1] = Vector3.zero;

        Vector2[] uvs = new Vector2[vertices.Length];
        // Arc vertices get u from 0 to 1 in steps of 0.25 at v = 1. The two origin vertices take
        // the lower corners (0,0) and (1,0).
        for (int i = 1; i < vertices.Length - 1; ++i)
        {
            uvs[i] = new Vector2(0.25f * (i - 1), 1);
        }
        uvs[0] = new Vector2(0, 0);
        uvs[vertices.Length - 1] = new Vector2(1, 0);

        // Four triangles: the first three fan from vertex 0 over arc vertices 1 to 4, and the last
        // uses the second origin vertex with arc vertices 4 and 5.
        int[] tris = new int[3 * (vertices.Length - 3)];
        int baseIndex = 0;
        int base1 = 1;
        int base2 = 2;
        for (int i = 0; i < tris.Length; i += 3)
        {
            if (i != tris.Length - 3)
            {
                tris[i] = baseIndex;
                tris[i + 1] = base1;
                tris[i + 2] = base2;
                base1++;
                base2++;
            }
            else
            {
                tris[i] = vertices.Length - 1;
                tris[i + 1] = base1;
                tris[i + 2] = base2;
            }
        }

        mesh.vertices = vertices;
        mesh.uv = uvs;
        mesh.triangles = tris;
        mesh.RecalculateNormals();
        mesh.RecalculateBounds();
        mesh.Optimize();

        mesh.name = "MyMesh";
        return mesh;
    }
}
