/*
 * Plain data rows for guild boss damage rankings, keyed by guild or by role.
 */
using UnityEngine;
using ProtoBuf;

public class GuildBossGuildDmgRankInfo
{
    public ulong m_GuildUid;
    public string m_GuildName;
    public ulong m_Dmg;
}

public class GuildBossRoleDmgRankInfo
{
    public ulong m_RoleId;
    public string m_RoleName;
    public ulong m_Dmg;
}
