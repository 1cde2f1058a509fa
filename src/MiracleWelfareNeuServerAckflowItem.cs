/*
 * Renders one reflux-gift reward row in a welfare activity list and forwards claim clicks. Init
 * caches the row's labels, slider, button and five reward slots once. Show reads the static entry
 * and the role's progress record, then sets the name, progress bar and button state, and fills the
 * reward icons through SetRewardList. The claim button is clickable only when the returned-role
 * count has reached the required count and the reward has not been taken. ClickButton checks the
 * hero's level against the entry's pick level before passing the activity id and row index to the
 * base class's ClickCallback.
 */
using System.Collections.Generic;
using UnityEngine;

public class MiracleWelfareNeuServerAckflowItem : MiracleWelfareNeuServerItemBase
{
    // Fields
    private UILabel nameLabel;
    private UISlider needReturnSlider;
    private UILabel returnCurAndMaxLabel;
    private UILabel canGetLabel;
    private GameObject getButton;
    private BoxCollider buttonBoxCollider;
    private UISprite buttonBgSprite;
    private GameObject hasGetRewardObj;
    private GameObject bgObj;
    /// <summary>
    /// Reward icon slots, filled by Init from the children Item01 to Item05 under RewardItem;
    /// SetRewardList reuses them in order and never adds more.
    /// </summary>
    private List<MiracleWelfareNSRechargerewardGoods> goodsList = new List<MiracleWelfareNSRechargerewardGoods>();
    private int goodsListMaxCount;
    private uint m_activityId;
    private int m_maxProgress;
    private int m_needLevel;
    private uint m_index;
    private int m_totalReturn;

    // Methods
    public override void Init()
    {
        // The lookups and listener wiring run once; repeated calls keep the cached references.
        if (this.m_isInit)
        {
            return;
        }

        Transform self = this.transform;
        this.nameLabel = self.FindChild("Label_Name").GetComponent<UILabel>();
        this.needReturnSlider = self.FindChild("ProcessFrame").GetComponent<UISlider>();
        this.returnCurAndMaxLabel = self.FindChild("ProcessFrame/Label").GetComponent<UILabel>();
        this.canGetLabel = self.FindChild("BG/Btn_Recharge/Label").GetComponent<UILabel>();
        this.getButton = self.FindChild("BG/Btn_Recharge").gameObject;
        this.buttonBoxCollider = this.getButton.GetComponent<BoxCollider>();
        this.buttonBgSprite = this.getButton.GetComponent<UISprite>();
        this.hasGetRewardObj = self.FindChild("BG/GetMark").gameObject;

        // i runs from 1 to 5, which builds the child names Item01 through Item05; each slot starts
        // hidden until SetRewardList shows it.
        for (int i = 1; i < 6; i++)
        {
            MiracleWelfareNSRechargerewardGoods goods = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNSRechargerewardGoods>(self.FindChild("RewardItem/Item0" + i.ToString()).gameObject);
            if (goods.gameObject.activeSelf)
            {
                goods.gameObject.SetActive(false);
            }
            this.goodsList.Add(goods);
        }
        this.goodsListMaxCount = this.goodsList.Count;

        this.bgObj = self.FindChild("BG").gameObject;
        UIEventListener.Get(this.getButton).onClick = ClickButton;
        // Clicks on the background close any open item box, so tapping outside a reward icon
        // dismisses its details.
        UIEventListener.Get(this.bgObj).onClick = ClickNull;
        this.m_isInit = true;
    }

    public override void Show(Proto.ActivityItems items, uint activityId, int index)
    {
        this.m_activityId = activityId;
        Proto.RefluxGiftEntry entry = items.refluxGiftEntry;
        Proto.RoleActivityItemsData roleData = Singleton<MiracleWelfareNeuServerData>.Instance.GetRoleActivityItemData(activityId, index);
        // With no role record, a newly constructed RefluxGiftData is used so the take-count and
        // progress reads below have an object to read.
        Proto.RefluxGiftData roleRefluxGiftData = roleData != null ? roleData.refluxGiftData : new Proto.RefluxGiftData();
        this.m_maxProgress = entry.needRefluxRoleNum;
        this.m_needLevel = entry.pickLevel;
        // The claim index comes from the role record when one exists, otherwise from the row's
        // position in the list.
        this.m_index = (uint)(roleData != null && roleData.refluxGiftData != null ? roleRefluxGiftData.index : index);
        this.m_totalReturn = roleRefluxGiftData.refluxRolesNum;

        SetNameLabel(Singleton<ToolHelper>.Instance.ConvertByteToString(entry.name));
        // A takeTimes of 1 is shown as claimed: the claimed mark replaces the button, the bar is
        // drawn full and the label shows max/max, e.g. 5/5.
        if (roleRefluxGiftData.takeTimes == 1)
        {
            this.SetHadGetReward(true);
            this.buttonBoxCollider.enabled = false;
            UIAtlas gray = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(this.buttonBgSprite.atlas);
            this.buttonBgSprite.atlas = gray;
            this.needReturnSlider.value = 1;
            returnCurAndMaxLabel.text = m_maxProgress.ToString() + "/" + m_maxProgress.ToString();
        }
        else
        {
            this.SetHadGetReward(false);
            // When the target is reached the button is enabled with the normal atlas and the bar
            // is capped at full, so a count above target such as 7 of 5 still reads 5/5.
            if (this.m_totalReturn >= this.m_maxProgress)
            {
                this.SetReturnLabel(Singleton<MiracleLanguageManager>.Instance.GetText((int)LANGUAGE_Enum.ErrorTypeInt.Packitem_get, new object[0]));
                this.buttonBoxCollider.enabled = true;
                UIAtlas normal = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(this.buttonBgSprite.atlas);
                this.buttonBgSprite.atlas = normal;
                this.needReturnSlider.value = 1;
                returnCurAndMaxLabel.text = m_maxProgress.ToString() + "/" + m_maxProgress.ToString();
            }
            else
            {
                this.SetReturnLabel(Singleton<MiracleLanguageManager>.Instance.GetText((int)LANGUAGE_Enum.ErrorTypeInt.Packitem_get, new object[0]));
                this.buttonBoxCollider.enabled = false;
                UIAtlas gray = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(this.buttonBgSprite.atlas);
                this.buttonBgSprite.atlas = gray;

                // Example: 3 returned roles out of 5 needed gives a slider value of 0.6 and the
                // label 3/5. A zero target with a non-negative count takes the branch above, so it
                // never reaches this division.
                this.needReturnSlider.value = (float)this.m_totalReturn / (float)this.m_maxProgress;
                returnCurAndMaxLabel.text = m_totalReturn.ToString() + "/" + m_maxProgress.ToString();
            }
        }
        SetRewardList(entry.awardItems);
    }

