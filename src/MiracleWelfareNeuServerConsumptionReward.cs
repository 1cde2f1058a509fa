/*
 * Activity page for consume rebates. It shows the description and the start and end times of an
 * ActivityComment, and a scrolling list with one row per activity item. Rows are cloned from a
 * hidden template under the grid and pooled; each Show refreshes as many rows as there are items
 * and hides the rest. Rows report clicks through ClickCall, which sends a take-award request only
 * for a claimable row, and a separate button opens the shop's recharge view.
 */
using UnityEngine;
using System.Collections.Generic;
using Proto;
using Net;
using System;

public class MiracleWelfareNeuServerConsumptionReward : MonoBehaviour,IMiracleWelfareNeuServerInterface
{
    private UILabel desLabel;
    private UILabel startTimeLabel;
    private UILabel endTimeLabel;
    private UIScrollView scrollView;
    private UIPanel scrollViewPanel;
    private UIGrid grid;//scrollView的Tabel


    private MiracleWelfareNeuServerConsumptionRewardItem itemPrefab;
    /// <summary>
    /// Grows to the largest item count seen and never shrinks; surplus rows are hidden instead of
    /// removed.
    /// </summary>
    private List<MiracleWelfareNeuServerItemBase> itemList = new List<MiracleWelfareNeuServerItemBase>();

    // 前往充值按钮
    private UILabel gotoRechargeLabel;
    private GameObject gotoRechargeObj;

    private bool isInit = false;

    public void Init()
    {
        if (isInit)
        {
            return;
        }
        Transform mTransform = transform;

        //scrollView相关设置
        scrollView = mTransform.FindChild("List").GetComponent<UIScrollView>();
        scrollViewPanel = scrollView.GetComponent<UIPanel>();

        desLabel = mTransform.FindChild("Label/Label_Info").GetComponent<UILabel>();
        startTimeLabel = mTransform.FindChild("Label/Label_StartTime/Label").GetComponent<UILabel>();
        endTimeLabel = mTransform.FindChild("Label/Label_EndTime/Label").GetComponent<UILabel>();

        grid = mTransform.FindChild("List/Grid").GetComponent<UIGrid>();

        gotoRechargeLabel = mTransform.FindChild("Btn_Recharge/Label").GetComponent<UILabel>();
        gotoRechargeObj = mTransform.FindChild("Btn_Recharge").gameObject;



        itemPrefab = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNeuServerConsumptionRewardItem>(mTransform.FindChild("List/Grid/MiracleNeuServerRechargeRewardItem").gameObject);
        // The template stays hidden so it never shows as a row of its own; clones start hidden too
        // and are switched on when filled.
        if (itemPrefab.gameObject.activeSelf)
        {
            itemPrefab.gameObject.SetActive(false);
        }

        gotoRechargeLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(600);
        UIEventListener.Get(gotoRechargeObj).onClick = ClickGotoRechage;

        isInit = true;
    }

    /// <summary>
    /// Init is called first so Show can be the first call made on this page.
    /// </summary>
    public void Show(ActivityComment comment, bool isChangePage)
    {
        Init();

        //文字解析
        SetDesLabel(Singleton<ToolHelper>.Instance.ConvertByteToString(comment.commtn));
        SetStartTimeLabel(Singleton<ToolHelper>.Instance.ConverToUtctime(comment.begin));
        SetEndTimeLabel(Singleton<ToolHelper>.Instance.ConverToUtctime(comment.end));
        SetItemList(comment.actItems, comment.id, isChangePage);


    }

    //设置自身的显示状态
    public void SetSelfActive(bool bState)
    {
        Init();

        // state 如果和当前不一致，那设置额为当前的状态，如果一致，跳过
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

    //传入集合，根据集合的数量进行刷新item  名字中目标的集合是scrollView中显示的集合
    //剩余的物件不显示，如果不足则增高

    //修正：Items的列表数量是固定的,prefab数量是动态的，会增高

    //第一次打开添加，之后就用已有的数据重用，View Item 不进行remove操作
    //多余的隐藏，不进行删除操作

    //获取到的数据包的数量和重用范围之间的关系计算
    //如果数据包的数量小于重用的数量，那就将多的设置为false
    //如果数据包的数量大于重用的数量，那就将缺少得进行Instantiate操作

    //items伙伴类信息（包含Item信息和注释信息）
    //@param   true-----切换页签   false：---- 改变当前页签中的内容
    public void SetItemList(List<ActivityItems> items,uint activityId, bool isChangePage = false)
    { //生成区域
        // Creates only the missing rows: a pool of 3 with 5 items adds 2, while a pool of 5 with 3
        // items adds none.
        for (int i = itemList.Count, j = items.Count; i < j; i++)
        {
            MiracleWelfareNeuServerConsumptionRewardItem welfarePrefab = UnityEngine.Object.Instantiate(itemPrefab) as MiracleWelfareNeuServerConsumptionRewardItem;
            // Setting the parent keeps the world transform, so position and scale are reset to sit
            // cleanly in the grid.
            welfarePrefab.transform.parent = grid.transform;
            welfarePrefab.transform.localPosition = Vector3.zero;
            welfarePrefab.transform.localScale = Vector3.one;

            itemList.Add(welfarePrefab);//所有数据的集合 方便添加和复用
        }




        for (int i = 0, j = itemList.Count; i < j; i++)
        {
            if (i < items.Count)
            { //刷新区域
                ActivityItems item = items[i];
                // Rows get Init before Show because a row's Show does not call it.
                itemList[i].Init();

                // The loop position is passed as the tier index that the row uses to look up role
                // data.
                itemList[i].Show(item,activityId,i);
                itemList[i].SetCallBack(ClickCall);
                itemList[i].gameObject.SetActive(true);//scrollView的item控制区域

            }
            else
            { //隐藏区域
                itemList[i].gameObject.SetActive(false);
            }
        }
        // Switching pages resets the scroll to the top; refreshing the same page keeps the
        // player's scroll position.
        if (isChangePage)
        {
            scrollView.DisableSpring();
            scrollView.transform.localPosition = Vector3.zero;
            scrollViewPanel.clipOffset = Vector2.zero;
        }

        // Asks the grid to lay out again after rows were shown or hidden.
        grid.repositionNow = true;
    }

    public void ClickCall(uint[] paramArr)
    {
        // paramArr is [activityId, index, resetReward], as built by the row's ClickButton; a zero
        // third value means the tier is not claimable, so nothing is sent.
        if (paramArr[2] > 0)
        {
            SendCmdActivityTakeAwardReq(paramArr[0], paramArr[1]);
        }
    }
    //领取奖励请求
    public void SendCmdActivityTakeAwardReq(uint actId, uint index)
    {
        CmdActivityTakeAwardReq req = new CmdActivityTakeAwardReq();
        req.actId = actId;
        req.index = index;

        byte[] stream = BaseMessage.Instance.GetData<CmdActivityTakeAwardReq>(req, 6505);
        NetClient.Instance.SendData(stream, true);
    }

    //前往充值按钮点击回调，只需跳转充值界面即可，无需任何数据
    public void ClickGotoRechage(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
        // The item box is closed first so it does not stay over the shop, and the shop setup runs
        // in the callback once ShowPanel has the panel.
        MiracleUIManager.Instance.ShowPanel<MiracleShopManager>(MiracleEnumType.UIType.UITreasureMall, Vector3.zero, (shopmanger) =>
        {
            shopmanger.ShowMainMail(3);
            shopmanger.m_recharge.ChangeDepth(4);
        });

    }
}
