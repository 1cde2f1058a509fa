/*
 * Runs the panel that refines an equipment item's extra attributes by using up a second item as
 * the sacrifice. Init finds the child widgets and wires the click handlers. Page 1 lists the
 * hero's body equipment and page 2 lists bag items; picking one makes it the main item and
 * switches the list to that item's sacrifice candidates. Each change of selectItem or
 * selectSacrificeItem is followed by UpdateCancleBtn, UpdateItemDataInfo and UpdateItemList.
 * UpdateItemDataInfo computes upperTop, enoughGold and needGold, which OnClickConfirmOperate then
 * reads before SendMsg sends the request; RefineSuc applies the server's answer.
 */
using UnityEngine;
using System.Collections.Generic;
using Proto;

public class MiracleUIEquipStreCulture : MonoBehaviour
{
   
    /// <summary>
    /// Parent grid of the pooled list cells; UpdateItemList repositions it after every refresh.
    /// </summary>
    UIGrid itemTransParent;

    // 装备预制体
    GameObject itemPre;

    /// <summary>
    /// Pool of list cells reused by index; cells are never destroyed, only hidden when the list
    /// shrinks.
    /// </summary>
    private List<MiracleUIEquipStreItem> ItemList = new List<MiracleUIEquipStreItem>();
    UIToggle[] toggleStr;
    GameObject confirmRefineBtn;
    /// <summary>
    /// The main item being refined, shown in slot 0; null means the list shows selectable equipment
    /// instead of sacrifice candidates.
    /// </summary>
    MiracleItemInfo selectItem;
    /// <summary>
    /// The item used up by the refine, shown in slot 1; it can only be set once selectItem is set.
    /// </summary>
    MiracleItemInfo selectSacrificeItem;
    UILabel itemNameLab;
    //Item显示部分
    UISprite[] itemIconSpr;
    /// <summary>
    /// As with the icon sprites above, index 0 is the main item's frame and index 1 the
    /// sacrifice's.
    /// </summary>
    UISprite[] itemColorSpr;
    UILabel refineCostLab;
    /// <summary>
    /// One label per attribute row, up to three rows; each label's object name is set to the
    /// attribute id so RefineSuc can find the row.
    /// </summary>
    UILabel[] nameDataLabStr;
    UILabel[] curDataLabStr;
    UILabel[] addDataLabStr;
    UILabel[] maxDataLabStr;
    /// <summary>
    /// Delete buttons for slot 0 and slot 1, shown only while the matching slot holds an item.
    /// </summary>
    GameObject[] cancaleSelectObjStr;
    UILabel[] maxLanguageLabStr;
    /// <summary>
    /// Coins still missing against the refine price; passed to the exchange box when gold runs
    /// short.
    /// </summary>
    int needGold;
    /// <summary>
    /// Whether the hero's coins cover the extra-attribute refine cost of the main item.
    /// </summary>
    bool enoughGold;
    /// <summary>
    /// True when no attribute of the main item can still grow; it blocks the refine.
    /// </summary>
    bool upperTop;
    #region 初始化
    /// <summary>
    /// Must run before any other method, since every widget field is found here; all paths are
    /// relative to this object.
    /// </summary>
    public void Init()
    {
        Transform trans = transform;
        itemTransParent = trans.Find("ItemList/Grid").gameObject.GetComponent<UIGrid>();

        itemIconSpr = new UISprite[2];
        itemColorSpr = new UISprite[2];
        for (int i = 0; i < 2; i++)
        {
            // For i = 0 this resolves MaterialFrame01/MaterialIcon and for i = 1
            // MaterialFrame02/MaterialIcon.
            itemIconSpr[i] = trans.Find("MaterialFrame0" + (i + 1).ToString() + "/MaterialIcon").GetComponent<UISprite>();
            itemColorSpr[i] = trans.Find("MaterialFrame0" + (i + 1).ToString() + "/UI_Quality").GetComponent<UISprite>();
            // Both slot icons share one handler, which tells the slots apart by the parent frame's
            // name.
            UIEventListener.Get(itemIconSpr[i].gameObject).onClick = OnClickShowItemDetial;
        }

        curDataLabStr = new UILabel[3];
        maxDataLabStr = new UILabel[3];
        nameDataLabStr = new UILabel[3];
        addDataLabStr = new UILabel[3];
        maxLanguageLabStr = new UILabel[3];
        for (int i = 0; i < 3; i++)
        {
            // Rows 1 to 3 each hold a name label with value, max, gain and max-caption children.
            curDataLabStr[i] = trans.Find("Lab/Label_ExcellentProperty0" + (i + 1).ToString() + "/Label_Value").GetComponent<UILabel>();
            maxDataLabStr[i] = trans.Find("Lab/Label_ExcellentProperty0" + (i + 1).ToString() + "/Label_MaxValue").GetComponent<UILabel>();
            nameDataLabStr[i] = trans.Find("Lab/Label_ExcellentProperty0" + (i + 1).ToString() ).GetComponent<UILabel>();
            addDataLabStr[i] = trans.Find("Lab/Label_ExcellentProperty0" + (i + 1).ToString() + "/Label_GetValue").GetComponent<UILabel>();
            maxLanguageLabStr[i] = trans.Find("Lab/Label_ExcellentProperty0" + (i + 1).ToString() +"/Label").GetComponent<UILabel>();
        }

        refineCostLab = trans.Find("UI_CoinFrame/Lab_Value").GetComponent<UILabel>();
        itemNameLab = trans.Find("UI_JingLianTilteBG/Label").GetComponent<UILabel>();


        cancaleSelectObjStr = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            cancaleSelectObjStr[i] = trans.Find("MaterialFrame0" + (i + 1).ToString() + "/UI_DeleteBtn").gameObject;
            UIEventListener.Get(cancaleSelectObjStr[i]).onClick = OnClickCancleSelect;
            // No item is selected yet, so both delete buttons start hidden.
            cancaleSelectObjStr[i].SetActive(false);
        }


