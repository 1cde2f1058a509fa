/*
 * Shows a seven-day sign-in gift panel built from the Day7GiftInfo table. The player picks a day
 * to preview its 3D model and rewards, and can send a claim request for the selected day.
 * MiracleUI7DaysGiftNew wires up its children in Awake. It rebuilds its state in UpdateDayItem
 * when enabled, when a MiracleDayGiftEvt arrives, when MiracleTime signals a change, or when
 * server time passes the next 86400-second boundary. UpdateDayItem marks claimed tiles and
 * simulates a click on the next day, so OnClick_DayItem fills the reward slots and sets the claim
 * button. Progress comes from the shared MiracleWelfareMessage DaysGiftInfo, mainly receivedTimes
 * and receivedTime.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Proto;
using Net;

public class MiracleUI7DaysGiftNew : MonoBehaviour
{
    /// <summary>
    /// OnClick_DayItem sets this to the next 86400-second boundary when today's gift is already
    /// taken and the selected day is the next one; otherwise it sets it to 0.
    /// </summary>
    public uint nextDateOffset = 0;
    /// <summary>
    /// Server time after which Update calls UpdateDayItem again; UpdateDayItem moves it forward to
    /// the next day boundary each time.
    /// </summary>
    public uint nextUpdateDate = 0;
    public UILabel Label_Tips;
    public UILabel Label_Date;
    public UILabel Label_Title;
    public Transform Texture_BG;

    public UISprite Sprite_Line;
    public UISprite Btn_Get;
    public UITexture textureItemBigIcon;
    public UIPanel uiPanel;

    /// <summary>
    /// Reward slots taken from the children of Details/Reward in Awake; OnClick_DayItem fills them
    /// in order.
    /// </summary>
    public List<MiracleUI7DayGiftItem> rewardList = new List<MiracleUI7DayGiftItem>();
    /// <summary>
    /// Holds one tile for each id from 1 to 7 present in the table, in id order; UpdateDayItem
    /// treats index i as day i+1, which holds only when the ids have no gaps.
    /// </summary>
    public List<MiracleUI7DaysGiftNewDayItem> dayItemList = new List<MiracleUI7DaysGiftNewDayItem>();

    public float openObject_CurGetEffectTimer = 0;
    /// <summary>
    /// UpdateDayItem sets this when the next unclaimed day can be claimed right now.
    /// </summary>
    public bool isOpenObject_CurGetEffect = false;
    public GameObject Object_SelectEffect;
    public GameObject Sprite_CurGeteffect;
    /// <summary>
    /// The selected day tile; it is null until OnClick_DayItem runs, and SendGetSevenReward reads
    /// its id.
    /// </summary>
    public MiracleUI7DaysGiftNewDayItem dayItem;
    
    public void Awake()
    {
        uiPanel =  transform.parent.GetComponent<UIPanel>();

        textureItemBigIcon = transform.FindChild("UI7DaysGift/Texture_BG/Texture").GetComponent<UITexture>();
        Label_Tips = transform.FindChild("UI7DaysGift/Details/Label_Tips").GetComponent<UILabel>();
        Label_Date = transform.FindChild("UI7DaysGift/Details/Label_Date").GetComponent<UILabel>();
        Label_Title = transform.FindChild("UI7DaysGift/Details/Label_Title").GetComponent<UILabel>();

        Sprite_Line = transform.FindChild("UI7DaysGift/Date/Frame/Line").GetComponent<UISprite>();
        Btn_Get = transform.FindChild("UI7DaysGift/Details/Btn_Get").gameObject.GetComponent<UISprite>();
        Texture_BG = transform.FindChild("UI7DaysGift/Texture_BG").transform;
        Sprite_CurGeteffect = transform.FindChild("UI7DaysGift/Details/Btn_Get/Sprite_effect").gameObject;
        Object_SelectEffect = transform.FindChild("UI7DaysGift/Date/Day1/Sprite_select").gameObject;
        Object_SelectEffect.SetActive(false);
        Transform datetTra = transform.FindChild("UI7DaysGift/Date");

        // Ids missing from the table are skipped, so the list can hold fewer than seven tiles.
        for (int i = 1; i < 8; i++)
        {
            if (InfoMgr<Day7GiftInfo>.Instance.InfoDic.ContainsKey(i))
            {
                Day7GiftInfo info = InfoMgr<Day7GiftInfo>.Instance.InfoDic[i];
                var item = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUI7DaysGiftNewDayItem>(datetTra.FindChild("Day" + i).gameObject);
                item.Init(info);
                dayItemList.Add(item);
            }
        }
        Transform rewardTra = transform.FindChild("UI7DaysGift/Details/Reward");
        foreach (Transform tra in rewardTra)
        {
            // Renaming the children lets MiracleUI7DayGiftItem.Init find UI_Quality, UI_ICON and
            // Label_value, so each slot needs Quality, ICON and Label children plus start1 to
            // start3.
            tra.transform.FindChild("Quality").name = "UI_Quality";
            tra.transform.FindChild("ICON").name = "UI_ICON";
            tra.transform.FindChild("Label").name = "Label_value";
            var item = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUI7DayGiftItem>(tra.gameObject);
            item.Init();
            item.isCloseMask = true;
            rewardList.Add(item);
            // Slots start hidden; SetDataItem activates each slot it fills.
            item.gameObject.SetActive(false);
        }
        foreach (MiracleUI7DaysGiftNewDayItem item in dayItemList)
        {
            // The click target is each tile's Texture child; OnClick_DayItem goes to its parent to
            // get the tile component.
            GameObject obj = item.transform.FindChild("Texture").gameObject;
            UIEventListener.Get(obj).onClick = OnClick_DayItem;
        }

        // Colliders are added so NGUI click events reach the claim button and the background.
        NGUITools.AddWidgetCollider(Btn_Get.gameObject);
        UIEventListener.Get(Btn_Get.gameObject).onClick = OnClick_Btn_Get;

        NGUITools.AddWidgetCollider(Texture_BG.gameObject);
        UIEventListener.Get(Texture_BG.gameObject).onClick = OnClick_Texture_BG;
    }
    public void Start()
    {
        StartCoroutine(DelayToShow3DModelTexture());
    }
    /// <summary>
    /// Start launches this once, so the texture is assigned a single time after the 0.9-second
    /// wait, not on every enable.
    /// </summary>
    public IEnumerator DelayToShow3DModelTexture()
    {
        yield return new WaitForSeconds(0.9f);
        textureItemBigIcon.mainTexture = Miracle3DUIModelManager.Instance.FindTexture();
    }
    public void OnEnable()
    {
        // Clearing the selection before UpdateDayItem makes the panel reselect the next day to
        // claim each time it is shown.
        dayItem = null;
        UpdateDayItem();

        // These registrations mirror the removals in OnDisable, so the handlers only run while the
        // panel is active.
        MiracleEventCenter.Instance.Register<MiracleDayGiftEvt>(OnDayGiftEvt);
        Singleton<MiracleTime>.Instance.OnTimeChangedAct += OnTimeChangedAct;
    }
    public void OnDisable()
    {
        MiracleEventCenter.Instance.Unregister<MiracleDayGiftEvt>(OnDayGiftEvt);
        Singleton<MiracleTime>.Instance.OnTimeChangedAct -= OnTimeChangedAct;
        // The preview model is removed when hidden; the next OnClick_DayItem creates it again.
        Destror3DModel();
    }
    public void OnTimeChangedAct()
    {
        UpdateDayItem();
    }
    public void OnDayGiftEvt(object sender, MiracleDayGiftEvt evt)
    {
        UpdateDayItem();
    }

    public void OnClick_Texture_BG(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
    }
    /// <summary>
    /// A claim is rejected with a tip when the event is closed, silently when a gift was already
    /// received today, and with a bag-space message when free slots are too few.
    /// </summary>
    public void OnClick_Btn_Get(GameObject go)
    {
        if (Singleton<MiracleWelfareMessage>.Instance.DaysGiftInfo != null)
        {
            if (!Singleton<MiracleWelfareMessage>.Instance.DaysGiftInfo.IsOpen())
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90003005), true, false);
                return;
            }
        }
        if (dayItem != null)
        {
            // Nothing is sent when receivedTime falls on the current day.
            bool isSameDay = Singleton<MiracleTime>.Instance.IsSameDay(Singleton<MiracleWelfareMessage>.Instance.DaysGiftInfo.receivedTime);
            if (!isSameDay)
            {
                if (InfoMgr<Day7GiftInfo>.Instance.InfoDic.ContainsKey(dayItem.dayGiftInfo.id))
                {
                    Day7GiftInfo dayGiftInfo = InfoMgr<Day7GiftInfo>.Instance.InfoDic[dayItem.dayGiftInfo.id];
                    int occupation2 = 0;
                    string item2 = null;
                    // Each occupation entry is a '#'-separated list of occupation ids matching
                    // Reward at the same index; for example occupation[1] "2#3" and hero
                    // occupation 3 selects Reward[1]. The break leaves only the inner loop, so a
                    // later matching entry replaces an earlier one.
                    for (int i = 0; i < dayGiftInfo.occupation.Length; i++)
                    {
                        string[] condition2 = dayGiftInfo.occupation[i].Split('#');
                        foreach (string temp in condition2)
                        {
                            int.TryParse(temp, out occupation2);
                            if (occupation2 == Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation)
                            {
                                item2 = dayGiftInfo.Reward[i];
                                break;
                            }
                        }
                    }
                    if (item2 == null)
                    {
                        DebugUtil.LogError("Can' find occuptation Day7GiftInfo id = " + dayGiftInfo.id);
                    }
                    var items = Singleton<ToolHelper>.Instance.AnalyzeItem(item2);
                    // The claim stops when the bag has fewer free slots than the number of reward
                    // entries AnalyzeItem returns.
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetFreeBagCount < items.Count)
                    {
                        Singleton<MiracleShopData>.Instance.ShowMsg(Singleton<MiracleLanguageManager>.Instance.GetText(90001311));
                        return;
                    }
                }

                // When the day id is absent from the table, the request is still sent without the
                // bag check.
                SendGetSevenReward();
            }
        }
    }
    /// <summary>
    /// Sends the selected day's id; dayItem must be non-null.
    /// </summary>
    public void SendGetSevenReward()
    {
        CmdSevenRewardGetReq req = new CmdSevenRewardGetReq();
        req.infoId = (uint)dayItem.dayGiftInfo.id;
        byte[] data = Message<DayGiftMessage>.Instance.GetData<CmdSevenRewardGetReq>(req);
        NetClient.Instance.SendData(data,true);
    }

    /// <summary>
    /// Handles both real clicks and calls from UpdateDayItem; go must be a tile's Texture child
    /// whose parent holds MiracleUI7DaysGiftNewDayItem.
    /// </summary>
    public void OnClick_DayItem(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
        dayItem = go.transform.parent.GetComponent<MiracleUI7DaysGiftNewDayItem>();

        foreach (MiracleUI7DaysGiftNewDayItem item in dayItemList)
        {
            item.Select.SetActive(false);
        }
        dayItem.Select.SetActive(true);
        if (dayItem.dayGiftInfo != null)
        {
            Destror3DModel();
            // posros has the form "x#y#z|rx#ry#rz"; "0#-1#2|0#180#0" gives position (0,-1,2) and a
            // 180-degree turn about y. float.Parse throws on malformed text.
            string[] str = dayItem.dayGiftInfo.posros.Split('|');
            string[] pos = str[0].Split('#');
            string[] ros = str[1].Split('#');
            // scale is stored in ten-thousandths: 15000 becomes 1.5, applied equally on all three
            // axes.
            float scale = dayItem.dayGiftInfo.scale / 10000f;
            Vector3 positon = new Vector3(float.Parse(pos[0]), float.Parse(pos[1]), float.Parse(pos[2]));
            Quaternion rotation = Quaternion.Euler(new Vector3(float.Parse(ros[0]), float.Parse(ros[1]), float.Parse(ros[2])));

            Miracle3DUIModelManager.Instance.Set3DModel(int.Parse(dayItem.dayGiftInfo.bgShowIcon), positon, rotation, Vector3.one * scale);
            Label_Date.text = dayItem.dayGiftInfo.id.ToString();
            Label_Title.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(dayItem.dayGiftInfo.lanId);

            int occupation = 0;
            string item = null;
            // This is the same occupation-to-reward lookup as in OnClick_Btn_Get.
            for (int i = 0; i < dayItem.dayGiftInfo.occupation.Length; i++)
            {
                string[] condition = dayItem.dayGiftInfo.occupation[i].Split('#');
                foreach (string temp in condition)
                {
                    int.TryParse(temp, out occupation);
                    if (occupation == Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation)
                    {
                        item = dayItem.dayGiftInfo.Reward[i];
                        break;
                    }
                }
            }
            if (item == null)
            {
                DebugUtil.LogError("Can' find occuptation Day7GiftInfo id = " + dayItem.dayGiftInfo.id);
            }
            var items = Singleton<ToolHelper>.Instance.AnalyzeItem(item);
           
            int rewardListIndex = 0;
            // Items fill slots in order. Ids missing from ItemInfo are skipped without using a
            // slot, and items beyond the slot count are dropped. With three valid items and four
            // slots, slots 0 to 2 are filled and slot 3 is hidden.
            foreach (KeyValuePair<int, int> pair in items)
            {
                if (rewardListIndex < rewardList.Count)
                {
                    if (InfoMgr<ItemInfo>.Instance.InfoDic.ContainsKey(pair.Key))
                    {
                        ItemInfo info = InfoMgr<ItemInfo>.Instance.InfoDic[pair.Key];
                        rewardList[rewardListIndex].SetDataItem(pair.Key, pair.Value);
                        rewardListIndex++;
                    }
                }
            }
            for (int i = rewardListIndex; i < rewardList.Count; i++)
            {
                rewardList[i].Hide();
            }
            // isCanGet true means the button is drawn gray. It becomes false only when the event
            // is open, nothing was received today, and the selected id equals receivedTimes+1 (two
            // received selects day 3).
            bool isCanGet = true;
            bool openTime = false;
            bool isSameDay= Singleton<MiracleTime>.Instance.IsSameDay(Singleton<MiracleWelfareMessage>.Instance.DaysGiftInfo.receivedTime);
            Sprite_CurGeteffect.SetActive(false);
            if (Singleton<MiracleWelfareMessage>.Instance.DaysGiftInfo != null)
            {
                openTime = Singleton<MiracleWelfareMessage>.Instance.DaysGiftInfo.IsOpen();
            }
            if (openTime && !isSameDay && Singleton<MiracleWelfareMessage>.Instance.DaysGiftInfo.receivedTimes+1== (uint)dayItem.dayGiftInfo.id)
            {
                isCanGet = false;
            }
            if (isCanGet)
            {
                Btn_Get.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(Btn_Get.atlas);
                Singleton<ToolHelper>.Instance.SetButtonLabelColor_Gray(Btn_Get.gameObject, false);
            }
            else
            {
                // In the claimable case the button glow is shown and the button gets its normal
                // atlas and label color.
                Sprite_CurGeteffect.SetActive(true);
                Btn_Get.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(Btn_Get.atlas);
                Singleton<ToolHelper>.Instance.SetButtonLabelColor_Normal(Btn_Get.gameObject, true);
            }

            nextDateOffset = 0;
            // This applies only when today's gift is taken, days remain in the table, and the
            // selected tile is the next day.
            if (isSameDay && Singleton<MiracleWelfareMessage>.Instance.DaysGiftInfo.receivedTimes < InfoMgr<Day7GiftInfo>.Instance.InfoDic.Count
                           && dayItem.dayGiftInfo.id == Singleton<MiracleWelfareMessage>.Instance.DaysGiftInfo.receivedTimes + 1)
            {
                // Integer division floors to the current day: CurServerTime 100000 gives
                // 100000/86400 = 1, then (1+1)*86400 = 172800.
                nextDateOffset = (Singleton<MiracleTime>.Instance.CurServerTime / 86400u + 1u) * 86400u;
            }
        }
    }
    #region 辅助方法
    public void Destror3DModel()
    {
        Miracle3DUIModelManager.Instance.Destroy3DModel();
    }
    /// <summary>
    /// Recomputes every tile from DaysGiftInfo, redraws the progress line and reselects the next
    /// day; it relies on objects found in Awake.
    /// </summary>
    public void UpdateDayItem()
    {
        isOpenObject_CurGetEffect = false;
        Sprite_CurGeteffect.SetActive(false);
        bool isOpen = Singleton<MiracleWelfareMessage>.Instance.DaysGiftInfo.IsOpen();
        bool isSameDay = Singleton<MiracleTime>.Instance.IsSameDay(Singleton<MiracleWelfareMessage>.Instance.DaysGiftInfo.receivedTime);
        for (int i = 0; i < dayItemList.Count; i++)
        {
            bool isGet = false;
            if (Singleton<MiracleWelfareMessage>.Instance.DaysGiftInfo.receivedTimes != 0)
            {
                // Tiles whose 1-based day is at most receivedTimes count as claimed: with
                // receivedTimes 2, indices 0 and 1 are marked.
                isGet = (i + 1) <= Singleton<MiracleWelfareMessage>.Instance.DaysGiftInfo.receivedTimes;
            }
            // The tile at index receivedTimes is the next day to claim.
            bool curGet = i == Singleton<MiracleWelfareMessage>.Instance.DaysGiftInfo.receivedTimes;
            dayItemList[i].Show(isGet, curGet);
            if (curGet && !isSameDay)
            {
                if (isOpen)
                {
                    isOpenObject_CurGetEffect = true;
                }
            }
        }
        if (Singleton<MiracleWelfareMessage>.Instance.DaysGiftInfo.receivedTimes == 0)
        {
            Sprite_Line.width = 0;
        }
        else
        {
            // The line grows 140 per claimed day, capped at six steps: receivedTimes 3 gives 420,
            // and 7 gives 840.
            Sprite_Line.width = 140 * (int)(Singleton<MiracleWelfareMessage>.Instance.DaysGiftInfo.receivedTimes > 6 ? 6 : Singleton<MiracleWelfareMessage>.Instance.DaysGiftInfo.receivedTimes);
        }
        int curDayIndex = (int)Singleton<MiracleWelfareMessage>.Instance.DaysGiftInfo.receivedTimes;
        // The index is clamped to 0..6, so after all seven claims the last tile stays selected;
        // dayItemList must hold that index.
        curDayIndex = curDayIndex > 6 ? 6 : curDayIndex;
        curDayIndex = curDayIndex < 0 ? 0 : curDayIndex;
        // Simulating the click reuses OnClick_DayItem to update the selection, model, rewards and
        // button.
        OnClick_DayItem(dayItemList[curDayIndex].transform.FindChild("Texture").gameObject);

        nextUpdateDate = (Singleton<MiracleTime>.Instance.CurServerTime / 86400u + 1u) * 86400u;
        Label_Tips.text = string.Empty;

        UpdateCurCurGetEffect();
    }
    public void Update()
    {
        // Checked every frame; once UpdateDayItem moves nextUpdateDate forward, this stays false
        // until the next boundary passes.
        if (Singleton<MiracleTime>.Instance.CurServerTime > nextUpdateDate)
        {
            UpdateDayItem();
        }
     }

    public void UpdateCurCurGetEffect()
    {
    }
    #endregion


}

/// <summary>
/// A reward slot that shows an item's icon, quality frame, count text and up to three stars, and
/// opens a detail box when its icon is clicked.
/// </summary>
public class MiracleUI7DayGiftItem : MonoBehaviour
{
    public bool isInit = false;
    public bool isClick = true;
    public bool isCloseMask = false;

    public int itemInfoId;
    public UISprite sprBG;
    public UISprite UI_ICON;

    public UISprite UI_Quality;
    public UILabel Label_value;

    public List<GameObject> starts = new List<GameObject>();
    public Vector3 position_ItemDetail;

    /// <summary>
    /// Type of the last clicked item; switching between equipment and other types closes the open
    /// box first, because the two kinds use different parts of MiracleUIItemBoxInfo.
    /// </summary>
    ItemType lastType;
    /// <summary>
    /// isInit makes repeat calls do nothing, and SetDataItem and Hide call Init themselves. The
    /// label child may be named Label_value or Label_Value.
    /// </summary>
    public void Init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        sprBG = GetComponent<UISprite>();
        var tra = transform;
        UI_Quality = tra.FindChild("UI_Quality").GetComponent<UISprite>();
        UI_ICON = tra.FindChild("UI_ICON").GetComponent<UISprite>();
        if (tra.FindChild("Label_value"))
        {
            Label_value = tra.FindChild("Label_value").GetComponent<UILabel>();
        }
        else if (tra.FindChild("Label_Value"))
        {
            Label_value = tra.FindChild("Label_Value").GetComponent<UILabel>();
        }
        for (int i = 1; i < 4; i++)
        {
            starts.Add(tra.FindChild("start" + i).gameObject);
        }

        NGUITools.AddWidgetCollider(UI_ICON.gameObject);
        UIEventListener.Get(UI_ICON.gameObject).onClick = OnClick_Icon;
    }

    public void OnClick_Icon(GameObject go)
    {
        if (isClick)
        {
            ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(itemInfoId);
            // Equipment opens the equipment view through ShowSpecialItem; every other type uses
            // ShowItemDetails.
            switch ((ItemType)info.type)
            {
                case ItemType.ItemType_Equip:
                    if (lastType != ItemType.ItemType_Equip)
                    {
                        Close();
                    }
                    ShowSpecialItem(info);
                    break;
                case ItemType.ItemType_Material:
                case ItemType.ItemType_Consume:
                case ItemType.ItemType_Currency:
                case ItemType.ItemType_PetSkillBook:
                case ItemType.ItemType_Pandora:
                    if (lastType == ItemType.ItemType_Equip)
                    {
                        Close();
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
    /// <summary>
    /// Hides all stars, then shows the first starNum; starNum must not exceed the three stars, and
    /// null info leaves them all hidden.
    /// </summary>
    public void ShowEquipStart(ItemInfo info)
    {
        for (int i = 0; i < starts.Count; i++)
        {
            starts[i].SetActive(false);
        }
        if (info == null)
        {
            return;
        }
        for (int i = 0; i < info.starNum; i++)
        {
            starts[i].SetActive(true);
        }
    }
    /// <summary>
    /// Opens the item info panel offset to (-400,0,0) and fills an equipment preview in its
    /// callback from the equipment tables.
    /// </summary>
    public void ShowSpecialItem(ItemInfo info)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, new Vector3(-400, 0, 0), (m_BoxInfo) =>
        {
            MiracleItemInfo item = new MiracleItemInfo();
            item.infoId = info.itemId;
            EquipBaseInfo item_info = InfoMgr<EquipBaseInfo>.Instance.GetInfo(item.infoId);
            if (item_info != null)
            {
                // The attribute row key is position*100 + color; position 3 and color 4 look up
                // 304.
                EquipAttrInfo attr_info = InfoMgr<EquipAttrInfo>.Instance.GetInfo(item_info.position * 100 + info.color);
                item.baseAttrs = Singleton<ToolHelper>.Instance.GetEquipBaseAttr(item_info);
                if (attr_info != null)
                {
                    // Extra attributes are computed for the online hero's current level.
                    item.extAttrs = Singleton<ToolHelper>.Instance.GetEquipExtAttr(attr_info, Singleton<MiracleHero>.Instance.OnLineHeroRole.level);
                    item.luckAttrs = Singleton<ToolHelper>.Instance.GetEquipLucklyAttr(attr_info);
                }
            }
            item.score = (uint)item_info.score;
            m_BoxInfo.equipItemBox.ShowStoreEquipInfo(Singleton<MiracleHero>.Instance.showOccupation, item, MiracleEnumType.WareHouseType.None);
        });
    }
    public void ShowItemDetails(ItemInfo itemInfo)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, new Vector3(-400, 0, 0), (m_BoxInfo) =>
        {
            m_BoxInfo.consumInfoBox.ShowBagConsumInfo(itemInfo, new UnityEngine.Vector3(290, 0, 0));
        });
    }
    /// <summary>
    /// Closes the detail box only when that panel is active and its root component is found.
    /// </summary>
    public void CloseItemDetial(GameObject go = null)
    {
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
        {
            MiracleUIItemBoxInfo box_info = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
            if (null != box_info)
            {
                box_info.Close(null);
            }
        }
    }
    public void Close()
    {
        CloseItemDetial(null);
    }
    /// <summary>
    /// The int overload casts the count to uint and forwards it.
    /// </summary>
    public void SetDataItem(int itemInfoId, int count,bool isshowlab=true)
    {
        SetDataItem(itemInfoId, (uint)count, isshowlab);
    }
    /// <summary>
    /// A known id fills and activates the slot; an unknown id hides its parts, logs an error and
    /// deactivates the slot.
    /// </summary>
    public void SetDataItem(int itemInfoId, uint count, bool isshowlab = true)
    {
        Init();
        this.itemInfoId = itemInfoId;
        ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(itemInfoId);
        if (info != null)
        {
            UI_Quality.gameObject.SetActive(true);
            UI_ICON.gameObject.SetActive(true);
            Label_value.gameObject.SetActive(true);
            Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(info, UI_ICON, 0);
            Transform petLock = UI_ICON.transform.FindChild("UI_PetLock");
            if (petLock != null)
            {
                // The pet lock overlay is shown only for items with atlasType 1, and only if the
                // icon has a UI_PetLock child.
                petLock.gameObject.SetActive(info.atlasType == 1 ? true : false);
            }
            UI_ICON.spriteName = info.icon;
            Singleton<ToolHelper>.Instance.SetItemStaticQulity(info.color, UI_Quality, null);
            // The label was activated above with the other parts; here isshowlab decides whether
            // it stays visible.
            Label_value.gameObject.SetActive(isshowlab);
            Label_value.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(info.itemId, count);
            Singleton<ToolHelper>.Instance.RefershSprite(UI_ICON);
            if (sprBG != null)
            {
                sprBG.enabled = true;
            }
            gameObject.SetActive(true);
        }
        else
        {
            UI_Quality.gameObject.SetActive(false);
            UI_ICON.gameObject.SetActive(false);
            Label_value.gameObject.SetActive(false);
            DebugUtil.LogError("没有找到道具,id：" + itemInfoId);
            if (sprBG != null)
            {
                sprBG.enabled = false;
            }
            gameObject.SetActive(false);
        }
        ShowEquipStart(info);
    }
    
    public void SetDataCoin(int count)
    {
        SetDataCoin((uint)count);
    }
    public void SetDataCoin(uint count)
    {
        // Coin and experience slots use the item ids held by ToolHelper and always show the count
        // label.
        SetDataItem(Singleton<ToolHelper>.Instance.coinItemId, count, true);
    }
    public void SetDataExp(int count)
    {
        SetDataExp((uint)count);
    }
    public void SetDataExp(uint count)
    {
        SetDataItem(Singleton<ToolHelper>.Instance.expItemId, count, true);
    }
    public void Hide()
    {
        Init();
        // itemInfoId 0 marks an empty slot, so the icon and quality are cleared only when
        // something was shown.
        if (itemInfoId != 0)
        {
            itemInfoId = 0;
            UI_ICON.spriteName = string.Empty;
            Singleton<ToolHelper>.Instance.SetItemStaticQulity(0, UI_Quality, null);
        }
        gameObject.SetActive(false);
    }
}

/// <summary>
/// A day tile with icon, name, day number, claimed mark, selection mark and an effect that is
/// visible while the day is unclaimed.
/// </summary>
public class MiracleUI7DaysGiftNewDayItem : MonoBehaviour
{
    public bool isGet = false;
    public GameObject Mark;
    public UISprite uiTexture;
    public Day7GiftInfo dayGiftInfo;
    public GameObject Select;
    public GameObject fx_effect=null;

    /// <summary>
    /// Called once per tile from the panel's Awake; it stops any running effect coroutine before
    /// requesting the effect again.
    /// </summary>
    public void Init(Day7GiftInfo dayGiftInfo)
    {
        isGet = false;
        this.dayGiftInfo = dayGiftInfo;
        Mark = transform.FindChild("Mark").gameObject;
        uiTexture = transform.FindChild("Texture").GetComponent<UISprite>();
        uiTexture.spriteName = dayGiftInfo.showIcon;
        transform.FindChild("Label").GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(dayGiftInfo.lanId);
        // Language text 601 is formatted with the day id.
        transform.FindChild("TestBG/Label_Day").GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetText(601, dayGiftInfo.id);
        Select = transform.Find("BG_Common/SelecetMark").gameObject;
        StopAllCoroutines();
        StartCoroutine(ShowEffectPrb());
    }
    public IEnumerator ShowEffectPrb()
    {
        // Requests UI effect 53 under this tile; the created object arrives through CallBack.
        Singleton<ToolHelper>.Instance.AddUIEffect(53, transform, 3200, CallBack);
        yield return new WaitForEndOfFrame();
    }
    /// <summary>
    /// Applies the current isGet when the effect arrives, because Show skips fx_effect while it is
    /// still null.
    /// </summary>
    public void CallBack(Transform trans)
    {
        fx_effect = trans.gameObject;
        if (isGet == false)
        {
            fx_effect.SetActive(true);
        }
        else {
            fx_effect.SetActive(false);
        }
    }
    /// <summary>
    /// A claimed tile shows its mark, switches to the gray atlas and hides the effect; an unclaimed
    /// one uses the normal atlas and shows the effect.
    /// </summary>
    public void Show(bool isGet,bool curGet)
    {
        this.isGet = isGet;
        Mark.SetActive(isGet);
        
        if (isGet)
        {
            uiTexture.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(uiTexture.atlas);
            if (fx_effect != null) {
                fx_effect.SetActive(false);
            }
        }
        else
        {
            uiTexture.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(uiTexture.atlas);
            if (fx_effect != null)
            {
                fx_effect.SetActive(true);
            }
        }
    }
   public void OnDestroy()
    {
        
    }
}
