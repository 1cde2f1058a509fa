/*
 * Fills and runs a settlement panel. SetData writes the top three player and alliance rankings and
 * the player's own scores and ranks. It also builds one reward cell per award item, plus an
 * optional contribution cell, by cloning a hidden grid template. Init finds every widget once by
 * child path and is called from both Awake and SetData, so SetData works whichever runs first. The
 * leave button sends an award claim request and then closes the item tooltip, the rob panel and
 * both event panels. Clicking a reward icon opens an item tooltip, and clicking the main
 * background hides it.
 */
using System.Collections.Generic;
using UnityEngine;
using Proto;
using Net;

public class MiracleKDSettlement : MonoBehaviour
{
    /// <summary>
    /// Name and score labels of the three individual ranking rows, with list index 0 holding row 1;
    /// only Init adds to these lists.
    /// </summary>
    List<UILabel> prenamelists = new List<UILabel>();
    List<UILabel> prescorelists = new List<UILabel>();

    /// <summary>
    /// Same three-row layout for the alliance ranking table.
    /// </summary>
    List<UILabel> alliancenamelists = new List<UILabel>();
    List<UILabel> alliancescorelists = new List<UILabel>();

    UILabel myscore;
    UILabel myrank;
    UILabel myalliancescore;
    UILabel myalliancerank;

    GameObject btnleave;

    UIGrid mGridItem;
    Transform mItemTrans;

    Transform CloseBg;//关闭某面版的CloseBG

    /// <summary>
    /// Makes Init run once; a second run would append three more labels to each list.
    /// </summary>
    bool isinit = false;

    public void Awake()
    {
        Init();
    }

    public void Init()
    {
        if (isinit)
        {
            return;
        }
        isinit = true;

        Transform trans = this.transform;

        // Rows are named with the suffixes 1 to 3, so list index i-1 holds row i. The clearing
        // loops in SetData count on each list holding exactly three labels.
        for (int i = 1; i <= 3; i++)
        {
            prenamelists.Add(trans.Find("SettlementNode/Label_Ranking/Label_FractionRanking/Sprite_FractionRanking" + i + "/Label_FractionRankingName").GetComponent<UILabel>());
            prescorelists.Add(trans.Find("SettlementNode/Label_Ranking/Label_FractionRanking/Sprite_FractionRanking" + i + "/Label_FractionRankingNum").GetComponent<UILabel>());

            alliancenamelists.Add(trans.Find("SettlementNode/Label_Ranking/Label_AllianceFractionRanking/Sprite_AllianceFractionRanking" + i + "/Label_AllianceFractionRankingName").GetComponent<UILabel>());
            alliancescorelists.Add(trans.Find("SettlementNode/Label_Ranking/Label_AllianceFractionRanking/Sprite_AllianceFractionRanking" + i + "/Label_AllianceFractionRankingNum").GetComponent<UILabel>());
        }

        myscore = trans.Find("SettlementNode/Label_Reward/Label_IndividualScore/Label_Score").GetComponent<UILabel>();
        myrank = trans.Find("SettlementNode/Label_Reward/Label_FractionRanking/Label_FractionRankingNum").GetComponent<UILabel>();

        myalliancescore = trans.Find("SettlementNode/Label_Reward/Label_AllianceFraction/Label_AllianceFractionNum").GetComponent<UILabel>();
        myalliancerank = trans.Find("SettlementNode/Label_Reward/Label_AllianceRanking/Label_AllianceRankingNum").GetComponent<UILabel>();

        mGridItem = trans.FindChild("SettlementNode/Label_Reward/Label_FractionReward/GridItem").GetComponent<UIGrid>();
        mItemTrans = mGridItem.transform.FindChild("Sprite_ItemBg1");
        // The first grid cell is kept hidden as a template that SetData clones for every reward;
        // each clone is switched on after AddChild.
        NGUITools.SetActive(mItemTrans.gameObject, false);

        btnleave = trans.Find("SettlementNode/Btn_Leave").gameObject;
        CloseBg = trans.FindChild("MainBG");
        // A click on the main background only hides the item tooltip; it does not close this
        // panel.
        UIEventListener.Get(CloseBg.gameObject).onClick = OnClose_Item;

    }

