/*
 * Keeps one role's client settings and pushes changes into other singletons through property
 * setters. The settings cover hang mode, auto recovery, audio, particle quality, visible player
 * count, chat channel filters, team mode and hang targeting. ReadSettingValue and SaveSettingValue
 * both build PlayerPrefs keys from Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID, so they
 * need an online role. Loading runs the same setters a player change would, so the camera, screen,
 * audio and chat manager update as values load. SaveAutoCastSkills flattens the auto-cast skill
 * sets into one network request. MiracleHeroTask keeps completed task IDs and the current task
 * map, orders branch tasks for display, and adds or removes a caravan task entry based on alliance
 * state.
 */
using Net;
using Proto;
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;

public class MiracleHeroSetting   
{


    /// <summary>
    /// isHang is the player's hang choice; isHangTemp is whether hanging is active right now, which
    /// EnterHang and ExitHang can switch while isHang stays true.
    /// </summary>
    private bool isHang = false;
    private bool isHangTemp = false;
    private bool isAutoRecover = false;
    public int recoverBlood = 50;
    public int recoverEnergy = 80;
    public int musicValue = 70;
    public int soundValue = 70;
    public bool isEnableSavePower;
    public bool isMapBanAutoRecover = false;
    /// <summary>
    /// The AllowShowPeopleNum setter keeps this within 0..29.
    /// </summary>
    private int allowShowPeopleNum = 29;
    private TeamModeType teamMode = TeamModeType.TeamMode_Manual;
    public bool isAutoBuyHpAndMp = true;  //开启自动购买药品
    public bool isLockJoyStickPos = false; //锁定摇杆
    public int pickSettingVal = 255; //1.打开设置界面拾取全部 2.直接开启
    private AttackSelectTargetType attackSelecTarget = AttackSelectTargetType.Target_Boss;
    private HangArea m_HangArea;
    private int quality;
    private bool enableMusic;
    private bool enableSound;
    private bool enableWorldVoiceAutoPlay;
    private bool enableAllienceVoiceAutoPlay;
    private bool enableTeamVoiceAutoPlay;
    private bool enableAutoAcceptFriend;
    /// <summary>
    /// Persisted per role as a '|'-joined string under the "_skillcfg" key; a skill ID of 0 does
    /// not survive a save and reload because ReadSettingValue drops zero.
    /// </summary>
    public HashSet<int> unToggleSkillIds = new HashSet<int>();         

    /// <summary>
    /// Keyed by the value SaveAutoCastSkills sends as occupation; each set holds the skill IDs sent
    /// for that key.
    /// </summary>
    private Dictionary<int, HashSet<int>> autoCastSkills = new Dictionary<int, HashSet<int>>();
    private List<SkillCfg> skills = new List<SkillCfg>();

    /// <summary>
    /// 是否开启了自动挂机，但是这个还分为临时脱离挂机和不自动挂机
    /// </summary>
    public bool IsHang
    {
        get { return isHang; }
        // Runs only on a real change. It writes isHangTemp directly instead of through IsHangTemp,
        // so toggling here publishes no MiracleUpdateHang event and leaves Startmovetime
        // untouched. SetAutoTransformer is called after both fields are updated.
        set
        {
            if (isHang != value)
            {
                isHang = value;
                isHangTemp = value;
                Singleton<MiracleTransformerMessage>.Instance.SetAutoTransformer();
            }
        }
    }

    public bool IsHangTemp
    {
        get { return isHangTemp; }
        // Publishes MiracleUpdateHang with the new value on every assignment, even an unchanged
        // one, then stores it; switching on also stamps Startmovetime with
        // Time.realtimeSinceStartup.
        private set
        {
            MiracleEventCenter.Instance.Publish<MiracleUpdateHang>(null, new MiracleUpdateHang(value));
            isHangTemp = value;
            if (value)
            {
                MiracleGameManager.Instance.Startmovetime = Time.realtimeSinceStartup;
            }
        }
    }

    /// <summary>
    /// The map ban wins over the player's choice. SaveSettingValue stores the player's choice, so
    /// a ban in force at save time does not change what is written to "_recover".
    /// </summary>
    public bool autoRecover
    {
        get { return isAutoRecover && !isMapBanAutoRecover; }
        set { isAutoRecover = value; }
    }

