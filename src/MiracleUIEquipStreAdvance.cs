/*
 * Runs the equipment step-up screen. The player picks an equipment piece from a scrolling list,
 * two sacrifice pieces fill the other material slots, and confirming plays a two-second effect
 * before a step-up request goes to the server. Init must run once to look up every child widget by
 * path; ShowMenu then clears the selection and rebuilds both the list and the slot display. The
 * fields selectItem, selectSacrificeItem1 and selectSacrificeItem2 are the shared state that every
 * refresh method reads. streManager.canOperate blocks most clicks while an effect plays. The same
 * component also switches between the step-up, angel, rune and culture pages.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The parent transform must carry MiracleUIEquipItemStrengthManager, because Init reads
/// streManager from it and most handlers check its canOperate flag before doing anything.
/// </summary>
public class MiracleUIEquipStreAdvance : MonoBehaviour
{

    #region 进阶橙装的太横了,往下面的ipone适配不了哦,写一个相同流程的新脚本

    #region equipStreAdvance

    /// <summary>
    /// Grid that holds the pooled list entries; its parent must have a UIScrollView, because
    /// UpdateItemList resets that scroll view.
    /// </summary>
    UIGrid itemTransParent;

    GameObject itemPre;
    /// <summary>
    /// Pool of list entry components, reused by index on each refresh; entries beyond the current
    /// data are hidden rather than destroyed.
    /// </summary>
    List<MiracleUIEquipStreItem> ItemList = new List<MiracleUIEquipStreItem>();

    UISprite newItemBgSpr;
    UISprite newItemIconSpr;
    GameObject newEquipObj;
    UILabel newItemCostLab;

    /// <summary>
    /// The slot arrays (icon, color, market cooldown, bind) share one index: 0 is the main item in
    /// MaterialFrame01, and 1 and 2 are the sacrifices in MaterialFrame02 and MaterialFrame03.
    /// </summary>
    UISprite[] itemIconSpr;

    /// <summary>
    /// m_starsStr, m_starsStr1 and m_starsStr2 belong to material frames 01 to 03, while
    /// m_starsStr3 shows the stars of the stepped-up result in NewEquipFrame.
    /// </summary>
    GameObject[] m_starsStr;
    GameObject[] m_starsStr1;
    GameObject[] m_starsStr2;
    GameObject[] m_starsStr3;

    UISprite[] itemColorSpr;

    UISprite[] itemMarcketCdSpr;
    UISprite[] itemBindSpr;

    /// <summary>
    /// The item being stepped up. While it is null, a list click selects a new main item instead of
    /// filling a sacrifice slot.
    /// </summary>
    MiracleItemInfo selectItem;
    MiracleItemInfo selectSacrificeItem1;
    MiracleItemInfo selectSacrificeItem2;
    /// <summary>
    /// Delete buttons for the three slots, indexed like the slot arrays; UpdateCancleBtn shows each
    /// one only while its slot holds an item.
    /// </summary>
    GameObject[] cancaleSelectObjStr;

    /// <summary>
    /// Coin shortfall passed to the exchange box. It is assigned only when the cost exceeds the
    /// current coin, so otherwise it keeps its last value.
    /// </summary>
    int needGold = 0;
    bool enoughGold = false;

    /// <summary>
    /// When true, the confirm button is hidden and confirming shows error text 90001704 instead of
    /// going on.
    /// </summary>
    bool upperTop = false;

    GameObject tipsNotSacrificeObj;

    GameObject confirmAdvanceBtn;

    GameObject haveMarkCdTipsObj;
    GameObject markCdObj;

    GameObject occCantTips;
    GameObject powerCantTips;

    /// <summary>
    /// Shared controller whose canOperate flag is cleared while the step-up effect plays and set
    /// again by RefineSuc.
    /// </summary>
    MiracleUIEquipItemStrengthManager streManager;
    /// <summary>
    /// Collects each distinct item that was clicked into a sacrifice slot; entries are only ever
    /// added.
    /// </summary>
    List<MiracleItemInfo> addSacrificeItem = new List<MiracleItemInfo>();

    GameObject m_infoTipsObj;
    GameObject m_infoTipsObj1;
    GameObject m_infoTipsObj2;


    /// <summary>
    /// Looks up every widget by a fixed path under this transform, so a renamed prefab node makes
    /// Find return null and the following member access fails. Must be called once before ShowMenu
    /// or any refresh method.
    /// </summary>
    public void Init()
    {
        Transform tran = this.transform;
        itemTransParent = tran.Find("JinJie/ItemList/Grid").gameObject.GetComponent<UIGrid>();
        newEquipObj = tran.Find("JinJie/NewEquipFrame").gameObject;
        markCdObj = tran.Find("JinJie/NewEquipFrame/TimeLock").gameObject;
        occCantTips = tran.FindChild("JinJie/NewEquipFrame/UI_Quality/Tips02").gameObject;
        powerCantTips = tran.FindChild("JinJie/NewEquipFrame/UI_Quality/Tips01").gameObject;
        newItemBgSpr = tran.Find("JinJie/NewEquipFrame/UI_Quality").GetComponent<UISprite>();
        newItemIconSpr = tran.Find("JinJie/NewEquipFrame/EquiplIcon").GetComponent<UISprite>();
        UIEventListener.Get(newItemIconSpr.gameObject).onClick = OnClickShowItemDetial;
        newItemCostLab = tran.Find("JinJie/UI_CoinFrame/Lab_Value").GetComponent<UILabel>();
        itemIconSpr = new UISprite[3];
        itemColorSpr = new UISprite[3];
        itemMarcketCdSpr = new UISprite[3];
        itemBindSpr = new UISprite[3];
        for (int i = 0; i < itemIconSpr.Length; i++)
        {
            // Frame paths are built from the index: i = 0 gives "JinJie/MaterialFrame01" and i = 2
            // gives "JinJie/MaterialFrame03".
            itemIconSpr[i] = tran.Find("JinJie/MaterialFrame0" + (i + 1).ToString() + "/MaterialIcon").GetComponent<UISprite>();
            itemColorSpr[i] = tran.Find("JinJie/MaterialFrame0" + (i + 1).ToString() + "/UI_Quality").GetComponent<UISprite>();
            itemMarcketCdSpr[i] = tran.Find("JinJie/MaterialFrame0" + (i + 1).ToString() + "/TimeLock").GetComponent<UISprite>();
            // The cooldown and bind marker objects are switched on once here, so later visibility
            // is controlled only through the sprite's enabled flag in UpdateItemDataInfo.
            itemMarcketCdSpr[i].gameObject.SetActive(true);
            itemBindSpr[i] = tran.Find("JinJie/MaterialFrame0" + (i + 1).ToString() + "/UI_BindingMark").GetComponent<UISprite>();
            itemBindSpr[i].gameObject.SetActive(true);
            UIEventListener.Get(itemIconSpr[i].gameObject).onClick = OnClickShowItemDetial;
        }

        m_starsStr3 = new GameObject[3];
        m_starsStr3[0] = tran.Find("JinJie/NewEquipFrame/Star/Star01").gameObject;
        m_starsStr3[1] = tran.Find("JinJie/NewEquipFrame/Star/Star02").gameObject;
        m_starsStr3[2] = tran.Find("JinJie/NewEquipFrame/Star/Star03").gameObject;

        m_starsStr = new GameObject[3];
        m_starsStr[0] = tran.Find("JinJie/MaterialFrame01/Star/Star01").gameObject;
        m_starsStr[1] = tran.Find("JinJie/MaterialFrame01/Star/Star02").gameObject;
        m_starsStr[2] = tran.Find("JinJie/MaterialFrame01/Star/Star03").gameObject;


        m_starsStr1 = new GameObject[3];
        m_starsStr1[0] = tran.Find("JinJie/MaterialFrame02/Star/Star01").gameObject;
        m_starsStr1[1] = tran.Find("JinJie/MaterialFrame02/Star/Star02").gameObject;
        m_starsStr1[2] = tran.Find("JinJie/MaterialFrame02/Star/Star03").gameObject;

        m_starsStr2 = new GameObject[3];
        m_starsStr2[0] = tran.Find("JinJie/MaterialFrame03/Star/Star01").gameObject;
        m_starsStr2[1] = tran.Find("JinJie/MaterialFrame03/Star/Star02").gameObject;
        m_starsStr2[2] = tran.Find("JinJie/MaterialFrame03/Star/Star03").gameObject;

        tipsNotSacrificeObj = tran.Find("JinJie/UnEngoughTipsLab").gameObject;

        cancaleSelectObjStr = new GameObject[3];
        for (int i = 0; i < cancaleSelectObjStr.Length; i++)
        {
            cancaleSelectObjStr[i] = tran.Find("JinJie/MaterialFrame0" + (i + 1).ToString() + "/UI_DeleteBtn").gameObject;
            UIEventListener.Get(cancaleSelectObjStr[i]).onClick = OnClickCancleSelect;
            // Delete buttons start hidden because no slot is filled yet.
            cancaleSelectObjStr[i].SetActive(false);
        }

        confirmAdvanceBtn = tran.Find("JinJie/UI_Btn01").gameObject;
        UIEventListener.Get(confirmAdvanceBtn).onClick = OnClickConfirmOperate;

        haveMarkCdTipsObj = tran.Find("JinJie/NewEquipFrame/Label_Tips02").gameObject;

        streManager = tran.parent.GetComponent<MiracleUIEquipItemStrengthManager>();

        // The info button and the close button share one handler, which tells them apart by object
        // name.
        UIEventListener.Get(tran.Find("JinJie/InfoBtn").gameObject).onClick = OnClickOpenInfoObj;
        UIEventListener.Get(tran.Find("JinJie/InfoTipsObj/MainBG/BtnClose").gameObject).onClick = OnClickOpenInfoObj;

        m_infoTipsObj = tran.Find("JinJie/InfoTipsObj").gameObject;
        m_infoTipsObj1 = tran.Find("JinJie/InfoTipsObj/Rule01").gameObject;
        m_infoTipsObj2 = tran.Find("JinJie/InfoTipsObj/Rule02").gameObject;

        ControlGameObjShow(m_infoTipsObj, false);

        // Both arrows share one handler, which picks the rule page from the clicked object's name.
        UIEventListener.Get(tran.Find("JinJie/InfoTipsObj/MainBG/Arrow_Left").gameObject).onClick = OnClickChangeHelpInfo;
        UIEventListener.Get(tran.Find("JinJie/InfoTipsObj/MainBG/Arrow_Right").gameObject).onClick = OnClickChangeHelpInfo;



        // Only the culture page is initialised here; the angel and rune controllers get ShowMenu
        // when their tab is chosen.
        angleStreControl = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIEquipAngleStreAdvance>(tran.Find("JinJieAngel").gameObject);
        runeStreControl = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIEquipRuneStreAdvance>(tran.Find("JinJieRune").gameObject);
        equipStreControl = tran.Find("JinJie").gameObject;
        cultureControl = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIEquipStreCulture>(tran.Find("JingLian").gameObject);
        cultureControl.Init();

        // Tab buttons are named "1", "2" and "3"; OnClickSelectPage parses the name as the page
        // number, so renaming them breaks page switching.
        btnStr = new GameObject[3];
        btnStr[0] = tran.Find("1").gameObject;
        btnStr[1] = tran.Find("2").gameObject;
        btnStr[2] = tran.Find("3").gameObject;
        UIEventListener.Get(btnStr[0]).onClick = OnClickSelectPage;
        UIEventListener.Get(btnStr[1]).onClick = OnClickSelectPage;
        UIEventListener.Get(btnStr[2]).onClick = OnClickSelectPage;

        //符文
        if (!MiracleShopData.Instance.ShowRune)
        {
            // The rune tab is hidden when MiracleShopData reports ShowRune as false.
            btnStr[2].gameObject.SetActive(false);
        }


    }

    /// <summary>
    /// Turns on the first starNum entries and turns off the rest, calling SetActive only where the
    /// state changes. Example: with three stars and starNum 2, Star01 and Star02 are on and Star03
    /// is off; starNum 0 or below turns all of them off, and a value above the array length turns
    /// all of them on.
    /// </summary>
    public void UpdateStarInfo(GameObject[] stars, int starNum)
    {
        for (int i = 0; i < stars.Length; i++)
        {
            if (i < starNum)
            {
                if (!stars[i].activeSelf)
                {
                    stars[i].SetActive(true);
                }
            }
            else
            {
                if (stars[i].activeSelf)
                {
                    stars[i].SetActive(false);
                }
            }
        }
    }
    #region 显示

    /// <summary>
    /// Clears all three selections before refreshing, so the page opens empty. Because selectItem
    /// is then null, UpdateItemList also repositions the grid and resets the scroll view.
    /// </summary>
    public void ShowMenu()
    {
        selectItem = null;
        selectSacrificeItem1 = null;
        selectSacrificeItem2 = null;
        UpdateItemList();
        UpdateItemDataInfo();

        ControlGameObjShow(m_infoTipsObj, false);
    }

    #endregion


    #region 控制

    /// <summary>
    /// Assigns only when the value differs from the current one, which avoids redundant enable
    /// changes.
    /// </summary>
    public void ControlSprShow(UISprite spr, bool isShow)
    {
        if (isShow != spr.enabled)
        {
            spr.enabled = isShow;
        }
    }

    /// <summary>
    /// Same pattern as ControlSprShow, applied to GameObject activation.
    /// </summary>
    public void ControlGameObjShow(GameObject go, bool isShow)
    {
        if (go.activeSelf != isShow)
        {
            go.SetActive(isShow);
        }
    }

    public void OnClickHidenTips(GameObject go)
    {
    }

    #endregion

    #region 更新数据
    /// <summary>
    /// Redraws the three material slots and the result preview from the selection fields, then
    /// refreshes the cooldown marker, delete buttons and particle hook. A filled slot takes its
    /// icon, color frame and stars from the ItemInfo of its infoId; an empty slot hides its sprites
    /// and stars.
    /// </summary>
    public void UpdateItemDataInfo()
    {
        if (selectSacrificeItem1 == null)
        {
            ControlSprShow(itemIconSpr[1], false);
            ControlSprShow(itemColorSpr[1], false);
            ControlSprShow(itemMarcketCdSpr[1], false);
            ControlSprShow(itemBindSpr[1], false);
            UpdateStarInfo(m_starsStr1, 0);
        }
        else
        {
            ControlSprShow(itemIconSpr[1], true);
            ControlSprShow(itemColorSpr[1], true);

            ItemInfo tempItemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(selectSacrificeItem1.infoId);

            UpdateStarInfo(m_starsStr1, tempItemInfo.starNum);

            Singleton<ToolHelper>.Instance.SetItemStaticQulity(tempItemInfo.color, itemColorSpr[1],null);
            itemIconSpr[1].spriteName = tempItemInfo.icon;

            // The cooldown marker shows only while MiracleTime reports that the item's market
            // cooldown end is still ahead.
            ControlSprShow(itemMarcketCdSpr[1], MiracleTime.Instance.IsHaveMarcketTime(selectSacrificeItem1.marketCDEnd));

            ControlSprShow(itemBindSpr[1], selectSacrificeItem1.isBind);
        }

        if (selectSacrificeItem2 == null)
        {
            ControlSprShow(itemIconSpr[2], false);
            ControlSprShow(itemColorSpr[2], false);
            ControlSprShow(itemMarcketCdSpr[2], false);
            ControlSprShow(itemBindSpr[2], false);
            UpdateStarInfo(m_starsStr2, 0);
        }
        else
        {
            ControlSprShow(itemIconSpr[2], true);
            ControlSprShow(itemColorSpr[2], true);

            ItemInfo tempItemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(selectSacrificeItem2.infoId);

            UpdateStarInfo(m_starsStr2, tempItemInfo.starNum);

            Singleton<ToolHelper>.Instance.SetItemStaticQulity(tempItemInfo.color, itemColorSpr[2], null);
            itemIconSpr[2].spriteName = tempItemInfo.icon;

            ControlSprShow(itemMarcketCdSpr[2], MiracleTime.Instance.IsHaveMarcketTime(selectSacrificeItem2.marketCDEnd));

            ControlSprShow(itemBindSpr[2], selectSacrificeItem2.isBind);
        }

        // With no main item, the preview frame is hidden, the cost label is cleared and the
        // confirm button is forced visible.
        if (selectItem == null)
        {
            ControlSprShow(itemIconSpr[0], false);
            ControlSprShow(itemColorSpr[0], false);
            ControlSprShow(itemMarcketCdSpr[0], false);
            ControlSprShow(itemBindSpr[0], false);
            UpdateStarInfo(m_starsStr, 0);
            UpdateStarInfo(m_starsStr3, 0);
            if (!confirmAdvanceBtn.activeSelf)
            {
                confirmAdvanceBtn.SetActive(true);
            }

            if (newEquipObj.activeSelf)
            {
                newEquipObj.SetActive(false);
            }
            newItemCostLab.text = string.Empty;
            newItemCostLab.color = Color.white;
        }
        else
        {
            if (!newEquipObj.activeSelf)
            {
                newEquipObj.SetActive(true);
            }
            ControlSprShow(itemIconSpr[0], true);
            ControlSprShow(itemColorSpr[0], true);

            ControlSprShow(itemBindSpr[0], selectItem.isBind);
            ControlSprShow(itemMarcketCdSpr[0], MiracleTime.Instance.IsHaveMarcketTime(selectItem.marketCDEnd));

            ItemInfo tempItemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(selectItem.infoId);

            UpdateStarInfo(m_starsStr, tempItemInfo.starNum);

            Singleton<ToolHelper>.Instance.SetItemStaticQulity(tempItemInfo.color, itemColorSpr[0], null);
            itemIconSpr[0].spriteName = tempItemInfo.icon;

            // Preview chain: the main item's EquipBaseInfo gives equplev, which keys the
            // EquipRefineInfo holding the coin cost, and stepUpId, which keys the ItemInfo of the
            // resulting equipment.
            EquipBaseInfo tempSelectItem = InfoMgr<EquipBaseInfo>.Instance.GetInfo(selectItem.infoId);

            EquipRefineInfo newStrLEvInfo = InfoMgr<EquipRefineInfo>.Instance.GetInfo(tempSelectItem.equplev);

            //下一级的物品信息
            ItemInfo newLevEquipInfo = InfoMgr<ItemInfo>.Instance.GetInfo(tempSelectItem.stepUpId);

            Singleton<ToolHelper>.Instance.SetItemStaticQulity(newLevEquipInfo.color, newItemBgSpr, null);
            UpdateStarInfo(m_starsStr3, newLevEquipInfo.starNum);

            newItemIconSpr.spriteName = newLevEquipInfo.icon;

            // Example: a cost of 5000 with 3000 coin gives enoughGold false, needGold 2000 and a
            // cost label in unEnoughColor. With 6000 coin, enoughGold is true and needGold is left
            // as it was.
            enoughGold = MiracleHero.Instance.OnLineHeroRole.coin >= (uint)newStrLEvInfo.stepUpCostCoin;
            newItemCostLab.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.coinItemId, newStrLEvInfo.stepUpCostCoin);
            if ((uint)newStrLEvInfo.stepUpCostCoin > MiracleHero.Instance.OnLineHeroRole.coin)
            {
                needGold = newStrLEvInfo.stepUpCostCoin - (int)MiracleHero.Instance.OnLineHeroRole.coin;
            }
            newItemCostLab.color = enoughGold ? Color.white : Singleton<ToolHelper>.Instance.unEnoughColor;

            // The confirm button is visible only while upperTop is false.
            confirmAdvanceBtn.SetActive(!upperTop);

            //玩家正在装备该物品
            powerCantTips.SetActive(MiracleHero.Instance.OnLineHeroRole.BackPack.UpdateCanEquip(newLevEquipInfo));
            //玩家不是该物品的职业
            if (MiracleHero.Instance.OnLineHeroRole.BackPack.IsMyOccupation(newLevEquipInfo.itemId) || MiracleHero.Instance.OnLineHeroRole.BackPack.IsMyOccupationGroup(newLevEquipInfo.itemId))
            {
                occCantTips.SetActive(false);
            }
            else
            {
                occCantTips.SetActive(true);
            }
        }

        UpdateMarckCdTimeObj();

        UpdateCancleBtn();

        UpdateLightParticle();
    }

    /// <summary>
    /// Checks the first sacrifice, then the second, then the main item, and stops at the first
    /// whose market cooldown end is later than the current server time. One such item is enough to
    /// show both the tip label and the lock on the result frame. Example: if only the second
    /// sacrifice is on cooldown, the first check is false, the second sets the flag, and the main
    /// item is skipped.
    /// </summary>
    public void UpdateMarckCdTimeObj()
    {
        bool haveMarckCd = false;

        if (selectSacrificeItem1 != null)
        {
            haveMarckCd = selectSacrificeItem1.marketCDEnd > MiracleTime.Instance.CurServerTime;
            DebugUtil.Log("selectSacrificeItem1 haveMarckCd" + haveMarckCd);
        }

        if (selectSacrificeItem2 != null && !haveMarckCd)
        {
            haveMarckCd = selectSacrificeItem2.marketCDEnd > MiracleTime.Instance.CurServerTime;
            DebugUtil.Log("selectSacrificeItem2 haveMarckCd" + haveMarckCd);
        }

        if (selectItem != null && !haveMarckCd)
        {
            haveMarckCd = selectItem.marketCDEnd > MiracleTime.Instance.CurServerTime;
            DebugUtil.Log("haveMarckCd" + haveMarckCd);
        }


        haveMarkCdTipsObj.gameObject.SetActive(haveMarckCd);
        markCdObj.SetActive(haveMarckCd);
    }

    /// <summary>
    /// Collects the equipment that can be stepped up in display order, then fills the grid in a
    /// callback once the entry prefab has loaded.
    /// </summary>
    public void UpdateItemList()
    {
        List<MiracleItemInfo> ItemData = new List<MiracleItemInfo>();

        List<MiracleItemInfo> newItemList = new List<MiracleItemInfo>();

        int classEnhanceEquipId = 0;

        if (MiracleNewGuidelManerger.Instance.IsInMaskStep())
        {
            // During the guided step, constant 280 is read as entries separated by '|', each
            // shaped "occupation#equipId". The first entry matching the player's occupation names
            // the item pinned on top; for example "1#100|2#200" with occupation 2 gives 200.
            string[] param = InfoMgr<ConstData>.Instance.GetInfo(280).constdata.Split('|');
            for (int i = 0; i < param.Length; i++)
            {
                string[] temp = param[i].Split('#');
                if (int.Parse(temp[0]) == MiracleHero.Instance.OnLineHeroRole.occupation)
                {
                    classEnhanceEquipId = int.Parse(temp[1]);
                    break;
                }
            }
        }

        foreach (MiracleItemInfo item in MiracleHero.Instance.OnLineHeroRole.BackPack.BagItemsDic.Values)
        {
            ItemInfo tempItemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(item.infoId);
            // Bag entries qualify only if they are equipment, have a non-zero stepUpId and are not
            // angel equipment. The guide item is held aside without a sortId and skips the sort.
            if (tempItemInfo.type == (int)MiracleEnumType.PackType.Equip)
            {
                EquipBaseInfo tempItem = InfoMgr<EquipBaseInfo>.Instance.GetInfo(item.infoId);
                if (tempItem.stepUpId > 0 && tempItem.isAngleEquip == 0)
                {
                    //进阶新手引导中，对应职业的逆时针斩特殊显示在最前面
                    if (MiracleNewGuidelManerger.Instance.IsInMaskStep() && item.infoId == classEnhanceEquipId)
                    {
                        newItemList.Add(item);

                        continue;
                    }

                    item.sortId = tempItemInfo.sortId;
                    ItemData.Add(item);
                }
            }
        }
        MiracleTradeData.Instance.SotrItemList(ref ItemData);

        // Worn equipment passing the same checks is then put in front. Each Insert(0) pushes
        // earlier insertions down, so worn items appear in the reverse of the dictionary's
        // enumeration order, ahead of the sorted bag items.
        Dictionary<uint, MiracleItemInfo> equipSuit = MiracleHero.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(MiracleHero.Instance.OnLineHeroRole.occupation);

        foreach (var item in equipSuit)
        {
            ItemInfo tempItemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(item.Value.infoId);
            EquipBaseInfo tempItem = InfoMgr<EquipBaseInfo>.Instance.GetInfo(item.Value.infoId);
            if (tempItem.stepUpId > 0 && tempItem.isAngleEquip == 0)
            {
                ItemData.Insert(0, item.Value);
            }
        }

        //新手引导特殊装备置顶
        if (newItemList.Count > 0)
        {
            // Guide items are inserted last, so they end up above even the worn equipment.
            for (int i = 0; i < newItemList.Count; i++)
            {
                ItemData.Insert(0, newItemList[i]);
            }
        }

        // An empty result shows the tip saying there is no equipment to step up.
        if (ItemData.Count == 0)
        {
            //显示没有装备可以进阶强化
            if (!tipsNotSacrificeObj.activeSelf)
            {
                tipsNotSacrificeObj.SetActive(true);
            }
        }
        else
        {
            if (tipsNotSacrificeObj.activeSelf)
            {
                tipsNotSacrificeObj.SetActive(false);
            }
        }


        // The callback reads ItemData and the selection fields when the asset arrives, not when
        // the load was requested.
        MiracleResourceManager.Instance.LoadUIAssetBundle("UI_EquipEnhanceStreItem", MiracleEnumType.TargetType.CELL, typeof(GameObject), (asset) =>
        {
            itemPre = asset as GameObject;
            for (int i = 0; i < ItemData.Count; i++)
            {
                bool isSelect = false;
                // An entry is marked selected when its itemId matches the item in any of the three
                // slots.
                if (selectItem != null && selectItem.itemId == ItemData[i].itemId || selectSacrificeItem1 != null && selectSacrificeItem1.itemId == ItemData[i].itemId || selectSacrificeItem2 != null && selectSacrificeItem2.itemId == ItemData[i].itemId)
                {
                    isSelect = true;
                }
                // Existing pool entries are reactivated and re-initialised in place; new ones are
                // instantiated only past the pool's current size.
                if (ItemList.Count > i && !ItemList[i].gameObject.activeSelf)
                {
                    ItemList[i].gameObject.SetActive(true);
                }
                if (i < ItemList.Count)
                {
                    ItemList[i].InitItem(ItemData[i], GetSelectData, 2, isSelect);
                    ItemList[i].name = i.ToString();
                }
                else
                {
                    GameObject itemObj = MiracleResourceManager.Instance.Instantiate(itemPre, "UI_EquipEnhanceStreItem");
                    itemObj.transform.parent = itemTransParent.transform;
                    itemObj.transform.localScale = Vector3.one;
                    itemObj.name = i.ToString();
                    MiracleUIEquipStreItem tempItemObj = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIEquipStreItem>(itemObj);
                    tempItemObj.InitItem(ItemData[i], GetSelectData, 2, isSelect);
                    ItemList.Add(tempItemObj);
                }
            }
            // Entries beyond ItemData.Count are hidden; for example, 8 pooled entries and 5 items
            // hide indices 5 to 7.
            int unuse = ItemList.Count - ItemData.Count;
            if (unuse > 0)
            {
                for (int i = ItemData.Count; i < ItemData.Count + unuse; i++)
                {
                    ItemList[i].gameObject.SetActive(false);
                }
            }

            //每次打开界面
            if (selectItem == null)
            {
                // Repositioning and the scroll reset happen only when there is no main item, so
                // the list keeps its scroll position while sacrifices are being chosen.
                itemTransParent.repositionNow = true;
                itemTransParent.Reposition();
                itemTransParent.transform.parent.GetComponent<UIScrollView>().ResetPosition();
            }
        });
    }

    /// <summary>
    /// Handles a click on a list entry. It is ignored while canOperate is false, and worn equipment
    /// is refused with text 5331.
    /// </summary>
    public void GetSelectData(MiracleItemInfo select)
    {
        if (!streManager.canOperate)
        {
            return;
        }
        if (MiracleHero.Instance.OnLineHeroRole.BackPack.IsCurEquip(select))
        {
            MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(5331), true, false);
            return;
        }

        //没有被选中，则推荐所有可以消耗的未上架的装备
        if (selectItem == null)
        {
            // The first click sets the main item. If slot one is empty, refineList is rebuilt from
            // the '#'-separated ids in stepUpCostId (empty parts skipped), and every bag item with
            // one of those infoIds becomes a candidate, except the main item itself.
            selectItem = select;
            if (selectSacrificeItem1 == null)
            {
                List<MiracleItemInfo> list = new List<MiracleItemInfo>();
                EquipBaseInfo nowEquipInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(selectItem.infoId);
                refineList.Clear();
                string[] str = nowEquipInfo.stepUpCostId.Split('#');

                for (int i = 0; i < str.Length; i++)
                {
                    if (!string.IsNullOrEmpty(str[i]))
                    {
                        refineList.Add(int.Parse(str[i]));
                    }
                }

                foreach (MiracleItemInfo it in MiracleHero.Instance.OnLineHeroRole.BackPack.BagItemsDic.Values)
                {
                    if (refineList.Contains(it.infoId))
                    {
                        list.Add(it);
                    }
                }

                if (list.Contains(selectItem))
                    list.Remove(selectItem);


                if (list.Count > 0)
                {
                    // The comparer orders candidates by score difference, lowest score first, and
                    // the two lowest fill slots one and two. Example: scores 30, 10 and 20 put 10
                    // in slot one and 20 in slot two.
                    list.Sort((itemA, itemB) => { return (int)(itemA.score - itemB.score); });
                    selectSacrificeItem1 = list[0];
                    list.Remove(selectSacrificeItem1);
                }

                if (list.Count > 0)
                {
                    list.Sort((itemA, itemB) => { return (int)(itemA.score - itemB.score); });
                    selectSacrificeItem2 = list[0];
                }
            }

        }
        //吸收
        else
        {
            // Later clicks fill slot one if it is empty and otherwise slot two, replacing whatever
            // slot two held; this path never replaces slot one.
            if (!addSacrificeItem.Contains(select))
                addSacrificeItem.Add(select);

            if (selectSacrificeItem1 == null)
            {
                selectSacrificeItem1 = select;
            }
            else if (selectSacrificeItem2 == null)
            {
                selectSacrificeItem2 = select;
            }
            else
            {
                selectSacrificeItem2 = select;
            }
            Debug.Log(select.suitId);
        }

        // Refreshes the buttons, then the slots, then the list, so the list's selection highlights
        // match the new slots.
        UpdateCancleBtn();

        UpdateItemDataInfo();

        UpdateItemList();
    }

    #endregion

    #region 玩家操作

    /// <summary>
    /// The delete button's parent frame decides what is cleared. MaterialFrame02 clears slot one
    /// and MaterialFrame03 clears slot two. Any other parent, including MaterialFrame01, clears the
    /// main item together with both sacrifices.
    /// </summary>
    public void OnClickCancleSelect(GameObject go)
    {
        if (!streManager.canOperate)
        {
            DebugUtil.Log("特效播放中 不让操作");
            return;
        }

        bool isBack = true;
        bool canOp1 = true;
        if (go.transform.parent.name.Equals("MaterialFrame02", StringComparison.Ordinal))
        {
            isBack = false;
        }
        else if (go.transform.parent.name.Equals("MaterialFrame03", StringComparison.Ordinal))
        {
            isBack = false;
            canOp1 = false;
        }

        if (isBack)
        {
            selectItem = null;
            selectSacrificeItem1 = null;
            selectSacrificeItem2 = null;
        }
        else
        {
            if (canOp1)
            {
                selectSacrificeItem1 = null;
            }
            else
            {
                selectSacrificeItem2 = null;
            }
        }

        UpdateItemDataInfo();
        UpdateItemList();
    }

    /// <summary>
    /// Runs its checks in order before the step-up starts. No main item does nothing; upperTop
    /// shows an error; a missing sacrifice opens the item-need box for the first refineList id,
    /// with a callback that shows the synthesis screen; too few coins opens the exchange box for
    /// needGold, with the send step as its continuation. Only with both sacrifices and enough coin
    /// are the confirmations below reached.
    /// </summary>
    public void OnClickConfirmOperate(GameObject go)
    {
        if (!streManager.canOperate)
        {
            DebugUtil.Log("特效播放中 不让操作");
            return;
        }
        if (selectItem != null)
        {
            if (upperTop)
            {
                MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(90001704), true, false);
            }
            else
            {
                if (selectSacrificeItem1 == null)
                {
                    ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(refineList[0]);
                    Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(info, MiracleEnumType.UIType.UIEquipEnhanceStrength,
                        delegate
                        {
                            MiracleUIManager.Instance.ShowGameObject(MiracleEnumType.UIType.UISynthesis);
                        }, true);
                }
                else if (selectSacrificeItem2 == null)
                {
                    ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(refineList[0]);
                    Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(info, MiracleEnumType.UIType.UIEquipEnhanceStrength,
                         delegate
                         {
                             MiracleUIManager.Instance.ShowGameObject(MiracleEnumType.UIType.UISynthesis);
                         }, true);
                }
                else
                {
                    if (!enoughGold)
                    {
                        MiracleShopData.Instance.OpenExChangeBox(needGold, 1, ShowParticalDelySendMsg);
                    }
                    else
                    {
                        // One-time confirmations are keyed by strings in twiceTipsHashSet, and the
                        // same key is passed to ShowBox. If the "_1" key is absent and the main
                        // item is bound, bind warning 5866 is shown and the method stops; an
                        // unbound item falls through to the cooldown check.
                        if (!MiracleData.Instance.twiceTipsHashSet.Contains("MiracleUIEquipStreAdvance_1"))
                        {
                            if (selectItem != null && selectItem.isBind)
                            {
                                MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero,
                                    delegate (MiracleConfirmBox box)
                                    {
                                        string needTips = MiracleLanguageManager.Instance.GetText(5866);
                                        box.ShowBox(needTips, ShowParticalDelySendMsg, null, true, "MiracleUIEquipStreAdvance_1");
                                    });

                                return;
                            }
                        }

                        // If the "_2" key is absent, an item still on market cooldown gets warning
                        // 5867 with the days left; otherwise sending starts at once. Both paths
                        // return, so the final direct call below is reached only when that key is
                        // present.
                        if (!MiracleData.Instance.twiceTipsHashSet.Contains("MiracleUIEquipStreAdvance_2"))
                        {
                            if (selectItem.marketCDEnd > MiracleTime.Instance.CurServerTime)
                            {
                                int lastTime = (int)streManager.GetLastMarketCDTime(selectItem.marketCDEnd);

                                // The remaining cooldown is turned into whole days by dividing by
                                // 86400, and anything under one day is shown as 1. Example: 200000
                                // gives 2, while 3600 gives 0 and is shown as 1.
                                lastTime = lastTime / (60 * 60 * 24) == 0 ? 1 : lastTime / (60 * 60 * 24);

                                MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero,
                                    delegate (MiracleConfirmBox box)
                                    {
                                        string needTips = MiracleLanguageManager.Instance.GetText(5867, lastTime.ToString());
                                        box.ShowBox(needTips, ShowParticalDelySendMsg, null, true, "MiracleUIEquipStreAdvance_2");
                                    });
                            }
                            else
                            {

                                ShowParticalDelySendMsg();
                            }

                            return;
                        }

                        ShowParticalDelySendMsg();

                    }

                }
            }


        }
    }

    /// <summary>
    /// Blocks the handlers via canOperate, spawns the effect, and schedules SendMsg two seconds
    /// later by name through MonoBehaviour.Invoke, so renaming SendMsg breaks the delayed call.
    /// canOperate stays false until RefineSuc runs.
    /// </summary>
    public void ShowParticalDelySendMsg()
    {
        streManager.canOperate = false;

        CreateParticle();
        Invoke("SendMsg", 2f);
    }

    /// <summary>
    /// Reads all three selection fields, so it relies on the confirm flow having filled them. The
    /// request carries the bag position and item id of the main item and of both sacrifices.
    /// </summary>
    public void SendMsg()
    {
        Proto.CmdEnhanceStepUpReq item = new Proto.CmdEnhanceStepUpReq();
        item.itemId = selectItem.itemId;
        item.pos = selectItem.pos;
        item.costPos1 = selectSacrificeItem1.pos;
        item.costItemId1 = selectSacrificeItem1.itemId;
        item.costPos2 = selectSacrificeItem2.pos;
        item.costItemId2 = selectSacrificeItem2.itemId;
        byte[] message = Message<EnhanceStepUpReq>.Instance.GetData<Proto.CmdEnhanceStepUpReq>(item);
        Net.NetClient.Instance.SendData(message, true);
    }


    /// <summary>
    /// Shows each slot's delete button exactly while that slot holds an item, calling SetActive
    /// only on a change.
    /// </summary>
    public void UpdateCancleBtn()
    {
        if (selectItem == null)
        {
            if (cancaleSelectObjStr[0].activeSelf)
            {
                cancaleSelectObjStr[0].SetActive(false);
            }
        }
        else
        {
            if (!cancaleSelectObjStr[0].activeSelf)
            {
                cancaleSelectObjStr[0].SetActive(true);
            }
        }

        if (selectSacrificeItem1 == null)
        {
            if (cancaleSelectObjStr[1].activeSelf)
            {
                cancaleSelectObjStr[1].SetActive(false);
            }
        }
        else
        {
            if (!cancaleSelectObjStr[1].activeSelf)
            {
                cancaleSelectObjStr[1].SetActive(true);
            }
        }

        if (selectSacrificeItem2 == null)
        {
            if (cancaleSelectObjStr[2].activeSelf)
            {
                cancaleSelectObjStr[2].SetActive(false);
            }
        }
        else
        {
            if (!cancaleSelectObjStr[2].activeSelf)
            {
                cancaleSelectObjStr[2].SetActive(true);
            }
        }
    }

    public void UpdateLightParticle()
    {
    }

    /// <summary>
    /// Success path: clears the canOperate block, empties the selection and redraws the slots and
    /// list. Because selectItem is then null, the list is also repositioned.
    /// </summary>
    public void RefineSuc()
    {
        streManager.canOperate = true;
        ClearAllSelect();

        UpdateItemDataInfo();
        UpdateItemList();
    }
    public void ClearAllSelect()
    {
        selectItem = null;
        selectSacrificeItem1 = null;
        selectSacrificeItem2 = null;
    }

    #endregion 

    /// <summary>
    /// Ignored while canOperate is false or when no main item is chosen. The result icon in
    /// NewEquipFrame opens a preview of the stepped-up equipment; a material icon opens the item in
    /// that slot.
    /// </summary>
    public void OnClickShowItemDetial(GameObject go)
    {
        if (!streManager.canOperate)
        {
            return;
        }

        if (selectItem != null)
        {
            if (go.transform.parent.name.Equals("NewEquipFrame", StringComparison.Ordinal))
            {

                EquipBaseInfo inherItem = InfoMgr<EquipBaseInfo>.Instance.GetInfo(selectItem.infoId);
                EquipBaseInfo itemInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(inherItem.stepUpId);

                if (itemInfo != null)
                {
                    MiracleItemInfo item = new MiracleItemInfo();
                    item.Data2ItemData(itemInfo);

                    // The suit id comes from the main item, or else from the first non-zero
                    // sacrifice in slot order. Example: main 0, slot one 7 and slot two 9 give 7.
                    // If the resulting equipment's level exceeds constant 474, no suit id is
                    // carried over.
                    uint suitId = selectItem.suitId;
                    if (selectSacrificeItem1 != null)
                    {
                        if (suitId == 0)
                            suitId = selectSacrificeItem1.suitId;
                    }
                    else
                    {
                        Debug.Log("selectSacrificeItem1 is null");
                    }

                    if (selectSacrificeItem2 != null)
                    {
                        if (suitId == 0)
                            suitId = selectSacrificeItem2.suitId;
                    }
                    else
                    {
                        DebugUtil.Log("selectSacrificeItem2 is null");
                    }
                    if (itemInfo.equplev > int.Parse(InfoMgr<ConstData>.Instance.GetInfo(474).constdata))
                    {
                        item.suitId = 0;
                    }
                    else
                    {
                        item.suitId = suitId;
                        DebugUtil.Log("继承进阶前套装id:" + suitId);
                    }
                    MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, delegate (MiracleUIItemBoxInfo m_BoxInfo)
                    {
                        m_BoxInfo.equipItemBox.ShowChatBagEuqipInfo(item, MiracleHero.Instance.OnLineHeroRole.occupation);
                    });
                    return;
                }
            }
            else
            {
                // The material frame's name picks the slot. The sacrifice frames also need a
                // filled field, and with no match nothing opens.
                MiracleItemInfo info = null;
                if (go.transform.parent.name.Equals("MaterialFrame01", StringComparison.Ordinal))
                {
                    info = selectItem;
                }
                else if (go.transform.parent.name.Equals("MaterialFrame02", StringComparison.Ordinal) && selectSacrificeItem1 != null)
                {
                    info = selectSacrificeItem1;
                }
                else if (go.transform.parent.name.Equals("MaterialFrame03", StringComparison.Ordinal) && selectSacrificeItem2 != null)
                {
                    info = selectSacrificeItem2;
                }

                if (info != null)
                {
                    MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero,
                         delegate (MiracleUIItemBoxInfo m_BoxInfo)
                         {
                             // The item box callback clears this slot through OnClickCancleSelect
                             // with the same icon object, then closes the item info panel if it is
                             // open.
                             m_BoxInfo.equipItemBox.ShowEquipItem(info, new Vector3(0f, 30f), MiracleEnumType.PackBackType.EquipStre, MiracleEnumType.WareHouseType.WareHouseOut, delegate
                                 {
                                     OnClickCancleSelect(go);
                                     MiracleUIItemBoxInfo temp2 = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
                                     if (null != temp2)
                                     {
                                         temp2.Close();
                                         m_BoxInfo.m_Close.SetActive(false);
                                     }
                                 });
                         });
                }
            }
        }
    }

    /// <summary>
    /// Loads the effect asynchronously and parents it under this transform at a fixed local offset.
    /// </summary>
    public void CreateParticle()
    {
        MiracleResourceManager.Instance.LoadAssetBundle("UI_effect/Fx_UI_hecheng/Fx_UI_hecheng", MiracleEnumType.TargetType.FX, typeof(GameObject),
            delegate(UnityEngine.Object asset)
            {
                GameObject prefab = asset as UnityEngine.GameObject;

                if (prefab != null)
                {
                    GameObject prefabObj = Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
                    prefabObj.transform.parent = transform;
                    prefabObj.transform.localScale = Vector3.one;
                    prefabObj.transform.localPosition = new Vector3(-77f, -38f, 0);
                    prefabObj.name = "BuildParticle";
                    // Layer 5 is Unity's built-in UI layer. It is set on the root and its direct
                    // children only, not on deeper descendants.
                    prefabObj.layer = 5;
                    for (int i = 0; i < prefabObj.transform.childCount; i++)
                    {
                        prefabObj.transform.GetChild(i).gameObject.layer = 5;
                    }

                    // Sets renderQueue 3500 on each shared material, above Unity's default
                    // transparent queue of 3000. Because sharedMaterial is changed, other
                    // renderers using the same material asset get that queue too.
                    Renderer[] renderers = prefabObj.transform.GetComponentsInChildren<Renderer>();
                    if (null != renderers && renderers.Length > 0)
                    {
                        for (int i = 0; i < renderers.Length; ++i)
                        {
                            if (renderers[i].sharedMaterial != null)
                                renderers[i].sharedMaterial.renderQueue = 3500;
                        }
                    }

                    // The effect removes itself after 2 seconds, matching the delay before
                    // SendMsg.
                    MiracleEffectDestroyTime model = prefabObj.AddComponent<MiracleEffectDestroyTime>();
                    if (model != null)
                        model.destroyTime = 2f;
                }
            }
         );
    }

    /// <summary>
    /// Opens the panel when the clicked object is named InfoBtn and closes it for any other name;
    /// either way it goes back to the first rule page.
    /// </summary>
    public void OnClickOpenInfoObj(GameObject go)
    {
        if (!streManager.canOperate)
        {
            return;
        }
        bool isShowTips = go.name.Equals("InfoBtn", StringComparison.Ordinal);
        ControlGameObjShow(m_infoTipsObj, isShowTips);

        ControlGameObjShow(m_infoTipsObj1, true);
        ControlGameObjShow(m_infoTipsObj2, false);
    }

    /// <summary>
    /// Arrow_Left shows the first rule page; any other name shows the second.
    /// </summary>
    public void OnClickChangeHelpInfo(GameObject go)
    {
        bool isShowHelp1 = true;
        if (!go.name.Equals("Arrow_Left"))
        {
            isShowHelp1 = false;
        }
        ControlGameObjShow(m_infoTipsObj1, isShowHelp1);
        ControlGameObjShow(m_infoTipsObj2, !isShowHelp1);
    }
    #endregion

    #region 共同部分
    /// <summary>
    /// Ignored while canOperate is false. Sets the toggle, parses the button name into CurPage,
    /// closes any open item box, then shows the chosen page through its ShowMenu and hides the
    /// others and the culture page. A number other than 1 to 3 leaves all three pages hidden, and a
    /// non-numeric name makes int.Parse throw.
    /// </summary>
    public void OnClickSelectPage(GameObject go)
    {
        if (!streManager.canOperate)
        {
            DebugUtil.Log("特效播放中 不让操作");
            return;
        }
        go.GetComponent<UIToggle>().Set(true, true);
        int pageNumber = int.Parse(go.name);
        CurPage = pageNumber;

        MiracleUIManager.Instance.CloseItemBox();

        bool[] showPageEnable ={ false, false, false };
        if (CurPage == 1)
        {
            showPageEnable[0] = true;
            ShowMenu();
        }
        else if (CurPage == 2)
        {
            showPageEnable[1] = true;
            angleStreControl.ShowMenu();
        }
        else if(CurPage == 3)
        {
            showPageEnable[2] = true;
            runeStreControl.ShowMenu();
        }

        ControlGameObjShow(cultureControl.gameObject, false);
        ControlGameObjShow(equipStreControl, showPageEnable[0]);
        ControlGameObjShow(angleStreControl.gameObject, showPageEnable[1]);
        ControlGameObjShow(runeStreControl.gameObject, showPageEnable[2]);
    }
    #endregion
    #endregion


    #region 天使
    /// <summary>
    /// Angel and rune page controllers, taken in Init from the JinJieAngel and JinJieRune children.
    /// </summary>
    public MiracleUIEquipAngleStreAdvance angleStreControl;
    public MiracleUIEquipRuneStreAdvance runeStreControl;
    #endregion

    #region 卓越属性精炼
    /// <summary>The excellent attributes' refine, shown in place of the pages (Link_ExrRefine).</summary>
    public MiracleUIEquipStreCulture cultureControl;

    /// <summary>
    /// Hides all three tab pages and shows the culture page in their place; CurPage is left
    /// unchanged.
    /// </summary>
    public void ShowCulture()
    {
        ControlGameObjShow(equipStreControl, false);
        ControlGameObjShow(angleStreControl.gameObject, false);
        ControlGameObjShow(runeStreControl.gameObject, false);
        ControlGameObjShow(cultureControl.gameObject, true);
        cultureControl.ShowMenu();
    }
    #endregion

    #region 装备进阶
    /// <summary>
    /// Root of the step-up page (JinJie), switched as page 1.
    /// </summary>
    public GameObject equipStreControl;
    /// <summary>
    /// Ids accepted as sacrifices for the current main item. It is rebuilt in GetSelectData when a
    /// main item is chosen with slot one empty, and its first entry names the item shown in the
    /// item-need box.
    /// </summary>
    [HideInInspector]
    public List<int> refineList = new List<int>();

    #endregion

    #region 共同部分

    /// <summary>
    /// Tab buttons for the step-up, angel and rune pages, in page order.
    /// </summary>
    public GameObject[] btnStr;
    /// <summary>
    /// Current tab number, 1 by default, changed only by OnClickSelectPage.
    /// </summary>
    public int CurPage = 1;
    #endregion
}
