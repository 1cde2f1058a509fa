/*
 * Runs an energy-shield enhancement panel. The right pane shows current and next-level attributes,
 * up to three material costs, a luck bar and auto-enhance controls; the left pane shows up to
 * three passive skills, and clicking one swaps the right pane to a skill-detail view.
 * InitComponent caches every widget by child path once, wires the click handlers and loads two
 * effect prefabs asynchronously. Show and SetRightInfo then fill the widgets from the shared
 * MiracleUIShieldData and hero singletons. A manual upgrade sends one level-up request, limited to
 * one per 0.2 seconds. Auto mode repeats that step through Invoke, and each SetRightInfo call made
 * while auto is on schedules the next step until StopAutoUpgrade cancels it.
 */
using UnityEngine;
using System.Collections.Generic;

public class MiracleUIEnergyShield : MonoBehaviour {

	private GameObject rightStrengthRoot;//右侧强化界面的节点
	private GameObject rightSkillInfoRoot;//右侧技能展示界面的根节点
	private MiracleEnergyShieldAttrItem attrItemPrafab;//属性item的预制体
	private UIScrollView attrScrollView;//属性的scrollView
	private UILabel attrTitleLabel;
	private UITable attrTable;//属性排列的表格
	private UILabel attrTipsLabel;//强化提示的label
	private GameObject attrTipIcon;
	private GameObject attrMaxLabel;//达到等级上限后， 展示在排列属性节点位置的label字样
	/// <summary>
	/// Items are only ever added, never destroyed; SetAttrInfoList reuses them by index and hides
	/// the surplus when a level has fewer attributes.
	/// </summary>
	private List<MiracleEnergyShieldAttrItem> attrItemList = new List<MiracleEnergyShieldAttrItem>();//属性item集合

	private GameObject needRoot;
	private readonly uint needCount = 3;//消耗道具的数量
	private UISlider luckSlider;//幸运指示滑动条
	private UILabel luckValueLabel;
	private GameObject luckThumbObj;
	private UILabel luckVipDesLabel;
	private UILabel[] needLabels;//强化消耗的文本
	private UISprite[] needIcons;//强化消耗的icon
	/// <summary>
	/// Quality frame of each cost slot, found at the "Sprite/Sprite" child under the slot icon.
	/// </summary>
	private UISprite[] needQuiltys;
	private GameObject[] needItems;//强化消耗的container
	/// <summary>
	/// Item shown in each cost slot, indexed like the slots so ClickNeedItem can open the matching
	/// item box.
	/// </summary>
	private ItemInfo[] needItemInfos;
	private UIGrid needGrid;
	private GameObject autoCostMarkClick;//钻石购买标记点击区
	private GameObject autoCostDiamondsMarkSprite;//钻石购买标记
	private GameObject autoCostButton;
	private UILabel autoCostLabel;
	private UILabel autoNextLabel;//自动强化的下一组文本
	private UISprite upgradeButton;
	private UIGrid chooseLevRoot;//选择自动强化的等级区域
	private UILabel[] chooseLvLabels;
	private GameObject[] chooseLvBtn;
	private readonly uint chooseItemCount = 5;
	/// <summary>
	/// Target levels behind the five choice buttons, rebuilt by SetRightInfo each refresh; button i
	/// shows chooseLv[i].
	/// </summary>
	private int[] chooseLv;
	private int autoNextLv = 0;//选择的自动强化下一组强化等级
	/// <summary>
	/// Parallel to unEnoughCount: entry k is a missing material and unEnoughCount[k] is how many
	/// more are needed. SetNeedItemList rebuilds both, and ClickUpGrade acts on the first missing
	/// item.
	/// </summary>
	private List<ItemInfo> unEnoughItemInfo = new List<ItemInfo> ();
	private List<int> unEnoughCount = new List<int> ();

	private MiracleEnergyShieldSkillItem[] skillItems;//技能展示节点
	private readonly uint skillCount = 3;//技能展示的数量
	private UILabel skillDesLabel;//技能描述
	private UILabel skillNameLabel;
	private UILabel skillEffectDesLabel;//当前技能效果
	private UILabel skillUpgradeEffectDesLabel;//下一次升级的技能效果
	private GameObject skillReturnButton;//返回按钮

	private UITexture avtarTexture;

	private GameObject progressGo;//延迟强化的进度条
	/// <summary>
	/// Delay in seconds between auto-enhance steps. The constant is in milliseconds, so 500 becomes
	/// 0.5 s.
	/// </summary>
	private float m_time = 0;

	private bool isInit;//只是初始化一次

