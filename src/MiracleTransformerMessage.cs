/*
 * Keeps the client-side state for ring-based transformation and sends the matching requests to the
 * server. Server results are written into a per-ring dictionary through the Set* methods, and the
 * Can* methods check that data against config tables and the hero's items. A raw anger value
 * becomes a 0–100 percentage; when it changes, SetAutoTransformer may send a transform request at
 * once or queue one. When the server reports a transform change for a role whose animator cannot
 * switch yet, a pending entry is stored in _stateTypeList, and CheckTransformerState retries it on
 * each later call. A per-path reference count tracks transformation asset bundles that have been
 * loaded.
 */
using Net;
using Proto;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 变身功能Message
/// </summary>
public class MiracleTransformerMessage : Singleton<MiracleTransformerMessage>
{
    #region Properties

    //变身上下阵
    public int UseRingSkinId
    {
        // The skin id is not stored in this class; both accessors go through the online hero
        // role's curTransformSkinId, so any code reading that field sees the same value.
        get
        {
            return Singleton<MiracleHero>.Instance.OnLineHeroRole.curTransformSkinId;
        }
        set
        {
            Singleton<MiracleHero>.Instance.OnLineHeroRole.curTransformSkinId = value;
        }
    }

    /// <summary>
    /// A value of 0 means no ring is in use. SetTransformerAnger ignores input while it is 0,
    /// SetUseRingSkin sets it and SetUnuseRingSkin clears it.
    /// </summary>
    public int UseRingId = 0;

    //是否是服务端返回的变身中
    public bool m_IsServerTransformerIng = false;

    //存储变身怒气值
    int _transformerAngerVal = 0;

    //role を変身する怒りの値を見積もります
    public int TransformerAngerVal
    {
        get
        {
            return _transformerAngerVal;
        }

        // The setter does work only when the value actually changes, and then it calls
        // SetAutoTransformer. Assigning the current value again does nothing, so callers that need
        // a button refresh at 0 must do it themselves.
        private set
        {
            if (_transformerAngerVal != value)
            {
                _transformerAngerVal = value;
                SetAutoTransformer();
            }
        }
    }

    //服务器变身结束时间
    public uint m_EndServerTransformerTime { get; private set; }

    /// <summary>
    /// 变身持续时间
    /// </summary>
    public uint m_TransformerKeepTime { get; private set; }

    #endregion

    #region 派发协议

    /// <summary>
    /// 激活变身戒指
    /// </summary>
    public void SendActiveRing(int ringId)
    {
        // Each send method takes the same three steps: fill a protobuf request, let BaseMessage
        // wrap it with its numeric command id into bytes, then pass the bytes to NetClient. Ids
        // arrive as int and are cast to uint as they are.
        CmdTransformersRingActivationReq req = new CmdTransformersRingActivationReq();
        req.ringid = (uint)ringId;
        byte[] bytes = BaseMessage.Instance.GetData<CmdTransformersRingActivationReq>(req, 9109);
        NetClient.Instance.SendData(bytes, true);
    }

    /// <summary>
    /// 提升位阶强化
    /// </summary>
    public void SendUpIntensify(int ringId)
    {
        CmdTransformersEnchanceReq req = new CmdTransformersEnchanceReq();
        req.ringid = (uint)ringId;
        byte[] bytes = BaseMessage.Instance.GetData<CmdTransformersEnchanceReq>(req, 9101);
        NetClient.Instance.SendData(bytes, true);
    }

    /// <summary>
    /// 提升技能
    /// </summary>
    public void SendUpSkill(int ringId, int skillId, int skillLv, int targetLevel, bool isPassive)
    {
        CmdTransformersSkillLevelUpReq req = new CmdTransformersSkillLevelUpReq();
        req.ringid = (uint)ringId;
        req.skillId = (uint)skillId;
        // The passive flag is sent as a uint, 1 for true and 0 for false.
        req.passive = (uint)(isPassive ? 1 : 0);
        // The current level and the requested target level are both sent exactly as the caller
        // passes them.
        req.targetLevel = (uint)targetLevel;
        req.level = (uint)skillLv;
        byte[] bytes = BaseMessage.Instance.GetData<CmdTransformersSkillLevelUpReq>(req, 9112);
        NetClient.Instance.SendData(bytes, true);
    }

    /// <summary>
    /// 升星
    /// </summary>
    public void SendUpStar(int ringId)
    {
        CmdTransformersRingStarReq req = new CmdTransformersRingStarReq();
        req.ringid = (uint)ringId;
        byte[] bytes = BaseMessage.Instance.GetData<CmdTransformersRingStarReq>(req, 9103);
        NetClient.Instance.SendData(bytes, true);
    }

    /// <summary>
    /// 激活变身皮肤
    /// </summary>
    public void SendActivedRingSkin(int ringId, int skinId)
    {
        CmdTransformersSkinActivationReq req = new CmdTransformersSkinActivationReq();
        req.ringid = (uint)ringId;
        req.skinid = (uint)skinId;
        byte[] bytes = BaseMessage.Instance.GetData<CmdTransformersSkinActivationReq>(req, 9114);
        NetClient.Instance.SendData(bytes, true);
    }

    /// <summary>
    /// 更换变身皮肤
    /// </summary>
    public void SendEquipRingSkin(int ringId, int skinId)
    {
        CmdTransformersSkinChangeReq req = new CmdTransformersSkinChangeReq();
        req.ringid = (uint)ringId;
        req.skinid = (uint)skinId;
        byte[] bytes = BaseMessage.Instance.GetData<CmdTransformersSkinChangeReq>(req, 9107);
        NetClient.Instance.SendData(bytes, true);
    }

    /// <summary>
    /// 使用变身戒指上阵
    /// </summary>
    public void SendUseRingSkin(int ringId)
    {
        // Equipping and unequipping use the same request type and command id; only the ring id
        // differs.
        CmdTransformersRingChangeReq req = new CmdTransformersRingChangeReq();
        req.ringid = (uint)ringId;
        byte[] bytes = BaseMessage.Instance.GetData<CmdTransformersRingChangeReq>(req, 9105);
        NetClient.Instance.SendData(bytes, true);
    }

    /// <summary>
    /// 下阵变身皮肤
    /// </summary>
    public void SendUnuseRingSkin()
    {
        CmdTransformersRingChangeReq req = new CmdTransformersRingChangeReq();
        // Ring id 0 expresses "no ring", which matches the meaning of UseRingId being 0.
        req.ringid = 0;
        byte[] bytes = BaseMessage.Instance.GetData<CmdTransformersRingChangeReq>(req, 9105);
        NetClient.Instance.SendData(bytes, true);
    }

