/*
 * A Unity NGUI panel that shows up to eight pet skill slots and lets the player learn a skill from
 * a skill book in the backpack, or unlock the next slot. InitComponent runs once and caches the
 * child objects by hierarchy path. It also loads the book-item prefab asynchronously, and Start
 * then wires the click handlers to those objects. RefreshPetSkillList draws the slots from the
 * selected pet's data, and RefreshDisActivePetSkillList draws them from a pet's config row.
 * RefreshPetSkillBookList rebuilds the book list, and SetCurrentBookItem stores the chosen book in
 * curSelectedBookItem, which CmdStudySkillBook reads to send the learn request. ResetIconPlus
 * clears that selection; it is subscribed to a static hide callback in Start and removed in
 * OnDestroy.
 */
using System.Collections.Generic;
using UnityEngine;
using Proto;
using Net;
using System.Linq;

public class MiracleUIPetSkillPanel : MonoBehaviour
{
	/// <summary>
	/// Hidden by SetCurrentBookItem once a book whose skill is found in the active or passive table
	/// is chosen; no line in this class shows it again.
	/// </summary>
	public GameObject skillTipsObj;//没有学习技能Tips   宠物技能书提示 - 神奇宠物书.txt
	public GameObject skillIconBackgroundObj;
	/// <summary>
	/// The main study button; the panel enables or disables it by switching its BoxCollider and
	/// swapping its atlas between gray and normal.
	/// </summary>
	public UISprite skillStudyBtnObj;
	/// <summary>
	/// Holds eight icon sprites. Index i refers to the same slot here and in skillItemObjs,
	/// skillLockObjs, skillPlusMarkObjs and skillGiftIconObjs, because InitComponent fills all five
	/// lists in slot order.
	/// </summary>
	private List<UISprite> skillIcons = new List<UISprite>();
	public GameObject chooseSkillBookObj;
	private GameObject skillStudyBtn_1;//弹出面板的学习按钮
	/// <summary>
	/// Filled by an asynchronous load, so it can still be null when the list is first opened;
	/// RefreshPetSkillBookList loads it again in that case.
	/// </summary>
	public GameObject skillPetBookPrefab;
	public GameObject skillScrollViewObj;
	public UIScrollView m_Scroll;
	public UILabel skillName;
	public UILabel skillListTips;//背包空时Tips  背包里没有宠物技能书!
	public UISprite bookIcon;
	public GameObject skillPlusMaskObj;
	List<GameObject> skillItemObjs = new List<GameObject>();
	List<GameObject> skillLockObjs = new List<GameObject>();
	List<GameObject> skillPlusMarkObjs = new List<GameObject>();
	/// <summary>
	/// uiPet has to be assigned by other code before the click and refresh handlers run, since they
	/// call GetCurrentSelectedPetData on it.
	/// </summary>
	[HideInInspector]
	public MiracleUIPetControler uiPet;
	/// <summary>
	/// The book chosen for learning, or null when none is chosen; CmdStudySkillBook dereferences
	/// it, so OnClickSkillStudyBtn checks it first.
	/// </summary>
	private MiracleUIPetSkillBookItem curSelectedBookItem;
	List<GameObject> skillGiftIconObjs = new List<GameObject>();
	/// <summary>
	/// Backpack items of item type 5, collected by SubRefreshPetSkillBookList; SetCurrentBookItem
	/// walks that many grid children and takes child i to match entry i.
	/// </summary>
	private List<MiracleItemInfo> itemsList = new List<MiracleItemInfo>();
	bool showConfirmTips = true;
	bool confirm = true;
	bool isinit = false;
	public MiracleUIPetSkillInfo petSkillInfo;
	/// <summary>
	/// Static, so it holds the handler of whichever panel ran Start last; the int passed in is
	/// forwarded as an item id to petSkillInfo.
	/// </summary>
	public static System.Action<int> OnPetSkillBookIconClick;
	
	/// <summary>
	/// Running InitComponent here makes the cached objects ready before Start registers listeners
	/// on them.
	/// </summary>
	public void Awake()
	{
		InitComponent();
	}
	
