/*
 * Runs the alliance-help selection window: it lists hireable alliance members as
 * MiracleUIAllianceHelpItem rows, counts the ones chosen in the static employeeRoleIds list and
 * starts the team instance with them. Static delegates connect it to code that holds no reference
 * to it. OnEmployCallback forwards a row's change to HandleEmployeeData,
 * OnEmployeeDataUpdateCallback reruns SetData, and OnEnterInstanceCallBack clears the selection
 * and hides the window. Init assigns all of these, and SetData calls Init, so none of them act
 * before the first Init. Entering goes through OnEnterInstanceClick and PropConfirmBox, then sends
 * a verify request and, later, a mercenary data request.
 */
using UnityEngine;
using System.Collections;
using System;
using Proto;
using System.Linq;
using System.Collections.Generic;

public class MiracleUIAllianceHelpPanel :MonoBehaviour
{
    public List<MiracleUIAllianceHelpItem> helpItems = new List<MiracleUIAllianceHelpItem>();
    public GameObject m_close;
    public UIScrollView m_scrollView;
    public UIGrid m_grid;
    public GameObject m_prbItem;
    private UILabel m_helpTotalTimes;
    private UILabel m_helpUseTimes;
    private GameObject m_btnGo;
    private GameObject m_btnGoDark;
    private UILabel m_bgTips;

    private Transform myTrans;
    private bool isInit;
    /// <summary>
    /// Shared with every row; cleared when an instance is entered or this panel is destroyed.
    /// </summary>
    public static List<ulong> employeeRoleIds = new List<ulong>();
    public delegate void EmployEvent(ulong roleid);
    static EmployEvent OnEmployHandle;
    public static Action OnEmployeeDataUpdateCallback;
    public static Action OnEnterInstanceCallBack;

    /// <summary>
    /// Does nothing until Init has assigned OnEmployHandle.
    /// </summary>
    public static void OnEmployCallback(ulong roleId)
    {
        if (OnEmployHandle != null)
        {
            OnEmployHandle(roleId);
        }
    }

    private int MaxHelpedTimes;
    private int CountDownTime;//倒计时时间
    private List<TeamInstanceInfo> teamInstanceInfo = new List<TeamInstanceInfo>();
    public void Init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        myTrans = transform;
        m_close = myTrans.FindChild("MainBG/ClosedBtn").gameObject;
        m_scrollView = myTrans.FindChild("Scroll View").GetComponent<UIScrollView>();
        m_scrollView.disableDragIfFits = true;
        m_grid = myTrans.FindChild("Scroll View/HelpsList").GetComponent<UIGrid>();
        m_prbItem = myTrans.FindChild("Scroll View/HelpsList/Iteam").gameObject;
        m_helpTotalTimes = myTrans.FindChild("HelpsNum/Label2").GetComponent<UILabel>();
        m_helpUseTimes = myTrans.FindChild("AlreadyHelpsNum/Label2").GetComponent<UILabel>();
        m_btnGo = myTrans.FindChild("Go/Btn_Go").gameObject;
        m_btnGoDark = myTrans.FindChild("Go/Btn_Go_Dark").gameObject;
        m_bgTips = myTrans.FindChild("MainBG/Label_Tips").GetComponent<UILabel>();



        // Moving the template out of the grid and hiding it keeps it from being laid out as a row;
        // SetData clones rows from it into the grid.
        m_prbItem.transform.SetParent(m_scrollView.gameObject.transform);
        m_prbItem.SetActive(false);

        UIEventListener.Get(m_close).onClick = OnCloseClick;
        UIEventListener.Get(m_btnGo).onClick = OnEnterInstanceClick;
        UIEventListener.Get(m_btnGoDark).onClick = OnEnterInstanceClick;

