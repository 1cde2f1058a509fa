/*
 * Drives a settings panel of on/off switches and radio-style toggle groups. Awake finds every
 * switch, its sliding knob and each toggle by child path, Start attaches click handlers and
 * index-bound toggle callbacks, and OnEnable reads current values to place knobs and set toggles.
 * Chat text filters live in the chat manager singleton, while voice, friend, team, joystick and
 * target settings live in the online hero role's Setting. Each switch click flips the stored flag
 * first and then redraws the knob from it, so the stored value and the visual stay in step. Toggle
 * callbacks write the chosen index back into Setting.
 */
using System.Timers;
using UnityEngine;

public class MiracleUIGame:MonoBehaviour
{
    /// <summary>
    /// Switch objects that receive clicks; each is paired with a knob transform below.
    /// </summary>
    public GameObject worldTextObj;
    public GameObject allianceTextObj;
    public GameObject teamTextObj;
    public GameObject systemTextObj;
    public GameObject messageTextObj;
    public GameObject worldVoiceObj;
    public GameObject allianceVoiceObj;
    public GameObject teamVoiceObj;
    public GameObject autoAcceptFriendObj;

    /// <summary>
    /// Knobs under each switch, moved to local x of +16 for on and -16 for off by the Enable*
    /// methods.
    /// </summary>
    public Transform worldTextTrans;
    public Transform allianceTextTrans;
    public Transform teamTextTrans;
    public Transform systemTextTrans;
    public Transform messageTextTrans;
    public Transform worldVoiceTrans;
    public Transform allianceVoiceTrans;
    public Transform teamVoiceTrans;
    public Transform autoAcceptFriendTrans;

    /// <summary>
    /// Array sizes match the hard-coded loop bounds in Start and the index cases in the OnChange*
    /// handlers, so adding a toggle means changing all three.
    /// </summary>
    public UIToggle[] teamToggles = new UIToggle[3];
    public UIToggle[] joyStickToggles = new UIToggle[2];
    public UIToggle[] targetToggles = new UIToggle[4];

