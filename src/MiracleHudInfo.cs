/*
 * Keeps the overhead widgets of one world entity on screen: name or title text, blood and
 * energy-shield bars, a talk bubble and an occupied-resource panel, each spawned or fetched from
 * HUDRoot by id. The setter methods cache the widget's component in a field, record the current id
 * and target type, and lazily resolve the two cameras, which are static and so shared by every
 * instance. Every LateUpdate then adds the summed vertical offsets to the transform position,
 * projects it through the game camera into viewport space and back out through the UI camera, and
 * moves only the widgets already cached. Separate offset methods fill the four offset fields from
 * config tables before positioning relies on them. Visibility is gated by m_IsUpdate, HideName,
 * mIsVisible and an on-screen test, with m_LastVisible and m_TalkVisibal remembering what was last
 * applied so widgets are toggled only on change.
 */
using System;
using UnityEngine;
using PathologicalGames;
using Proto;
/*
 * HUD -- HeadUpDisplay -- 用于处理头顶信息的脚本
 * 目前使用了uGUI + NGUI HUD 混合处理
 * 区分飘血效果的逻辑是，如果带有渐变效果的（比如伤害或治疗这些）用NGUI
 * 如果是常驻性质的（人物和怪物的名称，怪物血条）用uGUI
 * 优先使用NGUI HUD，只有常驻并且不会改变样式和CELL数目的才使用uGUI
 * 
 * 这个脚本负责解析和管理信息
 * HUDText只是一个显示变动文字的标签
*/
public class MiracleHudInfo : MonoBehaviour
{
    const int monsterLayer = 1;
    const int playerLayer = 2;
    const int npcLayer = 3;

    /// <summary>
    /// Transform whose position is projected each frame; Init and every setter point it at this
    /// component's own transform.
    /// </summary>
    private Transform m_Target;
    /// <summary>
    /// Widget last fetched by a setter. Each setter that finds a widget replaces it, so SetVisible
    /// and SetPosition act only on the most recent one. OnDespawned clears it after hiding.
    /// </summary>
    private HUDText m_HudText;
    /// <summary>
    /// Bubble component set by Talk. It is only cleared by ResetTalkTip, and SetPosition keeps
    /// moving it while it is set.
    /// </summary>
    private MiracleUITalk m_talk;
    /// <summary>
    /// Occupied-resource panel set by SetHudOccRes. SetVisible does not toggle it; it is only moved
    /// while the target is on screen. OnDespawned leaves it as it is.
    /// </summary>
    private MiracleUIOccResInfo m_HudOccRes;
    /// <summary>
    /// When false, LateUpdate stops positioning and only makes sure the text widget is hidden.
    /// </summary>
    [HideInInspector]
    public bool m_IsUpdate = true;
    /// <summary>
    /// External switch. When false, SetPosition hides the text widget every frame and returns
    /// before the on-screen test. OnDespawned sets it back to true for the next reuse.
    /// </summary>
    [HideInInspector]
    public bool mIsVisible = true;
	/// <summary>
	/// The current game camera. In 3D games, determines where the 3D objects are displayed on the screen.
	/// In 2D games, determines the top-level object to draw in the camera's field of view.
	/// </summary>
    static Camera m_GameCamera;

	/// <summary>
	/// The Camera that displays the UI. Usually you want it to be orthographic.
	/// </summary>
    static Camera m_UICamera;

    /// <summary>
    /// Visibility last applied to the text widget. It is used to skip redundant SetVisible calls,
    /// and SetTalkTipState refuses to show the bubble while it is false.
    /// </summary>
    [HideInInspector]
    public bool m_LastVisible = false;
    /// <summary>
    /// Last on-screen result that SetTalkTipState applied. The bubble is toggled only when this
    /// differs from the new result.
    /// </summary>
    [HideInInspector]
    public bool m_TalkVisibal = false;

    // 当前HUD是否被隐藏。
    // HUD隐藏以后player模块不会拿到当前位置也不进行位置信息更新。
    bool hideName = false;
    /// <summary>
    /// Changing this only records state; the widgets are hidden or re-shown by the next
    /// SetPosition, not by the setter itself.
    /// </summary>
    public bool HideName {
        get { return hideName; }
        set {
            // 储存一下最后的值，判定是展示状态还是隐藏状态
            if (hideName != value) {
                // Either branch stores false (!true when hiding, false when unhiding). After an
                // unhide, an on-screen target therefore differs from m_LastVisible on the next
                // frame, and SetPosition calls SetVisible(true) again.
                if (value) {
                    m_LastVisible = !value;
                } else {
                    // 观察实际逻辑,外部设置Mirage到可见状态,会再设置一次可见,
                    m_LastVisible = value;
                }
                hideName = value;
            }
        }
    }

    /// <summary>
    /// Caches the own transform and resolves the shared cameras only when no instance has done so
    /// yet. The UI camera is the one that renders HUDRoot's layer. hideName is reset directly,
    /// bypassing the setter, so m_LastVisible is left untouched.
    /// </summary>
    public void Init()
    {
        m_Target = transform;
        if (m_GameCamera == null)
        {
            m_GameCamera = Camera.main;
        }
        if (m_UICamera == null)
        {
            m_UICamera = NGUITools.FindCameraForLayer(HUDRoot.go.layer);
        }
        hideName = false;
    }

    /// <summary>
    /// Called when the pool takes this object back. Zeroing the four offsets means a reused
    /// instance starts from the bare transform position until the offset methods run again.
    /// </summary>
    void OnDespawned(SpawnPool pool)
    {
        m_baseOffsetY = 0;
        m_hasWingOffsetY = 0;
        m_hasMountOffsetY = 0;
        m_flyNameYOffset = 0;
        //隐藏头顶文字
        if (m_LastVisible || (m_HudText != null && m_HudText.grid != null && m_HudText.grid.activeSelf))
        {
            // Hiding must happen before m_HudText is nulled below, because SetVisible reaches the
            // widgets only through that reference.
            SetVisible(false);
        }
        m_HudText = null;
        m_LastVisible = false;
        m_TalkVisibal = false;
        mIsVisible = true;
        // With the id at 0 and the type at NONE, OffsetY returns its input unchanged until
        // SetHudText or SetHudBlood records a new target.
        m_currentId = 0;
        m_currentTargetType = MiracleEnumType.TargetType.NONE;
    }