    /// <summary>
    /// 变身协议
    /// </summary>
    public void SendTransformerReq()
    {
        // The request has no fields set; only its command id tells the message apart.
        CmdAttrTransformReq req = new CmdAttrTransformReq();
        byte[] bytes = BaseMessage.Instance.GetData<CmdAttrTransformReq>(req, 575);
        NetClient.Instance.SendData(bytes, true);
    }
    #endregion

    #region 服务器同步信息
    /// <summary>
    /// 设置皮肤属性
    /// </summary>
    public void SetActivedRingSkin(int ringId, int skinId, long deadLine)
    {
        // A ring that is not yet in the local dictionary is ignored without a log, so the ring
        // must have been registered first.
        TransformerRingData tfrdata = GetTransformerRingData(ringId);
        if (tfrdata == null)
        {
            return;
        }
        // The list is created lazily, because ring data may arrive without any skins.
        if (tfrdata.ActivedSkinList == null)
        {
            tfrdata.ActivedSkinList = new List<TransformerSkinLocalData>();
        }
        TransformerSkinLocalData tfSkindata = null;
        // The loop does not break, so if the same skin id appeared twice, the last matching entry
        // would receive the deadline.
        for (int i = 0; i < tfrdata.ActivedSkinList.Count; i++)
        {
            if (tfrdata.ActivedSkinList[i].SkinId == skinId)
            {
                tfSkindata = tfrdata.ActivedSkinList[i];
            }
        }
        // An unknown skin gets a new entry, so this call both activates a skin and updates its
        // deadline.
        if (tfSkindata == null)
        {
            tfSkindata = new TransformerSkinLocalData();
            tfSkindata.SkinId = skinId;
            tfrdata.ActivedSkinList.Add(tfSkindata);
        }
        // The deadline is overwritten on every call. CanUpSkin treats -1 as permanent and any
        // other value as a server-time limit.
        tfSkindata.DeadLine = deadLine;
    }

    /// <summary>
    /// 设置使用变身戒指
    /// </summary>
    public void SetUseRingSkin(int ringSkinId)
    {
        // The skin config maps the skin to its ring. If the skin is unknown, or its ring has no
        // local data, nothing changes.
        TransformerRingSkinInfo ringSkinInfo = InfoMgr<TransformerRingSkinInfo>.Instance.GetInfo(ringSkinId);
        if (ringSkinInfo == null)
        {
            return;
        }
        int ringId = ringSkinInfo.ringId;
        TransformerRingData tfrdata = GetTransformerRingData(ringId);
        if (tfrdata == null)
        {
            return;
        }
        // Both ids are stored before the model is touched, because UpdateTransformer later passes
        // UseRingSkinId to TransformerPlayer.
        UseRingId = ringId;
        UseRingSkinId = ringSkinId;
        // While the server reports the hero as transformed, the model is not swapped here; the new
        // skin is applied when the transformation ends and UpdateTransformer runs.
        if (!m_IsServerTransformerIng)
        {
            //roleを変身する皮膚を装備する
            MiracleGameManager.Instance.EquipTransformerRing(UseRingSkinId);
        }
        // Changing rings resets anger. If anger is already 0, the setter would not fire, so the
        // button is refreshed directly. Otherwise, setting 0 runs SetAutoTransformer, which
        // refreshes the button itself. Either way the button is refreshed once.
        if (TransformerAngerVal == 0)
        {
            //変更ボタン情報を更新する
            if (MiracleGameManager.Instance.GameUI != null && MiracleGameManager.Instance.GameUI.m_UISkill != null)
            {
                MiracleGameManager.Instance.GameUI.m_UISkill.UpdateTransformerBtn();
            }
        }
        else
        {
            TransformerAngerVal = 0;
        }
    }

    /// <summary>
    /// 设置下阵变身戒指
    /// </summary>
    public void SetUnuseRingSkin()
    {
        // The ids are cleared first, then anger is reset with the same refresh rule as
        // SetUseRingSkin, and the model is unequipped last.
        UseRingId = 0;
        UseRingSkinId = 0;
        if (TransformerAngerVal == 0)
        {
            if (MiracleGameManager.Instance.GameUI != null && MiracleGameManager.Instance.GameUI.m_UISkill != null)
            {
                MiracleGameManager.Instance.GameUI.m_UISkill.UpdateTransformerBtn();
            }
        }
        else
        {
            TransformerAngerVal = 0;
        }
        MiracleGameManager.Instance.UnEquipTransformerRing();
    }

    /// <summary>
    /// 清空变身数据
    /// </summary>
    public void ClearTransformerRingData()
    {
        // Only ring data is cleared; the pending queue, reference counts and model flags are
        // cleared by ClearTransformerState.
        _transformerRingDataDic.Clear();
    }

    /// <summary>
    /// 设置变身戒指信息
    /// </summary>
    public void SetTransformersDataInfo(TransformerRingData ringData)
    {
        // The indexer replaces any existing entry with the same ring id instead of throwing as Add
        // would.
        this._transformerRingDataDic[ringData.RingId] = ringData;
    }

    /// <summary>
    /// 激活戒指
    /// </summary>
    public void RingActivationRes(int ringId, int skinId, List<Proto.Transformersskill> skills)
    {
        // If the ring is already known, only its active flag is set below. Otherwise a fresh entry
        // is built: intensify level 1 with bless 0, skills from config, star level 1, and the
        // given skin as equipped and activated.
        TransformerRingData tfrData = null;
        if (!this._transformerRingDataDic.TryGetValue(ringId, out tfrData))
        {
            tfrData = new TransformerRingData();
            tfrData.RingId = ringId;
            SetRingIntensify(ringId, 1, 0, tfrData);
            // The config entry lists the ring's skill slots. Skill levels come from the server
            // list, or 0 when the server did not send a skill.
            TransformerInfo tfInfo = InfoMgr<TransformerInfo>.Instance.GetInfo(ringId);
            for (int i = 0; i < tfInfo.skills.Length; i++)
            {
                // Slots of 0 or less are empty and are skipped.
                if (tfInfo.skills[i] > 0)
                {
                    int lv = 0;
                    // For example, config skills [101, 0, 102] with a server list holding only 102
                    // at level 3 give SkillInfoDic {101: 0, 102: 3}.
                    for (int j = 0; j < skills.Count; j++)
                    {
                        if (tfInfo.skills[i] == skills[j].skillid)
                        {
                            lv = (int)skills[j].skilllvl;
                            break;
                        }
                    }
                    // tfrData is passed in directly because it is not in the dictionary yet, so a
                    // lookup by ring id would return null and only log an error.
                    SetRingSkill(ringId, tfInfo.skills[i], lv, tfrData);
                }
            }
            // Star setup runs after the skills. SetRingStar only adds missing keys, so server
            // levels already recorded are kept.
            SetRingStar(ringId, 1, tfrData);
            tfrData.EquipSkinId = skinId;
            SetRingSkin(ringId, skinId, tfrData);
            // Add cannot collide here because TryGetValue has just failed for this key.
            this._transformerRingDataDic.Add(tfrData.RingId, tfrData);
        }
        // The flag is set for both new and existing entries, so a ring that was known but inactive
        // becomes active.
        tfrData.RingActive = true;
    }

