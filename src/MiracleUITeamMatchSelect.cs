/*
 * Lets the player choose which team targets to match on and then start a match search. The left
 * column holds one category button per open team target, with an "all" entry first. The right
 * column holds the instance items of each category, kept in teamTypeDicItemObj under their left
 * button. The chosen targets live in MiracleTeamMessage's match set, where 0 stands for
 * select-all, and the check flags in the UI mirror that set. OnEnable rebuilds both columns
 * through RefershSearchTeam and then opens the "all" entry. Clicking a left button shows that
 * category's items, clicking an item toggles its target, and MatchBtn hides the panel and starts
 * the search.
 */
using System.Collections.Generic;

public class MiracleUITeamMatchSelect : UnityEngine.MonoBehaviour 
{
    /// <summary>
    /// Keyed by the left category item. Items of categories not being shown are moved under the
    /// panel root and deactivated, not destroyed, so this map is the only complete list of them.
    /// </summary>
    public Dictionary<UnityEngine.GameObject, List<MiracleUITeamTargetInfo>> teamTypeDicItemObj = new Dictionary<UnityEngine.GameObject, List<MiracleUITeamTargetInfo>>();

    public MiracleUITeam uiTeam;
    public UnityEngine.Transform LeftGridTrans;
    public UIGrid LeftUIGrid;
    public UIScrollView scrollView_intanceList;
    public UnityEngine.GameObject prefab_btn_Left;
    public UnityEngine.GameObject prefab_btn_LeftItem;
    public UnityEngine.Transform RightGridTrans;
    public UIGrid RightUIGrid;
    public UIPanel RightUIPanel;

    public UnityEngine.GameObject AllSelectBtn;
    public UnityEngine.GameObject AllSelectSprite;
    public UnityEngine.GameObject MatchBtn;

    /// <summary>
    /// The left item of the "all" entry, opened at the end of each rebuild.
    /// </summary>
    private UnityEngine.GameObject _firstGo;

	void Awake () 
    {
        UnityEngine.Transform tran = this.transform;

        LeftGridTrans = tran.FindChild("Left/EventBG/Grid");
        LeftUIGrid = LeftGridTrans.GetComponent<UIGrid>();
        scrollView_intanceList = tran.FindChild("Left/EventBG").GetComponent<UIScrollView>();
        // Both templates are found inside the grids, deactivated and moved to the panel root. This
        // keeps the grids from laying them out and keeps DestroyChildren on the grids from
        // destroying them.
        prefab_btn_Left = tran.FindChild("Left/EventBG/Grid/UI_CommonLeftParBtn").gameObject;
        prefab_btn_Left.SetActive(false);
        prefab_btn_Left.transform.parent = tran;

        prefab_btn_LeftItem = this.transform.FindChild("Right/LevelList/Grid/Event01").gameObject;
        prefab_btn_LeftItem.SetActive(false);
        prefab_btn_LeftItem.transform.parent = tran;
        RightGridTrans = tran.FindChild("Right/LevelList/Grid");
        RightUIGrid = RightGridTrans.GetComponent<UIGrid>();
        RightUIPanel = tran.FindChild("Right/LevelList").GetComponent<UIPanel>();

        this.AllSelectBtn = tran.FindChild("BG/UI_Match").gameObject;
        this.AllSelectSprite = tran.FindChild("BG/UI_Match/Sprite").gameObject;
        this.MatchBtn = tran.FindChild("BG/Btn_Match").gameObject;
	}

    void OnEnable()
    { 
        // Assigned with = on every enable, so the handlers replace each other instead of stacking.
        UIEventListener.Get(this.AllSelectBtn).onClick = this.AllSelectBtn_Event;
        UIEventListener.Get(this.MatchBtn).onClick = this.MatchBtn_Event;

        RefershSearchTeam();
    }

    public void AllSelectBtn_Event(UnityEngine.GameObject go)
    {
        // The sprite's current state decides the direction. If it was off, 0 and every item's
        // targetId are added to the match set. If it was on, they are all removed.
        bool result = this.AllSelectSprite.activeInHierarchy;

        this.AllSelectSprite.SetActive(!result);

        if (!result)
        {
            Singleton<MiracleTeamMessage>.Instance.AddTargetMatch(0); ;
        }
        else
        {
            Singleton<MiracleTeamMessage>.Instance.RemoveTargetMatch(0);;
        }

        foreach (var kv in this.teamTypeDicItemObj)
        {
            for (int i = 0; i < kv.Value.Count; i++)
            {
                MiracleUITeamTargetInfo allTargetInfo = kv.Value[i];
                // Items without a flag are skipped entirely; neither their flag nor their match
                // entry changes.
                if (allTargetInfo.SelectFlagGo==null)
                {
                    continue;
                }
                allTargetInfo.SelectFlagGo.SetActive(!result);

                if (!result)
                {
                    Singleton<MiracleTeamMessage>.Instance.AddTargetMatch(allTargetInfo.targetId); ;
                }
                else
                {
                    Singleton<MiracleTeamMessage>.Instance.RemoveTargetMatch(allTargetInfo.targetId);;
                }
            }
        }

    }