        confirmRefineBtn = trans.Find("UI_Btn01").gameObject;
        UIEventListener.Get(confirmRefineBtn).onClick = OnClickConfirmOperate;
        toggleStr = new UIToggle[2];
        for (int i = 0; i < 2; i++)
        {
            // The toggle objects are named "1" and "2"; OnClickChangPage parses that name as the
            // page number.
            toggleStr[i] =  trans.Find("ChangPageBtn/" + (i + 1).ToString()).GetComponent<UIToggle>();
            UIEventListener.Get(toggleStr[i].gameObject).onClick = OnClickChangPage;
        }
        tipsNotSacrificeObj = trans.Find("Tip_Value").gameObject;
        // This tip is shown by UpdateItemList whenever the list comes out empty.
        tipsNotSacrificeObj.SetActive(false);

        // Turns on the current page's toggle 0.3 seconds later rather than at once.
        Invoke("DelyToSelet", 0.3f);
    }

    /// <summary>
    /// Marks the toggle for curPaye as on; with curPaye at its default of 1 this is the first
    /// toggle.
    /// </summary>
    public void DelyToSelet()
    {
        toggleStr[curPaye - 1].Set(true, true);
    }
    #endregion

    #region 显示操作
    /// <summary>
    /// Redraws both slots and the attribute rows from the current selection. When a main item is
    /// set, it also recomputes enoughGold, needGold and upperTop, which the confirm button relies
    /// on.
    /// </summary>
    public void UpdateItemDataInfo()
    {
        if (selectSacrificeItem == null)
        {
            if (itemIconSpr[1].enabled)
            {
                itemIconSpr[1].enabled = false;
            }
            if (itemColorSpr[1].enabled)
            {
                itemColorSpr[1].enabled = false;
            }
        }
        else
        {
            if (!itemIconSpr[1].enabled)
            {
                itemIconSpr[1].enabled = true;
            }
            if (!itemColorSpr[1].enabled)
            {
                itemColorSpr[1].enabled = true;
            }

            // The slot shows the static icon and quality color looked up by the sacrifice's
            // infoId.
            ItemInfo cultItem = InfoMgr<ItemInfo>.Instance.GetInfo(selectSacrificeItem.infoId);
            Singleton<ToolHelper>.Instance.SetItemStaticQulity(cultItem.color, itemColorSpr[1], null);
            itemIconSpr[1].spriteName = cultItem.icon;
        }
        if (selectItem == null)
        {
            if (itemIconSpr[0].enabled)
            {
                itemIconSpr[0].enabled = false;
            }
            if (itemColorSpr[0].enabled)
            {
                itemColorSpr[0].enabled = false;
            }
            // With no main item, the cost, title and every attribute row are blanked, including
            // the gain labels.
            refineCostLab.text = string.Empty;
            itemNameLab.text = string.Empty;
            for (int j = 0; j < 3; j++)
            {
                nameDataLabStr[j].text = string.Empty;
                curDataLabStr[j].text = string.Empty;
                maxDataLabStr[j].text = string.Empty;
                addDataLabStr[j].text = string.Empty;
                maxLanguageLabStr[j].enabled = false;
            }
            // The confirm button stays visible with nothing selected; OnClickConfirmOperate
            // ignores the click in that case.
            if (!confirmRefineBtn.activeInHierarchy)
            {
                confirmRefineBtn.SetActive(true);
            }
        }
        else
        {
            if (!itemIconSpr[0].enabled)
            {
                itemIconSpr[0].enabled = true;
            }
            if (!itemColorSpr[0].enabled)
            {
                itemColorSpr[0].enabled = true;
            }

            ItemInfo cultItem = InfoMgr<ItemInfo>.Instance.GetInfo(selectItem.infoId);
            Singleton<ToolHelper>.Instance.SetItemStaticQulity(cultItem.color, itemColorSpr[0], null);
            itemNameLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(cultItem.nameID);
            itemIconSpr[0].spriteName = cultItem.icon;
            EquipBaseInfo itemBase = InfoMgr<EquipBaseInfo>.Instance.GetInfo(selectItem.infoId);
            // The refine costs are keyed by the equipment level taken from the item's base info.
            EquipRefineInfo refineInfo = InfoMgr<EquipRefineInfo>.Instance.GetInfo(itemBase.equplev);
            refineCostLab.text = refineInfo.extCostCoin.ToString();
            // The hero's coins are compared against extCostCoin; for example, 900 coins against a
            // cost of 1000 turns the cost label red.
            enoughGold = (long)Singleton<MiracleHero>.Instance.OnLineHeroRole.coin >= refineInfo.extCostCoin;
            // needGold is computed from price, not extCostCoin, and is only written when the price
            // exceeds the hero's coins.
            if (refineInfo.price > (long)Singleton<MiracleHero>.Instance.OnLineHeroRole.coin) {
                needGold = refineInfo.price - (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.coin;
            }
            refineCostLab.color = enoughGold ? Color.white : Color.red;
            List<uint> cultAttrTypes = new List<uint>();
            List<uint> cultAttrValues = new List<uint>();
            // The attribute ids and values are copied into two parallel lists so the rows below
            // can index them by position.
            foreach (var item in selectItem.extAttrs)
            {
                cultAttrTypes.Add(item.Key);
                cultAttrValues.Add(item.Value);
            }
            // The limit string is entries split by '|', each split by '#' with the id first and
            // the maximum third; "5#10#300|7#2#50" gives limits 5→300 and 7→50.
            string[] bestProArr = itemBase.excellentStr.Split(new char[]{'|'});
            Dictionary<uint, uint> excellenceLimit = new Dictionary<uint, uint>();
            for (int i = 0; i < bestProArr.Length; i++)
            {

                string[] singBestArr = bestProArr[i].Split(new char[] { '#' });
                if (singBestArr.Length == 3)
                {
                    // Each attribute id may appear only once in the string, because Dictionary.Add
                    // throws on a repeated key.
                    excellenceLimit.Add(uint.Parse(singBestArr[0]), uint.Parse(singBestArr[2]));
                }
                else
                {
                    // An entry without three parts is logged and gets a maximum of 0.
                    DebugUtil.Log("cant find 卓越属性最大值 " + itemBase.id.ToString());
                    excellenceLimit.Add(uint.Parse(singBestArr[0]), uint.Parse("0"));
                }
            }

            // Starts as true and is cleared by any attribute still below its maximum; with no
            // attributes at all it stays true.
            upperTop = true;
            for (int k = 0; k < 3; k++)
            {
                if (k < cultAttrTypes.Count)
                {
                    // The attribute's display text id is 1000 plus its type, so type 5 reads text
                    // 1005.
                    nameDataLabStr[k].text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(1000 + (int)cultAttrTypes[k]);
                    // Renaming the label to the attribute id lets RefineSuc match gains to rows.
                    nameDataLabStr[k].name = cultAttrTypes[k].ToString();
                    maxLanguageLabStr[k].enabled = true;
                    // An attribute with no limit entry shows its name, but its value labels keep
                    // their old text and it cannot clear upperTop.
                    if (excellenceLimit.ContainsKey(cultAttrTypes[k]))
                    {
                        curDataLabStr[k].text = Singleton<ToolHelper>.Instance.GetAttrTypeValue((AttrType)((int)cultAttrTypes[k]), (int)cultAttrValues[k]);
                        maxDataLabStr[k].text = Singleton<ToolHelper>.Instance.GetAttrTypeValue((AttrType)((int)cultAttrTypes[k]), (int)excellenceLimit[cultAttrTypes[k]]);
                        // For example, a value of 250 against a maximum of 300 makes upperTop
                        // false and shows the confirm button.
                        if (cultAttrValues[k] < excellenceLimit[cultAttrTypes[k]])
                        {
                            upperTop = false;
                        }
                    }
                }
                else
                {
                    // Rows beyond the item's attribute count are blanked.
                    maxDataLabStr[k].text = string.Empty;
                    nameDataLabStr[k].text = string.Empty;
                    curDataLabStr[k].text = string.Empty;
                }
            }

            // The confirm button hides once every limited attribute has reached its maximum.
            confirmRefineBtn.SetActive(!upperTop);
        }
        UpdateCancleBtn();
    }

    #endregion


    #region 点击事件
    /// <summary>
    /// The current page: 1 lists body equipment and 2 lists bag items; SendMsg also reads it.
    /// </summary>
    int curPaye = 1;

    /// <summary>
    /// Parses the page from the toggle's object name; clicking the current page does nothing, and
    /// any other page clears both selections through ShowMenu.
    /// </summary>
    public void OnClickChangPage(GameObject go)
    {
        int page = int.Parse(go.name);
        if (page == curPaye)
            return;
        curPaye = page;
        DebugUtil.Log("curpage 1 cur equps items 2 bag items " + curPaye.ToString());
        ShowMenu();
    }
    /// <summary>
    /// The main item's sacrifice item ids, filled only by GetSelectData; OnClickConfirmOperate
    /// reads its first entry.
    /// </summary>
    List<int> refineList = new List<int>();

    /// <summary>
    /// Clears both slots before the list is rebuilt, so the list shows equipment rather than
    /// sacrifice candidates.
    /// </summary>
    public void ShowMenu()
    {
        selectItem = null;
        selectSacrificeItem = null;
        UpdateItemList();
        UpdateItemDataInfo();
    }
    /// <summary>
    /// Builds the data for the list, then fills the pooled cells inside an asset-load callback.
    /// </summary>
    public void UpdateItemList()
    {
        List<MiracleItemInfo> ItemData = new List<MiracleItemInfo>();



        if (selectItem != null)
        {
            EquipBaseInfo itemInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(selectItem.infoId);
            // This local list hides the refineList field, so the field is left unchanged here.
            List<int> refineList = new List<int>();
            // extRefineCostId is a '#'-separated list of item ids; empty pieces such as the one
            // after a trailing '#' are skipped.
            string[] refines = itemInfo.extRefineCostId.Split(new char[] { '#' });

            for (int i = 0; i < refines.Length; i++)
            {
                if (!string.IsNullOrEmpty(refines[i]))
                {
                    refineList.Add(int.Parse(refines[i]));
                }
            }

            foreach (var item in Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.Values)
            {
                if (refineList.Contains(item.infoId))
                {
                    ItemData.Add(item);
                }
            }


            // The items already in a slot are removed so they cannot be picked twice.
            if (ItemData.Contains(selectItem))
            {
                ItemData.Remove(selectItem);
            }
            if (ItemData.Contains(selectSacrificeItem))
            {
                ItemData.Remove(selectSacrificeItem);
            }

        }
        else
        {
            // Page 1 takes the body equipment for the hero's occupation.
            if (curPaye == 1)
            {
                Dictionary<uint, MiracleItemInfo> bodyEquip = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
                foreach (var item in bodyEquip)
                {
                    ItemInfo iteminfo = InfoMgr<ItemInfo>.Instance.GetInfo(item.Value.infoId);
                    // Only items that have at least one extra attribute and whose static type is 1
                    // are listed.
                    if (item.Value.extAttrs.Count > 0 && iteminfo.type == 1)
                    {
                        ItemData.Add(item.Value);
                    }
                }
            }
            else
            {
                foreach (var item in Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.Values)
                {
                    ItemInfo iteminfo = InfoMgr<ItemInfo>.Instance.GetInfo(item.infoId);
                    if (item.extAttrs.Count > 0 && iteminfo.type == 1)
                    {
                        ItemData.Add(item);
                    }
                }
            }

            // Shows the first page toggle again, which GetSelectData hides while a main item is
            // set.
            toggleStr[0].gameObject.SetActive(true);
        }
        // The empty-list tip follows the data count, not the number of visible cells.
        if (ItemData.Count == 0)
        {
            if (!tipsNotSacrificeObj.activeInHierarchy)
            {
                tipsNotSacrificeObj.SetActive(true);
            }
        }
        else
        {
            if (tipsNotSacrificeObj.activeInHierarchy)
            {
                tipsNotSacrificeObj.SetActive(false);
            }
        }

        // The cells are filled in a callback once the cell asset is loaded, and ItemData is
        // captured by it.
        MiracleResourceManager.Instance.LoadUIAssetBundle("UI_EquipEnhanceStreItem", MiracleEnumType.TargetType.CELL, typeof(GameObject), (asset) =>
        {
            itemPre = (GameObject)asset;
            for (int i = 0; i < ItemData.Count; i++)
            {
                // A pooled cell that was hidden by an earlier, longer refresh is shown again.
                if (ItemList.Count > i && !ItemList[i].gameObject.activeInHierarchy)
                {
                    ItemList[i].gameObject.SetActive(true);
                }
                if (i >= ItemList.Count)
                {
                    // A new cell is created only when the pool is shorter than the data; it is
                    // named after the item's itemId and parented to the grid.
                    GameObject itemGo = MiracleResourceManager.Instance.Instantiate (itemPre, ItemData[i].itemId.ToString());
                    itemGo.transform.parent = itemTransParent.transform;
                    itemGo.transform.localScale = Vector3.one;
                    MiracleUIEquipStreItem item = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIEquipStreItem>(itemGo);

                    ItemList.Add(item);
                }
                // Operate type 0 makes the cell skip its awake and advance checks; every cell
                // reports picks to GetSelectData.
                ItemList[i].InitItem(ItemData[i], GetSelectData, 0, false);
            }
            // The pool never ends up shorter than the data, so this count is zero or more; with 5
            // cells and 3 items, cells 3 and 4 are hidden.
            int oddNum = ItemList.Count - ItemData.Count;

            for (int i = ItemData.Count; i < ItemData.Count + oddNum; i++)
            {
                if (oddNum > 0)
                {
                    ItemList[i].gameObject.SetActive(false);
                }
            }
            // The grid and its parent scroll view are reset so that shown cells are packed again
            // from the top.
            itemTransParent.repositionNow = true;
            itemTransParent.Reposition();
            itemTransParent.transform.parent.GetComponent<UIScrollView>().ResetPosition();
        });
    }

    /// <summary>
    /// Receives a cell pick. The first pick becomes the main item and the lowest-ranked matching
    /// bag item is preselected as sacrifice; later picks replace the sacrifice only.
    /// </summary>
    public void GetSelectData(MiracleItemInfo select)
    {
        if (selectItem == null)
        {
            DebugUtil.Log("Get main SelectData " + select.infoId.ToString());
            selectItem = select;
            // While a main item is set, the first page toggle is hidden.
            toggleStr[0].gameObject.SetActive(false);
            if (selectSacrificeItem == null)
            {
                List<MiracleItemInfo> selectstuff = new List<MiracleItemInfo>();

                EquipBaseInfo itemInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(selectItem.infoId);
                // Rebuilds the refineList field from the main item's cost ids;
                // OnClickConfirmOperate reads it later.
                refineList.Clear();
                string[] refines = itemInfo.extRefineCostId.Split(new char[] { '#' });

                for (int i = 0; i < refines.Length; i++)
                {
                    if (!string.IsNullOrEmpty(refines[i]))
                    {
                        refineList.Add(int.Parse(refines[i]));
                    }
                }

                foreach (var item in Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.Values)
                {
                    if (refineList.Contains(item.infoId))
                    {
                        selectstuff.Add(item);
                    }
                }

                if (selectstuff.Contains(selectItem))
                {
                    selectstuff.Remove(selectItem);
                }

                if (selectstuff.Count > 0)
                {
                    // The comparator orders candidates by score difference, so the first entry
                    // afterwards is the one chosen.
                    selectstuff.Sort((itemA, itemB) => {
                        return (int)(itemA.score - itemB.score);
                        });
                    // If no bag item matches, the sacrifice stays null and the confirm click
                    // instead opens a box for the first cost item.
                    selectSacrificeItem = selectstuff[0];
                    DebugUtil.Log("selectSacrificeItem" + selectSacrificeItem.infoId.ToString() + " power " + selectSacrificeItem.score.ToString());
                }
            } 
        }
        else
        {
            DebugUtil.Log("Get selectSacrificeItem SelectData " + select.infoId.ToString());
            // With a main item already set, any pick replaces the sacrifice, even one already in
            // that slot.
            selectSacrificeItem = select;
        }
        // The slots are redrawn before the list, so the list already sees the new selection when
        // it drops picked items.
        UpdateCancleBtn();
        UpdateItemDataInfo();
        UpdateItemList();
    }


    /// <summary>
    /// Checks in order: maxed attributes, a missing sacrifice, then coins. Only when all three pass
    /// does it send the request; the coin case sends it through the exchange box's callback.
    /// </summary>
    public void OnClickConfirmOperate(GameObject go)
    {
        if (selectItem != null)
        {
            DebugUtil.Log("OnClickConfirmOperate " + selectItem.infoId.ToString());
            // Text 5114 is shown as an error tip when nothing can be raised.
            if (upperTop)
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5114), true);
                return;
            }
            if (selectSacrificeItem == null)
            {
                // With no sacrifice, the box for obtaining the first id in refineList is shown
                // instead of refining.
                ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(refineList[0]);
                Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox (
                    info,
                    MiracleEnumType.UIType.UIEquipEnhanceStrength,
                    delegate() {
                    });
                return;
            }
            if (!enoughGold)
            {
                // SendMsg is passed as the callback, so the request is sent only through the
                // exchange box.
                Singleton<MiracleShopData>.Instance.OpenExChangeBox(needGold, 1, SendMsg);
                return;
            }
            SendMsg();
        }
    }

    /// <summary>
    /// Needs selectItem and selectSacrificeItem to be non-null; every caller reaches it only after
    /// OnClickConfirmOperate has checked both.
    /// </summary>
    public void SendMsg ()
    {
        CmdEnhanceExtAttrRefineReq msg = new CmdEnhanceExtAttrRefineReq();
        msg.itemId = selectItem.itemId;
        msg.pos = selectItem.pos;
        // The isBodyItem flag is 0 on page 2 and 1 on page 1.
        if (curPaye == 2)
        {
            msg.isBodyItem = 0;
        }
        else
        {
            msg.isBodyItem = 1;
        }
        msg.occupation = (uint)Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation;
        msg.costItemId = selectSacrificeItem.itemId;
        msg.costPos = selectSacrificeItem.pos;
        // The request is serialized into a byte packet and handed to the network client.
        byte[] pkt = Message<EnhanceExtAttrRefineReq>.Instance.GetData(msg);
        Net.NetClient.Instance.SendData(pkt);
        DebugUtil.Log(msg.itemId + " = " + msg.isBodyItem + " = " + msg.costItemId);
    }

    /// <summary>
    /// The slot 1 delete button clears the sacrifice only; any other clears both, because a
    /// sacrifice is tied to the main item's cost list.
    /// </summary>
    public void OnClickCancleSelect(GameObject go)
    {
        bool isFirstStuff = true;
        // The slot is recognized by its frame name, compared ordinally.
        if (go.transform.parent.name.Equals("MaterialFrame02", System.StringComparison.Ordinal))
        {
            isFirstStuff = false;
        }
        DebugUtil.Log("OnClickCancleSelect " + isFirstStuff.ToString());
        if (isFirstStuff)
        {
            selectItem = null;
            selectSacrificeItem = null;
        }
        else
        {
            selectSacrificeItem = null;
        }
        UpdateCancleBtn();
        UpdateItemDataInfo();
        UpdateItemList();
    }

    /// <summary>
    /// Shows each slot's delete button exactly when that slot holds an item, calling SetActive only
    /// when the state changes.
    /// </summary>
    public void UpdateCancleBtn()
    {
        if (selectItem == null)
        {
            if (cancaleSelectObjStr[0].activeInHierarchy)
            {
                cancaleSelectObjStr[0].SetActive(false);
            }
        }
        else
        {
            if (!cancaleSelectObjStr[0].activeInHierarchy)
            {
                cancaleSelectObjStr[0].SetActive(true);
            }
        }

        if (selectSacrificeItem == null)
        {
            if (cancaleSelectObjStr[1].activeInHierarchy)
            {
                cancaleSelectObjStr[1].SetActive(false);
            }
        }
        else
        {
            if (!cancaleSelectObjStr[1].activeInHierarchy)
            {
                cancaleSelectObjStr[1].SetActive(true);
            }
        }
    }

    /// <summary>
    /// The refine's answer: its attributes' new values become the main item's, the sacrifice is gone, and each attribute's
    /// row shows what it gained.
    /// </summary>
    public void RefineSuc(CmdEnhanceExtAttrRefineRes res)
    {
        // A response that arrives with no main item set is ignored.
        if (selectItem == null)
            return;
        // The ids and values are paired by index up to the shorter list, and each value overwrites
        // or adds the entry in extAttrs.
        for (int i = 0; i < res.attrId.Count && i < res.attrValue.Count; i++)
        {
            selectItem.extAttrs[res.attrId[i]] = res.attrValue[i];
        }
        // The sacrifice is used up, so the slot is cleared while the main item stays selected for
        // another refine.
        selectSacrificeItem = null;
        UpdateCancleBtn();
        UpdateItemDataInfo();
        UpdateItemList();
        // Runs after UpdateItemDataInfo, which renames the rows, and clears the previous gains
        // before the new ones are written.
        ResetAddDataPos();
        // Each gain is written to the row whose label name equals the attribute id, for example
        // "+" and the formatted value in the row named "5".
        for (int i = 0; i < res.attrId.Count && i < res.attrAddValue.Count; i++)
        {
            for (int k = 0; k < 3; k++)
            {
                if (nameDataLabStr[k].name == res.attrId[i].ToString())
                    addDataLabStr[k].text = "+" + Singleton<ToolHelper>.Instance.GetAttrTypeValue((AttrType)((int)res.attrId[i]), (int)res.attrAddValue[i]);
            }
        }
    }

    /// <summary>
    /// Disables any running position tween on each gain label, then clears the label and moves it
    /// back to its start offset.
    /// </summary>
    public void ResetAddDataPos()
    {
        for (int i = 0; i < addDataLabStr.Length; i++)
        {
            TweenPosition tweenP = addDataLabStr[i].GetComponent<TweenPosition>();
            if (null != tweenP)
            {
                tweenP.enabled = false;
            }
            addDataLabStr[i].text = string.Empty;
            // The gain labels restart at x 217 relative to their row.
            addDataLabStr[i].transform.localPosition = new Vector3(217f, 0f, 0f);
        }
    }

    /// <summary>
    /// Nothing is shown until a main item is set; the slot 1 icon shows detail only when a
    /// sacrifice exists.
    /// </summary>
    public void OnClickShowItemDetial(GameObject go)
    {
        if (selectItem != null)
        {
            MiracleItemInfo showItem = null;
            // The slot is again recognized by the parent frame's name.
            if (go.transform.parent.name.Equals("MaterialFrame01", System.StringComparison.Ordinal))
            {
                showItem = selectItem;
            }
            else if (go.transform.parent.name.Equals("MaterialFrame02", System.StringComparison.Ordinal))
            {
                if (selectSacrificeItem != null)
                    showItem = selectSacrificeItem;
            }
            if (showItem != null)
            {
                MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, delegate(MiracleUIItemBoxInfo m_BoxInfo)
                {
                    m_BoxInfo.equipItemBox.ShowEquipItem (showItem, Vector3.zero);
                });
            }
        }
    }
    #endregion
    /// <summary>
    /// The empty-list tip, found in Init and toggled by UpdateItemList.
    /// </summary>
    GameObject tipsNotSacrificeObj;
}
