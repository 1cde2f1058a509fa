/*
 * Drives an NGUI window for an alliance event. It shows whether the event is open today, the
 * holder of one of two selectable pages as a 3D model, a two-page member list, a reward list and a
 * rules panel. Init must run before ShowMenu: it looks up every child widget by path, wires the
 * click handlers and caches the start time. The holder model is hidden by moving transObj far away
 * rather than deactivating it. Each overlay (members, rewards, rules) therefore hides it on open
 * and shows it again on close. The rules class is a separate three-page panel that initializes
 * itself on its first ShowMenu.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MiracleUIAllenceLuoLanControl : MonoBehaviour
{
	#region 窗口的参数和组件
	/// <summary>
	/// 1-based holder page, 1 or 2; used as curPage - 1 to index btnToggle and LuoLanOwnerList.
	/// </summary>
	private int curPage = 1;
	/// <summary>
	/// Every lookup uses a fixed child path, so renaming a prefab child makes Find return null and
	/// the chained call throw. The paging buttons must be named "1" and "2", because the page
	/// handlers parse go.name as the page number.
	/// </summary>
	public void Init()
	{
		Transform trans = this.transform;

		openTimeLab = trans.Find("EventInfo/InfoBG02/Label_Time").GetComponent<UILabel>();
		ownerTitleObjStr = new GameObject[2]
		{
			trans.Find("avatar/UI_LolandTitle1").gameObject,
			trans.Find("avatar/UI_LolandTitle2").gameObject
		};
		btnToggle = new UIToggle[2]
		{
			trans.Find("PagingBtn/1").GetComponent<UIToggle>(),
			trans.Find("PagingBtn/2").GetComponent<UIToggle>()
		};
		UIEventListener.Get(btnToggle[0].gameObject).onClick = OnClickChangePage;
		UIEventListener.Get(btnToggle[1].gameObject).onClick = OnClickChangePage;
		noOwnerObj = trans.Find("avatar/Nobody").gameObject;
		ownerObj = trans.Find("avatar/Message").gameObject;
		ownerLabStr = new UILabel[2]
		{
			trans.Find("avatar/Message/Name").GetComponent<UILabel>(),
			trans.Find("avatar/Message/AllianceName").GetComponent<UILabel>()
		};
		memberInfoObj = trans.Find("FightAim").gameObject;
		memberNameLabStr = new UILabel[4];
		for (int i = 0; i < 4; i++)
		{
			memberNameLabStr[i] = trans.Find("FightAim/Label_Alliance/Label_Alliance0" + (i + 1)).GetComponent<UILabel>();
		}

		memberBtnToggle = new UIToggle[2]
		{
			trans.Find("FightAim/PagingBtn_Top/1").GetComponent<UIToggle>(),
			trans.Find("FightAim/PagingBtn_Top/2").GetComponent<UIToggle>()
		};
		UIEventListener.Get(memberBtnToggle[0].gameObject).onClick = OnClickChangeMemberPage;
		UIEventListener.Get(memberBtnToggle[1].gameObject).onClick = OnClickChangeMemberPage;

		// AddBtn opens the member panel, and both Btn and BtnClose close it.
		UIEventListener.Get(trans.Find("EventInfo/AddBtn").gameObject).onClick = OnClickOpenMemberMenu;
		UIEventListener.Get(trans.Find("FightAim/Btn").gameObject).onClick = OnClickCloseMemberMenu;
		UIEventListener.Get(trans.Find("FightAim/BG/BtnClose").gameObject).onClick = OnClickCloseMemberMenu;

		UIEventListener.Get(trans.Find("EventInfo/Go_Btn").gameObject).onClick = OnClickEnterInstance;

		UIEventListener.Get(trans.Find("EventInfo/RewardBtn").gameObject).onClick = OnClickOpenReward;
		UIEventListener.Get(trans.Find("EventInfo/RuleBtn").gameObject).onClick = OnClickOpenRules;

		rules = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIAllenceLuoLanRules>(trans.Find("UIAllianceTerritoryRule").gameObject);


		m_RewardBoxObj = trans.Find("Panel_Reward").gameObject;
		m_Reward1Trans = trans.Find("Panel_Reward/Item1/Grid").GetComponent<UIGrid>();

		// The reward panel's close button shares OnClickOpenReward, which decides between open and
		// close by whether the clicked object is named "RewardBtn".
		UIEventListener.Get(trans.Find("Panel_Reward/MainBG/ClosedBtn").gameObject).onClick = OnClickOpenReward;
		UIEventListener.Get(trans.Find("Panel_Reward/UIShelter").gameObject).onClick = OnClickCloseItem;

		m_ItemObj = trans.Find("ItemDetail").gameObject;

		m_LabName = trans.FindChild("ItemDetail/Label_ItemName").GetComponent<UILabel>();
		m_SprIcon = trans.FindChild("ItemDetail/UI_IconFrame/UI_Icon").GetComponent<UISprite>();
		m_SpriteColor = trans.FindChild("ItemDetail/UI_IconFrame/UI_Quality").GetComponent<UISprite>();
		m_LabUseLv = trans.FindChild("ItemDetail/Label_UseLevel/Sprite/Label").GetComponent<UILabel>();
		m_LabItemDes = trans.FindChild("ItemDetail/scroll/Label_ItemInfo").GetComponent<UILabel>();

		transObj = trans.Find("Trans").gameObject;

		openTimeStr = new string[2];
		// The open time is refreshed before it is read, and AllienceLuoLanOpenTime[0] is treated
		// as seconds since midnight. For example, 72300 gives hour 20 and minute 5.
		Singleton<MiracleAllienceData>.Instance.UpdateAllienceLuoLanOpenTime();
		int hour = Singleton<MiracleAllienceData>.Instance.AllienceLuoLanOpenTime[0] / 3600;
		int minute = (Singleton<MiracleAllienceData>.Instance.AllienceLuoLanOpenTime[0] % 3600) / 60;
		// Pads each part to two digits, so 20 and 5 become "20" and "05".
		openTimeStr[0] = hour < 10 ? "0" + hour : hour.ToString();
		openTimeStr[1] = minute < 10 ? "0" + minute : minute.ToString();
	}
	public UILabel openTimeLab;
	private GameObject[] ownerTitleObjStr;
	public UIToggle[] btnToggle;

	public GameObject noOwnerObj;
	public GameObject ownerObj;
	public UILabel[] ownerLabStr;

	private GameObject memberInfoObj;
	private UILabel[] memberNameLabStr;
	private UILabel memberMapNameLab;
	public UIToggle[] memberBtnToggle;
	private int memberCurPage = 1;

	private MiracleUIAllenceLuoLanRules rules;
	public float lastClickTime = 0f;

	private GameObject m_RewardBoxObj;
	private List<GameObject> m_RewardItemsList1 = new List<GameObject>();
	private GameObject m_Reward1Perfab;

	private UIGrid m_Reward1Trans;

	private GameObject m_ItemObj;
	private UILabel m_LabName;//名字 
	private UISprite m_SpriteColor;//品阶背景
	private UISprite m_SprIcon;//图标
	private UILabel m_LabUseLv;
	private UILabel m_LabItemDes;

	public GameObject transObj;

	/// <summary>
	/// Two-digit start hour and minute, filled once in Init and reused by every ShowMenu text.
	/// </summary>
	public string[] openTimeStr;

	/// <summary>
	/// Set only by ShowMenu and read by OnClickEnterInstance, so its value reflects the server time
	/// at the last ShowMenu call.
	/// </summary>
	public bool isOpen = false;
	#endregion

	/// <summary>
	/// isOpen is reset first, so a true value left from an earlier call cannot let a later entry
	/// through.
	/// </summary>
	public void ShowMenu()
	{
		string str = "";
		isOpen = false;
		// When LuoLanOpenTime falls on the server's current day, the time of day in seconds is
		// compared against the start [0] and end [1] bounds.
		if (Singleton<MiracleTime>.Instance.IsSameDay(Singleton<MiracleAllienceData>.Instance.LuoLanOpenTime))
		{
			Singleton<MiracleAllienceData>.Instance.UpdateAllienceLuoLanOpenTime();
			DateTime currTime = Singleton<MiracleTime>.Instance.GetServerDateTime();
			// For example, 20:30:15 gives 20*3600 + 30*60 + 15 = 73815.
			int curTimeStamp = currTime.Hour * 3600 + currTime.Minute * 60 + currTime.Second;
			// A time before the start shows the start time, and a time after the end shows closed
			// text. A time equal to either bound falls into the open branch.
			if (curTimeStamp < Singleton<MiracleAllienceData>.Instance.AllienceLuoLanOpenTime[0])
			{
				str = Singleton<MiracleLanguageManager>.Instance.GetText(821, new object[] { openTimeStr[0] + ":" + openTimeStr[1] });
			}
			else if (curTimeStamp > Singleton<MiracleAllienceData>.Instance.AllienceLuoLanOpenTime[1])
			{
				str = Singleton<MiracleLanguageManager>.Instance.GetText(820);
			}
			else
			{
				isOpen = true;
				str = Singleton<MiracleLanguageManager>.Instance.GetText(818);
			}
		}
		else
		{
			// Otherwise LuoLanOpenTime is read as seconds after 1970-01-01 00:00 with no time-zone
			// offset added, and its month and day are shown with the cached start time.
			DateTime startTime = new DateTime(1970, 1, 1, 0, 0, 0);
			DateTime serviceDataTime = startTime.AddSeconds((double)Singleton<MiracleAllienceData>.Instance.LuoLanOpenTime);
			str = Singleton<MiracleLanguageManager>.Instance.GetText(6931, new object[] { serviceDataTime.Month.ToString(), serviceDataTime.Day.ToString(), openTimeStr[0], openTimeStr[1] });
		}
		openTimeLab.text = str;

		ControlGameShow(ownerTitleObjStr[0], curPage == 1);
		ControlGameShow(ownerTitleObjStr[1], curPage == 2);

		bool isOwner = Singleton<MiracleAllienceData>.Instance.LuoLanIsHaveOwner(curPage);
		ControlGameShow(ownerObj, isOwner);
		ControlGameShow(noOwnerObj, !isOwner);

		// The model position is restored on every call, because the overlay panels may have moved
		// it away.
		ControlModelShow(true);
		if (isOwner)
		{
			// LuoLanIsHaveOwner(curPage) gates this branch before LuoLanOwnerList is indexed with
			// curPage - 1.
			Proto.LuoLanCastellan ownerInfo = Singleton<MiracleAllienceData>.Instance.LuoLanOwnerList[curPage - 1];
			//拥有者信息
			ownerLabStr[1].text = Singleton<ToolHelper>.Instance.ConvertByteToString(ownerInfo.guildname);
			ownerLabStr[0].text = Singleton<ToolHelper>.Instance.ConvertByteToString(ownerInfo.role.name);

			// The old model, its combined assets and transObj's children are removed before the
			// new model is created, so switching pages does not stack models.
			Miracle3DUIModelManager.Instance.Destroy3DModel();
			DestoryModelMeshAndMaterial();
			Miracle3DUIModelManager.Instance.CreateLuoLanRole3DModel(ownerInfo.role, transObj.transform);
		}
		else
		{
			DestoryModelMeshAndMaterial();
			Miracle3DUIModelManager.Instance.Destroy3DModel();
		}
	}
	/// <summary>
	/// For each skinned renderer under transObj, destroys the shared meshes whose name contains
	/// "CombineMesh" and the shared materials whose name contains "CombineMaterial". It then
	/// removes all children of transObj. Assets with other names are left alone. Nothing happens
	/// when transObj is null.
	/// </summary>
	public void DestoryModelMeshAndMaterial()
	{
		if(transObj != null)
		{
			SkinnedMeshRenderer[] skinRenderer = transObj.GetComponentsInChildren<SkinnedMeshRenderer>();
			if (skinRenderer.Length > 0)
			{
				for (int i = 0; i < skinRenderer.Length; i++)
				{
					if (skinRenderer[i] == null)
					{
					}
					else
					{
						if (skinRenderer[i].sharedMesh != null)
						{
							if (skinRenderer[i].sharedMesh.name.Contains("CombineMesh"))
							{
								UnityEngine.Object.DestroyImmediate(skinRenderer[i].sharedMesh);
							}

						}

						for (int j = 0; j < skinRenderer[i].sharedMaterials.Length; j++)
						{
							if (skinRenderer[i].sharedMaterials[j] != null)
							{
								if (skinRenderer[i].sharedMaterials[j].name.Contains("CombineMaterial"))
								{
									UnityEngine.Object.DestroyImmediate(skinRenderer[i].sharedMaterials[j]);
								}
							}
						}

					}
				}
			}
			Singleton<ToolHelper>.Instance.DestroyTransChilds(transObj.transform);
		}
		
	}

	/// <summary>
	/// Hides the model, forces member page 1 both in state and on its toggle, then fills the
	/// labels.
	/// </summary>
	public void OnClickOpenMemberMenu(GameObject go)
	{
		ControlModelShow(false);

		ControlGameShow(memberInfoObj, true);
		memberCurPage = 1;
		memberBtnToggle[memberCurPage - 1].Set(true, true);
		UpdateMemberNameStr();
	}

	/// <summary>
	/// The model stays alive and is moved to x = 5000 to hide it. Showing it puts it back at (60,
	/// -200, 100).
	/// </summary>
	public void ControlModelShow(bool isShow)
	{
		if (isShow)
		{
			transObj.transform.localPosition = new Vector3(60f, -200, 100f);
		}
		else
		{
			transObj.transform.localPosition = new Vector3(5000f, 0f, 0f);
		}
	}

	/// <summary>
	/// LuoLanMemberName maps slot index to a list of strings, and each of the four labels is shown
	/// only if its index is a key. For example, keys {0, 2} show the first and third labels and
	/// hide the other two. Each list is read at [0], [1] and [2], so it needs at least three
	/// entries.
	/// </summary>
	public void UpdateMemberNameStr()
	{
		Dictionary<int, List<string>> memberNameDic = Singleton<MiracleAllienceData>.Instance.LuoLanMemberName(memberCurPage);
		for (int i = 0; i < memberNameLabStr.Length; i++)
		{
			bool isHave = memberNameDic.ContainsKey(i);
			ControlGameShow(memberNameLabStr[i].gameObject, isHave);
			if (isHave)
			{
				// Entry [1] is compared with the player's own alliance name, and a match selects
				// text 6893 instead of 6892.
				if (memberNameDic[i][1].Equals(Singleton<ToolHelper>.Instance.ConvertByteToString(Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.name)))
				{
					memberNameLabStr[i].text = Singleton<MiracleLanguageManager>.Instance.GetText(6893, new object[] { memberNameDic[i][0], memberNameDic[i][1], memberNameDic[i][2] });
				}
				else
				{
					memberNameLabStr[i].text = Singleton<MiracleLanguageManager>.Instance.GetText(6892, new object[] { memberNameDic[i][0], memberNameDic[i][1], memberNameDic[i][2] });
				}
			}
		}
	}

	public void OnClickCloseMemberMenu(GameObject go)
	{
		ControlModelShow(true);
		ControlGameShow(memberInfoObj, false);
	}

	/// <summary>
	/// A button name that is not an integer makes int.Parse throw, and a page above 2 indexes past
	/// memberBtnToggle.
	/// </summary>
	public void OnClickChangeMemberPage(GameObject go)
	{
		memberCurPage = int.Parse(go.name);
		memberBtnToggle[memberCurPage - 1].Set(true, true);
		UpdateMemberNameStr();
	}

	/// <summary>
	/// The checks run in order: the function must be unlocked, isOpen must be true from the last
	/// ShowMenu, and IsCanEnterLuoLanInstance must be true. Only then does it end hanging and send
	/// the enter message. Each failed check shows its own tip.
	/// </summary>
	public void OnClickEnterInstance(GameObject go)
	{
		if (!MiracleFunctionPushManager.Instance.IsFuncPush(Proto.PushManager.LUOLAND))
		{
			MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(Proto.PushManager.LUOLAND), true, false);
			return;
		}
		if(isOpen)
		{
			if (Singleton<MiracleAllienceData>.Instance.IsCanEnterLuoLanInstance)
			{
				MiracleHangerControl.Instance.EndHang(false);
				Singleton<MiracleAllienceData>.Instance.SendEnterLuoLanInstanceMsg();
				return;
			}
			else
			{
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5953), true, false);
			}
		}
		else
		{
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90008705), true, false);
		}
	}

	/// <summary>
	/// The currently selected toggle is re-asserted first, so a rejected click leaves the old page
	/// selected. lastClickTime moves only on an accepted click. For example, after an accepted
	/// click at 10.0 s, a click at 10.5 s is rejected and one at 10.9 s is accepted.
	/// </summary>
	public void OnClickChangePage(GameObject go)
	{
		btnToggle[curPage - 1].Set(true, true);
		if (Time.realtimeSinceStartup - lastClickTime < 0.8f)
		{
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5510), true, false);
			return;
		}
		lastClickTime = Time.realtimeSinceStartup;
		curPage = int.Parse(go.name);
		btnToggle[curPage - 1].Set(true, true);
		ShowMenu();
	}

	/// <summary>
	/// The reward panel opens when the clicked object is "RewardBtn" and closes otherwise, and the
	/// model is shown only while the panel is closed. The row prefab is loaded asynchronously once,
	/// after which rows are built at once. The item detail popup is closed in both cases.
	/// </summary>
	public void OnClickOpenReward(GameObject go)
	{
		bool bOpenReward = go.name.Equals("RewardBtn");
		ControlGameShow(m_RewardBoxObj, bOpenReward);

		ControlModelShow(!bOpenReward);

		if (bOpenReward)
		{
			if (m_Reward1Perfab == null)
			{
				MiracleResourceManager.Instance.LoadUIAssetBundle("LolandRewardList", MiracleEnumType.TargetType.TargetType_UI, typeof(GameObject), delegate(UnityEngine.Object asset) 
				{
					m_Reward1Perfab = asset as GameObject;
					SubRefreshWindowTasks();
				});
			}
			else
			{
				SubRefreshWindowTasks();
			}
		}

		//Close the Item
		OnClickCloseItem(null);

	}

	/// <summary>
	/// Rows are built only while the list is empty, so this happens once per window instance, and
	/// later calls just reposition the grid. A reward config is kept when its
	/// minServerLv..maxServerLv range, inclusive, contains the player's ServerLevel. For example,
	/// level 50 matches a 40-60 range. If nothing matches, configs 1 to 4 are used.
	/// </summary>
	public void SubRefreshWindowTasks()
	{

		if (m_RewardItemsList1.Count == 0)
		{
			List<LuoLanRewardInfo> list = new List<LuoLanRewardInfo>();
			foreach (KeyValuePair<int, LuoLanRewardInfo> kv in InfoMgr<LuoLanRewardInfo>.Instance.InfoDic)
			{
				if (Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel >= kv.Value.minServerLv && Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel <= kv.Value.maxServerLv)
				{
					list.Add(kv.Value);
				}
			}
			if (list.Count == 0) 
			{
				DebugUtil.Log("cant find rewardList "+Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel);
				list.Add(InfoMgr<LuoLanRewardInfo>.Instance.GetInfo(1));
				list.Add(InfoMgr<LuoLanRewardInfo>.Instance.GetInfo(2));
				list.Add(InfoMgr<LuoLanRewardInfo>.Instance.GetInfo(3));
				list.Add(InfoMgr<LuoLanRewardInfo>.Instance.GetInfo(4));
			}
			{
				{
					for (int i = 0; i < list.Count; ++i)
					{
						// Each row is instantiated before the grid is checked, and a row is
						// destroyed if the grid is missing.
						GameObject go = MiracleResourceManager.Instance.Instantiate(m_Reward1Perfab, "LolandRewardList");

						if (null == m_Reward1Trans) 
						{
							GameObject.Destroy(go);
							continue;
						}

						go.transform.parent = m_Reward1Trans.transform;
						go.transform.localScale = Vector3.one;
						// Each row is named after its reward config id.
						go.name = list[i].id.ToString();
						UIEventListener.Get(go).onClick = OnClickCloseItem;

						m_RewardItemsList1.Add(go);

						UpdateRewardsInfo(go, list[i].reward);
						//Label_Name1
						go.transform.Find("List/Rank/Label_Name1").GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetText(list[i].desId);
					}

				}
			}
		}

		// The grid's parent must carry a UIScrollView, whose position is reset so the list starts
		// at the top.
		m_Reward1Trans.repositionNow = true;
		m_Reward1Trans.Reposition();
		m_Reward1Trans.transform.parent.GetComponent<UIScrollView>().ResetPosition();
	}

	/// <summary>
	/// rewardInfo is "itemId#count" entries joined by '|', and only the first six fill the fixed
	/// slots 0 to 5. For example, "1001#5|1002#1" shows slots 0 and 1 and hides slots 2 to 5.
	/// </summary>
	public void UpdateRewardsInfo(GameObject go, string rewardInfo)
	{

		string[] infoArray = rewardInfo.Split('|');

		for (int i = 0; i < 6; ++i)
		{
			bool bShowReward = i < infoArray.Length;
			ControlGameShow(go.transform.Find("List/Reward/" + i).gameObject, bShowReward);
			if (bShowReward)
			{
				UISprite sprIcon = go.transform.Find("List/Reward/" + i + "/ICON").GetComponent<UISprite>();
				UISprite sprBg = go.transform.Find("List/Reward/" + i + "/UI_Quality").GetComponent<UISprite>();
				UILabel labReward = go.transform.Find("List/Reward/" + i + "/Label_count").GetComponent<UILabel>();
                string[] info = infoArray[i].Split('#');
				ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(int.Parse(info[0]));
				labReward.text = info[1];
				Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(itemInfo, sprIcon);
				if(sprIcon.transform.FindChild("UI_PetLock") != null)
				{
					sprIcon.transform.FindChild("UI_PetLock").gameObject.SetActive(itemInfo.atlasType == 1);
				}
				sprIcon.spriteName = itemInfo.icon;
				// The icon object is renamed to the item id so that OnClickShowItemDetial can
				// parse the id back from go.name.
				sprIcon.name = itemInfo.itemId.ToString();
				UIEventListener.Get(sprIcon.gameObject).onClick = OnClickShowItemDetial;

				Singleton<ToolHelper>.Instance.SetItemStaticQulity(itemInfo.color, sprBg);
			}
		}
	}

	public void OnClickOpenRules(GameObject go)
	{
		ControlModelShow(false);
		rules.ShowMenu();
	}

	/// <summary>
	/// SetActive is called only when the state actually changes.
	/// </summary>
	public void ControlGameShow(GameObject go, bool isShow)
	{
		if (go.activeSelf != isShow)
		{
			go.SetActive(isShow);
		}
	}

	public void OnClickCloseItem(GameObject go)
	{
		m_ItemObj.SetActive(false);
	}

	/// <summary>
	/// Reads the item id from the clicked icon's name, which UpdateRewardsInfo assigned.
	/// </summary>
	public void OnClickShowItemDetial(GameObject go)
	{
		m_ItemObj.SetActive(true);
		ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(int.Parse(go.name));
		Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(itemInfo, m_SprIcon);
		if(m_SprIcon.transform.FindChild("UI_PetLock") != null)
		{
			m_SprIcon.transform.FindChild("UI_PetLock").gameObject.SetActive(itemInfo.atlasType == 1);
		}
		m_SprIcon.spriteName = itemInfo.icon;

		m_LabName.text = Singleton<MiracleLanguageManager>.Instance.GetText(itemInfo.nameID);
		m_LabName.color = Singleton<ToolHelper>.Instance.GetRGBColor(itemInfo.color);
		Singleton<ToolHelper>.Instance.SetItemStaticQulity(itemInfo.color, m_SpriteColor);

		Singleton<ToolHelper>.Instance.SetLevWarn(itemInfo.useLevel, m_LabUseLv);
		m_LabUseLv.text = itemInfo.useLevel + "";
		m_LabItemDes.text = Singleton<MiracleLanguageManager>.Instance.GetText(itemInfo.des);
	}

	/// <summary>
	/// The holder model is destroyed whenever this component is disabled.
	/// </summary>
	public void OnDisable()
	{
		Miracle3DUIModelManager.Instance.Destroy3DModel();
	}
}

/// <summary>
/// Three rule pages are indexed 0 to 2, with left and right arrows to move between them.
/// </summary>
public class MiracleUIAllenceLuoLanRules : MonoBehaviour
{
	private bool haveInit = false;
	private GameObject[] objStr = new GameObject[3];

	private GameObject[] btnObjStr = new GameObject[2];
	private int curPage = 0;
	public void Init()
	{
		for (int i = 0; i < 3; i++)
		{
			objStr[i] = transform.Find("AllianceTerritory_Rules/Rules/Rules0" + (i + 1)).gameObject;
		}
		btnObjStr[0] = transform.Find("AllianceTerritory_Rules/Arrow_Left").gameObject;
		btnObjStr[1] = transform.Find("AllianceTerritory_Rules/Arrow_Right").gameObject;
		UIEventListener.Get(btnObjStr[0]).onClick = OnClickChange;
		UIEventListener.Get(btnObjStr[1]).onClick = OnClickChange;

		UIEventListener.Get(transform.Find("MainBG/BtnClose").gameObject).onClick = OnClickHiden;
		haveInit = true;
	}

	/// <summary>
	/// Init runs only on the first call, and every open restarts at page 0 with the arrows updated.
	/// </summary>
	public void ShowMenu()
	{
		if (!haveInit)
		{
			Init();
		}
		curPage = 0;
		ShowCurPageInfo();
		UpdatePageBtn();
		this.gameObject.SetActive(true);
	}

	/// <summary>
	/// The right arrow moves up to page 2 at most, and any other caller moves down to page 0 at
	/// least, so repeated clicks at an end leave the page unchanged.
	/// </summary>
	public void OnClickChange(GameObject go)
	{
		if (go.name.Equals("Arrow_Right"))
		{
			if (curPage < 2)
			{
				curPage++;
			}
		}
		else
		{
			if (curPage > 0)
			{
				curPage--;
			}
		}
		ShowCurPageInfo();
		UpdatePageBtn();
	}

	/// <summary>
	/// The left arrow is hidden on page 0 and the right arrow on page 2.
	/// </summary>
	private void UpdatePageBtn()
	{
		ControlObjShow(btnObjStr[0], curPage != 0);
		ControlObjShow(btnObjStr[1], curPage != 2);
	}

	public void ShowCurPageInfo()
	{
		for (int i = 0; i < objStr.Length; i++)
		{
			ControlObjShow(objStr[i], curPage == i);
		}
	}

	public void ControlObjShow(GameObject go, bool isShow)
	{
		if (go.activeSelf != isShow)
		{
			go.SetActive(isShow);
		}
	}

	/// <summary>
	/// Closing restores the model that OnClickOpenRules hid, reaching the window through the
	/// luoLanControl reference held by MiracleAllienceData.
	/// </summary>
	public void OnClickHiden(GameObject go)
	{
		Singleton<MiracleAllienceData>.Instance.allienceActivity.luoLanControl.ControlModelShow(true);
		this.gameObject.SetActive(false);
	}
}
