/*
 * Runs a currency-exchange popup that turns diamonds (mode 1) or crystals (mode 2) into game coins
 * or into the other target currency. ShowMenu(type) calls Init to find widgets and read the two
 * exchange rates, loads the daily caps from VIP info, sets the texts for the target type, and
 * resets the mode and amount. UpdateModle redraws the balance and icons for the current mode, then
 * UpdateExchangeCount recomputes the output from costCount. The amount comes from a number
 * keyboard, loaded on first use and limited by GetMaxCount. Exchange throttles clicks, checks the
 * balance and sends the request.
 */
using System;
using UnityEngine;

public class MiracleUIBagCurrencyExchange : MonoBehaviour
{
    //是否已经初始化控件.
	private bool haveInit = false;

    //当前拥有钻石.
	private UILabel myMoneyTipLab;
    //当前拥有数量.
	private UILabel myMoneyLab;
	//货币标志.
	private UISprite myMoneySpr;
	
	//可兑换对象.
	private UISprite costSpr;
    //兑换数量.
	private UILabel costCountLab;
	
	//兑换说明.
	private UILabel exchangeTipLab;
    //可获得的游戏币的标志.
    private UISprite exchangeSpr;
    //可兑换得到游戏币数量.
    private UILabel exchangeLab;

    //是否花费钻石.
	private GameObject confirmUseDiamond;
    //是否花费水晶.
	private GameObject confirmUseCrystial;
	
	//兑换目标类型.
	private int m_TargetType;

    //标题.
	private UILabel titleLab;
    //兑换说明.
	private UILabel tipsLab;
    //最大可兑换提示.
	private UILabel lastCanExchangeTipsLab;
	
	//钻石兑换水晶的比率.
	private uint DiamondExchangeCrystal;
    //水晶兑换游戏币的比率.
	private uint CrystalExchangeGold;


	//弹出数字键盘用于接收输入.
	private MiraclePressKeyGetValue getKeyValue;

    // 可兑换的游戏币最大值.
	private uint exchangeMaxCoin;
	/// <summary>
	/// Daily cap for the non-coin target, set from everydayconveryCrystalCeil on each
	/// ShowMenu(type); the ExchangeMaxCurrecy property subtracts what has already been exchanged.
	/// </summary>
	private uint exchangeMaxCurrecy;

	//上次点击兑换的时间.
	private float lastClicktTime;

    //可兑换的游戏币最大值.
	private uint ExchangeMaxCoin 
	{
		get
	    {
			// Clamping avoids uint wraparound: with a cap of 5000 and 6000 already exchanged this
			// returns 0, and with 2000 exchanged it returns 3000.
			if(exchangeMaxCoin < Singleton<MiracleShopData>.Instance.ExchangedCoin) {
				return 0;
			}
			return exchangeMaxCoin - Singleton<MiracleShopData>.Instance.ExchangedCoin;
		}
	}

    //可兑换的货币最大值.
	private uint ExchangeMaxCurrecy
	{
		get {
			// Same clamp as ExchangeMaxCoin, against the amount of the other currency already
			// exchanged today.
			if (exchangeMaxCurrecy < Singleton<MiracleShopData>.Instance.ExchangedCyanite) {
				return 0;
			}
			return exchangeMaxCurrecy - Singleton<MiracleShopData>.Instance.ExchangedCyanite;
		}
	}

