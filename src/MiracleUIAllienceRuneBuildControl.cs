/*
 * Runs the alliance rune-making panel. It lists the making recipes for the chosen occupation and
 * stage, shows the costs, per-slot results and bless bar of the selected recipe, and sends the
 * make request. Init wires the fixed widgets once; ShowMenu sets the default occupation and stage,
 * then RefreshItems rebuilds the pooled rows and UpdateMenuInfo fills the detail area from
 * selectID. A build sets canOperate to false and plays the NPC animation, whose callback
 * ConfirmBuld sends the request. The bag's new-item event then shows the result and sets
 * canOperate back to true half a second later. selectID, canOperate and canBuild are state shared
 * by many handlers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Proto;
using Logic;

//符文打造界面
public class MiracleUIAllienceRuneBuildControl : MonoBehaviour
{

    /// <summary>
    /// Grid that parents the pooled recipe rows; RefreshItems repositions it and resets its parent
    /// scroll view.
    /// </summary>
    private UIGrid itemTransParent;
    private GameObject equipItemPre;
    /// <summary>
    /// The four lists here are parallel, one entry per result slot; index i matches the selected
    /// recipe's itemid[i] and sucess[i].
    /// </summary>
    private List<UISprite> itemIconStr;
    private List<UISprite> itemIconBgStr;
    private List<UILabel> itemBgIconStr;
    private List<UILabel> sucessStr;
    /// <summary>
    /// Icons shown in the four slots when nothing is selected; filled once in Init.
    /// </summary>
    private string[] m_defaultIcons;

    private UILabel costMoneyLab;
    private UILabel costContributionLab;
    private UILabel costMagCrystalLab;
    /// <summary>
    /// Set by UpdateMenuInfo when contribution, coin or crystal is short of the selected recipe;
    /// OnClickBuild refuses while true.
    /// </summary>
    private bool moneyNotEngough = false;
    private bool canBuild = false;
    /// <summary>
    /// Pool of row controls; rows are reused across refreshes and surplus ones are hidden, not
    /// destroyed.
    /// </summary>
    private List<MiracleUIAllienceEquipBuildItem> ItemList = new List<MiracleUIAllienceEquipBuildItem>();
    /// <summary>
    /// Recipe id of the selected row, -1 when none; row objects are named with this id so a click
    /// can parse it back.
    /// </summary>
    private int selectID = -1;
    /// <summary>
    /// False from the build click until a matching new item arrives; while false, selection,
    /// detail, popups and currency buttons are ignored.
    /// </summary>
    private bool canOperate = true;
    /// <summary>
    /// Highlight sprite of the selected row, turned off when the selection changes or clears.
    /// </summary>
    private UISprite selectBgSpr;

    private GameObject equip_OccObj;
    private UILabel equip_CurOccLab;
    /// <summary>
    /// Occupation value; also the child name of its toggle under equip_OccObj.
    /// </summary>
    private int equip_CurOcc;

    private GameObject equip_StateObj;
    private UILabel equip_CurStateLab;
    /// <summary>
    /// Stage value; also the toggle child name under equip_StateObj, which only gets handlers for
    /// children 1 to 5.
    /// </summary>
    private int equip_CurState;

    private UISprite buildSprBtn;


    private GameObject newItemObj;
    private UISprite newItemIconSpr;
    private GameObject[] m_NewEquipStarsStr;
    private UISprite newItemColorSpr;
    /// <summary>
    /// Bag grid id of the last made item, set by UpdateNewItemGet and read when showing or
    /// inspecting it.
    /// </summary>
    private ulong newItemGridID;

    /// <summary>
    /// Lets ShowMenu run Init only on the first open.
    /// </summary>
    private bool haveInit = false;

    //使用3D相机来实现UIModel的渲染
    private MiracleUINpcAnimControl buildAnimObj;
    /// <summary>
    /// Displays the render texture taken from the 3D UI model manager, which shows the building
    /// NPC.
    /// </summary>
    private UITexture npcTextrue;


    private UIProgressBar m_BlessBar;
    private UILabel m_BlessValueLab;
    #region init
    /// <summary>
    /// Finds the fixed widgets by hierarchy path and wires their click handlers; a wrong path makes
    /// Find return null and the next call throw.
    /// </summary>
    public void Init()
    {
        haveInit = true;
        Transform mTransform = transform;
        costMoneyLab = mTransform.Find("WeaponsContent/ConsumeNode1/Label_ConsumeNum1").GetComponent<UILabel>();
        costContributionLab = mTransform.Find("WeaponsContent/ConsumeNode2/Label_ConsumeNum2").GetComponent<UILabel>();
        costMagCrystalLab = mTransform.Find("WeaponsContent/ConsumeNode1/Label_ConsumeNum2").GetComponent<UILabel>();


        itemTransParent = mTransform.Find("WeaponsList/Gride").GetComponent<UIGrid>();


        equip_OccObj = mTransform.Find("WeaponsContent/OccSelect/OCC/UI_BG").gameObject;
        // Wires the occupation toggles named 2, 3, 5, 6, 8 and 9; 4 and 7 are skipped, matching
        // the values ShowEquipSelect assigns.
        for (int i = 2; i < 10; i++)
        {
            if (i == 4)
            {
                continue;
            }
            if (i == 7)
            {
                continue;
            }
            UIEventListener.Get(equip_OccObj.transform.Find(i.ToString()).gameObject).onClick = OnClickSelectOcc;
        }
        equip_CurOccLab = mTransform.Find("WeaponsContent/OccSelect/OCC/Label").gameObject.GetComponent<UILabel>();
        // Clicking the popup background closes it; OnClickCloseEquipSelect tells the two popups
        // apart by grandparent name.
        UIEventListener.Get(equip_OccObj).onClick = OnClickCloseEquipSelect;

        equip_StateObj = mTransform.Find("WeaponsContent/StateSelect/State/UI_BG").gameObject;
        for (int i = 1; i < 6; i++)
        {
            UIEventListener.Get(equip_StateObj.transform.Find(i.ToString()).gameObject).onClick = OnClickSelectState;
        }
        equip_CurStateLab = mTransform.Find("WeaponsContent/StateSelect/State/Label").gameObject.GetComponent<UILabel>();
        UIEventListener.Get(equip_StateObj).onClick = OnClickCloseEquipSelect;

        // The clicked parents are the objects named OCC and State, which is how
        // OnClickOpenEquipSelect picks the popup to open.
        UIEventListener.Get(equip_CurOccLab.transform.parent.gameObject).onClick = OnClickOpenEquipSelect;
        UIEventListener.Get(equip_CurStateLab.transform.parent.gameObject).onClick = OnClickOpenEquipSelect;

        m_defaultIcons = new string[4];
        itemIconStr = new List<UISprite>();
        itemIconBgStr = new List<UISprite>();
        itemBgIconStr = new List<UILabel>();
        sucessStr = new List<UILabel>();
        // Traced: slots 0 and 1 read item 55030, because itemID only changes at the end of
        // iteration 1, and slots 2 and 3 read 55031.
        int itemID = 55030;
        for (int i = 0; i < 4; i++)
        {
            GameObject tmpObj = mTransform.Find("WeaponsContent/" + (i + 1)).gameObject;
            itemIconStr.Add(tmpObj.transform.Find("Sprite_GoodsIcon").GetComponent<UISprite>());
            itemIconBgStr.Add(tmpObj.transform.Find("UI_ItemRank").GetComponent<UISprite>());
            itemBgIconStr.Add(tmpObj.transform.Find("Label_Quality").GetComponent<UILabel>());
            sucessStr.Add(tmpObj.transform.Find("Label_ForgingNum").GetComponent<UILabel>());
            // Each slot icon opens the detail box for the selected recipe's item at the same
            // index.
            UIEventListener.Get(itemIconStr[i].gameObject).onClick = ShowDetailInfo;
            ItemInfo tmpInfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemID);
            m_defaultIcons[i] = tmpInfo.icon;
            if (i > 0)
            {
                itemID = 55031;
            }
        }

        UIEventListener.Get(mTransform.Find("Backgroud/BtnClose").gameObject).onClick = OnClickHiden;
        UIEventListener.Get(mTransform.Find("Backgroud/Sprite").gameObject).onClick = OnClickCloseItemBox;
        buildSprBtn = mTransform.Find("WeaponsContent/UI_Btn_Make").GetComponent<UISprite>();
        UIEventListener.Get(buildSprBtn.gameObject).onClick = OnClickBuild;



        newItemObj = mTransform.Find("NewItemGet").gameObject;
        newItemIconSpr = mTransform.Find("NewItemGet/Icon").GetComponent<UISprite>();
        newItemColorSpr = mTransform.Find("NewItemGet/Color").GetComponent<UISprite>();
        UIEventListener.Get(newItemIconSpr.gameObject).onClick = OnClickShowNewItem;
        m_NewEquipStarsStr = new GameObject[3];
        m_NewEquipStarsStr[0] = mTransform.Find("NewItemGet/Star01").gameObject;
        m_NewEquipStarsStr[1] = mTransform.Find("NewItemGet/Star02").gameObject;
        m_NewEquipStarsStr[2] = mTransform.Find("NewItemGet/Star03").gameObject;


        npcTextrue = mTransform.Find("BuildTexture/Texture").GetComponent<UITexture>();
        npcTextrue.mainTexture = Miracle3DUIModelManager.Instance.FindTexture();



        m_BlessBar = mTransform.Find("WeaponsContent/Line").GetComponent<UIProgressBar>();
        m_BlessValueLab = mTransform.Find("WeaponsContent/Line/Label_LineNum").GetComponent<UILabel>();


        
        // Both add buttons share OnClickAddCurrency, which branches on the button name.
        UIEventListener.Get(mTransform.Find("WeaponsContent/ConsumeNode1/Label_ConsumeNum2/BtnAdd2").gameObject).onClick = OnClickAddCurrency;
        UIEventListener.Get(mTransform.Find("WeaponsContent/ConsumeNode2/Label_ConsumeNum2/BtnAdd3").gameObject).onClick = OnClickAddCurrency;
    }

    /// <summary>
    /// 红菜按钮显示武器详情
    /// </summary>
    /// <param name="go"></param>
    public void ShowDetailInfo(GameObject go)
    {
        // Nothing to show without a selection or while a build is running.
        if (selectID == -1 || canOperate == false)
        {
            return;
        }
        UISprite uiSpr = go.GetComponent<UISprite>();
        // The slot index comes from the sprite's position in itemIconStr; for example, the third
        // icon maps to itemid[2].
        int index = itemIconStr.IndexOf(uiSpr);
        if (index != -1)
        {
            GuildEquipMakingInfo curSelectBuildInfo = InfoMgr<GuildEquipMakingInfo>.Instance.GetInfo(selectID);
            if (curSelectBuildInfo != null)
            {
                int id = curSelectBuildInfo.itemid[index];
                ItemInfo tmpInfo = InfoMgr<ItemInfo>.Instance.GetInfo(id);
                if (tmpInfo != null)
                {
                    DebugUtil.Log("ShowDetailInfo" + (tmpInfo.itemId));
                    MiracleTaskMoveControl.Instance.ShowItemDetial(id, Vector3.zero, true);
                }
            }
        }
    }

    /// <summary>
    /// 选择装备职业和阶数
    /// </summary>
    /// <param name="go"></param>
    public void OnClickOpenEquipSelect(GameObject go)
    {
        if (canOperate == false)
        {
            return;
        }
        if (go.name.Equals("OCC"))
        {
            equip_OccObj.SetActive(true);
            // Needs equip_CurOcc to name an existing toggle child; Set(true, true) checks the
            // current value.
            equip_OccObj.transform.Find(equip_CurOcc.ToString()).GetComponent<UIToggle>().Set(true, true);
        }
        else if (go.name.Equals("State"))
        {
            equip_StateObj.SetActive(true);
            // Stage can reach 10 while handlers exist only for toggles 1 to 5, so a missing child
            // is skipped.
            Transform stateToggle = equip_StateObj.transform.Find(equip_CurState.ToString());
            if (stateToggle != null)
            {
                stateToggle.GetComponent<UIToggle>().Set(true, true);
            }
        }
        // Opening a popup also closes the item detail box and the new-item display.
        CloseItemBox();
        ControlShowNewItem(false);
    }

    /// <summary>
    /// 打开符文打造界面
    /// </summary>
    public void ShowMenu()
    {
        if (!haveInit)
        {
            Init();
        }
        canOperate = true;
        UpdateBtnColor();
        // The default occupation and stage must be set before RefreshItems, which filters recipes
        // by them.
        ShowEquipSelect();
        if (null == equipItemPre)
        {
            // The first open loads the row prefab asynchronously and refreshes in the callback, so
            // the list and detail area fill later; later opens refresh at once.
            MiracleResourceManager.Instance.LoadUIAssetBundle("UI_AllianceRuneItem", MiracleEnumType.TargetType.UI, typeof(GameObject),
                (asset) =>
                {
                    equipItemPre = asset as GameObject;
                    RefreshItems();
                }
                );
        }
        else
        {
            RefreshItems();
        }
        canOperate = true;
        ControlShowNewItem(false);
        // Model creation is skipped if an animation control is already held.
        CreateNpcModle(true);
        ShowNpcBuildTextrue(true);
        canBuild = true;
    }

    //根据角色职业和等级设置默认的装备职业和阶数
    public void ShowEquipSelect()
    {
        // Occupations pair into one equip value: 1 and 2 give 2, 4 and 5 give 5, 7 and 8 give 8,
        // and 3, 6 and 9 map to themselves. Any other value leaves equip_CurOcc unchanged.
        switch (MiracleHero.Instance.OnLineHeroRole.occupation)
        {
            case 1:
            case 2:
                equip_CurOcc = 2;
                break;
            case 3:
                equip_CurOcc = 3;
                break;
            case 4:
            case 5:
                equip_CurOcc = 5;
                break;
            case 6:
                equip_CurOcc = 6;
                break;
            case 7:
            case 8:
                equip_CurOcc = 8;
                break;
            case 9:
                equip_CurOcc = 9;
                break;
        }
        // Stage rises every 50 levels from 400: level 399 gives 1, level 480 gives 3, and 800 or
        // above gives 10.
        int heroLevel = (int)MiracleHero.Instance.OnLineHeroRole.level;
        if (heroLevel < 400)
        {
            equip_CurState = 1;
        }
        else if (heroLevel < 450)
        {
            equip_CurState = 2;
        }
        else if (heroLevel < 500)
        {
            equip_CurState = 3;
        }
        else if (heroLevel < 550)
        {
            equip_CurState = 4;
        }
        else if (heroLevel < 600)
        {
            equip_CurState = 5;
        }
        else if (heroLevel < 650)
        {
            equip_CurState = 6;
        }
        else if (heroLevel < 700)
        {
            equip_CurState = 7;
        }
        else if (heroLevel < 750)
        {
            equip_CurState = 8;
        }
        else if (heroLevel < 800)
        {
            equip_CurState = 9;
        }
        else
        {
            equip_CurState = 10;
        }
        //阶数不能超过符文商店的建筑等级
        int curBuildingLv = Singleton<MiracleAllienceData>.Instance.GetBuildingData(GuildBuildingType.GuildBuildingType_RuneShop);
        // Clamps to the building level: a hero at stage 6 with a level-4 building ends at stage 4.
        while (curBuildingLv < equip_CurState)
        {
            equip_CurState--;
        }
        equip_CurOccLab.text = Singleton<MiracleAllienceData>.Instance.Get_OccName(equip_CurOcc);
        equip_CurStateLab.text = Singleton<MiracleAllienceData>.Instance.Get_StateName(equip_CurState);
    }
    #endregion
    /// <summary>
    /// 刷新列表
    /// </summary>
    #region RefreshUI
    //刷新可以打造的装备列表；
    public void RefreshItems()
    {
        // Keeps recipes with buildingId equal to buidingRuneShop (8) and the current stage, whose
        // occ is 0 or the chosen occupation; row order follows the dictionary's enumeration.
        List<GuildEquipMakingInfo> needShow = new List<GuildEquipMakingInfo>();
        int buidingRuneShop = 8;
        int curBuildingLv = Singleton<MiracleAllienceData>.Instance.GetBuildingData(GuildBuildingType.GuildBuildingType_RuneShop);
        foreach (KeyValuePair<int, GuildEquipMakingInfo>iter in InfoMgr<GuildEquipMakingInfo>.Instance.InfoDic)
        {
            if (iter.Value.buildingId == buidingRuneShop && iter.Value.stage == equip_CurState)
            {
                if (iter.Value.occ == 0 || iter.Value.occ == equip_CurOcc)
                {
                    needShow.Add(iter.Value);
                }
            }
        }
        for(int i = 0; i < needShow.Count; i++)
        {
            // Reactivates a pooled row that an earlier, shorter list hid.
            if (ItemList.Count > i && ItemList[i].gameObject.activeInHierarchy == false)
            {
                ItemList[i].gameObject.SetActive(true);
            }
            RuneInfo tmpInfo = InfoMgr<RuneInfo>.Instance.GetInfo(needShow[i].itemid[0]);
            string targetType = string.Empty;
            if (tmpInfo != null)
            {
                // The type label text id is 6499 plus runeType; it stays empty when the first item
                // has no rune entry.
                targetType = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(6499 + tmpInfo.runeType) ;
            }
            if (i < ItemList.Count)
            {
                // The row name is set to the recipe id so OnClickSelect can parse it back.
                ItemList[i].gameObject.name = needShow[i].id.ToString();
                ItemList[i].InitInfo(needShow[i], curBuildingLv, needShow[i].openBuildingLevel, targetType);
            }
            else
            {
                // Rows beyond the pool are created under the grid and get OnClickSelect as their
                // click handler.
                GameObject tmpObj = MiracleResourceManager.Instance.Instantiate(equipItemPre, "UI_AllianceWeaponItem");
                tmpObj.transform.parent = itemTransParent.transform;
                tmpObj.transform.localScale = Vector3.one;
                tmpObj.name = needShow[i].id.ToString();

                MiracleUIAllienceEquipBuildItem tmpControl = ToolHelper.Instance.GetComponentNeed<MiracleUIAllienceEquipBuildItem>(tmpObj);
                tmpControl.InitInfo(needShow[i], curBuildingLv, needShow[i].openBuildingLevel, targetType);
                UIEventListener.Get(tmpObj).onClick = OnClickSelect;
                ItemList.Add(tmpControl);
            }
        }
        // Hides surplus rows: with 7 pooled and 4 needed, rows 4 to 6 are deactivated.
        int left = ItemList.Count - needShow.Count;
        if (left > 0)
        {
            for(int i = needShow.Count; i < needShow.Count + left; i++)
            {
                ItemList[i].gameObject.SetActive(false);
            }
        }
        // Grid layout and scroll position are redone after rows are shown or hidden.
        itemTransParent.repositionNow = true;
        itemTransParent.Reposition();
        itemTransParent.transform.parent.GetComponent<UIScrollView>().ResetPosition();
        // With no selection, the first row is auto-selected if buildable; its OnClickSelect
        // already calls UpdateMenuInfo, which then runs again below.
        if (selectID == -1 && needShow.Count > 0)
        {
            if (ItemList[0].canBuild == true)
            {
                OnClickSelect(ItemList[0].gameObject);
            }
        }
        UpdateMenuInfo();
    }

    //选择可打造的装备信息后，更新界面。
    public void UpdateMenuInfo()
    {
        // Bless stays 0 without a selection, so the bar empties.
        float bless = 0;
        if (selectID == -1)
        {
            costMoneyLab.gameObject.SetActive(false);
            costMagCrystalLab.gameObject.SetActive(false);
            costContributionLab.text = string.Empty;
            // No selection resets the slots to default icons and blank rates, with quality 2 on
            // slot 0 and 4 on the others.
            for (int i = 0; i < itemIconStr.Count; i++)
            {
                itemIconStr[i].spriteName = m_defaultIcons[i];
                sucessStr[i].text = string.Empty;

                int quality11 = 2;
                if (i > 0)
                {
                    quality11 = 4;
                }
                ToolHelper.Instance.SetItemStaticQulity( quality11, itemIconBgStr[i]);
            }
            if (null != selectBgSpr)
            {
                selectBgSpr.enabled = false;
                selectBgSpr = null;
            }
        }
        else
        {
            GuildEquipMakingInfo tmpSelectInfo = InfoMgr<GuildEquipMakingInfo>.Instance.GetInfo(selectID);
            // The label reads owned/required, with the owned amount formatted by CoinCount;
            // unEnoughColor marks a shortfall.
            costContributionLab.text = (Singleton<MiracleAllienceData>.Instance.CoinCount(MiracleHero.Instance.OnLineHeroRole.HeroAllence.allenceContribute) + "/" + tmpSelectInfo.consumContri.ToString());
            costContributionLab.color = (MiracleHero.Instance.OnLineHeroRole.HeroAllence.allenceContribute >= tmpSelectInfo.consumContri) ? Color.white : Singleton<ToolHelper>.Instance.unEnoughColor;
            //部族金币消耗
            costMoneyLab.gameObject.SetActive(tmpSelectInfo.consumMoney > 0);
            costMoneyLab.text = (Singleton<MiracleAllienceData>.Instance.CoinCount(MiracleHero.Instance.OnLineHeroRole.coin) + "/" + tmpSelectInfo.consumMoney.ToString());
            costMoneyLab.color = ((long)MiracleHero.Instance.OnLineHeroRole.coin >= tmpSelectInfo.consumMoney) ? Color.white : Singleton<ToolHelper>.Instance.unEnoughColor;

            // Counts how many of the coin and crystal costs are shown, to lay them out.
            int moneyCount = 0;
            if (tmpSelectInfo.consumMoney > 0)
            {
                moneyCount++;
            }

            //魔晶消耗
            costMagCrystalLab.gameObject.SetActive(tmpSelectInfo.consumMagCyanite > 0);
            costMagCrystalLab.text = (Singleton<MiracleAllienceData>.Instance.CoinCount(MiracleHero.Instance.OnLineHeroRole.tcystal) + "/" + tmpSelectInfo.consumMagCyanite.ToString());
            costMagCrystalLab.color = (MiracleHero.Instance.OnLineHeroRole.tcystal >= tmpSelectInfo.consumMagCyanite) ? Color.white : Singleton<ToolHelper>.Instance.unEnoughColor;
            if (tmpSelectInfo.consumMagCyanite > 0)
            {
                moneyCount++;
            }

            // With two costs, the labels sit at x 380 and x 160; with one, both move to x 270 so
            // the visible label sits there.
            if (moneyCount == 2)
            {
                costMoneyLab.transform.localPosition = new Vector3(380, -218, 0);
                costMagCrystalLab.transform.localPosition = new Vector3(160, -218, 0);
            }
            else
            {
                costMoneyLab.transform.localPosition = new Vector3(270, -218, 0);
                costMagCrystalLab.transform.localPosition = new Vector3(270, -218, 0);
            }

            // Any one of the three shortfalls blocks the build; coin is cast to long for the
            // comparison.
            if (tmpSelectInfo.consumContri > MiracleHero.Instance.OnLineHeroRole.HeroAllence.allenceContribute ||
                tmpSelectInfo.consumMoney > (long)MiracleHero.Instance.OnLineHeroRole.coin ||
                tmpSelectInfo.consumMagCyanite > MiracleHero.Instance.OnLineHeroRole.tcystal)
            {
                moneyNotEngough = true;
            }
            else
            {
                moneyNotEngough = false;
            }
            // The bless fraction is the stored make value for this recipe divided by its maxbless;
            // UpdateBlessBar shows it as a percentage.
            bless = Singleton<MiracleAllienceData>.Instance.GetAllienceEquipMakeValue(selectID)/tmpSelectInfo.maxbless;
            VipPrivilegeInfo theVipInfo = MiracleHero.Instance.OnLineHeroRole.VipInfo;
            // VIP extra text appears only when a VIP entry exists and its probability is nonzero.
            bool needShowSub = theVipInfo != null && theVipInfo.bandofwarriorsMakeEquipAppearprobability != 0;
            for (int i = 0; i < itemIconStr.Count; i++)
            {
                // A missing item entry only logs, and that slot keeps its previous icon and text.
                ItemInfo tmpItemDetailInfo = InfoMgr<ItemInfo>.Instance.GetInfo(tmpSelectInfo.itemid[i]);
                if (tmpItemDetailInfo != null)
                {
                    itemIconStr[i].spriteName = tmpItemDetailInfo.icon;
                    itemBgIconStr[i].color = Singleton<ToolHelper>.Instance.GetRGBColor(tmpItemDetailInfo.color);
                    ToolHelper.Instance.SetItemStaticQulity( tmpItemDetailInfo.color, itemIconBgStr[i]);
                    // Rates are stored scaled by 10000: 50000 becomes 5 and shows "5%" after
                    // Format, while any stored value under 10000 shows fixed text 5888.
                    float sucessVale = tmpSelectInfo.sucess[i]/10000f;
                    if (sucessVale < 1)
                    {
                        sucessStr[i].text = MiracleLanguageManager.Instance.GetText(5888);
                    }
                    else
                    {
                        sucessStr[i].text = ToolHelper.Instance.Format(sucessVale).ToString() + "%";
                    }
                    if (needShowSub)
                    {
                        if (i == 0)
                        {
                            // The VIP probability uses the same scale times 100, so 500 gives 5;
                            // only slots 0 and 1 get the wrapped text.
                            sucessStr[i].text = MiracleLanguageManager.Instance.GetText(5341, sucessStr[i].text, theVipInfo.bandofwarriorsMakeEquipAppearprobability / 10000f * 100f);
                        }
                        else if (i == 1)
                        {
                            sucessStr[i].text = MiracleLanguageManager.Instance.GetText(5342, sucessStr[i].text, theVipInfo.bandofwarriorsMakeEquipAppearprobability / 10000f * 100f);
                        }
                    }
                }
                else
                {
                    DebugUtil.Log("error data " + tmpSelectInfo.id.ToString());
                }
            }
        }
        UpdateBlessBar(bless);
    }
    #endregion
    /// <summary>
    /// barValue is a fraction from 0 to 1; the label shows it as a whole percent, so 0.25 shows
    /// "25%".
    /// </summary>
    public void UpdateBlessBar(float barValue)
    {
        m_BlessBar.value = barValue;
        m_BlessValueLab.text = string.Format("{0:0}", barValue * 100) + "%";
    }

    /// <summary>
    /// 点击开始打造
    /// </summary>
    /// <param name="go"></param>
    #region OnClick
    public void OnClickBuild(GameObject go)
    {
        // Checks run in order: selection, canBuild, free bag slot, recipe level, funds, then
        // canOperate. Each of the middle three shows a tip and returns before the item box is
        // closed.
        if (selectID == -1)
        {
            return;
        }
        if (canBuild)
        {

            if (MiracleHero.Instance.OnLineHeroRole.BackPack.GetFreeBagCount < 1)
            {
                //客官，您的背包不太够哦。
                MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(5897), true);
                return;
            }
            GuildEquipMakingInfo tmpSelectInfo = InfoMgr<GuildEquipMakingInfo>.Instance.GetInfo(selectID);
            // canbuildLv is compared with the hero level; tip 5317 shows the required level name.
            if (tmpSelectInfo != null && tmpSelectInfo.canbuildLv > MiracleHero.Instance.OnLineHeroRole.level)
            {
                MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(5317,
                    ToolHelper.Instance.GetCurLvlShowName(tmpSelectInfo.canbuildLv)), true);
                return;
            }
            if (moneyNotEngough)
            {
                MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(5230), true);
                return;
            }
            if (canOperate)
            {
                DebugUtil.Log("OnClickBuild " + selectID);
                // Sets canOperate to false and greys the button before the animation starts;
                // CanContinueStartBuild sets it back after a matching item arrives.
                canOperate = false;
                UpdateBtnColor();
                // ConfirmBuld is passed as the animation's completion callback, so the request is
                // sent after the NPC build action.
                StartBuld(ConfirmBuld);
            }
        }
        else
        {
            DebugUtil.Log("can not build");
        }
        CloseItemBox();
        ControlShowNewItem(false);
    }

    public void CloseItemBox()
    {
        MiracleTaskMoveControl.Instance.CloseItemBox();
    }
    public void OnClickCloseItemBox(GameObject go)
    {
        // Background clicks close the item box only while canBuild is set.
        if (canBuild)
        {
            CloseItemBox();
        }
    }

    /// <summary>
    /// Swaps the button atlas between its normal and grey versions according to canOperate,
    /// assigning only when it differs.
    /// </summary>
    public void UpdateBtnColor()
    {
        //buildSprBtn
        if (canOperate)
        {
            UIAtlas tmpShouldAtlas = ToolHelper.Instance.ReplaceAtlasNormal(buildSprBtn.atlas);
            if (buildSprBtn.atlas != tmpShouldAtlas)
            {
                buildSprBtn.atlas = tmpShouldAtlas;
            }
        }
        else
        {
            UIAtlas tmpShouldAtlas = ToolHelper.Instance.ReplaceAtlasGray(buildSprBtn.atlas);
            if (buildSprBtn.atlas != tmpShouldAtlas)
            {
                buildSprBtn.atlas = tmpShouldAtlas;
            }
        }
    }

    //npc建造成功后，驱动的方法
    public void ConfirmBuld()
    {
        // Sends the make request carrying only the selected recipe id; UpdateNewItemGet picks up
        // the made item from the bag event.
        CmdGuildBuildingEquipMakeReq reqBuild = new CmdGuildBuildingEquipMakeReq();
        reqBuild.id = selectID;
        byte[] data = Message<AllienceEquipMakeReq>.Instance.GetData<CmdGuildBuildingEquipMakeReq>(reqBuild);
        Net.NetClient.Instance.SendData(data, true);
    }
    public void OnClickSelect(GameObject go)
    {
        if (canOperate == false)
        {
            return;
        }
        MiracleUIAllienceEquipBuildItem control = go.GetComponent<MiracleUIAllienceEquipBuildItem>();
        // The row name holds the recipe id set in RefreshItems.
        int clickSelectId = int.Parse(go.name);
        if (control.canBuild == false)
        {
            MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(90004909), true);
            return;
        }
        // Clicking the row that is already selected changes nothing but closing the boxes.
        if (control.canBuild && selectID != clickSelectId)
        {
            selectID = clickSelectId;
            DebugUtil.Log("OnClickSelect " + selectID);
            if (null != selectBgSpr)
            {
                selectBgSpr.enabled = false;
            }
            canBuild = control.canBuild; 
            // The row returns its highlight sprite, which is kept so the next selection can turn
            // it off.
            selectBgSpr = control.OnClickSelect();
            selectBgSpr.enabled = true;
            UpdateMenuInfo();
        }
        CloseItemBox();
        ControlShowNewItem(false);
    }

    public void OnClickSelectOcc(GameObject go)
    {
        DebugUtil.Log("OnClickSelectOcc  " + go.name);
        equip_CurOcc = int.Parse(go.name);
        equip_OccObj.SetActive(false);
        equip_CurOccLab.text = Singleton<MiracleAllienceData>.Instance.Get_OccName(equip_CurOcc);
        // Clearing the selection lets RefreshItems auto-select the first buildable row of the new
        // list.
        selectID = -1;
        RefreshItems();
    }

    public void OnClickSelectState(GameObject go)
    {
        DebugUtil.Log("OnClickSelectState  " + go.name);
        equip_CurState = int.Parse(go.name);
        equip_StateObj.SetActive(false);
        equip_CurStateLab.text = Singleton<MiracleAllienceData>.Instance.Get_StateName(equip_CurState);
        selectID = -1;
        RefreshItems();
    }

    public void OnClickCloseEquipSelect(GameObject go)
    {
        // The popup background's grandparent is OccSelect or StateSelect, per the paths used in
        // Init.
        if(go.transform.parent.parent.name.Equals("OccSelect"))
        {
            equip_OccObj.SetActive(false);
        }
        else if(go.transform.parent.parent.name.Equals("StateSelect"))
        {
            equip_StateObj.SetActive(false);
        }
    }

    /// <summary>
    /// 点击退出
    /// </summary>
    /// <param name="go"></param>
    public void OnClickHiden(GameObject go)
    {
        // go is not read, which is why OnClickAddCurrency can pass null.
        selectID = -1;
        MiracleUIManager.Instance.StopTreasureLoading();
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UINewAlliance_RuneStore);
        // Destroys the NPC model and drops buildAnimObj so the next ShowMenu creates it again.
        CreateNpcModle(false);
        CloseItemBox();
        if(null != Singleton<MiracleAllienceData>.Instance.allienceInfo && Singleton<MiracleAllienceData>.Instance.allienceInfo.gameObject.activeSelf)
        {
            Singleton<MiracleAllienceData>.Instance.allienceInfo.OpenOtherActive(3);
        }
    }

    public void OnClickShowNewItem(GameObject go)
    {
        // Looks up the last made item by grid id; nothing happens if it is no longer in the bag.
        MiracleItemInfo tmpInfo = MiracleHero.Instance.OnLineHeroRole.BackPack.GetItemByGridID(newItemGridID);
        if (tmpInfo != null)
        {
            DebugUtil.Log("OnClickShowNewItem " + tmpInfo.infoId);
            MiracleTaskMoveControl.Instance.ShowItemDetial(tmpInfo.infoId, Vector3.zero, true);
        }
    }


    /// <summary>
    /// itemColor picks the effect: 2, 3, and 4, 6, 7 or 8 each load one effect; any other value,
    /// including the default 1, adds none.
    /// </summary>
    public void ControlShowNewItem(bool isSHow, int itemColor = 1)
    {
        if (isSHow != newItemObj.activeInHierarchy )
        {
            newItemObj.SetActive(isSHow);
        }
        if (isSHow)
        {
            // Removes an earlier child named Particle, the name CreatParticle gives its instances,
            // so effects created here without timed destroy do not pile up.
            Transform particleTransfrom = newItemObj.transform.Find("Particle");
            if (null != particleTransfrom)
            {
                NGUITools.Destroy(particleTransfrom);
                particleTransfrom = null;
            }
            MiracleItemInfo tmpInfo = MiracleHero.Instance.OnLineHeroRole.BackPack.GetItemByGridID(newItemGridID);
            if (tmpInfo != null)
            {

                ItemInfo tmpDetailInfo = InfoMgr<ItemInfo>.Instance.GetInfo(tmpInfo.infoId);
                newItemIconSpr.spriteName = tmpDetailInfo.icon;
                ToolHelper.Instance.SetItemStaticQulity( tmpDetailInfo.color, newItemColorSpr);
                UpdateStarInfo(tmpDetailInfo.starNum);
            }

            switch (itemColor)
            {
                case 2:
                    // Loaded asynchronously, so the effect appears after this method returns.
                    CreatParticle("UI_effect/Fx_UI_dazao/Fx_UI_dazao_lv", newItemObj.transform, Vector3.zero, 2.5f, false);
                    break;
                case 3:
                    CreatParticle("UI_effect/Fx_UI_dazao/Fx_UI_dazao_lan", newItemObj.transform, Vector3.zero, 2.5f, false);
                    break;
                case 4:
                case 6:
                case 7:
                case 8:
                    CreatParticle("UI_effect/Fx_UI_dazao/Fx_UI_dazao_zi", newItemObj.transform, Vector3.zero, 2.5f, false);
                    break;
            }
        }
    }

    /// <summary>
    /// Shows the first starNum of the three stars: 2 lights the first two, 0 or less hides all,
    /// more than 3 lights all.
    /// </summary>
    private void UpdateStarInfo(int starNum)
    {
        for (int i = 0; i < m_NewEquipStarsStr.Length; i++)
        {
            if (i < starNum)
            {
                if (!m_NewEquipStarsStr[i].activeSelf)
                    m_NewEquipStarsStr[i].SetActive(true);
            }
            else
            {
                if (m_NewEquipStarsStr[i].activeSelf)
                    m_NewEquipStarsStr[i].SetActive(false);
            }
        }
    }


    /// <summary>
    /// Loads the effect asynchronously and creates nothing if the asset is not a GameObject;
    /// delyDestoryTime only applies when needDelayDestory is true.
    /// </summary>
    public void CreatParticle(string path, Transform parent, Vector3 localPos, float delyDestoryTime, bool needDelayDestory = true)
    {

        MiracleResourceManager.Instance.LoadAssetBundle(path, MiracleEnumType.TargetType.FX, typeof(GameObject),
            (asset) =>
            {
                GameObject go = asset as GameObject;
                if (go != null)
                {
                    GameObject par = UnityEngine.Object.Instantiate(go, Vector3.zero, Quaternion.identity) as GameObject;
                    par.transform.parent = parent;
                    par.transform.localScale = Vector3.one;
                    par.transform.localPosition = localPos;
                    par.name = "Particle";
                    // Layer 5 is Unity's default UI layer; only the root and its direct children
                    // are moved, not deeper descendants.
                    par.layer = 5;
                    for (int i = 0; i < par.transform.childCount; i++)
                        par.transform.GetChild(i).gameObject.layer = 5;
                    Renderer[] renders = par.transform.GetComponentsInChildren<Renderer>();
                    if (renders != null && renders.Length > 0)
                    {
                        for (int i = 0; i < renders.Length; i++)
                        {
                            if (renders[i].sharedMaterial != null)
                                renders[i].sharedMaterial.renderQueue = 3500;
                        }
                    }
                    if (needDelayDestory)
                    {
                        MiracleEffectDestroyTime timeInfo = par.AddComponent<MiracleEffectDestroyTime>();
                        if (timeInfo != null)
                        {
                            timeInfo.destroyTime = delyDestoryTime;
                        }
                    }
                }
            }
            );
   }

    /// <summary>
    /// Runs for each bag addition while enabled; only an item whose infoId is among the selected
    /// recipe's outputs counts as the build result.
    /// </summary>
    public void UpdateNewItemGet(object o, MiracleBagAddNewItemEvt evt)
    {
        DebugUtil.Log("build suc get new item grid id" + evt.itemGridID);
        MiracleItemInfo tmpitem = MiracleHero.Instance.OnLineHeroRole.BackPack.GetItemByGridID(evt.itemGridID);
        if (tmpitem != null)
        {
            GuildEquipMakingInfo tmpSelectInfo = InfoMgr<GuildEquipMakingInfo>.Instance.GetInfo(selectID);
            ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(tmpitem.infoId);
            if (tmpSelectInfo != null && tmpitem != null)
            {
                for (int i = 0; i < tmpSelectInfo.itemid.Length; i++)
                {
                    if (tmpSelectInfo.itemid[i] == tmpitem.infoId)
                    {
                        newItemGridID = evt.itemGridID;
                        // The success effect is parented to the panel root with a 2.5 second timed
                        // destroy, apart from the Particle child under newItemObj.
                        CreatParticle("UI_effect/Fx_UI_dazao/Fx_dazao_success", transform, new Vector3(80, -22, 0), 2.5f);
                        ControlShowNewItem(true, info.color);
                        // Invoke finds the method by name, so CanContinueStartBuild must keep this
                        // name; an item that matches no output leaves canOperate false.
                        Invoke("CanContinueStartBuild", 0.5f);
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sets canOperate back to true after OnClickBuild set it to false, and restores the button.
    /// </summary>
    public void CanContinueStartBuild()
    {
        canOperate = true;
        UpdateBtnColor();
    }
    #endregion

    #region Delegate
    public void OnEnable()
    {
        // The subscription lasts only while enabled, so bag events arriving while the panel is
        // disabled are not handled here.
        MiracleEventCenter.Instance.Register<MiracleBagAddNewItemEvt>(UpdateNewItemGet);
    }
    public void OnDisable()
    {
        MiracleEventCenter.Instance.Unregister<MiracleBagAddNewItemEvt>(UpdateNewItemGet);
    }

    #endregion

    //显示NPC建造UIModel
    #region NPC
    public void ShowNpcBuildTextrue(bool isShow)
    {
        // Toggles the NPC texture only when its active state differs.
        if (isShow != npcTextrue.transform.gameObject.activeInHierarchy)
        {
            npcTextrue.transform.gameObject.SetActive(isShow);

        }




    }




    //获取打造NPC的动画控制新脚本,
    public void GetMiracleUINpcAnimControl(MiracleUINpcAnimControl newModle)
    {
        // Callback for model creation; it delivers the animation control some time after
        // CreateNpcModle asks for it.
        buildAnimObj = newModle;
    }
    public void CreateNpcModle(bool isCreate)
    {
        if (isCreate)
        {
            // Skips creation while a control is held; the control arrives through
            // GetMiracleUINpcAnimControl.
            if (null == buildAnimObj)
            {
                Miracle3DUIModelManager.Instance.CreateUIAllienceNpcBuild(1071, Vector3.one, GetMiracleUINpcAnimControl);
            }


        }
        else
        {

            Miracle3DUIModelManager.Instance.Destroy3DModel();
            buildAnimObj = null;

        }







    }

    #endregion
    //开始打造按钮，点击触发UImodel的打造动作。
    public void StartBuld(Action del)
    {
        // Without an animation control this method does not run the callback, so ConfirmBuld is
        // not sent; the loading display opens either way for AllienceBuildTime.
        if (null != buildAnimObj)
        {
            buildAnimObj.StartBuild(del);
        }
        MiracleUIManager.Instance.OpenAllienceBuildLoading(Singleton<MiracleAllienceData>.Instance.AllienceBuildTime
            );
    }
    public void OnClickAddCurrency(GameObject go)
    {

        // Both add buttons first close this panel; BtnAdd3 then opens building menu 2, and BtnAdd2
        // opens the warehouse at page 0.
        if (canOperate)
        {
            OnClickHiden(null);
            if (go.name.Equals("BtnAdd3"))
            {
                Singleton<MiracleAllienceData>.Instance.allienceBuildingManager.ShowMenu(2);

            }
            else
            {
                MiracleUIManager.Instance.ShowPanel<MiracleUIBackPack>(MiracleEnumType.UIType.UIWareHouse,
                    new Vector3(0, 0, 160), (packBack) =>
                {
                    MiracleUISpawnPool.Instance.UpdateTransPos(new Vector3(0f, 0f, 0f));
                    packBack.ShowPage(0);
                    packBack.EquipBack(null);
                }
                );
            }
        }
    }
}