	public void InitComponent()
	{
		// Makes InitComponent idempotent, so refresh methods can call it early without rebuilding
		// the cached lists.
		if (isinit == true) return;
		isinit = true;
		
		// The callback may run after Awake returns; until then skillPetBookPrefab keeps its
		// earlier value.
		MiracleResourceManager.Instance.LoadUIAssetBundle("SkillPetBook", MiracleEnumType.TargetType.CELL, typeof(GameObject), (asset) =>
		 {
			skillPetBookPrefab = (GameObject)asset;
		 });
		
		skillName = transform.FindChild("StudySkill/UI_StudySkillBG/Label_SkillName").GetComponent<UILabel>();
		skillListTips = transform.FindChild("StudySkill/ChooseSkillBook/UI_BGFrame/Label_Tips").GetComponent<UILabel>();
		
		skillIcons.Clear();
		
		// Slot paths are 1-based: i = 0 yields "UI_Skill01". The literal "0" prefix only forms
		// valid names for slot numbers 1 through 9, which covers the eight slots.
		for (int i = 0; i < 8; i++)
		{
			skillIcons.Add(transform.FindChild("StudySkill/SkillList/UI_Skill0" + (i + 1) + "/UI_SkillIcon").GetComponent<UISprite>());
		}

		m_Scroll = transform.FindChild("StudySkill/ChooseSkillBook/UI_BGFrame/Scroll View").GetComponent<UIScrollView>();

		skillTipsObj = transform.FindChild("StudySkill/UI_StudySkillBG/Label_Tips").gameObject;
		skillIconBackgroundObj = transform.FindChild("StudySkill/UI_StudySkillBG/UI_SkillBG").gameObject;
		skillPlusMaskObj = transform.FindChild("StudySkill/UI_StudySkillBG/UI_SkillBG/UI_PlusMark").gameObject;
		skillStudyBtnObj = transform.FindChild("StudySkill/UI_StudySkillBG/UI_StudyBtn").GetComponent<UISprite>();
		chooseSkillBookObj = transform.FindChild("StudySkill/ChooseSkillBook").gameObject;
		skillScrollViewObj = transform.FindChild("StudySkill/ChooseSkillBook/UI_BGFrame/Scroll View/Grid").gameObject;
		bookIcon = transform.FindChild("StudySkill/UI_StudySkillBG/UI_SkillBG/Sprite").GetComponent<UISprite>();
		skillStudyBtn_1 = transform.Find("StudySkill/ChooseSkillBook/UI_StudyBtn").gameObject;
		
		petSkillInfo = transform.FindChild("StudySkill/ChooseSkillBook/SkillBookInfo").GetComponent<MiracleUIPetSkillInfo>();

		skillItemObjs.Clear();

		for (int i = 0; i < 8; i++)
		{
			skillItemObjs.Add(transform.FindChild("StudySkill/SkillList/UI_Skill0" + (i + 1)).gameObject);
		}
		
		skillLockObjs.Clear();
		
		for (int i = 0; i < 8; i++)
		{
			skillLockObjs.Add(transform.FindChild("StudySkill/SkillList/UI_Skill0" + (i + 1) + "/UI_Lock").gameObject);
		}

		skillPlusMarkObjs.Clear();

		for (int i = 0; i < 8; i++)
		{
			skillPlusMarkObjs.Add(transform.FindChild("StudySkill/SkillList/UI_Skill0" + (i + 1) + "/UI_PlusMark").gameObject);
		}
		
		skillGiftIconObjs.Clear();
		
		for (int i = 0; i < 8; i++)
		{
			skillGiftIconObjs.Add(transform.FindChild("StudySkill/SkillList/UI_Skill0" + (i + 1) + "/UI_Gift").gameObject);
		}
	}
	
