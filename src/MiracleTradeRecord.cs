/*
 * Fills the trade-history list, one pooled MiracleTradeRecordItem row per record in
 * MiracleTradeData.RecordList. Init must run first because it binds the grid, and clicking the
 * background or close button hides the panel. RefreshMenu loads the row prefab once and caches it;
 * SubRefreshMenu then rewrites the existing rows, creates any that are missing, hides the extra
 * ones and re-lays out the grid.
 */
using System.Collections.Generic;

using UnityEngine;
using Proto;

public class MiracleTradeRecord : MonoBehaviour
{
	private GameObject marketRecordItemPrfab;
    private UIGrid marketItemParent;


	List<MiracleTradeRecordItem> ItemList  = new List<MiracleTradeRecordItem>();

	/// <summary>
	/// Binds the grid that SubRefreshMenu needs. Calling RefreshMenu before this leaves
	/// marketItemParent null.
	/// </summary>
	public void Init()
	{
		marketItemParent = transform.Find("Interface_Left/ItemList/Grid").GetComponent<UIGrid>();
		UIEventListener.Get(transform.Find("BG").gameObject).onClick = OnClickHiden;
		UIEventListener.Get(transform.Find("Btn_Closed").gameObject).onClick = OnClickHiden;
	}

	void OnClickHiden ( GameObject go )
	{
		this.gameObject.SetActive(false);
	}

	public void RefreshMenu ()
	{
		// The prefab is loaded only once, and the rows are built inside the load callback, so the
		// refresh waits for the asset.
		if( null == marketRecordItemPrfab)
		{
			MiracleResourceManager.Instance.LoadUIAssetBundle("UI_TradeRecordItem", MiracleEnumType.TargetType.PreLoad, typeof(GameObject), delegate (UnityEngine.Object asset) {
				marketRecordItemPrfab = (GameObject)asset;
				SubRefreshMenu();
			});
		}
		else
		{
			SubRefreshMenu ();
		}
	}


	public void SubRefreshMenu()
	{
		// Rows are reused by index. Row i always shows record i, so existing rows are rewritten
		// and only the shortfall is instantiated.
		for( int i=0;i<Singleton<MiracleTradeData>.Instance.RecordList.Count;i++ )
		{
			if (i<ItemList.Count)
			{
				if (ItemList[i].gameObject.activeInHierarchy == false)
				{
					ItemList[i].gameObject.SetActive(true);
				}
				
				string time = Singleton<ToolHelper>.Instance.ConverToLocalTime (Singleton<MiracleTradeData>.Instance.RecordList [i].time);
				string addStr = string.Empty;
				// Record type 1 uses the item's name wrapped in its quality colour and closed with
				// NGUI's "[-]" tag. Type 2 uses the pet's name, and any other type is treated as a
				// horse.
				if(Singleton<MiracleTradeData>.Instance.RecordList[i].type == 1)
				{
					ItemInfo itemInfo=InfoMgr<ItemInfo>.Instance.GetInfo((int)Singleton<MiracleTradeData>.Instance.RecordList[i].itemInfoId);
					addStr = Singleton<ToolHelper>.Instance.GetRGBStringColor (itemInfo.color) +Singleton<MiracleLanguageManager>.Instance.GetText(itemInfo.nameID)+"[-]";
				}
				else if(Singleton<MiracleTradeData>.Instance.RecordList[i].type == 2)
				{
					PetInfo petinfo = InfoMgr<PetInfo>.Instance.GetInfo((int)Singleton<MiracleTradeData>.Instance.RecordList[i].petInfoId);
					addStr = Singleton<MiracleLanguageManager>.Instance.GetText(petinfo.nameId);
				}
				else
				{
					HorseInfo horseinfo =  InfoMgr<HorseInfo>.Instance.GetInfo((int)Singleton<MiracleTradeData>.Instance.RecordList[i].horseInfoId);
					addStr = Singleton<MiracleLanguageManager>.Instance.GetText(horseinfo.nameID);
				}
				string info = Singleton<MiracleLanguageManager>.Instance.GetText(772,time,
				                                                                 addStr,Singleton<MiracleTradeData>.Instance.RecordList[i].count.ToString(),Singleton<MiracleTradeData>.Instance.RecordList[i].ticket.ToString(),
				                                                                 Singleton<MiracleTradeData>.Instance.RecordList[i].tax.ToString());
				ItemList[i].InitInfo(info, i);
			}
			else
			{
				// A new row is parented to the grid and its scale reset to one, then added to
				// ItemList so later refreshes reuse it.
				GameObject tmpItem = MiracleResourceManager.Instance.Instantiate(marketRecordItemPrfab, "UI_TradeRecordItem");
				tmpItem.transform.parent = marketItemParent.transform;
				tmpItem.transform.localScale = Vector3.one;
				MiracleTradeRecordItem tmpInfo = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleTradeRecordItem>(tmpItem);
				string time = Singleton<ToolHelper>.Instance.ConverToLocalTime (Singleton<MiracleTradeData>.Instance.RecordList [i].time);
				string addStr = string.Empty;
				if(Singleton<MiracleTradeData>.Instance.RecordList[i].type == 1)
				{
					ItemInfo itemInfo=InfoMgr<ItemInfo>.Instance.GetInfo((int)Singleton<MiracleTradeData>.Instance.RecordList[i].itemInfoId);
					addStr = Singleton<ToolHelper>.Instance.GetRGBStringColor (itemInfo.color) +Singleton<MiracleLanguageManager>.Instance.GetText(itemInfo.nameID)+"[-]";
				}
				else if(Singleton<MiracleTradeData>.Instance.RecordList[i].type == 2)
				{
					PetInfo petinfo = InfoMgr<PetInfo>.Instance.GetInfo((int)Singleton<MiracleTradeData>.Instance.RecordList[i].petInfoId);
					addStr = Singleton<MiracleLanguageManager>.Instance.GetText(petinfo.nameId);
				}
				else
				{
					HorseInfo horseinfo =  InfoMgr<HorseInfo>.Instance.GetInfo((int)Singleton<MiracleTradeData>.Instance.RecordList[i].horseInfoId);
					addStr = Singleton<MiracleLanguageManager>.Instance.GetText(horseinfo.nameID);
				}
				string info = Singleton<MiracleLanguageManager>.Instance.GetText(772,time,
				                                                                 addStr,Singleton<MiracleTradeData>.Instance.RecordList[i].count.ToString(),Singleton<MiracleTradeData>.Instance.RecordList[i].ticket.ToString(),
				                                                                 Singleton<MiracleTradeData>.Instance.RecordList[i].tax.ToString());
				tmpInfo.InitInfo(info, i);
				ItemList.Add(tmpInfo);
			}
		}
		// Rows past the current record count are deactivated, not destroyed, so a shorter list
		// keeps its spare rows for later.
		for( int i=Singleton<MiracleTradeData>.Instance.RecordList.Count;i<ItemList.Count;i++ )
		{
			if (ItemList[i].gameObject.activeInHierarchy == true)
			{
				ItemList[i].gameObject.SetActive(false);
			}
		}

		// The grid is repositioned immediately rather than waiting for the next frame, then the
		// enclosing scroll view is reset to its starting position.
		marketItemParent.repositionNow = true;
		marketItemParent.Reposition();
		marketItemParent.transform.parent.GetComponent<UIScrollView>().ResetPosition();
	}
}
