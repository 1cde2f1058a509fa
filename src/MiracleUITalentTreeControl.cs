/*
 * Runs a talent panel with three talent trees and four pages. ShowMenu runs Init once to cache
 * labels, buttons and the 36 slot items of each tree and to wire click handlers. It then fills the
 * slots (SubRefreshItem), the point counters (UpadteDataInfo) and the page buttons
 * (UpdateLockBtn). OnClickGetSelectID fills the tips panel and stores the pending step's cost in
 * CostData and its condition results in CanAddData. The activate and add handlers check those
 * through UpdatePointItemEnough before sending a message. UpdateSelectState redraws the selected
 * slot and reads SelectTalentInfo, so a selection must exist before it runs.
 */
using System;
using System.Collections.Generic;
using MiracleEnumType;
using UnityEngine;

public class MiracleUITalentTreeControl : MonoBehaviour
{
	/// <summary>
	/// Title labels of the three trees. UpadteDataInfo writes them as "name : points", and
	/// OnClickGetSelectID splits that text at ':' to get the tree name back, so both methods depend
	/// on this format.
	/// </summary>
	public UILabel[] nameLabStr = new UILabel[3];

	/// <summary>
	/// Index 0 shows the occupation, 1 the points used, 2 the points left and 3 the count of item
	/// 9001. UpadteDataInfo writes all four.
	/// </summary>
	public UILabel[] dataLabStr = new UILabel[4];

	/// <summary>
	/// Slot items of tree 1, keyed by row * 10 + column with rows 1–9 and columns 1–4.
	/// TalentInfo.posNum uses the same code, so key 32 is row 3, column 2.
	/// </summary>
	public Dictionary<int, MiracleUITalentTreeItem> talentTreeDic1 = new Dictionary<int, MiracleUITalentTreeItem>();

	public Dictionary<int, MiracleUITalentTreeItem> talentTreeDic2 = new Dictionary<int, MiracleUITalentTreeItem>();

	public Dictionary<int, MiracleUITalentTreeItem> talentTreeDic3 = new Dictionary<int, MiracleUITalentTreeItem>();

	/// <summary>
	/// ShowMenu sets this before calling Init, so Init runs once for this component.
	/// </summary>
	public bool isInit;

	/// <summary>
	/// Lock sprites of page buttons 2–4, where index 0 is page 2. The arrays ending in 1 hold the
	/// copies under each button's Bright child.
	/// </summary>
	private UISprite[] lockObjStr = new UISprite[3];

	private UISprite[] lockObjStr1 = new UISprite[3];

	private GameObject[] unLickObjStr = new GameObject[3];

	private GameObject[] unLickObjStr1 = new GameObject[3];

	/// <summary>
	/// Toggles of page buttons 1–4, with index page - 1.
	/// </summary>
	private UIToggle[] btnToggleStr = new UIToggle[4];

	public UILabel[] lockLabStr = new UILabel[3];

	/// <summary>
	/// Index 0 is used for locked pages beyond the next buyable one, and index 1 for the next
	/// buyable page.
	/// </summary>
	public string[] lickIconName = new string[]
	{
		"UI_TalentLock01",
		"UI_TalentLock02"
	};

	/// <summary>
	/// [0] holds the talent points and [1] the item count that the pending step costs.
	/// OnClickGetSelectID writes both, and UpdatePointItemEnough skips a check when its value is 0.
	/// </summary>
	public int[] CostData = new int[2];

	/// <summary>
	/// Results of the four conditions: level, total points used, tree points used and previous
	/// talent level. UpdatePointItemEnough needs all four true.
	/// </summary>
	public bool[] CanAddData = new bool[4];

	public GameObject[] limitLab = new GameObject[4];

	/// <summary>
	/// Indexes 2 and 3 both belong to condition 3 (tree name and point count), so index 4 belongs
	/// to condition 4.
	/// </summary>
	public UILabel[] limitDataLab = new UILabel[5];

	public int width0 = 16;

	public int width1 = 80;

	public int width2 = 160;

	public int width3 = 240;

	public UILabel[] lockTipsObjStr = new UILabel[3];

	/// <summary>
	/// Colour read from the page labels in Init and restored on unlocked buttons. The loop
	/// overwrites it each pass, so the page 4 label's colour is kept.
	/// </summary>
	public Color normalCol;

	/// <summary>
	/// Bright labels of the four page buttons. curPageTipsStr2 holds the plain labels, and
	/// UpdateLockBtn gives each pair the same text.
	/// </summary>
	public UILabel[] curPageTipsStr1 = new UILabel[4];

	public UILabel[] curPageTipsStr2 = new UILabel[4];

	/// <summary>
	/// Text shown on the button of the page that is in use (OccTalent.curpage).
	/// </summary>
	private string tipsMsg = Singleton<MiracleLanguageManager>.Instance.GetText(6960, new object[0]);

	/// <summary>
	/// Points spent in each tree on CurPage, indexed by subClass - 1. UpadteDataInfo rebuilds it on
	/// every call.
	/// </summary>
	public uint[] usePoint = new uint[3];

	/// <summary>
	/// Page being viewed, 1–4. A value of 0 means none has been chosen yet, and ShowMenu then takes
	/// OccTalent.curpage. It can differ from the page in use, which OnClickUseTalent relies on.
	/// </summary>
	public int CurPage;

	/// <summary>
	/// posNum (row * 10 + column) of the selected slot. It is 0 when nothing is selected.
	/// </summary>
	public int SelectPosID;

	public int SelectTalentID;

	private TalentInfo SelectTalentInfo;

	/// <summary>
	/// Level of the selected talent on CurPage. A value of 0 means the talent is not active yet.
	/// </summary>
	public int SelectLv;

	/// <summary>
	/// Highlight object of the selected slot. It is hidden when another slot is chosen or the tips
	/// close.
	/// </summary>
	public GameObject SelectObj;

	public GameObject talentItemObj;

	public UILabel nameLab;

	public UILabel lvLab;

	public UILabel desLab;

	public UILabel curSkillLab;

	public UILabel nexSkillLab;

	public UILabel limitTipsLab;

	public UILabel needLab;

	public UILabel itemLab;

	public GameObject activeBtn;

	public GameObject addBtn;

	public GameObject subBtn;

	public GameObject talentExChangeObj;

	public UILabel haveExchangeLab;

	public UILabel canExchangeLab;

	public UILabel expLab;

	public UILabel costLab;

	/// <summary>
	/// Loaded once by ShowMenu. While it is null, SubRefreshItem runs only from the load callback.
	/// </summary>
	public GameObject linkAObj;

	/// <summary>
	/// haveExp, costExp and buyMaxPoint are set by OnClickOpenAddTalentPoint.
	/// OnClickConfirmExChange checks against these values from the last time the panel was opened.
	/// </summary>
	private ulong haveExp;

	private ulong costExp;

	private int buyMaxPoint;

	/// <summary>
	/// UIDragScrollView components under Talent. They are looked up once, the first time
	/// SubRefreshItem needs them.
	/// </summary>
	private UIDragScrollView[] scrollList;

	/// <summary>
	/// Sum of usePoint, which is the total spent on CurPage.
	/// </summary>
	public uint useCount;

	/// <summary>
	/// Five row positions from top to bottom. Shown condition rows take the first slots, and the
	/// cost row takes the next free one.
	/// </summary>
	public Vector3[] PosVect3 = new Vector3[]
	{
		new Vector3(-186.2f, -260f, 0f),
		new Vector3(-186.2f, -278f, 0f),
		new Vector3(-186.2f, -297f, 0f),
		new Vector3(-186.2f, -317f, 0f),
		new Vector3(-186.2f, -338f, 0f)
	};

	/// <summary>
	/// Page number of the last accepted page click. ConfirmExchange reads it after the confirm box,
	/// to know which page to unlock.
	/// </summary>
	private int m_page;

	/// <summary>
	/// realtimeSinceStartup of the last accepted page click. Page clicks less than 1 second after
	/// it are refused.
	/// </summary>
	private float lastClickTime;