	void Start()
	{
		// Both study buttons share one handler; clicking the book icon background toggles the book
		// list.
		UIEventListener.Get(skillStudyBtnObj.gameObject).onClick = OnClickSkillStudyBtn;
		UIEventListener.Get(skillStudyBtn_1).onClick = OnClickSkillStudyBtn;
		UIEventListener.Get(skillIconBackgroundObj).onClick = OnClickShowPetSkillBookBtn;

		for (int i = 0; i < skillLockObjs.Count; ++i)
		{
			UIEventListener.Get(skillLockObjs[i]).onClick = OnClickSkillLockBtn;
		}

		// The listener sits on each slot object itself, because OnClickSkillBtn finds the slot
		// with skillItemObjs.IndexOf(go).
		for (int i = 0; i < skillItemObjs.Count; ++i)
		{
			UIEventListener.Get(skillItemObjs[i]).onClick = OnClickSkillBtn;
		}

		// Removed again in OnDestroy so the static event does not go on calling a destroyed panel.
		MiracleUIHideOnClick.hideOnCallBack += ResetIconPlus;
		
		OnPetSkillBookIconClick =  OnPetSkillBookClick;
	}
	
	public void OnPetSkillBookClick(int itemid)
	{
		petSkillInfo.gameObject.SetActive(true);
		petSkillInfo.SetPetSkillBook(itemid);
	}
	
	/// <summary>
	/// Works in two modes. If curSelectPetIndex falls inside the hero's pet list, the clicked
	/// slot's index is used to read petData.skills. Otherwise the skill id is parsed from the slot
	/// object's name, which RefreshDisActivePetSkillList sets. A skill id of 0 hides the info
	/// popup.
	/// </summary>
	public void OnClickSkillBtn(GameObject go)
	{
		if(MiracleUIPetControler.curSelectPetIndex < MiracleHero.Instance.OnLineHeroRole.petList.Count)
		{
			PetData petData = uiPet.GetCurrentSelectedPetData();
			
			if (petData == null)
				return;

			int index = skillItemObjs.IndexOf(go);
			
			// For example, clicking slot 5 when skills holds 4 entries returns without showing
			// anything.
			if (index < 0 || index >= petData.skills.Count) return;

			uint skillID = petData.skills[index];

			if (uiPet != null)
			{
				if (skillID != 0)
				{
					// The active skill table is checked first and the passive table second; if the
					// id is in neither, the popup is left as it is.
					var skillInfo = InfoMgr<PetSkillInfo>.Instance.GetInfo((int)skillID);

					if (skillInfo != null)
					{
						uiPet.petSkillInfo.gameObject.SetActive(true);
						uiPet.petSkillInfo.SetPetSkillInfo((int)skillID, petData);
					}
					else
					{
						var passiveSkillInfo = InfoMgr<PetPassiveSkillInfo>.Instance.GetInfo((int)skillID);

						if (passiveSkillInfo != null)
						{
							uiPet.petSkillInfo.gameObject.SetActive(true);
							uiPet.petSkillInfo.SetPetSkillInfo((int)skillID);
						}
					}
				}
				else
				{
					uiPet.petSkillInfo.gameObject.SetActive(false);
				}
			}
		}
		else
		{
			// Slot names are set to skill ids by RefreshDisActivePetSkillList; int.Parse throws if
			// a slot's name is not numeric.
			int skillID = int.Parse(go.name);
			Debug.Log("技能id:"+skillID);
			
			if (uiPet != null)
			{
				if (skillID != 0)
				{
					var skillInfo = InfoMgr<PetSkillInfo>.Instance.GetInfo((int)skillID);
					
					if (skillInfo != null)
					{
						uiPet.petSkillInfo.gameObject.SetActive(true);
						uiPet.petSkillInfo.SetPetSkillInfo((int)skillID,null);
					}
					else
					{
						var passiveSkillInfo = InfoMgr<PetPassiveSkillInfo>.Instance.GetInfo((int)skillID);
						
						if (passiveSkillInfo != null)
						{
							uiPet.petSkillInfo.gameObject.SetActive(true);
							uiPet.petSkillInfo.SetPetSkillInfo((int)skillID);
						}
					}
				}
				else
				{
					uiPet.petSkillInfo.gameObject.SetActive(false);
				}
			}
		}
	}

