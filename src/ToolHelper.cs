/*
 * Provides shared client helpers on one partial singleton: shortening large gold amounts, turning
 * second counts into clock and date text, converting positions between map-centred client space
 * and corner-origin server space, mapping quality grades to colours, and loading config data at
 * startup. PreLoadData fills the InfoMgr tables from .bin files under the read-only "text/" folder
 * and then loads resource, material and UI-script data. LoadConfigTable reads map.xml into MapInfo
 * and sets the label colours and the coin threshold from ConstData, using fallbacks when ConstData
 * lacks those rows. The coordinate methods read the MapInfo entries built from map.xml.
 * LoadJpushTimeSender turns EventStartInfo rows into scheduled local notifications.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Text;
using Proto;
using UnityEngine;
public partial class ToolHelper : Singleton<ToolHelper>
{
    private const int scale = 1;
    const int petExtLevel = 0;
    string[] primeryAttrId;
    string[] secondyAttrId;

    int startIndex_underLineEquip;
    int endIndex_underLineEquip;
    int startIndex_underLinePet;
    int endIndex_underLinePet;
    int startIndex_underLineHorse;
    int endIndex_underLineHorse;
    int startIndex_underLineAchieve;
    int endIndex_underLineAchieve;
    /// <summary>
    /// LoadConfigTable sets this and label_GrayColor, from ConstData rows or, without them, to
    /// white and gray; GetGrayLabelColor returns the gray one.
    /// </summary>
    public Color label_NormalColor;
    public Color label_GrayColor;
    /// <summary>
    /// ComMaxCoinExp shortens gold amounts at or above this value. LoadConfigTable sets it from
    /// MAX_COIN_RESHOW, or to 100000 when that row is missing. It is 0 until then, so every gold
    /// amount, even 0, passes the threshold test.
    /// </summary>
    public int maxCoinExp;
    /// <summary>
    /// LoadConfigTable sets this to the read-only path plus "text/"; PreLoadData builds the same
    /// folder in a local variable instead.
    /// </summary>
    public string file;
    int icount = 0;
    public int nextVipCanBuyLevel = 0;
    /// <summary>
    /// For gold and bound gold at or above maxCoinExp, returns the whole number of ten-thousands
    /// followed by a localized suffix. Every other item id, and any smaller amount, gets the plain
    /// number.
    /// </summary>
    public string ComMaxCoinExp(int itemId, uint num)
    {
        if (itemId == (int)RewardType.REWARD_TYPE_GOLD || itemId == (int)RewardType.REWARD_TYPE_BINDGOLD)
        {
            if (num >= maxCoinExp)
            {
                // With maxCoinExp 100000 and num 253000: 253000 / 10000 = 25.3, floored to 25,
                // gives "25" plus the suffix text. The division is done in float, so very large
                // amounts round before flooring.
                return Mathf.FloorToInt(1.0f * num / 10000).ToString() + Singleton<MiracleLanguageManager>.Instance.GetSurfaceText((int)TextForMatType.TextType_WanKuaiBi);
            }
        }

        return num.ToString();
    }
    /// <summary>
    /// Same rule as the uint overload, for 64-bit amounts; maxCoinExp is widened to ulong for the
    /// comparison.
    /// </summary>
    public string ComMaxCoinExp(int itemId, ulong num)
    {
        if (itemId == (int)RewardType.REWARD_TYPE_GOLD || itemId == (int)RewardType.REWARD_TYPE_BINDGOLD)
        {
            if (num >= (ulong)maxCoinExp)
            {
                return Mathf.FloorToInt(1.0f * num / 10000).ToString() + Singleton<MiracleLanguageManager>.Instance.GetSurfaceText((int)TextForMatType.TextType_WanKuaiBi);
            }
        }

        return num.ToString();
    }
    /// <summary>
    /// Forwards to the uint overload. A negative num wraps to a large unsigned value in the cast,
    /// so callers pass non-negative amounts.
    /// </summary>
    public string ComMaxCoinExp(int itemId, int num)
    {
        return ComMaxCoinExp(itemId, (uint)num);
    }
	/// <summary>
	/// Removes and destroys every child of parent. A null parent does nothing.
	/// </summary>
	public void DestroyTransChilds(Transform parent)
	{
		if(null == parent){
			return;
		}

		while(parent.childCount > 0){
			Transform child = parent.GetChild(0);
			// GameObject.Destroy only takes effect at the end of the frame, so childCount would
			// not drop and GetChild(0) would keep returning the same child. Detaching first
			// shrinks childCount at once, which lets the loop end.
			child.parent = null;
			GameObject.Destroy(child.gameObject);
			child = null;
		}
	}
    /// <summary>
    /// Detaches go from its parent, then destroys it either at the end of the frame or at once when
    /// immediate is true. A null go does nothing.
    /// </summary>
    public void DestroyGameObject(GameObject go, bool immediate = false)
    {
        if (null == go) return;
        // Detaching takes the object out of the parent's child list at once, so the parent's
        // childCount and child lookups stop seeing it while a deferred Destroy is still pending.
        if (null != go.transform.parent)
        {
            go.transform.parent = null;
        }
        if (immediate)
        {
            GameObject.DestroyImmediate(go);
            return;
        }
        GameObject.Destroy(go);
    }

    /// <summary>
    /// Whole days elapsed plus one, so the count starts at 1: 0 and 86399 seconds both give "1",
    /// and 86400 gives "2".
    /// </summary>
    public string ConvertToDays(uint time)
    {
        return  (time / (24 * 3600) + 1).ToString();
    }
    /// <summary>
    /// Splits a second count into zero-padded fields. The day field is shown only when at least one
    /// full day has passed.
    /// </summary>
    public string ConvertToTimeDay(uint time)
    {
        uint second = time % 60;
        uint minute = time / 60 % 60;
        uint hour = time / 3600 % 24;
        uint day = time / (24 * 3600);
        if(day > 0)
        {
            // 90061 seconds gives day 1, hour 1, minute 1, second 1, so "01:01:01:01"; 3661
            // seconds has no day field and gives "01:01:01". Days of 100 or more print with three
            // digits.
            return (day < 10 ? "0" + day.ToString() : day.ToString()) + ":" + (hour < 10 ? "0" + hour.ToString() : hour.ToString()) + ":" + (minute < 10 ? "0" + minute.ToString() : minute.ToString()) + ":" + (second < 10 ? "0" + second.ToString() : second.ToString());
        }
        return (hour < 10 ? "0" + hour.ToString() : hour.ToString()) + ":" + (minute < 10 ? "0" + minute.ToString() : minute.ToString()) + ":" + (second < 10 ? "0" + second.ToString() : second.ToString());
    }
    /// <summary>
    /// Clamps a negative time to 0 and formats HH:mm:ss. Hours wrap at 24, so 90000 seconds (25
    /// hours) shows "01:00:00".
    /// </summary>
    public string ConvertToTimeHour(int time)
    {
        if(time < 0)
        {
            time = 0;
        }
        int second = time % 60;
        int minute = time / 60 % 60;
        int hour = time / 3600 % 24;
        return (hour < 10 ? "0" + hour.ToString() : hour.ToString()) + ":" + (minute < 10 ? "0" + minute.ToString() : minute.ToString()) + ":" + (second < 10 ? "0" + second.ToString() : second.ToString());
    }
    /// <summary>
    /// Minutes and seconds only, with minutes wrapping at 60: 3725 seconds is 62 minutes 5 seconds
    /// and shows "02:05".
    /// </summary>
    public string ConvertToTimeMini(uint time)
    {
        uint second = time % 60;
        uint minute = time / 60 % 60;
        return (minute < 10 ? "0" + minute.ToString() : minute.ToString()) + ":" + (second < 10 ? "0" + second.ToString() : second.ToString());
    }
    /// <summary>
    /// Compares the whole-day index of both values, counted in 86400-second blocks from 0. Day
    /// boundaries therefore fall at multiples of 86400 of the raw value, not at local midnight.
    /// </summary>
    public bool isSameDay(uint time1, uint time2)
    {
        bool result = false;
        uint day = time1 / (24 * 3600);
        uint day2 = time2 / (24 * 3600);
        result = day == day2;
        return result;
    }
    /// <summary>
    /// Difference of the two whole-day indices, as in isSameDay. Callers pass a time2 on the same
    /// day as time1 or later, since an earlier time2 makes the unsigned subtraction wrap to a huge
    /// value.
    /// </summary>
    public uint BetweenDays(uint time1, uint time2)
    {
        uint day1 = time1 / (24 * 3600);
        uint day2 = time2 / (24 * 3600);
        return day2 - day1;
    }

    /// <summary>
    /// Every local conversion below adds the seconds to baseData and differs only in the output
    /// format.
    /// </summary>
    public DateTime ConvertToDateTime(uint intervaltime)
    {
        return baseData.AddSeconds(intervaltime);
    }
    public string ConverToLocaltime(uint intervaltime)
    {
        return baseData.AddSeconds(intervaltime).ToString("yyyy-MM-dd HH:mm");
    }
    /// <summary>
    /// Adds the machine's current UTC offset to the seconds before applying them to baseDataUtc.
    /// With an offset of +8 hours, 28800 seconds are added. The sum is a double because the offset
    /// is in double seconds.
    /// </summary>
    public string ConverToUtctime(uint intervaltime)
    {
        // The offset is taken for the current moment, from DateTime.Now, not for the moment being
        // converted.
        TimeSpan s = System.TimeZone.CurrentTimeZone.GetUtcOffset(System.DateTime.Now);
        double ttt = s.TotalSeconds;
        return baseDataUtc.AddSeconds(intervaltime + ttt).ToString("yyyy-MM-dd HH:mm");
    }
    /// <summary>
    /// 显示时间
    /// </summary>
    /// <param name="intervaltime"></param>
    /// <returns></returns>
    public string ConverToLocalTime(uint intervaltime)
    {
        return baseData.AddSeconds(intervaltime).ToString("yyyy-MM-dd HH:mm:ss");
    }

    /// <summary>
    /// Date only ("yyyy-MM-dd"); the next two give only the time of day, in minute and second
    /// precision.
    /// </summary>
    public string ConverToLocalDateTime(uint intervaltime)
    {
        return baseData.AddSeconds(intervaltime).ToString("yyyy-MM-dd");
    }
    public string ConverToLocalHourTime(uint intervaltime)
    {
        return baseData.AddSeconds(intervaltime).ToString("HH:mm");
    }
    public string ConverToLocalSecondTime(uint intervaltime)
    {
        return baseData.AddSeconds(intervaltime).ToString("HH:mm:ss");
    }
    /// <summary>
    /// Snaps a point to the nearest navmesh position; the input comes back unchanged when nothing
    /// is found.
    /// </summary>
    public Vector3 NavMeshHitPosition(Vector3 source)
    {
        NavMeshHit hitPoint;
        // Searches up to 255 units from source, only in the area named "Default", turned into a
        // bit mask by shifting 1 by its index.
        if (NavMesh.SamplePosition(source, out hitPoint, 255, 1 << NavMesh.GetNavMeshLayerFromName("Default")))
        {
            source = hitPoint.position;
        }

        return source;
    }
    /// <summary>
    /// Parses "r;g;b;a" with each part on a 0 to 255 scale and caches the result by its exact
    /// string. For example, "255;128;0;255" becomes (1, 0.502, 0, 1).
    /// </summary>
    public Color ConverToColor(string str)
    {
        Color color = new Color(1, 1, 1, 1);
        if (colorStrToColorDic.ContainsKey(str))
        {
            color = colorStrToColorDic[str];
        }
        else
        {
            string[] strSpits = str.Split(new char[] { ';' });
            // Any other part count returns opaque white and is not cached, so the same string is
            // split again on each call. A non-numeric part makes float.Parse throw.
            if (strSpits.Length == 4)
            {
                color = new Color(float.Parse(strSpits[0]) / 255, float.Parse(strSpits[1]) / 255, float.Parse(strSpits[2]) / 255, float.Parse(strSpits[3]) / 255);
                // Only successful parses enter colorStrToColorDic, so a later lookup with the same
                // string skips parsing.
                colorStrToColorDic.Add(str, color);
            }
        }
        return color;
    }
    //客户端转换到服务器的坐标
    public Vector2 Client2ServerLocation(Vector2 pos)
    {
        // Uses the online hero's current map. Returns Vector2.zero when there is no hero, when the
        // map id is not in InfoDic, or when the entry is null.
        if(Singleton<MiracleHero>.Instance.OnLineHeroRole == null)
        {
            return Vector2.zero;
        }
        if (!InfoMgr<MapInfo>.Instance.InfoDic.ContainsKey(Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId))
        {
            return Vector2.zero;
        }
        MapInfo info = InfoMgr<MapInfo>.Instance.InfoDic[(int)Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId];
        if (info == null)
        {
            DebugUtil.LogError("MAP 不存在" + Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId);
            return Vector2.zero;
        }
        // Client space is centred on the map, so adding half the width and height moves the origin
        // to the corner. On a 200 x 100 map, (-30, 20) becomes (70, 70).
        float x = info.width / 2.0f;
        float y = info.height / 2.0f;
        float posX = (pos.x + x) * 1.0f;
        float posY = (pos.y + y) * 1.0f;
        // Points left of or below the map are clamped to 0, so (-130, 20) on that map becomes (0,
        // 70) and does not convert back exactly.
        posX = posX < 0 ? 0 : posX;
        posY = posY < 0 ? 0 : posY;
        if(posX < 0 || posY < 0)
        {
            DebugUtil.LogError(posX.ToString() + " -- " + posY.ToString());
        }
        return new Vector2(posX, posY);
    }
    /// <summary>
    /// Same conversion for an explicit map id, with no need for an online hero.
    /// </summary>
    public Vector2 Client2ServerLocation(Vector2 pos,int mapID)
    {
        if (!InfoMgr<MapInfo>.Instance.InfoDic.ContainsKey(mapID))
        {
            return Vector2.zero;
        }
        MapInfo info = InfoMgr<MapInfo>.Instance.InfoDic[mapID];
        if (info == null)
        {
            DebugUtil.LogError("MAP 不存在" + mapID);
            return Vector2.zero;
        }
        float x = info.width / 2.0f;
        float y = info.height / 2.0f;
        float posX = (pos.x + x) * 1.0f;
        float posY = (pos.y + y) * 1.0f;
        posX = posX < 0 ? 0 : posX;
        posY = posY < 0 ? 0 : posY;
        if (posX < 0 || posY < 0)
        {
            DebugUtil.LogError(posX.ToString() + " -- " + posY.ToString());
        }
        return new Vector2(posX, posY);
    }
    //服务器到客户端的坐标
    public Vector2 Server2ClientLocation(Vector2 v)
    {
        // Inverse of Client2ServerLocation for the hero's current map, with the same zero results
        // on a missing hero or map. No clamping is done here.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole == null)
        {
            return Vector2.zero;
        }
        if (!InfoMgr<MapInfo>.Instance.InfoDic.ContainsKey(Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId))
        {
            return Vector2.zero;
        }
        MapInfo info = InfoMgr<MapInfo>.Instance.InfoDic[(int)Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId];
        if (info == null)
        {
            DebugUtil.LogError("MAP 不存在" + Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId);
            return Vector2.zero;
        }
        v = v * 1.0f;

        // width is divided as an integer by 1 and then by 2f, so an odd width of 201 gives 100.5.
        // On a 200 x 100 map, (70, 70) becomes (-30, 20).
        float posX = info.width / 1 / 2f;
        float posY = info.height / 1 / 2f;

        float x = v.x - posX;
        float y = v.y - posY;
        return new Vector2(x, y);
    }
    /// <summary>
    /// Same inverse conversion for an explicit map id.
    /// </summary>
    public Vector2 Server2ClientLocation(Vector2 v,int mapID)
    {
        if (!InfoMgr<MapInfo>.Instance.InfoDic.ContainsKey(mapID))
        {
            return Vector2.zero;
        }
        MapInfo info = InfoMgr<MapInfo>.Instance.InfoDic[mapID];
        if (info == null)
        {
            DebugUtil.LogError("MAP 不存在" + mapID);
            return Vector2.zero;
        }
        v = v * 1.0f;

        float posX = info.width / 1 / 2f;
        float posY = info.height / 1 / 2f;

        float x = v.x - posX;
        float y = v.y - posY;
        return new Vector2(x, y);
    }
    /// <summary>
    /// Distance on the ground plane only: y is dropped, so two points that differ only in height
    /// are 0 apart.
    /// </summary>
    public float CalculateDistance(Vector3 v1, Vector3 v2)
    {
        return Vector2.Distance(new Vector2(v1.x,v1.z), new Vector2(v2.x,v2.z));
    }
    /// <summary>
    /// Unsigned angle in degrees, 0 to 180, between the two XZ vectors taken as directions from the
    /// world origin. It is not the heading from v1 to v2.
    /// </summary>
    public float CalculateAngle(Vector3 v1, Vector3 v2)
    {
        return Vector2.Angle(new Vector2(v1.x, v1.z), new Vector2(v2.x, v2.z));
    }


    /// <summary>
    /// Reads the profiler counters and logs the mono heap and mono used sizes with the given label,
    /// through the error log with a yellow rich-text tag.
    /// </summary>
    public void ReportHeapMemValue(string filename)
    {
        {
            uint monoHeapSize = Profiler.GetMonoHeapSize();
            uint monoUsedSize = Profiler.GetMonoUsedSize();
            uint totalAllocated = Profiler.GetTotalAllocatedMemory();
            uint totalReserved = Profiler.GetTotalReservedMemory();
            uint totalUnusedReserved = Profiler.GetTotalUnusedReservedMemory();

            Debug.LogError("<color=yellow> FileName " + filename + " MonoHeapSize = " + GetMemorySize(monoHeapSize) + " MonoUsedSize = " + GetMemorySize(monoUsedSize) + "</color>");
        }
    }
    /// <summary>
    /// Splits a byte count into megabytes, kilobytes and bytes: 1049601 = 1048576 + 1024 + 1 gives
    /// "1M1K1B".
    /// </summary>
    public string GetMemorySize(uint size)
    {
        uint small = size % 1024;
        uint mid = size / 1024 % 1024;
        uint large = size / 1024 / 1024;
        return large + "M" + mid + "K" + small + "B";
    }
    /// <summary>
    /// Loads the map XML, text data and shield words from the read-only "text/" folder, then sets
    /// label colours and the coin threshold from ConstData. It relies on InfoMgr&lt;ConstData&gt;
    /// already being filled, which PreLoadData does; otherwise the fallback values apply.
    /// </summary>
    public void LoadConfigTable(bool isEditor = false)
    {
        file = FileHelper.Instance.readOnlyPath + "text/";
        LoadXMLMapData(file);
        LoadTxtData(file);
        LoadShieldWordsData(file);
        // Presence of ConstData key 248 decides between the ConstData colours and the gray and
        // white fallbacks; ConverToColor does the parsing.
        if (InfoMgr<ConstData>.Instance.InfoDic.ContainsKey(248))
        {
            label_GrayColor = Singleton<ToolHelper>.Instance.ConverToColor(InfoMgr<ConstData>.Instance.InfoDic[(int)ConstDataKeyTitle.LABEL_COLOR_NUMBER_NO_ENOUGH].constdata);
            label_NormalColor = Singleton<ToolHelper>.Instance.ConverToColor(InfoMgr<ConstData>.Instance.InfoDic[(int)ConstDataKeyTitle.LABEL_COLOR_NUMBER_ENOUGH].constdata);
        }
        else
        {
            label_GrayColor = Color.gray;
            label_NormalColor = Color.white;
        }

        if(InfoMgr<ConstData>.Instance.InfoDic.ContainsKey((int)ConstDataKeyTitle.MAX_COIN_RESHOW))
        {
            // int.Parse throws when the row's text is not an integer; there is no fallback for
            // that case.
            maxCoinExp = int.Parse(InfoMgr<ConstData>.Instance.InfoDic[(int)ConstDataKeyTitle.MAX_COIN_RESHOW].constdata);
        }
        else
        {
            maxCoinExp = 100000;
        }
    }

    /// <summary>
    /// Loads each table through LoadData from the read-only "text/" folder, then the resource
    /// dependency, material dependency, material property and UI prefab script files. A missing
    /// file is logged and skipped, so loading goes on with the rest.
    /// </summary>
    public void PreLoadData()
    {
        // This local shadows the file field, so PreLoadData leaves the field unchanged;
        // LoadConfigTable is what sets it.
        string file = FileHelper.Instance.readOnlyPath + "text/";
        //语言信息
        LoadData<LanguageInfo>(file);
        // Every other table read through InfoMgr; map.xml and the server list fill MapInfo and ClientServerInfo.
        LoadData<AchievementInfo>(file);
        LoadData<AchievementTypeInfo>(file);
        LoadData<AimGuideInfo>(file);
        LoadData<AncientBattleInfo>(file);
        LoadData<AngleEquipInfo>(file);
        LoadData<AnimInfo>(file);
        LoadData<AppendInfo>(file);
        LoadData<ArenaInfo>(file);
        LoadData<ArenaRewardInfo>(file);
        LoadData<AttackPriorityInfo>(file);
        LoadData<AttrInfo>(file);
        LoadData<AuctionHouseTitle>(file);
        LoadData<AudioInfo>(file);
        LoadData<BigMapInfo>(file);
        LoadData<BlockViewInfo>(file);
        LoadData<BuffInfo>(file);
        LoadData<BulletInfo>(file);
        LoadData<ButtonSortInfo>(file);
        LoadData<CaptureMountsInfo>(file);
        LoadData<ClimbTowerInstanceInfo>(file);
        LoadData<ClimbTowerRewardInfo>(file);
        LoadData<CofCInfo>(file);
        LoadData<CollectionCardLevelTable>(file);
        LoadData<CollectionCardTable>(file);
        LoadData<CollectionInfo>(file);
        LoadData<CollectionParticleInfo>(file);
        LoadData<ConfigData>(file);
        LoadData<ConstData>(file);
        LoadData<CreateRoleEff>(file);
        LoadData<CutSenceInfo>(file);
        LoadData<CutSenceMonsterInfo>(file);
        LoadData<Day7GiftInfo>(file);
        LoadData<DailyActiveDataInfo>(file);
        LoadData<DailyActiveNoticeInfo>(file);
        LoadData<DailyActiveRewardInfo>(file);
        LoadData<DailyGiftInfo>(file);
        LoadData<DailyRewardInfo>(file);
        LoadData<DemageCurveInfo>(file);
        LoadData<DragonFightAllianceRewardInfo>(file);
        LoadData<DragonFightInsInfo>(file);
        LoadData<DragonFightPersonalRewardInfo>(file);
        LoadData<EmotionInfo>(file);
        LoadData<EnchantAdditionInfo>(file);
        LoadData<EnchantInfo>(file);
        LoadData<EncourgeInfo>(file);
        LoadData<EndlessTrialShopInfo>(file);
        LoadData<EnhanceEquipModelInfo>(file);
        LoadData<EnhanceExtInfo>(file);
        LoadData<EnhanceInfo>(file);
        LoadData<EnhanceLimitInfo>(file);
        LoadData<EnhanceSuitInfo>(file);
        LoadData<EnhanceWeaponModelInfo>(file);
        LoadData<EquipAppendAttrInfo>(file);
        LoadData<EquipAttrInfo>(file);
        LoadData<EquipBaseInfo>(file);
        LoadData<EquipExtAttrColorInfo>(file);
        LoadData<EquipGemInfo>(file);
        LoadData<EquipRefineInfo>(file);
        LoadData<EquipSpecialInfo>(file);
        LoadData<EquipSuitInfo>(file);
        LoadData<EvaluateRewardInfo>(file);
        LoadData<EventStartInfo>(file);
        LoadData<FashionDress>(file);
        LoadData<FashionDressCharm>(file);
        LoadData<FirstChargeInfo>(file);
        LoadData<FirstName>(file);
        LoadData<FunctionPushInfo>(file);
        LoadData<GemCostInfo>(file);
        LoadData<GemEquipPosInfo>(file);
        LoadData<GemPosBodyInfo>(file);
        LoadData<GodEquipActiveAttrInfo>(file);
        LoadData<GodEquipInfo>(file);
        LoadData<GodWingInfo>(file);
        LoadData<GuildBossActiveInfo>(file);
        LoadData<GuildBossAward>(file);
        LoadData<GuildBossInfo>(file);
        LoadData<GuildBossPersonAward>(file);
        LoadData<GuildBuildTaskInfo>(file);
        LoadData<GuildBuildingInfo>(file);
        LoadData<GuildCaravanFinishInfo>(file);
        LoadData<GuildCaravanTagInfo>(file);
        LoadData<GuildClassInfo>(file);
        LoadData<GuildContriCountInfo>(file);
        LoadData<GuildContribution>(file);
        LoadData<GuildEquipMakingInfo>(file);
        LoadData<GuildGuardHomeInfo>(file);
        LoadData<GuildInstData>(file);
        LoadData<GuildInstInfo>(file);
        LoadData<GuildLevelInfo>(file);
        LoadData<GuildManorActivityInfo>(file);
        LoadData<GuildManorInstanceInfo>(file);
        LoadData<GuildManorPrizeInfo>(file);
        LoadData<GuildManorTypeInfo>(file);
        LoadData<GuildMoneyStoreInfo>(file);
        LoadData<GuildPartyQuizInfo>(file);
        LoadData<GuildPartyToastInfo>(file);
        LoadData<GuildPassiveSkillInfo>(file);
        LoadData<GuildPowerInfo>(file);
        LoadData<GuildSkillLevelInfo>(file);
        LoadData<GuildTaskInfo>(file);
        LoadData<HangerHelpInfo>(file);
        LoadData<HeadIconInfo>(file);
        LoadData<HighLadderInfo>(file);
        LoadData<HistoryArenaRewardInfo>(file);
        LoadData<HolyVesselAttrInfo>(file);
        LoadData<HonorInfo>(file);
        LoadData<HorseAdvance>(file);
        LoadData<HorseEquipInfo>(file);
        LoadData<HorseEquipStepUp>(file);
        LoadData<HorseInfo>(file);
        LoadData<HorseLevel>(file);
        LoadData<HorseSkinInfo>(file);
        LoadData<HorseStoneInfo>(file);
        LoadData<ItemBagUnlockInfo>(file);
        LoadData<ItemCompoundInfo>(file);
        LoadData<ItemInfo>(file);
        LoadData<ItemJumpInfo>(file);
        LoadData<ItemTypeBaseInfo>(file);
        LoadData<KDBossInfo>(file);
        LoadData<KDBossInstanceInfo>(file);
        LoadData<LevelGiftInfo>(file);
        LoadData<LevelInfo>(file);
        LoadData<LevelUpGride>(file);
        LoadData<LuoLanInstanceInfo>(file);
        LoadData<LuoLanRewardInfo>(file);
        LoadData<MagicAttrScoreInfo>(file);
        LoadData<MagicBookLevelInfo>(file);
        LoadData<MagicChapterEnchantConsume>(file);
        LoadData<MagicChapterEnchantOcc>(file);
        LoadData<MagicChapterEquipInfo>(file);
        LoadData<MagicChapterInfo>(file);
        LoadData<MagicChapterPowerInfo>(file);
        LoadData<MagicChapterSuitInfo>(file);
        LoadData<MapTransportInfo>(file);
        LoadData<MarketClassInfo>(file);
        LoadData<MarketInfo>(file);
        LoadData<MeleeInstanceInfo>(file);
        LoadData<MiniMapInfo>(file);
        LoadData<MiracleEventInfo>(file);
        LoadData<MonsterGuideGroupInfo>(file);
        LoadData<MonsterGuideInfo>(file);
        LoadData<MonsterGuideLvInfo>(file);
        LoadData<MonsterInfo>(file);
        LoadData<NewGuideInfo>(file);
        LoadData<NpcInfo>(file);
        LoadData<OccupationInfo>(file);
        LoadData<OccupationStageInfo>(file);
        LoadData<OffLinePracticeInfo>(file);
        LoadData<OnLineHungPointInfo>(file);
        LoadData<OnlineRewardInfo>(file);
        LoadData<PVPInstanceInfo>(file);
        LoadData<PandoraInfo>(file);
        LoadData<PassiveSkillInfo>(file);
        LoadData<PetAddOwnAttrVarsInfo>(file);
        LoadData<PetConstInfo>(file);
        LoadData<PetExpInfo>(file);
        LoadData<PetHelpGridInfo>(file);
        LoadData<PetHelpStepInfo>(file);
        LoadData<PetInfo>(file);
        LoadData<PetLevelUpNewInfo>(file);
        LoadData<PetPassiveSkillInfo>(file);
        LoadData<PetSetGridInfo>(file);
        LoadData<PetSkillInfo>(file);
        LoadData<PetSkillUnlockInfo>(file);
        LoadData<PetTotalInfo>(file);
        LoadData<PetTotalStepInfo>(file);
        LoadData<PowerGetInfo>(file);
        LoadData<PowerOnSuitInfo>(file);
        LoadData<ProfessionAnimStateInfo>(file);
        LoadData<QuakeInfo>(file);
        LoadData<RadialInfo>(file);
        LoadData<RankRatio>(file);
        LoadData<ReAttrDesExInfo>(file);
        LoadData<RechargeCardInfo>(file);
        LoadData<RechargeGrowAwardInfo>(file);
        LoadData<RedPacketInfo>(file);
        LoadData<ReplaceSceneInfo>(file);
        LoadData<ResourceRefreshInfo>(file);
        LoadData<ResourcesGetInfo>(file);
        LoadData<RetrieveInfo>(file);
        LoadData<RuneGridInfo>(file);
        LoadData<RuneInfo>(file);
        LoadData<RuneLevelUpInfo>(file);
        LoadData<SecondName>(file);
        LoadData<SettlementRewardInfo>(file);
        LoadData<SevenAchieveInfo>(file);
        LoadData<ShieldInfo>(file);
        LoadData<ShopInfo>(file);
        LoadData<ShopItenInfo>(file);
        LoadData<SkialithInfo>(file);
        LoadData<SkillEffectInfo>(file);
        LoadData<SkillInfo>(file);
        LoadData<SkillLogic>(file);
        LoadData<SkillStrongInfo>(file);
        LoadData<SpecialAttrInfo>(file);
        LoadData<SpiritInfo>(file);
        LoadData<StateGroupInfo>(file);
        LoadData<StoryGuide>(file);
        LoadData<StoryInstanceInfo>(file);
        LoadData<StoryStarInfo>(file);
        LoadData<SuitInfo>(file);
        LoadData<SummonInfo>(file);
        LoadData<SuperExpPool>(file);
        LoadData<SurfaceInfo>(file);
        LoadData<SurfaceLanInfo>(file);
        LoadData<SystemEffectInfo>(file);
        LoadData<TagShowInfo>(file);
        LoadData<TalentCostInfo>(file);
        LoadData<TalentInfo>(file);
        LoadData<TalentQueryInfo>(file);
        LoadData<TalentSubInfo>(file);
        LoadData<TalentUnLockInfo>(file);
        LoadData<TargetTypeInfo>(file);
        LoadData<TaskInfo>(file);
        LoadData<TaskShowInfo>(file);
        LoadData<TeamInstanceInfo>(file);
        LoadData<TeamTargetInfo>(file);
        LoadData<TeamTargetTypeInfo>(file);
        LoadData<TimeLimitGiftInfo>(file);
        LoadData<TipsInfo>(file);
        LoadData<TipsText>(file);
        LoadData<TitleInfo>(file);
        LoadData<TransformerInfo>(file);
        LoadData<TransformerRingIntensifyInfo>(file);
        LoadData<TransformerRingSkinInfo>(file);
        LoadData<TransformerRingUpStarInfo>(file);
        LoadData<TurntableInfo>(file);
        LoadData<UISoundInfo>(file);
        LoadData<VipPrivilegeInfo>(file);
        LoadData<WingEnhanceInfo>(file);
        LoadData<WingInfo>(file);
        LoadData<WlEffectMonsterInfo>(file);
        LoadData<WorldBossInfo>(file);
        LoadData<WorldBossPrizeInfo>(file);
        LoadData<vipBuyTimesInfo>(file);
        // After the tables: bundle dependence.bin, matdepends.txt, matinfo.bin and
        // uiprefabscripts.txt, all from the same folder.
        LoadBundleData(file);
        LoadMatDepends(file);
        LoadMatProperties(file);
        LoadUIPrefabScript(file);
    }

    /// <summary>
    /// Clears all scheduled notifications and removes every id this method can create. It then
    /// schedules one notification per start time for each pushable event the hero has enabled, and
    /// starts the push service.
    /// </summary>
    public void LoadJpushTimeSender()
    {
        // The removal pass below covers every event with isPush 1, whether or not the hero enabled
        // it.
        MuPushBridge.Instance().ClearAllNotifications();
        //先所有移除
        foreach (var info in InfoMgr<EventStartInfo>.Instance.InfoDic.Values)
        {
            if (info.isPush == 1)
            {
                if (string.IsNullOrEmpty(info.openWeek))
                {
                    if (!string.IsNullOrEmpty(info.startTime))
                    {
                        string[] times = info.startTime.Split('|');
                        for (int i = 0; i < times.Length; i++)
                        {
                            // Daily ids: event id times 100 plus the 1-based time index, so event
                            // 12 with two times gives 1201 and 1202.
                            int index = info.id * 100 + i + 1;
                            MuPushBridge.Instance().RemoveLocalNotification(index.ToString());
                        }
                    }
                }
                else
                {
                    string[] weeks = info.openWeek.Split('#');
                    for (int j = 0; j < weeks.Length; j++)
                    {
                        if (!string.IsNullOrEmpty(info.startTime))
                        {
                            string[] times = info.startTime.Split('|');
                            for (int i = 0; i < times.Length; i++)
                            {
                                // Weekly ids add (week index + 1) times 10: event 12, second week
                                // entry, first time gives 1200 + 20 + 1 = 1221. Ids stay distinct
                                // while an event has at most nine start times and nine week
                                // entries.
                                int index = info.id * 100 + (j + 1) * 10 + i + 1;
                                MuPushBridge.Instance().RemoveLocalNotification(index.ToString());
                            }
                        }
                    }
                }
            }
        }

        //再添加
        foreach (var info in InfoMgr<EventStartInfo>.Instance.InfoDic.Values)
        {
            // Requires an online hero, because SettingMsgList is read from OnLineHeroRole. Only
            // events whose id is in that list get notifications.
            if (info.isPush == 1 && Singleton<MiracleHero>.Instance.OnLineHeroRole.SettingMsgList.Contains(info.id))
            {
                if (!string.IsNullOrEmpty(info.startTime))
                {
                    string[] times = info.startTime.Split('|');
                    for (int i = 0; i < times.Length; i++)
                    {
                        if (string.IsNullOrEmpty(info.openWeek))
                        {
                            int index = info.id * 100 + i + 1;

                            string title = Singleton<MiracleLanguageManager>.Instance.GetText(info.nameID);
                            string content = Singleton<MiracleLanguageManager>.Instance.GetText(info.PushLan);

                            // startTime holds "hour#minute" entries joined by '|': "12#30|20#0"
                            // schedules 12:30 and 20:00.
                            string[] timena = times[i].Split('#');
                            int hour = 0;
                            int minute = 0;

                            // An entry without '#' keeps hour and minute at 0. A part that fails
                            // TryParse is also set to 0.
                            if (timena.Length > 1)
                            {
                                int.TryParse(timena[0], out hour);
                                int.TryParse(timena[1], out minute);
                            }

                            // Weekday 0 is passed for events with no openWeek.
                            MuPushBridge.Instance().AddLocalNotification(index.ToString(), title, content, hour, minute, 0);
                        }
                        else
                        {
                            string[] weeks = info.openWeek.Split('#');
                            for (int j = 0; j < weeks.Length; j++)
                            {
                                int index = info.id * 100 + (j + 1) * 10 + i + 1;

                                string title = Singleton<MiracleLanguageManager>.Instance.GetText(info.nameID);
                                string content = Singleton<MiracleLanguageManager>.Instance.GetText(info.PushLan);

                                string[] timena = times[i].Split('#');
                                int hour = 0;
                                int minute = 0;

                                if (timena.Length > 1)
                                {
                                    int.TryParse(timena[0], out hour);
                                    int.TryParse(timena[1], out minute);
                                }

                                // Shifts the configured week value: 7 becomes 1 and every other
                                // value goes up by one, so 1 to 6 become 2 to 7. An unparseable
                                // entry reads as 0 and becomes 1.
                                int weekid = 0;
                                int.TryParse(weeks[j], out weekid);
                                if (weekid == 7)
                                {
                                    weekid = 1;
                                }
                                else
                                {
                                    weekid++;
                                }
                                MuPushBridge.Instance().AddLocalNotification(index.ToString(), title, content, hour, minute, weekid);
                            }
                        }
                    }
                }
            }
        }
        // The service is started only after the removals and additions above are done.
        MuPushBridge.Instance().StartPushService();
    }

    #region 加载数据
    /// <summary>
    /// Builds the path from the type name, lowercased, plus ".bin"; for example, ItemInfo reads
    /// "iteminfo.bin". A missing file is logged and the table is left unloaded.
    /// </summary>
    void LoadData<T>(string file) where T : IInfo, new()
    {
        string path = file + typeof(T).ToString().ToLower() + ".bin";
        if (!System.IO.File.Exists(path))
        {
            DebugUtil.LogError("file not exits:" + path);
            return;
        }
        InfoMgr<T>.Instance.Init(path);
    }

    void LoadMatDepends(string file)
    {
        // Errors from the resource manager are caught and logged, so a bad file does not stop the
        // rest of PreLoadData.
        try
        {
            string path = file + "matdepends.txt";
            if (!System.IO.File.Exists(path))
            {
                DebugUtil.LogError("file not exits:" + path);
                return;
            }
            MiracleResourceManager.Instance.LoadMatDependences(path);
        }
        catch (Exception e)
        {
            DebugUtil.LogError("load matdepends failed:" + e);
        }
    }

    void LoadBundleData(string file)
    {
        try
        {
            // Same guard and catch as LoadMatDepends, for the bundle dependence file.
            string path = file + "dependence.bin";
            if (!System.IO.File.Exists(path))
            {
                DebugUtil.LogError("file not exits:" + path);
                return;
            }
            MiracleResourceManager.Instance.LoadDependenceInfo(path);
        }
        catch (Exception e)
        {
            DebugUtil.LogError("load dependence failed:" + e);
        }
    }
    /// <summary>
    /// Builds one MapInfo per child of the root element, with its npc, monster, secut, area and
    /// port records. This method has no try/catch, so malformed XML or a missing or non-numeric
    /// attribute throws out of LoadConfigTable.
    /// </summary>
    void LoadXMLMapData(string file)
    {
        string path = file + "map.xml";
        if (!System.IO.File.Exists(path))
        {
            DebugUtil.LogError("file not exits:" + path);
            return;
        }
        // When a map dictionary already exists, InfoDic is cleared before the file is read again.
        if (InfoMgr<MapInfo>.Instance.MapInfoDic != null)
        {
            InfoMgr<MapInfo>.Instance.InfoDic.Clear();
        }
        XmlDocument xmlDoc = new XmlDocument();
        // A null resolver stops XmlDocument from fetching external DTDs or entities while loading.
        xmlDoc.XmlResolver = null;
        xmlDoc.Load(path);
        XmlNodeList rootlst = xmlDoc.DocumentElement.ChildNodes;
        for (int i = 0; i < rootlst.Count; i++)
        {
            MapInfo mapInfo = new MapInfo();
            // Every child of the root must be an element; a comment or text node there fails this
            // cast.
            XmlElement ele = (XmlElement)rootlst[i];
            mapInfo.mapId = Convert.ToInt32(ele.GetAttribute("id"));
            mapInfo.isStatic = Convert.ToUInt32(ele.GetAttribute("isStatic")) == 1;
            mapInfo.width = Convert.ToUInt32(ele.GetAttribute("width"));
            mapInfo.height = Convert.ToUInt32(ele.GetAttribute("height"));
            // The "name" attribute fills sceneName, while the "sceneName" attribute is parsed as
            // the integer nameKey.
            mapInfo.sceneName = ele.GetAttribute("name");
            mapInfo.nameKey = int.Parse(ele.GetAttribute("sceneName"));
            // GetElementsByTagName matches descendants at any depth under this map. A missing
            // attribute makes GetNamedItem return null, and reading its Value then throws.
            XmlNodeList _npcXmlList = ele.GetElementsByTagName("npc");
            for (var k = 0; k < _npcXmlList.Count; k++)
            {
                NpcData np = new NpcData();
                np.id = Convert.ToInt32(_npcXmlList[k].Attributes.GetNamedItem("id").Value);
                np.pox = Convert.ToSingle(_npcXmlList[k].Attributes.GetNamedItem("posX").Value);
                np.poy = Convert.ToSingle(_npcXmlList[k].Attributes.GetNamedItem("posY").Value);
                // isOut is true only for the value 1; any other integer gives false.
                np.isOut = Convert.ToInt32(_npcXmlList[k].Attributes.GetNamedItem("isOut").Value) == 1 ? true : false;
                mapInfo.npcDatas.Add(np);
            }
            XmlNodeList _monsterXmlList = ele.GetElementsByTagName("monster");
            for (var k = 0; k < _monsterXmlList.Count; k++)
            {
                MonsData mond = new MonsData();
                mond.id = Convert.ToInt32(_monsterXmlList[k].Attributes.GetNamedItem("id").Value);
                mond.pox = Convert.ToSingle(_monsterXmlList[k].Attributes.GetNamedItem("posX").Value);
                mond.poy = Convert.ToSingle(_monsterXmlList[k].Attributes.GetNamedItem("posY").Value);
                mapInfo.monsDatas.Add(mond);
            }
            XmlNodeList _secutXmlList = ele.GetElementsByTagName("secut");
            for (var k = 0; k < _secutXmlList.Count; k++)
            {
                SecuData sec = new SecuData();
                sec.pox = Convert.ToSingle(_secutXmlList[k].Attributes.GetNamedItem("posX").Value);
                sec.poy = Convert.ToSingle(_secutXmlList[k].Attributes.GetNamedItem("posY").Value);
                sec.width = Convert.ToSingle(_secutXmlList[k].Attributes.GetNamedItem("width").Value);
                sec.height = Convert.ToSingle(_secutXmlList[k].Attributes.GetNamedItem("height").Value);
                sec.type = Convert.ToInt32(_secutXmlList[k].Attributes.GetNamedItem("type").Value);
                mapInfo.secDatas.Add(sec);
            }
            XmlNodeList _Xmlaudio = ele.GetElementsByTagName("area");
            for (var k = 0; k < _Xmlaudio.Count; k++)
            {
                AudioArea sec = new AudioArea();
                sec.pox = Convert.ToSingle(_Xmlaudio[k].Attributes.GetNamedItem("posX").Value);
                sec.poy = Convert.ToSingle(_Xmlaudio[k].Attributes.GetNamedItem("posY").Value);
                sec.width = Convert.ToSingle(_Xmlaudio[k].Attributes.GetNamedItem("width").Value);
                sec.height = Convert.ToSingle(_Xmlaudio[k].Attributes.GetNamedItem("height").Value);
                sec.type = Convert.ToInt32(_Xmlaudio[k].Attributes.GetNamedItem("type").Value);
                sec.id = Convert.ToInt32(_Xmlaudio[k].Attributes.GetNamedItem("id").Value);
                sec.model = Convert.ToInt32(_Xmlaudio[k].Attributes.GetNamedItem("model").Value);
                mapInfo.audioDatas.Add(sec);
            }
            XmlNodeList _secutPortList = ele.GetElementsByTagName("port");
            for (var k = 0; k < _secutPortList.Count; k++)
            {
                TransposData pos = new TransposData();
                pos.pox = Convert.ToSingle(_secutPortList[k].Attributes.GetNamedItem("posX").Value);
                pos.poy = Convert.ToSingle(_secutPortList[k].Attributes.GetNamedItem("posY").Value);
                pos.width = Convert.ToSingle(_secutPortList[k].Attributes.GetNamedItem("width").Value);
                pos.height = Convert.ToSingle(_secutPortList[k].Attributes.GetNamedItem("height").Value);
                pos.type = Convert.ToInt32(_secutPortList[k].Attributes.GetNamedItem("type").Value);
                pos.id = Convert.ToInt32(_secutPortList[k].Attributes.GetNamedItem("id").Value);
                mapInfo.transposData.Add(pos);
            }
            // Created on first use, so the ContainsKey check just below always has a dictionary.
            if (InfoMgr<MapInfo>.Instance.MapInfoDic == null)
            {
                InfoMgr<MapInfo>.Instance.MapInfoDic = new Dictionary<int, MapInfo>();
            }
            // A repeated map id is logged and written to InfoDic with the indexer, while
            // MapInfoDic keeps the entry added first.
            if (InfoMgr<MapInfo>.Instance.MapInfoDic.ContainsKey(mapInfo.mapId))
            {
                DebugUtil.LogError("重复key:" + mapInfo.mapId);
                InfoMgr<MapInfo>.Instance.InfoDic[mapInfo.mapId] = mapInfo;
            }
            else
            {
                InfoMgr<MapInfo>.Instance.MapInfoDic.Add(mapInfo.mapId, mapInfo);
            }
        }
    }
    void LoadMatProperties(string file)
    {
        // Lowercasing the constant gives "matinfo.bin", matching the lowercase names LoadData
        // uses.
        string path = file + "MatInfo.bin".ToLower();
        if (!System.IO.File.Exists(path))
        {
            DebugUtil.LogError("file not exits:" + path);
            return;
        }
        MiracleResourceManager.Instance.InitMatProperties(path);
    }

    void LoadUIPrefabScript(string file)
    {
        string path = file + "uiprefabscripts.txt";
        if (!System.IO.File.Exists(path))
        {
            DebugUtil.LogError("file not exits:" + path);
            return;
        }
		// The UI manager may not exist yet when this runs; the scripts are then not registered.
		if(null == MiracleUIManager.Instance){
			return;
		}
        MiracleUIManager.Instance.InitUIPrefabScripts(path);
    }
    #endregion
    /// <summary>
    /// Returns the bracketed colour tag for an item quality grade. Unknown grades give an empty
    /// string, so text formatted with it keeps its default colour.
    /// </summary>
    public string GetRGBStringColor(int color)
    {
        string colorString = "";
        switch (color)
        {
            case (int)ItemColor.ItemColor_White:
                colorString = "[D9D9D9]";
                break;
            case (int)ItemColor.ItemColor_Green:
                colorString = "[11BA74]";
                break;
            case (int)ItemColor.ItemColor_Blue:
                colorString = "[43B4F5]";
                break;
            case (int)ItemColor.ItemColor_Gold:
                colorString = "[ECCB74]";
                break;
            // Purple and the three star grades share one tag, and Gold and Angel share another.
            case (int)ItemColor.ItemColor_Purple:
            case (int)ItemColor.ItemColor_Star_1:
            case (int)ItemColor.ItemColor_Star_2:
            case (int)ItemColor.ItemColor_Star_3:
                colorString = "[C55BEC]";
                break;
            case (int)ItemColor.ItemColor_Orange:
                colorString = "[DD7C14]";
                break;
            case (int)ItemColor.ItemColor_Angel:
                colorString = "[ECCB74]";
                break;
            default:
                break;
        }
        return colorString;
    }

    /// <summary>
    /// 获取物品和宠物品质颜色
    /// </summary>
    /// <param name="color"></param>
    /// <returns></returns>
    public Color GetRGBColor(int color, int idx = 0)
    {
        // Float counterpart of the item grade colours, with the same shared groups as the tag
        // version. Unknown grades give opaque white.
        Color colorString = Color.white;
        switch (color)
        {
            case (int)ItemColor.ItemColor_White:
                colorString = new Color(0.98f, 0.95f, 0.86f);
                break;
            case (int)ItemColor.ItemColor_Green:
                colorString = new Color(0.07f, 0.73f, 0.45f);
                break;
            case (int)ItemColor.ItemColor_Blue:
                colorString = new Color(0.26f, 0.71f, 0.96f);
                break;
            case (int)ItemColor.ItemColor_Gold:
                colorString = new Color(0.93f, 0.8f, 0.45f);
                break;
            case (int)ItemColor.ItemColor_Purple:
            case (int)ItemColor.ItemColor_Star_1:
            case (int)ItemColor.ItemColor_Star_2:
            case (int)ItemColor.ItemColor_Star_3:
                colorString = new Color(0.77f, 0.36f, 0.93f);
                break;
            case (int)ItemColor.ItemColor_Orange:
                colorString = new Color(0.87f, 0.49f, 0.08f);
                break;
            case (int)ItemColor.ItemColor_Angel:
                colorString = new Color(0.93f, 0.8f, 0.45f);
                break;
            default:
                break;
        }
        return colorString;
    }
    /// <summary>
    /// 侠客颜色
    /// </summary>
    /// <param name="color"></param>
    /// <returns></returns>
    public Color GetPetRGBColor(int color)
    {
        // Colours for pet grades 1 to 4; any other value gives white.
        Color colorString = Color.white;
        switch (color)
        {
            case 1:
                colorString = new Color(0.85f, 0.85f, 0.85f);
                break;
            case 2:
                colorString = new Color(0, 0.72f, 0.36f); ;
                break;
            case 3:
                colorString = new Color(0.41f, 0, 0.82f); ;
                break;
            case 4:
                colorString = new Color(0.82f, 0.62f, 0); ;
                break;
            default:
                break;
        }
        return colorString;
    }
    /// <summary>
    /// Parses ConstData row 411 as "r;g;b;a" on a 0 to 255 scale on every call and stores the
    /// result in color_blue. When the row is missing, the last stored color_blue is returned
    /// instead.
    /// </summary>
    public Color GetBlueLabelColor()
    {
        ConstData data = InfoMgr<ConstData>.Instance.GetInfo(411);
        if (data == null)
            return color_blue;

        string[] strSpit = data.constdata.Split(new char[] { ';' });
        // Fewer than four parts throws an index error, and a non-numeric part throws in
        // float.Parse.
        color_blue = new Color(float.Parse(strSpit[0]) / 255, float.Parse(strSpit[1]) / 255, float.Parse(strSpit[2]) / 255, float.Parse(strSpit[3]) / 255);
        return color_blue;
    }
    /// <summary>
    /// Same parsing for ConstData row 438. It writes the same color_blue field, so when either row
    /// is missing, the fallback is whichever colour was parsed last.
    /// </summary>
    public Color GetDarkBlueLabelColor()
    {
        ConstData data = InfoMgr<ConstData>.Instance.GetInfo(438);
        if (data == null)
            return color_blue;

        string[] strSpit = data.constdata.Split(new char[] { ';' });
        color_blue = new Color(float.Parse(strSpit[0]) / 255, float.Parse(strSpit[1]) / 255, float.Parse(strSpit[2]) / 255, float.Parse(strSpit[3]) / 255);
        return color_blue;
    }
    /// <summary>
    /// Set in LoadConfigTable, so it is the default Color value until that has run.
    /// </summary>
    public Color GetGrayLabelColor()
    {
        return label_GrayColor;
    }
    /// <summary>
    /// Same tags as GetRGBStringColor, but unknown grades fall back to the White grade's tag
    /// instead of an empty string.
    /// </summary>
    public string GetHexColor(int color)
    {
        string colorString = "[D9D9D9]";
        switch (color)
        {
            case (int)ItemColor.ItemColor_White:
                colorString = "[D9D9D9]";
                break;
            case (int)ItemColor.ItemColor_Green:
                colorString = "[11BA74]";
                break;
            case (int)ItemColor.ItemColor_Blue:
                colorString = "[43B4F5]";
                break;
            case (int)ItemColor.ItemColor_Gold:
                colorString = "[ECCB74]";
                break;
            case (int)ItemColor.ItemColor_Purple:
            case (int)ItemColor.ItemColor_Star_1:
            case (int)ItemColor.ItemColor_Star_2:
            case (int)ItemColor.ItemColor_Star_3:
                colorString = "[C55BEC]";
                break;
            case (int)ItemColor.ItemColor_Orange:
                colorString = "[DD7C14]";
                break;
            case (int)ItemColor.ItemColor_Angel:
                colorString = "[ECCB74]";
                break;
            default:
                break;
        }
        return colorString;
    }
    /// <summary>
    /// 拼接颜色
    /// </summary>
    /// <param name="color"></param>
    /// <param name="text"></param>
    /// <returns></returns>
    public string CombineHexColor(int color, string text)
    {
        // Wraps text in a colour tag and the closing "[-]", so only this text is coloured: Green
        // and "Sword" give "[11BA74]Sword[-]".
        StringBuilder sb = new StringBuilder();
        sb.Append(GetHexColor(color));
        sb.Append(text);
        sb.Append("[-]");
        return sb.ToString();
    }
    /// <summary>
    /// Reads the grade string from entry 3 of the list under key 0. Key 0 must exist and its list
    /// must have at least four entries, or the lookup throws.
    /// </summary>
    public Color GetPetRGBColor(Dictionary<int, List<string>> datas)
    {
        Color colorString = Color.white;
        // Grades "1" to "5" have colours; any other string gives white.
        switch (datas[0][3])
        {
            case ("1"):
                colorString = new Color(0.98f, 0.95f, 0.86f);
                break;
            case ("2"):
                colorString = new Color(0.07f, 0.73f, 0.45f);
                break;
            case ("3"):
                colorString = new Color(0.77f, 0.36f, 0.93f);
                break;
            case ("4"):
                colorString = new Color(0.93f, 0.8f, 0.45f);
                break;
            case ("5"):
                colorString = new Color(1, 0.95f, 0.11f);
                break;
            default:
                break;
        }
        return colorString;
    }
    /// <summary>
    /// Tag version of the dictionary-based grade lookup. Only "1" to "4" are mapped, and other
    /// values keep the default tag.
    /// </summary>
    public string GetPetHexColor(Dictionary<int, List<string>> datas)
    {
        string colorString = "[D9D9D9]";
        switch (datas[0][3])
        {
            case ("1"):
                colorString = "[D9D9D9]";
                break;
            case ("2"):
                colorString = "[11BA74]";
                break;
            case ("3"):
                colorString = "[C55BEC]";
                break;
            case ("4"):
                colorString = "[ECCB74]";
                break;
            default:
                break;
        }
        return colorString;
    }


    /// <summary>
    /// Tag for pet grades 1 to 4. The default argument 1 and any unknown grade give the same tag as
    /// grade 1.
    /// </summary>
    public string GetPetHexColor(int petColor = 1)
    {
        string colorString = "[D9D9D9]";
        switch (petColor)
        {
            case 1:
                colorString = "[D9D9D9]";
                break;
            case 2:
                colorString = "[11BA74]";
                break;
            case 3:
                colorString = "[C55BEC]";
                break;
            case 4:
                colorString = "[ECCB74]";
                break;
            default:
                break;
        }
        return colorString;
    }
}
