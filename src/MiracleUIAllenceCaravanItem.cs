/*
 * Drives one row of the alliance caravan target list. Init takes a server target record. On the
 * first call it finds the child widgets and wires their clicks. It then fills the row from the
 * GuildCaravanTagInfo config in one of two ways: as an item target (tag type 1, with icon, stars
 * and backpack count) or as a task target (icon hidden, progress taken from the record). It also
 * adds the record's progress into totals kept on the hero's alliance data. Later clicks commit,
 * ask for help, open a purchase box or lead to the task, depending on the state Init stored.
 */
using UnityEngine;

public class MiracleUIAllenceCaravanItem : MonoBehaviour
{
	private UISprite iconSpr;

	private UISprite bgSpr;

	private UILabel nameLab;

	private UILabel countLab;

	private UISprite helpBtn;

	private GameObject setBtn;

	private GameObject completeObj;

	private GameObject inHelpTips;

	/// <summary>
	/// Config key of the target, which is also sent with the commit and seek-help requests.
	/// </summary>
	private int targetID;

	/// <summary>
	/// Set only for tag type 1. It is true when the backpack holds at least the required count, and
	/// it decides between committing and opening the purchase box.
	/// </summary>
	private bool enoughItem;

	/// <summary>
	/// Item whose detail the icon click shows; it is set only in the tag type 1 branch.
	/// </summary>
	private int needItemId;

	private GameObject[] m_starsStr;

	private int targetType;

	/// <summary>
	/// Task id read from the config's param1 for non-item targets; it is left at 0 for item
	/// targets.
	/// </summary>
	private int taskID;

	/// <summary>
	/// Used by task targets only: it is true when current progress has reached the total, which
	/// makes the pay button commit.
	/// </summary>
	private bool isFinish;