    /// <summary>
    /// Paths must match the prefab hierarchy exactly; FindChild returns null for a missing child,
    /// and the following .gameObject or GetComponent then throws.
    /// </summary>
    public void Awake()
    {
        Transform trans = transform;
        worldTextObj = trans.FindChild("SoundSetting/Label_World/Switch_World").gameObject;
        allianceTextObj = trans.FindChild("SoundSetting/Label_Alliance/Switch_Alliance").gameObject;
        teamTextObj = trans.FindChild("SoundSetting/Label_Team/Switch_Team").gameObject;
        systemTextObj = trans.FindChild("SoundSetting/Label_System/Switch_System").gameObject;
        messageTextObj = trans.FindChild("SoundSetting/Label_Message/Switch_Message").gameObject;
        worldVoiceObj = trans.FindChild("VoicePlayerSetting/Label_World/Switch_World").gameObject;
        allianceVoiceObj = trans.FindChild("VoicePlayerSetting/Label_Alliance/Switch_Alliance").gameObject;
        teamVoiceObj = trans.FindChild("VoicePlayerSetting/Label_Team/Switch_Team").gameObject;
        autoAcceptFriendObj = trans.FindChild("SocialSetting/Label_Friend/Switch_Friend").gameObject;

        worldTextTrans = trans.FindChild("SoundSetting/Label_World/Switch_World/UI_Slide");
        allianceTextTrans = trans.FindChild("SoundSetting/Label_Alliance/Switch_Alliance/UI_Slide");
        teamTextTrans = trans.FindChild("SoundSetting/Label_Team/Switch_Team/UI_Slide");
        systemTextTrans = trans.FindChild("SoundSetting/Label_System/Switch_System/UI_Slide");
        messageTextTrans = trans.FindChild("SoundSetting/Label_Message/Switch_Message/UI_Slide");
        worldVoiceTrans = trans.FindChild("VoicePlayerSetting/Label_World/Switch_World/UI_Slide");
        allianceVoiceTrans = trans.FindChild("VoicePlayerSetting/Label_Alliance/Switch_Alliance/UI_Slide");
        teamVoiceTrans = trans.FindChild("VoicePlayerSetting/Label_Team/Switch_Team/UI_Slide");
        autoAcceptFriendTrans = trans.FindChild("SocialSetting/Label_Friend/Switch_Friend/UI_Slide");
        
        // Index order here (AutoApply, AutoRefuse, Manual) is the order OnChangeTeamMode and
        // OnEnable map to TeamMode_AutoAccept, TeamMode_AutoRefuse and TeamMode_Manual.
        teamToggles[0] = trans.FindChild("SocialSetting/Label_AutoApply/Switch_AutoApply").GetComponent<UIToggle>();
        teamToggles[1] = trans.FindChild("SocialSetting/Label_AutoRefuse/Switch_AutoRefuse").GetComponent<UIToggle>();
        teamToggles[2] = trans.FindChild("SocialSetting/Label_Manual/Switch_Manual").GetComponent<UIToggle>();

		// Index 0 is Follow and index 1 is Locking; OnChangeJoystick treats any index other than 0
		// as locked.
		joyStickToggles[0] = trans.FindChild("JoystickSetting/Label_Follow/Switch_Follow").GetComponent<UIToggle>();
        joyStickToggles[1] = trans.FindChild("JoystickSetting/Label_Locking/Switch_Locking").GetComponent<UIToggle>();

        // Index 0 to 3 map to Target_Default, Target_Player, Target_Boss and Target_Monster in
        // OnEnable and OnChangeTarget.
        targetToggles[0] = trans.FindChild("AimSetting/Label_Default/Switch_Default").GetComponent<UIToggle>();
        targetToggles[1] = trans.FindChild("AimSetting/Label_Player/Switch_Player").GetComponent<UIToggle>();
        targetToggles[2] = trans.FindChild("AimSetting/Label_Boss/Switch_Boss").GetComponent<UIToggle>();
        targetToggles[3] = trans.FindChild("AimSetting/Label_Monster/Switch_Monster").GetComponent<UIToggle>();
    }

    public void Start()
    {
        UIEventListener.Get(worldTextObj).onClick = OnClickWorldTextSwitch;
        UIEventListener.Get(allianceTextObj).onClick = OnClickAllianceTextSwitch;
        UIEventListener.Get(teamTextObj).onClick = OnClickTeamTextSwitch;
        UIEventListener.Get(systemTextObj).onClick = OnClickSystemTextSwitch;
        UIEventListener.Get(messageTextObj).onClick = OnClickMessageTextSwitch;
        UIEventListener.Get(worldVoiceObj).onClick = OnClickWorldVoiceSwitch;
        UIEventListener.Get(allianceVoiceObj).onClick = OnClickAllianceVoiceSwitch;
        UIEventListener.Get(teamVoiceObj).onClick = OnClickTeamVoiceSwitch;
        UIEventListener.Get(autoAcceptFriendObj).onClick = OnClickAutoAcceptFriendSwitch;

        for(int i = 0; i < 3; i++)
        {
            // The delegate is bound by method name, so renaming OnChangeTeamMode silently breaks
            // it; parameters[0] fixes this toggle's index so one handler serves the whole group.
            EventDelegate newItem = new EventDelegate(this, "OnChangeTeamMode");
            newItem.parameters[0] = new EventDelegate.Parameter(i);
            teamToggles[i].onChange.Add(newItem);
        }
        for (int i = 0; i < 2; i++)
        {
            // Same pattern with the joystick handler; toggle 1 passes 1, which becomes a locked
            // joystick.
            EventDelegate newItem = new EventDelegate(this, "OnChangeJoystick");
            newItem.parameters[0] = new EventDelegate.Parameter(i);
            joyStickToggles[i].onChange.Add(newItem);
        }
        for (int i = 0; i < 4; i++)
        {
            // Same pattern for the four target toggles, each passing its own index 0 to 3.
            EventDelegate newItem = new EventDelegate(this, "OnChangeTarget");
            newItem.parameters[0] = new EventDelegate.Parameter(i);
            targetToggles[i].onChange.Add(newItem);
        }
    }

