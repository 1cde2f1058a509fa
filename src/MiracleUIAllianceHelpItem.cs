/*
 * Shows one hireable alliance member as a row and lets the player add or remove that member's
 * roleid in the panel's static employeeRoleIds list. SetData runs Init lazily; Init finds the
 * labels and buttons by child path and registers the click handlers once. SetData then fills the
 * labels and chooses between the help buttons and a cooling countdown. Each button change calls
 * MiracleUIAllianceHelpPanel.OnEmployCallback so the panel can refresh its counters. The countdown
 * runs ShowLeftTime once per second through InvokeRepeating until endTime reaches zero.
 */
using UnityEngine;
using System;
using System.Linq;
using Proto;
using System.Text;
using System.Collections.Generic;

public class MiracleUIAllianceHelpItem :MonoBehaviour
{
    public UILabel m_labName;
    public UILabel m_labLevel;
    public UILabel m_labPower;
    public UILabel m_labOcc;

    public GameObject m_Help;
    public GameObject m_btnHelp;
    public GameObject m_btnHelped;

    public GameObject m_collingRoot;
    public UILabel m_labHelpTimeDown;

    private bool isInint = false;

    private Transform myTrans;

    private ulong roleid;
    private uint endTime;

    public void Init()
    {
        // The guard keeps repeated SetData calls from searching the hierarchy and registering the
        // handlers again.
        if (isInint)
        {
            return;
        }
        isInint = true;
        myTrans = this.transform;
        m_labName = myTrans.FindChild("Name/Label").GetComponent<UILabel>();
        m_labLevel = myTrans.FindChild("Lv/Label1").GetComponent<UILabel>();
        m_labOcc = myTrans.FindChild("Occupation/Label").GetComponent<UILabel>();
        m_labPower = myTrans.FindChild("CombatPower/Label2").GetComponent<UILabel>();

        m_collingRoot = myTrans.FindChild("Cooling").gameObject;
        m_labHelpTimeDown = myTrans.FindChild("Cooling/Label2").GetComponent<UILabel>();

        m_Help = myTrans.FindChild("Helps").gameObject;
        m_Help.SetActive(true);
        m_btnHelp = myTrans.FindChild("Helps/Helps1").gameObject;
        m_btnHelped = myTrans.FindChild("Helps/Helps2").gameObject;
        UIEventListener.Get(m_btnHelp).onClick = OnHelpBtnClick;
        UIEventListener.Get(m_btnHelped).onClick = OnHelpedBtnClick;
    }

    /// <summary>
    /// The buttons swap back even when roleid is not in the list; the removal and the panel
    /// notification happen only when it is.
    /// </summary>
    private void OnHelpedBtnClick(GameObject go)
    {
        m_btnHelp.SetActive(true);
        m_btnHelped.SetActive(false);
        if (MiracleUIAllianceHelpPanel.employeeRoleIds.Contains(roleid))
        {
            DebugUtil.Log("cancle ask for help:" + roleid);
            MiracleUIAllianceHelpPanel.employeeRoleIds.Remove(roleid);
            MiracleUIAllianceHelpPanel.OnEmployCallback(roleid);
        }
    }

    private void OnHelpBtnClick(GameObject go)
    {
        // Refuses once team members plus selected helpers reach 4; for example, one leader, two
        // others and one selection already make 4.
        if (Singleton<MiracleTeamMessage>.Instance.OthersInfo.Count + Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Count + MiracleUIAllianceHelpPanel.employeeRoleIds.Count >= 4)
        {
            DebugUtil.LogError("求助数量已满不能求助更多的战盟佣兵");
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(560001039), true);
            return;
        }

        // The Contains check keeps the list free of duplicates when the button is clicked again.
        if (!MiracleUIAllianceHelpPanel.employeeRoleIds.Contains(roleid))
        {
            MiracleUIAllianceHelpPanel.employeeRoleIds.Add(roleid);
            DebugUtil.Log("ask for help:" + roleid);
        }
        DebugUtil.Log("队伍总人数：" + (Singleton<MiracleTeamMessage>.Instance.OthersInfo.Count + Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Count + MiracleUIAllianceHelpPanel.employeeRoleIds.Count));

