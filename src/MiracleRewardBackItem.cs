/*
 * Shows one retrievable reward entry and sends the request to claim it. SetData reads the
 * RetrieveInfo for the entry's infoId and fills the logo, name, remaining count, experience, cost
 * and up to four reward slots. It uses the coin or the crystal fields depending on isNormal.
 * ClickBack checks the crystal cost first. SendRetrieveRetrieveReq then saves the parent list's
 * scroll value, and SendRetrieve serializes the request through RetrieveRetrieve.
 */
using Proto;
using UnityEngine;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Turns a retrieve request into bytes ready for NetClient.SendData.
/// </summary>
public class RetrieveRetrieve : Message<RetrieveRetrieve>
{
    /// <summary>
    /// In this signature, CmdRetrieveRetrieveReq is the method's type parameter and stands for
    /// whatever request type the caller names.
    /// </summary>
    public override byte[] GetData<CmdRetrieveRetrieveReq>(CmdRetrieveRetrieveReq req)
    {
        byte[] result;

        using (MemoryStream stream = new MemoryStream())
        {

            ProtoBuf.Serializer.Serialize(stream, req);
            byte[] bytes = stream.ToArray();
            // MakePacket wraps the protobuf body under the CmdRetrieve_RetrieveReq command id.
            byte[] message = Net.MessageHelper.Instance.MakePacket((ushort)CmdRetrieve.CmdRetrieve_RetrieveReq, bytes);
            result = message;
        }

        return result;
    }
}
public class MiracleRewardBackItem : MonoBehaviour
{
    /// <summary>
    /// Quality frames for the four reward slots, added by Init in slot order.
    /// </summary>
    public List<UISprite> m_Quality = new List<UISprite>();
    UISprite m_EventLogo;
    UILabel m_EventName;
    UILabel m_BackCount;
    UILabel m_exp;
    UISprite m_BackType;
    UILabel m_ChargeCount;
    GameObject BackBtn;
    GameObject m_bg;

    List<GameObject> rewards = new List<GameObject>();
    List<UISprite> rewardIcons = new List<UISprite>();
    List<UILabel> rewardCount = new List<UILabel>();
    /// <summary>
    /// Each list holds one entry per slot, Reward01 to Reward04; index j in SetData addresses the
    /// same slot in all five lists.
    /// </summary>
    List<GameObject> locklists = new List<GameObject>();

    RetrieveData data;
    RetrieveInfo info;
    /// <summary>
    /// True for coin mode and false for crystal mode; it decides which fields SetData reads and
    /// which retrieveType is sent.
    /// </summary>
    bool isnormal = true;

    bool init;
    // Use this for initialization
    public void Awake()
    {
        Init();
    }
    public void Init()
    {
        if (init)
            return;
        init = true;
        m_EventLogo = transform.Find("EventLogoBG/EventLogo").GetComponent<UISprite>();
        m_EventName = transform.Find("Label_Name").GetComponent<UILabel>();
        m_BackCount = transform.Find("Label_Name/Label_Times").GetComponent<UILabel>();
        m_exp = transform.Find("Label_Exp/Label").GetComponent<UILabel>();
        m_BackType = transform.Find("Label_Cost/Sprite").GetComponent<UISprite>();
        m_ChargeCount = transform.Find("Label_Cost/Label").GetComponent<UILabel>();
        BackBtn = transform.Find("BG/Btn_GetBack").gameObject;
        m_bg = transform.Find("BG").gameObject;
        for (int i = 1; i <= 4; i++)
        {
            rewards.Add(transform.Find("Grid/Reward0" + i).gameObject);
            rewardIcons.Add(transform.Find("Grid/Reward0" + i + "/ICON").GetComponent<UISprite>());
            rewardCount.Add(transform.Find("Grid/Reward0" + i + "/Label_Num").GetComponent<UILabel>());
            m_Quality.Add(transform.FindChild("Grid/Reward0" + i + "/QualityFrame").GetComponent<UISprite>());
            locklists.Add(transform.FindChild("Grid/Reward0" + i + "/lock").gameObject);
        }
    }
    public void Start()
    {
        // Clicking the row background closes any open item info box.
        UIEventListener.Get(m_bg).onClick = CloseItemBox;
        UIEventListener.Get(BackBtn).onClick = ClickBack;

        for (int i = 0; i < 4; i++)
        {
            // Each slot opens the item info for the id stored in its name, which SetData writes.
            UIEventListener.Get(rewards[i]).onClick = ClickReward;
        }
    }

