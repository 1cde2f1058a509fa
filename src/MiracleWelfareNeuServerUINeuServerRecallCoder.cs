/*
 * Shows a recall-code activity page. It fills labels for a code, a start time, an end time and a
 * description from an activity record. The player can copy the code to the clipboard, or open a
 * sub-panel where a typed code is sent to the server. Init finds the child widgets and wires the
 * click handlers once, and registers a network listener for the set-recall response, which
 * OnDestroy removes. Show and SetSelfActive both call Init first, so either can be the first call.
 */
using System;
using System.Text;
using UnityEngine;

public class MiracleWelfareNeuServerUINeuServerRecallCoder : MonoBehaviour, IMiracleWelfareNeuServerInterface
{
    public UILabel m_ReCallCoder;
    public UILabel m_startTime;
    public UILabel m_endTime;
    public UILabel m_activeDesc;

    public GameObject m_copy;
    public GameObject m_Input;
    public GameObject m_UseCoderPanel;
    public UIInput m_iptCoder;
    public GameObject m_btnUse;
    public GameObject m_btnClose;

    /// <summary>
    /// Set at the start of Init so that later calls from Show and SetSelfActive skip the lookups
    /// and do not add the handlers or the network listener a second time.
    /// </summary>
    private bool isInit = false;
    private Transform myTrans;

    public void Init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;

        myTrans = this.transform;

        // The public label and object fields are overwritten here by child lookups by path, so
        // values assigned in the inspector are replaced; a missing child path makes the chained
        // GetComponent or gameObject access throw.
        m_ReCallCoder = myTrans.FindChild("Label_Text").GetComponent<UILabel>();
        m_startTime = myTrans.FindChild("UI_Mark01/Label_Info").GetComponent<UILabel>();
        m_endTime = myTrans.FindChild("UI_Mark01/Label_Info1").GetComponent<UILabel>();
        m_activeDesc = myTrans.FindChild("UI_Mark02/Label_Info").GetComponent<UILabel>();

        m_copy = myTrans.FindChild("Btn_Go").gameObject;
        m_Input = myTrans.FindChild("Btn_Change").gameObject;

        m_UseCoderPanel = myTrans.FindChild("UIMediaGift").gameObject;
        // The code-entry panel starts hidden; OnInputReCoderClick shows it and the close button
        // hides it again.
        m_UseCoderPanel.SetActive(false);
        m_iptCoder = m_UseCoderPanel.transform.FindChild("ListBG/InputFrame/Label").GetComponent<UIInput>();
        m_btnUse = m_UseCoderPanel.transform.FindChild("BGText/UI_Btn").gameObject;
        m_btnClose = m_UseCoderPanel.transform.FindChild("BtnClose").gameObject;


        UIEventListener.Get(this.m_copy.gameObject).onClick = this.OnCopyReCoderClick;
        UIEventListener.Get(this.m_Input.gameObject).onClick = this.OnInputReCoderClick;

        UIEventListener.Get(this.m_btnUse.gameObject).onClick = this.OnuseReCoderClick;
        UIEventListener.Get(this.m_btnClose.gameObject).onClick = this.OnuseReCoderPanelCloseClick;