	//学习技能书
	public void CmdStudySkillBook(PetData petData)
	{
		// Takes the item id and backpack position from the selected book and the id from the pet;
		// the trailing ResetIconPlus clears the selection, so the next learn needs a new pick.
		CmdPetLearnNewSkillReq req = new CmdPetLearnNewSkillReq();
		req.itemId = curSelectedBookItem.GetItemInfo().itemId;
		req.petId = petData.id;
		req.pos = curSelectedBookItem.GetItemInfo().pos;
		var data = PetLearnNewSkillMessage.Instance.GetData(req);
		NetClient.Instance.SendData(data, true);
		ResetIconPlus();
	}
	//点击弹出区域的学习技能按钮
	public void OnClickSkillStudyBtn(GameObject go)
	{	
		// The list and the book info popup are closed first, so they are hidden even when no
		// request is sent.
		if (chooseSkillBookObj.activeSelf)
		{
			chooseSkillBookObj.SetActive(false);
			petSkillInfo.gameObject.SetActive(false);
		}

		PetData petData = uiPet.GetCurrentSelectedPetData();

		if (petData == null)
			return;

		if (curSelectedBookItem == null)
		{
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(839), true);
			return;
		}

		// Becomes true if at least one non-empty slot has no gift marker from the last
		// RefreshPetSkillList. For example, skills [10, 0, 20] with a marker only on slot 0 sets
		// it because of slot 2.
		bool HasNoGift = false;
		
		for (int i = 0; i < petData.skills.Count; i++)
		{
			if (petData.skills[i] != 0 && !skillGiftIconObjs [i].activeSelf)
			{
				HasNoGift = true;
			}
		}
		
