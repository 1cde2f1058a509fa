/*
 * Holds the client-side state for fight presets and sends the network requests that rename, buy,
 * switch or save them. A single lazily created instance keeps the preset list, the current mode
 * and the unlocked count, which IsUnLock compares against. The text helpers map a slot index to
 * localized text by adding it to a fixed base id. Each BattleChange method runs the same sequence:
 * it returns at once when the transformation state forbids UI use, then checks whether the
 * matching function is open. If it is open, the method builds and sends one request; otherwise it
 * only logs the unlock condition.
 */
using System.Collections.Generic;
using Proto;
using Net;

public class MiracleFightSettingData
{
    /// <summary>
    /// Backing field for Instance; it stays null until the first read of Instance.
    /// </summary>
    private static MiracleFightSettingData _instance;
    /// <summary>
    /// Set to true by BattleChange_Skill just before it sends a save request; no method in this
    /// class sets it back to false.
    /// </summary>
    public bool NeedReplaceSkill = false;
    public bool NeedSaveSkill = false;

    public MiracleUIFightSettingControl fightSettingControl;
    /// <summary>
    /// Private, so the only way to get an object is through Instance.
    /// </summary>
    private MiracleFightSettingData()
    {

    }

    /// <summary>
    /// Creates the object on first read and returns the same one afterwards; if the private setter
    /// stores null, the next read creates a fresh instance.
    /// </summary>
    public static MiracleFightSettingData Instance 
    {
        get 
        {
            if (_instance == null)
            {
                _instance = new MiracleFightSettingData();
            }
            return _instance;
        }
        private set { _instance = value; }
    }
    
    /// <summary>
    /// No method in this class reads or writes this list.
    /// </summary>
    public List<CmdAttrConfigureInfo> ConfigList = new List<CmdAttrConfigureInfo>();

    public int CurMode = 1;
    /// <summary>
    /// Starts at 1, so only preset 1 counts as unlocked until this is changed (see IsUnLock).
    /// </summary>
    public uint OpenIndex = 1;


    /// <summary>
    /// Returns without sending while the transformation state forbids UI use; otherwise it sends
    /// the index unchanged with the second SendData argument set to true.
    /// </summary>
    public void SendReplaceConfigToServer(int index)
    {
        if (null != MiracleTransformerMessage.Instance && !MiracleTransformerMessage.Instance.CanUseUIInTransformation())
        {
            return;
        }

        CmdSkillReplaceColumnReq req = new CmdSkillReplaceColumnReq();
        req.index = index;
        byte[] data = Message<SkillSReplaceColumnMessage>.Instance.GetData<CmdSkillReplaceColumnReq>(req);
        NetClient.Instance.SendData(data, true);
        DebugUtil.Log("SendReplaceConfigToServer " + index);
    }

    public string GetSkillIndexDes(int index)
    {
        // The index is offset from a fixed base text id, e.g. index 0 reads surface text 5812 and
        // index 3 reads 5815.
        return MiracleLanguageManager.Instance.GetSurfaceText(5812 + index);
    }

    public string GetPetIndexDes(int index)
    {
        // Indices above 2 switch to a different base, e.g. index 3 reads 5825 while index 2 reads
        // 5483.
        if (index > 2)
        {
            return MiracleLanguageManager.Instance.GetSurfaceText(5822 + index);
        }
        return MiracleLanguageManager.Instance.GetSurfaceText(5481+index);
    }
    public string GetTalentIndexDes(int index)
    {
        // Reads through GetText rather than GetSurfaceText, e.g. index 1 reads text 6267.
        return MiracleLanguageManager.Instance.GetText(6266 + index);
    }

    public void SendReNameMsg(string name, int index)
    {
        DebugUtil.Log("SendReNameMsg "+name + " index " + index);
        CmdAttrBattleConfigureChangeNameReq req = new CmdAttrBattleConfigureChangeNameReq();
        // The index is cast to uint, so a negative index is sent as a large unsigned value.
        req.index = ((uint)index);
        // The name is converted to bytes by ToolHelper before it goes into the request.
        req.name = Singleton<ToolHelper>.Instance.ConvertStringToByte(name);
        byte[] data = BaseMessage.Instance.GetData<CmdAttrBattleConfigureChangeNameReq>(req, (int)_Ci.CMD_ATTR_BATTLECONFIGURE_CHANGENAME_REQ);
        NetClient.Instance.SendData(data);
    }

