/*
 * Shows a recall-reward activity page: time and description labels and a grid of reward items, one
 * for each activity item. Show first asks MiracleWelfareNeuServerData for reflux data, then runs
 * Init and fills the labels and the list. The template item itself becomes the first list entry,
 * while later entries are clones kept in rewardItems and reused across calls.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MiracleWelfareneuServerUINeuServerRecallGiftReturn : MonoBehaviour, IMiracleWelfareNeuServerInterface
{
    public UILabel m_startTime;
    public UILabel m_endTime;
    public UILabel m_activeDesc;

    public UIGrid grid;
    MiracleWelfareNeuServerRecallRewardItem itemOriginPrefab;

    /// <summary>
    /// rewardItems[0] is the template; entry i shows activity item i, and entries past the current
    /// item count are hidden.
    /// </summary>
    public List<MiracleWelfareNeuServerRecallRewardItem> rewardItems = new List<MiracleWelfareNeuServerRecallRewardItem>();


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

        m_startTime = myTrans.FindChild("Label/Label_StartTime/Label").GetComponent<UILabel>();
        m_endTime = myTrans.FindChild("Label/Label_EndTime/Label").GetComponent<UILabel>();
        m_activeDesc = myTrans.FindChild("Label/Label_Info").GetComponent<UILabel>();

        grid = myTrans.FindChild("List/Grid").GetComponent<UIGrid>();
        itemOriginPrefab = ToolHelper.Instance.GetComponentNeed<MiracleWelfareNeuServerRecallRewardItem>(myTrans.FindChild("List/Grid/MiracleNeuServerRechargeRewardItem").gameObject);
        if (itemOriginPrefab.gameObject.activeSelf)
            itemOriginPrefab.gameObject.SetActive(false);


    }

    /// <summary>
    /// 显示方法
    /// </summary>
    /// <param name="comment"></param>
    /// <param name="isChangePage"></param>
    public void Show(Proto.ActivityComment comment, bool isChangePage = false)
    {
        // The reflux data request is sent on every Show, before any label changes.
        MiracleWelfareNeuServerData.Instance.OnCmdActivityRefluxDataReq();
        this.Init();
        this.SetStartTimeLabel(ToolHelper.Instance.ConverToUtctime(comment.begin));
        this.SetEndTimeLabel(ToolHelper.Instance.ConverToUtctime(comment.end));
        this.SetDesLabel(ToolHelper.Instance.ConvertByteToString(comment.commtn));
        this.ShowRewardItemList(comment);
    }


    public void ShowRewardItemList(Proto.ActivityComment comment)
    {
        // With no items the list is left untouched, so entries from an earlier Show stay as they
        // were.
        if (comment.actItems.Count > 0)
        {
            itemOriginPrefab.gameObject.SetActive(true);
            itemOriginPrefab.Show(comment.actItems[0], comment.id,0);
            // The Contains check keeps the template from being added again on repeated Shows.
            if (!rewardItems.Contains(itemOriginPrefab))
            {
                rewardItems.Add(itemOriginPrefab);
            }

            for (int i = 1; i < comment.actItems.Count; i++)
            {
                MiracleWelfareNeuServerRecallRewardItem tempItem = null;
                // Reuses the pooled entry for index i when one exists; e.g. with 2 pooled and 4
                // items, entry 1 is reused and entries 2 and 3 are cloned.
                if (rewardItems.Count > i)
                {
                    tempItem = rewardItems[i];
                }
                else
                {
                    tempItem = UnityEngine.Object.Instantiate(itemOriginPrefab) as MiracleWelfareNeuServerRecallRewardItem;
                    if (!rewardItems.Contains(tempItem))
                    {
                        rewardItems.Add(tempItem);
                    }
                }

                if (!tempItem.gameObject.activeInHierarchy)
                {
                    tempItem.gameObject.SetActive(true);
                }

                // A fresh clone is not placed under the grid, so it is reparented and its position
                // and scale reset; reused entries receive the same reset.
                tempItem.transform.parent = this.grid.transform;
                tempItem.transform.localPosition = Vector3.zero;
                tempItem.transform.localScale = Vector3.one;
                tempItem.Show(comment.actItems[i], comment.id, i);
            }

            // Hides pooled entries past the item count, e.g. with 4 pooled and 2 items, entries 2
            // and 3 are hidden.
            if (rewardItems.Count > comment.actItems.Count)
            {
                for (int i = comment.actItems.Count; i < rewardItems.Count; i++)
                {
                    rewardItems[i].gameObject.SetActive(false);
                }
            }
            // Reposition lays the grid out immediately, and repositionNow asks for another layout
            // on the grid's next update.
            this.grid.Reposition();
            this.grid.repositionNow = true;
        }
    }


    /// <summary>
    /// 是否需要隐藏
    /// </summary>
    /// <param name="bState"></param>
    public void SetSelfActive(bool bState)
    {
        this.Init();
        if (this.gameObject.activeSelf != bState)
        {
            this.gameObject.SetActive(bState);
        }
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

}
