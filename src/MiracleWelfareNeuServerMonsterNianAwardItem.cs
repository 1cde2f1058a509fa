/// <summary>
/// Defines the <see cref="MiracleWelfareNeuServerMonsterNianAwardItem" />
/// </summary>
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Proto;

public class MiracleWelfareNeuServerMonsterNianAwardItem : MiracleWelfareNeuServerItemBase
{
    /// <summary>
    /// Rank label. SetNameAndRank writes the rank text here and toggles its child sprite, which is
    /// used for ranks 1 to 3.
    /// </summary>
    private UILabel reawardRank;
    private UISprite reawardSprite;
    private UILabel roleNameLabel;
    private UIScrollView rewardScrollView;
    private GameObject leftArrow;
    private GameObject rightArrow;
    /// <summary>
    /// Set by Init to the number of slots built, 20.
    /// </summary>
    private int goodsListMaxCount;
    private UIPanel scrollPanel;
    private UIGrid itemTransParent;

    /// <summary>
    /// Set by SetRewardList. While false, OnScrollBarChanged returns at once, so the arrows stay
    /// hidden during scrolling.
    /// </summary>
    private bool showArrow;
    private GameObject prefab;
    public UIScrollBar scrollbar;

    /// <summary>
    /// Pool of reward slots built once by Init: the scene's Item01 plus 19 clones, 20 in all.
    /// SetRewardList fills them from the front and hides the rest.
    /// </summary>
    private List<MiracleWelfareNSRechargerewardGoods> goodsList = new List<MiracleWelfareNSRechargerewardGoods>();

    public override void Init()
    {
        // ShowAwardInfo calls Init before every display, so this guard keeps the slot pool, the
        // clones and the listeners from being created again.
        if (m_isInit)
        {
            return;
        }
        Transform tempTrans = this.transform;
        reawardRank = tempTrans.FindChild("List/Rank/Label_Rank").GetComponent<UILabel>();
        reawardSprite = tempTrans.FindChild("List/Rank/Label_Rank/Sprite").GetComponent<UISprite>();
        roleNameLabel = tempTrans.FindChild("List/Rank/Label_Name").GetComponent<UILabel>();
        rewardScrollView = tempTrans.FindChild("List/RewardList").GetComponent<UIScrollView>();
        leftArrow = tempTrans.FindChild("List/Arrow1").gameObject;
        rightArrow = tempTrans.FindChild("List/Arrow2").gameObject;
        scrollPanel = tempTrans.Find("List/RewardList").GetComponent<UIPanel>();
        itemTransParent = tempTrans.Find("List/RewardList/RewardItem").GetComponent<UIGrid>();
        // The scroll bar is fetched from the grid object and attached as the scroll view's
        // horizontal bar. Its value then follows the horizontal scroll position, and its onChange
        // runs OnScrollBarChanged.
        scrollbar = Singleton<ToolHelper>.Instance.GetComponentNeed<UIScrollBar>(itemTransParent.gameObject);
        scrollPanel.GetComponent<UIScrollView>().horizontalScrollBar = scrollbar;
        scrollbar.onChange.Add(new EventDelegate(OnScrollBarChanged));
        UIEventListener.Get(leftArrow).onClick = OnLeftArrowClick;
        UIEventListener.Get(rightArrow).onClick = OnRightArrowClick;
        // Both arrows start hidden; SetRewardList decides whether to show them.
        leftArrow.SetActive(false);
        rightArrow.SetActive(false);

        roleNameLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(6860);
        goodsList.Clear();
        // The Item01 object already in the scene is itself the first slot. It is hidden like every
        // clone until SetRewardList fills it.
        prefab = tempTrans.FindChild("List/RewardList/RewardItem/Item01").gameObject;
        prefab.SetActive(false);
        MiracleWelfareNSRechargerewardGoods goodsScript = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNSRechargerewardGoods>(prefab);
        goodsList.Add(goodsScript);
        // i runs from 2 to 20, making 19 clones named Item02 to Item20.
        for (int i = 2; i < 21; i++)
        {
            GameObject obj = GameObject.Instantiate(prefab) as GameObject;
            // Pads to two digits so clone names follow Item01's pattern and compare in numeric
            // order as strings: i = 5 gives "Item05", i = 12 gives "Item12".
            if (i < 10)
            {
                obj.name = string.Format("Item0{0}", i);
            }
            else
            {
                obj.name = string.Format("Item{0}", i);
            }

            // The clone is created without a parent, so its local position and scale are reset
            // after it moves under the grid. The grid places it on the next Reposition.
            obj.transform.parent = itemTransParent.transform;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;
            obj.gameObject.SetActive(false);
            MiracleWelfareNSRechargerewardGoods script = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNSRechargerewardGoods>(obj);
            goodsList.Add(script);
        }

        goodsListMaxCount = goodsList.Count;
        m_isInit = true;
    }

    /// <summary>
    /// Tweens the scroll bar from its current value to 1, the right end, over 0.8 seconds. On each
    /// update iTween calls OnUpdateValue on this object with the interpolated value.
    /// </summary>
    public void OnRightArrowClick(GameObject go)
    {
        float[] value = new float[] { 0 , 1};
        float currentValue = scrollbar.value;
        iTween.ValueTo(gameObject, iTween.Hash("from", currentValue, "to", value[1], "time", 0.8f, "easeType", iTween.EaseType.easeOutSine, "onupdate", "OnUpdateValue"));
    }

