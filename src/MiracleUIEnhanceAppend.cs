/*
 * Drives the equipment "append" panel for one body slot of the online hero: it shows the next
 * step's item and coin cost, the attribute gain and the progress toward the level cap, and it
 * sends the append request to the server. SetAppendInfo is the entry point; it runs Init once,
 * stores the slot in m_position and fills the cost, attribute and auto-target widgets. Append does
 * the checks and sends CmdEnhancePowerOnReq. Auto mode is a loop driven by Invoke: AutoAppend
 * schedules AutoAppendEvt, which calls Append(null). The next step is scheduled only when
 * SetAppendInfo runs again while IsAutoAppend is set. CancelAutoAppendEvt ends the loop and
 * restores the button and the target menu.
 */
using UnityEngine;
using Proto;
using System.Collections.Generic;

public class MiracleUIEnhanceAppend : MonoBehaviour {
    private GameObject m_AppendBtn;
    private UISprite m_AppBtnSpr;
    private GameObject m_NedItemParent;
    /// <summary>
    /// 物品名称 (item name), tinted by the item's colour and followed by the enhance and append levels.
    /// </summary>
    private UILabel m_Title;         //物品名称
    private UILabel m_LabPrice;   //物品价格
    private UILabel m_LabLevel;   //强化等级
    private UILabel m_AppedTopLab;
    private UISlider m_Slider;
    private Transform m_thumb;
    private UISprite m_UpperSpr;
    /// <summary>
    /// Single-entry arrays; Init fills index 0 only, from the "Item01" node.
    /// </summary>
    private UISprite[] m_NedItem;
    private UISprite[] m_qulity;
    private UILabel[] m_NedCount;
    /// <summary>
    /// Attribute row widget; SetAttrValue writes the current value and the gain for the next level
    /// into it.
    /// </summary>
    public MiracleUIEquipBaseAttr m_BaseAttr;
    private GameObject m_money;
    /// <summary>
    /// needItem and needGold are written by SetNedAppendItem only when the item or coin falls
    /// short, and Append reads them to open the buy or exchange box.
    /// </summary>
    private ItemInfo needItem;
    private int needGold;
    /// <summary>
    /// Guards Init so the node lookups run once; SetAppendInfo and CancelAutoAppendEvt both call
    /// Init and rely on this guard.
    /// </summary>
    private bool init = false;
    /// <summary>
    /// Reset to true at the start of each SetAppendInfo call and cleared by SetNedAppendItem when
    /// the bag or coin is short, so they describe the slot shown last.
    /// </summary>
    private bool enoughItem = true;
    private bool enoughGold = true;
    /// <summary>
    /// Body slot shown in the panel; -1 means no slot, which makes Append return at once and
    /// SetAppendInfo show only the tip label.
    /// </summary>
    private int m_position = -1;
    /// <summary>
    /// Added to the equipment's appedAttr code to form the label id given to m_BaseAttr.SetValue,
    /// e.g. code 19 gives 1019.
    /// </summary>
    private int baseId = 1000;
    private GameObject m_appendAttr;
    private GameObject m_upper;
    private GameObject m_bottom;
    private GameObject m_labelTip;
    private GameObject m_process;
    private GameObject m_costTitle;
    private GameObject m_procTitle;
    private GameObject m_AutoAppendBtn;
    private GameObject m_AutoPanel;
    private GameObject m_AutoFlag;
    private GameObject m_AutoTicketBtn;
    private GameObject m_AutoSelectBtn;
    private UILabel m_AutoSelectLab;
    /// <summary>
    /// Five target-level entries ("1lev" to "5lev"); a lower index stands for a higher target, as
    /// worked out in SetCurrShowLev.
    /// </summary>
    private GameObject[] m_AutoLevGroup;
    private UILabel[] m_AutoLevLab;
    private UILabel m_AutoBtnLab;

    private GameObject m_AutoGroupGrid;
    private UIGrid m_GroupGrid;
    /// <summary>
    /// 每次自动强化间隔 (delay between auto steps), in seconds; Init derives it from config entry 283 times
    /// 0.001, so a stored 500 gives 0.5.
    /// </summary>
    private float m_time = 0;       // 每次自动强化间隔
    private GameObject m_progress;

    public GameObject AutoGroupGrid { get { return m_AutoGroupGrid; } }
    private bool isAutoAppend = false;

    /// <summary>
    /// The setter acts only when the value changes, and then swaps the auto button's caption
    /// between text 926 (running) and 1037 (idle).
    /// </summary>
    public bool IsAutoAppend
    {
        get { return isAutoAppend; }
        set {
            if (isAutoAppend != value)
            {
                isAutoAppend = value;
                if (value)
                {
                    m_AutoBtnLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(926);
                }
                else
                {
                    m_AutoBtnLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(1037);
                }
            }
        }
    }