    /// <summary>
    /// 升级变身戒指技能
    /// </summary>
    public void SetRingSkill(int ringId, int skillId, int lv, TransformerRingData tfrdata = null)
    {
        // As in the other Set* helpers, the optional data argument lets a caller work on an entry
        // that is not registered yet; otherwise the entry is looked up, and a missing ring is
        // logged and skipped.
        if (tfrdata == null)
        {
            tfrdata = GetTransformerRingData(ringId);
        }
        if (tfrdata == null)
        {
            DebugUtil.LogError("SetRingSkill func ringId : " + ringId + "---get data is null");
            return;
        }
        if (tfrdata.SkillInfoDic == null)
        {
            tfrdata.SkillInfoDic = new Dictionary<int, int>();
        }
        // A level is added or overwritten. A level of 0 still creates a key, and CanUpSkill treats
        // 0 as "not activated".
        if (!tfrdata.SkillInfoDic.ContainsKey(skillId))
        {
            tfrdata.SkillInfoDic.Add(skillId, lv);
        }
        else
        {
            tfrdata.SkillInfoDic[skillId] = lv;
        }
    }

    /// <summary>
    /// 设置变身戒指位阶相关数据
    /// </summary>
    public void SetRingIntensify(int ringId, int intensifyLv, int blessVal, TransformerRingData tfrdata = null)
    {
        if (tfrdata == null)
        {
            tfrdata = GetTransformerRingData(ringId);
        }
        if (tfrdata == null)
        {
            DebugUtil.LogError("SetRingIntensify func ringId : " + ringId + "---get data is null");
            return;
        }
        // Both values are stored as given, without range checks.
        tfrdata.IntensifyLv = intensifyLv;
        tfrdata.BlessVal = blessVal;
    }

    /// <summary>
    /// 设置变身戒指星级相关数据
    /// </summary>
    public void SetRingStar(int ringId, int starLv, TransformerRingData tfrdata = null)
    {
        if (tfrdata == null)
        {
            tfrdata = GetTransformerRingData(ringId);
        }
        if (tfrdata == null)
        {
            DebugUtil.LogError("SetRingStar func ringId : " + ringId + "---get data is null");
            return;
        }
        if (tfrdata.SkillInfoDic == null)
        {
            tfrdata.SkillInfoDic = new Dictionary<int, int>();
        }
        // The star level is stored before the config scan, so it is recorded even when no config
        // row matches.
        tfrdata.StarLv = starLv;
        //激活该戒指下星级对应的技能
        foreach (TransformerRingUpStarInfo star in InfoMgr<TransformerRingUpStarInfo>.Instance.InfoDic.Values)
        {
            // Only the first config row for this ring and exact star number is used; skills
            // unlocked at lower star levels are not added here.
            if (star != null && star.ringId == ringId && star.starNum == starLv)
            {
                // openPassivitySkills and isOpenSkills are parallel arrays read at the same index;
                // a slot counts only when its id is positive and its flag is 1.
                for (int i = 0; i < star.openPassivitySkills.Length; i++)
                {
                    if (star.openPassivitySkills[i] > 0 &&
                        star.isOpenSkills[i] == 1 &&
                        !tfrdata.SkillInfoDic.ContainsKey(star.openPassivitySkills[i]))
                    {
                        // Only missing skills are added, at level 1, so a level already recorded
                        // is never lowered.
                        tfrdata.SkillInfoDic.Add(star.openPassivitySkills[i], 1);
                    }
                }
                break;
            }
        }
    }

    /// <summary>
    /// 设置变身戒指皮肤是否激活数据
    /// </summary>
    public void SetRingSkin(int ringId, int skinId, TransformerRingData tfrdata = null)
    {
        // Unlike SetActivedRingSkin, this only makes sure an entry exists and never touches
        // DeadLine. It skips null entries and stops at the first match.
        if (tfrdata == null)
        {
            tfrdata = GetTransformerRingData(ringId);
        }
        if (tfrdata == null)
        {
            DebugUtil.LogError("SetRingSkin func ringId : " + ringId + "---get data is null");
            return;
        }
        if (tfrdata.ActivedSkinList == null)
        {
            tfrdata.ActivedSkinList = new List<TransformerSkinLocalData>();
        }
        TransformerSkinLocalData tfrSkindata = null;
        for (int i = 0; i < tfrdata.ActivedSkinList.Count; i++)
        {
            if (tfrdata.ActivedSkinList[i] != null && tfrdata.ActivedSkinList[i].SkinId == skinId)
            {
                tfrSkindata = tfrdata.ActivedSkinList[i];
                break;
            }
        }
        if (tfrSkindata == null)
        {
            tfrSkindata = new TransformerSkinLocalData();
            tfrSkindata.SkinId = skinId;
            tfrdata.ActivedSkinList.Add(tfrSkindata);
        }
    }

    /// <summary>
    /// Converts raw anger into a percentage of the equipped ring's needAngerValue, clamped to
    /// 0–100. Without a ring in use or its config, the stored value stays as it is.
    /// </summary>
    public void SetTransformerAnger(int anger)
    {
        if (UseRingId == 0)
        {
            return;
        }
        TransformerInfo info = InfoMgr<TransformerInfo>.Instance.GetInfo(UseRingId);
        if (info == null)
        {
            return;
        }
        // The float result is truncated by the int cast. For example, 150 of 200 gives 75, 199 of
        // 200 gives 99 (99.5 truncated), and 250 of 200 gives 125 before clamping.
        anger = (int)(((float)anger / (float)info.needAngerValue) * 100);
        // Clamping matters because SetAutoTransformer and CheckTransformerState test for exactly
        // 100, and values above 100 would never equal it.
        if (anger > 100)
        {
            TransformerAngerVal = 100;
        }
        else if (anger < 0)
        {
            TransformerAngerVal = 0;
        }
        else
        {
            TransformerAngerVal = anger;
        }
    }

    #endregion

    #region Transformer Action

    /// <summary>
    /// 設置服務器時間
    /// </summary>
    public void SetEndTransformerTime(ulong endTime)
    {
        // The end time arrives in milliseconds and is stored in whole seconds, truncated; for
        // example, 5,000,900 ms becomes 5,000 s.
        m_EndServerTransformerTime = (uint)(endTime / 1000);

        // The keep time is end minus current server time; for example, end 5,000 s and now 4,970 s
        // give 30 s.
        m_TransformerKeepTime = m_EndServerTransformerTime - Singleton<MiracleTime>.Instance.CurServerTime;
    }

