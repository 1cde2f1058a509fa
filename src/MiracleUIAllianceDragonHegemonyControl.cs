/*
 * Drives the alliance dragon battle panel: a reward popup listing rank rewards for alliances and
 * individuals, and a button to enter the battle. Awake caches the nodes and binds clicks, Start
 * builds both reward lists once from the tables matching the current server level, and OnEnable
 * resets the two scroll views. Each rank row parses a reward string into item cells whose object
 * name is the item id. OnClick_CheckItem later reads that name back to show item info.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;
using WellFired;

public class MiracleUIAllianceDragonHegemonyControl : MonoBehaviour {

    GameObject go_RewardPanel;
    GameObject go_RankItem;

    UIGrid grid_Alliance;

    UIGrid grid_Personal;

    UIScrollView sv_Alliance;

    UIScrollView sv_Personal;

    /// <summary>
    /// Unity runs Awake, then OnEnable, then Start, so the scroll views are cached before
    /// GridReposition first runs.
    /// </summary>
    public void Awake() {
        OnParseComponent();
    }

    public void Start() {
        CreateItemList();
    }

    public void OnEnable() {
        GridReposition();
    }

    public void OnDisable() {

    }

    public void OnParseComponent() {
        go_RewardPanel = transform.FindChild("Panel_Reward").gameObject;
        // The popup and the RankItem template start hidden; the template is cloned into both
        // grids.
        go_RewardPanel.SetActive(false);
        go_RankItem = transform.FindChild("Panel_Reward/RewardList/RankItem").gameObject;
        go_RankItem.SetActive(false);
        grid_Alliance = transform.FindChild("Panel_Reward/RewardList/Item1/Grid").GetComponent<UIGrid>();
        grid_Personal = transform.FindChild("Panel_Reward/RewardList/Item2/Grid").GetComponent<UIGrid>();
        sv_Alliance = transform.FindChild("Panel_Reward/RewardList/Item1").GetComponent<UIScrollView>();
        sv_Personal = transform.FindChild("Panel_Reward/RewardList/Item2").GetComponent<UIScrollView>();
        UIEventListener.Get(transform.FindChild("RewardBtn").gameObject).onClick = OnClick_CheckReward;
        UIEventListener.Get(transform.FindChild("Panel_Reward/MainBG/ClosedBtn").gameObject).onClick = OnClick_CloseReward;
        UIEventListener.Get(transform.FindChild("Go_Btn").gameObject).onClick = OnClick_EnterBattle;
    }

    public void CreateItemList() {
        GameObject temp_Item = null;
        int ServerLevel = Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel;
        // A table row applies when the server level lies in its inclusive range, e.g. level 50
        // matches a row with 40 and 60. Every matching row becomes one rank item.
        var allianceList = InfoMgr<DragonFightAllianceRewardInfo>.Instance.InfoDic.Where(x => x.Value.worldLvLeft <= ServerLevel && x.Value.worldLvRight >= ServerLevel);
        var personalList = InfoMgr<DragonFightPersonalRewardInfo>.Instance.InfoDic.Where(x => x.Value.worldLvLeft <= ServerLevel && x.Value.worldLvRight >= ServerLevel);
        foreach (var x in allianceList) {
            temp_Item = NGUITools.AddChild(grid_Alliance.gameObject, go_RankItem);
            SetRankingItem(temp_Item.transform, x.Value.rankLeft, x.Value.rankRight, x.Value.reward);
        }
        foreach (var x in personalList) {
            temp_Item = NGUITools.AddChild(grid_Personal.gameObject, go_RankItem);
            SetRankingItem(temp_Item.transform, x.Value.rankLeft, x.Value.rankRight, x.Value.reward);
        }
        // Both grids are only flagged to lay out again later instead of repositioning immediately.
        grid_Alliance.repositionNow = true;
        grid_Personal.repositionNow = true;
    }

    /// <summary>
    /// The label gets a single rank when both ends match, e.g. 3 and 3 give "3", and a range
    /// otherwise, e.g. 1 and 3 give "1-3".
    /// </summary>
    public void SetRankingItem(Transform tr, int rankL, int rankR, string strReward) {
        tr.gameObject.SetActive(true);
        tr.FindChild("List/Rank/Label_Rank").GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetText(5646, rankL == rankR ? rankL.ToString() : string.Format("{0}-{1}", rankL, rankR));
        GameObject go_RewardItem = tr.FindChild("List/RewardItem").gameObject;
        UIGrid grid_Reward = tr.FindChild("List/Grid").GetComponent<UIGrid>();
        // Existing reward cells are destroyed before the new ones are added, so refilling a row
        // does not stack cells.
        List<Transform> tr_Child = grid_Reward.GetChildList();
        tr_Child.ForEach(x => {
            if (x != null) {
                GameObject.Destroy(x.gameObject);
            }
        });
        GameObject temp_Item = null;
        // The template is active while cloning so the copies start active, then it is hidden
        // again.
        go_RewardItem.SetActive(true);
        string[] arrReward1 = strReward.Split('|');
        string[] arrReward2 = null;
        int ItemId = 0;
        int ItemNum = 0;
        for (int i = 0; i < arrReward1.Length; i++) {
            arrReward2 = arrReward1[i].Split('#');
            // Entries are split on '|' and each into id and count on '#', e.g. "101#5|102#10"
            // gives two cells. Any entry without exactly two parts is skipped, and a part that
            // does not parse becomes 0.
            if (arrReward2.Length == 2) {
                int.TryParse(arrReward2[0], out ItemId);
                int.TryParse(arrReward2[1], out ItemNum);
                temp_Item = NGUITools.AddChild(grid_Reward.gameObject, go_RewardItem);
                SetItem(temp_Item.transform, ItemId, ItemNum);
                UIEventListener.Get(temp_Item).onClick = OnClick_CheckItem;
            }
        }
        go_RewardItem.SetActive(false);
        grid_Reward.Reposition();
        grid_Reward.repositionNow = true;
    }

    public void SetItem(Transform tr, int ItemId, int ItemNum) {
        ItemInfo tempIteminfo = InfoMgr<ItemInfo>.Instance.GetInfo(ItemId);
        // An id missing from the item table hides the cell and leaves it unfilled.
        if (tempIteminfo == null) {
            tr.gameObject.SetActive(false);
            return;
        } else {
            tr.gameObject.SetActive(true);
        }
        // The id is stored as the object name for OnClick_CheckItem to parse.
        tr.name = ItemId.ToString();
        UISprite sprite_Quility = tr.FindChild("Quality").GetComponent<UISprite>();
        UISprite sprite_Icon = tr.FindChild("Icon").GetComponent<UISprite>();
        UILabel label_Count = tr.FindChild("Count").GetComponent<UILabel>();
        string strAtlasName = string.Empty;
        // Atlas types 0 and unknown values both map to ICONAtlas.
        switch (tempIteminfo.atlasType) {
            case 0:
             strAtlasName = "ICONAtlas";
                break;
            case 1:
                strAtlasName = "PetsUIAtlas";
                break;
            case 2:
                strAtlasName = "EquipICONAtlas";
                break;
            case 3:
                strAtlasName = "MagicChapterAtlas";
                break;
            default:
                strAtlasName = "ICONAtlas";
                break;
        }

        Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(tempIteminfo, sprite_Icon, 0);

        // The atlas callback sets atlas and sprite name after SetAtlasAndIconByIconType, so when
        // it runs it has the last word on the icon.
        Singleton<MiracleAtlas>.Instance.GetUIAtlas(strAtlasName, (atlas) => {
            sprite_Icon.atlas = atlas;
            sprite_Icon.spriteName = tempIteminfo.icon;
        });

        label_Count.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(ItemId, ItemNum);
        Singleton<ToolHelper>.Instance.SetItemStaticQulity(tempIteminfo.color, sprite_Quility, null);
    }

    public void GridReposition() {
        sv_Alliance.ResetPosition();
        sv_Personal.ResetPosition();
    }

    public void OnClick_CheckReward(GameObject go) {
        go_RewardPanel.SetActive(true);
    }

    public void OnClick_CloseReward(GameObject go) {
        go_RewardPanel.SetActive(false);
    }

    public void OnClick_CheckItem(GameObject go) {
        int itemId = 0;
        // Only cells named by SetItem with a numeric id open the item info box.
        if (!int.TryParse(go.name, out itemId)) {
            return;
        }
        //显示对话
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero
            , (MiracleUIItemBoxInfo m_BoxInfo) => {
                //消耗品
                ItemInfo tempIteminfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemId);
                m_BoxInfo.consumInfoBox.ShowBagConsumInfo(tempIteminfo, Vector3.zero);
            });
    }

    public void OnClick_EnterBattle(GameObject go) {
        // The enter request is always sent with the argument 1.
        Singleton<MiracleDragonHegemonyInstanceMessage>.Instance.SendCmdDragonFightInsEnterInsReq(1);
    }
}
