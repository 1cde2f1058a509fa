/*
 * Runs the settings window: five page toggles under PagingBtn each show one of five panels, and
 * the close button saves and shuts the window. Awake stores the first instance in the static
 * Instance and calls Init, which finds the toggles and panels and attaches MiracleUIMessageAct and
 * MiracleUIHangerSetting to their panels. Start wires the clicks, hides every panel and opens the
 * System page. ChangePage tracks the shown panel in temp and the page in pageIndex, refuses the
 * Hanger page while MiracleHangerControl reports it inactive, and shows a notice once after
 * isChangeMsg was set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MiracleUISetting : MonoBehaviour
{
    public static MiracleUISetting Instance;
    /// <summary>
    /// 5个页签 0系统设置  1游戏设置  2挂机设置  3任务信息推送  4托管设置
    /// </summary>
    public GameObject[] m_toggles;
    /// <summary>
    /// 控制当前打开的是哪一个页签
    /// </summary>

    [HideInInspector]
    public List<UIToggle> pageToggles = new List<UIToggle>();

    public GameObject m_sys;
    public GameObject m_message;
    public GameObject m_hang;
    public GameObject m_game;
    public GameObject m_hangerSetting;
    public GameObject m_hangerSettingTips;
    private GameObject m_CloseX;
    private GameObject temp = null;
	public bool isChangeMsg;

    private bool isInit = false;

    private int pageIndex = 0;
    public void Awake()
    {
		// Only the first instance is kept; a later one still initializes its own fields but cannot
		// be reached through Instance.
		if (Instance == null) {
			Instance = this;
		}
        Init();
    }


    /// <summary>
    /// 初始化页签按钮 和面板
    /// </summary>
    public void Init()
    {
        // Guarded so that the calls from Awake and ShowHangPanel build pageToggles only once;
        // without the guard each call would append five more entries.
        if (isInit)
        {
            return;
        }
        isInit = true;
        var trans = transform;

        m_toggles = new GameObject[5];

        for (int i = 0; i < 5; i++)
        {
            // Toggle i comes from BtnNum0{i+1}_Dark, so index 0 is BtnNum01_Dark. This order must
            // match SetPage, because ChangePage and pageToggles use the array position as the page
            // number.
            m_toggles[i] = trans.FindChild("PagingBtn/BtnNum0" + (i + 1).ToString() + "_Dark").gameObject;
            pageToggles.Add(m_toggles[i].GetComponent<UIToggle>());
        }


        m_CloseX = trans.FindChild("MainBG/BtnClose").gameObject;

        m_sys = trans.FindChild("Panel_System").gameObject;
        m_hang = trans.FindChild("Panel_HungUp").gameObject;
        m_message = trans.FindChild("Panel_Message").gameObject;
        m_game = trans.FindChild("Panel_Game").gameObject;

        m_hangerSetting = trans.FindChild("Panel_Trusteeship").gameObject;

        Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIMessageAct>(m_message);
        Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIHangerSetting>(m_hangerSetting);
        m_hangerSettingTips = trans.FindChild("PagingBtn/BtnNum05_Dark/Tips").gameObject;
    }


    public void Start()
    {
        UIEventListener.Get(m_CloseX).onClick = Close;
        for (int i = 0; i < m_toggles.Length; i++)
        {
            UIEventListener.Get(m_toggles[i]).onClick = ChangePage;
        }
        m_sys.SetActive(false);
        m_message.SetActive(false);
        m_game.SetActive(false);
        m_hang.SetActive(false);
        m_hangerSetting.SetActive(false);

        // Hiding every panel first and then opening System makes temp and pageIndex valid before
        // any click, which the Hanger refusal path needs when it shows temp again.
        ChangePage(m_toggles[(int)SetPage.System]);

        MiracleHangerControl.Instance.InitHangList();

        UpdateSettingTips();
    }

    public void ChangePage(GameObject go)
    {
        // A GameObject that is not in m_toggles gives -1, matches no case, and only hides the
        // current panel.
        int index = System.Array.IndexOf(m_toggles, go);
        if (null != temp)
        {
            temp.SetActive(false);
        }

        switch (index)
        {
            case (int)SetPage.System:
                temp = m_sys;
                m_sys.SetActive(true);
                m_message.SetActive(false);
                m_game.SetActive(false);
                m_hang.SetActive(false);
                m_hangerSetting.SetActive(false);
                pageIndex = (int)SetPage.System;
                break;
            case (int)SetPage.Game:
                temp = m_game;
                m_sys.SetActive(false);
                m_message.SetActive(false);
                m_game.SetActive(true);
                m_hang.SetActive(false);
                m_hangerSetting.SetActive(false);
                pageIndex = (int)SetPage.Game;
                break;
            case (int)SetPage.Hang:
                temp = m_hang;
                m_sys.SetActive(false);
                m_message.SetActive(false);
                m_game.SetActive(false);
                m_hang.SetActive(true);
                m_hangerSetting.SetActive(false);
                pageIndex = (int)SetPage.Hang;
                break;
            case (int)SetPage.Message:
                temp = m_message;
                m_sys.SetActive(false);
                m_message.SetActive(true);
                m_game.SetActive(false);
                m_hang.SetActive(false);
                m_hangerSetting.SetActive(false);
                pageIndex = (int)SetPage.Message;
                break;
            case (int)SetPage.Hanger:
                if (MiracleHangerControl.Instance.IsHangerActive)
                {
                    temp = m_hangerSetting;
                    m_sys.SetActive(false);
                    m_message.SetActive(false);
                    m_game.SetActive(false);
                    m_hang.SetActive(false);
                    m_hangerSetting.SetActive(true);
                    pageIndex = (int)SetPage.Hanger;

                    // When either the hanger tip on this window or the map's settings-button tip
                    // is showing, opening the page marks the hanger as seen, refreshes the tip and
                    // publishes MiracleSettingActive.
                    if (m_hangerSettingTips.gameObject.activeSelf || (null != MiracleGameManager.Instance.GameUI
                        && MiracleGameManager.Instance.GameUI.m_UIMap.m_SetBtnTipsObj.activeSelf))
                    {
                        MiracleHangerControl.Instance.OnSetFirstShowHanger();
                        UpdateSettingTips();
                        MiracleEventCenter.Instance.Publish<MiracleSettingActive>(null, null);
                    }
                }
                else
                {
                    // The refusal uses text 1342, or 1343 when a month card is needed, filled in
                    // with the required function level and VIP level.
                    int id = 1342;
                    if (MiracleHangerControl.Instance.needMonthCard)
                    {
                        id = 1343;
                    }
                    string str = Singleton<MiracleLanguageManager>.Instance.GetText(id, MiracleHangerControl.Instance.NeedFunctionPushLv.ToString(), MiracleHangerControl.Instance.NeedVipLv.ToString());
                    MiracleUIManager.Instance.OpenErrorTips(str, true, false);
                    // temp still holds the panel hidden above and pageIndex the previous page, so
                    // reselecting that toggle and showing temp returns the player to where they
                    // were.
                    pageToggles[(int)pageIndex].Set(true, true);
                    temp.SetActive(true);
                }
                break;

        }
		// isChangeMsg is set by a row click on the Message page; choosing another page shows the
		// notice once and clears the flag.
		if(index != (int)SetPage.Message && isChangeMsg == true)
		{
			isChangeMsg = false;
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(6010), true, false);
		}
    }

    /// <summary>
    /// 设置当前是否显示为托管
    /// </summary>
    /// <param name="show"></param>
    public void ShowTrusteeShip(bool show)
    {
        if (show)
        {
            this.StartCoroutine(ShowHangPanel((int)SetPage.Hang));
        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }

    public void ShowHungPanelCoroutine(int toggleIndex = (int)SetPage.Hang)
    {
        this.StartCoroutine(ShowHangPanel(toggleIndex));
    }


    public IEnumerator ShowHangPanel(int toggleIndex = (int)SetPage.Hang)
    {
        this.Init();
        yield return new WaitForEndOfFrame();

        // toggleIndex must lie between 0 and 4 because pageToggles has five entries; Set selects
        // the toggle, then ChangePage shows its panel.
        pageToggles[toggleIndex].Set(true, true);
        ChangePage(pageToggles[toggleIndex].gameObject);
    }

    public void Close(GameObject go)
    {
        // Hanger changes are saved only when MiracleUIHangerSetting reports IsHaveChange, after
        // its OnDisable has run.
        if (null != MiracleUIHangerSetting.Instance)
        {
            MiracleUIHangerSetting.Instance.OnDisable();
            if (MiracleUIHangerSetting.Instance.IsHaveChange)
            {
                DebugUtil.Log(" SaveHangerSetting");
                Singleton<MiracleSaveManager>.Instance.SaveHangerSetting();
            }
        }

		if (isChangeMsg == true)
		{
			isChangeMsg = false;
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(6010), true, false);
		}

		this.StopCoroutine("ShowHangPanel");
        (MiracleUIManager.Instance as MiracleUIManager).ClosePanel(MiracleEnumType.UIType.UISetting);
        DebugUtil.LogWarning("MiracleUISetting Close  UIShowTargetPanle ");
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
        {
            // The Setting object, including pickSettingVal, is saved here only when an online hero
            // role exists.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.SaveSettingValue();
        }
    }


    public void OnBack()
    {
        if (null != MiracleUIHangerSetting.Instance)
        {
            MiracleUIHangerSetting.Instance.UpdateRecordList();
        }
        UpdateSettingTips();
    }

    /// <summary>
    /// The tip on the fifth page button follows IsFirstShowHangerTips each time this runs: from
    /// Start, from OnBack and after opening the Hanger page.
    /// </summary>
    public void UpdateSettingTips()
    {
        if (null != m_hangerSettingTips)
        {
            m_hangerSettingTips.gameObject.SetActive(MiracleHangerControl.Instance.IsFirstShowHangerTips());
        }
    }
}
