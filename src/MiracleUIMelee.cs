/*
 * Drives the in-battle panel of the melee mode. On Awake it binds its child widgets by path, and
 * while enabled it listens for the instance's end and kill notifications. Each kill notification
 * sorts the shared roleKillNumList by kill count, highest first, then finds the online hero's rank
 * and kill count and stores them in MiracleMeleeInstanceMessage. If the ranking list is open, it
 * also redraws the rows. SetUILeft then copies those shared counters into the labels. Ranking rows
 * are pooled in rankList, cloned from a hidden template node, and reused on every redraw.
 */
using UnityEngine;
using System.Collections.Generic;
using Proto;

/// <summary>
/// 乱天下界面
/// </summary>
public class MiracleUIMelee : MonoBehaviour
{
    /// <summary>
    /// Guards Init, so Awake and OpenPanel can both call it and the widgets are bound only once.
    /// </summary>
    public bool isInit = false;
    /// <summary>
    /// Refetched from infoId each time the panel is enabled, so it follows the current instance.
    /// </summary>
    public MeleeInstanceInfo instanceInfo;
    public GameObject RankingList; //界面 排行榜
    public GameObject PereonalInformation; //界面 个人信息
    public UILabel Label_FractionNum; //分数
    public UILabel Label_RankingNum; //排名
    public UILabel Label_BattleRanking; //战斗排行
    public GameObject prefab_RankingNode; //排行预设
    public GameObject Btn_Close_rank; //排行界面关闭
    /// <summary>
    /// A click on this area closes the ranking list, the same as the close button.
    /// </summary>
    public GameObject rank_UI_Shelter;
    public UILabel rank_Label_Rank;
    public UIGrid rankGrid;

    public void Awake()
    {
        Init();
    }

    public void Start()
    {
        UIEventListener.Get(Label_BattleRanking.gameObject).onClick = OnClick_Label_BattleRanking;
        UIEventListener.Get(this.Btn_Close_rank).onClick = OnClick_Btn_Close_rank;
        UIEventListener.Get(this.rank_UI_Shelter).onClick = OnClick_Btn_Close_rank;
        MiracleResourceManager.Instance.LoadUIAssetBundle(MiracleEnumType.UIType.UIMeleeAccount.ToString(), MiracleEnumType.TargetType.UI, typeof(GameObject), (Object asset) =>
        {

        });
    }

    public void OnEnable()
    {
        instanceInfo = InfoMgr<MeleeInstanceInfo>.Instance.GetInfo(Singleton<MiracleMeleeInstanceMessage>.Instance.infoId);
        // Each Register here is matched by an Unregister of the same type in OnDisable, so the
        // handlers run only while the panel is active.
        MiracleEventCenter.Instance.Register<MiracleCmdMeleeInstance_EndNtfEvt>(OnMiracleCmdMeleeInstance_EndNtfEvt);
        MiracleEventCenter.Instance.Register<MiracleCmdMeleeInstance_KillNtfEvt>(OnMiracleCmdMeleeInstance_KillNtfEvt);
        MiracleEventCenter.Instance.Register<MiracleCmdMeleeInstance_RewardGetResEvt>(OnMiracleCmdMeleeInstance_RewardGetResEvt);
    }

    public void OnDisable()
    {
        MiracleEventCenter.Instance.Unregister<MiracleCmdMeleeInstance_EndNtfEvt>(OnMiracleCmdMeleeInstance_EndNtfEvt);
        MiracleEventCenter.Instance.Unregister<MiracleCmdMeleeInstance_KillNtfEvt>(OnMiracleCmdMeleeInstance_KillNtfEvt);
        MiracleEventCenter.Instance.Unregister<MiracleCmdMeleeInstance_RewardGetResEvt>(OnMiracleCmdMeleeInstance_RewardGetResEvt);
    }