    /// <summary>
    /// SetTalkTipState(false) is never blocked by its gate, so the bubble is deactivated whenever
    /// it is set.
    /// </summary>
    void OnDisable()
    {
        SetVisible(false);
        SetTalkTipState(false);
    }

    /// <summary>
    /// SetVisible(true) shows the text widget even when the target is off screen. The next
    /// SetPosition sees grid.activeSelf differ from the on-screen result and hides it again. The
    /// bubble is shown here only if m_LastVisible is already true.
    /// </summary>
    void OnEnable()
    {
        SetVisible(true);
        SetTalkTipState(true);
    }

    /// <summary>
    /// Fetches the player widget for the id, hands it the honor info and makes it the cached
    /// widget. Unlike the other setters, it does not check HUDRoot.go or resolve cameras.
    /// </summary>
    public void SetHonorData(ulong id, HonorInfo info)
    {
        Transform trans = HUDRoot.Instance.SpawnerPlayerHUD(id);
        if (null != trans)
        {
            m_HudText = Singleton<ToolHelper>.Instance.GetComponentNeed<HUDText>(trans.gameObject);
            m_HudText.HeroHonorInfo = info;
        }
    }
    
    /// <summary>
    /// Id recorded by SetHudText and SetHudBlood. The wing, mount and fly offset methods and the
    /// Item case of SetBaseOffsetY look up this value instead of their id parameter.
    /// </summary>
    private ulong m_currentId;
    private MiracleEnumType.TargetType m_currentTargetType = MiracleEnumType.TargetType.NONE;
    /// <summary>
    /// Returns early without a HUD root. Otherwise it records id and type before branching, so the
    /// default case still overwrites them. Each branch spawns or fetches the widget from its own
    /// pool, renames it to the id and adds only text[0]. Role and pet ids go to the spawner whole,
    /// while monster, NPC and item ids are cast to uint, which drops any bits above 32.
    /// </summary>
    public void SetHudText(ulong id, string[] text, MiracleEnumType.StableType stable, MiracleEnumType.TargetType targetType, bool visable = false, Color[] colorArr = null)
    {
        if (HUDRoot.go == null)
        {
            return;
        }

        if (null == m_Target)
        {
            m_Target = transform;
        }

        if (m_GameCamera == null)
        {
            m_GameCamera = Camera.main;
        }
        if (m_UICamera == null)
        {
            m_UICamera = NGUITools.FindCameraForLayer(HUDRoot.go.layer);
        }
        m_currentId = id;
        m_currentTargetType = targetType;
        switch (targetType)
        {
            case MiracleEnumType.TargetType.ROLE:
                {
                    Transform trans = HUDRoot.Instance.SpawnerPlayerHUD(id);
                    if (null != trans)
                    {
                        trans.name = id.ToString();
                        m_HudText = Singleton<ToolHelper>.Instance.GetComponentNeed<HUDText>(trans.gameObject);
                        // Title path: colorArr needs at least three entries. Entries 0 and 1 are
                        // the two text colors and entry 2 is the title color. Without colorArr,
                        // the title is hidden and the text is drawn white on black.
                        if (stable == MiracleEnumType.StableType.TITLE)
                        {
                            if (colorArr != null)
                            {
                                m_HudText.ShowTitle = visable;
                                m_HudText.TitleColor = colorArr[2];
                                m_HudText.AddText(text[0], colorArr[0], colorArr[1], stable, visable, true, true, 2);
                            }
                            else
                            {
                                m_HudText.ShowTitle = false;
                                m_HudText.AddText(text[0], Color.white, Color.black, stable, visable, true, true, 2);
                            }
                        }
                        else
                        {
                            // The second color is black except for UNION, which uses 0x2b, 0x03
                            // and 0x74 scaled to 0..1, roughly (0.169, 0.012, 0.455).
                            Color color = Color.black;
                            if (stable == MiracleEnumType.StableType.UNION)
                                color = new Color(0x2b / 255.0f, 0x03 / 255.0f, 0x74 / 255.0f);

                            m_HudText.AddText(text[0], Color.white, color, stable, visable, true, true, 2);
                        }
                    }
                }
                break;

            case MiracleEnumType.TargetType.MONSTER:
                {
                    Transform trans = HUDRoot.Instance.SpawnerMonsterHUD((uint)id);
                    if (null != trans)
                    {
                        trans.name = id.ToString();
                        m_HudText = Singleton<ToolHelper>.Instance.GetComponentNeed<HUDText>(trans.gameObject);
                        m_HudText.AddText(text[0], Color.white, Color.black, stable, visable, true, false, 1);
                    }                    
                }
                break;

            // The visable argument is ignored here; true is always passed, with green text on
            // black.
            case MiracleEnumType.TargetType.NPC:
                {
                    Transform trans = HUDRoot.Instance.SpawnerNpcHUD((uint)id);
                    if (null != trans)
                    {
                        trans.name = id.ToString();
                        m_HudText = Singleton<ToolHelper>.Instance.GetComponentNeed<HUDText>(trans.gameObject);

                        //绿色
                        m_HudText.AddText(text[0], new Color(0.31f, 0.82f, 0.14f), Color.black, stable, true, true, false, 3);
                    }
                }
                break;

            // Items ignore visable as well, and pass white for both colors.
            case MiracleEnumType.TargetType.Item:
                {
                    Transform trans = HUDRoot.Instance.SpawnerItemHUD((uint)id);
                    if (null != trans)
                    {
                        trans.name = id.ToString();
                        m_HudText = Singleton<ToolHelper>.Instance.GetComponentNeed<HUDText>(trans.gameObject);
                        m_HudText.AddText(text[0], Color.white, Color.white, stable, true, false, true, 1);
                    }
                }
                break;

            // Pets ignore visable and always pass true.
            case MiracleEnumType.TargetType.Pet:
                {
                    Transform trans = HUDRoot.Instance.SpawnerPetHUD(id);
                    if (null != trans)
                    {
                        trans.name = id.ToString();
                        m_HudText = Singleton<ToolHelper>.Instance.GetComponentNeed<HUDText>(trans.gameObject);
                        m_HudText.AddText(text[0], Color.white, Color.black, stable, true, false, true, 1);
                    }
                }
                break;
            // An unknown type only logs and leaves m_HudText unchanged, but m_currentId and
            // m_currentTargetType have already been overwritten above.
            default:
                {
                    DebugUtil.LogError("MiracleEnumType.TargetType is Wrong " + targetType);
                    break;
                }
        }
    }

