/*
 * Runs the wing upgrade panel for the online hero, with a normal wing page and a second page
 * handed to MiracleUIGodWing. InitInfo must run first: it binds every UI node once, and
 * ShowWingControl, ShowGodOfWing and ShowWingUI all call it before choosing a tab. ReFreshMenu
 * redraws the shown wing: enhance mode below level 10, advance mode at level 10, or a config-only
 * preview for a wing the hero does not own. While it redraws, it records shortages in needItemId,
 * needGlodCount and canAdvance, and the request handlers read those to decide between opening a
 * shop box and sending a network request. Replies come back through EnHanceSuc, ActiveSuc and
 * AdvanceSuc, which re-enable the action button and redraw; EnableBtnCollder re-enables it after 2
 * seconds if no reply has come. Auto enhance is the isNormalStre flag being false, with
 * DelayToStartFast scheduled through Invoke after each success until something stops it.
 */
using UnityEngine;
using System.Collections.Generic;
using Proto;
using Net;
using System;
using System.Linq;


/// <summary>
/// 神戒界面代码
/// </summary>
public class MiracleUIWingControl : MonoBehaviour
{
	/// <summary>
	/// 是否可以主动进阶
	/// </summary>
	bool canAdvance = true;
	/// <summary>
	/// False while auto enhance runs. EnHanceQuickReq flips it; StopStartFastEnhance, advance mode
	/// and a detected shortage put it back to true.
	/// </summary>
	bool isNormalStre = true;
	private Dictionary<int, int> needItemListDic = new Dictionary<int, int>();// 只有一个处于缺少项 itemid count
	/// <summary>
	/// Filled by GetAcitveInfo by splitting the config partIcon string on '#', one icon name per
	/// material slot.
	/// </summary>
	string[] WingAcitveIcon = new string[5];
	/// <summary>
	/// Delay between automatic enhance requests. InitInfo replaces the 1.5 default with a config
	/// value divided by 1000, so a stored 1500 becomes 1.5.
	/// </summary>
	float strengthCDTime = 1.5f;

	/// <summary>
	/// The two page tabs. InitInfo rebuilds the array: index 0 is the normal wing page and index 1
	/// the page shown by WingOfGod.
	/// </summary>
	public GameObject[] m_BtnPages;

	/// <summary>
	/// m_brights, m_btnSprs, m_btnLabs and m_btnTips run parallel to m_BtnPages, so entry i always
	/// belongs to tab i.
	/// </summary>
	GameObject[] m_brights;//按钮高亮
	UISprite[] m_btnSprs;
	UILabel[] m_btnLabs;
	GameObject[] m_btnTips;

	GameObject WingTrans;
	MiracleUIGodWing WingOfGod;
	public MiracleUIWingAcitveMenu menu;
	UITexture textrue;                 //角色模型
	UILabel nameLab;
	UILabel label_BlessingVipTips;   //祝福Vip表现文字
	UILabel[] wingDatasLabsStr;//属性
	GameObject[] addObjs;
	int[] wingAttrID;//属性
	UILabel isHighWingLab;

	UILabel moneyLab;
	UISlider blessSpr;
	GameObject blessThumbObj; //验证图标
	UILabel Lab_Value;

	UISprite strengthenSpr;
	GameObject strengthenLabObj;//强化label
	GameObject advancedLabObj;//进阶label
	GameObject fastStrengthBtn;//一键强化按钮
	UILabel fastStrengthLab;
	GameObject m_progress;
	BoxCollider btnCollder;
	BoxCollider leftCollder;
	BoxCollider rightCollder;
	UIScrollView scroll;

	/// <summary>
	/// Ten star sprites; ShowLevelStar lights the first level of them.
	/// </summary>
	List<GameObject> startsList;//星星
	/// <summary>
	/// Three material slot sprites. Each parent is named "1" to "3", which ShowActiveInfo turns
	/// into a zero-based slot index; itemList_Tip holds the matching tip markers.
	/// </summary>
	List<GameObject> itemList;//进阶材料
	List<GameObject> itemList_Tip;//
	/// <summary>
	/// TurnLeft and TurnRight refuse to act while this is false and clear it themselves, so only
	/// FreshOk allows the next turn.
	/// </summary>
	bool freshOk = false;
	/// <summary>
	/// upWingId and nextWingId are the neighbours of curWingId, taken from the config upRank and
	/// nextRank. A value of 0 or less means there is no neighbour on that side and hides the
	/// matching arrow.
	/// </summary>
	int upWingId;
	int nextWingId;
	int curWingId;
	int cost;
	/// <summary>
	/// Part slot picked through ShowActiveInfo and sent by ActiveReq.
	/// </summary>
	uint acitvePart;//当前想要激活的部件索引
	/// <summary>
	/// Level captured by the last owned-wing refresh. EnHanceSuc compares it with the reloaded
	/// level to tell success from failure.
	/// </summary>
	uint curEnhanceLv;
	/// <summary>
	/// VIP entry used as the threshold by IsVipOpen and RefershViplabel_BlessingVipTips; chosen in
	/// InitInfo.
	/// </summary>
	VipPrivilegeInfo minVipInfo;

	public MiracleWingInfo MyWing {
		get {
			return myWing;
		}
		set {
			myWing = value;
		}
	}

	/// <summary>
	/// Set only by IsMyWing, so every use of myWing depends on IsMyWing having just matched the
	/// shown wing.
	/// </summary>
	MiracleWingInfo myWing;
	WingEnhanceInfo myEnhance;
	/// <summary>
	/// 0 means nothing is short, 3 marks a coin shortage, and any other value is the id of a
	/// missing material. When several things are short, the last one found during a refresh wins.
	/// </summary>
	int needItemId;
	int needGlodCount;

	/// <summary>
	/// Refreshes both tab tips and reports whether either page currently has an upgrade available.
	/// </summary>
	public bool GameUIWingPoint()
	{
		SetState ();
		isUpLevel = ToolHelper.Instance.IsWingCanUPlevel();
		isgodwinguplevel = ToolHelper.Instance.IsGodOfWingCanUplevelUP();
		return isUpLevel || isgodwinguplevel;
	}

	bool haveInit = false;

	UILabel powerLab;

	[HideInInspector]
	public bool IsBagLinkToWing = false;