    /// <summary>
    /// Unity calls OnEnable before Start, so on the first open these toggle assignments happen
    /// before the onChange callbacks are registered.
    /// </summary>
    public void OnEnable()
    {
        // Without an online role nothing is refreshed, leaving knobs and toggles as they were last
        // drawn.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole == null) return;

        // Text filters come from the chat manager, while the voice and friend switches below come
        // from the role's Setting.
        EnableWorldText(Singleton<MiracleChatManager>.Instance.wordselect);
        EnableAllianceText(Singleton<MiracleChatManager>.Instance.allianceselect);
        EnableTeamText(Singleton<MiracleChatManager>.Instance.teamselect);
        EnableSystemText(Singleton<MiracleChatManager>.Instance.systemselect);
        EnableMessageText(Singleton<MiracleChatManager>.Instance.messageselect);
        EnableWorldVoice(Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.EnableWorldVoiceAutoPlay);
        EnableTeamVoice(Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.EnableTeamVoiceAutoPlay);
        EnableAllianceVoice(Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.EnableAllienceVoiceAutoPlay);
        EnableAutoAcceptFriend(Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.EnableAutoAcceptFriend);

        // An unmatched TeamMode falls to default and leaves all three team toggles unchanged.
        switch (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.TeamMode)
        {
            case TeamModeType.TeamMode_AutoAccept:
                teamToggles[0].value = true;
                teamToggles[1].value = false;
                teamToggles[2].value = false;
                break;
            case TeamModeType.TeamMode_AutoRefuse:
                teamToggles[0].value = false;
                teamToggles[1].value = true;
                teamToggles[2].value = false;
                break;
            case TeamModeType.TeamMode_Manual:
                teamToggles[0].value = false;
                teamToggles[1].value = false;
                teamToggles[2].value = true;
                break;
            default:
                break;
        }

        // Locked maps to toggle 1 and unlocked to toggle 0, the inverse of how OnChangeJoystick
        // writes the flag.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.isLockJoyStickPos)
        {
            joyStickToggles[1].value = true;
            joyStickToggles[0].value = false;
        }
        else
        {
            joyStickToggles[0].value = true;
            joyStickToggles[1].value = false;
        }

        // Exactly one target toggle is set true per known value; any other value leaves the
        // toggles untouched.
        switch (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.AttackSelectTarget)
        {
            case AttackSelectTargetType.Target_Default:
                targetToggles[0].value = true;
                targetToggles[1].value = false;
                targetToggles[2].value = false;
                targetToggles[3].value = false;
                break;

            case AttackSelectTargetType.Target_Player:
                targetToggles[0].value = false;
                targetToggles[1].value = true;
                targetToggles[2].value = false;
                targetToggles[3].value = false;
                break;

            case AttackSelectTargetType.Target_Boss:
                targetToggles[0].value = false;
                targetToggles[1].value = false;
                targetToggles[2].value = true;
                targetToggles[3].value = false;
                break;

            case AttackSelectTargetType.Target_Monster:
                targetToggles[0].value = false;
                targetToggles[1].value = false;
                targetToggles[2].value = false;
                targetToggles[3].value = true;
                break;

            default:
                break;
        }

    }

	/// <summary>
	/// Places the knob at x = 16 when on and x = -16 when off; every Enable* method below uses the
	/// same two positions.
	/// </summary>
	public void EnableWorldText(bool enable)
    {
        if (enable)
        {
            worldTextTrans.localPosition = new Vector3(16.0f, 0f, 0f);
        }
        else worldTextTrans.localPosition = new Vector3(-16.0f, 0f, 0f);
    }

