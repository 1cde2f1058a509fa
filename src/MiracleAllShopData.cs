/*
 * Singleton that opens the shop-style panels (auction house, treasure mall, black mall, rune
 * mall), shows an info box for an item the player needs, and undoes that linking when the shop is
 * closed. Opening methods record state that closing consumes: LinkType names the panel to show
 * again, callBack is a one-shot action, and curShopType tells CloseOtherPanel which panel to hide.
 * MiracleShopData.UIShopType is also shared. OpenLinkItemInShop writes it before OpenAllShopMenu
 * reads it, and HidenAllShopMenu and CleanData reset it to 2.
 */
using System;
using UnityEngine;

public class MiracleAllShopData : Singleton<MiracleAllShopData>
{
	/// <summary>
	/// Written by OpenLinkItemInShop; nothing in this class reads it back.
	/// </summary>
	public int LinkItemId = 1;
	public bool IsLinkToShop;
	public int IsShowMarketType = 1;
	public bool IsLinkToAuctionHouseToSell;
	private int hidenPos = 2000;
	public MiracleEnumType.UIType LinkType;
	/// <summary>
	/// Pending action run once by HidenAllShopMenu, which then clears it.
	/// </summary>
	public Action callBack;
	private MiracleEnumType.TotalShopType curShopType = MiracleEnumType.TotalShopType.UITreasureMall;

	/// <summary>
	/// Opens the link item in shop.
	/// </summary>
	/// <param name="linkItemId">Link item identifier.</param>
	/// <param name="shopType">Shop type.</param>
	/// <param name="uiShopData">UI shop data is represented by the product ID.</param>
	public void OpenLinkItemInShop(int linkItemId, MiracleEnumType.TotalShopType shopType, int uiShopData = 1)
	{
		// These values are stored before OpenAllShopMenu runs. The treasure, black and rune mall
		// branches read UIShopType, so it must be written first.
		this.IsLinkToShop = true;
		this.LinkItemId = linkItemId;
		Singleton<MiracleShopData>.Instance.UIShopType = uiShopData;
		this.OpenAllShopMenu(shopType);
	}

	/// <summary>
	/// Hidens the type of the link.
	/// </summary>
	public void HidenLinkType()
	{
	}

	/// <param name="type">Type.</param>
	public void SetLinkType(MiracleEnumType.UIType type = MiracleEnumType.UIType.UINone)
	{
		this.LinkType = type;
	}

