/*
 * Fills one world boss ranking entry: head icon, rank icon and label, name, and a grid of reward
 * slots. SetBoosRewardItemList merges the reward list by item id, sorts the items by color from
 * highest to lowest, and shows at most six slots. It reuses pooled MiracleWorldBoosRewardItem
 * copies of a template child and hides the surplus. Clicking the head sends a request for that
 * role's info once SetRoleId has given a nonzero id. Clicking or dragging the background, or
 * clicking the head, invokes the close callback set by SetCloseUIInfoCall.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
public class MiracleWorldBoosRankItem : MonoBehaviour
{

    /// <summary>
    /// Runs on background click or drag start and before a head-click request. It stays null, and
    /// nothing happens, until SetCloseUIInfoCall is called.
    /// </summary>
    private Action CloseUIInfoCall;

    private UISprite m_headIcon;
    private GameObject m_headBgObj;
    private UILabel m_nameLabel;
    private UISprite m_rankIcon;
    private UILabel m_rankLabel;
    private GameObject m_bgObj;
    private UIGrid m_rankRewardGrid;
    private MiracleWorldBoosRewardItem m_rewardItemPrefab;

    /// <summary>
    /// Pool of reward slots; it only grows, and slots beyond the current reward count are
    /// deactivated rather than destroyed.
    /// </summary>
    List<MiracleWorldBoosRewardItem> m_rewardItemList = new List<MiracleWorldBoosRewardItem>();

    private int maxItemCount = 6;

    private bool m_isInit = false;

    /// <summary>
    /// Stays 0 until SetRoleId; ClickHeadIcon sends nothing while it is 0.
    /// </summary>
    private ulong m_roleId;
    public void Init()
    {
        if (m_isInit) return;

        Transform selfTrans = transform;
        m_bgObj = selfTrans.FindChild("BG").gameObject;

        m_headIcon = selfTrans.FindChild("HeadShowBG").GetComponent<UISprite>();
        m_headBgObj = selfTrans.FindChild("HeadShowBG/HeadShow").gameObject;
        m_rankIcon = selfTrans.FindChild("UI_Ranking").GetComponent<UISprite>();
        m_nameLabel = selfTrans.FindChild("Label_PlayerName").GetComponent<UILabel>();
        m_rankLabel = selfTrans.FindChild("Label_RankingNum").GetComponent<UILabel>();
        m_rankRewardGrid = selfTrans.FindChild("RewardGrid").GetComponent<UIGrid>();
        // The existing child UI_Item01 serves as the template that new slots are cloned from.
        m_rewardItemPrefab = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWorldBoosRewardItem>(selfTrans.FindChild("RewardGrid/UI_Item01").gameObject);

        UIEventListener.Get(m_headBgObj).onClick = ClickHeadIcon;
        UIEventListener.Get(m_bgObj).onDragStart = CloseUIInfo;
        UIEventListener.Get(m_bgObj).onClick = CloseUIInfo;
        m_isInit = true;
    }

    public void SetRoleId(ulong id)
    {
        m_roleId = id;
    }

    public void SetHeadIcon(string spriteName)
    {
        m_headIcon.spriteName = spriteName;
    }

    public void SetRankIcon(bool bActive, string spriteName = null)
    {
        if (m_rankIcon.gameObject.activeSelf != bActive)
        {
            m_rankIcon.gameObject.SetActive(bActive);
        }
        if (!string.IsNullOrEmpty(spriteName)) m_rankIcon.spriteName = spriteName;
    }

    public void SetNameLabel(string name)
    {
        m_nameLabel.text = name;
    }

    public void SetRankLabel(string rank)
    {

        m_rankLabel.text = rank;
    }

    public void SetCloseUIInfoCall(Action call)
    {
        CloseUIInfoCall = call;
    }

    public int CompareItemInfo(ItemInfo a, ItemInfo b)
    {
        // Higher color sorts first: a.color 4 with b.color 2 returns -1, placing a before b.
        if (a.color < b.color)
        {
            return 1;
        }
        else if (a.color == b.color) return 0;
        return -1;
    }

    public void SetBoosRewardItemList(List<Proto.WorldBossItemInfo> rewardList, Action<ItemInfo, Vector3> call)
    {

        Dictionary<int, int> rewardInfo = new Dictionary<int, int>();
        List<ItemInfo> itemInfo = new List<ItemInfo>();
        // Walks the list backwards while summing counts per infoId. For example, entries (5,2),
        // (7,1), (5,3) give {5:5, 7:1} and two ItemInfo entries. Unknown ids add a count but no
        // ItemInfo, so they are never shown.
        for (int i = rewardList.Count - 1; i >= 0; i--)
        {
            if (rewardInfo.ContainsKey(rewardList[i].infoId))
            {
                rewardInfo[rewardList[i].infoId] += (int)rewardList[i].count;
            }
            else
            {
                rewardInfo[rewardList[i].infoId] = (int)rewardList[i].count;
            }

            ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(rewardList[i].infoId);
            // Skips an ItemInfo already added, so each distinct item takes one slot however often
            // it repeats.
            if (info != null && !itemInfo.Contains(info))
            {
                itemInfo.Add(info);
            }

        }

        if (itemInfo != null && itemInfo.Count > 1)
        {
            // List.Sort is not stable, so items sharing a color may appear in any order among
            // themselves.
            itemInfo.Sort(CompareItemInfo);
        }


        // Caps shown slots at maxItemCount; with 8 distinct items only the first 6 after sorting
        // appear.
        int rewardItemListCount = Mathf.Min(itemInfo.Count, maxItemCount);

        //添加需缺少的
        for (int i = m_rewardItemList.Count; i < rewardItemListCount; i++)
        {
            MiracleWorldBoosRewardItem item = Instantiate(m_rewardItemPrefab) as MiracleWorldBoosRewardItem;
            Transform infoTran = item.transform;
            infoTran.parent = m_rankRewardGrid.transform;
            infoTran.localPosition = Vector3.zero;
            infoTran.localScale = Vector3.one;
            item.Init();
            m_rewardItemList.Add(item);
        }

        for (int i = 0, imax = m_rewardItemList.Count; i < imax; i++)
        {
            MiracleWorldBoosRewardItem nodeItem = m_rewardItemList[i];
            if (i < rewardItemListCount)
            {
                ItemInfo nodeInfo = itemInfo[i];
                if (nodeInfo != null)
                {
                    nodeItem.SetItemInfo(nodeInfo);
                    nodeItem.SetCall(call);
                    nodeItem.SetIcon(nodeInfo);
                    // Counts were summed under infoId, so this lookup relies on the ItemInfo
                    // fetched for an infoId carrying that same id as itemId.
                    string itemCount = rewardInfo[nodeInfo.itemId].ToString();
                    nodeItem.SetItemCount(true, itemCount);
                    nodeItem.SetIconBgColor(nodeInfo.color);
                    nodeItem.SetItemStar(nodeInfo.starNum);
                }
                nodeItem.gameObject.SetActive(true);
            }
            else
            {
                nodeItem.gameObject.SetActive(false);
            }
        }
        // Asks the grid to lay out the children again after slots were activated or hidden.
        m_rankRewardGrid.repositionNow = true;
    }


    public void ClickHeadIcon(GameObject go)
    {
        // Closes any open info first, even when no request follows.
        CloseUIInfo(null);
        if (m_roleId > 0)
        {
            SendCmdMapOtherInfoReq(m_roleId);
        }


    }

    public void SendCmdMapOtherInfoReq(ulong roleId)
    {
        Proto.CmdMapOtherInfoReq req = new Proto.CmdMapOtherInfoReq();
        req.roleId = roleId;

        // The request is serialized through MapOtherInfoMessage and the bytes are handed to the
        // shared NetClient.
        byte[] data = MapOtherInfoMessage.Instance.GetData<Proto.CmdMapOtherInfoReq>(req);
        Net.NetClient.Instance.SendData(data, true);
    }


    public void CloseUIInfo(GameObject go)
    {
        if (CloseUIInfoCall != null) CloseUIInfoCall();
    }

}
