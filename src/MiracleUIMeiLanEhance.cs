/*
 * Drives the enchant panel for one chapter slot of the book. OpenEnhancePanle or InitView picks
 * the slot. UpdateOldItems then draws the current attribute bars and score, and UpdateNewItems
 * draws a pending rolled result from MiracleMeiLanData beside them. SetSelectStone shows the
 * chosen stone with its owned and needed counts. EnhanceReq and ReplaceReq read the state these
 * updates leave behind (m_scoresNum, IsMaxAttrs, materialsEnough, chooseItem, useType) to send a
 * roll or replace request, ask for confirmation, or show a tip. InitComponent caches every child
 * lookup once and runs first in each entry point, so those work even before Start.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ChapterEnchantUnit = Proto.ChapterEnchantUnit;

public class MiracleUIMeiLanEhance : MonoBehaviour
{
	/// <summary>
	/// Index 0 holds the score of the chapter's current attributes, set by UpdateOldItems. Index 1
	/// holds the score of the pending rolled result, set by UpdateNewItems. Both are reset to 0
	/// when the panel closes.
	/// </summary>
	private int[] m_scoresNum = new int[2];

	private GameObject closeEnhancePanleBtn;

	private UILabel title;

	private UILabel[] m_Scores;

	private UISprite NewScoreChange;

	private UILabel NewScoreChangeValue;

	/// <summary>
	/// Guards InitComponent so child lookups and click listeners are wired only once, however many
	/// entry points call it.
	/// </summary>
	private bool init;

	private GameObject m_gridOld;

	private GameObject m_grilNew;

	/// <summary>
	/// One-based chapter slot: every per-chapter array is read at selectChapterPos - 1, so a value
	/// of 0 would index out of range.
	/// </summary>
	private int selectChapterPos;

	private GameObject noHaveCacheObj;

	private GameObject haveCacheObj;

	private GameObject SelectStone;

	private GameObject chooseStoneLabel;

	private UISprite SelectIcon;

	private UILabel selectNum;

	private UISprite selectQuality;

	/// <summary>
	/// 0 means no stone is chosen; 1 to 3 is the chosen stone's index in items plus one, and is
	/// sent with the roll request.
	/// </summary>
	private int useType;

	private GameObject CloseSelectPanleBtn;

	private GameObject SelectStonePanle;

	private ItemInfo chooseItem;

	private UIGrid selectGrid;

	private GameObject enhanceBtn;

	/// <summary>
	/// Set when the better-result confirmation is cancelled, so the next enhance click rolls
	/// without asking again; it is cleared after that roll and on close.
	/// </summary>
	private bool canNextEnhance;

	private GameObject replaceBtn;

	/// <summary>
	/// True when the last UpdateOldItems found every unlocked attribute at its maximum. It blocks
	/// rolling and further UpdateOldItems refreshes until CloseEnhancePanle resets it.
	/// </summary>
	private bool IsMaxAttrs;

	/// <summary>
	/// Whether the backpack holds enough of the chosen stone, computed in SetSelectStone; it stays
	/// false until a stone is chosen.
	/// </summary>
	private bool materialsEnough;

	/// <summary>
	/// Stone slots of the select panel, filled from consume row 1. Index i pairs items, chooseObj,
	/// icons, nums, qualitys and names with select grid child i.
	/// </summary>
	private ItemInfo[] items = new ItemInfo[3];

	private GameObject[] chooseObj = new GameObject[3];

	private UISprite[] icons = new UISprite[3];

	private UILabel[] nums = new UILabel[3];

	private UISprite[] qualitys = new UISprite[3];

	private UILabel[] names = new UILabel[3];

	public void Start()
	{
		this.InitComponent();
	}

	public void InitComponent()
	{
		if (this.init)
		{
			return;
		}
		this.init = true;
		Transform trans = base.transform;
		this.m_Scores = new UILabel[2];
		this.m_Scores[0] = trans.Find("BG/TopDeco01/Num_Score").GetComponent<UILabel>();
		this.m_Scores[1] = trans.Find("BG/TopDeco02/Num_Score").GetComponent<UILabel>();
		this.m_gridOld = trans.Find("Lab01/Grid").gameObject;
		this.m_grilNew = trans.Find("Lab02/Grid").gameObject;
		this.noHaveCacheObj = trans.Find("LabelTips").gameObject;
		this.haveCacheObj = trans.Find("Lab02").gameObject;
		this.SelectStone = trans.Find("Lab01/UI_ResetBG/RewardItem/Item01").gameObject;
		UIEventListener.Get(this.SelectStone).onClick = new UIEventListener.VoidDelegate(this.OpenSelectUesItem);
		this.SelectIcon = trans.Find("Lab01/UI_ResetBG/RewardItem/Item01/Icon").GetComponent<UISprite>();
		this.selectNum = trans.Find("Lab01/UI_ResetBG/RewardItem/Item01/Label").GetComponent<UILabel>();
		this.selectQuality = trans.Find("Lab01/UI_ResetBG/RewardItem/Item01/Quality").GetComponent<UISprite>();
		this.chooseStoneLabel = trans.Find("Lab01/UI_ResetBG/RewardItem/Item01/Label01").gameObject;
		this.SelectStonePanle = trans.Find("SelectEhance").gameObject;
		this.selectGrid = trans.Find("SelectEhance/Select").GetComponent<UIGrid>();
		this.enhanceBtn = trans.Find("Btn_Reset").gameObject;
		UIEventListener.Get(this.enhanceBtn).onClick = new UIEventListener.VoidDelegate(this.EnhanceReq);
		this.replaceBtn = trans.Find("Btn_Save").gameObject;
		UIEventListener.Get(this.replaceBtn).onClick = new UIEventListener.VoidDelegate(this.ReplaceReq);
		this.title = trans.Find("BG/Title").GetComponent<UILabel>();
		this.closeEnhancePanleBtn = trans.Find("BG/Btn_Closed").gameObject;
		UIEventListener.Get(this.closeEnhancePanleBtn).onClick = new UIEventListener.VoidDelegate(this.CloseEnhancePanle);
		// Each item id of consume row 1 is bound to the select grid child at the same index, and
		// the per-slot arrays hold three entries each.
		for (int i = 0; i < InfoMgr<MagicChapterEnchantConsume>.Instance.GetInfo(1).itemId.Length; i++)
		{
			this.items[i] = InfoMgr<ItemInfo>.Instance.GetInfo(InfoMgr<MagicChapterEnchantConsume>.Instance.GetInfo(1).itemId[i]);
			GameObject itemObj = this.selectGrid.transform.GetChild(i).Find("UIItem").gameObject;
			this.chooseObj[i] = this.selectGrid.transform.GetChild(i).Find("BG").gameObject;
			this.icons[i] = this.selectGrid.transform.GetChild(i).Find("UIItem/Icon").GetComponent<UISprite>();
			this.nums[i] = this.selectGrid.transform.GetChild(i).Find("UIItem/Label").GetComponent<UILabel>();
			this.qualitys[i] = this.selectGrid.transform.GetChild(i).Find("UIItem/Quality").GetComponent<UISprite>();
			this.names[i] = this.selectGrid.transform.GetChild(i).Find("Name").GetComponent<UILabel>();
			UIEventListener.Get(this.chooseObj[i]).onClick = new UIEventListener.VoidDelegate(this.ChooseEnhanceStone);
			// The item object is renamed to its item id so ShowEnhanceItem can parse the id back
			// from whichever object was clicked.
			itemObj.name = this.items[i].itemId.ToString();
			UIEventListener.Get(itemObj).onClick = new UIEventListener.VoidDelegate(this.ShowEnhanceItem);
		}
		this.CloseSelectPanleBtn = trans.Find("SelectEhance/BG/Btn_Closed").gameObject;
		UIEventListener.Get(this.CloseSelectPanleBtn).onClick = new UIEventListener.VoidDelegate(this.CloseSelectStonePanle);
		this.NewScoreChange = trans.Find("BG/TopDeco02/Arrow").GetComponent<UISprite>();
		this.NewScoreChangeValue = trans.Find("BG/TopDeco02/AddNum_Score").GetComponent<UILabel>();
		this.canNextEnhance = false;
	}

	/// <summary>
	/// Does nothing when there is no pending rolled result. A result scoring lower than the current
	/// attributes asks for confirmation with text 6909 before replacing; an equal or higher one is
	/// replaced at once.
	/// </summary>
	public void ReplaceReq(GameObject go)
	{
		if (Singleton<MiracleMeiLanData>.Instance.GetEnhanceAttrChapter == null)
		{
			return;
		}
		if ((float)this.m_scoresNum[1] < (float)this.m_scoresNum[0])
		{
			MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIConfirmBox, Vector3.zero, delegate(MiracleConfirmBox confirm)
			{
				string confirmText = Singleton<MiracleLanguageManager>.Instance.GetText(6909, new object[0]);
				confirm.ShowBox(confirmText, new Action(this.SenMagicEnhanceReplace), null, false, null, false, 0f, "", "", "", NGUIText.Alignment.Center, true, 0f, false);
			});
			return;
		}
		this.SenMagicEnhanceReplace();
	}

	/// <summary>
	/// Asks the data singleton to replace this slot's attributes with the pending result; it is
	/// also the confirm action of both confirmation boxes.
	/// </summary>
	public void SenMagicEnhanceReplace()
	{
		Singleton<MiracleMeiLanData>.Instance.SendMagicReplaceChapterReq(this.selectChapterPos);
	}

	/// <summary>
	/// Checks run in order: no stone chosen (tip 6910), all attributes maxed (tip 6912), pending
	/// result better than the current one, materials short (opens the chosen stone's need box), and
	/// finally a roll request for the slot with useType. With a better pending result the first
	/// click asks with text 6908. Confirming replaces the current attributes with that result,
	/// while cancelling sets canNextEnhance so the next click rolls directly.
	/// </summary>
	public void EnhanceReq(GameObject go)
	{
		if (this.chooseItem == null)
		{
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6910, new object[0]), true, false);
			return;
		}
		if (this.IsMaxAttrs)
		{
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6912, new object[0]), true, false);
			return;
		}
		if ((float)this.m_scoresNum[1] > (float)this.m_scoresNum[0])
		{
			if (this.canNextEnhance)
			{
				Singleton<MiracleMeiLanData>.Instance.SendMagicRnhanceChapterReq(this.selectChapterPos, this.useType);
				this.canNextEnhance = false;
				return;
			}
			MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIConfirmBox, Vector3.zero, delegate(MiracleConfirmBox confirm)
			{
				string confirmText = Singleton<MiracleLanguageManager>.Instance.GetText(6908, new object[0]);
				confirm.ShowBox(confirmText, new Action(this.SenMagicEnhanceReplace), new Action(this.QuitEnhance), false, null, false, 0f, "", "", "", NGUIText.Alignment.Center, true, 0f, false);
			});
			return;
		}
		if (!this.materialsEnough)
		{
			this.ShowEnhanceItem(null);
			return;
		}
		Singleton<MiracleMeiLanData>.Instance.SendMagicRnhanceChapterReq(this.selectChapterPos, this.useType);
	}

	/// <summary>
	/// Cancel action of the better-result confirmation; it arms exactly one direct roll in
	/// EnhanceReq.
	/// </summary>
	public void QuitEnhance()
	{
		this.canNextEnhance = true;
	}

	public void ChooseEnhanceStone(GameObject go)
	{
		// Only chooseObj entries have this listener, so stoneIndex is 0..2. useType is 1-based because
		// SetSelectStone treats 0 as "no stone".
		int stoneIndex = Array.IndexOf<GameObject>(this.chooseObj, go);
		this.chooseItem = this.items[stoneIndex];
		this.useType = stoneIndex + 1;
		this.SetSelectStone(this.useType);
		this.CloseSelectStonePanle(null);
	}

	public void CloseSelectStonePanle(GameObject go)
	{
		this.SelectStonePanle.SetActive(false);
	}

	/// <summary>
	/// Closes any open item info box first. A clicked stone object carries its item id as its name,
	/// set in InitComponent. When called with null, it shows the chosen stone's need box instead,
	/// which is how EnhanceReq reports missing materials.
	/// </summary>
	public void ShowEnhanceItem(GameObject go)
	{
		if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
		{
			MiracleUIItemBoxInfo itemBox = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
			itemBox.Close(null);
		}
		if (go != null)
		{
			ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(int.Parse(go.name));
			if (info != null)
			{
				Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(info, MiracleEnumType.UIType.UIMagicBook, null, true);
				return;
			}
		}
		else if (this.chooseItem != null)
		{
			Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(this.chooseItem, MiracleEnumType.UIType.UIMagicBook, null, true);
		}
	}

	/// <summary>
	/// Opens the stone picker and refreshes its counts so they match the current backpack contents.
	/// </summary>
	public void OpenSelectUesItem(GameObject go)
	{
		this.SelectStonePanle.SetActive(true);
		this.UpdateUseItemsInfo();
	}

	/// <summary>
	/// Walks the grid children and reads consume row 1 at the same index, so the grid must not have
	/// more children than row 1 has item ids.
	/// </summary>
	public void UpdateUseItemsInfo()
	{
		for (int i = 0; i < this.selectGrid.transform.childCount; i++)
		{
			ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(InfoMgr<MagicChapterEnchantConsume>.Instance.GetInfo(1).itemId[i]);
			this.icons[i].spriteName = info.icon;
			int itemCountByID = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(info.itemId);
			this.nums[i].text = itemCountByID.ToString();
			Singleton<ToolHelper>.Instance.SetItemStaticQulity(info.color, this.qualitys[i], null);
			this.names[i].text = Singleton<MiracleLanguageManager>.Instance.GetText(info.nameID, new object[0]);
			this.names[i].color = Singleton<ToolHelper>.Instance.GetRGBColor(info.color);
		}
	}

	/// <summary>
	/// Clears the pending rolled result in the data singleton and every per-session flag and score.
	/// A reopened panel therefore starts with no stone, no result and enhancing unblocked. Hiding
	/// is skipped when the panel is already inactive.
	/// </summary>
	public void CloseEnhancePanle(GameObject go)
	{
		this.InitComponent();
		Singleton<MiracleMeiLanData>.Instance.GetEnhanceAttrChapter = null;
		for (int i = 0; i < this.m_Scores.Length; i++)
		{
			this.m_Scores[i].text = "";
		}
		this.chooseItem = null;
		this.IsMaxAttrs = false;
		this.canNextEnhance = false;
		this.materialsEnough = false;
		for (int j = 0; j < this.m_scoresNum.Length; j++)
		{
			this.m_scoresNum[j] = 0;
		}
		if (base.gameObject.activeSelf)
		{
			base.gameObject.SetActive(false);
		}
		this.CloseSelectStonePanle(null);
	}

	/// <summary>
	/// UpdateOldItems runs before any stone choice because it sets m_scoresNum[0], which
	/// SetSelectStone uses to pick the consume tier. UpdateNewItems(0) shows the no-result tip and
	/// SetSelectStone(0) shows the empty stone slot.
	/// </summary>
	public void InitView(int pos)
	{
		this.InitComponent();
		this.selectChapterPos = pos;
		this.SetTitle();
		this.SetScoreChangeDefault();
		this.UpdateOldItems();
		this.UpdateNewItems(0);
		this.SetSelectStone(0);
	}

	public void SetScoreChangeDefault()
	{
		this.NewScoreChange.gameObject.SetActive(false);
		this.NewScoreChangeValue.gameObject.SetActive(false);
	}

	/// <summary>
	/// Splits the book level into a stage and a level within it, ten levels per stage. For example,
	/// level 23 gives stage 3, level 3, and level 9 gives stage 1, level 9.
	/// </summary>
	public void SetTitle()
	{
		uint bookLevel = Singleton<MiracleMeiLanData>.Instance.GetCurBookLV;
		uint stage = bookLevel / 10U + 1U;
		uint stageLevel = bookLevel % 10U;
		this.title.text = Singleton<MiracleLanguageManager>.Instance.GetText(6907, new object[]
		{
			stage,
			stageLevel
		});
	}

	/// <summary>
	/// Registers this panel as the data singleton's meiLanEnhance before building the view for slot
	/// pos.
	/// </summary>
	public void OpenEnhancePanle(int pos)
	{
		Singleton<MiracleMeiLanData>.Instance.meiLanEnhance = this;
		this.InitView(pos);
	}

	public void UpdateSelectStone()
	{
		this.SelectIcon.gameObject.SetActive(true);
		this.chooseStoneLabel.SetActive(false);
	}

	/// <summary>
	/// A type of 0 shows the empty slot with base quality 1. Any other value shows chooseItem,
	/// which must already be set.
	/// </summary>
	public void SetSelectStone(int type = 0)
	{
		if (type == 0)
		{
			this.SelectIcon.gameObject.SetActive(false);
			this.chooseStoneLabel.SetActive(true);
			this.selectNum.gameObject.SetActive(false);
			Singleton<ToolHelper>.Instance.SetItemStaticQulity(1, this.selectQuality, null);
		}
		else
		{
			this.SelectIcon.gameObject.SetActive(true);
			this.SelectIcon.spriteName = this.chooseItem.icon;
			Singleton<ToolHelper>.Instance.SetItemStaticQulity(this.chooseItem.color, this.selectQuality, null);
			this.selectNum.gameObject.SetActive(true);
			int itemCountByID = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(this.chooseItem.itemId);
			int needCount = 0;
			// Scans consume rows 1 to Count for those whose score range contains the current
			// score. needCount is the chosen stone's amount in the last matching row, or 0 if no
			// row matches, which then counts as enough.
			for (int i = 0; i < InfoMgr<MagicChapterEnchantConsume>.Instance.InfoDic.Count; i++)
			{
				MagicChapterEnchantConsume magicChapterEnchantConsume = InfoMgr<MagicChapterEnchantConsume>.Instance.GetInfo(i + 1);
				if (this.m_scoresNum[0] >= magicChapterEnchantConsume.MinScore && this.m_scoresNum[0] <= magicChapterEnchantConsume.MaxScore)
				{
					for (int j = 0; j < magicChapterEnchantConsume.itemId.Length; j++)
					{
						if (this.chooseItem.itemId == magicChapterEnchantConsume.itemId[j])
						{
							needCount = magicChapterEnchantConsume.itemNum[j];
							break;
						}
					}
				}
			}
			// Example: 3 owned and 5 needed gives "3/5" in unEnoughColor and sets materialsEnough
			// to false, so EnhanceReq opens the need box.
			this.materialsEnough = (itemCountByID >= needCount);
			this.selectNum.text = string.Format("{0}/{1}", itemCountByID, needCount);
			this.selectNum.color = ((!this.materialsEnough) ? Singleton<ToolHelper>.Instance.unEnoughColor : Color.white);
			this.chooseStoneLabel.SetActive(false);
		}
	}

	/// <summary>
	/// Builds the current attribute rows and their score. Grid slots beyond the max-level book's
	/// attribute count are hidden. Slots within the current book's count show value/max with a bar,
	/// and the rest show the stage that unlocks them.
	/// </summary>
	public void UpdateOldItems()
	{
		this.InitComponent();
		List<uint> selectPosEnhanceInfo = Singleton<MiracleMeiLanData>.Instance.GetSelectPosEnhanceInfo(this.selectChapterPos);
		// Scans book level rows 1 to Count in order and records the level wherever the chapter's
		// attribute-id string grows longer than before, keeping up to four entries. Locked slot j
		// reads entry j.
		int[] unlockLevels = new int[4];
		int unlockCount = 0;
		int attrCount = 0;
		int i;
		for (i = 0; i < InfoMgr<MagicBookLevelInfo>.Instance.InfoDic.Count; i++)
		{
			MagicBookLevelInfo info = InfoMgr<MagicBookLevelInfo>.Instance.GetInfo(i + 1);
			if (info.EnchantAttrId[this.selectChapterPos - 1].Length > attrCount)
			{
				unlockLevels[unlockCount] = info.level;
				attrCount = info.EnchantAttrId[this.selectChapterPos - 1].Length;
				unlockCount++;
				if (unlockCount >= unlockLevels.Length)
				{
					break;
				}
			}
		}
		string curAttrIdStr = Singleton<MiracleMeiLanData>.Instance.CurBookInfo.EnchantAttrId[this.selectChapterPos - 1];
		string[] curAttrIds = curAttrIdStr.Split(new char[]
		{
			'#'
		});
		string enchantAttrVaule = Singleton<MiracleMeiLanData>.Instance.CurBookInfo.EnchantAttrVaule[this.selectChapterPos - 1];
		string[] maxValues = enchantAttrVaule.Split(new char[]
		{
			'#'
		});
		string maxLvlAttrIdStr = Singleton<MiracleMeiLanData>.Instance.MaxLvlBookInfo.EnchantAttrId[this.selectChapterPos - 1];
		string[] maxLvlAttrIds = maxLvlAttrIdStr.Split(new char[]
		{
			'#'
		});
		int score = 0;
		int attrNameOffset = 1000;
		// Once an earlier pass found every attribute maxed, later calls only show tip 6912 and
		// keep the old grid and score.
		if (this.IsMaxAttrs)
		{
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6912, new object[0]), true, false);
			return;
		}
		// Assumed maxed until some unlocked slot turns out to be below its maximum.
		this.IsMaxAttrs = true;
		for (int j = 0; j < this.m_gridOld.transform.childCount; j++)
		{
			if (maxLvlAttrIds.Length <= j)
			{
				this.m_gridOld.transform.GetChild(j).gameObject.SetActive(false);
			}
			else
			{
				int curOccIDByAttrID = Singleton<MiracleMeiLanData>.Instance.GetCurOccIDByAttrID(int.Parse(maxLvlAttrIds[j]));
				UILabel nameLabel = this.m_gridOld.transform.GetChild(j).Find("Label_name").GetComponent<UILabel>();
				UILabel numLabel = this.m_gridOld.transform.GetChild(j).Find("Line/Num_Label").GetComponent<UILabel>();
				UILabel tipsLabel = this.m_gridOld.transform.GetChild(j).Find("Lab_Tips").GetComponent<UILabel>();
				GameObject line = this.m_gridOld.transform.GetChild(j).Find("Line").gameObject;
				int width = line.transform.Find("UI_LineBG").GetComponent<UISprite>().width;
				UISprite lineSprite = line.transform.Find("UI_LineBG/Sprite").GetComponent<UISprite>();
				UISprite decoSprite = line.transform.Find("UI_LineBG/Sprite/Deco").GetComponent<UISprite>();
				// Attribute names are surface texts at 1000 plus the occupation-specific attribute
				// id.
				nameLabel.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(attrNameOffset + curOccIDByAttrID, new object[0]);
				if (j < curAttrIds.Length)
				{
					uint curValue = 0U;
					// Missing or zero entries in the slot's enhance list count as 0.
					if (j < selectPosEnhanceInfo.Count && selectPosEnhanceInfo[j] != 0U)
					{
						curValue = selectPosEnhanceInfo[j];
					}
					else
					{
						curValue = 0U;
					}
					int maxValue = int.Parse(maxValues[j]);
					if ((ulong)curValue < (ulong)((long)maxValue))
					{
						this.IsMaxAttrs = false;
					}
					MagicAttrScoreInfo info2 = InfoMgr<MagicAttrScoreInfo>.Instance.GetInfo(curOccIDByAttrID);
					if (info2 != null)
					{
						// The raw score is value times scoreScale; attributes without a score row
						// add nothing.
						score += (int)curValue * info2.scoreScale;
					}
					numLabel.text = string.Format("{0}/{1}", curValue.ToString(), maxValue.ToString());
					tipsLabel.gameObject.SetActive(false);
					line.gameObject.SetActive(true);
					numLabel.gameObject.SetActive(true);
					this.ShowProcessBar(curValue, maxValue, lineSprite, width, decoSprite);
				}
				else
				{
					// Example: an unlock level of 25 gives stage 25 / 10 + 1 = 3 in text 6901.
					int unlockStage = unlockLevels[j] / 10 + 1;
					tipsLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(6901, new object[]
					{
						unlockStage.ToString()
					});
					tipsLabel.gameObject.SetActive(true);
					line.gameObject.SetActive(false);
					numLabel.gameObject.SetActive(false);
				}
			}
		}
		// Integer division drops the fraction. For example, values 500 and 300 with scales 20 and
		// 10 sum to 13000, which is shown as 1.
		score /= 10000;
		this.m_scoresNum[0] = score;
		// The score is also cached per chapter slot in enhanceScore, overwriting any earlier entry
		// for that slot.
		if (Singleton<MiracleMeiLanData>.Instance.enhanceScore.ContainsKey(this.selectChapterPos))
		{
			Singleton<MiracleMeiLanData>.Instance.enhanceScore[this.selectChapterPos] = score;
		}
		else
		{
			Singleton<MiracleMeiLanData>.Instance.enhanceScore.Add(this.selectChapterPos, score);
		}
		this.m_Scores[0].text = score.ToString();
	}

	/// <summary>
	/// Scales the bar to curValue / maxValue of the background width, rounding up: 30 of 100 on a
	/// 200-wide bar gives 60. A zero max leaves the bar untouched, a full bar clamps to width, and
	/// an empty one hides the bar and its deco.
	/// </summary>
	public void ShowProcessBar(uint curValue, int maxValue, UISprite expLine, int width, UISprite spr_Bar)
	{
		if (maxValue == 0)
		{
			return;
		}
		int fillWidth = Mathf.CeilToInt((float)curValue * (float)width * 1f / (float)maxValue);
		if (fillWidth >= width)
		{
			expLine.width = width;
			expLine.enabled = true;
			expLine.gameObject.SetActive(true);
		}
		else if (fillWidth <= 0)
		{
			expLine.width = 0;
			expLine.gameObject.SetActive(false);
			spr_Bar.enabled = false;
		}
		else
		{
			expLine.width = fillWidth;
			expLine.enabled = true;
			expLine.gameObject.SetActive(true);
			// For fills under 10 pixels the deco is moved to the fill width minus 20, e.g. x = -15
			// for a 5-pixel fill.
			if (fillWidth < 10)
			{
				spr_Bar.transform.localPosition = new Vector3((float)(expLine.width - 20), 0f, 0f);
			}
			spr_Bar.enabled = true;
			spr_Bar.MarkAsChanged();
		}
	}

	/// <summary>
	/// A reopen of 0 only shows the no-result tip. Otherwise the pending result from
	/// MiracleMeiLanData is drawn against the current values, or the tip is shown again when that
	/// result is null or empty.
	/// </summary>
	public void UpdateNewItems(int reopen = 0)
	{
		this.InitComponent();
		this.SetScoreChangeDefault();
		if (reopen == 0)
		{
			this.noHaveCacheObj.SetActive(true);
			this.haveCacheObj.SetActive(false);
		}
		else
		{
			List<uint> selectPosEnhanceInfo = Singleton<MiracleMeiLanData>.Instance.GetSelectPosEnhanceInfo(this.selectChapterPos);
			ChapterEnchantUnit getEnhanceAttrChapter = Singleton<MiracleMeiLanData>.Instance.GetEnhanceAttrChapter;
			int score = 0;
			if (getEnhanceAttrChapter == null || getEnhanceAttrChapter.vaule.Count == 0)
			{
				this.m_Scores[1].text = null;
				this.noHaveCacheObj.SetActive(true);
				this.haveCacheObj.SetActive(false);
			}
			else
			{
				this.haveCacheObj.SetActive(true);
				this.noHaveCacheObj.SetActive(false);
				int[] unlockLevels = new int[4];
				int unlockCount = 0;
				int attrCount = 0;
				int i;
				for (i = 0; i < InfoMgr<MagicBookLevelInfo>.Instance.InfoDic.Count; i++)
				{
					MagicBookLevelInfo info = InfoMgr<MagicBookLevelInfo>.Instance.GetInfo(i + 1);
					if (info.EnchantAttrId[this.selectChapterPos - 1].Length > attrCount)
					{
						unlockLevels[unlockCount] = info.level;
						attrCount = info.EnchantAttrId[0].Length;
						unlockCount++;
						if (unlockCount >= unlockLevels.Length)
						{
							break;
						}
					}
				}
				string enchantAttrVaule = Singleton<MiracleMeiLanData>.Instance.CurBookInfo.EnchantAttrVaule[this.selectChapterPos - 1];
				string[] maxValues = enchantAttrVaule.Split(new char[]
				{
					'#'
				});
				string maxLvlAttrIdStr = Singleton<MiracleMeiLanData>.Instance.MaxLvlBookInfo.EnchantAttrId[this.selectChapterPos - 1];
				string[] maxLvlAttrIds = maxLvlAttrIdStr.Split(new char[]
				{
					'#'
				});
				int attrNameOffset = 1000;
				for (int j = 0; j < this.m_grilNew.transform.childCount; j++)
				{
					if (maxLvlAttrIds.Length <= j)
					{
						this.m_grilNew.transform.GetChild(j).gameObject.SetActive(false);
					}
					else
					{
						int curOccIDByAttrID = Singleton<MiracleMeiLanData>.Instance.GetCurOccIDByAttrID(int.Parse(maxLvlAttrIds[j]));
						UILabel nameLabel = this.m_grilNew.transform.GetChild(j).Find("Label_name").GetComponent<UILabel>();
						UILabel numLabel = this.m_grilNew.transform.GetChild(j).Find("Line/Num_Label").GetComponent<UILabel>();
						UILabel tipsLabel = this.m_grilNew.transform.GetChild(j).Find("Lab_Tips").GetComponent<UILabel>();
						GameObject line = this.m_grilNew.transform.GetChild(j).Find("Line").gameObject;
						int width = line.transform.Find("UI_LineBG").GetComponent<UISprite>().width;
						UISprite lineSprite = line.transform.Find("UI_LineBG/Sprite").GetComponent<UISprite>();
						UISprite decoSprite = line.transform.Find("UI_LineBG/Sprite/Deco").GetComponent<UISprite>();
						GameObject addNumObj = this.m_grilNew.transform.GetChild(j).Find("AddNum_Label").gameObject;
						UILabel addNumLabel = this.m_grilNew.transform.GetChild(j).Find("AddNum_Label").GetComponent<UILabel>();
						if (j < maxValues.Length)
						{
							uint newValue = 0U;
							// Result and current lists shorter than the slot count read as 0 at
							// the missing slots.
							newValue = ((j < getEnhanceAttrChapter.vaule.Count) ? getEnhanceAttrChapter.vaule[j] : 0U);
							uint curValue = (j < selectPosEnhanceInfo.Count) ? selectPosEnhanceInfo[j] : 0U;
							// Example: a current value of 40 and a new one of 55 show an up arrow
							// with 15; equal values hide the change label.
							if ((ulong)newValue > (ulong)((long)curValue))
							{
								addNumObj.SetActive(true);
								addNumObj.transform.Find("Arrow").GetComponent<UISprite>().spriteName = "UI_EquipUpArrow";
								addNumLabel.text = ((int)Mathf.Abs((float)((long)newValue - (long)((ulong)curValue)))).ToString();
							}
							else if ((ulong)newValue < (ulong)((long)curValue))
							{
								addNumObj.SetActive(true);
								addNumObj.transform.Find("Arrow").GetComponent<UISprite>().spriteName = "UI_EquipDownArrow";
								addNumLabel.text = ((int)Mathf.Abs((float)curValue) - (long)((ulong)newValue)).ToString();
							}
							else
							{
								addNumObj.SetActive(false);
							}
							int maxValue = int.Parse(maxValues[j]);
							MagicAttrScoreInfo info2 = InfoMgr<MagicAttrScoreInfo>.Instance.GetInfo(curOccIDByAttrID);
							if (info2 != null)
							{
								// Scored the same way as in UpdateOldItems, but from the new
								// values.
								score += (int)newValue * info2.scoreScale;
							}
							this.ShowProcessBar(newValue, maxValue, lineSprite, width, decoSprite);
							numLabel.text = string.Format("{0}/{1}", newValue.ToString(), maxValue.ToString());
							tipsLabel.gameObject.SetActive(false);
							line.gameObject.SetActive(true);
							numLabel.gameObject.SetActive(true);
							nameLabel.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(attrNameOffset + curOccIDByAttrID, new object[0]);
						}
						else
						{
							tipsLabel.gameObject.SetActive(true);
							line.gameObject.SetActive(false);
							numLabel.gameObject.SetActive(false);
							nameLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(6898, new object[0]);
							addNumObj.SetActive(false);
						}
					}
				}
				// The new score is compared with m_scoresNum[0] from UpdateOldItems, which must
				// have run for this slot. The absolute difference is shown beside an up or down
				// arrow, and both are hidden when the scores are equal.
				score /= 10000;
				this.m_Scores[1].text = score.ToString();
				this.m_scoresNum[1] = score;
				if ((float)this.m_scoresNum[1] > (float)this.m_scoresNum[0])
				{
					this.NewScoreChange.gameObject.SetActive(true);
					this.NewScoreChange.spriteName = "UI_EquipUpArrow";
					this.NewScoreChangeValue.text = Mathf.Abs(this.m_scoresNum[1] - this.m_scoresNum[0]).ToString();
					this.NewScoreChangeValue.gameObject.SetActive(true);
				}
				else if ((float)this.m_scoresNum[1] < (float)this.m_scoresNum[0])
				{
					this.NewScoreChange.gameObject.SetActive(true);
					this.NewScoreChange.spriteName = "UI_EquipDownArrow";
					this.NewScoreChangeValue.text = Mathf.Abs(this.m_scoresNum[1] - this.m_scoresNum[0]).ToString();
					this.NewScoreChangeValue.gameObject.SetActive(true);
				}
				else
				{
					this.NewScoreChange.gameObject.SetActive(false);
					this.NewScoreChangeValue.gameObject.SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// Clears panel state and the pending result through CloseEnhancePanle.
	/// </summary>
	public void OnDestory()
	{
		this.CloseEnhancePanle(null);
	}
}
