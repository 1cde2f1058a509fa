/*
 * Declares many event classes. Most have no fields and can be told apart only by type. The rest
 * store constructor arguments in public fields or properties, and several constructors leave some
 * fields at their defaults.
 */
using Net;
using Proto;
using ProtoBuf;
using ProtoBuf.Meta;

/// <summary>
/// Has no fields, so only its type tells subscribers which event occurred.
/// </summary>
public class MiracleMessageEvt
{
}

/// <summary>
/// 包OnTeamMessge(CmdTeamSearchRes 协议)、OnTeamMessge(CmdTeamOneRefreshNtf 协议)、OnTeamMessge(CmdTeamListRes 协议)
/// </summary>
public class MiracleTeamMessageEvt
{

}

public class MiracleTeamStatusNtfMessageEvt
{

}




/// <summary>
/// 包OnNearTeamMessage(CmdTeamNearListRes 协议)、OnNearTeamMessage(CmdTeamRefreshNearTeamRes 协议)
/// </summary>
public class NearTeamMessageEvt
{

}


//经验增加事件类
public class MiracleUpdateExpEvt
{
}

//升级事件类
public class MiracleRoleLevelEvt
{
}

public class MiracleRoleAttr
{
}


public class MiracleOnlineGiftEvt
{
	/// <summary>
	/// Set from the isClose argument of the only constructor.
	/// </summary>
	public bool close;
	public MiracleOnlineGiftEvt(bool isClose)
	{
		close= isClose;
	}
}

public class MiracleStartLoadSceneEvt
{
}
//限时经验活动事件类
public class MiracleUpdateLimitExpEvt
{
}

// 创建队伍成功
public class MiracleCreateTeamSucEvt
{
}

public class MiracleShowPanelEvt
{
    public MiracleEnumType.UIType showType;

    public MiracleShowPanelEvt(MiracleEnumType.UIType showType)
    {
        this.showType = showType;
    }
}

public class MiracleSkillBindBtnEvent
{
}

public class MiracleSocketEvt
{
}



//队伍状态
public class MiracleTeamChangeEvt
{
    
}


//转职
public class MiracleTransferOccupation
{
    public int occp = 0;
    public MiracleTransferOccupation(int o)
    {
        occp = o;
    }
}

public class MiracleUpdateChat
{
    public FriendChat m_Chat;
    public MiracleUpdateChat(FriendChat chat)
    {
        m_Chat = chat;
    }
}

public class MiracleUpdateMailAndMsgState
{

    
}

public class MiracleUpdateChatLab
{
    /// <summary>
    /// Both constructors set msg. Whether chat or path and message are filled depends on friend.
    /// </summary>
    public FriendChat chat;
    public MiracleMessage message;
    public string msg;
    public string path;
    public bool friend=false;

    /// <summary>
    /// Marks the event as a friend chat and leaves message and path null.
    /// </summary>
    public MiracleUpdateChatLab(FriendChat p, string m)
    {
        chat = p;
        msg = m;
        friend = true;
    }

    /// <summary>
    /// Marks the event as not a friend chat and leaves chat null.
    /// </summary>
    public MiracleUpdateChatLab(string p, string m, MiracleMessage mess)
    {
        path = p;
        msg = m;
        message = mess;
        friend = false;
    }
}

public class MiracleUpdateFriendInfo
{
    /// <summary>
    /// MiracleFreshFriendList and MiracleFreshAddFriendList share this single ulong id shape and
    /// differ only by type.
    /// </summary>
    public ulong id;
    public MiracleUpdateFriendInfo(ulong _id)
    {
        id = _id;
    }
}

public class MiracleFreshFriendList
{
    public ulong id;
    public MiracleFreshFriendList(ulong _id)
    {
        id = _id;
    }
}

public class MiracleFreshAddFriendList
{
    public ulong id;
    public MiracleFreshAddFriendList(ulong _id)
    {
        id = _id;
    }
}

public class MiracleFreshSocialData
{
    /// <summary>
    /// The constructor argument t always replaces the -1 default.
    /// </summary>
    public int type = -1;
    public MiracleFreshSocialData(int t)
    {
        type = t;
    }
}

//更新挂机界面
public class MiracleUpdateHang
{
    public bool enter;
    public MiracleUpdateHang(bool e)
    {
        enter = e;
    }
}

//更新挂机时角色模型状态
public class MiracleUpdateHangModel
{

}

public class MiracleUpdateHeadInfo
{
    public float delay = 0;
    public bool needSetLab;
    /// <summary>
    /// Each constructor sets at most one field, so the other keeps its default: delay 0 or
    /// needSetLab false.
    /// </summary>
    public MiracleUpdateHeadInfo()
    {
    }
    public MiracleUpdateHeadInfo(float d)
    {
        delay = d;
    }
    public MiracleUpdateHeadInfo(bool needset)
    {
        needSetLab = needset;
    }
}

