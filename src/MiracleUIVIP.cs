/*
 * Drives a VIP panel built with NGUI. Init runs once from Awake: it finds every widget by child
 * path, sets up six reward slots, detaches the two list templates and builds the left-hand list of
 * VIP levels from the VipPrivilegeInfo table. Start wires the click handlers. OnEnable redraws the
 * current level and progress bar and subscribes to VIP events, and OnDisable undoes this.
 * Selecting a level fills the privilege rows, reward slots, prices and buy-button state. Buying
 * sends a request, and the buy result re-selects the same level so the button state is redrawn.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class MiracleUIVIP : MonoBehaviour
{
    /// <summary>
    /// Guards Init against a second run, which would add the reward slots again and make
    /// vipGoDicMapping.Add throw on level ids that are already present.
    /// </summary>
    public bool isInit = false;
    //----------------------变量-----------------
    [HideInInspector]
    public List<MiracleItemInfoComponent> object_RewardItemList = new List<MiracleItemInfoComponent>();
    [HideInInspector]
    public Dictionary<int, GameObject> vipGoDicMapping = new Dictionary<int, GameObject>();
    /// <summary>
    /// Every object in this list gets OnClick_CloseItemInfo in StartFunc. Init adds the background
    /// sprite.
    /// </summary>
    public List<GameObject> button_CloseItemInfoList = new List<GameObject>();
    /// <summary>
    /// Copied into each reward slot's position_ItemDetail during Init.
    /// </summary>
    public Vector3 position_ItemDetail = new Vector3(0, -47, 0);

    //----------------------UI变量-----------------

    public GameObject object_BtnClose;//BtnClose
    public UISprite sprite_ActivityBG;//ActivityBG
    public UILabel sprite_UI_Vip01;//UI_Vip01
    public UILabel label_Label_Tips01;//Label_Tips01
    public UILabel sprite_Label_Tips02_UI_Vip01;//UI_Vip01
    public GameObject ActivityLine;//ActivityLine
    public UILabel label_ActivityLine_label;//Label
    GameObject ActivityLineobj;
    public UISprite processBg;
    /// <summary>
    /// Full width of the progress bar in pixels. Init replaces the default with the ActivityFrame
    /// sprite's width when that sprite exists.
    /// </summary>
    private int processBgWidth = 825;//进度条长度

    public GameObject object_UI_VipMark;//UI_VipMark
    public UIScrollView scroll_VipList;//VipList
    public UIGrid grid_VipList;//grid
    public GameObject object_VipListItem;//UI_VipPagingBtn
    public UISlider slider_List;//Sprite
    public UILabel sprite_Label_Title02_UI_Vip01;//UI_Vip01
    //----------titeitmeinfo
    public UIScrollView scroll_DetailsList;//scroll
    public UIGrid grid_DetailsList;//grid
    public GameObject object_DetailsListItem;//UI_VipPrivilegeInfo
    /// <summary>
    /// Horizontal gap that UpdatePos leaves between the end of the tips label and the next-level
    /// number.
    /// </summary>
    public float ips02_UI_Vip01Offset = 40;
    public GameObject object_Sprite_tips;
    public GameObject sprite_Drag;
    public UILabel sprite_VIPReward_UI_Vip01;//宝箱里的传奇vip礼包
    public UILabel lable_OriginPrice;// 0000原价
    public UILabel lable_DiscountPrice;//折后价
    public GameObject object_Btn_buy;//Btn_buy
    public GameObject object_Btn_isbuy;//已购买
    public GameObject object_BuyParticle;//粒子

    public UILabel label_Label_Title01;
    /// <summary>
    /// The list button that is currently selected. Its name is parsed as the VIP level id by the
    /// buy handler and by the buy-result refresh.
    /// </summary>
    public GameObject lastClickVipItemGo;



    public void Awake()
    {
        Init();
    }

    public void Init()
    {
        if (isInit)
            return;
        isInit = true;
        //------------------------------------------------------初始化UI变量---------------------------------
        object_BtnClose = this.transform.FindChild("Backgroud/BtnClose").gameObject;
        sprite_ActivityBG = this.transform.FindChild("Info/Top/ActivityBG").GetComponent<UISprite>();
        sprite_UI_Vip01 = this.transform.FindChild("Info/Top/Label_VipLevel/UI_Vip01").GetComponent<UILabel>();
        label_Label_Tips01 = this.transform.FindChild("Info/Top/Label_Tips01").GetComponent<UILabel>();
        sprite_Label_Tips02_UI_Vip01 = this.transform.FindChild("Info/Top/Label_Tips02/UI_Vip01").GetComponent<UILabel>();
        ActivityLine = this.transform.FindChild("Info/Top/ActivityFrame/ActivityLine").gameObject;
        label_ActivityLine_label = this.transform.FindChild("Info/Top/ActivityFrame/Label").GetComponent<UILabel>();
        ActivityLineobj = this.transform.FindChild("Info/Top/ActivityFrame/ActivityLine/Sprite").gameObject;
        var frame = this.transform.FindChild("Info/Top/ActivityFrame").GetComponent<UISprite>();
        // frame is null when ActivityFrame has no UISprite, and in that case the default width is
        // kept.
        if (frame) processBgWidth = frame.width;
        processBg = ActivityLine.GetComponent<UISprite>();
        object_UI_VipMark = this.transform.FindChild("Info/Top/UI_VipMark").gameObject;
        scroll_VipList = this.transform.FindChild("Info/VipList/scroll").GetComponent<UIScrollView>();
        grid_VipList = this.transform.FindChild("Info/VipList/scroll/grid").GetComponent<UIGrid>();
        object_VipListItem = this.transform.FindChild("Info/VipList/scroll/grid/UI_VipPagingBtn").gameObject;
        slider_List = this.transform.FindChild("Info/Details/DetailsList/Sprite").GetComponent<UISlider>();
        sprite_Label_Title02_UI_Vip01 = this.transform.FindChild("Info/Details/Label_Title02/UI_Vip01").GetComponent<UILabel>();
        //-------------------------------itemInfo
        scroll_DetailsList = this.transform.FindChild("Info/Details/DetailsList/scroll").GetComponent<UIScrollView>();
        grid_DetailsList = this.transform.FindChild("Info/Details/DetailsList/scroll/grid").GetComponent<UIGrid>();
        object_DetailsListItem = this.transform.FindChild("Info/Details/DetailsList/scroll/grid/UI_VipPrivilegeInfo").gameObject;
        object_Sprite_tips = this.transform.FindChild("Info/Details/Sprite_tips").gameObject;
        label_Label_Title01 = this.transform.FindChild("Info/Details/Label_Title01").GetComponent<UILabel>();
        sprite_Drag = this.transform.FindChild("Info/Details/DetailsList/Sprite_Drag").gameObject;
        

        //---------------
        sprite_VIPReward_UI_Vip01 = this.transform.FindChild("Info/Details/VIPReward/Label_Title01/UI_Vip01").GetComponent<UILabel>();
        var iteminfotfm = this.transform.FindChild("Info/Details/VIPReward/RewardItem");
        // i runs from 1 to 6, which produces the child names Item01 to Item06.
        for (int i = 1; i < 7; i++)
        {
            var item = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleItemInfoComponent>(iteminfotfm.FindChild("Item0" + i.ToString()).gameObject);
            item.position_ItemDetail = position_ItemDetail;
            item.isCloseMask = true;
            // The children are renamed before item.Init() runs on the slot.
            item.transform.FindChild("Quality").name = "UI_Quality";
            item.transform.FindChild("Icon").name = "UI_ICON";
            item.transform.FindChild("Label").name = "Label_value";
            item.Init();
            object_RewardItemList.Add(item);
        }
        lable_OriginPrice = this.transform.FindChild("Info/Details/VIPReward/OriginPrice/Count").GetComponent<UILabel>();
        lable_DiscountPrice = this.transform.FindChild("Info/Details/VIPReward/DiscountPrice/Count").GetComponent<UILabel>();
        object_Btn_buy = this.transform.FindChild("Info/Details/VIPReward/Btn_buy").gameObject;
        object_Btn_isbuy = this.transform.FindChild("Info/Details/VIPReward/Sprite_IsBuy").gameObject;
        object_BuyParticle = this.transform.FindChild("Info/Details/VIPReward/Btn_buy/particle").gameObject;
        button_CloseItemInfoList.Add(this.transform.FindChild("Backgroud/Sprite").gameObject);
        //------------------------------------------------------初始化UI变量---------------------------------
        sprite_Label_Tips02_UI_Vip01.transform.parent.gameObject.SetActive(false);
        // The templates are moved out of their grids so that NGUITools.DestroyChildren on the
        // grids cannot remove them and Reposition does not lay them out. They are then hidden, and
        // each clone is activated explicitly.
        object_VipListItem.transform.parent = this.transform;
        object_DetailsListItem.transform.parent = this.transform;
        object_VipListItem.SetActive(false);
        object_DetailsListItem.SetActive(false);

        // The level list is built only here, once per instance, because Init is guarded by isInit.
        SetUILeftList();
    }

    public void Start()
    {
        StartFunc();
    }

    /********************************生命周期结束*************************************/
    public void StartFunc()
    {
        
        // The "more below" hint shows only when the privilege grid has more than 8 rows and the
        // slider is below 0.9, that is, not yet scrolled near the end.
        slider_List.onChange.Add(new EventDelegate(delegate()
            {
                object_Sprite_tips.SetActive(grid_DetailsList.transform.childCount > 8 && slider_List.value < 0.9f);
            }));

        foreach (var btn in button_CloseItemInfoList)
        {
            // Assigning onClick replaces any handler already set on the listener.
            UIEventListener.Get(btn).onClick = OnClick_CloseItemInfo;
        }
        UIEventListener.Get(object_BtnClose).onClick = OnClick_object_BtnClose;
        UIEventListener.Get(object_UI_VipMark).onClick = OnClick_object_UI_VipMark;
        UIEventListener.Get(object_Btn_buy).onClick = OnClick_object_Btn_buy;
    }


    public void OnClick_CloseItemInfo(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
    }


    /// <summary>
    /// 点击礼包icon
    /// </summary>
    /// <param name="go"></param>
    public void OnClick_object_VipListItem(GameObject go)
    {
        // Closes any open item-detail box first, then moves the selection mark and the tween from
        // the previously selected button to this one.
        MiracleUIManager.Instance.CloseItemBox();
        if (lastClickVipItemGo != null)
        {
            lastClickVipItemGo.transform.FindChild("SelecetMark").gameObject.SetActive(false);
            Singleton<ToolHelper>.Instance.UIBtnTweenAnim(lastClickVipItemGo.transform.FindChild("Deco01").gameObject, lastClickVipItemGo.transform.FindChild("Deco02").gameObject, false);
        }
        go.transform.FindChild("SelecetMark").gameObject.SetActive(true);
        Singleton<ToolHelper>.Instance.UIBtnTweenAnim(go.transform.FindChild("Deco01").gameObject, go.transform.FindChild("Deco02").gameObject, true);
        var sprite_Tips = go.transform.FindChild("Sprite_Tips").GetComponent<UISprite>();
        lastClickVipItemGo = go;
        // The privilege rows are cleared before the lookup. An id with no table entry therefore
        // leaves the detail list empty and the rest of the panel unchanged.
        NGUITools.DestroyChildren(grid_DetailsList.transform);
        // The button name was set to the level id in SetUILeftList. Int32.Parse throws if the name
        // is not numeric.
        int id = Int32.Parse(go.name);
        VipPrivilegeInfo info = InfoMgr<VipPrivilegeInfo>.Instance.GetInfo(id);
        if (info != null)
        {
            label_Label_Title01.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.sloagnLanId);
            sprite_Label_Title02_UI_Vip01.text = id.ToString();
            sprite_VIPReward_UI_Vip01.text = info.id.ToString();
            //-----------------vipItem-----------------
            NGUITools.DestroyChildren(grid_DetailsList.transform);
            // vipPrivilegeLanId is a '|'-separated list of language ids, and each piece becomes
            // one row. For example, "101|102|103" gives three rows. Each piece goes through
            // int.Parse, so every piece must be an integer.
            string[] vipPrivilegeLanIds = info.vipPrivilegeLanId.Split('|');
            // More than 8 rows turns on the drag-to-scroll forwarding on each row, the hint sprite
            // and the drag sprite.
            bool isneedscrollview = vipPrivilegeLanIds.Length > 8;
            for (int i = 0; i < vipPrivilegeLanIds.Length; i++)
            {
                GameObject vipItem = NGUITools.AddChild(grid_DetailsList.gameObject, object_DetailsListItem);
                vipItem.SetActive(true);
                UILabel lable_LabelInfo = vipItem.transform.FindChild("Label_Info").GetComponent<UILabel>();
                Singleton<ToolHelper>.Instance.GetComponentNeed<UIDragScrollView>(lable_LabelInfo.gameObject).enabled = isneedscrollview;
                lable_LabelInfo.text = Singleton<MiracleLanguageManager>.Instance.GetText(int.Parse(vipPrivilegeLanIds[i]));
            }
            object_Sprite_tips.SetActive(isneedscrollview);
            sprite_Drag.SetActive(isneedscrollview);
            // The grid is repositioned after all rows are added, and the scroll view is reset so
            // the new list starts at the top.
            grid_DetailsList.Reposition();
            scroll_DetailsList.ResetPosition();
            //----------------pack-----------------
            var rewardDict = Singleton<ToolHelper>.Instance.AnalyzeItem(info.buyGift);

            // i1 counts the filled slots. Pairs beyond the sixth are skipped, and slots that are
            // left over are hidden. Example: 4 pairs fill slots 0 to 3 and hide slots 4 and 5.
            // With 8 pairs, all six slots are filled and the last two pairs are dropped.
            var i1 = 0;
            foreach (var v in rewardDict)
            {

                if (i1 < object_RewardItemList.Count)
                {
                    object_RewardItemList[i1].SetDataItem(v.Key, v.Value, true);
                    i1++;
                }
            }
            for (int i = i1; i < object_RewardItemList.Count; i++)
            {
                object_RewardItemList[i].Hide();
            }

            lable_OriginPrice.text = info.giftShowPrice.ToString();
            lable_DiscountPrice.text = info.giftrealBuyPrice.ToString();
            // For a level above the player's VIP level, the buy button stays visible but is
            // greyed, its collider is disabled and there is no particle.
            if (info.id > Singleton<MiracleHero>.Instance.OnLineHeroRole.vip)
            {
                UISprite spriteBtn = object_Btn_buy.GetComponent<UISprite>();
                object_Btn_buy.GetComponent<BoxCollider>().enabled = false;
                spriteBtn.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(spriteBtn.atlas);
                object_Btn_buy.SetActive(true);
                object_Btn_isbuy.SetActive(false);
                object_BuyParticle.SetActive(false);
            }
            else
            {
                // If the gift for this level is already bought, the purchased marker replaces the
                // button. Otherwise the button is shown active with its particle.
                if (Singleton<ToolHelper>.Instance.IsBuyVipGifts(info.id))
                {
                    object_Btn_buy.SetActive(false);
                    object_Btn_isbuy.SetActive(true);
                }
                else
                {
                    UISprite spriteBtn = object_Btn_buy.GetComponent<UISprite>();
                    // The collider and normal atlas are restored here because the same button is
                    // reused across selections, and an earlier locked level may have greyed it.
                    object_Btn_buy.GetComponent<BoxCollider>().enabled = true;
                    spriteBtn.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(spriteBtn.atlas);
                    object_Btn_buy.SetActive(true);
                    object_Btn_isbuy.SetActive(false);
                    object_BuyParticle.SetActive(true);
                }
            }
            // ModifiedCheckVipTip is called with false for this level. The flag is then read back
            // from CheckVipTipsList to decide whether the button's tip dot is shown.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.ModifiedCheckVipTip(info.id, false);
            bool check = Singleton<MiracleHero>.Instance.OnLineHeroRole.CheckVipTipsList[info.id];
            sprite_Tips.gameObject.SetActive(check);
        }


    }

    public void OnClick_object_BtnClose(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
        // The item box is closed before the panel itself is closed.
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UI_VIP);
    }

    /// <summary>
    /// 点击vip商店前往充钻
    /// </summary>
    /// <param name="go"></param>
    public void OnClick_object_UI_VipMark(GameObject go)
    {
        // The VIP panel closes first. The shop panel then opens, and its callback calls
        // ShowMainMail(3).
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UI_VIP);
        MiracleUIManager.Instance.ShowPanel<MiracleShopManager>(MiracleEnumType.UIType.UITreasureMall, Vector3.zero, delegate(MiracleShopManager shopmanger)
        {
            shopmanger.ShowMainMail(3);//跳出vipicon
        });
    }

    /// <summary>
    /// 请求购买
    /// </summary>
    /// <param name="go"></param>
    public void OnClick_object_Btn_buy(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
        if (lastClickVipItemGo != null)
        {
            // The level to buy comes from the selected button's name. Nothing happens if no level
            // has been selected yet.
            int id = Int32.Parse(lastClickVipItemGo.name);
            VipPrivilegeInfo info = InfoMgr<VipPrivilegeInfo>.Instance.GetInfo(id);
            if (info != null)
            {
                // With a positive price, a confirmation box (text 5405, formatted with the price
                // and the level) is shown at z -800, and the request is sent only on confirm. A
                // price of zero or less sends the request immediately.
                if (info.giftrealBuyPrice > 0)
                {
                    MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, new Vector3(0, 0, -800), delegate(MiracleConfirmBox confirmInstanceEnter)
                    {
                        var content = Singleton<MiracleLanguageManager>.Instance.GetText(5405, info.giftrealBuyPrice.ToString(), info.id.ToString());
                        confirmInstanceEnter.ShowBox(content, delegate() { SendBuyGift(info); });
                    });
                }
                else
                {
                    SendBuyGift(info);
                }
            }
        }
    }

    public void SendBuyGift(VipPrivilegeInfo info)
    {
        // The request carries only the level id, cast to uint.
        Proto.CmdVipBuyGiftReq cmdVipBuyGiftReq = new Proto.CmdVipBuyGiftReq() { vipLevel = (uint)info.id };
        byte[] sendbyte = Message<VipBuyGiftReqMessage>.Instance.GetData<Proto.CmdVipBuyGiftReq>(cmdVipBuyGiftReq);
        Net.NetClient.Instance.SendData(sendbyte, true);
    }




    #region /**生命周期***/
    /// <summary>
    /// Redraws level and progress on every enable. In Unity, OnEnable follows Awake, so
    /// vipGoDicMapping is already filled when SetUIVIPLevel selects the current level.
    /// </summary>
    public void OnEnable()
    {
        SetUIVIPLevel();
        MiracleEventCenter.Instance.Register<MiracleUpdateWelfare>(OnUpdateWelfare);
        MiracleEventCenter.Instance.Register<MiracleCmdVipDataNtfEvt>(OnCmdVipDataNtfEvt);
        MiracleEventCenter.Instance.Register<MiracleCmdVipBuyGiftResEvt>(OnCmdVipBuyGiftResEvt);
        MiracleEventCenter.Instance.Register<MiracleCmdVipLevelCahangeNtfEvt>(OnCmdVipLevelCahangeNtfEvt);
    }

    public void OnDisable()
    {
        // Hides any confirmation box and item box opened from this panel, then drops the
        // subscriptions made in OnEnable.
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIPromptBox);
        MiracleUIManager.Instance.CloseItemBox();
        MiracleEventCenter.Instance.Unregister<MiracleUpdateWelfare>(OnUpdateWelfare);
        MiracleEventCenter.Instance.Unregister<MiracleCmdVipDataNtfEvt>(OnCmdVipDataNtfEvt);
        MiracleEventCenter.Instance.Unregister<MiracleCmdVipBuyGiftResEvt>(OnCmdVipBuyGiftResEvt);
        MiracleEventCenter.Instance.Unregister<MiracleCmdVipLevelCahangeNtfEvt>(OnCmdVipLevelCahangeNtfEvt);
    }

    /// <summary>
    /// A welfare update, a VIP data notice and a level change all trigger the same full redraw
    /// through SetUIVIPLevel.
    /// </summary>
    public void OnUpdateWelfare(object sender, MiracleUpdateWelfare evt)
    {
        SetUIVIPLevel();
    }

    public void OnCmdVipLevelCahangeNtfEvt(object sender, MiracleCmdVipLevelCahangeNtfEvt evt)
    {
        SetUIVIPLevel();
    }
    public void OnCmdVipDataNtfEvt(object sender, MiracleCmdVipDataNtfEvt evt)
    {
        SetUIVIPLevel();
    }
    /// <summary>
    /// After a buy result, re-selecting the same button redraws its buy-button state. Nothing
    /// happens if no button is selected.
    /// </summary>
    public void OnCmdVipBuyGiftResEvt(object sender, MiracleCmdVipBuyGiftResEvt evt)
    {
        if (lastClickVipItemGo != null)
        {
            OnClick_object_VipListItem(lastClickVipItemGo);
        }
    }
    #endregion

    #region UI
    /// <summary>
    /// 刷新左侧VIP列表
    /// </summary>
    public void SetUILeftList()
    {
        // Must run only once per instance: vipGoDicMapping is not cleared here, and its Add throws
        // on an id that is already present.
        NGUITools.DestroyChildren(grid_VipList.transform);
        var vipDict = InfoMgr<VipPrivilegeInfo>.Instance.InfoDic;
        // More than 8 levels enables drag-to-scroll forwarding on every button.
        bool isneedscrollview = vipDict.Count > 8;
        foreach (var kv in vipDict)
        {
            GameObject vipItem = NGUITools.AddChild(grid_VipList.gameObject, object_VipListItem);
            UILabel lable_VipLevel = vipItem.transform.FindChild("UI_Vip01").GetComponent<UILabel>();
            UISprite sprite_Tips = vipItem.transform.FindChild("Sprite_Tips").GetComponent<UISprite>();
            lable_VipLevel.text = kv.Value.id.ToString();
            vipItem.SetActive(true);
            vipItem.name = kv.Value.id.ToString();
            int vip = kv.Value.id;
            // CheckVipTipsList is indexed by the level id, so it needs an entry for every level in
            // the table.
            bool check = Singleton<MiracleHero>.Instance.OnLineHeroRole.CheckVipTipsList[vip];
            sprite_Tips.gameObject.SetActive(check);
            Singleton<ToolHelper>.Instance.GetComponentNeed<UIDragScrollView>(vipItem).enabled = isneedscrollview;
            // Adds a collider sized to the widget so the clone can receive the click handler.
            NGUITools.AddWidgetCollider(vipItem);
            UIEventListener.Get(vipItem).onClick = OnClick_object_VipListItem;
            vipGoDicMapping.Add(kv.Value.id, vipItem);

        }
        grid_VipList.Reposition();
        scroll_VipList.ResetPosition();
    }

    /// <summary>
    /// 刷新界面上的当前VIP信息
    /// </summary>
    public void SetUIVIPLevel()
    {
        // The next-level number stays hidden until UpdatePos has placed it beside the tips label.
        sprite_Label_Tips02_UI_Vip01.transform.parent.gameObject.SetActive(false);
        VipPrivilegeInfo curvpinfo = InfoMgr<VipPrivilegeInfo>.Instance.GetInfo((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.vip);
        // The next level is the current level + 1. A null result means the player is at the top
        // level, which takes the else branch.
        VipPrivilegeInfo nextvpinfo = InfoMgr<VipPrivilegeInfo>.Instance.GetInfo((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.vip + 1);

        var totalNum = Singleton<MiracleShopData>.Instance.VipExp;
        if (curvpinfo != null)
        {
            sprite_UI_Vip01.text = curvpinfo.id.ToString();
        }
        if (nextvpinfo != null)
        {
            // Constant 473 sets the multiplier t = 10000 / value. For example, a value of 1000
            // gives t = 10. If the entry is missing, t stays 1.
            ConstData cd = InfoMgr<ConstData>.Instance.GetInfo(473);
            float t = 1;
            if (cd != null)
            {
                t = 10000f / int.Parse(cd.constdata);
            }
            var needNum = nextvpinfo.recharge;
            int totalRecharge = nextvpinfo.recharge;

            var num = totalRecharge - totalNum;
            // The remainder is floored at 0. Example: recharge 500 and VipExp 320 give 180, so
            // with t = 10 needcost is 1800. It is rounded away from zero and formatted as "1,800".
            var NeedNum = totalNum >= totalRecharge ? 0 : num;
            double needcost = NeedNum * t;
            label_Label_Tips01.text = Singleton<MiracleLanguageManager>.Instance.GetText(1031, NeedNum.ToString(), decimal.Parse(Math.Round((decimal)needcost, MidpointRounding.AwayFromZero).ToString()).ToString("#,##0"));
            sprite_Label_Tips02_UI_Vip01.text = nextvpinfo.id.ToString();
            sprite_Label_Tips02_UI_Vip01.text = nextvpinfo.id.ToString();

            label_Label_Tips01.gameObject.SetActive(true);
            // Waits until the end of the frame so the tips label's width reflects its new text
            // before the number is placed after it.
            StartCoroutine(UpdatePos());
            var curneedNum = curvpinfo.recharge;
            var nextneedNum = nextvpinfo.recharge;
            // With zero experience, the bar and its marker are hidden entirely.
            if (totalNum != 0)
            {
                ActivityLine.gameObject.SetActive(true);
                ActivityLineobj.SetActive(true);
                // The fill is VipExp divided by the next level's total recharge, scaled to the bar
                // width, floored and clamped. Example: 320 of 500 with width 825 gives 528, and
                // the marker sits at 528 - 20 = 508. The marker position is floored at 0.
                var length = Mathf.FloorToInt((float)totalNum / (float)needNum * processBgWidth);
                if (length > processBgWidth) length = processBgWidth;
                processBg.width = length;
                processBg.MarkAsChanged();
                int x = processBg.width - 20;
                if (x < 0) x = 0;
                ActivityLineobj.transform.localPosition = new Vector3(x, 0, 0);
            }
            else
            {
                ActivityLineobj.SetActive(false);
                ActivityLine.gameObject.SetActive(false);
            }

            label_ActivityLine_label.text = Singleton<MiracleLanguageManager>.Instance.GetText(100, totalNum.ToString(), needNum.ToString());
        }
        else
        {
            // At the top level, the bar is shown full, the label reads "recharge/recharge", tip
            // text 6110 is shown and the next-level number stays hidden.
            label_ActivityLine_label.text = curvpinfo.recharge + "/" + curvpinfo.recharge;
            ActivityLine.gameObject.SetActive(true);
            ActivityLineobj.SetActive(true);
            processBg.width = processBgWidth;
            processBg.MarkAsChanged();
            int x = processBg.width - 20;
            ActivityLineobj.transform.localPosition = new Vector3(x, 0, 0);
            label_Label_Tips01.text = Singleton<MiracleLanguageManager>.Instance.GetText(6110);
            label_Label_Tips01.gameObject.SetActive(true);
            sprite_Label_Tips02_UI_Vip01.transform.parent.gameObject.SetActive(false);
        }

        // Selects the player's current level, so opening or refreshing the panel always shows that
        // level's details. This replaces any earlier selection.
        if (vipGoDicMapping.ContainsKey((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.vip))
        {
            OnClick_object_VipListItem(vipGoDicMapping[(int)Singleton<MiracleHero>.Instance.OnLineHeroRole.vip]);
        }
        grid_VipList.Reposition();
        scroll_VipList.ResetPosition();
        // Fixes the list's scroll position and its clip offset after the reset.
        scroll_VipList.transform.localPosition = new Vector3(scroll_VipList.transform.localPosition.x, -102, scroll_VipList.transform.localPosition.z);
        scroll_VipList.GetComponent<UIPanel>().clipOffset = new Vector2(-1, 5);
        // The list is paged in groups of 8 levels, and the grid is shifted by 8 rows per page.
        // Example: vip 10 is page 1, so y = 204 + cellHeight * 8. A negative page is clamped to 0.
        int ismark = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.vip / 8;
        ismark = ismark < 0 ? 0 : ismark;
        grid_VipList.transform.localPosition = new Vector3(0, 204 + grid_VipList.cellHeight * 8 * ismark, 0);
    }

    /// <summary>
    /// Started from SetUIVIPLevel. Places the next-level number to the right of the tips label,
    /// using its x plus its width plus the offset, and then shows it.
    /// </summary>
    public IEnumerator UpdatePos()
    {
        yield return new WaitForEndOfFrame();
        sprite_Label_Tips02_UI_Vip01.transform.parent.localPosition = new Vector3(label_Label_Tips01.transform.localPosition.x + label_Label_Tips01.width + ips02_UI_Vip01Offset, sprite_Label_Tips02_UI_Vip01.transform.parent.localPosition.y, sprite_Label_Tips02_UI_Vip01.transform.parent.localPosition.z);
        sprite_Label_Tips02_UI_Vip01.transform.parent.gameObject.SetActive(true);
    }
    #endregion


}