    /// <summary>
    /// Example: wordselect false becomes true, and the knob moves to x = 16. No role check is
    /// needed because the flag lives in the chat manager.
    /// </summary>
    public void OnClickWorldTextSwitch(GameObject go)
    {
        Singleton<MiracleChatManager>.Instance.wordselect = !Singleton<MiracleChatManager>.Instance.wordselect;
        EnableWorldText(Singleton<MiracleChatManager>.Instance.wordselect);    
    }

    /// <summary>
    /// Same knob placement for the alliance text switch.
    /// </summary>
    public void EnableAllianceText(bool enable)
    {
        if (enable)
        {
            allianceTextTrans.localPosition = new Vector3(16.0f, 0f, 0f);
        }
        else allianceTextTrans.localPosition = new Vector3(-16.0f, 0f, 0f);   
    }

    /// <summary>
    /// Flips the alliance text filter, then redraws from the new value.
    /// </summary>
    public void OnClickAllianceTextSwitch(GameObject go)
    {
        Singleton<MiracleChatManager>.Instance.allianceselect = !Singleton<MiracleChatManager>.Instance.allianceselect;
        EnableAllianceText(Singleton<MiracleChatManager>.Instance.allianceselect);    
    }

    /// <summary>
    /// Same knob placement for the team text switch.
    /// </summary>
    public void EnableTeamText(bool enable)
    {
        if (enable)
        {
            teamTextTrans.localPosition = new Vector3(16.0f, 0f, 0f);
        }
        else teamTextTrans.localPosition = new Vector3(-16.0f, 0f, 0f);   
    }
    
    /// <summary>
    /// Flips the team text filter, then redraws from the new value.
    /// </summary>
    public void OnClickTeamTextSwitch(GameObject go)
    {
        Singleton<MiracleChatManager>.Instance.teamselect = !Singleton<MiracleChatManager>.Instance.teamselect;
        EnableTeamText(Singleton<MiracleChatManager>.Instance.teamselect);    
    }

    /// <summary>
    /// Same knob placement for the system text switch.
    /// </summary>
    public void EnableSystemText(bool enable)
    {
        if (enable)
        {
            systemTextTrans.localPosition = new Vector3(16.0f, 0f, 0f);
        }
        else systemTextTrans.localPosition = new Vector3(-16.0f, 0f, 0f);   
    }

    /// <summary>
    /// Flips the system text filter, then redraws from the new value.
    /// </summary>
    public void OnClickSystemTextSwitch(GameObject go)
    {
        Singleton<MiracleChatManager>.Instance.systemselect = !Singleton<MiracleChatManager>.Instance.systemselect;
        EnableSystemText(Singleton<MiracleChatManager>.Instance.systemselect);    
    }

    /// <summary>
    /// Same knob placement for the message text switch.
    /// </summary>
    public void EnableMessageText(bool enable)
    {
        if (enable)
        {
            messageTextTrans.localPosition = new Vector3(16.0f, 0f, 0f);
        }
        else messageTextTrans.localPosition = new Vector3(-16.0f, 0f, 0f);   
    }

    /// <summary>
    /// Flips the message filter, then redraws from the new value.
    /// </summary>
    public void OnClickMessageTextSwitch(GameObject go)
    {
        Singleton<MiracleChatManager>.Instance.messageselect = !Singleton<MiracleChatManager>.Instance.messageselect;
        EnableMessageText(Singleton<MiracleChatManager>.Instance.messageselect);    
    }

    /// <summary>
    /// Same knob placement for the world voice switch.
    /// </summary>
    public void EnableWorldVoice(bool enable)
    {
        if (enable)
        {
            worldVoiceTrans.localPosition = new Vector3(16.0f, 0f, 0f);
        }
        else worldVoiceTrans.localPosition = new Vector3(-16.0f, 0f, 0f);
    }

