/*
 * Estimates the current server time by storing the last synced server second with the client's
 * whole-second uptime at that moment, then adding the uptime that has passed since. Every day,
 * week, countdown and date helper reads CurServerTime, so before any sync their results rest only
 * on seconds since startup. The countdown helpers turn the gap between a target time and now into
 * localized text using language-table ids. They pick days, hours or minutes by the largest unit
 * that is not zero.
 */
using System;
using System.Globalization;
using UnityEngine;


public class MiracleTime : Singleton<MiracleTime>
{
    /// <summary>
    /// Backing field that is only written through LastSyncServerTime, which keeps LoginClientTime
    /// paired with it.
    /// </summary>
    uint lastSyncServerTime;
    
    /// <summary>
    /// 客户端登录系统时的客户端启动后的(秒)
    /// </summary>
    public uint LoginClientTime;
    /// <summary>
    /// Invoked on each sync after both stored values are updated, so listeners read a consistent
    /// CurServerTime.
    /// </summary>
    public System.Action OnTimeChangedAct;
    /// <summary>
    /// 上次同步服务器的时间
    /// </summary>
    public uint LastSyncServerTime
    {
        get { return lastSyncServerTime; }
        set {
            lastSyncServerTime = value;
            // Uptime is floored to whole seconds, the same as in CurServerTime, so the two cancel
            // cleanly.
            LoginClientTime = (uint)(Mathf.FloorToInt(Time.realtimeSinceStartup));

            if(OnTimeChangedAct != null)
            {
                OnTimeChangedAct();
            }

            DebugUtil.Log(lastSyncServerTime + "  " + LoginClientTime);

        }
    }
    /// <summary>
    /// 当前的服务器时间
    /// </summary>
    public uint CurServerTime
    {
        get
        {
            // Example: a sync to 1,000,000 at uptime 50.7 s stores 50, and at uptime 80.2 s this
            // gives 1,000,000 - 50 + 80 = 1,000,030.
            uint curServerTime = LastSyncServerTime - LoginClientTime + (uint)(Mathf.FloorToInt(Time.realtimeSinceStartup));

            return curServerTime;
        }
        set
        {
  
        }
    }

    /// <summary>
    /// 获取服务器时间
    /// </summary>
    /// <returns></returns>
    public DateTime GetServerDateTime() {

        // No time zone conversion is applied here, unlike ConverDateTime, so the result is a plain
        // epoch offset of the server seconds.
        DateTime startTime = new DateTime(1970, 1, 1, 0, 0, 0);
        DateTime curServerDateTime = startTime.AddSeconds(CurServerTime);

        return curServerDateTime;
    }

    /// <summary>
    /// 判定是否是同一天
    /// </summary>
    /// <param name="targetTime"></param>
    /// <returns></returns>
    public bool IsSameDay(uint targetTime)
    {
        bool isSameDay = false;

        // Days are whole 86,400-second blocks counted from zero, so day boundaries fall at
        // multiples of 86,400 and not at local midnight; for example, 86,399 and 86,400 are on
        // different days.
        uint curTotalDay = CurServerTime / (3600 * 24);
        uint targetTotalDay = targetTime / (3600 * 24);

        if (curTotalDay == targetTotalDay)
        {
            isSameDay = true;
        }


        return isSameDay;
    }

    /// <summary>
    /// Returns 0 when now and targetTime1 fall in the same day block, -1 when now is on an earlier
    /// day and 1 when it is later; for example, now in day 19,000 with the target in day 19,001
    /// gives -1.
    /// </summary>
    public int IsSameDay(uint targetTime1, uint targetTime2)
    {
        int ret = 0;

        uint curTotalDay = CurServerTime / (3600 * 24);
        uint targetTotalDay1 = targetTime1 / (3600 * 24);

        if (curTotalDay == targetTotalDay1)
        {
            ret = 0;
        }else if (curTotalDay < targetTotalDay1)
        {
            ret = -1;
        }else if (curTotalDay > targetTotalDay1)
        {
            ret = 1;
        }
        return ret;
    }