    public int Quality
    {
        get
        {
            return quality;
        }
        // Takes the int value of a MiracleEnumType.ParticleQuality member. Each of the three known
        // levels sets the shared particle quality, toggles the main camera's "camFx" child and the
        // scene fx object, and re-preloads effects for each skill the online hero has. Any other
        // int is stored and only reaches ChangeRolesParticleState. Because the constructor assigns
        // Mid, building this object already runs the Mid branch, touching Camera.main, the screen
        // resolution and the online hero's skills.
        set
        {
	
            quality = value;
			bool isShowCamFxEffect=false;
			if(MiracleGameManager.Instance.isSavePowerMode)
			{
				isShowCamFxEffect=false;
			}
			
			// Low is the only level that switches scene fx off, and it leaves the screen
			// resolution as it is.
			if (quality == (int)MiracleEnumType.ParticleQuality.Low)
            {
				
                MiracleParticleController.curParticleQuality = MiracleEnumType.ParticleQuality.Low;
                Camera curCamera = Camera.main;
                if (curCamera != null)
                {
                    Transform temp = curCamera.transform.Find("camFx");
                    if (temp != null)
                    {	
                        temp.gameObject.SetActive(isShowCamFxEffect);
                    }
                }

                SetSceneFxActive(false);
                foreach (int itemId in Singleton<MiracleHero>.Instance.OnLineHeroRole.skills.Keys)
                {
                    SkillInfo temp = InfoMgr<SkillInfo>.Instance.GetInfo(itemId);
                    if (temp != null)
                    {
                        Singleton<ToolHelper>.Instance.PreloadSkillEffect(temp, true);
                    }
                }
            }
            else if (quality == (int)MiracleEnumType.ParticleQuality.Mid)
            {
                MiracleParticleController.curParticleQuality = MiracleEnumType.ParticleQuality.Mid;
                Camera curCamera = Camera.main;
                if (curCamera != null)
                {
                    Transform temp = curCamera.transform.Find("camFx");
                    if (temp != null)
                    {
                        temp.gameObject.SetActive(false);
                    }
                }
                // On wide screens Mid renders at half size: 2560x1440 becomes 1280x720, while
                // 1920x1080, or any size on an iPhone X, is kept. SetResolution is called in
                // fullscreen either way.
                int width = Screen.width;
                int height = Screen.height;
                if (width > 1920 && !MiracleGameManager.Instance.isIphoneX)
                {
                    width = width / 2;
                    height = height / 2;
                }
                Screen.SetResolution(width, height, true);
                SetSceneFxActive(true);
                foreach (int itemId in Singleton<MiracleHero>.Instance.OnLineHeroRole.skills.Keys)
                {
                    SkillInfo temp = InfoMgr<SkillInfo>.Instance.GetInfo(itemId);
                    if (temp != null)
                    {
                        Singleton<ToolHelper>.Instance.PreloadSkillEffect(temp, true);
                    }
                }
            }
            else if (quality == (int)MiracleEnumType.ParticleQuality.High)
            {
                MiracleParticleController.curParticleQuality = MiracleEnumType.ParticleQuality.High;
                Camera curCamera = Camera.main;
                if (curCamera != null)
                {
                    Transform tempTransform = curCamera.transform.Find("camFx");
                    if (tempTransform != null)
                    {
                        tempTransform.gameObject.SetActive(true);
                    }
                }
                int width = Screen.width;
                int height = Screen.height;
                
                // High reapplies the current Screen size without halving it.
                Screen.SetResolution(width, height, true);
                SetSceneFxActive(true);
                foreach (int itemId in Singleton<MiracleHero>.Instance.OnLineHeroRole.skills.Keys)
                {
                    SkillInfo temp = InfoMgr<SkillInfo>.Instance.GetInfo(itemId);
                    if (temp != null)
                    {
                        Singleton<ToolHelper>.Instance.PreloadSkillEffect(temp, true);
                    }
                }
            }
            // Runs for any assigned value, after the level-specific work above.
            ChangeRolesParticleState();
        }
    }

    public bool EnableMusic
    {
        get { return enableMusic; }
        set
        {
            enableMusic = value;
        }
    }

    public bool EnableSound
    {
        get { return enableSound; }
        set
        {
            enableSound = value;
        }
    }

    public int AllowShowPeopleNum
    {
        get { return allowShowPeopleNum; }
        // Clamps into 0..29 before storing, so -3 becomes 0 and 35 becomes 29; ReadSettingValue's
        // fallback of 30 lands here as 29. RefreshPlayerInScreen is called on each assignment,
        // changed or not.
        set
        {
            if (value > 29)
            {
                value = 29;
            }
            if (value < 0)
            {
                value = 0;
            }
            allowShowPeopleNum = value;
            MiracleGameManager.Instance.RefreshPlayerInScreen();
        }
    }

    public bool EnableWorldVoiceAutoPlay
    {
        get { return enableWorldVoiceAutoPlay; }
        set { enableWorldVoiceAutoPlay = value; }
    }

    public bool EnableAllienceVoiceAutoPlay
    {
        get { return enableAllienceVoiceAutoPlay; }
        set { enableAllienceVoiceAutoPlay = value; }
    }

    public bool EnableTeamVoiceAutoPlay
    {
        get { return enableTeamVoiceAutoPlay; }
        set { enableTeamVoiceAutoPlay = value; }
    }

    public TeamModeType TeamMode
    {
        get { return teamMode; }
        // CheckAutoAcceptTeam runs on each assignment, after the new mode is stored.
        set
        {
            teamMode = value;
            Singleton<MiracleTeamMessage>.Instance.CheckAutoAcceptTeam();
        }
    }

    public bool EnableAutoAcceptFriend
    {
        get { return enableAutoAcceptFriend; }
        set
        {
            enableAutoAcceptFriend = value;
        }
    }