        m_btnHelp.SetActive(false);
        m_btnHelped.SetActive(true);
        MiracleUIAllianceHelpPanel.OnEmployCallback(roleid);
    }

    /// <summary>
    /// Shows the helped button exactly when roleid is in the shared list, so rows the panel refills
    /// keep earlier selections.
    /// </summary>
    public void SetBtnHelpState()
    {
        if (MiracleUIAllianceHelpPanel.employeeRoleIds.Contains(roleid))
        {
            m_btnHelp.SetActive(false);
            m_btnHelped.SetActive(true);
        }
        else
        {
            m_btnHelp.SetActive(true);
            m_btnHelped.SetActive(false);
        }
    }

    public void SetData(MercenaryData guidMemberInfo)
    {
		Init ();
        roleid = guidMemberInfo.roleid;
        endTime = guidMemberInfo.behelptime;
        if (guidMemberInfo.name != null)
        {
            gameObject.SetActive(true);
        }
        m_labName.text = UTF8Encoding.UTF8.GetString(guidMemberInfo.name);
        m_labLevel.text =Singleton<ToolHelper>.Instance. GetCurLvlShowName(guidMemberInfo.level);
        if (InfoMgr<OccupationInfo>.Instance.GetInfo((int)guidMemberInfo.occupation) != null)
        {
            m_labOcc.text = Singleton<MiracleLanguageManager>.Instance.GetText(InfoMgr<OccupationInfo>.Instance.GetInfo((int)guidMemberInfo.occupation).nameId);
        }
        else
        {
            m_labOcc.text = "";
        }
        m_labPower.text = guidMemberInfo.power + "";

        // A nonzero behelptime hides both help buttons and starts the countdown. Calling
        // CancelInvoke first keeps a repeated SetData from stacking a second repeating call.
        if(guidMemberInfo.behelptime == 0)
        {
            m_btnHelp.SetActive(true);
            m_btnHelped.SetActive(false);
            m_collingRoot.gameObject.SetActive(false);
        }
        else if(guidMemberInfo.behelptime > 0)
        {
            m_btnHelp.SetActive(false);
            m_btnHelped.SetActive(false);
            m_collingRoot.gameObject.SetActive(true);
            CancelInvoke("ShowLeftTime");
            InvokeRepeating("ShowLeftTime",0,1);
        }
    }

    public void ShowLeftTime()
    {
        // Example: endTime 3725 shows 01, 02 and 05 as hours, minutes and seconds through text
        // 9046, then drops by one per call. Checking for zero first keeps the unsigned counter
        // from going below zero.
        if (endTime > 0)
        {
            m_labHelpTimeDown.text = string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(9046), endTime / 3600 < 10 ? "0" + endTime / 3600 : (endTime / 3600).ToString(), (endTime % 3600) / 60 < 10 ? "0" + (endTime % 3600) / 60 : ((endTime % 3600) / 60).ToString(), endTime % 60 < 10 ? "0" + (endTime % 60) : (endTime % 60).ToString());
            --endTime;
            // While time remains, each tick hides either button again, which undoes a button shown
            // by SetBtnHelpState during the cooldown.
            if (m_btnHelp.activeInHierarchy)
            {
                m_btnHelp.SetActive(false);
            }
            if (m_btnHelped.activeInHierarchy)
            {
                m_btnHelped.SetActive(false);
            }
            return;
        }
        // At zero the row returns to the plain help button, hides the countdown and stops the
        // repeating call.
        m_btnHelp.SetActive(true);
        m_btnHelped.SetActive(false);
        m_collingRoot.gameObject.SetActive(false);
        CancelInvoke("ShowLeftTime");
    }

}
