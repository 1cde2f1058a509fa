/*
 * Runs the death screen. ShowBox takes the killer's name and the map's relive rules, shows the
 * paid-revival button only where that mode is allowed, locks the return button for a wait period,
 * and starts a once-per-second UpdateTimer that sends an automatic revival when time runs out. The
 * map's reliveType string is searched for each mode's number. ShowBox and UpdateTimer each use the
 * first mode found in their own order, while BackResurrectRelife sends a request for every mode it
 * finds. Paid revival tries free revivals first, then a held item, then a ticket price, possibly
 * asking first through a MiracleConfirmBox. All requests go out through BacRelive.
 */
using System;
using UnityEngine;
using Net;


public class MiracleDeathTips : MonoBehaviour
{
    public GameObject m_ResurrectionBtn;
    public GameObject m_BackResurrectBtn;

    /// <summary>
    /// Its colour doubles as the lock marker. Gray means the return button is still in its wait
    /// period, and UpdateTimer compares against gray to decide between unlocking and showing
    /// seconds.
    /// </summary>
    private UISprite m_backResurrectSprite;

    public UILabel m_Killlabel;
    public UILabel m_Relivelabel;
    public UILabel m_TimeLabel;

    private UILabel m_ReliveModeLabel;
    /// <summary>
    /// Colour read from the prefab label at init and restored when the return button unlocks.
    /// </summary>
    private Color m_ReliveModeLabelNormalColor;
    private UIPanel m_panel;
    /// <summary>
    /// Seconds until the automatic revival, taken from the second '#' field of reliveTime.
    /// </summary>
    private int time = 20;

    /// <summary>
    /// Seconds until the return button unlocks, taken from the first '#' field of reliveTime. Both
    /// this and time stop at 0.
    /// </summary>
    private int canClickTime = 0;
    /// <summary>
    /// InitComponent is public and also runs from Awake. This flag turns every call after the first
    /// into a no-op.
    /// </summary>
    private bool init = false;
    /// <summary>
    /// Prompt box from the last paid-revival question. Once set, OnDisable uses it as the signal to
    /// hide the prompt panel.
    /// </summary>
    private MiracleConfirmBox confirm;

    /// <summary>
    /// Widgets are found by fixed child paths. The exit label's colour is recorded here as its
    /// normal colour before any graying.
    /// </summary>
    public void InitComponent()
    {
        if (init) return;
        Transform range = transform;
        m_Killlabel = range.FindChild("UI_Ink/Label").GetComponent<UILabel>();
        m_Relivelabel = range.FindChild("Grid/Lab_VIP").GetComponent<UILabel>();
        m_TimeLabel = range.FindChild("Grid/UI_Ink_CountDown/Label").GetComponent<UILabel>();
        m_ResurrectionBtn = range.FindChild("Grid/UI_Btn_Revival").gameObject;
        m_BackResurrectBtn = range.FindChild("Grid/UI_Btn_Exit").gameObject;
        m_backResurrectSprite = m_BackResurrectBtn.GetComponent<UISprite>();
        m_ReliveModeLabel = range.FindChild("Grid/UI_Btn_Exit/Label").GetComponent<UILabel>();
        m_ReliveModeLabelNormalColor = m_ReliveModeLabel.color;
        grid = range.FindChild("Grid").GetComponent<UIGrid>();

        m_panel = this.GetComponent<UIPanel>();

        init = true;
    }

    private void Awake()
    {
        InitComponent();
    }

    public void Start()
    {
        UIEventListener.Get(m_ResurrectionBtn).onClick = ResurrectionRelife;
        UIEventListener.Get(m_BackResurrectBtn).onClick = BackResurrectRelife;
    }

