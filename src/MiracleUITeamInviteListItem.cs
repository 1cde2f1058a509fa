/*
 * Shows one row of the invite list. Each of the three SetData overloads turns its source record
 * (alliance member, friend or team entry) into the arguments of SetUIData, which stores the role
 * id and fills the labels. Clicking Invite sends a team invite for that role id and replaces the
 * button with a check mark.
 */
using UnityEngine;

public class MiracleUITeamInviteListItem : MonoBehaviour {
	public bool isInit=false;
	public int listType=0;
	public ulong roleId=0;
	
	public UISprite HeadShow;
	public GameObject Btn_Invite;
	public MiracleUITeamInvite uiInvite;
	public UILabel Label_Name;
	public UILabel Label_Level;
	public GameObject UI_Check;
    public UILabel VipLab;
	
	void Awake()
	{
		Init();
	}
	
	public void Init()
	{
		if(isInit)return;
		isInit=true;
		// Climbs four parents (grid, List, BG02, panel root), so the row must stay nested under
		// that panel's BG02/List/grid path.
		uiInvite=transform.parent.parent.parent.parent.GetComponent<MiracleUITeamInvite>();
		Btn_Invite=transform.FindChild("Btn_Invite").gameObject;
		HeadShow=transform.FindChild("Sprite/HeadShow").GetComponent<UISprite>();
		Label_Name=transform.FindChild("Label_Name").GetComponent<UILabel>();
		Label_Level=transform.FindChild("Sprite/Label_Level").GetComponent<UILabel>();
		UI_Check=transform.FindChild("UI_Check").gameObject;
        VipLab = transform.FindChild("Vip/UI_Vip01").GetComponent<UILabel>();
	}
	
	void Start()
	{
		UIEventListener.Get(Btn_Invite).onClick=OnClickBtn_Invite;
	}
	/// <summary>
	/// The row shows as invited right after sending, without waiting for a server reply, and the
	/// hidden button cannot send again.
	/// </summary>
	public void OnClickBtn_Invite(GameObject go)
	{
		SendTeamInviteToTeam();
		UI_Check.SetActive(true);
		Btn_Invite.SetActive(false);
	}
	
	public void SendTeamInviteToTeam()
	{
		// One request with a single target, the role id stored by SetUIData.
		Proto.CmdTeamInviteToTeamReq data = new Proto.CmdTeamInviteToTeamReq();
		data.targetRoleId.Add(roleId);
		byte[] req = Message<TeamInviteToTeamMessage>.Instance.GetData(data);
		Net.NetClient.Instance.SendData(req, true);
	}

	public void SetData( int listType,Proto.GuildMemberInfo item)
	{
		// SetData runs on a clone that is still inactive, before Awake, so Init is called here
		// first to fill the widget fields.
		Init();
		this.listType=listType;
        SetUIData(item.roleId, ToolHelper.Instance.ConvertByteToString(item.name), (uint)item.level, (uint)item.occupation, item.headIcon, item.viplevel);
	}
	public void SetData( int listType,Proto.FriendData item)
	{
		Init();
		this.listType=listType;
		SetUIData(item.roleId,ToolHelper.Instance.ConvertByteToString( item.name), item.level, item.occupation, item.headIcon, item.viplevel);
	}
	
	public void SetData( int listType,MiracleTeam item)
	{
		Init();
		this.listType=listType;
		SetUIData(item.roleId,item.name, item.level, item.occu,item.heaIconID,item.vipLv);
	}
	
	/// <summary>
	/// Stores the role id that SendTeamInviteToTeam uses.
	/// </summary>
	public void SetUIData(ulong roleId,string roleName, uint level, uint occupation,int headIconId,int vipLv)
	{
		this.roleId=roleId;
		Label_Name.text=roleName;
		HeadShow.gameObject.SetActive(true);
        HeadShow.spriteName = ToolHelper.Instance.GetHeadCicleIconNameByHeadIconID(headIconId);
		Label_Level.text=MiracleLanguageManager.Instance.GetText(EnumLanguage.short_level,ToolHelper.Instance.GetCurLvlShowName((int)level));
        VipLab.text = vipLv.ToString();
	}
}
