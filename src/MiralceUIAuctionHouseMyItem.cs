/*
 * Fills one auction-listing row from an AuctionEntry and then counts down its remaining time every
 * frame. InitInfo runs Init once on first use to cache the child widgets. It then writes the icon,
 * quality frame, name, price pair, bidder name and count, and turns the auction end time into
 * seconds left relative to server time. Update ticks that value down locally about once per second
 * and writes it to the time label, clearing the label when it reaches zero.
 */
using UnityEngine;

public class MiralceUIAuctionHouseMyItem : MonoBehaviour
{
	private UISprite iconSpr;
	private UISprite iconBgSpr;
	private UILabel nameLab;
	private UILabel curPriceLab;
	private UILabel playerNameLab;
	private UILabel lastTimeLab;
	private UILabel countLab;
	private bool haveInit = false;

	private uint lastTime = 0;
	private float dealTime = 0;

	public void Init()
	{
		// Set before the lookups; if a child path is missing, Find returns null and the
		// GetComponent call throws, so the prefab must contain every path below.
		haveInit = true;
	
		var trans = transform;
		iconSpr = trans.Find ("ItemFrame/ICON").GetComponent<UISprite> ();
		iconBgSpr = trans.Find ("ItemFrame/Quality").GetComponent<UISprite> ();
		nameLab = trans.Find ("Label_Name").GetComponent<UILabel> ();
		curPriceLab = trans.Find ("Bidding/Coin/Label").GetComponent<UILabel> ();
		playerNameLab = trans.Find ("Player/Label_Player").GetComponent<UILabel> ();
		lastTimeLab = trans.Find ("Label_Time").GetComponent<UILabel> ();
		countLab = trans.Find ("ItemFrame/Label").GetComponent<UILabel> ();
	}

	public void InitInfo(Proto.AuctionEntry entry)
	{
		if(!haveInit){
			Init();
		}

		// With no item, nothing is written, so the row keeps the values and countdown from its
		// previous entry.
		if (entry.smpItem != null) {
			var itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo (entry.smpItem.infoId);
			Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType (itemInfo, iconSpr, 0);
			if (iconSpr.transform.FindChild ("UI_PetLock") != null) {
				if (itemInfo.atlasType == 1) {
					iconSpr.transform.FindChild ("UI_PetLock").gameObject.SetActive (true);
				} else {
					iconSpr.transform.FindChild ("UI_PetLock").gameObject.SetActive (false);
				}
			}
			iconSpr.spriteName = itemInfo.icon;
			Singleton<ToolHelper>.Instance.SetItemStaticQulity (itemInfo.color, iconBgSpr, null);
			nameLab.text = Singleton<MiracleLanguageManager>.Instance.GetText (itemInfo.nameID);
			nameLab.color = Singleton<ToolHelper>.Instance.GetRGBColor (itemInfo.color);
			// Shown as compete/secret, for example 100/120; the colour is green when the secret
			// price covers the compete price (120 >= 100) and red otherwise (150/120).
			curPriceLab.text = entry.competePrice.ToString ()+"/"+entry.secretPrice.ToString();
			curPriceLab.color = entry.secretPrice>=entry.competePrice?Color.green:Color.red;
			playerNameLab.text = Singleton<ToolHelper>.Instance.ConvertByteToString(entry.competeRoleName);
			countLab.text = entry.smpItem.count.ToString();
			// End time is start plus duration, for example 1000 + 3600 = 4600; at server time 4000
			// this leaves 600 seconds. The comparison comes first because lastTime is unsigned and
			// a negative difference would wrap.
			var time = entry.auctionTime + entry.auctionDisTime;
			if (time > Singleton<MiracleTime>.Instance.CurServerTime) {
				lastTime = time - Singleton<MiracleTime>.Instance.CurServerTime;

			} else {
				lastTime = 0;
				lastTimeLab.text = string.Empty;
			}
		
		}

	}

	void Update()
	{
		// Checked only every fifth frame and only after more than one real second, so ticks can
		// lag slightly; realtimeSinceStartup is unaffected by timeScale.
		if (Time.frameCount % 5 == 0) {
			if (Time.realtimeSinceStartup - dealTime > 1) {
				if (lastTime > 0) {
					dealTime = Time.realtimeSinceStartup;
					lastTimeLab.text = Singleton<ToolHelper>.Instance.ConverToLocalSecondTime (lastTime);
					// Counted down locally after InitInfo; server time is not read again until the
					// next InitInfo call.
					lastTime--;
				} else {
					lastTimeLab.text = string.Empty;
				}
			}
		}
	}

	public void OnClickShowItemInfo (GameObject go)
	{
	}
}