    /// <summary>
    /// Priority: remaining free revivals, then the held item (only on maps listing
    /// NoSynthesisRelive), then paying with tickets. Without free revivals, a map that does not
    /// list NoSynthesisRelive sends nothing here.
    /// </summary>
    public void ResurrectionRelife(GameObject go)
    {
        SetButtonState(false);

        // OnEnable hides the guide camera during a guide step; either revival click turns it back
        // on.
        if (!MiracleNewGuidelManerger.Instance.mcamera.activeSelf)
        {
            MiracleNewGuidelManerger.Instance.cameraact = true;
            MiracleNewGuidelManerger.Instance.mcamera.SetActive(true);
        }

        //剩余免费复活次数
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.GetFreeReliveTimes() > 0)
        {
            // Free revivals apply on any map, before the mode check below.
            BacRelive((uint)ReliveType.FreeRelive);
            return;
        }

        // Matching is by substring: the mode's number as text is searched for anywhere in
        // reliveType, so "3" also matches inside "13".
        if (this.mapinfo.reliveType.IndexOf(((int)ReliveType.NoSynthesisRelive).ToString()) != -1)
        {
            //服务器已经做了复活丹物品的减少,如果道具不够减少,就会扣除点卷
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(2023) > 0)
            {
                BacRelive((uint)ReliveType.NoSynthesisRelive);
                return;
            }

            // The '#'-separated price table is indexed by how many revivals were already bought,
            // and past its end the last price repeats. For example, with "10#20#50", reliveTimes 1
            // gives 20 and reliveTimes 5 gives 50.
            int useMoney = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket;
            int reliveTimes = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.reliveTimes;
            ConstData constData = InfoMgr<ConstData>.Instance.GetInfo((int)ConstDefineId.PayforReliveOutBattle);
            string[] purchaseTimes = constData.constdata.Split(new char[] { '#' });
            string purchaseConstant = string.Empty;
            if (reliveTimes >= purchaseTimes.Length)
            {
                purchaseConstant = purchaseTimes[purchaseTimes.Length - 1];
            }
            else
            {
                purchaseConstant = purchaseTimes[reliveTimes];
            }

            // The price gets one colour tag when the tickets cover it and another when they do
            // not. This uses the same >= test that YAction uses.
            string symbol = (useMoney >= int.Parse(purchaseConstant)) ? "[ecd7c3]" : "[ff0000]";

