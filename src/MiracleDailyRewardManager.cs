/*
 * Runs a three-tab activity panel. Tab 1 lists class-1 daily activities, tab 2 lists class-2 timed
 * activities, and tab 3 switches to a world boss view. Init looks up every child widget once and
 * wires the click handlers. ShowPanle calls Init lazily, loads the row prefab asynchronously if
 * needed, then fills the list through SubShowActivity1Panel or SubShowActivity2Panel, which reuse
 * pooled rows and refresh the score bar. Five reward boxes along the bottom follow score
 * thresholds from MiracleDailyActiveData. Clicking a row opens a detail pane, whose go, single and
 * team buttons check times and team state before sending enter or buy requests through NetClient.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The current tab lives in CurType as 1, 2 or 3. Every tab lookup indexes toggleList with CurType
/// - 1, so the list order has to match the tab numbers.
/// </summary>
public class MiracleDailyRewardManager : MonoBehaviour
{
	#region 核心功能

	[HideInInspector]
	public List<UIToggle> toggleList = new List<UIToggle>();  //Left Mene;


	/// <summary>
	/// Set only at the very end of Init, unlike init, which is set at its start. UpdateBtnState
	/// reads this as false during Init to capture the default label colour, and OnBack and
	/// ShowPanle use it to tell whether the widgets exist yet.
	/// </summary>
	private bool haveInit = false;
	private GameObject haveDailyOpenTipsObj;
	private GameObject haveBossOpenTipsObj;


	#region Variable
	/// <summary>
	/// Guards Init against a second run. It is set before any lookup, so calls from ShowPanle and
	/// BoosShow after the first return at once.
	/// </summary>
	private bool init = false;
	private UILabel titleLabel;
	private GameObject activeParObj;
	private MiracleEventWorldBossMain worldBossScript = null;
	#endregion
	/// <summary>
	/// Order matters here: toggleList must be filled before UpdateBtnState runs, because that
	/// method indexes toggleList[0..2], and it must run while haveInit is still false so
	/// labNormalCol is recorded from the untouched first tab label.
	/// </summary>
	public void Init()
	{
		if (init) return;
		init = true;
		Transform transformInfo = this.transform;

		this.activeParObj = transformInfo.Find("Event").gameObject;
		this.worldBossScript = ToolHelper.Instance.GetComponentNeed<MiracleEventWorldBossMain>(transformInfo.Find("BossChanllenge").gameObject);
		titleLabel = transformInfo.Find("Backgroud/Label").GetComponent<UILabel>();
		UIEventListener.Get(transformInfo.Find("Backgroud/BtnClose").gameObject).onClick = HidenThis;
		UIEventListener.Get(transformInfo.Find("Backgroud/UIShelter").gameObject).onClick = CloseItemDetial;
		// Three tab buttons, named 1, 2 and 3 in the hierarchy. ClickToggleEvt parses those names
		// as tab numbers.
		for (int i = 0; i < 3; i++)
		{
			toggleList.Add(transformInfo.Find("PagingBtn/" + (i + 1).ToString()).GetComponent<UIToggle>());
			UIEventListener.Get(toggleList[i].gameObject).onClick = ClickToggleEvt;
		}
		//UI show
		UpdateBtnState();
		// Red-dot hints for tabs 1 and 3 start hidden; ShowRedTips turns them on from the activity
		// data.
		this.haveDailyOpenTipsObj = transformInfo.Find("PagingBtn/1/RedTips").gameObject;
		this.haveBossOpenTipsObj = transformInfo.Find("PagingBtn/3/RedTips").gameObject;
		haveDailyOpenTipsObj.SetActive(false);
		haveBossOpenTipsObj.SetActive(false);
		this.activity1Obj = transformInfo.Find("Event/EventList1").gameObject;
		this.itemParent1 = activity1Obj.transform.Find("Grid").GetComponent<UIGrid>();
		activity1Obj.GetComponent<UIScrollView>().onDragFinished = OnDragFinishLeft;
		itemScrollBar1 = transform.Find("Event/ScrollBar1").GetComponent<UIScrollBar>();
		this.activity2Obj = transformInfo.Find("Event/EventList2").gameObject;
		this.itemParent2 = activity2Obj.transform.Find("Grid").GetComponent<UIGrid>();
		activity2Obj.GetComponent<UIScrollView>().onDragFinished = OnDragFinishRight;
		itemScrollBar2 = transform.Find("Event/ScrollBar2").GetComponent<UIScrollBar>();
		//init Reward item
		curProgressObj = transformInfo.Find("Event/Bottom/ActivityFrame/ActivityLine").GetComponent<UISlider>();
		curProgressSprObj = transformInfo.Find("Event/Bottom/ActivityFrame/ActivityLine/Sprite").gameObject;
		curProgressLab = transformInfo.Find("Event/Bottom/ActivityBG/Label_Activity").GetComponent<UILabel>();
		activeDetailObj = transformInfo.Find("Event/UIDailyInfo").gameObject;
		GameObject particle = null;

		// Five reward boxes. Box i shows table row i + 1, because Get_DailyRewardInfo is 1-based,
		// and only its first item and first count.
		for (int i = 0; i < 5; i++)
		{
			UISprite rewardUISprite = transformInfo.Find("Event/Bottom/Reward/Activity_" + i).GetComponent<UISprite>();
			DailyRewardInfo dailyRewardInfo = MiracleDailyActiveData.Instance.Get_DailyRewardInfo((i + 1));
			int itemID = dailyRewardInfo.rewarditemstr[0];
			ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemID);
			if (itemInfo != null)
			{
				ToolHelper.Instance.SetAtlasAndIconByIconType(itemInfo, rewardUISprite, 0);
				if (rewardUISprite.transform.FindChild("UI_PetLock") != null)
					rewardUISprite.transform.FindChild("UI_PetLock").gameObject.SetActive(itemInfo.atlasType == 1 ? true : false);
				rewardUISprite.spriteName = itemInfo.icon;
			}
			// The box is renamed "itemID_i", for example "1001_3", and OnClickSelectBoxID splits
			// on '_' and takes the second part to get box index 3 back.
			rewardUISprite.transform.name = itemID.ToString() + "_" + i;
			UILabel numberLabel = rewardUISprite.transform.Find("Label_value").GetComponent<UILabel>();
			numberLabel.text = dailyRewardInfo.rewardcountstr[0].ToString();
			UIEventListener.Get(rewardUISprite.gameObject).onClick = OnClickSelectBoxID;
			// These three lists and particleItems are parallel, indexed by box number 0..4, and
			// UpdateRewardBoxItems relies on that.
			RewardItemsBoxList.Add(rewardUISprite);
			RewardCanGetList.Add(transformInfo.Find("Event/Bottom/Reward/BG_Common_" + i + "/BG_Bright").gameObject);
			HaveGetList.Add(rewardUISprite.transform.Find("HaveTake").gameObject);


			// The particle load completes in a callback. rewardUISprite is declared inside the
			// loop, so each callback attaches to its own box.
			MiracleResourceManager.Instance.LoadAssetBundle("UI_effect/icon/Fx_UI_round_01", MiracleEnumType.TargetType.FX, typeof(GameObject), (asset) =>
			{
				particle = asset as GameObject;
				GameObject particleObj = GameObject.Instantiate(particle, Vector3.zero, Quaternion.identity) as GameObject;
				// Unity's overloaded == treats a destroyed object as null, so if the box was
				// destroyed before the asset arrived, the new instance is removed instead of being
				// parented.
				if (null == rewardUISprite)
				{
					GameObject.Destroy(particleObj);
					return;
				}
				particleObj.transform.parent = rewardUISprite.transform;
				particleObj.name = "particle";
				particleObj.transform.localScale = Vector3.one;
				particleObj.transform.localPosition = Vector3.zero;
				particleObj.transform.localEulerAngles = Vector3.zero;
				// Layer 5 is Unity's built-in UI layer. The renderQueue of 3500 is set on
				// sharedMaterial, so it places the effect after Unity's Transparent queue (3000)
				// for every renderer using that material, not just this instance.
				particleObj.layer = 5;
				for (int m = 0; m < particleObj.transform.childCount; m++)
				{
					particleObj.transform.GetChild(m).gameObject.layer = 5;
					if (particleObj.transform.GetChild(m).GetComponent<MeshRenderer>() != null)
						particleObj.transform.GetChild(m).GetComponent<MeshRenderer>().sharedMaterial.renderQueue = 3500;
					if (particleObj.transform.GetChild(m).GetComponent<ParticleSystem>() != null && particleObj.transform.GetChild(m).GetComponent<ParticleSystem>().renderer.sharedMaterial != null)
						particleObj.transform.GetChild(m).GetComponent<ParticleSystem>().renderer.sharedMaterial.renderQueue = 3500;
				}
				// Particles start inactive; UpdateRewardBoxItems switches each one on only when
				// its box can be claimed.
				particleObj.gameObject.SetActive(false);
				particleItems.Add(particleObj);
				// Once all five effects have arrived, the box states are applied again so the new
				// particles match the current score and claim state.
				if (particleItems.Count == 5)
				{
					UpdateRewardBoxItems();
				}
			});
		}
		//UIShow  2nd
		this.dailyNotice = ToolHelper.Instance.GetComponentNeed<MiracleUIDailyNotice>(transformInfo.Find("UICalendar").gameObject);
		UIEventListener.Get(transformInfo.Find("Event/BtnCalendar").gameObject).onClick = OnClickOpenDailyNotice;
		activeDetail_IconSpr = transformInfo.Find("Event/UIDailyInfo/EventFrame/Mark").GetComponent<UISprite>();
		activeDetail_NameLab = transformInfo.Find("Event/UIDailyInfo/EventFrame/Label_Name").GetComponent<UILabel>();
		activeDetail_LvLab = transformInfo.Find("Event/UIDailyInfo/EventFrame/Label_Lv").GetComponent<UILabel>();
		activeDetail_TypeLab = transformInfo.Find("Event/UIDailyInfo/EventInfo/Label01/Label_Info").GetComponent<UILabel>();
		activeDetail_TimeLab = transformInfo.Find("Event/UIDailyInfo/EventInfo/Label02/Label_Info").GetComponent<UILabel>();
		activeDetail_DesLab = transformInfo.Find("Event/UIDailyInfo/EventInfo/Label03/Label_Info").GetComponent<UILabel>();
		activeDetail_ActiveLab = transformInfo.Find("Event/UIDailyInfo/EventInfo/Label04/Label_Info").GetComponent<UILabel>();
		acitveDetail_GoBtn = transformInfo.Find("Event/UIDailyInfo/Btn_Go01").GetComponent<UISprite>();
		// The single and team entry buttons start hidden; OnClickOpenActiveDetailInfo decides per
		// activity which go buttons show.
		this.single_GoBtn = transform.Find("Event/UIDailyInfo/Btn_Go02").GetComponent<UISprite>();
		this.single_GoBtn.gameObject.SetActive(false);
		this.team_GoBtn = transform.Find("Event/UIDailyInfo/Btn_Go03").GetComponent<UISprite>();
		this.team_GoBtn.gameObject.SetActive(false);


		UIEventListener.Get(acitveDetail_GoBtn.gameObject).onClick = OnClickGoThisActive;
		UIEventListener.Get(transformInfo.Find("Event/UIDailyInfo/Shelter").gameObject).onClick = CloseItemDetial;
		UIEventListener.Get(transformInfo.Find("Event/UIDailyInfo/BG/Btn_Closed").gameObject).onClick = OnClickCloseActiveDetial;
		UIEventListener.Get(this.single_GoBtn.gameObject).onClick = this.OnClick_SingleEnterMap;
		UIEventListener.Get(this.team_GoBtn.gameObject).onClick = this.OnClick_TeamEnterMap;
		activeDetail_ItemList.Clear();
		// The detail pane has eight reward slots. OnClickOpenActiveDetailInfo renames each filled
		// slot to its item id, which OnClickOpenItem parses on click.
		for (int i = 0; i < 8; i++)
		{
			GameObject itemObj = transformInfo.Find("Event/UIDailyInfo/EventInfo/Label05/" + (i + 1)).gameObject;
			activeDetail_ItemList.Add(itemObj);
			UIEventListener.Get(itemObj).onClick = OnClickOpenItem;
		}
		// The detail pane is closed at the end of setup, so the panel always opens on the list
		// view.
		if (activeDetailObj.activeInHierarchy)
		{
			ControlObjShow(activeDetailObj, false);
		}
		haveInit = true;
	}

	/// <summary>
	/// Tab 1 is both hidden and grayed when function 390 is locked. Tabs 2 and 3 stay visible but
	/// are grayed, and ClickToggleEvt refuses to switch to them. All three tabs restore the colour
	/// captured from tab 1's label on the first call.
	/// </summary>
	public void UpdateBtnState()
	{
		//functionID 390 每日活动 420 限时活动 450 世界BOSS
		toggleList[0].gameObject.SetActive(MiracleFunctionPushManager.Instance.IsFuncPush(390));
		DebugUtil.Log("FixTimeAct " + MiracleFunctionPushManager.Instance.IsFuncPush(420));
		DebugUtil.Log("WordBoss " + MiracleFunctionPushManager.Instance.IsFuncPush(450));
		UISprite btnFirst_Sp = toggleList[0].transform.Find("Mark").GetComponent<UISprite>();
		UILabel btnFirst_LabName = toggleList[0].transform.Find("Label").GetComponent<UILabel>();
		if (!haveInit)
			this.labNormalCol = btnFirst_LabName.color;
		if (MiracleFunctionPushManager.Instance.IsFuncPush(390))
		{
			btnFirst_Sp.atlas = ToolHelper.Instance.ReplaceAtlasNormal(btnFirst_Sp.atlas);
			btnFirst_LabName.color = this.labNormalCol;
		}
		else
		{
			btnFirst_Sp.atlas = ToolHelper.Instance.ReplaceAtlasGray(btnFirst_Sp.atlas);
			btnFirst_LabName.color = ToolHelper.Instance.label_GrayColor;
		}

		UISprite btnSecond_Sp = toggleList[1].transform.Find("Mark").GetComponent<UISprite>();
		UILabel btnSecond_LabName = toggleList[1].transform.Find("Label").GetComponent<UILabel>();
		if (MiracleFunctionPushManager.Instance.IsFuncPush(420))
		{
			btnSecond_Sp.atlas = ToolHelper.Instance.ReplaceAtlasNormal(btnSecond_Sp.atlas);
			btnSecond_LabName.color = this.labNormalCol;
		}
		else
		{
			btnSecond_Sp.atlas = ToolHelper.Instance.ReplaceAtlasGray(btnSecond_Sp.atlas);
			btnSecond_LabName.color = ToolHelper.Instance.label_GrayColor;
		}

		UISprite btnThrid_Sp = toggleList[2].transform.Find("Mark").GetComponent<UISprite>();
		UILabel btnThrid_LabName = toggleList[2].transform.Find("Label").GetComponent<UILabel>();
		if (MiracleFunctionPushManager.Instance.IsFuncPush(450))
		{
			btnThrid_Sp.atlas = ToolHelper.Instance.ReplaceAtlasNormal(btnThrid_Sp.atlas);
			btnThrid_LabName.color = this.labNormalCol;
		}
		else
		{

			btnThrid_Sp.atlas = ToolHelper.Instance.ReplaceAtlasGray(btnThrid_Sp.atlas);
			btnThrid_LabName.color = ToolHelper.Instance.label_GrayColor;
		}
	}

	/// <summary>
	/// Refreshes the tab lock states when the panel comes back into view, but only once Init has
	/// built the widget references.
	/// </summary>
	public void OnBack()
	{
		if (haveInit)
			UpdateBtnState();
	}

	public void OnDragFinishLeft()
	{
		int cnt = AllRewardItem1List.Count;
	}

	private void OnDragFinishRight()
	{
		int cnt = AllRewardItem2List.Count;
	}
	#region 活动奖励宝箱

	/// <summary>
	/// Holds the five box sprites, indexed like the other reward-box lists.
	/// </summary>
	private List<UISprite> RewardItemsBoxList = new List<UISprite>();
	private List<GameObject> RewardCanGetList = new List<GameObject>();
	private List<GameObject> HaveGetList = new List<GameObject>();
	private List<GameObject> particleItems = new List<GameObject>();
	/// <summary>
	/// Box index from the last box click; it stays -1 until a box is clicked.
	/// </summary>
	private int CurSelectRewardId = -1;

	private List<GameObject> activeDetail_ItemList = new List<GameObject>();
	/// <summary>
	/// Box particles are hidden by moving them far off-screen instead of deactivating them. That
	/// keeps their active flag free for UpdateRewardBoxItems to use as the claimable state.
	/// </summary>
	private Vector3 hidenPos = new Vector3(0, 5000, 0);
	/// <summary>
	/// Filled by GetActiveState1 with activity ID to time value for not-yet-started activities, and
	/// consumed entry by entry by GetActiveState.
	/// </summary>
	public Dictionary<int, uint> unStartDic = new Dictionary<int, uint>();
	/// <summary>
	/// Only moves the particles between local zero and hidenPos, and only writes the position when
	/// it differs, so the active state set by UpdateRewardBoxItems is untouched.
	/// </summary>
	public void ControlRewardParticleItems(bool isShow)
	{
		for (int i = 0; i < particleItems.Count; i++)
		{
			if (isShow && particleItems[i].transform.localPosition != Vector3.zero)
			{
				particleItems[i].transform.localPosition = Vector3.zero;
			}
			else if (!isShow && particleItems[i].transform.localPosition != hidenPos)
			{
				particleItems[i].transform.localPosition = hidenPos;
			}
		}
	}
	/// <summary>
	/// OpenType is expected to be 1, 2 or 3, since toggleList is indexed with OpenType - 1 after
	/// the switch. When the row prefab still has to load, the list is filled and del is called
	/// later from the load callback, after this method has returned.
	/// </summary>
	public void ShowPanle(int OpenType, Action del = null)
	{
		if (!haveInit)
		{
			Init();
		}
		
		CurType = OpenType;

		switch (CurType)
		{
			case 1:
				ControlObjShow(activeParObj, true);
				ControlObjShow(activity1Obj, true);
				ControlObjShow(activity2Obj, false);
				if (null == itemPrefab1)
				{
					MiracleResourceManager.Instance.LoadUIAssetBundle("UIDailyRewardItem1", MiracleEnumType.TargetType.UI, typeof(GameObject), (asset) =>
					{
						itemPrefab1 = asset as GameObject;
						SubShowActivity1Panel(del);
					});
				}
				else
					SubShowActivity1Panel(del);
				ControlObjShow(worldBossScript.gameObject, false);
				titleLabel.text = MiracleLanguageManager.Instance.GetSurfaceText(421);
				break;
			case 2:
				ControlObjShow(activeParObj, true);
				ControlObjShow(activity1Obj, false);
				ControlObjShow(activity2Obj, true);
				if (null == itemPrefab2)
				{
					MiracleResourceManager.Instance.LoadUIAssetBundle("UIDailyRewardItem2", MiracleEnumType.TargetType.UI, typeof(GameObject), (asset) =>
					{
						itemPrefab2 = asset as GameObject;
						SubShowActivity2Panel(del);
					});
				}
				else
					SubShowActivity2Panel(del);
				ControlObjShow(worldBossScript.gameObject, false);
				titleLabel.text = MiracleLanguageManager.Instance.GetSurfaceText(421);
				break;
			case 3:
				// The world boss request is throttled by real time. If sendWorldBossMsgTime is 0
				// or more than 60 s old, a new request is sent and the view is not shown here;
				// otherwise the boss view is shown at once. For example, a send at 100 s followed
				// by an open at 130 s shows the view, while an open at 170 s sends again.
				if (sendWorldBossMsgTime == 0 || (sendWorldBossMsgTime > 0 && (Time.realtimeSinceStartup - sendWorldBossMsgTime) > 60))
				{
					MiracleShopData.Instance.SendWorldBossMsg(false);
					sendWorldBossMsgTime = Time.realtimeSinceStartup;
				}
				else
				{
					BoosShow();
				}
				titleLabel.text = MiracleLanguageManager.Instance.GetSurfaceText(473);
				break;
		}
		toggleList[CurType - 1].Set(true);

		// Box states and red dots are refreshed on every open, whichever tab was chosen and
		// whether or not the list load is still pending.
		UpdateRewardBoxItems();
		ShowRedTips(null, null);
	}

	/// <summary>
	/// Can be entered directly as well as from ShowPanle. Init is guarded, so calling it here is
	/// harmless after the first run. Hiding activeParObj removes both activity lists and the reward
	/// bar while the boss view is up.
	/// </summary>
	public void BoosShow()
	{
		Init();
		CurType = 3;
		toggleList[CurType - 1].Set(true);
		ControlObjShow(activeParObj, false);
		ControlObjShow(worldBossScript.gameObject, true);
		worldBossScript.ShowMenu();
	}
	/// <summary>
	/// Compares against activeInHierarchy, not activeSelf. Under an inactive parent, a show request
	/// still calls SetActive(true), but a hide request does nothing and leaves activeSelf as it
	/// was.
	/// </summary>
	public void ControlObjShow(GameObject go, bool isShow)
	{
		if (go.activeInHierarchy != isShow)
			go.SetActive(isShow);
	}

	/// <summary>
	/// Final order: activities open today that are unlocked and unfinished, sorted by sortId; then
	/// the finished ones; then those not open today; then the locked ones. The lock check only
	/// applies to activities open today, so those not open today land in otherActives even when
	/// locked.
	/// </summary>
	public void SubShowActivity1Panel(Action del = null)
	{
		// 活动排序, 可参与>已完成>不可参与
		List<DailyActiveDataInfo> actives = new List<DailyActiveDataInfo>();
		List<DailyActiveDataInfo> overActives = new List<DailyActiveDataInfo>();
		List<DailyActiveDataInfo> levelActives = new List<DailyActiveDataInfo>();
		List<DailyActiveDataInfo> otherActives = new List<DailyActiveDataInfo>();
		foreach (var info in InfoMgr<DailyActiveDataInfo>.Instance.InfoDic)
		{
			if (info.Value.classtype == 1)
			{
				if (MiracleDailyActiveData.Instance.IsActiveTodyOpen(info.Value.openDate))
				{
					if (!MiracleDailyActiveData.Instance.HaveUnLockItem(info.Value))
					{
						levelActives.Add(info.Value);
						continue;
					}
					// Activity 50 is left out entirely while the SDK share activity is off.
					if (info.Key == 50 && SDKController.Instance.IsShowShareActivity == false)
					{
						continue;
					}
					if (MiracleDailyActiveData.Instance.HaveFinishItem(info.Value))
					{
						overActives.Add(info.Value);
						continue;
					}
					actives.Add(info.Value);
				}
				else
				{
					otherActives.Add(info.Value);
				}
			}
		}
		// b.sortId - a.sortId sorts descending: for sortId 5 and 2 the comparer gets 2 - 5 = -3,
		// so 5 comes first.
		actives.Sort((DailyActiveDataInfo a, DailyActiveDataInfo b)=>
		{
			return b.sortId - a.sortId;
		});


		actives.AddRange(overActives);
		actives.AddRange(otherActives);
		actives.AddRange(levelActives);


		#region 2.0
		// Existing rows are reused and reactivated for the first actives.Count entries; only
		// missing rows are instantiated from itemPrefab1, named after the activity ID, and added
		// to the pool.
		for (int i = 0; i < actives.Count; i++)
		{
			if (i < AllRewardItem1List.Count)
			{
				if (!AllRewardItem1List[i].gameObject.activeInHierarchy)
					AllRewardItem1List[i].gameObject.SetActive(true);
				AllRewardItem1List[i].InitInfo(actives[i], MiracleDailyActiveData.Instance.GetActivityCurTimes(actives[i]));
			}
			else
			{
				GameObject go = MiracleResourceManager.Instance.Instantiate(itemPrefab1, "UIDailyRewardItem1");
				if (null == itemParent1)
				{
					GameObject.Destroy(go);
				}
				else
				{
					go.transform.parent = itemParent1.transform;
					go.transform.localScale = Vector3.one;
					go.name = actives[i].ID.ToString();
					MiracleDailyRewardActItem script = ToolHelper.Instance.GetComponentNeed<MiracleDailyRewardActItem>(go);
					script.InitInfo(actives[i], MiracleDailyActiveData.Instance.GetActivityCurTimes(actives[i]));
					AllRewardItem1List.Add(script);
				}
			}
		}


		// The grid is laid out again and the scroll view reset after all rows are set, so new or
		// reused rows sit in their sorted positions and the list starts at the top.
		itemParent1.repositionNow = true;
		itemParent1.Reposition();
		itemParent1.transform.parent.GetComponent<UIScrollView>().ResetPosition();
		UpdateProgressInfo();

		if (del != null)
			del();
		#endregion
	}
	#region Left panel functions

	/// <summary>
	/// Groups activities by the code from GetActiveState1, in this order: ongoing (4), not started
	/// (3, soonest first), timed out (1), finished (2). Within each group other than the
	/// not-started one, input order is kept.
	/// </summary>
	public List<DailyActiveDataInfo> GetActiveState(List<DailyActiveDataInfo> acitveList)
	{
		List<DailyActiveDataInfo> sortList = new List<DailyActiveDataInfo>();
		List<DailyActiveDataInfo> tList1 = new List<DailyActiveDataInfo>();
		List<DailyActiveDataInfo> tList2 = new List<DailyActiveDataInfo>();
		List<DailyActiveDataInfo> tList3 = new List<DailyActiveDataInfo>();
		List<DailyActiveDataInfo> tList4 = new List<DailyActiveDataInfo>();
		//简单粗暴,不考虑查询数据性能
		unStartDic.Clear();
		for (int i = 0; i < acitveList.Count; i++)
		{
			int state = GetActiveState1(acitveList[i]);
			if (state == 1)
			{
				tList4.Add(acitveList[i]);
			}
			else if (state == 2)
			{
				tList2.Add(acitveList[i]);
			}
			else if (state == 3)
			{
				tList3.Add(acitveList[i]);
			}
			else
			{
				tList1.Add(acitveList[i]);
			}
		}

		for (int i = 0; i < tList1.Count; i++)
		{
			sortList.Add(tList1[i]);
		}
		List<DailyActiveDataInfo> tUnStartList = new List<DailyActiveDataInfo>();
		int acitveID = 0;
		uint star = 0;
		// Each pass picks the remaining entry with the largest time, with ties going to the entry
		// enumerated later because of <=, and removes it, so tUnStartList is built in descending
		// time. For times {A:300, B:100, C:200} it becomes A, C, B.
		for (int i = 0; i < tList3.Count; i++)
		{
			foreach (var y in unStartDic)
			{
				if (star <= y.Value)
				{
					acitveID = y.Key;
					star = y.Value;
				}
			}
			DebugUtil.Log("unStartDic.Remove " + acitveID);
			// Reset after each pick so the next pass can choose any remaining value, including 0.
			star = 0;
			unStartDic.Remove(acitveID);
			tUnStartList.Insert(tUnStartList.Count, tList3.Find(want => want.ID == acitveID));
		}

		if (tList3.Count > 0)
		{
			// Walking tUnStartList backwards reverses it, so the smallest time value comes first;
			// the A, C, B example above is appended as B, C, A.
			for (int i = tUnStartList.Count - 1; i >= 0; i--)
			{
				sortList.Add(tUnStartList[i]);
			}
		}

		for (int i = 0; i < tList4.Count; i++)
		{
			sortList.Add(tList4[i]);
		}

		for (int i = 0; i < tList2.Count; i++)
		{
			sortList.Add(tList2[i]);
		}
		return sortList;
	}

	/// <summary>
	/// Maps the activity's ActiveState to a sort code: OnGoing 4, UnStart 3, HaveFinish 2, TimesOut
	/// 1. Only the UnStart case records its time in unStartDic. Any other state also returns 3, but
	/// without a dictionary entry.
	/// </summary>
	public int GetActiveState1(DailyActiveDataInfo activeInfo)
	{
		uint time = 0;
		MiracleDailyActiveData.ActiveState activeState = MiracleDailyActiveData.ActiveState.OnGoing;
		uint state = 0;
		MiracleDailyActiveData.Instance.GetActiveTimeInfo(activeInfo, ref state, ref time);
		activeState = (MiracleDailyActiveData.ActiveState)state;
		switch (activeState)
		{
			case MiracleDailyActiveData.ActiveState.OnGoing:
				return 4;

			case MiracleDailyActiveData.ActiveState.UnStart:
				unStartDic.Add(activeInfo.ID, time);
				return 3;

			case MiracleDailyActiveData.ActiveState.HaveFinish:
				return 2;

			case MiracleDailyActiveData.ActiveState.TimesOut:
				return 1;
		}
		return 3;
	}

	/// <summary>
	/// Hands the click to the matching row's GoThisTask, searching the list that belongs to the
	/// activity's class. For class-2 activities, IDs 25 and 26 are redirected to the row for ID 31.
	/// With no selection or no matching row, it just closes the pane.
	/// </summary>
	public void OnClickGoThisActive(GameObject go)
	{
		if (CurSelectData != null)
		{
			if (CurSelectData.classtype == 1)
			{
				for (int i = 0; i < AllRewardItem1List.Count; i++)
				{
					if (AllRewardItem1List[i].activeInfo.ID == CurSelectData.ID)
					{
						AllRewardItem1List[i].GoThisTask();
						break;
					}
				}
			}
			else
			{
				int activeID = CurSelectData.ID;
				if (activeID == 25 || activeID == 26)
					activeID = 31;
				for (int i = 0; i < AllRewardItem2List.Count; i++)
				{
					if (AllRewardItem2List[i].activeInfo.ID == activeID)
					{
						AllRewardItem2List[i].GoThisTask();
						break;
					}
				}
			}
		}
		ControlObjShow(activeDetailObj, false);
		ControlRewardParticleItems(true);
	}


	/// <summary>
	/// Solo entry checks run in this order: no selection, already in a team, daily times used up,
	/// pending reward. Only when all of them pass is the enter request sent. GetTeamInstance here
	/// is the MiracleTeamMessage version with a false flag, not this class's method of the same
	/// name.
	/// </summary>
	public void OnClick_SingleEnterMap(GameObject go)
	{
		if (CurSelectData == null)
		{
			return;
		}
		//判断是否组队
		if (Singleton<MiracleTeamMessage>.Instance.IsHaveTeam)
		{
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5699), true, false);
			return;
		}
		//判断个人挑战次数
		int activeCurTimes = MiracleDailyActiveData.Instance.GetActivityCurTimes(CurSelectData);
		int activeMaxTimes = MiracleDailyActiveData.Instance.GetActivityMaxTimes(CurSelectData);
		bool canBuy = MiracleDailyActiveData.Instance.IsBuyActivityTimes(CurSelectData);
		TeamInstanceInfo singleInstanceInfo = Singleton<MiracleTeamMessage>.Instance.GetTeamInstance(CurSelectData.targetId,
			(int)Singleton<MiracleHero>.Instance.OnLineHeroRole.level, false);
		int buyTimes = Singleton<MiracleTeamInstanceMessage>.Instance.GetTeamBuyTimes(singleInstanceInfo.activeId);
		// Once times are used up, the player may buy more only if IsBuyActivityTimes allows it.
		// The price is the third '#'-separated field of vipBuy, so a value shaped like x#y#50
		// costs 50, and the prompt shows the next purchase number as buyTimes + 1.
		if (activeCurTimes >= activeMaxTimes)
		{
			if (!canBuy)
			{
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(819), true, false);
				return;
			}
			else 
			{
				string[] vipBuys = singleInstanceInfo.vipBuy.Split('#');
				int cost = Convert.ToInt32(vipBuys[2]);
				MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, (confirm) =>
				{
					string bodyStr =  MiracleLanguageManager.Instance.GetText(5687, (buyTimes + 1).ToString(), cost);
					confirm.ShowBox(bodyStr, () =>
					{                        
						// The buy request is sent only from the confirm callback; declining the
						// prompt does nothing.
						SendBuyDayTimesReqMsg(singleInstanceInfo.id);
					}, null);
				});
			}
			return;
		}
		//进入相应副本
		if (MiracleEventClick.Instance.GetReward(Proto.InstanceType.InstanceType_Team, singleInstanceInfo.id))
		{
			
			MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIDailyActivityReward);
			MiracleEventClick.Instance.OpenReward();
			return;
		}
		SendSingleEnterCopyMap(singleInstanceInfo.id);
	}

	/// <summary>
	/// Team entry: without a team, it opens the team search for this activity; otherwise only the
	/// leader may start. The same times and buy check then runs, followed by member count, each
	/// member's level, online state and busy state, before the enter request goes out.
	/// </summary>
	public void OnClick_TeamEnterMap(GameObject go)
	{
		if (CurSelectData == null)
		{
			return;
		}
			
        if (!Singleton<MiracleTeamMessage>.Instance.IsHaveTeam)
        {
            TeamInstanceInfo teamInfo = Singleton<MiracleTeamMessage>.Instance.GetTeamInstanceMultiPlayer(CurSelectData.targetId, (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.level);
            MiracleUIManager.Instance.ShowPanel<MiracleUITeam>(MiracleEnumType.UIType.UITeam02, Vector3.zero, (teamPanel) =>
            {
                teamPanel.TurnToSearchTeamSpecificActivity(teamInfo.id);
            });
			return;            
        }
        if (!Singleton<MiracleTeamMessage>.Instance.IsTeamLeader((Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)))
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5700), true, false);
			return;
        }

        //判断个人挑战次数
        int activeCurTimes = MiracleDailyActiveData.Instance.GetActivityCurTimes(CurSelectData);
		int activeMaxTimes = MiracleDailyActiveData.Instance.GetActivityMaxTimes(CurSelectData);
		bool canBuy = MiracleDailyActiveData.Instance.IsBuyActivityTimes(CurSelectData);
		TeamInstanceInfo teamInfo1 = null;
		// Called for the TeamInstanceInfo it returns through its out parameter; the pass count it
		// returns is not used here.
		int temStarTime = Singleton<MiracleTeamMessage>.Instance.GetTeamInstancePassTime(CurSelectData.targetId,
					(int)Singleton<MiracleHero>.Instance.OnLineHeroRole.level, out teamInfo1);
		int buyTimes = Singleton<MiracleTeamInstanceMessage>.Instance.GetTeamBuyTimes(teamInfo1.activeId);
		if (activeCurTimes >= activeMaxTimes)
		{
			if (!canBuy)
			{
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(819), true, false);
				return;
			}
			else 
			{
				string[] vipBuys = teamInfo1.vipBuy.Split('#');
				int cost = Convert.ToInt32(vipBuys[2]);
				MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, (confirm) =>
				{
					string bodyStr =  MiracleLanguageManager.Instance.GetText(5687, (buyTimes + 1).ToString(), cost);
					confirm.ShowBox(bodyStr, () =>
					{                        
						SendBuyDayTimesReqMsg(teamInfo1.id);
					}, null);
				});
			}
			return;
		}

		//判断队伍成员符合性
		int temMemberNum = Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Count + Singleton<MiracleTeamMessage>.Instance.OthersInfo.Count;
		if (temMemberNum < teamInfo1.teamNum)
		{
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5081), true, false);
			return;
		}


		//=========检测队伍===============
		List<string> offlineList = new List<string>();
		List<string> busyList = new List<string>();
		List<string> minLvNotFill = new List<string>();
		// Only OthersInfo is checked, so the leader's own online, busy and level state is not
		// tested here.
		for (int i = 0; i < Singleton<MiracleTeamMessage>.Instance.OthersInfo.Count; i++)
		{
			MiracleTeam temp = Singleton<MiracleTeamMessage>.Instance.OthersInfo[i];
			if (!temp.isOnline)
			{
				offlineList.Add(temp.name);
			}
			if (temp.state == 1)
			{
				busyList.Add(temp.name + ",");
			}
			if (temp.level < teamInfo1.lvMin)
			{
				minLvNotFill.Add(temp.name);
			}
		}
		// The checks report in a fixed order: any member below lvMin first, then offline members
		// with one tip per name, then busy members.
		if (minLvNotFill.Count > 0)
		{
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90003415), true, false);
			return;
		}

		if (offlineList.Count > 0)
		{
			for (int i = 0; i < offlineList.Count; i++)
			{
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5086, offlineList[i]), true, false);
			}
			return;
		}
		if (busyList.Count > 0)
		{
			// Each busy name carries a trailing comma, and only the last one is trimmed, so A and
			// B become "A,B". The padding to three entries adds empty strings, which leave the
			// joined text unchanged.
			busyList[busyList.Count - 1] = busyList[busyList.Count - 1].Trim(',');
			while (busyList.Count < 3)
			{
				busyList.Add(string.Empty);
			}
			string showName = string.Empty;
			for (int i = 0; i < busyList.Count; i++)
			{
				showName += busyList[i];
			}
			MiracleUIManager.Instance.OpenErrorTips(showName + Singleton<MiracleLanguageManager>.Instance.GetText(778, Singleton<MiracleLanguageManager>.Instance.GetText(teamInfo1.nameId)), true, false);
			return;
		}


		// The leader is marked as already confirmed before the request is sent. A fresh GUID is
		// stored as both the last and the current confirm id, and then the event is published.
		Singleton<MiracleTeamMessage>.Instance.ResetInviteTeamMemberConfirm();
		Singleton<MiracleTeamMessage>.Instance.SetInviteTeamMemberConfirm(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID, true);
		MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5209), true, false);
		Proto.CmdTeamInstanceEnterReq msg = new Proto.CmdTeamInstanceEnterReq();
		msg.infoId = teamInfo1.id;
		byte[] buffer = Message<TeamInstanceMessage>.Instance.GetData<Proto.CmdTeamInstanceEnterReq>(msg);
		Net.NetClient.Instance.SendData(buffer);
		Singleton<MiracleTeamMessage>.Instance.IsTeamMemberConfirm = true;
		Singleton<MiracleTeamMessage>.Instance.lastTeamMemberConfirmGuid = Guid.NewGuid().ToString();
		Singleton<MiracleTeamMessage>.Instance.curTeamMemberConfirmGuid = Singleton<MiracleTeamMessage>.Instance.lastTeamMemberConfirmGuid;

		MiracleEventCenter.Instance.Publish<MiracleCmdTeamInstanceInviteTeamMemberConfirmResEvt>(null, new MiracleCmdTeamInstanceInviteTeamMemberConfirmResEvt());
	}


    /// <summary>
    /// Sends a request to buy extra daily times for the given instance info id; called only from
    /// the confirm callbacks above.
    /// </summary>
    public void SendBuyDayTimesReqMsg(int insInfoId)
    {
        Proto.CmdTeamInstanceBuyDayTimesReq msg = new Proto.CmdTeamInstanceBuyDayTimesReq();
        msg.insInfoId = insInfoId;
		byte[] buffer = Message<TeamInstanceBuyDayTimesReq>.Instance.GetData<Proto.CmdTeamInstanceBuyDayTimesReq>(msg);
        Net.NetClient.Instance.SendData(buffer);
    }

    /// <summary>
    /// Sends the solo enter request for the given instance info id.
    /// </summary>
    public void SendSingleEnterCopyMap(int insInfoId)
    {
        Proto.CmdTeamInstanceEnterReq msg = new Proto.CmdTeamInstanceEnterReq();
        msg.infoId = insInfoId;
		byte[] buffer = Message<TeamInstanceEnterReq>.Instance.GetData<Proto.CmdTeamInstanceEnterReq>(msg);
        Net.NetClient.Instance.SendData(buffer);
    }
	/// <summary>
	/// The box particles come back only when the calendar is not open. UpdateRewardBoxItems then
	/// runs again, now that the pane is closed, so claimable boxes can turn their particles back
	/// on.
	/// </summary>
	public void OnClickCloseActiveDetial(GameObject go)
	{
		CloseItemDetial();
		ControlObjShow(activeDetailObj, false);
		if (!dailyNotice.gameObject.activeSelf)
			ControlRewardParticleItems(true);
		UpdateRewardBoxItems();
	}

	/// <summary>
	/// Fills and shows the detail pane for one activity and stores it in CurSelectData for the go
	/// buttons. isOnGoing is compared with 4, the ongoing code from GetActiveState1. An empty
	/// activeData is shown as "0", and nextOpenTime is used only for activities whose class is not
	/// 1.
	/// </summary>
	public void OnClickOpenActiveDetailInfo(DailyActiveDataInfo dayl, GameObject select, string activeData, string nextOpenTime = null, int isOnGoing = 0)
	{
		CurSelectData = dayl;
		ControlObjShow(activeDetailObj, true);
		ControlRewardParticleItems(false);
		activeDetail_IconSpr.spriteName = CurSelectData.iconstr[1];
		activeDetail_NameLab.text = MiracleLanguageManager.Instance.GetText(CurSelectData.nameid);
		activeDetail_DesLab.text = MiracleLanguageManager.Instance.GetText(CurSelectData.contentid);
		activeDetail_TypeLab.text = MiracleLanguageManager.Instance.GetText(CurSelectData.activeTypeID);
		activeDetail_LvLab.text = MiracleLanguageManager.Instance.GetText(1121, ToolHelper.Instance.GetCurLvlShowName(CurSelectData.openLv));
		//可领取的显示颜色
		if (!MiracleDailyActiveData.Instance.HaveUnLockItem(dayl))
		{
			UIEventListener.Get(acitveDetail_GoBtn.gameObject).collider.enabled = false;
			acitveDetail_GoBtn.atlas = ToolHelper.Instance.ReplaceAtlasGray(acitveDetail_GoBtn.atlas);
			UIEventListener.Get(single_GoBtn.gameObject).collider.enabled = false;
			single_GoBtn.atlas = ToolHelper.Instance.ReplaceAtlasGray(single_GoBtn.atlas);
			UIEventListener.Get(team_GoBtn.gameObject).collider.enabled = false;
			team_GoBtn.atlas = ToolHelper.Instance.ReplaceAtlasGray(team_GoBtn.atlas);
		}
		else
		{
			UIEventListener.Get(acitveDetail_GoBtn.gameObject).collider.enabled = true;
			acitveDetail_GoBtn.atlas = ToolHelper.Instance.ReplaceAtlasNormal(acitveDetail_GoBtn.atlas);
			UIEventListener.Get(single_GoBtn.gameObject).collider.enabled = true;
			single_GoBtn.atlas = ToolHelper.Instance.ReplaceAtlasNormal(single_GoBtn.atlas);
			UIEventListener.Get(team_GoBtn.gameObject).collider.enabled = true;
			team_GoBtn.atlas = ToolHelper.Instance.ReplaceAtlasNormal(team_GoBtn.atlas);
		}

		if (dayl.classtype == 1)
		{
			activeDetail_TimeLab.text = MiracleLanguageManager.Instance.GetText(CurSelectData.timeID);
		}
		else
		{
			if (string.IsNullOrEmpty(nextOpenTime))
			{
				activeDetail_TimeLab.text = MiracleLanguageManager.Instance.GetText(818);
			}
			else
			{
				activeDetail_TimeLab.text = nextOpenTime;
			}
		}

		if (!string.IsNullOrEmpty(activeData))
		{
			activeDetail_ActiveLab.text = activeData;
		}
		else
		{
			activeDetail_ActiveLab.text = "0";
		}

		//拍脑门式判断
		if (MiracleDailyActiveData.Instance.IsActiveTodyOpen(dayl.openDate))
		{
			bool showGo = dayl.showDetail == 0;
			if (dayl.classtype == 1)
			{
				acitveDetail_GoBtn.gameObject.SetActive(showGo);
				this.single_GoBtn.gameObject.SetActive(!showGo);
				this.team_GoBtn.gameObject.SetActive(!showGo);
			}
			else
			{
				acitveDetail_GoBtn.gameObject.SetActive(isOnGoing == 4);
				this.single_GoBtn.gameObject.SetActive(false);
				this.team_GoBtn.gameObject.SetActive(false);
			}
		}
		else
		{
			acitveDetail_GoBtn.gameObject.SetActive(false);
			this.single_GoBtn.gameObject.SetActive(false);
			this.team_GoBtn.gameObject.SetActive(false);
		}


		// rewardsid holds '|'-separated tiers of the form level&id#id. The first tier whose level
		// is at least ServerLevel is used. With "30&101#102|60&201" and ServerLevel 45, the first
		// tier fails, since 45 <= 30 is false, and the result is item 201.
		string[] strList = CurSelectData.rewardsid.Split('|');
		string[] itemList = null;
		if (!string.IsNullOrEmpty(CurSelectData.rewardsid))
		{
			for (int i = 0; i < strList.Length; i++)
			{
				string[] lvItems = strList[i].Split('&');
				if (Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel <= int.Parse(lvItems[0]))
				{
					DebugUtil.Log("UpdateItemDataInfo " + Singleton<MiracleHero>.Instance.OnLineHeroRole.level + " data " + strList[i]);
					itemList = lvItems[1].Split('#');
					break;
				}
			}
		}

		// Up to eight slots are filled from the chosen tier; the rest, or all of them when no tier
		// matched, are hidden.
		for (int i = 0; i < activeDetail_ItemList.Count; i++)
		{
			if (itemList != null && i < itemList.Length && !string.IsNullOrEmpty(itemList[i]))
			{
				if (!activeDetail_ItemList[i].activeInHierarchy)
				{
					activeDetail_ItemList[i].SetActive(true);
				}
				ItemInfo item = InfoMgr<ItemInfo>.Instance.GetInfo(int.Parse(itemList[i]));
				UISprite icon = activeDetail_ItemList[i].transform.Find("Icon").GetComponent<UISprite>();
				ToolHelper.Instance.SetAtlasAndIconByIconType(item, icon, 0);
				if (icon.transform.FindChild("UI_PetLock") != null)
					icon.transform.FindChild("UI_PetLock").gameObject.SetActive(item.atlasType == 1 ? true : false);
				icon.spriteName = item.icon;
				UISprite quality = activeDetail_ItemList[i].transform.Find("Quality").GetComponent<UISprite>();
				ToolHelper.Instance.SetItemStaticQulity(item.color, quality);
				activeDetail_ItemList[i].name = item.itemId.ToString();
			}
			else
			{
				if (activeDetail_ItemList[i].activeInHierarchy)
				{
					activeDetail_ItemList[i].SetActive(false);
				}
			}
		}

		// Moves the row highlight: the previous background is hidden first, so a null select just
		// removes it.
		if (null != selectBgSpr)
			selectBgSpr.SetActive(false);
		if (null != select)
		{
			selectBgSpr = select;
			selectBgSpr.SetActive(true);
		}
		CloseItemDetial();
	}

	/// <summary>
	/// The slot or box name must be a plain integer item id at click time.
	/// </summary>
	private void OnClickOpenItem(GameObject go)
	{
		int itemID = int.Parse(go.name);
		OpenItem(itemID);
	}

	/// <summary>
	/// Item ids with no ItemInfo entry open nothing.
	/// </summary>
	private void OpenItem(int itemID)
	{
		ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(itemID);
		if (info != null)
		{
			MiracleTaskMoveControl.Instance.ShowItemDetial(itemID, Vector3.zero);
			MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
		}
	}

	public void CloseItemDetial(GameObject go = null)
	{
		MiracleUIManager.Instance.CloseItemBox();
	}
	#endregion

	/// <summary>
	/// Tab 2's counterpart to SubShowActivity1Panel; del runs after the rows and the score bar are
	/// refreshed.
	/// </summary>
	public void SubShowActivity2Panel(Action del = null)
	{
		UpdateAllRewardItem2List();
		UpdateProgressInfo();
		if (del != null)
			del();
	}

	/// <summary>
	/// Only entries with a nonzero IsShowUI and class 2 are used. Activity 23 is placed by the
	/// manor open day instead of the open-date check. The open group is ordered by GetActiveState,
	/// then followed by not-open entries and then locked entries.
	/// </summary>
	public void UpdateAllRewardItem2List()
	{
		// 活动排序, 可参与>已完成>不可参与
		List<DailyActiveDataInfo> actives = new List<DailyActiveDataInfo>();
		List<DailyActiveDataInfo> otherActives = new List<DailyActiveDataInfo>();
		List<DailyActiveDataInfo> levelActives = new List<DailyActiveDataInfo>();
		foreach (var info in InfoMgr<DailyActiveDataInfo>.Instance.InfoDic)
		{
			if (Convert.ToBoolean(info.Value.IsShowUI) && info.Value.classtype == 2)
			{
				if (info.Value.ID == 23)
				{
					if (!MiracleDailyActiveData.Instance.HaveUnLockItem(info.Value))
					{
						levelActives.Add(info.Value);
						continue;
					}
					if (MiracleAllienceData.Instance.IsManorOpenDay())
						actives.Add(info.Value);
					else
						otherActives.Add(info.Value);
					continue;
				}
				else if (!MiracleDailyActiveData.Instance.HaveUnLockItem(info.Value))
				{
					levelActives.Add(info.Value);
					continue;
				}
				else if (MiracleDailyActiveData.Instance.IsActiveTodyOpen(info.Value.openDate))
				{
					actives.Add(info.Value);
				}
				else
				{
					otherActives.Add(info.Value);
				}
			}
		}
		List<DailyActiveDataInfo> finalList = GetActiveState(actives);
		finalList.AddRange(otherActives);
		finalList.AddRange(levelActives);
		for (int i = 0; i < finalList.Count; i++)
		{
			if (i < AllRewardItem2List.Count)
			{
				if (!AllRewardItem2List[i].gameObject.activeInHierarchy)
					AllRewardItem2List[i].gameObject.SetActive(true);
				AllRewardItem2List[i].InitInfo(finalList[i], MiracleDailyActiveData.Instance.GetActivityCurTimes(finalList[i]));
			}
			else
			{
				GameObject go = MiracleResourceManager.Instance.Instantiate(itemPrefab2, "UIDailyRewardItem2");
				if (null == itemParent2)
				{
					GameObject.Destroy(go);
				}
				else
				{
					go.transform.parent = itemParent2.transform;
					go.transform.localScale = Vector3.one;
					MiracleDailyRewardEvtItem script = ToolHelper.Instance.GetComponentNeed<MiracleDailyRewardEvtItem>(go);
					script.InitInfo(finalList[i], MiracleDailyActiveData.Instance.GetActivityCurTimes(finalList[i]));
					AllRewardItem2List.Add(script);
				}
			}
		}

		//隐藏多余的
		for (int i = finalList.Count; i < AllRewardItem2List.Count; i++)
		{
			if (AllRewardItem2List[i].gameObject.activeInHierarchy)
				AllRewardItem2List[i].gameObject.SetActive(false);
			AllRewardItem2List[i].isOnGoing = 1;
		}

		itemParent2.repositionNow = true;
		itemParent2.Reposition();
		itemParent2.transform.parent.GetComponent<UIScrollView>().ResetPosition();
	}
	#endregion
	#region RightPanel functions

	/// <summary>
	/// The box index comes from its "itemID_i" name, so "1001_2" gives index 2 and table row 3. A
	/// claim is sent only for the index CanGetRewardIndex reports, and only when free bag slots
	/// cover every reward item. The first item's detail opens on every click.
	/// </summary>
	public void OnClickSelectBoxID(GameObject go)
	{
		CurSelectRewardId = int.Parse(go.name.Split('_')[1]);
		DebugUtil.Log("want di " + (CurSelectRewardId).ToString() + " can get id " + MiracleDailyActiveData.Instance.CanGetRewardIndex());
		DailyRewardInfo dailyRewardInfo = MiracleDailyActiveData.Instance.Get_DailyRewardInfo((CurSelectRewardId + 1));
		if (CurSelectRewardId == MiracleDailyActiveData.Instance.CanGetRewardIndex())
		{
			if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetFreeBagCount < dailyRewardInfo.rewarditemstr.Length)
			{
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5043));
			}
			else
			{
				MiracleDailyActiveData.Instance.SendGetActiveTakeAwardReq((uint)CurSelectRewardId);
			}
		}
		OpenItem(dailyRewardInfo.rewarditemstr[0]);
	}
	/// <summary>
	/// Each box is in one of three states: claimed (taken mark shown), reachable by TotalScore
	/// (glow shown, particle shown unless the detail pane is open), or not yet reached (all marks
	/// hidden). Unclaimed boxes get the normal atlas.
	/// </summary>
	public void UpdateRewardBoxItems()
	{
		for (int i = 0; i < 5; i++)
		{
			DailyRewardInfo dailyRewardInfo = MiracleDailyActiveData.Instance.Get_DailyRewardInfo((i + 1));
            if (MiracleDailyActiveData.Instance.HaveGetRewardItem(i))
            {
				RewardCanGetList[i].SetActive(false);
                if (particleItems.Count > 0 && particleItems[i].activeSelf)
                { 
                    particleItems[i].SetActive(false);
                }
                HaveGetList[i].SetActive(true);
            }
			else
            {
				UISprite sp = RewardItemsBoxList[i].GetComponent<UISprite>();
                sp.atlas = ToolHelper.Instance.ReplaceAtlasNormal(sp.atlas);
                if (dailyRewardInfo.needscore <= MiracleDailyActiveData.Instance.TotalScore)
                {
                    if (particleItems.Count > 0 && !particleItems[i].activeSelf && !activeDetailObj.activeSelf)
                    {
                        particleItems[i].SetActive(true);
                    }
                    RewardCanGetList[i].SetActive(true);
                    HaveGetList[i].SetActive(false);
                }
                else
                {
                    RewardCanGetList[i].SetActive(false);
                    if (particleItems.Count > 0 && particleItems[i].activeSelf)
                    { 
                        particleItems[i].SetActive(false);
                    }
                    HaveGetList[i].SetActive(false);
                }
            }
		}
	}

	/// <summary>
	/// Maps the score onto the slider as score / 100 * 0.897. A score of 50 gives 0.4485 and a
	/// score of 100 gives 0.897. The fill sprite is hidden at 0.
	/// </summary>
	public void UpdateProgressInfo()
	{
		//进度
		float value = ((float)MiracleDailyActiveData.Instance.TotalScore / 100f) * 0.897f;
		curProgressLab.text = MiracleDailyActiveData.Instance.TotalScore.ToString();
		curProgressObj.value = value;
		curProgressSprObj.SetActive(value > 0);
	}
	#endregion
	/// <summary>
	/// The tab number comes from the clicked object's name. When tab 2 or 3 is locked, the current
	/// tab's toggle is selected again and the unlock condition is shown. Tab 1 has no check here
	/// because UpdateBtnState hides it while locked. Clicking the tab already shown does nothing.
	/// </summary>
	public void ClickToggleEvt(GameObject go)
	{
		int curType = int.Parse(go.name);
		if (curType == 2 && !MiracleFunctionPushManager.Instance.IsFuncPush(420))
		{
			toggleList[CurType - 1].Set(true);
			MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(420));
			return;
		}
		if (curType == 3 && !MiracleFunctionPushManager.Instance.IsFuncPush(450))
		{
			toggleList[CurType - 1].Set(true);
			MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(450));
			return;
		}
		if (CurType == curType)
		{
			return;
		}
		CurType = curType;
		ShowPanle(CurType);
		CloseItemDetial();
	}

	#region FirstDailyActive Select
	/// <summary>
	/// Activity ID waiting to be selected once the list built by LinkFirstSelectItem is ready; it
	/// stays -1 until then.
	/// </summary>
	public int delyToSelectID = -1;
	/// <summary>
	/// Opens the tab of the given activity's class, falling back to tab 1 if the ID is not found.
	/// It passes DelyToShowSelectFirst as the callback, so the selection happens after the list is
	/// filled, even when the prefab loads asynchronously.
	/// </summary>
	public void LinkFirstSelectItem(int dailyID)
	{
		System.Collections.Generic.Dictionary<int, DailyActiveDataInfo> acitveDic = InfoMgr<DailyActiveDataInfo>.Instance.InfoDic;
		DebugUtil.Log("LinkFirstSelectItem => " + dailyID);
		delyToSelectID = dailyID;
		CurType = 1;
		//每日活动激活出确定位item弹出框
		foreach (var info in acitveDic)
		{
			if (info.Value.ID == dailyID)
			{
				CurType = info.Value.classtype;
				break;
			}
		}
		switch (CurType)
		{
			case 1:
				toggleList[0].Set(true);
				break;
			case 2:
				toggleList[1].Set(true);
				break;
			case 3:
				toggleList[2].Set(true);
				break;
		}
		ShowPanle(CurType, DelyToShowSelectFirst);
		CloseItemDetial();
	}

	/// <summary>
	/// Selects the matching visible row in whichever list holds it, then scrolls that list so the
	/// row is in view.
	/// </summary>
	public void DelyToShowSelectFirst()
	{
		for (int i = 0; i < AllRewardItem1List.Count; i++)
		{
			if (AllRewardItem1List[i].gameObject.activeInHierarchy && AllRewardItem1List[i].activeInfo.ID == delyToSelectID)
			{
				AllRewardItem1List[i].OnClickSelect();
				break;
			}
		}

		for (int i = 0; i < AllRewardItem2List.Count; i++)
		{
			if (AllRewardItem2List[i].gameObject.activeInHierarchy && AllRewardItem2List[i].activeInfo.ID == delyToSelectID)
			{
				AllRewardItem2List[i].OnClickSelect();
				break;
			}
		}
		//拉进度条调出来
		if (AllRewardItem1List.Count > 6)
		{
			for (int i = 0; i < AllRewardItem1List.Count; i++)
			{
				if (AllRewardItem1List[i].gameObject.activeInHierarchy && AllRewardItem1List[i].activeInfo.ID == delyToSelectID)
				{
					int startH = -(int)AllRewardItem1List[i].transform.localPosition.y;
					int showValue = startH / 182;
					if (showValue < 2)
					{
						itemScrollBar1.value = 0.0f;
						break;
					}
					int yuN = AllRewardItem1List.Count % 3;
					int lineN = yuN == 0 ? AllRewardItem1List.Count / 3 : AllRewardItem1List.Count / 3 + 1;
					float subVa = 1.0f / (lineN - 2);
					float startValue = showValue * subVa;
					itemScrollBar1.value = startValue;
					break;
				}
			}
		}
		// List 2 rows are 110 units high. The first three rows keep the bar at 0, and rows past
		// count - 3 set it to 1. Otherwise the value is row / count, so in 10 rows a row at y -550
		// (row 5) gives 0.5.
		if (AllRewardItem2List.Count > 3)
		{
			for (int i = 0; i < AllRewardItem2List.Count; i++)
			{
				if (AllRewardItem2List[i].gameObject.activeInHierarchy && AllRewardItem2List[i].activeInfo.ID == delyToSelectID)
				{
					int startH = -(int)AllRewardItem2List[i].transform.localPosition.y;
					int showValue = startH / 110;
					if (showValue < 3)
					{
						itemScrollBar2.value = 0.0f;
						return;
					}
					if (showValue > AllRewardItem2List.Count - 3)
					{
						itemScrollBar2.value = 1.0f;
						return;
					}
					float startValue = showValue * (1f / AllRewardItem2List.Count);
					itemScrollBar2.value = startValue;
					return;
				}
			}
		}
	}

	/// <summary>
	/// Moves only the tab 1 list's scroll bar.
	/// </summary>
	public void UpdateScrollBarValue(float barValue)
	{
		itemScrollBar1.value = barValue;
	}
	#endregion


	#region Variable
	private int CurType = 1;
	/// <summary>
	/// Row pool for tab 1; rows are reused in SubShowActivity1Panel and searched by activity ID
	/// elsewhere.
	/// </summary>
	public List<MiracleDailyRewardActItem> AllRewardItem1List = new List<MiracleDailyRewardActItem>();
	private List<MiracleDailyRewardEvtItem> AllRewardItem2List = new List<MiracleDailyRewardEvtItem>();
	private GameObject activity1Obj;
	private GameObject itemPrefab1;
	private UIGrid itemParent1;
	private UIScrollBar itemScrollBar1;
	/// <summary>
	/// Set by OnClickOpenActiveDetailInfo and read by the go, single and team handlers, which do
	/// nothing while it is null.
	/// </summary>
	private DailyActiveDataInfo CurSelectData = null;

	private GameObject activity2Obj;
	private GameObject itemPrefab2;
	private UIGrid itemParent2;
	private UIScrollBar itemScrollBar2;

	#endregion
	#region 右侧功能面板区Variable
	private UISlider curProgressObj;
	private GameObject curProgressSprObj;
	private UILabel curProgressLab;
	public GameObject activeDetailObj;
	private UISprite activeDetail_IconSpr;
	private UILabel activeDetail_NameLab;
	private UILabel activeDetail_LvLab;
	private UILabel activeDetail_TypeLab;
	private UILabel activeDetail_TimeLab;
	private UILabel activeDetail_DesLab;
	private UILabel activeDetail_ActiveLab;
	private UISprite acitveDetail_GoBtn;
	private UISprite single_GoBtn;
	private UISprite team_GoBtn;
	private Color labNormalCol;
	#endregion
	#region 日历界面区
	private MiracleUIDailyNotice dailyNotice;
	#endregion

	/// <summary>
	/// realtimeSinceStartup of the last world boss request; 0 means none has been sent yet.
	/// </summary>
	private float sendWorldBossMsgTime;
	#endregion
	
	#region 通用功能
	public void HidenThis(GameObject go)
	{
		MiracleUIManager.Instance.ShowGameObject(MiracleEnumType.UIType.UIDailyActivityReward);
		MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIDailyActivityReward);
	}

	#region 网络数据监听

	/// <summary>
	/// Background object of the currently highlighted row, replaced by OnClickOpenActiveDetailInfo.
	/// </summary>
	private GameObject selectBgSpr = null;

	/// <summary>
	/// Has the event-handler signature so it can be registered in OnEnable; ShowPanle calls it with
	/// nulls, and neither argument is read. The daily dot shows when either the single-instance or
	/// climb-tower reward flag is set.
	/// </summary>
	public void ShowRedTips(object o, MiracleAllWorldBossGetBottomPrizeEvt evt)
	{
		//世界BOSS红点
		bool showWorldBossTips = Singleton<MiracleDailyActiveData>.Instance.IsHaveGetBottomPrize();
		ControlObjShow(haveBossOpenTipsObj, showWorldBossTips);
		//每日活动红点
		bool showDailyTips = Singleton<MiracleDailyActiveData>.Instance.HaveSingleInstanceReward || Singleton<MiracleDailyActiveData>.Instance.HaveClimbTowerInstanceReward;
		ControlObjShow(haveDailyOpenTipsObj, showDailyTips);

	}
	/// <summary>
	/// Registered here and removed in OnDisable, so the red dots update from world boss prize
	/// events only while the panel is active.
	/// </summary>
	public void OnEnable()
	{
		MiracleEventCenter.Instance.Register<MiracleAllWorldBossGetBottomPrizeEvt>(this.ShowRedTips);
	}
	public void OnDisable()
	{
		MiracleEventCenter.Instance.Unregister<MiracleAllWorldBossGetBottomPrizeEvt>(this.ShowRedTips);
		CloseItemDetial();
	}

	/// <summary>
	/// Refreshes the times on the first tab 1 row whose typeID maps to a team instance with this
	/// activity id. Other rows and tab 2 are untouched.
	/// </summary>
	public void UpdateDailyInfo(int activityId)
	{
		DailyActiveDataInfo daliyInfo = null;
		for (int i = 0; i < AllRewardItem1List.Count; i++)
		{
			TeamInstanceInfo teamInfo = InfoMgr<TeamInstanceInfo>.Instance.GetInfo(AllRewardItem1List[i].activeInfo.typeID);
			if (teamInfo != null && teamInfo.activeId == activityId)
			{
				daliyInfo = AllRewardItem1List[i].activeInfo;
				AllRewardItem1List[i].InitInfo(daliyInfo,MiracleDailyActiveData.Instance.GetActivityCurTimes(daliyInfo));
				break;
			}
		}
	}

    /// <summary>
    /// Returns the first multiplayer instance (teamNum over 1) for the activity whose lvMin..lvMax
    /// range contains the level, inclusive at both ends, or null if none matches.
    /// </summary>
    public TeamInstanceInfo GetTeamInstance(int activeId, int leaderLv)
    {
        Dictionary<int, TeamInstanceInfo> teamInstanceInfos = InfoMgr<TeamInstanceInfo>.Instance.InfoDic;
        TeamInstanceInfo teamInfo = null;
        foreach (KeyValuePair<int, TeamInstanceInfo> info in teamInstanceInfos)
        {
            if (info.Value.activeId == activeId && info.Value.teamNum > 1 && leaderLv >= info.Value.lvMin && leaderLv <= info.Value.lvMax)
            {
                teamInfo = info.Value;
                break;
            }
        }
        return teamInfo;
    }

    /// <summary>
    /// Returns today's pass count for the matching instance. A record whose lastTime is not today
    /// counts as 0, as does no record at all. The out parameter is null when no instance matches.
    /// </summary>
    public int GetTeamInstancePassTime(int activeId, int leaderLv, out TeamInstanceInfo temInstanceInfo)
    {
        int time = 0;
        List<MiracleTeamInstanceTimes> pass = Singleton<MiracleTeamInstanceMessage>.Instance.TeamInstanceTimes;

		temInstanceInfo = GetTeamInstance(activeId, leaderLv);
        if (temInstanceInfo != null)
        {
            for (int i = 0, iMax = pass.Count; i < iMax; i++)
            {
                MiracleTeamInstanceTimes po = pass[i];
                if (po.instanceTimes.activityId == temInstanceInfo.activeId)
                {
                    if (!MiracleTime.Instance.IsSameDay(po.instanceTimes.lastTime))
                    {
                        break;
                    }
                    time = po.instanceTimes.times;
                    break;
                }
            }
        }
        return time;
    }
	#endregion

	#endregion




	/// <summary>
	/// Hides the box particles under the calendar. It also builds the tab 2 rows if they do not
	/// exist yet, loading the prefab first when needed, so AllRewardItem2List has rows even if tab
	/// 2 was never opened.
	/// </summary>
	public void OnClickOpenDailyNotice(GameObject go)
	{
		ControlRewardParticleItems(false);
		dailyNotice.ShowMenu();
		if (AllRewardItem2List.Count == 0)
		{
			if (null == itemPrefab2)
			{
				MiracleResourceManager.Instance.LoadUIAssetBundle("UIDailyRewardItem2", MiracleEnumType.TargetType.UI, typeof(GameObject), (asset) =>
				{
					itemPrefab2 = asset as GameObject;
					UpdateAllRewardItem2List();
				});
			}
			else
				UpdateAllRewardItem2List();
		}
	}

	/// <summary>
	/// Closes the calendar if it has been set up.
	/// </summary>
	public void OnMoveOut()
	{
		if (null != dailyNotice)
		{
			dailyNotice.OnClickClose();
		}
	}
}
