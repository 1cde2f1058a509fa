/*
 * Builds the first top-up page once, on Awake or on the first Refresh, then redraws it every time
 * it is enabled, opened or sent MiracleFirstChargeEvt. Refresh takes the lowest-id FirstChargeInfo
 * row and puts its rewards in six fixed slots. It then uses the first-charge state from
 * MiracleWelfareMessage to choose which one of the charge button, claim button and "got" mark to
 * show. The buttons open the treasure mall, send the claim request or hide the UIFirstCharge
 * panel.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// First top-up page (UIFirstBlood in the welfare discount window, and the UIFirstCharge panel):
/// the rewards of the first FirstChargeInfo row ("itemId#count" entries joined by '|'), a top-up
/// button until something is charged, then the claim button (CmdFCRewardGetReq) until the reward
/// is taken. MiracleFirstChargeEvt refreshes it.
/// </summary>
public class MiracleFistRechargeMian : MonoBehaviour
{
    private MiracleItemInfoComponent[] m_rewards;
    private GameObject m_chargeBtn;
    private GameObject m_getBtn;
    private GameObject m_gotObj;
    private GameObject m_closeBtn;
    /// <summary>
    /// Refresh calls Init too, so OpenPanel still works if it runs before Awake; the flag keeps the
    /// click handlers from being bound twice.
    /// </summary>
    private bool init = false;

    public void Init()
    {
        if (init)
            return;
        init = true;
        Transform t = transform;
        // There are exactly six slots, bound to children Rewards/Item0 to Rewards/Item5, so a row
        // with more than six rewards shows only its first six.
        m_rewards = new MiracleItemInfoComponent[6];
        for (int i = 0; i < m_rewards.Length; i++)
        {
            m_rewards[i] = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleItemInfoComponent>(t.FindChild("Rewards/Item" + i).gameObject);
        }
        m_chargeBtn = t.FindChild("Btn_Charge").gameObject;
        m_getBtn = t.FindChild("Btn_Get").gameObject;
        m_gotObj = t.FindChild("Got").gameObject;
        m_closeBtn = t.FindChild("Btn_Close").gameObject;
        UIEventListener.Get(m_chargeBtn).onClick = OnClickCharge;
        UIEventListener.Get(m_getBtn).onClick = OnClickGet;
        UIEventListener.Get(m_closeBtn).onClick = OnClickClose;
    }

    public void Awake()
    {
        Init();
    }

    public void OnEnable()
    {
        // Registering here and unregistering in OnDisable means only an enabled page listens for
        // the event.
        MiracleEventCenter.Instance.Register<MiracleFirstChargeEvt>(OnFirstChargeEvt);
        Refresh();
    }

    public void OnDisable()
    {
        MiracleEventCenter.Instance.Unregister<MiracleFirstChargeEvt>(OnFirstChargeEvt);
    }

    public void OpenPanel()
    {
        Refresh();
    }

    void OnFirstChargeEvt(object o, MiracleFirstChargeEvt evt)
    {
        Refresh();
    }

    void Refresh()
    {
        Init();
        FirstChargeInfo info = null;
        foreach (FirstChargeInfo row in InfoMgr<FirstChargeInfo>.Instance.InfoDic.Values)
        {
            // Keeps the smallest id, so for ids 3, 1 and 2 the row with id 1 wins; if the table is
            // empty, info stays null and every slot is hidden.
            if (null == info || row.id < info.id)
            {
                info = row;
            }
        }
        string[] rewards = (null == info || string.IsNullOrEmpty(info.rewardItem)) ? new string[0] : info.rewardItem.Split('|');
        for (int i = 0; i < m_rewards.Length; i++)
        {
            if (i < rewards.Length)
            {
                // An entry like "1001#5" gives item 1001 with count 5.
                string[] pair = rewards[i].Split('#');
                m_rewards[i].gameObject.SetActive(true);
                m_rewards[i].SetDataItem(int.Parse(pair[0]), int.Parse(pair[1]), true);
            }
            else
            {
                m_rewards[i].gameObject.SetActive(false);
            }
        }

        MiracleFistCharge state = Singleton<MiracleWelfareMessage>.Instance.FirstChangeInfo;
        // With no state, the page counts as neither charged nor claimed. If changeNum is 0, only
        // the charge button shows. If changeNum is above 0 and the reward is not taken, only the
        // claim button shows. Once isReceiveFist is set, the mark shows and the claim button
        // hides.
        bool charged = null != state && state.changeNum > 0;
        bool got = null != state && state.isReceiveFist;
        m_chargeBtn.SetActive(!charged);
        m_getBtn.SetActive(charged && !got);
        m_gotObj.SetActive(got);
    }

    void OnClickCharge(GameObject go)
    {
        Singleton<MiracleAllShopData>.Instance.OpenAllShopMenu(MiracleEnumType.TotalShopType.UITreasureMall);
    }

    void OnClickGet(GameObject go)
    {
        Proto.CmdFCRewardGetReq req = new Proto.CmdFCRewardGetReq();
        byte[] data = Message<FirstChargeMessage>.Instance.GetData(req);
        // Nothing changes on the page here; the buttons change only on the next Refresh.
        Net.NetClient.Instance.SendData(data, true);
    }

    void OnClickClose(GameObject go)
    {
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIFirstCharge);
    }
}
