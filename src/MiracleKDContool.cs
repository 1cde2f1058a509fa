/*
 * Holds client-side state for the KD boss feature. It keeps role and guild rank lists, two
 * AttackInfo lists split into self and world channels, a role list under the rob name, and the
 * current KDInfo record. Each list property recreates an empty list when its field is null, so its
 * getter never returns null. CurKDInfo has no such fallback.
 */
using System.Collections.Generic;
using UnityEngine;
using Proto;

public class MiracleKDContool:Singleton<MiracleKDContool>
{

    /// <summary>
    /// Fields start as empty lists. A setter may store null, and the matching getter then replaces
    /// it with a fresh empty list on the next read.
    /// </summary>
    private List<CmdRankRole> rankRoleLists = new List<CmdRankRole>();
    private List<CmdRankGuild> rankGuildLists = new List<CmdRankGuild>();
    private List<AttackInfo> selfChannelLists = new List<AttackInfo>();
    private List<AttackInfo> worldChannelLists = new List<AttackInfo>();
    private List<CmdRankRole> robRoleLists = new List<CmdRankRole>();

    private KDInfo curKDInfo;


    public List<CmdRankRole> RankRoleLists
    {
        get
        {
            if (rankRoleLists == null)
            {
                rankRoleLists = new List<CmdRankRole>();
            }
            return rankRoleLists;
        }
        set { 
            // The caller's list reference is kept, not copied, so later edits the caller makes to
            // that list show up through this property.
            rankRoleLists = value;
        }
    }

    public List<CmdRankGuild> RankGuildLists
    {
        get
        {
            if (rankGuildLists == null)
            {
                rankGuildLists = new List<CmdRankGuild>();
            }
            return rankGuildLists;
        }
        set { 
            rankGuildLists = value;
        }
    }


    public List<AttackInfo> SelfChannelLists
    {
        get {
            // If null was assigned through the setter, the old contents are not restored; the list
            // simply starts empty again.
            if (selfChannelLists==null)
            {
                selfChannelLists = new List<AttackInfo>();
            }
            return selfChannelLists;
        }
        set
        {
            selfChannelLists = value;
        }
    }


    public List<AttackInfo> WorldChannelLists
    {
        get {
            if (worldChannelLists==null)
            {
                worldChannelLists = new List<AttackInfo>();
            }
            return worldChannelLists;
        }
        set
        {
            worldChannelLists = value;
        }
    }

    public List<CmdRankRole> RobRoleLists
    {
        get
        {
            if (robRoleLists==null)
            {
                robRoleLists = new List<CmdRankRole>();
            }

            return robRoleLists;
        }
        set
        {
            robRoleLists = value;
        }

    }


    /// <summary>
    /// This stays null until something assigns it, so readers must check before touching its
    /// fields.
    /// </summary>
    public KDInfo CurKDInfo
    {
        get {
            return curKDInfo;
        }
        set
        {
            curKDInfo = value;
        }
    }

}

/// <summary>
/// Flat record of the player's KD status. Every field is an unsigned 32-bit value, so none can hold
/// a negative number.
/// </summary>
public class KDInfo {
    public uint myRank;
    public uint myScore;
    public uint myGuideRank;
    public uint myGuideScore;
    public uint myGuideAttendNum;
    /// <summary>
    /// The time and cooldown-end values are stored as raw numbers with no unit conversion in this
    /// class.
    /// </summary>
    public uint bossCreateTime;
    public uint attackBossCdEnd;
    public uint attackRoleCdEnd;

    /// <summary>
    /// Overwrites all eight fields from the arguments and returns this same instance, so filling
    /// and assigning fit in one expression, e.g. CurKDInfo = new KDInfo().Data2MiracleMessage(...).
    /// </summary>
    public KDInfo Data2MiracleMessage(uint myRank,uint myScore,uint myGuideRank,uint myGuideScore,uint myGuideAttendNum,uint bossCreateTime,uint attackBossCdEnd,uint attackRoleCdEnd){
        this.myRank = myRank;
        this.myScore = myScore;
        this.myGuideRank = myGuideRank;
        this.myGuideScore = myGuideScore;
        this.myGuideAttendNum = myGuideAttendNum;
        this.bossCreateTime = bossCreateTime;
        this.attackBossCdEnd = attackBossCdEnd;
        this.attackRoleCdEnd = attackRoleCdEnd;
        return this;
    }
}