    public HangArea HangArea
    {
        get { return m_HangArea; }
        // Only a change is stored. MiracleUpdateHangModel is published only when the new area is
        // HangArea_SameScreen; switching to any other area raises no event.
        set
        {
            if(m_HangArea != value)
            {
                m_HangArea = value;
                if (m_HangArea == HangArea.HangArea_SameScreen)
                {
                    MiracleEventCenter.Instance.Publish<MiracleUpdateHangModel>(null, new MiracleUpdateHangModel());
                }
            }
        }
    }

    //  目标攻击模式 boss 即 设定挂机时的攻击目标
    public AttackSelectTargetType AttackSelectTarget
    {
        get
        {
            return attackSelecTarget;
        }
        // When a player object exists, any current skill target is dropped before the new priority
        // is applied. Only the four listed cases change MiracleSkillLogic's priority; any other
        // value is stored and the previous priority stays in place.
        set
        {
            if (MiracleGameManager.Instance.m_player != null)
            {
                MiracleMainCharacterSkillController skillController = MiracleGameManager.Instance.MainCharacterSkillController;
                if (skillController != null && skillController.Target != null)
                {
                    skillController.Target = null;
                }
            }
            attackSelecTarget = value;
            switch (attackSelecTarget)
            {
                case AttackSelectTargetType.Target_Default:
                    {
                        Singleton<MiracleSkillLogic>.Instance.SetPriorityDefault();
                        break;
                    }
                case AttackSelectTargetType.Target_Boss:
                    {
                        Singleton<MiracleSkillLogic>.Instance.SetPriorityBossFirst();
                        break;
                    }
                case AttackSelectTargetType.Target_Monster:
                    {
                        Singleton<MiracleSkillLogic>.Instance.SetPriorityMonsterFirst();
                        break;
                    }
                case AttackSelectTargetType.Target_Player:
                    {
                        Singleton<MiracleSkillLogic>.Instance.SetPriorityPlayerFirst();
                        break;
                    }
            }
            
        }
    }

    /// <summary>
    /// Get and set hand out the same dictionary reference, so callers that edit the returned map
    /// change what SaveAutoCastSkills sends.
    /// </summary>
    public Dictionary<int, HashSet<int>> AutoCastSkills
    {
        get
        {
            return autoCastSkills;
        }
        set
        {
            autoCastSkills = value;
        }
    }

    public List<SkillCfg> Skills
    {
        get
        {
            return skills;
        }
        set
        {
            skills = value;
        }
    }

    /// <summary>
    /// Does nothing until the game manager and its player exist; then asks the main player's hang
    /// controller, if there is one, to re-sort its current skills.
    /// </summary>
    public void RefreshHangSkills()
    {
        if (MiracleGameManager.Instance != null && MiracleGameManager.Instance.m_player != null)
        {
            MiraclePlayerHangController hang = MiracleGameManager.Instance.MainPlayerHangController;
            if (hang != null)
            {
                hang.SortCurrentSkills();
            }
        }
    }

    /// <summary>
    /// Besides this object's fields, sets the chat channel flags on MiracleChatManager, so
    /// constructing a settings object changes the chat manager's state. World, team, alliance and
    /// system text are shown, and the channel stored as "_showinfochanneltext" is hidden.
    /// </summary>
    public MiracleHeroSetting()
    {
        Singleton<MiracleChatManager>.Instance.wordselect = true;
        Singleton<MiracleChatManager>.Instance.teamselect = true;
        Singleton<MiracleChatManager>.Instance.allianceselect = true;
        Singleton<MiracleChatManager>.Instance.systemselect = true;
        Singleton<MiracleChatManager>.Instance.messageselect = false;
        this.EnableMusic = true;
        this.EnableSound = true;
        musicValue = 70;
        soundValue = 70;
        this.Quality = (int)MiracleEnumType.ParticleQuality.Mid;
        this.AllowShowPeopleNum = 29;
        this.EnableWorldVoiceAutoPlay = false;
        this.EnableTeamVoiceAutoPlay = true;
        this.EnableAllienceVoiceAutoPlay = true;
        // Written to the field, not TeamMode, so CheckAutoAcceptTeam is not called during
        // construction.
        this.teamMode = TeamModeType.TeamMode_Manual;
        this.EnableAutoAcceptFriend = false;
        this.autoRecover = false;
        isAutoBuyHpAndMp = true;
        isLockJoyStickPos = false;
        this.HangArea = HangArea.HangArea_SameScreen;
    }

