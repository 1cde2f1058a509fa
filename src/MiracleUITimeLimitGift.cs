/*
 * Runs a time-limited gift panel built on NGUI. It picks the configured gift that matches the
 * online hero's occupation and level, fills a grid of reward slots and a featured main item, and
 * shows the discount and price. A one-second repeating countdown runs to the gift's end time.
 * Awake looks up the child widgets once through Init and points the static buy callback at this
 * instance. OpenUI refreshes the data, applies the hero's bought state and restarts the countdown.
 * Clicking a slot reads the item id from the slot's GameObject name, which SetData writes.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;

public class MiracleUITimeLimitGift : MonoBehaviour
{
    public GameObject bg;
    public GameObject btn_close;
    public GameObject btn_buy;
    public UILabel lab_buy;
    public UILabel lab_countDown;
    public UIGrid grid;

    public GameObject ItemMain;
    public UISprite mainQuality;
    public UISprite icon;
    public UILabel lab_num;
    public UILabel lab_discount;
    public UILabel lab_mainItemName;
    public UILabel lab_desc;

    /// <summary>
    /// Makes Init run only once per instance; Awake, OpenUI and SetLeftTime all call Init, so the
    /// child lookups and click listeners are never registered twice.
    /// </summary>
    private bool isInit = false;

    private Transform myTrans;
    /// <summary>
    /// Seconds remaining until the gift ends; each SetLeftTime tick recomputes it and clamps it at
    /// 0.
    /// </summary>
    private int leftTime;

    /// <summary>
    /// Holds the reward slots in grid child order; SetData fills them by position in giftItemStr,
    /// so a gift must not list more entries than there are slots.
    /// </summary>
    public  List<GameObject> Items = new List<GameObject>();
    /// <summary>
    /// Holds the gift SetData chose, or null when no row matched; the buy flow and the confirmation
    /// text read its needMoney and moneyType.
    /// </summary>
    private TimeLimitGiftInfo targetInfo;

    public delegate void OnTimeLimitGiftBuyCallBack(bool flag);
    /// <summary>
    /// Static hook to the latest awakened panel's OnBuySuccessCallback; outside code invokes it
    /// with the bought flag, and OnDestroy clears it.
    /// </summary>
    public static OnTimeLimitGiftBuyCallBack OnTimeLimitGitBuySuccess;

    /// <summary>
    /// Type of the item clicked last, starting at 0; OnItemClick uses it to decide whether the open
    /// detail popup must close before a different kind of detail is shown.
    /// </summary>
    ItemType lastType = 0;

    public void Awake()
    {
        myTrans = transform;
        Init();
        MiracleUIGameUI.isFirstOpen = false;

        OnTimeLimitGitBuySuccess = OnBuySuccessCallback;
    }

    public void Init()
    {
        if (isInit)
            return;

        isInit = true;
        // Child paths are fixed to the prefab hierarchy; if any child is missing, FindChild
        // returns null and the following .gameObject or GetComponent call throws.
        bg = myTrans.FindChild("Bg1").gameObject;
        btn_close = myTrans.FindChild("BtnClose").gameObject;
        btn_buy = myTrans.FindChild("Btn_OK").gameObject;
        lab_buy = btn_buy.GetComponentInChildren<UILabel>();
        lab_countDown = myTrans.FindChild("Label02").GetComponent<UILabel>();
        ItemMain = myTrans.FindChild("ItemMain").gameObject;
        mainQuality = myTrans.FindChild("ItemMain/UI_Quality").GetComponent<UISprite>();
        icon = myTrans.FindChild("ItemMain/UI_ICON").GetComponent<UISprite>();
        lab_num = myTrans.FindChild("ItemMain/Label_value").GetComponent<UILabel>();
        lab_discount = myTrans.FindChild("ItemMain/discount").GetComponent<UILabel>();
        lab_mainItemName = myTrans.FindChild("WeaponLabel01").GetComponent<UILabel>();
        lab_desc = myTrans.FindChild("Label03").GetComponent<UILabel>();

        grid = myTrans.FindChild("RewardItem").GetComponent<UIGrid>();

        // Every grid child becomes a reward slot clickable through OnItemClick; SetData later
        // renames each slot to the item id it shows.
        for (int i = 0; i < grid.transform.childCount; i++)
        {
            Items.Add(grid.transform.GetChild(i).gameObject);

            UIEventListener.Get(grid.transform.GetChild(i).gameObject).onClick = OnItemClick;
        }

        // Tapping the background only dismisses the item detail popup; the panel itself stays
        // open.
        UIEventListener.Get(bg).onClick = CloseItemDetial;
        UIEventListener.Get(btn_close).onClick = OnCloseClick;
        UIEventListener.Get(btn_buy).onClick = OnBuyClick;

        UIEventListener.Get(ItemMain).onClick = OnItemClick;
    }

    /// <summary>
    /// Ｕi事件injector
    /// </summary>
    /// <param name="go"></param>
    public void OnItemClick(GameObject go)
    {
        int id = 0;
        // Slot names carry item ids written by SetData; a non-numeric name leaves id at 0, and the
        // lookup then decides whether it logs an error.
        int.TryParse(go.name, out id);

        ItemInfo iteminfo = InfoMgr<ItemInfo>.Instance.GetInfo(id);

        if (iteminfo == null)
        {
            DebugUtil.LogError(id.ToString() + " " + "不存在道具表，请检查表格数据");
            return;
        }

      OnItemClick(iteminfo);
    }

    public  void OnItemClick(ItemInfo info)
    {
        if (info != null)
        {
            // Equipment opens the equipment box at x -400, and the listed kinds open the
            // consumable box at x 50. Both use the same UIItemInfo panel. Moving between equipment
            // and a listed kind closes the open popup first: clicking an equip and then a gem
            // closes and reopens it. The default branch never closes it.
            switch ((ItemType)info.type)
            {
                case ItemType.ItemType_Equip:
                    if (lastType != ItemType.ItemType_Equip)
                    {
                        CloseItemDetial();
                    }
                    ShowSpecialItem(info);
                    break;
                case ItemType.ItemType_Material:
                case ItemType.ItemType_Consume:
                case ItemType.ItemType_Currency:
                case ItemType.ItemType_PetSkillBook:
                case ItemType.ItemType_Pandora:
                case ItemType.ItemType_Gem:
                    if (lastType == ItemType.ItemType_Equip)
                    {
                        CloseItemDetial();
                    }
                    ShowItemDetails(info);
                    break;
                default:
                    ShowItemDetails(info);
                    break;
            }
            lastType = (ItemType)info.type;
        }
    }

    // 特殊道具显示
    public void ShowSpecialItem(ItemInfo info)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, new Vector3(-400, 0, 0), (m_BoxInfo) =>
        {
            MiracleItemInfo _Itemdata = new MiracleItemInfo();
            _Itemdata.infoId = Convert.ToInt32(info.itemId);
            EquipBaseInfo _EquipBaseInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(_Itemdata.infoId);
            if (_EquipBaseInfo != null)
            {
                // The attribute row key is position * 100 + color, so position 3 with color 4
                // looks up row 304.
                EquipAttrInfo _EquipIdInfo = InfoMgr<EquipAttrInfo>.Instance.GetInfo((_EquipBaseInfo.position) * 100 + info.color);
                _Itemdata.baseAttrs = Singleton<ToolHelper>.Instance.GetEquipBaseAttr(_EquipBaseInfo);
                if (_EquipIdInfo != null)
                {
                    _Itemdata.extAttrs = Singleton<ToolHelper>.Instance.GetEquipExtAttr(_EquipIdInfo, Singleton<MiracleHero>.Instance.OnLineHeroRole.level);
                    _Itemdata.luckAttrs = Singleton<ToolHelper>.Instance.GetEquipLucklyAttr(_EquipIdInfo);
                }
            }
            _Itemdata.score = (uint)_EquipBaseInfo.score;
            m_BoxInfo.equipItemBox.ShowStoreEquipInfo((int)(Singleton<MiracleHero>.Instance.showOccupation), _Itemdata, MiracleEnumType.WareHouseType.None);
        });
    }

    // 道具显示
    public void ShowItemDetails(ItemInfo itemInfo)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, new Vector3(50, 0, 0), (m_BoxInfo) =>
        {
            // Places the consumable info box 290 units along x inside the item info panel.
            m_BoxInfo.consumInfoBox.ShowBagConsumInfo(itemInfo, new Vector3(290, 0, 0));
        });
    }

    /// <summary>
    /// 关闭子窗口
    /// </summary>
    /// <param name="go"></param>
    public  void CloseItemDetial(GameObject go = null)
    {
        // Does nothing unless the UIItemInfo panel is active, so it can be called freely before
        // buying or closing.
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
        {
            MiracleUIItemBoxInfo boxinfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
            if (null != boxinfo)
                boxinfo.Close(null);
        }
    }

    public void OpenUI()
    {
        Init();
        SetData();
        // Applies the hero's stored bought state so the buy button is greyed or enabled before the
        // countdown starts.
        OnBuySuccessCallback(Singleton<MiracleHero>.Instance.OnLineHeroRole.TimeLimitGifBuyState);
        // Cancelling before InvokeRepeating stops a reopened panel from running two timers; the
        // first tick runs immediately, with a delay of 0.
        CancelInvoke("SetLeftTime");
        InvokeRepeating("SetLeftTime", 0, 1f);
    }

    public void OnBuyClick(GameObject go)
    {
        CloseItemDetial();
        // A ticket balance strictly below needMoney goes to the recharge flow; an equal or larger
        // balance goes to the purchase confirmation.
        if(Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket< targetInfo.needMoney)
        {
            PropConfirmBox();
        }
        else
        {
            PropTenGetConfirmBox();
        }
    }

    public void PropTenGetConfirmBox()
    {
        // If this key is already in twiceTipsHashSet, the confirmation is skipped and the request
        // is sent directly; the same key is passed to ShowBox as its last argument.
        if (!Singleton<MiracleData>.Instance.twiceTipsHashSet.Contains("MiracleUITimeLimitgift"))
        {
            MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.ConfirmBox,Vector3.zero, (box) => {

                // Text 6379 is formatted with the price and the localized name of the currency
                // item given by moneyType.
                string context = string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(6379), targetInfo.needMoney, Singleton<MiracleLanguageManager>.Instance.GetText(InfoMgr<ItemInfo>.Instance.GetInfo(targetInfo.moneyType).nameID));
                box.ShowBox(context, () =>
                {
                    DebugUtil.Log("<color=red>发送购买请求</color>");
                    OnBuyTimeLimitGiftReq();
                },
               null, true, "MiracleUITimeLimitgift");

            });
        }
        else
        {
            DebugUtil.Log("<color=red>发送购买请求</color>");
            OnBuyTimeLimitGiftReq();
        }
    }

    public void PropConfirmBox()
    {
        // Same skip rule as the purchase confirmation, under its own key, ending in the mall
        // instead of a buy request.
        if (!Singleton<MiracleData>.Instance.twiceTipsHashSet.Contains("MiracleUITimeLimit2Charge"))
        {
            MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.ConfirmBox, Vector3.zero, (box) => {

                string context = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(626).cn);
                box.ShowBox(context, () =>
                {

                    OpenCharge();
                },
                null, false, "MiracleUITimeLimit2Charge");

            });
        }
        else
        {

            OpenCharge();
        }
    }

    public void OpenCharge(GameObject go=null)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleShopManager>(MiracleEnumType.UIType.UITreasureMall, Vector3.zero, (shopmanger) =>
        {
            // Opens the treasure mall panel and shows its page 3 through ShowMainMail.
            shopmanger.ShowMainMail(3);
        });
    }

    public void OnBuyTimeLimitGiftReq()
    {
        Proto.CmdTimeLimitGiftBuyReq req = new Proto.CmdTimeLimitGiftBuyReq();
        // The request carries no fields; it is serialized under message id 4305 and sent through
        // NetClient.
        byte[] bytes = BaseMessage.Instance.GetData<Proto.CmdTimeLimitGiftBuyReq>(req, 4305);
        Net.NetClient.Instance.SendData(bytes, true);
    }

    public  void OnCloseClick(GameObject go)
    {
        // Stops the countdown and closes any detail popup before closing this panel, so no tick
        // runs against a closed panel.
        CancelInvoke("SetLeftTime");
        CloseItemDetial();
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UITimeLimitGift);
    }

    /// <summary>
    /// Re-runs gift selection, for example after the hero's level changes which rows qualify.
    /// </summary>
    public  void OnTimeLimitGiftCanBuyUpdate()
    {
        SetData();
    }

    /// <summary>
    /// 半组数据
    /// </summary>
    public  void SetData()
    { 
        targetInfo = null;
        List<TimeLimitGiftInfo> infos = InfoMgr<TimeLimitGiftInfo>.Instance.InfoDic.Values.ToList();
        // Keeps rows whose occucation string contains the hero's occupation number as text,
        // compared as a substring.
        List<TimeLimitGiftInfo> list = infos.FindAll((s) => { return s.occucation.Contains(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation.ToString()); });
        
        //匹配限制条件
        for (int i = 0; i < list.Count; i++)
        {
            // Keeps the last qualifying row in dictionary order, which is not necessarily the
            // highest level. With rows in the order 10, 20, 30 and a level 25 hero, row 20 is
            // chosen.
            if (list[i].triggerLevel <= Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
            {
                targetInfo = list[i];
            }
        }

        // With no match, the slots, main item and labels keep whatever they showed before.
        if (targetInfo == null)
        {
            DebugUtil.Log("<color=red> 限时礼包表格数据配置错误</color>");
             return;
        }
        DebugUtil.Log("ID：" + targetInfo.id + " lvl:" + targetInfo.triggerLevel + " occ:" + targetInfo.occucation + " items:" +targetInfo.giftItemStr);
  
        // Each entry looks like itemid#count; the id and the count are parsed with int.Parse, so
        // malformed text throws.
        string[] itemStrs = targetInfo.giftItemStr.Split('|');
        string[] tempStrs = null;

        /// gift  formate itemid#num|itemid#num....
        for (int i = 0; i < itemStrs.Length; i++)
        {
            Items[i].SetActive(true);
            tempStrs = itemStrs[i].Split('#');
            ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(int.Parse(tempStrs[0]));
            // The slot prefab's child order is fixed: 0 is the quality frame, 1 the icon, 2 the
            // count label and 3 the bind marker.
            UISprite quaSprite = Items[i].transform.GetChild(0).GetComponent<UISprite>();
            UISprite iconSprite = Items[i].transform.GetChild(1).GetComponent<UISprite>();
            UISprite bindSprite = Items[i].transform.GetChild(3).GetComponent<UISprite>();
            UILabel numLab = Items[i].transform.GetChild(2).GetComponent<UILabel>();

            Singleton<ToolHelper>.Instance.SetItemStaticQulity(itemInfo.color, quaSprite,null);
            Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(itemInfo, iconSprite, 0);
              if (iconSprite.transform.FindChild("UI_PetLock") != null)
              {
                  iconSprite.transform.FindChild("UI_PetLock").gameObject.SetActive(itemInfo.atlasType == 1 ?true : false);
              }
            iconSprite.spriteName = itemInfo.icon;
            // A count of 1 shows no number; any other count is formatted by ComMaxCoinExp.
            if (int.Parse(tempStrs[1]) == 1)
            {
                numLab.text = "";
            }
            else
            {
                numLab.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.coinItemId, int.Parse(tempStrs[1]));
            }
            // Item ids 3, 5 and 6 never show the bind marker; every other item shows it when the
            // gift's isBind is 1.
            if (3 == itemInfo.itemId || 5 == itemInfo.itemId || 6 == itemInfo.itemId)
            {
                bindSprite.gameObject.SetActive(false);
            }
            else
            {
                bindSprite.gameObject.SetActive(targetInfo.isBind==1);
            }

            // Renames the slot to the item id so OnItemClick can recover it from go.name.
            Items[i].transform.name = tempStrs[0];
        }

        // Hides the slots beyond the gift's entry count, so a two-item gift leaves the rest
        // inactive.
        for (int j = itemStrs.Length; j < Items.Count; j++)
        {
            Items[j].SetActive(false);
        }

        //设置主题
        if (targetInfo.mainItem.IndexOf('#') !=-1)
        {
            string[] mainStr = targetInfo.mainItem.Split('#');
            ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(int.Parse(mainStr[0]));
            if (itemInfo != null)
            {
                Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(itemInfo, icon, 0);
                if (icon.transform.FindChild("UI_PetLock") != null)
                {
                    icon.transform.FindChild("UI_PetLock").gameObject.SetActive(itemInfo.atlasType==1?true:false);
                }
                icon.spriteName = itemInfo.icon;

                Singleton<ToolHelper>.Instance.SetItemStaticQulity(itemInfo.color, mainQuality, null);
                // Wraps the localized name in the quality's hex colour tag; NGUI's "[-]" ends that
                // colour.
                lab_mainItemName.text = Singleton<ToolHelper>.Instance.GetHexColor(itemInfo.color) + Singleton<MiracleLanguageManager>.Instance.GetText(itemInfo.nameID) + "[-]";
                ItemMain.transform.name = itemInfo.itemId.ToString();

                // As with the slots, a count of 1 leaves the label blank; any other count is shown
                // as the raw text.
                if (int.Parse(mainStr[1]) == 1)
                {
                    lab_num.text = "";
                }
                else
                {
                    lab_num.text = mainStr[1];
                }
            }
        }
        else
        {
            DebugUtil.LogError("表格数据配置格式错误，应为道具id#个数");
        }

        //折扣显示
        float discount = targetInfo.discount * 1.0f / 10000;
        // The discount is stored in ten-thousandths, so 8000 becomes 0.8 and is printed with one
        // decimal as "0.8".
        lab_discount.text = string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(1091),discount.ToString("0.0"));
        
        lab_desc.text = string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(6380), targetInfo.needMoney, Singleton<MiracleLanguageManager>.Instance.GetText(InfoMgr<ItemInfo>.Instance.GetInfo(targetInfo.moneyType).nameID));
        // Repositions the grid after slots were shown or hidden so the visible ones line up
        // without gaps.
        grid.Reposition();
    }

    /// <summary>
    /// 倒计时
    /// </summary>
    public  void SetLeftTime()
    {
        Init();
        // The end time and the current server time are both in seconds; their difference is cast
        // to int to get the seconds remaining.
        leftTime = (int)(Singleton<MiracleHero>.Instance.OnLineHeroRole.TimeLimitGiftEndTime - Singleton<MiracleTime>.Instance.CurServerTime);
        if (leftTime <= 0)
        {
            leftTime = 0;
            lab_countDown.text = "";
            // Sets the end time to the current server time so the gift stays expired, then lets
            // the game UI update, stops the timer and closes the panel.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.TimeLimitGiftEndTime = (uint)Singleton<MiracleTime>.Instance.CurServerTime;
            if (MiracleUIGameUI.OnCmdTimeLimitGiftDataNtfCallBack != null)
                MiracleUIGameUI.OnCmdTimeLimitGiftDataNtfCallBack();
            CancelInvoke("SetLeftTime");
            OnCloseClick(null);
            return;
        }
        // Hours include whole days, so 3725 s reads 01:02:05 and 90000 s (1 day 1 h)
        // reads 25:00:00.
        TimeSpan t1 = new TimeSpan(0,0, leftTime);
        lab_countDown.text = string.Format("{0:D2}:{1:D2}:{2:D2}", (int)t1.TotalHours, t1.Minutes, t1.Seconds);
    }

    public void OnBuySuccessCallback(bool gray)
    {
        // A true flag means the gift is bought: the button switches to the grey atlas, its
        // collider is disabled, it shows text 6381 and the panel closes. A false flag restores the
        // normal atlas, the collider and text 6382.
        UISprite temp = btn_buy.GetComponent<UISprite>();
        if (gray)
        {
            temp.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(temp.atlas);
            btn_buy.GetComponent<BoxCollider>().enabled = false;
            lab_buy.text = Singleton<MiracleLanguageManager>.Instance.GetText(6381);
            OnCloseClick(null);

        }
        else
        {
            temp.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(temp.atlas);
            btn_buy.GetComponent<BoxCollider>().enabled = true;
            lab_buy.text = Singleton<MiracleLanguageManager>.Instance.GetText(6382);
        }

        // The game UI is notified on both the bought and the not-bought path.
        if (MiracleUIGameUI.OnTimeLimitGiftUIOpenedCallBack != null)
            MiracleUIGameUI.OnTimeLimitGiftUIOpenedCallBack();
    }

    public void OnDestroy()
    {
        // Clears the static hook so later buy notifications no longer reach this destroyed panel.
        OnTimeLimitGitBuySuccess = null;
    }
}
