/*
 * Drives a world-boss panel: it lists the shop data's world bosses as pooled entries, shows the
 * selected boss's name, recommended power, last killer, reward icons and 3D model, and can send
 * the player toward that boss. Entry callbacks lead to SetSeletItem, which records m_currentId and
 * fills the left side through SetBoosUIData; the damage ranking, the bottom-prize chest and rank
 * requests all key off m_currentId. A travel target is kept in m_targetInfo across line and scene
 * changes and resumed from ChangeMapEnd. Server replies arrive through events registered in
 * OnEnable, and Init is guarded so Awake and SetBoosItemList can both call it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MiracleEventWorldBossMain : MonoBehaviour
{
    /// <summary>
    /// Event type with no payload; ChangeMapEnd is subscribed to it and uses it as the signal to
    /// resume a pending walk to a boss.
    /// </summary>
    public class MiracleChangeSceneEndEvt
    {
    }

    private UITexture m_renderTexture;

    private UILabel m_boosName;

    private UILabel m_recommendScore;

    private UILabel m_killerName;

    private UILabel m_killerLv;

    /// <summary>
    /// Pooled reward slots: the list only grows, and slots beyond the current reward count are
    /// hidden rather than destroyed.
    /// </summary>
    private List<MiracleWorldBoosRewardItem> m_rewardList = new List<MiracleWorldBoosRewardItem> ();

    private GameObject m_checThekList;

    private UIScrollView m_rewardScrollView;

    private UITable m_rewardTable;

    private MiracleWorldBoosRewardItem m_rewardPrefab;

    private UIGrid grid;

    /// <summary>
    /// Pooled boss entries built from m_itemPrefab; as with the reward pool, surplus entries are
    /// deactivated instead of removed.
    /// </summary>
    private List<MiracleEventBossItem> m_itemList = new List<MiracleEventBossItem> ();

    private MiracleEventBossItem m_itemPrefab;

    private GameObject m_rangBlackBgObj;

    private GameObject m_openRankObj;

    private GameObject m_closeRankObj;

    private GameObject m_rankingRootObj;

    private UIGrid m_rankGrid;

    private MiracleWorldBoosRankItem m_rankItemPrefab;

    private GameObject m_openRuleObj;

    private GameObject m_closeObj;

    private GameObject m_ruleObj;

    private UISprite sp_Treasure;

    /// <summary>
    /// Chest glow effect loaded asynchronously in Init, so it stays null until the load callback
    /// runs; the null-checking branches in WorldBossGetBottomPrize and SetBoosUIData allow for
    /// that.
    /// </summary>
    private GameObject go_Effect;

    /// <summary>
    /// Pooled ranking rows, grown to the longest ranking shown so far.
    /// </summary>
    private List<MiracleWorldBoosRankItem> m_rankItemList = new List<MiracleWorldBoosRankItem> ();

    /// <summary>
    /// Set on the first Init call so the lookups and listener hookups happen only once.
    /// </summary>
    private bool isInit;

    /// <summary>
    /// Info id of the boss currently shown, or -1 when none is selected; the chest handlers and
    /// rank requests read it, and OnDisable resets it so the next selection is not skipped as a
    /// repeat.
    /// </summary>
    private int m_currentId = -1;

    /// <summary>
    /// Item id whose info popup is open, or -1; ClickItemInfo uses it to ignore a repeat click on
    /// the same item.
    /// </summary>
    private int currentItemId = -1;

    /// <summary>
    /// Boss the player is travelling to; it stays set while a line change or scene switch is
    /// pending and is cleared once the move or transport request is issued.
    /// </summary>
    private WorldBossInfo m_targetInfo;

    /// <summary>
    /// Index that ShowMenu selects first, chosen by DefaultIndex; m_defaultValue holds the smallest
    /// value reported so far, with 0 meaning nothing recorded yet.
    /// </summary>
    private int m_defaultIndex;

    private int m_defaultValue;

    public void Awake ()
    {
    Init ();
    }
    public void OnEnable ()
    {
        // The scene-change subscription lets a walk interrupted by ChangeScene resume once the new
        // map has loaded.
        MiracleEventCenter.Instance.Register<MiracleWorldBossLastDmgRankEvt> (WorldBossLastDmgRank);
        MiracleEventCenter.Instance.Register<MiracleEventWorldBossMain.MiracleChangeSceneEndEvt> (ChangeMapEnd);
        MiracleEventCenter.Instance.Register<MiracleOneWorldBossGetBottomPrizeEvt> (WorldBossGetBottomPrize);
    }
    public void OnDisable ()
    {
        // Resetting selection and default-choice state means the next ShowMenu starts clean;
        // clearing the cached damage ranks makes the ranking popup request fresh data the next
        // time it is opened.
        m_currentId = -1;
        m_defaultIndex = 0;
        m_defaultValue = 0;
        CloseUIItemInfo ();
        Singleton<MiracleDailyActiveData>.Instance.ClientWorldBoosDmgRank.Clear ();
        Miracle3DUIModelManager.Instance.Destroy3DModel ();
        MiracleEventCenter.Instance.Unregister<MiracleWorldBossLastDmgRankEvt> (WorldBossLastDmgRank);
        MiracleEventCenter.Instance.Unregister<MiracleOneWorldBossGetBottomPrizeEvt> (WorldBossGetBottomPrize);
    }
    public void OnDestroy ()
    {
    }
    public void Init ()
    {
    if (isInit) {
        return;
    }
    isInit = true;
    // Every widget is found by a fixed hierarchy path, so renaming or moving a child in the prefab
    // makes these lookups fail.
    Transform a = base.transform;
    m_renderTexture = a.FindChild ("Boss/InterFace_Left/Avatar/AvatarTexture").GetComponent<UITexture> ();
    m_boosName = a.FindChild ("Boss/InterFace_Left/Avatar/Label_BoosName").GetComponent<UILabel> ();
    m_recommendScore = a.FindChild ("Boss/InterFace_Left/Avatar/UI_AvatarBG/Value_Score").GetComponent<UILabel> ();
    m_killerName = a.FindChild ("Boss/InterFace_Left/Label_KillerName").GetComponent<UILabel> ();
    m_killerLv = a.FindChild ("Boss/InterFace_Left/Label_KillerLevel").GetComponent<UILabel> ();
    m_rewardScrollView = a.FindChild ("Boss/InterFace_Left/Reward").GetComponent<UIScrollView> ();
    m_rewardTable = a.FindChild ("Boss/InterFace_Left/Reward/RewardTable").GetComponent<UITable> ();
    m_rewardPrefab = Singleton<ToolHelper>.Instance.GetComponentNeed <MiracleWorldBoosRewardItem> (a.FindChild ("Boss/InterFace_Left/Reward/RewardTable/UI_Item01").gameObject);
    // m_checThekList and m_openRankObj are found by the same path; the "check" label is what opens
    // the ranking popup.
    m_checThekList = a.FindChild ("Boss/InterFace_Left/Label_Check").gameObject;
    grid = a.FindChild ("Boss/InterFace_Right/Texture/Scroll View/BossGrid").gameObject.GetComponent <UIGrid> ();
    m_itemPrefab = a.FindChild ("Boss/InterFace_Right/Texture/Scroll View/BossGrid/Boss01").GetComponent <MiracleEventBossItem> ();
    m_rangBlackBgObj = a.FindChild ("Ranking/Shelter").gameObject;
    m_openRankObj = a.FindChild ("Boss/InterFace_Left/Label_Check").gameObject;
    m_rankingRootObj = a.FindChild ("Ranking").gameObject;
    // The ranking and rule popups are forced hidden at start, so the panel always opens on the
    // boss view.
    if (m_rankingRootObj.activeSelf) {
        m_rankingRootObj.SetActive (false);
    }
    m_closeRankObj = a.FindChild ("Ranking/UI_BG/Btn_Closed").gameObject;
    m_rankGrid = a.FindChild ("Ranking/UI_BG/ScrollView/Grid").GetComponent <UIGrid> ();
    m_rankItemPrefab = Singleton<ToolHelper>.Instance.GetComponentNeed <MiracleWorldBoosRankItem> (a.FindChild ("Ranking/UI_BG/ScrollView/Grid/UI_BossRankItem").gameObject);
    m_openRuleObj = a.FindChild ("Boss/InterFace_Left/Label_Rule").gameObject;
    m_ruleObj = a.FindChild ("RuleCommonBG").gameObject;
    if (m_ruleObj.activeSelf) {
        m_ruleObj.SetActive (false);
    }
    m_closeObj = a.FindChild ("RuleCommonBG/BG01/CloseBtn").gameObject;
    UIEventListener.Get (m_openRuleObj).onClick = OpenRuleView;
    UIEventListener.Get (m_closeObj).onClick = CloseRuleView;
    sp_Treasure = a.FindChild ("Boss/InterFace_Left/Button_Treasure").GetComponent <UISprite> ();
    // The effect loads asynchronously; the callback first checks that this component and the chest
    // sprite still exist, because the panel may have been destroyed before the asset arrived.
    MiracleResourceManager.Instance.LoadAssetBundle ("UI_effect/icon/Fx_UI_round_01", MiracleEnumType.TargetType.FX, typeof(GameObject), delegate(UnityEngine.Object asset) {
        if ((UnityEngine.Object)null == this || (UnityEngine.Object)null == sp_Treasure) {
            return;
        }
        go_Effect = UnityEngine.Object.Instantiate (asset, Vector3.zero, Quaternion.identity) as GameObject;
        go_Effect.transform.parent = sp_Treasure.transform;
        go_Effect.name = "particle";
        go_Effect.transform.localPosition = new Vector3 (0f, 5f, 0f);
        go_Effect.transform.localScale = Vector3.one;
        go_Effect.transform.localEulerAngles = Vector3.zero;
        // Layer 5 is Unity's built-in UI layer; the effect and its direct children are moved onto
        // it, and their mesh and particle materials get a fixed render queue.
        go_Effect.layer = 5;
        for (int b = 0; b < go_Effect.transform.childCount; b++) {
            go_Effect.transform.GetChild (b).gameObject.layer = 5;
            if ((UnityEngine.Object)go_Effect.transform.GetChild (b).GetComponent<MeshRenderer> () != (UnityEngine.Object)null) {
                go_Effect.transform.GetChild (b).GetComponent<MeshRenderer> ().sharedMaterial.renderQueue = 3500;
            }
            if ((UnityEngine.Object)go_Effect.transform.GetChild (b).GetComponent<ParticleSystem> () != (UnityEngine.Object)null && (UnityEngine.Object)go_Effect.transform.GetChild (b).GetComponent<ParticleSystem> ().renderer.sharedMaterial != (UnityEngine.Object)null) {
                go_Effect.transform.GetChild (b).GetComponent<ParticleSystem> ().renderer.sharedMaterial.renderQueue = 3500;
            }
        }
        // The effect starts hidden; only the chest-state code turns it on, when the prize is
        // claimable.
        go_Effect.gameObject.SetActive (false);
    });
    // Dragging the model texture is forwarded to the 3D model manager, while clicks or drag starts
    // on the texture or on the ranking shelter close any open item popup.
    UIEventListener.Get (m_renderTexture.gameObject).onDrag = DragAvatar;
    UIEventListener.Get (m_renderTexture.gameObject).onClick = ClickCloseUIItemInfo;
    UIEventListener.Get (m_renderTexture.gameObject).onDragStart = ClickCloseUIItemInfo;
    UIEventListener.Get (m_rangBlackBgObj).onClick = ClickCloseUIItemInfo;
    UIEventListener.Get (m_rangBlackBgObj).onDragStart = ClickCloseUIItemInfo;
    UIEventListener.Get (m_openRankObj).onClick = OpenRankObj;
    UIEventListener.Get (m_closeRankObj).onClick = CloseRankObj;
    UIEventListener.Get (sp_Treasure.gameObject).onClick = OnClick_OpenTreasure;
    }
    /// <summary>
    /// Only does something when a travel target is still pending, which happens after FindMonster
    /// returned early to switch scenes.
    /// </summary>
    public void ChangeMapEnd (object sender, MiracleEventWorldBossMain.MiracleChangeSceneEndEvt evt)
    {
    if (m_targetInfo == null) {
        return;
    }
    FindMonster ();
    }
    public void WorldBossLastDmgRank (object sender, MiracleWorldBossLastDmgRankEvt evt)
    {
    OpenRank (evt.data);
    }
    public void WorldBossGetBottomPrize (object sender, MiracleOneWorldBossGetBottomPrizeEvt evt)
    {
    // The event must name the boss currently shown; an unselected panel (-1) ignores it.
    if (evt == null || evt.BossID != m_currentId || m_currentId < 0) {
        return;
    }
    MiracleDailyActiveData.BossRewardState a = Singleton<MiracleDailyActiveData>.Instance.GetBossRewardState (m_currentId);
    MiracleDailyActiveData.BossRewardState b = a;
    // Maps reward state to chest visuals: closed box without glow when not yet earned, closed box
    // with glow when claimable, open box once received. SetBoxState does the same without the null
    // checks.
    switch (b) {
    case MiracleDailyActiveData.BossRewardState.NotActive:
        if ((UnityEngine.Object)sp_Treasure != (UnityEngine.Object)null) {
            sp_Treasure.spriteName = "UI_Common_Box05";
        }
        if ((UnityEngine.Object)go_Effect != (UnityEngine.Object)null) {
            go_Effect.SetActive (false);
        }
        break;
    case MiracleDailyActiveData.BossRewardState.Actived:
        if ((UnityEngine.Object)sp_Treasure != (UnityEngine.Object)null) {
            sp_Treasure.spriteName = "UI_Common_Box05";
        }
        if ((UnityEngine.Object)go_Effect != (UnityEngine.Object)null) {
            go_Effect.SetActive (true);
        }
        break;
    case MiracleDailyActiveData.BossRewardState.Received:
        if ((UnityEngine.Object)sp_Treasure != (UnityEngine.Object)null) {
            sp_Treasure.spriteName = "UI_Common_Box05_Open";
        }
        if ((UnityEngine.Object)go_Effect != (UnityEngine.Object)null) {
            go_Effect.SetActive (false);
        }
        break;
    }
    }
    /// <summary>
    /// Decides how to reach m_targetInfo in stages; each early return keeps m_targetInfo so a later
    /// call can continue the journey.
    /// </summary>
    public void FindMonster ()
    {
    if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.IsWorldBossFreeDelivery() && Singleton<MiracleHero>.Instance.OnLineHeroRole.line != 1) {
        ChangeLine ();
        return;
    }
    // Server coordinates are fixed-point scaled by 10000, e.g. posx 1250000 becomes 125.0 before
    // Server2ClientLocation converts it.
    Vector2 a = new Vector2 ((float)m_targetInfo.posx / 10000f, (float)m_targetInfo.posy / 10000f);
    // With free delivery and a boss that allows VIP transfer, the server is asked to teleport the
    // player directly, skipping scene and line handling.
    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.IsWorldBossFreeDelivery() && Convert.ToBoolean (m_targetInfo.vipTransfer)) {
        MiracleTaskMoveControl.Instance.TransportPositionMapIDToServer (a, (uint)m_targetInfo.mapId, m_targetInfo.monsterId, Proto.RoleTransportType.RoleTransportType_WorldBoss);
        m_targetInfo = null;
        return;
    }
    // On a different map the method only starts the scene switch; ChangeMapEnd calls it again once
    // the scene change has finished.
    if (m_targetInfo.mapId != Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId) {
        ChangeScene (m_targetInfo.mapId);
        return;
    }
    Vector2 b = Singleton<ToolHelper>.Instance.Server2ClientLocation (a);
    Vector3 c = new Vector3 (b.x, 0f, b.y);
    MiraclePlayerMoveController d = MiracleGameManager.Instance.MainPlayerMoveController;
    // In joystick mode the move controller is enabled before the path request is made.
    if (MiracleGameManager.Instance.IsUseJoyStick) {
        d.enabled = true;
    }
    d.FindTargetPos (c, false, false);
    m_targetInfo = null;
    }
    /// <summary>
    /// Entry point from a boss entry's go-to button: maps whose opening level is above the hero's
    /// level are rejected with a tip, otherwise travel starts and the daily reward panel is closed.
    /// </summary>
    public void GoToTarget (WorldBossInfo info)
    {
    CloseUIItemInfo ();
    BigMapInfo a = InfoMgr<BigMapInfo>.Instance.GetInfo (info.mapId);
    if (a == null) {
        DebugUtil.LogError ("cant find mapid " + info.mapId);
        return;
    }
    if (a.openLev > Singleton<MiracleHero>.Instance.OnLineHeroRole.level) {
        MiracleUIManager.Instance.OpenErrorTips (Singleton<MiracleLanguageManager>.Instance.GetText (550, Singleton<ToolHelper>.Instance.GetCurLvlShowName (a.openLev)), true, false);
        return;
    }
    m_targetInfo = info;
    FindMonster ();
    MiracleUIManager.Instance.ClosePanel (MiracleEnumType.UIType.UIDailyActivityReward);
    }
    public void ChangeLine ()
    {
    Proto.CmdMapChangeLineReq a = new Proto.CmdMapChangeLineReq ();
    a.line = 1;
    byte[] b = Message<MapChangeLineMesssage>.Instance.GetData<Proto.CmdMapChangeLineReq> (a);
    Net.NetClient.Instance.SendData (b, true);
    }
    public void ChangeScene (int m_MapId)
    {
    MiracleGameManager.Instance.SwitchScenes ((uint)m_MapId);
    }
    public void DragAvatar (GameObject go, Vector2 v)
    {
    Miracle3DUIModelManager.Instance.OnDrag (v);
    }
    public void ClickCloseUIItemInfo (GameObject go)
    {
    CloseUIItemInfo ();
    }
    public void CloseWorldBoosUI (GameObject go)
    {
    CloseUIItemInfo ();
    }
    /// <summary>
    /// Needs a non-empty world boss list whose first entry has config data; the entries are built
    /// first so DefaultIndex has been wired before m_defaultIndex is read.
    /// </summary>
    public void ShowMenu ()
    {
    List<Proto.WorldBossData> a = Singleton<MiracleShopData>.Instance.WorldBossList;
    if (a == null || a.Count <= 0) {
        return;
    }
    WorldBossInfo b = InfoMgr<WorldBossInfo>.Instance.GetInfo (a [0].infoId);
    if (b == null) {
        return;
    }
    SetBoosItemList (a);
    // The entry at m_defaultIndex is selected, but the config passed along is the one looked up
    // for entry 0; SetSeletItem only reads data, not info.
    SetSeletItem (m_defaultIndex, a [m_defaultIndex], b);
    }
    public void SetBoosUIData (Proto.WorldBossData data)
    {
    // Fills the left panel from the boss config and its monster config; if either lookup fails,
    // nothing on the panel is changed.
    WorldBossInfo a = InfoMgr<WorldBossInfo>.Instance.GetInfo (data.infoId);
    if (a == null) {
        return;
    }
    MonsterInfo b = InfoMgr<MonsterInfo>.Instance.GetInfo (a.monsterId);
    if (b == null) {
        return;
    }
    m_boosName.text = Singleton<MiracleLanguageManager>.Instance.GetText (b.nameLanID);
    m_killerName.text = Singleton<ToolHelper>.Instance.ConvertByteToString (data.killerName);
    // A killer level of 0 or less is treated as no killer, so the level label is blanked.
    if (data.killerLevel > 0) {
        m_killerLv.text = "Lv." + Singleton<ToolHelper>.Instance.GetCurLvlShowName (data.killerLevel);
    } else {
        m_killerLv.text = "";
    }
    m_recommendScore.text = a.needpower.ToString ();
    // Recommended power is shown in white when the hero's battle points reach it and in the tool
    // helper's shortfall colour otherwise; both sides are widened to long before comparing.
    m_recommendScore.color = ((long)Singleton<MiracleHero>.Instance.OnLineHeroRole.battlepoint >= (long)a.needpower) ? Color.white : Singleton<ToolHelper>.Instance.unEnoughColor;
    Debug.LogError (data.prizeId);
    WorldBossPrizeInfo c = InfoMgr<WorldBossPrizeInfo>.Instance.GetInfo (data.prizeId);
    if (c == null) {
        return;
    }
    SetBoosRewardItemList (c.rewards);
    // The render texture is assigned in the creation callback, after the model manager has
    // produced the monster model.
    Miracle3DUIModelManager.Instance.CreateMosnster3DModel (b.monsterId, delegate {
        m_renderTexture.mainTexture = Miracle3DUIModelManager.Instance.FindTexture ();
    }, 60);
    // A bottomPrize of 0 means the boss has no chest, so the button and its glow are hidden;
    // otherwise the bottom-prize handler is called directly to set the chest sprite and glow for
    // the current boss.
    if (c.bottomPrize == 0) {
        sp_Treasure.gameObject.SetActive (false);
        if ((UnityEngine.Object)go_Effect != (UnityEngine.Object)null) {
            go_Effect.SetActive (false);
        }
    } else {
        sp_Treasure.gameObject.SetActive (true);
        WorldBossGetBottomPrize (null, new MiracleOneWorldBossGetBottomPrizeEvt (m_currentId));
    }
    }
    /// <summary>
    /// Fills pooled reward slots from a '#'-separated list of item ids; a null or empty string just
    /// hides every slot.
    /// </summary>
    public void SetBoosRewardItemList (string rewardStr)
    {
    if (string.IsNullOrEmpty (rewardStr)) {
        for (int a = 0, b = m_rewardList.Count; a < b; a++) {
            if (m_rewardList [a].gameObject.activeSelf) {
                m_rewardList [a].gameObject.SetActive (false);
            }
        }
        return;
    }
    // Example: "101#0#205" gives three tokens, so three slots become active; ids 101 and 205 are
    // filled from item config, while the 0 slot is shown without being refilled. A token that is
    // not an integer makes int.Parse throw.
    string[] c = rewardStr.Split ('#');
    m_rewardScrollView.ResetPosition ();
    for (int e = m_rewardList.Count; e < c.Length; e++) {
        MiracleWorldBoosRewardItem f = UnityEngine.Object.Instantiate (m_rewardPrefab) as MiracleWorldBoosRewardItem;
        Transform g = f.transform;
        g.parent = m_rewardTable.transform;
        g.localPosition = Vector3.zero;
        g.localScale = Vector3.one;
        f.Init ();
        m_rewardList.Add (f);
    }
    for (int h = 0, i = m_rewardList.Count; h < i; h++) {
        MiracleWorldBoosRewardItem k = m_rewardList [h];
        if (h < c.Length) {
            Debug.LogError (c [h]);
            int l = int.Parse (c [h]);
            if (l > 0) {
                ItemInfo m = InfoMgr<ItemInfo>.Instance.GetInfo (l);
                if (m != null) {
                    k.SetItemInfo (m);
                    k.SetCall (ClickItemInfo);
                    k.SetIcon (m);
                    k.SetItemCount (false, "");
                    k.SetIconBgColor (m.color);
                }
            }
            k.gameObject.SetActive (true);
        } else {
            k.gameObject.SetActive (false);
        }
    }
    // Asks the UITable to lay out the active slots again after their visibility changed.
    m_rewardTable.repositionNow = true;
    }
    public void ClickItemInfo (ItemInfo info, Vector3 postion)
    {
    // Ignores a click on the same item while its info popup is already open, so the popup is not
    // rebuilt.
    if (currentItemId != -1 && currentItemId == info.itemId && MiracleUIManager.Instance.UIIsActive (MiracleEnumType.UIType.UIItemInfo)) {
        return;
    }
    if (info != null) {
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo> (MiracleEnumType.UIType.UIItemInfo, Vector3.zero, delegate(MiracleUIItemBoxInfo m_BoxInfo) {
            switch ((ItemType)info.type) {
            // Equipment is shown through a temporary Proto.Item whose item id and info id are both
            // the config item id; all other types use the consumable info box.
            case ItemType.ItemType_Equip:
                MiracleItemInfo miracleItemInfo = new MiracleItemInfo ();
                Proto.Item item = new Proto.Item ();
                item.itemId = (ulong)info.itemId;
                item.infoId = info.itemId;
                miracleItemInfo = miracleItemInfo.Data2ItemData (item);
                InfoMgr<EquipBaseInfo>.Instance.GetInfo (info.itemId);
                m_BoxInfo.ShowTargetHideOthers (m_BoxInfo.equipItemBox.gameObject);
                m_BoxInfo.equipItemBox.ShowStoreEquipInfo (Singleton<MiracleHero>.Instance.showOccupation, miracleItemInfo, MiracleEnumType.WareHouseType.None);
                break;
            default:
                m_BoxInfo.ShowTargetHideOthers (m_BoxInfo.consumInfoBox.gameObject);
                m_BoxInfo.consumInfoBox.ShowBagConsumInfo (info, Vector3.zero);
                break;
            }
            // Recorded only once the popup has been built, so the repeat-click guard applies only
            // to a popup that was actually shown.
            currentItemId = info.itemId;
        });
    }
    }
    /// <summary>
    /// Grows the entry pool to the data count, rebinds each active entry's index, data and
    /// callbacks, hides the rest, and hides the template itself so it never shows as an extra
    /// entry.
    /// </summary>
    public void SetBoosItemList (List<Proto.WorldBossData> dataList)
    {
    Init ();
    for (int a = m_itemList.Count; a < dataList.Count; a++) {
        MiracleEventBossItem b = UnityEngine.Object.Instantiate (m_itemPrefab) as MiracleEventBossItem;
        b.transform.parent = grid.transform;
        b.transform.localPosition = Vector3.zero;
        b.transform.localScale = Vector3.one;
        b.Init ();
        m_itemList.Add (b);
    }
    for (int c = 0; c < m_itemList.Count; c++) {
        if (c < dataList.Count) {
            m_itemList [c].gameObject.SetActive (true);
            m_itemList [c].SetIndex (c);
            m_itemList [c].SetDefaultCall (DefaultIndex);
            m_itemList [c].SetItemData (dataList [c]);
            m_itemList [c].SetCall (SetSeletItem);
            m_itemList [c].SetGotoTargetCall (GoToTarget);
            m_itemList [c].SetCloseUIInfoCall (CloseUIItemInfo);
        } else {
            m_itemList [c].gameObject.SetActive (false);
        }
    }
    m_itemPrefab.gameObject.SetActive (false);
    grid.repositionNow = true;
    grid.Reposition ();
    }
    public void SetSeletItem (int index, Proto.WorldBossData data, WorldBossInfo info)
    {
    CloseUIItemInfo ();
    // Selecting the boss already shown does nothing; otherwise the old 3D model is destroyed
    // before SetBoosUIData creates the new one.
    if (m_currentId == data.infoId) {
        return;
    }
    m_currentId = data.infoId;
    Miracle3DUIModelManager.Instance.Destroy3DModel ();
    // Exactly one entry, the one at index, shows the selection background.
    for (int a = 0; a < m_itemList.Count; a++) {
        if (index == a) {
            m_itemList [a].SetSelectBgActive (true);
        } else {
            m_itemList [a].SetSelectBgActive (false);
        }
    }
    SetBoosUIData (data);
    }
    /// <summary>
    /// Keeps the index with the smallest value reported so far. Example: reports (0,30), (1,10),
    /// (2,20) leave index 1. A reported value of 0 is stored, but the next report overwrites it,
    /// since 0 means unset.
    /// </summary>
    public void DefaultIndex (int index, int value)
    {
    if (m_defaultValue == 0) {
        m_defaultValue = value;
        m_defaultIndex = index;
    } else {
        if (value < m_defaultValue) {
            m_defaultValue = value;
            m_defaultIndex = index;
        }
    }
    }
    public void ClickNull (GameObject go)
    {
    CloseUIItemInfo ();
    }
    /// <summary>
    /// Closes and hides the shared item info popup if it is open, and always clears currentItemId
    /// so the next item click opens a popup.
    /// </summary>
    public void CloseUIItemInfo ()
    {
    if (MiracleUIManager.Instance.UIIsActive (MiracleEnumType.UIType.UIItemInfo)) {
        MiracleUIItemBoxInfo a = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo> (MiracleEnumType.UIType.UIItemInfo);
        if (null != a) {
            a.Close (null);
        }
        MiracleUIManager.Instance.HidePanel (MiracleEnumType.UIType.UIItemInfo);
    }
    currentItemId = -1;
    }
    /// <summary>
    /// Uses the cached ranking for the current boss when present; otherwise requests it, and the
    /// reply comes back through WorldBossLastDmgRank, which calls OpenRank.
    /// </summary>
    public void OpenRankObj (GameObject go)
    {
    MiracleDailyActiveData.ClientWordBoosDmgRank a;
    if (!Singleton<MiracleDailyActiveData>.Instance.ClientWorldBoosDmgRank.TryGetValue (m_currentId, out a)) {
        SendGetRankData ();
        return;
    }
    OpenRank (a.dmgList);
    }
    public void SendGetRankData ()
    {
        // The request is sent only for a positive boss id, so nothing is sent while no boss is
        // selected.
        if (m_currentId > 0) {
            SendCmdWorldBossLastDmgRankReq (m_currentId);
        }
    }
    public void SendCmdWorldBossLastDmgRankReq (int infoId)
    {
    Proto.CmdWorldBossLastDmgRankReq a = new Proto.CmdWorldBossLastDmgRankReq ();
    a.infoId = infoId;
    // Unlike the other requests, this one is packed through BaseMessage with an explicit message
    // id.
    byte[] b = BaseMessage.Instance.GetData<Proto.CmdWorldBossLastDmgRankReq> (a, 3205);
    Net.NetClient.Instance.SendData (b, true);
    }
    /// <summary>
    /// An empty or missing ranking shows an error tip instead of opening the popup; while the popup
    /// is open the chest glow is hidden, and CloseRankObj brings it back through SetBoxState.
    /// </summary>
    public void OpenRank (List<Proto.WorldBossLastDmgRankEntry> dmgRankList)
    {
    if (dmgRankList != null && dmgRankList.Count > 0) {
        m_rankingRootObj.SetActive (true);
        SetRankItemList (dmgRankList);
        CloseBoxEffect ();
    } else {
        MiracleUIManager.Instance.OpenErrorTips (Singleton<MiracleLanguageManager>.Instance.GetText (5669), true, false);
    }
    }
    public void CloseBoxEffect ()
    {
    go_Effect.SetActive (false);
    }
    /// <summary>
    /// Comparer for descending damage: the entry with more damage sorts first. Example: dmg 500
    /// against 800 returns 1, so 800 is placed ahead.
    /// </summary>
    public int SortWorldBossLastDmgRankEntry (Proto.WorldBossLastDmgRankEntry a, Proto.WorldBossLastDmgRankEntry b)
    {
    if (a.dmg < b.dmg) {
        return 1;
    }
    if (a.dmg == b.dmg) {
        return 0;
    }
    return -1;
    }
    public void SetRankItemList (List<Proto.WorldBossLastDmgRankEntry> dmgRankList)
    {
    CloseUIItemInfo ();
    if (dmgRankList != null && dmgRankList.Count > 1) {
        // The sort works in place, so the caller's list, which may be the cached ranking, keeps
        // the new order.
        dmgRankList.Sort (SortWorldBossLastDmgRankEntry);
    }
    for (int a = m_rankItemList.Count, b = dmgRankList.Count; a < b; a++) {
        MiracleWorldBoosRankItem c = UnityEngine.Object.Instantiate (m_rankItemPrefab) as MiracleWorldBoosRankItem;
        c.transform.parent = m_rankGrid.transform;
        c.transform.localPosition = Vector3.zero;
        c.transform.localScale = Vector3.one;
        c.Init ();
        m_rankItemList.Add (c);
    }
    for (int d = 0; d < m_rankItemList.Count; d++) {
        MiracleWorldBoosRankItem e = m_rankItemList [d];
        e.SetCloseUIInfoCall (CloseUIItemInfo);
        if (d < dmgRankList.Count) {
            Proto.WorldBossLastDmgRankEntry g = dmgRankList [d];
            e.SetHeadIcon (Singleton<ToolHelper>.Instance.GetHeadCicleIconNameByHeadIconID (dmgRankList [d].headIcon));
            e.SetRoleId (g.roleId);
            e.SetNameLabel (Singleton<ToolHelper>.Instance.ConvertByteToString (g.roleName));
            e.SetRankLabel ("");
            // The first three rows get medal icons and an empty label; later rows show their
            // 1-based rank, e.g. row index 3 reads "4".
            if (d == 0) {
                e.SetRankIcon (true, "LeaderNoard_01");
            } else {
                if (d == 1) {
                    e.SetRankIcon (true, "LeaderNoard_02");
                } else {
                    if (d == 2) {
                        e.SetRankIcon (true, "LeaderNoard_03");
                    } else {
                        e.SetRankLabel ((d + 1).ToString ());
                        e.SetRankIcon (false, null);
                    }
                }
            }
            e.SetBoosRewardItemList (g.dropItems, ClickItemInfo);
            GameObject h = e.transform.FindChild ("RewardGrid").gameObject;
            // A UIDragScrollView linked to the ranking scroll view is added to each active reward
            // icon, so dragging on an icon scrolls the list.
            for (int i = 0; i < h.transform.childCount; i++) {
                if (h.transform.GetChild (i).gameObject.activeSelf) {
                    UIDragScrollView k = h.transform.GetChild (i).gameObject.AddComponent<UIDragScrollView> ();
                    k.scrollView = base.transform.FindChild ("Ranking/UI_BG/ScrollView").gameObject.GetComponent<UIScrollView> ();
                }
            }
            // Each row is named after its index.
            e.gameObject.name = d.ToString ();
            e.gameObject.SetActive (true);
        } else {
            e.gameObject.SetActive (false);
        }
    }
    m_rankGrid.repositionNow = true;
    }
    public void CloseRankObj (GameObject go)
    {
    CloseUIItemInfo ();
    m_rankingRootObj.SetActive (false);
    SetBoxState ();
    }
    /// <summary>
    /// Reapplies the chest visuals for the current boss after a popup closes; it dereferences
    /// sp_Treasure and go_Effect directly, so both must already exist.
    /// </summary>
    public void SetBoxState ()
    {
    MiracleDailyActiveData.BossRewardState a = Singleton<MiracleDailyActiveData>.Instance.GetBossRewardState (m_currentId);
    MiracleDailyActiveData.BossRewardState b = a;
    switch (b) {
    case MiracleDailyActiveData.BossRewardState.NotActive:
        sp_Treasure.spriteName = "UI_Common_Box05";
        go_Effect.SetActive (false);
        break;
    case MiracleDailyActiveData.BossRewardState.Actived:
        sp_Treasure.spriteName = "UI_Common_Box05";
        go_Effect.SetActive (true);
        break;
    case MiracleDailyActiveData.BossRewardState.Received:
        sp_Treasure.spriteName = "UI_Common_Box05_Open";
        go_Effect.SetActive (false);
        break;
    }
    }
    public void OpenRuleView (GameObject go)
    {
    m_ruleObj.SetActive (true);
    CloseBoxEffect ();
    }
    public void CloseRuleView (GameObject go)
    {
    m_ruleObj.SetActive (false);
    SetBoxState ();
    }
    public void OnClick_OpenTreasure (GameObject go)
    {
    // Needs a selected boss. Before the prize is earned, a click previews the bottom prize item;
    // when it is claimable, a click sends the claim; once received, a click does nothing.
    if (m_currentId < 0) {
        return;
    }
    MiracleDailyActiveData.BossRewardState a = Singleton<MiracleDailyActiveData>.Instance.GetBossRewardState (m_currentId);
    MiracleDailyActiveData.BossRewardState b = a;
    switch (b) {
    case MiracleDailyActiveData.BossRewardState.NotActive:
        List<Proto.WorldBossData> list = Singleton<MiracleShopData>.Instance.WorldBossList;
        // Looks up the current boss in the shop list to reach its prize config, and from there the
        // bottom prize item; if any lookup fails, the click is ignored.
        Proto.WorldBossData worldBossData = list.Find ((Proto.WorldBossData x) => {
            return x.infoId == m_currentId;
        });
        if (worldBossData == null) {
            return;
        }
        WorldBossPrizeInfo info = InfoMgr<WorldBossPrizeInfo>.Instance.GetInfo (worldBossData.prizeId);
        if (info == null) {
            return;
        }
        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo (info.bottomPrize);
        if (itemInfo == null) {
            return;
        }
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo> (MiracleEnumType.UIType.UIItemInfo, Vector3.zero, delegate(MiracleUIItemBoxInfo m_BoxInfo) {
            m_BoxInfo.consumInfoBox.ShowBagConsumInfo (itemInfo, Vector3.zero);
        });
        break;
    case MiracleDailyActiveData.BossRewardState.Actived:
        SendCmdWorldBossGetBottomPrizeReq (m_currentId);
        break;
    }
    }
    /// <summary>
    /// Sends the claim for the boss's bottom prize; the chest display is updated by
    /// WorldBossGetBottomPrize when a matching event arrives.
    /// </summary>
    public void SendCmdWorldBossGetBottomPrizeReq (int infoId)
    {
    Proto.CmdWorldBossGetBottomPrizeReq a = new Proto.CmdWorldBossGetBottomPrizeReq ();
    a.infoId = infoId;
    byte[] b = Message<WorldBossGetBottomPrizeMessage>.Instance.GetData<Proto.CmdWorldBossGetBottomPrizeReq> (a);
    Net.NetClient.Instance.SendData (b, true);
    }
}
