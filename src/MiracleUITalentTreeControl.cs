using System;
using System.Collections.Generic;
using MiracleEnumType;
using UnityEngine;

public class MiracleUITalentTreeControl : MonoBehaviour
{
	public UILabel[] nameLabStr = new UILabel[3];

	public UILabel[] dataLabStr = new UILabel[4];

	public Dictionary<int, MiracleUITalentTreeItem> talentTreeDic1 = new Dictionary<int, MiracleUITalentTreeItem>();

	public Dictionary<int, MiracleUITalentTreeItem> talentTreeDic2 = new Dictionary<int, MiracleUITalentTreeItem>();

	public Dictionary<int, MiracleUITalentTreeItem> talentTreeDic3 = new Dictionary<int, MiracleUITalentTreeItem>();

	public bool isInit;

	private UISprite[] lockObjStr = new UISprite[3];

	private UISprite[] lockObjStr1 = new UISprite[3];

	private GameObject[] unLickObjStr = new GameObject[3];

	private GameObject[] unLickObjStr1 = new GameObject[3];

	private UIToggle[] btnToggleStr = new UIToggle[4];

	public UILabel[] lockLabStr = new UILabel[3];

	public string[] lickIconName = new string[]
	{
		"UI_TalentLock01",
		"UI_TalentLock02"
	};

	/// <summary>
	/// [0] is points and [1] is the item 9001 count for the next step; 0 means no cost.
	/// </summary>
	public int[] CostData = new int[2];

	public bool[] CanAddData = new bool[4];

	public GameObject[] limitLab = new GameObject[4];

	public UILabel[] limitDataLab = new UILabel[5];

	public int width0 = 16;

	public int width1 = 80;

	public int width2 = 160;

	public int width3 = 240;

	public UILabel[] lockTipsObjStr = new UILabel[3];

	public Color normalCol;

	public UILabel[] curPageTipsStr1 = new UILabel[4];

	public UILabel[] curPageTipsStr2 = new UILabel[4];

	private string tipsMsg = Singleton<MiracleLanguageManager>.Instance.GetText(6960, new object[0]);

	/// <summary>
	/// Points spent in each of the three trees on the viewed page.
	/// </summary>
	public uint[] usePoint = new uint[3];

	public int CurPage;

	/// <summary>
	/// posNum of the selected slot, or 0 when none is selected.
	/// </summary>
	public int SelectPosID;

	public int SelectTalentID;

	private TalentInfo SelectTalentInfo;

	public int SelectLv;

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

	public GameObject linkAObj;

	private ulong haveExp;

	private ulong costExp;

	private int buyMaxPoint;

	private UIDragScrollView[] scrollList;

	public uint useCount;

	/// <summary>
	/// Positions for up to four condition rows plus the cost row, top to bottom.
	/// </summary>
	public Vector3[] PosVect3 = new Vector3[]
	{
		new Vector3(-186.2f, -260f, 0f),
		new Vector3(-186.2f, -278f, 0f),
		new Vector3(-186.2f, -297f, 0f),
		new Vector3(-186.2f, -317f, 0f),
		new Vector3(-186.2f, -338f, 0f)
	};

	private int m_page;

	private float lastClickTime;