    /// <summary>
    /// 初始化界面
    /// </summary>
    public void Init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        Transform mSel = transform;
        RankingList = mSel.FindChild("RankingList").gameObject;
        PereonalInformation = mSel.FindChild("PereonalInformation").gameObject;
        Label_FractionNum = mSel.FindChild("PereonalInformation/Label_Fraction/Label_FractionNum").GetComponent<UILabel>();
        Label_RankingNum = mSel.FindChild("PereonalInformation/Label_Ranking/Label_RankingNum").GetComponent<UILabel>();
        Label_BattleRanking = mSel.FindChild("PereonalInformation/Label_BattleRanking").GetComponent<UILabel>();
        Btn_Close_rank = mSel.FindChild("RankingList/Btn_Close").gameObject;
        // Serves as the template row. Rows are cloned from it with NGUITools.AddChild.
        prefab_RankingNode = mSel.FindChild("RankingList/rankScroll/rankGrid/RankingNode").gameObject;
        rankGrid = mSel.FindChild("RankingList/rankScroll/rankGrid").GetComponent<UIGrid>();
        rank_UI_Shelter = mSel.FindChild("RankingList/UI_Shelter").gameObject;
        rank_Label_Rank = mSel.FindChild("RankingList/RankingListBG/Label_Rank/Label").GetComponent<UILabel>();
        // The template is hidden and moved out of rankGrid, so Reposition does not lay it out as a
        // visible row.
        prefab_RankingNode.gameObject.SetActive(false);
        prefab_RankingNode.transform.parent = base.transform;
    }

    public void OnClick_Btn_Close_rank(GameObject go)
    {
        RankingList.gameObject.SetActive(false);
        // Turns the ranking label's collider back on so the list can be opened again. Opening the
        // list turns it off.
        Singleton<ToolHelper>.Instance.GetComponentNeed<BoxCollider>(this.Label_BattleRanking.gameObject).enabled = true;
    }

    public List<MiracleUIMeleeRankListItem> rankList = new List<MiracleUIMeleeRankListItem>(); //排行列表 实例列表
    /// <summary>
    /// Draws rows in the current order of roleKillNumList, which is the order left by the last kill
    /// notification's sort. Row i shows rank i+1.
    /// </summary>
    public void OnClick_Label_BattleRanking(GameObject go)
    {
        RankingList.gameObject.SetActive(true);
        Singleton<ToolHelper>.Instance.GetComponentNeed<BoxCollider>(this.Label_BattleRanking.gameObject).enabled = false;
        CmdMeleeInstanceKillNtf rank = null;
        int countt = Singleton<MiracleMeleeInstanceMessage>.Instance.roleKillNumList.Count;
        for (int i = 0; i < countt; ++i)
        {
            rank = Singleton<MiracleMeleeInstanceMessage>.Instance.roleKillNumList[i];
            if (rank != null)
            {
                MiracleUIMeleeRankListItem item = null;
                // The pool grows only when the index passes its size. Existing rows are reused.
                if (rankList.Count <= i)
                {
                    item = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIMeleeRankListItem>(
                        NGUITools.AddChild(rankGrid.gameObject, prefab_RankingNode));
                    item.transform.localRotation = Quaternion.Euler(0, 180, 0);
                    // Init binds the row's labels. It must run before SetUI, which writes to them.
                    item.Init();
                    rankList.Add(item);
                }
                else
                {
                    item = rankList[i];
                }
                item.gameObject.SetActive(true);
                item.SetUI(i + 1, Singleton<ToolHelper>.Instance.ConvertByteToString(rank.roleName), rank.occupation, rank.num);
            }
            else
            {
                // A null entry is logged, and no row is written for that index.
                DebugUtil.LogError(i + "为空");
            }
        }
        // Hides pooled rows beyond the current count. For example, 5 entries with 7 pooled rows
        // leaves rows 5 and 6 hidden.
        for (int i = countt; i < rankList.Count; ++i)
        {
            rankList[i].gameObject.SetActive(false);
        }
        // Layout is recomputed after rows are shown or hidden, so the visible rows close up.
        this.rankGrid.Reposition();
    }

    public void OnMiracleCmdMeleeInstance_EndNtfEvt(object sender, MiracleCmdMeleeInstance_EndNtfEvt evt)
    {
        // Only hides the list. The label collider is re-enabled later by ResetLeft through
        // OpenPanel(0).
        RankingList.SetActive(false);
    }

    public void OnMiracleCmdMeleeInstance_KillNtfEvt(object sender, MiracleCmdMeleeInstance_KillNtfEvt evt)
    {
        // Sorts by kill count, highest first. For example, counts [3, 7, 5] become [7, 5, 3].
        // Equal counts compare as 0, and List.Sort is not stable, so the order of tied players is
        // not fixed.
        Singleton<MiracleMeleeInstanceMessage>.Instance.roleKillNumList.Sort((p1, p2) => { return p1.num > p2.num ? -1 : (p1.num < p2.num ? 1 : 0); });
        int count = Singleton<MiracleMeleeInstanceMessage>.Instance.roleKillNumList.Count;
        // The counters are cleared before the scan. If the hero is not in the list, both stay 0
        // and SetUILeft shows text 976 instead of numbers.
        Singleton<MiracleMeleeInstanceMessage>.Instance.curRank = 0;
        Singleton<MiracleMeleeInstanceMessage>.Instance.curKillNum = 0;
        // When the list is open, one pass both redraws rows and finds the hero. When it is closed,
        // the pass only searches for the hero and stops at the first match.
        if (RankingList.activeSelf)
        {
            CmdMeleeInstanceKillNtf rank = null;
            for (int i = 0; i < count; ++i)
            {
                rank = Singleton<MiracleMeleeInstanceMessage>.Instance.roleKillNumList[i];
                if (rank != null)
                {
                    // The hero's rank is their position after sorting, plus one. For example, the
                    // third entry gives curRank 3. There is no break here, so every row still gets
                    // drawn.
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID == rank.roleId)
                    {
                        Singleton<MiracleMeleeInstanceMessage>.Instance.curKillNum = rank.num;
                        Singleton<MiracleMeleeInstanceMessage>.Instance.curRank = i + 1;
                    }
                    MiracleUIMeleeRankListItem item = null;
                    if (rankList.Count <= i)
                    {
                        item = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIMeleeRankListItem>(
                            NGUITools.AddChild(rankGrid.gameObject, prefab_RankingNode));
                        item.transform.localRotation = Quaternion.Euler(0, 180, 0);
                        item.Init();
                        rankList.Add(item);
                    }
                    else
                    {
                        item = rankList[i];
                    }
                    item.gameObject.SetActive(true);
                    item.SetUI(i + 1, Singleton<ToolHelper>.Instance.ConvertByteToString(rank.roleName), rank.occupation, rank.num);
                }
                else
                {
                    DebugUtil.LogError(i + "为空");
                }
            }
            for (int i = count; i < rankList.Count; ++i)
            {
                rankList[i].gameObject.SetActive(false);
            }
        }
        else
        {
            CmdMeleeInstanceKillNtf rank = null;
            for (int i = 0; i < count; ++i)
            {
                rank = Singleton<MiracleMeleeInstanceMessage>.Instance.roleKillNumList[i];
                if (rank != null)
                {
                    // This is the same hero match as above, done without drawing rows.
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID == Singleton<MiracleMeleeInstanceMessage>.Instance.roleKillNumList[i].roleId)
                    {
                        Singleton<MiracleMeleeInstanceMessage>.Instance.curKillNum = Singleton<MiracleMeleeInstanceMessage>.Instance.roleKillNumList[i].num;
                        Singleton<MiracleMeleeInstanceMessage>.Instance.curRank = i + 1;
                        break;
                    }
                }
                else
                {
                    DebugUtil.LogError(i + "为空1");
                }
            }
        }
        // Runs in both branches. When the list is closed, it only re-lays out the current rows.
        this.rankGrid.Reposition();
        SetUILeft();
    }

    public void OnMiracleCmdMeleeInstance_RewardGetResEvt(object sender, MiracleCmdMeleeInstance_RewardGetResEvt evt)
    {
    }

    public void SetUILeft()
    {
        // A value of 0 means no rank or no kills yet, and it shows text 976 instead of "0". The
        // list header repeats the same rank text.
        Label_RankingNum.text = Singleton<MiracleMeleeInstanceMessage>.Instance.curRank == 0 ?
            Singleton<MiracleLanguageManager>.Instance.GetText(976) :
            Singleton<MiracleMeleeInstanceMessage>.Instance.curRank.ToString();
        Label_FractionNum.text = Singleton<MiracleMeleeInstanceMessage>.Instance.curKillNum == 0 ?
            Singleton<MiracleLanguageManager>.Instance.GetText(976) :
            Singleton<MiracleMeleeInstanceMessage>.Instance.curKillNum.ToString();
        rank_Label_Rank.text = Label_RankingNum.text;
    }

    /// <summary>
    /// Clears the shared counters but does not redraw the labels. OpenPanel calls SetUILeft right
    /// after this.
    /// </summary>
    public void ResetLeft()
    {
        Singleton<MiracleMeleeInstanceMessage>.Instance.curRank = 0;
        Singleton<MiracleMeleeInstanceMessage>.Instance.curKillNum = 0;
        Singleton<ToolHelper>.Instance.GetComponentNeed<BoxCollider>(this.Label_BattleRanking.gameObject).enabled = true;
    }

    public void OpenPanel(int index)
    {
        // Init runs first, so the fields are bound even if this is called before Awake.
        Init();
        switch (index)
        {
            // Index 0 resets the stats, hides the list and shows the personal panel. Any other
            // index only refreshes the labels.
            case 0:
                ResetLeft();
                RankingList.SetActive(false);
                PereonalInformation.SetActive(true);
                break;

            default:
                break;
        }
        SetUILeft();
    }
};