	private bool autoUpgrade = false;//是否自动强化
	/// <summary>
	/// First VIP entry met during the scan in InitComponent whose luck bonus is positive;
	/// RefershShieldVipDes compares the hero's VIP id against its id.
	/// </summary>
	private VipPrivilegeInfo minVipInfo;
	public void InitComponent()
	{
		// Every entry point that touches widgets calls this first, so repeated calls return here
		// once the widgets are cached.
		if (isInit) {
			return;		
		}
		m_time = int.Parse (InfoMgr<ConstData>.Instance.GetInfo (MiracleEnumType.ConstantID.ENERGYEHIELD_INTERVAL).constdata) * 0.001f;

		Transform tempRoot = this.transform;
		rightStrengthRoot = tempRoot.FindChild ("InterFace_Right_Strength").gameObject;
		// The template row is the AttrItem child already inside the table; copies are parented
		// beside it.
		attrItemPrafab = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleEnergyShieldAttrItem> ( tempRoot.FindChild ("InterFace_Right_Strength/ES_InfoFrame/BasicProperty_BG/Lab/Table/AttrItem").gameObject );

		attrTitleLabel = tempRoot.FindChild ("InterFace_Right_Strength/Label00").GetComponent<UILabel> ();
		attrScrollView = tempRoot.FindChild("InterFace_Right_Strength/ES_InfoFrame/BasicProperty_BG/Lab").GetComponent<UIScrollView>();
		attrTable = tempRoot.FindChild ("InterFace_Right_Strength/ES_InfoFrame/BasicProperty_BG/Lab/Table").GetComponent<UITable>();
		attrTipsLabel = tempRoot.FindChild ("InterFace_Right_Strength/ES_InfoFrame/BasicProperty_BG/5_Tips").GetComponent<UILabel>();
		attrTipIcon = tempRoot.FindChild ("InterFace_Right_Strength/ES_InfoFrame/BasicProperty_BG/UI_Tips").gameObject;
		attrMaxLabel = tempRoot.FindChild ("InterFace_Right_Strength/Lab_StrenghMax").gameObject;

		needRoot = tempRoot.FindChild("InterFace_Right_Strength/UI_ES_StrenghBG").gameObject;
		
		luckSlider = tempRoot.FindChild("InterFace_Right_Strength/UI_ES_StrenghBG/UI_BlessingFrame").GetComponent<UISlider>();
		luckValueLabel = tempRoot.FindChild("InterFace_Right_Strength/UI_ES_StrenghBG/UI_BlessingFrame/Lab_Value").GetComponent<UILabel>();
		luckThumbObj = tempRoot.FindChild("InterFace_Right_Strength/UI_ES_StrenghBG/UI_BlessingFrame/UI_BlessingLine/Sprite").gameObject;
		luckVipDesLabel=tempRoot.FindChild("InterFace_Right_Strength/UI_ES_StrenghBG/UI_Blessing/Label").GetComponent<UILabel>();
		needGrid = tempRoot.FindChild("InterFace_Right_Strength/UI_ES_StrenghBG/UI_ItemBG/ItemS").GetComponent<UIGrid>();
		needLabels=new UILabel[needCount];
		needIcons=new UISprite[needCount];
		needQuiltys=new UISprite[needCount];
		needItems=new GameObject[needCount];
		needItemInfos=new ItemInfo[needCount];
		// Slots are children named "1" to "3"; ClickNeedItem parses the parent name back into the
		// slot index, so these names and the array order must match.
		for (int i = 0; i < needCount; i++) {
			Transform tempNeeditem=needGrid.transform.FindChild((i+1).ToString());
			needItems[i] = tempNeeditem.gameObject;
			needIcons[i]=needItems [i].transform.FindChild("Sprite").GetComponent<UISprite>();
			needQuiltys[i] = needItems[i].transform.FindChild("Sprite/Sprite").GetComponent<UISprite>();
			needLabels[i]=needItems [i].transform.FindChild("Label").GetComponent<UILabel> ();
		}

		autoCostMarkClick = tempRoot.FindChild ("InterFace_Right_Strength/UI_ES_StrenghBG/AutoBuy").gameObject;
		autoCostDiamondsMarkSprite = tempRoot.FindChild ("InterFace_Right_Strength/UI_ES_StrenghBG/AutoBuy/Sprite").gameObject;

		autoNextLabel = tempRoot.FindChild("InterFace_Right_Strength/UI_ES_StrenghBG/UI_Btn03/Lab_AutoStrengh").GetComponent<UILabel>();

		autoCostButton = tempRoot.FindChild("InterFace_Right_Strength/UI_ES_StrenghBG/UI_Btn02").gameObject;
		autoCostLabel = tempRoot.FindChild ("InterFace_Right_Strength/UI_ES_StrenghBG/UI_Btn02/Lab_AutoStrengh").GetComponent<UILabel> ();
		autoCostLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText (MiracleEnumType.TextID.SHIELD_CONTINUITY);


		upgradeButton = tempRoot.FindChild ("InterFace_Right_Strength/UI_ES_StrenghBG/UI_Btn01").GetComponent<UISprite> ();
		

		chooseLevRoot = tempRoot.FindChild ("InterFace_Right_Strength/UI_ES_StrenghBG/Group").GetComponent<UIGrid> ();
		// The level-choice group starts hidden and opens only through ClickChoosNextGroup.
		if (chooseLevRoot.gameObject.activeSelf) {
			chooseLevRoot.gameObject.SetActive(false);
		}
		chooseLvLabels = new UILabel[chooseItemCount];
		chooseLvBtn = new GameObject[chooseItemCount];
		chooseLv = new int[chooseItemCount];
		for (int i = 0; i < chooseItemCount; i++) {

			// Buttons are named "1" to "5"; ClickChooseAutoUpgradeLv turns the name back into the
			// chooseLv index.
			chooseLvBtn[i] = chooseLevRoot.transform.FindChild((i + 1).ToString()).gameObject;
			chooseLvLabels[i] = chooseLvBtn[i].transform.FindChild("Lab").GetComponent<UILabel>();
		}

		skillItems = new MiracleEnergyShieldSkillItem[skillCount];
		for (int i = 0; i < skillCount; i++) {
			skillItems[i] = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleEnergyShieldSkillItem>(tempRoot.FindChild("InterFace_Left/ES_SkillGroup/Skill0" + (i + 1).ToString()).gameObject);
		}

		// The progress effect loads asynchronously under the auto button and starts hidden, so
		// progressGo stays null until this callback runs; SetProgressActive checks for that.
		MiracleResourceManager.Instance.LoadAssetBundle (InfoMgr<SystemEffectInfo>.Instance.GetInfo (43).name, MiracleEnumType.TargetType.FX, typeof(GameObject), delegate(Object x) {
			if(x!=null)
			{
				progressGo=Object.Instantiate(x) as GameObject;
				progressGo.transform.parent=autoCostButton.transform;
				progressGo.transform.localPosition=Vector3.zero;
				progressGo.transform.localScale=Vector3.one;
				SetRenderQueue setRender=Singleton<ToolHelper>.Instance.AddComponent<SetRenderQueue>(progressGo);
				setRender.isParticle=false;
				setRender.SetQueue(3200);
				progressGo.SetActive(false);
			}
		});

		UIEventListener.Get (autoCostMarkClick).onClick = ClickAutoMarkButton;
		UIEventListener.Get (autoNextLabel.gameObject).onClick = ClickChoosNextGroup;
		UIEventListener.Get (upgradeButton.gameObject).onClick = ClickUpGrade;
		UIEventListener.Get (autoCostButton).onClick = ClickAutoUpgrade;
		for (int i = 0; i < chooseItemCount; i++) {
			UIEventListener.Get (chooseLvBtn[i]).onClick=ClickChooseAutoUpgradeLv;
		}
		// Handlers sit on the icon objects, whose parent is the numbered slot object.
		for (int i = 0; i < needIcons.Length; i++) {
			UIEventListener.Get (needIcons[i].gameObject).onClick=ClickNeedItem;
		}
		rightSkillInfoRoot = tempRoot.FindChild("InterFace_Right_SKillInfo").gameObject;
		Transform strengthTransform = rightSkillInfoRoot.transform;
		skillNameLabel = strengthTransform.FindChild("Label00_SkillName").GetComponent<UILabel>();
		skillDesLabel = strengthTransform.FindChild("Lab/Label_DescDetail").GetComponent<UILabel>();
		skillEffectDesLabel = strengthTransform.FindChild("Lab/Label_SkillDetail").GetComponent<UILabel>();
		skillUpgradeEffectDesLabel = strengthTransform.FindChild("Lab/Label_UpdateDetail").GetComponent<UILabel>();
		skillReturnButton = strengthTransform.FindChild("UI_Btn").gameObject;

		avtarTexture = tempRoot.FindChild ("InterFace_Left/Texture_ES_Skill").GetComponent<UITexture>();

		// The success effect sits on the avatar texture and starts hidden; UpgradeSuccess replays
		// it, null-checking it in case the load has not finished.
		MiracleResourceManager.Instance.LoadAssetBundle (InfoMgr<SystemEffectInfo>.Instance.GetInfo (44).name, MiracleEnumType.TargetType.FX, typeof(GameObject), delegate(Object x) {
			if(x!=null)
			{
				successEffectObj=Object.Instantiate(x) as GameObject;
				successEffectObj.transform.parent=avtarTexture.transform;
				successEffectObj.transform.localPosition=Vector3.zero;
				successEffectObj.transform.localScale=Vector3.one;
				SetRenderQueue setRender=Singleton<ToolHelper>.Instance.AddComponent<SetRenderQueue>(successEffectObj);
				setRender.isParticle=true;
				setRender.SetQueue(3200);
				successEffectObj.SetActive(false);
			}
		});

		UIEventListener.Get (skillReturnButton).onClick = ClickCloseSkillView;
		isInit = true;

		Dictionary<int , VipPrivilegeInfo> vipDicInfo = InfoMgr<VipPrivilegeInfo>.Instance.InfoDic;
		// Picks the first entry met with a positive luck bonus; later entries cannot replace it,
		// because the stored entry's bonus is never zero.
		foreach (KeyValuePair< int, VipPrivilegeInfo> item in vipDicInfo) {
			if(item.Value.shieldStrengfailbessinitAdd>0)
			{
				if(minVipInfo==null)
				{
					minVipInfo=item.Value;
				}
				else if(minVipInfo.shieldStrengfailbessinitAdd==0)
				{
					minVipInfo=item.Value;
				}
			}
		}
	}

