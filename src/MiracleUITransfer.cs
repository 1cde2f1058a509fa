/*
 * Drives an occupation-transfer panel. From the hero's current occupation and grade it picks a
 * stage to show, then fills in that stage's skills, attribute rewards, gifts, requirement checks
 * and a 3D preview of the role, and sends change or upgrade requests to the server. Init (run from
 * Awake) caches child widgets by fixed paths, OnEnable picks the starting stage, and Start wires
 * the click handlers. Control runs from a stage click through RefershChangeGrade and a branch
 * click into SetUIData, which calls ResetUI and then SetUISkill, SetUICondition and SetUIRole. The
 * methods share selecetGrade, selectOccIndex, targetOccId and the two selected-info fields, which
 * the level event reads again later.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Proto;

public class MiracleUITransfer : MonoBehaviour {

	/// <summary>
	/// Init sets this so its lookups and list additions run only once; a second pass would add
	/// duplicate list entries and make attrLabelDic.Add throw on keys it already holds.
	/// </summary>
	public bool isInit = false;

	public float OpenRoleCameraTime = 1f;

	public float onDragFinish_skillViewFinishTime = 0.3f;

	/// <summary>
	/// Init does not fill this list; Start gives each entry it holds a collider and a click that
	/// switches back to the reward panel.
	/// </summary>
	public List<GameObject>			windowBGColliderList = new List<GameObject>();
	/// <summary>
	/// Branch buttons found under PagingBtn by "Trick" in their name; index 0 is the left branch
	/// (transfer[0]) and index 1 the right (transfer[1]).
	/// </summary>
	public List<GameObject>			TrickOccList = new List<GameObject>();
	/// <summary>
	/// Stage buttons whose names contain "Paging"; the number after "Paging_Common0" in each name
	/// is the stage the button selects.
	/// </summary>
	public List<GameObject>			transferStepList = new List<GameObject>();

	/// <summary>
	/// Title and value labels of Reward02, which SetUILine2 fills in order from the two parts of
	/// uiLine2.
	/// </summary>
	public List<UILabel>			line2LabelList = new List<UILabel>();

	/// <summary>
	/// Three gift icons: SetUISuit fills them from the front with items, and SetUIWing takes the
	/// first one still hidden.
	/// </summary>
	public List<UISprite>			EquipICON_GiveEquip = new List<UISprite>();



	/// <summary>
	/// 0 selects the left branch and 1 the right; RefershChangeGrade reads it to keep the branch
	/// choice when the stage changes.
	/// </summary>
	public int selectOccIndex = 0;

	public UITexture				texture;

	public UISprite					spriteDimensional_Detail;

	/// <summary>
	/// Buttons highlighted last; the next click turns off their bright child before it highlights
	/// the new button.
	/// </summary>
	public GameObject				lastClickTrickOccList = null;
	public GameObject				lastClicktransferStepList = null;

	/// <summary>
	/// Hidden template that SetUISkill clones for each skill in the grid.
	/// </summary>
	public GameObject				prefabSkillListItem;
	public UIGrid					skillGrid;
	public UIScrollView				skillView;
	public UIScrollBar				skillViewBar;
	public GameObject				skillArrow01;
	public GameObject				skillArrow02;

	public UILabel					Label_TransTips;

	public GameObject				Panel_SkillIntro;
	public GameObject				Panel_TransferIntro;

	public GameObject				Reward02;
	public GameObject				Reward03;
	public UILabel					Reward03_Label_Title;
	public UISprite					SkillICON_GiveSkill;

	public GameObject				Label_Tips_transferToRole;


	public UISprite					Btn_OK;
	public GameObject				Btn_OK_Particle;
	
	public UILabel					Label_SkillName;
	public UILabel					Label_Consume;
	public UILabel					Label_Consume1;
	public UILabel					Label_CD;
	public UILabel					Label_Detail;

	/// <summary>
	/// Maps four base attribute types to the Reward01 labels; SetUIAttr shows only the labels whose
	/// type appears in a stage's attributes.
	/// </summary>
	public Dictionary<AttrType, UILabel>				attrLabelDic = new Dictionary<AttrType, UILabel>();
	
	
	/// <summary>
	/// Stage being viewed, counted from 1 to match the paging button numbers; stage 1 shows the
	/// first transfer from the base occupation.
	/// </summary>
	public int	selecetGrade = 1;
	/// <summary>
	/// Occupation id that SendChangeOccupationReq sends and that OnClick_Btn_OK compares with the
	/// hero's current occupation.
	/// </summary>
	public int	targetOccId = 0;

	/// <summary>
	/// After SetUIData at most one of these two is non-null, because both overloads call ResetUI,
	/// which clears both, before they set their own; OnMiracleRoleLevelEvt reads whichever is set.
	/// </summary>
	public OccupationInfo 			selectOccupationInfo = null;
	public OccupationStageInfo		selectOccupationStageInfo = null;


	public List<GameObject>			ConditionGoList = new List<GameObject>();
	public GameObject				lastOnClickSkillIListItem = null;

	public void Init()
	{
		if (isInit)
		{
			return;
		}
		isInit = true;

		// Every lookup here uses a fixed child path; if a node is renamed, FindChild returns null
		// and the GetComponent or gameObject access that follows throws.
		this.texture = this.transform.FindChild("texture").GetComponent<UITexture>();
		this.spriteDimensional_Detail = this.transform.FindChild("texture/DimensionalBG/Dimensional_Detail").GetComponent<UISprite>();

		Transform PagingBtn = this.transform.FindChild("PagingBtn");
		// Sorts the PagingBtn children by name, in hierarchy order: names with "Paging" become
		// stage buttons and names with "Trick" become branch buttons.
		foreach (Transform item in PagingBtn)
		{
			if (item.name.IndexOf("Paging") != -1)
			{
				// With the UIToggle removed, the highlight comes only from the BtnNum01_Bright
				// child, which OnClicktransferStep switches by hand.
				UnityEngine.Object.Destroy(item.gameObject.GetComponent<UIToggle>());
				this.transferStepList.Add(item.gameObject);
			}
			else if(item.name.IndexOf("Trick") != -1)
			{
				this.TrickOccList.Add(item.gameObject);
			}
		}
		
		this.skillArrow01 = this.transform.FindChild("TransferInfo/Left/BG/Arrow01").gameObject;
		this.skillArrow02 = this.transform.FindChild("TransferInfo/Left/BG/Arrow02").gameObject;
		// The first grid item becomes the template. It is hidden and moved under this panel, so
		// SetUISkill's DestroyChildren on the grid cannot delete it and Reposition does not lay it
		// out.
		this.prefabSkillListItem = this.transform.FindChild("TransferInfo/Left/BG/GameObject/Grid/Skill01").gameObject;
		this.prefabSkillListItem.SetActive(false);
		this.prefabSkillListItem.transform.parent = this.transform;
		this.skillGrid  = this.transform.FindChild("TransferInfo/Left/BG/GameObject/Grid").GetComponent<UIGrid>();
		this.skillView = this.transform.FindChild("TransferInfo/Left/BG/GameObject").GetComponent<UIScrollView>();
		this.skillViewBar = this.transform.FindChild("TransferInfo/Left/BG/SpriteSkillBar").GetComponent<UIScrollBar>();


		this.Label_TransTips = this.transform.FindChild("TransferInfo/Right/Condition/Label_TransTips").GetComponent<UILabel>();

		this.attrLabelDic.Add(AttrType.AttrType_maxHpBase, this.transform.FindChild("TransferInfo/Right/Panel_TransferIntro/Reward/Reward01/Label01").GetComponent<UILabel>());
		this.attrLabelDic.Add(AttrType.AttrType_phyDefBase, this.transform.FindChild("TransferInfo/Right/Panel_TransferIntro/Reward/Reward01/Label02").GetComponent<UILabel>());
		this.attrLabelDic.Add(AttrType.AttrType_magDefBase, this.transform.FindChild("TransferInfo/Right/Panel_TransferIntro/Reward/Reward01/Label03").GetComponent<UILabel>());
		this.attrLabelDic.Add(AttrType.AttrType_atkBase, this.transform.FindChild("TransferInfo/Right/Panel_TransferIntro/Reward/Reward01/Label04").GetComponent<UILabel>());
		this.Reward02 = this.transform.FindChild("TransferInfo/Right/Panel_TransferIntro/Reward/Reward02").gameObject;
		this.Reward03 = this.transform.FindChild("TransferInfo/Right/Panel_TransferIntro/Reward/Reward03").gameObject;
		
		this.line2LabelList.Add(this.transform.FindChild("TransferInfo/Right/Panel_TransferIntro/Reward/Reward02/Label_Title").GetComponent<UILabel>());
		this.line2LabelList.Add(this.transform.FindChild("TransferInfo/Right/Panel_TransferIntro/Reward/Reward02/Label01").GetComponent<UILabel>());
		
		this.Reward03_Label_Title = this.transform.FindChild("TransferInfo/Right/Panel_TransferIntro/Reward/Reward03/Label_Title").GetComponent<UILabel>();
		this.SkillICON_GiveSkill = this.transform.FindChild("TransferInfo/Right/Panel_TransferIntro/Reward/Reward03/Label_Title/SkillICON").GetComponent<UISprite>();
		this.EquipICON_GiveEquip.Add(this.transform.FindChild("TransferInfo/Right/Panel_TransferIntro/Reward/Reward03/Label_Title/EquipICON").GetComponent<UISprite>());
		this.EquipICON_GiveEquip.Add(this.transform.FindChild("TransferInfo/Right/Panel_TransferIntro/Reward/Reward03/Label_Title/EquipICON1").GetComponent<UISprite>());
		this.EquipICON_GiveEquip.Add(this.transform.FindChild("TransferInfo/Right/Panel_TransferIntro/Reward/Reward03/Label_Title/EquipICON2").GetComponent<UISprite>());
		
		this.Panel_SkillIntro = this.transform.FindChild("TransferInfo/Right/Panel_SkillIntro").gameObject;
		this.Panel_TransferIntro = this.transform.FindChild("TransferInfo/Right/Panel_TransferIntro").gameObject;

		this.Btn_OK = this.transform.FindChild("TransferInfo/Right/Condition/Btn_OK").GetComponent<UISprite>();
		this.Btn_OK_Particle = this.transform.FindChild("TransferInfo/Right/Condition/Btn_OK/particle").gameObject;

		this.Label_SkillName = this.transform.FindChild("TransferInfo/Right/Panel_SkillIntro/Label_SkillName").GetComponent<UILabel>();
		this.Label_Consume = this.transform.FindChild("TransferInfo/Right/Panel_SkillIntro/Label_Consume").GetComponent<UILabel>();
		this.Label_CD = this.transform.FindChild("TransferInfo/Right/Panel_SkillIntro/Label_CD").GetComponent<UILabel>();
		this.Label_Consume1 = this.transform.FindChild("TransferInfo/Right/Panel_SkillIntro/Label_Consume1").GetComponent<UILabel>();
		this.Label_Detail = this.transform.FindChild("TransferInfo/Right/Panel_SkillIntro/Label_Detail/Label").GetComponent<UILabel>();

		// Labels filled from skill data are forced to white, and three of them lose their
		// MiracleSurfaceLanguage component; Label_Detail keeps its component.
		this.Label_Consume.color = Color.white;
		this.Label_CD.color = Color.white;
		this.Label_Detail.color = Color.white;
		this.Label_Consume1.color = Color.white;
		Destroy(this.Label_Consume.GetComponent<MiracleSurfaceLanguage>());
		Destroy(this.Label_CD.GetComponent<MiracleSurfaceLanguage>());
		Destroy(this.Label_Consume1.GetComponent<MiracleSurfaceLanguage>());

		this.Label_Tips_transferToRole = this.transform.FindChild("TransferInfo/Right/Condition/Label_Tips").gameObject;

		// Four requirement rows that SetUICondition marks with the level, coin, task and
		// battle-point checks, in that order. The fourth row starts hidden and is shown only for
		// stages that need power.
		this.ConditionGoList.Add(this.transform.FindChild("TransferInfo/Right/Condition/Condition01").gameObject);
		this.ConditionGoList.Add(this.transform.FindChild("TransferInfo/Right/Condition/Condition02").gameObject);
		this.ConditionGoList.Add(this.transform.FindChild("TransferInfo/Right/Condition/Condition03").gameObject);
		this.ConditionGoList.Add(this.transform.FindChild("TransferInfo/Right/Condition/Condition04").gameObject);
		this.ConditionGoList[3].gameObject.SetActive(false);


		// The arrows get colliders so the click handlers that Start assigns can receive clicks.
		NGUITools.AddWidgetCollider(this.skillArrow01);
		NGUITools.AddWidgetCollider(this.skillArrow02);

		// Turns off the Reward03 title's MiracleSurfaceLanguage when it has one, leaving in place
		// the text that SetUIData writes into that label.
		MiracleSurfaceLanguage Reward03_Label_Title_miracleSurfaceLanguage = this.Reward03_Label_Title.GetComponent<MiracleSurfaceLanguage>();
		if (Reward03_Label_Title_miracleSurfaceLanguage != null)
		{
			Reward03_Label_Title_miracleSurfaceLanguage.enabled = false;
		}
	}

	/// <summary>
	/// Unity calls Awake, then OnEnable, then Start, so Init has to run here: the first OnEnable
	/// already needs the cached widgets.
	/// </summary>
	public void Awake()
	{
		Init();
	}
	// Use this for initialization
	public void Start () {

		// The preview texture comes from the 3D model manager. Dragging the texture hands the
		// delta to that manager, and clicking it returns to the reward panel.
		this.texture.mainTexture = Miracle3DUIModelManager.Instance.FindTexture();

		UIEventListener.Get(this.texture.gameObject).onDrag = OnDragAvatar;

		UIEventListener.Get(this.texture.gameObject).onClick = OnClick_texture;
		UIEventListener.Get(this.Btn_OK.gameObject).onClick = OnClick_Btn_OK;

		foreach (GameObject item in this.windowBGColliderList)
		{
			NGUITools.AddWidgetCollider(item);
			UIEventListener.Get(item).onClick = OnClickWindowBGCollider;
		}

		foreach (GameObject item in this.transferStepList)
		{
			UIEventListener.Get(item).onClick = OnClicktransferStep;
		}
		foreach (GameObject item in this.TrickOccList)
		{
			UIEventListener.Get(item).onClick = OnClickTrickOcc;
		}

		foreach (UISprite item in this.EquipICON_GiveEquip)
		{
			UIEventListener.Get(item.gameObject).onClick =  OnClick_EquipICON_GiveEquip;
			NGUITools.AddWidgetCollider(item.gameObject);
		}

		UIEventListener.Get(this.skillArrow01).onClick = OnClick_skillArrow01;
		UIEventListener.Get(this.skillArrow02).onClick = OnClick_skillArrow02;

	}

	/// <summary>
	/// Only suit icons carry itemInfo. Icons filled by SetUIWing have only wingInfo, and ResetUI
	/// clears itemInfo, so clicking a wing icon opens nothing.
	/// </summary>
	private void OnClick_EquipICON_GiveEquip(GameObject go)
	{
		MiracleUITransferGiveItem item = go.GetComponent<MiracleUITransferGiveItem>();
		if (item != null && item.itemInfo != null)
		{
			MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemBoxInfoType, Vector3.zero , delegate(MiracleUIItemBoxInfo m_BoxInfo)
			{
				m_BoxInfo.consumInfoBox.ShowBagConsumInfo(item.itemInfo, Vector3.zero);	
			});
		}
		
	}

	/// <summary>
	/// Treats every five skill items as one page of the scroll bar and steps back one page. With 12
	/// skills, maxIndex = 3 and oneIndex ≈ 0.333; a bar value of 0.5 gives chaozuo = ceil(1.5) = 2,
	/// then 1, so the value becomes 0.333.
	/// </summary>
	private void OnClick_skillArrow01(GameObject go)
	{
		if (this.skillGrid.transform.childCount > 0)
		{
			int maxIndex = Mathf.CeilToInt(this.skillGrid.transform.childCount / 5f );
			float oneIndex = 1f / maxIndex;
			
			int chaozuo =  Mathf.CeilToInt(this.skillViewBar.value / oneIndex);
			chaozuo--;
			this.skillViewBar.value = oneIndex * chaozuo;
		}
	}

	/// <summary>
	/// Same paging as the left arrow, one page forward: with 12 skills and a value of 0.5, chaozuo
	/// goes 2 → 3 and the value becomes 1.
	/// </summary>
	private void OnClick_skillArrow02(GameObject go)
	{
		if (this.skillGrid.transform.childCount > 0)
		{
			int maxIndex = Mathf.CeilToInt(this.skillGrid.transform.childCount / 5f );
			float oneIndex = 1f / maxIndex;
			
			int chaozuo =  Mathf.CeilToInt(this.skillViewBar.value / oneIndex);
			chaozuo ++;
			this.skillViewBar.value = oneIndex * chaozuo;
		}
	}

	/// <summary>
	/// Clearing lastoccId and lasttransferShow makes the next SetUIRole rebuild the 3D model
	/// instead of reusing the cached one.
	/// </summary>
	void OnEnable()
	{
		this.lastoccId = 0; 
		this.selectOccIndex = 0;
		this.lasttransferShow = string.Empty;
		this.ResetUI();

		this.targetOccId = Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation;
		this.selecetGrade = Singleton<MiracleHero>.Instance.OnLineHeroRole.occupationGrade;
		OccupationInfo occInfo = InfoMgr<OccupationInfo>.Instance.GetInfo(this.targetOccId);
		// A hero past the base occupation opens on the next stage, so grade 2 views stage 3; a
		// base-occupation hero views its grade as it is.
		if (occInfo.baseOcc != 1)
		{
			this.selecetGrade ++;
		}
		this.RefershGrade();
		// A stage past the last button falls back to the last button. With three buttons and a
		// computed stage of 3 or more, button index 2 is clicked; otherwise index selecetGrade - 1
		// is.
		if (this.selecetGrade >= this.transferStepList.Count)
		{
			this.OnClicktransferStep(this.transferStepList[this.transferStepList.Count -1]);
		}
		else
		{
			this.OnClicktransferStep(this.transferStepList[this.selecetGrade - 1]);
		}
		
		// Registered here and removed in OnDisable, so level changes refresh the requirement marks
		// only while the panel is enabled.
		MiracleEventCenter.Instance.Register<MiracleRoleLevelEvt>(this.OnMiracleRoleLevelEvt);
		
	}

	void OnDisable()
	{
		MiracleEventCenter.Instance.Unregister<MiracleRoleLevelEvt>(OnMiracleRoleLevelEvt);
	}

	/// <summary>
	/// Repeats OnEnable's reset and stage choice without registering the level event; the two
	/// server-event handlers below call it.
	/// </summary>
	public void Refersh()
	{
		this.lastoccId = 0; 
		this.selectOccIndex = 0;

		this.lasttransferShow = string.Empty;
		this.ResetUI();
		this.targetOccId = Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation;
		this.selecetGrade = Singleton<MiracleHero>.Instance.OnLineHeroRole.occupationGrade;
		OccupationInfo occInfo = InfoMgr<OccupationInfo>.Instance.GetInfo(this.targetOccId);
		if (occInfo.baseOcc != 1)
		{
			this.selecetGrade ++;
		}
		this.RefershGrade();
		if (this.selecetGrade >= this.transferStepList.Count)
		{
			this.OnClicktransferStep(this.transferStepList[this.transferStepList.Count -1]);
		}
		else
		{
			this.OnClicktransferStep(this.transferStepList[this.selecetGrade - 1]);
		}
	}

	private void OnCmdAttrChangeOccupationNtfEvt(object sender, MiacleCmdAttrChangeOccupationNtfEvt evt)
	{
		this.Refersh();
	}

	private void OnCmdAttrOccupationUpgradeResEvt(object sender, MiacleCmdAttrOccupationUpgradeResEvt evt)
	{
		this.Refersh();
	}

	/// <summary>
	/// Asks to change to the first transfer listed for the given occupation.
	/// </summary>
	public void SendOccupationReq(OccupationInfo occInfo)
	{
		CmdAttrChangeOccupationReq req = new CmdAttrChangeOccupationReq();
		req.occupation = occInfo.transfer[0];
		
		byte[] sendbytes = Message<AttrMessage>.Instance.GetData(req);
		Net.NetClient.Instance.SendData(sendbytes, true);
	}

	/// <summary>
	/// Asks for the grade one above the hero's current grade, whatever stage is being viewed.
	/// </summary>
	public void SendOccupationUpgradeReq()
	{
		CmdAttrOccupationUpgradeReq req = new CmdAttrOccupationUpgradeReq();
		req.grade = (uint)(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupationGrade + 1);
		
		byte[] sendbytes = Message<AttrOccupationUpgradeMessage>.Instance.GetData(req);
		Net.NetClient.Instance.SendData(sendbytes, true);
	}

	public void SendChangeOccupationReq()
	{
		CmdAttrChangeOccupationReq req = new CmdAttrChangeOccupationReq();
		req.occupation = this.targetOccId;
		byte[] sendbytes = Message<AttrMessage>.Instance.GetData(req);
		Net.NetClient.Instance.SendData(sendbytes, true);
	}

	private void OnClick_texture(GameObject go)
	{
		this.ChangeSkillAndReward (true);
	}

	private void OnClick_Btn_OK(GameObject go)
	{
		// Transfers are sent only on maps whose BigMapInfo allows them; elsewhere, or when the map
		// has no info, an error tip with text 1096 is shown.
		BigMapInfo mapInfo = InfoMgr<BigMapInfo>.Instance.GetInfo (Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId);
		if (mapInfo != null && mapInfo.isAllowTransOccup == 1) {
			OccupationInfo occInfo = InfoMgr<OccupationInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
			// A base-occupation hero asks for the first transfer. A baseOcc 2 hero may send an
			// upgrade, a change, or both in one click: for example, with grade 1 below the
			// target's unLockStage 3 and a target that differs from the current occupation, both
			// requests go out.
			if (occInfo.baseOcc == 1) {
				MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIPlayerInfo);
				this.SendOccupationReq(occInfo);
			} else if (occInfo.baseOcc == 2) {
				OccupationInfo tarOccInfo = InfoMgr<OccupationInfo>.Instance.GetInfo(this.targetOccId);
				if (Singleton<MiracleHero>.Instance.OnLineHeroRole.occupationGrade < tarOccInfo.unLockStage || this.targetOccId == Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation) {
					MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIPlayerInfo);
					this.SendOccupationUpgradeReq();
				} 
				
				if (this.targetOccId != Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation) {
					MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIPlayerInfo);
					occInfo = InfoMgr<OccupationInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
					this.SendChangeOccupationReq();
				}
			}
		} else {
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(1096), true, false);
		}
	}

	private void OnClickWindowBGCollider(GameObject go)
	{
		this.ChangeSkillAndReward (true);
	}

	/// <summary>
	/// Moves only the branch highlight, with no data change; RefershChangeGrade uses it to match
	/// the highlight to selectOccIndex.
	/// </summary>
	private void OnClickTrickOccState(GameObject go)
	{
		this.ChangeSkillAndReward (true);
		
		if (this.lastClickTrickOccList != null)
		{
			this.lastClickTrickOccList.transform.FindChild("Trick_Bright").gameObject.SetActive(false);
		}
		
		
		go.transform.FindChild("Trick_Bright").gameObject.SetActive(true);
		this.lastClickTrickOccList = go;

	}

	/// <summary>
	/// Handles a branch click: switches to the reward panel, moves the highlight and loads the
	/// chosen branch's data for the current stage.
	/// </summary>
	private void OnClickTrickOcc(GameObject go)
	{
		this.ChangeSkillAndReward (true);
		
		if (this.lastClickTrickOccList != null)
		{
			this.lastClickTrickOccList.transform.FindChild("Trick_Bright").gameObject.SetActive(false);
		}
		
		
		go.transform.FindChild("Trick_Bright").gameObject.SetActive(true);
		this.lastClickTrickOccList = go;

		GetBasicsOcc(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);


		int index = 0;
		// "Trick01" becomes "1" and then index 0 (left), and "Trick02" becomes index 1 (right). If
		// a name does not parse, nothing changes beyond the highlight.
		if (int.TryParse(go.name.Replace("Trick0", ""), out index))
		{
			OccupationInfo OccInfo = InfoMgr<OccupationInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
			OccupationInfo basicsOcc = this.GetBasicsOcc(OccInfo.occId);

			index -- ;
			this.selectOccIndex = index;
			
			// At stage 1 only the first transfer exists, so the index is forced to 0 and
			// targetOccId becomes that transfer, which OnClick_Btn_OK then sends as a change.
			if (this.selecetGrade == 1)
			{
				this.selectOccIndex = 0;
				OccupationInfo occupationInfo = InfoMgr<OccupationInfo>.Instance.GetInfo(basicsOcc.transfer[0]);
				this.SetUIData(occupationInfo);
				this.targetOccId = occupationInfo.occId;
			}
			else
			{
				// At later stages the branch's stage record is shown, and targetOccId stays the
				// current occupation, so OnClick_Btn_OK sends only an upgrade.
				OccupationInfo occupationInfo = InfoMgr<OccupationInfo>.Instance.GetInfo(basicsOcc.transfer[this.selectOccIndex]);
				OccupationStageInfo occupationStageInfo = GetOccGrade(basicsOcc.transfer[this.selectOccIndex], this.selecetGrade);
				this.SetUIData(occupationStageInfo);
				this.targetOccId = Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation;
			}

			// isShowOk becomes true when a non-base hero has already reached the viewed stage. The
			// OK button then shows only for the left branch on an unreached stage, overriding what
			// SetUIData's SetUICondition set.
			bool isShowOk = false;
			if (OccInfo.baseOcc != 1)
			{
				if (this.selecetGrade <= Singleton<MiracleHero>.Instance.OnLineHeroRole.occupationGrade)
				{
					isShowOk = true;
				}
			}
			this.Btn_OK.gameObject.SetActive(!isShowOk && index == 0);
			if(this.Label_TransTips != null)
			{
				this.Label_TransTips.gameObject.SetActive(!(index == 0));
			}
		}
	}
	/// <summary>
	/// Handles a stage click: moves the stage highlight, restores the old button's sprite and loads
	/// the new stage.
	/// </summary>
	private void OnClicktransferStep(GameObject go)
	{
		this.ChangeSkillAndReward (true);
		
		if (this.lastClicktransferStepList != null)
		{
			this.lastClicktransferStepList.transform.FindChild("BtnNum01_Bright").gameObject.SetActive(false);
			this.RefershPagingBtn(this.lastClicktransferStepList);
			
		}
		
		
		go.transform.FindChild("BtnNum01_Bright").gameObject.SetActive(true);
		
		
		// "Paging_Common02" yields 2; a name that does not parse leaves selecetGrade as it was and
		// skips RefershChangeGrade.
		string index = go.name.Replace("Paging_Common0", "");
		int i = 1;
		if(int.TryParse(index, out i))
		{
			this.selecetGrade = i;
			this.RefershChangeGrade(this.selecetGrade);
		}

		this.lastClicktransferStepList = go;
		// Ending with a click on the first branch means a stage click always shows the left
		// branch, replacing the branch that RefershChangeGrade picked.
		if(this.TrickOccList.Count > 0)
		{
			this.OnClickTrickOcc(this.TrickOccList[0]);
		}

		
	}

	private void OnClickSkillIListItem(GameObject go)
	{
		// Clicking the item already selected does nothing, so the skill panel is not refilled.
		if (this.lastOnClickSkillIListItem == go)
		{
			return;
		}
		if (this.lastOnClickSkillIListItem != null)
		{
			this.lastOnClickSkillIListItem.transform.FindChild("Sprite_select").gameObject.SetActive(false);
		}

		this.lastOnClickSkillIListItem = go;
		this.lastOnClickSkillIListItem.transform.FindChild("Sprite_select").gameObject.SetActive(true);

		// SetUISkill names each item with its skill id; int.Parse throws on any other name.
		int skillId = int.Parse( go.name );
		SkillInfo skillinfo = InfoMgr<SkillInfo>.Instance.GetInfo( skillId );
		// The strong-info id is the skill id times 1000 plus 1, so skill 205 looks up 205001.
		int skillstronginfoid = skillId * 1000 + 1;
		SkillStrongInfo skillstronginfo = InfoMgr<SkillStrongInfo>.Instance.GetInfo( skillstronginfoid );
		if (skillstronginfo != null)
		{
			this.Label_SkillName.text = Singleton<MiracleLanguageManager>.Instance.GetText(skillstronginfo.name);
			this.Label_Consume.text = Singleton<MiracleLanguageManager>.Instance.GetText(skillstronginfo.desc1, skillinfo != null ? skillinfo.costMana : 0);
			// Cooldown and distance are scaled by 0.001, so 1500 shows as 1.5; without a
			// SkillInfo, mana, cooldown and distance show 0.
			this.Label_CD.text = Singleton<MiracleLanguageManager>.Instance.GetText(skillstronginfo.desc2, skillinfo != null ? skillinfo.coldtime * 0.001f : 0);
			this.Label_Consume1.text = Singleton<MiracleLanguageManager>.Instance.GetText(skillstronginfo.desc3, skillinfo != null ? skillinfo.distance * 0.001f :0);
			this.Label_Detail.text = Singleton<MiracleLanguageManager>.Instance.GetText(skillstronginfo.Desc);
			// Shows the skill panel; most other clicks in this class switch back to the reward
			// panel.
			this.ChangeSkillAndReward (false);
		}
		else
		{
			DebugUtil.LogError("Can't find skill Strong Info ,Skill id = " + skillstronginfoid);
		}
		
	}


	private void OnDragAvatar(GameObject go, Vector2 delta)
	{
		this.ChangeSkillAndReward (true);
		Miracle3DUIModelManager.Instance.OnDrag(delta);
	}

	/// <summary>
	/// Runs the requirement checks again for the current selection; when neither info is set,
	/// nothing changes.
	/// </summary>
	private void OnMiracleRoleLevelEvt(object sender, MiracleRoleLevelEvt evt)
	{
		if (this.selectOccupationInfo != null)
		{
			SetUICondition(this.selectOccupationInfo.needLevel, this.selectOccupationInfo.needGold, this.selectOccupationInfo.needTask, this.selecetGrade, this.selectOccupationInfo.needpower);
		}
		else if (this.selectOccupationStageInfo != null)
		{
			SetUICondition(this.selectOccupationStageInfo.needLevel, this.selectOccupationStageInfo.needGold, this.selectOccupationStageInfo.needTask, this.selecetGrade, this.selectOccupationStageInfo.needpower);
		}		
	}

	/// <summary>
	/// Passes nulls, which OnMiracleRoleLevelEvt never reads.
	/// </summary>
	private void OnMiracleNewGuideEvt(object sender, MiracleNewGuideEvt evt)
	{
		this.OnMiracleRoleLevelEvt(null, null);
	}

	private void RefershGrade()
	{
		for (int i = 0; i < this.transferStepList.Count; i ++)
		{
			this.RefershPagingBtn(this.transferStepList[i].gameObject);
		}
	}

	/// <summary>
	/// Base-occupation heroes see every stage button as inactive; others see buttons up to their
	/// grade as active. At grade 2 with three buttons, buttons 1 and 2 get UI_SpecialBtn1_2 and the
	/// activation label, and button 3 gets UI_SpecialBtn1_1.
	/// </summary>
	private void RefershPagingBtn(GameObject go)
	{
		string index = go.name.Replace("Paging_Common0", "");
		int i = 1;
		if(int.TryParse(index, out i))
		{
			bool isActice = false;
			OccupationInfo OccInfo = InfoMgr<OccupationInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
			if (OccInfo.baseOcc != 1)
			{
				isActice = i <= Singleton<MiracleHero>.Instance.OnLineHeroRole.occupationGrade;
			}
			go.GetComponent<UISprite>().spriteName = isActice ? "UI_SpecialBtn1_2" : "UI_SpecialBtn1_1";
			go.transform.FindChild("Label_Activation").gameObject.SetActive(isActice);
		}
		else
		{
			DebugUtil.LogError("命名错误：" + go.name);
		}
	}



	/// <summary>
	/// true shows the reward panel and false the skill introduction; exactly one of the two is
	/// visible afterwards.
	/// </summary>
	public void ChangeSkillAndReward (bool isReward = false)
	{
		this.Panel_SkillIntro.SetActive (!isReward);
		this.Panel_TransferIntro.SetActive (isReward);
	}

	public void ResetUI()
	{
		this.spriteDimensional_Detail.spriteName = string.Empty;
		this.selectOccupationStageInfo = null;
		this.lastOnClickSkillIListItem = null;
		// The preview stays hidden until SetUIRole shows it, either at once on a cache hit or in
		// the model-creation callback.
		this.texture.gameObject.SetActive(false);

		this.Label_SkillName.text = string.Empty;
		this.Label_Consume.text = string.Empty;
		this.Label_CD.text = string.Empty;
		this.Label_Consume1.text = string.Empty;
		this.Label_Detail.text = string.Empty;
		
		this.skillArrow01.SetActive(false);
		this.skillArrow02.SetActive(false);

		this.Label_Tips_transferToRole.SetActive(false);
		
		this.selectOccupationInfo = null;

		this.Reward02.gameObject.SetActive(false);
		this.SkillICON_GiveSkill.gameObject.SetActive(false);
		// The OK button is made visible and the tips label hidden here; SetUICondition and
		// OnClickTrickOcc later decide both.
		this.Btn_OK.gameObject.SetActive(true);
		if(this.Label_TransTips != null)
		{
			this.Label_TransTips.gameObject.SetActive (!this.Btn_OK.gameObject.activeSelf);
		}

		// Hiding the gift icons and clearing their item and wing data keeps a stale icon from
		// opening the previous stage's item.
		foreach (UISprite item in this.EquipICON_GiveEquip)
		{
			item.gameObject.SetActive(false);
			MiracleUITransferGiveItem equip = item.gameObject.GetComponent<MiracleUITransferGiveItem>();
			if ( equip != null)
			{
				equip.itemInfo = null;
				equip.wingInfo = null;
			}
		}
		
	}
	

	/// <summary>
	/// Loads the given stage for the hero's base-occupation group: at stage 1 the first transfer's
	/// record, at later stages the stage record of the selected branch.
	/// </summary>
	public void RefershChangeGrade(int selecetGrade)
	{
		OccupationInfo currentOccInfo = InfoMgr<OccupationInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
		OccupationInfo basicsOccInfo = this.GetBasicsOcc(currentOccInfo.occId);
		
		for (int i = 0; i < this.TrickOccList.Count; i ++)
		{
			// Stage 1 has no branch choice, so the branch buttons are hidden.
			this.TrickOccList[i].gameObject.SetActive(selecetGrade != 1);
		}
		if (selecetGrade == 1)
		{
			this.selectOccIndex = 0;
			OccupationInfo occupationInfo = InfoMgr<OccupationInfo>.Instance.GetInfo(basicsOccInfo.transfer[0]);

			this.OnClickTrickOccState(this.TrickOccList[0]);
			
			this.SetUIData(occupationInfo);
		}
		else
		{
			// Later stages need basicsOccInfo.transfer to hold at least two ids and TrickOccList
			// to hold two buttons; both branch buttons are labelled with the two occupation names.
			OccupationInfo occupationInfoLeft = InfoMgr<OccupationInfo>.Instance.GetInfo(basicsOccInfo.transfer[0]); 
			OccupationInfo occupationInfoRight = InfoMgr<OccupationInfo>.Instance.GetInfo(basicsOccInfo.transfer[1]);
			OccupationStageInfo occupationStageInfoLeft = GetOccGrade(basicsOccInfo.transfer[0], selecetGrade);
			OccupationStageInfo occupationStageInfoRight = GetOccGrade(basicsOccInfo.transfer[1], selecetGrade);
			
			string left = Singleton<MiracleLanguageManager>.Instance.GetText(occupationInfoLeft.nameId);
			string right = Singleton<MiracleLanguageManager>.Instance.GetText(occupationInfoRight.nameId);
			this.TrickOccList[0].transform.FindChild("Label").GetComponent<UILabel>().text = left;
			this.TrickOccList[0].transform.FindChild("Trick_Bright/Label").GetComponent<UILabel>().text = left;
			this.TrickOccList[1].transform.FindChild("Label").GetComponent<UILabel>().text = right;
			this.TrickOccList[1].transform.FindChild("Trick_Bright/Label").GetComponent<UILabel>().text = right;
			
			// Keeps the previous branch choice when the stage changes; OnClicktransferStep then
			// clicks the first branch after this method returns.
			if (this.selectOccIndex == 0)
			{
				this.OnClickTrickOccState(this.TrickOccList[0]);
				this.SetUIData(occupationStageInfoLeft);
			}
			else
			{
				this.OnClickTrickOccState(this.TrickOccList[1]);
				this.SetUIData(occupationStageInfoRight);
			}
		}

		this.ChangeSkillAndReward (true);
	}

	/// <summary>
	/// Fills the whole panel from an occupation record, for stage 1. ResetUI runs first so nothing
	/// from the previous selection stays visible.
	/// </summary>
	public void SetUIData(OccupationInfo info)
	{
		this.ResetUI();
		this.selectOccupationInfo = info;
		this.SetUISkill(info.skills);
		this.SetUICondition(info.needLevel, info.needGold, info.needTask, this.selecetGrade, info.needpower);

		// attr and attrValue are parallel arrays. Zero ids are skipped, and a repeated non-zero id
		// makes Dictionary.Add throw.
		Dictionary<int, int> attrDic = new Dictionary<int, int>();
		int index = 0;
		for (index = 0; index < info.attr.Length; index ++)
		{
			if (info.attr[index] != 0)
			{
				attrDic.Add(info.attr[index], info.attrValue[index]);
			}
		}
		SetUIAttr(attrDic);
		
		// uiLine3 must be an integer text id; int.Parse throws otherwise.
		this.Reward03_Label_Title.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(int.Parse(info.uiLine3));
		
		
		// A gift skill replaces the item gifts: when openSkill is non-zero, suits and wing are not
		// shown. Otherwise up to two suits fill the icons, and a wing takes the next hidden icon.
		if (info.openSkill != 0)
		{
			this.SetGiveSkill(info.openSkill);
		}
		else
		{
			List<int> itemIdList = new List<int> ();
			if (info.giveSuit1 != 0)
			{
				itemIdList.Add(info.giveSuit1);
			}
			if (info.giveSuit2 != 0)
			{
				itemIdList.Add(info.giveSuit2);
			}   
			if (itemIdList.Count != 0)
			{
				this.SetUISuit(itemIdList);
			}
			
			if (info.giveWing != 0)
			{
				this.SetUIWing(info.giveWing);
			}		
		}
		
		
		// "12;34" splits into two parts, which shows Reward02 and puts Reward03 at its origin. An
		// empty string splits into one part, so Reward02 stays hidden and Reward03 moves up 50.
		List<string> line2List = new List<string>();
		line2List.AddRange(info.uiLine2.Split(';'));
		if (line2List.Count == 2)
		{
			this.SetUILine2(line2List);
			this.Reward02.gameObject.SetActive(true);
			this.Reward03.transform.localPosition = Vector3.zero;
		}
		else
		{
			this.Reward03.transform.localPosition = new Vector3(0, 50, 0);
		}
		
		this.SetPowerView(info.powerView);
		this.SetUIRole(info.occId, info.transferShow);
		// The transfer tip shows only when both the viewed stage and the hero's grade are above 1.
		this.Label_Tips_transferToRole.SetActive(this.selecetGrade > 1 && Singleton<MiracleHero>.Instance.OnLineHeroRole.occupationGrade > 1);
	}
	
	/// <summary>
	/// Same steps as the OccupationInfo overload, but for a later stage's record; it uses
	/// info.occupation for the model and a 58 offset for Reward03.
	/// </summary>
	public void SetUIData(OccupationStageInfo info)
	{
		this.ResetUI();
		this.selectOccupationStageInfo = info;
		this.SetUISkill(info.skills);
		this.SetUICondition(info.needLevel, info.needGold, info.needTask, this.selecetGrade, info.needpower);

		Dictionary<int, int> attrDic = new Dictionary<int, int>();
		int index = 0;
		for (index = 0; index < info.attr.Length; index ++)
		{
			if (info.attr[index] != 0)
			{
				attrDic.Add(info.attr[index], info.attrValue[index]);
			}
		}
		SetUIAttr(attrDic);
		
		this.Reward03_Label_Title.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(int.Parse(info.uiLine3));

		
		if (info.openSkill != 0)
		{
			this.SetGiveSkill(info.openSkill);
		}
		else
		{
			List<int> itemIdList = new List<int> ();
			if (info.giveSuit1 != 0)
			{
				itemIdList.Add(info.giveSuit1);
			}
			
			if (info.giveSuit2 != 0)
			{
				itemIdList.Add(info.giveSuit2);
			}

			if (itemIdList.Count != 0)
			{
				this.SetUISuit(itemIdList);
			}
			
			if (info.giveWing != 0)
			{
				this.SetUIWing(info.giveWing);
			}		
		}
		
		
		List<string> line2List = new List<string>();
		line2List.AddRange(info.uiLine2.Split(';'));
		if (line2List.Count == 2)
		{
			this.SetUILine2(line2List);
			this.Reward02.gameObject.SetActive(true);
			this.Reward03.transform.localPosition = Vector3.zero;
			
		}
		else
		{
			this.Reward03.transform.localPosition = new Vector3(0, 58, 0);
		}
		
		this.SetPowerView(info.powerView);
		this.SetUIRole(info.occupation, info.transferShow);
		this.Label_Tips_transferToRole.SetActive(this.selecetGrade > 1 && Singleton<MiracleHero>.Instance.OnLineHeroRole.occupationGrade > 1);
	}

	public void SetPowerView(string spName)
	{
		this.spriteDimensional_Detail.spriteName = spName;
	}

	public int lastoccId = 0;
	public string lasttransferShow;

	/// <summary>
	/// Builds the preview from a string such as "1:1001:3|3:2001#5:2": site 1 wears item 1001 at
	/// enhance 3, site 3 wears item 2001 at enhance 0, and the wing is id 5 at level 2.
	/// </summary>
	public void SetUIRole(int occ, string itemStrs)
	{
		// Same occupation and same string as the last call: the current model is kept and only the
		// texture is shown again.
		if ( this.lastoccId == occ && this.lasttransferShow == itemStrs)
		{
			this.texture.gameObject.SetActive(true);
			return;
		}
		this.lastoccId = occ;
		this.lasttransferShow = itemStrs;
		// A string without '#' makes the [1] index throw, and a wing part without ':' makes
		// wingLevel[1] throw.
		var wearItemStrs = itemStrs.Split('#')[0];
		var wearItemSplitStrArr = wearItemStrs.Split('|');
		var wingInfoStrs = itemStrs.Split('#')[1];
		var wingLevel = wingInfoStrs.Split(':');

		Dictionary<uint, RankRoleBody> usedBodyItem = new Dictionary<uint, RankRoleBody>();
		int index = 0;
		foreach(var str in wearItemSplitStrArr)
		{
			index ++;
			var currentItemTable = str.Split(':');
			var itemSite = uint.Parse(currentItemTable[0]);
			var itemInfoId = 0;
			uint enhancelvl = 0;
			// Only the item id and enhance level are guarded: a bad value there is logged with its
			// entry number and stays 0. A bad site number is parsed outside the try and throws.
			try
			{
				if (currentItemTable.Length > 1)
				{
					itemInfoId = int.Parse(currentItemTable[1]);
				}
				
				if (currentItemTable.Length > 2)
				{
					enhancelvl = uint.Parse(currentItemTable[2]);
				}
			}
			catch (Exception e)
			{
				DebugUtil.LogError(occ + "转职表字符串配置错误：" + itemStrs + " errorindex:" + index + "---" + e.Message);
			}
			

			// When a site repeats, the first entry is kept and the repeat is logged.
			if (usedBodyItem.ContainsKey(itemSite))
			{
				DebugUtil.LogError("已有该位置的装备：" + itemSite);
				continue;
			}
			else
			{
				usedBodyItem.Add(itemSite, new RankRoleBody(){pos = itemSite,infoId = itemInfoId,enhancelvl = enhancelvl});
			}
		}

		// Every position in this list gets an entry, with infoId 0 when the string gives none, in
		// this fixed order. Sites the string names but this list lacks are left out of the model.
		List<BodyPosition> bodyPostionList = new List<BodyPosition>{
			BodyPosition.BodyPosition_Head, 
			BodyPosition.BodyPosition_Neck, 
			BodyPosition.BodyPosition_Armor, 
			BodyPosition.BodyPosition_WeaponLeft, 
			BodyPosition.BodyPosition_WeaponRight,
			BodyPosition.BodyPosition_Hand,
			BodyPosition.BodyPosition_RingLeft,
			BodyPosition.BodyPosition_RingRight,
			BodyPosition.BodyPosition_Leg,
			BodyPosition.BodyPosition_Boot,
			BodyPosition.BodyPosition_Face
		};

		
		List<RankRoleBody> currentBodyList = new List<RankRoleBody>();
		RankWingData rankWingData = new RankWingData(){
			wingId = int.Parse(wingLevel[0]),
			level = int.Parse(wingLevel[1])
		};
		
		foreach(BodyPosition bp in bodyPostionList)
		{
			uint bpIndex = (uint)bp;
			if (!usedBodyItem.ContainsKey(bpIndex))
			{
				usedBodyItem.Add(bpIndex, new RankRoleBody(){pos = bpIndex, infoId = 0});
			}
			currentBodyList.Add(usedBodyItem[bpIndex]);
		}

		// The old model is destroyed before the new one is requested. The callback places it by
		// occupation and shows the texture once it exists.
		Miracle3DUIModelManager.Instance.Destroy3DModel();
		Miracle3DUIModelManager.Instance.CreateTransferRole3DModel(
			occ, 
			rankWingData, 
			currentBodyList,
			false,
			delegate()
			{
				if (Miracle3DUIModelManager.Instance.m_model != null)
				{
					Miracle3DUIModelManager.Instance.m_model.transform.localPosition = GetModelPosByOcc(occ);
					Miracle3DUIModelManager.Instance.m_model.transform.localRotation = GetModelRosByOcc(occ);
				}

				if (this.texture != null)
				{
					this.texture.gameObject.SetActive(true);
				}


			});
	}

	/// <summary>
	/// The nine listed occupations all get the same tilt; any other id keeps the identity rotation.
	/// </summary>
	public Quaternion GetModelRosByOcc(int occ)
	{
		Quaternion rot = Quaternion.identity;

		switch ((MiracleEnumType.OccupationType)occ)
		{
			case MiracleEnumType.OccupationType.Soldier:
			case MiracleEnumType.OccupationType.Fighter:
			case MiracleEnumType.OccupationType.Warrior:
				rot = Quaternion.Euler(12, -12, -2.5f);
				break;
			case MiracleEnumType.OccupationType.Mage:
			case MiracleEnumType.OccupationType.Wizard:
			case MiracleEnumType.OccupationType.ArchMage:
				rot = Quaternion.Euler(12, -12, -2.5f);
				break;
			case MiracleEnumType.OccupationType.Hunter:
			case MiracleEnumType.OccupationType.Ranger:
			case MiracleEnumType.OccupationType.Soul:
				rot = Quaternion.Euler(12, -12, -2.5f);
				break;
			default:
				break;
		}
		return rot;
	}
	
	/// <summary>
	/// The first three listed occupations sit 0.1 back on Z, the next six 0.05, and any other id
	/// stays at the origin.
	/// </summary>
	public Vector3 GetModelPosByOcc(int occ)
	{
		Vector3 pos = Vector3.zero;
		switch ((MiracleEnumType.OccupationType)occ)
		{
			case MiracleEnumType.OccupationType.Soldier:
			case MiracleEnumType.OccupationType.Fighter:
			case MiracleEnumType.OccupationType.Warrior:
				pos = new Vector3(0, 0, -0.1f);
				break;
			case MiracleEnumType.OccupationType.Mage:
			case MiracleEnumType.OccupationType.Wizard:
			case MiracleEnumType.OccupationType.ArchMage:
				pos = new Vector3(0, 0, -0.05f);
				break;
			case MiracleEnumType.OccupationType.Hunter:
			case MiracleEnumType.OccupationType.Ranger:
			case MiracleEnumType.OccupationType.Soul:
				pos = new Vector3(0, 0, -0.05f);
				break;
			default:
				break;
		}
		return pos;
	}
	

	/// <summary>
	/// Rebuilds the skill grid from ids separated by ';'. The arrows and drag scrolling turn on
	/// only when the string holds more than five ids, counting ids that are later skipped.
	/// </summary>
	public void SetUISkill(string skillIdStr)
	{
		var skillId = skillIdStr.Split(';');
		// Old items are destroyed first; the template is safe from this because Init moved it out
		// of the grid.
		NGUITools.DestroyChildren(this.skillGrid.transform);
		bool isShow = skillId.Length > 5;
		this.skillArrow01.SetActive(isShow);
		this.skillArrow02.SetActive(isShow);			

		foreach (var skillIdStr1 in skillId) 
		{
			// Each id maps to strong-info id × 1000 + 1; an id with no record is logged and gets
			// no item.
			int skillstronginfoid = int.Parse(skillIdStr1) * 1000 + 1;
			SkillStrongInfo skillstronginfo = InfoMgr<SkillStrongInfo>.Instance.GetInfo( skillstronginfoid );
			if (skillstronginfo == null)
			{
				DebugUtil.LogError("Can't find skill Strong Info ,Skill id = " + skillstronginfoid);
				continue;
			}
			GameObject item = NGUITools.AddChild(this.skillGrid.gameObject, this.prefabSkillListItem);

			UIDragScrollView dragScrollView = item.GetComponent<UIDragScrollView>();
			dragScrollView.enabled = isShow;
			UISprite skillIconSpite = item.transform.FindChild("Sprite").GetComponent<UISprite>();
			skillIconSpite.spriteName = skillstronginfo.skillIcon;
			// The item is named with its skill id so OnClickSkillIListItem can parse it back.
			item.name = skillIdStr1.ToString();
			item.SetActive(true);

			UIEventListener.Get(item).onClick = OnClickSkillIListItem;
		}	
		
		// Lays the items out and scrolls back to the start after the rebuild.
		this.skillGrid.Reposition();
		this.skillView.ResetPosition();
	}

	/// <summary>
	/// Hides the four attribute labels, then shows and formats only those whose type is in attrDic;
	/// other attribute types are ignored.
	/// </summary>
	public void SetUIAttr( Dictionary<int, int> attrDic )
	{
		foreach (KeyValuePair<AttrType,UILabel> item in this.attrLabelDic)
		{
			item.Value.gameObject.SetActive(false);
		}

		foreach (KeyValuePair<int, int> item in attrDic)
		{
			AttrType attrType = (AttrType)item.Key;
			if (this.attrLabelDic.ContainsKey(attrType))
			{
				// The label text comes from the language id that ToolHelper gives for the type,
				// formatted with the attribute value.
				int i = Singleton<ToolHelper>.Instance.GetAttrLanId(attrType);
				this.attrLabelDic[attrType].text = Singleton<MiracleLanguageManager>.Instance.GetText(i, item.Value);
				this.attrLabelDic[attrType].gameObject.SetActive(true);
			}
		}

	}

	/// <summary>
	/// Shows the gift skill's icon from strong-info id skillId × 1000 + 1; when no record exists
	/// the icon stays hidden and an error is logged.
	/// </summary>
	private void SetGiveSkill(int skillId)
	{
		int skillstronginfoid = skillId * 1000 + 1;
		SkillStrongInfo skillstronginfo = InfoMgr<SkillStrongInfo>.Instance.GetInfo( skillstronginfoid );
		if (skillstronginfo != null)
		{
			this.SkillICON_GiveSkill.spriteName = skillstronginfo.skillIcon;
			this.SkillICON_GiveSkill.gameObject.SetActive(true);
			return;
		}
		DebugUtil.LogError("Can't find skill Strong Info ,Skill id = " + skillstronginfoid);
	}

	/// <summary>
	/// Reads one part of line2List per label, so the list needs at least as many parts as there are
	/// labels (two); SetUIData calls this only with exactly two.
	/// </summary>
	private void SetUILine2(List<string> line2List)
	{
		for (int i = 0; i < this.line2LabelList.Count; i ++)
		{
			this.line2LabelList[i].text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(int.Parse(line2List[i]));
		}
	}

	/// <summary>
	/// Ids past the third icon are ignored. An id missing from ItemInfo leaves its icon hidden, so
	/// an unknown first suit leaves icon 0 free and SetUIWing may place the wing there.
	/// </summary>
	private void SetUISuit(List<int> itemIdList)
	{
		for (int i = 0; i < itemIdList.Count; i ++)
		{
			if (i < this.EquipICON_GiveEquip.Count)
			{
				int itemId = itemIdList[i]; 
				if (InfoMgr<ItemInfo>.Instance.InfoDic.ContainsKey(itemId))
				{
					ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemId);
					Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(itemInfo, EquipICON_GiveEquip[i], 0);
					EquipICON_GiveEquip[i].spriteName = itemInfo.icon;
					EquipICON_GiveEquip[i].gameObject.SetActive(true);
					Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUITransferGiveItem>(EquipICON_GiveEquip[i].gameObject).itemInfo = itemInfo;
				}
			}
		}
		
	}

	/// <summary>
	/// Puts the wing in the first hidden icon and stops there; if the id is unknown or all three
	/// icons are in use, nothing is shown.
	/// </summary>
	private void SetUIWing(int wingId)
	{
		if (InfoMgr<WingInfo>.Instance.InfoDic.ContainsKey(wingId))
		{
			for (int i = 0; i < this.EquipICON_GiveEquip.Count; i ++)
			{
				if (!this.EquipICON_GiveEquip[i].gameObject.activeSelf)
				{
					this.EquipICON_GiveEquip[i].gameObject.SetActive(true);
					WingInfo wingInfo = InfoMgr<WingInfo>.Instance.InfoDic[wingId];
					this.EquipICON_GiveEquip[i].spriteName = InfoMgr<WingInfo>.Instance.InfoDic[wingId].wingicon;
					Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUITransferGiveItem>(EquipICON_GiveEquip[i].gameObject).wingInfo = wingInfo;
					return;
				}
			}
		}
	}

	/// <summary>
	/// Sets the requirement marks, labels and OK button state for a stage. lv, coid, taskId and
	/// needPower are the stage's requirements, and grade is the stage being viewed.
	/// </summary>
	private void SetUICondition(int lv, int coid, int taskId, int grade, int needPower)
	{
		bool isAlwaysFalse = false;
		bool isAlwaysTrue = false;
		bool isShowOkButton = false; 
		if (Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation == 1)
		{
			isShowOkButton = true;
		}
		else if (Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation > 1)
		{
			isShowOkButton = grade > Singleton<MiracleHero>.Instance.OnLineHeroRole.occupationGrade;
		}

		OccupationInfo OccInfo = InfoMgr<OccupationInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
		// Two flags override the real checks. Already reached (grade ≤ hero grade) shows every
		// mark met; too far ahead (base occupation at grade > 1, or grade > hero grade + 1) shows
		// none met. For example, a non-base hero at grade 2 gets stage 2 all met, stage 3 checked
		// for real, and stage 4 none met.
		if (OccInfo.baseOcc == 1)
		{
			if (grade > 1)
			{
				isAlwaysTrue = true;
			}
		}
		else
		{
			if (grade > Singleton<MiracleHero>.Instance.OnLineHeroRole.occupationGrade + 1)
			{
				isAlwaysTrue = true;
			}

			if (grade <= Singleton<MiracleHero>.Instance.OnLineHeroRole.occupationGrade)
			{
				isAlwaysFalse = true;
			}
		}
		
		// The real checks: level, coin (coid cast to uint), completed task and battle point
		// against the stage's requirements.
		bool c1 = Singleton<MiracleHero>.Instance.OnLineHeroRole.level >= lv;
		bool c2 = Singleton<MiracleHero>.Instance.OnLineHeroRole.coin >= (uint)coid;
		bool c3 = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.completeTasks.Contains(taskId);
		bool c4 = Singleton<MiracleHero>.Instance.OnLineHeroRole.battlepoint >= needPower;

		bool c7 = false;
		// c7 (all four met, and neither override set) enables the button's collider, gives it the
		// normal atlas and turns on its particle; otherwise the button is grayed out and
		// unclickable.
		if (c1 && c2  && c3 && c4)
		{
			c7 = true;
		}
		if (isAlwaysFalse || isAlwaysTrue)
		{
			c7 = false;
		}
		if (isAlwaysFalse)
		{
			c1 = true;
			c2 = true;
			c3 = true;
			c4 = true;
		}
		if (isAlwaysTrue)
		{
			c1 = false;
			c2 = false;
			c3 = false;
			c4 = false;
		}

		UISprite mark = this.ConditionGoList[0].transform.FindChild("Mark").GetComponent<UISprite>();
		mark.gameObject.SetActive(c1);
		mark.MarkAsChanged();

		mark = this.ConditionGoList[1].transform.FindChild("Mark").GetComponent<UISprite>();
		mark.gameObject.SetActive(c2);
		mark.MarkAsChanged();

		mark = this.ConditionGoList[2].transform.FindChild("Mark").GetComponent<UISprite>();
		mark.gameObject.SetActive(c3);
		mark.MarkAsChanged();

		mark = this.ConditionGoList[3].transform.FindChild("Mark").GetComponent<UISprite>();
		mark.gameObject.SetActive(c4);
		mark.MarkAsChanged();

		// Each label is formatted from a language text id with its value, then reactivated through
		// ActiveGo; the third row's text takes grade as its value.
		UILabel label = this.ConditionGoList[0].transform.FindChild("Label_Condition").GetComponent<UILabel>();
		label.text = Singleton<MiracleLanguageManager>.Instance.GetText(733, lv);
		label.MarkAsChanged();
		this.ActiveGo(label);

		label = this.ConditionGoList[1].transform.FindChild("Label_Condition").GetComponent<UILabel>();
		label.text = Singleton<MiracleLanguageManager>.Instance.GetText(736, Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.coinItemId, coid));
		label.MarkAsChanged();
		this.ActiveGo(label);

		label = this.ConditionGoList[2].transform.FindChild("Label_Condition").GetComponent<UILabel>();
		label.text = Singleton<MiracleLanguageManager>.Instance.GetText(734, grade);
		label.MarkAsChanged();
		this.ActiveGo(label);


		// The battle-point row shows only when the stage needs power; otherwise it is hidden.
		if (needPower > 0)
		{
			label = this.ConditionGoList[3].transform.FindChild("Label_Condition").GetComponent<UILabel>();
			label.text = Singleton<MiracleLanguageManager>.Instance.GetText(735, needPower);
			label.MarkAsChanged();
			this.ActiveGo(label);
			this.ConditionGoList[3].gameObject.SetActive(true);
		}
		else
		{
			this.ConditionGoList[3].gameObject.SetActive(false);
		}

		// label's grandparent is the Condition container shared by all rows, so this switches the
		// whole block off and on again.
		label.transform.parent.parent.gameObject.SetActive(false);
		label.transform.parent.parent.gameObject.SetActive(true);
		
		this.Btn_OK.gameObject.SetActive(isShowOkButton);
		if (c7)
		{
			this.Btn_OK.gameObject.GetComponent<BoxCollider>().enabled = true;
			this.Btn_OK.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(this.Btn_OK.atlas);
		}
		else
		{
			this.Btn_OK.gameObject.GetComponent<BoxCollider>().enabled = false;
			this.Btn_OK.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(this.Btn_OK.atlas);
		}
		this.Btn_OK_Particle.SetActive(c7);

		if (!isAlwaysFalse)
		{
			this.Label_TransTips.gameObject.SetActive(false);
		}

		// The tips label shows only while the right branch is highlighted. In that case a hero
		// with occupation id above 1 loses the OK button, and the tip names the first transfer of
		// the selected stage's occupation.
		bool isShowTrickTile = this.TrickOccList[1].transform.FindChild("Trick_Bright").gameObject.activeSelf;
		this.Label_TransTips.gameObject.SetActive(isShowTrickTile);
		this.Label_TransTips.text = string.Empty;
		if (isShowTrickTile)
		{
			if (Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation > 1)
			{
				Btn_OK.gameObject.SetActive(false);
			}

			if (this.selectOccupationStageInfo != null && InfoMgr<OccupationInfo>.Instance.InfoDic.ContainsKey(this.selectOccupationStageInfo.occupation))
			{
				OccupationInfo OccupationInfo = InfoMgr<OccupationInfo>.Instance.InfoDic[this.selectOccupationStageInfo.occupation];
				OccupationInfo = InfoMgr<OccupationInfo>.Instance.InfoDic[OccupationInfo.transfer[0]];
				if (OccupationInfo != null)
				{
					this.Label_TransTips.text = Singleton<MiracleLanguageManager>.Instance.GetText(50016, Singleton<MiracleLanguageManager>.Instance.GetText(OccupationInfo.nameId));
				}
			}
			

		}
		
	}

	/// <summary>
	/// Returns the first record, in dictionary enumeration order, that shares occId's group and has
	/// baseOcc 1. It logs an error and returns null when there is none.
	/// </summary>
	private OccupationInfo GetBasicsOcc(int occId)
	{
		Dictionary<int, OccupationInfo> info = InfoMgr<OccupationInfo>.Instance.InfoDic;
		OccupationInfo occInfo = InfoMgr<OccupationInfo>.Instance.GetInfo(occId);
		foreach (KeyValuePair<int, OccupationInfo> item1 in info)
		{
			if (item1.Value.group == occInfo.group && item1.Value.baseOcc == 1)
			{
				return item1.Value;
			}
		}
		DebugUtil.LogError("未找到基础职业,id：" + occId);
		return null;
	}

	/// <summary>
	/// Scans every stage record for one matching both occupation and stage; it logs an error and
	/// returns null when none matches.
	/// </summary>
	private OccupationStageInfo GetOccGrade(int occId, int grade)
	{
		Dictionary<int, OccupationStageInfo> info = InfoMgr<OccupationStageInfo>.Instance.InfoDic;
		InfoMgr<OccupationStageInfo>.Instance.GetInfo(occId);

		foreach (KeyValuePair<int, OccupationStageInfo> item1 in info)
		{
			if (item1.Value.occupation == occId && item1.Value.stage == grade)
			{
				return item1.Value;
			}
		}
		DebugUtil.LogError("未找到职业进阶  职业id：" + occId + " 阶：" + grade);
		return null;
	}

	/// <summary>
	/// Switching the object off and on makes Unity run OnDisable and then OnEnable on its
	/// components.
	/// </summary>
	private void ActiveGo(MonoBehaviour go)
	{
		go.gameObject.SetActive(false);
		go.gameObject.SetActive(true);
	}
}
