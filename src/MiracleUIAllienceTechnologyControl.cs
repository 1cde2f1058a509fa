/*
 * Drives the alliance technology panel: a grid of skill entries plus a detail pane for the
 * selected entry. ShowMenu loads the entry prefab once, then RefreshItems fills or reuses entries
 * from MiracleAllienceData.SkillList. Each entry reports clicks through GetSelectItem, which
 * stores the selected level-row ID and state and redraws the pane via UpdateSkillInfo.
 * OnClickConfirm reads the colors UpdateSkillInfo painted on the cost labels, so the pane must be
 * redrawn for the current selection before confirming.
 */
using System;
using System.Collections.Generic;
using Proto;
using UnityEngine;

public class MiracleUIAllienceTechnologyControl : MonoBehaviour {
	/// <summary>
	/// Entry views, index-aligned with SkillList; views beyond the list length are hidden rather
	/// than destroyed.
	/// </summary>
	private List<MiracleUIAllienceTechnologyItem> ItemList = new List<MiracleUIAllienceTechnologyItem>();
	private bool haveInit;
	private GameObject dataObj;
	private UILabel nameLab;
	private UILabel data1Lab;
	private UILabel data1ValLab;
	private UILabel data2Lab;
	private UILabel data2ValLab;
	private UILabel data3Lab;
	private UILabel data3ValLab;
	private UISprite iconSpr;
	private GameObject confirmBtn;
	private UILabel lvLab;
	private UILabel costCoinLab;
	/// <summary>
	/// Coins still missing for the next level, e.g. cost 500 with 300 held gives 200; zero when
	/// enough is held.
	/// </summary>
	private ulong needCostCoin;
	private UILabel costLab;
	/// <summary>
	/// Hero level quoted in the level tip; starts at 90 and is overwritten whenever
	/// GetCanStudySkillMaxLv finds a level the hero cannot reach yet.
	/// </summary>
	private int studyNextSkill_NeedPlayerLv = 90;
	private GameObject itemPrefab;
	private UIGrid itemTrans;
	/// <summary>
	/// Highlight object of the selected entry, hidden when another entry is picked.
	/// </summary>
	private GameObject lastSelectSpr;
	/// <summary>
	/// GuildSkillLevelInfo row of the selected entry; a skill's next level is read at this ID + 1,
	/// so one skill's level rows are treated as consecutive IDs.
	/// </summary>
	private int SelectSkillLevelInfo_ID;
	/// <summary>
	/// a.k.a GuildPassiveSkillInfo ID
	/// </summary>
	[HideInInspector]
	public int SelectPassiveSkillInfo_ID;
	/// <summary>
	/// State code handed over by the selected entry; 1 shows level 0, and 3 hides the confirm
	/// button and cost rows.
	/// </summary>
	private int SelectState;

	/// <summary>
	/// Caches widget references by fixed hierarchy paths and wires both buttons; ShowMenu calls it
	/// once, guarded by haveInit.
	/// </summary>
	public void Init() {
		haveInit = true;
		Transform transform = gameObject.transform;
		dataObj = transform.Find("ChildBG/Texture_Center02").gameObject;
		nameLab = transform.Find("ChildBG/Texture_Center02/UI_Title/Label").GetComponent<UILabel>();
		data1Lab = transform.Find("ChildBG/Texture_Center02/Frame01/Label_Title").GetComponent<UILabel>();
		data1ValLab = transform.Find("ChildBG/Texture_Center02/Frame01/Label_Num").GetComponent<UILabel>();
		data2Lab = transform.Find("ChildBG/Texture_Center02/Frame02/Label_Title").GetComponent<UILabel>();
		data2ValLab = transform.Find("ChildBG/Texture_Center02/Frame02/Label_Num").GetComponent<UILabel>();
		data3Lab = transform.Find("ChildBG/Texture_Center02/Label_Title_Total").GetComponent<UILabel>();
		data3ValLab = transform.Find("ChildBG/Texture_Center02/Label_Num_Total").GetComponent<UILabel>();
		costLab = transform.Find("ChildBG/Texture_Center02/Label_Price/Label").GetComponent<UILabel>();
		costCoinLab = transform.Find("ChildBG/Texture_Center02/Label_Coin/Label").GetComponent<UILabel>();
		lvLab = transform.Find("ChildBG/Texture_Center02/Level_Lab").GetComponent<UILabel>();
		itemTrans = transform.Find("TechList/Grid").GetComponent<UIGrid>();
		iconSpr = transform.Find("ChildBG/Texture_Center01/UI_TechMark").GetComponent<UISprite>();
		confirmBtn = transform.Find("ChildBG/Texture_Center02/UI_Btn").gameObject;
		UIEventListener.Get(confirmBtn).onClick = OnClickConfirm;
		UIEventListener.Get(transform.Find("Backgroud/BtnClose").gameObject).onClick = OnClickClose;
	}