		if (HasNoGift)
		{
			// Confirmation text 584 is shown unless the key "MiracleUIPetSkillPanel" is in
			// twiceTipsHashSet. The same key is passed to ShowBox, and the request is sent only
			// from the confirm callback.
			if (!MiracleData.Instance.twiceTipsHashSet.Contains("MiracleUIPetSkillPanel"))
			{
				MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.CommonConfirmMessageBox, Vector3.zero, (prefabBox) =>
					{
						if (prefabBox != null)
						{
							prefabBox.ShowBox(Singleton<MiracleLanguageManager>.Instance.GetText(584),  () => {
								CmdStudySkillBook(petData);

							}
							,  null,true,"MiracleUIPetSkillPanel",false);
						}
					});
			}
			else
			{
				CmdStudySkillBook(petData);
			}
		}
		else
		{
			
			CmdStudySkillBook(petData);
			
		}
	}

	public void NoticChange(bool tip)
	{
		confirm = tip;
	}

	public void OnClickShowPetSkillBookBtn(GameObject go)
	{
		
		// On opening, the list is rebuilt and the current selection applied again, so the
		// highlight and the study button match the new items.
		chooseSkillBookObj.SetActive(!chooseSkillBookObj.activeSelf);
		
		if (chooseSkillBookObj.activeSelf)
		{
			RefreshPetSkillBookList();
			
			SetCurrentBookItem(curSelectedBookItem);
		}	
	}
	
	/// <summary>
	/// Offers to unlock the next slot. The cost row is keyed by skills.Count + 1, so a pet with 3
	/// slots reads row 4. The method does nothing once the pet has 8 slots.
	/// </summary>
	public void OnClickSkillLockBtn(GameObject go)
	{
		
		uiPet.petSkillInfo.gameObject.SetActive(false);
		
		PetData petData = uiPet.GetCurrentSelectedPetData();
		if(petData == null) return;
		if (petData.skills.Count < 8)
		{
			var skillUnlockInfo = InfoMgr<PetSkillUnlockInfo>.Instance.GetInfo(petData.skills.Count + 1);
			int itemId = skillUnlockInfo.itemId;
			int itemNum = skillUnlockInfo.itemNum;
			int count = 0;

			// Adds up the counts of every backpack stack with the required item id.
			foreach (MiracleItemInfo item in MiracleHero.Instance.OnLineHeroRole.BackPack.BagItemsDic.Values)
			{
				if (item.infoId == itemId)
				{
					count += (int)item.count;
				}
			}

			ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemId);
			string itemName = Singleton<MiracleLanguageManager>.Instance.GetText(itemInfo.nameID);

			// Adds NGUI color tags around the required amount: green if enough are held, red
			// otherwise. For example, itemNum 5 with count 3 gives "[FF0000]5[-]".
			string countStr = count >= itemNum ? "[00FF00]" + itemNum.ToString() + "[-]" : "[FF0000]" + itemNum.ToString() + "[-]";
			// Fills text 583 with the colored required amount, the item name and the held amount
			// from GetItemCountByID.
			string tips = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(583).cn, countStr, itemName, MiracleHero.Instance.OnLineHeroRole.BackPack.GetItemCountByID(itemId));

			MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, box =>
			{
				if (box != null)
				{
					box.ShowBox(tips, () =>
					{
						// count is captured when the box is built. On confirm, the unlock request
						// is sent if enough items are held; otherwise the item-need box opens for
						// that item.
						if (count >= itemNum)
						{

							CmdUnLockSkill(petData);
						}
						else
						{
							ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(itemId);
							
							Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(info, MiracleEnumType.UIType.UIPet);
						}
						
					}
					, null);
				}
			});
		}
	}
	
	/// <summary>
	/// The request carries only the pet id; no slot index is part of it.
	/// </summary>
	public void CmdUnLockSkill(PetData petData)
	{
		CmdPetUnLockSkillGridReq req = new CmdPetUnLockSkillGridReq();
		req.petId = petData.id;
		var data = PetUnLockSkillGridMessage.Instance.GetData(req);
		NetClient.Instance.SendData(data, true);
	}
	
	/// <summary>
	/// If the prefab is not loaded yet, the list is filled in the load callback instead of right
	/// away.
	/// </summary>
	public void RefreshPetSkillBookList()
	{
		if (skillPetBookPrefab == null)
		{
			MiracleResourceManager.Instance.LoadUIAssetBundle("SkillPetBook", MiracleEnumType.TargetType.CELL, typeof(GameObject), (asset) =>
			 {
				skillPetBookPrefab = (GameObject)asset;
				SubRefreshPetSkillBookList();
			 });
		}
		else
		{
			SubRefreshPetSkillBookList();
		}
	}
	
	public void SubRefreshPetSkillBookList()
	{
		// Destroy old skillbookitem go
		NGUITools.DestroyChildren(skillScrollViewObj.gameObject.transform);
		itemsList.Clear();
		
		foreach (MiracleItemInfo itemInfo in MiracleHero.Instance.OnLineHeroRole.BackPack.BagItemsDic.Values)
		{
			int infoId = itemInfo.infoId;
			
			ItemInfo _itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(infoId);
			
			if (_itemInfo == null) continue;
			
			// Only items whose configured type is 5 are listed; items missing from the ItemInfo
			// table are skipped.
			if (_itemInfo.type != 5) continue;
			
			itemsList.Add(itemInfo);
		}

		if (itemsList.Count > 0)
		{
			for (int i = 0; i < itemsList.Count; i++)
			{
				GameObject item = NGUITools.AddChild(skillScrollViewObj, skillPetBookPrefab);
				
				if (item != null)
				{
					MiracleUIPetSkillBookItem itemComp = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIPetSkillBookItem>(item);
					
					if (itemComp != null)
					{
						itemComp.petData = uiPet.GetCurrentSelectedPetData();
						itemComp.SetItemInfo(itemsList[i]);

						// The old list items were destroyed above, so the selection is moved to
						// the new component that wraps the same item info as the old selection.
						if (itemComp == curSelectedBookItem || (curSelectedBookItem != null && curSelectedBookItem.GetItemInfo() == itemComp.GetItemInfo()))
						{
							curSelectedBookItem = itemComp;
						}

						itemComp.clickCallBack = SetCurrentBookItem;
					}
				}
			}
			
			// Asks the grid to lay out the newly added children.
			UIGrid grid = skillScrollViewObj.GetComponent<UIGrid>();
			
			if (grid != null)
			{
				grid.repositionNow = true;
			}
			
			skillListTips.text = "";
		}
		else
		{
			// An empty list shows text 552 in place of items.
			skillListTips.text = Singleton<MiracleLanguageManager>.Instance.GetText(552);
		}
		m_Scroll.ResetPosition();
	}

	/// <summary>
	/// A null book clears the selection and grays the button. A book already learned shows an error
	/// and leaves the selection as it was. Any other book is highlighted in the grid and is stored
	/// only if its skill id is non-zero and not already on the pet.
	/// </summary>
	public void SetCurrentBookItem(MiracleUIPetSkillBookItem bookItem)
	{
		InitComponent();
		
		PetData petData = uiPet.GetCurrentSelectedPetData();
		
		if (petData == null)
		{
			return;
		}
		if (bookItem == null)
		{
			skillPlusMaskObj.SetActive(true);
			skillName.text = "";
			bookIcon.spriteName = "";
			skillStudyBtnObj.GetComponent<BoxCollider>().enabled = false;
			skillStudyBtnObj.GetComponent<UISprite>().atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(skillStudyBtnObj.GetComponent<UISprite>().atlas);
			curSelectedBookItem = null;
			return;

		}
		else if(bookItem.skillHasLearnedObj.activeInHierarchy)
		{
			MiracleUIManager.Instance.OpenErrorTips("已学习的技能无需再次学习", true);
			return;
		}
		
		for (int i = 0; i < itemsList.Count; i++)
		{
			// Takes grid child i to match itemsList[i]; GetChild throws if the grid holds fewer
			// children than itemsList.
			GameObject item = skillScrollViewObj.transform.GetChild(i).gameObject;
			
			if (item != null)
			{
				MiracleUIPetSkillBookItem itemComp = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIPetSkillBookItem>(item);
				
				if (itemComp != null)
				{
					if (itemComp == bookItem || itemComp.GetItemInfo() == bookItem.GetItemInfo())
					{
						// The highlight is shown by setting the background alpha to 1 for the
						// match and to 0 for all other items.
						itemComp.mLightBG.color = new Color(1, 1, 1, 1);
					}
					else
					{
						itemComp.mLightBG.color = new Color(1, 1, 1, 0);
					}
					itemComp.petData = petData;
				}
			}
		}
		
		int bookItemId = bookItem.GetItemInfo().infoId;
		
		ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo((int)bookItemId);
		
		if (itemInfo != null)
		{
			// indirectUseType is read as the id of the skill the book teaches. A value of 0
			// returns after the highlight, with curSelectedBookItem unchanged.
			int directUseType = itemInfo.indirectUseType;
			
			if (directUseType == 0)
			{
				
				return;
			}
			
			bool hasSkill = false;
			
			// If the pet already has this skill id, curSelectedBookItem is not changed.
			for (int i = 0; i < petData.skills.Count; i++)
			{
				if(directUseType == petData.skills[i])
				{
					hasSkill = true;
					break;
				}
			}
			
			if (!hasSkill)
			{
				curSelectedBookItem = bookItem;
				
				if (curSelectedBookItem != null)
				{
					skillPlusMaskObj.SetActive(false);
					
					// Active table first, then passive. If neither has the id, the selection is
					// still stored, but the name, icon and button keep their earlier state.
					PetSkillInfo skillInfo = InfoMgr<PetSkillInfo>.Instance.GetInfo(directUseType);

					if (skillInfo != null)
					{
						skillTipsObj.SetActive(false);

						skillName.text = Singleton<MiracleLanguageManager>.Instance.GetText(skillInfo.skillName);
						bookIcon.gameObject.SetActive(true);
						bookIcon.spriteName = skillInfo.skillIcon;
						skillStudyBtnObj.GetComponent<UISprite>().color = Color.white;
						skillStudyBtnObj.GetComponent<BoxCollider>().enabled = true;
						skillStudyBtnObj.GetComponent<UISprite>().atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(skillStudyBtnObj.GetComponent<UISprite>().atlas);
					}
					else
					{
						var passiveSkillInfo = InfoMgr<PetPassiveSkillInfo>.Instance.GetInfo((int)directUseType);
						
						if (passiveSkillInfo != null)
						{
							skillTipsObj.SetActive(false);

							skillName.text = Singleton<MiracleLanguageManager>.Instance.GetText(passiveSkillInfo.skillName);
							bookIcon.gameObject.SetActive(true);
							bookIcon.spriteName = passiveSkillInfo.skillIcon;
							skillStudyBtnObj.GetComponent<UISprite>().color = Color.white;
							skillStudyBtnObj.GetComponent<BoxCollider>().enabled = true;
							skillStudyBtnObj.GetComponent<UISprite>().atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(skillStudyBtnObj.GetComponent<UISprite>().atlas);
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Draws the slots for the selected pet. Slots below skills.Count show a skill, or a plus mark
	/// when the id is 0; slots up to maxSkillGridNum show a lock; the rest are hidden. For example,
	/// 3 skills and a max of 6 give 3 used slots, 3 locks and 2 hidden slots.
	/// </summary>
	public void RefreshPetSkillList()
	{
		InitComponent();

		PetData petData = uiPet.GetCurrentSelectedPetData();
		if (petData == null)
		{
			return;
		}
		uint petInfoId = petData.infoId;
		int maxSkillNum = 0;
		PetInfo petInfo = InfoMgr<PetInfo>.Instance.GetInfo((int)petInfoId);

		// With no book selected, the study button is grayed and its collider disabled.
		if (curSelectedBookItem == null)
		{
			skillStudyBtnObj.GetComponent<BoxCollider>().enabled = false;
			skillStudyBtnObj.GetComponent<UISprite>().atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(skillStudyBtnObj.GetComponent<UISprite>().atlas);
			
		}

		// If the pet has no config row, maxSkillNum stays 0, and the last loop hides all eight
		// slots, including the ones just shown.
		if (petInfo != null)
		{
			maxSkillNum = petInfo.maxSkillGridNum;
			
			for (int i = 0; i < skillGiftIconObjs.Count; i++)
			{
				skillGiftIconObjs [i].SetActive(false);
			}
			
			for (int i = 0; i < petData.skills.Count; i++)
			{
				// A slot gets the gift marker when its skill id equals one of the pet's non-zero
				// gift skills.
				if ((petInfo.giftSkill1 != 0 && petInfo.giftSkill1 == petData.skills[i]) ||
				    (petInfo.giftSkill2 != 0 && petInfo.giftSkill2 == petData.skills[i]) ||
				    (petInfo.giftSkill3 != 0 && petInfo.giftSkill3 == petData.skills[i]))
				{
					skillGiftIconObjs [i].SetActive(true);
				}
			}
		}

		// Indexes the eight cached slots, so skills.Count must not exceed 8.
		for (int i = 0; i < petData.skills.Count; i++)
		{
			uint skillId = petData.skills[i];

			skillItemObjs[i].SetActive(true);

			if (skillId == 0)
			{
				skillIcons [i].gameObject.SetActive(false);
				skillLockObjs [i].gameObject.SetActive(false);
				skillPlusMarkObjs [i].gameObject.SetActive(true);
			}
			else
			{
				var skillInfo = InfoMgr<PetSkillInfo>.Instance.GetInfo((int)skillId);

				if (skillInfo != null)
				{
					skillIcons [i].gameObject.SetActive(true);
					skillIcons [i].spriteName = skillInfo.skillIcon;
					skillLockObjs [i].gameObject.SetActive(false);
					skillPlusMarkObjs [i].gameObject.SetActive(false);
				}
				else
				{
					var passiveSkillInfo = InfoMgr<PetPassiveSkillInfo>.Instance.GetInfo((int)skillId);

					if (passiveSkillInfo != null)
					{
						skillIcons [i].gameObject.SetActive(true);
						skillIcons [i].spriteName = passiveSkillInfo.skillIcon;
						skillLockObjs [i].gameObject.SetActive(false);
						skillPlusMarkObjs [i].gameObject.SetActive(false);
					}
				}
			}
		}

		for (int i = petData.skills.Count; i < maxSkillNum; i++)
		{
			skillItemObjs[i].SetActive(true);
			skillIcons [i].gameObject.SetActive(false);
			skillLockObjs [i].gameObject.SetActive(true);
			skillPlusMarkObjs [i].gameObject.SetActive(false);
		}

		for (int i = maxSkillNum; i < 8; i++)
		{
			skillItemObjs[i].SetActive(false);
		}
	}
	
	/// <summary>
	/// Draws slots from a pet's config rather than from owned pet data. The main skill goes in slot
	/// 0, followed by the non-zero gift skills packed in order. For example, main 100 and gifts 0,
	/// 200, 300 give [100, 200, 300].
	/// </summary>
	public void RefreshDisActivePetSkillList(int petInfoid =0)
	{
		InitComponent();
		
		int maxSkillNum = 0;
		
		List<int> skillList = new List<int>();
		
		PetInfo petInfo = InfoMgr<PetInfo>.Instance.GetInfo(petInfoid);
		
		if (curSelectedBookItem == null)
		{

			skillStudyBtnObj.GetComponent<BoxCollider>().enabled = false;
			skillStudyBtnObj.GetComponent<UISprite>().atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(skillStudyBtnObj.GetComponent<UISprite>().atlas);
		}
		
		if (petInfo != null)
		{
			skillList.Add(petInfo.mainSkill);
			if(petInfo.giftSkill1!=0)
			skillList.Add(petInfo.giftSkill1);
			if(petInfo.giftSkill2!=0)
			skillList.Add(petInfo.giftSkill2);
			if(petInfo.giftSkill3!=0)
			skillList.Add(petInfo.giftSkill3);
			
			maxSkillNum = petInfo.maxSkillGridNum;
			
			for (int i = 0; i < skillGiftIconObjs.Count; i++)
			{
				skillGiftIconObjs [i].SetActive(false);
			}
			
			// Starts at 1 so the main skill in slot 0 gets no gift marker; the remaining slots in
			// skillList do.
			for (int i = 1; i < skillList.Count; i++)
			{
				if (skillList[i]!=0)
				{
					skillGiftIconObjs [i].SetActive(true);
				}
			}
		}
		
		for (int i = 0; i < skillList.Count; i++)
		{
			int skillId = skillList[i];
			
			skillItemObjs[i].SetActive(true);
			// The slot's name is set to the skill id so OnClickSkillBtn can parse it back when no
			// owned pet is selected.
			skillItemObjs[i].name = skillId+"" ;
			
			if (skillId == 0)
			{
				skillIcons [i].gameObject.SetActive(false);
				skillLockObjs [i].gameObject.SetActive(false);
				skillPlusMarkObjs [i].gameObject.SetActive(true);
			}
			else
			{
				var skillInfo = InfoMgr<PetSkillInfo>.Instance.GetInfo(skillId);
				
				if (skillInfo != null)
				{
					skillIcons [i].gameObject.SetActive(true);
					skillIcons [i].spriteName = skillInfo.skillIcon;
					skillLockObjs [i].gameObject.SetActive(false);
					skillPlusMarkObjs [i].gameObject.SetActive(false);
				}
				else
				{
					var passiveSkillInfo = InfoMgr<PetPassiveSkillInfo>.Instance.GetInfo(skillId);
					
					if (passiveSkillInfo != null)
					{
						skillIcons [i].gameObject.SetActive(true);
						skillIcons [i].spriteName = passiveSkillInfo.skillIcon;
						skillLockObjs [i].gameObject.SetActive(false);
						skillPlusMarkObjs [i].gameObject.SetActive(false);
					}
				}
			}
		}
		
		for (int i = skillList.Count; i < maxSkillNum; i++)
		{
			skillItemObjs[i].SetActive(true);
			skillIcons [i].gameObject.SetActive(false);
			skillLockObjs [i].gameObject.SetActive(true);
			skillPlusMarkObjs [i].gameObject.SetActive(false);
		}
		
		for (int i = maxSkillNum; i < 8; i++)
		{
			skillItemObjs[i].SetActive(false);
		}
	}
	
	/// <summary>
	/// Clears the chosen book, shows the plus mark and disables the study button; it runs after a
	/// learn request is sent and from the hide callback.
	/// </summary>
	public void ResetIconPlus()
	{
		skillName.text = "";
		curSelectedBookItem = null;
		bookIcon.gameObject.SetActive(false);
		skillPlusMaskObj.SetActive(true);
		skillStudyBtnObj.GetComponent<BoxCollider>().enabled = false;
		skillStudyBtnObj.GetComponent<UISprite>().atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(skillStudyBtnObj.GetComponent<UISprite>().atlas);
	}

	public void OnDestroy()
	{
		// Matches the subscription made in Start.
		MiracleUIHideOnClick.hideOnCallBack -= ResetIconPlus;
	}
}