            string str = "";
            str += "[ecd7c3]";
            str += Singleton<MiracleLanguageManager>.Instance.GetText(1069, symbol + purchaseConstant + "[ecd7c3]");
            // The key is the UIDeathTips enum name, the same one passed to ShowBox below. Once the
            // player ticks the box and confirms, later deaths skip the prompt and go straight to
            // YAction.
            if (!Singleton<MiracleData>.Instance.twiceTipsHashSet.Contains((MiracleEnumType.UIType.UIDeathTips).ToString()))
            {
                // ShowPanel hands over the box in a callback. It is stored in confirm for the
                // depth changes and for OnDisable.
                MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, temp =>
                {
                    confirm = temp;
                    confirm.ShowBox(str,
                        () =>
                        {
                            YAction();
                            // After either answer, the box is pushed back behind this panel
                            // (render queue -5, depth -1).
                            confirm.ChangeDepth(m_panel.startingRenderQueue - 5, m_panel.depth - 1);
                        },
                        () =>
                        {
                            confirm.ChangeDepth(m_panel.startingRenderQueue - 5, m_panel.depth - 1);
                        },
                        true, (MiracleEnumType.UIType.UIDeathTips).ToString()
                        );
                    // Lifts the prompt above the death panel. For example, a death panel at queue
                    // 3000 and depth 10 puts the box at 3005 and depth 11.
                    confirm.ChangeDepth(m_panel.startingRenderQueue + 5, m_panel.depth + 1);
                });
            }
            else
            {
                YAction();
            }
        }
    }
    /// <summary>
    /// Recomputes the price from current tickets and revival count instead of reusing the prompt's
    /// figures. It then either opens the recharge page of the shop in front of this panel or sends
    /// the ticket revival.
    /// </summary>
    public void YAction()
    {
        int useMoney = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket;
        int reliveTimes = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.reliveTimes;
        ConstData constData = InfoMgr<ConstData>.Instance.GetInfo((int)ConstDefineId.PayforReliveOutBattle);
        string[] purchaseTimes = constData.constdata.Split(new char[] { '#' });
        string purchaseConstant = string.Empty;
        if (reliveTimes >= purchaseTimes.Length)
        {
            purchaseConstant = purchaseTimes[purchaseTimes.Length - 1];
        }
        else
        {
            purchaseConstant = purchaseTimes[reliveTimes];
        }
        // Only a price strictly above the tickets fails, so exactly enough tickets is accepted.
        if (int.Parse(purchaseConstant) > useMoney)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText((int)MessageID.tipsScoreNotEnough), true);
            if (MiracleUIAmouncement.Instance != null)
            {
                // Raises the announcement panel two depths above this one so the error tip is not
                // hidden behind the death screen.
                MiracleUIAmouncement.Instance.ChangeDepth(m_panel.depth + 2);
            }
            MiracleUIManager.Instance.ShowPanel<MiracleShopManager>(MiracleEnumType.UIType.UITreasureMall, Vector3.zero, shopmanger =>
            {
                shopmanger.ShowMainMail(3);
                shopmanger.m_recharge.ChangeDepth(m_panel.depth + 1, 0);
            });
        }
        else
        {
            BacRelive((uint)ReliveType.NoneCondticionRelive);
        }
    }

    /// <summary>
    /// Unlike the paid path, this sends one request for each mode found in reliveType, in the order
    /// below, so a map listing two of them sends two. The countdown is cancelled first so it cannot
    /// send again afterwards.
    /// </summary>
    public void BackResurrectRelife(GameObject go)
    {
        SetButtonState(false);


        CancelInvoke("UpdateTimer");
        if (!MiracleNewGuidelManerger.Instance.mcamera.activeSelf)
        {
            MiracleNewGuidelManerger.Instance.cameraact = true;
            MiracleNewGuidelManerger.Instance.mcamera.SetActive(true);
        }

        if (this.mapinfo.reliveType.IndexOf(((int)ReliveType.BackRelive).ToString()) != -1)
        {
            BacRelive((uint)ReliveType.BackRelive);
        }

        if (this.mapinfo.reliveType.IndexOf(((int)ReliveType.InsPos).ToString()) != -1)
        {
            BacRelive((uint)ReliveType.InsPos);
        }

        if (this.mapinfo.reliveType.IndexOf(((int)ReliveType.LuoLanPos).ToString()) != -1)
        {
            BacRelive((uint)ReliveType.LuoLanPos);
        }

        if (this.mapinfo.reliveType.IndexOf(((int)ReliveType.TimeRelive).ToString()) != -1)
        {
            BacRelive((uint)ReliveType.TimeRelive);
        }

        if (this.mapinfo.reliveType.IndexOf(((int)ReliveType.BattleRelive).ToString()) != -1)
        {
            BacRelive((uint)ReliveType.BattleRelive);
        }

        // Published after the requests, with neither sender nor payload.
        MiracleEventCenter.Instance.Publish<MiracleInstanceRewardEvt>(null, null);
    }
    /// <summary>
    /// Wraps the mode number in a relive request, serialises it through the ReliveMessage handler
    /// and passes the bytes to the network client.
    /// </summary>
    public void BacRelive(uint reliveType)
    {
        Proto.CmdReliveReq data = new Proto.CmdReliveReq();
        data.reliveType = reliveType;
        byte[] pstr = Message<ReliveMessage>.Instance.GetData(data);
        NetClient.Instance.SendData(pstr, true);
    }

    /// <summary>
    /// Called each time the player dies. It unlocks both buttons, stores the map info that the
    /// click handlers and the timer read later, and rebuilds the labels.
    /// </summary>
    public void ShowBox(string name, BigMapInfo info)
    {
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIVoiceInputTips))
        {
            MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIVoiceInputTips);
        }
        SetButtonState(true);
        this.mapinfo = info;

        // The paid-revival button and its cost line appear only on maps listing NoSynthesisRelive.
        if (info.reliveType.IndexOf(((int)ReliveType.NoSynthesisRelive).ToString()) == -1)
        {
            m_ResurrectionBtn.SetActive(false);
            m_Relivelabel.gameObject.SetActive(false);
        }
        else
        {
            m_ResurrectionBtn.SetActive(true);
            m_Relivelabel.gameObject.SetActive(true);
        }

        // Each branch grays out the return button, turns off its collider and reads reliveTime as
        // "unlock#revive"; for example, "5#20" gives canClickTime 5 and time 20. reliveTime needs
        // at least two integer fields or parsing throws. Only the first match in this order
        // applies, and with no match time and canClickTime keep their previous values.
        if (info.reliveType.IndexOf(((int)ReliveType.TimeRelive).ToString()) != -1)
        {
            m_ReliveModeLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText((int)MessageID.tipsBackToRevive);
            m_ReliveModeLabel.color = Color.gray;
            m_backResurrectSprite.color = Color.gray;
            m_BackResurrectBtn.GetComponent<BoxCollider>().enabled = false;
            time = (int.Parse(info.reliveTime.Split(new char[] { '#' })[1]));
            canClickTime = (int.Parse(info.reliveTime.Split(new char[] { '#' })[0]));
            m_TimeLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText((int)MessageID.tipsBackTimeToRevive, time);
        }
        else if (info.reliveType.IndexOf(((int)ReliveType.BackRelive).ToString()) != -1)
        {
            m_ReliveModeLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText((int)MessageID.tipsAutoBackToRevive);
            m_ReliveModeLabel.color = Color.gray;
            m_backResurrectSprite.color = Color.gray;
            m_BackResurrectBtn.GetComponent<BoxCollider>().enabled = false;
            time = (int.Parse(info.reliveTime.Split(new char[] { '#' })[1]));
            canClickTime = (int.Parse(info.reliveTime.Split(new char[] { '#' })[0]));
            m_TimeLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText((int)MessageID.tipsBackTimeToRevive, time);
        }
        else if (info.reliveType.IndexOf(((int)ReliveType.InsPos).ToString()) != -1)
        {
            m_ReliveModeLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText((int)MessageID.InsPos);
            m_ReliveModeLabel.color = Color.gray;
            m_backResurrectSprite.color = Color.gray;
            m_BackResurrectBtn.GetComponent<BoxCollider>().enabled = false;
            time = (int.Parse(info.reliveTime.Split(new char[] { '#' })[1]));
            canClickTime = (int.Parse(info.reliveTime.Split(new char[] { '#' })[0]));
            m_TimeLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText((int)MessageID.InsPosTime, time);
        }
        else if (info.reliveType.IndexOf(((int)ReliveType.LuoLanPos).ToString()) != -1)
        {
            m_ReliveModeLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText((int)MessageID.InsPos);
            m_ReliveModeLabel.color = Color.gray;
            m_backResurrectSprite.color = Color.gray;
            m_BackResurrectBtn.GetComponent<BoxCollider>().enabled = false;
            time = (int.Parse(info.reliveTime.Split(new char[] { '#' })[1]));
            canClickTime = (int.Parse(info.reliveTime.Split(new char[] { '#' })[0]));
            m_TimeLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText((int)MessageID.InsPosTime, time);
        }
        else if (info.reliveType.IndexOf(((int)ReliveType.BattleRelive).ToString()) != -1)
        {
            m_ReliveModeLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText((int)MessageID.InsPos);
            m_ReliveModeLabel.color = Color.gray;
            m_backResurrectSprite.color = Color.gray;
            m_BackResurrectBtn.GetComponent<BoxCollider>().enabled = false;
            time = (int.Parse(info.reliveTime.Split(new char[] { '#' })[1]));
            canClickTime = (int.Parse(info.reliveTime.Split(new char[] { '#' })[0]));
            m_TimeLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText((int)MessageID.InsPosReliveTime, time);
        }

        // Killer's name is passed into the localised text.
        m_Killlabel.text = Singleton<MiracleLanguageManager>.Instance.GetText((int)MessageID.tipsKilledBy, name);

        //剩余免费复活次数
        uint freeReliveTimes = Singleton<MiracleHero>.Instance.OnLineHeroRole.GetFreeReliveTimes();
        // Cost line priority: free revivals left, then held item count, then the ticket price.
        // This follows the order ResurrectionRelife uses.
        int ReliveCount = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(2023);
        string symbol1 = "[ecd7c3]";
        string symbol2 = "[ecd7c3]";
        if (freeReliveTimes > 0)
        {
            m_Relivelabel.text = symbol1 + Singleton<MiracleLanguageManager>.Instance.GetText((int)MessageID.tipsFreetime, symbol2 + freeReliveTimes.ToString() + symbol1);
        }
        else if (ReliveCount > 0)
        {
            m_Relivelabel.text = symbol1 + Singleton<MiracleLanguageManager>.Instance.GetText(652, symbol2 + ReliveCount.ToString() + symbol1);
        }
        else
        {
            int useMoney = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket;
            int reliveTimes = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.reliveTimes;
            ConstData constData = InfoMgr<ConstData>.Instance.GetInfo((int)ConstDefineId.PayforReliveOutBattle);
            string[] purchaseTimes = constData.constdata.Split(new char[] { '#' });
            string purchaseConstant = string.Empty;
            if (reliveTimes >= purchaseTimes.Length)
            {
                purchaseConstant = purchaseTimes[purchaseTimes.Length - 1];
            }
            else
            {
                purchaseConstant = purchaseTimes[reliveTimes];
            }

            // The colour is chosen the same way as in ResurrectionRelife, so the line matches what
            // the prompt would show.
            symbol2 = (useMoney >= int.Parse(purchaseConstant)) ? "[ecd7c3]" : "[ff0000]";
            m_Relivelabel.text = symbol1 + Singleton<MiracleLanguageManager>.Instance.GetText(1069, symbol2 + purchaseConstant + symbol1);
        }

        // Re-lays out the grid because the revive label may have been hidden or shown. The first
        // tick comes after 0.1 s and then every second; any older schedule is cancelled first.
        grid.Reposition();
        CancelInvoke("UpdateTimer");
        InvokeRepeating("UpdateTimer", 0.1f, 1f);
    }

    /// <summary>
    /// During a guide step the guide camera is hidden; the revival clicks turn it back on. Any open
    /// prompt box is closed so it does not sit over the death screen.
    /// </summary>
    public void OnEnable()
    {
        if (MiracleNewGuidelManerger.Instance.IsInStep())
        {
            MiracleNewGuidelManerger.Instance.cameraact = false;
            MiracleNewGuidelManerger.Instance.mcamera.SetActive(false);
        }

        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIPromptBox))
        {
            MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIPromptBox);
        }
    }

    /// <summary>
    /// Stops the countdown and hides the prompt panel if a prompt was ever shown. The task panel is
    /// then set to hidden during a story and visible otherwise.
    /// </summary>
    public void OnDisable()
    {
        CancelInvoke("UpdateTimer");

        if (null != this.confirm)
        {
            MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIPromptBox);
        }

        // With no hero role, the task panel handling is skipped.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole == null) return;

        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory)
        {
            if (MiracleTaskManager.Instance.gameObject.activeSelf)
            {
                MiracleTaskManager.Instance.gameObject.SetActive(false);
            }
        }
        else
        {
            if (MiracleTaskManager.Instance != null && !MiracleTaskManager.Instance.gameObject.activeSelf)
            {
                MiracleTaskManager.Instance.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Each tick rebuilds the return label and the time text, unlocks the return button once its
    /// wait is over, and sends the revival when time is 0. For example, with time 3 the ticks show
    /// 3, 2, 1, 0, and the fourth tick sends.
    /// </summary>
    public void UpdateTimer()
    {
        string str = "";
        // The countdown's revival is sent as the protocol's ReliveType (BackRelive 3...), as the exit sends it; the client's
        // own MiracleEnumType.ReliveType numbers them apart (BackRelive 1, the protocol's NoSynthesisRelive). With no mode
        // listed it sends 0, as before.
        ReliveType type = ReliveType.FreeRelive;
        if (this.mapinfo.reliveType.IndexOf(((int)ReliveType.BackRelive).ToString()) != -1)
        {
            str = Singleton<MiracleLanguageManager>.Instance.GetText((int)MessageID.tipsAutoBackToRevive);
            m_TimeLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText((int)MessageID.tipsRevive, time);
            type = ReliveType.BackRelive;
        }
        else if (this.mapinfo.reliveType.IndexOf(((int)ReliveType.BattleRelive).ToString()) != -1)
        {
            str = Singleton<MiracleLanguageManager>.Instance.GetText((int)MessageID.InsPos);
            m_TimeLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText((int)MessageID.InsPosReliveTime, time);
            type = ReliveType.BattleRelive;
        }
        else if (this.mapinfo.reliveType.IndexOf(((int)ReliveType.InsPos).ToString()) != -1)
        {
            str = Singleton<MiracleLanguageManager>.Instance.GetText((int)MessageID.InsPos);
            m_TimeLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText((int)MessageID.InsPosTime, time);
            type = ReliveType.InsPos;
        }
        else if (this.mapinfo.reliveType.IndexOf(((int)ReliveType.LuoLanPos).ToString()) != -1)
        {
            str = Singleton<MiracleLanguageManager>.Instance.GetText((int)MessageID.InsPos);
            m_TimeLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText((int)MessageID.InsPosTime, time);
            type = ReliveType.LuoLanPos;
        }
        else if (this.mapinfo.reliveType.IndexOf(((int)ReliveType.TimeRelive).ToString()) != -1)
        {
            str = Singleton<MiracleLanguageManager>.Instance.GetText((int)MessageID.tipsBackToRevive);
            m_TimeLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText((int)MessageID.tipsBackTimeToRevive, time);
            type = ReliveType.TimeRelive;
        }

        // Gray is the lock marker. Once canClickTime hits 0 the button is recoloured and clickable
        // again; while locked, the seconds are appended, as in "(4s)". After unlocking, neither
        // branch runs again.
        if (canClickTime <= 0 && m_backResurrectSprite.color == Color.gray)
        {
            m_ReliveModeLabel.color = m_ReliveModeLabelNormalColor;
            m_backResurrectSprite.color = Color.white;
            m_BackResurrectBtn.GetComponent<BoxCollider>().enabled = true;
        }
        else if (m_backResurrectSprite.color == Color.gray)
        {
            str += string.Format("({0}s)", canClickTime);
        }

        m_ReliveModeLabel.text = str;

        // Checked before the decrement, so the label shows 0 on the tick that sends. Both counters
        // stop at 0 afterwards.
        if (time == 0)
        {
            CancelInvoke("UpdateTimer");
            BacRelive((uint)type);
        }

        time--;
        if (time <= 0)
        {
            time = 0;
        }

        canClickTime--;
        if (canClickTime <= 0)
        {
            canClickTime = 0;
        }

    }

    private BigMapInfo mapinfo;
    private UIGrid grid;


    /// <summary>
    /// Disabling schedules OpenButtonState one second later, so repeated taps are ignored for that
    /// second. Enabling cancels the pending call and turns both colliders on. ShowBox then locks
    /// the return button again for timed modes.
    /// </summary>
    public void SetButtonState(bool state)
    {
        this.m_ResurrectionBtn.GetComponent<BoxCollider>().enabled = state;
        this.m_BackResurrectBtn.GetComponent<BoxCollider>().enabled = state;
        CancelInvoke("OpenButtonState");
        if (!state)
        {
            Invoke("OpenButtonState", 1f);
        }
    }

    /// <summary>
    /// Always re-enables the revival button, but the return button only once its wait is over,
    /// restoring its normal colours at the same time.
    /// </summary>
    public void OpenButtonState()
    {
        this.m_ResurrectionBtn.GetComponent<BoxCollider>().enabled = true;
        if (canClickTime <= 0)
        {
            m_ReliveModeLabel.color = m_ReliveModeLabelNormalColor;
            m_backResurrectSprite.color = Color.white;
            m_BackResurrectBtn.GetComponent<BoxCollider>().enabled = true;
        }
    }

}