	//加载控件.
	public void Init()
	{
		Transform tempTransform = transform;
		// Every lookup below assumes the prefab hierarchy; a renamed child makes Find return null
		// and the GetComponent call throw.
		titleLab = tempTransform.Find("BG/Title/Label").GetComponent<UILabel>();
		tipsLab = tempTransform.Find("Label01_Tips").GetComponent<UILabel>();
		lastCanExchangeTipsLab = tempTransform.Find("Label06_Tips").GetComponent<UILabel>();

		myMoneySpr = tempTransform.Find("Label03_MyCurrency/UI_CurrencyFrame/UI_Coin").GetComponent<UISprite>();
		myMoneyLab = tempTransform.Find("Label03_MyCurrency/UI_CurrencyFrame/Lab_Value").GetComponent<UILabel>();
		myMoneyTipLab = tempTransform.Find("Label03_MyCurrency").GetComponent<UILabel>();
		
		costSpr = tempTransform.Find("Label04_InputNum/UI_CurrencyFrame/UI_Coin").GetComponent<UISprite>();
		costCountLab = tempTransform.Find("Label04_InputNum/UI_CurrencyFrame/Lab_Value").GetComponent<UILabel>();
		
		exchangeSpr = tempTransform.Find("Label05_GetCurrency/UI_CurrencyFrame/UI_Coin").GetComponent<UISprite>();
		exchangeLab = tempTransform.Find("Label05_GetCurrency/UI_CurrencyFrame/Lab_Value").GetComponent<UILabel>();
		exchangeTipLab = tempTransform.Find("Label05_GetCurrency").GetComponent<UILabel>();
		//确认使用的标记.
		confirmUseCrystial = tempTransform.Find("Label02_ExchangeMode/Mode01/Sprite").gameObject;
		confirmUseDiamond = tempTransform.Find("Label02_ExchangeMode/Mode02/Sprite").gameObject;
		
		//加载事件.
		UIEventListener.Get(tempTransform.Find("Label02_ExchangeMode/Mode01").gameObject).onClick = ChangeUseModle;
		UIEventListener.Get(tempTransform.Find("Label02_ExchangeMode/Mode02").gameObject).onClick = ChangeUseModle;
		
		UIEventListener.Get(tempTransform.Find("Btn_Cancel").gameObject).onClick = Hiden;
		UIEventListener.Get(tempTransform.Find("Btn_OK").gameObject).onClick = Exchange;
		UIEventListener.Get(tempTransform.Find("BG/Btn_Closed").gameObject).onClick = Hiden;
		UIEventListener.Get(tempTransform.Find("Label04_InputNum/UI_CurrencyFrame").gameObject).onClick = OpenNumberKeyBoard;

		//设置兑换比率.
		DiamondExchangeCrystal = uint.Parse(InfoMgr<ConstData>.Instance.GetInfo(24).constdata);
		CrystalExchangeGold = uint.Parse(InfoMgr<ConstData>.Instance.GetInfo(25).constdata);
	    haveInit = false;
	}
	
	//切换兑换类型.
	public void ChangeUseModle(GameObject go)
	{
        // An object named "Mode02" selects diamonds (1); any other name selects crystals (2).
        if (go.name.Equals("Mode02", StringComparison.Ordinal)) 
		{
			if(m_UseModle != 1)
			{
				m_UseModle = 1;
			}
		}
		else 
		{
			if(m_UseModle != 2)
			{
				m_UseModle = 2;
			}
		}
        // The amount resets to 1 because the cost unit has just changed.
        costCount = 1;
		UpdateModle();
	}