	/// <summary>
	/// Every path below must exist under this object, because Find returns null for a missing child
	/// and the following GetComponent or gameObject access then throws.
	/// </summary>
	public void Init()
	{
		Transform transform = base.transform;
		this.nameLabStr[0] = transform.Find("Talent/TalentTree1/Title/Label").GetComponent<UILabel>();
		this.nameLabStr[1] = transform.Find("Talent/TalentTree2/Title/Label").GetComponent<UILabel>();
		this.nameLabStr[2] = transform.Find("Talent/TalentTree3/Title/Label").GetComponent<UILabel>();
		this.dataLabStr[0] = transform.Find("Talent/TalentMessage/Label_Career").GetComponent<UILabel>();
		this.dataLabStr[1] = transform.Find("Talent/TalentMessage/Label_Select").GetComponent<UILabel>();
		this.dataLabStr[2] = transform.Find("Talent/TalentMessage/Label_Last").GetComponent<UILabel>();
		this.dataLabStr[3] = transform.Find("Talent/TalentMessage/Label_Stone").GetComponent<UILabel>();
		UIEventListener.Get(transform.Find("MainBG/BtnClose").gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickClose);
		UIEventListener.Get(transform.Find("MainBG/UIShelter").gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickResetSelect);
		UIEventListener.Get(transform.Find("Talent/TalentMessage/Label_Last/Sprite").gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickOpenAddTalentPoint);
		UIEventListener.Get(transform.Find("Talent/TalentMessage/Label_Stone/Sprite").gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickAddTalentItem);
		UIEventListener.Get(transform.Find("Talent/TalentMessage/Btn_Reset").gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickResetTalent);
		UIEventListener.Get(transform.Find("Talent/TalentMessage/Btn_Select").gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickUseTalent);
		// Page buttons are children named "1" to "4". Page 1 has no lock, so the lock arrays take
		// index i - 2 and start at page 2.
		for (int i = 1; i < 5; i++)
		{
			GameObject pageButton = transform.Find("PagingBtn/" + i.ToString()).gameObject;
			this.btnToggleStr[i - 1] = pageButton.GetComponent<UIToggle>();
			UIEventListener.Get(pageButton).onClick = new UIEventListener.VoidDelegate(this.OnClickChangePage);
			if (i >= 2)
			{
				this.lockObjStr[i - 2] = pageButton.transform.Find("Lock").GetComponent<UISprite>();
				this.lockObjStr1[i - 2] = pageButton.transform.Find("Bright/Lock").GetComponent<UISprite>();
				this.unLickObjStr[i - 2] = pageButton.transform.Find("Mark").gameObject;
				this.unLickObjStr1[i - 2] = pageButton.transform.Find("Bright/Mark").gameObject;
				this.lockLabStr[i - 2] = pageButton.transform.Find("Label").GetComponent<UILabel>();
				this.normalCol = this.lockLabStr[i - 2].color;
			}
			GameObject labelObject = pageButton.transform.Find("Bright/Label").gameObject;
			UILabel pageTipsLabel = labelObject.GetComponent<UILabel>();
			this.curPageTipsStr1[i - 1] = pageTipsLabel;
			// For pages 2–4 the plain Label found here is the same object stored in lockLabStr, so
			// UpdateLockBtn both colours it and sets its text.
			labelObject = pageButton.transform.Find("Label").gameObject;
			pageTipsLabel = labelObject.GetComponent<UILabel>();
			this.curPageTipsStr2[i - 1] = pageTipsLabel;
		}
		this.lockTipsObjStr[0] = transform.Find("Talent/TalentTree1/List/Grid/Lock/IconFrame/Label").GetComponent<UILabel>();
		this.lockTipsObjStr[1] = transform.Find("Talent/TalentTree2/List/Grid/Lock/IconFrame/Label").GetComponent<UILabel>();
		this.lockTipsObjStr[2] = transform.Find("Talent/TalentTree3/List/Grid/Lock/IconFrame/Label").GetComponent<UILabel>();
		this.talentItemObj = transform.Find("TalentTips").gameObject;
		this.nameLab = transform.Find("TalentTips/Title/Label").GetComponent<UILabel>();
		this.lvLab = transform.Find("TalentTips/Label_TalentLv").GetComponent<UILabel>();
		this.desLab = transform.Find("TalentTips/Label_TalentDis/Label").GetComponent<UILabel>();
		this.curSkillLab = transform.Find("TalentTips/Label_TalentNowTitle/Label_TalentNow").GetComponent<UILabel>();
		this.nexSkillLab = transform.Find("TalentTips/Label_TalentUpTitle/Label_TalentUp").GetComponent<UILabel>();
		this.needLab = transform.Find("TalentTips/Label_Need/Label").GetComponent<UILabel>();
		this.itemLab = transform.Find("TalentTips/Label_Need1/Label1").GetComponent<UILabel>();
		this.activeBtn = transform.Find("TalentTips/UI_Btn01").gameObject;
		this.addBtn = transform.Find("TalentTips/UI_BtnPlus").gameObject;
		this.subBtn = transform.Find("TalentTips/UI_BtnMin").gameObject;
		UIEventListener.Get(this.activeBtn).onClick = new UIEventListener.VoidDelegate(this.OnClickActiveTalent);
		UIEventListener.Get(this.addBtn).onClick = new UIEventListener.VoidDelegate(this.OnClickAddTalent);
		UIEventListener.Get(this.subBtn).onClick = new UIEventListener.VoidDelegate(this.OnClickSubTalent);
		UIEventListener.Get(transform.Find("TalentTips/BtnClose").gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickCloseTalentItem);
		UIEventListener.Get(transform.Find("TalentTips/Shelter").gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickCloseTalentItem);
		// Condition rows are named Label_Condition1 to Label_Condition4, stored at index 0–3.
		for (int j = 1; j < 5; j++)
		{
			this.limitLab[j - 1] = transform.Find("TalentTips/Label_Condition" + j.ToString()).gameObject;
		}
		this.limitTipsLab = transform.Find("TalentTips/Label_Condition").GetComponent<UILabel>();
		this.limitDataLab[0] = transform.Find("TalentTips/Label_Condition1/Label").GetComponent<UILabel>();
		this.limitDataLab[1] = transform.Find("TalentTips/Label_Condition2/Label").GetComponent<UILabel>();
		this.limitDataLab[2] = transform.Find("TalentTips/Label_Condition3/Label1").GetComponent<UILabel>();
		this.limitDataLab[3] = transform.Find("TalentTips/Label_Condition3/Label2").GetComponent<UILabel>();
		this.limitDataLab[4] = transform.Find("TalentTips/Label_Condition4/Label").GetComponent<UILabel>();
		this.talentExChangeObj = transform.Find("TalentExchange").gameObject;
		this.haveExchangeLab = transform.Find("TalentExchange/Label01_Exchanged/UI_CurrencyFrame/Lab_Value").GetComponent<UILabel>();
		this.canExchangeLab = transform.Find("TalentExchange/Label02_Exchange/UI_CurrencyFrame/Lab_Value").GetComponent<UILabel>();
		this.expLab = transform.Find("TalentExchange/Label03_HaveCurrency/UI_CurrencyFrame/Lab_Value").GetComponent<UILabel>();
		this.costLab = transform.Find("TalentExchange/Label04_GetCurrency/UI_CurrencyFrame/Lab_Value").GetComponent<UILabel>();
		UIEventListener.Get(transform.Find("TalentExchange/Btn_OK").gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickConfirmExChange);
		UIEventListener.Get(transform.Find("TalentExchange/Btn_Cancel").gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickCloseExChangePoint);
		UIEventListener.Get(transform.Find("TalentExchange/BG/Btn_Closed").gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickCloseExChangePoint);
		// Clearing first matters because Dictionary.Add throws on a key that is already present.
		this.talentTreeDic1.Clear();
		// Rows 1–9 and columns 1–4 give keys 11–14, 21–24 up to 91–94, 36 slots per tree. For
		// example, row 3 and column 2 give 32, which finds Grid/32.
		for (int k = 1; k < 10; k++)
		{
			for (int l = 1; l < 5; l++)
			{
				int slotKey = k * 10 + l;
				MiracleUITalentTreeItem treeItem = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUITalentTreeItem>(transform.Find("Talent/TalentTree1/List/Grid/" + slotKey.ToString()).gameObject);
				this.talentTreeDic1.Add(slotKey, treeItem);
			}
		}
		this.talentTreeDic2.Clear();
		for (int m = 1; m < 10; m++)
		{
			for (int n = 1; n < 5; n++)
			{
				int slotKey = m * 10 + n;
				MiracleUITalentTreeItem treeItem = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUITalentTreeItem>(transform.Find("Talent/TalentTree2/List/Grid/" + slotKey.ToString()).gameObject);
				this.talentTreeDic2.Add(slotKey, treeItem);
			}
		}
		this.talentTreeDic3.Clear();
		for (int row = 1; row < 10; row++)
		{
			for (int column = 1; column < 5; column++)
			{
				int slotKey = row * 10 + column;
				MiracleUITalentTreeItem treeItem = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUITalentTreeItem>(transform.Find("Talent/TalentTree3/List/Grid/" + slotKey.ToString()).gameObject);
				this.talentTreeDic3.Add(slotKey, treeItem);
			}
		}
		int maxTalentLv = Singleton<MiracleTalentData>.Instance.MaxTalentLv;
	}

