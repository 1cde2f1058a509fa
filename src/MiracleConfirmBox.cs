/*
 * Runs a reusable yes/no prompt panel. InitComponent finds the child widgets by hierarchy path on
 * Awake, Start wires the OK, cancel, close and checkbox clicks, and ShowBox sets up one showing:
 * message, buttons, an optional countdown and an optional progress bar. Each of the three click
 * handlers closes the panel through the UI manager, replaces guid, runs its stored callback and
 * then calls CloseBox. CloseBox restores the render queue that ShowBox saved, resets the button
 * labels and clears NotAction. The countdown calls the same handlers when it reaches zero. A
 * confirmed prompt with the checkbox ticked adds its key to a shared set, which callers such as
 * MiracleDeathTips check before prompting again.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class MiracleConfirmBox : MonoBehaviour
{
    /// <summary>
    /// Replaced with a new value on each ShowBox, each click and each CloseBox, so a saved copy
    /// that no longer matches shows the box has been reused or closed since.
    /// </summary>
    public Guid guid = Guid.Empty;
    public GameObject m_flag;
    public GameObject m_flagBg;
    public GameObject m_YBtn;
    public GameObject m_NBtn;
    public UILabel m_label;
    public UILabel m_flagText;
    public UIGrid m_grid;
    public UILabel m_cancelLabel;

    public System.Action YesAction;
    public System.Action NotAction;

    /// <summary>
    /// ShowBox resets this to true, and ChangeState keeps it the inverse of m_flag's active state,
    /// so it is false while the checkbox is ticked.
    /// </summary>
    private bool m_comfrim_tip = true;
    /// <summary>
    /// Button slots: with both buttons visible, cancel sits left and OK right. Without a yes
    /// callback, cancel moves to the middle slot.
    /// </summary>
    private Vector3 LeftPos = new Vector3(-100, -38, 0);
    private Vector3 RightPos = new Vector3(100, -38, 0);
    private Vector3 MiddlePos = new Vector3(0, -38, 0);
    /// <summary>
    /// Key that YesEvent stores in the shared twice-tips set when the checkbox is ticked. It is
    /// empty when ShowBox got no key or got showConfrimTips false.
    /// </summary>
    private string strKeyId = string.Empty;

    public UILabel m_title;

    public UILabel m_YesLabel;
    public UILabel m_NoLabel;

    public UISprite m_ProgressBar;
    public UISprite m_Thumb;
    public GameObject m_ProgressNode;

    private void Awake()
    {
        InitComponent();
    }

    /// <summary>
    /// Baseline panel settings captured once in InitComponent. OnMoveOut restores them on disable,
    /// so ChangeDepth overrides from callers do not carry over to the next showing.
    /// </summary>
    private int renderQuene = 0;
    private int depth = 0;
    private UIPanel m_panel;
    /// <summary>
    /// Every widget is looked up by a fixed child path, so renaming or moving a child in the prefab
    /// makes this throw on Awake. It also places the buttons in their two-button slots and records
    /// the panel's starting depth and render queue.
    /// </summary>
    public void InitComponent()
    {
        m_flag = this.transform.FindChild("Grid/Lab_Tips2/Sprite/Flag").gameObject;
        m_flagBg = this.transform.FindChild("Grid/Lab_Tips2/Sprite").gameObject;
        m_YBtn = this.transform.FindChild("UI_Btn_OK").gameObject;
        m_NBtn = this.transform.FindChild("UI_Btn_Cancel").gameObject;
        m_NBtn.transform.localPosition = LeftPos;
        m_YBtn.transform.localPosition = RightPos;
        m_cancelLabel = this.transform.FindChild("UI_Btn_Cancel/Label").GetComponent<UILabel>();
        m_label = this.transform.FindChild("Grid/Lab_Tips1").GetComponent<UILabel>();
        m_flagText = this.transform.FindChild("Grid/Lab_Tips2").GetComponent<UILabel>();
        m_title = this.transform.FindChild("UI_TipsFrame/Label").GetComponent<UILabel>();
        m_YesLabel = this.transform.FindChild("UI_Btn_OK/Label").GetComponent<UILabel>();
        m_NoLabel = this.transform.FindChild("UI_Btn_Cancel/Label").GetComponent<UILabel>();
        m_grid = this.transform.FindChild("Grid").GetComponent<UIGrid>();

        m_ProgressBar = this.transform.FindChild("Node/Line").GetComponent<UISprite>();
        m_Thumb = this.transform.FindChild("Node/Line/Deco").GetComponent<UISprite>();
        m_ProgressNode = this.transform.FindChild("Node").gameObject;

        m_panel = this.GetComponent<UIPanel>();
        depth = m_panel.depth;
        renderQuene = m_panel.startingRenderQueue;
    }

    public bool Comfrim_tip
    {
        get
        {
            return m_comfrim_tip;
        }
        private set
        {
            m_comfrim_tip = value;
        }
    }

    public void Start()
    {
        // onClick is assigned, not added to, so each of these objects carries only this one
        // handler from this class.
        UIEventListener.Get(m_YBtn).onClick = YesEvent;
        UIEventListener.Get(m_NBtn).onClick = NotEvent;
        UIEventListener.Get(m_flagBg).onClick = ChangeState;
        UIEventListener.Get(transform.FindChild("UI_Btn_Close").gameObject).onClick = OnClickClose;
    }

    /// <summary>
    /// 显示提示信息
    /// </summary>
    /// <param name="message">提示信息</param>
    /// <param name="YAction">选是回掉方法</param>
    /// <param name="NAction">选否回掉方法</param>
    /// <param name="showConfrimTips">是否要再次提示</param>
    /// <param name="noticeChangeState">再次提示的key值</param>
    /// <param name="isHaveTime">是带倒计时的</param>
    /// <param name="stopTime">时间(倒计时(s))</param>
    /// <param name="title">标题</param>
    /// <param name="Ylabel">是按钮文本</param>
    /// <param name="Nlabel">否按钮文本</param>
    /// <param name="stopNAction">弹出之后点击关闭,是否执行否的回调,倒计时结束之后的操作,默认为执行 NAction;如果是不执行NAction,就是执行YAction</param>
    /// <param name="txtStyle">文本左右对齐;提示文本出现位置(默认居中对齐);</param>
    /// <param name="process">设置进度条的进度</param>
    /// <param name="showProgress">显示进度条;是否显示进度条</param>
    public void ShowBox(string message, System.Action YAction = null, System.Action NAction = null,
        bool showConfrimTips = true, string noticeChangeState = null, bool isHaveTime = false, float stopTime = 0,string title = "",string Ylabel="",string Nlabel="",
        NGUIText.Alignment txtStyle = NGUIText.Alignment.Center, bool stopNAction = true, float process = 0, bool showProgress = false)
    {
        // The key is kept only when the checkbox is shown and a key is given. Otherwise the
        // previous caller's key is cleared so it cannot be recorded by this showing.
        if (showConfrimTips && !string.IsNullOrEmpty(noticeChangeState))
        {
            this.strKeyId = noticeChangeState;
        }
        else
        {
            this.strKeyId = string.Empty;
        }

        // Saved before the override below so CloseBox can put the panel back the way it was.
        oldRenderQueue = m_panel.startingRenderQueue;
        oldRenderQueueType = m_panel.renderQueue;

        // Over the arena or death-tips UI, the box gets a fixed starting render queue and is moved
        // forward in z so it draws above them. Rotation and scale are reset as well.
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIArena) || MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIDeathTips))
        {
            m_panel.renderQueue = UIPanel.RenderQueue.StartAt;
            m_panel.startingRenderQueue = 4100;
            this.transform.localPosition = new Vector3(0, 0, -500);
            this.transform.localRotation = Quaternion.identity;
            this.transform.localScale = Vector3.one;
        }

        this.guid = Guid.NewGuid();
        this.isOparation = false;

        if (this.m_flagText.gameObject.activeSelf != showConfrimTips)
        {
            this.m_flagText.gameObject.SetActive(showConfrimTips);
        }
        // The checkbox starts unticked on every showing, so "don't ask again" has to be chosen
        // anew each time.
        this.m_comfrim_tip = true;
        m_flag.SetActive(false);
        m_label.text = message;
        m_label.alignment = txtStyle;

        // The coroutine writes the labels at the end of the frame. The title is passed only inside
        // this check, so a title given without any button text is not applied.
        if (!string.IsNullOrEmpty(Ylabel) || !string.IsNullOrEmpty(Nlabel))
        {
            StartCoroutine(SetBtnLabel(title, Ylabel, Nlabel));
        }

        // With no yes callback, the OK button is hidden and cancel is centred. YesAction keeps
        // whatever it held from earlier calls.
        if (YAction == null)
        {
            if (m_YBtn.activeInHierarchy)
            {
                m_YBtn.SetActive(false);
            }
            m_NBtn.transform.localPosition = MiddlePos;
        }
        else
        {
            if (!m_YBtn.activeInHierarchy)
            {
                m_YBtn.SetActive(true);
            }

            YesAction = YAction;
            m_NBtn.transform.localPosition = LeftPos;
        }

        // The countdown ticks immediately and then once per second. Earlier schedules are
        // cancelled first so repeated ShowBox calls do not stack timers. stopNAction chooses which
        // button label shows the seconds and which handler fires at zero.
        if (isHaveTime)
        {
            this.time = stopTime;
            this.stopNAction = stopNAction;

            CancelInvoke("UpdateTimer");
            InvokeRepeating("UpdateTimer", 0.0f, 1f);

            if (stopNAction)
            {
                m_cancelLabel.spacingX = 0;
            }
            else
            {
                m_YesLabel.spacingX = 0;
            }
        }
        else
        {
            // Without a countdown, the cancel label gets its static text back and letter spacing
            // 8.
            CancelInvoke("UpdateTimer");
            m_cancelLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(662);
            m_cancelLabel.spacingX = 8;
        }

        if (showProgress)
        {
            m_ProgressNode.SetActive(true);
            // process is a percentage. For example, 50 gives fillAmount 0.5 and moves the thumb to
            // x = -5 + 308*50/100 = 149, so 0 to 100 maps the thumb from x -5 to x 303.
            m_ProgressBar.fillAmount = process / 100;
            m_Thumb.transform.localPosition = new Vector3(-5 + 308 * process / 100, 0, 0);

        }else
        {
            m_ProgressNode.SetActive(false);
        }
        
        // Assigned on every call, including with null, unlike YesAction.
        NotAction = NAction;
    }

    private float time;
    private bool stopNAction;

    /// <summary>
    /// Decrements before showing, so stopTime 5 shows 4, 3, 2, 1, 0 and fires on the fifth tick.
    /// Only an exact 0 triggers the handler, so stopTime is expected to be a positive whole number.
    /// </summary>
    public void UpdateTimer()
    {
        this.time--;

        if (stopNAction)
        {
            m_cancelLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(661, time);
        }
        else
        {
            m_YesLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(5904, time);
        }

        // Fires through the same handlers as a click, so the panel closes and CloseBox cancels the
        // repeat. The CancelInvoke below repeats that for the skip-CloseBox case in YesEvent.
        if (time == 0)
        {
            isOparation = true;
            if (stopNAction)
            {
                NotEvent(null);
            }
            else
            {
                YesEvent(null);
            }
            CancelInvoke("UpdateTimer");
        }
    }

    /// <summary>
    /// Lets a caller place the box relative to its own panel. OnMoveOut undoes this on disable, and
    /// CloseBox separately overwrites startingRenderQueue with the value ShowBox saved.
    /// </summary>
    public void ChangeDepth(int startAtRenderQuene, int dep)
    {
        m_panel.startingRenderQueue = startAtRenderQuene;
		m_panel.depth = dep;
    }

    public void ChangeState(GameObject go)
    {
        m_flag.SetActive(!m_flag.activeSelf);
        m_comfrim_tip = !m_flag.activeSelf;
    }

    /// <summary>
    /// The panel type the box was opened as, its root's name (UIPromptBox, UIConfirm...).
    /// </summary>
    MiracleEnumType.UIType BoxType
    {
        get
        {
            MiracleEnumType.UIType type;
            return System.Enum.TryParse(this.name, out type) ? type : MiracleEnumType.UIType.UIPromptBox;
        }
    }

    /// <summary>
    /// Order: close the panel, renew guid, run the callback, then record the key if the checkbox is
    /// ticked and a key was kept. The Contains check only avoids a redundant Add on the set.
    /// </summary>
    public void YesEvent(GameObject go)
    {
        MiracleUIManager.Instance.ClosePanel(this.BoxType);
        this.guid = Guid.NewGuid();
        isOparation = true;
        if (this.YesAction != null)
        {
            this.YesAction();
        }

        if (m_flag.activeSelf && !string.IsNullOrEmpty(this.strKeyId))
        {
            if (!Singleton<MiracleData>.Instance.twiceTipsHashSet.Contains(this.strKeyId))
            {
                Singleton<MiracleData>.Instance.twiceTipsHashSet.Add(this.strKeyId);
            }
        }

        // When the callback target's class name matches one of these, CloseBox is skipped, so the
        // render queue, button labels and NotAction stay as they are.
        if (YesAction != null && YesAction.Target != null)
        {
            if (YesAction.Target.GetType().Name == "MiracleDailyRewardActItem"
                || YesAction.Target.GetType().Name == "UIOnlinePracticePanel"
                || YesAction.Target.GetType().Name.IndexOf("TicketCheck") != -1)
            {
                return;
            }
        }
        CloseBox();
    }

    /// <summary>
    /// Same steps as OnClickClose. Neither the cancel path nor the close path records the checkbox
    /// key.
    /// </summary>
    public void NotEvent(GameObject go)
    {
        MiracleUIManager.Instance.ClosePanel(this.BoxType);
        this.guid = Guid.NewGuid();
        isOparation = true;
        if (this.NotAction != null)
        {
            this.NotAction();
        }

        CloseBox();
    }

    public void OnClickClose(GameObject go)
    {
        MiracleUIManager.Instance.ClosePanel(this.BoxType);
        this.guid = Guid.NewGuid();
        isOparation = true;
        if (this.NotAction != null)
        {
            this.NotAction();
        }

        CloseBox();
    }

    private int oldRenderQueue = 0;
    private UIPanel.RenderQueue oldRenderQueueType;
    /// <summary>
    /// YesAction is left in place here; only NotAction is cleared. Both button labels return to
    /// their default texts, and the cancel label's spacing returns to 8.
    /// </summary>
    public void CloseBox()
    {
        m_panel.renderQueue = oldRenderQueueType;
        m_panel.startingRenderQueue = oldRenderQueue;

        this.guid = Guid.NewGuid();
        
        m_YesLabel.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(66);
        m_NoLabel.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(67);
        m_NoLabel.spacingX = 8;

        this.NotAction = null;

        CancelInvoke("UpdateTimer");
    }

    //队伍状态改变;
    internal void RegisterMiracleTeamChangeEvt()
    {
    }
    /// <summary>
    /// Shows an error tip, then defers the teardown through Invoke, so the handler is unregistered
    /// on a later frame rather than inside the event call that reached it.
    /// </summary>
    public void OnMiracleTeamChangeEvt(object sender, MiracleTeamChangeEvt evt)
    {
        string errorStr = Singleton<MiracleLanguageManager>.Instance.GetText((int)ErrorId.refreshReady);
        MiracleUIManager.Instance.OpenErrorTips(errorStr, true);
        Invoke("UnRegisterMiracleTeamChangeEvt", 0.0001f);
    }

    /// <summary>
    /// Hides the prompt panel, resets the box's labels and render queue, and removes this handler
    /// from the event centre.
    /// </summary>
    public void UnRegisterMiracleTeamChangeEvt()
    {
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIPromptBox);
        CloseBox();
        MiracleEventCenter.Instance.Unregister<MiracleTeamChangeEvt>(OnMiracleTeamChangeEvt);
    }

    private bool isOparation = false;
    /// <summary>
    /// Waits for the end of the frame so these writes land after the rest of ShowBox. An empty
    /// argument leaves that label's current text. CloseBox later resets both button labels to their
    /// defaults.
    /// </summary>
    public IEnumerator SetBtnLabel(string title,string Ystr, string Nstr)
    {
        yield return new WaitForEndOfFrame();
        if (!string.IsNullOrEmpty(title))
        {
            m_title.text = title;
        }
        if (!string.IsNullOrEmpty(Ystr))
        {
            m_YesLabel.text = Ystr;
        }
        if (!string.IsNullOrEmpty(Nstr))
        {
            m_NoLabel.text = Nstr;
        }
        yield return new WaitForEndOfFrame();
        StopCoroutine("SetBtnLabel");
    }

    /// <summary>
    /// Restores the depth and render queue recorded in InitComponent. The null check covers an
    /// object without a UIPanel.
    /// </summary>
    public void OnMoveOut()
    {
        if (null != this.m_panel)
        {
            this.m_panel.startingRenderQueue = renderQuene;
            this.m_panel.depth = depth;
        }
    }

    public void OnDisable()
    {
        OnMoveOut();
    }
}
