/*
 * Runs the minimap corner of the main game HUD and the controls grouped around it: map title and
 * player coordinates, hiding other players, the emergency heal button, mounting, collecting and
 * catching, red-packet tips, and a row of buttons that open feature panels. InitComponent finds
 * the widgets by hierarchy path once, guarded by init. Start wires the click handlers, and
 * OnEnable/OnDisable subscribe and unsubscribe the event-center handlers that refresh tip markers
 * or open panels. Some clicks only send a network request, and the panel opens later when the
 * reply event arrives. The emergency and mount buttons show or hide from the shared m_safe and
 * canShowEmergencyAddHp flags, set through the two property setters.
 */
using Net;
using Proto;
using System;
using UnityEngine;

public class MiracleUIMap : MonoBehaviour
{
    private Color normalColor = new Color(1f, 1f, 1f);
    private Color grayColor = new Color(0f, 1f, 1f);
    private float hideflagtimedelay = 5f;
    /// <summary>
    /// Together with m_safe, this flag decides whether the emergency heal button is shown. The
    /// button appears only when this is true and m_safe is false.
    /// </summary>
    private bool canShowEmergencyAddHp = true;
    /// <summary>
    /// Chooses which branch OnCatchEvt and UpdateCatchBtnState take. It is overwritten on each
    /// UpdateCatchBtnState call.
    /// </summary>
    private MiracleEnumType.CollectionType curType = MiracleEnumType.CollectionType.Collection_Horse;
    public UILabel m_MapName;
    public UILabel m_PlayerPos;
    public GameObject m_ShieldGo;
    public GameObject m_MapGo;
    public MiracleUISkillBtnInfo emergencyAddHp;
    public UILabel emergencyItemCountLab;
    /// <summary>
    /// Filled by InitComponent from the button's "spr_target" child. If it is still null,
    /// EmergencyBtnGray falls back to the UISprite on the button itself.
    /// </summary>
    private UISprite emergencySpr;
    /// <summary>
    /// Upper-right point of the minimap area, built in Start from the map texture's right edge and
    /// the title sprite's lower edge. It is handed to the top camera as the render area bound.
    /// </summary>
    public Vector3 worldPos;
    public UISprite m_MapTitleSpr;
    private bool m_UpdatePos;
    private MiracleUIGameUI gameUI;
    /// <summary>
    /// lastx and lasty cache the last coordinates written to m_PlayerPos, so the label is only
    /// rebuilt when they change.
    /// </summary>
    private int lastx;
    private int lasty;
    public UITexture mapTexure;
    private Transform m_event;
    /// <summary>
    /// Makes InitComponent run its lookups only once. OnDestroy resets it.
    /// </summary>
    private bool init;
    /// <summary>
    /// The four event-mark flags, in order Mark1..Mark4. UpdateMonsterFlag indexes them in the same
    /// order as its input array.
    /// </summary>
    private UISprite[] sprites;
    private int lastShowPeopleNum = 0x1d;
    private GameObject m_MountBtn;
    private GameObject m_MountFlag;
    private GameObject m_MountRide;
    private GameObject m_CatchBtn;
    private GameObject m_CatchState;
    private GameObject m_WingBtn;
    private GameObject m_WingTipsObj;
    private GameObject m_AllenceTipsObj;
    private GameObject m_SetBtn;
    public GameObject m_SetBtnTipsObj;
    private GameObject m_godEquipBtn;
    private GameObject m_MeiLanBookBtn;
    private GameObject m_MeiLanBookTipsObj;
    private GameObject m_TalentBtn;
    private GameObject m_HallowBtn;
    private GameObject m_HallowTipsobj;
    private GameObject m_TransformerRing;
    private UISprite m_CatchSpr;
    private UISprite m_CatchPer;
    private UILabel m_LabCollect;
    private UIToggle m_ShieldToggle;
    private GameObject m_MonsterAtlasBtn;
    private GameObject m_RedPacketObj;
    private GameObject m_ExitBtnObj;
    /// <summary>
    /// Whether the hero stands in a safe area. It hides the emergency button and is required for
    /// the mount button to show.
    /// </summary>
    private bool m_safe;
    private bool HasGetGodEquip;
    /// <summary>
    /// Callback stored by the timed UpdateCatchBtnState. StopMove_Sucess runs it when the progress
    /// tween completes.
    /// </summary>
    private Action suc_action;
    /// <summary>
    /// Set after the first hallow-info request, so later clicks on the hallow button open the panel
    /// without asking the server again.
    /// </summary>
    private bool HasGetHawllow;