    /// <summary>
    /// 變身更新
    /// </summary>
    public void UpdateTransformer(bool isTransformer, ulong roleId, int transformSkinId)
    {
        // The online hero is handled through the server flag and anger, while other roles only get
        // their position and skin id recorded.
        if (roleId == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
        {
            // A mounted hero is dismounted and the method returns early, so neither the flag nor
            // the pending queue changes for this update.
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Mount)
            {
                MiracleGameManager.Instance.OnMount(false);
                return;
            }
            // The flag must be stored before UpdateTransformer(roleId) runs, because
            // TransformerPlayer receives it.
            m_IsServerTransformerIng = isTransformer;
            // Starting refreshes the button. Ending resets anger to 0, and the setter then runs
            // SetAutoTransformer if the value changed.
            if (isTransformer)
            {
                // 更新按鈕顯示
                if (MiracleGameManager.Instance.GameUI != null && MiracleGameManager.Instance.GameUI.m_UISkill != null)
                {
                    MiracleGameManager.Instance.GameUI.m_UISkill.UpdateTransformerBtn();
                }
            }
            else
            {
                //勢いの値はゼロです
                TransformerAngerVal = 0;
            }
        }
        else if (Singleton<MiracleData>.Instance.roles.ContainsKey(roleId) &&
                 Singleton<MiracleData>.Instance.rolesModel.ContainsKey(roleId))
        {
            // Both the role data and its scene model must exist. The model's current position is
            // copied into the role data before the skin id changes.
            MiracleNetRole role = Singleton<MiracleData>.Instance.roles[roleId];
            Transform player = Singleton<MiracleData>.Instance.rolesModel[roleId];
            role.postion = player.position;
            role.curTransformSkinId = transformSkinId;
        }
        //変身解除で状態を切り替えられない場合は、解除待ちとして登録する
        if (!isTransformer && !CanSwitchTransformerState(roleId))
        {
            // Ending while the animator blocks a switch is deferred as PrepareTransformerEnd, and
            // CheckTransformerState applies it later. Starting is never deferred here.
            UpdateTfStateTypeInfo(roleId, TransformerStateType.PrepareTransformerEnd);
        }
        else
        {
            // This also runs for roles found in neither branch above; UpdateTransformer(roleId)
            // then does nothing for them.
            UpdateTransformer(roleId);

        }
    }

    /// <summary>
    /// 用户变身
    /// </summary>
    public void UpdateTransformer(ulong roleId)
    {
        //自己变身
        if (roleId == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
        {
            // 技能按鈕刷新冷卻狀態
            if (MiracleGameManager.Instance.GameUI != null && MiracleGameManager.Instance.GameUI.m_UISkill != null)
            {
                // For the hero, the UI masks, skill cast times, hang and auto-cast skill settings
                // and skill-button bindings are refreshed before the model itself is switched.
                MiracleGameManager.Instance.GameUI.m_UISkill.CloseMaskDown();
            }
            // 切換技能圖示
            if (MiracleGameManager.Instance.MainCharacterSkillController != null)
            {
                MiracleGameManager.Instance.MainCharacterSkillController.RefreshSkillCastTime();
            }
            Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.RefreshHangSkills();
            Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.SaveAutoCastSkills();
            // 通知技能欄綁定按鈕
            MiracleEventCenter.Instance.Publish<MiracleSkillBindBtnEvent>(null, new MiracleSkillBindBtnEvent());

            // TransformerPlayer receives the server flag and the current skin id, so both must be
            // set before this call.
            MiracleGameManager.Instance.TransformerPlayer(m_IsServerTransformerIng, UseRingSkinId);
        }
        else if (Singleton<MiracleData>.Instance.roles.ContainsKey(roleId) &&
            Singleton<MiracleData>.Instance.rolesModel.ContainsKey(roleId))
        {
            MiracleNetRole role = Singleton<MiracleData>.Instance.roles[roleId];
            Transform player = Singleton<MiracleData>.Instance.rolesModel[roleId];
            // The position is captured from the live model before CreateTransformerNetRole
            // rebuilds the role's model.
            role.postion = player.position;

            MiracleGameManager.Instance.CreateTransformerNetRole(roleId);
            //安全状態の場合は安全待機アニメーションを再生する
            if (role.isHeroSafe)
            {
                // A role in the safe state gets the safe idle animation on its animator
                // controller.
                MiraclePlayerAnimatorController playerController = Singleton<ToolHelper>.Instance.GetComponentNeed<MiraclePlayerAnimatorController>(player.gameObject);
                playerController.PlaySafeIdle();
            }

        }
    }

    #endregion

    #region Ring API

    /// <summary>
    /// 获取戒指数据
    /// </summary>
    public TransformerRingData GetTransformerRingData(int ringId)
    {
        // Returns null for unknown rings and never inserts an entry.
        TransformerRingData tData = null;
        _transformerRingDataDic.TryGetValue(ringId, out tData);
        return tData;
    }

    /// <summary>
    /// 可否提升某一个技能
    /// </summary>
    public bool CanUpSkill(int ringId, int skillId, TransformerRingData tfrdata = null)
    {
        // Id 0 means "no skill" or "no ring", so empty config slots passed in from loops return
        // false at once.
        if (skillId == 0 || ringId == 0)
        {
            return false;
        }
        if (tfrdata == null)
        {
            tfrdata = GetTransformerRingData(ringId);
        }

        // A skill missing from the dictionary leaves lv at 0, the same as a known but inactive
        // skill.
        int lv = 0;
        tfrdata.SkillInfoDic.TryGetValue(skillId, out lv);
        SkillStrongInfo curStrongInfo = null;
        SkillStrongInfo nextStrongInfo = null;

        //如果没激活技能，当前信息与下一级信息一样
        if (lv == 0)
        {
            // For an inactive skill, current and next are the same level-1 row, so the cost checks
            // below use its full totals.
            curStrongInfo = Singleton<MiracleUIShieldData>.Instance.GetPassiveSkillInfo(skillId, lv + 1);
            nextStrongInfo = curStrongInfo;
        }
        else
        {
            curStrongInfo = Singleton<MiracleUIShieldData>.Instance.GetPassiveSkillInfo(skillId, lv);
            nextStrongInfo = Singleton<MiracleUIShieldData>.Instance.GetPassiveSkillInfo(skillId, lv + 1);
        }

        // No next row means the skill cannot go higher, so the result is false.
        if (nextStrongInfo != null)
        {
            /** 判断前置条件 */
            //检测位阶，星级，等级是否足够
            if (SkillLvEnough(nextStrongInfo, ringId, tfrdata) == false)
            {
                return false;
            }
            //提升该技能钱是否足够
            if (nextStrongInfo.goldall > 0)
            {
                //钱不够
                ulong spendGold = (ulong)((nextStrongInfo == curStrongInfo) ? curStrongInfo.goldall : (nextStrongInfo.goldall - curStrongInfo.goldall));
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.coin < spendGold)
                {
                    return false;
                }
            }
            //提升该技能物品是否足够
            if (nextStrongInfo.itemid > 0 && nextStrongInfo.itemcountall > 0)
            {
                // Item costs use the same total-difference rule, compared with the hero's count of
                // that item.
                int spendItemCount = (nextStrongInfo == curStrongInfo) ? (int)curStrongInfo.itemcountall : ((int)nextStrongInfo.itemcountall - (int)curStrongInfo.itemcountall);
                int itemNum = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.GetRoleCurrencyOrItem(nextStrongInfo.itemid);
                if (itemNum < spendItemCount)
                {
                    return false;
                }
            }
            //提升该技能物品是否足够
            if (nextStrongInfo.itemid2 > 0 && nextStrongInfo.itemcountall2 > 0)
            {
                // The second item slot is checked on its own in the same way; any shortfall
                // returns false.
                int spendItemCount = (nextStrongInfo == curStrongInfo) ? (int)curStrongInfo.itemcountall2 : ((int)nextStrongInfo.itemcountall2 - (int)curStrongInfo.itemcountall2);
                int itemNum = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.GetRoleCurrencyOrItem(nextStrongInfo.itemid2);
                if (itemNum < spendItemCount)
                {
                    return false;
                }
            }
            //提升该技能物品是否足够
            if (nextStrongInfo.itemid3 > 0 && nextStrongInfo.itemcountall3 > 0)
            {
                // The third item slot follows the same rule as the first two.
                int spendItemCount = (nextStrongInfo == curStrongInfo) ? (int)curStrongInfo.itemcountall3 : ((int)nextStrongInfo.itemcountall3 - (int)curStrongInfo.itemcountall3);
                int itemNum = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.GetRoleCurrencyOrItem(nextStrongInfo.itemid3);
                if (itemNum < spendItemCount)
                {
                    return false;
                }
            }
        }
        else
        {
            return false;
        }
        // Reached only when a next level exists and every configured cost and condition is met.
        return true;
    }

