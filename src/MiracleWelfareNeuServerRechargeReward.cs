/*
 * Shows a list of recharge-reward tiers for an activity. Show fills the description and dates and
 * hands each config item to a row. Rows report claim clicks back through ClickCall, which sends a
 * take-award request. Init runs once and is called by both Show and SetSelfActive, and a separate
 * button opens the recharge shop.
 */
using Net;
using Proto;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MiracleWelfareNeuServerRechargeReward : MonoBehaviour, IMiracleWelfareNeuServerInterface
{
    private UILabel desLabel;
    private UILabel startTimeLabel;
    private UILabel endTimeLabel;

    private UIScrollView scrollView;
    private UIPanel scrollViewPanel;

    private UIGrid grid;

    private MiracleWelfareNSRechargeRewardItem itemPrefab;

    /// <summary>
    /// Rows are held as the base item type, one per activity item, and reused across Show calls.
    /// </summary>
    private List<MiracleWelfareNeuServerItemBase> itemList = new List<MiracleWelfareNeuServerItemBase>();



    private UILabel gotoRechargeLabel;
    private GameObject gotoRechargeObj;
    private bool isInit = false;
    public void Init()
    {
        if (isInit)
        {
            return;
        }
        var tran = this.transform;
        scrollView = tran.FindChild("List").GetComponent<UIScrollView>();
        scrollViewPanel = scrollView.GetComponent<UIPanel>();

        desLabel = tran.FindChild("Label/Label_Info").GetComponent<UILabel>();
        startTimeLabel = tran.FindChild("Label/Label_StartTime/Label").GetComponent<UILabel>();
        endTimeLabel = tran.FindChild("Label/Label_EndTime/Label").GetComponent<UILabel>();

        grid = tran.FindChild("List/Grid").GetComponent<UIGrid>();

        gotoRechargeLabel = tran.FindChild("Btn_Recharge/Label").GetComponent<UILabel>();
        gotoRechargeObj = tran.FindChild("Btn_Recharge").gameObject;

        itemPrefab = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNSRechargeRewardItem>(tran.FindChild("List/Grid/MiracleNeuServerRechargeRewardItem").gameObject);
        if (itemPrefab.gameObject.activeSelf)
        {
            itemPrefab.gameObject.SetActive(false);
        }


        gotoRechargeLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(600);
        UIEventListener.Get(gotoRechargeObj).onClick = ClickGotoRechage;
        isInit = true;
    }
    public void Show(ActivityComment comment, bool isChangePage)
    {
        Init();
        SetDesLabel(Singleton<ToolHelper>.Instance.ConvertByteToString(comment.commtn));
        SetStartTimeLabel(Singleton<ToolHelper>.Instance.ConverToUtctime(comment.begin));
        // The end date is shown unchanged, without the endShowTime shift the rank page applies.
        SetEndTimeLabel(Singleton<ToolHelper>.Instance.ConverToUtctime(comment.end));
        SetItemList(comment.actItems, comment.id, isChangePage);
    }
    public void SetSelfActive(bool bState)
    {
        Init();
        if (this.gameObject.activeSelf != bState)
        {
            this.gameObject.SetActive(bState);
        }
    }
    public void SetDesLabel(string des)
    {
        desLabel.text = des;
    }

    public void SetStartTimeLabel(string startTimeStr)
    {
        startTimeLabel.text = startTimeStr;
    }

    public void SetEndTimeLabel(string endTimeStr)
    {
        endTimeLabel.text = endTimeStr;
    }

    /// <summary>
    /// Rows match items one to one, with row i showing items[i] and index i. With 3 items and 5
    /// existing rows, rows 3 and 4 are hidden. Rows are only ever added, never removed.
    /// </summary>
    public void SetItemList(List<ActivityItems> items, uint activityId, bool isChangePage = false)
    {
        for (int i = itemList.Count, count = items.Count; i < count; i++)
        {
            MiracleWelfareNSRechargeRewardItem item = Instantiate(itemPrefab) as MiracleWelfareNSRechargeRewardItem;
            item.transform.parent = grid.transform;
            item.transform.localPosition = Vector3.zero;
            item.transform.localScale = Vector3.one;
            itemList.Add(item);
        }

        for (int i = 0, max = itemList.Count; i < max; i++)
        {
            if (i < items.Count)
            {
                itemList[i].Init();
                itemList[i].Show(items[i], activityId, i);
                // The callback is set on every show, so reused rows always report to this page.
                itemList[i].SetCallBack(ClickCall);
                itemList[i].gameObject.SetActive(true);
            }
            else
            {
                itemList[i].gameObject.SetActive(false);
            }
        }
        // On a page change the scroll view stops its spring and returns to the top.
        if (isChangePage)
        {
            scrollView.DisableSpring();

            scrollView.transform.localPosition = Vector3.zero;
            scrollViewPanel.clipOffset = Vector2.zero;
        }
        grid.repositionNow = true;
    }

    /// <summary>
    /// paramArr holds the activity id at 0 and the award index at 1. A request is sent only when
    /// the third value is positive, so a zero there does nothing.
    /// </summary>
    public void ClickCall(uint[] paramArr)
    {
        if (paramArr[2] > 0)
        {
            SendCmdActivityTakeAwardReq(paramArr[0], paramArr[1]);
        }
    }
    /// <summary>
    /// Builds and sends the take-award request; this page is not updated here.
    /// </summary>
    public void SendCmdActivityTakeAwardReq(uint actId, uint index)
    {
        CmdActivityTakeAwardReq req = new CmdActivityTakeAwardReq();
        req.actId = actId;
        req.index = index;
        byte[] data = BaseMessage.Instance.GetData<CmdActivityTakeAwardReq>(req, 6505);
        NetClient.Instance.SendData(data, true);
    }
    public void ClickGotoRechage(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
        MiracleUIManager.Instance.ShowPanel<MiracleShopManager>(MiracleEnumType.UIType.UITreasureMall, Vector3.zero, shopmanger =>
        {
            shopmanger.ShowMainMail(3);
            shopmanger.m_recharge.ChangeDepth(4, 0);
        });
    }
}
