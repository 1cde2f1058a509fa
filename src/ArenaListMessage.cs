/*
 * Holds one arena ranking snapshot: the rank, the instance data and the role list, all set
 * together by Data2MiracleMessage. The two getters turn the instance's stored counters into
 * today's counts, giving 0 when no instance is set or when the stored timestamp is not on the same
 * day as MiracleTime reports.
 */
using Proto;
using System.Collections.Generic;
using UnityEngine;

//竞技场排名信息
public class ArenaListMessage
{
	public int rank;
	public ArenaInstance instance;
    public List<ArenaRole> role;
	//转换排行榜数据
	public ArenaListMessage Data2MiracleMessage( int rank, ArenaInstance instance,List<ArenaRole> role)
	{
		this.rank = rank;
		this.instance = instance;
        this.role = role;
        // Returns itself so a new object can be filled and used in one expression.
        return this;
	}

    //获取每日已购买次数
    public uint GetArenaBuyTimes()
    {
        uint buyTimes = 0u;
        if (this.instance != null)
        {
            if (Singleton<MiracleTime>.Instance.IsSameDay(this.instance.lastBuyTime))
            {
                buyTimes = this.instance.buyTimes;
            }
            else
            {
                buyTimes = 0u;
            }
        }
        return buyTimes;
    }

    //每日已获得次数
    public uint GetArenaAddTimes()
    {
        uint addTimes = 0u;
        if (this.instance != null)
        {
            if (Singleton<MiracleTime>.Instance.IsSameDay(this.instance.lastAddTime))
            {
                addTimes = this.instance.addTimes;
            }
            else
            {
                addTimes = 0u;
            }
        }
        return addTimes;
    }
}
