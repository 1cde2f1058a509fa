/*
 * Draws one recall reward row and handles its claim button. Show stores the activity id, the row
 * index and the RefluxEntry, then ShowItemRewardList counts how many reCallData entries meet the
 * entry's condition for its subType. That count is shown as a "count/needNum" progress bar, and it
 * decides whether the button is grayed, claimable or replaced by the claimed mark. Pressing the
 * button sends CmdActivityTakeAwardReq with the stored activity id and index. Every row subscribes
 * to the static OnRewardGetCallback in Init, so one invoke of it redraws each active row.
 */
using System.Collections.Generic;
using UnityEngine;
using Proto;
using System;

public class MiracleWelfareNeuServerRecallRewardItem : MiracleWelfareNeuServerItemBase
{
    public GameObject m_btnGet;      //领取按钮
    public GameObject m_GetMark;     //已领取标志
    public UILabel m_Label_Name;
    public Transform RewardItem;
    public UISlider m_process;
    public UILabel m_sldDesc;

    private bool isInit;
    private Transform myTrans;
    private int m_index;
    /// <summary>
    /// Together with m_index, set by SetIndexAndId. Used both in the claim request and in the role
    /// activity lookup.
    /// </summary>
    private uint m_activityId;
    private RefluxEntry refluxEnty;

    /// <summary>
    /// Static, so it is shared by every row. Each row adds UpdaterewardGetState once, in Init.
    /// </summary>
    public static Action OnRewardGetCallback;
   
    /// <summary>
    /// Compared with refluxEnty.subType as bytes. Any other subType counts no entries, so progress
    /// stays 0.
    /// </summary>
    private enum SubType : byte
    {
        Level = 1,
        vipLevel = 2,
        Power = 3
    }
    /// <summary>
    /// Reward slots taken from RewardItem's children. ShowItemRewardList fills one slot per award
    /// item and hides the rest.
    /// </summary>
    public List<MiracleWelfareNSRechargerewardGoods> goosScript = new List<MiracleWelfareNSRechargerewardGoods>();

    public override void Init()
    {
        // Set before the setup runs, so the slot lookup and the callback subscription happen once
        // per row.
        if (isInit) return;
        isInit = true;
        myTrans = this.transform;
        m_btnGet = myTrans.Find("BG/Btn_Recharge").gameObject;
        m_GetMark = myTrans.Find("BG/GetMark").gameObject;
        m_Label_Name = myTrans.Find("Label_Name").GetComponent<UILabel>();
        RewardItem = myTrans.Find("RewardItem");
        for (int i = 0; i < RewardItem.childCount; i++)
        {
            var goosItem = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNSRechargerewardGoods>(RewardItem.GetChild(i).gameObject);
            // The Contains check keeps a slot from being added twice if the same component comes
            // back.
            if (!goosScript.Contains(goosItem))
            {
                goosScript.Add(goosItem);
            }
        }
        m_process = myTrans.Find("ProcessFrame").GetComponent<UISlider>();
        m_sldDesc = myTrans.Find("ProcessFrame/Label").GetComponent<UILabel>();


        UIEventListener.Get(m_btnGet).onClick = OnBtnGetClick;

        OnRewardGetCallback += UpdaterewardGetState;
    }

  

    /// <summary>
    /// Only sends the request. The row's look changes only when Show or UpdaterewardGetState
    /// redraws it.
    /// </summary>
    private void OnBtnGetClick(GameObject go)
    {
        SendCmdActivityTakeAwardReq(m_activityId,(uint)m_index);
        DebugUtil.Log("领取奖励：id"+ m_activityId+" index:"+m_index);
    }

    public void SetIndexAndId(uint id, int index)
    {
        m_activityId = id;
        m_index = index;
        DebugUtil.Log("act id:" + id+ " index:" + index);
    }

    /// <summary>
    /// Initializes first, then stores the ids and the entry, then draws. UpdaterewardGetState later
    /// reuses the stored entry and index.
    /// </summary>
    public override void Show(ActivityItems items, uint activityId, int index)
    {
        this.Init();
        this.SetIndexAndId(activityId, index);
        this.refluxEnty = items.refluxEntry;
        this.ShowItemRewardList(refluxEnty, index);
    }


    public void UpdaterewardGetState()
    {
        // Only rows that are active in the hierarchy redraw, using the entry from their last Show.
        if (this.gameObject != null && this.gameObject.activeInHierarchy)
        {
            this.ShowItemRewardList(refluxEnty, m_index);
        }
    }