    /// <summary>
    /// The main player's particles stay on for Mid and High, while other role models keep theirs
    /// only on High. With Mid, for example, the player's own particles show and the models in
    /// MiracleData.rolesModel hide theirs.
    /// </summary>
    private void ChangeRolesParticleState()
    {
		 MiraclePlayerAnimatorController animatorController;
        if (MiracleGameManager.Instance.m_player != null)
        {
            animatorController = MiracleGameManager.Instance.m_player.GetComponent<MiraclePlayerAnimatorController>();
            if (animatorController != null)
            {
                animatorController.SetParticlesActive(Quality != (int)MiracleEnumType.ParticleQuality.Low);
            }
        }
        foreach (Transform tf in Singleton<MiracleData>.Instance.rolesModel.Values)
		{
			animatorController =  tf.GetComponent<MiraclePlayerAnimatorController>();
			if(animatorController!=null)
			{
				animatorController.SetParticlesActive(Quality == (int)MiracleEnumType.ParticleQuality.High);
			}
		}
    }

    /// <summary>
    /// ExitHang and EnterHang only toggle the temporary state while the player's hang choice is on.
    /// With IsHang false they do nothing, so they never start or clear hanging on their own.
    /// </summary>
    public void ExitHang()
    {
        if (IsHang)
        {
            IsHangTemp = false;
        }
    }

    /// <summary>
    /// Re-entering also restarts Startmovetime through the IsHangTemp setter.
    /// </summary>
    public void EnterHang()
    {
        if (IsHang)
        {
            IsHangTemp = true;
        }
    }

    /// <summary>
    /// Null-checked, so calling it before the scene fx object exists changes nothing.
    /// </summary>
    public void SetSceneFxActive(bool active)
    {
        if (MiracleGameManager.Instance.fxGo != null)
        {
            MiracleGameManager.Instance.fxGo.SetActive(active);
        }
    }

    /// <summary>
    /// Loads the per-role keys that SaveSettingValue writes; the second argument of each Get call
    /// is the value used when a key is missing. Most values go into locals first and are applied
    /// near the end through the setters. Quality, AllowShowPeopleNum, the volumes and the chat
    /// flags are applied as they are read.
    /// </summary>
    public void ReadSettingValue()
    {
        ulong roleId = Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID;
        // Keys are the role ID's decimal text plus a suffix, e.g. role 1001 reads "1001_quality",
        // so each role on the device keeps its own settings.
        string kc = roleId.ToString();
        int hangArea = PlayerPrefs.GetInt(kc + "_area", 1);
        int recover = PlayerPrefs.GetInt(kc + "_recover", 0);
        int recoverBlood = PlayerPrefs.GetInt(kc + "_rblood", 50);
        int pickset = PlayerPrefs.GetInt(kc + "_pickvalue", 255);
        // Falls back to the current joystick mode, so a role without a saved value keeps whatever
        // IsUseJoyStick already is.
        int ctrollertype = PlayerPrefs.GetInt(kc + "_ctro", MiracleGameManager.Instance.IsUseJoyStick ? 1 : 0);
        int enablemusic = PlayerPrefs.GetInt(kc + "_enablemusic", 1);
        int enablesound = PlayerPrefs.GetInt(kc + "_enablesound", 1);
        Quality = PlayerPrefs.GetInt(kc + "_quality", (int)MiracleEnumType.ParticleQuality.Mid);
        AllowShowPeopleNum = PlayerPrefs.GetInt(kc + "_showpeoplenum", 30);
        int enableWorldVoiceAutoPlay = PlayerPrefs.GetInt(kc + "_enableworldvoiceautoplay", 0);
        int enableTeamVoiceAutoPlay = PlayerPrefs.GetInt(kc + "_enableteamvoiceautoplay", 1);
        int enableAlianceVoiceAutoPlay = PlayerPrefs.GetInt(kc + "_enablealliencevoiceautoplay", 1);
        int teamMode = PlayerPrefs.GetInt(kc + "_teammode", 2);
        int enableAutoAcceptFriend = PlayerPrefs.GetInt(kc + "_enableautoacceptfriend", 0);
        int lockJoystickPos = PlayerPrefs.GetInt(kc + "_lockjoystickpos", 0);
        int attackselTargetType = PlayerPrefs.GetInt(kc + "_selecttargettype", 0);
        int autoBuyAndMp = PlayerPrefs.GetInt(kc + "_autobuyandmp", 1);

        int isSavePower = PlayerPrefs.GetInt(kc + "_savepower", 1);
        musicValue = PlayerPrefs.GetInt(kc + "_musicvalue", 70);
        soundValue = PlayerPrefs.GetInt(kc + "_soundvalue", 70);
        // Stored volumes are whole percentages; 70 becomes 0.7 for the audio manager.
        MiracleAudioManager.Instance.SetMusicVolumeValue(musicValue * 0.01f);
        MiracleAudioManager.Instance.SetSoundVolumeValue(soundValue * 0.01f);
        Singleton<MiracleChatManager>.Instance.wordselect = PlayerPrefs.GetInt(kc + "_showworldtext", 1) != 0;
        Singleton<MiracleChatManager>.Instance.teamselect = PlayerPrefs.GetInt(kc + "_showteamtext", 1) != 0;
        Singleton<MiracleChatManager>.Instance.allianceselect = PlayerPrefs.GetInt(kc + "_showalliancetext", 1) != 0;
        Singleton<MiracleChatManager>.Instance.systemselect = PlayerPrefs.GetInt(kc + "_showsystemchanneltext", 1) != 0;
        Singleton<MiracleChatManager>.Instance.messageselect = PlayerPrefs.GetInt(kc + "_showinfochanneltext", 0) != 0;
        // Cleared first so IDs from a previously loaded role do not carry over.
        unToggleSkillIds.Clear();
        string skillCfg = PlayerPrefs.GetString(kc + "_skillcfg");
        // The saved form is each ID followed by '|', so "101|205|" splits into "101", "205" and an
        // empty tail. The tail, any text that fails to parse and a parsed 0 all leave skillId at 0
        // and are skipped, giving {101, 205}.
        string[] skillIdArray = skillCfg.Split('|');
        if (skillIdArray.Length > 0)
        {
            for (int i = 0; i < skillIdArray.Length; i++)
            {
                string skillIdstr = skillIdArray[i];
                int skillId = 0;
                int.TryParse(skillIdstr, out skillId);
                if (skillId != 0)
                {
                    unToggleSkillIds.Add(skillId);
                }
            }
        }
        EnableMusic = enablemusic != 0;
        // Mute state follows the loaded flags at once, separately from the volume values set
        // above.
        MiracleAudioManager.Instance.MuteMusic(!EnableMusic);
        EnableSound = enablesound != 0;
        MiracleAudioManager.Instance.MuteSound(!EnableSound);
        EnableWorldVoiceAutoPlay = enableWorldVoiceAutoPlay != 0;
        EnableTeamVoiceAutoPlay = enableTeamVoiceAutoPlay != 0;
        EnableAllienceVoiceAutoPlay = enableAlianceVoiceAutoPlay != 0;
        // Stored ints are cast straight to the enums with no range check, and the setters then run
        // their side effects with the resulting value.
        TeamMode = (TeamModeType)teamMode;
        EnableAutoAcceptFriend = enableAutoAcceptFriend != 0;
        isLockJoyStickPos = lockJoystickPos != 0;
        isAutoBuyHpAndMp = autoBuyAndMp != 0;
        isEnableSavePower = isSavePower != 0;
        HangArea = (HangArea)hangArea;
        // Only a stored 1 turns auto recovery on; any other number reads as off.
        autoRecover = recover == 1;
        this.recoverBlood = recoverBlood;
        this.pickSettingVal = pickset;
        MiracleGameManager.Instance.IsUseJoyStick = ctrollertype == 1 ? true : false;

        AttackSelectTarget = (AttackSelectTargetType)attackselTargetType;
    }

