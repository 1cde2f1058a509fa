/*
 * Drives the prompt shown when the hero dies inside an instance. ShowBox fills the labels from the
 * map's relive rules and from the hero's free relives, item 2023 count and ticket value, then
 * starts a once-per-second countdown. The revive button tries a free relive first, then the item,
 * then a relive priced from config 37, asking for confirmation unless twiceTipsHashSet already
 * holds this panel's name. The exit button confirms the same way before sending an instance-quit
 * request, and a countdown reaching zero sends relive type 4 by itself. ShowBox must run before
 * the buttons or the timer are used, since both read the mapinfo it stores.
 */
using Proto;
using System;
using UnityEngine;

public class MiracleDeathTipsInCopy : MonoBehaviour
{
    public GameObject m_ResurrectionBtn;
    public GameObject m_BackResurrectBtn;
    public UILabel m_Killlabel;
    public UILabel m_Relivelabel;
    public UILabel m_TimeLabel;
    private UILabel m_ReliveModeLabel;
    /// <summary>
    /// Countdown in seconds; ShowBox replaces the starting 20 with a value from the map's
    /// reliveTime before the timer runs.
    /// </summary>
    private int time = 20;
    /// <summary>
    /// Guards InitComponent so the child lookups run once, whether it is called from Awake or
    /// earlier by a caller.
    /// </summary>
    private bool init;
    /// <summary>
    /// Prompt box handed back by the panel callback; OnDisable checks that it is set before hiding
    /// the prompt panel too.
    /// </summary>
    private MiracleConfirmBox confirm;
    /// <summary>
    /// Stored by ShowBox and read later by the revive button and UpdateTimer.
    /// </summary>
    private BigMapInfo mapinfo;
    private UIGrid grid;
    private UIPanel m_panel;

    //是否弹出死亡界面
    public bool needShowTips;
    /// <summary>
    /// Caches widgets by fixed child paths under this object and overwrites the public fields, so
    /// anything assigned to them beforehand is replaced; a missing path fails as soon as
    /// GetComponent is called on the null result.
    /// </summary>
    public void InitComponent()
    {
        if (init) return;
        Transform root = transform;
        m_panel = root.GetComponent<UIPanel>();
        m_Killlabel = root.FindChild("UI_Ink/Label").GetComponent<UILabel>();
        m_Relivelabel = root.FindChild("Grid/Lab_VIP").GetComponent<UILabel>();
        m_TimeLabel = root.FindChild("Grid/UI_Ink_CountDown/Label").GetComponent<UILabel>();
        m_ResurrectionBtn = root.FindChild("Grid/UI_Btn_Revival").gameObject;
        m_BackResurrectBtn = root.FindChild("Grid/UI_Btn_Exit").gameObject;
        m_ReliveModeLabel = root.FindChild("Grid/UI_Btn_Exit/Label").GetComponent<UILabel>();
        grid = root.FindChild("Grid").GetComponent<UIGrid>();

        init = true;
        
    }
    void Awake()
    {
        InitComponent();
    }

    public void Start()
    {
        // Wired in Start, after Awake has cached the button objects.
        UIEventListener.Get(m_ResurrectionBtn).onClick = ResurrectionRelife;
        UIEventListener.Get(m_BackResurrectBtn).onClick = BackResurrectRelife;
    }