	public void ShowMenu(bool isOpenFirst, bool needRestPos) {
		if (!haveInit) {
			Init();
		}
		// The prefab loads asynchronously on first open, so RefreshItems then runs in the
		// callback, possibly after UpdateSkillInfo below has drawn the stored selection.
		if (null == itemPrefab) {
			MiracleResourceManager.Instance.LoadUIAssetBundle("UI_AllianceTechnologyItem", MiracleEnumType.TargetType.HIGH_PRIORITY_UI,
				typeof(GameObject), delegate(UnityEngine.Object asset) {
					itemPrefab = (GameObject)asset;
					RefreshItems(isOpenFirst, needRestPos);
				});
		}else {
			RefreshItems(isOpenFirst, needRestPos);
		}
		if (isOpenFirst) {
			UpdateSkillInfo();
		}
	}

	public void RefreshItems(bool isOpenFirst, bool needRestPos) {
		// Entry i shows SkillList[i]: existing views are reactivated and refilled, and missing
		// ones are instantiated under the grid.
		for (int i = 0; i < Singleton<MiracleAllienceData>.Instance.SkillList.Count; i++) {
			if (ItemList.Count > i && !ItemList[i].gameObject.activeInHierarchy) {
				ItemList[i].gameObject.SetActive(true);
			}
			if (i < ItemList.Count) {
				ItemList[i].InitInfo(Singleton<MiracleAllienceData>.Instance.SkillList[i]);
			} else {
				GameObject itemObj = MiracleResourceManager.Instance.Instantiate(itemPrefab, "UI_AllianceTechnologyItem");
				itemObj.transform.parent = itemTrans.transform;
				itemObj.transform.localScale = Vector3.one;
				MiracleUIAllienceTechnologyItem item = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIAllienceTechnologyItem>(itemObj);
				item.InitInfo(Singleton<MiracleAllienceData>.Instance.SkillList[i]);
				ItemList.Add(item);
			}
		}
		// Hides surplus views, e.g. 5 views and 3 skills hide indices 3 and 4.
		int disableCnt = ItemList.Count - Singleton<MiracleAllienceData>.Instance.SkillList.Count;
		if (disableCnt > 0) {
			for (int i = Singleton<MiracleAllienceData>.Instance.SkillList.Count; i < Singleton<MiracleAllienceData>.Instance.SkillList.Count + disableCnt; i++) {
				ItemList[i].gameObject.SetActive(false);
			}
		}
		// Forces the grid to lay out now and scrolls the parent view back to its start.
		if (needRestPos) {
			itemTrans.repositionNow = true;
			itemTrans.Reposition();
			itemTrans.transform.parent.GetComponent<UIScrollView>().ResetPosition();
		}
		// Selecting the first entry pushes its IDs through GetSelectItem, which redraws the pane.
		if (isOpenFirst) {
			ItemList[0].OnClickSelect(null);
		}
	}

