/*
 * Shows the Loland City end-of-battle panel. SetView loads a win or failure logo and prints the
 * winning alliance, the player's score and rank. It then builds one cloned reward cell per entry
 * from GetItemList. Each time the panel becomes active, a per-second countdown starts. When the
 * countdown ends, or the button is pressed, the panel hides itself and closes the item detail
 * panel. Tapping a cell opens item details for the id that SetItem wrote into the cell's name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MiracleUILolandCityAccount : MonoBehaviour
{
	/// <summary>
	/// One reward row with a ulong count, so the total exp and the notification's item counts share
	/// one shape.
	/// </summary>
	public struct LoLanItem
	{
		public int infoId;
		public ulong num;
	}

	/// <summary>
	/// Clones from the last SetView, destroyed by ClearItemList before the next build.
	/// </summary>
	List<GameObject> lst_RewardItem = new List<GameObject>();

	UITexture texture_Result;

	UILabel label_CountDown;
	UILabel label_WinAlliance;
	UILabel label_MyScore;
	UILabel label_MyRank;

	GameObject go_RewardItem;
	UIGrid grid_Reward;	//奖励表

	int iCountDownTime;

	public void Awake()
	{
		OnParseComponent();
	}

	public void OnEnable()
	{
		// Started by name so that OnDisable and OnClick_Continue can stop it by the same name.
		// Each activation restarts it from the full time.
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
		label_WinAlliance = transform.FindChild("Label_WinAlliance/Label").GetComponent<UILabel>();
		label_MyScore = transform.FindChild("Label_MyScore/Label").GetComponent<UILabel>();
		label_MyRank = transform.FindChild("Label_MyRank/Label").GetComponent<UILabel>();

		grid_Reward = transform.FindChild("RewardItem").GetComponent<UIGrid>();
		go_RewardItem = transform.FindChild("RewardItem/Item01").gameObject;
		// The template stays hidden. Clones start inactive, and SetItem activates only those whose
		// item id is known.
		go_RewardItem.SetActive(false);
		UIEventListener.Get(transform.FindChild("UI_Btn_Get").gameObject).onClick = OnClick_Continue;
	}

	public void ClearItemList()
	{
		lst_RewardItem.ForEach(x => { if (null != x) GameObject.Destroy(x); });
		lst_RewardItem.Clear();
	}

	public void SetView(MiracleCmdLolandCityInstance_EndNtfEvt evt)
	{
		// Cleared so the last logo does not show while the new one loads.
		texture_Result.mainTexture = null;
		string resName = evt.ntf.result ? "ui_wininglogo" : "ui_failurelogo";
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
				// When nothing loads, the bundle entry is removed and the logo stays empty.
				MiracleResourceManager.Instance.RemoveLoadAssetBundle(resName, MiracleEnumType.TargetType.TEXTURE, false);
			}
		});

		// The winning guild name arrives as bytes and is turned into text by ToolHelper.
		label_WinAlliance.text = Singleton<ToolHelper>.Instance.ConvertByteToString(evt.ntf.winGuildName);
		label_MyScore.text = evt.ntf.score.ToString();
		label_MyRank.text = evt.ntf.rank.ToString();

		// Earlier cells are destroyed before building, so repeated results do not pile up.
		ClearItemList();

		List<LoLanItem> rewardList = GetItemList(evt.ntf);
		GameObject go = null;
		for (int i = 0; i < rewardList.Count; ++i)
		{
			go = NGUITools.AddChild(grid_Reward.gameObject, go_RewardItem);
			UIEventListener.Get(go).onClick = OnOpen_Item;
			lst_RewardItem.Add(go);
			SetItem(go.transform, rewardList[i].infoId, rewardList[i].num);
		}
		grid_Reward.repositionNow = true;

		// If the panel was hidden, this activation runs OnEnable and starts the countdown.
		gameObject.SetActive(true);
	}

	public IEnumerator StartCountDown()
	{
		PVPInstanceInfo loLanInfo = InfoMgr<PVPInstanceInfo>.Instance.GetInfo(2);
		// Reads the quit time of config entry 2, the same entry the endless trial panel uses, with
		// a default of 10 seconds.
		iCountDownTime = loLanInfo == null ? 10 : loLanInfo.quitTime;

		// Counts down to zero inclusive. With a quit time of 5 the label shows 5, 4, 3, 2, 1, 0,
		// and the panel continues after about 6 seconds.
		while (iCountDownTime >= 0)
		{
			label_CountDown.text = Singleton<MiracleLanguageManager>.Instance.GetText(729, iCountDownTime);
			yield return new WaitForSeconds(1f);
			iCountDownTime--;
		}

		// Called with null because no button triggered it.
		OnClick_Continue(null);
	}

	/// <summary>
	/// 设置物品收集表信息
	/// </summary>
	/// <param name="tr">设置tr的信息</param>
	/// <param name="ItemId">物品id</param>
	/// <param name="ItemNum">物品数量</param>
	public void SetItem(Transform tr,int ItemId,ulong ItemNum)
	{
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
		// The id stored in the name is what OnOpen_Item parses on click.
		tr.name = ItemId.ToString();
		UISprite q = tr.FindChild("Quality").GetComponent<UISprite>();
		UISprite sprite_Icon = tr.FindChild("Icon").GetComponent<UISprite>();
		UILabel txt = tr.FindChild("Label").GetComponent<UILabel>();
		string atlas_name = string.Empty;

		// atlasType values 0 to 3 each choose an atlas, and any other value uses the same atlas as
		// 0.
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

		// The callback sets the atlas and sprite name after the call above, so its values are what
		// remain.
		Singleton<MiracleAtlas>.Instance.GetUIAtlas(atlas_name, (UIAtlas atlas) =>
		{
			sprite_Icon.atlas = atlas;
			sprite_Icon.spriteName = info.icon;
		});
		// The full ulong count is passed on without narrowing.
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
		// Cells whose names do not parse as numbers open nothing.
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
	/// Total exp comes first as item 10 when positive, then one row per notification item. For
	/// example, exp 300 and two items give [10×300, item1, item2].
	/// </summary>
	public List<LoLanItem> GetItemList(Proto.CmdLuoLanInstanceEndNtf ntf)
	{
		List<LoLanItem> infolist = new List<LoLanItem>();

		if (ntf.totalExp > 0)
		{
			LoLanItem item = new LoLanItem();
			item.infoId = 10;
			item.num = ntf.totalExp;
			infolist.Add(item);
		}

		// Count is read directly, so the items list must not be null.
		if (ntf.items.Count > 0)
		{
			ntf.items.ForEach(x =>
				{
					LoLanItem item = new LoLanItem();
					item.infoId = x.infoId;
					item.num = x.count;
					infolist.Add(item);
				});
		}

		return infolist;
	}
}