    public void SendReplaceMsg(int mode)
    {
        // The log text says SendUseMsg, but the request sent is the replace request, with the mode
        // as its index.
        DebugUtil.Log("SendUseMsg "+mode);
        CmdAttrBattleConfigureReplaceReq req = new CmdAttrBattleConfigureReplaceReq();
        req.index = ((uint)mode);
        byte[] data = BaseMessage.Instance.GetData<CmdAttrBattleConfigureReplaceReq>(req, (int)_Ci.CMD_ATTR_BATTLECONFIGURE_REPLACE_REQ);
        NetClient.Instance.SendData(data);
        
        
    }
    /// <summary>
    /// Forwards a configuration to the game UI only when both the game manager and its GameUI
    /// exist; otherwise the info is dropped without a log.
    /// </summary>
    public void ChangeBattleConfige(CmdAttrConfigureInfo info)
    {
        if (MiracleGameManager.Instance != null && MiracleGameManager.Instance.GameUI != null)
        {
            MiracleGameManager.Instance.GameUI.ChangeFightSelect(info);
        }
    }



    public void SnedBuyMsg()
    {
        CmdAttrBattleConfigureBuyReq req = new CmdAttrBattleConfigureBuyReq();
        // The request has no fields set, so only the command id carries meaning.
        byte[] data = BaseMessage.Instance.GetData<CmdAttrBattleConfigureBuyReq>(req, (int)_Ci.CMD_ATTR_BATTLECONFIGURE_BUY_REQ);
        NetClient.Instance.SendData(data);
    }

    public bool IsUnLock(int select)
    {
        // OpenIndex is widened to long, so the comparison is signed, e.g. OpenIndex 2 unlocks
        // selects 1 and 2 but not 3; a select of 0 or less always counts as unlocked.
        return (long)OpenIndex >= select;
    }


    #region 保存一键切换数据

    