    /// <summary>
    /// Writes the current values under the role-prefixed keys that ReadSettingValue reads. It also
    /// writes two unprefixed keys, "EnableMusic" and "SoundVolume", which every role on the device
    /// shares and ReadSettingValue does not read back. As a side effect it sets the game manager's
    /// enableBackGroundMusic flag.
    /// </summary>
    public void SaveSettingValue()
    {
        int hangArea = (int)HangArea;
        int teamMode = (int)TeamMode;
        int recover = isAutoRecover ? 1 : 0;
        int recoverBlood = this.recoverBlood;
        int pickset = this.pickSettingVal;
        int ctrollertype = MiracleGameManager.Instance.IsUseJoyStick ? 1 : 0;
        ulong roleId = Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID;
        string kc = roleId.ToString();
        int attackselTargetType = (int)AttackSelectTarget;
        MiracleGameManager.Instance.enableBackGroundMusic = EnableMusic;
        PlayerPrefs.SetInt(kc + "_quality", Quality);
        PlayerPrefs.SetInt(kc + "_showpeoplenum", AllowShowPeopleNum);
        PlayerPrefs.SetInt(kc + "_enableworldvoiceautoplay", EnableWorldVoiceAutoPlay ? 1 : 0);
        PlayerPrefs.SetInt(kc + "_enableteamvoiceautoplay", EnableTeamVoiceAutoPlay ? 1 : 0);
        PlayerPrefs.SetInt(kc + "_enablealliencevoiceautoplay", EnableAllienceVoiceAutoPlay ? 1 : 0);
        PlayerPrefs.SetInt(kc + "_teammode", teamMode);
        PlayerPrefs.SetInt(kc + "_enableautoacceptfriend", EnableAutoAcceptFriend ? 1 : 0);
        PlayerPrefs.SetInt(kc + "_lockjoystickpos", isLockJoyStickPos ? 1 : 0);
        PlayerPrefs.SetInt(kc + "_autobuyandmp", isAutoBuyHpAndMp ? 1 : 0);
        PlayerPrefs.SetInt(kc + "_savepower", isEnableSavePower ? 1 : 0);

        PlayerPrefs.SetInt(kc + "_enablemusic", EnableMusic ? 1 : 0);
        PlayerPrefs.SetInt("EnableMusic", EnableMusic ? 1 : 0);
        PlayerPrefs.SetInt(kc + "_enablesound", EnableSound ? 1 : 0);
        PlayerPrefs.SetInt("SoundVolume", soundValue);
        PlayerPrefs.SetInt(kc + "_area", hangArea);
        PlayerPrefs.SetInt(kc + "_recover", recover);
        PlayerPrefs.SetInt(kc + "_rblood", recoverBlood);
        PlayerPrefs.SetInt(kc + "_pickvalue", pickset);
        PlayerPrefs.SetInt(kc + "_ctro", ctrollertype);
        PlayerPrefs.SetInt(kc + "_selecttargettype", attackselTargetType);
        PlayerPrefs.SetInt(kc + "_musicvalue", musicValue);
        PlayerPrefs.SetInt(kc + "_soundvalue", soundValue);
        PlayerPrefs.SetInt(kc + "_showworldtext", Singleton<MiracleChatManager>.Instance.wordselect ? 1 : 0);
        PlayerPrefs.SetInt(kc + "_showteamtext", Singleton<MiracleChatManager>.Instance.teamselect ? 1 : 0);
        PlayerPrefs.SetInt(kc + "_showalliancetext", Singleton<MiracleChatManager>.Instance.allianceselect ? 1 : 0);
        PlayerPrefs.SetInt(kc + "_showsystemchanneltext", Singleton<MiracleChatManager>.Instance.systemselect ? 1 : 0);
        PlayerPrefs.SetInt(kc + "_showinfochanneltext", Singleton<MiracleChatManager>.Instance.messageselect ? 1 : 0);
        // Produces the trailing-'|' format that ReadSettingValue parses, and an empty set writes
        // an empty string. Order does not matter, since reading puts the IDs back into a set.
        StringBuilder skillCfgStr = new StringBuilder();
        foreach (int skillId in unToggleSkillIds)
        {
            skillCfgStr.Append(skillId);
            skillCfgStr.Append("|");
        }
        PlayerPrefs.SetString(kc + "_skillcfg", skillCfgStr.ToString());
        // Flushes the PlayerPrefs changes to disk instead of waiting for the application to quit.
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Builds one SettingSkill per key and skill ID pair, so {1: {10, 11}, 2: {20}} yields three
    /// entries. It serializes the request through SettingMessage and sends it; an empty map still
    /// sends a request with no skills.
    /// </summary>
    public void SaveAutoCastSkills()
    {
        CmdSettingSkillSaveReq c2s = new CmdSettingSkillSaveReq();
        foreach (KeyValuePair<int, HashSet<int>> pair in this.autoCastSkills)
        {


            foreach (int skillId in pair.Value)
            {

                SettingSkill tmp = new SettingSkill();
                tmp.occupation = pair.Key;
                tmp.skill = skillId;
                c2s.skill.Add(tmp);
            }

        }
        byte[] c2sData = Message<SettingMessage>.Instance.GetData<CmdSettingSkillSaveReq>(c2s);
        NetClient.Instance.SendData(c2sData, true);
    }
	
}

/// <summary>
/// Client-side task state for the hero: completed and animated task IDs, reward-star counters, the
/// current and all-task maps, and lookups over the current tasks.
/// </summary>
public class MiracleHeroTask
{
    public bool haveGetStarReward = false;//矿石是特殊兑换    
    public HashSet<int> completeTasks = new HashSet<int>(); //完成提交的任务
    public HashSet<int> completeParticleTasks = new HashSet<int>();// 完成任务的提示
    public int rewardStar;//背包中的矿石数量
    public uint lastRewardStarTime; //上次笨饭补充的时候 用来计算可领取的矿石数量
    public int lastRewardStarExchange; //上次能量兑换矿石
    public uint lastRewardStarExchangeTime; //上次能量兑换矿石的时间 用来计算可兑换的矿石