    /// <summary>
    /// 是否同周
    /// </summary>
    /// <param name="lastTime"></param>
    /// <returns></returns>
    public bool IsSameWeek(uint lastTime)
    {
        DateTime startTime = new DateTime(1970, 1, 1, 0, 0, 0);
        
        DateTime curTime = startTime.AddSeconds(CurServerTime);
        GregorianCalendar gc = new GregorianCalendar();
        //第几周
        int curWeek = gc.GetWeekOfYear(curTime, CalendarWeekRule.FirstDay, DayOfWeek.Monday);

        var targetTime = startTime.AddSeconds(lastTime);
        GregorianCalendar gc2 = new GregorianCalendar();
        //第几周
        int targetWeek = gc2.GetWeekOfYear(targetTime, CalendarWeekRule.FirstDay, DayOfWeek.Monday);

        // (DayOfWeek + 6) % 7 counts the days since Monday, turning Sunday 0 into 6 and Monday 1
        // into 0. Each date is moved back to its week's Monday, and the weeks match only when
        // those Mondays are equal, so a Sunday and the next Monday differ. The week numbers above
        // only feed the log.
        if (curTime.Date.AddDays(-(((int)curTime.DayOfWeek + 6) % 7)) != targetTime.Date.AddDays(-(((int)targetTime.DayOfWeek + 6) % 7)))
        {
            DebugUtil.Log("    not in the same week    curWeek " + curWeek + " " + targetWeek);
            
            return false;
        }
        else
        {
            DebugUtil.Log("     in the same week   curWeek" + curWeek + " " + targetWeek);
            return true;
        }

    }

