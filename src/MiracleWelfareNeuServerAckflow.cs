/*
 * Shows one activity: Show fills the description and start/end time labels from the comment, then
 * SetItemList lays out one pooled row per reward entry. A row's click comes back through ClickCall
 * as an activity id and row index, which are sent as a take-award request. Init caches the
 * children once and is called from Show and SetSelfActive, so the host may call either first.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MiracleWelfareNeuServerAckflow : MonoBehaviour,IMiracleWelfareNeuServerInterface
{
    UILabel desLabel;
    UILabel startTimeLabel;
    UILabel endTimeLabel;

    UIScrollView scrollView;
    UIPanel scrollViewPanel;
    UIGrid grid;
    MiracleWelfareNeuServerAckflowItem itemPrefab;

    /// <summary>
    /// Pool that only grows; rows past the current item count are hidden.
    /// </summary>
    List<MiracleWelfareNeuServerItemBase> itemList = new List<MiracleWelfareNeuServerItemBase>();


    bool isInit = false;

    public void Init()
    {
        if (isInit) return;

        Transform robj = transform;

        // 面板
        scrollView = robj.FindChild("List").GetComponent<UIScrollView>();
        scrollViewPanel = scrollView.GetComponent<UIPanel>();

        desLabel = robj.FindChild("Label/Label_Info").GetComponent<UILabel>();
        startTimeLabel = robj.FindChild("Label/Label_StartTime/Label").GetComponent<UILabel>();
        endTimeLabel = robj.FindChild("Label/Label_EndTime/Label").GetComponent<UILabel>();

        grid = robj.FindChild("List/Grid").GetComponent<UIGrid>();
        itemPrefab = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNeuServerAckflowItem>(robj.FindChild("List/Grid/MiracleNeuServerRechargeRewardItem").gameObject);
        if (itemPrefab.gameObject.activeSelf) itemPrefab.gameObject.SetActive(false);

        isInit = true;
    }

    public void Show(Proto.ActivityComment comment, bool isChangePage)
    {
        Init();

        SetDesLabel(Singleton<ToolHelper>.Instance.ConvertByteToString(comment.commtn));
        SetStartTimeLabel(Singleton<ToolHelper>.Instance.ConverToUtctime(comment.begin));
        SetEndTimeLabel(Singleton<ToolHelper>.Instance.ConverToUtctime(comment.end));


        List<Proto.ActivityItems> temp = comment.actItems;

        SetItemList(temp, comment.id, isChangePage);
    }

    public void SetSelfActive(bool bState)
    {
        Init();

        if (gameObject.activeSelf != bState)
        {
            gameObject.SetActive(bState);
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
    /// Clones rows until the pool covers items.Count, fills rows in order and hides the surplus.
    /// With 2 pooled and 4 items, rows are made for i = 2, 3; with 4 pooled and 1 item, rows 1–3
    /// are hidden. On every call each shown row gets Init, its data with the activity id and index,
    /// and the click callback.
    /// </summary>
    public void SetItemList(List<Proto.ActivityItems> items,uint activityId, bool isChangePage = false)
    {
        for (int i = itemList.Count, imax = items.Count; i < imax; i++)
        {
            MiracleWelfareNeuServerAckflowItem item = UnityEngine.Object.Instantiate(itemPrefab) as MiracleWelfareNeuServerAckflowItem;
            item.transform.parent = grid.transform;
            item.transform.localPosition = Vector3.zero;
            item.transform.localScale = Vector3.one;
            itemList.Add(item);
        }

        for (int i = 0, imax = itemList.Count; i < imax; i++)
        {
            if (i < items.Count)
            {
                itemList[i].Init();
                itemList[i].Show(items[i],activityId,i);
                itemList[i].SetCallBack(ClickCall);
                itemList[i].gameObject.SetActive(true);
            }
            else
            {
                itemList[i].gameObject.SetActive(false);
            }
        }

        // On a page change the scroll view returns to its origin: spring stopped, position and
        // clip offset zeroed, so the new list does not open at the old offset.
        if (isChangePage)
        {
            scrollView.DisableSpring();
            scrollView.transform.localPosition = Vector3.zero;
            scrollViewPanel.clipOffset = Vector2.zero;
        }

        // The grid re-lays out on its next update rather than immediately.
        grid.repositionNow = true;
    }

    // 处理点击返回具体的物品ID
    public void ClickCall(uint[] paramArr)
    {
        // Expects [activity id, row index]; shorter arrays are ignored and extra elements are
        // unused. {7, 2} requests row 2 of activity 7.
        if (paramArr.Length > 1)
        {
            SendCmdActivityTakeAwardReq(paramArr[0], paramArr[1]);
        }
    }

    // 点击后请求领取奖励
    public void SendCmdActivityTakeAwardReq(uint actId, uint index)
    {
        Proto.CmdActivityTakeAwardReq result = new Proto.CmdActivityTakeAwardReq();

        result.actId = actId;
        result.index = index;

        byte[] bt = BaseMessage.Instance.GetData(result, (ushort)6505);
        Net.NetClient.Instance.SendData(bt, true);
    }
}