	/// <summary>
	/// Each check returns after showing a tip, so only the first failing condition is reported.
	/// </summary>
	public void OnClickConfirm(GameObject go) {
		if (costLab.color == Singleton<ToolHelper>.Instance.unEnoughColor) {
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5606), true);
			return;
		}
		GuildSkillLevelInfo info = InfoMgr<GuildSkillLevelInfo>.Instance.GetInfo(SelectSkillLevelInfo_ID);
		// Called before the tip below so studyNextSkill_NeedPlayerLv holds the level this call
		// found.
		int canStudyMaxLv = GetCanStudySkillMaxLv();
		// State 1 is blocked while the hero is below this row's required level; other states are
		// blocked once the current level equals the highest level the hero can reach.
		if (SelectState == 1 ? (long)Singleton<MiracleHero>.Instance.OnLineHeroRole.level < info.level : info.lv == canStudyMaxLv) {
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5607, studyNextSkill_NeedPlayerLv.ToString()), true);
			return;
		}
		if (SelectState == 2) {
			// The next level's row supplies the guild level quoted in the tip.
			GuildSkillLevelInfo levelInfo = InfoMgr<GuildSkillLevelInfo>.Instance.GetInfo(SelectSkillLevelInfo_ID + 1);
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5609, levelInfo.guildLimitLevel.ToString()), true);
			return;
		}
		if (SelectState == 3) {
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5610), true);
			return;
		}
		// With enough contribution but too few coins, opens the exchange box for the shortfall and
		// sends the level-up request from its callback.
		if (costCoinLab.color == Singleton<ToolHelper>.Instance.unEnoughColor) {
			Singleton<MiracleShopData>.Instance.OpenExChangeBox((int)needCostCoin, 1, delegate {
				Singleton<MiracleAllienceData>.Instance.SendAllienceSkillLevelUpMsg(info.subSkillID);
			});
		} else {
			Singleton<MiracleAllienceData>.Instance.SendAllienceSkillLevelUpMsg(info.subSkillID);
		}
	}

	public void OnClickClose(GameObject go) {
		MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UINewAlliance_Science);
	}

	/// <summary>
	/// Called by entries on click or when a refreshed entry matches the stored skill ID.
	/// </summary>
	public void GetSelectItem(GameObject selet, int seletID, int state) {
		if (null != lastSelectSpr && selet != lastSelectSpr) {
			lastSelectSpr.SetActive(false);
		}
		lastSelectSpr = selet;
		lastSelectSpr.SetActive(true);
		SelectSkillLevelInfo_ID = seletID;
		SelectState = state;
		UpdateSkillInfo();
	}

	/// <summary>
	/// Walks the selected skill's level rows and returns the last level whose required hero level
	/// is met, e.g. requirements 10, 30, 50 with hero level 35 return 2 and set
	/// studyNextSkill_NeedPlayerLv to 50. This assumes InfoDic yields the rows in level order. When
	/// no row is out of reach, the skill's maxLevel is returned.
	/// </summary>
	public int GetCanStudySkillMaxLv() {
		GuildSkillLevelInfo selectInfo = InfoMgr<GuildSkillLevelInfo>.Instance.GetInfo(SelectSkillLevelInfo_ID);
		int canLv = 1;
		foreach (KeyValuePair<int, GuildSkillLevelInfo> item in InfoMgr<GuildSkillLevelInfo>.Instance.InfoDic) {
			if (item.Value.subSkillID == selectInfo.subSkillID) {
				if ((long)Singleton<MiracleHero>.Instance.OnLineHeroRole.level < item.Value.level) {
					studyNextSkill_NeedPlayerLv = (int)item.Value.level;
					DebugUtil.Log(selectInfo.subSkillID + " OnLineHeroRole level " + Singleton<MiracleHero>.Instance.OnLineHeroRole.level + " studyNextSkill_NeedPlayerLv " + item.Value.level);
					return canLv;
				} else {
					canLv = item.Value.lv;
				}
			}
		}
		GuildPassiveSkillInfo info = InfoMgr<GuildPassiveSkillInfo>.Instance.GetInfo(selectInfo.subSkillID);
		return info.maxLevel;
	}

	/// <summary>
	/// An unknown selected ID hides the pane and the icon.
	/// </summary>
	public void UpdateSkillInfo() {
		GuildSkillLevelInfo skillLevelInfo = InfoMgr<GuildSkillLevelInfo>.Instance.GetInfo(SelectSkillLevelInfo_ID);
		if (null != skillLevelInfo) {
			if (!dataObj.activeInHierarchy) {
				dataObj.SetActive(true);
			}
			GuildPassiveSkillInfo passInfo = InfoMgr<GuildPassiveSkillInfo>.Instance.GetInfo(skillLevelInfo.subSkillID);
			// Stored so entries rebuilt by RefreshItems can restore this selection.
			SelectPassiveSkillInfo_ID = skillLevelInfo.subSkillID;
			nameLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(passInfo.nameId);
			if (!iconSpr.enabled) {
				iconSpr.enabled = true;
			}
			iconSpr.spriteName = passInfo.iconName;
			data3Lab.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(1000 + passInfo.curSkillDes);
			int lvCnt = 0;
			if (SelectState != 1) {
				lvCnt = skillLevelInfo.lv;
			}
			// Current level over reachable maximum, e.g. 2/5.
			lvLab.text = lvCnt + "/" + GetCanStudySkillMaxLv();
			confirmBtn.SetActive(SelectState != 3);
			// State 3 shows only the accumulated attribute value, with no costs or per-level
			// values.
			if (SelectState == 3) {
				costLab.transform.parent.gameObject.SetActive(false);
				costCoinLab.transform.parent.gameObject.SetActive(false);
				data1Lab.text = string.Empty;
				data1ValLab.text = string.Empty;
				data2Lab.text = string.Empty;
				data2ValLab.text = string.Empty;
				data3ValLab.text = Singleton<ToolHelper>.Instance.GetAttrTypeValue((AttrType)skillLevelInfo.attrType, skillLevelInfo.attrValue);
				return;
			}
			costLab.transform.parent.gameObject.SetActive(true);
			costCoinLab.transform.parent.gameObject.SetActive(true);
			GuildSkillLevelInfo nexLvInfo = null;
			// In state 1 the selected row is itself the cost to learn, and its effectParam3 is the
			// upcoming value, e.g. 250 shows as 2.5. Otherwise effectParam3 and effectParam4 give
			// the current and next values, and costs come from row ID + 1.
			if (SelectState == 1) {
				data1Lab.text = Singleton<MiracleLanguageManager>.Instance.GetText(passInfo.curLvDes);
				data1ValLab.text = "0";
				data2Lab.text = Singleton<MiracleLanguageManager>.Instance.GetText(passInfo.nexLvDes);
				data2ValLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(5638, ((float)skillLevelInfo.effectParam3 * 1f / 100f).ToString());
				nexLvInfo = InfoMgr<GuildSkillLevelInfo>.Instance.GetInfo(SelectSkillLevelInfo_ID);
				data3ValLab.text = "0";
			} else {
				data1Lab.text = Singleton<MiracleLanguageManager>.Instance.GetText(passInfo.curLvDes);
				data1ValLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(5638, ((float)skillLevelInfo.effectParam3 * 1f / 100f).ToString());
				data2Lab.text = Singleton<MiracleLanguageManager>.Instance.GetText(passInfo.nexLvDes);
				data2ValLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(5638, ((float)skillLevelInfo.effectParam4 * 1f / 100f).ToString());
				nexLvInfo = InfoMgr<GuildSkillLevelInfo>.Instance.GetInfo(SelectSkillLevelInfo_ID + 1);
				data3ValLab.text = Singleton<ToolHelper>.Instance.GetAttrTypeValue((AttrType)skillLevelInfo.attrType, skillLevelInfo.attrValue);
			}
			costLab.text = nexLvInfo.contri.ToString();
			// OnClickConfirm later reads these colors instead of comparing amounts again.
			costLab.color = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.allenceContribute >= nexLvInfo.contri ? Color.white : Singleton<ToolHelper>.Instance.unEnoughColor;
			costCoinLab.text = nexLvInfo.coinNum.ToString();
			costCoinLab.color = Singleton<MiracleHero>.Instance.OnLineHeroRole.coin >= (ulong)nexLvInfo.coinNum ? Color.white : Singleton<ToolHelper>.Instance.unEnoughColor;
			// The subtraction runs only on a shortfall, so the unsigned result cannot wrap.
			if (Singleton<MiracleHero>.Instance.OnLineHeroRole.coin < (ulong)nexLvInfo.coinNum) {
				needCostCoin = (ulong)nexLvInfo.coinNum - Singleton<MiracleHero>.Instance.OnLineHeroRole.coin;
			} else {
				needCostCoin = 0;
			}
		} else {
			if (dataObj.activeInHierarchy) {
				dataObj.SetActive(false);
			}
			if (iconSpr.enabled) {
				iconSpr.enabled = false;
			}
		}
	}
}