	/// <summary>
	/// Auto mode is cleared and the strength pane forced visible before filling, so reopening never
	/// resumes a previous auto run or shows a stale skill view.
	/// </summary>
	public void Show()
	{
		InitComponent ();
		autoUpgrade = false;
		ClickCloseSkillView (null);
		SetSkillItem ();
		SetRightInfo ();
	}

	public void ShowMax(bool isMax)
	{
		// At max level the costs, upgrade controls and skill tip hide, and the max label takes the
		// attribute area.
		needRoot.SetActive (!isMax);
		attrTipsLabel.gameObject.SetActive (!isMax);
		attrTipIcon.gameObject.SetActive(!isMax);
		attrMaxLabel.SetActive (isMax);
	}

	public void OnEnable()
	{
		// The model is created asynchronously; the render texture is assigned only if the panel is
		// still active when it is ready.
		Miracle3DUIModelManager.Instance.Create3DNpcWithoutAni(6001, Vector3.one, () =>
		                                                       {
			if(base.gameObject.activeSelf)					
			{
				avtarTexture.mainTexture = Miracle3DUIModelManager.Instance.m_Camera.targetTexture;
			}
		});
		// Paired with the Unregister in OnDisable so the handler is live only while the panel is
		// shown.
		MiracleEventCenter.Instance.Register<MiracleAutoEnhanceEvt>(AutoEnhanceBodyEvt);
	}