    public void ResurrectionRelife(GameObject go)
    {
        // Turns the guide camera back on if OnEnable switched it off for a guide step.
        if (!MiracleNewGuidelManerger.Instance.mcamera.activeSelf)
        {
            MiracleNewGuidelManerger.Instance.cameraact = true;
            MiracleNewGuidelManerger.Instance.mcamera.SetActive(true);
        }

        // Order of preference is free relive, then item 2023, then the ticket price; the first
        // that applies wins, and the free relive goes out as type 6, with BacRelive closing the
        // panel.
        if (MiracleHero.Instance.OnLineHeroRole.GetFreeReliveTimes() > 0)
        {                      
            //免费复活
            BacRelive(6);
            return;
        }
        // Substring test on the reliveType string, so the digit 1 anywhere in it enables this
        // relive; without it the button does nothing once free relives are gone.
        if (mapinfo.reliveType.IndexOf(1.ToString()) != -1)
        {
            if (MiracleHero.Instance.OnLineHeroRole.BackPack.GetItemCountByID(2023) > 0)
            {
                
                BacRelive(1);
                MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIDeathTipsInCopy);
            }
            else
            {
                int ticket = (int)MiracleHero.Instance.OnLineHeroRole.ticket;
                int resurtime = (int)MiracleHero.Instance.OnLineHeroRole.reliveTimes;
                // Config 37 holds a '#'-separated price list indexed by relives already used, and
                // past the end the last price repeats: with "10#20#50", reliveTimes 1 gives 20 and
                // reliveTimes 7 gives 50; int.Parse throws if an entry is not a number.
                ConstData data = InfoMgr<ConstData>.Instance.GetInfo(37);
                string[] constL = data.constdata.Split('#');
                string cost = string.Empty;
                if (resurtime >= constL.Length)
                {
                    cost = constL[constL.Length - 1];
                }
                else
                {
                    cost = constL[resurtime];
                }
                // Price shows in the normal colour when the ticket covers it and red when short;
                // the trailing tag restores the normal colour after the number.
                string color = ticket >= int.Parse(cost) ? "[ecd7c3]" : "[ff0000]";
                string tips = "[ecd7c3]";
                tips += MiracleLanguageManager.Instance.GetText(1069, color+cost+tips);

                Action<MiracleConfirmBox> callback = null;

                // When the set already holds this panel's type name, the prompt is skipped and
                // YAction runs at once.
                if(!MiracleData.Instance.twiceTipsHashSet.Contains(MiracleEnumType.UIType.UIDeathTipsInCopy.ToString()))
                {
                    MiracleUIManager.Instance.ShowPanel(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, callback ?? ((box) =>
                    {
                        confirm = box;

                        // Confirm runs YAction and cancel re-enables the buttons; both then drop
                        // the box back below this panel.
                        confirm.ShowBox(tips, () => { YAction(); confirm.ChangeDepth(m_panel.startingRenderQueue - 5, m_panel.depth - 1); },
                            () => { SetButtonState(true); confirm.ChangeDepth(m_panel.startingRenderQueue - 5, m_panel.depth - 1); }, true, MiracleEnumType.UIType.UIDeathTipsInCopy.ToString(), false);
                        // Raises the prompt 5 render-queue steps and one depth above this panel so
                        // it draws on top while open.
                        confirm.ChangeDepth(m_panel.startingRenderQueue + 5, m_panel.depth + 1);
                    }));
                }
                else
                {
                    YAction();
                }
            }
        }
    }

    /// <summary>
    /// Recomputes the price from config 37 the same way ResurrectionRelife does instead of
    /// receiving it. If the ticket falls short, it shows an error, opens the shop and leaves this
    /// panel open; otherwise it sends relive type 3.
    /// </summary>
    public void YAction()
    {
        int ticket = (int)MiracleHero.Instance.OnLineHeroRole.ticket;
        int resurtime = (int)MiracleHero.Instance.OnLineHeroRole.reliveTimes;
        ConstData data = InfoMgr<ConstData>.Instance.GetInfo(37);
        string[] constL = data.constdata.Split('#');
        string cost = string.Empty;
        if (resurtime >= constL.Length)
        {
            cost = constL[constL.Length - 1];
        }
        else
        {
            cost = constL[resurtime];
        }
        // Error tip is raised two depths above this panel and the shop page from ShowMainMail(3)
        // one above, and the buttons are re-enabled so the player can try again.
        if (int.Parse(cost) > ticket)
        {
            MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(90000502), true);
            MiracleUIAmouncement.Instance.ChangeDepth(this.gameObject.GetComponent<UIPanel>().depth + 2);
            MiracleUIManager.Instance.ShowPanel(MiracleEnumType.UIType.UIShopManger, Vector3.zero, callBack: delegate (MiracleShopManager shopmanger)
            {
                shopmanger.ShowMainMail(3);
                shopmanger.m_recharge.ChangeDepth(m_panel.depth + 1);
            });
            SetButtonState(true);
        }
        else
        {
            BacRelive(3);
            MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIDeathTipsInCopy);
        }
    }

    /// <summary>
    /// Serialises a relive request of the given type, sends it and closes the panel straight away
    /// without waiting for a reply.
    /// </summary>
    public void BacRelive(uint reliveType)
    {
        CmdReliveReq req = new CmdReliveReq();
        req.reliveType = reliveType; 
        byte[] data = Message<ReliveMessage>.Instance.GetData(req);

        Net.NetClient.Instance.SendData(data);
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIDeathTipsInCopy);
    }

    /// <summary>
    /// Shows the name through text 10 and sets the labels from the map's relive rules. It also
    /// restarts the countdown, cancelling any earlier one first so repeated calls do not stack
    /// timers.
    /// </summary>
    public void ShowBox(string name,BigMapInfo info)
    {
        SetButtonState(true);
        mapinfo = info;
        // The revive button and its price label appear only when reliveType contains the digit 1;
        // grid.Reposition below closes the gap left when they are hidden.
        if (info.reliveType.IndexOf(1.ToString()) == -1)
        {
            m_ResurrectionBtn.SetActive(false);
            m_Relivelabel.gameObject.SetActive(false);
        }
        else
        {
            m_ResurrectionBtn.SetActive(true);
            m_Relivelabel.gameObject.SetActive(true);
        }

        m_Killlabel.text = MiracleLanguageManager.Instance.GetText(10, name);
        uint time = MiracleHero.Instance.OnLineHeroRole.GetFreeReliveTimes();

        int itemcount = MiracleHero.Instance.OnLineHeroRole.BackPack.GetItemCountByID(2023);

        string color = "[ecd7c3]";
        string color2 = "[ecd7c3]";
        // Shows free relives left (text 11), else item count (text 652), else the ticket price
        // (text 1069), in the same order ResurrectionRelife tries them.
        if (time > 0)
        {
            m_Relivelabel.text = color + MiracleLanguageManager.Instance.GetText(11, color2+time.ToString()+color); 
        }
        else if (itemcount > 0)
        {
            m_Relivelabel.text = color + MiracleLanguageManager.Instance.GetText(652, color2 + itemcount.ToString() + color); 
        }
        else
        {
            int ticket = (int)MiracleHero.Instance.OnLineHeroRole.ticket;
            int resurtime = (int)MiracleHero.Instance.OnLineHeroRole.reliveTimes;
            ConstData data = InfoMgr<ConstData>.Instance.GetInfo(37);
            string[] constL = data.constdata.Split('#');
            string cost = string.Empty;
            if (resurtime >= constL.Length)
            {
                cost = constL[constL.Length - 1];
            }
            else
            {
                cost = constL[resurtime];
            }
            color2 = ticket >= int.Parse(cost) ? "[ecd7c3]" : "[ff0000]";
            m_Relivelabel.text = color + MiracleLanguageManager.Instance.GetText(1069, color2+cost+color); 
        }

        // The second '#'-separated field of reliveTime is the countdown, so "0#30" starts it at
        // 30; fewer than two fields throws.
        this.time = int.Parse(info.reliveTime.Split(new char[] { '#' })[1]);
        grid.Reposition();

        CancelInvoke("UpdateTimer");
        // The first tick runs immediately, so a 30-second countdown shows 29 at once and reaches 0
        // about 29 seconds later.
        InvokeRepeating("UpdateTimer", 0,1);
    }

    public void OnEnable()
    {
        // During a guide step the guide camera is hidden while this panel is up;
        // ResurrectionRelife switches it back on.
        if (MiracleNewGuidelManerger.Instance.IsInStep())
        {
            MiracleNewGuidelManerger.Instance.cameraact = false;
            MiracleNewGuidelManerger.Instance.mcamera.SetActive(false);
        }
    }

    public void OnDisable()
    {
        CancelInvoke("UpdateTimer");

        // confirm is only set once a prompt has been shown, so only then is the prompt panel
        // hidden along with this one.
        if(null != confirm)
        {
            MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIPromptBox);
        }

        // Whenever this panel goes away, the task panel is hidden during a story and shown
        // otherwise.
        if (MiracleHero.Instance.OnLineHeroRole.isInStory)
        {
            if (MiracleTaskManager.Instance.gameObject.activeSelf)
                MiracleTaskManager.Instance.gameObject.SetActive(false);
        }
        else
        {
            if (!MiracleTaskManager.Instance.gameObject.activeSelf)
                MiracleTaskManager.Instance.gameObject.SetActive(true);
        }
    }

    public void UpdateTimer()
    {
        // Clamped at 0 before display, so a late tick still shows 0.
        time--;
        if (time <= 0) time = 0;
        // Text is chosen by the first digit of reliveType found in the order 4, 2, 7, 8; 7 and 8
        // share text 1160, and with none of them the label is left unchanged.
        if (mapinfo.reliveType.IndexOf(4.ToString()) != -1)
        {
            m_TimeLabel.text = MiracleLanguageManager.Instance.GetText(676,time);
        }
        else if (mapinfo.reliveType.IndexOf(2.ToString()) != -1)
        {
            m_TimeLabel.text = MiracleLanguageManager.Instance.GetText(12, time);
        }
        else if (mapinfo.reliveType.IndexOf(7.ToString()) != -1)
        {
            m_TimeLabel.text = MiracleLanguageManager.Instance.GetText(1160, time);
        }
        else if (mapinfo.reliveType.IndexOf(8.ToString()) != -1)
        {
            m_TimeLabel.text = MiracleLanguageManager.Instance.GetText(1160, time);
        }

        // The timer is cancelled before sending so BacRelive(4) goes out once.
        if (time == 0)
        {
				//告诉服务器自动复活
				CancelInvoke("UpdateTimer");
				BacRelive(4);
        }
    }

    /// <summary>
    /// false disables both buttons and schedules OpenButtonState one second later; true enables
    /// them and cancels any pending re-enable.
    /// </summary>
    public void SetButtonState(bool state)
    {
        m_ResurrectionBtn.GetComponent<BoxCollider>().enabled = state;
        m_BackResurrectBtn.GetComponent<BoxCollider>().enabled = state;

        CancelInvoke("OpenButtonState");
        if (!state)
        {
            Invoke("OpenButtonState", 1);
        }
    }
    /// <summary>
    /// 开启按钮
    /// </summary>
    public void OpenButtonState()
    {
        m_ResurrectionBtn.GetComponent<BoxCollider>().enabled = true;
        m_BackResurrectBtn.GetComponent<BoxCollider>().enabled = true;
    }

    public void BackResurrectRelife(GameObject go)
    {
        PropConfirmBox();
    }
    /// <summary>
    /// 返回安全区
    /// </summary>
    public void PropConfirmBox()
    {
        // callback is null, so the lambda below is always the one passed to ShowPanel.
        Action<MiracleConfirmBox> callback = null;
        if (!MiracleData.Instance.twiceTipsHashSet.Contains(MiracleEnumType.UIType.UIDeathTipsInCopy.ToString()))
        {
            MiracleUIManager.Instance.ShowPanel(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, callback ?? ((box) =>
            {
                // Texts 9 and 897 are read directly from LanguageInfo rows, not through
                // MiracleLanguageManager and its missing-key fallback.
                string name = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(9).cn);
                box.m_flagText.text = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(897).cn);
                // Only confirm gets an action here; it drops the box below this panel and quits
                // the instance.
                box.ShowBox(name, () => 
                {
                    box.ChangeDepth(m_panel.startingRenderQueue - 5, m_panel.depth - 1);
                    QuitInstance();
                }, null, true, MiracleEnumType.UIType.UIDeathTipsInCopy.ToString(),false);
                box.ChangeDepth(m_panel.startingRenderQueue + 5, m_panel.depth + 1);
            }));
        }
        else
        {
            QuitInstance();
        }
    }

    public void QuitInstance()
    {
        // Sends an empty quit request and closes this panel without waiting for the server.
        CmdInstanceQuitReq req = new CmdInstanceQuitReq();
        byte[] data = Message<QuitInstanceMessage>.Instance.GetData(req);
        Net.NetClient.Instance.SendData(data);

        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIDeathTipsInCopy);
    }

    /// <summary>
    /// Bound to a toggle: needShowTips is true exactly when the toggle is off.
    /// </summary>
    public void StateChange(bool change)
    {
		DebugUtil.Log ("Toggle:" + change.ToString ());
        needShowTips = !change;
    }
}