	/// <summary>
	/// Caches widgets by hierarchy path, so every path must exist in the prefab.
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
		// Page buttons are named "1" to "4". Pages 2 to 4 also have lock parts, stored at index
		// page - 2. normalCol is the unlocked label color read from the prefab.
		for (int i = 1; i < 5; i++)
		{
			GameObject gameObject = transform.Find("PagingBtn/" + i.ToString()).gameObject;
			this.btnToggleStr[i - 1] = gameObject.GetComponent<UIToggle>();
			UIEventListener.Get(gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickChangePage);
			if (i >= 2)
			{
				this.lockObjStr[i - 2] = gameObject.transform.Find("Lock").GetComponent<UISprite>();
				this.lockObjStr1[i - 2] = gameObject.transform.Find("Bright/Lock").GetComponent<UISprite>();
				this.unLickObjStr[i - 2] = gameObject.transform.Find("Mark").gameObject;
				this.unLickObjStr1[i - 2] = gameObject.transform.Find("Bright/Mark").gameObject;
				this.lockLabStr[i - 2] = gameObject.transform.Find("Label").GetComponent<UILabel>();
				this.normalCol = this.lockLabStr[i - 2].color;
			}
			GameObject gameObject2 = gameObject.transform.Find("Bright/Label").gameObject;
			UILabel component = gameObject2.GetComponent<UILabel>();
			this.curPageTipsStr1[i - 1] = component;
			gameObject2 = gameObject.transform.Find("Label").gameObject;
			component = gameObject2.GetComponent<UILabel>();
			this.curPageTipsStr2[i - 1] = component;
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
		this.talentTreeDic1.Clear();
		// Slot keys are row * 10 + column, with rows 1 to 9 and columns 1 to 4 (11 to 94). They
		// match the grid child names and TalentInfo.posNum.
		for (int k = 1; k < 10; k++)
		{
			for (int l = 1; l < 5; l++)
			{
				int num = k * 10 + l;
				MiracleUITalentTreeItem value = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUITalentTreeItem>(transform.Find("Talent/TalentTree1/List/Grid/" + num.ToString()).gameObject);
				this.talentTreeDic1.Add(num, value);
			}
		}
		this.talentTreeDic2.Clear();
		for (int m = 1; m < 10; m++)
		{
			for (int n = 1; n < 5; n++)
			{
				int num2 = m * 10 + n;
				MiracleUITalentTreeItem value2 = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUITalentTreeItem>(transform.Find("Talent/TalentTree2/List/Grid/" + num2.ToString()).gameObject);
				this.talentTreeDic2.Add(num2, value2);
			}
		}
		this.talentTreeDic3.Clear();
		for (int num3 = 1; num3 < 10; num3++)
		{
			for (int num4 = 1; num4 < 5; num4++)
			{
				int num5 = num3 * 10 + num4;
				MiracleUITalentTreeItem value3 = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUITalentTreeItem>(transform.Find("Talent/TalentTree3/List/Grid/" + num5.ToString()).gameObject);
				this.talentTreeDic3.Add(num5, value3);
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
		// 0 means no page picked yet, so the screen starts on the page active on the server.
		// CurPage is 1-based.
		if (this.CurPage == 0)
		{
			this.CurPage = (int)Singleton<MiracleTalentData>.Instance.OccTalent.curpage;
		}
		// linkAObj is loaded once. Until it arrives, the trees are filled from the load callback.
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
		// The toggle index is CurPage - 1, so CurPage must be 1 to 4.
		this.btnToggleStr[this.CurPage - 1].Set(true, true);
		this.UpdateLockBtn();
	}

	public void SubRefreshItem()
	{
		// The config value must parse as an integer, or int.Parse throws.
		int num = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(602).constdata);
		TalentQueryInfo talentQueryInfo = null;
		foreach (KeyValuePair<int, TalentQueryInfo> current in InfoMgr<TalentQueryInfo>.Instance.InfoDic)
		{
			if (Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel >= num)
			{
				// Once the server level reaches the config-602 value, each range is matched
				// against that value instead of the real level, so every server past it uses the
				// same row. The first matching row in dictionary order wins.
				if (num > current.Value.needserverlv || num < current.Value.needminserverlv)
				{
					continue;
				}
				talentQueryInfo = current.Value;
				break;
			}
			else if (Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel <= current.Value.needserverlv && Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel >= current.Value.needminserverlv)
			{
				talentQueryInfo = current.Value;
				break;
			}
		}
		Dictionary<int, TalentInfo> dictionary = new Dictionary<int, TalentInfo>();
		Dictionary<int, TalentInfo> dictionary2 = new Dictionary<int, TalentInfo>();
		Dictionary<int, TalentInfo> dictionary3 = new Dictionary<int, TalentInfo>();
		// Rebuilt from config on every refresh.
		Singleton<MiracleTalentData>.Instance.TalentAfterIdDic.Clear();
		foreach (KeyValuePair<int, TalentInfo> current2 in InfoMgr<TalentInfo>.Instance.InfoDic)
		{
			if (current2.Value.occ == Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation)
			{
				if (current2.Value.subClass == 1)
				{
					// Only rows above the unlocked layer are kept. posNum / 10 is the row, so
					// layer 5 keeps rows 1 to 4 (posNum 11 to 44). When a posNum repeats, its
					// first row is kept. talentQueryInfo must have been found above.
					if (!dictionary.ContainsKey(current2.Value.posNum) && current2.Value.posNum / 10 < talentQueryInfo.layer)
					{
						dictionary.Add(current2.Value.posNum, current2.Value);
					}
				}
				else if (current2.Value.subClass == 2)
				{
					if (!dictionary2.ContainsKey(current2.Value.posNum) && current2.Value.posNum / 10 < talentQueryInfo.layer)
					{
						dictionary2.Add(current2.Value.posNum, current2.Value);
					}
				}
				else if (current2.Value.subClass == 3 && !dictionary3.ContainsKey(current2.Value.posNum) && current2.Value.posNum / 10 < talentQueryInfo.layer)
				{
					dictionary3.Add(current2.Value.posNum, current2.Value);
				}
				if (current2.Value.aftertelantId > 0 && !Singleton<MiracleTalentData>.Instance.TalentAfterIdDic.ContainsKey(current2.Value.talentId))
				{
					// Stored as aftertelantId * 100 + 1; for example, aftertelantId 12 gives 1201.
					int value = current2.Value.aftertelantId * 100 + 1;
					Singleton<MiracleTalentData>.Instance.TalentAfterIdDic.Add(current2.Value.talentId, value);
				}
			}
		}
		int index = this.CurPage - 1;
		List<int> list = new List<int>();
		foreach (KeyValuePair<int, MiracleUITalentTreeItem> current3 in this.talentTreeDic1)
		{
			bool bShow = dictionary.ContainsKey(current3.Key);
			this.ControlGameObjShow(current3.Value.gameObject, bShow);
			if (bShow)
			{
				TalentInfo talentInfo = dictionary[current3.Key];
				uint talentLv = Singleton<MiracleTalentData>.Instance.GetTalentLv(index, talentInfo.talentId);
				current3.Value.UpdateTalentTree(talentInfo, talentLv);
				if (Singleton<MiracleTalentData>.Instance.TalentAfterIdDic.ContainsKey(talentInfo.talentId))
				{
					list.Add(current3.Key);
				}
			}
		}
		// Follow-up info is applied in a second pass, only after every slot of the tree has its
		// own data.
		for (int i = 0; i < list.Count; i++)
		{
			this.talentTreeDic1[list[i]].UpdateAfterTalentInfo(dictionary[list[i]]);
		}
		list.Clear();
		foreach (KeyValuePair<int, MiracleUITalentTreeItem> current4 in this.talentTreeDic2)
		{
			bool bShow2 = dictionary2.ContainsKey(current4.Key);
			this.ControlGameObjShow(current4.Value.gameObject, bShow2);
			if (bShow2)
			{
				TalentInfo talentInfo2 = dictionary2[current4.Key];
				uint talentLv = Singleton<MiracleTalentData>.Instance.GetTalentLv(index, talentInfo2.talentId);
				current4.Value.UpdateTalentTree(talentInfo2, talentLv);
				if (Singleton<MiracleTalentData>.Instance.TalentAfterIdDic.ContainsKey(talentInfo2.talentId))
				{
					list.Add(current4.Key);
				}
			}
		}
		for (int j = 0; j < list.Count; j++)
		{
			this.talentTreeDic2[list[j]].UpdateAfterTalentInfo(dictionary2[list[j]]);
		}
		list.Clear();
		foreach (KeyValuePair<int, MiracleUITalentTreeItem> current5 in this.talentTreeDic3)
		{
			bool bShow3 = dictionary3.ContainsKey(current5.Key);
			this.ControlGameObjShow(current5.Value.gameObject, bShow3);
			if (bShow3)
			{
				TalentInfo talentInfo3 = dictionary3[current5.Key];
				uint talentLv = Singleton<MiracleTalentData>.Instance.GetTalentLv(index, talentInfo3.talentId);
				current5.Value.UpdateTalentTree(talentInfo3, talentLv);
				if (Singleton<MiracleTalentData>.Instance.TalentAfterIdDic.ContainsKey(talentInfo3.talentId))
				{
					list.Add(current5.Key);
				}
			}
		}
		for (int k = 0; k < list.Count; k++)
		{
			this.talentTreeDic3[list[k]].UpdateAfterTalentInfo(dictionary3[list[k]]);
		}
		if (talentQueryInfo != null)
		{
			bool flag = Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel >= int.Parse(InfoMgr<ConstData>.Instance.GetInfo(602).constdata);
			DebugUtil.Log(string.Concat(new object[]
			{
				"queryInfo ",
				talentQueryInfo.id,
				" curserverlv ",
				Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel,
				" isOutServerLv ",
				flag
			}));
			string text = Singleton<MiracleLanguageManager>.Instance.GetText(6959, new object[]
			{
				Singleton<ToolHelper>.Instance.GetCurLvlShowName(talentQueryInfo.needserverlv + 1)
			});
			// The lock banner goes on the first hidden row (key layer * 10 + 1 of tree 3) at x
			// 222. Layer must stay within 1 to 9 for that key to exist.
			Vector3 localPosition = new Vector3(222f, this.talentTreeDic3[talentQueryInfo.layer * 10 + 1].transform.localPosition.y, 0f);
			for (int l = 0; l < this.lockTipsObjStr.Length; l++)
			{
				this.lockTipsObjStr[l].text = text;
				// The banner shows only while the server level is below the config-602 value.
				this.ControlGameObjShow(this.lockTipsObjStr[l].transform.parent.parent.gameObject, !flag);
				this.lockTipsObjStr[l].transform.parent.parent.localPosition = localPosition;
			}
			// With six or fewer rows shown, dragging is turned off. Testing only the first
			// component keeps this to one pass.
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
		int num = (int)Singleton<MiracleTalentData>.Instance.OccTalent.openpage;
		int num2 = 0;
		int num3 = num;
		// openpage maps to the lock-button index of the next page to buy: 2 gives 1, 3 gives 2, 4
		// gives 3, anything else gives 0. Lock-button index i stands for page i + 2.
		switch (num3)
		{
		case 2:
			num2 = 1;
			break;
		case 3:
			num2 = 2;
			break;
		case 4:
			num2 = 3;
			break;
		}
		for (int i = 0; i < this.lockObjStr.Length; i++)
		{
			// Buttons past the next buyable page are locked, greyed and not clickable. Example:
			// openpage 2 gives num2 1, so page 2 is open, page 3 shows the buy lock and page 4 is
			// greyed.
			bool flag = i > num2;
			this.lockObjStr[i].gameObject.SetActive(flag);
			this.unLickObjStr[i].gameObject.SetActive(!flag);
			this.lockObjStr1[i].gameObject.SetActive(flag);
			this.unLickObjStr1[i].gameObject.SetActive(!flag);
			if (flag)
			{
				this.lockObjStr[i].spriteName = this.lickIconName[0];
				this.lockObjStr[i].atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(this.lockObjStr[i].atlas);
				this.lockObjStr[i].transform.parent.GetComponent<UIToggle>().collider.enabled = false;
				this.lockLabStr[i].color = Color.gray;
			}
			else
			{
				this.lockObjStr[i].atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(this.lockObjStr[i].atlas);
				this.lockObjStr[i].transform.parent.GetComponent<UIToggle>().collider.enabled = true;
				this.lockLabStr[i].color = this.normalCol;
			}
			// The next buyable page stays clickable with the second lock icon, so a click can
			// offer the unlock. flag is false here, so the lock sprites show and the marks hide.
			// With openpage 4 no index equals 3, and all three buttons show as open.
			if (num2 == i)
			{
				this.lockObjStr[i].spriteName = this.lickIconName[1];
				this.lockObjStr[i].gameObject.SetActive(!flag);
				this.unLickObjStr[i].gameObject.SetActive(flag);
				this.lockObjStr1[i].gameObject.SetActive(!flag);
				this.unLickObjStr1[i].gameObject.SetActive(flag);
				this.lockObjStr[i].atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(this.lockObjStr[i].atlas);
				this.lockObjStr[i].transform.parent.GetComponent<UIToggle>().collider.enabled = true;
			}
		}
		for (int j = 0; j < this.curPageTipsStr1.Length; j++)
		{
			// The page active on the server gets tipsMsg; the others get text 6267 + index.
			bool flag2 = j + 1 == (int)Singleton<MiracleTalentData>.Instance.OccTalent.curpage;
			if (flag2)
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
	/// Calls SetActive only when the state differs.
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
		this.useCount = 0u;
		// A fresh array on each call, so a page with fewer classes keeps no counts from the page
		// shown before.
		this.usePoint = new uint[3];
		if (Singleton<MiracleTalentData>.Instance.OccTalent.talent.Count > 0)
		{
			// Counts come from the page being viewed (CurPage), not the active page. talentclass
			// index i is tree i + 1.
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
		uint num = Singleton<MiracleTalentData>.Instance.totalPoint - this.useCount;
		this.dataLabStr[2].text = Singleton<MiracleLanguageManager>.Instance.GetText(6248, new object[]
		{
			num.ToString()
		});
		int num2 = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(9001);
		this.dataLabStr[3].text = Singleton<MiracleLanguageManager>.Instance.GetText(6249, new object[]
		{
			num2.ToString()
		});
		int num3 = 1;
		// Tree titles are filled in subClass order 1, 2, 3, and only while entries come up in that
		// order. The "name : points" format is split on ':' later when a condition row shows a
		// tree name.
		foreach (KeyValuePair<int, TalentSubInfo> current in InfoMgr<TalentSubInfo>.Instance.InfoDic)
		{
			if (current.Value.occ == Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation && num3 == current.Value.subClass)
			{
				this.nameLabStr[num3 - 1].text = Singleton<MiracleLanguageManager>.Instance.GetText(current.Value.languageId, new object[0]) + " : " + this.usePoint[num3 - 1].ToString();
				num3++;
				if (num3 == 4)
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
		this.haveExchangeLab.text = Singleton<MiracleTalentData>.Instance.buyPoint.ToString();
		LevelInfo info = InfoMgr<LevelInfo>.Instance.GetInfo((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.level);
		this.buyMaxPoint = info.maxTalentPoint;
		this.canExchangeLab.text = (info.maxTalentPoint - Singleton<MiracleTalentData>.Instance.buyPoint).ToString();
		this.haveExp = (ulong)(Singleton<MiracleHero>.Instance.OnLineHeroRole.exp + Singleton<MiracleHero>.Instance.OnLineHeroRole.limitSaveExp);
		this.expLab.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.coinItemId, this.haveExp);
		this.costExp = 0uL;
		// The cost is looked up for the next point to buy. With 4 bought, point 5 is matched
		// against each [minNum, maxNum] band. With no band, costExp stays 0.
		uint num = Singleton<MiracleTalentData>.Instance.buyPoint + 1u;
		foreach (KeyValuePair<int, TalentCostInfo> current in InfoMgr<TalentCostInfo>.Instance.InfoDic)
		{
			if ((long)((ulong)num) >= current.Value.minNum && (long)((ulong)num) <= current.Value.maxNum)
			{
				this.costExp = (ulong)current.Value.needexp;
				break;
			}
		}
		this.costLab.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.coinItemId, this.costExp);
		// Red when exp plus limitSaveExp cannot pay for the next point.
		this.expLab.color = ((this.haveExp >= this.costExp) ? Color.white : Color.red);
	}

	public void OnClickCloseExChangePoint(GameObject go)
	{
		this.ControlGameObjShow(this.talentExChangeObj, false);
	}

	public void OnClickConfirmExChange(GameObject go)
	{
		// These checks use the cap and cost cached by OnClickOpenAddTalentPoint, so the panel must
		// have been opened first. One point is requested per confirm.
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

	/// <summary>
	/// Opens the item box for 9001 and rebuilds the screen when it returns.
	/// </summary>
	public void OnClickAddTalentItem(GameObject go)
	{
		DebugUtil.Log("OnClickAddTalentItem");
		ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(9001);
		if (info != null)
		{
			Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(info, MiracleEnumType.UIType.UIItemNeedBox, delegate
			{
				this.ShowMenu();
			}, true);
		}
	}

	public void OnClickResetTalent(GameObject go)
	{
		// Nothing is spent on the viewed page, so no reset request is sent.
		if (this.useCount == 0u)
		{
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6961, new object[0]), true, false);
			return;
		}
		MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, delegate(MiracleConfirmBox box)
		{
			string text = Singleton<MiracleLanguageManager>.Instance.GetText(6262, new object[0]);
			box.ShowBox(text, new Action(this.ConfirmReset), null, false, null, false, 0f, string.Empty, string.Empty, string.Empty, NGUIText.Alignment.Center, true, 0f, false);
		});
	}

	public void ConfirmReset()
	{
		// Resets the page being viewed, which may differ from the active one.
		Singleton<MiracleTalentData>.Instance.SendResetTalentPointMsg((uint)this.CurPage);
	}

	public void OnClickUseTalent(GameObject go)
	{
		// Only a page other than the active one can be switched to.
		if (this.CurPage == (int)Singleton<MiracleTalentData>.Instance.OccTalent.curpage)
		{
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6962, new object[0]), true, false);
			return;
		}
		Singleton<MiracleTalentData>.Instance.SendChangePageMsg((uint)this.CurPage);
	}

	public void OnClickGetSelectID(int selectID, GameObject go, int subClass)
	{
		this.SelectPosID = selectID;
		if (null != this.SelectObj)
		{
			this.SelectObj.SetActive(false);
		}
		this.SelectObj = go;
		this.SelectObj.SetActive(true);
		this.ControlGameObjShow(this.talentItemObj, true);
		TalentInfo[] talentInfoBySelectID = this.GetTalentInfoBySelectID(subClass);
		this.SelectLv = (int)Singleton<MiracleTalentData>.Instance.GetTalentLv(this.CurPage - 1, talentInfoBySelectID[0].talentId);
		this.SelectTalentID = talentInfoBySelectID[0].talentId;
		this.SelectTalentInfo = talentInfoBySelectID[0];
		UILabel lvLabel = this.lvLab;
		MiracleLanguageManager instance = Singleton<MiracleLanguageManager>.Instance;
		int id = 6251;
		object[] array = new object[2];
		array[0] = this.SelectLv.ToString();
		int num = 1;
		int maxTalentLv = Singleton<MiracleTalentData>.Instance.MaxTalentLv;
		array[num] = maxTalentLv.ToString();
		lvLabel.text = instance.GetText(id, array);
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
		// Level 0 means not yet activated. Only the activate button shows, and the level-1 row is
		// described.
		bool flag = this.SelectLv == 0;
		this.ControlGameObjShow(this.activeBtn, flag);
		this.ControlGameObjShow(this.addBtn, !flag);
		this.ControlGameObjShow(this.subBtn, !flag);
		this.limitTipsLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(1151, new object[0]);
		if (flag)
		{
			this.limitTipsLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(1149, new object[0]);
		}
		int num2 = this.SelectLv;
		if (num2 == 0)
		{
			num2++;
		}
		SkillStrongInfo skillStrongInfo = null;
		SkillStrongInfo skillStrongInfo2 = null;
		// flag2 is true when there is a next step to pay for: the next level, or activation
		// itself.
		bool flag2 = null != talentInfoBySelectID[1];
		if (flag)
		{
			flag2 = true;
		}
		// One pass finds the current row (level num2) and, when a next step exists, the next row
		// (num2 + 1). Without a next step it stops at the current row.
		foreach (KeyValuePair<int, SkillStrongInfo> current in InfoMgr<SkillStrongInfo>.Instance.InfoDic)
		{
			if (current.Value.skillId == talentInfoBySelectID[0].skillID && current.Value.level == num2)
			{
				skillStrongInfo = current.Value;
				if (!flag2 || skillStrongInfo2 != null)
				{
					break;
				}
			}
			if (flag2 && current.Value.skillId == talentInfoBySelectID[0].skillID && current.Value.level == num2 + 1)
			{
				skillStrongInfo2 = current.Value;
				if (skillStrongInfo != null)
				{
					break;
				}
			}
		}
		this.nameLab.text = (skillStrongInfo == null) ? string.Empty : Singleton<MiracleLanguageManager>.Instance.GetText(skillStrongInfo.name, new object[0]);
		for (int i = 0; i < 4; i++)
		{
			this.SetCanAddValue(i, false);
		}
		if (flag2)
		{
			// Cost and conditions come from the next-level row when raising, and from the level-1
			// row itself when activating.
			TalentInfo talentInfo = talentInfoBySelectID[1];
			if (flag)
			{
				talentInfo = talentInfoBySelectID[0];
			}
			this.needLab.text = talentInfo.costpoint.ToString();
			this.needLab.color = (((ulong)(Singleton<MiracleTalentData>.Instance.totalPoint - this.useCount) >= (ulong)talentInfo.costpoint) ? Color.white : Color.red);
			if (talentInfo.itemNum > 0)
			{
				this.itemLab.text = talentInfo.itemNum.ToString();
				this.itemLab.color = ((Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(9001) >= talentInfo.itemNum) ? Color.white : Color.red);
			}
			this.ControlGameObjShow(this.itemLab.transform.parent.gameObject, talentInfo.itemNum > 0);
			this.costLab.text = talentInfo.costpoint.ToString();
			this.CostData[0] = talentInfo.costpoint;
			this.CostData[1] = talentInfo.itemNum;
			bool[] array2 = new bool[4];
			// A condition the row does not set counts as met.
			bool flag3 = true;
			bool flag4 = true;
			bool flag5 = true;
			bool flag6 = true;
			if (talentInfo.needlvl > 0)
			{
				array2[0] = true;
				string text = talentInfo.needlvl.ToString();
				flag3 = ((long)Singleton<MiracleHero>.Instance.OnLineHeroRole.level >= talentInfo.needlvl);
				if (!flag3)
				{
					text = "[ff0000]" + text + "[-]";
				}
				this.limitDataLab[0].text = text;
			}
			this.SetCanAddValue(0, flag3);
			if (talentInfo.needpoint > 0)
			{
				array2[1] = true;
				string text2 = talentInfo.needpoint.ToString();
				flag4 = ((long)this.useCount >= talentInfo.needpoint);
				if (!flag4)
				{
					text2 = "[ff0000]" + text2 + "[-]";
				}
				this.limitDataLab[1].text = text2;
			}
			this.SetCanAddValue(1, flag4);
			if (talentInfo.neddclasspoint > 0)
			{
				array2[2] = true;
				// The tree name is cut from the title label before ':', as UpadteDataInfo writes
				// it.
				string text3 = this.nameLabStr[talentInfo.subClass - 1].text.Split(new char[]
				{
					':'
				})[0].Trim();
				string text4 = talentInfo.neddclasspoint.ToString();
				flag5 = ((long)this.usePoint[talentInfo.subClass - 1] >= talentInfo.neddclasspoint);
				if (!flag5)
				{
					text3 = "[ff0000]" + text3 + "[-]";
					text4 = "[ff0000]" + text4 + "[-]";
				}
				this.limitDataLab[2].text = text3;
				this.limitDataLab[3].text = text4;
			}
			this.SetCanAddValue(2, flag5);
			if (talentInfo.beforetelantId > 0)
			{
				array2[3] = true;
				TalentInfo talentInfo2 = null;
				foreach (KeyValuePair<int, TalentInfo> current2 in InfoMgr<TalentInfo>.Instance.InfoDic)
				{
					if (current2.Value.occ == Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation && current2.Value.talentId == talentInfo.beforetelantId)
					{
						talentInfo2 = current2.Value;
						break;
					}
				}
				SkillStrongInfo skillStrongInfo3 = null;
				foreach (KeyValuePair<int, SkillStrongInfo> current3 in InfoMgr<SkillStrongInfo>.Instance.InfoDic)
				{
					if (current3.Value.skillId == (long)talentInfo2.skillID && current3.Value.level == (long)talentInfo2.level)
					{
						skillStrongInfo3 = current3.Value;
						break;
					}
				}
				string text5 = Singleton<MiracleLanguageManager>.Instance.GetText(skillStrongInfo3.name, new object[0]);
				uint talentLv = Singleton<MiracleTalentData>.Instance.GetTalentLv(this.CurPage - 1, talentInfo2.talentId);
				flag6 = ((long)talentLv >= talentInfo.beforetelantLvl);
				if (!flag6)
				{
					text5 = "[ff0000]" + text5 + "[-]";
				}
				this.limitDataLab[4].text = text5;
			}
			this.SetCanAddValue(3, flag6);
			// Shown condition rows are stacked from the top of PosVect3 and the cost row takes the
			// next slot. Example: with only level and prerequisite set, they take slots 0 and 1
			// and the cost takes slot 2.
			int num3 = 0;
			for (int j = 0; j < this.limitLab.Length; j++)
			{
				this.ControlGameObjShow(this.limitLab[j].gameObject, array2[j]);
				if (array2[j])
				{
					this.limitLab[j].transform.localPosition = this.PosVect3[num3];
					num3++;
				}
			}
			this.needLab.transform.parent.transform.localPosition = this.PosVect3[num3];
		}
		else
		{
			this.ControlGameObjShow(this.itemLab.transform.parent.gameObject, false);
			this.costLab.text = string.Empty;
			this.CostData[0] = 0;
			this.CostData[1] = 0;
			for (int k = 0; k < this.limitLab.Length; k++)
			{
				this.ControlGameObjShow(this.limitLab[k].gameObject, false);
			}
		}
		this.ControlGameObjShow(this.needLab.transform.parent.gameObject, flag2);
		if (skillStrongInfo != null)
		{
			object[] curArgs;
			object[] nextArgs;
			// Without useParam the text gets rate / 100 and the added value. Otherwise useParam is
			// a ';'-separated list of codes that pick each argument in order: 0 is rate / 100, 1
			// is the added value, 2 to 4 are param3 to param5 / 10000. Example: "0;2" with rate
			// 1500 and param3 2500 gives {15, 0.25}. With no next level the next-level arguments
			// are zeros, and an unlisted code leaves its argument null.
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
				string[] array3;
				if (skillStrongInfo.useParam.Contains(";"))
				{
					array3 = skillStrongInfo.useParam.Split(new char[]
					{
						';'
					});
				}
				else
				{
					array3 = new string[]
					{
						skillStrongInfo.useParam
					};
				}
				curArgs = new object[array3.Length];
				nextArgs = new object[array3.Length];
				for (int l = 0; l < array3.Length; l++)
				{
					// Each code must parse as an integer.
					int num4 = int.Parse(array3[l]);
					switch (num4)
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
			// Shows the max-level text when the described row is already at MaxTalentLv.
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
		// The next-level block stays hidden before activation.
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
	/// must come in ascending level order. list[0].talentId is read as the slot's id, so all level
	/// rows of a slot share one talentId and the slot needs at least one row.
	/// </summary>
	public TalentInfo[] GetTalentInfoBySelectID(int subClass)
	{
		TalentInfo[] array = new TalentInfo[2];
		List<TalentInfo> list = new List<TalentInfo>();
		foreach (KeyValuePair<int, TalentInfo> current in InfoMgr<TalentInfo>.Instance.InfoDic)
		{
			if (list.Count < Singleton<MiracleTalentData>.Instance.MaxTalentLv && current.Value.occ == Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation && this.SelectPosID == current.Value.posNum && current.Value.subClass == subClass)
			{
				list.Add(current.Value);
			}
		}
		int num = (int)Singleton<MiracleTalentData>.Instance.GetTalentLv(this.CurPage - 1, list[0].talentId);
		if (num == Singleton<MiracleTalentData>.Instance.MaxTalentLv)
		{
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i].level == (long)num)
				{
					array[0] = list[i];
					break;
				}
			}
			array[1] = null;
		}
		else if (num == 0)
		{
			for (int j = 0; j < list.Count; j++)
			{
				if (list[j].level == 1L)
				{
					array[0] = list[j];
					break;
				}
			}
			array[1] = null;
		}
		else
		{
			int num2 = 0;
			for (int k = 0; k < list.Count; k++)
			{
				if (list[k].level == (long)num)
				{
					num2 = k;
					array[0] = list[k];
					break;
				}
			}
			array[1] = list[num2 + 1];
		}
		return array;
	}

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
		// Clicks within one second of the last accepted one are refused. realtimeSinceStartup
		// ignores timeScale. The toggle is set back because NGUI has already switched it on click.
		if (Time.realtimeSinceStartup - this.lastClickTime < 1f)
		{
			this.btnToggleStr[this.CurPage - 1].Set(true, true);
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5510, new object[0]), true, false);
			return;
		}
		this.lastClickTime = Time.realtimeSinceStartup;
		DebugUtil.Log("OnClickChangePage " + go.name);
		// Button names "1" to "4" are the page numbers.
		this.m_page = int.Parse(go.name);
		// Page 1 is always open. A page past openpage opens an unlock offer priced by
		// TalentUnLockInfo, and m_page keeps the target for ConfirmExchange.
		if (this.m_page != 1 && (long)this.m_page > (long)((ulong)Singleton<MiracleTalentData>.Instance.OccTalent.openpage))
		{
			this.btnToggleStr[this.CurPage - 1].Set(true, true);
			TalentUnLockInfo lockInfo = InfoMgr<TalentUnLockInfo>.Instance.GetInfo(this.m_page);
			MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, delegate(MiracleConfirmBox box)
			{
				string text = Singleton<MiracleLanguageManager>.Instance.GetText(6263, new object[]
				{
					lockInfo.itemNum.ToString()
				});
				box.ShowBox(text, new Action(this.ConfirmExchange), null, false, null, false, 0f, string.Empty, string.Empty, string.Empty, NGUIText.Alignment.Center, true, 0f, false);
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
		TalentUnLockInfo info = InfoMgr<TalentUnLockInfo>.Instance.GetInfo(this.m_page);
		int itemNum = info.itemNum;
		// ticket must cover the unlock price; otherwise the exchange box opens instead.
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
		this.SelectObj = null;
		this.SelectTalentInfo = null;
		MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UITalentTree);
	}

	public void OnClickCloseTalentItem(GameObject go)
	{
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

	/// <summary>
	/// Back closes only the exchange panel.
	/// </summary>
	public void OnBack()
	{
		this.OnClickCloseExChangePoint(null);
	}

	public void OnClickActiveTalent(GameObject go)
	{
		if (this.UpdatePointItemEnough(1))
		{
			// Activation and raising send the same operation 1; lowering sends 2.
			Singleton<MiracleTalentData>.Instance.SendOperateMsg(1u, (uint)this.SelectTalentID, (uint)this.CurPage);
		}
	}

	public void OnClickAddTalent(GameObject go)
	{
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
		// CanAddData, in order: level, total points spent, points in the talent's tree,
		// prerequisite level. type only picks the message: 1 for activation, otherwise raise.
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
			uint num = Singleton<MiracleTalentData>.Instance.totalPoint - this.useCount;
			if (this.CostData[0] > (int)num)
			{
				DebugUtil.Log(string.Concat(new object[]
				{
					"need point ",
					this.CostData[0],
					" last point ",
					num
				}));
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90008901, new object[0]), true, false);
				return false;
			}
		}
		// When item 9001 runs short, the tips close and the item box opens.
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
		if (this.SelectTalentInfo != null)
		{
			TalentInfo talentInfo = null;
			foreach (KeyValuePair<int, TalentInfo> current in InfoMgr<TalentInfo>.Instance.InfoDic)
			{
				if (Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation == (int)current.Value.occ && current.Value.talentId == this.SelectTalentInfo.talentId && current.Value.level == 1L)
				{
					talentInfo = current.Value;
					break;
				}
			}
			// Lowering is refused while the follow-up talent has any level on this page. The
			// message names the follow-up skill from its level-1 row.
			if (talentInfo != null && talentInfo.aftertelantId > 0)
			{
				uint talentLv = Singleton<MiracleTalentData>.Instance.GetTalentLv(this.CurPage - 1, talentInfo.aftertelantId);
				if (talentLv > 0u)
				{
					int skillID = 0;
					foreach (KeyValuePair<int, TalentInfo> current2 in InfoMgr<TalentInfo>.Instance.InfoDic)
					{
						if (Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation == (int)current2.Value.occ && current2.Value.talentId == talentInfo.aftertelantId && current2.Value.level == 1L)
						{
							skillID = current2.Value.skillID;
							break;
						}
					}
					SkillStrongInfo skillStrongInfo = null;
					foreach (KeyValuePair<int, SkillStrongInfo> current3 in InfoMgr<SkillStrongInfo>.Instance.InfoDic)
					{
						if (current3.Value.skillId == (long)skillID && current3.Value.level == 1L)
						{
							skillStrongInfo = current3.Value;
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
			// The confirm box registers the key "MiracleUITalentTreeControl". Once that key is in
			// twiceTipsHashSet the box is skipped, so the key here and the one passed to ShowBox
			// must match.
			if (!Singleton<MiracleData>.Instance.twiceTipsHashSet.Contains("MiracleUITalentTreeControl"))
			{
				MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIOpenOrUseItemBox, Vector3.zero, delegate(MiracleConfirmBox box)
				{
					string text = Singleton<MiracleLanguageManager>.Instance.GetText(6261, new object[0]);
					box.ShowBox(text, new Action(this.ConfirmSub), null, true, "MiracleUITalentTreeControl", false, 0f, string.Empty, string.Empty, string.Empty, NGUIText.Alignment.Center, true, 0f, false);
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
		Singleton<MiracleTalentData>.Instance.SendOperateMsg(2u, (uint)this.SelectTalentID, (uint)this.CurPage);
	}

	public void UpdateSelectState(int subClass, int talentId, int curLv)
	{
		// The tree is picked from the selected talent's subClass; any value but 2 or 3 uses tree
		// 1. A selection must exist.
		int subClass2 = this.SelectTalentInfo.subClass;
		Dictionary<int, MiracleUITalentTreeItem> dictionary = this.talentTreeDic1;
		if (subClass2 != 1)
		{
			if (subClass2 != 2)
			{
				if (subClass2 == 3)
				{
					dictionary = this.talentTreeDic3;
				}
			}
			else
			{
				dictionary = this.talentTreeDic2;
			}
		}
		this.UpadteDataInfo();
		if (dictionary.ContainsKey(this.SelectPosID))
		{
			MiracleUITalentTreeItem miracleUITalentTreeItem = dictionary[this.SelectPosID];
			// Level 0 has no row of its own, so the level-1 row is used.
			int num = curLv;
			if (num == 0)
			{
				num++;
			}
			TalentInfo talentInfo = null;
			foreach (KeyValuePair<int, TalentInfo> current in InfoMgr<TalentInfo>.Instance.InfoDic)
			{
				if (current.Value.occ == Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation && current.Value.subClass == subClass && current.Value.talentId == talentId && current.Value.level == (long)num)
				{
					talentInfo = current.Value;
					break;
				}
			}
			if (talentInfo != null)
			{
				miracleUITalentTreeItem.UpdateTalentTree(talentInfo, (uint)curLv);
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
			// Selecting the slot again refreshes the tips panel with the new level.
			miracleUITalentTreeItem.OnClickSelect(null);
		}
		// The effect plays once per flag set. Level 1 means a fresh activation and uses the
		// activation effect.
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
			GameObject gameObject = (GameObject)asset;
			if (gameObject != null)
			{
				GameObject gameObject2 = UnityEngine.Object.Instantiate(gameObject, Vector3.zero, Quaternion.identity) as GameObject;
				gameObject2.transform.parent = parent;
				gameObject2.transform.localScale = Vector3.one;
				gameObject2.transform.localPosition = localPos;
				// Layer 5 is Unity's built-in UI layer. Only the root and its direct children are
				// moved to it.
				gameObject2.layer = 5;
				for (int i = 0; i < gameObject2.transform.childCount; i++)
				{
					gameObject2.transform.GetChild(i).gameObject.layer = 5;
				}
				Renderer[] componentsInChildren = gameObject2.transform.GetComponentsInChildren<Renderer>();
				if (componentsInChildren != null && componentsInChildren.Length > 0)
				{
					for (int j = 0; j < componentsInChildren.Length; j++)
					{
						if (componentsInChildren[j].sharedMaterial != null)
						{
							// 4000 is Unity's Overlay queue, after the Transparent range, so the
							// effect draws over the panel. Setting sharedMaterial changes the
							// material asset itself, for every renderer that uses it.
							componentsInChildren[j].sharedMaterial.renderQueue = 4000;
						}
					}
				}
				MiracleEffectDestroyTime componentNeed = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleEffectDestroyTime>(gameObject2);
				if (componentNeed != null)
				{
					componentNeed.destroyTime = delyDestoryTime;
				}
			}
		});
	}
}