    public int finishRewardTasks = 0;// 已完成的悬赏任务个数
    private int totalRewardTasks = 0;// 悬赏任务次数
    public int curRewardTaskID;// 当前悬赏任务

    private int branchClass = 5; //支线任务类型
    public int caravanTaskID = 90000; //商队任务
    public int refreshTime;//免费刷新时间
    public int forceRefreshTime;//强制刷新次数
    public int useTickRefrshTime;//记录当期的主线分支在上次免费刷新时候的刷新次数  
    public uint refreshDayTime;//刷新的时间

    public int TotalRewardTasks
    {
        get
        {
            // Reads ConstData entry 431 once and caches it. Because 0 marks "not loaded", a
            // configured 0 is re-read on each access, and text that is not an integer makes
            // int.Parse throw.
            if (totalRewardTasks == 0)
            {
                totalRewardTasks = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(431).constdata);
            }
            return totalRewardTasks;
        }
    }
    /// <summary>
    /// 加载每次登陆时从服务器发过来的已完成的任务
    /// </summary>
    /// <param name="taskList"></param>
    public void AddCompleteTaskList(List<int> taskList)
    {
        // Replaces rather than merges: the set is cleared, then each ID is added through the
        // single-ID overload, which ignores duplicates.
        completeTasks.Clear();
        for (int i = 0; i < taskList.Count; i++)
        {
            int taskId = taskList[i];
            AddCompleteTaskList(taskId);
        }
    }
    /// <summary>
    /// 加载完成的服务器发过来的单个已完成任务
    /// </summary>
    /// <param name="taskId"></param>
    public void  AddCompleteTaskList(int taskId)
    {
        if (!completeTasks.Contains(taskId))
        {
            completeTasks.Add(taskId);
        }
    }
    /// <summary>
    /// 是否显示领取动画
    /// </summary>
    /// <param name="taskID"></param>
    /// <returns></returns>
    public bool CanShowComplete(int taskID)
    {
        // True until AddCompleteParticle has recorded the ID, so callers can show the completion
        // animation once per ID for the life of this object.
        return !completeParticleTasks.Contains(taskID);
    }
    /// <summary>
    /// 完成任务计入已经展现过领取动画的HashSet
    /// </summary>
    /// <param name="taskID"></param>
    public void AddCompleteParticle(int taskID)
    {
        this.completeParticleTasks.Add(taskID);
    }

   
    /// <summary>
    /// Linear scan of CurTaskDic; true if any current task has the given class.
    /// </summary>
    public bool IsHaveClassByType(TaskClass type)
    {
        foreach (KeyValuePair<int, MiracleTaskInfo> pair in CurTaskDic)
        {
            if (pair.Value.taskClass == (int)type)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the id of the first current task with the class, or 0 when none matches. With
    /// several matches, the pick follows Dictionary enumeration order, which is not defined.
    /// </summary>
    public int GetTaskIdByClass(TaskClass type)
    {
        foreach (KeyValuePair<int, MiracleTaskInfo> pair in CurTaskDic)
        {
            if (pair.Value.taskClass == (int)type)
            {
                return pair.Value.id;
            }
        }
        return 0;
    }

    /// <summary>
    /// Checks only the task GetTaskIdByClass picks for the Normal class. If there is none, taskId
    /// is 0 and the result is false unless CurTaskDic holds a key of 0. Otherwise the result is
    /// true when that task's taskUnLockLv is above 0.
    /// </summary>
    public bool IsHaveUnLockTask()
    {
        int taskId = GetTaskIdByClass(TaskClass.Task_Class_Normal);
        return CurTaskDic.ContainsKey(taskId) && CurTaskDic[taskId].taskUnLockLv > 0;
    }

    /// <summary>
    /// Uses the same first-match rule and 0-for-none result as GetTaskIdByClass, but compares
    /// taskType.
    /// </summary>
    public int GetTaskIdByType(TaskType type)
    {
        foreach (KeyValuePair<int, MiracleTaskInfo> pair in CurTaskDic)
        {
            if (pair.Value.taskType == (int)type)
            {
                return pair.Value.id;
            }
        }
        return 0;
    }
    private Dictionary<int, MiracleTaskInfo> curTaskDic;
    /// <summary>
    /// Created lazily, so the getter never returns null; assigning null just makes the next read
    /// start a new empty map.
    /// </summary>
    public Dictionary<int, MiracleTaskInfo> CurTaskDic   
    {
        get
        {
            if (curTaskDic == null)
            {
                curTaskDic = new Dictionary<int, MiracleTaskInfo>();
            }
            return curTaskDic;
        }
        set
        {
            curTaskDic = value;
        }
    }
    private Dictionary<int, MiracleTaskInfo> allTaskDic;
    //  所有任务的数据
    public Dictionary<int, MiracleTaskInfo> AllTaskDic
    {
        // Same lazy creation as CurTaskDic, but only this class can replace the map.
        get
        {
            if (allTaskDic == null)
            {
                allTaskDic = new Dictionary<int, MiracleTaskInfo>();
            }
            return allTaskDic;
        }
        private set
        {
            allTaskDic = value;
        }
    }

    /// <summary>
    /// 获取支线任务列表 （已完成的支线任务位于 未领取的支线任务上边）
    /// </summary>
    public List<MiracleTaskInfo> GetWindowShowBranchTaskList
    {
        get
        {
            // Splits current branch tasks (taskClass equal to branchClass) into three groups:
            // completed ones by sortId ascending, then unfinished ones with sortId 0 by id, then
            // the other unfinished ones by sortId ascending. For example, completed sortIds 7 and
            // 3, unfinished ids 40 and 12 with sortId 0, and unfinished sortIds 9 and 2 come out
            // as 3, 7, id 12, id 40, 2, 9. Each read builds a new list.
            List<MiracleTaskInfo> notComplete = new List<MiracleTaskInfo>();
            List<MiracleTaskInfo> notForeComplete = new List<MiracleTaskInfo>();
            List<MiracleTaskInfo> cmpletelist = new List<MiracleTaskInfo>();
            foreach (KeyValuePair<int, MiracleTaskInfo> pair in CurTaskDic)
            {
                if (pair.Value.taskClass == branchClass)
                {
                    if (pair.Value.state == MiracleEnumType.TaskState.Completed)
                    {
                        cmpletelist.Add(pair.Value);
                    }
                    else
                    {
                        if (pair.Value.sortId == 0)
                        {
                            notForeComplete.Add(pair.Value);   
                        }
                        else
                        {
                            notComplete.Add(pair.Value);
                        }                   
                    }
                }
            }
            cmpletelist.Sort((a, b) => { return a.sortId.CompareTo(b.sortId); });
            notComplete.Sort((a, b) => { return a.sortId.CompareTo(b.sortId); });
            notForeComplete.Sort((a,b)=>{ return a.id.CompareTo(b.id);});
            cmpletelist.AddRange(notForeComplete);
            cmpletelist.AddRange(notComplete);
            return cmpletelist;
        }
    }
    /// <summary>
    /// 获取支线任务列表 （已完成的支线任务位于 未领取的支线任务上边）
    /// </summary>
    public List<MiracleTaskInfo> GetWindowShowBranchTaskList1
    {
        get
        {
            // Puts the same branch tasks into one new list, ordered by SortId.
            List<MiracleTaskInfo> tasks = new List<MiracleTaskInfo>();
            foreach (KeyValuePair<int, MiracleTaskInfo> pair in CurTaskDic)
            {
                if (pair.Value.taskClass == branchClass)
                {

                    tasks.Add(pair.Value);  
                }
            }
            // task.sortId  0，3102,3101,3100,3099,3098,3097,3096
            tasks.Sort(SortId);
            return tasks;
        }
    }
    /// <summary>
    /// Unfinished tasks sort ahead of completed ones. Unfinished tasks go by sortId descending,
    /// with ties broken by id ascending; completed tasks go by sortId ascending. For example,
    /// unfinished sortIds 3100, 0 and 3102 with completed sortIds 5 and 2 come out as 3102, 3100,
    /// 0, 2, 5.
    /// </summary>
    private int SortId(MiracleTaskInfo a, MiracleTaskInfo b)
    {
        int result = 0;
        if(a.state == MiracleEnumType.TaskState.Completed && b.state == MiracleEnumType.TaskState.Completed)
        {
           return a.sortId.CompareTo(b.sortId);
        }else if(a.state == MiracleEnumType.TaskState.Completed && b.state != MiracleEnumType.TaskState.Completed)
        {
            result = 1;
        }else if(a.state != MiracleEnumType.TaskState.Completed && b.state == MiracleEnumType.TaskState.Completed)
        {
            result = -1;
        }else
        {
            if (a.sortId.CompareTo(b.sortId) == 0)
            {                  
                return a.id.CompareTo(b.id);
            }
            else
            {
                return -a.sortId.CompareTo(b.sortId);
            }
        }
        return result;
    }
    /// <summary>
    /// 是否显示商队任务
    /// </summary>
    public bool IsHaveAllenceCaravan
    {
        // Requires function 346 to be open and the hero to have an alliance, otherwise false. When
        // CaravanAcceptFlag is true the caravan is shown. When it is false, the caravan is hidden
        // only if IsSameDay accepts CaravanLastFinishTime.
        get
        {
            if (MiracleFunctionPushManager.Instance.IsFuncPush(346))
            {
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
                {
                    // false表示已经接任务
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CaravanAcceptFlag)
                    {
                        return true;
                    }
                    else
                    {
                        if (Singleton<MiracleTime>.Instance.IsSameDay(Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CaravanLastFinishTime))
                        {
                            return false;
                        }
                        return true;
                    }
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Keeps a caravan entry in CurTaskDic under caravanTaskID in step with IsHaveAllenceCaravan.
    /// When the caravan is shown, the entry is created from the TaskInfo config as OnGoing, or just
    /// has its progress refreshed if it already exists; when hidden, it is removed. Without an
    /// alliance or with function 346 closed, nothing changes, so an existing entry stays.
    /// </summary>
    public void ControlCaravanState()
    {
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
        {
            if (MiracleFunctionPushManager.Instance.IsFuncPush(346))
            {
                if (IsHaveAllenceCaravan)
                {
                    if (!CurTaskDic.ContainsKey(caravanTaskID))
                    {
                        MiracleTaskInfo task = new MiracleTaskInfo();
                        var infoSrc = InfoMgr<TaskInfo>.Instance.GetInfo(caravanTaskID);
                        task.Data2TaskInfo(infoSrc);
                        task.Data2TaskInfo(MiracleEnumType.TaskState.OnGoing);
                        // Progress comes from the alliance's caravan counts, not from the task
                        // config.
                        task.totalProcess = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CaravanTotalCount;
                        task.curProcess = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CaravanCommitCount;
                        CurTaskDic.Add(caravanTaskID, task);
                    }
                    else
                    {
                        CurTaskDic[caravanTaskID].totalProcess = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CaravanTotalCount;
                        CurTaskDic[caravanTaskID].curProcess = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CaravanCommitCount;
                    }
                }
                else
                {
                    if (CurTaskDic.ContainsKey(caravanTaskID))
                    {
                        CurTaskDic.Remove(caravanTaskID);
                    }
                }
            }                     
        }                   
    }
  
}