	/// <summary>
	/// Runs its body once, guarded by haveInit. Every lookup assumes the prefab hierarchy exists
	/// under these exact paths.
	/// </summary>
	public void InitInfo ()
	{
		if (haveInit)
			return;
		var bg = transform.Find ("WingStrengh");
		WingTrans = bg.gameObject;
		nameLab=bg.FindChild("InterFace_Left/UI_WingBG/Lab_WingName").GetComponent<UILabel>() as UILabel;

		isHighWingLab = bg.FindChild("InterFace_Right/UI_WingStrenghBG/TipLab").GetComponent<UILabel>();

		Lab_Value = bg.FindChild("InterFace_Right/UI_WingStrenghBG/UI_BlessingFrame/Lab_Value").GetComponent<UILabel>();
		blessSpr = bg.FindChild("InterFace_Right/UI_WingStrenghBG/UI_BlessingFrame/UI_BlessingLine").GetComponent<UISlider>();
		blessThumbObj = bg.FindChild("InterFace_Right/UI_WingStrenghBG/UI_BlessingFrame/UI_BlessingLine/Sprite").gameObject;
		label_BlessingVipTips = bg.FindChild("InterFace_Right/UI_WingStrenghBG/UI_Blessing/Label").GetComponent<UILabel> ();//祝福Vip表现文字

		moneyLab = bg.Find("InterFace_Right/UI_WingStrenghBG/UI_CoinFrame/Lab_Value").GetComponent<UILabel>() as UILabel;

		strengthenSpr = bg.Find("InterFace_Right/UI_WingStrenghBG/UI_Btn01").GetComponent<UISprite>() as UISprite;
		strengthenLabObj = bg.Find("InterFace_Right/UI_WingStrenghBG/UI_Btn01/Lab_Strengh").gameObject;
		//1键强化
		fastStrengthBtn = bg.Find("InterFace_Right/UI_WingStrenghBG/UI_Btn02").gameObject;
		fastStrengthLab = fastStrengthBtn.transform.Find ("Lab_AutoStrengh").gameObject.GetComponent<UILabel> ();
		UIEventListener.Get (fastStrengthBtn).onClick = EnHanceQuickReq;
		m_progress = bg.FindChild("InterFace_Right/UI_WingStrenghBG/UI_Btn02/Lab_AutoStrengh/Fx_zidongqianghua_01").gameObject;
		// The auto-enhance progress effect gets render queue 3200 so it draws in front of the
		// button sprites.
		SetRenderQueue srq = ToolHelper.Instance.AddComponent<SetRenderQueue>(m_progress);
		srq.isParticle = false;
		srq.SetQueue(3200);
		advancedLabObj = bg.Find("InterFace_Right/UI_WingStrenghBG/UI_Btn01/Lab_Advance").gameObject;

		btnCollder = advancedLabObj.transform.parent.GetComponent<BoxCollider>();

		leftCollder = bg.Find("InterFace_Left/UI_WingBG/UI_TurnLeftBtn").GetComponent<BoxCollider>();
		UIEventListener.Get(leftCollder.gameObject).onClick= TurnLeft;

		rightCollder = bg.Find("InterFace_Left/UI_WingBG/UI_TurnRightBtn").GetComponent<BoxCollider>();
		UIEventListener.Get(rightCollder.gameObject).onClick= TurnRight;

		GameObject eye = bg.Find("InterFace_Left/UI_WingBG/UI_PreviewBtn").gameObject;
		eye.SetActive(false);
		UIEventListener.Get(eye).onClick= EyePreview;

		scroll = bg.Find("InterFace_Left/Drag").GetComponent<UIScrollView>();
		scroll.onDragFinished = OnDragFinish;

		powerLab = bg.Find ("InterFace_Right/UI_WingStrenghBG/Num_Score").GetComponent<UILabel>();

		textrue = scroll.transform.Find("Grid/Item/GameObject").GetComponent<UITexture>() as UITexture;
		//开始拖动
		UIEventListener.Get(textrue.gameObject).onDrag = DragAvatar;
		textrue.mainTexture = Miracle3DUIModelManager.Instance.FindTexture();




		startsList = new List<GameObject>();//星星
		// Stars 1 to 10 are collected and stars 11 to 15 are hidden, so the panel shows at most
		// ten levels.
		for (int i = 1; i < 16; i++) {
			if(i < 11)
				startsList.Add(bg.Find("InterFace_Right/UI_WingStrenghBG/UI_Stars/"+i.ToString()+"/Sprite").gameObject);
			else
				bg.Find ("InterFace_Right/UI_WingStrenghBG/UI_Stars/" + i.ToString ()).gameObject.SetActive (false);
		}
		itemList = new List<GameObject>();//进阶材料
		itemList_Tip = new List<GameObject>();//
		for (int i = 1; i < 4; i++) {
			itemList.Add (bg.Find ("InterFace_Right/UI_WingStrenghBG/UI_ItemBG/ItemS/" + i.ToString () + "/Sprite").gameObject);
			itemList_Tip.Add( bg.Find ("InterFace_Right/UI_WingStrenghBG/UI_ItemBG/ItemS/" + i.ToString () + "/Sprite_Tip").gameObject);
		}
		wingDatasLabsStr=new UILabel[5];
		addObjs = new GameObject[5];
		wingAttrID = new int[5];

		// Only the first entry the WingInfo dictionary enumerates is read. Its attribute ids name
		// the five attribute rows and fill wingAttrID for every wing shown later.
		WingInfo wing = null;
		foreach (var k in InfoMgr<WingInfo>.Instance.InfoDic) {
			wing = k.Value;
			wingAttrID = k.Value.attrId;
			break;
		}

		for(int i=0;i<5;i++){
			var  lab = bg.Find ("InterFace_Right/WingInfoFrame/BasicProperty_BG/Lab/"+(i+1).ToString()).GetComponent<UILabel>();
			// Row captions are surface texts whose ids are the attribute id plus 1000.
			lab.text=Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(wing.attrId[i]+1000);
			wingDatasLabsStr[i]=lab.transform.Find("Label").GetComponent<UILabel>();
			addObjs[i] = lab.transform.Find ("AddObj").gameObject;
		}

		menu = bg.Find ("WingPackage").GetComponent<MiracleUIWingAcitveMenu> ();

		usingTipsObj =  bg.Find("InterFace_Left/UI_WingBG/TipsLogo").gameObject;
		useDimondTipsObj = bg.Find("InterFace_Right/UI_WingStrenghBG/AutoBuy/Sprite").gameObject;
		UIEventListener.Get(bg.Find("InterFace_Right/UI_WingStrenghBG/AutoBuy").gameObject).onClick = OnClickUseDimond;

		strengthCDTime = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(284).constdata) / 1000f;

		//关闭
		UIEventListener.Get(transform.Find ("MainBG/BtnClose").gameObject).onClick=OnClickHiden;
		//防穿透
		UIEventListener.Get(transform.Find ("MainBG/UIShelter").gameObject).onClick = OnClickCloseItemBox;
		haveInit = true;

		// wingstrengfailbessinitAdd is checked for a positive value before minVipInfo is assigned.
		// The else-if therefore never fires, and minVipInfo ends up as the first positive entry in
		// enumeration order.
		var dic = InfoMgr<VipPrivilegeInfo>.Instance.InfoDic;
		foreach (var item in dic) {
			if (item.Value.wingstrengfailbessinitAdd > 0) {
				if (minVipInfo == null) {
					minVipInfo = item.Value;
				} else if (minVipInfo.wingstrengfailbessinitAdd == 0) {
					minVipInfo = item.Value;
				}
			}
		}

		m_BtnPages = new GameObject[2];
		m_brights = new GameObject[2];
		m_btnSprs = new UISprite[2];
		m_btnLabs = new UILabel[2];
		m_btnTips = new GameObject[2];