    /// <summary>
    /// Finds every child widget by its path under this transform and builds the config-driven auto
    /// delay. It must run before Start, because Start hooks click handlers onto the buttons found
    /// here.
    /// </summary>
    public void Init()
    {
        if (!init)
        {
            init = true;
            Transform root = this.transform;
            m_time = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(283).constdata) * 0.001f;

            m_AutoAppendBtn = root.FindChild("UI_StrenghBG/AutoBuy/UI_Btn").gameObject;
            m_AutoBtnLab = root.FindChild("UI_StrenghBG/AutoBuy/UI_Btn/Lab_AutoStrengh").GetComponent<UILabel>();
            m_AutoPanel = root.FindChild("UI_StrenghBG/AutoBuy").gameObject;
            m_AutoFlag = root.FindChild("UI_StrenghBG/AutoBuy/Flag").gameObject;
            m_AutoTicketBtn = root.FindChild("UI_StrenghBG/AutoBuy/AutoTicket").gameObject;
            m_AutoSelectBtn = root.FindChild("UI_StrenghBG/AutoBuy/AutoLev").gameObject;
            m_AutoSelectLab = root.FindChild("UI_StrenghBG/AutoBuy/AutoLev/Lab").GetComponent<UILabel>();
            m_AutoGroupGrid = root.FindChild("UI_StrenghBG/AutoBuy/Group").gameObject;
            m_GroupGrid = m_AutoGroupGrid.GetComponent<UIGrid>();

            m_AutoLevGroup = new GameObject[5];
            m_AutoLevLab = new UILabel[5];
            for (int i = 0; i < m_AutoLevGroup.Length; i++)
            {
                // The child nodes are named "1lev" to "5lev", so slot i maps to node i+1; each one
                // calls ConfirmLev when clicked.
                m_AutoLevGroup[i] = root.FindChild("UI_StrenghBG/AutoBuy/Group/" + (i + 1).ToString() + "lev").gameObject;
                m_AutoLevLab[i] = root.FindChild("UI_StrenghBG/AutoBuy/Group/" + (i + 1).ToString() + "lev/Lab").GetComponent<UILabel>();

                UIEventListener.Get(m_AutoLevGroup[i]).onClick = ConfirmLev;
            }

            m_progress = root.FindChild("UI_StrenghBG/AutoBuy/UI_Btn/Fx_zidongqianghua_01").gameObject;
            // Adds SetRenderQueue to the auto-progress effect and sets its queue to 3200, so the
            // effect draws in a fixed order with the rest of the panel.
            SetRenderQueue setQueue = Singleton<ToolHelper>.Instance.AddComponent<SetRenderQueue>(m_progress);
            setQueue.isParticle = false;
            setQueue.SetQueue(3200);
            m_AppendBtn = root.FindChild("UI_StrenghBG/UI_Btn01").gameObject;
            m_AppBtnSpr = m_AppendBtn.GetComponent<UISprite>();
            m_NedItemParent = root.FindChild("UI_StrenghBG/Item01").gameObject;
            m_Slider = root.FindChild("UI_StrenghBG/UI_Profress/ProfressLine").GetComponent<UISlider>();
            m_thumb = root.FindChild("UI_StrenghBG/UI_Profress/ProfressLine/Sprite");
            m_BaseAttr = root.FindChild("PlaceInfoFrame/BasicProperty_BG/AppendAttr").GetComponent<MiracleUIEquipBaseAttr>();
            m_Title = root.FindChild("PlaceInfoFrame/BasicProperty_BG/Label").GetComponent<UILabel>();
            m_LabPrice = root.FindChild("UI_StrenghBG/UI_CoinFrame/Lab_Value").GetComponent<UILabel>();
            m_LabLevel = root.FindChild("UI_StrenghBG/UI_Profress/Label").GetComponent<UILabel>();
            m_AppedTopLab = root.FindChild("UI_StrenghBG/LabelAppendTop").GetComponent<UILabel>();
            m_money = root.FindChild("UI_StrenghBG/UI_CoinFrame").gameObject;
            // Coin frame starts hidden; SetAttrValue also hides it when the slot reaches the cap.
            m_money.SetActive(false);
            #region 追加材料
            m_NedCount = new UILabel[1];
            for (int i = 0; i < 1; i++)
            {
                m_NedCount[i] = root.FindChild("UI_StrenghBG/Item0" + (i + 1).ToString() + "/Label").GetComponent<UILabel>();
            }
            m_NedItem = new UISprite[1];
            m_qulity = new UISprite[1];
            for (int i = 0; i < 1; i++)
            {
                m_NedItem[i] = root.FindChild("UI_StrenghBG/Item0" + (i + 1).ToString() + "/Sprite").GetComponent<UISprite>();
                m_qulity[i] = root.FindChild("UI_StrenghBG/Item0" + (i + 1).ToString() + "/UI_Quality").GetComponent<UISprite>();
                // The cost item sprite doubles as a button; its GameObject name is set to the item
                // id in SetNedAppendItem, and OnClickSelectCostItem reads that name back.
                UIEventListener.Get(m_NedItem[i].gameObject).onClick = OnClickSelectCostItem;
            }
            #endregion
            m_UpperSpr = root.FindChild("PlaceInfoFrame/BasicProperty_BG/AppendAttr/Up").GetComponent<UISprite>();
            m_appendAttr = root.FindChild("PlaceInfoFrame/BasicProperty_BG/AppendAttr").gameObject;
            m_upper = root.FindChild("PlaceInfoFrame").gameObject;
            m_bottom = root.FindChild("UI_StrenghBG").gameObject;
            m_labelTip = root.FindChild("AppendTipLabel").gameObject;
            m_process = root.FindChild("UI_StrenghBG/UI_Profress").gameObject;
            m_costTitle = root.FindChild("UI_StrenghBG/Label02").gameObject;
            m_procTitle = root.FindChild("UI_StrenghBG/Label03").gameObject;
        }
    }
    /// <summary>
    /// Wires button clicks; the fields used here are null until Init has run.
    /// </summary>
    public void Start()
    {
        UIEventListener.Get(m_AppendBtn).onClick = Append;
        UIEventListener.Get(m_money).onClick = ShowItem;
        UIEventListener.Get(m_AutoAppendBtn).onClick = AutoAppend;
        UIEventListener.Get(m_AutoTicketBtn).onClick = AutoTicket;
        UIEventListener.Get(m_AutoSelectBtn).onClick = AutoShowSelect;
    }

    /// <summary>
    /// Listens for the auto-enhance error event only while the panel is enabled; OnDisable removes
    /// the listener again.
    /// </summary>
    public void OnEnable()
    {
        MiracleEventCenter.Instance.Register<MiracleAutoEnhanceEvt>(AutoAppendErrorEvt);
    }

    /// <summary>
    /// Disabling the panel stops any running auto loop and clears the ticket toggle, so auto mode
    /// or ticket use never carries over to the next time the panel opens.
    /// </summary>
    public void OnDisable()
    {
        CancelAutoAppendEvt();
        if (null != m_AutoFlag)
        {
            m_AutoFlag.SetActive(false);
        }

        MiracleEventCenter.Instance.Unregister<MiracleAutoEnhanceEvt>(AutoAppendErrorEvt);
    }

    /// <summary>
    /// On a server-side auto-enhance error the loop stops first, then the player is offered the way
    /// to the mall.
    /// </summary>
    public void AutoAppendErrorEvt(object O, MiracleAutoEnhanceEvt evt)
    {
        CancelAutoAppendEvt();
        GotoTicketCharge();
    }

    /// <summary>
    /// Opens a confirm box with text 626; confirming hides the prompt and opens the treasure mall,
    /// calling ShowMainMail(3) on it once the mall is shown.
    /// </summary>
    public void GotoTicketCharge()
    {
        MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, (box) =>
        {
            string des = Singleton<MiracleLanguageManager>.Instance.GetText(626);

            box.ShowBox(des, () =>
            {
                MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIPromptBox);
                MiracleUIManager.Instance.ShowPanel<MiracleShopManager>(MiracleEnumType.UIType.UITreasureMall, Vector3.zero,
                    (shopmanger) => {
                  shopmanger.ShowMainMail(3);
              });

            }, null, false, null, false, 0f, "", "", "", NGUIText.Alignment.Center, true, 0f, false);
        });
    }

    /// <summary>
    /// Sets the auto target from the clicked entry: (entries − index + current level / 10) × 10.
    /// With 5 entries, the entry at index 3 and powerOnlvl 23 this gives (5 − 3 + 2) × 10 = 40, the
    /// same number SetCurrShowLev wrote on that entry's label.
    /// </summary>
    public void ConfirmLev(GameObject go)
    {
        BodyPositionData data = Singleton<MiracleHero>.Instance.OnLineHeroRole.bodyData[(uint)m_position];
        if (data != null)
        {
            // The menu closes as soon as a choice is made.
            m_AutoGroupGrid.SetActive(false);
            int index = System.Array.IndexOf(m_AutoLevGroup, go);
            Singleton<MiracleData>.Instance.Autoappendlev = (m_AutoLevGroup.Length - index + ((int)data.powerOnlvl / 10))*10;
            m_AutoSelectLab.text = "+" + Singleton<MiracleData>.Instance.Autoappendlev.ToString();
        }
    }

    /// <summary>
    /// go is non-null for a button click and null when SetAppendInfo asks for the next step. From
    /// idle it starts the loop; while running, a click stops it and a null call schedules one more
    /// step.
    /// </summary>
    public void AutoAppend(GameObject go)
    {
        if (m_AutoGroupGrid.activeSelf)
        {
            m_AutoGroupGrid.SetActive(false);
        }

        if (!IsAutoAppend)
        {
            // Any pending call is cancelled first so that at most one AutoAppendEvt is queued at a
            // time.
            if (IsInvoking("AutoAppendEvt"))
            {
                CancelInvoke("AutoAppendEvt");
            }
            Invoke("AutoAppendEvt", m_time);
            ShowProgress();
            // The manual append button is greyed while auto runs; Append also ignores manual
            // clicks in that state.
            m_AppBtnSpr.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(m_AppBtnSpr.atlas);
            // Set last, so the setter swaps the caption only after the loop is scheduled.
            IsAutoAppend = true;
        }
        else
        {
            if (null != go)
            {
                CancelAutoAppendEvt();
            }
            else
            {
                // Continuing the loop: queue the next step after m_time and keep the progress
                // effect visible.
                if (IsInvoking("AutoAppendEvt"))
                {
                    CancelInvoke("AutoAppendEvt");
                }
                Invoke("AutoAppendEvt", m_time);
                ShowProgress();
            }
            
        }
    }

    /// <summary>
    /// Invoke target, called by name through the string "AutoAppendEvt"; passing null marks the
    /// call as automatic for Append.
    /// </summary>
    public void AutoAppendEvt()
    {
        Append(null);
    }

    /// <summary>
    /// Toggles the use-ticket flag. Any running auto loop stops, so a changed setting only takes
    /// effect on the next start.
    /// </summary>
    public void AutoTicket(GameObject go)
    {
        if (null != m_AutoFlag)
        {
            m_AutoFlag.SetActive(!m_AutoFlag.activeSelf);
        }

        CancelAutoAppendEvt();
    }

    //使用追加卷
    public bool IsUseTicket()
    {
        return (null != m_AutoFlag && m_AutoFlag.activeSelf);
    }

    /// <summary>
    /// Opening or closing the target menu also stops auto mode.
    /// </summary>
    public void AutoShowSelect(GameObject go)
    {
        m_AutoGroupGrid.SetActive(!m_AutoGroupGrid.activeSelf);
        CancelAutoAppendEvt();
    }

    /// <summary>
    /// The activeSelf checks avoid calling SetActive when the effect is already in the wanted
    /// state.
    /// </summary>
    public void ShowProgress()
    {
        if (!m_progress.activeSelf)
        {
            m_progress.SetActive(true);
        }
    }

    public void HideProgress()
    {
        if (m_progress.activeSelf)
        {
            m_progress.SetActive(false);
        }
    }

    /// <summary>
    /// Does nothing unless auto mode is on. It removes the queued step, restores the normal button
    /// atlas, hides the effect and clears the flag.
    /// </summary>
    public void CancelAutoAppendEvt()
    {
        if (IsAutoAppend)
        {
            // Init runs before the widgets are touched, since this can be reached from OnDisable
            // and event callbacks.
            Init();
            if (IsInvoking("AutoAppendEvt"))
            {
                CancelInvoke("AutoAppendEvt");
            }
            m_AppBtnSpr.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(m_AppBtnSpr.atlas);
            HideProgress();
            IsAutoAppend = false;

            // Runs after IsAutoAppend is cleared, because SetCurrShowLev returns at once while
            // auto is on. This rebuilds the target menu for the slot's current level.
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.bodyData.ContainsKey((uint)m_position))
            {
                BodyPositionData data = Singleton<MiracleHero>.Instance.OnLineHeroRole.bodyData[(uint)m_position];
                if (data != null)
                {
                    SetCurrShowLev((int)data.powerOnlvl);
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds the auto target menu for a slot at level curLev, and does nothing while auto runs
    /// or once curLev reaches the hero level's MaxAppendLev.
    /// </summary>
    public void SetCurrShowLev(int curLev)
    {
        if (IsAutoAppend)
        {
            return;
        }
        LevelInfo levInfo = InfoMgr<LevelInfo>.Instance.GetInfo((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.level);
        if (curLev < levInfo.MaxAppendLev)
        {
            if (IsAutoAppend)
            {
                m_AutoBtnLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(926);
            }
            else
            {
                m_AutoBtnLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(1037);
            }
            // Next multiple of ten above curLev, e.g. 23 gives 30 and 30 gives 40. The stored
            // target is raised to at least this value, so the target always lies above the current
            // level.
            int nextLev = (curLev / 10 + 1) * 10;
            if (Singleton<MiracleData>.Instance.Autoappendlev < nextLev)
            {
                Singleton<MiracleData>.Instance.Autoappendlev = nextLev;
            }
            m_AutoSelectLab.text = "+" + Singleton<MiracleData>.Instance.Autoappendlev.ToString();

            int MaxLev = 0;
            // Count of ten-level steps left to the cap, limited to the five entries. With cap 50
            // and curLev 23 this gives 5 − 2 = 3, so index = 2.
            int cal = levInfo.MaxAppendLev / 10 - curLev / 10;
            MaxLev = cal > m_AutoLevLab.Length ? m_AutoLevLab.Length : cal;

            int index = m_AutoLevLab.Length - MaxLev;

            // Entries below index are hidden. The rest are labeled (curLev/10 + 5 − i) × 10; in
            // the example, entries 2, 3 and 4 read 50, 40 and 30.
            for (int i = m_AutoLevLab.Length - 1; i >= 0; i--)
            {
                if (i < index)
                {
                    m_AutoLevGroup[i].SetActive(false);
                }
                else
                {
                    m_AutoLevLab[i].text = Singleton<MiracleLanguageManager>.Instance.GetText(6084, ((curLev / 10 + m_AutoLevLab.Length - i) * 10).ToString());
                    m_AutoLevGroup[i].SetActive(true);
                }
            }
            // The grid is repositioned after entries are hidden, so the visible ones close up.
            m_GroupGrid.Reposition();
        }
    }

    /// <summary>
    /// Coin frame click: opens the item info box for the ItemInfo with id 3.
    /// </summary>
    public void ShowItem(GameObject go)
    {
        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(3);
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, (m_BoxInfo) =>
        {
            m_BoxInfo.consumInfoBox.ShowBagConsumInfo(itemInfo, Vector3.zero);
        }
        );
    }

    /// <summary>
    /// The clicked sprite's name holds the cost item id, and the part before any '-' is parsed as
    /// that id. If the lookup fails nothing opens; otherwise the need box opens with
    /// RefreshAppendDetailInfo as its callback.
    /// </summary>
    public void OnClickSelectCostItem(GameObject go)
    {
        string[] stractName = go.name.Split('-');

        if (stractName.Length <= 0)
        {
            return;
        }

        ItemInfo iteminfo = InfoMgr<ItemInfo>.Instance.GetInfo(int.Parse(stractName[0]));
        if (iteminfo == null)
        {
            return;
        }

        Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(iteminfo, MiracleEnumType.UIType.UIPlayerInfo, RefreshAppendDetailInfo, false);
    }

    /// <summary>
    /// 刷新面板
    /// </summary>
    public void RefreshAppendDetailInfo()
    {
        // Asks the player info window's enhance view to redraw for the shown occupation and its
        // own stored position. It does nothing if that window or view is not present.
        MiracleUIPlayerInfo m_PlayerInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo);
        if (null != m_PlayerInfo && m_PlayerInfo.m_enhanceInfo)
        {
            m_PlayerInfo.m_enhanceInfo.UpdateEnhanceDetailInfo(Singleton<MiracleHero>.Instance.showOccupation, m_PlayerInfo.m_enhanceInfo.M_Position);
        }
    }
    /// <summary>
    /// 装备追加
    /// </summary>
    /// <param name="go"></param>
    public void Append(GameObject go)
    {
        // No slot is selected.
        if (m_position == -1)
        {
            return;
        }
        // A manual click during auto mode is ignored; only the scheduled null call goes on.
        if (null != go && IsAutoAppend)
        {
            return;
        }

        BodyPositionData data = Singleton<MiracleHero>.Instance.OnLineHeroRole.bodyData[(uint)m_position];
        if (IsAutoAppend)
        {
            // In auto mode the loop ends once the slot reaches the chosen target level; otherwise
            // the progress effect is hidden until the next step is scheduled.
            if (data.powerOnlvl >= Singleton<MiracleData>.Instance.Autoappendlev)
            {
                CancelAutoAppendEvt();
                return;
            }
            HideProgress();
        }
        
        // 自动追加
        if (IsUseTicket())
        {
            SendEnhancePowerMsg();
            return;
        }

        #region
        // A missing item opens the buy box. Its callback redraws the enhance view, and auto mode
        // stops.
        if (!enoughItem)
        {
            Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(needItem, MiracleEnumType.UIType.UIPlayerInfo, () =>
            {
                MiracleUIPlayerInfo m_PlayerInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo);
                if (null != m_PlayerInfo && m_PlayerInfo.m_enhanceInfo)
                {
                    m_PlayerInfo.m_enhanceInfo.UpdateEnhanceDetailInfo(Singleton<MiracleHero>.Instance.showOccupation, m_PlayerInfo.m_enhanceInfo.M_Position);
                }
            }, true);
            CancelAutoAppendEvt();
            return;
        }

        if (!enoughGold)
        {
            // A coin shortfall opens the exchange box for needGold; on success that box calls
            // SendEnhancePowerMsg directly.
            Singleton<MiracleShopData>.Instance.OpenExChangeBox(needGold, 1, SendEnhancePowerMsg);
            CancelAutoAppendEvt();
            return;
        }
#endregion

        // Also checked on manual clicks, so a slot at the hero's cap or at the stored target sends
        // nothing.
        if (AppendCompleteMax(data.powerOnlvl))
        {
            CancelAutoAppendEvt();
            return;
        }

        SendEnhancePowerMsg();
    }

    /// <summary>
    /// True when powerLev reaches the hero level's MaxAppendLev or the stored auto target; e.g.
    /// with cap 50 and target 30, level 30 gives true.
    /// </summary>
    public bool AppendCompleteMax(uint powerLev)
    {
        LevelInfo levInfo = InfoMgr<LevelInfo>.Instance.GetInfo((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.level);
        return (powerLev >= levInfo.MaxAppendLev || powerLev >= Singleton<MiracleData>.Instance.Autoappendlev);
    }

    /// <summary>
    /// Builds the append request for the current slot, marked with the ticket flag, then serialises
    /// it through EquipAppendMessage and sends the bytes.
    /// </summary>
    public void SendEnhancePowerMsg()
    {
        CmdEnhancePowerOnReq cmd = new CmdEnhancePowerOnReq();
        cmd.pos = (uint)m_position;
        cmd.useTicket = IsUseTicket();
        byte[] sendMsg = Message<EquipAppendMessage>.Instance.GetData<Proto.CmdEnhancePowerOnReq>(cmd);
        Net.NetClient.Instance.SendData(sendMsg);
    }

    /// <summary>
    /// Entry point for showing a slot; pos −1 clears the panel. When called during auto mode it
    /// also drives the loop, either stopping at the cap or target or scheduling the next step.
    /// </summary>
    public void SetAppendInfo(int pos)
    {       
        Init();
        // The shortage flags are reset before SetNedAppendItem, which can only set them to false.
        enoughItem = true;
        enoughGold = true;
        m_position = pos;

        if (pos != -1)
        {
            m_appendAttr.gameObject.SetActive(true);
            m_upper.gameObject.SetActive(true);
            m_bottom.gameObject.SetActive(true);
            m_labelTip.gameObject.SetActive(false);

            BodyPositionData data = Singleton<MiracleHero>.Instance.OnLineHeroRole.bodyData[(uint)pos];
            MiracleItemInfo item = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(Singleton<MiracleHero>.Instance.showOccupation)[(uint)pos];
            // The cost row is keyed by the next level (powerOnlvl + 1), because it prices the step
            // about to be taken.
            AppendInfo appInfo = InfoMgr<AppendInfo>.Instance.GetInfo((int)data.powerOnlvl + 1);
            LevelInfo levInfo = InfoMgr<LevelInfo>.Instance.GetInfo((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.level);
            EquipBaseInfo equip = InfoMgr<EquipBaseInfo>.Instance.GetInfo(item.infoId);
            SetAppendLevel((int)data.powerOnlvl, levInfo.MaxAppendLev);
            SetNedAppendItem(appInfo, levInfo);
            SetAttrValue(data, equip, levInfo);
            // Called after SetAppendLevel and SetNedAppendItem. It does nothing while auto runs,
            // which keeps the target menu fixed during a run.
            SetCurrShowLev((int)data.powerOnlvl);
            ItemInfo itinfo = InfoMgr<ItemInfo>.Instance.GetInfo(item.infoId);
            m_Title.color = Singleton<ToolHelper>.Instance.GetRGBColor(itinfo.color);
            // The name is followed by "+N" only when enhancelvl > 0, and by text 920 with the
            // append level only when powerOnlvl > 0.
            m_Title.text = Singleton<MiracleLanguageManager>.Instance.GetText(itinfo.nameID) + (data.enhancelvl > 0 ? ("+" + data.enhancelvl.ToString()) : "")
                          + ((data.powerOnlvl > 0) ? (Singleton<MiracleLanguageManager>.Instance.GetText(920,data.powerOnlvl)) : "");
            if (IsAutoAppend)
            {
                if (AppendCompleteMax(data.powerOnlvl))
                {
                    CancelAutoAppendEvt();
                    return;
                }
                // A null go makes AutoAppend take its "continue" branch and queue the next step.
                AutoAppend(null);
            }
        }
        else
        {
            m_appendAttr.gameObject.SetActive(false);
            m_upper.gameObject.SetActive(false);
            m_bottom.gameObject.SetActive(false);
            m_labelTip.gameObject.SetActive(true);
        } 
    }
    /// <summary>
    /// Sets the fill to curLev/maxLev, e.g. 23/50 = 0.46. A cap of 0 gives 0 instead of dividing by
    /// zero. The thumb is hidden when the fill is at 0.01 or below.
    /// </summary>
    public void SetAppendLevel(int curLev, int maxLev)
    {
        m_Slider.value = maxLev == 0 ? 0 : (float)curLev / (float)maxLev;
        m_LabLevel.text = curLev.ToString() + "/" + maxLev.ToString();
        m_thumb.gameObject.SetActive((m_Slider.value > 0.01f));
    }

    /// <summary>
    /// Returns the LevelInfo with the lowest id among those whose MaxAppendLev is higher than
    /// levInfo's, i.e. the first hero level that raises the cap. Returns null when no level does.
    /// </summary>
    public LevelInfo NextAppendLev(LevelInfo levInfo)
    {
        List<LevelInfo> levLst = new List<LevelInfo>(InfoMgr<LevelInfo>.Instance.InfoDic.Values);
        List<LevelInfo> nextLevLst = levLst.FindAll(info => info.MaxAppendLev > levInfo.MaxAppendLev);
        if (nextLevLst.Count > 0)
        {
            nextLevLst.Sort(
                (LevelInfo temp1, LevelInfo temp2) =>
                {
                    if (temp1.id < temp2.id)
                    {
                        return -1;
                    }
                    else if (temp1.id == temp2.id)
                    {
                        return 0;
                    }
                    else
                    {
                        return 1;
                    }
                }
            );
            return nextLevLst[0];
        }
        return null;
    }

    /// <summary>
    /// Picks one of three layouts: no cost row for the next step, a step above the hero's cap, or a
    /// normal step. In the normal layout it shows the item and coin cost and records any shortage.
    /// </summary>
    public void SetNedAppendItem(AppendInfo appInfo, LevelInfo levInfo)
    {
        if (appInfo != null)
        {
            // The step is beyond the cap, so the cost widgets and controls are hidden. Text 513
            // names the level, from NextAppendLev, where the cap rises; text 217 is shown if no
            // level raises it.
            if (levInfo.MaxAppendLev < appInfo.level)
            {
                if (m_LabPrice.gameObject.activeSelf)
                {
                    m_LabPrice.gameObject.SetActive(false);
                }
                if (m_NedItemParent.gameObject.activeSelf)
                {
                    m_NedItemParent.SetActive(false);
                }
                LevelInfo topAppendlevInfo = NextAppendLev(levInfo);
                if (topAppendlevInfo != null)
                {
                    m_AppedTopLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(513, Singleton<ToolHelper>.Instance.GetCurLvlShowName(topAppendlevInfo.id));
                }
                else
                {
                    m_AppedTopLab.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(217);
                }
                if (!m_AppedTopLab.gameObject.activeSelf)
                {
                    m_AppedTopLab.gameObject.SetActive(true);
                }
                if (m_procTitle.activeSelf)
                {
                    m_procTitle.SetActive(false);
                }
                if (m_costTitle.activeSelf)
                {
                    m_costTitle.SetActive(false);
                }
                if (m_AppendBtn.activeSelf)
                {
                    m_AppendBtn.SetActive(false);
                }
                if (m_AutoPanel.activeSelf)
                {
                    m_AutoPanel.SetActive(false);
                }
                if (m_process.activeSelf)
                {
                    m_process.SetActive(false);
                }
                if (m_AutoGroupGrid.activeSelf)
                {
                    m_AutoGroupGrid.SetActive(false);
                }
                if (m_AutoSelectBtn.activeSelf)
                {
                    m_AutoSelectBtn.SetActive(false);
                }
            }
            else
            {
                ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(appInfo.id);
                int ItemCount = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(appInfo.id);
                // The sprite is renamed to the item id so OnClickSelectCostItem can recover it.
                m_NedItem[0].name = appInfo.id.ToString();
                m_NedItem[0].spriteName = itemInfo.icon;
                Singleton<ToolHelper>.Instance.SetItemStaticQulity(itemInfo.color, m_qulity[0], null);
                // Shows "have/need"; e.g. 3 of 5 in the bag shows "3/5" in the short colour and
                // sets needItem and enoughItem.
                if (ItemCount >= appInfo.num)
                {
                    m_NedCount[0].color = Color.white;
                }
                else
                {
                    m_NedCount[0].color = Singleton<ToolHelper>.Instance.unEnoughColor;
                    needItem = itemInfo;
                    enoughItem = false;
                }
                m_NedCount[0].text = ItemCount.ToString() + "/" + appInfo.num.ToString();
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.coin >= appInfo.coin)
                {
                    m_LabPrice.color = Color.white;
                }
                else
                {
                    // needGold is the shortfall only, e.g. cost 1200 with 900 coin gives 300 for
                    // the exchange box.
                    needGold = (int)(appInfo.coin - Singleton<MiracleHero>.Instance.OnLineHeroRole.coin);
                    m_LabPrice.color = Singleton<ToolHelper>.Instance.unEnoughColor;
                    enoughGold = false;
                }
                if (!m_NedItemParent.gameObject.activeSelf)
                {
                    m_NedItemParent.SetActive(true);
                }
                m_LabPrice.text = appInfo.coin.ToString();
                if (m_AppedTopLab.gameObject.activeSelf)
                {
                    m_AppedTopLab.gameObject.SetActive(false);
                }
                if (!m_AppendBtn.activeSelf)
                {
                    m_AppendBtn.SetActive(true);
                }
                if (!m_AutoPanel.activeSelf)
                {
                    m_AutoPanel.SetActive(true);
                }
                if (!m_process.activeSelf)
                {
                    m_process.SetActive(true);
                }
                if (!m_procTitle.activeSelf)
                {
                    m_procTitle.SetActive(true);
                }
                if (!m_costTitle.activeSelf)
                {
                    m_costTitle.SetActive(true);
                }
                // The target menu always starts closed when a cost is shown.
                if (m_AutoGroupGrid.activeSelf)
                {
                    m_AutoGroupGrid.SetActive(false);
                }
                if (!m_AutoSelectBtn.activeSelf)
                {
                    m_AutoSelectBtn.SetActive(true);
                }
            }
        }
        else
        {
            // No cost row exists for the next level, so the panel shows text 217 and hides every
            // append control.
            m_AppedTopLab.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(217);
            if (!m_AppedTopLab.gameObject.activeSelf)
            {
                m_AppedTopLab.gameObject.SetActive(true);
            }
            if (m_AppendBtn.activeSelf)
            {
                m_AppendBtn.SetActive(false);
            }
            if (m_AutoPanel.activeSelf)
            {
                m_AutoPanel.SetActive(false);
            }
            if (m_AutoGroupGrid.activeSelf)
            {
                m_AutoGroupGrid.SetActive(false);
            }
            if (m_procTitle.activeSelf)
            {
                m_procTitle.SetActive(false);
            }
            if (m_costTitle.activeSelf)
            {
                m_costTitle.SetActive(false);
            }
            if (m_AutoSelectBtn.activeSelf)
            {
                m_AutoSelectBtn.SetActive(false);
            }
            if (m_NedItemParent.gameObject.activeSelf)
            {
                m_NedItemParent.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Fills the attribute row for the equipment's append attribute. Each appedAttr code (1, 19,
    /// 22, 25, 28, 48, 49) picks one column of EquipAppendAttrInfo, and any other code leaves the
    /// values at 0.
    /// </summary>
    public void SetAttrValue(BodyPositionData data, EquipBaseInfo equip, LevelInfo levInfo)
    {
        int lableAttrId = baseId + equip.appedAttr;
        EquipAppendAttrInfo appendAttr = InfoMgr<EquipAppendAttrInfo>.Instance.GetInfo((int)data.powerOnlvl);
        if (appendAttr != null)
        {   
            // Below the cap it shows the current value and the gain to the next row, e.g. life 120
            // now and 150 next shows 120 and 30, with the up arrow visible.
            if(data.powerOnlvl < levInfo.MaxAppendLev)
            {
                EquipAppendAttrInfo nextAppendAttr = InfoMgr<EquipAppendAttrInfo>.Instance.GetInfo((int)data.powerOnlvl+1);
                int nextSatteValue = 0;
                int curSateValue = 0;
                switch (equip.appedAttr)
                {
                    case 1:
                        {
                            nextSatteValue = nextAppendAttr.life - appendAttr.life;
                            curSateValue = appendAttr.life; ;
                        }
                        break;
                    case 19:
                        {
                            nextSatteValue = nextAppendAttr.minatk - appendAttr.minatk;
                            curSateValue = appendAttr.minatk; ;
                        }
                        break;
                    case 22:
                        {
                            nextSatteValue = nextAppendAttr.maxatk - appendAttr.maxatk;
                            curSateValue = appendAttr.maxatk; ;
                        }
                        break;
                    case 25:
                        {
                            nextSatteValue = nextAppendAttr.phydef - appendAttr.phydef;
                            curSateValue = appendAttr.phydef; ;
                        }
                        break;
                    case 28:
                        {
                            nextSatteValue = nextAppendAttr.magdef - appendAttr.magdef;
                            curSateValue = appendAttr.magdef; ;
                        }
                        break;
                    case 48:
                        {
                            nextSatteValue = nextAppendAttr.shot - appendAttr.shot;
                            curSateValue = appendAttr.shot; ;
                        }
                        break;
                    case 49:
                        {
                            nextSatteValue = nextAppendAttr.dodge - appendAttr.dodge;
                            curSateValue = appendAttr.dodge; ;
                        }
                        break;
                }
                if (!m_UpperSpr.gameObject.activeSelf)
                {
                    m_UpperSpr.gameObject.SetActive(true);
                }
                m_BaseAttr.SetValue(lableAttrId, curSateValue.ToString(), nextSatteValue.ToString());
            }
            else
            {
                // At the cap it shows only the current value, with no gain, and hides the arrow
                // and the coin frame.
                m_money.SetActive(false);
                m_UpperSpr.gameObject.SetActive(false);

                int curSateValue = 0;
                switch (equip.appedAttr)
                {
                    case 1:
                        {
                            curSateValue = appendAttr.life;
                        }
                        break;
                    case 19:
                        {
                            curSateValue = appendAttr.minatk;
                        }
                        break;
                    case 22:
                        {
                            curSateValue = appendAttr.maxatk;
                        }
                        break;
                    case 25:
                        {
                            curSateValue = appendAttr.phydef;
                        }
                        break;
                    case 28:
                        {
                            curSateValue = appendAttr.magdef;
                        }
                        break;
                    case 48:
                        {
                            curSateValue = appendAttr.shot;
                        }
                        break;
                    case 49:
                        {
                            curSateValue = appendAttr.dodge;
                        }
                        break;
                }
                m_BaseAttr.SetValue(lableAttrId, curSateValue.ToString(), string.Empty);
            }
        }
        else
        {
            // No row exists for the current level, as before any append; the current value stays 0
            // and the gain is the next row's full value.
            int nextSatteValue = 0;
            int curSateValue = 0;
            EquipAppendAttrInfo nextAppendAttr = InfoMgr<EquipAppendAttrInfo>.Instance.GetInfo((int)data.powerOnlvl+1);
            if (nextAppendAttr != null)
            {
                switch (equip.appedAttr)
                {
                    case 1:
                        {
                            nextSatteValue = nextAppendAttr.life;
                        }
                        break;
                    case 19:
                        {
                            nextSatteValue = nextAppendAttr.minatk;
                        }
                        break;
                    case 22:
                        {
                            nextSatteValue = nextAppendAttr.maxatk;
                        }
                        break;
                    case 25:
                        {
                            nextSatteValue = nextAppendAttr.phydef;
                        }
                        break;
                    case 28:
                        {
                            nextSatteValue = nextAppendAttr.magdef;
                        }
                        break;
                    case 48:
                        {
                            nextSatteValue = nextAppendAttr.shot;
                        }
                        break;
                    case 49:
                        {
                            nextSatteValue = nextAppendAttr.dodge;
                        }
                        break;
                }
            }
            if (!m_UpperSpr.gameObject.activeSelf)
            {
                m_UpperSpr.gameObject.SetActive(true);
            }
            m_BaseAttr.SetValue(lableAttrId, curSateValue.ToString(), nextSatteValue.ToString());
        }
    }
    //播放成功后动画
    public void CreateSucParticle()
    {
        GameObject particle = null;

        MiracleResourceManager.Instance.LoadAssetBundle("UI_effect/Fx_UI_qianghua_zhuijia_jinglian/Fx_UI_zhuijia_01", MiracleEnumType.TargetType.FX, typeof(GameObject), 
            (asset) =>
        {
            particle = (GameObject)asset;
            if (particle != null)
            {
                GameObject go = GameObject.Instantiate(particle, Vector3.zero, Quaternion.identity) as GameObject;
                // Parented to the slider, then scale and local position are reset so the effect
                // sits at the slider's origin.
                go.transform.parent = m_Slider.transform;
                go.transform.localScale = Vector3.one;
                go.transform.localPosition = Vector3.zero;
                // Layer 5 is set on the root and its direct children only; deeper descendants keep
                // their own layer.
                go.layer = 5;
                for (int i = 0; i < go.transform.childCount; i++)
                {
                    go.transform.GetChild(i).gameObject.layer = 5;
                }

                Renderer[] r = go.transform.GetComponentsInChildren<Renderer>();
                if (r != null && r.Length > 0)
                {
                    for (int i = 0; i < r.Length; i++)
                    {
                        if (r[i].sharedMaterial != null)
                        {
                            // Setting the queue on sharedMaterial changes the material asset, so
                            // every renderer that shares it draws at queue 3500.
                            r[i].sharedMaterial.renderQueue = 3500;
                        }
                    }
                }

                // The added component is given a destroyTime of 2.5 seconds.
                MiracleEffectDestroyTime des = go.AddComponent<MiracleEffectDestroyTime>();
                if (des != null)
                    des.destroyTime = 2.5f;
            }
        });
    }
}
