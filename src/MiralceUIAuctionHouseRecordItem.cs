/*
 * Fills one auction trade-history row from an AuctionTradeLog. InitInfo runs Init once on first
 * use to cache the child widgets, then sets the activity name from the log's activity id. Only
 * when the item info is found does it write the item name with count, the colour and the trade
 * time. For trade type 2 it shows the tips object instead of the price block. Otherwise it shows
 * the price, with a currency sprite and text entry chosen by whether the type is 0. A missing item
 * only logs, leaving the item-related labels as they were.
 */
using UnityEngine;
using Proto;
public class MiralceUIAuctionHouseRecordItem : MonoBehaviour
{
	private UILabel nameLab;
	private UILabel itemNameLab;
	private UISprite moneySpr;
	private UILabel priceLab;

	private UILabel lastTimeLab;
	private GameObject globalTipsObj;
	private GameObject normalTipsObj;
	/// <summary>
	/// Sprite names for the currency icon: the first for trade type 0, the second for every other
	/// non-2 type.
	/// </summary>
	private string ticketName = "Currency_Diamond";
	private string bindTicketName = "Currency_CrystalIcon";

	private bool haveInit = false;
	public void Init()
	{

		this.haveInit = true;

		var trans = transform;
		nameLab = trans.Find ("Label_InstanceName").GetComponent<UILabel> ();
		itemNameLab = trans.Find ("Label_ItemName").GetComponent<UILabel> ();
		moneySpr = trans.Find ("Price/Coin").GetComponent<UISprite> ();
		priceLab = trans.Find ("Price/Coin/Label").GetComponent<UILabel> ();

		lastTimeLab = trans.Find ("Label_Day").GetComponent<UILabel> ();

		globalTipsObj = trans.Find ("Label_Tips").gameObject;
		normalTipsObj = trans.Find ("Price").gameObject;
	}

	public void InitInfo(AuctionTradeLog log)
	{
		if(!haveInit){
			Init();
		}
		nameLab.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText (Singleton<MiracleShopData>.Instance.GetActiveNameID(log.actId));
		var itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo((int)log.itemInfoId);
		if (itemInfo != null) {
			// The count is appended after an "x", so a count of 3 gives the item name followed by
			// "x3".
			itemNameLab.text = Singleton<MiracleLanguageManager>.Instance.GetText (itemInfo.nameID) + "x" + log.count;
			itemNameLab.color = Singleton<ToolHelper>.Instance.GetRGBColor (itemInfo.color);
			DebugUtil.Log ("tradeTime "+log.tradeTime);

			lastTimeLab.text = Singleton<ToolHelper>.Instance.ConverToLocaltime (log.tradeTime);
			// Type 2 swaps the price block for the tips label; activeInHierarchy is also false
			// under an inactive parent, so SetActive may still be called then.
			if (log.tradeType == 2) {
				if(normalTipsObj.activeInHierarchy){
					normalTipsObj.SetActive(false);
				}
				if(!globalTipsObj.activeInHierarchy){
					globalTipsObj.SetActive(true);
				}
			} else {
				if(!normalTipsObj.activeInHierarchy){
					normalTipsObj.SetActive(true);
				}
				if (log.tradeType == 0) {
					// The sprite is written only when its name differs.
					if(!moneySpr.spriteName.Equals(ticketName)){
						moneySpr.spriteName = ticketName;
					}
				
					// The price is passed as the argument to a localized text entry, and each
					// currency uses its own entry.
					priceLab.text = Singleton<MiracleLanguageManager>.Instance.GetText (5624,log.tradePrice.ToString());
				} else {
					if(!moneySpr.spriteName.Equals(bindTicketName)){
						moneySpr.spriteName = bindTicketName;
					}
					priceLab.text = Singleton<MiracleLanguageManager>.Instance.GetText (5623,log.tradePrice.ToString());
				}
				if(globalTipsObj.activeInHierarchy){
					globalTipsObj.SetActive(false);
				}

			}


		} else {
			DebugUtil.Log ("cant find  " + log.itemInfoId);
		}
	}
	
}