		// For each tab, the Bright highlight and the tip marker start hidden, and the tab's look
		// follows its function-open state.
		for (var i = 0; i < 2; i++) {
			
			m_BtnPages [i] = this.transform.FindChild ("PagingBtn_Right/"+(i+1)).gameObject;
			if (null != m_BtnPages [i]) {
				
				m_btnSprs [i] = m_BtnPages [i].transform.FindChild ("Mark").GetComponent<UISprite> ();
				m_brights [i] = m_BtnPages [i].transform.FindChild ("BtnNum0"+(i+1)+"_Bright").gameObject;
				m_btnLabs [i] = m_BtnPages [i].transform.FindChild ("Label").GetComponent<UILabel> ();
				m_btnTips [i] = m_BtnPages [i].transform.FindChild ("Sprite").gameObject;
				m_brights[i].SetActive (false);m_btnTips[i].SetActive (false);
				SetBtnPageActive (i);
			}
		}
		// The page starts with the normal wing view active and the second page hidden.
		var God = transform.Find ("WingofGod");
		WingOfGod = ToolHelper.Instance.GetComponentNeed<MiracleUIGodWing>(God.gameObject);
		WingTrans.SetActive (true);
		WingOfGod.gameObject.SetActive (false);
	}

	/// <summary>
	/// Tab clicks are wired here, so m_BtnPages must already be filled by InitInfo by the time
	/// Unity calls Start.
	/// </summary>
	public void Start () {
		RefershViplabel_BlessingVipTips ();
		for (int i = 0; i < m_BtnPages.Length; i++) {
			UIEventListener.Get (m_BtnPages [i].gameObject).onClick = ClickPageEvt;
		}
	}

	/// <summary>
	/// Finds the tab index by reference first and falls back to a name match, so any object named
	/// like a tab selects that tab.
	/// </summary>
	public void ClickPageEvt(GameObject go)
	{
		int i = Array.IndexOf (m_BtnPages, go);
		if (i == -1) {
			for (int j = 0; j < m_BtnPages.Length; j++) {
				if (m_BtnPages [j].gameObject.name.Equals (go.name)) {
					i = j;
					break;
				}
			}
		}
		if (i == -1) {
			return;
		}
		switch (i) {
		case 0:
			WingTrans.SetActive (true);WingOfGod.gameObject.SetActive (false);
			ShowWingControl_wing (); 
			break;
		case 1:
			// The second page is refused with a tip before any state changes, so the highlights
			// and the shown page stay as they were.
			if (!MiracleFunctionPushManager.Instance.IsFuncPush (MiracleEnumType.FunctionPushType.GodWing)) {
				MiracleUIManager.Instance.OpenErrorTips (MiracleFunctionPushManager.Instance.GetCondition(148));
				return;
			}
			// This and StopStartFastEnhance both make sure auto enhance is off before leaving the
			// normal page.
			if (!isNormalStre) {
				isNormalStre = !isNormalStre;
			}
			StopStartFastEnhance ();
			UpdateStrenghLab ();
			WingTrans.SetActive (false);WingOfGod.gameObject.SetActive (true);
			WingOfGod.ShowWingOfGod (true);
			break;
		}
		// Only the selected tab keeps its highlight.
		for (int j = 0; j < m_brights.Length; j++) {
			m_brights [j].SetActive (i == j);
		}
		SetState ();
	}

	public void SetState(){
		m_btnTips[0].SetActive(ToolHelper.Instance.IsWingCanUPlevel());
		m_btnTips[1].SetActive (ToolHelper.Instance.IsGodOfWingCanUplevelUP());
	}

	/// <summary>
	/// Index 0 maps to the Wing function, index 1 to GodWing, and any other index falls through to
	/// None.
	/// </summary>
	public void SetBtnPageActive(int i){
		MiracleEnumType.FunctionPushType type = MiracleEnumType.FunctionPushType.None;
		switch (i) {
		case 0:
			type = MiracleEnumType.FunctionPushType.Wing;break;
		case 1:
			type =MiracleEnumType.FunctionPushType.GodWing;break;
		}
		var withinCondition = MiracleFunctionPushManager.Instance.IsFuncPush (type);
		ToolHelper.Instance.UpdateBtnState (withinCondition, m_btnSprs [i], m_btnLabs [i],null, true);
	}

	/// <summary>
	/// 显示神戒界面
	/// </summary>
	public void ShowWingControl(){
		InitInfo ();
		ClickPageEvt (m_BtnPages [0].gameObject);
	}

	public void ShowGodOfWing(){
		InitInfo ();
		ClickPageEvt (m_BtnPages [1].gameObject);
	}

	/// <summary>
	/// 显示神戒界面
	/// </summary>
	public void ShowWingControl_wing()
	{
		// GetCurWingData sets curWingId and its neighbours before the redraw. The diamond option
		// is switched off each time this page is shown.
		MiracleWingInfo data = GetCurWingData( );
		if (data == null) {
			Debug.LogError ("you have no wing");
			return;
		}
		//刷新界面
		useDimondCost = false;
		ReFreshMenu (curWingId);
		if (menu.gameObject.activeInHierarchy)
			menu.HidenMenu ();
	}

	/// <summary>
	/// 获取当前战士的全部信息
	/// </summary>
	/// <returns>The wing data.</returns>
	public MiracleWingInfo GetCurWingData()
	{
		// Returns the first owned wing whose config occupation matches the hero's occupation. On
		// the way it sets curWingId, nextWingId and upWingId, or sets all three to 0 when none
		// matches.
		MiracleWingInfo value = null;//不会出现现在
		for (int i = 0; i < Singleton<MiracleHero>.Instance.OnLineHeroRole.WingInfo.Count; i++) {
			if(InfoMgr<WingInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.WingInfo[i].id).occucation
				== Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation){
				value = Singleton<MiracleHero>.Instance.OnLineHeroRole.WingInfo[i];
				break;
			}
		}
		if (value != null) {
			curWingId = value.id;
			var data = InfoMgr<WingInfo>.Instance.GetInfo (curWingId);
			nextWingId = data.nextRank;
			upWingId = data.upRank;
		} else {
			curWingId = 0;
			upWingId = 0;
			nextWingId = 0;
		}
		return value;
	}

	/// <summary>
	/// Besides the return value, a match stores the owned entry in myWing; on no match myWing keeps
	/// its previous value.
	/// </summary>
	public bool IsMyWing(int wingId){
		bool value = false;
		for (int i = 0; i < Singleton<MiracleHero>.Instance.OnLineHeroRole.WingInfo.Count; i++) {
			if (wingId == Singleton<MiracleHero>.Instance.OnLineHeroRole.WingInfo [i].id) {
				value = true;
				myWing = Singleton<MiracleHero>.Instance.OnLineHeroRole.WingInfo [i];
				break;
			}
		}
		return value;
	}

	/// <summary>
	/// Every finished drag turns one way or the other. For example, x = -250 gives -200 - (-250) =
	/// 50 &gt; 0, so it goes to the next wing, while x = -150 goes to the previous one; each turn
	/// still does nothing without a neighbour or a completed refresh.
	/// </summary>
	public void OnDragFinish(){
		//防止乱拖,只要突破就换
		if (-200 - scroll.transform.localPosition.x > 0) {
			TurnRight (null);
		} else {
			TurnLeft (null);
		}
		OnClickCloseItemBox (null);
	}

	/// <summary>
	/// 开关翅膀左右切换按钮
	/// </summary>
	public void ControlLeftRightBtn()
	{
		if (leftCollder != null) {
			leftCollder.gameObject.SetActive(upWingId > 0 ? true : false);
		}

		if (rightCollder != null) {
			rightCollder.gameObject.SetActive(nextWingId > 0 ? true : false);
		}
	}

	/// <summary>
	/// 切换2大翅膀
	/// </summary>
	/// <param name="go">Go.</param>
	public void TurnLeft(GameObject go)
	{
		//确认刷新完毕 再进行下一个操作
		if (!freshOk) {
			MiracleUIManager.Instance.OpenErrorTips (Singleton<MiracleLanguageManager>.Instance.GetText(5510));
			return;
		}
		if (upWingId <= 0)
			return;
		freshOk = false;
		ChangeWingId (true);
		ReFreshMenu (curWingId);
		StopStartFastEnhance ();
	}

	public void TurnRight(GameObject go)
	{
		//确认刷新完毕 再进行下一个操作
		if (!freshOk) {
			MiracleUIManager.Instance.OpenErrorTips (Singleton<MiracleLanguageManager>.Instance.GetText(5510));
			return;
		}
		if (nextWingId <= 0)
			return;
		freshOk = false;
		ChangeWingId (false);
		ReFreshMenu (curWingId);
		StopStartFastEnhance ();
	}

	/// <summary>
	/// Moves curWingId one step along the rank chain and reloads both neighbours from the new
	/// wing's config.
	/// </summary>
	public void ChangeWingId(bool isLeft){
		if (isLeft) {
			curWingId = upWingId;
			var wing = InfoMgr<WingInfo>.Instance.GetInfo (curWingId);
			nextWingId = wing.nextRank;
			upWingId = wing.upRank;
		} else {
			curWingId = nextWingId;
			var wing = InfoMgr<WingInfo>.Instance.GetInfo (curWingId);
			nextWingId = wing.nextRank;
			upWingId = wing.upRank;
		}
	}

	public void EyePreview(GameObject go)
	{
	}

	/// <summary>
	/// 根据id获取翅膀数据
	/// </summary>
	/// <returns>The wing info.</returns>
	/// <param name="id">Identifier.</param>
	public WingInfo GetWingInfo(int id)
	{
		return InfoMgr<WingInfo>.Instance.GetInfo (id);
	}

	/// <summary>
	/// 刷新界面
	/// </summary>
	public void ReFreshMenu()
	{
		ReFreshMenu (curWingId);
	}

	public void AddNeedItemData(int itemID, int needCount){


	}

	/// <summary>
	/// Scales by 100 into text 5638, so 250 shows as 2.5; a zero value gives an empty string.
	/// </summary>
	public string GetAttrValue(int attrValue)
	{
		return attrValue == 0 ? string.Empty : Singleton<MiracleLanguageManager>.Instance.GetText (5638, (attrValue/100f).ToString());
	}

	/// <summary>
	/// 刷新界面
	/// </summary>
	public void ReFreshMenu(int itemId)
	{
		ControlLeftRightBtn ();
		needItemId = 0;
		needItemListDic.Clear ();
		if (!IsMyWing (itemId)) {
			DebugUtil.Log ("this is not my wing " + itemId);
			// The preview shows no stars, no materials and no growth values, and button type 3
			// hides the action buttons.
			ShowLevelStar (-1);
			ShowEnHanceMaterials (null, null, null);
			ControlBtnState (3);
			ShowAddPropertie (null);
			WingInfo configInfo = InfoMgr<WingInfo>.Instance.GetInfo (itemId);
			for (int i = 0; i < wingDatasLabsStr.Length; i++) {
				// An unowned wing shows its base config attribute values.
				wingDatasLabsStr [i].text = ToolHelper.Instance.GetAttrTypeValue ((AttrType)configInfo.attrId [i], configInfo.attrValue [i]);
			}
			nameLab.text = Singleton<MiracleLanguageManager>.Instance.GetText (configInfo.wingname);
			ControlGameObjShow (moneyLab.transform.parent.gameObject, false);

			ControlGameObjShow (blessSpr.transform.parent.gameObject, false);
			blessSpr.value = 0;
			UpdateThumbShow (0);

			powerLab.text = configInfo.baseAdd.ToString ();
			usingTipsObj.SetActive (false);

		} else {
			DebugUtil.Log ("this is my wing " + itemId);
			ShowLevelStar ((int)myWing.level);
			var configInfo = GetWingInfo (myWing.id);

			curEnhanceLv = myWing.level;
			// Level 10 is the enhance cap here; from there the button advances to the next rank.
			if (myWing.level == 10) {
				ControlBtnState (2);

				var canshowAdavance = configInfo.advanceCoin > 0;
				ControlGameObjShow (moneyLab.transform.parent.gameObject, canshowAdavance);
				if (canshowAdavance) {
					moneyLab.text = ToolHelper.Instance.ComMaxCoinExp(ToolHelper.Instance.coinItemId, configInfo.advanceCoin);
					// The coin comparison is done in long. For example, advanceCoin 5000 against
					// 3200 coins sets needGlodCount to 1800 and marks needItemId 3.
					if ((long)Singleton<MiracleHero>.Instance.OnLineHeroRole.coin >= configInfo.advanceCoin) {
						canAdvance = true;
						moneyLab.color = Color.white;
					} else {
						canAdvance = false;
						needItemId = 3;
						needGlodCount = configInfo.advanceCoin - (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.coin;
						AddNeedItemData (3, needGlodCount);
						moneyLab.color = ToolHelper.Instance.unEnoughColor;
					}
				}
				ShowAddPropertie (null);
				// GetAcitveInfo may then clear canAdvance again when a part is still inactive.
				GetAcitveInfo ();

				blessSpr.transform.parent.gameObject.SetActive (false);
				blessSpr.value = 0;
				UpdateThumbShow (0);

			} else {
				GetEnHanceInfo ();
				ControlBtnState (1);
				ShowAddPropertie (configInfo.attrGrow);
			}

			for (int i = 0; i < wingDatasLabsStr.Length; i++) {
				wingDatasLabsStr [i].text = ToolHelper.Instance.GetAttrTypeValue ((AttrType)configInfo.attrId [i], myWing.GetAttrValueByAttrID (configInfo.attrId [i]));
			}
			powerLab.text = myWing.CalCulateEquipPower (configInfo).ToString ();
			// At level 0 the name has no suffix; otherwise it reads, for example, "Name+7".
			if (myWing.level == 0) {
				nameLab.text =  Singleton<MiracleLanguageManager>.Instance.GetText (configInfo.wingname);
			} else
				nameLab.text =  Singleton<MiracleLanguageManager>.Instance.GetText (configInfo.wingname)+"+"+myWing.level;
			
			usingTipsObj.SetActive (true);
		}
		scroll.ResetPosition ();
		Miracle3DUIModelManager.Instance.Create3DModel (itemId);
	}

	/// <summary>
	/// The thumb icon on the blessing bar shows only when progress is above 0.
	/// </summary>
	public void UpdateThumbShow(float progress){
		bool value = progress > 0 ? true : false;
		if (blessThumbObj.activeSelf != value)
			blessThumbObj.SetActive (value);
	}

	public void ControlGameObjShow(GameObject go,bool isSHow)
	{
		if (go.activeSelf != isSHow) {
			go.SetActive (isSHow);
		}
	}

	/// <summary>
	/// Counts the active material slots (level is that count, not a wing level) and lays them out
	/// by it. The layout is wider when the coin frame is also visible; counts of 0 leave positions
	/// as they are.
	/// </summary>
	void SortItemsPos(){
		int level = 0;
		List<Transform> info = new List<Transform>();
		for (int i = 0; i < itemList.Count; i++) {
			if (itemList [i].transform.parent.gameObject.activeSelf) {
				level++;
				info.Add (itemList [i].transform.parent);
			}
		}
		if (moneyLab.transform.parent.gameObject.activeSelf) {
			switch (level) {
			default:
				break;
			case 1:
				info [0].localPosition = new Vector3 (-100, 0, 0);
				moneyLab.transform.parent.localPosition = new Vector3 (100, -60, 0);
				break;
			case 2:
				info [0].localPosition = new Vector3 (-155, 0, 0);
				info [1].localPosition = new Vector3 (-30, 0, 0);
				moneyLab.transform.parent.localPosition = new Vector3 (130, -60, 0);
				break;
			case 3:
				info [0].localPosition = new Vector3 (-182, 0, 0);
				info [1].localPosition = new Vector3 (-86, 0, 0);
				info [2].localPosition = new Vector3 (10, 0, 0);
				moneyLab.transform.parent.localPosition = new Vector3 (144, -60, 0);
				break;
			}
		} else {
			switch (level) {
			default:
				break;
			case 1:
				info [0].localPosition = new Vector3 (-40, 0, 0);
				break;
			case 2:
				info [0].localPosition = new Vector3 (-100, 0, 0);
				info [1].localPosition = new Vector3 (-20, 0, 0);
				break;
			case 3:
				info [0].localPosition = new Vector3 (-160, 0, 0);
				info [1].localPosition = new Vector3 (-40, 0, 0);
				info [2].localPosition = new Vector3 (80, 0, 0);
				break;
			}
		}
	}

	//显示激活材料
	public void GetAcitveInfo(){
		var configInfo = GetWingInfo (myWing.id);
		var info = configInfo.partMaterial;
		WingAcitveIcon = configInfo.partIcon.Split ('#');
		for (int i = 0; i < itemList.Count; i++) {
			UILabel desLab = itemList [i].transform.parent.Find ("Label").GetComponent<UILabel> ();
			desLab.text = string.Empty;
			UIEventListener.Get (itemList [i].gameObject).onClick = ShowActiveInfo;
			if (info [i] == null ||string.IsNullOrEmpty(info [i]) || int.Parse (info [i].Split ('#') [0]) == 0) {
				if (itemList [i].transform.parent.gameObject.activeInHierarchy) {
					itemList [i].transform.parent.gameObject.SetActive (false);
				}
			} else {
				if (!itemList [i].transform.parent.gameObject.activeInHierarchy) {
					itemList [i].transform.parent.gameObject.SetActive (true);
				}
				UISprite zhaunSpr = itemList [i].transform.Find ("Sprite").GetComponent<UISprite> ();
				int itemId = int.Parse (info [i].Split ('#') [0]);
				ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo (itemId);
                ToolHelper.Instance.SetItemStaticQulity(itemInfo.color, zhaunSpr);
				bool value = false;
				for (int k = 0; k < myWing.part.Count; k++) {
					if (myWing.part [k] == i) {
						value = true;
						break;
					}
				}
				UISprite sprite = itemList [i].GetComponent<UISprite> ();
				if (!sprite.spriteName.Equals(WingAcitveIcon [i])){
					sprite.spriteName = WingAcitveIcon [i];
				}
				// Resetting the name to "0" removes the item id that ShowEnHanceMaterials stores
				// there, so OnClickOpenItemInfo parses 0 and does nothing.
				sprite.transform.name = "0";
				sprite.color = MiracleUIManager.Instance.NormalColor;

				if (value) {
					sprite.atlas = ToolHelper.Instance.ReplaceAtlasNormal (sprite.atlas);
				} else {
					// An inactive part blocks advancing and drops any coin shortage noted earlier
					// in ReFreshMenu, so AdvanceReq handles the missing part instead.
					canAdvance = false;
					needItemId = 0;
					needItemListDic.Clear ();
					sprite.atlas = ToolHelper.Instance.ReplaceAtlasGray (sprite.atlas);
				}
			}
		}
		SortItemsPos ();
		// One tip marker per slot, driven by ToolHelper.WingAdvanceStr.
		itemList_Tip [0].SetActive (ToolHelper.Instance.WingAdvanceStr [0]);
		itemList_Tip [1].SetActive (ToolHelper.Instance.WingAdvanceStr [1]);
		itemList_Tip [2].SetActive (ToolHelper.Instance.WingAdvanceStr [2]);
	}

	/// <summary>
	/// The slot index is the parent's name minus one, so "2" opens part 1. The clicked transform is
	/// kept so ActiveSuc can attach the activation effect to it.
	/// </summary>
	public void ShowActiveInfo(GameObject go)
	{
		int t = int.Parse (go.transform.parent.name) -1;
		DebugUtil.Log ("要查看的 组建索引    "+t);
		acitvePart =(uint) t;
		menu.ShowMenu (t);
		activeTrans = go.transform;
	}

	/// <summary>
	/// Picks the enhance row with the wing's rank and the next level; a level 4 wing uses the level
	/// 5 row.
	/// </summary>
	public void GetEnHanceInfo()
	{
		
		foreach (var item in InfoMgr<WingEnhanceInfo>.Instance.InfoDic) {
			if (item.Value.rank == myWing.rank && item.Value.level ==( myWing.level + 1)) {
				myEnhance = item.Value;
				break;
			}
		}

		cost = myEnhance.coin;
		var canShowExp = cost > 0;
		ControlGameObjShow (moneyLab.transform.parent.gameObject, canShowExp);
		if (canShowExp) {
			moneyLab.text = ToolHelper.Instance.ComMaxCoinExp(ToolHelper.Instance.coinItemId, myEnhance.coin);
			if ((long)Singleton<MiracleHero>.Instance.OnLineHeroRole.coin >= cost) {
				moneyLab.color = Color.white;
			} else {
				needItemId = 3;
				needGlodCount = cost - (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.coin;
				AddNeedItemData (3, needGlodCount);
				moneyLab.color = ToolHelper.Instance.unEnoughColor;
			}
		}


		//材料相关
		string[] info = myEnhance.material;
		List<int> ItemIds = new List<int>();
		List<int> ItemsCount = new List<int>();
		List<int> itemNeedCounts = new List<int>();
		for (int i = 0; i < info.Length; i++) {
			if (!string.IsNullOrEmpty (info [i])) {
				string[] array = info [i].Split ('#');
				if (int.Parse (array [0]) > 0) {
					int itemId = int.Parse (array [0]);
					ItemIds.Add (itemId);
					int count = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID (itemId);
					ItemsCount.Add (count);
					itemNeedCounts.Add (int.Parse (array [1]));
				}
			}
		}
		ShowEnHanceMaterials (ItemIds, ItemsCount, itemNeedCounts);
		blessSpr.transform.parent.gameObject.SetActive (true);
		// The luck value is scaled by 0.0001, so 3500 gives a bar value of 0.35.
		blessSpr.value = (float)Singleton<MiracleHero>.Instance.OnLineHeroRole.wingLuckValue*0.0001f;
		UpdateThumbShow (blessSpr.value);
		DebugUtil.Log (Singleton<MiracleHero>.Instance.OnLineHeroRole.wingLuckValue + "  实际值祝福值：" +
		((float)Singleton<MiracleHero>.Instance.OnLineHeroRole.wingLuckValue * 0.0001f) + "  slidervalue  :" + blessSpr.value);
		// Qualifying VIPs see at least 20% on the bar; only the display changes.
		if (IsVipOpen() && blessSpr.value < 0.2f) {
			//ViP 最低祝福值为+20%
			blessSpr.value = 0.2f;
		}
		UpdateThumbShow (blessSpr.value);

		// The percent is floored, so 0.357 shows as 35%.
		Lab_Value.text = Mathf.FloorToInt (blessSpr.value * 100) + "%";
	}

	/// <summary>
	/// ControlBtnState moves the button, so its press offset is switched off and its tween is
	/// re-aimed at the new resting position.
	/// </summary>
	public void ResetBtnOffSet()
	{
		UIButtonOffset button = btnCollder.GetComponent<UIButtonOffset>();
		if (null != button && button.enabled) {
			button.enabled = false;
		}
		TweenPosition ps = btnCollder.GetComponent<TweenPosition>();
		if (null != ps) {
			ps.from = btnCollder.transform.localPosition + new Vector3(0.6f, -0.6f, 0f);
			ps.to = btnCollder.transform.localPosition;
		}
	}

	/// <summary>
	/// 控制按钮显示状态
	/// </summary>
	public  void ControlBtnState(int type)
	{
		var wingInfo = InfoMgr<WingInfo>.Instance.GetInfo (curWingId);

		ResetBtnOffSet();

		//是否已经到达最高  神戒 次级
		if (wingInfo.nextRank <= 0 && wingInfo.upRank <= 0 && wingInfo.rank == 1
			&& myWing.level == 10) {
			isHighWingLab.text = string.Empty;
			isHighWingLab.MakePixelPerfect();
			btnCollder.gameObject.SetActive (true);
			btnCollder.transform.localPosition =new Vector3(0, -240, 0);
			strengthenLabObj.SetActive (false);
			useDimondTipsObj.transform.parent.gameObject.SetActive (false);
			fastStrengthBtn.SetActive (false);
			advancedLabObj.SetActive (true);
			isFirstWing = true;
			UIEventListener.Get (btnCollder.gameObject).onClick = AdvanceReq;



			return;
		}
		//3.1 至高无上 神戒
		if (wingInfo.nextRank <= 0  && myWing.level == 10) {
			//翅膀已经无法继续进阶
			DebugUtil.Log ("翅膀已经无法继续进阶");
			isHighWingLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(562);
			isHighWingLab.MakePixelPerfect();
			btnCollder.gameObject.SetActive (false);
			strengthenLabObj.SetActive (false);
			useDimondTipsObj.transform.parent.gameObject.SetActive (false);
			fastStrengthBtn.SetActive (false);
			advancedLabObj.SetActive (false);
			ControlGameObjShow (moneyLab.transform.parent.gameObject, false);
			return;
		}
		isFirstWing = false;
		isHighWingLab.text = string.Empty;
		switch (type) {
		case 1:
			btnCollder.gameObject.SetActive (true);
			btnCollder.enabled = true;
			strengthenLabObj.SetActive (true);
			fastStrengthBtn.SetActive (true);
			useDimondTipsObj.transform.parent.gameObject.SetActive (true);
			// The diamond toggle exists only in enhance mode, and its mark is synced with
			// useDimondCost.
			UpdateUseDimondData ();
			advancedLabObj.SetActive (false);
			btnCollder.transform.localPosition = new Vector3(110, -240, 0);
			UIEventListener.Get (btnCollder.gameObject).onClick = EnHanceReq;
			break;
		case 2:
			btnCollder.gameObject.SetActive (true);
			btnCollder.enabled = true;
			strengthenLabObj.SetActive (false);
			fastStrengthBtn.SetActive (false);
			useDimondTipsObj.transform.parent.gameObject.SetActive (false);
			advancedLabObj.SetActive (true);
			// Advance mode never runs auto enhance.
			isNormalStre = true;
			btnCollder.transform.localPosition = new Vector3(0, -240, 0);
			UIEventListener.Get (btnCollder.gameObject).onClick = AdvanceReq;
			break;
		case 3:
			btnCollder.gameObject.SetActive (false);
			fastStrengthBtn.SetActive (false);
			useDimondTipsObj.transform.parent.gameObject.SetActive (false);
			break;
		default:
			btnCollder.gameObject.SetActive (false);
			fastStrengthBtn.SetActive (false);
			useDimondTipsObj.transform.parent.gameObject.SetActive (false);
			break;
		}
		UpdateStrenghLab ();
		RefershViplabel_BlessingVipTips ();
	}

	/// <summary>
	/// 打开物品信息
	/// </summary>
	/// <param name="go">Go.</param>
	public void OnClickOpenItemInfo(GameObject go)
	{
		// go.name holds the item id written by ShowEnHanceMaterials; "0" from GetAcitveInfo does
		// nothing. The need box callback redraws, publishes the level-up event and refreshes the
		// tab tips.
		int id = int.Parse (go.name);
		if (id > 0) {
			MiracleTaskMoveControl.Instance.ShowItemDetial( id, Vector3.zero,true);
			var itemInfo = InfoMgr<ItemInfo> .Instance .GetInfo (id);
			Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox (itemInfo,MiracleEnumType.UIType.UINeuWing, delegate {
				//刷新翅膀界面
				ReFreshMenu(curWingId);
				MiracleEventCenter.Instance.Publish<MiracleWingLevelUp> (null, null);
				SetState();
			});
		}
	}

	/// <summary>
	/// A null items list hides all slots, and slots past items.Count are hidden too. A short slot
	/// is coloured and recorded in needItemId, so the last short slot decides what EnHanceReq
	/// offers.
	/// </summary>
	public void ShowEnHanceMaterials(List<int> items,List<int> curCount,List<int> needCount)
	{
		for (int i = 0; i < itemList.Count; i++) {
			UIEventListener.Get (itemList [i].gameObject).onClick = null;
			if (items == null) {
				itemList [i].transform.parent.gameObject.SetActive (false);
				UILabel desLab = itemList [i].transform.parent.Find ("Label").GetComponent<UILabel> ();
				desLab.text = string.Empty;
				desLab.color = Color.white;
			} else {
				if (i < items.Count) {
					var item = items [i];
					var number = curCount [i];
					var need = needCount [i];
					if (!itemList [i].transform.parent.gameObject.activeInHierarchy) {
						itemList [i].transform.parent.gameObject.SetActive (true);
					}
					ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo (item);
					UISprite sprite = itemList [i].GetComponent<UISprite> ();
					sprite.spriteName = itemInfo.icon;
					sprite.transform.name = item.ToString ();
					UIEventListener.Get (sprite.gameObject).onClick = OnClickOpenItemInfo;
					sprite.atlas = ToolHelper.Instance.ReplaceAtlasNormal (sprite.atlas);
                    ToolHelper.Instance.SetItemStaticQulity(itemInfo.color, itemList[i].transform.Find("Sprite").GetComponent<UISprite>());

                    UILabel countLab = itemList[i].transform.parent.Find("Label").GetComponent<UILabel>();
                    countLab.text = number.ToString() + "/" + need.ToString();

                    if (number >= need)
                    {
                        countLab.color = Color.white;
                    }
                    else
                    {
                        countLab.color = ToolHelper.Instance.unEnoughColor;
                        needItemId = item;
                        AddNeedItemData(item, (need - number));
                    }
                }
				else {
					itemList [i].transform.parent.gameObject.SetActive (false);
					UILabel desLab = itemList [i].transform.parent.Find ("Label").GetComponent<UILabel> ();
					desLab.text = string.Empty;
					desLab.color = Color.white;
				}
			}
		}
		SortItemsPos ();
	}

	/// <summary>
	/// 显示等级或者隐藏
	/// </summary>
	/// <param name="lv">Lv.</param>
	public void ShowLevelStar(int lv)
	{
		// -1 hides every star; otherwise stars with index below lv are lit, so lv 3 lights stars 0
		// to 2.
		for (int i = 0; i < startsList.Count; i++) {
			if (lv == -1) {
				if (startsList [i].activeInHierarchy)
					startsList [i].SetActive (false);
			} else if(i <= lv -1) {
				if (!startsList [i].activeInHierarchy)
					startsList [i].SetActive (true);
			} else {
				if (startsList [i].activeInHierarchy)
					startsList [i].SetActive (false);
			}
		}
	}

	/// <summary>
	/// 显示状态变化
	/// </summary>
	public void ShowAddPropertie(int[] addNo){
		// addNo runs parallel to wingAttrID. Positive entries show a "+value" marker, and null
		// hides all markers.
		for (int i = 0; i < addObjs.Length; i++) {
			if (addNo == null) {
				if (addObjs [i].activeInHierarchy)
					addObjs [i].SetActive (false);
			} else {
				if (addNo [i] > 0) {
					if (!addObjs [i].activeInHierarchy)
						addObjs [i].SetActive (true);
					addObjs[i].transform.Find("Label").GetComponent<UILabel>().text = "+" + ToolHelper.Instance.GetAttrTypeValue((AttrType)wingAttrID [i], addNo[i]);
				} else {
					if (addObjs [i].activeInHierarchy)
						addObjs [i].SetActive (false);
				}
			}
		}
	}

	#region 拖动模型
	/// <summary>
	/// 拖到人物模型
	/// </summary>
	/// <param name="go">Go.</param>
	/// <param name="v">V.</param>
	public void DragAvatar(GameObject go,Vector2 v)
	{
		Miracle3DUIModelManager.Instance.OnDrag(v);
	}
	#endregion

	//刷新结束
	public void FreshOk()
	{
		freshOk = true;
	}

	/// <summary>
	/// 关闭点击窗口
	/// </summary>
	/// <param name="go">Go.</param>
	public void OnClickCloseItemBox(GameObject go){
		MiracleUIManager.Instance.CloseItemBox ();
		WingOfGod.CloseAutoPanel();
	}

	float lastClickTime;
	/// <summary>
	/// 1键强化
	/// </summary>
	public void EnHanceQuickReq(GameObject go){
		MiracleUIManager.Instance.CloseItemBox ();
		if (Time.realtimeSinceStartup - lastClickTime < 0.8f) {
			MiracleUIManager.Instance.OpenErrorTips (Singleton<MiracleLanguageManager>.Instance.GetText (5510));
			return;
		}
		lastClickTime = Time.realtimeSinceStartup;
		isNormalStre = !isNormalStre;
		UpdateStrenghLab ();

		DebugUtil.Log ("EnHanceReq " + isNormalStre);
		// Cancelling first keeps at most one DelayToStartFast pending.
		if (IsInvoking ("DelayToStartFast"))
			this.CancelInvoke ("DelayToStartFast");
		if (!isNormalStre) {
			this.Invoke ("DelayToStartFast", strengthCDTime);
			ShowProgress ();
		} else {
			HideProgress ();
		}
	}

	public void ShowProgress(){
		if (!m_progress.activeSelf)
			m_progress.SetActive (true);
	}

	public void HideProgress(){
		if (m_progress.activeSelf)
			m_progress.SetActive (false);
	}

	/// <summary>
	/// The single enhance button is greyed out and unclickable while auto enhance runs.
	/// </summary>
	public void UpdateStrengthBtn(bool isNormalColor){
		strengthenSpr.collider.enabled = isNormalColor;
		if (isNormalColor) {
			strengthenSpr.atlas = ToolHelper.Instance.ReplaceAtlasNormal (strengthenSpr.atlas);
		}
		else
			strengthenSpr.atlas = ToolHelper.Instance.ReplaceAtlasGray (strengthenSpr.atlas);
	}

	public void UpdateStrenghLab(){
		fastStrengthLab.text = isNormalStre ? Singleton<MiracleLanguageManager>.Instance.GetText (925) : Singleton<MiracleLanguageManager>.Instance.GetText (926);
		UpdateStrengthBtn (isNormalStre);
	}

	/// <summary>
	/// 请求强化
	/// </summary>
	public void EnHanceReq(GameObject go)
	{
		if (null == go) {
			HideProgress ();
		}
		MiracleUIManager.Instance.CloseItemBox ();
		if (null!=go&&go.name.Equals("UI_Btn01",StringComparison.OrdinalIgnoreCase)) {
			isNormalStre = true;
		}
		// Any shortage without the diamond option opens a shop box instead of sending and stops
		// auto mode. For coins, the exchange box sends the request itself once it completes.
		if (needItemId > 0 && !useDimondCost) {
			if (needItemId != 3) {
				var info = InfoMgr<ItemInfo>.Instance.GetInfo (needItemId);
				if (info != null) {
					Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox (info, MiracleEnumType.UIType.UINeuWing, delegate {
						//刷新翅膀界面
						ReFreshMenu(curWingId);
						MiracleEventCenter.Instance.Publish<MiracleWingLevelUp> (null, null);
						SetState();
					});
				}
			} else if(needItemId == 3){
				Singleton<MiracleShopData>.Instance.OpenExChangeBox (needGlodCount, 1, SendEnHanceMsg);
			}
			if (!isNormalStre) {
				isNormalStre = true;
			}
			UpdateStrenghLab ();
		} else {
			SendEnHanceMsg ();
		}
	}

	/// <summary>
	/// The button stays disabled until a reply arrives or EnableBtnCollder runs 2 seconds later.
	/// </summary>
	public void SendEnHanceMsg(){
		DebugUtil.Log ("SendEnHanceMsg "+curWingId+ " useTicket "+useDimondCost);
		btnCollder.enabled = false;
		CmdWingEnhanceReq cs = new CmdWingEnhanceReq ();
		cs.id = curWingId;
		cs.useTicket = useDimondCost;
		byte[] array = Message<WingEnhanceReq>.Instance.GetData<CmdWingEnhanceReq> (cs);
		NetClient.Instance.SendData (array,true);
		this.Invoke ("EnableBtnCollder", 2f);
	}

	/// <summary>
	/// 强化成功
	/// </summary>
	public void EnHanceSuc(int wingId, List<int> info, uint cost)
	{
		btnCollder.enabled = true;
		IsMyWing (curWingId);
		bool suc = false;

		if (curEnhanceLv == myWing.level) {
			MiracleUIManager.Instance.OpenErrorTips (Singleton<MiracleLanguageManager>.Instance.GetText (5056));
		} else {
			suc = true;
			MiracleUIManager.Instance.OpenErrorTips (Singleton<MiracleLanguageManager>.Instance.GetText (425));
		}

		if (cost > 0) {
			MiracleUIManager.Instance.OpenErrorTips (Singleton<MiracleLanguageManager>.Instance.GetText( 20030, cost.ToString()));
		}

		if (myWing != null && myWing.level == 10) {
			MiracleEventCenter.Instance.Publish<MiracleWingLevelUp> (null, null);
		}
		// ReFreshMenu overwrites curEnhanceLv, so the comparison above has to run first.
		ReFreshMenu (curWingId);

		if (suc) {
			// The effect goes on the newest star, for example star index 5 at level 6.
			CreateSucParticle (1, startsList [(int)myWing.level - 1].transform);
		}

		// In auto mode each reply schedules the next request, which chains until stopped.
		if (!isNormalStre) {
			DebugUtil.Log ("continue fast req");
			this.Invoke ("DelayToStartFast", strengthCDTime);
			ShowProgress ();
		}
		SetState ();
	}

	public void DelayToStartFast()
	{
		EnHanceReq (null);
	}

	/// <summary>
	/// 请求激活
	/// </summary>
	public  void ActiveReq(GameObject go)
	{
		btnCollder.enabled = false;
		DebugUtil.Log ("want acitve part " + acitvePart);
		CmdWingActiveReq cs = new CmdWingActiveReq ();
		cs.id = curWingId;
		cs.part = acitvePart;
		byte[] array = Message<WingActiveReq>.Instance.GetData<CmdWingActiveReq> (cs);
		NetClient.Instance.SendData (array,true);
		this.Invoke ("EnableBtnCollder", 2f);
	}

	/// <summary>
	/// 激活成功
	/// </summary>
	public  void ActiveSuc(int wingId, List<int> info)
	{
		// Closes the part menu, redraws, and plays the activation effect on the clicked slot.
		btnCollder.enabled = true;
		menu.HidenMenu ();
		ReFreshMenu (curWingId);
		if (activeTrans != null) {
			CreateSucParticle (2, activeTrans);
		}
		SetState ();
	}

	/// <summary>
	/// Acts only when no reply has re-enabled the button yet; in that case it also redraws, because
	/// state may have changed.
	/// </summary>
	public void EnableBtnCollder()
	{
		if (!btnCollder.enabled) {
			btnCollder.enabled = true;
			ReFreshMenu(curWingId);
		}
	}

	/// <summary>
	/// 请求进阶
	/// </summary>
	public  void AdvanceReq(GameObject go)
	{
		if (!canAdvance) {
			var _item = InfoMgr<ItemInfo>.Instance.GetInfo (needItemId);
			if (_item == null) {
				for (int i = 0; i < itemList.Count; i++) {
					bool value = false;
					for (int k = 0; k < myWing.part.Count; k++) {
						if (myWing.part [k] == i) {
							value = true;
							break;
						}
					}
					if (!value) {
						MiracleUIManager.Instance.OpenErrorTips (Singleton<MiracleLanguageManager>.Instance.GetText(5002));
						ShowActiveInfo (itemList [i].gameObject);
						return;
					}
				}
			} else {
				if (needItemId != 3) {
					Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox (_item, MiracleEnumType.UIType.UIWing, delegate {
						//刷新翅膀界面
						ReFreshMenu(curWingId);
					});
				} else if (needItemId == 3) {
					Singleton<MiracleShopData>.Instance.OpenExChangeBox (needGlodCount, 1, SendAdvanceMsg);
				}
				return;
			}
		}

		// The top-of-chain wing from ControlBtnState also requires occupationGrade of at least 2.
		if (isFirstWing) {
			if (Singleton<MiracleHero>.Instance.OnLineHeroRole.occupationGrade < 2) {
				MiracleUIManager.Instance.OpenErrorTips (Singleton<MiracleLanguageManager>.Instance.GetText (5257));
				return;
			}
		}

		SendAdvanceMsg();
	}

	public void SendAdvanceMsg(){
		btnCollder.enabled = false;
		CmdWingAdvanceReq cs = new CmdWingAdvanceReq ();
		cs.id = curWingId;
		byte[] array = Message<WingAdvanceReq>.Instance.GetData<CmdWingAdvanceReq> (cs);
		NetClient.Instance.SendData (array,true);
		this.Invoke ("EnableBtnCollder", 2f);
	}

	/// <summary>
	/// 进阶成功
	/// </summary>
	public void AdvanceSuc()
	{
		btnCollder.enabled = true;
		MiracleUIManager.Instance.OpenErrorTips (Singleton<MiracleLanguageManager>.Instance.GetText (427));
		//解析数据
		GetCurWingData();
		IsMyWing(curWingId);
		ReFreshMenu (curWingId);
	}

	/// <summary>
	/// Type 1 loads the enhance effect and any other type loads the activation effect,
	/// asynchronously. The instance goes on layer 5, Unity's UI layer, and destroys itself after
	/// 2.5 seconds.
	/// </summary>
	public void CreateSucParticle(int type,Transform parent){
		if (null != parent) {
			GameObject particle = null;
			string path = type == 1 ? "UI_effect/Fx_UI_qianghua_zhuijia_jinglian/Fx_UI_qianghuachenggong" : "UI_effect/Fx_UI_jihuo_kaiqi/Fx_UI_jihuo";
			MiracleResourceManager.Instance.LoadAssetBundle (path, MiracleEnumType.TargetType.FX, typeof(GameObject),
				delegate(UnityEngine.Object asset) {
					particle = asset as GameObject;
					if(particle!=null)
					{
						GameObject fx = UnityEngine.Object.Instantiate(particle,Vector3.zero,Quaternion.identity) as GameObject;
						fx.transform.parent = parent;
						fx.transform.localScale = Vector3.one;
						fx.transform.localPosition = Vector3.zero;
						fx.layer = 5;
						for (int i = 0;i<fx.transform.childCount;i++)
						{
							fx.transform.GetChild(i).gameObject.layer = 5;
						}
						# region 特效渲染队列
						Renderer[] renderers = fx.transform.GetComponentsInChildren<Renderer>();
						if (renderers != null && renderers.Length > 0)
						{
							for (int i = 0; i < renderers.Length; ++i)
							{
								if (renderers[i].sharedMaterial != null)
								{
									// Setting renderQueue on sharedMaterial changes every object
									// that uses those materials, not only this instance.
									renderers[i].sharedMaterial.renderQueue = 3500;
								}
							}
						}
						# endregion
						MiracleEffectDestroyTime time =	fx.AddComponent<MiracleEffectDestroyTime>();
						if(time!=null) time.destroyTime = 2.5f;
					}

				});
		}
	}

	// 本界面打开时,停止连续请求
	public void StopStartFastEnhance(){
		if (!isNormalStre) {
			isNormalStre = true;
		}
		if (IsInvoking ("DelayToStartFast"))
			this.CancelInvoke ("DelayToStartFast");
		UpdateStrenghLab ();
		HideProgress ();
	}

	/// <summary>
	/// 刷新祝福Vip表现文字
	/// </summary>
	public void RefershViplabel_BlessingVipTips(){
		if (label_BlessingVipTips != null) {
			var vipinfo = Singleton<MiracleHero>.Instance.OnLineHeroRole.VipInfo;

			if (vipinfo != null && vipinfo.id >= minVipInfo.id) {
				label_BlessingVipTips.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(5223); //vip下强化至+5有额外祝福值加成
			} else
				label_BlessingVipTips.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(5199);//激活贵族vip享受强化加成（考虑是否要显示等级）
		}
	}

	/// <summary>
	/// Same threshold test as the tip text; GetEnHanceInfo uses it for the 20% bar floor.
	/// </summary>
	bool IsVipOpen(){
		var vipinfo = Singleton<MiracleHero>.Instance.OnLineHeroRole.VipInfo;
		return (vipinfo != null && vipinfo.id >= minVipInfo.id);
	}

	#region 关闭界面

	/// <summary>
	/// 关闭界面
	/// </summary>
	/// <param name="go">Go.</param>
	public void OnClickHiden(GameObject go)
	{
		Miracle3DUIModelManager.Instance.Destroy3DModel ();
		OnClickCloseItemBox (null);
		MiracleUIManager.Instance.ClosePanel (MiracleEnumType.UIType.UINeuWing);
	}
	#endregion

	#region 强化进阶 使用绑定砖石
	bool useDimondCost = false;
	GameObject usingTipsObj;//使用替代项中
	GameObject useDimondTipsObj;
	/// <summary>
	/// When on, EnHanceReq skips the shortage boxes and sends the request with useTicket set.
	/// </summary>
	public void OnClickUseDimond(GameObject go){
		MiracleUIManager.Instance.CloseItemBox ();
		useDimondCost = !useDimondCost;
		UpdateUseDimondData ();
	}

	public void UpdateUseDimondData(){
		useDimondTipsObj.SetActive(useDimondCost );


	}

	#endregion

	bool isUpLevel;
	bool isgodwinguplevel;
	Transform activeTrans;
	bool isFirstWing = false;

	/// <summary>
	/// Registered here and unregistered in OnDisable, so the handler is live only while the panel
	/// is shown.
	/// </summary>
	public void OnEnable(){
		MiracleEventCenter.Instance.Register<MiracleAutoEnhanceEvt> (AutoAppendErrorEvt);
	}

	private void OnDisable(){
		MiracleEventCenter.Instance.Unregister<MiracleAutoEnhanceEvt> (AutoAppendErrorEvt);
		OnMoveOut ();
	}

	/// <summary>
	/// Stops auto enhance on both pages, including any coroutines on WingOfGod.
	/// </summary>
	public void OnMoveOut(){
		StopStartFastEnhance ();
		WingOfGod.StopAllCoroutines ();
		WingOfGod.StopStartFastEnhance ();
	}

	/// <summary>
	/// Opens the coin exchange box for the last recorded gold shortage, then stops auto enhance.
	/// </summary>
	public void AutoAppendErrorEvt(object O,MiracleAutoEnhanceEvt evt)
	{
		Singleton<MiracleShopData>.Instance.OpenExChangeBox (needGlodCount, 3, null);
		StopStartFastEnhance ();
	}

	/// <summary>
	/// Opens the panel on tab index, where 0 is the normal page and 1 is the second page.
	/// </summary>
	public void ShowWingUI(int index = 0){
		InitInfo ();
		ClickPageEvt (m_BtnPages [index].gameObject);
	}
}