	//根据弹出界面的类型不同，加载不同的控件值.
	public void ShowMenu(int type)
	{
		//init之后，加载类型.
		if(!haveInit)
			Init();
		
		// Caps are read again on every open, so a VIP change shows up the next time the panel is
		// shown.
		exchangeMaxCoin = (uint)Singleton<MiracleHero>.Instance.OnLineHeroRole.VipInfo.everydayconveryCoinCeil;
		
		exchangeMaxCurrecy = (uint)Singleton<MiracleHero>.Instance.OnLineHeroRole.VipInfo.everydayconveryCrystalCeil;
		
		//加载界面.
		m_TargetType = type;
		
        //兑换类型加载为游戏币.
		if(m_TargetType == (int)MiracleEnumType.UIChatGamballingFillType.MoneyBall)
		{
			titleLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(643);
			tipsLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(635);
			exchangeTipLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(639);

			// In both branches only the diamond toggle (Mode02) is visible and the crystal toggle
			// is hidden.
			confirmUseDiamond.transform.parent.gameObject.SetActive(true);
			confirmUseCrystial.transform.parent.gameObject.SetActive(false);
            //首先默认为钻石方式.
			m_UseModle = 1;
		}
		else
		{
			titleLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(644);
			tipsLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(636);
			exchangeTipLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(640);
			
			confirmUseDiamond.transform.parent.gameObject.SetActive(true);
			confirmUseCrystial.transform.parent.gameObject.SetActive(false);
            //首先默认为钻石方式.
			m_UseModle = 1;
		}
		
        costCount = 1;
		UpdateModle();
		
		// Opening this panel closes the currency-fill panel if it is enabled.
		if(MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UICurrencyFill))
		{
			MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UICurrencyFill);
		}
	}
	
	//语言切换的时候更新数据.
	public void ShowMenu()
	{
		// Used on a language change: it reapplies the texts and refreshes the display, but does
		// not reset costCount or m_UseModle or reload the caps.
		if(m_TargetType == (int)MiracleEnumType.UIChatGamballingFillType.MoneyBall)
		{
			titleLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(643);
			tipsLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(635);
			exchangeTipLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(639);
			confirmUseDiamond.transform.parent.gameObject.SetActive(true);
			confirmUseCrystial.transform.parent.gameObject.SetActive(false);
		}
		else
		{
			titleLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(644);
			tipsLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(636);
			exchangeTipLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(640);
			
			confirmUseDiamond.transform.parent.gameObject.SetActive(true);
			confirmUseCrystial.transform.parent.gameObject.SetActive(false);
		}
		
		UpdateModle();
	}
	
	//刷新显示已经使用的是哪种类型，切换显示.
	public void UpdateModle()
	{
        //钻石类型.
		if(m_UseModle == 1)
		{
            //加载钻石标志.
			myMoneyTipLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(642);
			// Shows the live diamond balance, and the cost icon copies the balance icon so both
			// show the currency being spent.
			myMoneyLab.text = Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket.ToString();
			myMoneySpr.spriteName = Singleton<MiracleShopData>.Instance.GetItemCoinNameByItem((int)ItemCoinShopType.itemcoin_ticket);
			costSpr.spriteName = myMoneySpr.spriteName;
			confirmUseDiamond.SetActive(true);
			confirmUseCrystial.SetActive(false);
		}
		else
		{
            //加载水晶标志.
			myMoneyTipLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(641);
			myMoneyLab.text = Singleton<MiracleHero>.Instance.OnLineHeroRole.cyanite.ToString();
			myMoneySpr.spriteName = Singleton<MiracleShopData>.Instance.GetItemCoinNameByItem((int)ItemCoinShopType.itemcoin_cyanite);
			costSpr.spriteName = myMoneySpr.spriteName;
			confirmUseDiamond.SetActive(false);
			confirmUseCrystial.SetActive(true);
		}
        //游戏币类型.加载游戏币标志.
		if(m_TargetType == (int)MiracleEnumType.UIChatGamballingFillType.MoneyBall)
		{
			exchangeSpr.spriteName = Singleton<MiracleShopData>.Instance.GetItemCoinNameByItem((int)ItemCoinShopType.itemcoin_coin);
			// The hint shows the coins already exchanged and the full daily cap (exchangeMaxCoin,
			// not the remaining amount), both formatted by ComMaxCoinExp.
			lastCanExchangeTipsLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(1036,Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(921),Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.coinItemId, Singleton<MiracleShopData>.Instance.ExchangedCoin),Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.coinItemId, exchangeMaxCoin));
		}
		else 
		{
            //货币的标志.
			exchangeSpr.spriteName = Singleton<MiracleShopData>.Instance.GetItemCoinNameByItem((int)ItemCoinShopType.itemcoin_cyanite);
			lastCanExchangeTipsLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(1036,Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(483),Singleton<MiracleShopData>.Instance.ExchangedCyanite.ToString(),exchangeMaxCurrecy.ToString());
		}
		
		// Recomputed last, so the output label matches the mode that was just applied.
		UpdateExchangeCount();
	}
	
	//改变兑换的数量.
	public void UpdateExchangeCount()
	{
		//计算可以兑换游戏币的数量.
		uint tempExchange=1;
		if(m_TargetType == (int)MiracleEnumType.UIChatGamballingFillType.MoneyBall)
		{
            //游戏币数量. 钻石或者水晶.
			if (m_UseModle == 1) {
				// Diamonds pass through crystals into coins: with costCount 3,
				// DiamondExchangeCrystal 10 and CrystalExchangeGold 100 this gives 3 × 10 × 100 =
				// 3000 coins; in crystal mode the same inputs give 300.
				tempExchange = costCount * DiamondExchangeCrystal * CrystalExchangeGold;
			} else {
				tempExchange = costCount * CrystalExchangeGold;
			}
			exchangeLab.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.coinItemId, tempExchange);
		}
		else 
		{
            //货币的话，那么就是钻石和货币的换算.
			tempExchange = costCount * DiamondExchangeCrystal;
			exchangeLab.text = tempExchange.ToString();
		}
        costCountLab.text = costCount.ToString();
	}

	//点击输入框.
	public void OpenNumberKeyBoard(GameObject go)
	{
		if (null == getKeyValue) {
			// The keyboard prefab is loaded asynchronously, so clicks made before it arrives each
			// start a load.
			MiracleResourceManager.Instance.LoadUIAssetBundle("UINumKeyBoard", (int)MiracleEnumType.TargetType.UI, typeof(UnityEngine.GameObject), (asset) =>
				{
					// Checked again inside the callback so that when several loads finish, only
					// the first creates a keyboard and the rest return.
					if (null != getKeyValue) {
						return;
					}
					GameObject loadObj = (GameObject)asset;
					GameObject menulist = GameObject.Instantiate(loadObj) as GameObject;
					menulist.name = "KeyBoard";
					menulist.transform.parent = this.transform.transform;
					menulist.transform.localScale = Vector3.one;
					menulist.transform.localPosition = new Vector3(350, 60, 0);
					getKeyValue = Singleton<ToolHelper>.Instance.AddComponent<MiraclePressKeyGetValue>(menulist);
					//肯定要在UIGrid之上.
					menulist.GetComponent<UIPanel>().depth = 20+1;
					getKeyValue.Init(1, GetMaxCount(), GetKeyPressValue,null);
				});
			return;
		}
		else
			getKeyValue.Init(1, GetMaxCount(), GetKeyPressValue,null);
	}
	
	//获取最大值.
	//根据剩余可兑换的数量计算限定输入的最大值.
	public int GetMaxCount()
	{
		//把允许买的最大值返回.
		if (m_UseModle == 1) {
			// Diamonds into the other currency: remaining cap 50 with rate 10 allows 5 diamonds.
			if (m_TargetType == (int)MiracleEnumType.UIChatGamballingFillType.Diamond) {
				return (int)(ExchangeMaxCurrecy / (DiamondExchangeCrystal));
			} else {
				// Diamonds into coins: remaining cap 10000 with rates 10 and 100 allows 10000 /
				// 1000 = 10 diamonds; integer division drops any remainder.
				return (int)(ExchangeMaxCoin / (DiamondExchangeCrystal * CrystalExchangeGold));
			}
		} else {
			// Crystal mode always divides the coin cap, whatever the target type.
			return (int)(ExchangeMaxCoin / (CrystalExchangeGold));
		}
	}

	//从键盘得到的回调函数.
	public void GetKeyPressValue(int number)
	{
		// Only the amount and the output label change here; the request is sent later from
		// Exchange.
		costCount = (uint)number;
		UpdateExchangeCount();
	}

	//隐藏界面.
	public void Hiden(GameObject go)
	{
		MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UICurrencyExchange);
	}
	//关闭界面.
	public void DoExcute()
	{
		// Hiden does not read its argument, so null is passed.
		Hiden(null);
	}

    //兑换.
	public void Exchange(GameObject go)
	{
		//兑换的间隔.0.5秒.
		if(Time.realtimeSinceStartup - lastClicktTime < 0.5f){
			return;
		}
		lastClicktTime = Time.realtimeSinceStartup;
		DebugUtil.Log("Exchange==== "+costCount.ToString());
        //钻石兑换.
		if(m_UseModle == 1)
		{
			// Not enough diamonds opens a prompt whose confirm action closes this panel and the
			// prompt, and then opens the shop.
			if(costCount > Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket)
			{
				MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, confirm =>
				                                    {
					string numStr = Singleton<MiracleLanguageManager>.Instance.GetText(626);
					confirm.ShowBox(numStr,()=>{
						Hiden(null);
						MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIPromptBox);
						Singleton<MiracleShopData>.Instance.UIShopType = (int)MiracleEnumType.TotalShopType.UIInAppPurchase;
						Singleton<MiracleAllShopData>.Instance.OpenAllShopMenu(MiracleEnumType.TotalShopType.UITreasureMall);
					});
				});
				return;
			}
		}
		else if(m_UseModle == 2)
		{
            //水晶兑换.
			if(costCount > Singleton<MiracleHero>.Instance.OnLineHeroRole.cyanite)
			{
				// Not enough crystals only shows an error tip and keeps the panel open.
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5072), true);
				return;
			}
		}
		// The balance is checked on this side only. costCount is sent as int together with the
		// target type and mode.
		Singleton<MiracleShopData>.Instance.SendQuickExchange(m_TargetType, m_UseModle, (int)costCount, ExchangeSrcType.ExchangeSrcType_RolePanel);
	}
	
	//设置当前钻石或者水晶兑换的数量.
	uint costCount = 1;
	//切换类型钻石或者水晶.
	private int m_UseModle = (int)ItemCoinShopType.itemcoin_cyanite;
	
	public void OnEnable()
	{
		// While the magic-book UI is active, the panel switches to a fixed render queue starting
		// at 4050 so it draws on top of it.
		if(MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIMagicBook))
		{
			UIPanel tempPanel = transform.GetComponent<UIPanel>();
			if(tempPanel!=null)
			{
				tempPanel.renderQueue = UIPanel.RenderQueue.StartAt;
				tempPanel.startingRenderQueue = 4050;
			}
			
		}
	}
	
	public void OnDisable()
	{
		UIPanel tempPanel = transform.GetComponent<UIPanel>();
		if(tempPanel!=null)
		{
			// Restores automatic ordering so the fixed queue does not persist into the next
			// opening.
			tempPanel.renderQueue = UIPanel.RenderQueue.Automatic;
		}
		
	}
}