        OnEmployHandle = HandleEmployeeData;
        // Both limits come from constant table entries 543 and 544, and int.Parse throws if either
        // is not a whole number.
        MaxHelpedTimes = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(543).constdata);
        CountDownTime = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(544).constdata);
        // Keeps each team instance with canUseEmployee equal to 1 once, for the leader-target
        // check in OnEnterInstanceClick.
        foreach (var item in InfoMgr<TeamInstanceInfo>.Instance.InfoDic)
        {
            if (1 == item.Value.canUseEmployee && !(teamInstanceInfo.Contains(item.Value)))
            {
                teamInstanceInfo.Add(item.Value);
            }
        }
        SetBtnGoState();
        OnEmployeeDataUpdateCallback = SetData;
        OnEnterInstanceCallBack = OnEnterInsatnceCallback;
    }

    public void OnCloseClick(GameObject go)
    {
        this.gameObject.SetActive(false);
    }

    //设置前往活动按钮状态
    public void SetBtnGoState()
    {
        if (employeeRoleIds.Count > 0)
        {
            m_btnGo.SetActive(true);
            m_btnGoDark.SetActive(false);
        }
        else
        {
            m_btnGo.SetActive(false);
            m_btnGoDark.SetActive(true);
        }
    }

    public void OnEnterInstanceClick(GameObject go)
    {
		// A pending reward takes priority: the game UI is shown, two panels are closed, the reward
		// is handled and the enter flow stops here.
		if (MiracleEventClick.Instance != null && MiracleEventClick.Instance.GetReward(InstanceType.InstanceType_None))
		{
			MiracleUIManager.Instance.ShowPanel<MiracleUIGameUI>(MiracleEnumType.UIType.GameUI,new Vector3(0,0,0), delegate(MiracleUIGameUI info) {
				MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UISynthesis);
				MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
				MiracleTaskManager.Instance.GetComponent<UIPanel>().alpha = 1;
				MiracleEventClick.Instance.GetReward(null);
			});
			return ;
		}

        // The target check applies only when the online hero appears in LeaderInfo; otherwise it
        // is skipped and the flow continues.
        if (Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Count > 0)
        {
            var leadTeam = Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Find(p1=> p1.roleId==Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID );
            if (leadTeam != null)
            {
                if (teamInstanceInfo.Exists(s=>s.id==leadTeam.target))
                {
                    DebugUtil.Log("employee can enter instance id:" + leadTeam.target);
                }
                else
                {
                    DebugUtil.Log("employee can't enter instance id:" + leadTeam.target);
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(560001036), true);
                    return;
                }
            }
        }
        // Both buttons share this handler; only the one named Btn_Go goes on, and the dark one
        // only logs.
        if (string.Compare(go.name, "Btn_Go", StringComparison.Ordinal) == 0)
        {
            DebugUtil.LogError("进入活动");

            // 是否选择好beCalled 的玩家
            if (employeeRoleIds.Count == 0)
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(560001037), true);
                return;
            }
            // Example: MaxHelpedTimes 5 with 3 uses leaves 2, so choosing 3 helpers is refused.
            int leftHelpTimes = MaxHelpedTimes -(int) Singleton<MiracleHero>.Instance.OnLineHeroRole.employeeHelpUseTimes;
            if (leftHelpTimes < employeeRoleIds.Count)
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(560001044), true);
                return;
            }
            PropConfirmBox();
        }
        else
        {
            DebugUtil.LogError("不能进入活动");
        }
    }

    public void PropConfirmBox()
    {
        // The confirm box appears only while the panel's name is missing from twiceTipsHashSet,
        // and the same name is passed to ShowBox as its key. Either way, the verify request goes
        // out and the data refresh is scheduled.
        if (!Singleton<MiracleData>.Instance.twiceTipsHashSet.Contains("MiracleUIAllianceHelpPanel"))
        {
            MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIModeTipBox, Vector3.zero, delegate(MiracleConfirmBox box)
            {
                string notes = Singleton<MiracleLanguageManager>.Instance.GetText(560001038);
                box.ShowBox(notes, () =>
                {
                    Singleton<MiracleTeamMessage>.Instance.TeamLeaderVerifyActivity(employeeRoleIds);
                    StartCoroutine(RequestEmploteeData());
                }, null, false, "MiracleUIAllianceHelpPanel");
            });

        }
        else
        {
            Singleton<MiracleTeamMessage>.Instance.TeamLeaderVerifyActivity(employeeRoleIds);
            StartCoroutine(RequestEmploteeData());
        }
    }


    private IEnumerator RequestEmploteeData()
    {
        // The request waits 2 seconds; as a coroutine on this object it stops if the object is
        // deactivated first. It is sent only when the alliance help function is open and the hero
        // has an alliance.
        yield return new WaitForSeconds(2);
        DebugUtil.LogError("请求佣兵数据");
        if (MiracleFunctionPushManager.Instance.IsFuncPush((int)MiracleEnumType.FunctionPushType.AllianceHelp) && Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
        {
            Singleton<MiracleTeamMessage>.Instance.OnCmdTeamInstanceMercenaryDataReq();            
        }
         
    }



    /// <summary>
    /// The role id is not used; only the selection counter and the Go buttons are refreshed.
    /// </summary>
    public void HandleEmployeeData(ulong roleid)
    {
        ShowSelectEmployeeNum();
        SetBtnGoState();

    }

    private void ShowSelectEmployeeNum()
    {
        m_helpUseTimes.text = employeeRoleIds.Count.ToString();
    }

    public void SetData()
    {
        Init();
        // Example: MaxHelpedTimes 5 with 7 recorded uses gives -2, which the clamp shows as 0. The
        // 0 written to the chosen-count label here is overwritten by ShowSelectEmployeeNum at the
        // end.
        int leftHelpTimes = MaxHelpedTimes  -(int)Singleton<MiracleHero>.Instance.OnLineHeroRole.employeeHelpUseTimes;

        m_helpTotalTimes.text = Mathf.Clamp(leftHelpTimes, 0, MaxHelpedTimes).ToString();
        m_helpUseTimes.text = "0";
        // The online hero's own entry is left out of the list.
        List<MercenaryData> nomarlMember = new List<MercenaryData>();
        for (int j = 0; j < Singleton<MiracleHero>.Instance.OnLineHeroRole.EmployeeData.Count; j++)
        {
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.EmployeeData[j].roleid != Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
            {
                nomarlMember.Add(Singleton<MiracleHero>.Instance.OnLineHeroRole.EmployeeData[j]);
            }
        }
        // With the function closed, only the tip is shown and existing rows keep their state;
        // without an alliance, every row is hidden.
        if (!MiracleFunctionPushManager.Instance.IsFuncPush((int)MiracleEnumType.FunctionPushType.AllianceHelp))
        {
            m_bgTips.gameObject.SetActive(true);
            m_bgTips.text = Singleton<MiracleLanguageManager>.Instance.GetText(5091);
        }
        else if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
        {
            m_bgTips.gameObject.SetActive(false);
            if (nomarlMember.Count == 0)
            {
                m_bgTips.gameObject.SetActive(true);
                m_bgTips.text = Singleton<MiracleLanguageManager>.Instance.GetText(8048);
                for (int i = 0; i < helpItems.Count; i++)
                {
                    helpItems[i].gameObject.SetActive(false);
                }
            }
            else if (helpItems.Count < nomarlMember.Count)
            {
                // With more members than rows, the existing rows are filled first and the rest are
                // cloned from the template; for example, 3 rows and 5 members reuse rows 0 to 2
                // and clone two rows named 3 and 4.
                for (int i = 0; i < helpItems.Count; i++)
                {
                    helpItems[i].gameObject.SetActive(true);
                    helpItems[i].SetData(nomarlMember[i]);
                    helpItems[i].SetBtnHelpState();
                }
                for (int i = helpItems.Count; i < nomarlMember.Count; i++)
                {
                    var item = NGUITools.AddChild(m_grid.gameObject, m_prbItem);
                    var helpItem =Singleton<ToolHelper>.Instance. GetComponentNeed<MiracleUIAllianceHelpItem>(item);
                    helpItems.Add(helpItem);
                    helpItem.SetData(nomarlMember[i]);
                    helpItem.SetBtnHelpState();
                    item.SetActive(true);
                    helpItem.name = i + "";
                }
            }
            else
            {
                // Otherwise the rows beyond the member count are hidden, not destroyed, so the
                // pool only grows.
                for (int i = 0; i < nomarlMember.Count; i++)
                {
                    helpItems[i].gameObject.SetActive(true);
                    helpItems[i].SetData(nomarlMember[i]);
                    helpItems[i].SetBtnHelpState();
                }
                for (int i = nomarlMember.Count; i < helpItems.Count; i++)
                {
                    helpItems[i].gameObject.SetActive(false);
                }
            }

        }
        else
        {
            m_bgTips.gameObject.SetActive(true);
            m_bgTips.text = Singleton<MiracleLanguageManager>.Instance.GetText(782);
            for (int i = 0; i < helpItems.Count; i++)
            {
                helpItems[i].gameObject.SetActive(false);
            }
        }

        // The grid is laid out again after rows are added or toggled, then the scroll view is
        // reset to its start.
        m_grid.Reposition();
        m_scrollView.ResetPosition();

        ShowSelectEmployeeNum();
        SetBtnGoState();
    }

    public void OnEnterInsatnceCallback()
    {

		// The enter-check panel is hidden only if it is open; in both cases the selection is
		// cleared before the window closes.
		if (MiracleUIManager.Instance.UIIsActive (MiracleEnumType.UIType.UITeamEnterCheck))
		{
            MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UITeamEnterCheck);
		}
		else 
		{
			DebugUtil.Log ("组队邀请界面已关闭");
		}
        employeeRoleIds.Clear();
        this.gameObject.SetActive(false);
    }

    public void OnDestroy()
    {
        // Clearing the static list keeps selections from outliving this panel, and removing the
        // update callback stops SetData from being called on it after it is destroyed.
        employeeRoleIds.Clear();
        OnEmployeeDataUpdateCallback = null;
    }
}