    /// <summary>
    /// skillIndex is 1-based, because it reads column list entry skillIndex-1, so 0 would index out
    /// of range; the same value is sent as req.index.
    /// </summary>
    public void BattleChange_Skill(int skillIndex)
    {
        if (null != MiracleTransformerMessage.Instance && !MiracleTransformerMessage.Instance.CanUseUIInTransformation())
            {
                return;
            }

        if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Skill)) 
        {
            Instance.NeedReplaceSkill = true;
            CmdSkillSaveColumnReq req = new CmdSkillSaveColumnReq();
            string tempId = "";
            // Copies every slot of the chosen column into the request, in order.
            for (int i = 0;i<MiracleHero.Instance.OnLineHeroRole.skillColumnList[skillIndex-1].column.Count;i++) {
                int skillId = MiracleHero.Instance.OnLineHeroRole.skillColumnList[skillIndex - 1].column[i];
                // A slot whose skill is unknown or at level 0 is sent as 0, e.g. column [101, 205]
                // with skill 205 at level 0 sends [101, 0].
                if (!MiracleHero.Instance.OnLineHeroRole.skills.ContainsKey(skillId) || MiracleHero.Instance.OnLineHeroRole.skills[skillId].lev == 0)
                {
                    skillId = 0;
                }
                req.column.Add(skillId);
                tempId += skillId+" -  ";
            }
            // The group is always 0 for this save.
            req.group = (int)0;
            req.index = (int)skillIndex;
            byte[] data = Message<SkillSaveColumnMessage>.Instance.GetData<CmdSkillSaveColumnReq>(req);
            NetClient.Instance.SendData(data);
            DebugUtil.Log("BattleChange_Skill index " + req.index + " skill id "+ tempId);

        }else
        {
            // When the skill function is still locked, nothing is sent; only the unlock condition
            // is logged.
            DebugUtil.Log(MiracleFunctionPushManager.Instance.GetCondition((int)MiracleEnumType.FunctionPushType.Skill));
        }
    }


    public void BattleChange_Horse(uint horseId)
    {
        if (null != MiracleTransformerMessage.Instance && !MiracleTransformerMessage.Instance.CanUseUIInTransformation())
        {
            return;
        }

        if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Horse)) 
        {
            DebugUtil.Log("BattleChange_Horse" + horseId);
            CmdHorseSetCurrHorseReq req = new CmdHorseSetCurrHorseReq();
            req.id = horseId;
            byte[] data = Message<HorseMessage>.Instance.GetData<CmdHorseSetCurrHorseReq>(req);
            NetClient.Instance.SendData(data);
        }
        else
        {
            DebugUtil.Log(MiracleFunctionPushManager.Instance.GetCondition((int)MiracleEnumType.FunctionPushType.Horse));
        }
    }

    public void BattleChange_Pet(uint petGrounp)
    {
        if (null != MiracleTransformerMessage.Instance && !MiracleTransformerMessage.Instance.CanUseUIInTransformation())
        {
            return;
        }

        if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Pet))
        {
            DebugUtil.Log("BattleChange_Pet"+petGrounp);
            CmdPetChangeGroupReq req = new CmdPetChangeGroupReq();
            req.groupIndex = petGrounp;
            byte[] data = Message<PetChangeGroup>.Instance.GetData<CmdPetChangeGroupReq>(req);
            NetClient.Instance.SendData(data);
        }
        else
        {
            DebugUtil.Log(MiracleFunctionPushManager.Instance.GetCondition((int)MiracleEnumType.FunctionPushType.Pet));
        }
    }


    public void BattleChange_Talent(uint talentGroup)
    {
        if (null != MiracleTransformerMessage.Instance && !MiracleTransformerMessage.Instance.CanUseUIInTransformation())
        {
            return;
        }

        if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Talent))
        {
            DebugUtil.Log("BattleChange_Talent" + talentGroup);
            // Unlike the other switches, this one sends nothing itself and delegates to
            // MiracleTalentData.
            MiracleTalentData.Instance.SendChangePageMsg(talentGroup);
        }
        else
        {
            DebugUtil.Log(MiracleFunctionPushManager.Instance.GetCondition((int)MiracleEnumType.FunctionPushType.Talent));
        }
    }


    public void BattleChange_Ring(uint ringGroup)
    {
        if (null != MiracleTransformerMessage.Instance && !MiracleTransformerMessage.Instance.CanUseUIInTransformation())
        {
            return;
        }

        if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.TransformerRing))
        {
            DebugUtil.Log("BattleChange_Ring" + ringGroup);
            // The uint group is cast to int for SendUseRingSkin.
            MiracleTransformerMessage.Instance.SendUseRingSkin((int)ringGroup);
        }
        else
        {
            DebugUtil.Log(MiracleFunctionPushManager.Instance.GetCondition((int)MiracleEnumType.FunctionPushType.TransformerRing));
        }
    }

    public void BattleChange_Fashion(uint fashionId)
    {
        if (null != MiracleTransformerMessage.Instance && !MiracleTransformerMessage.Instance.CanUseUIInTransformation())
        {
            return;
        }

        if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.CharmDress))
        {
            // fashionId is a key into the FashionDress table; the id that is sent is that row's
            // faionDressId.
            FashionDress fashion = InfoMgr<FashionDress>.Instance.GetInfo((int)fashionId);
            // Stays 0 when no row is found, so an equip request with fashion id 0 is still sent.
            uint realfashionId = 0;
            if (fashion!=null)
            {
                realfashionId = (uint)fashion.faionDressId;
            }

            CmdFashionEquipReq req = new CmdFashionEquipReq();
            req.fashionId = realfashionId;
            byte[] data = BaseMessage.Instance.GetData<CmdFashionEquipReq>(req, (int)_Ci.CMD_FASHION_EQUIP_REQ);
            NetClient.Instance.SendData(data);
            DebugUtil.Log("BattleChange_Fashion" + req.fashionId);
        }
        else
        {
            DebugUtil.Log(MiracleFunctionPushManager.Instance.GetCondition((int)MiracleEnumType.FunctionPushType.CharmDress));
        }
    }

    #endregion

}