	public void ShowMenu()
	{
		if (!this.isInit)
		{
			this.isInit = true;
			this.Init();
		}
		// CurPage stays nonzero after the first choice, so reopening the panel shows the page
		// viewed last.
		if (this.CurPage == 0)
		{
			this.CurPage = (int)Singleton<MiracleTalentData>.Instance.OccTalent.curpage;
		}
		// Uses Unity's overloaded null check. On the first open the slots are filled from the load
		// callback once the asset arrives, so the counters and buttons below can be drawn before
		// the slots.
		if (null == this.linkAObj)
		{
			MiracleResourceManager instance = MiracleResourceManager.Instance;
			string assetName = "UI_TalentWidthItem";
			MiracleEnumType.TargetType assetType = MiracleEnumType.TargetType.UI;
			Type objType = typeof(GameObject);
			instance.LoadUIAssetBundle(assetName, assetType, objType, delegate(UnityEngine.Object asset)
			{
				this.linkAObj = (GameObject)asset;
				this.SubRefreshItem();
			});
		}
		else
		{
			this.SubRefreshItem();
		}
		this.UpadteDataInfo();
		// Selects the toggle of the shown page, so CurPage must be 1–4.
		this.btnToggleStr[this.CurPage - 1].Set(true, true);
		this.UpdateLockBtn();
	}

