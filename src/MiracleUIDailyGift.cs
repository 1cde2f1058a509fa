/*
 * Shows the daily gift offers that match the hero's server level and updates them when purchase
 * results arrive. Init runs once, from Awake or CreatList, registers the handler for event 6409
 * and reads the last refresh time and the purchase records held by MiracleUIFunction. Start builds
 * the list, loading the item prefab on first use. dailyItems is filled by CreateItemList and
 * indexed by OnVipBuyDailyGiftRes, so its order decides which entry a purchase result updates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Net;
using Proto;
using ProtoBuf;
using UnityEngine;

public class MiracleUIDailyGift : MonoBehaviour
{
	public Transform Grid;
	private List<MiracleDailyGiftItem> dailyItems = new List<MiracleDailyGiftItem>();
	/// <summary>
	/// Init makes this refer to the same dictionary object as MiracleUIFunction.allRecords, so
	/// writes through either name are seen by both.
	/// </summary>
	private Dictionary<int, bool> hasGetItemDic = new Dictionary<int, bool>();
	private GameObject dailyItemPrb;
	private bool isInit = false;
	private uint lastRefreshTime;
	private Transform trans;

	public void Awake()
	{
		Init();
	}

	public void Init()
	{
		// Both Awake and CreatList call Init, so this guard keeps the 6409 handler from being
		// registered twice.
		if (!isInit)
		{
			isInit = true;
			trans = base.transform;
			Grid = trans.FindChild("List/Grid");
			EventDispatcher.Instance.AddEventListener(6409, OnVipBuyDailyGiftRes);
			dailyItems.Clear();
			hasGetItemDic.Clear();
			var infoDic = InfoMgr<DailyGiftInfo>.Instance.InfoDic;
			lastRefreshTime = MiracleUIFunction.vipDailyGiftDataNtf.lastGiftRefreshTime;
			hasGetItemDic = MiracleUIFunction.allRecords;
		}
	}

	public void OnEnable()
	{
		MiracleUIFunction.DailyGifPanleHasOpened = true;
		if (Singleton<MiracleUIPreferenceMessage>.Instance != null)
		{
			Singleton<MiracleUIPreferenceMessage>.Instance.SetPreferenceTips();
		}
		MiracleEventCenter.Instance.Publish<MiracleUIPerferenceEvt>(null, new MiracleUIPerferenceEvt());
	}


	public void Start()
	{
		dailyItems.Clear();
		StartCoroutine(CreatList());
	}

	public void SetData()
	{
		var infoDic = InfoMgr<DailyGiftInfo>.Instance.InfoDic;
		var index = 0;
		foreach (var item in infoDic)
			if (item.Value != null)
				++index;
	}

	public IEnumerator CreatList()
	{
		Init();
		yield return new WaitForEndOfFrame();
		if (dailyItemPrb == null)
		{
			// The prefab is loaded only the first time. LoadDailyItemCallBack caches it in dailyItemPrb and builds
			// the list; later calls reuse the cached prefab.
			MiracleResourceManager.Instance.LoadUIAssetBundle("MiracleDailyGiftItem",
				MiracleEnumType.TargetType.SYSTEM_SLOW_Other, typeof(GameObject),
				LoadDailyItemCallBack);
		}
		else
		{
			CreateItemList();
		}
	}

	public void CreateItemList()
	{
		dailyItems.Clear();
		// Old entries are destroyed and the list is cleared, so a rebuild never leaves duplicates.
		Singleton<ToolHelper>.Instance.DestroyTransChilds(Grid);
		var infoDic = InfoMgr<DailyGiftInfo>.Instance.InfoDic;
		DebugUtil.Log("世界等级:" +
		              Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel.ToString());

		// A gift is shown only when its inclusive server-level range contains the hero's level:
		// level 50 matches a range of 40 to 60 but not 51 to 60.
		foreach (var lastInfo in infoDic)
			if (Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel >= lastInfo.Value.minServerLv &&
			    Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel <= lastInfo.Value.maxServerLv)
				if (Grid != null)
				{
					var gameObject = Instantiate(dailyItemPrb) as GameObject;
					gameObject.transform.localPosition = new Vector3(5000, 0, 0);
					var component =
						Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleDailyGiftItem>(gameObject);
					component.Init();
					dailyItems.Add(component);
					gameObject.transform.parent = Grid;
					gameObject.transform.localScale = Vector3.one;
					gameObject.transform.localPosition = Vector3.zero;
					gameObject.name = lastInfo.Value.id.ToString();
					component.SetData(lastInfo.Value);
					// A gift counts as bought when allRecords holds true under its giftType. A
					// bought entry gets a grayed atlas, a disabled collider and hasBuy set, so it
					// cannot be clicked again.
					if (MiracleUIFunction.allRecords.ContainsKey(lastInfo.Value.giftType) &&
					    MiracleUIFunction.allRecords[lastInfo.Value.giftType])
					{
						component.btnBuySprite.atlas =
							Singleton<ToolHelper>.Instance.ReplaceAtlasGray(component.btnBuySprite.atlas);
						component.btnBoxCol.enabled = false;
						component.hasBuy = true;
					}
					else
					{
						component.lastBuyDailyGiftTime = lastRefreshTime;
					}
				}
		Grid.GetComponent<UIGrid>().Reposition();
	}

	public void SetParents(Transform child, Transform parent)
	{
		// With no parent, the child is destroyed rather than left detached.
		if (parent == null)
		{
			if (child != null)
			{
				Destroy(child.gameObject);
			}
		}
		else
		{
			child.parent = parent;
			child.localScale = Vector3.one;
			child.localPosition = Vector3.zero;
		}
	}

	public void SendVipBuyRecordReq()
	{
		var data = new CmdVipDailyGiftDataReq();
		// The empty request is wrapped with its message id before NetClient sends it.
		var data2 = BaseMessage.Instance.GetData(data, (int)MessageID.ID_CmdVipDailyGiftDataReq);
		NetClient.Instance.SendData(data2, true);
	}

	public void OnVipBuyDailyGiftRes(NetMsg msg)
	{
		using (var memStream = new MemoryStream(msg.data))
		{
			var cmdVipBuyDailyGiftRes = Serializer.Deserialize<CmdVipBuyDailyGiftRes>(memStream);
			DebugUtil.Log("id：" + cmdVipBuyDailyGiftRes.record.id + " buyFlag:" + cmdVipBuyDailyGiftRes.record.buyFlag);
			// The buy flag is stored in the shared records under the record id.
			MiracleUIFunction.allRecords[cmdVipBuyDailyGiftRes.record.id] = cmdVipBuyDailyGiftRes.record.buyFlag;
			var index = 0;
			// Maps the record id onto slot 1 to 3. Ids 1 to 3 map to themselves, and larger ids
			// wrap by three, with remainder 0 meaning 3. For example, id 5 gives slot 2 and id 6
			// gives slot 3. Id 0 gives slot 0, which the check below rejects.
			if (cmdVipBuyDailyGiftRes.record.id > 3)
			{
				index = (int)(cmdVipBuyDailyGiftRes.record.id % 3);
				if (index == 0)
				{
					index = 3;
				}
			}
			else
			{
				index = (int)cmdVipBuyDailyGiftRes.record.id;
			}
			if (index - 1 < 0 || index - 1 > 3)
			{
				return;
			}
			// Only the matching entry is updated in place; the list is not rebuilt.
			dailyItems[index - 1].OnBuySuccessCallBack();
			if (Singleton<MiracleUIPreferenceMessage>.Instance != null)
			{
				Singleton<MiracleUIPreferenceMessage>.Instance.SetPreferenceTips();
			}
			MiracleEventCenter.Instance.Publish<MiracleUIPerferenceEvt>(null, new MiracleUIPerferenceEvt());
		}
	}

	public void OnBgClick(GameObject go)
	{
		if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
		{
			var uiroot =
				MiracleUIManager.Instance
					.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
			uiroot.Close();
		}
	}


	public void OnDestroy()
	{
		// Clears the state and removes the 6409 handler added in Init, so a destroyed panel no
		// longer receives purchase results.
		isInit = false;
		dailyItems.Clear();
		EventDispatcher.Instance.RemoveEventListener(6409, OnVipBuyDailyGiftRes);
	}

	private void LoadDailyItemCallBack(UnityEngine.Object asset)
	{
		dailyItemPrb = (GameObject) asset;
		CreateItemList();
	}
}