        // Added once per instance because of the isInit guard; OnDestroy removes this same handler
        // under the same section id.
        Net.EventDispatcher.Instance.AddEventListener((int)SectionID.CmdActivityRefluxSetRecallRloeRes, this.OnCmdActivityRefluxSetRecallRloeRes);
    }

    UnityEngine.TextEditor textEditor = new UnityEngine.TextEditor();

    /// <summary>
    /// Copies whatever Show last put on the code label; an empty label (no items, or the hero below
    /// the minimum level) shows a tip instead of copying.
    /// </summary>
    private void OnCopyReCoderClick(GameObject go)
    {
        DebugUtil.Log("copy coder");
        string text = this.m_ReCallCoder.text.ToString();
        if (string.IsNullOrEmpty(text))
        {
            DebugUtil.Log("您没有获得激活码！");
            MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(7604), true, false);
            return;
        }
        ClipboardManager.CopyToClipboard(text);
        MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(1135), true, false);
    }

    private void OnInputReCoderClick(GameObject go)
    {
        // Only activates the panel when it is not already active in the hierarchy; the input field
        // keeps its earlier text.
        if (!this.m_UseCoderPanel.activeInHierarchy)
        {
            this.m_UseCoderPanel.SetActive(true);
        }
        DebugUtil.Log(this.textEditor.SelectedText);
    }

    private void OnuseReCoderClick(GameObject go)
    {
        // The check uses the trimmed value, the same value the request sends.
        if (string.IsNullOrEmpty(m_iptCoder.value) || m_iptCoder.value.Trim().Length == 0)
        {
            MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(7525), true, false);
        }
        else
        {
            this.SendCmdActivityRefluxSetRecallRloeReq();
        }
    }

    public void OnuseReCoderPanelCloseClick(GameObject go)
    {
        this.m_UseCoderPanel.SetActive(false);
    }

    uint activeId;
    Proto.ActivityComment tempActivityComment;

    /// <summary>
    /// A null comment leaves every label as it was.
    /// </summary>
    public void Show(Proto.ActivityComment comment, bool isChangePage = false)
    {
        this.Init();
        if (comment != null)
        {
            this.activeId = comment.id;
            tempActivityComment = comment;
            // The code is shown only when there is at least one item and the hero's level is at
            // least jhmminLevel; e.g. a minimum of 30 with a hero at level 29 gives an empty
            // label. Only the first item's code bytes are used, decoded with the platform default
            // encoding.
            if (comment.actItems.Count > 0 && Singleton<MiracleHero>.Instance.OnLineHeroRole.level >= comment.jhmminLevel)
            {
                this.SetReCallCoderLaberl(Encoding.Default.GetString(comment.actItems[0].returnRoleCodeEntry.codes));
            }
            else
            {
                this.SetReCallCoderLaberl("");
            }

            this.SetStartTimeLabel(ToolHelper.Instance.ConverToUtctime(comment.begin));
            this.SetEndTimeLabel(ToolHelper.Instance.ConverToUtctime(comment.end));
            this.SetDesLabel(ToolHelper.Instance.ConvertByteToString(comment.commtn));
        }
    }

    public void SetReCallCoderLaberl(string coder)
    {
        this.m_ReCallCoder.text = coder;
    }

    public void SetStartTimeLabel(string startTimeStr)
    {
        this.m_startTime.text = startTimeStr;
    }

    public void SetEndTimeLabel(string endTimeStr)
    {
        this.m_endTime.text = endTimeStr;
    }

    public void SetDesLabel(string desc)
    {
        this.m_activeDesc.text = desc;
    }

    public void SetSelfActive(bool bState)
    {
        this.Init();
        if (this.gameObject.activeSelf != bState)
        {
            this.gameObject.SetActive(bState);
        }
    }

    /// <summary>
    /// 向服务器发送输入激活码
    /// </summary>
    public void SendCmdActivityRefluxSetRecallRloeReq()
    {
        Proto.CmdActivityRefluxSetRecallRloeReq req = new Proto.CmdActivityRefluxSetRecallRloeReq();
        // The trimmed input is sent as bytes in the platform default encoding, the same encoding
        // Show uses to decode codes for display.
        req.base64Code = System.Text.Encoding.Default.GetBytes(this.m_iptCoder.value.Trim());
        byte[] data = BaseMessage.Instance.GetData<Proto.CmdActivityRefluxSetRecallRloeReq>(req, (int)SectionID.CmdActivityRefluxSetRecallRloeReq);
        Net.NetClient.instance.SendData(data, true);
    }

    /// <summary>
    /// 输入激活码成功
    /// </summary>
    /// <param name="msg"></param>
    public void OnCmdActivityRefluxSetRecallRloeRes(Net.NetMsg msg)
    {
        // The stream is disposed after decoding; the tip appears for each response with this
        // section id, and if Deserialize throws no tip is shown.
        using (System.IO.MemoryStream msStream = new System.IO.MemoryStream(msg.data))
        {
            Proto.CmdActivityRefluxSetRecallRloeRes res = ProtoBuf.Serializer.Deserialize<Proto.CmdActivityRefluxSetRecallRloeRes>(msStream);
            MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(7527), true, false);
        }
    }

    public void OnDestroy()
    {
        Net.EventDispatcher.Instance.RemoveEventListener((int)SectionID.CmdActivityRefluxSetRecallRloeRes, this.OnCmdActivityRefluxSetRecallRloeRes);
    }
}