    public void MatchBtn_Event(UnityEngine.GameObject go)
    {
        // The panel is hidden before the search starts. If TeamStartSearchMatch returns false, tip
        // 729 is shown.
        this.gameObject.SetActive(false);

        bool sucess = Singleton<MiracleTeamMessage>.Instance.TeamStartSearchMatch();

        if (!sucess)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(729), true);
        }
    }

    public void RefershSearchTeam()
    { 
        // Old items are destroyed through the map first, because the hidden ones sit under the
        // panel root, where DestroyChildren on the grids would not reach them.
        foreach (var kv in this.teamTypeDicItemObj)
        {
            foreach (MiracleUITeamTargetInfo row in kv.Value)
            {
                if (row != null)
                {
                    NGUITools.Destroy(row.gameObject);
                }
            }
        }
        NGUITools.DestroyChildren(LeftGridTrans);
        NGUITools.DestroyChildren(RightGridTrans);

        Dictionary<int, TeamTargetInfo> infos = InfoMgr<TeamTargetInfo>.Instance.InfoDic;
        List<int> targetKeys = new List<int>();
        Dictionary<int, TeamInstanceInfo> leftInfos = InfoMgr<TeamInstanceInfo>.Instance.InfoDic;
        // The "all" id is added first, so its button is the first left entry. Other targets are
        // added only when CheckTeamTargetOpen accepts their activeId.
        targetKeys.Add(Singleton<MiracleTeamMessage>.Instance.allTeamTargetId);

        foreach (var kv in infos)
        {
            if (Singleton<MiracleTeamMessage>.Instance.CheckTeamTargetOpen(kv.Value.activeId))
            {
                targetKeys.Add(kv.Key);
            }
        }

        // Cleared only after the old items are destroyed, because the loop above needs the map.
        this.teamTypeDicItemObj.Clear();

        foreach (int teamTargetId in targetKeys)
        {
            UnityEngine.GameObject LeftParGameObject = NGUITools.AddChild(this.LeftGridTrans.gameObject, prefab_btn_Left);

            LeftParGameObject.SetActive(true);
            UnityEngine.GameObject m_item = LeftParGameObject.transform.Find("Item").gameObject;
            UIEventListener.Get(m_item).onClick = this.OnClickRefershSearchTeam;

            // OnClickRefershSearchTeam reads this component from the clicked left item.
            MiracleUITeamTargetInfo targetInfo = Singleton<ToolHelper>.Instance.AddComponents<MiracleUITeamTargetInfo>(m_item);

            this.teamTypeDicItemObj.Add(m_item, new List<MiracleUITeamTargetInfo>());

            LeftParGameObject.transform.Find("Tween").gameObject.SetActive(false);
            m_item.transform.Find("UI_Bright").gameObject.SetActive(false);

            // No right items are built for the "all" entry. Because its allTeam is true, clicking
            // it shows every category's items.
            if (teamTargetId == Singleton<MiracleTeamMessage>.Instance.allTeamTargetId)
            {
                this._firstGo = m_item;
                targetInfo.teamInstanceId = 0;
                targetInfo.allTeam = true;

                m_item.transform.FindChild("Label").GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(739);
                m_item.transform.FindChild("UI_Bright/Label").GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(739);
            }
            else
            {
                // The key always exists, because targetKeys was filled from this same dictionary
                // apart from the "all" id.
                TeamTargetInfo teamType = infos[teamTargetId];

                if (teamType != null)
                {
                    m_item.transform.FindChild("Label").GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetText(teamType.lan);
                    m_item.transform.FindChild("UI_Bright/Label").GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetText(teamType.lan);
                    targetInfo.allTeam = false;
                    targetInfo.teamTargetInfo = teamType;
                    // A target whose activeId equals the hang-up id gets one item with no
                    // instance, placed before its instances.
                    if (teamType.activeId == this.uiTeam.hangUpId)
                    {
                        targetInfo.teamInstanceId = this.uiTeam.hangUpId;
                        this.AddTeamInstanceItem(m_item, teamType, null);
                    }

                    foreach (var kv1 in leftInfos)
                    {
                        // An instance is listed only when it belongs to this target, its lvMin is
                        // at most the hero's level, and its teamNum is at least 2. Example: a hero
                        // at level 35 does not see an instance with lvMin 40.
                        if (kv1.Value.activeId == teamType.activeId && kv1.Value.lvMin <= Singleton<MiracleHero>.Instance.OnLineHeroRole.level && kv1.Value.teamNum >= 2)
                        {
                            this.AddTeamInstanceItem(m_item, teamType, kv1.Value);
                        }
                    }
                }
            }
        }

        // Opens the "all" entry, so every built item is shown after a rebuild.
        OnClickRefershSearchTeam(this._firstGo);

        this.LeftUIGrid.enabled = true;
    }

    /// <summary>
    /// Builds one right-column item and registers it under m_item, so m_item must already be a key.
    /// The match id is the hang-up id when no instance is given and the target is the hang-up one;
    /// otherwise it is the instance id. Example: instance id 1203 gives targetId 1203.
    /// </summary>
    public UnityEngine.GameObject AddTeamInstanceItem(UnityEngine.GameObject m_item, TeamTargetInfo targetInfo, TeamInstanceInfo instanceInfo)
    {
        UnityEngine.GameObject RightParGameObject = NGUITools.AddChild(this.RightGridTrans.gameObject, this.prefab_btn_LeftItem);

        MiracleUITeamTargetInfo itemTargetInfo = Singleton<ToolHelper>.Instance.AddComponents<MiracleUITeamTargetInfo>(RightParGameObject);

        if (targetInfo!=null)
        {
            itemTargetInfo.teamTargetInfo = targetInfo;
        }       
        itemTargetInfo.teamInstanceInfo = instanceInfo;

        if (instanceInfo != null)
        {
            itemTargetInfo.teamInstanceId = instanceInfo.id;
        }

        //挂机目标
        if (itemTargetInfo.teamInstanceId == 0 && itemTargetInfo.teamTargetInfo != null && itemTargetInfo.teamTargetInfo.activeId == this.uiTeam.hangUpId)
        {
            itemTargetInfo.targetId = (uint)this.uiTeam.hangUpId;
        }
        else
        {
            itemTargetInfo.targetId = (uint)itemTargetInfo.teamInstanceId;
        }

        itemTargetInfo.SelectFlagGo = RightParGameObject.transform.Find("SelecetBG/Sprite").gameObject;

        RightParGameObject.SetActive(true);

        this.teamTypeDicItemObj[m_item].Add(itemTargetInfo);

        // Target 0 shows text 739. Other targets show the target name, followed by " (" + text
        // 1082 with the instance's lvMin + ")" when there is an instance.
        RightParGameObject.transform.FindChild("Label_Event").GetComponent<UILabel>().text = itemTargetInfo.targetId == 0 ? Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(739) :  Singleton<MiracleLanguageManager>.Instance.GetText(targetInfo.lan) +(instanceInfo != null ? " (" + Singleton<MiracleLanguageManager>.Instance.GetText(1082, instanceInfo.lvMin.ToString()) + ")": string.Empty);

        // Items for target 0 and the hang-up target have no run count, so both count labels are
        // hidden.
        if (itemTargetInfo.targetId == 0 || itemTargetInfo.targetId == this.uiTeam.hangUpId)
        {
            RightParGameObject.transform.FindChild("Label_Times").gameObject.SetActive(false);
            RightParGameObject.transform.FindChild("Label").gameObject.SetActive(false);
        }
        else
        {
            UnityEngine.GameObject label_times = RightParGameObject.transform.FindChild("Label_Times").gameObject;
            label_times.SetActive(true);
            RightParGameObject.transform.FindChild("Label").gameObject.SetActive(true);

            int passTimes = 0;
            int totalCount = 0;

            Dictionary<int, TeamInstanceInfo> dicInfos = InfoMgr<TeamInstanceInfo>.Instance.InfoDic;
            TeamInstanceInfo teamInfo;

            // The count is filled only when the id is an instance key. The total is the base times
            // plus the times bought for that activeId; the used count comes from the day record,
            // or 0 without one. Example: 2 + 1 bought with 3 passed shows "3/3" in unEnoughColor.
            if (dicInfos.TryGetValue((int)itemTargetInfo.targetId, out teamInfo))
            {
                //团队副本可购买次数
                totalCount = teamInfo.times + Singleton<MiracleTeamInstanceMessage>.Instance.GetTeamBuyTimes(teamInfo.activeId);

                Proto.TeamInstanceDayTime teamDayTime = Singleton<MiracleTeamMessage>.Instance.GetTeamInstancePassTime(teamInfo.activeId);

                if (teamDayTime != null)
                {
                    passTimes = teamDayTime.times;
                }

                UILabel timesLabel = label_times.GetComponent<UILabel>();
                timesLabel.text = string.Format("{0}/{1}", passTimes.ToString(), totalCount.ToString());
                timesLabel.color = passTimes < totalCount ? UnityEngine.Color.white : Singleton<ToolHelper>.Instance.unEnoughColor;
            }
        }

        UIEventListener.Get(RightParGameObject).onClick = this.OnClickRefershSearchTeamItem;

        return RightParGameObject;
    }

    /// <summary>
    /// Returns early on a null object or one without the component. For each category the highlight
    /// is cleared. The clicked category's items, or every category's items for the "all" entry, are
    /// moved into the right grid and shown; the others are moved to the panel root and hidden. When
    /// 0 is in the match set, every shown flag and the select-all sprite are turned on; otherwise
    /// each flag follows its own targetId.
    /// </summary>
    public void OnClickRefershSearchTeam(UnityEngine.GameObject go)
    {
        if (go == null)
        {
            return;
        }

        MiracleUITeamTargetInfo allTargetInfo = Singleton<ToolHelper>.Instance.GetComponent<MiracleUITeamTargetInfo>(go);

        if (allTargetInfo == null)
        {
            return;
        }

        //这个分类是否全选
        bool result = Singleton<MiracleTeamMessage>.Instance.ContainsTargetMatch(0);
     
        foreach (var kv in this.teamTypeDicItemObj)
        {
            kv.Key.transform.Find("UI_Bright").gameObject.SetActive(false);

            if (allTargetInfo.allTeam || kv.Key==go)
            {               
                for (int i = 0; i < kv.Value.Count; i++)
                {
                    MiracleUITeamTargetInfo teamInfo = kv.Value[i];
                    if (teamInfo == null)
                    {
                        continue;
                    }
                    UnityEngine.GameObject teamGo = teamInfo.gameObject;
                    teamGo.transform.parent = this.RightGridTrans;
                    teamGo.SetActive(true);

                    if (teamInfo.SelectFlagGo != null)
                    {
                        if (result)
                        {
                            this.AllSelectSprite.SetActive(true);
                            teamInfo.SelectFlagGo.SetActive(true);
                        }
                        else
                        {
                            this.AllSelectSprite.SetActive(false);

                            if (Singleton<MiracleTeamMessage>.Instance.ContainsTargetMatch(teamInfo.targetId))
                            {
                                teamInfo.SelectFlagGo.SetActive(true);
                            }
                            else
                            {
                                teamInfo.SelectFlagGo.SetActive(false);
                            }
                        }
                    }
                }
            }
            else
            {
                for (int j = 0; j < kv.Value.Count; j++)
                {
                    UnityEngine.GameObject teamGo = kv.Value[j].gameObject;

                    teamGo.transform.parent = this.transform;

                    teamGo.SetActive(false);
                }
            }
        }

        // The highlight is set after the loop, which has just turned off every highlight.
        go.transform.Find("UI_Bright").gameObject.SetActive(true);
        this.RightUIGrid.enabled = true;

        SpringPanel springPanel = this.RightUIPanel.GetComponent<SpringPanel>();

        if (springPanel != null)
        {
            // Springs the right list panel to a fixed position after its contents change.
            springPanel.target = new UnityEngine.Vector3(58, 169f, 0);

            springPanel.enabled = true;
        }
    }

    /// <summary>
    /// Toggles one item. Turning on adds its targetId, and for target 0 it also turns on every flag
    /// and the select-all sprite. Turning off removes both 0 and its targetId and clears the
    /// select-all sprite. Example: with select-all on, unchecking one item removes 0 and that id,
    /// while the other flags stay on.
    /// </summary>
    public void OnClickRefershSearchTeamItem(UnityEngine.GameObject go)
    {
        if (go == null)
        {
            return;
        }

        MiracleUITeamTargetInfo rightInfo = Singleton<ToolHelper>.Instance.GetComponent<MiracleUITeamTargetInfo>(go);

        if (rightInfo == null)
        {
            return;
        }

        if (rightInfo.SelectFlagGo!=null)
        {
            bool result = rightInfo.SelectFlagGo.activeInHierarchy;

            rightInfo.SelectFlagGo.SetActive(!result);

            if (!result)
            {
                if (rightInfo.targetId == 0)
                {
                    //全选结果
                    this.AllSelectSprite.SetActive(true);

                    foreach (var kv in this.teamTypeDicItemObj)
                    {
                        for (int i = 0; i < kv.Value.Count; i++)
                        {
                            MiracleUITeamTargetInfo teamItemTargetInfo = kv.Value[i];

                            if (teamItemTargetInfo.SelectFlagGo != null)
                            {
                                teamItemTargetInfo.SelectFlagGo.SetActive(true);
                            }
                        }
                    }
                }

                Singleton<MiracleTeamMessage>.Instance.AddTargetMatch(rightInfo.targetId); ;
            }
            else
            {
                this.AllSelectSprite.SetActive(false);

                Singleton<MiracleTeamMessage>.Instance.RemoveTargetMatch(0); ;

                Singleton<MiracleTeamMessage>.Instance.RemoveTargetMatch(rightInfo.targetId); ;
            }
        }
    }
}