    /// <summary>
    /// conditionType 0 compares the player level, 1 the ring's intensify level and 2 its star level
    /// against condition; any other type fails. Without ring data, types 1 and 2 always fail.
    /// </summary>
    public bool SkillLvEnough(SkillStrongInfo strongInfo, int ringId = 0, TransformerRingData tfrdata = null)
    {
        if (strongInfo == null)
        {
            return false;
        }
        if (ringId != 0 && tfrdata == null)
        {
            tfrdata = GetTransformerRingData(ringId);
        }
        switch (strongInfo.conditionType)
        {
            case 0:
                // condition is cast to uint to match the level's type.
                return Singleton<MiracleHero>.Instance.OnLineHeroRole.level >= (uint)strongInfo.condition;
            case 1:
                return tfrdata != null && tfrdata.IntensifyLv >= strongInfo.condition;
            case 2:
                return tfrdata != null && tfrdata.StarLv >= strongInfo.condition;
            default:
                return false;
        }
    }

    /// <summary>
    /// 某个戒指可否提升
    /// </summary>
    public bool CanUpAnyRings()
    {
        // Scans every configured ring and stops at the first one with anything to do, checking
        // activation or intensify first, then stars, then skins.
        foreach (TransformerInfo tInfo in InfoMgr<TransformerInfo>.Instance.InfoDic.Values)
        {
            if (tInfo != null)
            {
                int ringId = tInfo.id;
                if (CanActiveOrUpIntensify(ringId))
                {
                    return true;
                }
                if (CanUpRingStar(ringId))
                {
                    return true;
                }
                if (CanUpAnySkins(ringId))
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 戒指是否可激活
    /// </summary>
    public bool CanActiveRing(int ringId)
    {
        // Only a missing or inactive ring can be activated; an active ring returns false.
        TransformerRingData tfrdata = this.GetTransformerRingData(ringId);
        if (tfrdata == null || !tfrdata.RingActive)
        {
            TransformerInfo tfInfo = InfoMgr<TransformerInfo>.Instance.GetInfo(ringId);
            if (tfInfo != null)
            {
                ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.InfoDic[tfInfo.ActiveItemId];
                if (itemInfo != null)
                {
                    int itemNum = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.GetRoleCurrencyOrItem(tfInfo.ActiveItemId);
                    // Activation needs at least ActiveItemNum of the activation item.
                    return itemNum >= tfInfo.ActiveItemNum;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 戒指是否可激活或提升位阶
    /// </summary>
    public bool CanActiveOrUpIntensify(int ringId)
    {
        // An inactive ring is checked for activation items; an active ring is checked for the next
        // intensify level, then for any upgradable skill.
        TransformerRingData tfrdata = this.GetTransformerRingData(ringId);
        //激活戒指逻辑
        if (tfrdata == null || !tfrdata.RingActive)
        {
            TransformerInfo tfInfo = InfoMgr<TransformerInfo>.Instance.GetInfo(ringId);
            if (tfInfo != null)
            {
                ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.InfoDic[tfInfo.ActiveItemId];
                if (itemInfo == null)
                {
                    return false;
                }
                int itemNum = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.GetRoleCurrencyOrItem(tfInfo.ActiveItemId);
                // Too few activation items falls through to the final false.
                if (itemNum >= tfInfo.ActiveItemNum)
                {
                    return true;
                }
            }
            else
            {
                return false;
            }
        }
        else
        {
            //判断位阶
            TransformerRingIntensifyInfo tInfo = InfoMgr<TransformerRingIntensifyInfo>.Instance.GetInfo(ringId * 1000 + tfrdata.IntensifyLv + 1);
            // Intensify rows are keyed ringId * 1000 + next level; for example, ring 12 at level 4
            // looks up 12005. No row means the top level, which returns false without checking
            // skills.
            if (tInfo == null)
            {
                return false;
            }
            //判断物品是否足够
            bool isEnough = false;
            // isEnough starts false, so a row with no valid item slot never counts. Each slot
            // needs its item count and the required role level, and the first failure stops the
            // loop.
            for (int i = 0; i < tInfo.needItemIds.Length; i++)
            {
                if (tInfo.needItemIds[i] > 0 && tInfo.needItemNums[i] > 0)
                {
                    ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.InfoDic[tInfo.needItemIds[i]];
                    if (itemInfo != null)
                    {
                        int itemNum = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.GetRoleCurrencyOrItem(tInfo.needItemIds[i]);
                        isEnough = itemNum >= tInfo.needItemNums[i] && Singleton<MiracleHero>.Instance.OnLineHeroRole.level >= tInfo.needRoleLv;
                        if (!isEnough)
                        {
                            break;
                        }
                    }
                }
            }
            if (isEnough)
            {
                return true;
            }

            //判断技能提升
            TransformerInfo info = InfoMgr<TransformerInfo>.Instance.GetInfo(ringId);
            // Without enough intensify items, any upgradable skill listed for the ring still
            // counts as an available upgrade.
            if (info != null)
            {
                for (int i = 0; i < info.skills.Length; i++)
                {
                    // Empty slots hold 0, which CanUpSkill rejects at once.
                    if (this.CanUpSkill(ringId, info.skills[i], tfrdata))
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 戒指是否可升星
    /// </summary>
    public bool CanUpRingStar(int ringId)
    {
        TransformerRingData tfrdata = this.GetTransformerRingData(ringId);
        if (tfrdata == null || !tfrdata.RingActive)
        {
            return false;
        }
        TransformerRingUpStarInfo curStarInfo = null;
        TransformerRingUpStarInfo nextStarInfo = null;

        // Star rows are keyed ringId * 1000 + star level; for example, ring 12 at star 3 reads
        // 12003 and 12004.
        curStarInfo = InfoMgr<TransformerRingUpStarInfo>.Instance.GetInfo(ringId * 1000 + tfrdata.StarLv);
        nextStarInfo = InfoMgr<TransformerRingUpStarInfo>.Instance.GetInfo(ringId * 1000 + tfrdata.StarLv + 1);

        // No next row means the top star, so only the skill check below can return true.
        if (nextStarInfo != null)
        {
            int itemNum = 0;
            // itemNum stays 0 when no main item is configured, so a requirement of 0 still passes.
            if (nextStarInfo.needItemIds > 0)
            {
                ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.InfoDic[nextStarInfo.needItemIds];
                if (itemInfo != null)
                {
                    itemNum = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.GetRoleCurrencyOrItem(nextStarInfo.needItemIds);
                }
            }
            if (itemNum >= nextStarInfo.needItemNums)
            {
                return true;
            }

            int itemNum2 = 0;
            if (nextStarInfo.needComItemIds > 0)
            {
                ItemInfo itemInfo2 = InfoMgr<ItemInfo>.Instance.InfoDic[nextStarInfo.needComItemIds];
                if (itemInfo2 != null)
                {
                    itemNum2 = (int)(Singleton<MiracleHero>.Instance.OnLineHeroRole.GetRoleCurrencyOrItem(nextStarInfo.needComItemIds));
                }
            }
            // A shortfall can be covered by a substitute item at needComItemNums / 10000 each. For
            // example, needing 10 and owning 4 leaves 6; with 20000 that is 6 * 20000 * 0.0001 =
            // 12 substitutes required.
            if (nextStarInfo.needComItemIds > 0 && nextStarInfo.needComItemNums > 0 &&
                (nextStarInfo.needItemNums - itemNum) * nextStarInfo.needComItemNums * 0.0001f <= itemNum2)
            {
                return true;
            }
        }
        // Skills opened by the current star row are checked next, using the same parallel-array
        // rule as SetRingStar.
        for (int i = 0; i < curStarInfo.openPassivitySkills.Length; i++)
        {
            if (curStarInfo.isOpenSkills[i] == 1 && curStarInfo.openPassivitySkills[i] > 0 && this.CanUpSkill(ringId, curStarInfo.openPassivitySkills[i], tfrdata))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 是否有皮肤可激活
    /// </summary>
    public bool CanUpAnySkins(int ringId)
    {
        // Only an active ring can have skins activated.
        TransformerRingData tfrdata = this.GetTransformerRingData(ringId);
        if (tfrdata == null || !tfrdata.RingActive)
        {
            return false;
        }
        // Every skin config for this ring is checked until one can be activated.
        foreach (TransformerRingSkinInfo skinInfo in InfoMgr<TransformerRingSkinInfo>.Instance.InfoDic.Values)
        {
            if (skinInfo != null && skinInfo.ringId == ringId && CanUpSkin(skinInfo, tfrdata))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 朔源激活
    /// </summary>
    public bool CanUpSkin(TransformerRingSkinInfo skinInfo, TransformerRingData tfrdata = null)
    {
        if (skinInfo == null)
        {
            return false;
        }
        int ringId = skinInfo.ringId;
        if (tfrdata == null)
        {
            tfrdata = this.GetTransformerRingData(ringId);
        }
        if (tfrdata == null || !tfrdata.RingActive)
        {
            return false;
        }
        // A skin already listed blocks activation while it is permanent (-1) or has not expired.
        // For example, with deadline 5000, server time 4999 blocks it and 5000 allows
        // reactivation.
        for (int i = 0; i < tfrdata.ActivedSkinList.Count; i++)
        {
            if (tfrdata.ActivedSkinList[i].SkinId == skinInfo.skinId)
            {
                if (tfrdata.ActivedSkinList[i].DeadLine == -1 || Singleton<MiracleTime>.Instance.CurServerTime < (uint)tfrdata.ActivedSkinList[i].DeadLine)
                {
                    return false;
                }
            }
        }
        // Only activeType 1 is handled: activeParms[0] is the item id and activeParms[1] the
        // required count. Every other type returns false.
        if (skinInfo.activeType == 1 && skinInfo.activeParms.Length > 1)
        {
            int itemId = skinInfo.activeParms[0];
            ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemId);
            if (itemInfo != null)
            {
                int itemNum = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.GetRoleCurrencyOrItem(itemId);
                if (itemNum >= skinInfo.activeParms[1])
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 是否允许使用在本体状态变身跟宠物功能
    /// </summary>
    public bool CanUseUIInTransformation(bool isNeedTips = true)
    {
        // Returns true when the feature may be used, meaning the hero is neither transformed nor
        // waiting to end a transformation.
        return UseUIInTransformationFlag(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID, m_IsServerTransformerIng, isNeedTips);
    }

    /// <summary>
    /// 是否允许使用在角色状态变身跟宠物功能
    /// </summary>
    public bool CanUseUIInTransformationNetRole(ulong roleId, bool isNeedTips = true)
    {
        // An unknown role returns false without showing a tip.
        MiracleNetRole role = null;
        if (!Singleton<MiracleData>.Instance.roles.TryGetValue(roleId, out role))
        {
            return false;
        }
        // A role counts as transformed while its skin id is nonzero.
        return UseUIInTransformationFlag(roleId, (role.curTransformSkinId != 0), isNeedTips);
    }

    public bool UseUIInTransformationFlag(ulong roleId, bool isTransformer, bool isNeedTips)
    {
        bool isResult = true;
        // For other roles, a finished model swap recorded by SwitchModelEndInTransformerAndRole
        // takes priority over the server-side flag.
        if (roleId != Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID &&
            _isModelTransformerIngDic.ContainsKey(roleId))
        {
            isResult = _isModelTransformerIngDic[roleId];
        }
        else
        {
            TfStateTypeInfo info = GetTfStateTypeInfo(roleId);
            // A pending PrepareTransformerEnd still counts as transformed, so the UI stays blocked
            // until the deferred end is applied.
            isResult = isTransformer ||
                (info != null && info.TfType == TransformerStateType.PrepareTransformerEnd);
        }
        if (isResult)
        {
            if (isNeedTips)
            {
                // A localized error tip is shown only when the caller asks for it.
                MiracleUIManager.Instance.OpenErrorTips(
                 Singleton<MiracleLanguageManager>.Instance.GetText(6438), true, false);
            }
            return false;
        }
        return true;
    }

    /// <summary>
    /// 是否可以改变角色变身状态
    /// </summary>
    public bool CanSwitchTransformerState(ulong roleId)
    {
        // The hero uses the main animator controller; another role uses the controller on its
        // scene model.
        MiraclePlayerAnimatorController controller = null;
        if (roleId == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
        {
            controller = MiracleGameManager.Instance.MainPlayerAnimatorController;
        }
        else if (Singleton<MiracleData>.Instance.rolesModel.ContainsKey(roleId))
        {
            controller = Singleton<MiracleData>.Instance.rolesModel[roleId].GetComponent<MiraclePlayerAnimatorController>();
        }
        // With no controller to ask, switching is allowed.
        if (controller == null)
        {
            return true;
        }
        // If either of the two animator checks reports true, switching is blocked.
        if (controller.IsInHardOn() || controller.IsHorseOn())
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 変身状態を確認する
    /// </summary>
    public void CheckTransformerState()
    {
        if (_stateTypeList.Count > 0)
        {
            // The list is walked backwards so RemoveAt never shifts entries that have not been
            // visited yet.
            for (int i = _stateTypeList.Count - 1; i > -1; i--)
            {
                TfStateTypeInfo stateInfo = _stateTypeList[i];
                if (stateInfo == null)
                {
                    _stateTypeList.RemoveAt(i);
                    continue;
                }
                // Entries that match none of the handled cases are dropped by default. These
                // include a hero start request while already transformed, and roles whose data is
                // gone.
                bool isRemoveItem = true;
                if (stateInfo.RoleId == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
                {
                    // A hero start request waits until anger is full and switching is allowed.
                    // Otherwise continue keeps the entry for the next call.
                    if (stateInfo.TfType == TransformerStateType.PrepareTransformering &&
                        !m_IsServerTransformerIng)
                    {
                        //怒り値が満タンでない、または切り替えできない場合は待機する
                        if (TransformerAngerVal < 100 ||
                            !CanSwitchTransformerState(stateInfo.RoleId))
                        {
                            continue;
                        }
                        // The entry is removed before acting, and the flag stops the shared
                        // removal at the bottom from removing a second item.
                        isRemoveItem = false;
                        _stateTypeList.RemoveAt(i);
                        SendTransformerReq();
                    }
                    else if (stateInfo.TfType == TransformerStateType.PrepareTransformerEnd)
                    {
                        //変身ステータスをキャンセルする
                        if (!CanSwitchTransformerState(stateInfo.RoleId))
                        {
                            continue;
                        }
                        isRemoveItem = false;
                        _stateTypeList.RemoveAt(i);
                        UpdateTransformer(stateInfo.RoleId);
                    }
                }
                else if (Singleton<MiracleData>.Instance.roles.ContainsKey(stateInfo.RoleId) &&
                    Singleton<MiracleData>.Instance.rolesModel.ContainsKey(stateInfo.RoleId))
                {
                    // For other roles, only pending ends are handled; they wait until the role's
                    // animator allows the switch.
                    if (stateInfo.TfType == TransformerStateType.PrepareTransformerEnd)
                    {
                        //キャンセルする
                        if (!CanSwitchTransformerState(stateInfo.RoleId))
                        {
                            continue;
                        }
                        isRemoveItem = false;
                        _stateTypeList.RemoveAt(i);
                        UpdateTransformer(stateInfo.RoleId);
                    }
                }
                if (isRemoveItem)
                {
                    _stateTypeList.RemoveAt(i);
                }
            }
        }
    }

    /// <summary>
    /// 変身状態タイプを更新する
    /// </summary>
    public void UpdateTfStateTypeInfo(ulong roleId, TransformerStateType type)
    {
        // Each role has at most one entry; a later state replaces an earlier one in place, for
        // example a pending start turned into a pending end.
        bool isAddFlag = true;
        for (int i = 0; i < _stateTypeList.Count; i++)
        {
            TfStateTypeInfo info = _stateTypeList[i];
            if (info != null && info.RoleId == roleId)
            {
                info.TfType = type;
                isAddFlag = false;
                break;
            }
        }
        if (isAddFlag)
        {
            _stateTypeList.Add(new TfStateTypeInfo()
            {
                RoleId = roleId,
                TfType = type
            });
        }
    }

    /// <summary>
    /// 変身状態タイプ情報を取得する
    /// </summary>
    public TfStateTypeInfo GetTfStateTypeInfo(ulong roleId)
    {
        // Returns the first entry for the role, or null.
        if (_stateTypeList.Count > 0)
        {
            for (int i = 0; i < _stateTypeList.Count; i++)
            {
                TfStateTypeInfo info = _stateTypeList[i];
                if (info != null && info.RoleId == roleId)
                {
                    return info;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Transformerの状態をクリアする
    /// </summary>
    public void ClearTransformerState()
    {
        // The pending queue, bundle reference counts and model flags are cleared together; ring
        // data is kept.
        if (_stateTypeList.Count > 0)
        {
            _stateTypeList.Clear();
        }

        if (_refLoadCountDic.Count > 0)
        {
            _refLoadCountDic.Clear();
        }

        if (_isModelTransformerIngDic.Count > 0)
        {
            _isModelTransformerIngDic.Clear();
        }
    }

    /// <summary>
    /// ネット上のキャラクターデータを破棄する
    /// </summary>
    public void DestroyNetRoleData(ulong roleId)
    {
        // Only the model flag is removed. A queued entry for this role is dropped by
        // CheckTransformerState once the role's data is gone.
        _isModelTransformerIngDic.Remove(roleId);
    }

    /// <summary>
    /// 変身リソースを読み込む
    /// </summary>
    public void LoadTransformerAssetBundler(string name, MiracleEnumType.TargetType targetType, Type type, Action<UnityEngine.Object> action)
    {
        // Counts are keyed by full bundle path, so names resolving to the same path share one
        // count. The count is raised before the load starts, whatever its outcome.
        string loadUrl = MiracleResourceManager.Instance.GetAssetBundleFullPath(name, targetType);

        if (_refLoadCountDic.ContainsKey(loadUrl))
        {
            _refLoadCountDic[loadUrl]++;
        }
        else
        {
            _refLoadCountDic.Add(loadUrl, 1);
        }

        MiracleResourceManager.Instance.LoadAssetBundle(name, targetType, type, action);
    }

    /// <summary>
    /// 変身リソースの参照回数を取得する
    /// </summary>
    public int GetTransformerRefCount(string name, MiracleEnumType.TargetType targetType)
    {
        string loadUrl = MiracleResourceManager.Instance.GetAssetBundleFullPath(name, targetType);

        // A path that was never loaded returns 0.
        int count = 0;
        _refLoadCountDic.TryGetValue(loadUrl, out count);
        return count;
    }

    /// <summary>
    /// 変身リソースの参照回数を減らす
    /// </summary>
    public int DelTransformerRefCount(string name, MiracleEnumType.TargetType targetType)
    {
        string loadUrl = MiracleResourceManager.Instance.GetAssetBundleFullPath(name, targetType);

        int count = 0;
        // The count never goes below 0, and an entry that reaches 0 stays in the dictionary. For
        // example, 2 becomes 1 and returns 1, while 0 stays 0.
        if (_refLoadCountDic.ContainsKey(loadUrl) &&
            _refLoadCountDic[loadUrl] > 0)
        {
            count = --_refLoadCountDic[loadUrl];
        }
        return count;
    }

    /// <summary>
    /// 変身リソース名かどうかを判定する
    /// </summary>
    public bool IsTransformerFuncFlag(string name)
    {
        // This is a case-insensitive prefix test; "BS_x" matches, while "xbs_" does not because
        // the match must start at index 0.
        return name.ToLower().IndexOf("bs_") == 0 ? true : false;
    }

    /// <summary>
    /// 自動Transformerの設定
    /// </summary>
    public void SetAutoTransformer()
    {
        // Without a skill UI, the hang toggle is treated as on.
        bool isHangAutoBs = true;
        if (MiracleGameManager.Instance.GameUI != null && MiracleGameManager.Instance.GameUI.m_UISkill != null)
        {
            MiracleGameManager.Instance.GameUI.m_UISkill.UpdateTransformerBtn();
            isHangAutoBs = MiracleGameManager.Instance.GameUI.m_UISkill.m_IsHangAutoBs;
        }
        // Auto-transform is considered only at exactly 100 percent and while hang mode is on.
        if (_transformerAngerVal == 100 && Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang)
        {
            // -1 means the config flag has not been read; it is parsed once and cached in
            // _isAutoTransformer.
            if (_isAutoTransformer < 0)
            {
                _isAutoTransformer = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(475).constdata);
            }
            if (_isAutoTransformer == 1)
            {
                // The UI hang toggle and the per-role saved setting must both allow it.
                if (isHangAutoBs && IsAutoTransformer())
                {
                    // If the animator blocks a switch, a PrepareTransformering entry is queued,
                    // and CheckTransformerState sends the request later while anger is still 100.
                    if (CanSwitchTransformerState(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID))
                    {
                        SendTransformerReq();
                    }
                    else
                    {
                        UpdateTfStateTypeInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID, TransformerStateType.PrepareTransformering);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 変身とロールのモデルの変更終了を切り替える
    /// </summary>
    public void SwitchModelEndInTransformerAndRole(ulong roleId, bool isModelTransformer)
    {
        // Records the role's final model state, which UseUIInTransformationFlag reads for roles
        // other than the hero, then publishes the change with a null sender.
        _isModelTransformerIngDic[roleId] = isModelTransformer;
        MiracleEventCenter.Instance.Publish<MiracleSwitchModelEndInTransformerAndRoleEvt>(null, new MiracleSwitchModelEndInTransformerAndRoleEvt()
        {
            RoleId = roleId,
            IsModelTransformer = isModelTransformer
        });
    }

    /// <summary>
    /// 自動Transformer
    /// </summary>
    public bool IsAutoTransformer()
    {
        // The key is the hero's role id followed by "Transformer". With no saved key the result is
        // true, so auto-transform is on by default; a saved value counts as on only when it is 1.
        string key = Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID.ToString() + "Transformer";
        if (PlayerPrefs.HasKey(key))
        {
            if (PlayerPrefs.GetInt(key) != 1)
            {
                return false;
            }
            return true;
        }
        return true;
    }

    /// <summary>
    /// 保存 Transformer 自動設定
    /// </summary>
    public void SaveAutoTransformerConfig(bool isAuto)
    {
        string key = Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID.ToString() + "Transformer";
        // Stores 1 or 0 under the same key that IsAutoTransformer reads.
        PlayerPrefs.SetInt(key, isAuto ? 1 : 0);
    }
    #endregion

    /// <summary>
    /// roleのモデル変更が完了したかどうかをマークする(.Key:角色ID,.Value:是否是变身状态)
    /// </summary>
    Dictionary<ulong, bool> _isModelTransformerIngDic = new Dictionary<ulong, bool>();

    /// <summary>
    /// 保存变身状态类型化信息
    /// </summary>
    List<TfStateTypeInfo> _stateTypeList = new List<TfStateTypeInfo>();

    /// <summary>
    /// 自動設定の有無を切り替える
    /// </summary>
    int _isAutoTransformer = -1;

    /// <summary>
    /// Transformer 情報
    /// </summary>
    Dictionary<int, TransformerRingData> _transformerRingDataDic = new Dictionary<int, TransformerRingData>();

    /// <summary>
    /// 変身資源の参照回数
    /// </summary>
    Dictionary<string, int> _refLoadCountDic = new Dictionary<string, int>();

    /// <summary>
    /// Pairs a role with its pending state. It is a mutable class so UpdateTfStateTypeInfo can
    /// change TfType inside the list.
    /// </summary>
    public class TfStateTypeInfo
    {
        public ulong RoleId;
        public TransformerStateType TfType;
    }

    /// <summary>
    /// Only the two Prepare values are queued by the methods above, PrepareTransformerEnd from
    /// server updates and PrepareTransformering from auto-transform.
    /// </summary>
    public enum TransformerStateType
    {
        TransformerEnd = 0,
        Transformering = 1,

        PrepareTransformerEnd = 2,     // 変身解除待ち
        PrepareTransformering = 3,     // 変身待ち
    }
}
