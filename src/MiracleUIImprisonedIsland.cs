/*
 * Drives the island PVP instance HUD in NGUI: a personal panel with own score, rank and both
 * camps' totals, a scrollable score ranking, a kill streak counter, and an end-of-match account
 * panel with two leaderboards and rewards. Init caches child objects by path once, OpenPanel
 * resets the state and picks which panel shows, and the handlers registered in OnEnable update the
 * display as server notifications arrive. All rankings read the shared roleInfos list of
 * MiraclePVPInstanceMessage, which SortByScore and SortByKillNum reorder in place, so GetRank and
 * row order depend on whichever sort ran last. Camp totals add server-sent camp scores to the
 * summed scores of that camp's players. Leaving, or the timer started at match end, sends the
 * prize request once and closes the panel.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Proto;
using Object = UnityEngine.Object;

public class MiracleUIImprisonedIsland : MonoBehaviour
{
    /// <summary>
    /// Guards Init so the child lookups, listener wiring and row collection run once, even though
    /// both Awake and OpenPanel call it; a second run would append the same rows again to
    /// Label_KillerRankingList and Label_CumulativeFractionList.
    /// </summary>
    public bool isInit = false;
    /// <summary>
    /// 是否已經發送領取獎勵請求
    /// </summary>
    public bool isSendGianReq = false;
    /// <summary>
    /// Text shown for zero values; Init sets it to "0", and ResetUI, the match-end reset and the
    /// zero branches of SetUICamp and SetUICampScore use it.
    /// </summary>
    public string zeroChar;
    /// <summary>
    /// 結算界面gameObject
    /// </summary>
    public GameObject Go_Account;
    /// <summary>
    /// 排行榜界面gameObject
    /// </summary>
    public GameObject Go_RankingList;
    /// <summary>
    /// 個人戰功界面gameObject
    /// </summary>
    public GameObject Go_PereonalInformation;
    /// <summary>
    /// 連斬數gameObject
    /// </summary>
    public GameObject Go_SuccessiveKill;
    /// <summary>
    /// 戰鬥記錄按鈕
    /// </summary>
    public GameObject Btn_Label_BattleRanking;
    /// <summary>
    /// 關排行榜按鈕
    /// </summary>
    public GameObject Btn_RankingListBtn_Close;
    /// <summary>
    /// 邪淫教圖標
    /// </summary>
    public UISprite sprite_Sprite03;
    /// <summary>
    /// 仙劍門圖標
    /// </summary>
    public UISprite sprite_Sprite04;
    /// <summary>
    /// 個人戰功殺敵數文本
    /// </summary>
    public UILabel Label_FractionNum;
    /// <summary>
    /// 個人戰功排名文本
    /// </summary>
    public UILabel Label_RankingNum;
    /// <summary>
    /// 邪淫教積分文本
    /// </summary>
    public UILabel Label_EnemyInformation;
    /// <summary>
    /// 仙劍門積分文本
    /// </summary>
    public UILabel Label_ArmyInformation;
    /// <summary>
    /// 結算界面Logo圖片
    /// </summary>
    public UITexture AccountLogo;
    /// <summary>
    /// 離開副本按鈕
    /// </summary>
    public GameObject Btn_Leave;
    /// <summary>
    /// 積分排行榜grid
    /// </summary>
    public UIGrid rankGrid;
    /// <summary>
    /// 積分排行榜scrollView
    /// </summary>
    public UIScrollView rankScroll;
    /// <summary>
    /// 排行榜檔板
    /// </summary>
    public GameObject Go_UI_Shelter;
    /// <summary>
    /// 積分排行榜itemPre
    /// </summary>
    public GameObject prefab_RankingListItem;
    /// <summary>
    /// 連斬數
    /// </summary>
    public UILabel Label_SuccessiveKillNum;


    /// <summary>
    /// 邪淫教分数
    /// </summary>
    public uint camp5Campscore = 0;
    /// <summary>
    /// 仙劍門分数
    /// </summary>
    public uint camp6Campscore = 0;
    /// <summary>
    /// 邪淫教之和
    /// </summary>
    public uint camp5Rolescore = 0;
    /// <summary>
    /// 仙劍門之和
    /// </summary>
    public uint camp6Rolescore = 0;




    /// <summary>
    /// 結算界面殺敵數文本
    /// </summary>
    public UILabel Label_KillerNum;
    /// <summary>
    /// 結算界面個人積分文本
    /// </summary>
    public UILabel Label_IndividualScore;
    /// <summary>
    /// 結算界面個人積分排名文本
    /// </summary>
    public UILabel Label_KillerRankingNum;
    /// <summary>
    /// 結算界面陣營積分排名文本
    /// </summary>
    public UILabel Label_FractionRankingNum;
    /// <summary>
    /// 結算界面勝利獎勵文本
    /// </summary>
    public UILabel Label_VictoryRewardTitle;

    /// <summary>
    /// Reward slots on the account panel; SetItemData renames each one to its item id so
    /// OnClick_Item can parse the id back from the clicked object's name.
    /// </summary>
    public GameObject go_FractionRewardItem;
    public GameObject go_VictoryRewardItem;
    /// <summary>
    /// 陣營圖標數字
    /// </summary>
    public MiracleUIImprisonedIslandSituation situation;
    /// <summary>
    /// 關閉按鈕
    /// </summary>
    Transform CloseBg;

    /// <summary>
    /// 積分排行榜list
    /// </summary>
    public List<MiracleUIImprisonedIslandRankListItem> rankList = new List<MiracleUIImprisonedIslandRankListItem>();
    /// <summary>
    /// 結算界面個人積分排名文本
    /// </summary>
    public List<GameObject> Label_KillerRankingList = new List<GameObject>();
    /// <summary>
    /// 結算界面陣營積分排名文本
    /// </summary>
    public List<GameObject> Label_CumulativeFractionList = new List<GameObject>();



    public void Awake()
    {
        // Running Init here makes the cached references ready before OnEnable binds the event
        // handlers that use them and before Start wires the buttons Init looked up.
        Init();
    }

    // Use this for initialization
    public void Start()
    {
        // Start runs after Awake, so these are the objects Init found; the UI_Shelter backdrop
        // shares the close handler, so clicking it closes the ranking list like its close button.
        UIEventListener.Get(Btn_Label_BattleRanking).onClick = OnClick_Btn_Label_BattleRanking;
        UIEventListener.Get(Btn_RankingListBtn_Close).onClick = OnClick_Btn_RankingListBtn_Close;
        UIEventListener.Get(Go_UI_Shelter).onClick = OnClick_Btn_RankingListBtn_Close;
        UIEventListener.Get(Btn_Leave).onClick = OnClick_Btn_Leave;
        // NGUI click events need a collider; this adds one sized to each button's widget.
        NGUITools.AddWidgetCollider(Btn_Label_BattleRanking);
        NGUITools.AddWidgetCollider(Btn_RankingListBtn_Close);
    }
    public void OnEnable()
    {
        // Handlers are bound only while the object is enabled; OnDisable removes the same six, so
        // a disabled HUD ignores match notifications.
        MiracleEventCenter.Instance.Register<MiracleCmdPVPInstance_EndNtfEvt>(OnCmdPVPInstance_EndNtfEvt);
        MiracleEventCenter.Instance.Register<MiracleCmdPVPInstance_UpdateEndEvt>(OnCmdPVPInstance_UpdateEndEvt);
        MiracleEventCenter.Instance.Register<MiracleCmdPVPInstance_UpdateTargetNtfEvt>(OnCmdPVPInstance_UpdateTargetNtfEvt);
        MiracleEventCenter.Instance.Register<MiracleCmdPVPInstance_UpdateRoleInfoNtfEvt>(OnCmdPVPInstance_UpdateRoleInfoNtfEvt);
        MiracleEventCenter.Instance.Register<MiracleCmdPVPInstance_UpdatecomKillCountEvt>(OnCmdPVPInstance_UpdatecomKillCountEvt);
        MiracleEventCenter.Instance.Register<MiracleCmdPVPInstance_UpdateCurRolemaxComKillCountEvt>(OnCmdPVPInstance_UpdateCurRolemaxComKillCountEvt);
    }
    public void OnDisable()
    {
        MiracleEventCenter.Instance.Unregister<MiracleCmdPVPInstance_EndNtfEvt>(OnCmdPVPInstance_EndNtfEvt);

        MiracleEventCenter.Instance.Unregister<MiracleCmdPVPInstance_UpdateEndEvt>(OnCmdPVPInstance_UpdateEndEvt);
        MiracleEventCenter.Instance.Unregister<MiracleCmdPVPInstance_UpdateTargetNtfEvt>(OnCmdPVPInstance_UpdateTargetNtfEvt);
        MiracleEventCenter.Instance.Unregister<MiracleCmdPVPInstance_UpdateRoleInfoNtfEvt>(OnCmdPVPInstance_UpdateRoleInfoNtfEvt);
        MiracleEventCenter.Instance.Unregister<MiracleCmdPVPInstance_UpdatecomKillCountEvt>(OnCmdPVPInstance_UpdatecomKillCountEvt);
        MiracleEventCenter.Instance.Unregister<MiracleCmdPVPInstance_UpdateCurRolemaxComKillCountEvt>(OnCmdPVPInstance_UpdateCurRolemaxComKillCountEvt);


        // Releases both logo textures, since the match-end handler loads one or the other
        // depending on the result.
        MiracleResourceManager.Instance.RemoveLoadAssetBundle("ui_wininglogo", MiracleEnumType.TargetType.TEXTURE, false);
        MiracleResourceManager.Instance.RemoveLoadAssetBundle("ui_failurelogo", MiracleEnumType.TargetType.TEXTURE, false);
    }

    public void Init()
    {
        if (isInit) return;
        isInit = true;
        zeroChar = "0";
        // Every lookup below uses a fixed child path; if a node is renamed or moved, FindChild
        // returns null and the following .gameObject or GetComponent call throws.
        Transform tr = this.transform;
        Go_Account = tr.FindChild("Account").gameObject;
        Go_RankingList = tr.FindChild("RankingList").gameObject;
        Go_UI_Shelter = tr.FindChild("RankingList/UI_Shelter").gameObject;
        Go_SuccessiveKill = tr.FindChild("SuccessiveKill").gameObject;
        Go_PereonalInformation = tr.FindChild("PereonalInformation").gameObject;
        Btn_Label_BattleRanking = tr.FindChild("PereonalInformation/Label_BattleRanking").gameObject;

        CloseBg = tr.FindChild("Account/AccountBG/UI_MainBG");
        // Clicking the account panel's main background hides any open item info popup.
        UIEventListener.Get(CloseBg.gameObject).onClick = OnClose_Item;
        sprite_Sprite03 = tr.FindChild("PereonalInformation/Sprite_Information/Sprite03").GetComponent<UISprite>();
        sprite_Sprite04 = tr.FindChild("PereonalInformation/Sprite_Information/Sprite04").GetComponent<UISprite>();
        Label_FractionNum = tr.FindChild("PereonalInformation/Label_Fraction/Label_FractionNum").GetComponent<UILabel>();
        Label_RankingNum = tr.FindChild("PereonalInformation/Label_Ranking/Label_RankingNum").GetComponent<UILabel>();
        Label_EnemyInformation = tr.FindChild("PereonalInformation/Sprite_Information/Label_EnemyInformation").GetComponent<UILabel>();
        Label_ArmyInformation = tr.FindChild("PereonalInformation/Sprite_Information/Label_ArmyInformation").GetComponent<UILabel>();
        Btn_Leave = tr.FindChild("Account/Btn_Leave").gameObject;
        AccountLogo = tr.FindChild("Account/AccountBG/AccountLogo").GetComponent<UITexture>();
        rankScroll = tr.FindChild("RankingList/rankScroll").GetComponent<UIScrollView>();
        rankGrid = tr.FindChild("RankingList/rankScroll/rankGrid").GetComponent<UIGrid>();
        prefab_RankingListItem = tr.FindChild("RankingList/rankScroll/rankGrid/RankingNode").gameObject;
        Btn_RankingListBtn_Close = tr.FindChild("RankingList/Btn_Close").gameObject;

        Label_SuccessiveKillNum = tr.FindChild("SuccessiveKill/Label_SuccessiveKillNum").GetComponent<UILabel>();

        Label_KillerNum = tr.FindChild("Account/Label_Reward/Label_Killer/Label_KillerNum").GetComponent<UILabel>();
        Label_IndividualScore = tr.FindChild("Account/Label_Reward/Label_IndividualScore/Label_Score").GetComponent<UILabel>();
        Label_KillerRankingNum = tr.FindChild("Account/Label_Reward/Label_KillerRanking/Label_KillerRankingNum").GetComponent<UILabel>();
        Label_FractionRankingNum = tr.FindChild("Account/Label_Reward/Label_FractionRanking/Label_FractionRankingNum").GetComponent<UILabel>();
        Label_VictoryRewardTitle = tr.FindChild("Account/Label_Reward/Label_VictoryReward").GetComponent<UILabel>();
        go_VictoryRewardItem = tr.FindChild("Account/Label_Reward/Label_VictoryReward/Item").gameObject;
        UIEventListener.Get(go_VictoryRewardItem).onClick = OnClick_Item;
        go_FractionRewardItem = tr.FindChild("Account/Label_Reward/Label_FractionReward/Item").gameObject;
        UIEventListener.Get(go_FractionRewardItem).onClick = OnClick_Item;

        // Each child of these two containers is one leaderboard row, collected in hierarchy order;
        // the match-end handler fills them top to bottom, so the number of children caps how many
        // players are listed.
        Transform tr1 = tr.FindChild("Account/Label_Ranking/Label_KillerRanking");
        foreach (Transform child in tr1)
        {
            Singleton<ToolHelper>.Instance.RemoveSurfaceLanguage(child.transform.FindChild("Label_KillerRanking1Num").gameObject);
            Singleton<ToolHelper>.Instance.RemoveSurfaceLanguage(child.transform.FindChild("Label_KillerRanking1Name").gameObject);
            Label_KillerRankingList.Add(child.gameObject);
        }
        Transform tr2 = tr.FindChild("Account/Label_Ranking/Label_CumulativeFraction");
        foreach (Transform child in tr2)
        {
            Singleton<ToolHelper>.Instance.RemoveSurfaceLanguage(child.transform.FindChild("Label_CumulativeFraction1Name").gameObject);
            Singleton<ToolHelper>.Instance.RemoveSurfaceLanguage(child.transform.FindChild("Label_CumulativeFraction1Num").gameObject);
            Label_CumulativeFractionList.Add(child.gameObject);
        }
        situation = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIImprisonedIslandSituation>(transform.FindChild("Situation").gameObject);
        Singleton<ToolHelper>.Instance.RemoveSurfaceLanguage(Label_IndividualScore);
        Singleton<ToolHelper>.Instance.RemoveSurfaceLanguage(Label_FractionRankingNum);
        Singleton<ToolHelper>.Instance.RemoveSurfaceLanguage(Label_KillerNum);
        Singleton<ToolHelper>.Instance.RemoveSurfaceLanguage(Label_KillerRankingNum);

        // Moving the template row out of rankGrid and hiding it keeps it out of the grid's layout
        // and sort; SetUICamp clones it for each ranking row.
        prefab_RankingListItem.transform.parent = transform;
        prefab_RankingListItem.SetActive(false);
        // With hideInactive, rows hidden for absent players take no slot when the grid
        // repositions, and RankonCustomSort sets the row order.
        rankGrid.hideInactive = true;
        rankGrid.onCustomSort = RankonCustomSort;
        // All sub-panels start hidden; OpenPanel and the match-end handler decide which become
        // visible.
        Go_Account.SetActive(false);
        Go_RankingList.SetActive(false);

        Go_SuccessiveKill.SetActive(false);
        Go_PereonalInformation.SetActive(false);
        situation.gameObject.SetActive(false);
        // These four personal labels get their text from code (ResetUI, SetUICamp,
        // SetUICampScore), so their MiracleSurfaceLanguage components are removed.
        Destroy(Label_FractionNum.GetComponent<MiracleSurfaceLanguage>());
        Destroy(Label_RankingNum.GetComponent<MiracleSurfaceLanguage>());
        Destroy(Label_EnemyInformation.GetComponent<MiracleSurfaceLanguage>());
        Destroy(Label_ArmyInformation.GetComponent<MiracleSurfaceLanguage>());
    }
    public int RankonCustomSort(Transform x, Transform y)
    {
        // Orders grid rows by their GameObject names, compared as numbers when both are numeric.
        int a, b;
        // SetUICamp names rows "1", "2", ... so the numeric compare keeps "10" after "9", where a
        // string compare would put "10" before "2"; names that are not numbers fall back to string
        // order.
        if (int.TryParse(x.name, out a) && int.TryParse(y.name, out b)) return a.CompareTo(b);
        return x.name.CompareTo(y.name);
    }

    /// <summary>
    /// 點擊離開按鈕
    /// </summary> 
    public void OnClick_Btn_Leave(GameObject go)
    {
        // The prize request goes out before the exit confirmation and close; SendGainPrizeReq's
        // flag stops a second send if WaitClose fires later.
        SendGainPrizeReq();

        MiracleUIGameUI gameUI = MiracleGameManager.Instance.GameUI;
        // Each link is checked because the game UI or its exit helper may be absent; without them
        // the panel still closes.
        if (gameUI != null && gameUI.m_UIFunction != null && gameUI.m_UIFunction.m_exitInstance != null)
        {
            gameUI.m_UIFunction.m_exitInstance.ConfirmExit();
        }
        Close();
    }
    public void SendGainPrizeReq()
    {

        // Limits the request to once per match; the flag is cleared again only by ResetUI and the
        // match-end handler.
        if (isSendGianReq) return;
        isSendGianReq = true;
        CmdPVPInstanceGainPrizeReq req = new CmdPVPInstanceGainPrizeReq();
        req.insInfoId = Singleton<MiraclePVPInstanceMessage>.Instance.insInfoId;
        DebugUtil.LogError("囚禁之岛领取奖励副本ID：" + req.insInfoId);
        // The request is serialized to bytes through the PVP instance message helper and sent
        // through the shared network client.
        byte[] b = Message<PVPInstanceMessage>.Instance.GetData<CmdPVPInstanceGainPrizeReq>(req);
        Net.NetClient.Instance.SendData(b, true);
    }
    /// <summary>
    /// 點擊關閉排行榜按鈕
    /// </summary> 
    public void OnClick_Btn_RankingListBtn_Close(GameObject go)
    {
        Go_RankingList.SetActive(false);
    }
    /// <summary>
    /// 點擊戰鬥紀錄按鈕
    /// </summary> 
    public void OnClick_Btn_Label_BattleRanking(GameObject go)
    {

        // The list is shown first because SetUICamp builds and fills ranking rows only while
        // Go_RankingList is active.
        Go_RankingList.SetActive(true);
        SetUICamp();
    }
    public IEnumerator WaitClose(int quitTime)
    {
        // Fires two seconds before the server-given quit time, e.g. a quitTime of 10 waits 8
        // seconds, so the prize request and close happen before the instance ends.
        yield return new WaitForSeconds(quitTime - 2);
        // If the panel was already hidden, for example by the leave button, nothing more is sent.
        if (this.gameObject.activeSelf)
        {
            SendGainPrizeReq();
            Close();
        }
    }
    public void ResetUI()
    {
        // Clears per-match state so a reopened panel shows no scores from an earlier match; row
        // objects stay in rankList for reuse and are only hidden.
        situation.gameObject.SetActive(false);
        isSendGianReq = false;
        camp5Campscore = 0;
        camp6Campscore = 0;
        camp5Rolescore = 0;
        camp6Rolescore = 0;
        Label_FractionNum.text = zeroChar;
        Label_RankingNum.text = zeroChar;
        Label_EnemyInformation.text = zeroChar;
        Label_ArmyInformation.text = zeroChar;
        for (int i = 0; i < rankList.Count; i++)
        {
            rankList[i].gameObject.SetActive(false);
        }
    }
    public void Close()
    {
        // Asks the game UI to close this panel when one exists, then hides the item info popup.
        if (null != MiracleGameManager.Instance.GameUI)
        {
            MiracleGameManager.Instance.GameUI.CloseImprisonedIsland();
        }
        OnClose_Item(null);
    }
    #region 事件處理
    public void OnCmdPVPInstance_UpdateEndEvt(object sender, MiracleCmdPVPInstance_UpdateEndEvt evt)
    {
        //<color=#cc5540>[ {0} ]擊殺了[ {1} ]</color>
        int index = 5157;
        string str = "";
        switch (evt.pVPInstanceKillLevel)
        {
            case MiracleEnumType.PVPInstanceKillLevel.Level3: index = 5157; break;
            case MiracleEnumType.PVPInstanceKillLevel.Level6: index = 5158; break;
            case MiracleEnumType.PVPInstanceKillLevel.Level10: index = 5159; break;
        }
        str = Singleton<MiracleLanguageManager>.Instance.GetText(index, Singleton<ToolHelper>.Instance.ConvertByteToString(evt.serverroleId0.name), Singleton<ToolHelper>.Instance.ConvertByteToString(evt.serverroleId1.name));
        DebugUtil.LogError(str);
        MiracleUIManager.Instance.OpenErrorTips(str, true, false);
        // serverroleId1 fills the second slot of the text, the killed player; when that is the
        // local hero, their streak counter is hidden.
        if (evt.serverroleId1.roleId == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
        {
            Go_SuccessiveKill.SetActive(false);
        }

    }
    public void OnCmdPVPInstance_UpdateCurRolemaxComKillCountEvt(object sender, MiracleCmdPVPInstance_UpdateCurRolemaxComKillCountEvt evt)
    {
        // Streaks show from two kills up; a count of 0 or 1 hides the counter and leaves the old
        // number in the label.
        Go_SuccessiveKill.SetActive(evt.roleInfo.comKillCount > 1);
        if (evt.roleInfo.comKillCount > 1)
        {
            Label_SuccessiveKillNum.text = evt.roleInfo.comKillCount.ToString();
        }
    }
    public void OnCmdPVPInstance_UpdatecomKillCountEvt(object sender, MiracleCmdPVPInstance_UpdatecomKillCountEvt evt)
    {
        // Only the exact counts 3 and 6 and any count of 10 or more are announced; 4, 5, 7, 8 and
        // 9 show nothing, and each kill past 10 repeats the 10-kill message.
        if (evt.roleInfo.comKillCount == 3)
        {
            //<color=#cc5540>[ {0} ]连斩3次，再加30点积分</color>
            string str1 = Singleton<MiracleLanguageManager>.Instance.GetText(5154, Singleton<ToolHelper>.Instance.ConvertByteToString(evt.roleInfo.name));
            DebugUtil.LogError(str1);
            MiracleUIManager.Instance.OpenErrorTips(str1, true, false);
        }
        else if (evt.roleInfo.comKillCount == 6)
        {
            //<color=#cc5540>[ {0} ]连斩6次，再加60点积分</color>
            string str2 = Singleton<MiracleLanguageManager>.Instance.GetText(5155, Singleton<ToolHelper>.Instance.ConvertByteToString(evt.roleInfo.name));
            DebugUtil.LogError(str2);
            MiracleUIManager.Instance.OpenErrorTips(str2, true, false);
        }
        else if (evt.roleInfo.comKillCount >= 10)
        {
            //<color=#cc5540>[ {0} ]连斩10次，再加90点积分</color>
            string str3 = Singleton<MiracleLanguageManager>.Instance.GetText(5156, Singleton<ToolHelper>.Instance.ConvertByteToString(evt.roleInfo.name));
            DebugUtil.LogError(str3);
            MiracleUIManager.Instance.OpenErrorTips(str3, true, false);
        }
    }
    public void OnCmdPVPInstance_EndNtfEvt(object sender, MiracleCmdPVPInstance_EndNtfEvt evt)
    {
        // Clearing the flag lets this match's prize request be sent once, by either the leave
        // button or WaitClose.
        isSendGianReq = false;
        Go_Account.SetActive(true);
        Go_RankingList.SetActive(false);
        StartCoroutine(WaitClose(evt.quitTime));
        // Rows, labels and reward slots are reset first, so old data stays hidden when roleInfos
        // is null.
        for (int i = 0; i < Label_KillerRankingList.Count; i++)
        {
            Label_KillerRankingList[i].SetActive(false);
        }
        for (int i = 0; i < Label_CumulativeFractionList.Count; i++)
        {
            Label_CumulativeFractionList[i].SetActive(false);
        }
        Label_KillerNum.text = zeroChar;
        Label_IndividualScore.text = zeroChar;
        Label_FractionRankingNum.text = zeroChar;
        Label_KillerRankingNum.text = zeroChar;
        go_VictoryRewardItem.SetActive(false);
        go_FractionRewardItem.SetActive(false);


        if (null != Singleton<MiraclePVPInstanceMessage>.Instance.roleInfos)
        {
            List<PVPRoleInfo> roleInfo = Singleton<MiraclePVPInstanceMessage>.Instance.roleInfos;
            int InfoCount = roleInfo.Count;
            PVPRoleInfo curRoleInfo = GetRoleInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID);
            // A win needs the result to equal the hero's camp and be 5 or 6; e.g. result 6 with
            // hero camp 6 wins, while any other result value is a loss for every player.
            bool isWin = (evt.ntf.result == curRoleInfo.camp && (evt.ntf.result == 5 || evt.ntf.result == 6));

            string resName = isWin ? "ui_wininglogo" : "ui_failurelogo";
            // The logo loads asynchronously; the callback checks this != null because the panel
            // may be destroyed before it runs, and in that case it releases the bundle instead of
            // using the texture.
            MiracleResourceManager.Instance.LoadAssetBundle(resName, MiracleEnumType.TargetType.TEXTURE, typeof(Texture), delegate(UnityEngine.Object asset)
            {
                if (this != null)
                {
                    Texture t2d = (Texture)asset;
                    if (t2d != null)
                    {
                        AccountLogo.mainTexture = t2d;
                    }
                    else
                    {
                        Debug.LogError(string.Format("cant find npc icon in Resources/Texture/{0}.png", resName));
                    }
                }
                else
                {
                    MiracleResourceManager.Instance.RemoveLoadAssetBundle(resName, MiracleEnumType.TargetType.TEXTURE, false);
                }
            });

            // Both sorts reorder the shared list in place, so each rank is read right after its
            // own sort: selfRank is the score rank, and killRank, read after SortByKillNum, is the
            // kill-count rank. The list stays in kill order afterwards.
            SortByScore();
            int selfRank = GetRank(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID);
            // Rows past the number of players stay hidden; e.g. 5 rows and 3 players fill rows 0
            // to 2 with name and score.
            for (int i = 0; i < Label_KillerRankingList.Count; i++)
            {
                if (i < InfoCount)
                {
                    PVPRoleInfo info = Singleton<MiraclePVPInstanceMessage>.Instance.roleInfos[i];
                    Label_KillerRankingList[i].transform.FindChild("Label_KillerRanking1Name").GetComponent<UILabel>().text = Singleton<ToolHelper>.Instance.ConvertByteToString(info.name);
                    Label_KillerRankingList[i].transform.FindChild("Label_KillerRanking1Num").GetComponent<UILabel>().text = info.score.ToString();
                    Label_KillerRankingList[i].SetActive(true);
                }
                else
                {
                    Label_KillerRankingList[i].SetActive(false);
                }
            }
            SortByKillNum();
            int killRank = GetRank(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID);
            // Same pattern over the list now in kill order, showing each player's kill count.
            for (int i = 0; i < Label_CumulativeFractionList.Count; i++)
            {
                if (i < InfoCount)
                {
                    PVPRoleInfo info = Singleton<MiraclePVPInstanceMessage>.Instance.roleInfos[i];
                    Label_CumulativeFractionList[i].transform.FindChild("Label_CumulativeFraction1Name").GetComponent<UILabel>().text = Singleton<ToolHelper>.Instance.ConvertByteToString(info.name);
                    Label_CumulativeFractionList[i].transform.FindChild("Label_CumulativeFraction1Num").GetComponent<UILabel>().text = info.killCount.ToString();
                    Label_CumulativeFractionList[i].SetActive(true);
                }
                else
                {
                    Label_CumulativeFractionList[i].SetActive(false);
                }
            }

            Label_KillerNum.text = curRoleInfo.killCount.ToString();
            Label_IndividualScore.text = curRoleInfo.score.ToString();
            // selfRank, the score position, goes to Label_FractionRankingNum, and killRank to
            // Label_KillerRankingNum.
            Label_FractionRankingNum.text = selfRank.ToString();
            Label_KillerRankingNum.text = killRank.ToString();

            // The reward title uses the same isWin as the logo.
            Label_VictoryRewardTitle.text = Singleton<MiracleLanguageManager>.Instance.GetText(isWin ? 5173 : 5174);
            // Only the first entry of each reward list is shown; an empty list leaves its slot
            // hidden.
            if (evt.ntf.items.Count > 0)
            {
                go_VictoryRewardItem.SetActive(true);
                SetItemData(evt.ntf.items[0], go_VictoryRewardItem);
            }
            else
            {
                go_VictoryRewardItem.SetActive(false);
            }
            if (evt.ntf.rankItems.Count > 0)
            {
                go_FractionRewardItem.SetActive(true);
                SetItemData(evt.ntf.rankItems[0], go_FractionRewardItem);
            }
            else
            {
                go_FractionRewardItem.SetActive(false);
            }
        }

    }

    public void SetItemData(PVPItemInfo pvpItemInfo, GameObject item)
    {
        // An id with no ItemInfo entry hides the slot and leaves its name unchanged, so an
        // inactive slot takes no clicks.
        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo((int)pvpItemInfo.infoId);
        if (itemInfo == null)
        {
            item.SetActive(false);
            return;

        }
        // The name carries the id for OnClick_Item, which parses it with int.Parse.
        item.name = pvpItemInfo.infoId.ToString();

        UISprite Sprite_Icon_Frame = item.transform.FindChild("Quality").GetComponent<UISprite>();
        UISprite sprite_Icon = item.transform.FindChild("Icon").GetComponent<UISprite>();
        UILabel Label_Num = item.transform.FindChild("Label").GetComponent<UILabel>();
        //设置图标
        string iconAtlas = string.Empty;
        // atlasType picks the sprite atlas; values outside 0 to 3 fall back to ICONAtlas.
        switch (itemInfo.atlasType)
        {
            case 0:
                iconAtlas = "ICONAtlas";
                break;
            case 1:
                iconAtlas = "PetsUIAtlas";
                break;
            case 2:
                iconAtlas = "EquipICONAtlas";
                break;
            case 3:
                iconAtlas = "MagicChapterAtlas";
                break;
            default:
                iconAtlas = "ICONAtlas";
                break;
        }
        // The atlas arrives through a callback, so the icon sprite may be set after this method
        // returns.
        Singleton<MiracleAtlas>.Instance.GetUIAtlas(iconAtlas, delegate(UIAtlas atlas)
        {
            sprite_Icon.atlas = atlas;
            sprite_Icon.spriteName = itemInfo.icon;
        });

        //宠物锁
        if (sprite_Icon.transform.FindChild("UI_PetLock") != null)
        {
            // The optional UI_PetLock child is shown only for atlasType 1 items.
            sprite_Icon.transform.FindChild("UI_PetLock").gameObject.SetActive(itemInfo.atlasType == 1 ? true : false);
        }

        Label_Num.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp((int)pvpItemInfo.infoId, (int)pvpItemInfo.num);

        Singleton<ToolHelper>.Instance.SetItemStaticQulity(itemInfo.color, Sprite_Icon_Frame, null);
    }
    public void OnCmdPVPInstance_UpdateRoleInfoNtfEvt(object sender, MiracleCmdPVPInstance_UpdateRoleInfoNtfEvt evt)
    {
        // Sorting by score first makes SetUICamp's row numbers and the hero's rank follow score
        // order.
        SortByScore();
        SetUICamp();
    }
    public void OnCmdPVPInstance_UpdateTargetNtfEvt(object sender, MiracleCmdPVPInstance_UpdateTargetNtfEvt evt)
    {
        // Needs at least two entries: infos[0] is stored as camp 5's score and infos[1] as camp
        // 6's; a shorter list is ignored and the previous values stay.
        if (evt.ntf.infos.Count > 1)
        {
            camp5Campscore = evt.ntf.infos[0];
            camp6Campscore = evt.ntf.infos[1];
            SetUICampScore();
        }
    }
    #endregion
    /// <summary>
    /// Walks roleInfos once in its current order, refreshing ranking rows only while the list is
    /// visible, picking out the hero's score and summing scores per camp, then updates the personal
    /// labels and camp totals.
    /// </summary>
    public void SetUICamp()
    {
        int _camp5score = 0;
        int _camp6score = 0;
        int heroScore = 0;
        //标题信息结算
        List<PVPRoleInfo> roleList = Singleton<MiraclePVPInstanceMessage>.Instance.roleInfos;
        if (null != roleList && roleList.Count > 0)
        {
            int InfoCount = roleList.Count;
            MiracleUIImprisonedIslandRankListItem tmpItem = null;
            for (int i = 0; i < InfoCount; i++)
            {
                PVPRoleInfo info = Singleton<MiraclePVPInstanceMessage>.Instance.roleInfos[i];
                //已经打开了界面才刷新这些数据
                if (Go_RankingList.activeSelf)
                {
                    // Rows are reused by index; a new row is cloned from the hidden template only
                    // once the player list is longer than rankList.
                    if (i < rankList.Count)
                    {
                        tmpItem = rankList[i];
                    }
                    else
                    {
                        GameObject item = NGUITools.AddChild(rankGrid.gameObject, prefab_RankingListItem);
                        // Each clone gets a 180-degree Y rotation, and the UIDragScrollView added
                        // below lets dragging a row scroll rankScroll.
                        item.transform.localRotation = Quaternion.Euler(0, 180, 0);
                        tmpItem = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIImprisonedIslandRankListItem>(item);
                        // Naming rows by creation order ("1", "2", ...) matches RankonCustomSort,
                        // so the grid lays rows out in list order.
                        tmpItem.name = (rankList.Count + 1).ToString();
                        rankList.Add(tmpItem);
                        Singleton<ToolHelper>.Instance.GetComponentNeed<UIDragScrollView>(item);
                    }

                    // The shown rank is i + 1, the player's position in roleInfos as currently
                    // sorted.
                    tmpItem.SetInfo(i + 1, info);
                    tmpItem.gameObject.SetActive(true);
                }

                //统计自身信息
                if (info.roleId == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
                {
                    heroScore = info.score;
                }
                // Players in camps other than 5 and 6 count toward neither total.
                if (info.camp == 5)
                {
                    _camp5score += info.score;
                }
                else if (info.camp == 6)
                {
                    _camp6score += info.score;
                }
            }

            //刷新积分排行榜
            if (Go_RankingList.activeSelf)
            {
                // Rows left over from a longer earlier list are hidden; Reposition then closes the
                // gaps and ResetPosition moves the scroll view back to its start.
                for (int i = InfoCount; i < rankList.Count; i++)
                {
                    rankList[i].gameObject.SetActive(false);
                }
                rankGrid.Reposition();
                rankScroll.ResetPosition();
            }
        }
        // GetRank gives 0 only when roleInfos is null or empty, which shows zeroChar.
        int selfRank = GetRank(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID);
        Label_RankingNum.text = selfRank == 0 ? zeroChar : selfRank.ToString();
        Label_FractionNum.text = heroScore == 0 ? zeroChar : heroScore.ToString();
        // The sums are cast to uint for SetUICampScore, which adds them to the server camp scores.
        camp5Rolescore = (uint)_camp5score;
        camp6Rolescore = (uint)_camp6score;
        SetUICampScore();
    }

    public void SetUICampScore()
    {
        uint myScore = 0;
        uint enemyScore = 0;
        // A hero in camp 5 takes camp 5 as its own side; any other camp value is treated as camp
        // 6.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.camp == 5)
        {
            // Each total is server camp score plus summed player scores; e.g. for a camp 6 hero,
            // camp6 80 + 70 = 150 as own score against camp5 100 + 40 = 140.
            myScore = camp5Campscore + camp5Rolescore;
            enemyScore = camp6Campscore + camp6Rolescore;
            sprite_Sprite03.spriteName = Singleton<ToolHelper>.Instance.GetCampIcon(5);
            sprite_Sprite04.spriteName = Singleton<ToolHelper>.Instance.GetCampIcon(6);
        }
        else
        {
            myScore = camp6Campscore + camp6Rolescore;
            enemyScore = camp5Campscore + camp5Rolescore;
            sprite_Sprite03.spriteName = Singleton<ToolHelper>.Instance.GetCampIcon(6);
            sprite_Sprite04.spriteName = Singleton<ToolHelper>.Instance.GetCampIcon(5);
        }

        // Label_EnemyInformation receives the hero's own total and Label_ArmyInformation the other
        // camp's, matching the icons set on sprite_Sprite03 and sprite_Sprite04 above.
        Label_EnemyInformation.text = myScore == 0 ? zeroChar : myScore.ToString();
        Label_ArmyInformation.text = enemyScore == 0 ? zeroChar : enemyScore.ToString();

    }
    /// <summary>
    /// 按分数积分排行榜
    /// </summary>
    public void SortByScore()
    {
        // A null or empty list is left as it is.
        if (null != Singleton<MiraclePVPInstanceMessage>.Instance.roleInfos && Singleton<MiraclePVPInstanceMessage>.Instance.roleInfos.Count > 0)
        {
            Singleton<MiraclePVPInstanceMessage>.Instance.roleInfos.Sort(
                (PVPRoleInfo p1, PVPRoleInfo p2) =>
                {
                    // Descending by score, then kill count, then best streak, then role id; the
                    // final roleId test gives distinct players a fixed order, so tied players
                    // always come out the same way.
                    if (p1.score > p2.score) return -1;
                    else if (p1.score < p2.score) return 1;
                    else if (p1.killCount > p2.killCount) return -1;
                    else if (p1.killCount < p2.killCount) return 1;
                    else if (p1.maxComKillCount > p2.maxComKillCount) return -1;
                    else if (p1.maxComKillCount < p2.maxComKillCount) return 1;
                    else if (p1.roleId > p2.roleId) return -1;
                    else if (p1.roleId < p2.roleId) return 1;
                    else return 0;
                });
        }
    }
    /// <summary>
    /// 按斩杀数排行榜
    /// </summary>
    public void SortByKillNum()
    {
        if (null != Singleton<MiraclePVPInstanceMessage>.Instance.roleInfos && Singleton<MiraclePVPInstanceMessage>.Instance.roleInfos.Count > 0)
        {
            Singleton<MiraclePVPInstanceMessage>.Instance.roleInfos.Sort(
                (PVPRoleInfo p1, PVPRoleInfo p2) =>
                {
                    // Same chain with kill count first and score second.
                    if (p1.killCount > p2.killCount) return -1;
                    else if (p1.killCount < p2.killCount) return 1;
                    else if (p1.score > p2.score) return -1;
                    else if (p1.score < p2.score) return 1;
                    else if (p1.maxComKillCount > p2.maxComKillCount) return -1;
                    else if (p1.maxComKillCount < p2.maxComKillCount) return 1;
                    else if (p1.roleId > p2.roleId) return -1;
                    else if (p1.roleId < p2.roleId) return 1;
                    else return 0;
                });
        }
    }
    /// <summary>
    /// Returns the 1-based position in roleInfos as it is currently sorted; a role missing from a
    /// non-empty list gets Count, the last place (e.g. 5 players gives 5), and a null or empty list
    /// gives 0.
    /// </summary>
    public int GetRank(ulong roleId)
    {
        if (null != Singleton<MiraclePVPInstanceMessage>.Instance.roleInfos && Singleton<MiraclePVPInstanceMessage>.Instance.roleInfos.Count > 0)
        {
            for (int i = 0; i < Singleton<MiraclePVPInstanceMessage>.Instance.roleInfos.Count; i++)
            {
                if (Singleton<MiraclePVPInstanceMessage>.Instance.roleInfos[i].roleId == roleId) return i + 1;
            }
            return Singleton<MiraclePVPInstanceMessage>.Instance.roleInfos.Count;
        }
        return 0;
    }

    /// <summary>
    /// Linear search by role id; returns null when the list is null, empty or lacks the role.
    /// </summary>
    public PVPRoleInfo GetRoleInfo(ulong roleId)
    {
        if (null != Singleton<MiraclePVPInstanceMessage>.Instance.roleInfos && Singleton<MiraclePVPInstanceMessage>.Instance.roleInfos.Count > 0)
        {
            for (int i = 0; i < Singleton<MiraclePVPInstanceMessage>.Instance.roleInfos.Count; i++)
            {
                if (Singleton<MiraclePVPInstanceMessage>.Instance.roleInfos[i].roleId == roleId) return Singleton<MiraclePVPInstanceMessage>.Instance.roleInfos[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 設置信息
    /// </summary> 
    /// <param name="state">0:個人戰功畫面 1:結算畫面</param>
    public void OpenPanel(int state)
    {
        // Init runs once only, so this call matters only when OpenPanel comes before Awake.
        Init();
        ResetUI();
        // State 0 shows the personal panel; any other value hides the account, ranking and streak
        // panels and leaves the personal panel as it was, since the account panel is shown by the
        // match-end notification.
        switch (state)
        {
            case 0://個人戰功
                Go_PereonalInformation.SetActive(true);
                Go_Account.SetActive(false);
                Go_RankingList.SetActive(false);
                Go_SuccessiveKill.SetActive(false);
                break;
            default:
                Go_Account.SetActive(false);
                Go_RankingList.SetActive(false);
                Go_SuccessiveKill.SetActive(false);
                break;
        }
        // Refreshes the labels from whatever roleInfos holds now, in its current order.
        SetUICamp();
    }

    public void OnClick_Item(GameObject go)
    {
        // The clicked object's name must be a numeric item id, as SetItemData sets it; int.Parse
        // throws on any other name.
        int itemId = int.Parse(go.name);
        // Item details are filled in the callback once the item info panel is shown.
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, (m_BoxInfo) =>
        {
            ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(itemId);
            m_BoxInfo.consumInfoBox.ShowBagConsumInfo(info, Vector3.zero);
        });
    }
    public void OnClose_Item(GameObject go)
    {
        // The argument is not used, so Close can pass null.
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIItemInfo);
    }
}