    /// <summary>
    /// 转换时间
    /// </summary>
    /// <param name="t">秒</param>
    /// <returns></returns>
    public string ConverDateTime(uint t)
    {
        DateTime time = DateTime.MinValue;
        // The seconds are added to a UTC epoch and converted to the device's time zone before
        // being formatted to the minute.
        time = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds((double)t));
        return time.ToString("yyyy-MM-dd HH:mm");
    }
	
	 /// <summary>
    /// 转换市场cd时间
    /// </summary>
    /// <param name="cdTime"></param>
    /// <returns></returns>
    public string ConverMarketCdTime(int canSell, bool isBind, uint cdTime, int itemID = 0)
    {
		// Items of the CantAuction kind get a status: bound items get a fixed text, and unbound
		// ones get a countdown while the cooldown runs. Any other canSell value returns text 1056.
		if (canSell == (int)MiracleEnumType.ITEM_TYPE.CantAuction)
		{
			if (isBind) 
			{
				return MiracleLanguageManager.Instance.GetText(5836);
			}
			else
			{		
				if (cdTime >= CurServerTime)
				{
                    // Even while a cooldown is running, an item that the trade data rejects for
                    // market sale shows text 1056 instead of a countdown.
                    if (!MiracleTradeData.Instance.CanMarketSell(itemID))
                    {
                        return MiracleLanguageManager.Instance.GetText(1056);
                    }

					// Only the largest unit is shown: 5,400 s left gives 1 hour via text 1020, 150
					// s gives 2 minutes via text 1021, and anything under a minute shows as 1
					// minute.
					uint second = cdTime - CurServerTime;
					uint day = second / (24*3600);
					if (day > 0)
					{
						return MiracleLanguageManager.Instance.GetText(994,day.ToString());
					}

					uint houer = second / 3600;
					if (houer > 0)
					{
						return MiracleLanguageManager.Instance.GetText(1020,houer.ToString());
					}

					uint min = (second % 3600) / 60;
                    min = (min == 0) ? 1 : min;
					return MiracleLanguageManager.Instance.GetText(1021,min.ToString());
				}
                else
                {
                    // Once the cooldown has passed, only gem-type items get a message, and all
                    // other items fall through to an empty string.
                    ItemInfo iteminfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemID);
                    if (iteminfo != null && iteminfo.type == (int)MiracleEnumType.ITEMSUITTYPE.GEM)
                    {
                        return MiracleLanguageManager.Instance.GetText(5835);//紫钻没有cd到期就可已上架了
                    }
                }
			}			
			return "";
		}
		else
		{
			return MiracleLanguageManager.Instance.GetText(1056);
		}
    }
     
    /// <summary>
    /// 转换cd时间 将剩余时间转换为字符串
    /// </summary>
    /// <param name="cdTime"></param>
    public string ConverCdTime(uint cdTime,int[] idArr)
    {   
        // While time remains, idArr must hold at least three ids for the day, hour and minute
        // texts; once time has run out, the last id is shown with 0.
        if (cdTime >= CurServerTime)
        {
            uint timeSubt = cdTime - CurServerTime;

            uint day = timeSubt / (3600 * 24);
            if (day > 0)
            {
                return MiracleLanguageManager.Instance.GetText(idArr[0], day.ToString());
            }
            uint hour = timeSubt / 3600;
            if (hour > 0)
            {
                return MiracleLanguageManager.Instance.GetText(idArr[1], hour.ToString());
            }
            // Leftover minutes round up, so 61 s left gives ceil(1.02) = 2, while exactly 0 s
            // gives 0.
            return MiracleLanguageManager.Instance.GetText(idArr[2], Mathf.CeilToInt((float)(timeSubt % 3600) / 60).ToString());
        }
        else
        {
            if (idArr.Length > 0)
            {
                return MiracleLanguageManager.Instance.GetText(idArr[idArr.Length - 1], 0.ToString());
            }
            else
            {
                return string.Empty;
            }          
        }
    }

    /// <summary>
    /// 转换cd时间，将剩余时间转换为包含“天“的字符，例如3:2:3 需要转换成 1天2小时3分
    /// </summary>
    /// <param name="cdTime"></param>
    public string ConvertCDTimeWithDay(uint cdTime, int[] idArr)
    {
        if (cdTime >= CurServerTime)
        {
            uint timeSubt = cdTime - CurServerTime;

            uint day = timeSubt / (3600 * 24);
            // Hour and minute are floored remainders within the day: 90,061 s gives 1 day, 1 hour
            // and 1 minute, so idArr[0] gets the day and hour. Under a day, idArr[1] gets the hour
            // and minute, so at least two ids are needed.
            uint hour = (timeSubt % (3600 * 24)) / 3600;
            uint minutes = (timeSubt % (3600 * 24)) % 3600 / 60;
            if (day > 0)
            {
                return MiracleLanguageManager.Instance.GetText(idArr[0], day.ToString(), hour.ToString());
            }
            return MiracleLanguageManager.Instance.GetText(idArr[1], hour.ToString(), minutes.ToString());
        }
        else
        {
            if (idArr.Length > 0)
            {
                return MiracleLanguageManager.Instance.GetText(idArr[idArr.Length - 1], 0.ToString());
            }
            else
            {
                return string.Empty;
            }
        }
    }

    /// <summary>
    /// 检测市场的时间
    /// </summary>
    /// <param name="marcketTime"></param>
    /// <returns></returns>
    public bool IsHaveMarcketTime(uint marcketTime)
    {
        // The comparison is strict, so a time equal to now already counts as expired.
        return marcketTime > CurServerTime;
    }

    public int CurDayOfWeek
    {
        get
        {
            // DayOfWeek is 0 for Sunday, and remapping it to 7 gives Monday = 1 through Sunday =
            // 7.
            int curDay = Convert.ToInt32(GetServerDateTime().DayOfWeek);
            return curDay != 0 ? curDay : 7;
        }
    }
}