	public void SubRefreshItem()
	{
		// Constant 602 is parsed on each call, and int.Parse throws if its text is not a number.
		int capServerLevel = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(602).constdata);
		TalentQueryInfo talentQueryInfo = null;
		// Picks the first query row in InfoDic order. If the hero's server level has reached
		// capServerLevel, the row must have the cap inside its needminserverlv–needserverlv range;
		// otherwise the hero's own level must be in range. Example: cap 60, hero at 45, ranges
		// 1–40 and 41–59 select the second row.
		foreach (KeyValuePair<int, TalentQueryInfo> queryEntry in InfoMgr<TalentQueryInfo>.Instance.InfoDic)
		{
			if (Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel >= capServerLevel)
			{
				if (capServerLevel > queryEntry.Value.needserverlv || capServerLevel < queryEntry.Value.needminserverlv)
				{
					continue;
				}
				talentQueryInfo = queryEntry.Value;
				break;
			}
			else if (Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel <= queryEntry.Value.needserverlv && Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel >= queryEntry.Value.needminserverlv)
			{
				talentQueryInfo = queryEntry.Value;
				break;
			}
		}
		// Each map links posNum to a TalentInfo for one tree. Only the first row seen for a posNum
		// is kept, and only rows whose row number posNum / 10 is below the query row's layer.
		// Layer 5 keeps 11–44 and drops 51 and above.
		Dictionary<int, TalentInfo> tree1Talents = new Dictionary<int, TalentInfo>();
		Dictionary<int, TalentInfo> tree2Talents = new Dictionary<int, TalentInfo>();
		Dictionary<int, TalentInfo> tree3Talents = new Dictionary<int, TalentInfo>();
		// Rebuilt on each refresh. It maps talentId to aftertelantId * 100 + 1, so aftertelantId
		// 12 gives 1201. Only the first row of each talentId is stored.
		Singleton<MiracleTalentData>.Instance.TalentAfterIdDic.Clear();
		foreach (KeyValuePair<int, TalentInfo> talentEntry in InfoMgr<TalentInfo>.Instance.InfoDic)
		{
			if (talentEntry.Value.occ == Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation)
			{
				if (talentEntry.Value.subClass == 1)
				{
					if (!tree1Talents.ContainsKey(talentEntry.Value.posNum) && talentEntry.Value.posNum / 10 < talentQueryInfo.layer)
					{
						tree1Talents.Add(talentEntry.Value.posNum, talentEntry.Value);
					}
				}
				else if (talentEntry.Value.subClass == 2)
				{
					if (!tree2Talents.ContainsKey(talentEntry.Value.posNum) && talentEntry.Value.posNum / 10 < talentQueryInfo.layer)
					{
						tree2Talents.Add(talentEntry.Value.posNum, talentEntry.Value);
					}
				}
				else if (talentEntry.Value.subClass == 3 && !tree3Talents.ContainsKey(talentEntry.Value.posNum) && talentEntry.Value.posNum / 10 < talentQueryInfo.layer)
				{
					tree3Talents.Add(talentEntry.Value.posNum, talentEntry.Value);
				}
				if (talentEntry.Value.aftertelantId > 0 && !Singleton<MiracleTalentData>.Instance.TalentAfterIdDic.ContainsKey(talentEntry.Value.talentId))
				{
					int afterId = talentEntry.Value.aftertelantId * 100 + 1;
					Singleton<MiracleTalentData>.Instance.TalentAfterIdDic.Add(talentEntry.Value.talentId, afterId);
				}
			}
		}
		// Page index for GetTalentLv, so levels come from the viewed page, not the one in use.
		int index = this.CurPage - 1;
		List<int> afterSlotKeys = new List<int>();
		// A slot is shown only when its key has a talent. Hidden slots keep whatever data they
		// held before.
		foreach (KeyValuePair<int, MiracleUITalentTreeItem> slot in this.talentTreeDic1)
		{
			bool bShow = tree1Talents.ContainsKey(slot.Key);
			this.ControlGameObjShow(slot.Value.gameObject, bShow);
			if (bShow)
			{
				TalentInfo talentInfo = tree1Talents[slot.Key];
				uint talentLv = Singleton<MiracleTalentData>.Instance.GetTalentLv(index, talentInfo.talentId);
				slot.Value.UpdateTalentTree(talentInfo, talentLv);
				if (Singleton<MiracleTalentData>.Instance.TalentAfterIdDic.ContainsKey(talentInfo.talentId))
				{
					afterSlotKeys.Add(slot.Key);
				}
			}
		}
		// Linked talents are handled in a second pass, after every slot in the tree has received
		// UpdateTalentTree.
		for (int i = 0; i < afterSlotKeys.Count; i++)
		{
			this.talentTreeDic1[afterSlotKeys[i]].UpdateAfterTalentInfo(tree1Talents[afterSlotKeys[i]]);
		}
		// The list is shared by the three trees and cleared between them, so keys from one tree
		// are never looked up in another tree's dictionaries.
		afterSlotKeys.Clear();
		foreach (KeyValuePair<int, MiracleUITalentTreeItem> slot in this.talentTreeDic2)
		{
			bool bShow = tree2Talents.ContainsKey(slot.Key);
			this.ControlGameObjShow(slot.Value.gameObject, bShow);
			if (bShow)
			{
				TalentInfo talentInfo = tree2Talents[slot.Key];
				uint talentLv = Singleton<MiracleTalentData>.Instance.GetTalentLv(index, talentInfo.talentId);
				slot.Value.UpdateTalentTree(talentInfo, talentLv);
				if (Singleton<MiracleTalentData>.Instance.TalentAfterIdDic.ContainsKey(talentInfo.talentId))
				{
					afterSlotKeys.Add(slot.Key);
				}
			}
		}
		for (int j = 0; j < afterSlotKeys.Count; j++)
		{
			this.talentTreeDic2[afterSlotKeys[j]].UpdateAfterTalentInfo(tree2Talents[afterSlotKeys[j]]);
		}
		afterSlotKeys.Clear();
		foreach (KeyValuePair<int, MiracleUITalentTreeItem> slot in this.talentTreeDic3)
		{
			bool bShow = tree3Talents.ContainsKey(slot.Key);
			this.ControlGameObjShow(slot.Value.gameObject, bShow);
			if (bShow)
			{
				TalentInfo talentInfo = tree3Talents[slot.Key];
				uint talentLv = Singleton<MiracleTalentData>.Instance.GetTalentLv(index, talentInfo.talentId);
				slot.Value.UpdateTalentTree(talentInfo, talentLv);
				if (Singleton<MiracleTalentData>.Instance.TalentAfterIdDic.ContainsKey(talentInfo.talentId))
				{
					afterSlotKeys.Add(slot.Key);
				}
			}
		}
		for (int k = 0; k < afterSlotKeys.Count; k++)
		{
			this.talentTreeDic3[afterSlotKeys[k]].UpdateAfterTalentInfo(tree3Talents[afterSlotKeys[k]]);
		}
		// Only the lock tips need a query row. The slot filtering above reads its layer directly.
		if (talentQueryInfo != null)
		{
			bool isOutServerLv = Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel >= int.Parse(InfoMgr<ConstData>.Instance.GetInfo(602).constdata);
			DebugUtil.Log(string.Concat(new object[]
			{
				"queryInfo ",
				talentQueryInfo.id,
				" curserverlv ",
				Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel,
				" isOutServerLv ",
				isOutServerLv
			}));
			// The tip names the level one above the query row's needserverlv.
			string lockTips = Singleton<MiracleLanguageManager>.Instance.GetText(6959, new object[]
			{
				Singleton<ToolHelper>.Instance.GetCurLvlShowName(talentQueryInfo.needserverlv + 1)
			});
			// All three lock tips move to x 222 and to the height of slot layer * 10 + 1 in tree
			// 3. Layer 5 uses slot 51's y, so the layer must be 1–9 for the key to exist.
			Vector3 localPosition = new Vector3(222f, this.talentTreeDic3[talentQueryInfo.layer * 10 + 1].transform.localPosition.y, 0f);
			for (int l = 0; l < this.lockTipsObjStr.Length; l++)
			{
				this.lockTipsObjStr[l].text = lockTips;
				// Lock tips show only while the hero's server level is below capServerLevel.
				this.ControlGameObjShow(this.lockTipsObjStr[l].transform.parent.parent.gameObject, !isOutServerLv);
				this.lockTipsObjStr[l].transform.parent.parent.localPosition = localPosition;
			}
			// With six layers or fewer, dragging is turned off on every UIDragScrollView under
			// Talent. Element 0 serves as a marker that this was already done. This method never
			// turns them back on.
			if (talentQueryInfo.layer <= 6)
			{
				if (this.scrollList == null)
				{
					this.scrollList = base.transform.Find("Talent").GetComponentsInChildren<UIDragScrollView>();
				}
				if (this.scrollList[0].enabled)
				{
					for (int m = 0; m < this.scrollList.Length; m++)
					{
						this.scrollList[m].enabled = false;
					}
				}
			}
		}
	}

	public void UpdateLockBtn()
	{
		int openPage = (int)Singleton<MiracleTalentData>.Instance.OccTalent.openpage;
		int nextBuyIndex = 0;
		// openpage 2, 3 and 4 map to index 1, 2 and 3. Any other value, such as 1, leaves 0, which
		// makes page 2 the next buyable page.
		switch (openPage)
		{
		case 2:
			nextBuyIndex = 1;
			break;
		case 3:
			nextBuyIndex = 2;
			break;
		case 4:
			nextBuyIndex = 3;
			break;
		}
		for (int i = 0; i < this.lockObjStr.Length; i++)
		{
			// Buttons past the next buyable page are locked, greyed and not clickable. Example:
			// openpage 2 gives nextBuyIndex 1, so page 2 is open, page 3 shows the buy lock and page 4 is
			// greyed.
			bool isLocked = i > nextBuyIndex;
			this.lockObjStr[i].gameObject.SetActive(isLocked);
			this.unLickObjStr[i].gameObject.SetActive(!isLocked);
			this.lockObjStr1[i].gameObject.SetActive(isLocked);
			this.unLickObjStr1[i].gameObject.SetActive(!isLocked);
			if (isLocked)
			{
				this.lockObjStr[i].spriteName = this.lickIconName[0];
				// Locked buttons get a grey atlas, and the toggle's collider is switched off so
				// the button ignores clicks.
				this.lockObjStr[i].atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(this.lockObjStr[i].atlas);
				this.lockObjStr[i].transform.parent.GetComponent<UIToggle>().collider.enabled = false;
				this.lockLabStr[i].color = Color.gray;
			}
			else
			{
				// Unlocked buttons get the normal atlas, clicks back and the label colour kept
				// from Init.
				this.lockObjStr[i].atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(this.lockObjStr[i].atlas);
				this.lockObjStr[i].transform.parent.GetComponent<UIToggle>().collider.enabled = true;
				this.lockLabStr[i].color = this.normalCol;
			}
			// The next buyable page stays clickable with the second lock icon, so a click can
			// offer the unlock. isLocked is false here, so the lock sprites show and the marks hide.
			// With openpage 4 no index equals 3, and all three buttons show as open.
			if (nextBuyIndex == i)
			{
				this.lockObjStr[i].spriteName = this.lickIconName[1];
				this.lockObjStr[i].gameObject.SetActive(!isLocked);
				this.unLickObjStr[i].gameObject.SetActive(isLocked);
				this.lockObjStr1[i].gameObject.SetActive(!isLocked);
				this.unLickObjStr1[i].gameObject.SetActive(isLocked);
				this.lockObjStr[i].atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(this.lockObjStr[i].atlas);
				this.lockObjStr[i].transform.parent.GetComponent<UIToggle>().collider.enabled = true;
			}
		}
		// Compares with OccTalent.curpage, not CurPage, so the marked page is the one in use.
		// Other pages take text 6267 + j, so page 1 uses 6267 and page 4 uses 6270.
		for (int j = 0; j < this.curPageTipsStr1.Length; j++)
		{
			bool isCurPage = j + 1 == (int)Singleton<MiracleTalentData>.Instance.OccTalent.curpage;
			if (isCurPage)
			{
				this.curPageTipsStr1[j].text = this.tipsMsg;
				this.curPageTipsStr2[j].text = this.curPageTipsStr1[j].text;
			}
			else
			{
				this.curPageTipsStr1[j].text = Singleton<MiracleLanguageManager>.Instance.GetText(6267 + j, new object[0]);
				this.curPageTipsStr2[j].text = this.curPageTipsStr1[j].text;
			}
		}
	}

	/// <summary>
	/// SetActive is called only when the state differs, so repeated calls with the same value do
	/// nothing. go must not be null.
	/// </summary>
	public void ControlGameObjShow(GameObject go, bool isShow)
	{
		if (go.activeSelf != isShow)
		{
			go.SetActive(isShow);
		}
	}

	public void UpadteDataInfo()
	{
		OccupationInfo info = InfoMgr<OccupationInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
		this.dataLabStr[0].text = Singleton<MiracleLanguageManager>.Instance.GetText(6246, new object[]
		{
			Singleton<MiracleLanguageManager>.Instance.GetText(info.nameId, new object[0])
		});
		// Both counters are reset before summing, so repeated calls do not accumulate. A tree with
		// no entry reads 0.
		this.useCount = 0u;
		this.usePoint = new uint[3];
		// The talent list is indexed by page - 1, and talentclass[i] holds the points in tree i +
		// 1. Example: talentclass {5, 3, 0} gives usePoint {5, 3, 0} and useCount 8.
		if (Singleton<MiracleTalentData>.Instance.OccTalent.talent.Count > 0)
		{
			for (int i = 0; i < Singleton<MiracleTalentData>.Instance.OccTalent.talent[this.CurPage - 1].talentclass.Count; i++)
			{
				this.usePoint[i] = Singleton<MiracleTalentData>.Instance.OccTalent.talent[this.CurPage - 1].talentclass[i];
				this.useCount += this.usePoint[i];
			}
		}
		this.dataLabStr[1].text = Singleton<MiracleLanguageManager>.Instance.GetText(6247, new object[]
		{
			this.useCount.ToString()
		});
		// Example: totalPoint 20 and useCount 8 leave 12.
		uint leftPoint = Singleton<MiracleTalentData>.Instance.totalPoint - this.useCount;
		this.dataLabStr[2].text = Singleton<MiracleLanguageManager>.Instance.GetText(6248, new object[]
		{
			leftPoint.ToString()
		});
		int stoneCount = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(9001);
		this.dataLabStr[3].text = Singleton<MiracleLanguageManager>.Instance.GetText(6249, new object[]
		{
			stoneCount.ToString()
		});
		// Looks for subClass 1, then 2, then 3 for this occupation in InfoDic order. A row counts
		// only if it is the next expected subClass. If the subClass 2 row comes before the
		// subClass 1 row, it is passed over and title 2 keeps its old text.
		int nextSubClass = 1;
		foreach (KeyValuePair<int, TalentSubInfo> subInfo in InfoMgr<TalentSubInfo>.Instance.InfoDic)
		{
			if (subInfo.Value.occ == Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation && nextSubClass == subInfo.Value.subClass)
			{
				this.nameLabStr[nextSubClass - 1].text = Singleton<MiracleLanguageManager>.Instance.GetText(subInfo.Value.languageId, new object[0]) + " : " + this.usePoint[nextSubClass - 1].ToString();
				nextSubClass++;
				if (nextSubClass == 4)
				{
					break;
				}
			}
		}
	}

	public void OnClickOpenAddTalentPoint(GameObject go)
	{
		DebugUtil.Log("OnClickAddTalentPoint");
		this.ControlGameObjShow(this.talentExChangeObj, true);
		// Example: maxTalentPoint 30 for the hero's level with 12 points bought shows 18 that can
		// still be bought.
		this.haveExchangeLab.text = Singleton<MiracleTalentData>.Instance.buyPoint.ToString();
		LevelInfo info = InfoMgr<LevelInfo>.Instance.GetInfo((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.level);
		this.buyMaxPoint = info.maxTalentPoint;
		this.canExchangeLab.text = (info.maxTalentPoint - Singleton<MiracleTalentData>.Instance.buyPoint).ToString();
		this.haveExp = (ulong)(Singleton<MiracleHero>.Instance.OnLineHeroRole.exp + Singleton<MiracleHero>.Instance.OnLineHeroRole.limitSaveExp);
		this.expLab.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.coinItemId, this.haveExp);
		this.costExp = 0uL;
		// The price of the next point comes from the first TalentCostInfo whose minNum–maxNum
		// range holds buyPoint + 1. With 12 bought, 13 falls in the 11–20 row. If no row matches,
		// costExp stays 0.
		uint nextPoint = Singleton<MiracleTalentData>.Instance.buyPoint + 1u;
		foreach (KeyValuePair<int, TalentCostInfo> costInfo in InfoMgr<TalentCostInfo>.Instance.InfoDic)
		{
			if ((long)((ulong)nextPoint) >= costInfo.Value.minNum && (long)((ulong)nextPoint) <= costInfo.Value.maxNum)
			{
				this.costExp = (ulong)costInfo.Value.needexp;
				break;
			}
		}
		this.costLab.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.coinItemId, this.costExp);
		// Exp turns red when it cannot pay for one point.
		this.expLab.color = ((this.haveExp >= this.costExp) ? Color.white : Color.red);
	}

	public void OnClickCloseExChangePoint(GameObject go)
	{
		this.ControlGameObjShow(this.talentExChangeObj, false);
	}

	/// <summary>
	/// Buys exactly one point per click. Both limits were computed when the panel was opened, and
	/// the panel stays open afterwards.
	/// </summary>
	public void OnClickConfirmExChange(GameObject go)
	{
		if ((long)((ulong)Singleton<MiracleTalentData>.Instance.buyPoint) >= (long)this.buyMaxPoint)
		{
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90008914, new object[0]), true, false);
			return;
		}
		if (this.costExp > this.haveExp)
		{
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90008915, new object[0]), true, false);
			return;
		}
		Singleton<MiracleTalentData>.Instance.SendBuyTalentPointMsg(1u);
	}

	public void OnClickAddTalentItem(GameObject go)
	{
		DebugUtil.Log("OnClickAddTalentItem");
		ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(9001);
		if (info != null)
		{
			// The callback calls ShowMenu, so the panel redraws after the item box runs it. If
			// item 9001 has no config row, nothing opens.
			Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(info, MiracleEnumType.UIType.UIItemNeedBox, delegate
			{
				this.ShowMenu();
			}, true);
		}
	}

	public void OnClickResetTalent(GameObject go)
	{
		// Refuses when no points are spent on the viewed page. Otherwise ConfirmReset sends
		// CurPage after the player confirms.
		if (this.useCount == 0u)
		{
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6961, new object[0]), true, false);
			return;
		}
		MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, delegate(MiracleConfirmBox box)
		{
			string resetPrompt = Singleton<MiracleLanguageManager>.Instance.GetText(6262, new object[0]);
			box.ShowBox(resetPrompt, new Action(this.ConfirmReset), null, false, null, false, 0f, string.Empty, string.Empty, string.Empty, NGUIText.Alignment.Center, true, 0f, false);
		});
	}

	public void ConfirmReset()
	{
		Singleton<MiracleTalentData>.Instance.SendResetTalentPointMsg((uint)this.CurPage);
	}

	public void OnClickUseTalent(GameObject go)
	{
		// Switching is refused when the viewed page is already the page in use.
		if (this.CurPage == (int)Singleton<MiracleTalentData>.Instance.OccTalent.curpage)
		{
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6962, new object[0]), true, false);
			return;
		}
		Singleton<MiracleTalentData>.Instance.SendChangePageMsg((uint)this.CurPage);
	}

	public void OnClickGetSelectID(int selectID, GameObject go, int subClass)
	{
		// The previous highlight is hidden before the new one shows. go must not be null.
		this.SelectPosID = selectID;
		if (null != this.SelectObj)
		{
			this.SelectObj.SetActive(false);
		}
		this.SelectObj = go;
		this.SelectObj.SetActive(true);
		this.ControlGameObjShow(this.talentItemObj, true);
		// rows[0] gives the talentId and skill. SelectLv is that talent's level on the viewed
		// page.
		TalentInfo[] talentInfoBySelectID = this.GetTalentInfoBySelectID(subClass);
		this.SelectLv = (int)Singleton<MiracleTalentData>.Instance.GetTalentLv(this.CurPage - 1, talentInfoBySelectID[0].talentId);
		this.SelectTalentID = talentInfoBySelectID[0].talentId;
		this.SelectTalentInfo = talentInfoBySelectID[0];
		UILabel lvLabel = this.lvLab;
		MiracleLanguageManager instance = Singleton<MiracleLanguageManager>.Instance;
		int id = 6251;
		object[] lvArgs = new object[2];
		lvArgs[0] = this.SelectLv.ToString();
		int maxTalentLv = Singleton<MiracleTalentData>.Instance.MaxTalentLv;
		lvArgs[1] = maxTalentLv.ToString();
		lvLabel.text = instance.GetText(id, lvArgs);
		DebugUtil.Log(string.Concat(new object[]
		{
			"PosID ",
			this.SelectPosID,
			" TalentID ",
			this.SelectTalentID,
			" lv ",
			this.SelectLv,
			" subclass ",
			subClass
		}));
		// An inactive talent shows only the activate button, and an active one shows add and
		// subtract.
		bool isInactive = this.SelectLv == 0;
		this.ControlGameObjShow(this.activeBtn, isInactive);
		this.ControlGameObjShow(this.addBtn, !isInactive);
		this.ControlGameObjShow(this.subBtn, !isInactive);
		this.limitTipsLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(1151, new object[0]);
		if (isInactive)
		{
			this.limitTipsLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(1149, new object[0]);
		}
		int describedLv = this.SelectLv;
		if (describedLv == 0)
		{
			describedLv++;
		}
		SkillStrongInfo skillStrongInfo = null;
		SkillStrongInfo skillStrongInfo2 = null;
		// hasNextStep is true when there is a next step to pay for: the next level, or activation
		// itself.
		bool hasNextStep = null != talentInfoBySelectID[1];
		if (isInactive)
		{
			hasNextStep = true;
		}
		// One pass finds the current row (level describedLv) and, when a next step exists, the next row
		// (describedLv + 1). Without a next step it stops at the current row.
		foreach (KeyValuePair<int, SkillStrongInfo> strongEntry in InfoMgr<SkillStrongInfo>.Instance.InfoDic)
		{
			if (strongEntry.Value.skillId == talentInfoBySelectID[0].skillID && strongEntry.Value.level == describedLv)
			{
				skillStrongInfo = strongEntry.Value;
				if (!hasNextStep || skillStrongInfo2 != null)
				{
					break;
				}
			}
			if (hasNextStep && strongEntry.Value.skillId == talentInfoBySelectID[0].skillID && strongEntry.Value.level == describedLv + 1)
			{
				skillStrongInfo2 = strongEntry.Value;
				if (skillStrongInfo != null)
				{
					break;
				}
			}
		}
		// The name is left empty when no strengthen row matches the skill and level.
		this.nameLab.text = (skillStrongInfo == null) ? string.Empty : Singleton<MiracleLanguageManager>.Instance.GetText(skillStrongInfo.name, new object[0]);
		// All four flags are cleared first so that a result from an earlier selection cannot carry
		// over. The branch below sets each again, while the max-level branch leaves them false, so
		// UpdatePointItemEnough refuses.
		for (int i = 0; i < 4; i++)
		{
			this.SetCanAddValue(i, false);
		}
		if (hasNextStep)
		{
			// The cost row is the level-1 row when the talent is inactive (activation), otherwise
			// the next level's row. At level 2 it is the level 3 row.
			TalentInfo talentInfo = talentInfoBySelectID[1];
			if (isInactive)
			{
				talentInfo = talentInfoBySelectID[0];
			}
			this.needLab.text = talentInfo.costpoint.ToString();
			// Point cost turns red when the points left on this page are below it.
			this.needLab.color = (((ulong)(Singleton<MiracleTalentData>.Instance.totalPoint - this.useCount) >= (ulong)talentInfo.costpoint) ? Color.white : Color.red);
			// The item count is written only when the row costs items. Otherwise its row is hidden
			// just below.
			if (talentInfo.itemNum > 0)
			{
				this.itemLab.text = talentInfo.itemNum.ToString();
				this.itemLab.color = ((Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(9001) >= talentInfo.itemNum) ? Color.white : Color.red);
			}
			this.ControlGameObjShow(this.itemLab.transform.parent.gameObject, talentInfo.itemNum > 0);
			this.costLab.text = talentInfo.costpoint.ToString();
			this.CostData[0] = talentInfo.costpoint;
			this.CostData[1] = talentInfo.itemNum;
			// shownConditions marks which condition rows to show. Each met flag starts true, so a
			// condition left at 0 passes. needlvl 0 hides row 1 and keeps flag 0 true.
			bool[] shownConditions = new bool[4];
			bool levelMet = true;
			bool pointsMet = true;
			bool classPointsMet = true;
			bool beforeTalentMet = true;
			if (talentInfo.needlvl > 0)
			{
				shownConditions[0] = true;
				string levelText = talentInfo.needlvl.ToString();
				levelMet = ((long)Singleton<MiracleHero>.Instance.OnLineHeroRole.level >= talentInfo.needlvl);
				if (!levelMet)
				{
					// "[ff0000]…[-]" is NGUI colour markup that shows the wrapped text in red.
					levelText = "[ff0000]" + levelText + "[-]";
				}
				this.limitDataLab[0].text = levelText;
			}
			this.SetCanAddValue(0, levelMet);
			if (talentInfo.needpoint > 0)
			{
				shownConditions[1] = true;
				string pointsText = talentInfo.needpoint.ToString();
				// Compared with the total points spent across all three trees on this page.
				pointsMet = ((long)this.useCount >= talentInfo.needpoint);
				if (!pointsMet)
				{
					pointsText = "[ff0000]" + pointsText + "[-]";
				}
				this.limitDataLab[1].text = pointsText;
			}
			this.SetCanAddValue(1, pointsMet);
			if (talentInfo.neddclasspoint > 0)
			{
				shownConditions[2] = true;
				// Takes the tree title up to ':' and trims it, so "Name : 5" gives "Name".
				// nameLabStr must already hold UpadteDataInfo's text.
				string treeNameText = this.nameLabStr[talentInfo.subClass - 1].text.Split(new char[]
				{
					':'
				})[0].Trim();
				string classPointsText = talentInfo.neddclasspoint.ToString();
				classPointsMet = ((long)this.usePoint[talentInfo.subClass - 1] >= talentInfo.neddclasspoint);
				if (!classPointsMet)
				{
					treeNameText = "[ff0000]" + treeNameText + "[-]";
					classPointsText = "[ff0000]" + classPointsText + "[-]";
				}
				this.limitDataLab[2].text = treeNameText;
				this.limitDataLab[3].text = classPointsText;
			}
			this.SetCanAddValue(2, classPointsMet);
			// Finds the previous talent's first row for this occupation, then the strengthen row
			// matching that row's skill and level for its name. The condition is met when its
			// level on the viewed page reaches beforetelantLvl.
			if (talentInfo.beforetelantId > 0)
			{
				shownConditions[3] = true;
				TalentInfo beforeTalentInfo = null;
				foreach (KeyValuePair<int, TalentInfo> talentEntry in InfoMgr<TalentInfo>.Instance.InfoDic)
				{
					if (talentEntry.Value.occ == Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation && talentEntry.Value.talentId == talentInfo.beforetelantId)
					{
						beforeTalentInfo = talentEntry.Value;
						break;
					}
				}
				SkillStrongInfo beforeSkillStrongInfo = null;
				foreach (KeyValuePair<int, SkillStrongInfo> beforeStrongEntry in InfoMgr<SkillStrongInfo>.Instance.InfoDic)
				{
					if (beforeStrongEntry.Value.skillId == (long)beforeTalentInfo.skillID && beforeStrongEntry.Value.level == (long)beforeTalentInfo.level)
					{
						beforeSkillStrongInfo = beforeStrongEntry.Value;
						break;
					}
				}
				string beforeSkillName = Singleton<MiracleLanguageManager>.Instance.GetText(beforeSkillStrongInfo.name, new object[0]);
				uint talentLv = Singleton<MiracleTalentData>.Instance.GetTalentLv(this.CurPage - 1, beforeTalentInfo.talentId);
				beforeTalentMet = ((long)talentLv >= talentInfo.beforetelantLvl);
				if (!beforeTalentMet)
				{
					beforeSkillName = "[ff0000]" + beforeSkillName + "[-]";
				}
				this.limitDataLab[4].text = beforeSkillName;
			}
			this.SetCanAddValue(3, beforeTalentMet);
			// Shown rows stack into PosVect3 in order, and the cost row takes the next slot. If
			// conditions 1 and 4 show, they use slots 0 and 1 and the cost row uses slot 2.
			int slotIndex = 0;
			for (int j = 0; j < this.limitLab.Length; j++)
			{
				this.ControlGameObjShow(this.limitLab[j].gameObject, shownConditions[j]);
				if (shownConditions[j])
				{
					this.limitLab[j].transform.localPosition = this.PosVect3[slotIndex];
					slotIndex++;
				}
			}
			this.needLab.transform.parent.transform.localPosition = this.PosVect3[slotIndex];
		}
		else
		{
			// No next step, so there is nothing to pay: costs are zeroed and all condition rows
			// are hidden.
			this.ControlGameObjShow(this.itemLab.transform.parent.gameObject, false);
			this.costLab.text = string.Empty;
			this.CostData[0] = 0;
			this.CostData[1] = 0;
			for (int k = 0; k < this.limitLab.Length; k++)
			{
				this.ControlGameObjShow(this.limitLab[k].gameObject, false);
			}
		}
		this.ControlGameObjShow(this.needLab.transform.parent.gameObject, hasNextStep);
		if (skillStrongInfo != null)
		{
			object[] curArgs;
			object[] nextArgs;
			// With no useParam, the arguments are the rate / 100 and the added value, so rate 1500
			// gives 15. A missing next row gives 0 for each.
			if (string.IsNullOrEmpty(skillStrongInfo.useParam))
			{
				curArgs = new object[]
				{
					skillStrongInfo.originalDamageRate / 100f,
					skillStrongInfo.damageAddedValue
				};
				nextArgs = new object[]
				{
					(skillStrongInfo2 == null) ? 0f : (skillStrongInfo2.originalDamageRate / 100f),
					(skillStrongInfo2 == null) ? 0 : skillStrongInfo2.damageAddedValue
				};
			}
			else
			{
				// useParam lists codes separated by ';'. Code 0 is the rate / 100, 1 the added
				// value, and 2–4 param3–param5 / 10000. "0;2" with param3 2500 gives {rate / 100,
				// 0.25}. Any other code leaves its argument null, and a non-number makes int.Parse
				// throw.
				string[] paramCodes;
				if (skillStrongInfo.useParam.Contains(";"))
				{
					paramCodes = skillStrongInfo.useParam.Split(new char[]
					{
						';'
					});
				}
				else
				{
					paramCodes = new string[]
					{
						skillStrongInfo.useParam
					};
				}
				curArgs = new object[paramCodes.Length];
				nextArgs = new object[paramCodes.Length];
				for (int l = 0; l < paramCodes.Length; l++)
				{
					int paramCode = int.Parse(paramCodes[l]);
					switch (paramCode)
					{
					case 0:
						curArgs[l] = skillStrongInfo.originalDamageRate / 100f;
						nextArgs[l] = (skillStrongInfo2 == null) ? 0f : (skillStrongInfo2.originalDamageRate / 100f);
						break;
					case 1:
						curArgs[l] = skillStrongInfo.damageAddedValue;
						nextArgs[l] = (skillStrongInfo2 == null) ? 0 : skillStrongInfo2.damageAddedValue;
						break;
					case 2:
						curArgs[l] = skillStrongInfo.param3 / 10000f;
						nextArgs[l] = (skillStrongInfo2 == null) ? 0f : (skillStrongInfo2.param3 / 10000f);
						break;
					case 3:
						curArgs[l] = skillStrongInfo.param4 / 10000f;
						nextArgs[l] = (skillStrongInfo2 == null) ? 0f : (skillStrongInfo2.param4 / 10000f);
						break;
					case 4:
						curArgs[l] = skillStrongInfo.param5 / 10000f;
						nextArgs[l] = (skillStrongInfo2 == null) ? 0f : (skillStrongInfo2.param5 / 10000f);
						break;
					}
				}
			}
			this.desLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(skillStrongInfo.Desc, new object[0]);
			this.curSkillLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(skillStrongInfo.curDesc, curArgs);
			// When rows[0] is at MaxTalentLv, the next-level line shows text 1234 instead of
			// nextDesc.
			if (talentInfoBySelectID[0].level == Singleton<MiracleTalentData>.Instance.MaxTalentLv)
			{
				this.nexSkillLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(1234, new object[0]);
			}
			else
			{
				this.nexSkillLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(skillStrongInfo.nextDesc, nextArgs);
			}
		}
		else
		{
			this.desLab.text = string.Empty;
			this.curSkillLab.text = string.Empty;
			this.nexSkillLab.text = string.Empty;
			DebugUtil.Log("cant find skill striong info " + talentInfoBySelectID[0].skillID);
		}
		// The next-level block is hidden while the talent is inactive.
		this.ControlGameObjShow(this.nexSkillLab.transform.parent.gameObject, this.SelectLv != 0);
	}

	public void SetCanAddValue(int index, bool canAdd)
	{
		this.CanAddData[index] = canAdd;
	}

	/// <summary>
	/// Returns {row for the current level, row for the next level}. At level 0 it returns the
	/// level-1 row with no next row. At MaxTalentLv it returns the top row with no next row. In
	/// between, the next row is the list entry right after the current one, so a slot's config rows
	/// must come in ascending level order. levelRows[0].talentId is read as the slot's id, so all level
	/// rows of a slot share one talentId and the slot needs at least one row.
	/// </summary>
	public TalentInfo[] GetTalentInfoBySelectID(int subClass)
	{
		TalentInfo[] rows = new TalentInfo[2];
		List<TalentInfo> levelRows = new List<TalentInfo>();
		foreach (KeyValuePair<int, TalentInfo> talentEntry in InfoMgr<TalentInfo>.Instance.InfoDic)
		{
			// Collects at most MaxTalentLv rows for this occupation, SelectPosID and subClass, in
			// InfoDic order, so SelectPosID must be set before this is called.
			if (levelRows.Count < Singleton<MiracleTalentData>.Instance.MaxTalentLv && talentEntry.Value.occ == Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation && this.SelectPosID == talentEntry.Value.posNum && talentEntry.Value.subClass == subClass)
			{
				levelRows.Add(talentEntry.Value);
			}
		}
		int talentLv = (int)Singleton<MiracleTalentData>.Instance.GetTalentLv(this.CurPage - 1, levelRows[0].talentId);
		if (talentLv == Singleton<MiracleTalentData>.Instance.MaxTalentLv)
		{
			for (int i = 0; i < levelRows.Count; i++)
			{
				if (levelRows[i].level == (long)talentLv)
				{
					rows[0] = levelRows[i];
					break;
				}
			}
			rows[1] = null;
		}
		else if (talentLv == 0)
		{
			for (int j = 0; j < levelRows.Count; j++)
			{
				if (levelRows[j].level == 1L)
				{
					rows[0] = levelRows[j];
					break;
				}
			}
			rows[1] = null;
		}
		else
		{
			// Example: rows at levels 1, 2 and 3 with talentLv 2 give curIndex 1, so the result is
			// {level 2 row, level 3 row}.
			int curIndex = 0;
			for (int k = 0; k < levelRows.Count; k++)
			{
				if (levelRows[k].level == (long)talentLv)
				{
					curIndex = k;
					rows[0] = levelRows[k];
					break;
				}
			}
			rows[1] = levelRows[curIndex + 1];
		}
		return rows;
	}

	/// <summary>
	/// Clears only the highlight and SelectPosID. The tips panel and the other selection fields are
	/// left as they are.
	/// </summary>
	public void OnClickResetSelect(GameObject go)
	{
		this.SelectPosID = 0;
		if (null != this.SelectObj)
		{
			this.SelectObj.SetActive(false);
			this.SelectObj = null;
		}
	}

	public void OnClickChangePage(GameObject go)
	{
		// A second click within 1 second puts the toggle back on CurPage and shows a tip.
		// lastClickTime is not updated, so the second counts from the last accepted click.
		if (Time.realtimeSinceStartup - this.lastClickTime < 1f)
		{
			this.btnToggleStr[this.CurPage - 1].Set(true, true);
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5510, new object[0]), true, false);
			return;
		}
		this.lastClickTime = Time.realtimeSinceStartup;
		DebugUtil.Log("OnClickChangePage " + go.name);
		// The button's name is its page number, "1" to "4".
		this.m_page = int.Parse(go.name);
		// Page 1 always opens. A page above openpage turns the toggle back and offers an unlock.
		// With openpage 2, clicking 3 prompts, while clicking 2 switches CurPage and redraws.
		if (this.m_page != 1 && (long)this.m_page > (long)((ulong)Singleton<MiracleTalentData>.Instance.OccTalent.openpage))
		{
			this.btnToggleStr[this.CurPage - 1].Set(true, true);
			TalentUnLockInfo lockInfo = InfoMgr<TalentUnLockInfo>.Instance.GetInfo(this.m_page);
			MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, delegate(MiracleConfirmBox box)
			{
				string unlockPrompt = Singleton<MiracleLanguageManager>.Instance.GetText(6263, new object[]
				{
					lockInfo.itemNum.ToString()
				});
				box.ShowBox(unlockPrompt, new Action(this.ConfirmExchange), null, false, null, false, 0f, string.Empty, string.Empty, string.Empty, NGUIText.Alignment.Center, true, 0f, false);
			});
		}
		else
		{
			this.CurPage = this.m_page;
			this.ShowMenu();
		}
	}

	public void ConfirmExchange()
	{
		// The price is read again for m_page. With enough tickets the open message is sent;
		// otherwise the exchange box opens.
		TalentUnLockInfo info = InfoMgr<TalentUnLockInfo>.Instance.GetInfo(this.m_page);
		int itemNum = info.itemNum;
		if ((long)((ulong)Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket) >= (long)itemNum)
		{
			DebugUtil.Log("ConfirmExchange===");
			Singleton<MiracleTalentData>.Instance.SendOpenPageMsg(this.m_page);
		}
		else
		{
			Singleton<MiracleShopData>.Instance.OpenExChangeBox(1, 3, null, null);
		}
	}

	public void OnClickClose(GameObject go)
	{
		// Drops the selection references before the panel closes. The highlight object itself is
		// not hidden here.
		this.SelectObj = null;
		this.SelectTalentInfo = null;
		MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UITalentTree);
	}

	public void OnClickCloseTalentItem(GameObject go)
	{
		// Resets all selection state and hides the tips. UpdatePointItemEnough also calls this
		// when items are short.
		if (null != this.SelectObj)
		{
			this.SelectObj.SetActive(false);
			this.SelectObj = null;
		}
		this.SelectPosID = 0;
		this.SelectTalentID = 0;
		this.SelectTalentInfo = null;
		this.ControlGameObjShow(this.talentItemObj, false);
	}

	public void OnBack()
	{
		// Back closes only the exchange panel.
		this.OnClickCloseExChangePoint(null);
	}

	public void OnClickActiveTalent(GameObject go)
	{
		// Passes type 1 so that a failed condition shows the activation wording. The message is
		// the same operation 1 that OnClickAddTalent sends.
		if (this.UpdatePointItemEnough(1))
		{
			Singleton<MiracleTalentData>.Instance.SendOperateMsg(1u, (uint)this.SelectTalentID, (uint)this.CurPage);
		}
	}

	public void OnClickAddTalent(GameObject go)
	{
		// Adding is refused at MaxTalentLv. Otherwise the checks use type 2 for the upgrade
		// wording.
		if (this.SelectLv >= Singleton<MiracleTalentData>.Instance.MaxTalentLv)
		{
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90008916, new object[0]), true, false);
			return;
		}
		if (this.UpdatePointItemEnough(2))
		{
			Singleton<MiracleTalentData>.Instance.SendOperateMsg(1u, (uint)this.SelectTalentID, (uint)this.CurPage);
		}
	}

	public bool UpdatePointItemEnough(int type)
	{
		// Checks run in this order: conditions, then points, then items, and the first failure
		// stops. Example: CostData[0] 3 with 2 points left is refused.
		if (!this.CanAddData[0] || !this.CanAddData[1] || !this.CanAddData[2] || !this.CanAddData[3])
		{
			if (type == 1)
			{
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6956, new object[0]), true, false);
			}
			else
			{
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6957, new object[0]), true, false);
			}
			return false;
		}
		if (this.CostData[0] > 0)
		{
			uint leftPoint = Singleton<MiracleTalentData>.Instance.totalPoint - this.useCount;
			if (this.CostData[0] > (int)leftPoint)
			{
				DebugUtil.Log(string.Concat(new object[]
				{
					"need point ",
					this.CostData[0],
					" last point ",
					leftPoint
				}));
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90008901, new object[0]), true, false);
				return false;
			}
		}
		if (this.CostData[1] > 0)
		{
			int itemCountByID = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(9001);
			if (this.CostData[1] > itemCountByID)
			{
				DebugUtil.Log(string.Concat(new object[]
				{
					"need item ",
					this.CostData[1],
					" last item ",
					itemCountByID
				}));
				// When items are short, the tips close and the item box for item 9001 opens so the
				// player can get more.
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(1214, new object[0]), true, false);
				this.OnClickCloseTalentItem(null);
				this.OnClickAddTalentItem(null);
				return false;
			}
		}
		return true;
	}

	public void OnClickSubTalent(GameObject go)
	{
		// Removing a point is refused while the talent linked from this talent's level-1 row has a
		// level above 0 on this page. If A's row names B as aftertelantId and B is level 1, the
		// tip names B's level-1 skill.
		if (this.SelectTalentInfo != null)
		{
			TalentInfo talentInfo = null;
			foreach (KeyValuePair<int, TalentInfo> talentEntry in InfoMgr<TalentInfo>.Instance.InfoDic)
			{
				if (Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation == talentEntry.Value.occ && talentEntry.Value.talentId == this.SelectTalentInfo.talentId && talentEntry.Value.level == 1L)
				{
					talentInfo = talentEntry.Value;
					break;
				}
			}
			if (talentInfo != null && talentInfo.aftertelantId > 0)
			{
				uint talentLv = Singleton<MiracleTalentData>.Instance.GetTalentLv(this.CurPage - 1, talentInfo.aftertelantId);
				if (talentLv > 0u)
				{
					int skillID = 0;
					foreach (KeyValuePair<int, TalentInfo> afterEntry in InfoMgr<TalentInfo>.Instance.InfoDic)
					{
						if (Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation == afterEntry.Value.occ && afterEntry.Value.talentId == talentInfo.aftertelantId && afterEntry.Value.level == 1L)
						{
							skillID = afterEntry.Value.skillID;
							break;
						}
					}
					SkillStrongInfo skillStrongInfo = null;
					foreach (KeyValuePair<int, SkillStrongInfo> strongEntry in InfoMgr<SkillStrongInfo>.Instance.InfoDic)
					{
						if (strongEntry.Value.skillId == (long)skillID && strongEntry.Value.level == 1L)
						{
							skillStrongInfo = strongEntry.Value;
							break;
						}
					}
					MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6955, new object[]
					{
						Singleton<MiracleLanguageManager>.Instance.GetText(skillStrongInfo.name, new object[0])
					}), true, false);
					return;
				}
			}
		}
		if (Singleton<MiracleTalentData>.Instance.CanSubPoint(this.SelectTalentInfo, this.CurPage))
		{
			// The confirm box is skipped once twiceTipsHashSet holds this class name, the same
			// string passed to ShowBox.
			if (!Singleton<MiracleData>.Instance.twiceTipsHashSet.Contains("MiracleUITalentTreeControl"))
			{
				MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIOpenOrUseItemBox, Vector3.zero, delegate(MiracleConfirmBox box)
				{
					string subPrompt = Singleton<MiracleLanguageManager>.Instance.GetText(6261, new object[0]);
					box.ShowBox(subPrompt, new Action(this.ConfirmSub), null, true, "MiracleUITalentTreeControl", false, 0f, string.Empty, string.Empty, string.Empty, NGUIText.Alignment.Center, true, 0f, false);
				});
			}
			else
			{
				this.ConfirmSub();
			}
		}
	}

	public void ConfirmSub()
	{
		// Operation 2 removes a point, while activate and add send operation 1.
		Singleton<MiracleTalentData>.Instance.SendOperateMsg(2u, (uint)this.SelectTalentID, (uint)this.CurPage);
	}

	public void UpdateSelectState(int subClass, int talentId, int curLv)
	{
		// The tree is chosen by the selected talent's subClass, and any value other than 2 or 3
		// stays on tree 1. The row search below uses the subClass argument instead.
		int selectedSubClass = this.SelectTalentInfo.subClass;
		Dictionary<int, MiracleUITalentTreeItem> treeDic = this.talentTreeDic1;
		if (selectedSubClass != 1)
		{
			if (selectedSubClass != 2)
			{
				if (selectedSubClass == 3)
				{
					treeDic = this.talentTreeDic3;
				}
			}
			else
			{
				treeDic = this.talentTreeDic2;
			}
		}
		// Counters are refreshed first, so the slot and the reopened tips see the new point
		// totals.
		this.UpadteDataInfo();
		if (treeDic.ContainsKey(this.SelectPosID))
		{
			MiracleUITalentTreeItem treeItem = treeDic[this.SelectPosID];
			// Level 0 looks up the level-1 row, as OnClickGetSelectID does, while the slot still
			// gets the real curLv.
			int rowLv = curLv;
			if (rowLv == 0)
			{
				rowLv++;
			}
			TalentInfo talentInfo = null;
			foreach (KeyValuePair<int, TalentInfo> talentEntry in InfoMgr<TalentInfo>.Instance.InfoDic)
			{
				if (talentEntry.Value.occ == Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation && talentEntry.Value.subClass == subClass && talentEntry.Value.talentId == talentId && talentEntry.Value.level == (long)rowLv)
				{
					talentInfo = talentEntry.Value;
					break;
				}
			}
			if (talentInfo != null)
			{
				treeItem.UpdateTalentTree(talentInfo, (uint)curLv);
			}
			else
			{
				DebugUtil.Log(string.Concat(new object[]
				{
					"cant find talent ",
					talentId,
					" lv ",
					curLv
				}));
			}
			// Calls the slot's own OnClickSelect.
			treeItem.OnClickSelect(null);
		}
		// The flag is reset when read, so the effect plays once per request. curLv 1 picks the
		// second path, and any other level keeps the first.
		if (Singleton<MiracleTalentData>.Instance.ShowLvSucParticle)
		{
			Singleton<MiracleTalentData>.Instance.ShowLvSucParticle = false;
			string path = "UI_effect/Fx_zuoqishengji/Fx_UI_zuoqishengji";
			if (curLv == 1)
			{
				path = "UI_effect/Fx_zuoqishengji/Fx_UI_jihuochenggong";
			}
			this.CreatParticle(path, base.gameObject.transform, Vector3.zero, 1.2f);
		}
	}

	public void CreatParticle(string path, Transform parent, Vector3 localPos, float delyDestoryTime)
	{
		MiracleResourceManager.Instance.LoadAssetBundle(path, MiracleEnumType.TargetType.FX, typeof(GameObject), delegate(UnityEngine.Object asset)
		{
			GameObject prefab = (GameObject)asset;
			if (prefab != null)
			{
				// The effect is parented with scale one, and layer 5 is set on the root and its
				// direct children only, not on deeper descendants.
				GameObject effect = UnityEngine.Object.Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
				effect.transform.parent = parent;
				effect.transform.localScale = Vector3.one;
				effect.transform.localPosition = localPos;
				effect.layer = 5;
				for (int i = 0; i < effect.transform.childCount; i++)
				{
					effect.transform.GetChild(i).gameObject.layer = 5;
				}
				Renderer[] renderers = effect.transform.GetComponentsInChildren<Renderer>();
				if (renderers != null && renderers.Length > 0)
				{
					for (int j = 0; j < renderers.Length; j++)
					{
						if (renderers[j].sharedMaterial != null)
						{
							// sharedMaterial is the material asset itself, so every object using
							// it gets queue 4000 too.
							renderers[j].sharedMaterial.renderQueue = 4000;
						}
					}
				}
				// The timer is given delyDestoryTime, which is 1.2 seconds when called from
				// UpdateSelectState.
				MiracleEffectDestroyTime destroyTimer = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleEffectDestroyTime>(effect);
				if (destroyTimer != null)
				{
					destroyTimer.destroyTime = delyDestoryTime;
				}
			}
		});
	}
}
