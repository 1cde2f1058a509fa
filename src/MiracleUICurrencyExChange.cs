/*
 * Drives a currency-exchange panel. It shows how much of a currency the player needs and what that
 * costs in diamonds, then sends a quick-exchange request when a cost button is clicked. Init
 * caches child widgets, wires the close and cost buttons, and reads two exchange rates from the
 * constant table; OpenExChangeBox calls it lazily on first use. OpenExChangeBox computes the cost
 * for the requested type, fills the labels, colours each cost against the hero's holdings, and
 * sets flags that UseDiamond reads to choose what to exchange into. Hiden runs and clears the hide
 * callback, drops the confirm callback and flags, and closes the panel.
 */
using UnityEngine;
using System;

public class MiracleUICurrencyExChange : MonoBehaviour
{


    #region text

    private UILabel tipLab;

    private UILabel needLab;

    private UISprite currencyIconSpr;

    private UILabel returnLab;

    #endregion

    #region Cost

    private GameObject costDiamondObj;

    private UILabel costDiamondLab;

    private GameObject costCrystalObj;

    private UILabel costCrystalLab;

    private bool haveInit = false;

    private int diamondExchangeCrystalRate;//钻石兑换水晶的比率

    private int crystalExchangeGoldRate;//水晶兑换金钱的比率

    /// <summary>
    /// Diamonds charged for the current request, rounded up so the exchange covers the need. It is
    /// set by the gold and crystal cases of OpenExChangeBox and read by UseDiamond.
    /// </summary>
    private int costDiamond;

    /// <summary>
    /// Crystal cost written to the crystal button label and compared with the hero's cyanite.
    /// </summary>
    private int costCrystal;

    private bool needShowTips = true;

    /// <summary>
    /// Original local positions of the crystal and diamond cost groups, captured in Init before
    /// OpenExChangeBox moves anything.
    /// </summary>
    private Vector3 leftPos;

    private Vector3 rightPos;

    /// <summary>
    /// Where the diamond cost group is placed when it is the only cost shown.
    /// </summary>
    private Vector3 middlePos = new Vector3(-85, -112f, 0f);
    #endregion

    /// <summary>
    /// Confirm callback. DoExcute runs it once, Hiden drops it, and UseCrystal forwards it when
    /// reopening the box.
    /// </summary>
    private Action YesAction;

    /// <summary>
    /// Run once by Hiden and then cleared.
    /// </summary>
    private Action HidenAction;

    private Color enoughColor = Color.white;

    /// <summary>
    /// Grey tint, with components divided by 255 to reach Unity's 0–1 range. It is applied to a
    /// cost label the hero can't afford.
    /// </summary>
    private Color notEnoughColor = new Color(146.0f / 255.0f, 150.0f / 255.0f, 173.0f / 255.0f);

    /// <summary>
    /// Finds widgets by hierarchy path. If a child in the prefab is renamed or moved, Find returns
    /// null and the GetComponent call throws.
    /// </summary>
    public void Init()
    {
        Transform trans = this.transform;

        tipLab = trans.Find("Label01").GetComponent<UILabel>();
        needLab = trans.Find("UI_Frame/Label").GetComponent<UILabel>();
        currencyIconSpr = trans.Find("UI_Frame/Sprite").GetComponent<UISprite>();
        returnLab = trans.Find("Label02").GetComponent<UILabel>();


        costCrystalLab = trans.Find("Label03/Sprite/Label").GetComponent<UILabel>();

        costDiamondLab = trans.Find("Label04/Sprite/Label").GetComponent<UILabel>();

        // Each cost group is the grandparent of its label (Label0x/Sprite/Label), so toggling the
        // group hides the icon, the button and the number together.
        costDiamondObj = costDiamondLab.transform.parent.parent.gameObject;
        costCrystalObj = costCrystalLab.transform.parent.parent.gameObject;

        leftPos = costCrystalObj.transform.localPosition;
        rightPos = costDiamondObj.transform.localPosition;

        // The close button goes straight to Hiden, so closing fires the hide callback but not the
        // confirm callback.
        UIEventListener.Get(trans.Find("ExchangeBG/Btn_Closed").gameObject).onClick = Hiden;

        UIEventListener.Get(trans.Find("Label03/Sprite").gameObject).onClick = UseCrystal;

        UIEventListener.Get(trans.Find("Label04/Sprite").gameObject).onClick = UseDiamond;

        //从常量表里获得兑换比率
        diamondExchangeCrystalRate = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(24).constdata);

