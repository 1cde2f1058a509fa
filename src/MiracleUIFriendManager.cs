/*
 * Runs the social window's friend panel: a left list of cells (one assistant cell, pending friend
 * request cells, and recent-session or friend cells) and a right chat pane showing the chosen
 * role's messages. InitComponent finds the child widgets once, Start wires the input buttons, and
 * OnEnable subscribes to network and event-center notifications that OnDisable removes again. The
 * two tab buttons ask m_SocialManager to refresh; the refresh paths load the cell prefabs
 * asynchronously and then rebuild m_friendList in place, reusing cells by index and hiding surplus
 * ones. Selecting a cell sets m_id and m_temp, which the chat, voice and request-answer methods
 * read afterwards.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using ProtoBuf;
using Proto;
using Net;
using YunvaIM;
using System;

//好友聊天组件
public class MiracleUIFriendManager : MonoBehaviour {
	/// <summary>
	/// Warning strip in the chat pane. SelectMsg shows it when the chosen role has friend data but
	/// is not in the hero's friend set, and FriendRemove shows it when the open chat's role is
	/// removed.
	/// </summary>
	private GameObject m_LabChatTips;                           //提示语
	private GameObject m_EmotionBtn;                            //表情按钮
	public  GameObject m_EmotionPanel;                          //表情界面
	private GameObject m_ChatTextBtn;							//键盘聊天按钮
	private GameObject m_BottomText;							//聊天按钮
	/// <summary>
	/// Three overlay sprites that start hidden; clicking any of them runs Close, which hides all
	/// three again.
	/// </summary>
	private GameObject sprite;
	private GameObject sprite_1;
	private GameObject sprite_2;

	private GameObject bottomTextObj;
	private UIPanel m_Panel;                                    //当前窗口
	/// <summary>
	/// Index 0 is the recent-contacts tab (Btn01) and index 1 the friend tab (Btn02); selectIdx
	/// records which one was last clicked.
	/// </summary>
	private GameObject[] m_btntype;								//聊天类型，1：最近联系人 2：好  友
	private MiracleUIFriendChat m_FriendChat;                	//消息内容
	private UIGrid m_grid;
	/// <summary>
	/// Pool of list cells reused by index across refreshes. In the recent view, indexes 0 to
	/// FriendRequests.Count-1 hold request cells and the following indexes hold session cells; in
	/// the friend view the first cells hold friends in sorted order. Surplus cells are deactivated
	/// here rather than destroyed, so inactive cells stay in the list and some lookups filter on
	/// activeSelf.
	/// </summary>
	private List<MiracleUISocialFriendCell> m_friendList = new List<MiracleUISocialFriendCell>();
	/// <summary>
	/// Path of the current recording file, built in StartRecord.
	/// </summary>
	private string voiceName = "";
	/// <summary>
	/// Vertical spacing in local units. The cell at pool index j is placed at y = -distance*(j+1),
	/// so index 0 sits at -108 and y = 0 is left for the assistant cell.
	/// </summary>
	private int distance = 108;						//间距
	/// <summary>
	/// Starts at -1 until a tab is clicked. FriendRemove treats 0 as the recent view and any other
	/// value, -1 included, as the friend view.
	/// </summary>
	private int selectIdx = -1;
	private MiracleUISocialManager m_SocialManager;
	public MiracleUISocialAssistCell assistCell;
	private UILabel m_unsendLab;
	[HideInInspector]
	public ulong m_id;
	[HideInInspector]
	public bool isBoardShow = false;                                    // 表情界面是否显示

	public List<MiracleUISocialFriendCell> FriendList
	{
		get { return m_friendList; }
		private set { m_friendList = value; }
	}

	public int SelectIdx
	{
		get { return selectIdx; }
		private set { selectIdx = value; }
	}

	/// <summary>
	/// Cell selected before the current one. SelectMsg and SelectAssistantMsg reset its visual
	/// state before marking a new selection.
	/// </summary>
	MiracleUISocialFriendCell m_temp;
	private UIScrollView m_scrollview;
	private bool init = false;
	private GameObject m_AchieveTips;
	/// <summary>
	/// Static hook set to SelectRecentContectToggle while this component is enabled and cleared on
	/// disable. Code without a reference to this component can use it to switch the panel to the
	/// recent tab.
	/// </summary>
	public static OnRecentContectHandler OnRecengContectChanged;
	/// <summary>
	/// Cell prefabs loaded lazily from the "UIFriend" and "UIAssistant" bundles; each stays null
	/// until its load callback stores it.
	/// </summary>
	private GameObject m_prefab;
	private GameObject m_assistPrefab;
	public ulong selectroleid;

	/// <summary>
	/// Resolves child references as soon as the object is created, so public methods called before
	/// Start find them set.
	/// </summary>
	void Awake() {
		InitComponent();
	}

	/// <summary>
	/// The init flag makes repeat calls return at once, so callers may invoke this public method
	/// again without adding a second click handler to each tab.
	/// </summary>
	public void InitComponent() {
		if (init) {
			return;
		}
		init = true;
		Transform baseTrans = transform;

		//聊天框的组件
		m_LabChatTips = baseTrans.FindChild ("MsgChat/UI_WarningBG").gameObject;
		m_EmotionBtn = baseTrans.FindChild("MsgChat/BottomText/UI_EmotionBtn").gameObject;
		m_EmotionPanel = baseTrans.FindChild("EmotionBoard").gameObject;
		m_ChatTextBtn = baseTrans.FindChild ("MsgChat/BottomText/UI_KB").gameObject;
		bottomTextObj = baseTrans.FindChild("MsgChat/BottomText").gameObject;
		// Same child as bottomTextObj. ChatTextEvent and ChatVoiceEvent toggle it through this
		// field, while SelectMsg and SelectAssistantMsg use the other one.
		m_BottomText = baseTrans.FindChild("MsgChat/BottomText").gameObject;
		m_unsendLab = base.transform.FindChild("MsgChat/Label_Tip").GetComponent<UILabel>();
		
		m_Panel = baseTrans.FindChild ("MsgChat").GetComponent<UIPanel>();
		Transform msgChat = baseTrans.FindChild("MsgChat");
		m_grid = baseTrans.FindChild("FriendList/Grid").GetComponent<UIGrid>();
		Transform friendList = baseTrans.FindChild("FriendList");
		sprite = baseTrans.FindChild("sprit").gameObject;
		sprite_1 = msgChat.FindChild("UI_MessageList/sprit").gameObject;
		sprite_2 = friendList.FindChild("sprit").gameObject;
		// The overlays start hidden; only Close is shown to deal with them afterwards.
		sprite.SetActive(false);
		sprite_1.SetActive(false);
		sprite_2.SetActive(false);

		
		//初始化按钮
		m_btntype = new GameObject[2];
		// Button names come from the loop index. An array of n buttons therefore expects Btn01 to
		// Btn0n, and a tenth button would be looked up as Btn010.
		for (int i = 0; i < m_btntype.Length; i++)
		{
			m_btntype[i] = baseTrans.FindChild("ButtonGroup/Btn0" + (i + 1).ToString()).gameObject;
			UIEventListener.Get(m_btntype[i]).onClick = ShowFriendsByType;
		}
		
		m_FriendChat = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIFriendChat>(msgChat.gameObject);
		m_scrollview = Singleton<ToolHelper>.Instance.GetComponent<UIScrollView>(friendList.gameObject);
		
		// The social manager sits on the parent object. Refresh requests, unread badges and the
		// message board all go through it.
		m_SocialManager = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUISocialManager>(baseTrans.parent.gameObject);

		m_AchieveTips = baseTrans.FindChild("AchieveTips").gameObject;
		// Label shown when the hero's friend set is empty.
		noHaveChatTips = baseTrans.FindChild("Label").GetComponent<UILabel>();
	}
	
	/// <summary>
	/// 初始化界面按钮事件
	/// </summary>
	public void Start() {
		// The keyboard/voice button uses press and drag rather than click: pressing starts a
		// recording, releasing stops it, and an upward drag cancels it.
		UIEventListener.Get(m_EmotionBtn).onClick = ShowEmotionPanel;
		UIEventListener.Get(m_ChatTextBtn).onPress = Talk;
		UIEventListener.Get(m_ChatTextBtn).onDrag = CancelTalk;
		UIEventListener.Get(sprite).onClick=Close;
		UIEventListener.Get(sprite_1).onClick=Close;
		UIEventListener.Get(sprite_2).onClick=Close;
	}

	public void Update()
	{
		// A held left button or touch that is not over NGUI hides the achievement tip, so tapping
		// the scene closes it.
		if (Input.GetMouseButton(0) && !UICamera.isOverUI)
		{
			CloseAchieveTips(null);
		}
	}

	public void ShowAchieveTips(uint achieveId, Vector3 pos) {
		// Stopping the tween first makes a second call restart the scale-up from 0.2. The tip is
		// placed at the world position pos, shifted 340 local units right, and grown to full scale
		// over 0.2 seconds.
		iTween.Stop(m_AchieveTips);
		m_AchieveTips.SetActive(true);
		m_AchieveTips.transform.position = pos;
		Vector3 temp = m_AchieveTips.transform.localPosition;
		temp += new Vector3(340, 0, 0);
		m_AchieveTips.transform.localPosition = temp;
		m_AchieveTips.transform.localScale = Vector3.one * 0.2f;

		AchievementInfo info = InfoMgr<AchievementInfo>.Instance.GetInfo((int)achieveId);
		// With no achievement info for the id, the labels keep whatever text they had before.
		if(info!=null){
			m_AchieveTips.transform.FindChild("UI_BG/Label01").GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetText(info.achName);
			m_AchieveTips.transform.FindChild("UI_BG/Label02").GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetText(info.achInfo);
		}

		
		Hashtable args = new Hashtable();
		args.Add("easeType", iTween.EaseType.linear);
		args.Add("scale", Vector3.one);
		args.Add("time", 0.2f);
		iTween.ScaleTo(m_AchieveTips,args);
	}

	public void CloseAchieveTips(GameObject go) {
		m_AchieveTips.SetActive (false);
	}

	private UILabel noHaveChatTips;
	//根据类型显示好友
	public void ShowFriendsByType(GameObject go)
	{
		// Clears the selection (m_id = 0) before refreshing. A go that is not one of the tab
		// buttons leaves selectIdx unchanged and triggers no refresh, but the message board face
		// panel still closes.
		CloseAchieveTips(null);
		CloseItemBox ();
		m_id = 0;
		int idx = Array.IndexOf(m_btntype, go);
		if (idx != -1) {
			selectIdx = idx;
			if (idx == 0) {
				m_SocialManager.FreshRecentContactor ();
			} else if (idx == 1) {
				m_SocialManager.FreshFrendList();
			}
		}
		m_SocialManager.m_MsgBoard.CloseUIFace();
	}
	
	//硬件按下返回按钮，关闭界面
	public void Close(GameObject go)
	{
		// Bound to the overlay sprites. It closes the tips, the item box and any open preview,
		// then hides the overlays.
		CloseAchieveTips(null);
		CloseItemBox ();
		if (MiracleUIPreview.Instance != null)
		{
			MiracleUIPreview.Instance.CloseClick(null);
		}
		sprite.SetActive(false);
		sprite_1.SetActive(false);
		sprite_2.SetActive(false);
	}

	public void OnEnable()
	{
		// Each subscription is paired with a removal in OnDisable, so a disabled panel gets no
		// friend updates. The static hook is overwritten, so if two instances are enabled, only
		// the last one holds it.
		EventDispatcher.Instance.AddEventListener((int)CmdFriend.CmdFriend_ActionAddRes, ActionAddRes);
		MiracleEventCenter.Instance.Register<MiracleFreshFriendList>(UpdateFriendList);
		MiracleEventCenter.Instance.Register<MiracleFriendUpdateNtfEvt>(OnMiracleFriendUpdateNtfEvt);
		OnRecengContectChanged = SelectRecentContectToggle;
	}
	
	public void OnDisable()
	{
		EventDispatcher.Instance.RemoveEventListener((int)CmdFriend.CmdFriend_ActionAddRes, ActionAddRes);
		MiracleEventCenter.Instance.Unregister<MiracleFreshFriendList>(UpdateFriendList);
		MiracleEventCenter.Instance.Unregister<MiracleFriendUpdateNtfEvt>(OnMiracleFriendUpdateNtfEvt);
		OnRecengContectChanged = null;
	}

	public void OnMiracleFriendUpdateNtfEvt(System.Object sender, MiracleFriendUpdateNtfEvt evt)
	{
		// Ignored unless the social UI is open. The update goes to the first cell whose m_id
		// matches; Find checks neither the cell type nor activeSelf.
		if (!MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UISociality))
		{
			return;
		}

		if (evt.data != null && m_friendList != null)
		{
			MiracleUISocialFriendCell temp = m_friendList.Find(m => {
				return m.m_id == evt.data.roleId;
			});
			if(temp != null)
			{	
				temp.OnMiracleFriendUpdateNtfEvt(sender,evt);
			}
		}
	}

	public void ResetBtnToggle()
	{
		// Turns on the recent tab's toggle without calling ShowFriendsByType, so no refresh runs
		// from here.
		if (m_btntype.Length > 0)
		{
			UIToggle t = m_btntype[0].GetComponent<UIToggle>();
			t.value = true;
		}
	}

	/// <summary>
	/// 文本聊天事件
	/// </summary>
	public void ChatTextEvent(GameObject go)
	{
		// Switches to text input by hiding the voice button, the bottom bar and the level-lock
		// tip. An open emotion board is told to hide via SendMessage, which needs a HideBoard
		// method on one of that object's components.
		m_ChatTextBtn.SetActive(false);
		m_BottomText.SetActive(false);
		// 加锁
		m_unsendLab.gameObject.SetActive(false);

		if (m_EmotionPanel.activeInHierarchy)
			m_EmotionPanel.SendMessage("HideBoard", m_EmotionPanel);
	}

	/// <summary>
	/// 语音聊天事件
	/// </summary>
	public void ChatVoiceEvent(GameObject go)
	{
		// The bottom bar shows only when the hero's level reaches the integer parsed from constant
		// entry 375; below it, the lock tip shows instead, with text 5970 formatted with that
		// value. Example: threshold 10 and level 9 hide the bar and show the tip, while level 10
		// shows the bar. int.Parse throws if the entry is not an integer string.
		m_ChatTextBtn.SetActive(true);
		m_BottomText.SetActive(Singleton<MiracleHero>.Instance.OnLineHeroRole.level >= int.Parse(
			InfoMgr<ConstData>.Instance.GetInfo(375).constdata));
		// 加锁
		m_unsendLab.gameObject.SetActive(Singleton<MiracleHero>.Instance.OnLineHeroRole.level <
			int.Parse(
			InfoMgr<ConstData>.Instance.GetInfo(375).constdata));
		m_unsendLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(5970, InfoMgr<ConstData>.Instance.GetInfo(375).constdata);
	}

	/// <summary>
	/// Set when an upward drag aborts a recording. Talk's release branch then skips a second stop,
	/// and ShowCountTimer resets the flag for the next recording.
	/// </summary>
	private bool cancel = false;
	/// <summary>
	/// Real time at which the timer callback started the current recording.
	/// </summary>
	private float interval;

	/// <summary>
	/// 取消聊天 
	/// </summary>
	public void CancelTalk(GameObject go, Vector2 delta)
	{
		CloseAchieveTips(null);
		// A drag cancels only while the button is held, only once per recording, and only when a
		// single drag delta moves more than 20 units upward. ForceRecordStop then runs with cancel
		// true.
		if (!cancel && isPress && delta.y > 20)
		{
			cancel = true;
			isPress = false;
			ForceRecordStop();
		}
	}
	/// <summary>
	/// 录音
	/// </summary>
	public void Talk(GameObject go, bool press)
	{
		CloseAchieveTips(null);
		CloseItemBox ();
		// A voice message that is playing is stopped first and audio is unmuted. A press then
		// mutes music and sound and opens the timer panel. A release stops the recording unless a
		// drag already cancelled it.
		if(Singleton<MiracleUISocialVoiceUtil>.Instance.isPlayingVoice)
		{
			YunVaImSDK.instance.RecordStopPlayRequest();
			MiracleAudioManager.Instance.MuteMusic(false);
			MiracleAudioManager.Instance.MuteSound(false);
			Singleton<MiracleUISocialVoiceUtil>.Instance.isPlayingVoice = false;
		}
		
		isPress = press;
		if (press)
		{
			MiracleAudioManager.Instance.MuteMusic(true);
			MiracleAudioManager.Instance.MuteSound(true);
			ShowCountTimer();
		}
		else
		{
			if (!cancel)
			{
				ForceRecordStop();
			}
		}
	}
	/// <summary>
	/// 显示计时面板
	/// </summary>
	public void ShowCountTimer()
	{
		// The panel opens asynchronously, so the callback rechecks isPress: a finger lifted before
		// the panel was ready hides it instead of recording. Recording starts only here, with
		// ForceRecordStop handed to the timer as its callback.
		MiracleUIManager.Instance.ShowPanel<MiracleUIVoiceTimer>(MiracleEnumType.UIType.UIVoiceInputTips, Vector3.zero, (timer) =>
			{
				if (isPress)
				{
					cancel = false;
					interval = Time.realtimeSinceStartup;
					timer.BeginTimer(ForceRecordStop);
					StartRecord();
				}
				else
				{
					HideCountTimer();
				}
			});
	}
	/// <summary>
	/// 隐藏计时面板
	/// </summary>
	public void HideCountTimer()
	{
		MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIVoiceInputTips);
	}
	
	/// <summary>
	/// 开始录音
	/// </summary>
	public void StartRecord()
	{
		// The file name is the save path plus the current local time as a Windows file time, so
		// recordings started at different ticks get different .amr paths.
		voiceName = string.Format("{0}{1}.amr", FileHelper.Instance.savepath, DateTime.Now.ToFileTime());
		Singleton<MiracleUISocialVoiceUtil>.Instance.YunVa_RecordStart(voiceName);
	}

	/// <summary>
	/// True from a press until the release or until a drag cancels the recording.
	/// </summary>
	private bool isPress = false;
	//强制停止录音
	public void ForceRecordStop() {
		// Reached from a release, a drag-cancel and the timer callback. It hides the timer panel,
		// unmutes audio and passes the cancel flag on to YunVa_RecordStop.
		HideCountTimer();

		MiracleAudioManager.Instance.MuteMusic(false);
		MiracleAudioManager.Instance.MuteSound(false);
		Singleton<MiracleUISocialVoiceUtil>.Instance.YunVa_RecordStop(cancel);
	}

	//删除好友
	public void FriendRemove(CmdFriendRemoveRes res)
	{
		// In the recent view, the cell stays and the chat warning appears if the removed role is
		// the one open. In the friend view, each matching cell is hidden, the grid restacked, the
		// chat pane closed and the selection cleared, and the empty label follows the size of the
		// hero's friend set.
		if (SelectIdx == 0)
		{
			if (m_id == res.roleId)
			{
				m_LabChatTips.gameObject.SetActive(true);
			}
		}
		else
		{
			for (int i = 0; i < m_friendList.Count; i++)
			{
				if(m_friendList[i].m_id==res.roleId){
					m_friendList[i].gameObject.SetActive(false);
					m_temp = null;
					m_grid.Reposition();
					m_FriendChat.MoveOut();
					m_id = 0;
				}
			}
			if (Singleton<MiracleHero>.Instance.OnLineHeroRole.FriendList.Count <= 0)
			{
				noHaveChatTips.gameObject.SetActive(true);
			}
			else
			{
				noHaveChatTips.gameObject.SetActive(false);
			}
		}
	}
	
	public void ActionAddRes(NetMsg msg)
	{
		// Decodes a protobuf CmdFriendActionAddRes from the raw message bytes.
		using (MemoryStream ms = new MemoryStream(msg.data))
		{
			CmdFriendActionAddRes res = Serializer.Deserialize<CmdFriendActionAddRes>(ms);
			// Reply to an accept or decline: the request is dropped and the request cell for
			// that role is hidden.
			if(Singleton<MiracleHero>.Instance.OnLineHeroRole.FriendRequests.ContainsKey(res.roleId)){
				Singleton<MiracleHero>.Instance.OnLineHeroRole.FriendRequests.Remove(res.roleId);
				DeleteFriendRequestData(res.roleId);
			}
			else if (null != m_SocialManager)
			{
				// When the role had no pending request locally, for example because RefuseFriend
				// already removed it, only the unread badge is refreshed.
				m_SocialManager.HasUnReadSession();
			}
		}
	}

	public void DeleteFriendRequestData(ulong roleId)
	{
		// Only visible request cells (type 2) for the role match, so a hidden pooled cell holding
		// the same id is skipped. The grid is restacked even when nothing matched.
		MiracleUISocialFriendCell reqCell = m_friendList.Find(m => {
			return m != null && m.type == 2 && m.m_id == roleId && m.gameObject.activeSelf;
		});
		if (reqCell != null)
		{
			reqCell.gameObject.SetActive(false);
			if (m_temp == reqCell)
			{
				m_temp = null;
			}
		}
		m_grid.Reposition();
		if (null != m_SocialManager)
		{
			m_SocialManager.HasUnReadSession();
		}
	}

	public void UpdateFriendList(System.Object o, MiracleFreshFriendList evt)
	{
		// Only visible friend-data cells (type 1) are rebound, with their unread flag read from
		// NewSession. Events for roles without ListData are ignored.
		if (!MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UISociality))
		{
			return;
		}
		
		if (Singleton<MiracleHero>.Instance.OnLineHeroRole.ListData.ContainsKey(evt.id))
		{
			for (int i = 0; i < m_friendList.Count; i++)
			{
				if (m_friendList[i].type == 1 && m_friendList[i].m_id == evt.id && m_friendList[i].gameObject.activeSelf)
				{
					m_friendList[i].UpdateFriendData(Singleton<MiracleHero>.Instance.OnLineHeroRole.ListData[evt.id],
						HasUnreadMessage(evt.id));
				}
			}
			m_SocialManager.HasUnReadSession ();
			if(m_friendList.Count>0)
				m_grid.Reposition ();
		}
	}

	public int OnCustomSort (Transform t1, Transform t2) {
		// Comparison for UIGrid transforms: a transform without a cell sorts after one with a
		// cell. Between two cells that both have ListData, online comes before offline, then newer
		// lastChat first. Example: both online with lastChat 5 and 9 gives 9.CompareTo(5) = 1, so
		// the second cell comes first. Cells missing ListData compare equal.
		MiracleUISocialFriendCell cell1 = t1.GetComponent<MiracleUISocialFriendCell>();
		MiracleUISocialFriendCell cell2 = t2.GetComponent<MiracleUISocialFriendCell>();
		if (null == cell1)
		{
			return 1;
		}
		else if (null == cell2)
		{
			return -1;
		}
		if (cell1 != null && cell2 != null)
		{
			if (Singleton<MiracleHero>.Instance.OnLineHeroRole.ListData.ContainsKey(cell1.m_id) &&
			    Singleton<MiracleHero>.Instance.OnLineHeroRole.ListData.ContainsKey(cell2.m_id))
			{
				FriendData data1 = Singleton<MiracleHero>.Instance.OnLineHeroRole.ListData[cell1.m_id];
				FriendData data2 = Singleton<MiracleHero>.Instance.OnLineHeroRole.ListData[cell2.m_id];
				if (data1.online &&
				    data2.online)
				{
					return data2.lastChat.CompareTo(data1.lastChat);
				}
				else if (!data1.online &&
				         !data2.online)
				{
					return data2.lastChat.CompareTo(data1.lastChat);
				}
				else
				{
					// bool.CompareTo orders false before true, so this returns 1 when only data2
					// is online, placing the online cell first.
					return data2.online.CompareTo(data1.online);
				}
			}
		}
		return 0;
	}

	public void FreshFriendList()
	{
		// Loads the UIFriend prefab once. The callback drops the asset if this component has been
		// destroyed (Unity's overloaded null check on this) or the grid is hidden; m_prefab then
		// stays null and the next call loads it again.
		if (null == m_prefab)
		{
			MiracleResourceManager.Instance.LoadUIAssetBundle("UIFriend",
				MiracleEnumType.TargetType.Common, typeof(GameObject), (asset) =>
				{
					if (null != this && m_grid.gameObject.activeInHierarchy)
					{
						m_prefab = asset as GameObject;
				   		SubFreshFriendList();
					}
				});
		}
		else
		{
			SubFreshFriendList();
		}
	}

	public void HideFriendCell()
	{
		for (int i = 0; i < m_friendList.Count; i++)
		{
			if(null != m_friendList[i] && m_friendList[i].gameObject.activeSelf)
			{
				m_friendList[i].gameObject.SetActive(false);
			}
		}
	}
	
	public void HideAssistCell()
	{
		if (null != assistCell && assistCell.gameObject.activeSelf)
		{
			assistCell.gameObject.SetActive(false);
		}
	}

	public void SubFreshFriendList()
	{
		// ListData holds every role the hero has data for. Only entries that are also in the
		// FriendList set and have a nonzero roleId and occupation get cells.
		HashSet<ulong> list = Singleton<MiracleHero>.Instance.OnLineHeroRole.FriendList;
		
		List<FriendData> data = new List<FriendData>(Singleton<MiracleHero>.Instance.OnLineHeroRole.ListData.Values);
		// Online friends come first, and within each group newer lastChat comes first.
		data.Sort((FriendData d1, FriendData d2)=>
		          {
			if (d1.online && d2.online)
			{
				return d2.lastChat.CompareTo(d1.lastChat);
			}
			else if (!d1.online && !d2.online)
			{
				return d2.lastChat.CompareTo(d1.lastChat);
			}
			else
			{
				return d2.online.CompareTo(d1.online);
			}
		});
		// j counts accepted friends and picks the pool slot: existing cells are rebound, null
		// slots are recreated, and new cells are appended when the pool is short. With the prefab
		// not loaded, nothing is bound, but the empty label still follows the set size.
		if (list.Count > 0)
		{
			if (null != m_prefab)
			{
				int j = 0;
				for (int i = 0; i < data.Count; i++)
				{
					if (data[i] != null && data[i].roleId != 0 && data[i].occupation != 0 && list.Contains(data[i].roleId)
					    )
					{
							if (j < m_friendList.Count)
							{
								if (null != m_friendList[j])
								{
									MiracleUISocialFriendCell cell = m_friendList[j];
									cell.transform.SetSiblingIndex(i);
									cell.BindFriendData(data[i],
										HasUnreadMessage(data[i].roleId));
								}
								else
								{
									m_friendList[j]= CreateNewFriendCell(data[i]);
									m_friendList[j].transform.SetSiblingIndex(i);
								}
								j ++;
							}
							else
							{
								MiracleUISocialFriendCell cell = CreateNewFriendCell(data[i]);
								cell.transform.SetSiblingIndex(i);
								m_friendList.Add(cell);
								j++;
							}
					}
				}
			}
			noHaveChatTips.gameObject.SetActive(false);
		}
		else
		{
			noHaveChatTips.gameObject.SetActive(true);
		}
		
		// Pooled cells at indexes from the friend-set size upward are hidden. Example: 5 pooled
		// cells and 3 friends hide cells 3 and 4.
		if (m_friendList.Count > list.Count)
		{
			for (int i = list.Count; i < m_friendList.Count; i++)
			{
				if(null != m_friendList[i] && m_friendList[i].gameObject.activeSelf)
				{
					m_friendList[i].gameObject.SetActive(false);
				}
			}
		}
		if (m_friendList.Count > 0)
		{
			m_grid.Reposition ();
		}
		// Sorting None makes the grid keep the sibling order set above. The scroll view is reset
		// and the chat pane closed after every refresh.
		m_grid.sorting = UIGrid.Sorting.None;
		m_grid.repositionNow = true;
		m_grid.Reposition ();
		m_scrollview.ResetPosition ();

		m_FriendChat.MoveOut ();
	}

	public MiracleUISocialFriendCell CreateNewFriendCell(FriendData data)
	{
		// New cells route clicks to SelectMsg and their More button to ShowMutunalBox. Both
		// AddChild and the parent assignment attach the cell to the grid.
		GameObject friendObj = MiracleResourceManager.Instance.Instantiate(m_prefab, "UIFriend");
		MiracleUISocialFriendCell tempCell = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUISocialFriendCell>(friendObj);
		m_grid.AddChild(friendObj.transform);
		friendObj.transform.parent = m_grid.transform;
		friendObj.transform.localScale = Vector3.one;
		UIEventListener.Get(friendObj).onClick = SelectMsg;
		UIEventListener.Get(tempCell.MoreBtn).onClick = ShowMutunalBox;
		tempCell.BindFriendData(data, HasUnreadMessage(data.roleId));
		
		return tempCell;
	}
	
	public void ShowMutunalBox(GameObject go)
	{
		// Selects the cell first, then fills the interaction panel from the first source holding
		// the id: friend data, then a pending request, then the session list. No panel opens when
		// none of them matches.
		CloseAchieveTips(null);
		MiracleUISocialFriendCell friendCell = go.GetComponentInParent<MiracleUISocialFriendCell>();
		if (null != friendCell)
		{
			SelectMsg(friendCell.gameObject);
			Dictionary<ulong, FriendData> listDic = Singleton<MiracleHero>.Instance.OnLineHeroRole.ListData;
			Dictionary<ulong, FriendRequest> requestDic = Singleton<MiracleHero>.Instance.OnLineHeroRole.FriendRequests;
			List<FriendData> sessions = Singleton<MiracleHero>.Instance.OnLineHeroRole.SessionList;
			if (listDic.ContainsKey(friendCell.m_id))
			{
				FriendData data = listDic[friendCell.m_id];
				if (null != data)
				{
					MiracleUIManager.Instance.ShowPanel<MiracleUINeuInteraction>(MiracleEnumType.UIType.UIMutunalBox, Vector3.zero, (interaction) =>
					{
						interaction.SetData(data);
					});
				}
			}
			else if (requestDic.ContainsKey(friendCell.m_id))
			{
				FriendRequest data = requestDic[friendCell.m_id];
				if (null != data)
				{
					MiracleUIManager.Instance.ShowPanel<MiracleUINeuInteraction>(MiracleEnumType.UIType.UIMutunalBox, Vector3.zero, (interaction) =>
					{
						interaction.SetData(data);
					});
				}
			}
			else
			{
				FriendData data = sessions.Find(d1 =>
				{
					return d1.roleId == friendCell.m_id;
				});
				if (data != null)
				{
					MiracleUIManager.Instance.ShowPanel<MiracleUINeuInteraction>(MiracleEnumType.UIType.UIMutunalBox, Vector3.zero, (interaction) =>
					{
						interaction.SetData(data);
					});
				}			
			}
		}
	}

	public void SelectAssistantMsg(GameObject go)
	{
		// Opens the assistant conversation. It clears m_id and hides the input bar and lock tip,
		// resets the previous cell and clears its unread flag, then redraws the assistant messages
		// and hides the message board.
		CloseAchieveTips(null);
		m_FriendChat.MoveIn();
		m_LabChatTips.SetActive(false);
		bottomTextObj.SetActive(false);
		m_unsendLab.gameObject.SetActive(false);
		m_id = 0;
		if (m_temp != null)
		{
			m_temp.ResetState();
			m_temp.UpdateMsgFlag(false);
		}
		
		if (assistCell != null)
		{
			assistCell.SelectCell();
		}
		
		ShowMUAssistandChatDetail();
		
		m_SocialManager.m_MsgBoard.HideBoard(null);
	}
	
	public void SelectMsg(GameObject go)
	{
		CloseAchieveTips(null);
		// go must carry a MiracleUISocialFriendCell. m_id is taken from it before branching, so
		// ConfirmFriend and RefuseFriend later act on this cell's role.
		MiracleUISocialFriendCell cell = go.GetComponent<MiracleUISocialFriendCell>();
		
		m_id = cell.m_id;
		// The chat grid is emptied before branching, so choosing a request cell leaves the pane
		// with no messages.
		if (m_FriendChat.grid != null)
			Singleton<ToolHelper>.Instance.DestroyTransChilds(m_FriendChat.grid.transform);
		
		// Type 2 is a request cell: a confirm box with text 511 and the requester's name offers
		// ConfirmFriend and RefuseFriend, and the chat pane moves out. Type 1 opens the chat only
		// when ListData has the role.
		if (cell.type == 2)
		{
			if (Singleton<MiracleHero>.Instance.OnLineHeroRole.FriendRequests.ContainsKey(cell.m_id))
			{
				FriendRequest request = Singleton<MiracleHero>.Instance.OnLineHeroRole.FriendRequests[cell.m_id];
				MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, (confirm)=>
					{
					string str = Singleton<MiracleLanguageManager>.Instance.GetText(511, request.name);
					confirm.ShowBox(
						str,
						ConfirmFriend, RefuseFriend);

					 m_FriendChat.MoveOut();
					});
			}
		}
		else if (cell.type == 1)
		{
			if (Singleton<MiracleHero>.Instance.OnLineHeroRole.ListData.ContainsKey(cell.m_id))
			{
				m_FriendChat.MoveIn();
				Singleton<MiracleUISocialVoiceUtil>.Instance.choiceId = m_id;
				
				if (Singleton<MiracleHero>.Instance.OnLineHeroRole.FriendList.Contains(m_id))
				{
					m_LabChatTips.SetActive(false);
				}
				else
				{
					m_LabChatTips.SetActive(true);
				}
				
				ShowFriendChatDetail(m_id);
			}
		}

		// The same level gate as ChatVoiceEvent, applied on every selection, request cells
		// included.
		bottomTextObj.SetActive(Singleton<MiracleHero>.Instance.OnLineHeroRole.level >= int.Parse(
			InfoMgr<ConstData>.Instance.GetInfo(375).constdata));
		// 加锁
		m_unsendLab.gameObject.SetActive(Singleton<MiracleHero>.Instance.OnLineHeroRole.level <
			int.Parse(
			InfoMgr<ConstData>.Instance.GetInfo(375).constdata));
		m_unsendLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(5970, InfoMgr<ConstData>.Instance.GetInfo(375).constdata);

		// The previous cell and the assistant cell are reset before the new cell is marked. The
		// assistant keeps its unread flag while assistandChatsCount is above zero.
		if (null != m_temp)
		{
			m_temp.ResetState();
		}
		if (assistCell != null)
		{
			assistCell.ResetState();
			assistCell.UpdateMsgFlag(Singleton<MiracleHero>.Instance.OnLineHeroRole.assistandChatsCount > 0);
		}
		
		cell.SelectCell();
		
		if (null != m_SocialManager.m_MsgBoard)
		{
			m_SocialManager.m_MsgBoard.HideBoard(null);
		}
			
		// m_temp is the last chosen cell; RefuseFriend hides it, and ActionAddRes and
		// DeleteFriendRequestData clear it when it is the answered request's cell.
		m_temp = cell;
	}
	
	public void ShowMUAssistandChatDetail()
	{
		// Does nothing when the chat pane has no grid. Otherwise the old entries are destroyed and
		// lastShowTime reset to 0 before the messages are added again.
		if (m_FriendChat.grid != null)
		{
			Singleton<ToolHelper>.Instance.DestroyTransChilds(m_FriendChat.grid.transform);
			m_FriendChat.lastShowTime = 0;
			
			ShowRecentMUAssistandMsg();
		}
	}
	
	public void ShowFriendChatDetail(ulong roleID)
	{
		// Redraws the whole conversation, then marks it read by removing the role from NewSession
		// and flagging the session save data dirty. The unread badge is refreshed unless the team
		// box is open.
		if (m_FriendChat.grid != null)
		{
			Singleton<ToolHelper>.Instance.DestroyTransChilds(m_FriendChat.grid.transform);
			m_FriendChat.lastShowTime = 0;
			
			ShowRecentChatMsg(roleID);
		
			if (Singleton<MiracleHero>.Instance.OnLineHeroRole.NewSession.Contains(roleID))
			{
				Singleton<MiracleHero>.Instance.OnLineHeroRole.NewSession.Remove(roleID);
				Singleton<MiracleSaveManager>.Instance.SetDirty(DirtyChangeType.DirtyChangeType_Session, true);
			}

			if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.isOpenTeamBox)
			{
				m_SocialManager.HasUnReadSession();
			}
		}
	}
	
	public void ShowFriendRecentChatDetail(ulong roleID, FriendChat chat)
	{
		// Appends a single chat without clearing the pane, then clears the unread mark the same
		// way as ShowFriendChatDetail.
		ShowFriendRecentChatMsg(roleID, chat);
		if (Singleton<MiracleHero>.Instance.OnLineHeroRole.NewSession.Contains(roleID))
		{
			Singleton<MiracleHero>.Instance.OnLineHeroRole.NewSession.Remove(roleID);
			Singleton<MiracleSaveManager>.Instance.SetDirty(DirtyChangeType.DirtyChangeType_Session, true);
		}
		if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.isOpenTeamBox)
		{
			m_SocialManager.HasUnReadSession();
		}
	}
	
	public void ShowFriendRecentChatMsg(ulong roleID, FriendChat chat)
	{
		// Chats from blacklisted roles are dropped with a log. haveChatNum is the stored count for
		// roleID in OnLineChats and is passed as the index, and the chat is drawn as self when its
		// sender is the hero's own role id.
		if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BlackList.Exists(s =>
		{
			return s.roleId == roleID;
		}))
		{
			DebugUtil.Log(string.Format("<color=yellow>blackList：{0}</color>", roleID));
			return;
		}
		
		GetChatList(roleID);
		int haveChatNum = 0;
		if (Singleton<MiracleHero>.Instance.OnLineHeroRole.OnLineChats.ContainsKey(roleID))
		{
			haveChatNum = Singleton<MiracleHero>.Instance.OnLineHeroRole.OnLineChats[roleID].Count;
		}
				
		if (chat != null)
		{
			if (chat.from == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
			{
				m_FriendChat.AddHeroSpeechInfos(chat, ChatFromType.ChatFromType_Self, haveChatNum);
			}
			else
			{
				m_FriendChat.AddHeroSpeechInfos(chat, ChatFromType.ChatFromType_Friend, haveChatNum);
			}
		}
	}
	
	public void ShowRecentMUAssistandMsg()
	{
		// Adds each assistant message in time order as a friend message, indexed by its position,
		// then zeroes assistandChatsCount so the assistant's unread flag clears on the next
		// selection.
		List<FriendChat> temp = GetMUAssistantChat();
		
		if (temp.Count > 0)
		{
			for (int i = 0; i < temp.Count; i++)
			{
				m_FriendChat.AddHeroSpeechInfos(temp[i], ChatFromType.ChatFromType_Friend, i);
			}
		}
		Singleton<MiracleHero>.Instance.OnLineHeroRole.assistandChatsCount = 0;
		if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.isOpenTeamBox)
		{
			m_SocialManager.HasUnReadSession();
		}
	}
	
	public void ShowRecentChatMsg(ulong roleID)
	{
		// i is the message's position in the merged, time-sorted list from GetChatList.
		List<FriendChat> temp = GetChatList(roleID);
		
		if (temp.Count > 0)
		{
			for (int i = 0; i < temp.Count; i++)
			{
				if (temp[i].from == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
				{
					m_FriendChat.AddHeroSpeechInfos(temp[i], ChatFromType.ChatFromType_Self, i);
				}
				else
				{
					m_FriendChat.AddHeroSpeechInfos(temp[i], ChatFromType.ChatFromType_Friend, i);
				}
			}
		}
	}
	
	//assistant chat detail
	public List<FriendChat> GetMUAssistantChat()
	{
		// Sorts the hero's stored list in place and returns that same list object, so callers see
		// and share the hero's data.
		List<FriendChat> temp = Singleton<MiracleHero>.Instance.OnLineHeroRole.assistantChats;
		
		if (temp.Count > 0)
		{
			temp.Sort((FriendChat temp1, FriendChat temp2) =>
			          {
				return temp1.time.CompareTo(temp2.time);
			});
		}
		
		return temp;
	}
	
	public List<FriendChat> GetChatList(ulong roleID)
	{
		// Builds a new list from two parts: the hero's own messages addressed to roleID, and
		// roleID's stored messages unless roleID is blacklisted. It sorts them ascending by time
		// and returns an empty list rather than null. Example: own messages at times 3 and 7 and a
		// friend message at 5 give 3, 5, 7.
		List<FriendChat> chatSelfList = new List<FriendChat>();
		//自己的消息
		if(Singleton<MiracleHero>.Instance.OnLineHeroRole.OnLineChats.ContainsKey(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID))
		{
			List<FriendChat> tempChats = Singleton<MiracleHero>.Instance.OnLineHeroRole.OnLineChats[Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID];
			List<FriendChat> tempChats2 = tempChats.FindAll(data => {
				return data.to == roleID;
			});
			chatSelfList.AddRange(tempChats2);
		}
		
		//别人的消息
		if (Singleton<MiracleHero>.Instance.OnLineHeroRole.OnLineChats.ContainsKey(roleID))
		{
			if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BlackList.Exists(s =>
			{
				return s.roleId == roleID;
			}))
			{
				DebugUtil.Log(roleID + " in blacklist ");
			}
			else
			{
				chatSelfList.AddRange(Singleton<MiracleHero>.Instance.OnLineHeroRole.OnLineChats[roleID]);
			}
		}
		
		if (chatSelfList.Count > 0)
		{			
			chatSelfList.Sort((FriendChat temp1, FriendChat temp2) =>
			                  {
				return temp1.time.CompareTo(temp2.time);
			});
		}
		
		return chatSelfList;
	}
	
	//显示表情面板
	public void ShowEmotionPanel(GameObject go)
	{
		// Runs only while the board is hidden; isBoardShow is cleared in OnComplete after
		// HideEmotionPanel's slide. It turns on soft clipping with offset (212, -275), moves the
		// board to its local origin, and lifts the chat content by 456, both over 0.3 seconds.
		CloseAchieveTips(null);
		CloseItemBox ();
		if (!isBoardShow)
		{
			isBoardShow = true;
			m_EmotionPanel.SetActive(true);
			m_Panel.clipping = UIDrawCall.Clipping.SoftClip;
			m_Panel.clipOffset = new Vector2(212, -275);
			m_Panel.Refresh();
			iTween.MoveTo(m_EmotionPanel, iTween.Hash("position", Vector3.zero, "islocal", true, "time", 0.3f));
			iTween.MoveTo(m_FriendChat.gameObject, iTween.Hash("position", new Vector3(0, 456, 0), "islocal", true, "time", 0.3f));
		}
	}
	/// <summary>
	/// 关闭道具框
	/// </summary>
	public void CloseItemBox ()
	{
		MiracleUIManager.Instance.CloseItemBox ();
	}

	public void SelectInput(GameObject go, bool isSelect)
	{
		// Input focus lifts the chat the same way as the emotion board, but in 0.1 seconds. Losing
		// focus runs HideEmotionPanel, whose completion also resets isBoardShow.
		if (isSelect)
		{
			m_Panel.clipping = UIDrawCall.Clipping.SoftClip;
			m_Panel.clipOffset = new Vector2(212, -275);
			m_Panel.Refresh();
			iTween.MoveTo(m_FriendChat.gameObject, iTween.Hash("position", new Vector3(0, 456, 0), "islocal", true, "time", 0.1f));
		}
		else
		{
			HideEmotionPanel();
		}
	}
	
	public void HideEmotionPanel()
	{
		// Slides the chat back to its origin; iTween then calls OnComplete on this object.
		iTween.MoveTo(m_FriendChat.gameObject, iTween.Hash("position", Vector3.zero, "islocal", true, "time", 0.1f, "oncomplete", "OnComplete", "oncompletetarget", gameObject));
	}
	
	/// <summary>
	/// 弹出框完成回调
	/// </summary>
	public void OnComplete()
	{
		// Clipping is turned off only after the slide ends, so content stays clipped while it
		// moves. A 0.01 scroll step is then applied and the board marked hidden.
		m_Panel.clipping = UIDrawCall.Clipping.None;
		m_Panel.Refresh();
		m_FriendChat.m_ScrollView.Scroll (0.01f);	
		isBoardShow = false;
	}
	
	//同意好友请求
	public void ConfirmFriend()
	{
		// Sends acceptance for m_id and changes no local state. ActionAddRes removes the request
		// and hides its cell when the server answers.
		CmdFriendActionAddReq cmd = new CmdFriendActionAddReq();
		cmd.roleId = m_id;
		cmd.agree = true;
		var sendData = Message<FriendActionAddReqMessage>.Instance.GetData(cmd);
		NetClient.Instance.SendData(sendData, true);
	}
	
	//拒绝好友请求
	public void RefuseFriend()
	{
		CmdFriendActionAddReq cmd = new CmdFriendActionAddReq();
		cmd.roleId = m_id;
		cmd.agree = false;
		var sendData = Message<FriendActionAddReqMessage>.Instance.GetData(cmd);
		NetClient.Instance.SendData(sendData, true);

		// A refusal also removes the request locally at once and hides m_temp, the request cell
		// that SelectMsg just stored. ActionAddRes then finds no request and only refreshes the
		// badge.
		if(Singleton<MiracleHero>.Instance.OnLineHeroRole.FriendRequests.ContainsKey(m_id)){
			Singleton<MiracleHero>.Instance.OnLineHeroRole.FriendRequests.Remove(m_id);
			if (null != m_temp)
			{
				m_temp.gameObject.SetActive(false);
				m_temp = null;
			}
			m_grid.Reposition();
			if (null != m_SocialManager)
			{
				m_SocialManager.HasUnReadSession();
			}
		}
	}
	
	public delegate void OnRecentContectHandler();

	public void FreshRecentContactorList()
	{
		// Both prefabs must be loaded before SubFreshRecentList runs. The loads are chained:
		// UIFriend first, then UIAssistant inside its callback, or UIAssistant alone when UIFriend
		// is already cached. The UIFriend callback drops its result if this component is gone or
		// the grid is hidden.
		if (null == m_prefab || null == m_assistPrefab)
		{
			if (null == m_prefab)
			{
				MiracleResourceManager.Instance.LoadUIAssetBundle("UIFriend", MiracleEnumType.TargetType.Common,
					typeof(GameObject), (asset) =>
					{
						if (null != this && m_grid.gameObject.activeInHierarchy)
						{
							m_prefab = asset as GameObject;
							if (null == m_assistPrefab)
							{
								if (null != this && m_grid.gameObject.activeInHierarchy)
								{
									MiracleResourceManager.Instance.LoadUIAssetBundle("UIAssistant",
										MiracleEnumType.TargetType.Common, typeof(GameObject), (asset1) =>
										{
											m_assistPrefab = asset1 as GameObject;
											SubFreshRecentList();
										});														
								}
							}
							else
							{
								SubFreshRecentList();
							}
						}
					});
			}
			else if (null == m_assistPrefab && null != this && m_grid.gameObject.activeInHierarchy)
			{
				MiracleResourceManager.Instance.LoadUIAssetBundle("UIAssistant",
					MiracleEnumType.TargetType.Common, typeof(GameObject), (asset) =>
					{
						m_assistPrefab = asset as GameObject;
						SubFreshRecentList();
					});
			}
		}
		else
		{
			SubFreshRecentList();
		}
	}

	public void SubFreshRecentList()
	{
		// Order matters: the assistant cell goes to sibling 0, request cells fill m_friendList
		// from index 0, and session cells follow at indexes offset by the request count.
		ShowMUAssisttant ();

		ShowFriendRequests();
		
		ShowRecentChats();

		m_grid.Reposition ();

		m_FriendChat.MoveOut ();
	}

	public void ShowMUAssisttant()
	{
		// The assistant cell is created once and kept outside m_friendList, so the pool's hide
		// loops never reach it. A hidden assistant cell is reset, moved back to the top and shown
		// again.
		if (assistCell == null)
		{
			if (null != m_assistPrefab && m_grid != null && m_grid.gameObject.activeInHierarchy)
			{
				GameObject assisObj = MiracleResourceManager.Instance.Instantiate(m_assistPrefab, "UIAssistant");
				assisObj.transform.parent = m_grid.transform;
				assisObj.transform.localScale = Vector3.one;
				assisObj.transform.localPosition = Vector3.zero;
				assisObj.transform.SetSiblingIndex(0);
				assistCell = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUISocialAssistCell>(assisObj);
				UIEventListener.Get(assisObj).onClick = SelectAssistantMsg;
			}
		}
		else
		{
			if (!assistCell.gameObject.activeSelf)
			{
				assistCell.ResetState();
				assistCell.transform.SetSiblingIndex(0);
				assistCell.gameObject.SetActive(true);
			}
		}
	}
	
	public void ShowRecentChats()
	{
		// Sorts a copy of SessionList: roles with unread messages first, then online before
		// offline, then newer lastChat first. Blacklisted roles are removed after sorting.
		noHaveChatTips.gameObject.SetActive(false);
		List<FriendData> list = new List<FriendData>(Singleton<MiracleHero>.Instance.OnLineHeroRole.SessionList);
		
		list.Sort((FriendData d1, FriendData d2)=>
		          {
			bool unread1 = HasUnreadMessage(d1.roleId);
			bool unread2 = HasUnreadMessage(d2.roleId);
			// If either role is unread, only the unread flags are compared, so two unread roles
			// compare equal.
			if (unread1 || unread2)
			{
				return unread2.CompareTo(unread1);
			}
			else if (d1.online && d2.online)
			{
				return d2.lastChat.CompareTo(d1.lastChat);
			}
			else if (!d1.online && !d2.online)
			{
				return d2.lastChat.CompareTo(d1.lastChat);
			}
			else
			{
				return d2.online.CompareTo(d1.online);
			}
		});
		
		// Walks backwards so that removing an element does not shift the ones still to be checked.
		for (int i = list.Count - 1; i >= 0; i--)
		{
			if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BlackList.Exists(s =>
			{
				return s.roleId == list[i].roleId;
			}))
			{
				list.Remove(list[i]);
			}
		}
		//export friedn list		
		int childerCount = m_grid.transform.childCount;
		for (int i = 0; i < list.Count; i++)
		{
			FriendData data = list[i];
			if (data != null && data.roleId != 0 && data.occupation != 0)
			{
				int j = i + Singleton<MiracleHero>.Instance.OnLineHeroRole.FriendRequests.Count;
				if (j < m_friendList.Count)
				{
					MiracleUISocialFriendCell cell = m_friendList[j];
					if (null != cell)
					{
						cell.BindFriendData(data,
							HasUnreadMessage(data.roleId));
					}
					else
					{
						cell = CreateNewFriendCell(list[i]);
						m_friendList[j] = cell;
					}
				}
				else
				{
					MiracleUISocialFriendCell cell = CreateNewFriendCell(list[i]);
					m_friendList.Add(cell);
				}
				m_friendList [j].transform.SetSiblingIndex (childerCount);
				childerCount ++;
				m_friendList [j].transform.localPosition = new Vector3(0, -distance * (j+1), 0);
			}
		}
		
		// Pool cells from requests plus sessions upward are hidden, using the count taken after
		// blacklist removal.
		int maxCount = Singleton<MiracleHero>.Instance.OnLineHeroRole.FriendRequests.Count + list.Count;
		if (maxCount < m_friendList.Count)
		{
			for (int i = maxCount; i < m_friendList.Count; i++)
			{
				if(null != m_friendList[i] && m_friendList[i].gameObject.activeSelf)
				{
					m_friendList[i].gameObject.SetActive(false);
				}
			}
		}
	}
	
	/// <summary>
	/// 是否有新的联系人
	/// </summary>
	/// <returns><c>true</c>, if messge was newed, <c>false</c> otherwise.</returns>
	public bool HasNewMessage()
	{
		// True when any role is in NewSession.
		return Singleton<MiracleHero>.Instance.OnLineHeroRole.NewSession.Count > 0;
	}

	public void UpdateFriendCellFlag(ulong id)
	{
		// Only ever turns the flag on; a role without unread messages leaves its cell unchanged.
		bool unread = HasUnreadMessage(id);
		if (unread)
		{
			MiracleUISocialFriendCell temp = m_friendList.Find(m => {
				return m.m_id == id;
			});
			if (temp != null)
			{
				temp.UpdateMsgFlag(true);
			}
		}
	}

	public bool HasUnreadMessage(ulong roleId)
	{
		// A role counts as unread while it is in NewSession; opening its chat in
		// ShowFriendChatDetail removes it.
		if (Singleton<MiracleHero>.Instance.OnLineHeroRole.NewSession.Contains(roleId))
		{
			return true;
		}

		return false;
	}
	
	/// <summary>
	/// 显示好友请求
	/// </summary>
	public void ShowFriendRequests()
	{
		// Request cells take pool indexes in the order of FriendRequests.Values, rebinding
		// whatever cell held that index before. Each is moved to the end of the grid's children
		// and placed at y = -distance*(i+1), so the first request sits at -108 under the
		// assistant. Without the prefab, no request is shown.
		int childCount = m_grid.transform.childCount;
		if (null != m_prefab)
		{
			List<FriendRequest> friendRequests =
				new List<FriendRequest>(Singleton<MiracleHero>.Instance.OnLineHeroRole.FriendRequests.Values);

			for (int i = 0; i < friendRequests.Count; i++)
			{
				if (i < m_friendList.Count)
				{
					if (null != m_friendList[i])
					{
						MiracleUISocialFriendCell cell = m_friendList[i];
						cell.BindFriendRequestData(friendRequests[i], true);
					}
					else
					{
						MiracleUISocialFriendCell cell = CreateNewRequestCell(friendRequests[i]);
						m_friendList[i] = cell;
					}
				}
				else
				{
					MiracleUISocialFriendCell cell = CreateNewRequestCell(friendRequests[i]);
					m_friendList.Add(cell);
				}
				m_friendList [i].transform.SetSiblingIndex (childCount );
				childCount ++;
				m_friendList[i].transform.localPosition = new Vector3(0, -distance * (i+1), 0);
			}
		}
	}
	
	public MiracleUISocialFriendCell CreateNewRequestCell(FriendRequest req)
	{	
		// Unlike CreateNewFriendCell, this does not call m_grid.AddChild; the parent assignment
		// alone puts the cell under the grid.
		GameObject friendObj = MiracleResourceManager.Instance.Instantiate(m_prefab, "UIFriend");
		MiracleUISocialFriendCell tempCell = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUISocialFriendCell>(friendObj);
		friendObj.transform.parent = m_grid.transform;
		friendObj.transform.localScale = Vector3.one;
		UIEventListener.Get(friendObj).onClick = SelectMsg;
		UIEventListener.Get(tempCell.MoreBtn).onClick = ShowMutunalBox;
		tempCell.BindFriendRequestData(req, true);
		return tempCell;
	}

	public void SelectFriendListToggle()
	{
		// Switches to the friend tab from code: it sets the toggle with notification and then runs
		// the same handler a click would, so selectIdx becomes 1.
		UIToggle t = m_btntype[1].GetComponent<UIToggle>();
		t.Set(true, true);
		ShowFriendsByType(m_btntype[1]);
	}

	public void SelectRecentContectToggle()
	{
		// Target of OnRecengContectChanged; does the same for the recent tab, setting selectIdx to
		// 0.
		if (m_btntype.Length > 0)
		{
			UIToggle t = m_btntype[0].GetComponent<UIToggle>();
			t.Set(true, true);
			ShowFriendsByType(m_btntype[0]);
		}
	}
}