//更新寻找目标点
public class MiracleUpdateRoleInfo
{
    /// <summary>
    /// RoleID and PhyDmg have private setters, so only the constructor fixes them. Receivers can
    /// still change TargetType.
    /// </summary>
    private ulong roleID;//id
    private uint phyDmg;//伤害
    private SkillTargetType targetType;//目标类型

    public uint PhyDmg
    {
        get { return phyDmg; }
        private set { phyDmg = value; }
    }
    public SkillTargetType TargetType
    {
        get { return targetType; }
        set { targetType = value; }
    }
    public ulong RoleID
    {
        get { return roleID; }
        private set { roleID = value; }
    }

    public MiracleUpdateRoleInfo(ulong id, SkillTargetType type, uint damg)
    {
        roleID = id;
        targetType = type;
        phyDmg = damg;
    }
}

//玩家是否需要【自动进入副本】
public class MiracleRoleEnterInstance
{
    /// <summary>
    /// The one-argument constructor sets only enter and leaves id, preTime and lastTime at 0. The
    /// four-argument constructor sets all four.
    /// </summary>
    private int id = 0;         //副本id
    private bool enter = false; //是否进入
    private int preTime = 0;    //接下来还有的时间
    private int lastTime = 0;   //上一次持续时间

    /// <summary>
    /// 请据返回的副本Id是否一样
    /// 1：查看3Dui副本标题是否变化
    /// 2：角色状态栏大怪血库是否变化
    /// </summary>
    public bool isResetIndex = false;

    /// <summary>
    /// 0：怪物塔；（重置计时）
    /// 1：角色经验研究所；（关闭计时）
    /// </summary>
    public bool isCloseTimer = false;

    /// <summary>
    /// Id is the only property here with a public setter. PreTime, LastTime and Enter keep what the
    /// constructor set.
    /// </summary>
    public int Id
    {
        get { return id; }
        set { id = value; }
    }

    public int PreTime
    {
        get { return preTime; }
        private set { preTime = value; }
    }

    public int LastTime
    {
        get { return lastTime; }
        private set { lastTime = value; }
    }

    public bool Enter
    {
        get { return enter; }
        private set { enter = value; }
    }

    /// <summary>
    /// Neither constructor sets isResetIndex or isCloseTimer, so both start false.
    /// </summary>
    public MiracleRoleEnterInstance(bool ent)
    {
        enter = ent;
    }

    public MiracleRoleEnterInstance(int id, bool ent, int preTime, int lastTime)
    {
        this.id = id;
        enter = ent;
        this.preTime = preTime;
        this.lastTime = lastTime;
    }
}

//获取角色积分
public class MiracleRolePointInfo
{
    private uint point = 0;//积分值

    public uint Point
    {
        get { return point; }
        set { point = value; }
    }

    /// <summary>
    /// Leaves Point at 0 until the public setter assigns it.
    /// </summary>
    public MiracleRolePointInfo()
    {
    }

    public MiracleRolePointInfo(uint point)
    {
        this.point = point;
    }
}

public class MiracleMedicineInfo
{
}

/// <summary>
/// 激活设置项按钮提醒
/// </summary>
public class MiracleSettingActive
{

}

/// <summary>
/// 角色转职属性
/// </summary>
public class MiracleRoleTransInfoUpdata
{

}
public class MiracleWingLevelUp
{
}
//领取联盟累积奖励
public class MiracleAllenceGetGift
{
}

public class MiracleInstanceOutIn
{
    public bool IsOut = false;
    public MiracleInstanceOutIn(bool flag)
    {
        IsOut = flag;
    }
}


public class MiracleUpdateSevenAchieve
{

}

public class MiracleUpdateWelfare
{
}


public class MiracleSignUpdateEvt
{
}

public class MiracleDayGiftEvt
{
}

public class MiracleFirstChargeEvt
{
}


/// <summary>
/// 奖励附件打开
/// </summary>
public class MiracleAwardEvt
{

}

public class MiracleCollectionTaskNpc
{

}

public class MiracleMarketItemEvt
{

}
/// <summary>
/// 玩家商店irma币数量改变事件
/// </summary>
public class MiracleShopEvt
{


}

//充值卡数据更新，购买指定次数送元宝相关
public class MiracleChargeCardDataEvt
{
}

//领取成长基金
public class MiracleChargeTakeGrowAwardEvt
{
}

//领取特权卡奖励
public class MiracleChargePrivilegeCardEvt
{
}

public class MiracleServerLoginEvt
{
}

public class MiracleUIPerferenceEvt
{
}

/// <summary>
/// Has no constructor, so ActivityId stays 0 until a caller assigns the public field.
/// </summary>
public class MiracleServerFirstActivityEvt
{
    public uint ActivityId = 0;
}

/// <summary>
/// Same shape as MiracleServerFirstActivityEvt: a public ActivityId that starts at 0.
/// </summary>
public class MiracleServerSuperExperienceData
{
    public uint ActivityId = 0;
}
