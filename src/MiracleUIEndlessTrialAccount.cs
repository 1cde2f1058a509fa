/*
 * Shows the end-of-run result panel for an endless trial. SetView takes the end notification and
 * loads a win or failure logo. It also prints the wave reached and builds one cloned reward cell
 * per reward entry. Each time the panel becomes active, a countdown coroutine starts and ticks
 * once per second. When the countdown runs out, or the continue button is pressed, the panel hides
 * itself and closes any open item detail panel. Tapping a reward cell opens the detail panel for
 * the item id that SetItem stored in the cell's name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MiracleUIEndlessTrialAccount : MonoBehaviour
{
	/// <summary>
	/// Cells cloned by SetView. ClearItemList destroys them before each rebuild, so cells from
	/// earlier results do not pile up under the grid.
	/// </summary>
	List<GameObject> lst_RewardItem = new List<GameObject>();

	UITexture texture_Result;

	UILabel label_CountDown;
	UILabel label_ResistCount;

	GameObject go_RewardItem;
	UIGrid grid_Reward;

	/// <summary>
	/// Seconds left on the countdown. It is reset from config each time the coroutine starts.
	/// </summary>
	int iCountDownTime;

	public void Awake()
	{
		OnParseComponent();
	}

	public void OnEnable()
	{
		// The coroutine is started by name so that StopCoroutine with the same name can stop it,
		// both here and in OnClick_Continue. Every activation restarts the countdown from its full
		// value.
		StartCoroutine("StartCountDown");
	}

	public void OnDisable()
	{
		StopCoroutine("StartCountDown");
	}

	public void OnParseComponent()
	{
		texture_Result = transform.FindChild("AccountBG/AccountLogo").GetComponent<UITexture>();
		label_CountDown = transform.FindChild("Label_CountDown").GetComponent<UILabel>();
		label_ResistCount = transform.FindChild("Label_Count").GetComponent<UILabel>();

		grid_Reward = transform.FindChild("RewardList/Grid").GetComponent<UIGrid>();
		go_RewardItem = transform.FindChild("RewardList/Item").gameObject;
		// The template stays inactive, and its clones start inactive too. SetItem activates a
		// clone only when its item id is found in the item config.
		go_RewardItem.SetActive(false);

		UIEventListener.Get(transform.FindChild("UI_Btn_Get").gameObject).onClick = OnClick_Continue;
		UIEventListener.Get(transform.FindChild("Shelter").gameObject).onClick = OnClose_Item;
	}

	public void ClearItemList()
	{
		lst_RewardItem.ForEach(x => { if (null != x) GameObject.Destroy(x); });
		lst_RewardItem.Clear();
	}

	public void SetView(Proto.CmdActivityInstanceEndNtf evt)
	{
		// Cleared first so the previous result's logo is not shown while the new texture loads
		// through the callback.
		texture_Result.mainTexture = null;
		string resName = Convert.ToBoolean(evt.winflag) ? "ui_wininglogo" : "ui_failurelogo";
		MiracleResourceManager.Instance.LoadAssetBundle(resName, MiracleEnumType.TargetType.TEXTURE, typeof(Texture), asset =>
		{
			if (null != asset)
			{
				Texture npcIconTexture = asset as Texture;
				if (null != npcIconTexture)
				{
					texture_Result.mainTexture = npcIconTexture;
				}
				else
				{
					Debug.LogError("cant find npc icon in Resources/Texture/" + resName);
				}
			}
			else
			{
				// When the load returns nothing, the bundle entry is removed from the resource
				// manager, and the logo stays empty.
				MiracleResourceManager.Instance.RemoveLoadAssetBundle(resName, MiracleEnumType.TargetType.TEXTURE, false);
			}
		});

		label_ResistCount.text = Singleton<MiracleLanguageManager>.Instance.GetText(6434, evt.wave);

		// Old cells must go before the new list is built, otherwise rewards from the last run
		// would stay in the grid.
		ClearItemList();
		List<Proto.ActivityRewardItem> rewardList = GetItemList(evt);
		GameObject go = null;
		for (int i = 0; i < rewardList.Count; ++i)
		{
			go = NGUITools.AddChild(grid_Reward.gameObject, go_RewardItem);
			UIEventListener.Get(go).onClick = OnOpen_Item;
			lst_RewardItem.Add(go);
			// The unsigned count is cast to int to match SetItem's signature.
			SetItem(go.transform, rewardList[i].infoId, (int)rewardList[i].count);
		}
		// Asks the grid to re-lay out its new children on its next update.
		grid_Reward.repositionNow = true;

		// If the panel was hidden, activating it here triggers OnEnable, which starts the
		// countdown.
		gameObject.SetActive(true);
	}

	public IEnumerator StartCountDown()
	{
		PVPInstanceInfo trialInfo = InfoMgr<PVPInstanceInfo>.Instance.GetInfo(2);
		// Uses the quit time of config entry 2, or 10 seconds when that entry is missing.
		iCountDownTime = trialInfo == null ? 10 : trialInfo.quitTime;

		// The loop runs while the value is still zero or more. With 10 the label shows 10 down to
		// 0, which is 11 ticks, so about 11 seconds pass before the automatic continue.
		while (iCountDownTime >= 0)
		{
			label_CountDown.text = Singleton<MiracleLanguageManager>.Instance.GetText(729, iCountDownTime);
			yield return new WaitForSeconds(1f);
			iCountDownTime--;
		}
		// Passes null because no button object triggered the call.
		OnClick_Continue(null);
	}

	/// <summary>
	/// 设置物品收集表信息
	/// </summary>
	/// <param name="tr">设置tr的信息</param>
	/// <param name="ItemId">物品id</param>
	/// <param name="ItemNum">物品数量</param>
	public void SetItem(Transform tr, int ItemId, int ItemNum)
	{
		// An item id missing from the config hides the cell and leaves it unfilled.
		ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(ItemId);
		if (info == null)
		{
			tr.gameObject.SetActive(false);
			return;
		}
		else
		{
			tr.gameObject.SetActive(true);
		}
		// The cell name carries the item id, which OnOpen_Item parses back on click.
		tr.name = ItemId.ToString();
		UISprite q = tr.FindChild("Quality").GetComponent<UISprite>();
		UISprite sprite_Icon = tr.FindChild("Icon").GetComponent<UISprite>();
		UILabel txt = tr.FindChild("Label").GetComponent<UILabel>();
		string atlas_name = string.Empty;

		// atlasType values 0 to 3 each pick an atlas. Any other value falls back to the same atlas
		// as 0.
		switch (info.atlasType)
		{
			case 0:
				atlas_name = "ICONAtlas";
				break;
			case 1:
				atlas_name = "PetsUIAtlas";
				break;
			case 2:
				atlas_name = "EquipICONAtlas";
				break;
			case 3:
				atlas_name = "MagicChapterAtlas";
				break;
			default:
				atlas_name = "ICONAtlas";
				break;
		}

		Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(info, sprite_Icon, 0);

		// This callback assigns the atlas and sprite name after the call above has run, so its
		// values are the ones that remain.
		Singleton<MiracleAtlas>.Instance.GetUIAtlas(atlas_name, (UIAtlas atlas) =>
		{
			sprite_Icon.atlas = atlas;
			sprite_Icon.spriteName = info.icon;
		});
		txt.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(ItemId, ItemNum);
		Singleton<ToolHelper>.Instance.SetItemStaticQulity(info.color, q, null);
	}

	public void OnClick_Continue(GameObject go)
	{
		StopCoroutine("StartCountDown");
		this.gameObject.SetActive(false);

		OnClose_Item(null);
	}

	public void OnOpen_Item(GameObject go)
	{
		int itemId = 0;
		// A name that is not a number does nothing, so no detail panel opens.
		if (!int.TryParse(go.name, out itemId))
		{
			return;
		}
		MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, (MiracleUIItemBoxInfo m_BoxInfo) =>
		{
			ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemId);
			m_BoxInfo.consumInfoBox.ShowBagConsumInfo(itemInfo, Vector3.zero);
		});
	}

	public void OnClose_Item(GameObject go)
	{
		MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIItemInfo);
	}

	/// <summary>
	/// Exp comes first as item 10, then coin as item 3 (each only when positive), then every item
	/// from the notification in its order. For example, exp 500, coin 0 and two items give [10×500,
	/// item1, item2].
	/// </summary>
	public List<Proto.ActivityRewardItem> GetItemList(Proto.CmdActivityInstanceEndNtf ntf)
	{
		List<Proto.ActivityRewardItem> infolist = new List<Proto.ActivityRewardItem>();

		if (ntf.pannelShowExp > 0)
		{
			var item = new Proto.ActivityRewardItem();
			item.infoId = 10;
			item.count = (uint)ntf.pannelShowExp;
			infolist.Add(item);
		}
		if (ntf.pannelShowCoin > 0)
		{
			var item = new Proto.ActivityRewardItem();
			item.infoId = 3;
			item.count = (uint)ntf.pannelShowCoin;
			infolist.Add(item);
		}

		if (ntf.panelShowItem.Count > 0)
		{
			infolist.AddRange(ntf.panelShowItem);
		}

		return infolist;
	}
}
