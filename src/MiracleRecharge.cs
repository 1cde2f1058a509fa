/*
 * Builds and drives the recharge screen. Init looks up the child widgets once. RefreshRechargeItem
 * loads the item prefab if needed and hands off to SubRefreshRechargeItem, which filters and
 * orders the charge offers and grows the grid in pages of six slots. At the end of the frame
 * RefreshChargeData fills the slots, and the VIP progress bar is updated. Arrow clicks tween the
 * horizontal scrollbar, held arrows move it in FixedUpdate, and its value decides which arrows
 * show. ChangeDepth saves the panels' render queues so that OnDisable can restore them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public partial class MiracleRecharge : MonoBehaviour
{
    private UIGrid itemTransParent;
    private GameObject itemPre;

    //PRIVATE

    private UISlider vipGrowUpSpr;

    private bool haveInit;

    private GameObject go_VipTips;

    private UILabel vipLevel01;
    private UILabel lab_need;
    private GameObject Label_Tips02;
    private UILabel vipTips01;
    private UILabel labOnTipsPercent;
    private List<RechargeInfo> rechargesList = new List<RechargeInfo>();
    private UILabel sprite_Label_Tips02_UI_Vip01;
    public float ips02_UI_Vip01Offset = 40f;
    /// <summary>
    /// Full pixel width of the VIP progress fill; UpdateVipProgress and SmothAdd scale the fill
    /// against it and cap it there.
    /// </summary>
    readonly int processBarWidth = 727;
    private UIPanel scrollPanel;
    public UISprite processBarbg = null;
    public UISprite processThumb = null;

    public UIPanel panel;
    private int oldDepth;
    /// <summary>
    /// Render queues saved by ChangeDepth before it switches the panels to StartAt, and put back by
    /// OnDisable.
    /// </summary>
    private int m_p_renderQ;
    private int m_s_renderQ;

    //STATIC
    public static Action OnChargeSuccessCallBack;
    public UIScrollBar scrollbar;
    public GameObject leftArrow;
    public GameObject rightArrow;
    private bool leftArrowPressed = false;
    private bool rightArrowPressed = false;

    //MODULE INITIALIZATION
    public void Init()
    {
        // Runs once per instance, called lazily by RefreshRechargeItem; it wires up the scrollbar,
        // the arrows, the VIP button and the static charge callback.
        if (!haveInit)
        {
            Transform tform = transform;

            //POINTERS TO SHOP ITEMS
            scrollPanel = tform.Find("RechargeOptions").GetComponent<UIPanel>();
            itemTransParent = tform.Find("RechargeOptions/Gride").GetComponent<UIGrid>();
            // The scrollbar comes from the grid object through ToolHelper and is bound as the
            // scroll view's horizontal bar, so dragging and the arrow tweens share one value.
            scrollbar = Singleton<ToolHelper>.Instance.GetComponentNeed<UIScrollBar>(itemTransParent.gameObject);
            scrollPanel.GetComponent<UIScrollView>().horizontalScrollBar = scrollbar;
            scrollbar.onChange.Add(new EventDelegate(OnScrollBarChanged));

            //vip进度条
            vipGrowUpSpr = tform.Find("UI_RechargeProcess").GetComponent<UISlider>();
            processBarbg = tform.FindChild("UI_RechargeProcess/Sprite").GetComponent<UISprite>();
            processThumb = tform.FindChild("UI_RechargeProcess/Sprite/Sprite").GetComponent<UISprite>();
            go_VipTips = tform.FindChild("UI_CheckBtn/Sprite").gameObject;
            vipLevel01 = tform.Find("MarkBG/UI_Vip01").GetComponent<UILabel>();
            lab_need = tform.Find("Label_Tips01").GetComponent<UILabel>();
            labOnTipsPercent = tform.Find("UI_RechargeProcess/Label").GetComponent<UILabel>();
            Label_Tips02 = tform.Find("Label_Tips02").gameObject;
            sprite_Label_Tips02_UI_Vip01 = Label_Tips02.transform.FindChild("UI_Vip01").GetComponent<UILabel>();
            vipTips01 = tform.Find("Label_Tips02/UI_Vip01").GetComponent<UILabel>();
            UIEventListener.Get(tform.Find("UI_CheckBtn").gameObject).onClick = LookVipInfo;

            // The next-level tip stays hidden until UpdateVipProgress has positioned it.
            sprite_Label_Tips02_UI_Vip01.transform.parent.gameObject.SetActive(false);

            leftArrow = tform.Find("UI_arrow02").gameObject;
            rightArrow = tform.Find("UI_arrow01").gameObject;

            UIEventListener.Get(leftArrow).onClick = OnLeftArrowClick;

            UIEventListener.Get(rightArrow).onClick = OnRightArrowClick;
            // The static success callback is pointed at this instance's refresh until OnDestroy
            // clears it.
            OnChargeSuccessCallBack = RefreshRechargeItem;

            haveInit = true;
        }
    }

    public void RefreshRechargeItem()
    {
        // Any open item-info popup is closed before the list is rebuilt.
        CloseItemInfo();

        if (!haveInit)
        {
            Init();
        }

        // The first call loads the prefab asynchronously and builds the list in the load callback;
        // later calls build it straight away.
        if (null == itemPre)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("UI_ChargeItem", MiracleEnumType.TargetType.UI_PREFAB, typeof(GameObject), (asset) =>
            {
                itemPre = asset as GameObject;
                SubRefreshRechargeItem();
            });
        }
        else
        {
            SubRefreshRechargeItem();
        }
    }

    public void CloseItemInfo(GameObject go = null)
    {
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
        {
            var itemBoxIns = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
            itemBoxIns.Close(null);
        }
    }

    public void ChangeDepth(int depth, int renderQ = 0)
    {
        // The scroll panel is kept one depth above the main panel. A renderQ of 0 leaves render
        // queues untouched; otherwise ChangeDepth(10, 3000) gives the main panel depth 10 starting
        // at queue 3000, and the scroll panel depth 11 at queue 3100.
        panel.depth = depth;
        scrollPanel.depth = panel.depth + 1;

        if (renderQ != 0)
        {
            // The current starting queues are saved before they are overwritten, so OnDisable can
            // restore them.
            m_p_renderQ = panel.startingRenderQueue;
            m_s_renderQ = scrollPanel.startingRenderQueue;
            if (panel.renderQueue != UIPanel.RenderQueue.StartAt)
            {
                panel.renderQueue = UIPanel.RenderQueue.StartAt;
            }
            if (scrollPanel.renderQueue != UIPanel.RenderQueue.StartAt)
            {
                scrollPanel.renderQueue = UIPanel.RenderQueue.StartAt;
            }
            panel.startingRenderQueue = renderQ;
            scrollPanel.startingRenderQueue = renderQ + 100;
        }
    }

    public void SubRefreshRechargeItem()
    {
        rechargesList.Clear();

        // Keeps Charge-type offers on platform 0 or 1 with isShowWeb 0; the conditional operator
        // binds after ||, so both platforms need isShowWeb == 0.
        var query = SDKController.Instance.ChargeDic.Values.Where((x) =>
            {
                if (x.type == (int) SdkChargeType.Charge)
                {
                    return x.platform == 0
                           || x.platform == 1 ? x.isShowWeb == 0 : false;
                }
                return false;
            });

        List<RechargeInfo> list = query.ToList();
        List<RechargeInfo> firstChargeItemList = new List<RechargeInfo>();
        List<RechargeInfo> notChargeItemList = new List<RechargeInfo>();

        for (int i = 0; i < list.Count; i++)
        {
            // Offers with a positive count in ReChargeItemsDic go to the second group; offers with
            // an absent or zero count go to the first.
            if (Singleton<MiracleShopData>.Instance.ReChargeItemsDic.ContainsKey((uint)list[i].id)
                && (Singleton<MiracleShopData>.Instance.ReChargeItemsDic[(uint)list[i].id]) > 0)
            {
                firstChargeItemList.Add(list[i]);
            }
            else
            {
                notChargeItemList.Add(list[i]);
            }
        }
        // Each group is sorted by ascending cost, and the groups are joined with the uncounted
        // group first; costs 30 (counted), 6 and 98 give the order 6, 98, 30.
        firstChargeItemList.Sort((a, b) => a.cost - b.cost);

        notChargeItemList.Sort((a, b) => a.cost - b.cost);

        for (int i = 0; i < notChargeItemList.Count; i++)
        {
            rechargesList.Add(notChargeItemList[i]);
        }
        for (int i = 0; i < firstChargeItemList.Count; i++)
        {
            rechargesList.Add(firstChargeItemList[i]);
        }

        // Slots come in pages of six: 8 offers need ceil(8/6) = 2 pages, or 12 slots. If the slot
        // count already matches, slots are reused and filled in order, and the spare slots (8 to
        // 11 here) are reset to empty.
        if (ItemList.Count == Mathf.CeilToInt(rechargesList.Count / 6.0f) * 6)
        {
            for (int i = 0; i < rechargesList.Count; i++)
            {
                if (ItemList[i] != null)
                {
                    ItemList[i].InitItem(rechargesList[i]);
                }
            }
            for (int i = rechargesList.Count; i < ItemList.Count; i++)
            {
                ItemList[i].SetDefault();
            }
        }
        else
        {
            if (itemTransParent.transform == null)
            {
                return;
            }
            // One prefab per missing page is instantiated, counting from the grid's current child
            // count up to the page count, and its MiracleRechargeItem children are appended to
            // ItemList; RefreshChargeData fills them.
            for (int i = itemTransParent.transform.childCount; i < Mathf.CeilToInt(rechargesList.Count / 6.0f); i++)
            {
                if (itemTransParent.transform != null)
                {
                    GameObject go = MiracleResourceManager.Instance.Instantiate(itemPre, "UI_ChargeItem");
                    go.transform.parent = itemTransParent.transform;
                    go.transform.localScale = Vector3.one;
                    go.transform.localPosition = Vector3.zero;
                    var mirItem = go.GetComponentsInChildren<MiracleRechargeItem>();
                    ItemList.AddRange(mirItem);
                }
            }
        }

        StopCoroutine(RefreshChargeData());
        StartCoroutine(RefreshChargeData());
        // Makes the grid lay out its children again, including any newly added pages.
        itemTransParent.repositionNow = true;

        UpdateVipProgress();
    }

    public void OnRightArrowClick(GameObject go)
    {
        // With p pages the scrollbar has p-1 steps between its ends; 3 pages give a step of 0.5,
        // which iTween animates from the current value over 0.8 seconds and passes to
        // OnUpdateValue on each update.
        int needPage = Mathf.CeilToInt(rechargesList.Count / 6.0f) - 1;

        float forward = 1.0f / (needPage);
        float value = scrollbar.value;

        float nextValue = value + forward;
        nextValue = Mathf.Clamp(nextValue, 0, 1);
        iTween.ValueTo(this.gameObject,
    iTween.Hash("from", value, "to", nextValue, "time", 0.8f,
    "easeType", iTween.EaseType.easeOutSine,
    "onupdate", "OnUpdateValue"
    ));
    }

    public void OnLeftArrowClick(GameObject go)
    {
        // Mirror of OnRightArrowClick, stepping back by one page.
        int needPage = Mathf.CeilToInt(rechargesList.Count / 6.0f) - 1;

        float forward = 1.0f / (needPage);
        float value = scrollbar.value;

        float nextValue = value - forward;
        nextValue = Mathf.Clamp(nextValue, 0, 1);
        iTween.ValueTo(this.gameObject,
    iTween.Hash("from", value, "to", nextValue, "time", 0.8f,
    "easeType", iTween.EaseType.easeOutSine,
    "onupdate", "OnUpdateValue"
    ));
    }

    public void OnUpdateValue(float value)
    {
        // Writes the tween's current value into the scrollbar.
        scrollbar.value = value;

    }

    public void OnScrollBarChanged()
    {
        // A single page hides both arrows. Otherwise a value below 0.03 counts as the left end and
        // 0.99 or more as the right end, and the arrow pointing past that end is hidden.
        int needPage = Mathf.CeilToInt(rechargesList.Count / 6.0f);

        if (needPage == 1)
        {
            leftArrow.SetActive(false);
            rightArrow.SetActive(false);
            return;
        }
        if (scrollbar.value < 0.03)// <=0
        {
            leftArrow.SetActive(false);
            rightArrow.SetActive(true);
        }
        else if (scrollbar.value >= 0.03 && scrollbar.value < 0.99) //0~1
        {
            leftArrow.SetActive(true);
            rightArrow.SetActive(true);
        }
        else if (scrollbar.value >= 0.99) //>=1
        {
            leftArrow.SetActive(true);
            rightArrow.SetActive(false);
        }
    }

    public void OnArrowPressed(GameObject go, bool press)
    {
        if (press)
        {
            // UI_arrow02 is the object Init stores as leftArrow, and any other name counts as the
            // right arrow; releasing clears both flags.
            if (go.name == "UI_arrow02")
            {
                leftArrowPressed = true;
                rightArrowPressed = false;
            }
            else
            {
                leftArrowPressed = false;
                rightArrowPressed = true;
            }
        }
        else
        {
            leftArrowPressed = false;
            rightArrowPressed = false;
        }
    }

    public void FixedUpdate()
    {
        // While an arrow is held, the scrollbar moves by Time.deltaTime each fixed step, so the
        // full range from 0 to 1 takes about one second; the flag drops when the value reaches its
        // end.
        if (leftArrowPressed && scrollbar.value > 0)
        {
            scrollbar.value -= Time.deltaTime;
            if (Mathf.Approximately(scrollbar.value, 0))
            {
                leftArrowPressed = false;
            }
        }
        if (rightArrowPressed && scrollbar.value < 1)
        {
            scrollbar.value += Time.deltaTime;
            if (Mathf.Approximately(scrollbar.value, 1))
            {
                rightArrowPressed = false;
            }
        }
    }

    public IEnumerator RefreshChargeData()
    {
        // Waits for the end of the frame so newly instantiated pages are in the grid; if ItemList
        // is shorter than the offer list, it is rebuilt from the grid's children.
        yield return new WaitForEndOfFrame();

        if (ItemList.Count < rechargesList.Count)
        {
            ItemList.Clear();
            ItemList.AddRange(itemTransParent.transform.GetComponentsInChildren<MiracleRechargeItem>());
        }
        for (int i = 0; i < ItemList.Count; i++)
        {
            if (i < rechargesList.Count)
            {
                // Each filled slot is renamed to its offer id; slots past the last offer are
                // reset.
                ItemList[i].gameObject.name = rechargesList[i].id.ToString();
                ItemList[i].InitItem(rechargesList[i]);
            }
            else
            {
                ItemList[i].SetDefault();
            }
        }
    }

    public void UpdateVipProgress()
    {
        sprite_Label_Tips02_UI_Vip01.transform.parent.gameObject.SetActive(false);

        // Info for the current and the next VIP level; a missing next level takes the maxed-out
        // branch below.
        VipPrivilegeInfo temp = InfoMgr<VipPrivilegeInfo>.Instance.GetInfo((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.vip);
        VipPrivilegeInfo temp1 = InfoMgr<VipPrivilegeInfo>.Instance.GetInfo((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.vip + 1);

        uint vipExp = Singleton<MiracleShopData>.Instance.VipExp; //增加的Vip经验

        if (temp != null)
        {
            vipLevel01.text = temp.id.ToString();
        }

        if (temp1 != null)
        {
            ConstData cd = InfoMgr<ConstData>.Instance.GetInfo((int)ConstType.CONST_TYPE_RMB_TO_DIAMOND);
            float rmb2diamond = 1;
            if (cd != null)
            {
                // The ratio is 10000 divided by the configured constant, or 1 if the constant is
                // missing; a constant of 1000 gives 10.
                rmb2diamond = 10000f / (int.Parse(cd.constdata));
            }
            int nextVipLvNeedRecharge = temp1.recharge;
            uint vipLvNeedRecharge = (uint)temp1.recharge;

            // The unsigned difference wraps around when vipExp already meets the threshold, so the
            // next line uses 0 in that case.
            uint needReChargeExp = vipLvNeedRecharge - vipExp;

            uint lvlNeedExp = vipExp >= vipLvNeedRecharge ? 0 : needReChargeExp;
            // For example, 250 needed times a ratio of 10 gives 2500; it is rounded away from zero
            // and formatted with grouping as 2,500 for text 1031.
            double rmb = (float)lvlNeedExp * rmb2diamond;

            lab_need.text = Singleton<MiracleLanguageManager>.Instance.GetText(1031, new object[2] { ((uint)lvlNeedExp).ToString(), decimal.Parse(Math.Round((decimal)rmb, MidpointRounding.AwayFromZero).ToString()).ToString("#,##0") });

            sprite_Label_Tips02_UI_Vip01.text = temp1.id.ToString();
            lab_need.gameObject.SetActive(true);

            // The next-level tip is placed right of lab_need, at its x plus its width plus
            // ips02_UI_Vip01Offset, and keeps its own y and z.
            sprite_Label_Tips02_UI_Vip01.transform.parent.localPosition = new Vector3(lab_need.transform.localPosition.x + lab_need.width + ips02_UI_Vip01Offset, sprite_Label_Tips02_UI_Vip01.transform.parent.localPosition.y, sprite_Label_Tips02_UI_Vip01.transform.parent.localPosition.z);

            sprite_Label_Tips02_UI_Vip01.transform.parent.gameObject.SetActive(true);
            if (vipExp != 0)
            {
                // 300 of 1000 gives floor(0.3 × 727) = 218 pixels. The width is capped at the bar
                // width, and the thumb sits at the fill's right edge; zero experience hides the
                // fill.
                int targetWidth = Mathf.FloorToInt((1f * vipExp) / nextVipLvNeedRecharge * processBarWidth);
                if (targetWidth > processBarWidth)
                {
                    targetWidth = processBarWidth;
                }
                processBarbg.gameObject.SetActive(true);
                processBarbg.width = targetWidth;
                processBarbg.MarkAsChanged();
                processThumb.transform.localPosition = new Vector3(processBarbg.width, 0, 0);
            }
            else
            {
                processBarbg.gameObject.SetActive(false);
            }

            labOnTipsPercent.text = Singleton<MiracleLanguageManager>.Instance.GetText(100, new object[] { (vipExp).ToString(), nextVipLvNeedRecharge.ToString() });
        }
        else
        {
            // With no next level, the label shows the current level's requirement over itself, the
            // bar is drawn full and text 6110 is shown.
            labOnTipsPercent.text = temp.recharge + "/" + temp.recharge;
            processBarbg.width = processBarWidth;
            processThumb.transform.localPosition = new Vector3(processBarbg.width, 0, 0);
            lab_need.gameObject.SetActive(true);
            lab_need.text = Singleton<MiracleLanguageManager>.Instance.GetText(6110);
        }
    }

    IEnumerator SmothAdd(int targetWidth)
    {
        // Grows the fill from its current width toward targetWidth, starting at 120 pixels per
        // second and slowing by 40 each second down to 20, with the thumb moving along; the loop
        // ends once the target is reached.
        float tmpValue = 0;
        float speed = 120;
        tmpValue = processBarbg.width;
        while (tmpValue < targetWidth)
        {
            yield return new WaitForSeconds(Time.deltaTime);
            tmpValue += Time.deltaTime * speed;
            speed -= Time.deltaTime * 40;
            speed = Mathf.Clamp(speed, 20, 120);
            processBarbg.width = Mathf.CeilToInt(tmpValue);
            processThumb.transform.localPosition = new Vector3(processBarbg.width, 0, 0);
            if (tmpValue >= targetWidth)
            {
                targetWidth = 0;
                tmpValue = 0;
                StopCoroutine("SmothAdd");
            }
        }
    }

    public IEnumerator UpdateThumbPos()
    {
        yield return new WaitForEndOfFrame();
        // Puts the thumb at the fill's right edge after the frame, keeping its y.
        processThumb.transform.localPosition = new Vector3(processBarbg.width, processThumb.transform.localPosition.y, 0);
    }

    private IEnumerator UpdatePos()
    {
        yield return new WaitForEndOfFrame();
        // Same placement as in UpdateVipProgress, deferred to the end of the frame.
        sprite_Label_Tips02_UI_Vip01.transform.parent.localPosition = new Vector3(lab_need.transform.localPosition.x + lab_need.width + ips02_UI_Vip01Offset, sprite_Label_Tips02_UI_Vip01.transform.parent.localPosition.y, sprite_Label_Tips02_UI_Vip01.transform.parent.localPosition.z);
    }

    public void LookVipInfo(GameObject go)
    {
        // A dead hero gets error text 5407 instead of the VIP panel.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroDie)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5407), true, false);
            return;
        }
        MiracleUIManager.Instance.ShowPanel<MiracleUIVIP>(MiracleEnumType.UIType.UI_VIP, Vector3.zero, (instance) =>
        {
        });
    }


    public void OnClickHiden(GameObject go)
    {
        // Hides every shop menu and empties ShopItemsDic; if the arena panel exists, it is made
        // fully transparent and its avatar is hidden.
        Singleton<MiracleAllShopData>.Instance.HidenAllShopMenu();
        DebugUtil.LogWarning("MiracleRecharge OnClickHiden  UIShowTargetPanle ");

        Singleton<MiracleShopData>.Instance.ShopItemsDic.Clear();

        //竞技场为另类
        var go_arena = MiracleUIManager.Instance.GetUIRoot<UIPanel>(MiracleEnumType.UIType.UIArena);
        if (go_arena != null)
        {
            go_arena.alpha = 0;

            go_arena.GetComponent<MiracleArenaManager>().SetAvatar(false);
        }
    }

    public void BuySucess(int id)
    {

    }

    public void OnCmdVipTipsNtfEvt(object sender, MiracleCmdVipTipsNtfEvt evt)
    {
        // The marker shows when any entry of CheckVipTipsList is true; an empty list counts as all
        // false and hides it.
        var aa = Singleton<MiracleHero>.Instance.OnLineHeroRole.CheckVipTipsList.TrueForAll((x) => { return !x; });
        go_VipTips.SetActive(!aa);
    }

    public void OnDestroy()
    {
        // Clearing the static callback stops later charge successes from refreshing a destroyed
        // screen.
        OnChargeSuccessCallBack = null;

        ItemList.Clear();
    }
}
