/*
 * Holds the seven-day achievement data and answers the panel's and rows' questions about it: which
 * day the event is on, whether it is over or unlocked, and whether any reward is waiting. Day
 * lists are indexed from 0, and the two UpdateAchievement overloads merge server updates into them
 * by goal type.
 */
using System.Collections.Generic;

public class MiracleSevenAchieveUtil : Singleton<MiracleSevenAchieveUtil>
{
    private bool isActiveOpen = false;//是否为活动期间
    private List<Proto.SevenDayAchieve> sevenDayAchieves;

    /// <summary>
    /// Created empty on first read, so it is never null unless null is assigned.
    /// </summary>
    public List<Proto.SevenDayAchieve> SevenDayAchieves
    {
        get
        {
            if (sevenDayAchieves == null)
            {
                sevenDayAchieves = new List<Proto.SevenDayAchieve>();
            }
            return sevenDayAchieves;
        }
        set { sevenDayAchieves = value; }
    }

    public bool IsActiveOpen
    {
        get { return isActiveOpen; }
        set { isActiveOpen = value; }
    }

    public uint opentime;//活动开放时间


    /// <summary>
    /// Counts as over when not open, or from day index 7 on.
    /// </summary>
    public bool IsActiveOver()
    {
        if (!IsActiveOpen)
            return true;//没有活动开放则认为活动已结束

	    var day = GetActiveIsOningDate();
	    return day >= 7;
    }

    /// <summary>
    /// Unlocks when the hero's level reaches the number in config entry 245, parsed as an int.
    /// </summary>
    public bool IsActiveStart()
    {
        var constInfo = InfoMgr<ConstData>.Instance.GetInfo(245);
        return Singleton<MiracleHero>.Instance.OnLineHeroRole.level >= int.Parse(constInfo.constdata);
    }

    /// <summary>
    /// True when a day up to the current one has an open goal that is achieved and unclaimed;
    /// always false from day index 7.
    /// </summary>
    public bool HasGiftCanGot()
    {
        var iClickDays = GetActiveIsOningDate();
        if (iClickDays >= 7) //超过七天，直接return
            return false;

        for (int i = 0; i < SevenDayAchieves.Count; ++i)
        {
            if (i <= iClickDays)
            {
                for (int j = 0; j < SevenDayAchieves[i].dayAchieve.Count; ++j)
                {
                    if (SevenDayAchieves[i].dayAchieve[j] != null && SevenDayAchieves[i].dayAchieve[j].open)
                    {
                        if (SevenDayAchieves[i].dayAchieve[j].hasAchieved && !SevenDayAchieves[i].dayAchieve[j].hasGot)
                        {
                            return true;
                        }
                    }
                }
            }
        }

        return false;
    }

    public uint GetActiveIsOningDate()
    {
        // Days between opentime and the current server time, as BetweenDays computes them; callers
        // use it as the current day's index.
        var day = Singleton<ToolHelper>.Instance.BetweenDays(opentime, (uint)Singleton<MiracleTime>.Instance.CurServerTime);
        return day;
    }


    /// <summary>
    /// Replaces each stored goal with the incoming goal of the same type. Incoming types with no
    /// stored match are dropped, and an out-of-range day does nothing.
    /// </summary>
    public void UpdateAchievement(int day, Proto.SevenDayAchieve dayAchieve)
    {
        if (day < SevenDayAchieves.Count)
        {
            for (int i = 0; i < SevenDayAchieves[day].dayAchieve.Count; ++i)
            {
                for (int j = 0; j < dayAchieve.dayAchieve.Count; ++j)
                {
                    if (SevenDayAchieves[day].dayAchieve[i].type == dayAchieve.dayAchieve[j].type)
                    {
                        SevenDayAchieves[day].dayAchieve[i] = dayAchieve.dayAchieve[j];
                    }
                }
            }
        }
    }

    public Proto.SevenDayAchieve GetAchieveByDay(int day)
    {
        if (day < SevenDayAchieves.Count)
        {
            return SevenDayAchieves[day];
        }
        return null;
    }

    /// <summary>
    /// Marks the first stored goal with this type as claimed; an out-of-range day does nothing.
    /// </summary>
    public void UpdateAchievement(uint day, uint type)
    {
        if (day < SevenDayAchieves.Count)
        {
            var dayAchieve = SevenDayAchieves[(int)day];
            for (int i = 0; i < dayAchieve.dayAchieve.Count; ++i)
            {
                if (dayAchieve.dayAchieve[i].type == type)
                {
                    dayAchieve.dayAchieve[i].hasGot = true;
                    break;
                }
            }
        }
    }
}