    /// <summary>
    /// Voice and friend flags live on the online role, so a click with no role returns without
    /// flipping or redrawing.
    /// </summary>
    public void OnClickWorldVoiceSwitch(GameObject go)
    {
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole == null) return;
        Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.EnableWorldVoiceAutoPlay = !Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.EnableWorldVoiceAutoPlay;
        EnableWorldVoice(Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.EnableWorldVoiceAutoPlay);    
    }

    /// <summary>
    /// Same knob placement for the alliance voice switch.
    /// </summary>
    public void EnableAllianceVoice(bool enable)
    {
        if (enable)
        {
            allianceVoiceTrans.localPosition = new Vector3(16.0f, 0f, 0f);
        }
        else allianceVoiceTrans.localPosition = new Vector3(-16.0f, 0f, 0f);   
    }

    /// <summary>
    /// Flips the role's alliance voice auto-play flag and redraws from it.
    /// </summary>
    public void OnClickAllianceVoiceSwitch(GameObject go)
    {
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole == null) return;
        Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.EnableAllienceVoiceAutoPlay = !Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.EnableAllienceVoiceAutoPlay;
        EnableAllianceVoice(Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.EnableAllienceVoiceAutoPlay);    
    }

    /// <summary>
    /// Same knob placement for the team voice switch.
    /// </summary>
    public void EnableTeamVoice(bool enable)
    {
        if (enable)
        {
            teamVoiceTrans.localPosition = new Vector3(16.0f, 0f, 0f);
        }
        else teamVoiceTrans.localPosition = new Vector3(-16.0f, 0f, 0f);   
    }

    /// <summary>
    /// Flips the role's team voice auto-play flag and redraws from it.
    /// </summary>
    public void OnClickTeamVoiceSwitch(GameObject go)
    {
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole == null) return;
        Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.EnableTeamVoiceAutoPlay  = !Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.EnableTeamVoiceAutoPlay;
        EnableTeamVoice(Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.EnableTeamVoiceAutoPlay);    
    }

    /// <summary>
    /// Same knob placement for the friend auto-accept switch.
    /// </summary>
    public void EnableAutoAcceptFriend(bool enable)
    {
        if (enable)
        {
            autoAcceptFriendTrans.localPosition = new Vector3(16.0f, 0f, 0f);
        }
        else autoAcceptFriendTrans.localPosition = new Vector3(-16.0f, 0f, 0f);   
    }

    /// <summary>
    /// Flips the role's friend auto-accept flag and redraws from it.
    /// </summary>
    public void OnClickAutoAcceptFriendSwitch(GameObject go)
    {
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole == null) return;
        Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.EnableAutoAcceptFriend  = !Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.EnableAutoAcceptFriend;
        EnableAutoAcceptFriend(Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.EnableAutoAcceptFriend);    
    }

	/// <summary>
	/// A selection change fires for both the newly checked and the unchecked toggle; only the one
	/// now true writes, so each change stores a single mode.
	/// </summary>
	public void OnChangeTeamMode(int index)
    {
        if (teamToggles[index].value)
        {
            switch (index)
            {
                case 0:
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.TeamMode = TeamModeType.TeamMode_AutoAccept;
                    break;
                case 1:
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.TeamMode = TeamModeType.TeamMode_AutoRefuse;
                    break;
                case 2:
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.TeamMode = TeamModeType.TeamMode_Manual;
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Writes the target type only for the toggle that became true; an index outside 0 to 3 writes
    /// nothing.
    /// </summary>
    public void OnChangeTarget(int index)
    {
        if (targetToggles[index].value)
        {
            switch (index)
            {
                case 0:
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.AttackSelectTarget = AttackSelectTargetType.Target_Default;
                    break;
                case 1:
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.AttackSelectTarget = AttackSelectTargetType.Target_Player;
                    break;
                case 2:
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.AttackSelectTarget = AttackSelectTargetType.Target_Boss;
                    break;
                case 3:
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.AttackSelectTarget = AttackSelectTargetType.Target_Monster;
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Example: index 0 (Follow) stores false and index 1 (Locking) stores true.
    /// </summary>
    public void OnChangeJoystick(int index)
    {
        if (joyStickToggles[index].value)
        {
            Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.isLockJoyStickPos = index != 0;
        }
    } 
}
