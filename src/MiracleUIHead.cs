/*
 * Drives the player's head panel: level, HP, MP and shield bars, combat power, VIP level and red
 * dot, head icon, and the attack mode menu. InitComponent resolves the children once, and most
 * public methods call it first so they work even before Awake. Start wires the click handlers and
 * attack mode toggles and publishes a static head icon callback. OnEnable registers for head info
 * and VIP events and refreshes everything; OnDisable unregisters them. Head info refreshes read
 * the online hero's current values, either at once or after a delay. Attack mode changes go to the
 * server as requests.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MiracleUIHead : MonoBehaviour
{
    private GameObject m_HeadTips;
    public UISprite m_HeadIcon;
    public UILabel m_AtkModeSpr;
    public UILabel m_UI_Num01;
    public UILabel m_LevelLab;
    public UILabel m_HPLab;
    public UILabel m_MagLab;
    public UILabel m_PowLab;
    public UISlider m_HpSlider;
    public UISlider m_MpSlider;
    public GameObject m_detailgo;
    public GameObject m_AtkModeBtnObj;
    public GameObject m_AtkModeObj;
    /// <summary>
    /// Filled only in Start, so SetAtkMode needs Start to have run first.
    /// </summary>
    private UIToggle[] atkModeToggles;
    public GameObject m_UI_VipFrame;

    GameObject combatObj;

    BoxCollider m_HeadIconBoxCollider;

    GameObject m_uiExpDetailsObj;

    GameObject m_uiBuffObj;

    GameObject m_RedPiont;

    /// <summary>
    /// Static hook set in Start to this instance's OnHeadIconChangedCallback. Other code can use it
    /// to refresh the head icon without holding a reference to this panel.
    /// </summary>
    public static Action OnHeadIconChangedCallBack;

    GameObject m_energyShieldBg;

    UISprite m_energyShieldSprite;

    /// <summary>
    /// Guards InitComponent so the child lookups run only once.
    /// </summary>
    private bool init = false;

    /// <summary>
    /// 初始化
    /// </summary>
    public void InitComponent()
    {
        if (init)
        {
            return;
        }

        init = true;

        Transform trans = transform;

        m_HeadTips = trans.FindChild("HeadTips").gameObject;
        m_HeadTips.SetActive(false);

        m_HeadIcon = trans.FindChild("HeadShowDeco01/UIHeadShowBG").GetComponent<UISprite>();
        m_HeadIconBoxCollider = m_HeadIcon.gameObject.GetComponent<BoxCollider>();

        m_AtkModeSpr = trans.FindChild("HeadShowDeco01/UI_AttackMode/Label").GetComponent<UILabel>();
        m_UI_Num01 = trans.FindChild("HeadShowDeco01/UI_VipFrame/UI_VipLevel/UI_Num01").GetComponent<UILabel>();
        m_LevelLab = trans.FindChild("HeadShowDeco01/Lab_HeroLevel").GetComponent<UILabel>();
        m_HPLab = trans.FindChild("HeadShowDeco01/Lab_HPNum").GetComponent<UILabel>();
        m_MagLab = trans.FindChild("HeadShowDeco01/Lab_MPNum").GetComponent<UILabel>();
        m_PowLab = trans.FindChild("Combat/Lab_CombatPowerNum").GetComponent<UILabel>();
        combatObj = trans.FindChild("Combat").gameObject;
        m_HpSlider = trans.FindChild("HeadShowDeco01/UI_HPLine").GetComponent<UISlider>();
        m_MpSlider = trans.FindChild("HeadShowDeco01/UI_MPLine").GetComponent<UISlider>();

        m_UI_VipFrame = trans.FindChild("HeadShowDeco01/UI_VipFrame").gameObject;
        m_detailgo = trans.FindChild("HeadShowDeco01/UIHeadShowBG").gameObject;
        m_AtkModeBtnObj = trans.FindChild("HeadShowDeco01/UI_AttackMode").gameObject;
        m_AtkModeObj = trans.FindChild("AttackMode").gameObject;

        m_uiExpDetailsObj = trans.FindChild("UIExpDetails").gameObject;
        m_uiBuffObj = trans.FindChild("UI_Buff").gameObject;

        m_RedPiont = trans.FindChild("HeadShowDeco01/UI_VipFrame/Sprite").gameObject;

        m_energyShieldBg = trans.FindChild("HeadShowDeco01/UI_ESBG").gameObject;
        m_energyShieldSprite = trans.FindChild("HeadShowDeco01/UI_ESLine").GetComponent<UISprite>();

        // The settings button is wired during init; the other click handlers are wired in Start.
        UIEventListener.Get(trans.Find("HeadShowDeco01/UI_Configure").gameObject).onClick = OnClickOpenFightSetting;
    }

    public void Awake()
    {
        InitComponent();
    }

	
	public void Start ()
    {
        UIEventListener.Get(m_detailgo).onClick = ShowHeroDetail;
        UIEventListener.Get(m_AtkModeBtnObj).onClick = ShowAtkModeMenu;
        UIEventListener.Get(m_UI_VipFrame).onClick = OnClick_m_UI_VipFrame;

        if (m_AtkModeObj != null)
        {
            // Passing true also collects toggles on inactive children, so they are found while the
            // menu is hidden. They are synced to the current mode before their click handlers are
            // hooked.
            atkModeToggles = m_AtkModeObj.GetComponentsInChildren<UIToggle>(true);
            SetAtkMode(MiracleGameManager.Instance.AttackTypeMode);
            //set fun
            for (int i = 0; i < atkModeToggles.Length; i++)
                UIEventListener.Get(atkModeToggles[i].gameObject).onClick = OnAtkModeChange;
        }

        // The power label is set here directly. Later refreshes update it only when asked to.
        m_PowLab.text = Singleton<MiracleHero>.Instance.OnLineHeroRole.battlepoint.ToString();
        OnHeadIconChangedCallBack = this.OnHeadIconChangedCallback;
    }

    public void OnEnable()
    {
        // Unregistering first stops repeated OnEnable calls from adding UpdateHeadInfo more than
        // once.
        MiracleEventCenter.Instance.Unregister<MiracleUpdateHeadInfo>(UpdateHeadInfo);
        MiracleEventCenter.Instance.Register<MiracleUpdateHeadInfo>(UpdateHeadInfo);
        MiracleEventCenter.Instance.Register<MiracleCmdVipDataNtfEvt>(OnCmdVipDataNtfEvt);
        MiracleEventCenter.Instance.Register<MiracleCmdVipLevelCahangeNtfEvt>(OnCmdVipLevelCahangeNtfEvt);
        MiracleEventCenter.Instance.Register<MiracleCmdVipTipsNtfEvt>(OnCmdVipTipsNtfEvt);

        SetHeadInfo();
        SetHeadIcon();
        // The handlers are called with null arguments to refresh the VIP level and red dot at
        // once. They read only hero data, not their arguments.
        OnCmdVipDataNtfEvt(null, null);
        OnCmdVipTipsNtfEvt(null, null);
    }

    public void OnDisable()
    {
        MiracleEventCenter.Instance.Unregister<MiracleUpdateHeadInfo>(UpdateHeadInfo);
        MiracleEventCenter.Instance.Unregister<MiracleCmdVipDataNtfEvt>(OnCmdVipDataNtfEvt);
        MiracleEventCenter.Instance.Unregister<MiracleCmdVipLevelCahangeNtfEvt>(OnCmdVipLevelCahangeNtfEvt);
        MiracleEventCenter.Instance.Unregister<MiracleCmdVipTipsNtfEvt>(OnCmdVipTipsNtfEvt);
    }

    /// <summary>
    /// Sets the combat block, head click collider, VIP frame, level label, exp details and buff
    /// area all to bState, touching only those whose state differs.
    /// </summary>
    public void SetStoryGuideActive(bool bState)
    {
        if (combatObj.activeSelf != bState)
            combatObj.SetActive(bState);

        if (m_HeadIconBoxCollider.enabled != bState)
            m_HeadIconBoxCollider.enabled = bState;

        if (m_UI_VipFrame.activeSelf != bState)
            m_UI_VipFrame.SetActive(bState);

        if (m_LevelLab.gameObject.activeSelf != bState)
            m_LevelLab.gameObject.SetActive(bState);

        if (m_uiExpDetailsObj.activeSelf != bState)
            m_uiExpDetailsObj.SetActive(bState);

        if (m_uiBuffObj.activeSelf != bState)
            m_uiBuffObj.SetActive(bState);
    }

    public void OnCmdVipLevelCahangeNtfEvt(System.Object sender, MiracleCmdVipLevelCahangeNtfEvt evt)
    {
        m_UI_Num01.text = Singleton<MiracleHero>.Instance.OnLineHeroRole.vip.ToString();
    }

    public void OnCmdVipDataNtfEvt(System.Object sender, MiracleCmdVipDataNtfEvt evt)
    {
        m_UI_Num01.text = Singleton<MiracleHero>.Instance.OnLineHeroRole.vip.ToString();
    }

    public void OnCmdVipTipsNtfEvt(System.Object sender, MiracleCmdVipTipsNtfEvt evt)
    {
        // The red dot shows when any entry in the tips list is true. An empty list makes
        // TrueForAll return true, so the dot is hidden.
        bool t = Singleton<MiracleHero>.Instance.OnLineHeroRole.CheckVipTipsList.TrueForAll(x => { return x == false; });
        m_RedPiont.SetActive(!t);
    }

    public void UpdateHeadInfo(object o, MiracleUpdateHeadInfo evt)
    {
        // Each event cancels any pending delayed refresh, so only the latest one applies.
        CancelInvoke("SetHeadInfoDelayed");

        if (evt.delay > 0)
        {
            // The delayed path calls SetHeadInfo with its default, so needSetLab is honoured only
            // on the immediate path.
            Invoke("SetHeadInfoDelayed", evt.delay);
        }
        else
        {
            SetHeadInfo(evt.needSetLab);
        }
    }

    private void SetHeadInfoDelayed()
    {
        SetHeadInfo();
    }

    public void SetHeadInfo(bool needSetPower = false)
    {
        InitComponent();

        if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
        {
            // A dead hero cancels any pending delayed refresh; the current values are still
            // written below.
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroDie)
            {
                CancelInvoke("SetHeadInfoDelayed");
            }

            if (needSetPower)
            {
                m_PowLab.text = Singleton<MiracleHero>.Instance.OnLineHeroRole.battlepoint.ToString();
            }

            m_LevelLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(6, Singleton<ToolHelper>.Instance.GetCurLvlShowName((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.level));
            m_HPLab.text = Singleton<MiracleHero>.Instance.OnLineHeroRole.CurHp + "/" + Singleton<MiracleHero>.Instance.OnLineHeroRole.MaxHp;
            m_MagLab.text = Singleton<MiracleHero>.Instance.OnLineHeroRole.curMp + "/" + Singleton<MiracleHero>.Instance.OnLineHeroRole.maxMp;
            // Bar fill as a ratio: CurHp 300 of MaxHp 1200 gives 0.25.
            float hp = ((float)Singleton<MiracleHero>.Instance.OnLineHeroRole.CurHp / (float)Singleton<MiracleHero>.Instance.OnLineHeroRole.MaxHp);
            float mp = ((float)Singleton<MiracleHero>.Instance.OnLineHeroRole.curMp / (float)Singleton<MiracleHero>.Instance.OnLineHeroRole.maxMp);

            SetShieldValue();//刷新护盾

            SetSliderValue(m_HpSlider, hp);
            SetSliderValue(m_MpSlider, mp);
        }
    }

    /// <summary>
    /// The shield bar shows only once the energy shield function is open. Its fill is CurShield
    /// over MaxShield, so 50 of 200 gives 0.25. If the function is closed, the background and bar
    /// are both hidden. With no hero, they are left as they are.
    /// </summary>
    public void SetShieldValue()
    {
        InitComponent();

        if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.EnergyShield))//开启能量护盾
        {
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
            {
                float EnergyShield = ((float)Singleton<MiracleHero>.Instance.OnLineHeroRole.CurShield / (float)Singleton<MiracleHero>.Instance.OnLineHeroRole.MaxShield);

                if (!m_energyShieldBg.activeSelf)
                {
                    m_energyShieldBg.SetActive(true);
                }

                if (!m_energyShieldSprite.gameObject.activeSelf)
                {
                    m_energyShieldSprite.gameObject.SetActive(true);
                }

                m_energyShieldSprite.fillAmount = EnergyShield;
            }
        }
        else
        {
            if (m_energyShieldBg.activeSelf)
            {
                m_energyShieldBg.SetActive(false);
            }
            if (m_energyShieldSprite.gameObject.activeSelf)
            {
                m_energyShieldSprite.gameObject.SetActive(false);
            }//未开启能量护盾
        }
    }

    public void PointShow(List<string> lists)
    {
        InitComponent();
        // Runs as a coroutine, so the label changes over several frames.
        StartCoroutine(PointAnimShow(lists));
    }

    /// <summary>
    /// Animates the power label. lists holds digits, with the last entry as the lowest place. For
    /// each place y (1, 10, 100 …) it counts x from 1 up to that digit and adds x*y+z to the label
    /// every 0.05 s, where z carries the last amount added. With ["1","2"] and a label of 100, the
    /// label reads 101, 103, 115, then the hero's battlepoint. The label and every entry must parse
    /// as int, or int.Parse throws.
    /// </summary>
    public IEnumerator PointAnimShow(List<string> lists)
    {
        int temp = 0;

        for (int y = 1, z = 0, i = lists.Count - 1; i >= 0; y *= 10, i--)
        {
            for (int x = 0; x < int.Parse(lists[i]); )
            {
                x++;
                temp = x * y + z;
                m_PowLab.text = (int.Parse(m_PowLab.text) + temp).ToString();
                yield return new WaitForSeconds(0.05f);
            }

            z = temp;
        }

        // The true battlepoint replaces whatever value the count-up reached.
        m_PowLab.text = Singleton<MiracleHero>.Instance.OnLineHeroRole.battlepoint.ToString();
    }

    public void SetHeadIcon()
    {
        // With no online hero the icon is left unchanged.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole == null)
        {
            return;
        }

        if (null != m_HeadIcon)
        {
            m_HeadIcon.spriteName = Singleton<ToolHelper>.Instance.GetHeadCicleIconNameByHeadIconID(Singleton<MiracleHero>.Instance.OnLineHeroRole.currHeadIconId);
        }
    }

    /// <summary>
    /// on head icon changed
    /// </summary>
    public void OnHeadIconChangedCallback()
    {
        if (m_HeadIcon != null)
            m_HeadIcon.spriteName = Singleton<ToolHelper>.Instance.GetHeadCicleIconNameByHeadIconID(Singleton<MiracleHero>.Instance.OnLineHeroRole.currHeadIconId);
    }

    public void SetSliderValue(UISlider slider, float value)
    {
        slider.value = value;
    }

    public void ShowHeroDetail(GameObject go)
    {
        InitComponent();

        // The role function must be open; otherwise an error tip is shown.
        if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Role))
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(800149), true);
            return;
        }

        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIKunDum);
        // Closes the UIKunDum panel first, then opens player info at z 160. Once it is ready, the
        // panel refreshes its state and selects its first page.
        MiracleUIManager.Instance.ShowPanel<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo, new Vector3(0, 0, 160), (info =>
        {
            info.RefreshState();
            info.ClickPageEvt(info.m_BtnPages[0].gameObject);
        }));
    }

    public void ShowAtkModeMenu(GameObject go)
    {
        var curMapInfo = InfoMgr<BigMapInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId);
        // The lock is checked on the map found by the hero's mapId. The message is chosen by the
        // game manager's MapInfo lock value: 1 to 6 give text ids 429 to 434, inserted into text
        // 428. Other nonzero values return without a message.
        if (curMapInfo.isPkModeLock != 0)
        {
            int text_id = 0;
            switch (MiracleGameManager.Instance.MapInfo.isPkModeLock)
            {
                case 1:
                    text_id = 429;
                    break;
                case 2:
                    text_id = 430;
                    break;
                case 3:
                    text_id = 431;
                    break;
                case 4:
                    text_id = 432;
                    break;
                case 5:
                    text_id = 433;
                    break;
                case 6:
                    text_id = 434;
                    break;
            }
            if (text_id != 0)
            {
                string arg = Singleton<MiracleLanguageManager>.Instance.GetText(text_id);
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(428, new object[] { arg }));
            }
            return;
        }


        // The menu toggles open or closed only on maps without a lock.
        if (m_AtkModeObj != null)
            m_AtkModeObj.SetActive(!m_AtkModeObj.activeSelf);
    }

    public void OnClick_m_UI_VipFrame(GameObject go)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleUIVIP>(MiracleEnumType.UIType.UI_VIP, Vector3.zero, (instance) =>
        {

        });
    }

    public void CloseAtkModeMenu()
    {
        InitComponent();

        if (m_AtkModeObj != null)
            m_AtkModeObj.SetActive(false);
    }

    public void SetAtkModeBtn()
    {
    }

    /// <summary>
    /// Maps the mode to a toggle name and a tip text id. Camp has a tip but no toggle, so every
    /// toggle is switched off. Unmatched modes keep "" and -1, which switches every toggle off and
    /// leaves the label as it is.
    /// </summary>
    public void SetAtkMode(AttackType type)
    {
        InitComponent();

        string atkToggleName = "";
        int atkModeTipsID = -1;
        switch (type)
        {
            case AttackType.AttackType_All:
                atkToggleName = "UI_AllPlayer";
                atkModeTipsID = 433;
                break;
            case AttackType.AttackType_Alliance:
                atkToggleName = "UI_Alliance";
                atkModeTipsID = 431;
                break;
            case AttackType.AttackType_Camp:
                atkModeTipsID = 434;
                break;
            case AttackType.AttackType_Peace:
                atkToggleName = "UI_Peace";
                atkModeTipsID = 429;
                break;
            case AttackType.AttackType_Self:
                atkToggleName = "UI_Devil";
                atkModeTipsID = 430;
                break;
            case AttackType.AttackType_Team:
                atkToggleName = "UI_Team";
                atkModeTipsID = 432;
                break;
        }

        for (int i = 0; i < atkModeToggles.Length; i++)
        {
            if (atkModeToggles[i].name == atkToggleName)
            {
                atkModeToggles[i].value = true;
                // An alpha of 255 or 0 shows or hides the toggle's active sprite along with its
                // value.
                atkModeToggles[i].activeSprite.color=new Color(255,255,255,255);
            }
            else
            {
                atkModeToggles[i].value = false;
                atkModeToggles[i].activeSprite.color=new Color(255,255,255,0);
            }
        }
        if (m_AtkModeSpr != null && atkModeTipsID != -1)
        {
            m_AtkModeSpr.text = Singleton<MiracleLanguageManager>.Instance.GetText((int)atkModeTipsID);
        }
    }

    public void OnAtkModeChange(GameObject go)
    {
        // Reacts only when a toggle becomes on. Unknown names keep the current mode, so nothing is
        // sent.
        if (go.GetComponent<UIToggle>().value)
        {
            AttackType targetType = MiracleGameManager.Instance.AttackTypeMode;

            switch (go.name)
            {
                case "UI_Peace":
                    targetType = AttackType.AttackType_Peace;
                    break;
                case "UI_Team":
                    targetType = AttackType.AttackType_Team;
                    break;
                case "UI_Alliance":
                    targetType = AttackType.AttackType_Alliance;
                    break;
                case "UI_AllPlayer":
                    targetType = AttackType.AttackType_All;
                    break;
                case "UI_Devil":
                    targetType = AttackType.AttackType_Self;
                    break;
            }

            // A request is sent only for a different mode. The menu closes 0.05 s later through
            // Invoke by name.
            if (targetType != MiracleGameManager.Instance.AttackTypeMode)
            {
                Proto.CmdPKChangePKTypeReq cmdPKChangePKTypeReq = new Proto.CmdPKChangePKTypeReq();
                cmdPKChangePKTypeReq.type = (uint)targetType;
                byte[] data = Message<PKMessage>.Instance.GetData(cmdPKChangePKTypeReq);
                Net.NetClient.Instance.SendData(data, true);
                Invoke("CloseAtkModeMenu", 0.05f);
            }

            // Resets changeAttackModeEndTime on every toggle switched on, even when the mode is
            // unchanged, as long as the player and hang controller exist.
            if (MiracleGameManager.Instance.m_player != null && MiracleGameManager.Instance.MainPlayerHangController != null)
                MiracleGameManager.Instance.MainPlayerHangController.changeAttackModeEndTime = 0;
        }
    }

    public void OnClickOpenFightSetting(GameObject go)
    {
        // Three gates in order: the function must be open, otherwise its unlock condition is shown
        // as a tip; the transformation state must allow UI; and GameUI and its fight select menu
        // must both exist.
        if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.FightSetting))
        {
            MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.FightSetting));
            return;
        }

        if (Singleton<MiracleTransformerMessage>.Instance != null && !Singleton<MiracleTransformerMessage>.Instance.CanUseUIInTransformation())
            return;

        if (null != MiracleGameManager.Instance.GameUI && null != MiracleGameManager.Instance.GameUI.m_FightSelect)
        {
            MiracleGameManager.Instance.GameUI.m_FightSelect.ShowMenu();
        }
    }
}