	public void Init(Proto.GuildCaravanTarget data)
	{
		Transform transform = base.transform;
		// Widget lookup and click wiring run only once. Later Init calls reuse the cached
		// references, so the same row can be refreshed with new data.
		if (null == iconSpr)
		{
			iconSpr = transform.Find("GoodsBg/Sprite_GoodsIcon").GetComponent<UISprite>();
			UIEventListener.Get(iconSpr.gameObject).onClick = OnClickOpenItemDetial;
			m_starsStr = new GameObject[3];
			m_starsStr[0] = transform.Find("GoodsBg/Star1").gameObject;
			m_starsStr[1] = transform.Find("GoodsBg/Star2").gameObject;
			m_starsStr[2] = transform.Find("GoodsBg/Star3").gameObject;
			bgSpr = transform.Find("GoodsBg/Sprite_Quality").GetComponent<UISprite>();
			nameLab = transform.Find("Label_GoodsName").GetComponent<UILabel>();
			countLab = transform.Find("Label_GoodsNum").GetComponent<UILabel>();
			inHelpTips = transform.Find("BtnNode/Label_SeekHelp").gameObject;
			helpBtn = transform.Find("BtnNode/BtnSeekHelp").GetComponent<UISprite>();
			UIEventListener.Get(helpBtn.gameObject).onClick = OnClickOperate;
			setBtn = transform.Find("BtnNode/BtnPay").gameObject;
			UIEventListener.Get(setBtn).onClick = OnClickOperate;
			completeObj = transform.Find("CompleteNode").gameObject;
		}
		targetID = data.tagId;
		completeObj.SetActive(data.isCommit);
		if (data.isCommit)
		{
			inHelpTips.SetActive(!data.isCommit);
			helpBtn.gameObject.SetActive(!data.isCommit);
			// A committed target adds its current progress into the running total kept on the
			// hero's alliance data.
			Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CaravanCurProgress += data.curProgress;
			setBtn.SetActive(!data.isCommit);
		}
		else
		{
			setBtn.SetActive(!data.isCommit);
			inHelpTips.SetActive(data.seekHelpFlag);
			helpBtn.gameObject.SetActive(!data.seekHelpFlag);
			if (!data.seekHelpFlag)
			{
				// Once three or more seek-help requests are counted, the help button is greyed and
				// its collider disabled, so it no longer takes clicks.
				if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CaravanSeekHelpCount >= 3)
				{
					helpBtn.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(helpBtn.atlas);
					helpBtn.collider.enabled = false;
				}
				else
				{
					helpBtn.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(helpBtn.atlas);
					helpBtn.collider.enabled = true;
				}
			}
		}
		GuildCaravanTagInfo info = InfoMgr<GuildCaravanTagInfo>.Instance.GetInfo(targetID);
		targetType = info.tagType;
		// Tag type 1 is an item target: param1 is the item id and progress is the amount needed.
		// Showing the icon block again moves the name back to make room, the reverse of the shift
		// in the task branch.
		if (targetType == 1)
		{
			if (!iconSpr.transform.parent.gameObject.activeSelf)
			{
				iconSpr.transform.parent.gameObject.SetActive(true);
				nameLab.transform.localPosition = new Vector3(-184f, 0f, 0f);
			}
			ItemInfo info2 = InfoMgr<ItemInfo>.Instance.GetInfo(info.param1);
			Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(info2, iconSpr);
			if (iconSpr.transform.FindChild("UI_PetLock") != null)
			{
				iconSpr.transform.FindChild("UI_PetLock").gameObject.SetActive(info2.atlasType == 1);
			}
			iconSpr.spriteName = info2.icon;
			Singleton<ToolHelper>.Instance.SetItemStaticQulity(info2.color, bgSpr);
			nameLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(info2.nameID);
			UpdateStarInfo(m_starsStr, info2.starNum);
			if (data.isCommit)
			{
				countLab.text = string.Empty;
			}
			else
			{
				// The label reads held/needed. For example, 4 in the backpack against a progress
				// of 10 reads 4/10, drawn in the not-enough colour.
				countLab.text = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(info.param1).ToString() + "/" + info.progress;
			}
			enoughItem = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(info.param1) >= info.progress;
			needItemId = info2.itemId;
			countLab.color = (enoughItem ? Color.white : Singleton<ToolHelper>.Instance.unEnoughColor);
			// Item targets add the record's total progress to the shared alliance total, whether
			// they are committed or not.
			Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CaravanTotalProgress += data.totalProgress;
			setBtn.transform.Find("Label_Pay").GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(5040);
			taskID = 0;
			return;
		}
		// Any other tag type is a task target: param1 names the task, the icon block is hidden and
		// the name moves left into its space.
		taskID = info.param1;
		inHelpTips.SetActive(false);
		helpBtn.gameObject.SetActive(false);
		if (iconSpr.transform.parent.gameObject.activeSelf)
		{
			iconSpr.transform.parent.gameObject.SetActive(false);
			nameLab.transform.localPosition = new Vector3(-254f, 0f, 0f);
		}
		TaskInfo info3 = InfoMgr<TaskInfo>.Instance.GetInfo(taskID);
		nameLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(info3.name);
		// Completion is judged from the server record. For example, 3 of 5 leaves the button on
		// the go-to-task text, while 5 of 5 shows the commit text. The label's denominator comes
		// from the config instead.
		isFinish = (data.curProgress >= data.totalProgress);
		setBtn.transform.Find("Label_Pay").GetComponent<UILabel>().text = (isFinish ? Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(6315) : Singleton<MiracleLanguageManager>.Instance.GetText(619));
		countLab.color = (isFinish ? Color.white : Singleton<ToolHelper>.Instance.unEnoughColor);
		countLab.text = data.curProgress + "/" + info.progress;
	}

	/// <summary>
	/// Shows the first starNum markers and hides the rest, touching only markers whose state
	/// differs. For example, starNum 2 with three markers shows the first two; any value past the
	/// array length shows them all.
	/// </summary>
	public void UpdateStarInfo(GameObject[] stars, int starNum)
	{
		for (int i = 0; i < stars.Length; i++)
		{
			if (i < starNum)
			{
				if (!stars[i].activeSelf)
				{
					stars[i].SetActive(true);
				}
			}
			else if (stars[i].activeSelf)
			{
				stars[i].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Both buttons share this handler and are told apart by comparing object names without regard
	/// to case. Any open item box is closed first.
	/// </summary>
	public void OnClickOperate(GameObject go)
	{
		CloseItemBox();
		if (go.name.Equals(helpBtn.name, System.StringComparison.OrdinalIgnoreCase))
		{
			// Seek-help goes through a confirmation box. Only confirming calls ConfirmGo, which
			// sends the request for this target.
			MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIConfirmBox, Vector3.zero, delegate(MiracleConfirmBox box)
			{
				string info2 = Singleton<MiracleLanguageManager>.Instance.GetText(891);
				box.ShowBox(info2, ConfirmGo);
			});
		}
		else
		{
			if (!go.name.Equals(setBtn.name, System.StringComparison.OrdinalIgnoreCase))
			{
				return;
			}
			if (targetType == 1)
			{
				if (enoughItem)
				{
					Singleton<MiracleAllienceData>.Instance.SendCaravanCommitReq(targetID);
				}
				else
				{
					// Without enough items, this opens the purchase box for the needed item. Its
					// callback reloads the config and recounts the backpack, so the label and
					// enoughItem reflect what was bought.
					if (!InfoMgr<ItemInfo>.Instance.InfoDic.ContainsKey(needItemId))
					{
						return;
					}
					ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(needItemId);
					if (info.itemId == 2002)
					{
						info.shopLink = 7;
					}
					Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(info, MiracleEnumType.UIType.UIAllShopItemBox, delegate
					{
						GuildCaravanTagInfo info2 = InfoMgr<GuildCaravanTagInfo>.Instance.GetInfo(targetID);
						if (info2.tagType == 1)
						{
							countLab.text = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(info2.param1).ToString() + "/" + info2.progress;
							enoughItem = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(info2.param1) >= info2.progress;
							countLab.color = (enoughItem ? Color.white : Singleton<ToolHelper>.Instance.unEnoughColor);
						}
					});
				}
				return;
			}
			if (isFinish)
			{
				Singleton<MiracleAllienceData>.Instance.SendCaravanCommitReq(targetID);
			}
			else
			{
				// An unfinished task target stops auto-hanging, closes the alliance panels and
				// starts moving toward the task. Type 37 tasks are resumed through the task
				// manager under the caravan task class; other types go through the branch-task
				// route.
				MiracleHangerControl.Instance.EndHang();
				if (MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UINewAlliance_Info))
				{
					MiracleUIManager.Instance.ShowGameObject(MiracleEnumType.UIType.UINewAlliance_Info);
					MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UINewAlliance_Info);
				}
				Singleton<MiracleAllienceData>.Instance.CloseAllAllienceMenu();
				TaskInfo info2 = InfoMgr<TaskInfo>.Instance.GetInfo(taskID);
				if (info2 == null)
				{
					return;
				}
				if (info2.taskType != 37)
				{
					MiracleTaskMoveControl.Instance.OnClickBranckTask(info2);
					return;
				}
				MiracleTaskMoveControl.Instance.taskID = taskID;
				MiracleTaskMoveControl.Instance.taskClass = MiracleEnumType.TaskClassEnum.AllienceCaravan;
				MiracleTaskManager.Instance.ContinueNewTask(taskID);
			}
		}
	}

	public void OnClickOpenItemDetial(GameObject go)
	{
		// Shows detail for needItemId. Type 1 items are looked up as equipment and shown as a
		// bound item for the hero's occupation; other items use the generic item detail.
		ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(needItemId);
		if (info.type == 1)
		{
			EquipBaseInfo equip = InfoMgr<EquipBaseInfo>.Instance.GetInfo(needItemId);
			if (equip != null)
			{
				MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemBoxInfo, Vector3.zero, delegate(MiracleUIItemBoxInfo m_BoxInfo)
				{
					MiracleItemInfo item = new MiracleItemInfo();
					item.Data2ItemData(equip);
					item.isBind = true;
					m_BoxInfo.equipItemBox.ShowChatBagEuqipInfo(item, Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
					m_BoxInfo.equipItemBox.transform.localPosition = Vector3.zero;
				});
			}
		}
		else
		{
			MiracleTaskMoveControl.Instance.ShowItemDetial(needItemId, Vector3.zero);
		}
	}

	public void CloseItemBox()
	{
		MiracleTaskMoveControl.Instance.CloseItemBox();
	}

	public void ConfirmGo()
	{
		Singleton<MiracleAllienceData>.Instance.SendCaravanSeekHelpReq(targetID);
	}
}