    /// <summary>
    /// Acts only for a monster that is known in MiracleData, has a mercenary owner and has config
    /// type 8. It picks My when the owner is the online hero. It picks MyTeamOrGuild when the owner
    /// shares the hero's alliance uid, or when the hero has a team and the owner appears in its
    /// leader list. Otherwise the result stays Others, and the widget's name color is set from it.
    /// </summary>
    private void GetEmercyName(ulong monsterID, HUDText hudText)
    {
        if (Singleton<MiracleData>.Instance.monsters.ContainsKey((uint)monsterID))
        {
            MiracleMonster monster = Singleton<MiracleData>.Instance.monsters[(uint)monsterID];
            MonsterInfo info = InfoMgr<MonsterInfo>.Instance.GetInfo(monster.confId);
            if (monster.mercenaryOwner != null && info.type == 8)
            {
                var mercenaryOwnerType = MiracleEnumType.UIMercenaryOwnerType.Others;

                if (monster.mercenaryOwner.roleId == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
                    mercenaryOwnerType = MiracleEnumType.UIMercenaryOwnerType.My;
                else if ((Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience && monster.mercenaryOwner.guildId == Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.uid) || Singleton<MiracleTeamMessage>.Instance.IsHaveTeam && IsInSameTeam(monster.mercenaryOwner.roleId))
                    mercenaryOwnerType = MiracleEnumType.UIMercenaryOwnerType.MyTeamOrGuild;

                hudText.SetNameHudColor(mercenaryOwnerType);
            }
        }
    }

    /// <summary>
    /// Linear search of the team's LeaderInfo list by role id; any match returns true.
    /// </summary>
    private bool IsInSameTeam(ulong id)
    {
        MiracleTeam find = Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Find(want => want.roleId == id);
        return find != null;
    }

    /// <summary>
    /// 设置角色的能量护盾
    /// </summary>
    /// <param name="id"></param>
    /// <param name="slider"></param>
    public void SetHudEnergyShield(ulong id, float slider, MiracleEnumType.TargetType targetType = MiracleEnumType.TargetType.NONE,bool visiable = false)
    {
        if (HUDRoot.go == null)
        {
            return;
        }
        if (null == m_Target)
        {
            m_Target = transform;
        }

        if (m_GameCamera == null)
        {
            m_GameCamera = Camera.main;
        }
        if (m_UICamera == null)
        {
            m_UICamera = NGUITools.FindCameraForLayer(HUDRoot.go.layer);
        }

        if (targetType == MiracleEnumType.TargetType.ROLE)
        {
            Transform trans = HUDRoot.Instance.SpawnerPlayerHUD(id);
            if (null != trans)
            {
                m_HudText = Singleton<ToolHelper>.Instance.GetComponentNeed<HUDText>(trans.gameObject);
                m_HudText.AddBlood(slider, Color.white, MiracleEnumType.StableType.ENERGYSHIELD, targetType, visiable);
            }
        }
    }

    /// <summary>
    /// Records id and type for every call, but only ROLE and MONSTER spawn a widget. The monster id
    /// is cast to uint like in SetHudText. The caller's color and stable type go straight to
    /// AddBlood.
    /// </summary>
    public void SetHudBlood(ulong id, float slider, MiracleEnumType.StableType stable, Color c, MiracleEnumType.TargetType targetType,bool visiable = false)
    {
        if (HUDRoot.go == null)
        {
            return;
        }
        if (null == m_Target)
        {
            m_Target = transform;
        }

        if (m_GameCamera == null)
        {
            m_GameCamera = Camera.main;
        }
        if (m_UICamera == null)
        {
            m_UICamera = NGUITools.FindCameraForLayer(HUDRoot.go.layer);
        }
        m_currentId = id;
        m_currentTargetType = targetType;
        if (targetType == MiracleEnumType.TargetType.ROLE)
        {
            Transform trans = HUDRoot.Instance.SpawnerPlayerHUD(id);
            if (null != trans)
            {
                m_HudText = Singleton<ToolHelper>.Instance.GetComponentNeed<HUDText>(trans.gameObject);
                m_HudText.AddBlood(slider, c, stable, targetType, visiable);                
            }
        }
        else if (targetType == MiracleEnumType.TargetType.MONSTER)
        {
            Transform trans = HUDRoot.Instance.SpawnerMonsterHUD((uint)id);
            if (null != trans)
            {
                m_HudText = Singleton<ToolHelper>.Instance.GetComponentNeed<HUDText>(trans.gameObject);
                m_HudText.AddBlood(slider, c, stable, targetType,visiable);
            }
        }
    }

    /// <summary>
    /// Needs both a spawned widget and a PVP resource area whose areaMonsterId equals the id; if
    /// either is missing, nothing is cached. The panel is fed the area's resAreaId and positioned
    /// by SetPosition 50 local units above the anchor.
    /// </summary>
    public void SetHudOccRes(uint id)
    {
        if (null == HUDRoot.go)
        {
            return;
        }

        if (null == m_Target)
        {
            m_Target = transform;
        }

        if (m_GameCamera == null)
        {
            m_GameCamera = Camera.main;
        }
        if (m_UICamera == null)
        {
            m_UICamera = NGUITools.FindCameraForLayer(HUDRoot.go.layer);
        }

        Transform trans = HUDRoot.Instance.SpawnerOccResHUD(id);
        PVPInsResAreaInfo info = Singleton<MiraclePVPInstanceMessage>.Instance.resAreaInfolist.Find(x => x.areaMonsterId == id);
        if (null != trans && info != null)
        {
            trans.name = id.ToString();
            m_HudOccRes = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIOccResInfo>(trans.gameObject);
            m_HudOccRes.SetData(info.resAreaId);
        }
    }	

    /// <summary>
    /// Does nothing without a HUD root or a spawned bubble. With a positive boss id, it builds a
    /// refresh-time string from the boss config and passes it to the language text. Otherwise it
    /// shows the plain message.
    /// </summary>
    public void Talk(uint id, int msgid, int boosID = 0)
    {
        if (null != HUDRoot.go)
        {
            Transform trans = HUDRoot.Instance.SpawnerTalkHUD(id);
            if (null != trans)
            {
                m_talk = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUITalk>(trans.gameObject);
                if (boosID > 0)
                {
                    WorldBossInfo bossInfo = InfoMgr<WorldBossInfo>.Instance.GetInfo(boosID);
                    DateTime date = Singleton<MiracleTime>.Instance.GetServerDateTime();

                    // refreshTime is split on '|' into entries and each entry on '#' into hour and
                    // minute, parsed with int.Parse. The loop takes the first entry later than the
                    // current server hour and minute, so entries must be in ascending order for it
                    // to find the nearest. An entry equal to the current minute counts as passed.
                    string[] refshTime = bossInfo.refreshTime.Split('|');
                    string[] strs = null;
                    int liveTime = bossInfo.liveTime;
                    int nowHour = date.Hour;
                    int nowMinute = date.Minute;
                    int refshhour = 0;
                    int refshminute = 0;
                    bool isTomorrow = true;
                    for (int i = 0; i < refshTime.Length; i++)
                    {
                        strs = refshTime[i].Split('#');
                        refshhour = int.Parse(strs[0]);
                        refshminute = int.Parse(strs[1]);
                        if (refshhour > nowHour || (refshhour == nowHour && refshminute > nowMinute))
                        {
                            isTomorrow = false;
                            break;
                        }
                    }

                    string str = "";
                    // When no entry is later, the first entry is used with text 520001 instead of
                    // 520000. Example: with "10#30|20#0" at 15:10, the result is 520000 text +
                    // "20:00". At 21:00 it is 520001 text + "10:30".
                    if (isTomorrow)
                    {
                        strs = refshTime[0].Split('#');
                        refshhour = int.Parse(strs[0]);
                        refshminute = int.Parse(strs[1]);
                        str = Singleton<MiracleLanguageManager>.Instance.GetText(520001);
                    }
                    else
                    {
                        str = Singleton<MiracleLanguageManager>.Instance.GetText(520000);
                    }
                    // PadLeft makes both parts two digits, so hour 9 and minute 5 become "09:05".
                    str += refshhour.ToString().PadLeft(2, '0') + ":" + refshminute.ToString().PadLeft(2, '0');

                    m_talk.Talk(Singleton<MiracleLanguageManager>.Instance.GetText(msgid, str));
                }
                else
                {
                    m_talk.Talk(Singleton<MiracleLanguageManager>.Instance.GetText(msgid));
                }
            }
        }
    }
    /// <summary>
    /// Drops the reference only. The bubble object keeps its current active state but is no longer
    /// moved or toggled by this component.
    /// </summary>
    public void ResetTalkTip()
    {
        m_talk = null;
    }

    /// <summary>
    /// LateUpdate runs after every Update, so the projection uses the transform's final position
    /// for this frame.
    /// </summary>
    void LateUpdate()
    {
        if (m_IsUpdate)
        {
            SetPosition();
        }
        else
        {
            // The condition becomes false once the grid is inactive and m_LastVisible is false, so
            // the hide runs once rather than every frame.
            if (m_LastVisible || (m_HudText != null && m_HudText.grid != null && m_HudText.grid.activeSelf))
            {
                //隐藏头顶文字
                SetVisible(false);
                m_LastVisible = false;
            }
        }
    }

    /// <summary>
    /// Hidden names return before any camera work. In that branch only the text widget is hidden;
    /// the bubble and resource panel are left as they are.
    /// </summary>
    void SetPosition()
    {
        if (HideName)
        {
            // 目前NGUI渲染还是有问题,先按照最后状态进行设置
            if (m_LastVisible || (m_HudText != null && m_HudText.grid != null && m_HudText.grid.activeSelf))
            {
                //隐藏头顶文字
                SetVisible(false);
                m_LastVisible = false;
            }
            return;
        }

        if (null == m_Target)
        {
            m_Target = transform;
        }

        if (m_GameCamera == null)
        {
            m_GameCamera = Camera.main;
        }

        // Without a main camera, nothing is positioned or toggled this frame.
        if (null == m_GameCamera)
        {
            return;
        }

        if (m_UICamera == null)
        {
            m_UICamera = NGUITools.FindCameraForLayer(HUDRoot.go.layer);
        }
        // SetVisible compares activeSelf before each SetActive, so calling it every frame while
        // invisible only costs the comparisons.
        if (!mIsVisible)
        {
            SetVisible(false);
            m_LastVisible = false;
            return;
        }

        //返回图片坐标
        pos = m_Target.position;
        // NGUI的HUD是用NPC的脚底坐标还是可以的,而uGui的血条需要偏移
        // NGUI的血条是从底部递增的,而uGUI的血条是居中渲染,需要想办法固定在脚底
        // 两个坐标在效果上的区分是,NGUI的HUD跟着Mirage的角色翻转X轴,而uGUI的角色HUD始终不发生翻转
        pos.y += (m_baseOffsetY + m_hasMountOffsetY + m_hasWingOffsetY + m_flyNameYOffset);
        // The offset sum added just above is in world units, for example base 1.8 from nameYOffset
        // 18000 plus mount 0.5 gives 2.3 above the feet. The viewport point has x and y in 0..1
        // across the game camera's view. The strict test treats exactly 0 or 1 as off screen, so a
        // head at y 1.02 hides the widgets.
        pos = m_GameCamera.WorldToViewportPoint(pos);
        // 视口坐标左下角为原点,而屏幕坐标左上角为原点
        // 使用视口坐标的阈值判断角色是否在屏幕中,同时初步判断屏幕坐标阈值
        bool val = pos.x > 0f && pos.x < 1f && pos.y > 0f && pos.y < 1f;

        // SetTalkTipState reads m_LastVisible, which at this point still holds the previous
        // frame's result because it is updated only below. A show it rejects is not recorded, so
        // the next frame tries again.
        if (m_TalkVisibal != val)
        {
            SetTalkTipState(val);
            m_TalkVisibal = val && m_LastVisible;
        }

        // The grid comparison also re-applies visibility when something else toggled the grid,
        // such as OnEnable showing it while the target is off screen.
        if (m_LastVisible != val || (m_HudText != null && m_HudText.grid != null && m_HudText.grid.activeSelf != val))
        {
            SetVisible(val);
            m_LastVisible = val;
        }

        if (val)
        {
            // The viewport point keeps its x and y, and its z from the game camera is used as
            // depth for the UI camera, giving a world position in UI space.
            pos = m_UICamera.ViewportToWorldPoint(pos);
            if (null != m_HudText)
            {
                m_HudText.SelfTrans.position = pos;
            }

            if (null != m_talk)
            {
                m_talk.SelfTrans.position = pos;
                // The bubble is first placed at the anchor and then raised 50 units in its
                // parent's local space, with z flattened to 0. For example, a local y of 120
                // becomes 170.
                temp = m_talk.SelfTrans.localPosition;
                temp.y += 50f;
                temp.z = 0f;
                m_talk.SelfTrans.localPosition = temp;
            }

            if (null != m_HudOccRes)
            {
                m_HudOccRes.transform.position = pos;
                temp = m_HudOccRes.transform.localPosition;
                temp.y += 50f;
                temp.z = 0f;
                m_HudOccRes.transform.localPosition = temp;
            }
        }
    }
    /// <summary>
    /// Scratch vectors reused by SetPosition; they carry no meaning from one frame to the next.
    /// </summary>
    Vector3 pos;
    Vector3 temp;
    /// <summary>
    /// The four offsets are world-unit heights summed in SetPosition. Their setters scale config
    /// integers by 0.0001, so 15000 becomes 1.5. OnDespawned zeroes all four.
    /// </summary>
    private float m_baseOffsetY;
    private float m_hasWingOffsetY;
    private float m_hasMountOffsetY;
    private float m_flyNameYOffset;

    /// <summary>
    /// Toggles each child of the text widget and its grid separately, and only where the state
    /// differs. NeedShow is set on every call. A null widget makes this a no-op, and the talk
    /// bubble and resource panel are not touched.
    /// </summary>
    private void SetVisible(bool val)
    {
        if (null != m_HudText)
        {
            for (int i = 0, imax = m_HudText.SelfTrans.childCount; i < imax; ++i)
            {
                Transform child = m_HudText.SelfTrans.GetChild(i);
                if (child.gameObject.activeSelf != val)
                {
                    child.gameObject.SetActive(val);    
                }
            }

            if (m_HudText.grid.activeSelf != val)
            {
                m_HudText.grid.SetActive(val);
            }
            m_HudText.NeedShow = val;
        }
    }

    /// <summary>
    /// Hiding always passes. A show is dropped while m_LastVisible is false, so the bubble never
    /// appears before the text widget has been shown.
    /// </summary>
    private void SetTalkTipState(bool val)
    {
        if (val && !m_LastVisible)
            return;

        if (null != m_talk)
        {
            m_talk.gameObject.SetActive(val);
        }
    }

    /// <summary>
    /// Always targets the online hero's widget, whatever entity this component follows. If the
    /// spawner returns null, the previously cached widget receives the label. The text is "exp+"
    /// followed by the argument, in red, with the exp font type.
    /// </summary>
    public void ShowExpLabel(string exp)
    {
        //数字传上去作为参数
        Transform trans = HUDRoot.Instance.SpawnerPlayerHUD(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID);
        if (null != trans)
        {
            m_HudText = Singleton<ToolHelper>.Instance.GetComponentNeed<HUDText>(trans.gameObject);
        }
        m_HudText.Add("exp+" + exp,Color.red, 0f, HUDRoot.DemageFontType.exp, Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID);
    }

    /// <summary>
    /// 根据不同职业设置基础偏移
    /// </summary>
    /// <param name="id"></param>
    /// <param name="type"></param>
    public void SetBaseOffsetY(ulong id, MiracleEnumType.TargetType type)
    {
        // A zero id or a NONE type leaves the base offset unchanged. In every case, a failed
        // lookup breaks out before assigning, so the previous value stays.
        if (id == 0 || type == MiracleEnumType.TargetType.NONE)
        {
            return;
        }
        switch (type)
        {
            case MiracleEnumType.TargetType.ROLE:
                {
                    // The hero path is chosen by comparing m_currentId, not the id argument, with
                    // the online hero. The other path looks up the id in the net roles first and
                    // then in arena-copy monsters.
                    if (m_currentId == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
                    {
                        MiracleHeroRole role = null;
                        role = Singleton<MiracleHero>.Instance.OnLineHeroRole;
                        if (role == null)
                        {
                            break;
                        }
                        role.GetMiracleWingByOccupation(role.occupation);
                        OccupationInfo info = InfoMgr<OccupationInfo>.Instance.GetInfo(role.occupation);
                        if (info == null)
                        {
                            break;
                        }
                        // Example: nameYOffset 20000 gives a base offset of 2.0.
                        m_baseOffsetY = info.nameYOffset * 0.0001f;
                    }
                    else
                    {
                        MiracleNetRole role = null;
                        MiracleMonster monster = null;
                        if (Singleton<MiracleData>.Instance.roles.TryGetValue(id, out role))
                        {
                            OccupationInfo info = InfoMgr<OccupationInfo>.Instance.GetInfo(role.occupation);
                            if (info == null)
                            {
                                break;
                            }
                            m_baseOffsetY = info.nameYOffset * 0.0001f;
                        }
                        else if (Singleton<MiracleData>.Instance.monsters.TryGetValue((uint)id, out monster) && monster.mapArenaData != null)
                        {
                            Proto.MapArenaData mapArenaData = monster.mapArenaData;
                            OccupationInfo info = InfoMgr<OccupationInfo>.Instance.GetInfo(mapArenaData.occupation);
                            if (info == null)
                            {
                                break;
                            }
                            m_baseOffsetY = info.nameYOffset * 0.0001f;
                        }
                    }
                }
                break;
            case MiracleEnumType.TargetType.MONSTER:
                {
                    MiracleMonster monster = null;
                    if (Singleton<MiracleData>.Instance.monsters.TryGetValue((uint)id, out monster))
                    {
                        MonsterInfo info = InfoMgr<MonsterInfo>.Instance.GetInfo(monster.confId);
                        if (info == null)
                        {
                            break;
                        }
                        // Monster config stores its height in nameOffYSet rather than nameOffsetY.
                        m_baseOffsetY = info.nameOffYSet * 0.0001f;
                    }
                }
                break;
            case MiracleEnumType.TargetType.NPC:
                {
                    int npcConfId = 0;
                    if (Singleton<MiracleData>.Instance.npcsConId.TryGetValue((uint)id, out npcConfId))
                    {
                        NpcInfo info = InfoMgr<NpcInfo>.Instance.GetInfo(npcConfId);
                        if (info == null)
                        {
                            break;
                        }
                        m_baseOffsetY = info.nameOffsetY * 0.0001f;
                    }
                }
                break;
            case MiracleEnumType.TargetType.Pet:
                {
                    PetInfo info = null;
                    // For the hero, the pet list is scanned for the entry matching OnBattlePetId.
                    // If several entries match, the last one wins.
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID == id)
                    {
                        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.OnBattlePetId > 0)
                        {
                            for (int i = 0; i < Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count; i++)
                            {
                                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].infoId == Singleton<MiracleHero>.Instance.OnLineHeroRole.OnBattlePetId)
                                {
                                    info = InfoMgr<PetInfo>.Instance.GetInfo((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].infoId);
                                }
                            }
                        }
                    }
                    else
                    {
                        MiracleNetRole role = null;
                        if (Singleton<MiracleData>.Instance.roles.TryGetValue(id, out role) && role.currPetInfoId > 0)
                        {
                            info = InfoMgr<PetInfo>.Instance.GetInfo((int)role.currPetInfoId);
                        }
                    }
                    if (info == null)
                    {
                        break;
                    }
                    m_baseOffsetY = info.nameOffsetY * 0.0001f;
                }
                break;
            case MiracleEnumType.TargetType.Item:
                {
                    int itemConfId = 0;
                    // Unlike the other cases, items look up m_currentId instead of the id
                    // argument.
                    if (Singleton<MiracleData>.Instance.itemsConId.TryGetValue((uint)m_currentId, out itemConfId))
                    {
                        ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(itemConfId);
                        if (info == null)
                        {
                            break;
                        }
                        m_baseOffsetY = info.nameOffsetY * 0.0001f;
                    }
                }
                break;
            case MiracleEnumType.TargetType.Sprite:
                {
                    //目前仙灵应该就是英雄自己的
                    uint spriteId = Singleton<MiracleHero>.Instance.OnLineHeroRole.equipedSpriteId;
                    // Applies only with an equipped spirit whose SpiritList value is earlier than
                    // the current server time.
                    if (spriteId != 0 && Singleton<MiracleHero>.Instance.OnLineHeroRole.SpiritList[spriteId] < Singleton<MiracleTime>.Instance.CurServerTime)
                    {
                        SpiritInfo info = InfoMgr<SpiritInfo>.Instance.GetInfo((int)spriteId);
                        if (info != null)
                        {
                            m_baseOffsetY = info.nameOffsetY * 0.0001f;
                        }
                    }
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 设置翅膀基础坐标Y
    /// </summary>
    /// <param name="id"></param>
    /// <param name="type"></param>
    public void SetHasWingOffsetY(ulong id, MiracleEnumType.TargetType type)
    {
        // The id argument is not used; m_currentId selects the hero or another role. If that id is
        // found nowhere, the wing offset keeps its previous value.
        if (type == MiracleEnumType.TargetType.ROLE || type == MiracleEnumType.TargetType.NetRole)
        {
            if (m_currentId == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
            {
                MiracleHeroRole role = null;
                role = Singleton<MiracleHero>.Instance.OnLineHeroRole;
                OccupationInfo info;
                bool useWingOffset = false;
                if (role != null)
                {
                    // The hero gets the wing height only with a wing for its occupation and a map
                    // id other than 303. Otherwise the offset is 0.
                    useWingOffset = (role.GetMiracleWingByOccupation(role.occupation) != null && role.mapId != 303);
                    info = InfoMgr<OccupationInfo>.Instance.GetInfo(role.occupation);
                    if (useWingOffset)
                    {
                        m_hasWingOffsetY = info.wingNameYOffset * 0.0001f;
                    }
                    else
                    {
                        m_hasWingOffsetY = 0;
                    }
                }
            }
            else
            {
                MiracleNetRole role = null;
                MiracleMonster monster = null;
                if (Singleton<MiracleData>.Instance.roles.TryGetValue(m_currentId, out role))
                {
                    OccupationInfo info = InfoMgr<OccupationInfo>.Instance.GetInfo(role.occupation);
                    // Other roles count as winged only with wing data whose wingId is positive.
                    // Arena-copy monsters below apply the same test to their own wing data.
                    bool hasWing = (role.mapWingData != null && role.mapWingData.wingId > 0);
                    if (hasWing)
                    {
                        m_hasWingOffsetY = info.wingNameYOffset * 0.0001f;
                    }
                    else
                    {
                        m_hasWingOffsetY = 0;
                    }
                }
                else if (Singleton<MiracleData>.Instance.monsters.TryGetValue((uint)m_currentId, out monster) && monster.mapArenaData != null)
                {
                    Proto.MapArenaData mapArenaData = monster.mapArenaData;
                    OccupationInfo info = InfoMgr<OccupationInfo>.Instance.GetInfo(mapArenaData.occupation);
                    bool hasWing = (mapArenaData.wing != null && mapArenaData.wing.wingId > 0);
                    if (hasWing)
                    {
                        m_hasWingOffsetY = info.wingNameYOffset * 0.0001f;
                    }
                    else
                    {
                        m_hasWingOffsetY = 0;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 设置坐骑基础坐标Y
    /// </summary>
    /// <param name="id"></param>
    /// <param name="type"></param>
    public void SetHasMountOffsetY(ulong id, MiracleEnumType.TargetType type)
    {
        // A mounted role takes its horse's name height, and an unmounted one takes 0. Arena-copy
        // monsters and unknown ids leave the mount offset unchanged.
        if (type == MiracleEnumType.TargetType.ROLE || type == MiracleEnumType.TargetType.NetRole)
        {
            if (m_currentId == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
            {
                MiracleHeroRole role = null;
                role = Singleton<MiracleHero>.Instance.OnLineHeroRole;
                if (role != null)
                {
                    if (role.Mount)
                    {
                        m_hasMountOffsetY = GetHorseNameOffset((int)role.CurrInfoId, role.CurrHorseSkinId);
                    }
                    else
                    {
                        m_hasMountOffsetY = 0;
                    }
                }
            }
            else
            {
                MiracleNetRole role = null;
                if (Singleton<MiracleData>.Instance.roles.TryGetValue(m_currentId, out role))
                {
                    if (role.Mount)
                    {
                        m_hasMountOffsetY = GetHorseNameOffset((int)role.CurrInfoId, role.CurrHorseSkinId);
                    }
                    else
                    {
                        m_hasMountOffsetY = 0;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 设置飞行状态下坐标Y
    /// </summary>
    /// <param name="id"></param>
    /// <param name="type"></param>
    public void SetFlyOffsetY(ulong id, MiracleEnumType.TargetType type = MiracleEnumType.TargetType.ROLE)
    {
        // For roles, the fly height applies only when not isHeroSafe, not mounted, and either
        // winged or on a map whose iscanswim is non-zero. Arena-copy monsters use wingNameYOffset
        // when winged and ignore the swim flag.
        if (type == MiracleEnumType.TargetType.ROLE || type == MiracleEnumType.TargetType.NetRole)
        {
            if (m_currentId == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
            {
                MiracleHeroRole role = null;
                role = Singleton<MiracleHero>.Instance.OnLineHeroRole;
                if (role != null)
                {
                    if (!role.isHeroSafe && !role.Mount)
                    {
                        bool hasWing = (null != role.GetMiracleWingByOccupation(role.occupation));
                        OccupationInfo info = InfoMgr<OccupationInfo>.Instance.GetInfo(role.occupation);
                        if (hasWing || MiracleGameManager.Instance.MapInfo.iscanswim != 0)
                        {
                            m_flyNameYOffset = info.flyNameYOffset * 0.0001f;
                        }
                        else
                        {
                            m_flyNameYOffset = 0;
                        }
                    }
                    else
                    {
                        m_flyNameYOffset = 0;
                    }
                }
            }
            else
            {
                MiracleNetRole role = null;
                MiracleMonster monster = null;
                if (Singleton<MiracleData>.Instance.roles.TryGetValue(m_currentId, out role))
                {
                    if (!role.isHeroSafe && !role.Mount)
                    {
                        OccupationInfo info = InfoMgr<OccupationInfo>.Instance.GetInfo(role.occupation);
                        bool hasWing = (role.mapWingData != null && role.mapWingData.wingId > 0);
                        if (hasWing || MiracleGameManager.Instance.MapInfo.iscanswim != 0)
                        {
                            m_flyNameYOffset = info.flyNameYOffset * 0.0001f;
                        }
                        else
                        {
                            m_flyNameYOffset = 0;
                        }
                    }
                    else
                    {
                        m_flyNameYOffset = 0;
                    }
                }
                else if (Singleton<MiracleData>.Instance.monsters.TryGetValue((uint)m_currentId, out monster) && monster.mapArenaData != null)
                {
                    Proto.MapArenaData mapArenaData = monster.mapArenaData;
                    OccupationInfo info = InfoMgr<OccupationInfo>.Instance.GetInfo(mapArenaData.occupation);
                    bool hasWing = (mapArenaData.wing != null && mapArenaData.wing.wingId > 0);
                    if (hasWing)
                    {
                        m_flyNameYOffset = info.wingNameYOffset * 0.0001f;
                    }
                    else
                    {
                        m_flyNameYOffset = 0;
                    }
                }
            }
        }
    }

    /// <summary>
    /// A positive skin id takes precedence and reads the skin config. Otherwise the horse config is
    /// read. A missing config row yields 0, and a missing skin row does not fall back to the horse.
    /// Example: skin 0 and horse nameOffsetY 8000 give 0.8.
    /// </summary>
    public float GetHorseNameOffset(int currHorseId, int currHorseSkinId)
    {
        float height = 0;
        if (currHorseSkinId > 0)
        {
            HorseSkinInfo horseSkinInfo = InfoMgr<HorseSkinInfo>.Instance.GetInfo(currHorseSkinId);
            if (horseSkinInfo != null)
            {
                height = horseSkinInfo.nameOffsetY * 0.0001f;
            }
        }
        else
        {
            HorseInfo horseInfo = InfoMgr<HorseInfo>.Instance.GetInfo(currHorseId);
            if (horseInfo != null)
            {
                height = horseInfo.nameOffsetY * 0.0001f;
            }
        }
        return height;
    }

    /// <summary>
    /// Adds the whole offset to y in one pass from the current target: the base, plus the wing
    /// height if winged, then either the horse height when mounted or the fly height under the same
    /// conditions as SetFlyOffsetY. Example: a hero with nameYOffset 18000 and a wing of 3000, not
    /// mounted and not safe, gets 1.8 + 0.3 plus the fly height.
    /// </summary>
    private float OffsetY(float y)
    {
        if (m_currentId == 0 || m_currentTargetType == MiracleEnumType.TargetType.NONE)
        {
            return y;
        }
        switch (m_currentTargetType)
        {
            case MiracleEnumType.TargetType.ROLE:
                {
                    // The hero's wing test here has no map check, unlike SetHasWingOffsetY.
                    if (m_currentId == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
                    {
                        MiracleHeroRole role = null;
                        role = Singleton<MiracleHero>.Instance.OnLineHeroRole;
                        if (role == null)
                        {
                            break;
                        }
                        bool hasWing = (null != role.GetMiracleWingByOccupation(role.occupation));
                        OccupationInfo info = InfoMgr<OccupationInfo>.Instance.GetInfo(role.occupation);
                        y += info.nameYOffset * 0.0001f;
                        if (hasWing)
                        {
                            y += info.wingNameYOffset * 0.0001f;
                        }
                        if (role.Mount)
                        {
                            y += GetHorseNameOffset((int)role.CurrInfoId, role.CurrHorseSkinId);
                        }
                        else
                        {
                            if (!role.isHeroSafe && (hasWing || MiracleGameManager.Instance.MapInfo.iscanswim != 0))
                            {
                                y += info.flyNameYOffset * 0.0001f;
                            }
                        }
                    }
                    else
                    {
                        MiracleNetRole role = null;
                        MiracleMonster monster = null;
                        if (Singleton<MiracleData>.Instance.roles.TryGetValue(m_currentId, out role))
                        {
                            OccupationInfo info = InfoMgr<OccupationInfo>.Instance.GetInfo(role.occupation);
                            y += info.nameYOffset * 0.0001f;
                            bool hasWing = (role.mapWingData != null && role.mapWingData.wingId > 0);
                            if (hasWing)
                            {
                                y += info.wingNameYOffset * 0.0001f;
                            }
                            if (role.Mount)
                            {
                                y += GetHorseNameOffset((int)role.CurrInfoId, role.CurrHorseSkinId);
                            }
                            else
                            {
                                if (!role.isHeroSafe && (hasWing || MiracleGameManager.Instance.MapInfo.iscanswim != 0))
                                {
                                    y += info.flyNameYOffset * 0.0001f;
                                }
                            }
                        }
                        else if (Singleton<MiracleData>.Instance.monsters.TryGetValue((uint)m_currentId, out monster) && monster.mapArenaData != null)
                        {
                            // Arena-copy monsters add only the base and wing heights, with no
                            // mount or fly height.
                            Proto.MapArenaData mapArenaData = monster.mapArenaData;
                            OccupationInfo info = InfoMgr<OccupationInfo>.Instance.GetInfo(mapArenaData.occupation);
                            y += info.nameYOffset * 0.0001f;
                            bool hasWing = (mapArenaData.wing != null && mapArenaData.wing.wingId > 0);
                            if (hasWing)
                            {
                                y += info.wingNameYOffset * 0.0001f;
                            }
                        }
                    }
                }
                break;
            case MiracleEnumType.TargetType.MONSTER:
                {
                    MiracleMonster monster = null;
                    if (Singleton<MiracleData>.Instance.monsters.TryGetValue((uint)m_currentId, out monster))
                    {
                        MonsterInfo info = InfoMgr<MonsterInfo>.Instance.GetInfo(monster.confId);
                        if (info == null)
                        {
                            break;
                        }
                        y += info.nameOffYSet * 0.0001f;
                    }
                }
                break;
            case MiracleEnumType.TargetType.NPC:
                {
                    int npcConfId = 0;
                    if (Singleton<MiracleData>.Instance.npcsConId.TryGetValue((uint)m_currentId, out npcConfId))
                    {
                        NpcInfo info = InfoMgr<NpcInfo>.Instance.GetInfo(npcConfId);
                        if (info == null)
                        {
                            break;
                        }
                        y += info.nameOffsetY * 0.0001f;
                    }
                }
                break;
            case MiracleEnumType.TargetType.Pet:
                {
                    PetInfo info = null;
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID == m_currentId)
                    {
                        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.OnBattlePetId > 0)
                        {
                            // For the hero, the pet is taken at petList[petIndex] rather than by
                            // scanning for OnBattlePetId as SetBaseOffsetY does.
                            info = InfoMgr<PetInfo>.Instance.GetInfo((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[Singleton<MiracleHero>.Instance.OnLineHeroRole.petIndex].infoId);
                        }
                    }
                    else
                    {
                        MiracleNetRole role = null;
                        if (Singleton<MiracleData>.Instance.roles.TryGetValue(m_currentId, out role) && role.currPetInfoId > 0)
                        {
                            info = InfoMgr<PetInfo>.Instance.GetInfo((int)role.currPetInfoId);
                        }
                    }

                    if (info == null)
                    {
                        break;
                    }
                    y += info.nameOffsetY * 0.0001f;
                }
                break;
            case MiracleEnumType.TargetType.Item:
                {
                    int itemConfId = 0;
                    if (Singleton<MiracleData>.Instance.itemsConId.TryGetValue((uint)m_currentId, out itemConfId))
                    {
                        ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(itemConfId);
                        if (info == null)
                        {
                            break;
                        }
                        y += info.nameOffsetY * 0.0001f;
                    }
                }
                break;
            case MiracleEnumType.TargetType.Sprite:
                {
                    //目前仙灵应该就是英雄自己的
                    uint spriteId = Singleton<MiracleHero>.Instance.OnLineHeroRole.equipedSpriteId;
                    // Same spirit condition as in SetBaseOffsetY: an equipped spirit whose
                    // SpiritList value is earlier than the current server time.
                    if (spriteId != 0 && Singleton<MiracleHero>.Instance.OnLineHeroRole.SpiritList[spriteId] < Singleton<MiracleTime>.Instance.CurServerTime)
                    {
                        SpiritInfo info = InfoMgr<SpiritInfo>.Instance.GetInfo((int)spriteId);
                        if (info != null)
                        {
                            y += info.nameOffsetY * 0.0001f;
                        }
                    }
                }
                break;
            default:
                break;
        }
        return y;
    }
}