	/// <summary>
	/// Opens the bag box.
	/// </summary>
	/// <param name="type">Type.</param>
	/// <param name="callback">Callback.</param>
	/// <param name="showBox">If set to <c>true</c> show box.</param>
	public void OpenItemNeedBox(ItemInfo needItem, MiracleEnumType.UIType type = MiracleEnumType.UIType.UINone, Action callback = null, bool showBox = true)
	{
		// UINone keeps any LinkType set earlier, for example by SetLinkType. Only a real panel
		// type replaces it.
		if (type != MiracleEnumType.UIType.UINone){
			LinkType = type;
			}
		// The callback is always overwritten, even with null, so any pending callback is dropped.
		callBack = callback;
		#region{物品信息界面}
		// The delegate runs once the item info panel is shown. It closes the multi-use sub-box and
		// fills the consume box with the needed item.
		MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, delegate(MiracleUIItemBoxInfo m_BoxInfo)
		{
			m_BoxInfo.useMoreBox.Close();
			// 显示UI
			m_BoxInfo.consumInfoBox.ShowItemLinkInfo(needItem,Vector3.zero);
			

			// The close button follows showBox, and the render queue switches to Automatic
			// only when the magic book is not open.
			m_BoxInfo.m_Close.SetActive(showBox);
			// The render queue switches to Automatic only while the magic book is not enabled.
			if (!MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UIMagicBook))
			{
				m_BoxInfo.GetComponent<UIPanel>().renderQueue = UIPanel.RenderQueue.Automatic;
			}
		});
		#endregion
	}

	/// <summary>
	/// Gets or sets the type of the current shop.
	/// </summary>
	/// <value>The type of the current shop.</value>
	public MiracleEnumType.TotalShopType CurShopType
	{
		get { return curShopType; }
		set { curShopType = value; }
	}


	/// <summary>
	/// 打开商店界面 
	/// </summary>
	public void OpenAllShopMenu(MiracleEnumType.TotalShopType type = MiracleEnumType.TotalShopType.UITreasureMall)
	{
		CurShopType = type;
		switch (curShopType)
		{
		case MiracleEnumType.TotalShopType.UIAuctionHouse:
			{
				//Task GetInfo【拍卖行】【拍卖行或商店信息】查询拍卖行更新时间
				Singleton<MiracleTradeData>.Instance.SendMarketUpateTimeMsg();
				// 打开UI显示；
				MiracleUIManager.Instance.ShowPanel<MiracleTradeManager>(MiracleEnumType.UIType.UIAuctionHouse, Vector3.zero, delegate(MiracleTradeManager trade)
				{
					// With the sell flag set, IsShowMarketType is forced to 1 and ShowPanle gets 3
					// as its first argument. Otherwise it gets 2.
					if (Singleton<MiracleAllShopData>.Instance.IsLinkToAuctionHouseToSell)
					{
						Singleton<MiracleAllShopData>.Instance.IsShowMarketType=1;
						trade.ShowPanle(3, 
						                true, 
						                0,
							            true);
					}
					else
					{
						//Task UI【拍卖行】显示拍卖页面，打开拍卖界面显示拍卖列表
						trade.ShowPanle(2, 
						                true, 
						                0,
						                true);
					}
				});
				break;
			}
		case MiracleEnumType.TotalShopType.UITreasureMall:
			{
				Singleton<MiracleShopData>.Instance.ShopType = ShopType.ShopType_Normal;
				//如果消息还没有发就发了
				if (Singleton<MiracleShopData>.Instance.UIShopType != 1)
				{
					Singleton<MiracleShopData>.Instance.SendShopsInfoMsg (Singleton<MiracleShopData>.Instance.UIShopType);
				}
				else
				{
					MiracleUIManager.Instance.ShowPanel<MiracleShopManager> (MiracleEnumType.UIType.UITreasureMall,
					                                                       Vector3.zero, 
					                                                       delegate(MiracleShopManager shopmanger) {
						shopmanger.ShowMainMail (3);
					});
				}
				break;
			}
		case MiracleEnumType.TotalShopType.UIBlackMall:
			{
				Singleton<MiracleShopData>.Instance.ShopType = ShopType.ShopType_Black;
				Singleton<MiracleShopData>.Instance.SendShopsInfoMsg(Singleton<MiracleShopData>.Instance.UIShopType);
				break;
			}
		case MiracleEnumType.TotalShopType.UIRuneMall:
			{
				// The rune mall sets the same black ShopType as the black mall.
				Singleton<MiracleShopData>.Instance.ShopType = ShopType.ShopType_Black;
				Singleton<MiracleShopData>.Instance.SendShopsInfoMsg(Singleton<MiracleShopData>.Instance.UIShopType);
				break;
			}
		}

		Singleton<MiracleAllShopData>.Instance.HidenLinkType();
	}

	/// <summary>
	/// Hidens the all shop menu.
	/// </summary>
	public void HidenAllShopMenu()
	{
		// The linked panel is shown again and LinkType is reset to UINone, so a second close does
		// not restore it twice.
		if (LinkType!=MiracleEnumType.UIType.UINone){
			MiracleUIManager.Instance.ShowGameObject(LinkType);
			// Each link in the spawn pool chain is null-checked before its group is moved back to
			// the origin.
			if (LinkType==MiracleEnumType.UIType.UIPlayerInfo
				&& null!=MiracleUISpawnPool.Instance
				&& null!=MiracleUISpawnPool.Instance.ePool
				&& null!=MiracleUISpawnPool.Instance.ePool.group)
			{
				MiracleUISpawnPool.Instance.ePool.group.localPosition = Vector3.zero;
			}
			LinkType = MiracleEnumType.UIType.UINone;
		}
		Singleton<MiracleShopData>.Instance.UIShopType = 2;
		
		// The auction house is closed here only when the treasure mall is not active and the
		// auction house is.
		if (!MiracleUIManager.Instance.UIIsActive (MiracleEnumType.UIType.UITreasureMall) &&
		   MiracleUIManager.Instance.UIIsActive (MiracleEnumType.UIType.UIAuctionHouse))
		{
			//拍卖行
			var tradeManager = MiracleUIManager.Instance.GetUIRoot<MiracleTradeManager>(MiracleEnumType.UIType.UIAuctionHouse);
			
			// The market's buy object is closed first, and only if the market is active in the
			// hierarchy.
			if (tradeManager.m_Market.gameObject.activeInHierarchy)
			{
				tradeManager.m_Market.CloseBuyItemPetObj(null);
			}
			
			MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIAuctionHouse);
		}
		MiracleUIManager.Instance.ClosePanel (MiracleEnumType.UIType.UITreasureMall);
		
		// If the item info box is still open, its shop item box is moved to x = 280.
		var box = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
		if (null!=box && MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
		{
			box.shopItemBox.transform.localPosition = new Vector3(280, 0, 0);
		}
		
		// The callback runs after the panels are closed, and clearing it means it fires once per
		// registration.
		if (callBack!=null){
			callBack();
			callBack = null;
		}
	}

	/// <summary>
	/// Closes the other panel.
	/// </summary>
	public void CloseOtherPanel()
	{
		// Unlike HidenAllShopMenu, this hides the other shop panel instead of closing it.
		// UIRuneMall has no case, so nothing is hidden for it.
		switch (CurShopType)
		{
		case MiracleEnumType.TotalShopType.UIAuctionHouse:
		{
			//关闭拍卖行情况处理
			if (MiracleUIManager.Instance.UIIsActive (MiracleEnumType.UIType.UITreasureMall)) 
			{
				MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UITreasureMall);
			}
			break;
		}
		case MiracleEnumType.TotalShopType.UIBlackMall:
		case MiracleEnumType.TotalShopType.UITreasureMall:
		{
			if (MiracleUIManager.Instance.UIIsActive (MiracleEnumType.UIType.UIAuctionHouse)) 
			{
				MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIAuctionHouse);
			}
			break;
		}
		}
		HidenLinkType();
	}

	/// <summary>
	/// Cleans the data.
	/// </summary>
	public void CleanData()
	{
		// Returns to the same defaults the close path uses, treasure mall and UIShopType 2.
		CurShopType = MiracleEnumType.TotalShopType.UITreasureMall;
		Singleton<MiracleShopData>.Instance.UIShopType = 2;
	}

	/// <summary>
	/// Opens the item num not enough box.
	/// </summary>
	/// <param name="itemId">Item identifier.</param>
	/// <param name="needNum">Need number.</param>
	/// <param name="uiType">User interface type.</param>
	/// <param name="itemCallback">Item callback.</param>
	/// <param name="showBox">If set to <c>true</c> show box.</param>
	/// <param name="currcyConfirmAction">Currcy confirm action.</param>
	/// <param name="currcyHideAction">Currcy hide action.</param> 
	public void OpenItemNumNotEnoughBox(int itemId, 
	                                    int needNum, 
	                                    MiracleEnumType.UIType uiType = MiracleEnumType.UIType.UINone, 
	                                    Action itemCallback=null,
	                                    bool showBox = true,
	                                    Action currcyConfirmAction=null,
	                                    Action currcyHideAction=null)
	{
		// The info is only used on the non-currency path at the end.
		var info = InfoMgr<ItemInfo>.Instance.GetInfo(itemId) ;
		var num = Singleton<MiracleHero>.Instance.OnLineHeroRole.GetRoleCurrencyOrItem (itemId);
		// Ids 3, 2 and 1 open the exchange box with types 1, 2 and 3. The amount is the shortfall,
		// needNum minus the held count: needing 500 while holding 120 passes 380. If enough is
		// already held, the value passed is zero or negative.
		if (itemId == 3){
			var addGold = needNum - (int)num;
			Singleton<MiracleShopData>.Instance.OpenExChangeBox(addGold, 1, currcyConfirmAction, currcyHideAction);
			return;
		}
		else if (itemId == 2){
			var addZ = needNum - (int)num;
			Singleton<MiracleShopData>.Instance.OpenExChangeBox(addZ, 2, currcyConfirmAction, currcyHideAction);
			return;
		}
		else if (itemId == 1){
			var addG = needNum - (int)num;
			Singleton<MiracleShopData>.Instance.OpenExChangeBox(addG, 3, currcyConfirmAction, currcyHideAction);
			return;
		}
		// Any other id opens the item-need box, passing on uiType, itemCallback and showBox.
		OpenItemNeedBox( info, uiType, itemCallback, showBox );
	}
}
