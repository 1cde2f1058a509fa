/*
 * Runs a panel for reporting another player. Init finds the child widgets once and wires six
 * report-type buttons, and a click on one of them stores its index in type. OK raises the static
 * OnReportHandler, which Start points at this instance's handler. That handler turns the request
 * down if no type is chosen or the shared cooldown is still running; otherwise it sends the report
 * with the typed message and closes the panel. The server's reply clears the input and shows a
 * notice. OpenUI clears the selection each time the panel is shown.
 */
using Net;
using Newtonsoft.Json;
using Proto;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class MiracleUIReportManager : MonoBehaviour
{
    public delegate void ReportHandle(ulong roleid);

    public static event ReportHandle OnReportHandler;

    public UILabel lab_Name;
    public GameObject btn_close;
    public GameObject btn_ok;
    public GameObject btn_cancle;
    public UIInput input_msg;
    public ulong _roleId;

    public List<GameObject> btn_birght = new List<GameObject>();
    public GameObject btnGrid;
    private int type = -1;
    private Transform myTrans;
    public static uint lastReportStamp;
    private bool isInit;
    /// <summary>
    /// Raises the report event for roleId and then runs callback. The callback runs even when there
    /// is no subscriber or the handler turns the report down.
    /// </summary>
    public static void OnReportClick(ulong roleId, Action callback = null)
    {
        if (OnReportHandler != null)
        {
            OnReportHandler(roleId);
        }        
        if (callback != null)
        {
            callback();
        }
    }

    public void Awake()
    {
        Init();
    }

    public void Start()
    {
        UIEventListener.Get(btn_close).onClick = OnCloseClck;
        UIEventListener.Get(btn_cancle).onClick = OnCancleClck;
        UIEventListener.Get(btn_ok).onClick = OnOkClck;
        // Plain assignment replaces any earlier subscriber instead of adding to it, so only the
        // most recently started panel handles reports.
        OnReportHandler = MiracleUIReportManager_OnReportHandler;
        EventDispatcher.Instance.AddEventListener((ushort)SocialCmd.Report_Role_Res, CmdReportRoleRes);
    }

    public void OpenUI(ulong roleId, string roleName = "")
    {
        DebugUtil.Log("Open uiReport:" + roleId + " roleName:" + roleName);
        // Init runs here in case OpenUI is called before Awake; the isInit guard makes repeat
        // calls harmless.
        Init();
        _roleId = roleId;
        // Resetting type to -1 makes the player pick a category again for each report.
        type = -1;
        string text = string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(1219),roleName);
        lab_Name.text = text;
        for (int i = 0; i < btn_birght.Count; i++)
        {
            btn_birght[i].SetActive(false);
        }
    }

    /// <summary>
    /// Sends _roleId, which OpenUI set, and does not use the roleid argument.
    /// </summary>
    public void MiracleUIReportManager_OnReportHandler(ulong roleid)
    {
        if (type == -1)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(1220));
            return;
        }
        // lastReportStamp is static, so the cooldown is shared by every panel instance. It starts
        // at 0, so the first report passes once server time exceeds the configured constant.
        // Example: with a constant of 60 and a last report at 1000, a try at 1030 gives 30 < 60
        // and is rejected.
        if (Singleton<MiracleTime>.Instance.CurServerTime - lastReportStamp < int.Parse(InfoMgr<ConstData>.Instance.GetInfo((int)ConstType.C_GM_TIME).constdata))
        {
            DebugUtil.Log("<color=yellow>举报冷却中</color>");
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(1223));
            return;
        }
        // The stamp is set before the request is sent, so the cooldown starts even if no reply
        // comes.
        lastReportStamp = Singleton<MiracleTime>.Instance.CurServerTime;
        DebugUtil.Log("<color=red>举报请求</color>");
        CmdReportReq(_roleId);
        OnCloseClck(null);
    }

    public void OnCloseClck(GameObject go)
    {
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIReport);
    }

    public void OnCancleClck(GameObject go)
    {
        OnCloseClck(null);
    }

    public void OnOkClck(GameObject go)
    {
        OnReportClick(_roleId);
    }

    public void Init()
    {
        if (isInit) return;
        isInit = true;
        myTrans = transform;

        lab_Name = myTrans.FindChild("Label_Name").GetComponent<UILabel>();
        btn_close = myTrans.FindChild("BG/TitleBG/Sprite").gameObject;
        btn_cancle = myTrans.FindChild("Btn_Cancel").gameObject;
        btn_ok = myTrans.FindChild("Btn_OK").gameObject;
        input_msg = myTrans.FindChild("Input").GetComponent<UIInput>();
        btnGrid = myTrans.FindChild("BtnList/Grid").gameObject;
        // The loop runs i = 1..6 for BtnItem01..BtnItem06. Child 1 of each button is its
        // highlight, so btn_birght index 0..5 follows button order. The guard above keeps the list
        // from being filled twice.
        for (int i = 1; i < 7; i++)
        {
            UIEventListener.Get(btnGrid.transform.FindChild("BtnItem0" + i).gameObject).onClick = OnReportTypeClick;
            btn_birght.Add(btnGrid.transform.FindChild("BtnItem0" + i).GetChild(1).gameObject);
        }
    }

    public void OnReportTypeClick(GameObject go)
    {
        // The button's sibling index inside the grid becomes the report type. It also picks which
        // highlight to light, so the grid's child order must match btn_birght's order.
        int siblingIndex = go.transform.GetSiblingIndex();
        type = siblingIndex;
        for (int i = 0; i < btn_birght.Count; i++)
        {
            if (i == siblingIndex)
            {
                btn_birght[i].SetActive(true);
            }
            else
            {
                btn_birght[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// 举报
    /// </summary>
    public void CmdReportReq(ulong roleid)
    {
        CmdReportRoleReq request = new CmdReportRoleReq();
        request.roleId = roleid;
        // The handler has already rejected -1, so type reaches this cast only as a sibling index.
        request.type = (uint)type;
        request.context = Singleton<ToolHelper>.Instance.ConvertStringToByte(input_msg.value);

        byte[] buffer = BaseMessage.Instance.GetData<CmdReportRoleReq>(request, (ushort)SocialCmd.Report_Role_Req);
        NetClient.Instance.SendData(buffer);
        // Clearing type after sending means a second OK press needs a new category choice.
        type = -1;
    }

    public void CmdReportRoleRes(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdReportRoleRes info = Serializer.Deserialize<CmdReportRoleRes>(stream);
            input_msg.value = "";
            Debug.Log("<color=yellow> 举报回复 </color>");
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(1222));
        }
    }

    public void OnDestroy()
    {
        EventDispatcher.Instance.RemoveEventListener((ushort)SocialCmd.Report_Role_Res, CmdReportRoleRes);
        // Clears the static event so it does not keep a reference to this destroyed panel.
        OnReportHandler = null;
    }
}