    public void Start()
    {
        // The leave button is wired here, after Awake's Init has located it.
        UIEventListener.Get(btnleave).onClick = ClickHide;
    }

    public void ClickHide(GameObject go)
    {
        // The claim request is sent before any panel closes, so leaving through this button is
        // also what claims the reward.
        SendKDBossTakeAward();

        var itemInfoUI = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
        if (null != itemInfoUI) { itemInfoUI.Close(null); }
        MiracleKDPanel kdpanle = MiracleUIManager.Instance.GetUIRoot<MiracleKDPanel>(MiracleEnumType.UIType.UIKunDum);

        if (kdpanle != null && MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIKunDum))
        {
            // The rob panel is hidden only when the main event panel exists and is active, and
            // this happens before that panel itself is closed.
            if (null != kdpanle.RobPanel && kdpanle.RobPanel.gameObject.activeSelf)
                kdpanle.RobPanel.gameObject.SetActive(false);
        }
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIKunDumSettlement);
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIKunDum);
    }

    public void SendKDBossTakeAward()
    {
        CmdKDBossTakeAwardReq takeData = new CmdKDBossTakeAwardReq();

        // The request is sent with no fields set; it is serialized through the message wrapper and
        // handed to the client with the second argument true.
        byte[] sendbytes = Message<MiracleKDBossTakeAwardMessage>.Instance.GetData<CmdKDBossTakeAwardReq>(takeData);
        NetClient.Instance.SendData(sendbytes, true);
    }

    public void SetData(uint rank, uint score, uint guildRank, uint guildScore, List<CmdRankRole> roles, List<CmdRankGuild> guilds, List<CmdKDBossAwardItem> myAward, CmdKDBossAwardItem guildAward, uint guildContribution)
    {
        // Init runs here as well, so the labels exist even if SetData is called before Awake.
        Init();

        // Both lists must be present for either table to be filled; if either is null, all three
        // rows of both tables are blanked.
        if(roles!=null && guilds!=null)
        {
            for (int i = 0; i < roles.Count; i++)
            {
                prenamelists[i].text = Singleton<ToolHelper>.Instance.ConvertByteToString(roles[i].roleName);
                prescorelists[i].text = roles[i].score.ToString();
            }
            // Rows past the returned entries are blanked. For example, two roles fill rows 1 and 2
            // and clear row 3.
            for (int i = roles.Count; i < prenamelists.Count; i++)
            {
                prenamelists[i].text = "";
                prescorelists[i].text = "";
            }

            for (int i = 0; i < guilds.Count; i++)
            {
                alliancenamelists[i].text = Singleton<ToolHelper>.Instance.ConvertByteToString(guilds[i].guildName);
                alliancescorelists[i].text = guilds[i].score.ToString();
            }

            for (int i = guilds.Count; i < prenamelists.Count; i++)
            {
                alliancenamelists[i].text = "";
                alliancescorelists[i].text = "";
            }
        }
        else
        {
            for (int i = 0; i < 3; i++)
            {
                prenamelists[i].text = "";
                prescorelists[i].text = "";
                alliancenamelists[i].text = "";
                alliancescorelists[i].text = "";
            }
        }
       

        // The player's own score, rank and alliance values are written whatever the ranking lists
        // contained.
        myscore.text = score.ToString();
        myrank.text = rank.ToString();

        myalliancerank.text = guildRank.ToString() ;
        myalliancescore.text = guildScore.ToString();

        // Reward cells left by an earlier SetData call are destroyed before new ones are cloned.
        List<Transform> tr = mGridItem.GetChildList();
        foreach (Transform t in tr)
        {
            NGUITools.Destroy(t);
        }

        for (int i = 0; i < myAward.Count; i++)
        {

            GameObject obj = NGUITools.AddChild(mGridItem.gameObject, mItemTrans.gameObject);
            NGUITools.SetActive(obj, true);
            UISprite sprite = obj.transform.FindChild("Sprite_FractionRewardItem").GetComponent<UISprite>();
            UISprite spriteQual = obj.transform.FindChild("Sprite_Quality").GetComponent<UISprite>();
            UILabel labelNum = obj.transform.FindChild("Label").GetComponent<UILabel>();

            UIEventListener.Get(sprite.gameObject).onClick = OnClick_Item;

            // Each award id is looked up in the item table. When no entry exists, the clone stays
            // visible with the template's icon and count.
            ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo((int)myAward[i].itemId);
            if (itemInfo != null)
            {
                sprite.spriteName = itemInfo.icon;
                // The icon object is renamed to the item id so that OnClick_Item can read the id
                // back from the clicked object's name.
                sprite.gameObject.name = itemInfo.itemId.ToString();
                spriteQual.color = Singleton<ToolHelper>.Instance.GetRGBColor(itemInfo.color);
                // The quality frame is shown only when the item's color is not 1 and the resulting
                // tint is not white.
                spriteQual.gameObject.SetActive(itemInfo.color != 1 && spriteQual.color != Color.white);
                // A count below 1 leaves the label empty; a count of 5 shows "5".
                labelNum.text = myAward[i].itemNum < 1 ? "" : myAward[i].itemNum.ToString();
            }
        }
        mGridItem.Reposition();

        //帮派贡献
        if (guildContribution > 0)
        {
            // A contribution above zero adds one more cell after the award cells. It uses item
            // table entry 6 for its atlas and clickable id, but is shown with a fixed contribution
            // sprite.
            var obj = NGUITools.AddChild(mGridItem.gameObject, mItemTrans.gameObject);
            NGUITools.SetActive(obj, true);
            var sprite = obj.transform.FindChild("Sprite_FractionRewardItem").GetComponent<UISprite>();
            sprite.gameObject.name = InfoMgr<ItemInfo>.Instance.GetInfo(6).itemId.ToString();
            UIEventListener.Get(sprite.gameObject).onClick = OnClick_Item;

            var spriteQual = obj.transform.FindChild("Sprite_Quality").GetComponent<UISprite>();
            var labelNum = obj.transform.FindChild("Label").GetComponent<UILabel>();
       

            Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(InfoMgr<ItemInfo>.Instance.GetInfo(6), sprite, 0);
            if (sprite.transform.FindChild("UI_PetLock") != null) {
                sprite.transform.FindChild("UI_PetLock").gameObject.SetActive(InfoMgr<ItemInfo>.Instance.GetInfo(6).atlasType == 1);
            }
            sprite.spriteName = "UI_ContributionIcon";
            // The count text comes from ComMaxCoinExp, given the coin item id and the contribution
            // amount.
            labelNum.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.coinItemId, guildContribution);
            Singleton<ToolHelper>.Instance.SetItemStaticQulity(1, spriteQual, null);
        }
        // Repositioned again so the contribution cell is placed in the grid layout.
        mGridItem.Reposition();

    }


    public void OnClick_Item(GameObject go)
    {
        // The object's name was set to an item id in SetData, and int.Parse turns it back into
        // that id.
        int itemId = int.Parse(go.name);

        // The id is captured by the callback, which fills the tooltip once ShowPanel hands over
        // the MiracleUIItemBoxInfo instance.
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, (MiracleUIItemBoxInfo m_BoxInfo) =>
        {
            ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(itemId);
            m_BoxInfo.consumInfoBox.ShowBagConsumInfo(info, Vector3.zero);
        });
    }

    public void OnClose_Item(GameObject go)
    {
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIItemInfo);
    }
}