    /// <summary>
    /// The button has two modes, chosen by canUseEmergency. When it is false, a click sends a
    /// resume-HP request. Otherwise the click either points to the shop when the item runs short,
    /// sends a first-aid request when the hero is alive and below max HP, or shows an error tip
    /// when the hero is dead or at full HP.
    /// </summary>
    public void ClickEmergencyAddHpBtn(GameObject go)
    {
        if (!MiracleGameManager.Instance.canUseEmergency)
        {
            CmdInstanceResumeHpReq data = new CmdInstanceResumeHpReq();
            byte[] buffer = Message<ResumeHpReq>.Instance.GetData<CmdInstanceResumeHpReq>(data);
            NetClient.Instance.SendData(buffer, true);
        }
        else if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.IsEmergencyItemEnough())
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(0x27a, new object[0]), true, false);
            Singleton<MiracleAllShopData>.Instance.OpenLinkItemInShop(0x3ee, MiracleEnumType.TotalShopType.UITreasureMall, 3);
        }
        else if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroDie && (Singleton<MiracleHero>.Instance.OnLineHeroRole.CurHp < Singleton<MiracleHero>.Instance.OnLineHeroRole.MaxHp))
        {
            DebugUtil.Log("here to send add emergency hp !");
            CmdMedicineFirstAidReq req = new CmdMedicineFirstAidReq();
            byte[] buffer = Message<MedicineData>.Instance.GetData<CmdMedicineFirstAidReq>(req);
            NetClient.Instance.SendData(buffer, true);
        }
        else
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(0x139b, new object[0]), true, false);
        }
    }

    /// <summary>
    /// Inside an instance (isInStory), the map button opens the instance-specific view. Outside, it
    /// requests world-boss info and closes the team window if that window exists.
    /// </summary>
    public void ClickMapBtn(GameObject go)
    {
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory)
        {
            if (Singleton<MiracleAllienceData>.Instance.IsInAllenceManorInstacne())
            {
                Singleton<MiracleAllienceData>.Instance.SendAllenceManor_BattleRealTimeReq();
            }
            else if (Singleton<KalimaTempleData>.Instance.IsInKaLiMaInstacne())
            {
                // Inside the Kalima temple it asks for boss info. Elsewhere in the Kalima instance
                // it opens that instance's map.
                if (Singleton<KalimaTempleData>.Instance.IsInTemple())
                {
                    Singleton<KalimaTempleData>.Instance.SendKaLiMaBossInfoMsg();
                }
                else
                {
                    Singleton<KalimaTempleData>.Instance.OpenKaLiMaInstanceMap(null);
                }
            }
            else if (!Singleton<KalimaTempleData>.Instance.IsInAncientBattle && !Singleton<MiracleAllienceData>.Instance.IsInAllienceDragFight)
            {
                if (Singleton<MiracleAllienceData>.Instance.IsInLuoLanInstance)
                {
                    Singleton<MiracleAllienceData>.Instance.OpenLuoLanInstanceMap(null);
                }
            }
            else
            {
                Singleton<KalimaTempleData>.Instance.OpenKaLiMaInstanceMap(null);
            }
        }
        else
        {
            Singleton<MiracleShopData>.Instance.SendWorldBossMsg(true);
            MiracleTeamWindows teamWindow = MiracleUIManager.Instance.GetUIRoot<MiracleTeamWindows>(MiracleEnumType.UIType.UITeamWindow);
            if (teamWindow != null)
            {
                teamWindow.ClosePanel();
            }
        }
    }

    /// <summary>
    /// The toggle value is the inverse of the shield flag. A checked toggle means other players are
    /// shown (isShieldNetPlayer false), matching the initial state set in Start. Each change forces
    /// the on-screen players to refresh.
    /// </summary>
    public void ClickShieldBtn(GameObject go)
    {
        if (this.m_ShieldToggle != null)
        {
            if (this.m_ShieldToggle.value)
            {
                MiracleGameManager.Instance.isShieldNetPlayer = false;
                MiracleGameManager.Instance.RefreshPlayerInScreen();
            }
            else
            {
                MiracleGameManager.Instance.isShieldNetPlayer = true;
                MiracleGameManager.Instance.RefreshPlayerInScreen();
            }
        }
    }

    /// <summary>
    /// The world map opens only outside instances. When the panel is ready, the callback
    /// initialises it and switches it to the main map view.
    /// </summary>
    public void ClickWorldMapBtn(GameObject go)
    {
        if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory)
        {
            MiracleUIManager.Instance.ShowPanel<MiracleUIMainMap>(MiracleEnumType.UIType.UIMap, Vector3.zero, map => {
                map.Init();
                map.OpenMainMap();
            });
        }
    }

    /// <summary>
    /// Does nothing while the hero is dead. In first-aid mode it turns the atlas gray when the
    /// backpack lacks the emergency item and back to normal otherwise. In resume-HP mode
    /// (canUseEmergency false) it always uses the normal atlas.
    /// </summary>
    public void EmergencyBtnGray()
    {
        if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroDie)
        {
            if (null == this.emergencySpr)
            {
                this.emergencySpr = this.emergencyAddHp.gameObject.GetComponent<UISprite>();
            }
            if (!MiracleGameManager.Instance.canUseEmergency)
            {
                this.emergencySpr.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(this.emergencySpr.atlas);
            }
            else if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.IsEmergencyItemEnough())
            {
                this.emergencySpr.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(this.emergencySpr.atlas);
            }
            else
            {
                this.emergencySpr.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(this.emergencySpr.atlas);
            }
        }
    }

    /// <summary>
    /// Only sends the status request. The equipment-collection panel opens later, when the
    /// GodEquipStatusEvt registered in OnEnable reaches OpenGodEquip.
    /// </summary>
    public void GetGodEquipStatus()
    {
        CmdGodEquipStatusReq data = new CmdGodEquipStatusReq();
        byte[] buffer = Message<GodEquipStatueReq>.Instance.GetData<CmdGodEquipStatusReq>(data);
        NetClient.Instance.SendData(buffer, true);
    }

    /// <summary>
    /// Only sends the request. The reply event is routed to OpenHallowEvt, which opens the hallow
    /// panel.
    /// </summary>
    public void GetHawllowInfo()
    {
        CmdHolyVesselDataReq req = new CmdHolyVesselDataReq();
        byte[] buffer = Message<HolyVesselDataReqMessage>.Instance.GetData<CmdHolyVesselDataReq>(req);
        NetClient.Instance.SendData(buffer, true);
    }

    public void HidenRedPacketTips()
    {
        this.m_RedPacketObj.SetActive(false);
    }

    public void HideEmergencyAddHp()
    {
        this.CanShowEmergencyAddHp = false;
    }

    /// <summary>
    /// Resolves widgets by fixed hierarchy paths. The emergency button, mount and catch controls
    /// sit under the grandparent transform; the rest sit under this object. If a path is missing,
    /// FindChild returns null and the chained GetComponent/gameObject access throws, so renaming
    /// prefab nodes needs matching changes here. It is called from Awake, OnEnable, UpdateMapName
    /// and UpdateMonsterFlag, and the init guard makes every call after the first a no-op.
    /// </summary>
    public void InitComponent()
    {
        if (!this.init)
        {
            this.init = true;
            Transform transform = base.transform;
            Transform root = transform.parent.parent;
            this.m_MapName = transform.FindChild("UI_MapBG/Lab_MapName").GetComponent<UILabel>();
            this.m_PlayerPos = transform.FindChild("PosLabel").GetComponent<UILabel>();
            this.m_ShieldGo = transform.FindChild("UI_MapBG/UI_Shield_Dark").gameObject;
            this.m_ShieldToggle = this.m_ShieldGo.GetComponent<UIToggle>();
            this.emergencyAddHp = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUISkillBtnInfo>(root.FindChild("rbottom/Skill/EmergencyHp").gameObject);
            this.emergencySpr = this.emergencyAddHp.transform.FindChild("spr_target").GetComponent<UISprite>();
            this.m_MapGo = transform.FindChild("Map").gameObject;
            this.mapTexure = this.m_MapGo.GetComponent<UITexture>();
            this.m_MapTitleSpr = transform.FindChild("UI_MapBG/UI_MapTitle").GetComponent<UISprite>();
            this.emergencyItemCountLab = this.emergencyAddHp.transform.FindChild("spr_target/Count").GetComponent<UILabel>();
            this.m_event = transform.FindChild("EventMark");
            // Fixed at four flags, so the array passed to UpdateMonsterFlag must have at least
            // four entries.
            this.sprites = new UISprite[4];
            for (int i = 0; i < this.sprites.Length; i++)
            {
                this.sprites[i] = this.m_event.FindChild("Mark" + ((i + 1)) + "/Flag").GetComponent<UISprite>();
            }
            this.m_MountBtn = root.FindChild("UI_Mount").gameObject;
            this.m_MountFlag = root.FindChild("UI_Mount/mount").gameObject;
            this.m_MountRide = root.FindChild("UI_Mount/spr_target").gameObject;
            this.m_CatchBtn = root.FindChild("UI_Catch").gameObject;
            this.m_CatchSpr = root.FindChild("UI_Catch/spr_target/Sprite").GetComponent<UISprite>();
            this.m_CatchPer = root.FindChild("UI_Catch/catch").GetComponent<UISprite>();
            this.m_CatchState = root.FindChild("UI_Catch/TextBG").gameObject;
            this.m_LabCollect = root.FindChild("UI_Catch/TextBG/Label").GetComponent<UILabel>();
            this.m_SetBtn = transform.FindChild("TopRight2Table/FunctionList/Btn_5_Setting").gameObject;
            this.m_SetBtnTipsObj = transform.FindChild("TopRight2Table/FunctionList/Btn_5_Setting/Sprite").gameObject;
            this.m_godEquipBtn = transform.FindChild("TopRight2Table/FunctionList/Btn_9_Collect").gameObject;
            this.m_HallowBtn = transform.FindChild("TopRight2Table/FunctionList/Btn_6_Hallow").gameObject;
            this.m_HallowTipsobj = transform.FindChild("TopRight2Table/FunctionList/Btn_6_Hallow/Sprite").gameObject;
            this.m_WingBtn = transform.FindChild("TopRight2Table/FunctionList/Btn_1_Wing").gameObject;
            this.m_WingTipsObj = transform.FindChild("TopRight2Table/FunctionList/Btn_1_Wing/Sprite").gameObject;
            this.m_AllenceTipsObj = transform.FindChild("TopRight2Table/FunctionList/Btn_4_Alliance/Sprite").gameObject;
            this.m_MonsterAtlasBtn = transform.FindChild("TopRight2Table/FunctionList/Btn_7_Atlas").gameObject;
            this.m_RedPacketObj = transform.FindChild("RedPacketTips").gameObject;
            this.m_MeiLanBookBtn = transform.FindChild("TopRight2Table/FunctionList/Btn_10_Magic").gameObject;
            this.m_MeiLanBookTipsObj = transform.FindChild("TopRight2Table/FunctionList/Btn_10_Magic/Sprite").gameObject;
            this.m_TalentBtn = transform.FindChild("TopRight2Table/FunctionList/Btn_11_Talent").gameObject;
            this.m_ExitBtnObj = transform.FindChild("ExitButton").gameObject;
            this.m_TransformerRing = transform.FindChild("TopRight2Table/FunctionList/Btn_12_Change").gameObject;
            // The red-packet tip starts hidden. ShowRedPacketTips turns it on later.
            this.HidenRedPacketTips();
            FPSQualityController.StartSetQuality();
        }
    }

    /// <summary>
    /// For horses and treasure boxes, it picks the nearest catchable NPC on the ground plane,
    /// ignoring height (Y), across both id lists. Ids without a loaded model in npcsModel are
    /// skipped. If none qualifies, targetId stays 0 and that value is passed to CatchHorse.
    /// </summary>
    public void OnCatchEvt(GameObject go)
    {
        if ((this.curType == MiracleEnumType.CollectionType.Collection_Horse) || (this.curType == MiracleEnumType.CollectionType.Collection_TreasureBox))
        {
            Transform m_player = MiracleGameManager.Instance.m_player;
            float minDistance = float.MaxValue;
            uint targetId = 0;
            for (int i = 0; i < MiracleGameManager.Instance.CanCatchHorseId.Count; i++)
            {
                if (Singleton<MiracleData>.Instance.npcsModel.ContainsKey(MiracleGameManager.Instance.CanCatchHorseId[i]))
                {
                    Transform horseTransform = Singleton<MiracleData>.Instance.npcsModel[MiracleGameManager.Instance.CanCatchHorseId[i]];
                    // Example: a horse at (x 3, z 4) with the player at the origin gives distance
                    // 5. A box at distance 2 found later in the second loop would replace it.
                    float distance = Vector2.Distance(new Vector2(horseTransform.position.x, horseTransform.position.z), new Vector2(m_player.position.x, m_player.position.z));
                    if (distance < minDistance)
                    {
                        minDistance = distance;
                        targetId = MiracleGameManager.Instance.CanCatchHorseId[i];
                    }
                }
            }
            for (int j = 0; j < MiracleGameManager.Instance.CanCatchTreasureBoxId.Count; j++)
            {
                if (Singleton<MiracleData>.Instance.npcsModel.ContainsKey(MiracleGameManager.Instance.CanCatchTreasureBoxId[j]))
                {
                    Transform boxTransform = Singleton<MiracleData>.Instance.npcsModel[MiracleGameManager.Instance.CanCatchTreasureBoxId[j]];
                    float distance = Vector2.Distance(new Vector2(boxTransform.position.x, boxTransform.position.z), new Vector2(m_player.position.x, m_player.position.z));
                    if (distance < minDistance)
                    {
                        minDistance = distance;
                        targetId = MiracleGameManager.Instance.CanCatchTreasureBoxId[j];
                    }
                }
            }
            // When the hang setting is on, UpdateHang(null) is called on the game UI before the
            // catch starts.
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang)
            {
                MiracleGameManager.Instance.GameUI.UpdateHang(null);
            }
            Singleton<MiraclePlayerAutoDothing>.Instance.CatchHorse(targetId);
        }
        else if (this.curType == MiracleEnumType.CollectionType.Collection_TaskItem)
        {
            // Index 0 is checked as a positive NPC id, and index 1 becomes the task id. Collection
            // only triggers when the task NPC's model is loaded and lies within 3 units on the
            // ground plane.
            int[] collectionNpcId = MiracleTaskMoveControl.Instance.GetCollectionNpcID;
            if ((collectionNpcId[0] > 0) && (null != MiracleTaskMoveControl.Instance.miracleNpc))
            {
                if (Singleton<MiracleData>.Instance.npcsModel.ContainsKey(MiracleTaskMoveControl.Instance.miracleNpc.Id))
                {
                    Transform npcTransform = Singleton<MiracleData>.Instance.npcsModel[MiracleTaskMoveControl.Instance.miracleNpc.Id];
                    Transform player = MiracleGameManager.Instance.m_player;
                    float distance = Vector2.Distance(new Vector2(npcTransform.position.x, npcTransform.position.z), new Vector2(player.position.x, player.position.z));
                    if (distance < 3f)
                    {
                        MiracleTaskMoveControl.Instance.taskID = collectionNpcId[1];
                        MiracleTaskMoveControl.Instance.StopTaskMove(true);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Needs alliance membership. The maximum open count is read once from the const table when it
    /// is still 0; int.Parse throws if that entry is not an integer. At the cap, the stored
    /// red-packet uid is cleared and a tip shown. Otherwise the alliance info view is opened, then
    /// its other-activity page 2, then the member list, and only after that is the red-packet data
    /// requested. In either case the pending auto-hide is cancelled and the tip hidden at once.
    /// </summary>
    public void OnClickOpenRedPacket(GameObject go)
    {
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
        {
            if (Singleton<MiracleAllienceData>.Instance.RedPacket_OpenMaxTimes == 0)
            {
                Singleton<MiracleAllienceData>.Instance.RedPacket_OpenMaxTimes = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(0x18d).constdata);
            }
            if (Singleton<MiracleAllienceData>.Instance.RedPacket_OpenTimes == Singleton<MiracleAllienceData>.Instance.RedPacket_OpenMaxTimes)
            {
                Singleton<MiracleAllienceData>.Instance.RedPacket_Uid = 0L;
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(0x18e1, new object[0]), true, false);
            }
            else
            {
                Singleton<MiracleAllienceData>.Instance.OpenAllienceInfo(() => {
                    if (null != Singleton<MiracleAllienceData>.Instance.allienceInfo)
                    {
                        Singleton<MiracleAllienceData>.Instance.allienceInfo.OpenOtherActive(2);
                    }
                    Singleton<MiracleAllienceData>.Instance.OpenAllienceMember(() => Singleton<MiracleAllienceData>.Instance.SendRedPacketDataReq());
                });
            }
            if (base.IsInvoking("HidenRedPacketTips"))
            {
                base.CancelInvoke("HidenRedPacketTips");
            }
            this.HidenRedPacketTips();
        }
        else
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(0x18fa, new object[0]), true, false);
        }
    }

    /// <summary>
    /// Removes the scene enter/exit handlers tied to the "Event09" key. New delegate instances
    /// match the registered ones because C# delegates compare equal by target and method. The null
    /// check covers the manager already being gone during teardown.
    /// </summary>
    public void OnDestroy()
    {
        this.init = false;
        if (MiracleGameManager.Instance != null)
        {
            MiracleGameManager.Instance.RemoveEnterSceneAction("Event09", new Action(this.HideEmergencyAddHp));
            MiracleGameManager.Instance.RemoveExitSceneAction("Event09", new Action(this.ShowEmergencyAddHp));
        }
    }

    /// <summary>
    /// Changing server line is refused inside instances and when only one line exists (maxLine 1 or
    /// less). Otherwise the line-change panel opens.
    /// </summary>
    public void OnLineChange(GameObject go)
    {
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory)
        {
            string text = Singleton<MiracleLanguageManager>.Instance.GetText(0x1453, new object[0]);
            MiracleUIManager.Instance.OpenErrorTips(text, true, false);
        }
        else if (Singleton<MiracleHero>.Instance.OnLineHeroRole.maxLine <= 1)
        {
            string text = Singleton<MiracleLanguageManager>.Instance.GetText(0x1452, new object[0]);
            MiracleUIManager.Instance.OpenErrorTips(text, true, false);
        }
        else
        {
            MiracleUIManager.Instance.ShowPanel<UISubLineChange>(MiracleEnumType.UIType.UISubLineChange, Vector3.zero, subline => subline.OnPanelOpen());
        }
    }

    public void OnMountEvt(GameObject go)
    {
        // Flips the current mounted state: mounted dismounts, unmounted mounts.
        MiracleGameManager.Instance.OnMount(!Singleton<MiracleHero>.Instance.OnLineHeroRole.Mount);
    }

    /// <summary>
    /// When the feature is unlocked, only the status request is sent and the panel waits for the
    /// reply event. When it is locked, a fixed literal message is shown instead of a language-table
    /// text.
    /// </summary>
    public void OnOpenGodEquip(GameObject go)
    {
        if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.GodEquip))
        {
            this.GetGodEquipStatus();
        }
        else
        {
            MiracleUIManager.Instance.OpenErrorTips("等级不足，功能暂未开启", true, false);
        }
    }

    /// <summary>
    /// Handler for GodEquipStatusEvt, so every such event while this component is enabled opens the
    /// collection panel unless it is already active. IsReOpen is set before the panel is shown.
    /// </summary>
    public void OpenGodEquip(object O, GodEquipStatusEvt evt)
    {
        if (!MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIEquipCollection))
        {
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroGodEquipData.IsReOpen = true;
            MiracleUIManager.Instance.ShowPanel<MircaleUIEquipCollection>(MiracleEnumType.UIType.UIEquipCollection, new Vector3(0f, 0f, 160f), delegate (MircaleUIEquipCollection godEquip) {
                MiracleUISpawnPool.Instance.UpdateTransPos(new Vector3(0f, 0f, 0f));
                godEquip.InitView();
            });
        }
    }

    /// <summary>
    /// The first click after load asks the server for hallow data and relies on the reply event to
    /// open the panel. Later clicks open it directly. The flag is set before the request is sent,
    /// so a lost reply means that click opens nothing.
    /// </summary>
    public void OpenHallow(GameObject go)
    {
        if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Hallow))
        {
            if (!this.HasGetHawllow)
            {
                this.HasGetHawllow = true;
                this.GetHawllowInfo();
            }
            else
            {
                this.OpenHallowEvt(null, null);
            }
        }
        else
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(0x13e3, new object[0]), true, false);
        }
    }

    /// <summary>
    /// Used both as the MiracleHallowInfoGetEvt handler and as a direct call with null arguments.
    /// Neither argument is read, and the panel is shown only if it is not already active.
    /// </summary>
    public void OpenHallowEvt(object O, MiracleHallowInfoGetEvt evt)
    {
        if (!MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIHallow))
        {
            MiracleUIManager.Instance.ShowPanel<MiracleUIHallow>(MiracleEnumType.UIType.UIHallow, Vector3.zero, wingControl => wingControl.SetData());
        }
    }

    public void OpenMeiLanBook(GameObject go)
    {
        // The opened control is stored on the MeiLan data singleton before the book is shown, so
        // that data holds a reference to the live panel.
        MiracleUIManager.Instance.ShowPanel<MiracleUIMeiLanControl>(MiracleEnumType.UIType.UIMagicBook, Vector3.zero, delegate (MiracleUIMeiLanControl meiLanControl) {
            Singleton<MiracleMeiLanData>.Instance.meiLanControl = meiLanControl;
            meiLanControl.ShowMeiLanBook();
        });
    }

    public void OpenSetting(GameObject go)
    {
        // Always opens on the first settings page, selects it, and sets its toggle to match.
        MiracleUIManager.Instance.ShowPanel<MiracleUISetting>(MiracleEnumType.UIType.UISetting, Vector3.zero, setting => {
            setting.ChangePage(setting.m_toggles[0]);
            setting.m_toggles[0].GetComponent<UIToggle>().Set(true, true);
        });
    }

    public void OpenTransformerRing(GameObject go)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleUITransformer>(MiracleEnumType.UIType.UITransformer, Vector3.zero, ui => ui.SetData());
    }

    public void OpenWing(GameObject go)
    {
        // Needs the wing feature unlocked and at least one owned wing. Otherwise it shows the same
        // locked text as the hallow button.
        if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Wing) && (Singleton<MiracleHero>.Instance.OnLineHeroRole.WingInfo.Count > 0))
        {
            MiracleUIManager.Instance.ShowPanel<MiracleUIWingControl>(MiracleEnumType.UIType.UINeuWing, Vector3.zero, wingControl => wingControl.ShowWingControl());
        }
        else
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(0x13e3, new object[0]), true, false);
        }
    }

    /// <summary>
    /// The alliance marker shows when the hero is in an alliance and any one of four conditions
    /// holds: a building can level up, join requests exist and may be accepted, a red packet is
    /// waiting, or a gift box exists. The marker and the GameUI refresh change only when the
    /// computed state differs from the current one.
    /// </summary>
    public void RefreshAllenceTipState(object o, MiracleAllenceGetGift evt)
    {
        bool showTips = false;
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
        {
            bool canBuildingLvUp = Singleton<MiracleAllienceData>.Instance.IsShowBuildingCanLvUpTips();
            bool hasJoinRequests = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.canAskJoinAccept && (Singleton<MiracleAllienceData>.Instance.AllienceJoinData.Count > 0);
            bool isHaveRedPacketTips = Singleton<MiracleAllienceData>.Instance.IsHaveRedPacketTips;
            bool hasGiftBox = Singleton<MiracleAllienceData>.Instance.HaveAallenceGiftBox();
            if (((canBuildingLvUp || hasJoinRequests) || isHaveRedPacketTips) || hasGiftBox)
            {
                showTips = true;
            }
        }
        if ((null != this.m_AllenceTipsObj) && (showTips != this.m_AllenceTipsObj.activeSelf))
        {
            this.m_AllenceTipsObj.SetActive(showTips);
            if (MiracleGameManager.Instance.GameUI != null)
            {
                MiracleGameManager.Instance.GameUI.Refresh();
            }
        }
    }

    /// <summary>
    /// The hallow marker is only re-evaluated while the hallow button is visible. The GameUI
    /// refresh runs regardless.
    /// </summary>
    public void RefreshHallowTipState(object o, MiracleHallowInfoGetEvt evt)
    {
        if (this.m_HallowBtn.activeSelf)
        {
            this.m_HallowTipsobj.SetActive(Singleton<ToolHelper>.Instance.IsHallowCanUPlevel());
        }
        if (MiracleGameManager.Instance.GameUI != null)
        {
            MiracleGameManager.Instance.GameUI.Refresh();
        }
    }

    public void RefreshMeiLanBookTipState(object o, MiracleMeiLanBookSucEvt evt)
    {
        // Marker shows when any of the three MeiLan book conditions is true.
        this.m_MeiLanBookTipsObj.SetActive(Singleton<MiracleMeiLanData>.Instance.IsElemtEnoughCanChapterLvUp || (Singleton<MiracleMeiLanData>.Instance.IsItemEnoughCanMeiLanBookLvUp || Singleton<MiracleMeiLanData>.Instance.IsHaveEmptyChapterSuit));
    }

    public void RefreshWingTipState(object o, MiracleWingLevelUp evt)
    {
        // Marker shows when either the normal wing or the god wing can level up.
        this.m_WingTipsObj.SetActive(Singleton<ToolHelper>.Instance.IsWingCanUPlevel() || Singleton<ToolHelper>.Instance.IsGodOfWingCanUplevelUP());
        if (MiracleGameManager.Instance.GameUI != null)
        {
            MiracleGameManager.Instance.GameUI.Refresh();
        }
    }

    public void SetExitBtnState()
    {
        if ((this.m_ExitBtnObj != null) && (this.m_ExitBtnObj.GetComponent<MiracleInstanceBtn>() != null))
        {
            this.m_ExitBtnObj.GetComponent<MiracleInstanceBtn>().SetExitBtn();
        }
    }

    /// <summary>
    /// Turns shielding on. Unchecking the toggle is the inverse mapping used by ClickShieldBtn.
    /// </summary>
    public void SetShieldTrue()
    {
        if (this.m_ShieldToggle != null)
        {
            this.m_ShieldToggle.value = false;
            MiracleGameManager.Instance.isShieldNetPlayer = true;
            MiracleGameManager.Instance.RefreshPlayerInScreen();
        }
    }

    public void ShowEmergencyAddHp()
    {
        this.CanShowEmergencyAddHp = true;
    }

    /// <summary>
    /// Shows the tip and restarts its auto-hide timer. Any pending hide is cancelled first, so
    /// repeated calls extend the display instead of stacking timers. The delay in seconds comes
    /// from a const-table entry parsed as float. Invoke and CancelInvoke find HidenRedPacketTips by
    /// name, so renaming that method breaks the timer silently.
    /// </summary>
    public void ShowRedPacketTips()
    {
        this.m_RedPacketObj.SetActive(true);
        if (base.IsInvoking("HidenRedPacketTips"))
        {
            base.CancelInvoke("HidenRedPacketTips");
        }
        base.Invoke("HidenRedPacketTips", float.Parse(InfoMgr<ConstData>.Instance.GetInfo(0x18b).constdata));
    }

    /// <summary>
    /// Wires all click handlers. These fields must already be filled by InitComponent (via Awake)
    /// before Start runs.
    /// </summary>
    public void Start()
    {
        UIEventListener.Get(this.m_ShieldGo).onClick = new UIEventListener.VoidDelegate(this.ClickShieldBtn);
        UIEventListener.Get(this.m_MapGo).onClick = new UIEventListener.VoidDelegate(this.ClickMapBtn);
        UIEventListener.Get(this.m_MapName.gameObject).onClick = new UIEventListener.VoidDelegate(this.ClickWorldMapBtn);
        UIEventListener.Get(this.emergencyAddHp.gameObject).onClick = new UIEventListener.VoidDelegate(this.ClickEmergencyAddHpBtn);
        UIEventListener.Get(this.m_MountBtn).onClick = new UIEventListener.VoidDelegate(this.OnMountEvt);
        UIEventListener.Get(this.m_CatchBtn).onClick = new UIEventListener.VoidDelegate(this.OnCatchEvt);
        UIEventListener.Get(this.m_SetBtn).onClick = new UIEventListener.VoidDelegate(this.OpenSetting);
        UIEventListener.Get(this.m_godEquipBtn).onClick = new UIEventListener.VoidDelegate(this.OnOpenGodEquip);
        UIEventListener.Get(this.m_WingBtn).onClick = new UIEventListener.VoidDelegate(this.OpenWing);
        UIEventListener.Get(this.m_HallowBtn).onClick = new UIEventListener.VoidDelegate(this.OpenHallow);
        UIEventListener.Get(this.m_MeiLanBookBtn).onClick = new UIEventListener.VoidDelegate(this.OpenMeiLanBook);
        UIEventListener.Get(this.m_MonsterAtlasBtn).onClick = new UIEventListener.VoidDelegate(this.MonsterAtlasBtnEvt);
        UIEventListener.Get(this.m_RedPacketObj).onClick = new UIEventListener.VoidDelegate(this.OnClickOpenRedPacket);
        UIEventListener.Get(this.m_TalentBtn).onClick = new UIEventListener.VoidDelegate(this.OnClickOpenTalent);
        UIEventListener.Get(this.m_TransformerRing).onClick = new UIEventListener.VoidDelegate(this.OpenTransformerRing);
        this.gameUI = MiracleGameManager.Instance.GameUI;
        this.UpdateMountBtnState();
        this.mapTexure.mainTexture = null;
        // In NGUI, worldCorners are ordered bottom-left, top-left, top-right, bottom-right. The
        // point takes the texture's right edge (corner 3) and the title sprite's lower edge.
        this.worldPos = new Vector3(this.mapTexure.worldCorners[3].x, this.m_MapTitleSpr.worldCorners[3].y, 0f);
        MiracleTopCameraFollow.instance.UpdateRenderArea(this.mapTexure.worldCorners[0], this.worldPos);
        // Starts with other players visible, so the toggle is checked to match the ClickShieldBtn
        // mapping.
        MiracleGameManager.Instance.isShieldNetPlayer = false;
        this.m_ShieldToggle.Set(true, true);
    }

    /// <summary>
    /// Hides the mount button by scaling it to zero instead of deactivating it. This leaves the
    /// active flag that UpdateMountBtnState manages untouched, so the two controls combine.
    /// </summary>
    public void SwitchMount(bool open)
    {
        if (open)
        {
            this.m_MountBtn.transform.localScale = Vector3.one;
        }
        else
        {
            this.m_MountBtn.transform.localScale = Vector3.zero;
        }
    }

    /// <summary>
    /// Starts or restarts the timed catch progress bar. Progress resumes at the elapsed fraction
    /// and tweens to full over the remaining time. Example: time 5, left 2 gives (5-2)/5 = 0.6,
    /// filling from 0.6 to 1.0 over 2 seconds. iTween calls UpdateValue on each step and
    /// StopMove_Sucess at the end, both by name on this object. Any earlier tween is stopped first
    /// so two never drive the bar.
    /// </summary>
    public void UpdateCatchBtnState(Action action, float left, float time, int npcid, int type)
    {
        this.m_CatchState.transform.parent.gameObject.SetActive(true);
        this.suc_action = action;
        iTween.Stop(this.m_CatchPer.gameObject);
        float progress = (1f * (time - left)) / time;
        iTween.ValueTo(this.m_CatchPer.gameObject, iTween.Hash(new object[] { "from", progress, "to", 1.0, "time", left, "onupdate", "UpdateValue", "oncomplete", "StopMove_Sucess", "onupdatetarget", base.gameObject, "oncompletetarget", base.gameObject }));
        if (!this.m_CatchState.activeSelf)
        {
            // CollectionInfo keys are the NPC id plus 0xf4240 (1000000). For example, npc 25 looks
            // up key 1000025. While collecting, icon2 is shown, and StopCatchBtnState restores
            // icon1.
            int id = 0xf4240 + npcid;
            CollectionInfo info = InfoMgr<CollectionInfo>.Instance.GetInfo(id);
            if (info != null)
            {
                this.m_CatchSpr.spriteName = info.icon2;
                this.m_LabCollect.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(info.language, new object[0]);
            }
            this.m_CatchState.SetActive(true);
        }
    }

    /// <summary>
    /// Sets the mode and decides whether the catch button shows. Horse mode needs a non-empty
    /// catchable-horse list on a map whose isCanCatchHorse is 1. Treasure-box mode needs only a
    /// non-empty box list. Task-item mode needs isSHow and an NPC the task controller accepts as a
    /// collection NPC. When shown in horse or box mode, the fill is reset to 0, the idle icon1 is
    /// set and the progress state is hidden.
    /// </summary>
    public void UpdateCatchBtnState(MiracleEnumType.CollectionType type, int npcID, bool isSHow = false)
    {
        if (this.curType != type)
        {
            this.curType = type;
        }
        if (this.curType == MiracleEnumType.CollectionType.Collection_Horse)
        {
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole == null)
            {
                return;
            }
            BigMapInfo mapInfo = InfoMgr<BigMapInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId);
            if ((MiracleGameManager.Instance.CanCatchHorseId.Count != 0) && ((Singleton<MiracleHero>.Instance.OnLineHeroRole != null) && (mapInfo.isCanCatchHorse == 1)))
            {
                int id = 0xf4240 + npcID;
                CollectionInfo info = InfoMgr<CollectionInfo>.Instance.GetInfo(id);
                if (info != null)
                {
                    this.m_CatchSpr.spriteName = info.icon1;
                }
                this.UpdateValue(0f);
                if (this.m_CatchState.activeSelf)
                {
                    this.m_CatchState.SetActive(false);
                }
                this.m_CatchBtn.SetActive(true);
            }
            else
            {
                this.m_CatchBtn.SetActive(false);
            }
        }
        else if (this.curType == MiracleEnumType.CollectionType.Collection_TaskItem)
        {
            bool show = isSHow && MiracleTaskMoveControl.Instance.IsCollectionNpc(npcID);
            if (show)
            {
                int id = 0xf4240 + npcID;
                CollectionInfo info = InfoMgr<CollectionInfo>.Instance.GetInfo(id);
                this.m_CatchSpr.spriteName = info.icon1;
            }
            this.m_CatchBtn.SetActive(show);
        }
        else if (this.curType == MiracleEnumType.CollectionType.Collection_TreasureBox)
        {
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole == null)
            {
                return;
            }
            InfoMgr<BigMapInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId);
            if ((MiracleGameManager.Instance.CanCatchTreasureBoxId.Count != 0) && (Singleton<MiracleHero>.Instance.OnLineHeroRole != null))
            {
                int id = 0xf4240 + npcID;
                CollectionInfo info = InfoMgr<CollectionInfo>.Instance.GetInfo(id);
                if (info != null)
                {
                    this.m_CatchSpr.spriteName = info.icon1;
                }
                this.UpdateValue(0f);
                if (this.m_CatchState.activeSelf)
                {
                    this.m_CatchState.SetActive(false);
                }
                this.m_CatchBtn.SetActive(true);
            }
            else
            {
                this.m_CatchBtn.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Shows the emergency item count capped at 999 ("X 999" for a count of 1500), or an empty
    /// label when the backpack lacks enough items. The gray state is then recomputed from the same
    /// backpack data.
    /// </summary>
    public void UpdateFirtNum(object o, MiracleMedicineInfo evt)
    {
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.IsEmergencyItemEnough())
        {
            int itemCountByID = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(0x3ee);
            itemCountByID = (itemCountByID < 0x3e7) ? itemCountByID : 0x3e7;
            this.emergencyItemCountLab.text = "X " + itemCountByID.ToString();
        }
        else
        {
            this.emergencyItemCountLab.text = string.Empty;
        }
        this.EmergencyBtnGray();
    }

    /// <summary>
    /// Called on map change. It switches the emergency button between first-aid and resume-HP
    /// artwork, and the count label only shows in first-aid mode. MakePixelPerfect resizes the
    /// sprite to the newly chosen image. It also refreshes the map title, recomputes the gray state
    /// when a hero exists, and updates the main map's minimap if that panel is open.
    /// </summary>
    public void UpdateMapName()
    {
        this.InitComponent();
        if (MiracleGameManager.Instance.canUseEmergency)
        {
            this.emergencySpr.spriteName = "Lobby_AidMedicine01";
            this.emergencyItemCountLab.gameObject.SetActive(true);
        }
        else
        {
            this.emergencySpr.spriteName = "UI_Lobby_AidMedicine02";
            this.emergencySpr.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(this.emergencySpr.atlas);
            this.emergencyItemCountLab.gameObject.SetActive(false);
        }
        this.emergencySpr.MakePixelPerfect();
        if (null != this.m_MapName)
        {
            this.m_MapName.text = Singleton<MiracleLanguageManager>.Instance.GetText(MiracleGameManager.Instance.MapInfo.nameLanID, new object[0]);
        }
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
        {
            this.EmergencyBtnGray();
        }
        MiracleUIMainMap mainMap = MiracleUIManager.Instance.GetUIRoot<MiracleUIMainMap>(MiracleEnumType.UIType.UIMap);
        if ((null != mainMap) && (null != mainMap.m_MiniMap))
        {
            mainMap.m_MiniMap.UpdateNewMapInfo();
        }
    }

    /// <summary>
    /// Showing the marks container first hides all four flags, so they stay blank until
    /// UpdateMonsterFlag sets them. Hiding only deactivates the container.
    /// </summary>
    public void UpdateMiniFlag(bool show)
    {
        if (null != this.m_event)
        {
            if (show)
            {
                for (int i = 0; i < this.sprites.Length; i++)
                {
                    if (this.sprites[i].gameObject.activeSelf)
                    {
                        this.sprites[i].gameObject.SetActive(false);
                    }
                }
            }
            if (this.m_event.gameObject.activeSelf != show)
            {
                this.m_event.gameObject.SetActive(show);
            }
        }
    }

    /// <summary>
    /// Per flag: 1 shows "HighExpMark" from CommonUIAtlas3, 2 shows "UI_Map_Monster01" from
    /// LobbyAtlas, and any other value hides it. When the sprite already uses the required atlas,
    /// it is only activated and its spriteName is left as is. Otherwise the atlas is fetched
    /// through a callback that sets the atlas and name before activating.
    /// </summary>
    public void UpdateMonsterFlag(int[] array)
    {
        this.InitComponent();
        for (int i = 0; i < this.sprites.Length; i++)
        {
            if (array[i] == 1)
            {
                if (this.sprites[i].atlas.name.Equals("CommonUIAtlas3", StringComparison.Ordinal))
                {
                    if (!this.sprites[i].gameObject.activeSelf)
                    {
                        this.sprites[i].gameObject.SetActive(true);
                    }
                }
                else
                {
                    // The loop variable of a for statement is shared across iterations in C#.
                    // Copying it gives each callback its own index, even if the atlas arrives
                    // after the loop has moved on.
                    int index = i;
                    Singleton<MiracleAtlas>.Instance.GetUIAtlas("CommonUIAtlas3", delegate (UIAtlas atlas) {
                        this.sprites[index].atlas = atlas;
                        this.sprites[index].spriteName = "HighExpMark";
                        if (!this.sprites[index].gameObject.activeSelf)
                        {
                            this.sprites[index].gameObject.SetActive(true);
                        }
                    });
                }
            }
            else if (array[i] == 2)
            {
                if (this.sprites[i].atlas.name.Equals("LobbyAtlas", StringComparison.Ordinal))
                {
                    if (!this.sprites[i].gameObject.activeSelf)
                    {
                        this.sprites[i].gameObject.SetActive(true);
                    }
                }
                else
                {
                    int index = i;
                    Singleton<MiracleAtlas>.Instance.GetUIAtlas("LobbyAtlas", delegate (UIAtlas atlas) {
                        this.sprites[index].atlas = atlas;
                        this.sprites[index].spriteName = "UI_Map_Monster01";
                        if (!this.sprites[index].gameObject.activeSelf)
                        {
                            this.sprites[index].gameObject.SetActive(true);
                        }
                    });
                }
            }
            else if (this.sprites[i].gameObject.activeSelf)
            {
                this.sprites[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// A mount button needs an owned horse (non-zero CurrHorseId), a map with canMount 1, and a
    /// safe area. When those hold, the mount and ride markers show the current state: mounted shows
    /// m_MountFlag, unmounted shows m_MountRide. Without a hero nothing changes.
    /// </summary>
    public void UpdateMountBtnState()
    {
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
        {
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.CurrHorseId != 0)
            {
                if ((MiracleGameManager.Instance.MapInfo.canMount == 1) && this.m_safe)
                {
                    this.m_MountFlag.SetActive(Singleton<MiracleHero>.Instance.OnLineHeroRole.Mount);
                    this.m_MountRide.SetActive(!Singleton<MiracleHero>.Instance.OnLineHeroRole.Mount);
                }
                this.m_MountBtn.SetActive((MiracleGameManager.Instance.MapInfo.canMount == 1) && this.m_safe);
            }
            else
            {
                this.m_MountBtn.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Converts the player's ground-plane position to server coordinates, scales by 10 and rounds
    /// up. Example: 12.34 becomes 123.4, which rounds up to 124. The "x:y" label is rewritten only
    /// when either value changes.
    /// </summary>
    public void UpdatePosition()
    {
        if ((null != MiracleGameManager.Instance) && (null != MiracleGameManager.Instance.m_player))
        {
            Vector2 serverPos = Singleton<ToolHelper>.Instance.Client2ServerLocation(new Vector2(MiracleGameManager.Instance.m_player.position.x, MiracleGameManager.Instance.m_player.position.z));
            int x = Mathf.CeilToInt(serverPos.x * 10f);
            int y = Mathf.CeilToInt(serverPos.y * 10f);
            if ((x != this.lastx) || (y != this.lasty))
            {
                this.lastx = x;
                this.lasty = y;
                this.m_PlayerPos.text = (x.ToString() + ":") + y.ToString();
            }
        }
    }

    public void UpdateSetBtnTips(object o, MiracleSettingActive evt)
    {
        DebugUtil.Log("UpdateSetBtnTips " + MiracleHangerControl.Instance.IsFirstShowHangerTips());
        this.m_SetBtnTipsObj.SetActive(MiracleHangerControl.Instance.IsFirstShowHangerTips());
    }

    /// <summary>
    /// Only acts on a real change. The button shows when the area is not safe and showing is
    /// allowed. When it becomes visible with a hero present, its cooldown is restored from the
    /// hero's last recovery time.
    /// </summary>
    public bool CanShowEmergencyAddHp
    {
        set
        {
            if (this.canShowEmergencyAddHp != value)
            {
                this.canShowEmergencyAddHp = value;
                this.emergencyAddHp.gameObject.SetActive(!this.m_safe && this.canShowEmergencyAddHp);
                if ((Singleton<MiracleHero>.Instance.OnLineHeroRole != null) && (!this.m_safe && this.canShowEmergencyAddHp))
                {
                    this.emergencyAddHp.SetLeftTime(Singleton<MiracleHero>.Instance.OnLineHeroRole.lastRecovertime);
                }
            }
        }
    }

    /// <summary>
    /// Same visibility rule as CanShowEmergencyAddHp, applied when the safe flag changes. The mount
    /// button is re-evaluated too, because it depends on m_safe.
    /// </summary>
    public bool Safe
    {
        set
        {
            if (this.m_safe != value)
            {
                this.m_safe = value;
                this.emergencyAddHp.gameObject.SetActive(!this.m_safe && this.canShowEmergencyAddHp);
                if ((Singleton<MiracleHero>.Instance.OnLineHeroRole != null) && (!this.m_safe && this.canShowEmergencyAddHp))
                {
                    this.emergencyAddHp.SetLeftTime(Singleton<MiracleHero>.Instance.OnLineHeroRole.lastRecovertime);
                }
                this.UpdateMountBtnState();
            }
        }
    }

    /// <summary>
    /// Target of the iTween "onupdate" callback, and also used to reset the fill to 0.
    /// </summary>
    public void UpdateValue(float v)
    {
        this.m_CatchPer.fillAmount = v;
    }

    /// <summary>
    /// Target of the iTween "oncomplete" callback. It runs the action passed to the timed
    /// UpdateCatchBtnState.
    /// </summary>
    public void StopMove_Sucess()
    {
        if (this.suc_action != null)
        {
            this.suc_action();
        }
    }

    /// <summary>
    /// Cancels a running catch. Stopping the tween means StopMove_Sucess will not fire, and the
    /// bar, idle icon and progress label are reset.
    /// </summary>
    public void StopCatchBtnState(int npcid)
    {
        iTween.Stop(this.m_CatchPer.gameObject);
        this.UpdateValue(0f);
        int id = 0xf4240 + npcid;
        CollectionInfo info = InfoMgr<CollectionInfo>.Instance.GetInfo(id);
        if (info != null)
        {
            this.m_CatchSpr.spriteName = info.icon1;
        }
        if (this.m_CatchState.activeSelf)
        {
            this.m_CatchState.SetActive(false);
        }
    }

    /// <summary>
    /// Each refresh handler is called once with null arguments before registering, so the markers
    /// reflect the current state right away, and later events keep them updated. The hallow and
    /// god-equipment handlers open panels instead, so those are only registered.
    /// RefreshHallowTipState has no event here and runs only on enable.
    /// </summary>
    public void OnEnable()
    {
        this.InitComponent();
        this.UpdateFirtNum(null, null);
        MiracleEventCenter.Instance.Register<MiracleMedicineInfo>(new MiracleEventCenter.EventHandler<MiracleMedicineInfo>(this.UpdateFirtNum));
        this.RefreshWingTipState(null, null);
        MiracleEventCenter.Instance.Register<MiracleWingLevelUp>(new MiracleEventCenter.EventHandler<MiracleWingLevelUp>(this.RefreshWingTipState));
        this.RefreshAllenceTipState(null, null);
        MiracleEventCenter.Instance.Register<MiracleAllenceGetGift>(new MiracleEventCenter.EventHandler<MiracleAllenceGetGift>(this.RefreshAllenceTipState));
        MiracleEventCenter.Instance.Register<MiracleHallowInfoGetEvt>(new MiracleEventCenter.EventHandler<MiracleHallowInfoGetEvt>(this.OpenHallowEvt));
        MiracleEventCenter.Instance.Register<GodEquipStatusEvt>(new MiracleEventCenter.EventHandler<GodEquipStatusEvt>(this.OpenGodEquip));
        this.RefreshHallowTipState(null, null);
        this.RefreshMeiLanBookTipState(null, null);
        MiracleEventCenter.Instance.Register<MiracleMeiLanBookSucEvt>(new MiracleEventCenter.EventHandler<MiracleMeiLanBookSucEvt>(this.RefreshMeiLanBookTipState));
        this.UpdateSetBtnTips(null, null);
        MiracleEventCenter.Instance.Register<MiracleSettingActive>(new MiracleEventCenter.EventHandler<MiracleSettingActive>(this.UpdateSetBtnTips));
    }

    /// <summary>
    /// Removes the seven handlers registered in OnEnable. The new delegate instances equal the
    /// originals by target and method.
    /// </summary>
    public void OnDisable()
    {
        MiracleEventCenter.Instance.Unregister<MiracleMedicineInfo>(new MiracleEventCenter.EventHandler<MiracleMedicineInfo>(this.UpdateFirtNum));
        MiracleEventCenter.Instance.Unregister<MiracleWingLevelUp>(new MiracleEventCenter.EventHandler<MiracleWingLevelUp>(this.RefreshWingTipState));
        MiracleEventCenter.Instance.Unregister<MiracleAllenceGetGift>(new MiracleEventCenter.EventHandler<MiracleAllenceGetGift>(this.RefreshAllenceTipState));
        MiracleEventCenter.Instance.Unregister<MiracleHallowInfoGetEvt>(new MiracleEventCenter.EventHandler<MiracleHallowInfoGetEvt>(this.OpenHallowEvt));
        MiracleEventCenter.Instance.Unregister<GodEquipStatusEvt>(new MiracleEventCenter.EventHandler<GodEquipStatusEvt>(this.OpenGodEquip));
        MiracleEventCenter.Instance.Unregister<MiracleMeiLanBookSucEvt>(new MiracleEventCenter.EventHandler<MiracleMeiLanBookSucEvt>(this.RefreshMeiLanBookTipState));
        MiracleEventCenter.Instance.Unregister<MiracleSettingActive>(new MiracleEventCenter.EventHandler<MiracleSettingActive>(this.UpdateSetBtnTips));
    }

    /// <summary>
    /// Keeps the coordinate label in step with the player. UpdatePosition skips the text work when
    /// the rounded values have not changed.
    /// </summary>
    public void FixedUpdate()
    {
        this.UpdatePosition();
    }

    /// <summary>
    /// Resolves widgets before Start wires clicks to them.
    /// </summary>
    public void Awake()
    {
        this.InitComponent();
    }

    public void MonsterAtlasBtnEvt(GameObject go)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleUIMonsterAltas>(MiracleEnumType.UIType.UI_MonsterAltas, Vector3.zero, setting => setting.SetData(1, 0));
    }

    public void OnClickOpenTalent(GameObject go)
    {
        // The opened control is stored on the talent data singleton before its menu is shown.
        MiracleUIManager.Instance.ShowPanel<MiracleUITalentTreeControl>(MiracleEnumType.UIType.UITalentTree, Vector3.zero, delegate (MiracleUITalentTreeControl setting) {
            Singleton<MiracleTalentData>.Instance.talentTreeControl = setting;
            setting.ShowMenu();
        });
    }
}
