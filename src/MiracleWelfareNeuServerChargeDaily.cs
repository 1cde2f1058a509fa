/*
 * Drives the daily charge page of the welfare panel: a description, start and end times, a
 * scrolling grid of MiracleWelfareNSChargeDailyItem rows, and a button that opens the recharge
 * shop. Show and SetSelfActive call Init themselves, so no separate setup call is needed. Rows are
 * cloned from a hidden template and pooled. Every Show re-initialises each visible row and routes
 * its click to ClickCall, which sends a take-award request to the server when the third array
 * value is above zero.
 */
using System.Collections.Generic;
using UnityEngine;

public class MiracleWelfareNeuServerChargeDaily : MonoBehaviour , IMiracleWelfareNeuServerInterface {

    // Fields
    private UILabel desLabel;
    private UILabel startTimeLabel;
    private UILabel endTimeLabel;
    private UIScrollView scrollView;
    private UIPanel scrollViewPanel;
    private UIGrid grid;
    private MiracleWelfareNSChargeDailyItem itemPrefab;
    /// <summary>
    /// Row pool; it grows to the largest item count seen, and any surplus rows are hidden.
    /// </summary>
    private List<MiracleWelfareNeuServerItemBase> itemList = new List<MiracleWelfareNeuServerItemBase>();
    private UILabel gotoRechargeLabel;
    private GameObject gotoRechargeObj;
    private bool isInit;

    // Methods
    public void Init()
    {
        if (this.isInit)
        {
            return;
        }

        Transform self = base.transform;
        this.scrollView = self.FindChild("List").GetComponent<UIScrollView>();
        this.scrollViewPanel = scrollView.GetComponent<UIPanel>();
        this.desLabel = self.FindChild("Label/Label_Info").GetComponent<UILabel>();
        this.startTimeLabel = self.FindChild("Label/Label_StartTime/Label").GetComponent<UILabel>();
        this.endTimeLabel = self.FindChild("Label/Label_EndTime/Label").GetComponent<UILabel>();
        this.grid = self.FindChild("List/Grid").GetComponent<UIGrid>();
        this.gotoRechargeLabel = self.FindChild("Btn_Recharge/Label").GetComponent<UILabel>();
        gotoRechargeObj = self.FindChild("Btn_Recharge").gameObject;
        // The template stays inactive and serves only as the source for Instantiate.
        this.itemPrefab = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNSChargeDailyItem>(self.FindChild("List/Grid/MiracleNeuServerRechargeRewardItem").gameObject);
        if (this.itemPrefab.gameObject.activeSelf)
        {
            this.itemPrefab.gameObject.SetActive(false);
        }
        // The recharge button's text and click handler are set once here and are not touched by
        // Show.
        gotoRechargeLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText((int)LANGUAGE_Enum.NSChargeGotoShift.Content, new object[0]);
        UIEventListener.Get(gotoRechargeObj).onClick = ClickGotoRechage;
        
        this.isInit = true;
    }

    public void Show(Proto.ActivityComment comment , bool isChangePage )
    {
        this.Init();
        this.SetDesLabel(Singleton<ToolHelper>.Instance.ConvertByteToString(comment.commtn));
        // Begin and end are converted through ConverToUtctime before they are displayed.
        this.SetStartTimeLabel(Singleton<ToolHelper>.Instance.ConverToUtctime(comment.begin));
        this.SetEndTimeLabel(Singleton<ToolHelper>.Instance.ConverToUtctime(comment.end));
        this.SetItemList(comment.actItems, comment.id, isChangePage);
    }

    public void SetSelfActive(bool bState)
    {
        this.Init();
        if (base.gameObject.activeSelf != bState)
        {
            base.gameObject.SetActive(bState);
        }
    }

    public void SetDesLabel(string des)
    {
        this.desLabel.text = des; 
    }

    public void SetStartTimeLabel(string startTimeStr)
    {
        this.startTimeLabel.text = startTimeStr;
    }

    public void SetEndTimeLabel(string endTimeStr)
    {
        this.endTimeLabel.text = endTimeStr;
    }

    public void SetItemList(List<Proto.ActivityItems> items, uint activityId, bool isChangePage = false)
    {
        // Only the shortfall over the current pool is cloned. Unlike on the announcement page, new
        // rows are not initialised here but in the loop below.
        for (int i = this.itemList.Count, max = items.Count; i < max; i++)
        {
            MiracleWelfareNSChargeDailyItem item = Instantiate(this.itemPrefab) as MiracleWelfareNSChargeDailyItem;
            item.transform.parent = this.grid.transform;
            item.transform.localPosition = Vector3.zero;
            item.transform.localScale = Vector3.one;
            this.itemList.Add(item);
        }

        for (int i = 0, max = this.itemList.Count; i < max; i++)
        {
            if (i < items.Count)
            {
                // On every call each visible row is initialised, filled and given ClickCall, so
                // pooled rows carry the current activity id and callback.
                this.itemList[i].Init();
                this.itemList[i].Show(items[i], activityId, i);
                this.itemList[i].SetCallBack(this.ClickCall);
                this.itemList[i].gameObject.SetActive(true);
            }
            else
            {
                this.itemList[i].gameObject.SetActive(false);
            }
        }
        // A page change resets spring motion, scroll position and clip offset to the start of the
        // list.
        if (isChangePage)
        {
            this.scrollView.DisableSpring();
            this.scrollView.transform.localPosition = Vector3.zero;
            this.scrollViewPanel.clipOffset = Vector2.zero;
        }
        this.grid.repositionNow = true;
    }

    public void ClickCall(uint[] paramArr)
    {
        // paramArr[0] and paramArr[1] are sent as the activity id and the index; a request goes
        // out only when paramArr[2] is above zero.
        if (paramArr[2] > 0)
        {
            SendCmdActivityTakeAwardReq(paramArr[0], paramArr[1]);
        }
    }

    public void SendCmdActivityTakeAwardReq(uint actId, uint index)
    {
        Proto.CmdActivityTakeAwardReq req = new Proto.CmdActivityTakeAwardReq();
        req.actId = actId;
        req.index = index;
        // BaseMessage serialises the request together with the value 6505, and the resulting bytes
        // go to NetClient.SendData.
        byte[] postArr = BaseMessage.Instance.GetData<Proto.CmdActivityTakeAwardReq>(req, 6505);
        Net.NetClient.Instance.SendData(postArr, true);
    }

    public void ClickGotoRechage(GameObject go)
    {
        // Any open item box is closed first; the shop setup runs in the callback passed to
        // ShowPanel.
        MiracleUIManager.Instance.CloseItemBox();

        MiracleUIManager.Instance.ShowPanel<MiracleShopManager>(MiracleEnumType.UIType.UITreasureMall, Vector3.zero, delegate(MiracleShopManager shopmanger)
        {
            shopmanger.ShowMainMail(3);
            shopmanger.m_recharge.ChangeDepth(4, 0);
        });
    }

}