	public void OnDisable()
	{
		MiracleEventCenter.Instance.Unregister<MiracleAutoEnhanceEvt>(AutoEnhanceBodyEvt);
		chooseLevRoot.gameObject.SetActive(false);
		// Stopping here cancels any pending AutoAppendEvt, so no request is sent while the panel
		// is hidden.
		StopAutoUpgrade ();
		Miracle3DUIModelManager.Instance.Destroy3DModel ();
	}

	public void OnDestroy()
	{
		// Releases the two effect bundles that InitComponent loaded through table entries 43 and
		// 44.
		MiracleResourceManager.Instance.RemoveLoadAssetBundle (InfoMgr<SystemEffectInfo>.Instance.GetInfo (43).name, MiracleEnumType.TargetType.FX, true);
		MiracleResourceManager.Instance.RemoveLoadAssetBundle (InfoMgr<SystemEffectInfo>.Instance.GetInfo (44).name, MiracleEnumType.TargetType.FX, true);
	}

	public void SetRightInfo()
	{
		InitComponent ();
		attrTitleLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText (MiracleEnumType.TextID.CURRENT_SHIELD_LEVEL,Singleton<MiracleUIShieldData>.Instance.ShiledLevel);
		Singleton<MiracleUIShieldData>.Instance.GetShiledDataInfoDict ();
		// Both lookups use the current level; at max level nextLevInfo can be null, which
		// SetAttrInfoList and SetNeedItemList handle by showing no deltas and hiding every cost
		// slot.
		ShieldInfo curInfo = Singleton<MiracleUIShieldData>.Instance.GetShiledDataInfo ((int)Singleton<MiracleUIShieldData>.Instance.ShiledLevel);
		ShieldInfo nextLevInfo = Singleton<MiracleUIShieldData>.Instance.GetShiledDataInfo ((int)(Singleton<MiracleUIShieldData>.Instance.ShiledLevel + 1));
		SetAttrInfoList (curInfo, nextLevInfo);
		SetNeedItemList (nextLevInfo);
		

		//幸运值节点
		float sliderValue=((float)(Singleton<MiracleUIShieldData>.Instance.LuckValue))*0.0001f;
		VipPrivilegeInfo tempVip= Singleton<MiracleHero>.Instance.OnLineHeroRole.VipInfo;
		// The VIP bonus sets a floor on the displayed luck: a bonus of 1000 gives 0.1, so a stored
		// luck of 500 (0.05) shows as 10%.
		if(tempVip!=null && tempVip.shieldStrengfailbessinitAdd>0)
		{
			float tempVipValue=tempVip.shieldStrengfailbessinitAdd/10000.0f;
			if(sliderValue<tempVipValue)
				sliderValue=tempVipValue;
		}
		luckSlider.value = sliderValue;
		luckThumbObj.SetActive (sliderValue > 0);
		luckValueLabel.text =Mathf.FloorToInt (sliderValue*100)+  "%";

		ShieldInfo lastShieldInfo = Singleton<MiracleUIShieldData>.Instance.LastShiledDataInfo;
		//停止自动强化
		if (this.autoNextLv <= Singleton<MiracleUIShieldData>.Instance.ShiledLevel||Singleton<MiracleUIShieldData>.Instance.IsMaxLv == true) {
			StopAutoUpgrade ();
		}

		ShowMax (Singleton<MiracleUIShieldData>.Instance.IsMaxLv);
		// Rounds up to the next multiple of 5 strictly above the current level (12 gives 15, 15
		// gives 20), capped at the last configured level.
		int tempNextLv = (int)(Singleton<MiracleUIShieldData>.Instance.ShiledLevel / 5) * 5 + 5;
		if (tempNextLv > lastShieldInfo.shieldLv) {
			tempNextLv = lastShieldInfo.shieldLv;
		}

		//选择自动强化下一组选择项
		if (this.autoNextLv < tempNextLv) {
			SetNextAutoLVText (tempNextLv);
		}
		// The last button gets the nearest target and each earlier one adds 5: with tempNextLv 15
		// the buttons read +35, +30, +25, +20, +15. Levels past the last one are hidden, and
		// Reposition closes the gaps.
		for (int i = (int)chooseItemCount - 1; i >= 0; i--) {
			chooseLv[i] = tempNextLv + ((int)chooseItemCount - 1 - i) * 5;
			if (chooseLv[i] > lastShieldInfo.shieldLv) {
				chooseLvBtn[i].SetActive(false);
			}
			else
			{
				chooseLvBtn[i].SetActive(true);
				chooseLvLabels[i].text = "+" + chooseLv[i].ToString();
			}
		}
		chooseLevRoot.Reposition ();

		//技能提示节点
		ShieldInfo tempInfo = Singleton<MiracleUIShieldData>.Instance.GetNextSkillChange ((int)Singleton<MiracleUIShieldData>.Instance.ShiledLevel);
		if (tempInfo != null) {
			SkillStrongInfo skillInfo = Singleton<MiracleUIShieldData>.Instance.GetSkillStrongInfo (tempInfo.passiveSkillID, tempInfo.passiveSkillLv);
			string skillName = Singleton<MiracleLanguageManager>.Instance.GetText (skillInfo.name);
			attrTipsLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText (MiracleEnumType.TextID.SHIELD_SKILL_UPGRADE_EFFECT, tempInfo.shieldLv, skillName, tempInfo.passiveSkillLv);
		}

		// This is what chains auto mode: each refresh while auto is on queues another ClickUpGrade
		// after m_time.
		if (autoUpgrade) {
			Invoke ("AutoAppendEvt", m_time);
		}
		RefershShieldVipDes ();
	}
	public void RefershShieldVipDes()
	{
		// The text shows whether the hero's VIP tier has reached the first tier that grants a luck
		// floor, judged by id order.
		if(luckVipDesLabel!=null && Singleton<MiracleHero>.Instance.OnLineHeroRole !=null)
		{
			VipPrivilegeInfo tempVipInfo= Singleton<MiracleHero>.Instance.OnLineHeroRole.VipInfo;
			if(tempVipInfo!=null && tempVipInfo.id>=minVipInfo.id)
			{
				luckVipDesLabel.text =  Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(MiracleEnumType.SurID.VIP3_OPEN);
			}
			else
			{
				luckVipDesLabel.text =  Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(MiracleEnumType.SurID.VIP3_OPEN_PRE);
			}
		}

	}
	private GameObject successEffectObj;
	public void UpgradeSuccess()
	{
		if(successEffectObj!=null)
		{
			// Cancelling the earlier hide timer and toggling the object off and on restarts the
			// effect, so back-to-back successes each show for a full second.
			CancelInvoke("HideSuccessEffectObj");
			successEffectObj.SetActive(false);
			successEffectObj.SetActive(true);
			Invoke("HideSuccessEffectObj",1.0f);
		}
	}

