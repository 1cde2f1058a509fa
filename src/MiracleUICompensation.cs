/*
 * Lists pending reward entries in a popup, up to maxCount of them, and reuses row objects through
 * a simple pool. Each rebuild happens when the panel is enabled, on the instance-reward event, and
 * on three network reward responses. It moves every visible row into the cache, then pops rows for
 * event-instance rewards, then team-instance rewards, then one melee entry, in that order. If
 * MiracleEventClick reports no reward, the panel closes itself instead. Listeners are added on
 * enable and removed on disable, and each close path also closes the item box.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Proto;
using System.Linq;
public class MiracleUICompensation : MonoBehaviour
{
	public UIGrid itemParent;
	public UIScrollView itemScroll;
	public MiracleUICompensationItem prefab_Item;

	/// <summary>
	/// Cap shared across all reward sources; with 18 event rewards and 5 team rewards, only 2 team
	/// rows are added and the melee row is skipped.
	/// </summary>
	public int maxCount = 20;

	/// <summary>
	/// Rows shown by the latest rebuild.
	/// </summary>
	public List<MiracleUICompensationItem> curItemList = new List<MiracleUICompensationItem>();
	/// <summary>
	/// Hidden rows waiting for reuse by PopItem.
	/// </summary>
	public List<MiracleUICompensationItem> cacheItemList = new List<MiracleUICompensationItem>();

	public void Awake()
	{
		itemParent = transform.FindChild("TeamPopup/UI_PopupBG/Grid/Grid").GetComponent<UIGrid>();
		itemScroll = transform.FindChild("TeamPopup/UI_PopupBG/Grid").GetComponent<UIScrollView>();
		prefab_Item = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUICompensationItem>(transform.FindChild("TeamPopup/UI_PopupBG/Grid/Grid/MiracleCompensationItem").gameObject);
		prefab_Item.gameObject.SetActive(false);
		// Moves the template out of the grid so the grid does not lay it out; clones are still
		// added under itemParent.
		prefab_Item.transform.parent = transform;
		UIEventListener.Get(transform.FindChild("TeamPopup/UI_PopupBG/UI_BtnClosed").gameObject).onClick = OnClick_UI_BtnClosed;
		UIEventListener.Get(transform.FindChild("TeamPopup/UI_PopupBG/BG/BG01").gameObject).onClick = OnClick_BG;
		UIEventListener.Get(transform.FindChild("TeamPopup/UI_PopupBG/BG/BG02").gameObject).onClick = OnClick_BG;
		UIEventListener.Get(transform.FindChild("TeamPopup/Btn_Clear").gameObject).onClick = OnClick_Btn_Clear;
		UIEventListener.Get(transform.FindChild("TeamPopup/Sprite_Shelter").gameObject).onClick = OnClick_Sprite_Shelter;
	}
	public void OnEnable()
	{
		// Rebuilds before the listeners are added, so the panel shows current data as soon as it
		// opens.
		RefershUI();
		MiracleEventCenter.Instance.Register<MiracleInstanceRewardEvt>(OnInstanceRewardEvt);

		Net.EventDispatcher.Instance.AddEventListener((int)Proto.InstanceCode.CmdTeamInstanceGetReward, TeamInstanceGetRewardRes);
		Net.EventDispatcher.Instance.AddEventListener((int)Proto.InstanceCode.CmdActivityInstanceRewardRes, ActivityInstanceRewardRes);
		Net.EventDispatcher.Instance.AddEventListener((int)Proto.InstanceCode.CmdMeleeInstanceRewardGetRes, OnCmdMeleeInstance_RewardGetRes);
	}
	public void OnDisable()
	{
		MiracleEventCenter.Instance.Unregister<MiracleInstanceRewardEvt>(OnInstanceRewardEvt);

		Net.EventDispatcher.Instance.RemoveEventListener((int)Proto.InstanceCode.CmdTeamInstanceGetReward, TeamInstanceGetRewardRes);
		Net.EventDispatcher.Instance.RemoveEventListener((int)Proto.InstanceCode.CmdActivityInstanceRewardRes, ActivityInstanceRewardRes);
		Net.EventDispatcher.Instance.RemoveEventListener((int)Proto.InstanceCode.CmdMeleeInstanceRewardGetRes, OnCmdMeleeInstance_RewardGetRes);
	}
	public void OnClick_Sprite_Shelter(GameObject go)
	{
		MiracleUIManager.Instance.CloseItemBox();
	}
	public void OnClick_Btn_Clear(GameObject go)
	{
		MiracleUIManager.Instance.CloseItemBox();
		MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UICompensation);
	}
	public void OnClick_BG(GameObject go)
	{
		MiracleUIManager.Instance.CloseItemBox();
	}
	public void OnClick_UI_BtnClosed(GameObject go)
	{
		MiracleUIManager.Instance.CloseItemBox();
		MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UICompensation);
	}
	public void OnInstanceRewardEvt(object sender, MiracleInstanceRewardEvt evt)
	{
		RefershUI();
	}

	public void OnCmdMeleeInstance_RewardGetRes(Net.NetMsg msg)
	{
		RefershUI();
	}

	public void ActivityInstanceRewardRes(Net.NetMsg msg)
	{
		RefershUI();
	}

	public void TeamInstanceGetRewardRes(Net.NetMsg msg)
	{
		RefershUI();
	}

	public void PushItem()
	{
		foreach (var item in curItemList)
		{
			cacheItemList.Add(item);
			// Hides each row as it moves to the cache; the current list is then emptied so the
			// rebuild starts from zero.
			item.transform.transform.gameObject.SetActive(false);
		}
		curItemList.Clear();
	}
	public void RefershUI()
	{
		// When the click manager exists and GetReward reports nothing to claim, the panel closes
		// and no rows are built.
		if (MiracleEventClick.Instance != null && !MiracleEventClick.Instance.GetReward(InstanceType.InstanceType_None, 0))
		{
			OnClick_UI_BtnClosed(null);
			return;
		}

		// Every rebuild starts by recycling all rows, so rows are never duplicated across calls.
		PushItem();
		if (Singleton<MiracleEventMessage>.Instance.reward)
		{
			var infos = Singleton<MiracleEventMessage>.Instance.EventInstanceInfo;

			for (int i = 0; i < infos.Count; i++)
			{
				// Only entries flagged as rewarded get a row, and only while the cap is not
				// reached.
				if (infos[i].reward && curItemList.Count < maxCount)
				{
					var item = PopItem();
					item.SetData(infos[i]);
					curItemList.Add(item);
				}
			}
		}
		if (Singleton<MiracleTeamInstanceMessage>.Instance.isReward && curItemList.Count < maxCount)
		{
			var tInfos = Singleton<MiracleTeamInstanceMessage>.Instance.TeamInstanceInfo;
			for (int i = 0; i < tInfos.Count; i++)
			{
				if (tInfos[i].instanceInfo.reward && curItemList.Count < maxCount)
				{
					var Info = tInfos[i].instanceInfo;
					var item = PopItem();
					item.SetData(Info);
					curItemList.Add(item);
				}
			}
		}

		// The melee source adds at most one row, keyed by instance type instead of instance data.
		if (Singleton<MiracleMeleeInstanceMessage>.Instance.isReward && curItemList.Count < maxCount)
		{
			var item = PopItem();
			item.SetData(InstanceType.InstanceType_Melee);
			curItemList.Add(item);

		}
		// Rows come out of PopItem inactive and are shown only here, once all are filled.
		if (curItemList.Count > 0)
		{
			foreach (var item in curItemList)
			{
				item.gameObject.SetActive(true);
			}
		}
		// Reposition lays out the grid at once, and the scroll view is then reset to its start.
		itemParent.Reposition();
		itemScroll.ResetPosition();

	}


	public MiracleUICompensationItem PopItem()
	{
		MiracleUICompensationItem item;
		// Reuses the oldest cached row first and clears its old data before returning it.
		if (cacheItemList.Count > 0)
		{
			item = cacheItemList[0];
			cacheItemList.Remove(item);
			item.ResetData();
			return item;
		}

		// With an empty cache, a new row is cloned under the grid and returned inactive with reset
		// data.
		var obj = NGUITools.AddChild(itemParent.gameObject, prefab_Item.gameObject);
		var itemInfo = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUICompensationItem>(obj);
		itemInfo.gameObject.SetActive(false);
		itemInfo.ResetData();
		return itemInfo;

	}
}