        crystalExchangeGoldRate = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(25).constdata);

        GameObject exchangeBtn = trans.Find("UI_Frame/ExchangeBtn").gameObject;
        // The frame's own exchange button is hidden; exchanges start from the cost buttons
        // instead.
        exchangeBtn.SetActive(false);

        // Set last, so a failed lookup above leaves it false and the next OpenExChangeBox tries
        // Init again.
        haveInit = true;
    }

    /// <summary>
    /// Runs the confirm callback at most once, clearing it so a repeat call does nothing. It then
    /// closes through Hiden, which also fires the hide callback.
    /// </summary>
    public void DoExcute()
    {
        if (YesAction != null)
        {
            YesAction();

            YesAction = null;
        }

        Hiden(null);
    }


    //使用钻石进行兑换
    private bool diamondExchangeGlod = false;

    private bool diamondExchangeCrystal = false;

    /// <summary>
    /// Gold amount from the last gold request, kept so UseCrystal can reopen the box in gold mode.
    /// </summary>
    private int wantExchangeGlod;
    /// <summary>
    /// type 金钱1 水晶2 钻石3
    /// </summary>
    /// <param name="needCount">需要的数量</param>
    /// <param name="type">类型</param>
    public void OpenExChangeBox(int needCount, int type, Action confirmAction = null, Action hidenAction = null)
    {
        if (haveInit == false)
        {
            Init();
        }

        // A null argument keeps the callback stored by an earlier open rather than clearing it.
        if (confirmAction != null)
        {
            YesAction = confirmAction;
        }

        if (hidenAction != null)
        {
            HidenAction = hidenAction;
        }
        switch (type)
        {
            case 1://金钱
                {
                    tipLab.text = MiracleLanguageManager.Instance.GetText(624, MiracleLanguageManager.Instance.GetText(1000003));

                    // Saved for UseCrystal's fallback to a diamond-for-gold box.
                    wantExchangeGlod = needCount;

                    currencyIconSpr.spriteName = MiracleShopData.Instance.GetItemCoinNameByItem((int)MiracleEnumType.VirtualCurrencyType.VirtualCurrencyType_Gold);
                    //根据需要数量，转化成钻石
                    costDiamond = Mathf.CeilToInt(needCount * 1.0f / (diamondExchangeCrystalRate * crystalExchangeGoldRate));

                    if (returnLab.enabled == false) returnLab.enabled = true;
                    // Surplus gold caused by rounding the diamond cost up. With rates of 10 and
                    // 100, one diamond yields 1000 gold; needing 2500 gives costDiamond =
                    // ceil(2.5) = 3, so over = 3000 - 2500 = 500, and a second phrase reporting
                    // the extra 500 is appended.
                    int over = (costDiamond * diamondExchangeCrystalRate * crystalExchangeGoldRate - needCount);
                    if (over == 0)
                    {
                        returnLab.text = MiracleLanguageManager.Instance.GetText(625, costDiamond.ToString(), MiracleLanguageManager.Instance.GetText(1000001));
                    }
                    else
                    {
                        returnLab.text = MiracleLanguageManager.Instance.GetText(625, costDiamond.ToString(),
                            MiracleLanguageManager.Instance.GetText(1000001)) +
                            MiracleLanguageManager.Instance.GetText(627, over.ToString(), MiracleLanguageManager.Instance.GetText(1000003));
                    }

                    //不需要水晶只需要钻石，让使用钻石位置放到中间，并且只显示钻石的消耗
                    if (costDiamondObj.activeInHierarchy == false)
                    {
                        costDiamondObj.SetActive(true);
                    }

                    if (costCrystalObj.activeInHierarchy == true)
                    {
                        costCrystalObj.SetActive(false);
                    }

                    if (costDiamondObj.transform.localPosition != middlePos)
                    {
                        // Only the diamond group is visible here, so it is centred.
                        costDiamondObj.transform.localPosition = middlePos;
                    }

                    // Makes UseDiamond send a diamond-to-gold exchange.
                    diamondExchangeGlod = true;
                }
                break;
            case 2://水晶
                {

                    // Makes UseDiamond send a diamond-to-crystal exchange.
                    diamondExchangeCrystal = true;

                    if (returnLab.enabled == false) returnLab.enabled = true;

                    currencyIconSpr.spriteName = MiracleShopData.Instance.GetItemCoinNameByItem((int)MiracleEnumType.VirtualCurrencyType.VirtualCurrencyType_Crystal);
                    tipLab.text = MiracleLanguageManager.Instance.GetText(624, MiracleLanguageManager.Instance.GetText(1000002));
                    //根据需要数量，转化成钻石
                    costDiamond = Mathf.CeilToInt(needCount * 1.0f / diamondExchangeCrystalRate);

                    // Same rounding with only one rate. With a rate of 10 and a need of 25,
                    // costDiamond is 3 and over is 5, so the surplus phrase is appended.
                    int over = (costDiamond * diamondExchangeCrystalRate - needCount);
                    if (over == 0)
                    {
                        returnLab.text = MiracleLanguageManager.Instance.GetText(625, costDiamond.ToString(), MiracleLanguageManager.Instance.GetText(1000001));
                    }
                    else
                    {
                        returnLab.text = MiracleLanguageManager.Instance.GetText(625, costDiamond.ToString(),
                            MiracleLanguageManager.Instance.GetText(1000001)) +
                            MiracleLanguageManager.Instance.GetText(627, over.ToString(), MiracleLanguageManager.Instance.GetText(1000002));
                    }

                    //不需要水晶只需要钻石，让使用钻石位置放到中间，并且只显示钻石的消耗
                    if (costDiamondObj.activeInHierarchy == false)
                    {
                        costDiamondObj.SetActive(true);
                    }

                    if (costCrystalObj.activeInHierarchy == true)
                    {
                        costCrystalObj.SetActive(false);
                    }

                    if (costDiamondObj.transform.localPosition != middlePos)
                    {
                        costDiamondObj.transform.localPosition = middlePos;
                    }

                }
                break;
            case 3://钻石
                {
                    // No conversion cost is computed for diamonds. A tips panel shows text 626
                    // with no callbacks, and the icon switches to the diamond sprite once that
                    // panel is ready.
                    MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UICurrencyTips, Vector3.zero, (MiracleConfirmBox confirm) =>
                    {
                        string content = MiracleLanguageManager.Instance.GetText(626);

                        confirm.ShowBox(content, null, null);
                        currencyIconSpr.spriteName = MiracleShopData.Instance.GetItemCoinNameByItem((int)MiracleEnumType.VirtualCurrencyType.VirtualCurrencyType_Diamond);
                    });
                }
                break;
        }

        // The labels and colours below refresh after every type, using whatever costCrystal and
        // costDiamond now hold.
        needLab.text = needCount.ToString();

        costCrystalLab.text = costCrystal.ToString();
        costDiamondLab.text = costDiamond.ToString();

        if (costCrystal > MiracleHero.Instance.OnLineHeroRole.cyanite)//不足 显示为不足色
        {
            // The colour is written only when it differs from the current one.
            if (costCrystalLab.color != notEnoughColor)
                costCrystalLab.color = notEnoughColor;
        }
        else
        {
            if (costCrystalLab.color != enoughColor)
                costCrystalLab.color = enoughColor;
        }

        if (costDiamond > MiracleHero.Instance.OnLineHeroRole.ticket)//不足 显示为不足色
        {
            if (costDiamondLab.color != notEnoughColor)
                costDiamondLab.color = notEnoughColor;
        }
        else
        {
            if (costDiamondLab.color != enoughColor)
                costDiamondLab.color = enoughColor;
        }
        DebugUtil.Log("need cost " + needCount + " type " + type + "    " + costCrystal + " " + costDiamond);
    }

    #region CurrencyBtn

    /// <summary>
    /// If cyanite doesn't cover costCrystal, reopens the box as a diamond-for-gold exchange for the
    /// stored gold amount, passing the current confirm callback so it survives. Otherwise it asks
    /// the shop to turn costCrystal crystals into gold.
    /// </summary>
    public void UseCrystal(GameObject go)
    {
        //水晶不足时改用钻石兑换
        if (costCrystal > MiracleHero.Instance.OnLineHeroRole.cyanite)
        {
            diamondExchangeGlod = true;
            //显示兑换界面 把原本的点击事件传下去
            OpenExChangeBox(wantExchangeGlod, 1, YesAction);
            return;
        }

        DebugUtil.Log("use crystal exchange " + costCrystal);
        //调用水晶接口 水晶 -> 金币

        MiracleShopData.Instance.SendQuickExchange(
            (int)MiracleEnumType.VirtualCurrencyType.VirtualCurrencyType_Gold,
      (int)MiracleEnumType.VirtualCurrencyType.VirtualCurrencyType_Crystal, costCrystal,
            ExchangeSrcType.ExchangeSrcType_Normal);

    }


    public void StateChange(bool change)
    {
        needShowTips = change;
    }

    /// <summary>
    /// Compares costDiamond with the hero's ticket count. If that falls short, it shows a recharge
    /// prompt instead of sending an exchange.
    /// </summary>
    public void UseDiamond(GameObject go)
    {
        //如果钻石不够 打开充值界面
        if (costDiamond > MiracleHero.Instance.OnLineHeroRole.ticket)
        {
            // When the prompt is ready, this panel closes at once. On confirm, Hiden runs again
            // with its callbacks already cleared, and the treasure mall opens.
            MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UICurrencyTips, Vector3.zero, (MiracleConfirmBox confirm) =>
            {
                string content = MiracleLanguageManager.Instance.GetText(626);

                confirm.ShowBox(content, () =>
                {
                    MiracleUIItemBoxInfo uiDlg = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);

                    if (null != uiDlg)
                    {
                        if (uiDlg.shopItemBox.gameObject.activeInHierarchy)
                        {
                            // Pushed far off-screen rather than deactivated.
                            uiDlg.shopItemBox.transform.localPosition = new Vector3(-3000.0f, 0f, 0f);
                        }
                    }

                    Hiden(null);

                    MiracleShopData.Instance.UIShopType = (int)MiracleEnumType.UIShopType.UIShopTreasureMall;
                    MiracleAllShopData.Instance.OpenAllShopMenu(MiracleEnumType.TotalShopType.UITreasureMall);
                }, null);

                Hiden(null);
            });
            return;
        }

        DebugUtil.Log("use diamond exchange " + costDiamond);


        // Gold wins when both flags are set; they are only cleared together in Hiden.
        if (diamondExchangeGlod == true)
        {
            MiracleShopData.Instance.SendQuickExchange((int)MiracleEnumType.VirtualCurrencyType.VirtualCurrencyType_Gold,
        (int)MiracleEnumType.VirtualCurrencyType.VirtualCurrencyType_Diamond, costDiamond,
        ExchangeSrcType.ExchangeSrcType_Normal);
        }
        else if (diamondExchangeCrystal == true)
        {
            MiracleShopData.Instance.SendQuickExchange(
      (int)MiracleEnumType.VirtualCurrencyType.VirtualCurrencyType_Crystal,
(int)MiracleEnumType.VirtualCurrencyType.VirtualCurrencyType_Diamond, costDiamond,
      ExchangeSrcType.ExchangeSrcType_Normal);
        }

    }


    #endregion

    /// <summary>
    /// Also the close button's click handler. It fires the hide callback once, drops the confirm
    /// callback without running it, resets both target flags, and closes the panel by its UI type.
    /// </summary>
    public void Hiden(GameObject go)
    {
        if (HidenAction != null)
        {
            HidenAction();
            HidenAction = null;
        }

        if (YesAction != null)
        {
            YesAction = null;
        }

        diamondExchangeGlod = false;

        diamondExchangeCrystal = false;

        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UICurrencyFill);
    }
}
