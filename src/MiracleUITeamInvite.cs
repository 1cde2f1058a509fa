/*
 * Runs the team invite panel, which lists invite candidates on tabs: alliance members (1), friends
 * (2) and nearby players (3). Init caches the widgets once. A tab click highlights that tab and
 * rebuilds the grid with clones of a hidden row template, each filled through
 * MiracleUITeamInviteListItem.SetData. An empty list shows a tip instead. OpenPanel requests
 * nearby players and opens the alliance tab unless index 3 is passed.
 */
using UnityEngine;

public class MiracleUITeamInvite : MonoBehaviour {
	public bool isInit=false;
	public UIGrid grid;
	public UILabel lab_bgTips;
	public GameObject btn_Close;
	public UIScrollView scrollView;
	
	public GameObject lastClickPaging;
	public GameObject Paging_Alliance;
	public GameObject Paging_Friends;
	public GameObject prefab_listItem;
	
	public void Init()
	{
		// Both Awake and OpenPanel call Init, so the guard keeps repeated calls from looking the
		// widgets up again.
		if(isInit)return;
		isInit=true;
		btn_Close=transform.Find("BG01/Sprite").gameObject;
		prefab_listItem=transform.Find("BG02/ListBG").gameObject;
		Paging_Friends=transform.FindChild("Paging_Friends").gameObject;
		Paging_Alliance=transform.FindChild("Paging_Alliance").gameObject;
		lab_bgTips=transform.FindChild("lab_bgTips").GetComponent<UILabel>();
		// Without this component, the tip text comes only from what CreateLiteItem sets.
		GameObject.Destroy(lab_bgTips.GetComponent<MiracleSurfaceLanguage>());
		grid=transform.Find("BG02/List/grid").GetComponent<UIGrid>();
		scrollView=transform.Find("BG02/List").GetComponent<UIScrollView>();
		
		// The template stays inactive; only the clones are activated, once their data is set.
		prefab_listItem.SetActive(false);
		// Cell sizes control the row spacing that grid.Reposition uses.
		grid.cellWidth=504;
		grid.cellHeight=110;
        transform.FindChild("BG02/List").GetComponent<UIPanel>().SetRect(0, 0, 674f, 464f);
	}
	void Awake()
	{
		Init ();
	}
	
	void OnEnable()
	{
	}
	
	void Start () {
		UIEventListener.Get(btn_Close).onClick=OnClickbtn_Close;
		UIEventListener.Get(Paging_Friends).onClick=OnClickPaging_Friends;
		UIEventListener.Get(Paging_Alliance).onClick=OnClickPaging_Alliance;
	}
	
