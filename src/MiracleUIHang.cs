/*
 * Drives a hang-mode settings panel: an HP-threshold slider with auto first aid, auto-buy and
 * power-saving toggles, offline-message and do-not-disturb switches, three loot-quality pickup
 * toggles and six skill slots. Awake calls InitComponent to look up every widget by child path;
 * Start attaches the change handlers after the first OnEnable has run; OnEnable reloads every
 * widget from the hero's Setting each time the panel is shown. Most handlers write straight into
 * Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting. The two switch handlers push their flags
 * to the server through SendSave. First aid and offline time go out as their own network requests.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MiracleUIHang : MonoBehaviour
{
    /// <summary>
    /// Shows recoverBlood as a whole-number percentage. It is tinted yellow when auto first aid
    /// applies and white when it does not.
    /// </summary>
    public UILabel m_bloodLab;
    /// <summary>
    /// Slider value 0..1 maps to recoverBlood as value * 100, rounded up.
    /// </summary>
    public UISlider m_bloodSlider;

    public GameObject m_firstAdd;
    public UIToggle m_firstToggle;

    public GameObject m_AutoBuy;
    public UIToggle m_AutoBuyToggle;

    /// <summary>
    /// 开启经验卡省电功能
    /// </summary>
    public GameObject m_SavePower;
    public UIToggle m_SavePowerToggle;
    public UILabel m_SavePowerLabel;

    public UILabel m_TimeLabel;

    /// <summary>
    /// Slot i of these three arrays is bound to child Skill0{i+1}. It also matches entry i of
    /// Setting.Skills after the list is sorted.
    /// </summary>
    public UISprite[] skillSprites = new UISprite[6];

    public UIToggle[] skillToggles = new UIToggle[6];

    public UILabel[] skillNames = new UILabel[6];
    public Transform m_acceptOfflineMessageTrans;
    public GameObject m_acceptOfflineMessageObj;
    public Transform m_DoNotDisturbTrans;
    public GameObject m_DoNotDisturbObj;
    /// <summary>
    /// Guards InitComponent so the path lookups run once, even when something calls it before or
    /// after Awake.
    /// </summary>
    private bool init = false;
    //静态方法给玩家使用离线经验卡的时候刷新
    public static System.Action OfflineTimeAddCallBack;
    /// <summary>
    /// Orders skills configured first, then unlocked first, then by ascending skillId. Example:
    /// A(configured, locked, id 5), B(not configured, unlocked, id 1), C(configured, unlocked, id
    /// 9) sort as C, A, B.
    /// </summary>
    public class SkillCfgComparer : IComparer<SkillCfg>
    {
        /// <summary>
        /// Private constructor: callers share the single Instance.
        /// </summary>
        private SkillCfgComparer() { }
        public static readonly SkillCfgComparer Instance = new SkillCfgComparer();
        /// <summary>
        /// Both entries need skillInfo set when ids are compared, as InitComponentSkill sets it on
        /// each entry it builds.
        /// </summary>
        public int Compare(SkillCfg x, SkillCfg y)
        {
            if (x.isConfig == y.isConfig)
            {
                if (x.isUnlock == y.isUnlock)
                {
                    return x.skillInfo.skillId.CompareTo(y.skillInfo.skillId);
                }
                else
                {
                    if (x.isUnlock)
                        return -1;
                    else
                        return 1;
                }
            }
            else
            {
                if (x.isConfig)
                    return -1;
                else
                    return 1;
            }
        }
    }
    void Awake()
    {
        InitComponent();
    }
    /// <summary>
    /// 初始化组件
    /// </summary>
    public void InitComponent()
    {
        if (init)
        {
            return;
        }
        init = true;

        Transform tran = transform;
        // Each path must match the prefab hierarchy. FindChild returns null for a missing child,
        // and the chained call then throws.
        m_bloodLab = tran.FindChild("DrugSetting/Label_HP/Sprite/Label").GetComponent<UILabel>();
        m_bloodSlider = tran.FindChild("DrugSetting/Contral_HP").GetComponent<UISlider>();//血量滑动条
        m_firstAdd = tran.FindChild("DrugSetting/Label_HP/CheckFrame").gameObject;
        m_firstToggle = m_firstAdd.GetComponent<UIToggle>();

        m_AutoBuy = tran.FindChild("DrugSetting/Label_AutoBuy/CheckFrame").gameObject;
        m_AutoBuyToggle = m_AutoBuy.GetComponent<UIToggle>();

        m_SavePower = tran.FindChild("DrugSetting/Label_AutoPower/CheckFrame").gameObject;
        m_SavePowerToggle = m_SavePower.GetComponent<UIToggle>();
        m_SavePowerLabel = tran.FindChild("DrugSetting/Label_AutoPower").GetComponent<UILabel>();
        m_TimeLabel = tran.FindChild("OffLineSetting/TimeMark/Frame/Label").GetComponent<UILabel>();//当前离线时间

        m_acceptOfflineMessageTrans = tran.FindChild("OffLineSetting/Label_Receive/Switch_Receive/UI_Slide");
        m_acceptOfflineMessageObj = tran.FindChild("OffLineSetting/Label_Receive/Switch_Receive").gameObject;
        m_DoNotDisturbTrans = tran.FindChild("OffLineSetting/Label_DoNotDisturb/Switch_DoNotDisturb/UI_Slide");
        m_DoNotDisturbObj = tran.FindChild("OffLineSetting/Label_DoNotDisturb/Switch_DoNotDisturb").gameObject;
        
        m_whiteTog = tran.FindChild("PickUpSetting/Label_Common/CheckFrame").GetComponent<UIToggle>();
        m_greenTog = tran.FindChild("PickUpSetting/Label_Excellence/CheckFrame").GetComponent<UIToggle>();
        m_purpleTog = tran.FindChild("PickUpSetting/Label_Epic/CheckFrame").GetComponent<UIToggle>();
        // Builds the names Skill01 to Skill06. Prefixing "0" to j only yields these names while
        // the slot count stays below 10.
        for (int i = 0; i < 6; i++)
        {
            string j = (i + 1).ToString();
            skillSprites[i] = tran.FindChild("SkillSetting/Grid_Skill/Skill0" + j + "/Icon").GetComponent<UISprite>();
            skillToggles[i] = tran.FindChild("SkillSetting/Grid_Skill/Skill0" + j).GetComponent<UIToggle>();
            skillNames[i] = tran.FindChild("SkillSetting/Grid_Skill/Skill0" + j + "/Label").GetComponent<UILabel>();
        }
    }
    
    public void Start()
    {
        // Unity runs Start after the first OnEnable, so the values InitToggleState sets that first
        // time are in place before these handlers are attached.
        m_bloodSlider.onChange.Add(new EventDelegate(SetLowBlood));//低血量设置的进度条改变状态
        // Releasing the slider runs the first-aid check. onChange (SetLowBlood) only updates the
        // stored value and the label.
        m_bloodSlider.onDragFinished = BloodDragFinished;
        m_firstToggle.onChange.Add(new EventDelegate(UpdateFirstAdd));//自动急救
        m_AutoBuyToggle.onChange.Add(new EventDelegate(UpdateAutoBuy));//自动购买药水
        m_SavePowerToggle.onChange.Add(new EventDelegate(UpdateSavePower));//节能

        UIEventListener.Get(m_acceptOfflineMessageObj).onClick = OnClickAcceptOfflineMessageSwitch;
        UIEventListener.Get(m_DoNotDisturbObj).onClick = OnClickDoNotDisturbSwitch;
        m_whiteTog.onChange.Add(new EventDelegate(WhiteSetting));
        m_greenTog.onChange.Add(new EventDelegate(GreenSetting));
        m_purpleTog.onChange.Add(new EventDelegate(PurpleSetting));
        for (int i = 0; i < 6; i++)
        {
            // NGUI resolves the target by the method name string, so renaming OnChooseSkill or
            // changing its single int parameter breaks the binding. parameters[0] carries the slot
            // index.
            EventDelegate func = new EventDelegate(this, "OnChooseSkill");
            func.parameters[0] = new EventDelegate.Parameter(i);
            skillToggles[i].onChange.Add(func);
        }
        // Lets outside code refresh the offline-hours label after an offline time card is used.
        OfflineTimeAddCallBack = ShowOfflineLeftTime;
        // Stays 0 if constant 469 is missing or does not parse as an integer. That number is then
        // formatted into text 6279.
        int savePowerOffline = 0;
        ConstData consetdata3 = InfoMgr<ConstData>.Instance.GetInfo(469);
        if (consetdata3 != null)
        {
            int.TryParse(consetdata3.constdata, out savePowerOffline);
        }
        m_SavePowerLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(6279, savePowerOffline);
    }

    public void OnEnable()
    {
        // Refreshes everything from the stored settings each time the panel opens. Skills is
        // cleared first because InitComponentSkill appends to it; without the clear, each
        // reopening would add duplicate entries.
        InitToggleState();
        Init();
        ShowOfflineLeftTime();
        Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.Skills.Clear();
        InitComponentSkill();
        EnableAcceptOfflineMessage(Singleton<MiracleHero>.Instance.OnLineHeroRole.IsRecvMsg);
        EnableDoNotDisturb(Singleton<MiracleHero>.Instance.OnLineHeroRole.IsNoDisTurbe);
    }
    /// <summary>
    /// Moves the switch knob to x = +16 for on and -16 for off.
    /// </summary>
    public void EnableAcceptOfflineMessage(bool enable)
    {
        if (enable)
        {
            m_acceptOfflineMessageTrans.localPosition = new Vector3(16f, 0f, 0f);
        }
        else
        {
            m_acceptOfflineMessageTrans.localPosition = new Vector3(-16f, 0f, 0f);
        }
    }
    /// <summary>
    /// Flips the receive-message flag. If that turns it off while do-not-disturb is on,
    /// do-not-disturb is turned off as well. After either switch handler, do-not-disturb is never
    /// left on while receiving is off.
    /// </summary>
    public void OnClickAcceptOfflineMessageSwitch(GameObject go)
    {
        Singleton<MiracleHero>.Instance.OnLineHeroRole.IsRecvMsg = !Singleton<MiracleHero>.Instance.OnLineHeroRole.IsRecvMsg;
        EnableAcceptOfflineMessage(Singleton<MiracleHero>.Instance.OnLineHeroRole.IsRecvMsg);
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.IsRecvMsg == false)
        {
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.IsNoDisTurbe == true)
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.IsNoDisTurbe = !Singleton<MiracleHero>.Instance.OnLineHeroRole.IsNoDisTurbe;
                EnableDoNotDisturb(Singleton<MiracleHero>.Instance.OnLineHeroRole.IsNoDisTurbe);
            }
        }
        SendSave();
    }
    public void EnableDoNotDisturb(bool enable)
    {
        if (enable)
        {
            m_DoNotDisturbTrans.localPosition = new Vector3(16f, 0f, 0f);
        }
        else
        {
            m_DoNotDisturbTrans.localPosition = new Vector3(-16f, 0f, 0f);
        }
    }
    /// <summary>
    /// Flips do-not-disturb. If that turns it on while receiving is off, receiving is switched on
    /// too, keeping the same pairing rule as the other switch.
    /// </summary>
    public void OnClickDoNotDisturbSwitch(GameObject go)
    {
        Singleton<MiracleHero>.Instance.OnLineHeroRole.IsNoDisTurbe = !Singleton<MiracleHero>.Instance.OnLineHeroRole.IsNoDisTurbe;
        EnableDoNotDisturb(Singleton<MiracleHero>.Instance.OnLineHeroRole.IsNoDisTurbe);
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.IsRecvMsg == false)
        {
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.IsNoDisTurbe == true)
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.IsRecvMsg = !Singleton<MiracleHero>.Instance.OnLineHeroRole.IsRecvMsg;
                EnableAcceptOfflineMessage(Singleton<MiracleHero>.Instance.OnLineHeroRole.IsRecvMsg);
            }
        }
        SendSave();
    }
    /// <summary>
    /// Collects this profession's role-triggered active skills, those whose animStateType lies in
    /// the trigger start..end range. isUnlock means the hero's skills dictionary has the id;
    /// isConfig means skillList contains it. The list is then sorted and the first six entries fill
    /// the slots.
    /// </summary>
    public void InitComponentSkill()
    {
        int profID = Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation;
        foreach (SkillInfo skill in InfoMgr<SkillInfo>.Instance.InfoDic.Values)
        {
            if (skill.profession == profID)
            {
                // 主动技能类型
                if (skill.animStateType >= AnimStateType.AnimStateType_Skill_Trigger_start &&
                   skill.animStateType <= AnimStateType.AnimStateType_Skill_Trigger_end)
                {
                    // 角色身上的
                    if (skill.triggerType == SkillTriggerType.SkillTriggerType_Role)
                    {
                        var skillcfg = new SkillCfg();
                        skillcfg.skillInfo = skill;
                        skillcfg.isUnlock = Singleton<MiracleHero>.Instance.OnLineHeroRole.skills.ContainsKey(skill.skillId);
                        skillcfg.isConfig = Singleton<MiracleHero>.Instance.OnLineHeroRole.skillList.Contains(skill.skillId);
                        Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.Skills.Add(skillcfg);
                    }
                }
            }
        }

        Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.Skills.Sort(SkillCfgComparer.Instance);
        var autoCastSkills = Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.AutoCastSkills;
        HashSet<int> configSkills = null;
        // configSkills stays null when this profession has no auto-cast set yet.
        if (autoCastSkills.ContainsKey(profID) == true)
            configSkills = autoCastSkills[profID];
        // Slots past the end of the list get a lock sprite from another atlas, an empty name and a
        // hidden toggle.
        for (int i = 0; i < 6; i++)
        {
            if (i < Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.Skills.Count)
            {
                // Strong-info key is skillId * 1000 + 1, so skillId 101 looks up 101001. If that
                // lookup is null, the name label keeps its previous text.
                SkillStrongInfo ssinfo = InfoMgr<SkillStrongInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.Skills[i].skillInfo.skillId * 1000 + 1);
                if (ssinfo != null)
                {
                    string nameStr = Singleton<MiracleLanguageManager>.Instance.GetText(ssinfo.name);
                    skillNames[i].text = nameStr;
                }
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.Skills[i].isUnlock)
                {
                    // Copies i because the atlas callback may run after the loop has moved on. A
                    // lambda capturing the for variable would see its final value, 6.
                    int temp = i;
                    Singleton<MiracleAtlas>.Instance.GetUIAtlas("LobbyAtlas", (atlas) =>
                    {
                        skillSprites[temp].atlas = atlas;
                        if (ssinfo != null)
                        {
                            skillSprites[temp].spriteName = ssinfo.skillIcon;
                            skillSprites[temp].MakePixelPerfect();
                        }
                    });
                    // The toggle is set only for skills in this profession's auto-cast set: on,
                    // unless the id is in unToggleSkillIds. Otherwise the toggle keeps its current
                    // value.
                    if (configSkills != null && configSkills.Contains(Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.Skills[i].skillInfo.skillId))
                    {
                        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.unToggleSkillIds.Contains(Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.Skills[i].skillInfo.skillId))
                        {
                            skillToggles[i].value = false;
                        }
                        else
                        {
                            skillToggles[i].value = true;
                        }
                    }
                }
                else
                {
                    // Locked skills show the lock sprite from the same atlas as unlocked ones.
                    int temp = i;
                    Singleton<MiracleAtlas>.Instance.GetUIAtlas("LobbyAtlas", (atlas) =>
                    {
                        skillSprites[temp].atlas = atlas;
                        skillSprites[temp].spriteName = "UI_Skill_Lock";
                        skillSprites[temp].MakePixelPerfect();
                    });
                }
                skillToggles[i].gameObject.SetActive(true);
            }
            else
            {
                int temp = i;
                Singleton<MiracleAtlas>.Instance.GetUIAtlas("PetsUIAtlas", (atlas) =>
                {
                    skillSprites[temp].atlas = atlas;
                    skillSprites[temp].spriteName = "PetSkillLock";
                });
                skillNames[i].text = "";
                skillToggles[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Runs on every change of slot index's toggle. Unconfigured skills are forced off. For
    /// configured skills, checking one adds its id to AutoCastSkills[profID] and unchecking one
    /// removes it; both paths call RefreshHangSkills. The unToggleSkillIds list records explicit
    /// unchecks so InitComponentSkill can restore the state when the panel reopens.
    /// </summary>
    public void OnChooseSkill(int index)
    {
        if (index < Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.Skills.Count)
        {
            // 如果技能未配置
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.Skills[index].isConfig == false)
            {
                skillToggles[index].value = false;
                Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.unToggleSkillIds.Remove(Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.Skills[index].skillInfo.skillId);
            }
            else
            {
                int profID = Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation;
                var autoCastSkills = Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.AutoCastSkills;
                HashSet<int> configSkills = null;
                if (autoCastSkills.ContainsKey(profID) == true)
                    configSkills = autoCastSkills[profID];
                // 技能被勾选
                if (skillToggles[index].value == true)
                {
                    if (configSkills == null)
                    {
                        // Creates this profession's set on the first check, then adds the id to
                        // it.
                        Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.AutoCastSkills.Add(profID, new HashSet<int>());
                        Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.AutoCastSkills[profID].Add(Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.Skills[index].skillInfo.skillId);
                    }
                    else if (configSkills.Contains(Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.Skills[index].skillInfo.skillId) == false)
                    {
                        Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.AutoCastSkills[profID].Add(Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.Skills[index].skillInfo.skillId);
                    }
                    // Drops the id from the uncheck list so the slot reopens checked.
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.unToggleSkillIds.Remove(Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.Skills[index].skillInfo.skillId);
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.RefreshHangSkills();
                }
                else
                {
                    if (configSkills != null)
                    {
                        Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.AutoCastSkills[profID].Remove(Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.Skills[index].skillInfo.skillId);
                    }
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.RefreshHangSkills();
                    // The Contains test keeps each id in unToggleSkillIds at most once.
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.unToggleSkillIds.Contains(Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.Skills[index].skillInfo.skillId) == false)
                    {
                        Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.unToggleSkillIds.Add(Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.Skills[index].skillInfo.skillId);
                    }
                }
            }
        }
        else
        {
            // Slots without a skill cannot stay checked.
            skillToggles[index].value = false;
        }
    }

    /// <summary>
    /// Stores the rounded-up percentage, e.g. slider 0.234 gives 24. A first-aid request is sent
    /// only when all of these hold: emergency use is allowed, auto recover is on, the hero is
    /// hanging, the cooldown has passed or no recovery has happened yet, and HP is below the
    /// threshold.
    /// </summary>
    public void BloodDragFinished()
    {
        Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.recoverBlood = Mathf.CeilToInt((m_bloodSlider.value) * 100);

        if (MiracleGameManager.Instance.canUseEmergency && Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.autoRecover
            && Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang == true)
        {
            // Constant 6 is read in milliseconds, so "5000" becomes 5 seconds. The entry must
            // exist and parse as an integer, or this line throws.
            float intervalTime = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(6).constdata) / 1000f;
            if (Time.realtimeSinceStartup - Singleton<MiracleHero>.Instance.OnLineHeroRole.lastRecovertime >= intervalTime || Singleton<MiracleHero>.Instance.OnLineHeroRole.lastRecovertime == 0)
            {
                //检测hp是否已经低于设置百分比
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.CurHp < Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.recoverBlood * 0.01f * Singleton<MiracleHero>.Instance.OnLineHeroRole.MaxHp)
                {
                    Proto.CmdMedicineFirstAidReq req = new Proto.CmdMedicineFirstAidReq();
                    byte[] b = Message<MedicineData>.Instance.GetData<Proto.CmdMedicineFirstAidReq>(req);
                    Net.NetClient.Instance.SendData(b);
                }
            }
        }
    }
    public void EnergDragFinished()
    {
        // Sends the slider as a percentage times 100, so slider 0.3 gives 30 and then 3000.
        Proto.CmdMedicineSetPerReq cmdMedicineSetPerReq = new Proto.CmdMedicineSetPerReq();
        cmdMedicineSetPerReq.hpPer = Mathf.CeilToInt((m_bloodSlider.value) * 100) * 100;
        byte[] b = Message<MedicineAutoBackLimitMsg>.Instance.GetData<Proto.CmdMedicineSetPerReq>(cmdMedicineSetPerReq);
        Net.NetClient.Instance.SendData(b);
    }
    //设置回血滑动条的数值
    public void InitToggleState()
    {
        m_bloodLab.text = Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.recoverBlood.ToString();
        m_bloodSlider.value = Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.recoverBlood * 0.01f;
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.autoRecover)
        {
            m_bloodLab.color = Color.yellow;
        }
        else
        {
            m_bloodLab.color = Color.white;
        }
        m_firstToggle.value = Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.autoRecover;
        m_AutoBuyToggle.value = Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.isAutoBuyHpAndMp;
        m_SavePowerToggle.value = Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.isEnableSavePower;
    }

    public void SetLowBlood()
    {
        // Clamps the slider so the stored threshold cannot drop to 0. Any value under 0.05 is
        // pushed back up to 0.05.
        if (m_bloodSlider.value < 0.05f)
        {
            m_bloodSlider.value = 0.05f;
        }
        Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.recoverBlood = Mathf.CeilToInt((m_bloodSlider.value) * 100);
        m_bloodLab.text = Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.recoverBlood.ToString();
    }

    public void UpdateFirstAdd()
    {
        // Saves the toggle first, so the check below sees the new value. Yellow marks that all
        // three conditions hold. The cooldown and HP test then match BloodDragFinished.
        Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.autoRecover = m_firstToggle.value;
        if (MiracleGameManager.Instance.canUseEmergency && Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.autoRecover
            && Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang == true)
        {
            m_bloodLab.color = Color.yellow;
            float intervalTime = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(6).constdata) / 1000f;
            if (Time.realtimeSinceStartup - Singleton<MiracleHero>.Instance.OnLineHeroRole.lastRecovertime >= intervalTime || Singleton<MiracleHero>.Instance.OnLineHeroRole.lastRecovertime == 0)
            {
                //检测hp是否已经低于设置百分比
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.CurHp < Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.recoverBlood * 0.01f * Singleton<MiracleHero>.Instance.OnLineHeroRole.MaxHp)
                {
                    Proto.CmdMedicineFirstAidReq req = new Proto.CmdMedicineFirstAidReq();
                    byte[] b = Message<MedicineData>.Instance.GetData<Proto.CmdMedicineFirstAidReq>(req);
                    Net.NetClient.Instance.SendData(b);
                    return;
                }
                
            }
        }
        else
            m_bloodLab.color = Color.white;
    }

    public void UpdateAutoBuy()
    {
        // Stored locally only; no request is sent from here.
        Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.isAutoBuyHpAndMp = m_AutoBuyToggle.value;
    }
    public void UpdateSavePower()
    {
        Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.isEnableSavePower = m_SavePowerToggle.value;
    }

    public void ShowOfflineLeftTime()
    {
        string offLineTime = string.Empty;
        // maxOffTime is truncated to whole seconds. Days * 24 + Hours gives total whole hours,
        // e.g. 93,600 s is 1 day 2 hours, so 26. Leftover minutes are dropped.
        TimeSpan span = new TimeSpan(0, 0, (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.maxOffTime);
        // The value fills the {0} slot of text 6356 through string.Format.
        offLineTime = string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(6356), span.Days * 24 + span.Hours);
        m_TimeLabel.text = offLineTime;
        // Makes NGUI redraw the label with its new text.
        m_TimeLabel.MarkAsChanged();
    }
    //在线挂机使用离线时间
    public void UseOfflineTimeCard(GameObject go)
    {
        //玩家等级不满足条件
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.level < int.Parse(InfoMgr<ConstData>.Instance.GetInfo(229).constdata))
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(992), true);
            return;
        }
        int itemID = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(313).constdata);
        int itemCout = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(itemID);
        //背包没有该道具
        if (itemCout == 0)
        {
            //先判断是否已经有该显示界面
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
            {
                MiracleUIItemBoxInfo iteminfobox = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
                iteminfobox.Close(null);
            }

            int shopId = 0;
            int moneyType = 1;
            Dictionary<int, ShopItenInfo> shopItemList = InfoMgr<ShopItenInfo>.Instance.InfoDic;
            // The loop does not break, so if several shop entries sell the item, the last one
            // visited wins.
            foreach (var info in shopItemList)
            {
                if (info.Value.itemID == itemID)
                {
                    shopId = info.Key;
                    moneyType = info.Value.coinType;
                }
            }
            // shopId 0 means no shop entry sells this item. A shop key of 0 is also treated as
            // missing.
            if (shopItemList == null || shopId == 0)
            {
                DebugUtil.LogError("商店商品表没有该商品,请检查道具id:" + itemID);
                return;
            }
            //商店购买
            MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, (m_BoxInfo) =>
            {
                m_BoxInfo.shopItemBox.ShowItemInfo(shopId, new Vector3(280, 0, 0), (CurrencyType)moneyType);
            });
            return;
        }
        //背包有，则消耗道具
        Dictionary<uint, MiracleItemInfo> dic = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic;
        ItemInfo iteminfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemID);
        MiracleItemInfo miracleItemInfo = new MiracleItemInfo();
        foreach (var info in dic)
        {
            if (info.Value.infoId == itemID)
            {
                miracleItemInfo = info.Value;
                break;
            }
        }

        if (!Singleton<MiracleData>.Instance.twiceTipsHashSet.Contains("MiracleOfflineReward"))
        {
            // The key is passed to ShowBox along with the confirm action.
            MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.ConsumConfirmationPromptBox, Vector3.zero, (box) =>
            {
                string content = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(5872).cn); ;
                box.ShowBox(content, () =>
                {
                    AddOffTimeReq();
                }, null, true, "MiracleOfflineReward");
            });
            return;
        }

        AddOffTimeReq();
    }
    //发送使用离线时间消息
    public void AddOffTimeReq()
    {
        // The request carries no fields.
        Proto.CmdExpPoolAddOffTimeReq cmdExpPoolAddOffTimeReq = new Proto.CmdExpPoolAddOffTimeReq();
        byte[] b = Message<CmdExpPool_AddOffTimeReq>.Instance.GetData<Proto.CmdExpPoolAddOffTimeReq>(cmdExpPoolAddOffTimeReq);
        Net.NetClient.Instance.SendData(b);
    }

    //拾取物品
    private UIToggle m_whiteTog;
    private UIToggle m_greenTog;
    private UIToggle m_purpleTog;
    public void Init()
    {
        // Each toggle mirrors its own bit. For example, 5 checks white and purple.
        m_whiteTog.value = (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal & 1) == 1;
        m_greenTog.value = (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal & 2) == 2;
        m_purpleTog.value = (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal & 4) == 4;
    }
    /// <summary>
    /// Adding or subtracting only when the bit differs acts as set or clear. From 5, checking green
    /// gives 7, then unchecking white gives 6.
    /// </summary>
    public void WhiteSetting()
    {
        if (m_whiteTog.value == true)
        {
            if ((Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal & 1) != 1)
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal += 1;
            }
        }
        else
        {
            if ((Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal & 1) == 1)
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal -= 1;
            }
        }
    }
    public void GreenSetting()
    {
        if (m_greenTog.value == true)
        {
            if ((Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal & 2) != 2)
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal += 2;
            }
        }
        else
        {
            if ((Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal & 2) == 2)
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal -= 2;
            }
        }
    }
    public void PurpleSetting()
    {
        if (m_purpleTog.value == true)
        {
            if ((Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal & 4) != 4)
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal += 4;
            }
        }
        else
        {
            if ((Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal & 4) == 4)
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.pickSettingVal -= 4;
            }
        }
    }
    /// <summary>
    /// Sends only the receive-message and do-not-disturb flags.
    /// </summary>
    public void SendSave()
    {
        Proto.CmdSettingOffExpSaveReq cmdSettingOffExpSaveReq = new Proto.CmdSettingOffExpSaveReq();
        Proto.SettingOffExp offExp = new Proto.SettingOffExp();
        offExp.recvMsgFlag = Singleton<MiracleHero>.Instance.OnLineHeroRole.IsRecvMsg;
        offExp.noDisturbFlag = Singleton<MiracleHero>.Instance.OnLineHeroRole.IsNoDisTurbe;
        cmdSettingOffExpSaveReq.offExp = offExp;
        byte[] b = Message<SettingOffExpSaveMessage>.Instance.GetData<Proto.CmdSettingOffExpSaveReq>(cmdSettingOffExpSaveReq);
        Net.NetClient.Instance.SendData(b);
    }
    /// <summary>
    /// 返回销毁的时候玩家使用了经验卡干掉回调
    /// </summary>
    public void OnDestroy()
    {
        OfflineTimeAddCallBack = null;
    }
}