    public void SetNameLabel(string nameText)
    {
        this.nameLabel.text = nameText;
    }

    public void SetReturnLabel(string text)
    {
        this.canGetLabel.text = text;

    }

    public void SetHadGetReward(bool bState)
    {
        // The claimed mark and the claim button are always set to opposite states; SetActive is
        // called only when a state actually changes.
        if (bState != this.hasGetRewardObj.activeSelf)
        {
            this.hasGetRewardObj.SetActive(bState);
        }
        if ((!bState) != this.getButton.activeSelf)
        {
            this.getButton.SetActive(!bState);
        }
    }

    public void SetRewardList(List<Proto.ActivityItem> items)
    {
        int j = 0;
        // j counts the slots filled so far, while i stays the index in the full award list and is
        // what SetIndexAndId receives. Example: with three awards where the second is for another
        // occupation, slots 0 and 1 show awards 0 and 2, and slots 2 to 4 are hidden.
        for (int i = 0, max = items.Count; i < max; i++)
        {
            Proto.ActivityItem item = items[i];
            // A job above zero limits the award to that occupation; zero or less shows it to every
            // hero.
            if (item.job > 0 && item.job != Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation)
            {
                continue;
            }

            ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo((int)item.itemId);
            // Awards with no ItemInfo entry are skipped and take no slot.
            if (itemInfo != null)
            {
                MiracleWelfareNSRechargerewardGoods goodsItem = this.goodsList[j];
                goodsItem.Init();
                j++;
                string num = Singleton<ToolHelper>.Instance.ComMaxCoinExp((int)MiracleEnumType.FormatType.TOTAL_NUMBER, item.itemNum);
                goodsItem.SetCountLabel(num);
                goodsItem.SetIconSprite(itemInfo);
                goodsItem.SetIndexAndId(i, (int)item.itemId);
                goodsItem.SetCall(ClickGoodsItem);
                goodsItem.SetBgColor(itemInfo.color);
                goodsItem.gameObject.SetActive(true);
                goodsItem.SetItemInfo(itemInfo);
            }
        }
        // Every slot past the last filled one is hidden, so icons from an earlier Show do not
        // linger.
        for (; j < this.goodsList.Count; j++)
        {
            this.goodsList[j].gameObject.SetActive(false);
        }
    }

    public void ClickGoodsItem(int index, int id)
    {
        // Any box that is already open is closed before a new one opens.
        this.ClickNull(null);
        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(id);
        if (itemInfo != null)
        {
            // Type 1 items open the equipment box, built from their EquipBaseInfo, and nothing
            // opens if no equip record exists; every other type uses the consumable box.
            if (itemInfo.type == 1)
            {
                EquipBaseInfo equip = InfoMgr<EquipBaseInfo>.Instance.GetInfo(id);
                if (equip != null)
                {

                    MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemBoxInfo, Vector3.zero, delegate(MiracleUIItemBoxInfo m_BoxInfo)
                    {
                        MiracleItemInfo itemDataInfo = new MiracleItemInfo();
                        itemDataInfo.Data2ItemData(equip);
                        m_BoxInfo.equipItemBox.ShowChatBagEuqipInfo(itemDataInfo, Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
                    });
                }
            }
            else
            {
                MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemBoxInfo, Vector3.zero, delegate(MiracleUIItemBoxInfo m_BoxInfo)
                {
                    m_BoxInfo.consumInfoBox.ShowBagConsumInfo(itemInfo, Vector3.zero);
                });
            }
        }
    }

    public void ClickNull(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
    }

    public void ClickButton(GameObject go)
    {
        this.ClickNull(null);

        // Heroes below the entry's pick level get an error tip, and the callback is not invoked.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.level < this.m_needLevel)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText((int)LANGUAGE_Enum.ErrorTypeInt.Open_Param_Error, new object[0]), true, false);
            return;
        }
        if (this.ClickCallback != null)
        {
            // The callback receives a two-element array: the activity id, then the claim index set
            // in Show.
            this.ClickCallback(new uint[] { this.m_activityId, this.m_index });
        }
    }
}