	public void HideSuccessEffectObj()
	{
		successEffectObj.SetActive(false);
	}

	public void SetNextAutoLVText(int nextlv)
	{
		autoNextLabel.text = "+" + nextlv.ToString ();
		// The label and autoNextLv are always set together; SetRightInfo's stop check reads
		// autoNextLv.
		autoNextLv = nextlv;
	}

	/// <summary>
	/// attrID is read as a list that ends at its first non-positive id. The first pass adds rows
	/// until there is one per leading id. The second pass shows each row with its current value and
	/// the gain at the next level, or hides the row.
	/// </summary>
	public void SetAttrInfoList(ShieldInfo curInfo, ShieldInfo nextInfo)
	{
		if (curInfo != null) {
			int[] tempAttrIds = curInfo.attrID;
			int[] tempAttrValue = curInfo.attrValue;
			int length=tempAttrIds.Length;
			for (int i = 0; i < length; i++) {
				// Ids after the first non-positive one are ignored even if positive.
				if(tempAttrIds[i]<=0)
					break;
				if (tempAttrIds [i] > 0 && i >= attrItemList.Count) {
					MiracleEnergyShieldAttrItem tempAttrItem = Object.Instantiate (attrItemPrafab) as MiracleEnergyShieldAttrItem;
					tempAttrItem.transform.parent = attrTable.transform;
					tempAttrItem.transform.localPosition = Vector3.zero;
					tempAttrItem.transform.localScale = Vector3.one;
					tempAttrItem.InitComponent ();
					attrItemList.Add (tempAttrItem);
				}
			}
			int attrItemListCount = attrItemList.Count;
			for (int i = 0; i < attrItemListCount; i++) {
				MiracleEnergyShieldAttrItem tempAttItem = attrItemList[i];
				if (i<   tempAttrIds.Length) {
					if(tempAttrIds[i] > 0)
					{
						tempAttItem.SetCurAttr(tempAttrIds[i], tempAttrValue[i]);
						if (nextInfo == null) {
							tempAttItem.SetNextAttr(tempAttrIds[i], 0);
						} else {
							// The next level is searched by attribute id, not position, so a
							// different order is handled; current 100 attack and next 120 shows a
							// gain of 20.
							int tempValue =FindIndex( nextInfo.attrID,tempAttrIds[i]);
							if (tempValue >= 0) {	
								tempAttItem.SetNextAttr (tempAttrIds[i],  nextInfo.attrValue[tempValue]-tempAttrValue[i]);	
							}
							else
							{
								tempAttItem.SetNextAttr (tempAttrIds[i],  0);
							}
						}
						tempAttItem.gameObject.SetActive(true);
					}
					else
					{
						tempAttItem.gameObject.SetActive(false);
					}
				} else {
					tempAttItem.gameObject.SetActive(false);
				}
			}
			// Lets the table re-lay out rows that were shown or hidden.
			attrTable.repositionNow = true;
		} else {
			for(int i=0,length= attrItemList.Count;i<length;i++)
			{
				attrItemList[i].gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Linear scan returning the first matching index, or -1 when the value is absent or the array
	/// is empty.
	/// </summary>
	public int FindIndex(int[] attrIds,int value)
	{
		int length=  attrIds.Length;
		for(int i=0;i<length;i++)
		{
			if(attrIds[i]==value)
			{
				return i;
			}
		}
		return -1;
	}


	/// <summary>
	/// Each cost slot i takes itemID[i] and itemValue[i], so itemID should hold at most needCount
	/// entries. Slots with no id, an unknown item or no matching entry are hidden.
	/// </summary>
	public void SetNeedItemList(ShieldInfo info)
	{
		if (info != null) {
			int[] needItemIDs = info.itemID;
			int[] needItemValues = info.itemValue;
			// Cleared each call so the shortfall always reflects the current backpack.
			unEnoughItemInfo.Clear();
			unEnoughCount.Clear();
			int length=needItemIDs.Length;
			for (int i = 0; i <length; i++) {
				int needItemId = needItemIDs[i];
				if (needItemId > 0) {
					ItemInfo tempInfo = InfoMgr<ItemInfo>.Instance.GetInfo (needItemId);
					if (tempInfo != null) {
						int hasNum=Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(needItemId);
						// Needing 5 and holding 2 colours the label with the shortage colour,
						// shows "2/5" and records a shortfall of 3.
						if(hasNum>=needItemValues[i])
						{
							needLabels[i].color=Color.white;
						}
						else
						{
							needLabels[i].color=Singleton<ToolHelper>.Instance.unEnoughColor;
							unEnoughItemInfo.Add(tempInfo);
							unEnoughCount.Add(needItemValues[i]-hasNum);
						}
						needLabels[i].text = hasNum.ToString()+"/"+needItemValues[i].ToString();
						Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(tempInfo,needIcons[i],0);
						needIcons[i].spriteName =tempInfo.icon;

						needItemInfos[i]=tempInfo;
						Singleton<ToolHelper>.Instance.SetItemStaticQulity(tempInfo.color,needQuiltys[i],null);

						if(!needItems[i].activeSelf)
							needItems[i].SetActive(true);
					} else {
						if(needItems[i].activeSelf)
						{
							needItems[i].SetActive(false);	
						}
					}
				} else {
					if(needItems[i].activeSelf)
					{
						needItems[i].SetActive(false);
					}
				}
			}
			for(int i=needItemIDs.Length;i<needCount;i++)
			{
				if(needItems[i].activeSelf)
				{
					needItems[i].SetActive(false);
				}
			}
		} else {
			for (int i = 0; i < needCount; i++) {
				if(needItems[i].activeSelf)
				{
					needItems[i].SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// 设置技能描述.
	/// </summary>
	/// <param name="skillId">Skill identifier.</param>
	public void SetSkillDes(int skillId)
	{
		// A learned skill uses its current and next level; an unlearned one previews levels 1 and
		// 2. The next level can be null at the top, which the value and text code below checks.
		Dictionary<int,SkillData> tempSkillDataDict=Singleton<MiracleUIShieldData>.Instance.ShieldSkillDataDict;
		SkillData tempSkillData = null;
		SkillStrongInfo currentShieldInfo =null;
		SkillStrongInfo nextShieldInfo = null;
		if (tempSkillDataDict.TryGetValue (skillId, out tempSkillData)) {
			currentShieldInfo = Singleton<MiracleUIShieldData>.Instance.GetSkillStrongInfo (skillId, (int)tempSkillData.lev);
			nextShieldInfo = Singleton<MiracleUIShieldData>.Instance.GetSkillStrongInfo (skillId, (int)tempSkillData.lev + 1);
		} else {
			currentShieldInfo = Singleton<MiracleUIShieldData>.Instance.GetSkillStrongInfo (skillId, 1);
			nextShieldInfo = Singleton<MiracleUIShieldData>.Instance.GetSkillStrongInfo (skillId, 2);
		}

		string tempSkillName = Singleton<MiracleLanguageManager>.Instance.GetText (currentShieldInfo.name);
		skillNameLabel.text = tempSkillName;
		object[] curValue = null;
		object[] nextValue=null;

		// Without useParam the format gets two values, damage rate divided by 100 and the added
		// value; a rate of 1500 gives 15.
		if(currentShieldInfo.useParam==null || currentShieldInfo.useParam=="")
		{
			curValue=new object[2];
			curValue[0]= currentShieldInfo.originalDamageRate / 100.0f;
			curValue[1]= currentShieldInfo.damageAddedValue;
			nextValue=new object[2];
			nextValue[0]=nextShieldInfo==null ? 0: nextShieldInfo.originalDamageRate / 100.0f;
			nextValue[1]=nextShieldInfo==null ? 0: nextShieldInfo.damageAddedValue;
		}
		else
		{
			string[] tempUseParams=null;
			// useParam lists selectors 0 to 4 separated by semicolons, each picking the field for
			// one format slot. "2;0" gives param3/10000 and then rate/100; any other selector
			// leaves that slot null.
			if(currentShieldInfo.useParam.Contains(";"))
			{
				tempUseParams=currentShieldInfo.useParam.Split(';');
			}
			else
			{
				tempUseParams=new string[1];
				tempUseParams[0]=currentShieldInfo.useParam;
			}
			curValue=new object[tempUseParams.Length];
			nextValue=new object[tempUseParams.Length];
			for(int i=0;i<tempUseParams.Length;i++)
			{
				int tempParam= int.Parse(tempUseParams[i]);
				switch(tempParam)
				{
				case 0:
					curValue[i]= currentShieldInfo.originalDamageRate / 100.0f;
					nextValue[i]=nextShieldInfo==null ? 0: nextShieldInfo.originalDamageRate / 100.0f;
					break;
				case 1:
					curValue[i]= currentShieldInfo.damageAddedValue;
					nextValue[i]=nextShieldInfo==null ? 0: nextShieldInfo.damageAddedValue;
					break;
				case 2:
					curValue[i]= currentShieldInfo.param3 / 10000.0f;
					nextValue[i]=nextShieldInfo==null ? 0: nextShieldInfo.param3 / 10000.0f;
					break;
				case 3:
					curValue[i]= currentShieldInfo.param4 / 10000.0f;
					nextValue[i]=nextShieldInfo==null ? 0: nextShieldInfo.param4 / 10000.0f;
					break;
				case 4:
					curValue[i]= currentShieldInfo.param5 / 10000.0f;
					nextValue[i]=nextShieldInfo==null ? 0: nextShieldInfo.param5 / 10000.0f;
					break;
				}
			}
		}
		skillDesLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText (currentShieldInfo.Desc);
		skillEffectDesLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(currentShieldInfo.curDesc,curValue);
		// At the top skill level the upgrade text becomes the max-level message instead of
		// next-level values.
		if (nextShieldInfo != null)
		{
			skillUpgradeEffectDesLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(currentShieldInfo.nextDesc,nextValue);
		}
		else
		{
			skillUpgradeEffectDesLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText (MiracleEnumType.TextID.LISTEN_MAXLV);
		}
	}

	
	public void SetSkillItem()
	{
		// Nodes map to the local skill list by position; nodes beyond the list are hidden.
		List<PassiveSkillInfo> tempLocalSkillList = Singleton<MiracleUIShieldData>.Instance.ShieldSkillLocalInfo;
		Dictionary<int, SkillData> tempShieldSkillDict = Singleton<MiracleUIShieldData>.Instance.ShieldSkillDataDict;
		int length = skillItems.Length;
		for (int i = 0; i < length; i++) {
			if (i < tempLocalSkillList.Count) {
				PassiveSkillInfo tempSkillInfo=tempLocalSkillList[i];
				SkillData tempShieldSkillData = null;
				skillItems[i].InitComponent();
				skillItems[i].SetIndexAndId(i,tempSkillInfo.id);
				skillItems[i].SetClickCall(SelectItem);
				// A skill found in the shield's skill dictionary counts as learned and shows its
				// real level; otherwise level 1 data is shown as locked with no level label.
				if (tempShieldSkillDict.TryGetValue (tempSkillInfo.id, out tempShieldSkillData)) {
					SkillStrongInfo skillInfo = Singleton<MiracleUIShieldData>.Instance.GetSkillStrongInfo (tempSkillInfo.id,(int)tempShieldSkillData.lev);
					skillItems[i].SetItemNameLabel(Singleton<MiracleLanguageManager>.Instance.GetText(skillInfo.name));
					skillItems[i].SetIcon(skillInfo.skillIcon);
					skillItems[i].SetLevLabel(tempShieldSkillData.lev.ToString());
					skillItems[i].SetIsOpen(true);
				} else {
					SkillStrongInfo skillInfo = Singleton<MiracleUIShieldData>.Instance.GetSkillStrongInfo (tempSkillInfo.id,1);
					skillItems[i].SetItemNameLabel(Singleton<MiracleLanguageManager>.Instance.GetText(skillInfo.name));
					skillItems[i].SetIcon(skillInfo.skillIcon);
					skillItems[i].SetLevLabel(null);
					skillItems[i].SetIsOpen(false);
				}
				skillItems[i].gameObject.SetActive(true);
			} else {
				skillItems[i].gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Tracked so only one skill node shows as selected; cleared when the skill view closes.
	/// </summary>
	private MiracleEnergyShieldSkillItem preSelectSkillItem;

	public void SelectItem(int index,int skillId)
	{
		MiracleUIManager.Instance.CloseItemBox ();
		// Opening skill details stops auto mode, because the strength controls become hidden.
		StopAutoUpgrade ();
		if (!rightSkillInfoRoot.activeSelf) {
			rightSkillInfoRoot.SetActive (true);
		}
		if (rightStrengthRoot.activeSelf) {
			rightStrengthRoot.SetActive (false);
		}

		if (preSelectSkillItem != null) {
			preSelectSkillItem.SetSelectActive (false);
		}
		skillItems [index].SetSelectActive (true);
		SetSkillDes(skillId);
		preSelectSkillItem = skillItems [index];
	}

	public void ClickAutoMarkButton(GameObject go)
	{
		StopAutoUpgrade ();
		// The sprite's visibility is the auto-buy setting itself; ClickUpGrade reads it to decide
		// the request flag.
		autoCostDiamondsMarkSprite.SetActive (!autoCostDiamondsMarkSprite.activeSelf);
	}

	public void ClickChoosNextGroup(GameObject go)
	{
		StopAutoUpgrade ();
		// Opening or closing the level picker also stops auto mode so the target cannot change
		// mid-run.
		chooseLevRoot.gameObject.SetActive (!chooseLevRoot.gameObject.activeSelf);
	}

	/// <summary>
	/// Time of the last sent request, in unscaled real time, used by ClickUpGrade's 0.2-second
	/// limit.
	/// </summary>
	private float preClickTime=0;
	public void SendMsg(bool autoCost)
	{
		Proto.CmdAttrShieldLevelUpReq tempReq = new Proto.CmdAttrShieldLevelUpReq (); 
		tempReq.useTicket = autoCost;
		// The request only carries the auto-buy flag; the shield level is read from
		// MiracleUIShieldData on later refreshes.
		Net.NetClient.Instance.SendData (BaseMessage.Instance.GetData<Proto.CmdAttrShieldLevelUpReq> (tempReq, (int)Proto.Id.CmdAttrShieldLevelUpReq), true) ;
		preClickTime = Time.realtimeSinceStartup;
	}

	public void ClickUpGrade(GameObject go)
	{
		MiracleUIManager.Instance.CloseItemBox ();
		chooseLevRoot.gameObject.SetActive (false);

		// A null sender means the call came from AutoAppendEvt, so auto mode is kept; a real click
		// cancels it.
		if(go!=null)
		{
			StopAutoUpgrade ();
		}
		// Requests closer than 0.2 s apart show an error instead, including auto steps if m_time
		// is below 0.2.
		if (Time.realtimeSinceStartup - preClickTime >= 0.2f) {
			// With auto-buy on, the request goes out even when materials are short.
			if (autoCostDiamondsMarkSprite.activeSelf) {
				SendMsg (autoCostDiamondsMarkSprite.activeSelf);
			} else {
				//材料是否足够
				if (unEnoughItemInfo.Count > 0) {
					// The box targets the first missing material only; closing it refreshes the
					// panel through SetRightInfo.
					Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox (unEnoughItemInfo [0], MiracleEnumType.UIType.UIEnergyshield, delegate {
						SetRightInfo ();
					});
					StopAutoUpgrade ();
				} else {
					SendMsg (autoCostDiamondsMarkSprite.activeSelf);
				}
			}
		} else {
			MiracleUIManager.Instance.OpenErrorTips (Singleton<MiracleLanguageManager>.Instance.GetText (MiracleEnumType.TextID.SEND_DATA_TOO_FAST), true);	
		}
	}

	public void ClickAutoUpgrade(GameObject go)
	{
		MiracleUIManager.Instance.CloseItemBox ();

		// The same button toggles auto mode.
		if (autoUpgrade) {
			StopAutoUpgrade ();
		} else {
			autoUpgrade = true;
			autoCostLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText (MiracleEnumType.TextID.SHIELD_STOP);
			// The manual upgrade button is greyed and its collider disabled, so clicks cannot
			// interleave with auto requests; StopAutoUpgrade undoes both.
			upgradeButton.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray (upgradeButton.atlas);
			upgradeButton.collider.enabled = false;
			// The first auto step also waits m_time; later steps are queued by SetRightInfo.
			Invoke ("AutoAppendEvt", m_time);
			SetProgressActive(true);
		}
	}

	/// <summary>
	/// Raised through MiracleEventCenter while the panel is enabled; stops auto mode and offers the
	/// mall.
	/// </summary>
	public void AutoEnhanceBodyEvt(object O, MiracleAutoEnhanceEvt evt)
	{
		StopAutoUpgrade ();
		GotoTicketChange ();
	}

	public void GotoTicketChange()
	{
		// The confirm box's callback hides the prompt and opens the treasure mall on tab 3.
		MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox,  Vector3.zero, delegate(MiracleConfirmBox box) {
			string tempContent=Singleton<MiracleLanguageManager>.Instance.GetText(MiracleEnumType.TextID.SHIELD_ITEM_UNENOUGH);
			box.ShowBox(tempContent,delegate{
				MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIPromptBox);
				MiracleUIManager.Instance.ShowPanel<MiracleShopManager>(MiracleEnumType.UIType.UITreasureMall,Vector3.zero, delegate(MiracleShopManager shopmanger) {
					shopmanger.ShowMainMail(3);
				});
			});
		});
	}

	public void StopAutoUpgrade()
	{
		// Cancelling first means no queued step survives, even if the flag is already off.
		if (IsInvoking ("AutoAppendEvt")) {
				CancelInvoke ("AutoAppendEvt");
		}
		// The UI is restored only when auto was on, so repeated calls change nothing further.
		if (autoUpgrade) {
			SetProgressActive(false);
			autoUpgrade = false;
			autoCostLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText (MiracleEnumType.TextID.SHIELD_CONTINUITY);
			upgradeButton.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal (upgradeButton.atlas);
			upgradeButton.collider.enabled = true;
		}
	}

	public void AutoAppendEvt()
	{
		// Named by string in Invoke calls; passing null keeps auto mode active.
		ClickUpGrade (null);
	}

	public void SetProgressActive(bool bState)
	{
		// Does nothing until the progress effect has loaded.
		if(progressGo!=null && progressGo.activeSelf!=bState)
		{
			progressGo.SetActive(bState);
		}
	}
	
	public void ClickChooseAutoUpgradeLv(GameObject go)
	{
		
		MiracleUIManager.Instance.CloseItemBox (); 

		// Button names "1" to "5" map to chooseLv indices 0 to 4.
		int index = int.Parse (go.name) - 1;
		int nextLv = chooseLv [index];
		SetNextAutoLVText (nextLv);
		chooseLevRoot.gameObject.SetActive (false);
	}

	public void ClickNeedItem(GameObject go)
	{
		// The clicked object is the icon, so its parent's number gives the slot; SetRightInfo
		// refreshes counts when the box closes.
		int index=int.Parse(go.transform.parent.name)-1;
		Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox (needItemInfos [index], MiracleEnumType.UIType.UIPlayerInfo, SetRightInfo, false);
	}

	public void ClickCloseSkillView(GameObject go)
	{
		// Closing the skill view returns to the strength pane and clears the selection highlight.
		StopAutoUpgrade ();
		if (!rightStrengthRoot.activeSelf) {
			rightStrengthRoot.SetActive (true);
		}
		if (rightSkillInfoRoot.activeSelf) {
			rightSkillInfoRoot.SetActive (false);
		}

		if (preSelectSkillItem != null) {
			preSelectSkillItem.SetSelectActive (false);
			preSelectSkillItem = null;
		}
	}

	public void DragAvtar(GameObject go, Vector2 deltal)
	{
		// Forwards the drag delta to the shared 3D model manager.
		Miracle3DUIModelManager.Instance.OnDrag (deltal);

	}
	public MiracleUIEnergyShield()
	{
	}
}