	public void OnClickbtn_Close(GameObject go)
	{
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Moves the highlight (the child "Sprite") from the previous tab to go; a null go only clears
	/// the old highlight.
	/// </summary>
	public void OnClickPaging_Btn(GameObject go)
	{
		if(lastClickPaging!=null)
		{
			lastClickPaging.transform.FindChild("Sprite").gameObject.SetActive(false);
		}
		
		lastClickPaging=go;
		if(lastClickPaging!=null)
		{
			lastClickPaging.transform.FindChild("Sprite").gameObject.SetActive(true);
		}
	}
	public void OnClickPaging_Alliance(GameObject go)
	{
		OnClickPaging_Btn(go);
		CreateLiteItem(1);
	}
	
	public void OnClickPaging_Friends(GameObject go)
	{
		OnClickPaging_Btn(go);
		CreateLiteItem(2);
	}
	

	/// <summary>
	/// Rebuilds the grid for one tab and keeps only players who are not already in the team.
	/// Alliance members and friends must also be online; nearby players are not filtered by online
	/// state. A listType outside 1 to 3 leaves the grid empty and shows a blank tip.
	/// </summary>
	public void CreateLiteItem(int listType)
	{
		lab_bgTips.gameObject.SetActive(false);
		grid.transform.DestroyChildren();
		bool isScroll=false;
		switch(listType)
		{
		case 1:
			if(MiracleHero.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
			{
				foreach (Proto.GuildMemberInfo playerInfo in MiracleAllienceData.Instance.AllienceMemberData)
				{
					if(!MiracleTeamMessage.Instance.IsTeamContainRole(playerInfo.roleId) && playerInfo.isOnline)
					{
						GameObject itemGo=NGUITools.AddChild(grid.gameObject,prefab_listItem);
						MiracleUITeamInviteListItem itemCompont = ToolHelper.Instance.GetComponentNeed<MiracleUITeamInviteListItem>(itemGo);
						itemCompont.SetData( listType,playerInfo);
						itemGo.SetActive(true);	
					}
				}
			}
			break;
		case 2:
			foreach(var friend in MiracleHero.Instance.OnLineHeroRole.ListData)
			{
                // Only entries of ListData whose role id is also in FriendList are listed.
                if (MiracleHero.Instance.OnLineHeroRole.FriendList.Contains(friend.Value.roleId) && !MiracleTeamMessage.Instance.IsTeamContainRole(friend.Value.roleId) && friend.Value.online)
				{
					GameObject itemGo=NGUITools.AddChild(grid.gameObject,prefab_listItem);
					MiracleUITeamInviteListItem itemCompont = ToolHelper.Instance.GetComponentNeed<MiracleUITeamInviteListItem>(itemGo);
					itemCompont.SetData( listType,friend.Value);
					itemGo.SetActive(true);	
				}
			}
			break;
		case 3:
			foreach(MiracleTeam target in MiracleTeamMessage.Instance.NearPlayerInfo)
			{
				if(!MiracleTeamMessage.Instance.IsTeamContainRole(target.roleId))
				{
					GameObject itemGo=NGUITools.AddChild(grid.gameObject,prefab_listItem);
					MiracleUITeamInviteListItem itemCompont = ToolHelper.Instance.GetComponentNeed<MiracleUITeamInviteListItem>(itemGo);
					itemCompont.SetData( listType,target);
					itemGo.SetActive(true);	
				}
			}
			break;
		}
		
		if(grid.transform.childCount==0)
		{
			lab_bgTips.text=string.Empty;
			switch(listType)
			{
			// The tip picks the first reason that applies: the alliance feature is not unlocked
			// (5091), the player has no alliance, or no eligible members (5678).
			case 1://没有公会可展示成员
				if(!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Alliance))
				{
					lab_bgTips.text =MiracleLanguageManager.Instance.GetText(5091);
				}
				else if(!MiracleHero.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
				{
					
					lab_bgTips.text =MiracleLanguageManager.Instance.GetText(EnumLanguage.noGuild);
				}else{
					lab_bgTips.text = MiracleLanguageManager.Instance.GetText(5678);
				}
				break;
			case 2://没有添加好友并在线
				lab_bgTips.text =MiracleLanguageManager.Instance.GetText(EnumLanguage.noOfflineFriend);
				break;
			case 3://一定范围内没有其他玩家
				lab_bgTips.text =MiracleLanguageManager.Instance.GetText(EnumLanguage.noOtherPlayer);
				break;
			}
			lab_bgTips.gameObject.SetActive(true);
		}else{
			lab_bgTips.gameObject.SetActive(false);
		}
		
		// Dragging is enabled only for more than 4 rows; every row must carry a UIDragScrollView.
		isScroll=grid.transform.childCount>4;
		foreach( Transform child in grid.transform )
		{
			child.GetComponent<UIDragScrollView>().enabled=isScroll;
		}
		grid.Reposition();
		scrollView.ResetPosition();
	}
    /// <summary>
    /// Index 3 still requests nearby players but selects no tab and leaves the grid as it is.
    /// </summary>
    public void OpenPanel(int index)
    {
        Init();
        MiracleTeamMessage.Instance.ReqNearPlayer(true);
        switch (index)
        {
            case 3:
                break;
            default:
                OnClickPaging_Alliance(Paging_Alliance);
                break;
        }
    }
}
