/*
 * Controls the event window through two page toggles. Page 0 shows either the activity category
 * list or the entrance view, and page 1 sends a world boss request. Init runs once, finds the
 * child objects and publishes this component through the static Instance, which
 * MiracleEventItemInfo uses to open the entrance view. Page 0 chooses its view from the shared
 * isEventStartInfo flag on MiracleEventMessage, which ShowEventPanel clears before clicking page
 * 0. Each enable rechecks which pages are unlocked.
 */
using UnityEngine;
using System.Collections.Generic;

public class MiracleEventInstanceMain : MonoBehaviour
{
	/// <summary>
	/// Assigned in Init; other scripts reach the panel's views through it.
	/// </summary>
	public static MiracleEventInstanceMain Instance ;
	private GameObject btn_Close;
	public List<UIToggle> m_BtnPages = new List<UIToggle>();
	private int lastIdx = -1 ;
	//每日活动分类表
	public MiracleEventCreateItem dailyCategory;
	//每日活动表
	public MiracleEventEnter dailyEntrance;
	//世界boss表
	public MiracleEventWorldBossMain bossMain;
	//进入ID
	public int  enterId ;
	//是否打开
	public bool IsOpenEventInstance ;
	/// <summary>
	/// Guards Init so the child lookups run once, although Awake, OnEnable and ClickPageEvt all
	/// call it.
	/// </summary>
	private bool init;

	public void Awake()
	{
		Init();
	}

	public void Start() 
	{
		UIEventListener.Get(btn_Close).onClick = Close;

		for(int i = 0 ; i < m_BtnPages.Count;i++){
			UIEventListener.Get(m_BtnPages[i].gameObject).onClick = ClickPageEvt;
		}
	}
	public void OnEnable()
	{
		Init();


		//是否开启
		m_BtnPages[0].gameObject.SetActive(MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.DevilSquare)
		                                               || MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.ScarletCastle)
		                                               || MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Jackal));
		// Rechecked on every enable, so a page unlocked while hidden appears next time; page 0
		// shows if any of DevilSquare, ScarletCastle or Jackal is pushed.
		m_BtnPages[1].gameObject.SetActive(MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.WordBoss));





	}
	public void OnDisable()
	{

	}
	//初始化
	public  void Init()
	{
		if(init)
			return;

		init = true;

		Instance = this ;

		Transform trans  = this.transform;
		btn_Close =  trans.Find("Event_MainBG/BtnClose").gameObject;
		dailyCategory = trans.Find("DailyEvent/DailyEventCategory").gameObject.GetComponent<MiracleEventCreateItem>();
		dailyCategory.transform.parent.gameObject.SetActive(true);
		dailyEntrance = trans.Find("DailyEvent/DailyEvent_Entrance").gameObject.GetComponent<MiracleEventEnter>();
		bossMain = trans.Find("WorldBossCategory").gameObject.GetComponent<MiracleEventWorldBossMain>();


		m_BtnPages.Clear();
		// Toggles are found by name, i=0 giving PagingBtn/BtnNum01_Dark and i=1 giving
		// PagingBtn/BtnNum02_Dark; this order is the page index ClickPageEvt switches on.
		for(int i = 0 ; i <  2; i++) {
			m_BtnPages.Add(trans.FindChild("PagingBtn/BtnNum0"+(i+1).ToString()+"_Dark").GetComponent<UIToggle>());
		}

		//是否开启
		m_BtnPages[0].gameObject.SetActive(MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.DevilSquare)
		                                               || MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.ScarletCastle)
		                                               || MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Jackal));
		m_BtnPages[1].gameObject.SetActive(MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.WordBoss));

	}

	/// <summary>
	/// 分页点击
	/// </summary>
	/// <param name="go">Go.</param>
	public void ClickPageEvt(GameObject go){
		Init();
		var curToggle = go.GetComponent<UIToggle>();
		// Selecting the toggle here keeps the page highlight right when ShowEventPanel calls this
		// method directly.
		curToggle.Set(true, true);
		var idx = -1;
		idx = m_BtnPages.IndexOf(curToggle);

		lastIdx = idx;

		switch(idx) {
		case 0:
			ShowEventInfo(Singleton<MiracleEventMessage>.Instance.isEventStartInfo);
			break;
		case 1:
			//世界Boss
			Singleton<MiracleShopData>.Instance.SendWorldBossMsg(false);
			Singleton<MiracleEventMessage>.Instance.isEventStartInfo = true;
			IsOpenEventInstance = true;
			break;
		}
	}

	/// <summary>
	/// 显示日常活动
	/// </summary>
	public void ShowEventInfo(bool state){


		dailyCategory.transform.parent.gameObject.SetActive(true);
		if(state){
			dailyCategory.gameObject.SetActive(true);
			//打开活动列表
			dailyEntrance.gameObject.SetActive(false);
			bossMain.gameObject.SetActive(false);
		}else{
			dailyCategory.gameObject.SetActive(false);
			//打开进入活动界面
			dailyEntrance.gameObject.SetActive(true);
			bossMain.gameObject.SetActive(false);
		}
	}
	/// <summary>
	/// 显示日常活动分类
	/// </summary>
	public void ShowCateory(bool isShow){
		dailyCategory.gameObject.SetActive(isShow);
		//打开进入活动界面
		dailyEntrance.gameObject.SetActive(false);
		// isShow true shows the category list and hides the boss panel, and false does the reverse
		// and opens its menu; the entrance view is hidden either way.
		bossMain.gameObject.SetActive(!isShow);

		if(isShow){
			// Re-selects page 0 so the toggle matches the category view before its items are
			// built.
			m_BtnPages[0].Set(true, true);
			//生成界面
			dailyCategory.CreateItem();
		}else{
			bossMain.ShowMenu();
		}

	}
	/// <summary>
	/// 显示进入活动
	/// </summary>
	/// <param name="instanceId">Instance id.</param>
	public void ShowEventPanel(int instanceId)
	{
		enterId = instanceId;
		// Clearing the flag first makes ClickPageEvt open the entrance view instead of the
		// category list.
		Singleton<MiracleEventMessage>.Instance.isEventStartInfo = false;
		ClickPageEvt(m_BtnPages[0].gameObject);
		dailyEntrance.StartTime(instanceId);
		//开始时间

		MiracleEventEnter item = Instance.dailyEntrance;
		MiracleEventInfo info = InfoMgr<MiracleEventInfo>.Instance.GetInfo(instanceId);
		item.lab_Level.text = info.lvMin.ToString() + "~" + info.lvMax.ToString();
		item.lab_pkPoint.text = info.pkPoint.ToString();
		// A battle point equal to pkPoint counts as enough; below it the label takes
		// unEnoughColor.
		item.lab_pkPoint.color = Singleton<MiracleHero>.Instance.OnLineHeroRole.battlepoint >= info.pkPoint ? Color.white : Singleton<ToolHelper>.Instance.unEnoughColor;
		item.lab_Title.text =  Singleton<MiracleLanguageManager>.Instance.GetText(info.nameId);
		ItemInfo ticketInfo = InfoMgr<ItemInfo>.Instance.GetInfo(info.ticket);
		// A ticket id with no ItemInfo row leaves the ticket label empty.
		if(ticketInfo != null){
			item.lab_Ticket.text = Singleton<MiracleLanguageManager>.Instance.GetText(ticketInfo.nameID);
		}else{
			item.lab_Ticket.text = "";
		}

	}

	public void Close(GameObject go){
		IsOpenEventInstance =false;
	}
}