    /// <summary>
    /// Same tween as OnRightArrowClick but toward 0, the left end.
    /// </summary>
    public void OnLeftArrowClick(GameObject go)
    {
        float[] value = new float[] { 0, 1 };
        float currentValue = scrollbar.value;
        iTween.ValueTo(gameObject, iTween.Hash("from", currentValue, "to", value[0], "time", 0.8f, "easeType", iTween.EaseType.easeOutSine, "onupdate", "OnUpdateValue"));
    }

    /// <summary>
    /// Tween target. Setting scrollbar.value moves the scroll view and fires onChange, which runs
    /// OnScrollBarChanged and updates the arrows.
    /// </summary>
    public void OnUpdateValue(float value)
    {
        scrollbar.value = value;
    }

    public void OnScrollBarChanged()
    {
        if (!this.showArrow)
        {
            return;
        }
        // Below 0.03 only the right arrow shows, between the bounds both show, and above 0.97 only
        // the left shows. A value of exactly 0.03 or 0.97 matches no branch and leaves the arrows
        // as they were.
        if (this.scrollbar.value < 0.03)
        {
            this.leftArrow.SetActive(false);
            this.rightArrow.SetActive(true);
        }
        else if (this.scrollbar.value > 0.03 && this.scrollbar.value < 0.97)
        {
            this.leftArrow.SetActive(true);
            this.rightArrow.SetActive(true);
        }
        else if (this.scrollbar.value > 0.97)
        {
            this.leftArrow.SetActive(true);
            this.rightArrow.SetActive(false);
        }
    }

    public void SetRewardList(Award_Nian award_Nian)
    {
        // index counts filled slots while i walks the award list. Items with no ItemInfo entry are
        // skipped and use no slot.
        int index = 0;
        for (int i = 0, cnt = award_Nian.items.Count; i < cnt; i++)
        {
            var item = award_Nian.items[i];
            var itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo((int)item.itemId);
            if (itemInfo != null)
            {
                var script = this.goodsList[index];
                script.Init();
                index++;
                string count = item.itemNum.ToString();
                script.SetCountLabel(count);
                script.SetIconSprite(itemInfo);
                // Passes the award-list position i, not the slot number. For items [A, unknown,
                // B], slots 0 and 1 show A and B with indices 0 and 2.
                script.SetIndexAndId(i, (int)item.itemId);
                script.SetCall(this.ClickGoodsItem);
                script.SetBgColor(itemInfo.color);
                script.gameObject.SetActive(true);
                script.SetItemInfo(itemInfo);
            }
        }

        // The scroll view goes back to its start and the grid is laid out again after the slots
        // change.
        this.rewardScrollView.ResetPosition();
        this.itemTransParent.Reposition();
        // With four or fewer rewards both arrows stay hidden and showArrow is false, so scrolling
        // never brings them back. With more, the view starts at the left end with only the right
        // arrow shown. Either way, every slot from index on is hidden.
        if (index <= 4)
        {
            this.leftArrow.SetActive(false);
            this.rightArrow.SetActive(false);
            this.showArrow = false;
            for (; index < goodsList.Count; index++)
            {
                this.goodsList[index].gameObject.SetActive(false);
            }
            return;
        }

        this.leftArrow.SetActive(false);
        this.rightArrow.SetActive(true);
        this.showArrow = true;
        for (; index < goodsList.Count; index++)
        {
            this.goodsList[index].gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// Closes any open item box first, then opens the item info panel. Type 1 items show the
    /// equipment view for the online hero's occupation, and nothing opens if the equipment entry is
    /// missing. Other types show the consumable view.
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
    /// Calls Init first so this works on a row that has not been set up yet. It then sets rank,
    /// player name and rewards, in that order.
    /// </summary>
    public void ShowAwardInfo(int rankNum, Award_Nian award_Nian, MonsterNianRankInfo.PlayerInfo rankinfo)
    {
        this.Init();
        this.SetNameAndRank(rankNum);
        this.SetRoleInfo(rankinfo);
        this.SetRewardList(award_Nian);
    }

    public void SetRoleInfo(MonsterNianRankInfo.PlayerInfo rankinfo)
    {
        // With no player for this rank, falls back to the same default text that Init writes.
        if (rankinfo != null)
        {
            this.roleNameLabel.text = Singleton<ToolHelper>.Instance.ConvertByteToString(rankinfo.roleName);
        }
        else
        {
            this.roleNameLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(6860);
        }
    }

    public void SetNameAndRank(int rankNum)
    {
        // Rank 0 shows surface text 6570 with no sprite; the rank panel uses 0 for its join-award
        // row. Ranks above 3 show the number with no sprite. Ranks 1 to 3 show an empty label and
        // the matching LeaderNoard sprite. A negative rank gives empty text and no sprite.
        if(rankNum == 0)
        {
            this.reawardRank.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(6570);
        }
        else if(rankNum > 3)
        {
            this.reawardRank.text = rankNum.ToString();
        }
        else
        {
            this.reawardRank.text = "";
        }
        this.reawardRank.gameObject.SetActive(true);
        switch (rankNum)
        {
            case 0:
                this.reawardSprite.gameObject.SetActive(false);
                break;
            case 1:
                this.reawardSprite.spriteName = "LeaderNoard_01";
                this.reawardSprite.gameObject.SetActive(true);
                break;
            case 2:
                this.reawardSprite.spriteName = "LeaderNoard_02";
                this.reawardSprite.gameObject.SetActive(true);
                break;
            case 3:
                this.reawardSprite.spriteName = "LeaderNoard_03";
                this.reawardSprite.gameObject.SetActive(true);
                break;
            default:
                this.reawardSprite.gameObject.SetActive(false);
                break;
        }
    }

}