    public void ShowItemRewardList(RefluxEntry refluxEnty, int index)
    {
        int rfActive = 0; //达成个数
        m_Label_Name.text = Singleton<ToolHelper>.Instance.ConvertByteToString(refluxEnty.name);
        // Each reCallData entry whose level, power or VIP level (chosen by subType) reaches
        // condition adds one to rfActive.
        foreach (var item in Singleton<MiracleWelfareNeuServerData>.Instance.reCallData)
        {
            if ((byte)refluxEnty.subType == (byte)SubType.Level)
            {
                if (item.level >= refluxEnty.condition)
                    rfActive++;
            }
            else if ((byte)refluxEnty.subType == (byte)SubType.Power)
            {
                if (item.power >= refluxEnty.condition)
                    rfActive++;
            }
            else if ((byte)refluxEnty.subType == (byte)SubType.vipLevel)
            {
                if (item.vipLvel >= refluxEnty.condition)
                    rfActive++;
            }
        }

        //领取状态
        float processValue = Mathf.Clamp01(rfActive*1.0f / refluxEnty.needNum);
        // For 2 entries against needNum 3, the label reads "2/3" and the slider 0.667. For 5
        // entries it reads "5/3", and the value is clamped to 1.
        m_sldDesc.text = String.Format("{0}/{1}", rfActive, refluxEnty.needNum);
        m_process.value = processValue;
        var m_imgBtnGet = m_btnGet.GetComponent<UISprite>();
        // The button is shown and the mark hidden on every redraw, so a previous state never
        // carries over.
        m_btnGet.SetActive(true);
        m_GetMark.SetActive(false);

        // The value is exactly 1 only when rfActive reaches needNum. Below that, the button is
        // grayed and its collider disabled.
        if (processValue != 1)
        {
            m_btnGet.GetComponent<BoxCollider>().enabled = false;
            m_imgBtnGet.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(m_imgBtnGet.atlas);
        }
        else
        {
            var roleActivityItems = Singleton<MiracleWelfareNeuServerData>.Instance.GetRoleActivityItemData(m_activityId, index);
            if (roleActivityItems != null)
            {
                // Counts as claimed when the role record has this index and takeTimes is 1. The
                // button is then replaced by the claimed mark.
                if (roleActivityItems.refluxData.index == index && roleActivityItems.refluxData.takeTimes == 1)
                {
                    m_btnGet.SetActive(false);
                    m_GetMark.SetActive(true);
                    DebugUtil.Log(string.Format("<color=green>已领取: index:{0} takeTimes:{1}</color>", roleActivityItems.refluxData.index, roleActivityItems.refluxData.takeTimes));
                }
                else
                {
                    m_btnGet.GetComponent<BoxCollider>().enabled = true;
                    m_imgBtnGet.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(m_imgBtnGet.atlas);
                }
            }
            else
            {
                // With no role record for this index, the reward is treated as claimable.
                m_btnGet.GetComponent<BoxCollider>().enabled = true;
                m_imgBtnGet.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(m_imgBtnGet.atlas);
                DebugUtil.Log(string.Format("<color=green>可领取</color>"));
            }

        }

        //显示领取项
        for (int i = 0; i < refluxEnty.awardItems.Count; i++)
        {
            // Slot i shows award item i. An item missing from the item table is logged, but its
            // slot still shows the count and responds to clicks.
            goosScript[i].Init();
            goosScript[i].gameObject.SetActive(true);
            goosScript[i].SetCountLabel(refluxEnty.awardItems[i].itemNum.ToString());
            var itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo((int) refluxEnty.awardItems[i].itemId);
            if (itemInfo != null)
            {
                goosScript[i].SetIconSprite(itemInfo);
                goosScript[i].SetBgColor(itemInfo.color);
                goosScript[i].SetItemInfo(itemInfo);
            }
            else
            {
                DebugUtil.LogError("道具表找不到："+refluxEnty.awardItems[i].itemId);
            }
            goosScript[i].SetIndexAndId(i, (int) refluxEnty.awardItems[i].itemId);
            goosScript[i].SetCall(this.ClickGoodsItem);
            goosScript[i].gameObject.SetActive(true);
        }
        
        // Hides every slot beyond the award count.
        for (int i = refluxEnty.awardItems.Count; i < goosScript.Count; i++)
        {
            goosScript[i].gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// Closes any open item box, then shows the equipment view for type 1 items (only when an
    /// equipment entry exists) or the consumable view for other types.
    /// </summary>
    public void ClickGoodsItem(int index, int id)
    {
        this.ClickNull(null);
        var item = InfoMgr<ItemInfo>.Instance.GetInfo(id);
        if (item == null)
        {
            return;
        }
        if (item.type == 1)
        {
            var equipInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(id);
            if (equipInfo != null)
            {
                MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.ItemInfoBox, Vector3.zero, m_BoxInfo =>
                {
                    MiracleItemInfo miracleItemInfo = new MiracleItemInfo();
                    miracleItemInfo.Data2ItemData(equipInfo);
                    m_BoxInfo.equipItemBox.ShowChatBagEuqipInfo(miracleItemInfo, Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
                });
            }
        }
        else
        {
            MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.ItemInfoBox, Vector3.zero, m_BoxInfo =>
            {
                m_BoxInfo.consumInfoBox.ShowBagConsumInfo(item, Vector3.zero);
            });
        }
    }

    public void ClickNull(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
    }

    /// <summary>
    /// Fills the request with activity id and index, serializes it with its command id, and hands
    /// the bytes to the network client.
    /// </summary>
    public void SendCmdActivityTakeAwardReq(uint actId,uint index)
    {
        CmdActivityTakeAwardReq req = new CmdActivityTakeAwardReq();
        req.actId = actId;
        req.index = index;
        byte[] cmd = BaseMessage.Instance.GetData(req,(int) CmdActivity.CmdActivityTakeAwardReq);
        Net.NetClient.Instance.SendData(cmd, true);
    }

    public void OnDestroy()
    {
        // Removes only this row's handler from the shared static delegate.
        OnRewardGetCallback -= UpdaterewardGetState;
    }

}