    public void CloseItemBox(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
    }
    public void ClickBack(GameObject go)
    {
        if (data == null)
            return;

        RetrieveInfo info = InfoMgr<RetrieveInfo>.Instance.GetInfo((uint)data.infoId);

        if (info == null)
            return;

        // Only crystal mode is checked here. Example: a cost of 50 with 20 crystal opens the
        // exchange box for the 30 missing, and the request is sent from its callback.
        if (!isnormal && info.costCyanite > Singleton<MiracleHero>.Instance.OnLineHeroRole.cyanite)
        {
            DebugUtil.Log("//水晶不足");
            Singleton<MiracleShopData>.Instance.OpenExChangeBox(info.costCyanite - (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.cyanite, 2, () => { SendRetrieveRetrieveReq(); },null);
        }
        else
        {
            SendRetrieveRetrieveReq();
        }
        
    }
    public void SendRetrieveRetrieveReq()
    {
        MiracleUIManager.Instance.CloseItemBox();
        MiracleWelfareMain wf = MiracleUIManager.Instance.GetUIRoot<MiracleWelfareMain>(MiracleEnumType.UIType.UIWelfare);
        if(wf != null)
        {
            // Saves the list's scroll value so that MiracleRewardBack can restore it with SetPos
            // after the list is rebuilt.
            wf.m_rewardBack.RecordPos();
        }
        SendRetrieve();
    }

    public void SendRetrieve()
    {
        CmdRetrieveRetrieveReq req = new CmdRetrieveRetrieveReq();
        req.infoId = data.infoId;
        // 1 requests the coin retrieve and 2 the crystal one.
        req.retrieveType = isnormal ? 1 : 2;
        byte[] result = Message<RetrieveRetrieve>.Instance.GetData<CmdRetrieveRetrieveReq>(req);
        Net.NetClient.Instance.SendData(result, true);
    }
    public void ClickReward(GameObject go)
    {
        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(int.Parse(go.name));
        if (itemInfo != null)
        {
            MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemBoxInfo, Vector3.zero, (m_BoxInfo) => m_BoxInfo.consumInfoBox.ShowBagConsumInfo(itemInfo, Vector3.zero));
        }
    }
    public void SetData(RetrieveData mdata, bool isNormal = true)
    {
        Init();
        data = mdata;
        isnormal = isNormal;
        RetrieveInfo info = InfoMgr<RetrieveInfo>.Instance.GetInfo((uint)mdata.infoId);
        this.info = info;
        m_EventLogo.spriteName = info.icon;
        m_EventName.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.nameID);
        // A single remaining time shows no count; otherwise text 970 is formatted with leftTimes.
        m_BackCount.text = mdata.leftTimes == 1 ? "" : Singleton<MiracleLanguageManager>.Instance.GetText(970, mdata.leftTimes);
        m_exp.text = isNormal ? Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.expItemId, mdata.expbycoin) : Singleton<ToolHelper>.Instance.ComMaxCoinExp(10, mdata.expbycyanite);
        m_BackType.spriteName = isNormal ? "Currency_CoinIcon" : "Currency_CrystalIcon";
        m_ChargeCount.text = isNormal ? Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.coinItemId, info.costCoin) : info.costCyanite.ToString();
        // The Keys and Values of one unchanged Dictionary enumerate in matching order, so
        // values[j] is the count for itemIds[j].
        Dictionary<int, int> items = isNormal ? SplitStr(info.itemByCoin) : SplitStr(info.itemByCyanite);
        List<int> values = new List<int>(items.Values);
        List<int> itemIds = new List<int>(items.Keys);
        int j;
        for (j = 0; j < itemIds.Count; ++j)
        {
            rewards[j].SetActive(true);
            rewards[j].name = itemIds[j].ToString();
            ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemIds[j]);
            if (itemInfo != null)
            {
                Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(itemInfo, rewardIcons[j], 0);
                if (rewardIcons[j].transform.FindChild("UI_PetLock") != null)
                    rewardIcons[j].transform.FindChild("UI_PetLock").gameObject.SetActive(itemInfo.atlasType == 1);
                rewardIcons[j].spriteName = itemInfo.icon;
                rewardCount[j].text = values[j].ToString();

                Singleton<ToolHelper>.Instance.SetItemStaticQulity(itemInfo.color, m_Quality[j]);

                // The lock shows when the mode's lock flag is 1, except for item ids 2 and 3.
                if (isNormal)
                    locklists[j].SetActive(info.lockByCoin == 1 && itemInfo.itemId != 3 && itemInfo.itemId != 2);
                else
                    locklists[j].SetActive(info.lockByCyanite == 1 && itemInfo.itemId != 3 && itemInfo.itemId != 2);
            }
        }
        // Slots beyond the parsed item count are hidden; for example, two items hide slots 2 and
        // 3.
        for (int i = itemIds.Count; i < 4; ++i)
        {
            rewards[i].SetActive(false);
        }
    }
    /// <summary>
    /// Parses "id#count" groups separated by '|'. Example: "1001#5|1002#3" gives {1001: 5, 1002:
    /// 3}. Groups with fewer than two parts, including an empty string, are skipped, and any parts
    /// after the second are ignored. A repeated id makes Dictionary.Add throw, and a non-number
    /// makes int.Parse throw.
    /// </summary>
    public Dictionary<int, int> SplitStr(string str)
    {
        Dictionary<int, int> items = new Dictionary<int, int>();
        string[] values;
        string[] gs = str.Split('|');
        foreach (string g in gs)
        {
            values = g.Split('#');
            if(values.Length >=2)
                items.Add(int.Parse(values[0]), int.Parse(values[1]));
        }
        return items;
    }
}
