/*
 * Drives the offline idle-reward panel. It shows hero power, estimated kill, experience and gold
 * rates, and the accumulated offline time, kills, experience, gold and item rewards. Awake finds
 * the UI children, registers the static Instance and builds the monster list for the hero's level;
 * OnEnable and Start fill the labels and wire the buttons. Claiming sends a
 * CmdExpPoolGainOffPrizeReq, either straight away, after a confirmation, or as a VIP purchase paid
 * in cyanite. OnGainPrizeCallBack then clears the shown rewards. Most values are read live from
 * Singleton<MiracleHero>.Instance.OnLineHeroRole rather than cached here.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Only the first instance to Awake becomes Instance, and OnDestroy clears it, so other code can
/// reach the panel while it exists.
/// </summary>
public class OfflineControler : MonoBehaviour {
	
	public static OfflineControler Instance;
	public Transform Root;//2d根节点
	public Transform Frame;//头像框
	public Transform itemDesc;
	//根节点下面
	public UILabel fightValue;//主角战力
	public UILabel killMonesterExp;//杀怪效率
	public UILabel expEfficiency;//经验效率
	public UILabel goldEfficency;//金钱效率
	//头像框下面
	public UILabel totalTime;//累计挂机时间
	public UILabel killMonster;//杀怪数量
	public UILabel Exp;//获得经验
	public UILabel Money;//获得金钱
	public UILabel demon1;
	public UILabel demon2;
	public Transform BtnVipGet;//找回收益按钮
	private BoxCollider BtnVipGetColider;
	private UISprite BtnVipGetSPr;
	//妖灵界面
	public Transform maskPanel;//声望界面
	public Transform btnEmploySprite;//雇佣按钮
	public Transform BtnGet;//领取收益按钮

	public Transform mask;//灰色蒙板

	//物品背包界面右边
	public Transform Grid;//整个右边那一堆东西
	public Transform IconRoot;

	/// <summary>
	/// Treated as seconds per kill, since the displayed counts divide 3600 by it; it is set in
	/// SetData() and clamped to [minKillMon, maxKillMon].
	/// </summary>
	private float KillMonEff = 0f; //杀怪效率   
    /// <summary>
    /// Bounds read from ConstData 138 and 139 in OfflineMonsterList before the rate is computed.
    /// </summary>
    private int minKillMon;
    private int maxKillMon;
    private bool isInit = false;
    /// <summary>
    /// Row prefab, loaded once from an asset bundle and cloned for each monster row.
    /// </summary>
    private GameObject OfflineMonsterItem;
    
    private int recomentPower;   
    private int monsterExp ;      
    private int monsterMoney;       

    /// <summary>
    /// Monster entry chosen by SetData() for the rate estimates: the last row in the hero's level
    /// band whose powerLimit is below the hero's battlepoint.
    /// </summary>
    private OffLinePracticeInfo selectOfflineInfo;

    /// <summary>
    /// Reward item id mapped to its summed count, rebuilt on each ShowSpritePackage call so
    /// duplicate item entries share one icon slot.
    /// </summary>
    private Dictionary<int,int> itemAndCount = new Dictionary<int,int>();

	/// <summary>
	/// Resolves every widget by its path under "Root", so renaming a child in the prefab breaks the
	/// lookup; it runs in full on every call whatever isInit holds, and itemDesc is the first child
	/// of this object's parent.
	/// </summary>
	public void InitComponentt(){
		if(!isInit){
			isInit = true;
		}
		Root = transform.FindChild("Root");
		itemDesc = transform.parent.GetChild(0);

		fightValue = Root.FindChild("lab_fight/fightValue").GetComponent<UILabel>();
		killMonesterExp = Root.FindChild("lab_KillMonsterExp/killMonesterExp").GetComponent<UILabel>();
		expEfficiency = Root.FindChild("lab_ExpEfficiency/monsterEfficiency").GetComponent<UILabel>();
		demon1 = Root.FindChild("lab_ExpEfficiency/demon").GetComponent<UILabel>();
		goldEfficency = Root.FindChild("lab_GoldEfficency/goldEfficency").GetComponent<UILabel>();
		demon2 = Root.FindChild("lab_GoldEfficency/demon").GetComponent<UILabel>();
        Grid = Root.FindChild("LeftMonsterPanel/Grid");

		BtnGet = Root.FindChild("Right/BtnGet");

		BtnVipGet = Root.FindChild("Right/BtnVipGet");
		BtnVipGetColider = BtnVipGet.gameObject.GetComponent<BoxCollider>();
		BtnVipGetSPr = BtnVipGet.gameObject.GetComponent<UISprite>();


		Frame = Root.FindChild("Right/Frame");

		totalTime = Frame.FindChild("LabTotalTime/totalTime").GetComponent<UILabel>();
		killMonster = Frame.FindChild("LabTotalKillMonster/killMonster").GetComponent<UILabel>();
		Exp = Frame.FindChild("LabTotalgainExp/Exp").GetComponent<UILabel>();
		Money = Frame.FindChild("LabGetMoney/Money").GetComponent<UILabel>();

		maskPanel = Root.FindChild("Right/maskPanel");
		maskPanel.gameObject.SetActive(false);
		btnEmploySprite = maskPanel.FindChild("btnEmploySprite");
		mask = maskPanel.FindChild("mask");

		IconRoot = Root.FindChild("Right/backpackScrollView/IconRoot");

}
	/// <summary>
	/// Components must be found before OfflineMonsterList, because its SetData() writes to Grid and
	/// the rate labels.
	/// </summary>
	public void Awake(){
		InitComponentt();  
		if(Instance == null){
			Instance = this;
		}
		OfflineMonsterList();
    }
    
    /// <summary>
    /// The sprite check is repeated after one second by ShowSpriteAddProperty. Both claim buttons
    /// are hidden only when there are no reward items and both gold and experience are zero or
    /// less; any one nonzero total shows them.
    /// </summary>
    public void OnEnable(){
		Invoke("ShowSpriteAddProperty",1f);
		MiracleTaskMoveControl.Instance.CloseItemDetial();

		// With no reward items, RefreshUIData repaints the totals after a short delay; otherwise
		// only the item grid is rebuilt here.
		if(Singleton<MiracleHero>.Instance.OnLineHeroRole.offLinePrizeItem.Count == 0){
			RefreshUIData();
		}else{
			ShowSpritePackage();
		}

		if(Singleton<MiracleHero>.Instance.OnLineHeroRole.equipedSpriteId != 0){
			maskPanel.gameObject.SetActive(false);
		}else{
			maskPanel.gameObject.SetActive(true);
		}
		BtnGet.gameObject.SetActive(Singleton<MiracleHero>.Instance.OnLineHeroRole.offLinePrizeItem.Count <=0 &&
									Singleton<MiracleHero>.Instance.OnLineHeroRole.totalGainMoney <= 0 &&
		                            Singleton<MiracleHero>.Instance.OnLineHeroRole.totalGainExp <= 0 ?false : true);
		BtnVipGet.gameObject.SetActive(Singleton<MiracleHero>.Instance.OnLineHeroRole.offLinePrizeItem.Count <=0 &&
		                               Singleton<MiracleHero>.Instance.OnLineHeroRole.totalGainMoney <= 0 &&
		                               Singleton<MiracleHero>.Instance.OnLineHeroRole.totalGainExp <= 0 ?false : true);
	}
    
	/// <summary>
	/// Click handlers are attached once here, not in OnEnable, so re-enabling the panel does not
	/// add them again.
	/// </summary>
	public void Start () {
		Dictionary<int,OffLinePracticeInfo> temp = InfoMgr<OffLinePracticeInfo>.Instance.InfoDic;
		UIEventListener.Get(btnEmploySprite.gameObject).onClick = onEmployeeSpriteClick;
		UIEventListener.Get(BtnGet.gameObject).onClick = OnGetClick;
		UIEventListener.Get(BtnVipGet.gameObject).onClick = OnVipGet;
		SetData((ulong)Singleton<MiracleHero>.Instance.OnLineHeroRole.totalTime,Singleton<MiracleHero>.Instance.OnLineHeroRole.totalKillMon,
																							  Singleton<MiracleHero>.Instance.OnLineHeroRole.totalGainExp,
																							  Singleton<MiracleHero>.Instance.OnLineHeroRole.totalGainMoney);
		// Both efficiency notes use language entry 807 filled with 20.
		demon1.text = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(807).cn,20);
		demon2.text = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(807).cn,20);
	}

	//刷新离线奖励
	public void RefreshUIData(){
		// The labels are filled 0.02 seconds later through Invoke, which looks the method up by
		// its name string.
		Invoke("ShowUIdata",0.02f);
	}

	public void ShowUIdata(){
		SetData((ulong)Singleton<MiracleHero>.Instance.OnLineHeroRole.totalTime,Singleton<MiracleHero>.Instance.OnLineHeroRole.totalKillMon,
		        Singleton<MiracleHero>.Instance.OnLineHeroRole.totalGainExp,
		        Singleton<MiracleHero>.Instance.OnLineHeroRole.totalGainMoney);
		ShowSpritePackage();
	}

	//设置头像框数据
	public void SetData(ulong time,uint monster,ulong exp,uint money){
		fightValue.text = Singleton<MiracleHero>.Instance.OnLineHeroRole.battlepoint + "";
		int t_hour = (int)time/60/60;
		int dTime = (int)time -t_hour*60*60;
		int t_min = dTime/60;
		totalTime.text = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(805).cn,t_hour,t_min);
		killMonster.text = monster + "";
		// Experience and gold go through ToolHelper.ComMaxCoinExp with their item ids instead of
		// being shown as raw numbers.
		Exp.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.expItemId,exp);
		Money.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.coinItemId,money);
		
	}

	/// <summary>
	/// Builds the reward grid from OnLineHeroRole.offLinePrizeItem. For example, entries 101×2,
	/// 101×3 and 205×1 fill two slots, 101 showing 5 and 205 showing 1.
	/// </summary>
	public void ShowSpritePackage(){
		itemAndCount.Clear();
	    int i = 0;
		foreach(Proto.Item offLineItem in Singleton<MiracleHero>.Instance.OnLineHeroRole.offLinePrizeItem){
			if(itemAndCount.ContainsKey(offLineItem.infoId)){
				itemAndCount[offLineItem.infoId] += (int)offLineItem.count;
			}else{
				itemAndCount.Add(offLineItem.infoId,(int)offLineItem.count);
			}
		}

		if(Singleton<MiracleHero>.Instance.OnLineHeroRole.offLinePrizeItem.Count==0){
			// IconRoot is expected to hold at least 20 slot children; each is hidden when there
			// are no rewards.
			for(int m = 0;m<20;m++){
				IconRoot.GetChild(m).gameObject.SetActive(false);
			}
			return;
		}else{
			// Slot i takes the i-th distinct item id in dictionary enumeration order; more
			// distinct ids than slot children would make GetChild throw.
			foreach(KeyValuePair<int,int> item in itemAndCount){//只显示奖励品的可用icon，没有打开的不显示
				IconRoot.GetChild(i).gameObject.SetActive(true);
				IconRoot.GetChild(i).GetChild(0).gameObject.SetActive(true);
				IconRoot.GetChild(i).GetChild(1).gameObject.SetActive(true);

				ItemInfo it = InfoMgr<ItemInfo>.Instance.GetInfo(item.Key);
				IconRoot.GetChild(i).GetChild(0).GetComponent<UISprite>().spriteName = it.icon;
				IconRoot.GetChild(i).GetChild(1).GetComponent<UILabel>().text = item.Value +"";
				IconRoot.GetChild(i).GetChild(2).GetComponent<UISprite>().color = GetColor(it.color);
				// The slot is named after the item id so OnItemClick can parse it back with
				// int.Parse.
				IconRoot.GetChild(i).name = item.Key +"";
				UIEventListener.Get(IconRoot.GetChild(i).gameObject).onClick = OnItemClick;
				i ++;
			}
		}
	}  
	
	/// <summary>
	/// Maps an ItemColor value to a tint for the slot frame; purple is RGB (230/255, 0, 1), and any
	/// value outside the four cases stays opaque black.
	/// </summary>
	public Color GetColor(int i){
		ItemColor cType = (ItemColor)i;
		Color color = new Color(0f,0f,0f,1f);
		switch(cType){
		case ItemColor.Item_White :
			color = UnityEngine.Color.white;
			break;
		case ItemColor.Item_Green:
			color = UnityEngine.Color.green;
			break;
		case ItemColor.Item_Blue:
			color = UnityEngine.Color.blue;
			break;
		case ItemColor.Item_Purple:
			color = new Color(230f/255f,0f,1f,1f);
			break;
		}
		return color;
	}

	/// <summary>
	/// Finds the item by the clicked slot's name and takes the first matching reward entry as a
	/// MiracleItemInfo for the detail panels. lastType decides whether an already open detail view
	/// must be closed before switching between the equipment and plain item views.
	/// </summary>
	public void OnItemClick(GameObject go){
		int t_id = int.Parse(go.name);
		ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(t_id);
		MiracleItemInfo tempItemInfo = new MiracleItemInfo();
		foreach(Proto.Item temp in Singleton<MiracleHero>.Instance.OnLineHeroRole.offLinePrizeItem){
			if(t_id == temp.infoId){
				tempItemInfo = tempItemInfo.Data2ItemData(temp);
				break;
			}
		}
		// An id with no ItemInfo does nothing, and lastType is left unchanged.
		if(info != null){
			switch((ItemType)info.type)
			{
			case ItemType.ItemType_Equip:
				//背包里面的详细展示
				if(lastType != ItemType.ItemType_Equip){
					Close();
				}
				// Indexes bodyData with the reward item's pos, so that position must exist in the
				// hero's body data.
				Proto.BodyPositionData itemData = Singleton<MiracleHero>.Instance.OnLineHeroRole.bodyData[tempItemInfo.pos];
				MiracleUIManager.Instance.ShowPanel <MiracleUIItemBoxInfo> (MiracleEnumType.UIType.UIItemInfo, Vector3.zero, delegate ( MiracleUIItemBoxInfo m_BoxInfo ) {	
					//详情界面左下角的详情
					m_BoxInfo.equipItemBox.ShowStoreEquipInfo(Singleton<MiracleHero>.Instance.showOccupation, tempItemInfo);
				} );
				break;

			case ItemType.ItemType_Material:
			case ItemType.ItemType_Consume:
			case ItemType.ItemType_Currency:
			case ItemType.ItemType_PetSkillBook:
			case ItemType.ItemType_Pandora:
				if(lastType == ItemType.ItemType_Equip){
					Close();
				}
				ShowItemDetails(info);
				break;
			default:
				// Any type not listed above falls through to the consume-style box.
				OpenRecoverConsumeBox(tempItemInfo);
				break;
			}
			lastType = (ItemType)info.type;
		}
	}

	private ItemType lastType = ItemType.ItemType_None;
	
	//普通的详细展示
	public void ShowItemDetails(ItemInfo itemInfo){
		MiracleUIManager.Instance.ShowPanel <MiracleUIItemBoxInfo> (MiracleEnumType.UIType.UIItemInfo, Vector3.zero, delegate ( MiracleUIItemBoxInfo m_BoxInfo ) {	
			//详情界面左下角的详情
			m_BoxInfo.consumInfoBox.ShowBagConsumInfo(itemInfo,new Vector3(290,0,0));
		} );
	}
	
	/// <summary>
	/// Closes the shared item-info panel only when it exists and is currently active, so calling it
	/// with nothing open is harmless.
	/// </summary>
	public void CloseItemDetial(GameObject go = null){
		MiracleUIItemBoxInfo root = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
		if(null != root && MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo)){
			root.Close();
		}
	}
	
	public void Close (){
		CloseItemDetial();
	}

	//普通的详细展示
	public void ShowRecoverEquipDetails(MiracleItemInfo itemInfo){
		MiracleUIManager.Instance.ShowPanel <MiracleUIItemBoxInfo> (MiracleEnumType.UIType.UIItemInfo, Vector3.zero, delegate ( MiracleUIItemBoxInfo m_BoxInfo ) {	
			//详情界面左下角的详情
			m_BoxInfo.equipItemBox.ShowBagEquipInfo(Singleton<MiracleHero>.Instance.showOccupation,itemInfo,true,false);
		} );
	}

	//打开物品使用界面
	public void OpenRecoverConsumeBox(MiracleItemInfo itemInfo){
		MiracleUIManager.Instance.ShowPanel <MiracleUIItemBoxInfo> (MiracleEnumType.UIType.UIItemInfo, Vector3.zero, delegate ( MiracleUIItemBoxInfo m_BoxInfo ) {	
			//详情界面左下角的详情
			ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(itemInfo.infoId);
			m_BoxInfo.consumInfoBox.ShowBagConsumInfo(info,Vector3.zero);
		} );
	}

	/// <summary>
	/// Clears the hero's reward list itself, not just the display, then hides the 20 icon slots.
	/// </summary>
	public void ResetItemData(){
		Singleton<MiracleHero>.Instance.OnLineHeroRole.offLinePrizeItem.Clear();
		for(int m = 0;m<20;m++){
			IconRoot.GetChild(m).gameObject.SetActive(false);
		}
	}

	//雇佣精灵的事件
	public void onEmployeeSpriteClick(GameObject go){
		DebugUtil.Log("没有雇佣精灵,前往购买");
		if(!MiracleFunctionPushManager.Instance.IsFuncPush((int)FunctionIndex.Emply))
		{
			MiracleUIManager.Instance.OpenErrorTips(InfoMgr<LanguageInfo>.Instance.GetInfo(596).cn,true,false);
			return;
		}

		MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIOnlinePracticePanel);
		MiracleUIManager.Instance.ShowPanel<MiracleUIPet>(MiracleEnumType.UIType.UIPet, Vector3.zero, (target) => {
			target.OnBtnElfClick();
		});
	}

	/// <summary>
	/// With a sprite equipped the claim is sent at once without setting isvipbuy. Otherwise a
	/// confirmation (ShowProBox) appears only if item rewards are pending; with none, YAction
	/// claims directly.
	/// </summary>
	public void OnGetClick(GameObject go){
		DebugUtil.Log ("领取离线奖励");
		if(Singleton<MiracleHero>.Instance.OnLineHeroRole.equipedSpriteId != 0){
			OnCmdExpPoolGainOffPrizeReq();
		}else{
			if(Singleton<MiracleHero>.Instance.OnLineHeroRole.offLinePrizeItem.Count ==0){
				YAction();
			}else{
				ShowProBox();
			}
		}
	}

	public void OnCmdExpPoolGainOffPrizeReq(){
		Proto.CmdExpPoolGainOffPrizeReq data = new Proto.CmdExpPoolGainOffPrizeReq();
		byte[] send = Message<ExpPool_GainOffPrizeReq>.Instance.GetData(data);
		Net.NetClient.Instance.SendData(send);
	}

	//找回奖励
	public void OnVipGet(GameObject go){
		if(Singleton<MiracleHero>.Instance.OnLineHeroRole.vip < 6){
			MiracleUIManager.Instance.OpenErrorTips(InfoMgr<LanguageInfo>.Instance.GetInfo(5338).cn);
		}else{
			int needGem = Mathf.FloorToInt(Singleton<MiracleHero>.Instance.OnLineHeroRole.totalTime/60f); 
			MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, delegate ( MiracleConfirmBox box ) {
				string content = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(5339).cn, needGem,
				                               Mathf.FloorToInt(Singleton<MiracleHero>.Instance.OnLineHeroRole.totalGainExp * 1.5f));
				box.ShowBox(content, delegate () {
					// The price is worked out again when the player confirms, so it matches the
					// totals at that moment rather than when the prompt opened.
					needGem = Mathf.FloorToInt(Singleton<MiracleHero>.Instance.OnLineHeroRole.totalTime/60f);
					if(needGem > Singleton<MiracleHero>.Instance.OnLineHeroRole.cyanite){
						DebugUtil.Log("//水晶不足");
						// When cyanite is short, the exchange box is opened for the shortfall, for
						// example 123 needed with 100 held asks for 23, and the VIP claim is sent
						// from its callback.
						Singleton<MiracleShopData>.Instance.OpenExChangeBox(needGem - (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.cyanite, 2,  delegate () {
							// isVip is true for any nonzero VIP level.
							YAction(Singleton<MiracleHero>.Instance.OnLineHeroRole.vip == 0 ? false : true);							
						});
					}else{
						YAction(Singleton<MiracleHero>.Instance.OnLineHeroRole.vip == 0 ? false : true);
					}
				}, null, false, null, false, 0f, "",
				InfoMgr<SurfaceLanInfo>.Instance.GetInfo(66).cn, InfoMgr<SurfaceLanInfo>.Instance.GetInfo(67).cn,
				NGUIText.Alignment.Left, true, 0f, false);
			
			});
		}
	}

	//找回奖励二次提示
	public void ShowProBox(){
		// Asks for confirmation with language entry 912 before claiming; the claim is sent only
		// from the confirm callback.
		MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, delegate ( MiracleConfirmBox box ) {
			string content = InfoMgr<LanguageInfo>.Instance.GetInfo(912).cn;
			box.ShowBox(content, delegate () {
				YAction();
			}, null, false, null, false, 0f, "",
			InfoMgr<SurfaceLanInfo>.Instance.GetInfo(66).cn, InfoMgr<SurfaceLanInfo>.Instance.GetInfo(67).cn,
			NGUIText.Alignment.Left, true, 0f, false);
		});
	}

	/// <summary>
	/// Builds the claim request, marks whether it is the VIP buy-back, serializes it through the
	/// ExpPool_GainOffPrizeReq message and sends it on the shared NetClient.
	/// </summary>
	public void YAction(bool isVip = false){
		Proto.CmdExpPoolGainOffPrizeReq data = new Proto.CmdExpPoolGainOffPrizeReq();
		data.isvipbuy = isVip;
		byte[] send = Message<ExpPool_GainOffPrizeReq>.Instance.GetData(data);
		Net.NetClient.Instance.SendData(send);
	}

	public void NAction(){
		onEmployeeSpriteClick(null);
	}

	/// <summary>
	/// After a claim, the reward items and every total label are cleared and both claim buttons are
	/// hidden until the panel is enabled again.
	/// </summary>
	public void OnGainPrizeCallBack(){
		ResetItemData();
		SetData(0,0,0,0);
		BtnGet.gameObject.SetActive(false);
		BtnVipGet.gameObject.SetActive(false);
	}
	//刷新离线怪物显示
	public void OfflineMonsterList(){
		//取数据
		minKillMon	= int.Parse(InfoMgr<ConstData>.Instance.GetInfo(138).constdata);   
        maxKillMon = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(139).constdata);
		if(OfflineMonsterItem == null){
			MiracleResourceManager.Instance.LoadUIAssetBundle("OfflineMonsterItem",MiracleEnumType.TargetType.GuiPrefab,typeof(GameObject),delegate(UnityEngine.Object bundle) {
				OfflineMonsterItem = (GameObject)bundle;
				SetData();
			});
		}else{
			SetData();
		}
	}
	//初始化要刷新的数据
	public void SetData(){
		List<OffLinePracticeInfo> list = new List<OffLinePracticeInfo>();
		list.AddRange(InfoMgr<OffLinePracticeInfo>.Instance.InfoDic.Values);
		List<OffLinePracticeInfo> result = new List<OffLinePracticeInfo>();
		result.Clear();
		// i is the 1-based position in list, used for both the alternating child-3 toggle and the
		// last-entry test.
		int i = 1;
		if(list == null || Grid == null || Instance == null){
			return ;
		}
		foreach(OffLinePracticeInfo temp in list){
			//根据等级显示怪物列表
			if(Singleton<MiracleHero>.Instance.OnLineHeroRole.level >= temp.minLevel && Singleton<MiracleHero>.Instance.OnLineHeroRole.level <= temp.maxLevel){
				result.Add(temp);
				GameObject t_Item = Instantiate(OfflineMonsterItem) as GameObject;
				t_Item.transform.parent = Grid;
				t_Item.transform.localScale = Vector3.one;
				t_Item.transform.localPosition = Vector3.zero;
				
				t_Item.transform.GetChild(0).GetComponent<UILabel>().text = temp.monName;
				t_Item.transform.GetChild(1).GetComponent<UILabel>().text = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(801).cn,temp.monExp);
				// A powerLimit of 0 shows text 827 with no number; otherwise 826 shows the limit.
				if(temp.powerLimit == 0){
					t_Item.transform.GetChild(2).GetComponent<UILabel>().text = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(827).cn);
				}else{
					t_Item.transform.GetChild(2).GetComponent<UILabel>().text = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(826).cn,(temp.powerLimit).ToString());
				}
				if(i%2 == 0){
					t_Item.transform.GetChild(3).gameObject.SetActive(false);
				}
				
			}else if(Singleton<MiracleHero>.Instance.OnLineHeroRole.level > temp.maxLevel){
				// An entry the hero has outleveled gets a row only if it is the last in list, so
				// it can still show when no higher entry follows it.
				if(i == list.Count){
					GameObject t_Item = Instantiate(OfflineMonsterItem) as GameObject;
					t_Item.transform.parent = Grid;
					t_Item.transform.localScale = Vector3.one;
					t_Item.transform.localPosition = Vector3.zero;
					
					t_Item.transform.GetChild(0).GetComponent<UILabel>().text = temp.monName;
					t_Item.transform.GetChild(1).GetComponent<UILabel>().text = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(801).cn,temp.monExp);
					t_Item.transform.GetChild(2).GetComponent<UILabel>().text = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(826).cn,(temp.powerLimit).ToString());
				}
			}
			i++;
		}
		Grid.GetComponent<UIGrid>().repositionNow = true;
		// Walks result in order while battlepoint exceeds each powerLimit; at the first limit not
		// exceeded it steps back one, or stays at 0. For example, limits 0, 5000 and 12000 with
		// battlepoint 8000 select the 5000 entry.
		for(int n = 0; n < result.Count;n++){
			if(Singleton<MiracleHero>.Instance.OnLineHeroRole.battlepoint > result[n].powerLimit){
				selectOfflineInfo = result[n];
			}else{
				selectOfflineInfo = result[n >= 1 ? n-1 : 0];
				break;
			}
		}
		// With no entry in the hero's level band, the last table entry is used.
		if(result.Count == 0){
			selectOfflineInfo = list[list.Count-1];
		}
		float _KillMonEff = float.Parse(InfoMgr<ConstData>.Instance.GetInfo(137).constdata);
		// Rate = const137/100 × (battlepoint + refPower) / battlepoint; for example 500, 8000 and
		// 2000 give 5 × 10000/8000 = 6.25, and 3600/6.25 gives 576 if that lies within the clamp
		// range.
		KillMonEff = (((float)_KillMonEff)/100 * (Singleton<MiracleHero>.Instance.OnLineHeroRole.battlepoint + selectOfflineInfo.refPower) / Singleton<MiracleHero>.Instance.OnLineHeroRole.battlepoint);
		KillMonEff = Mathf.Clamp(KillMonEff,minKillMon,maxKillMon);
		killMonesterExp.text = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(806).cn,(int)(3600/KillMonEff));
		//效率
		float tempFloat = 1;
		if(Singleton<MiracleHero>.Instance.OnLineHeroRole.equipedSpriteId==0){
			demon1.gameObject.SetActive(false);
			demon2.gameObject.SetActive(false);
		}else{
			// An equipped sprite multiplies both the experience and gold estimates by 1.2.
			tempFloat = 1.2f;
		}
		// Estimates scale the selected monster's rewards by 3600/KillMonEff; for example monExp 10
		// with 576 kills and the 1.2 factor gives 6912 experience.
		int monsterExp = (int)(selectOfflineInfo.monExp * (3600/KillMonEff) * tempFloat);
		int monsterMoney = (int)(selectOfflineInfo.monMon * (3600/KillMonEff) * tempFloat);
		expEfficiency.text = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(806).cn,Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.expItemId,monsterExp));
		goldEfficency.text = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(806).cn,Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.coinItemId,monsterMoney));
		
	}

	/// <summary>
	/// Runs one second after OnEnable; it shows the sprite bonus notes when a sprite is equipped,
	/// and otherwise the mask panel with the employ button.
	/// </summary>
	public void ShowSpriteAddProperty(){
		if(Singleton<MiracleHero>.Instance.OnLineHeroRole.equipedSpriteId!=0){
			demon1.gameObject.SetActive(true);
			demon2.gameObject.SetActive(true);
			maskPanel.gameObject.SetActive(false);
		}else{
			demon1.gameObject.SetActive(false);
			demon2.gameObject.SetActive(false);
			maskPanel.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Clears the static Instance so later lookups do not reach a destroyed panel.
	/// </summary>
	public void OnDestroy(){
		Instance = null;
	}
}
