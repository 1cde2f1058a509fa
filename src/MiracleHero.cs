/*
 * Keeps the login account state as a singleton along with the account's roles, keyed by role ID.
 * Setting onLineRoleID selects the current role. It looks the ID up in roles, fills in any zero
 * pick timers from config row 1, reloads the role's settings and caches the role for
 * OnLineHeroRole. Clear resets the cached role, empties roles and then selects ID 0, which leaves
 * OnLineHeroRole null.
 */
using UnityEngine;
using System.Collections.Generic;

public class MiracleHero : Singleton<MiracleHero>
{
    public string account;
    public uint serverNO;
   
    public string serverName;
    public uint recentNO = 0;

    public bool isAppleTest = false;
    public uint createState = 0;
    public uint defaultSvrId = 0;

    /// <summary>
    /// 是否是新人
    /// </summary>
    public bool isFirst = false;
    /// <summary>
    /// A role must be added here before its ID is assigned to onLineRoleID, otherwise
    /// OnLineHeroRole stays null.
    /// </summary>
    public Dictionary<ulong, MiracleHeroRole> roles = new Dictionary<ulong, MiracleHeroRole>();

    ulong m_onLineRoleID;
    /// <summary>
    /// 当前玩家ID
    /// </summary>
    public ulong onLineRoleID
    {
        set 
        {
            m_onLineRoleID = value;
            if (roles.ContainsKey(m_onLineRoleID))
            {
                if (roles[this.onLineRoleID].detectpicktime == 0)
                {
                    // The config value is scaled by 0.001, so 2000 becomes 2. A timer is only
                    // filled while it is zero, so values already set on the role are kept.
                    roles[this.onLineRoleID].detectpicktime = InfoMgr<ConfigData>.Instance.GetInfo(1).detecttimeinterval * 0.001f;
                }
                if (roles[this.onLineRoleID].fixpicktime == 0)
                {
                    roles[this.onLineRoleID].fixpicktime = InfoMgr<ConfigData>.Instance.GetInfo(1).picktimeinterval * 0.001f;
                }
                m_OnLineHeroRole = roles[this.onLineRoleID];
                m_OnLineHeroRole.Setting.ReadSettingValue();
            }
            else
            {
                // Any ID that is not in roles clears the cached role, including the 0 set by
                // Clear.
                m_OnLineHeroRole = null;
            }
        }
        get 
        {
            return m_onLineRoleID;
        }
    }

    public int showOccupation;

    MiracleHeroRole m_OnLineHeroRole;
    /// <summary>
    /// 当前玩家的数据
    /// </summary>
    public MiracleHeroRole OnLineHeroRole
    {
        get
        {
            return m_OnLineHeroRole;
        }
    }

    public void Clear()
    {
        if (OnLineHeroRole != null)
        { 
            // Reset runs before roles is emptied, while the cached role is still reachable.
            OnLineHeroRole.Reset();
        }
        roles.Clear();
        showOccupation = 0;
        // roles is already empty here, so this takes the else branch and nulls OnLineHeroRole.
        onLineRoleID = 0;
    }

}
