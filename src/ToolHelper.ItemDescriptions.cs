/*
 * Decides which reward, purchase and advancement prompts the hero currently qualifies for, and
 * fills UI labels, grids and effects for items. The boolean checks read the online hero role, shop
 * data, server time and static config tables obtained through InfoMgr, and several also require a
 * function opened through MiracleFunctionPushManager or a panel flag not yet set. SetGemDescribe
 * routes each item to a gem, skill-lexicon, rune or plain template and passes localized attribute
 * names and formatted values to MiracleLanguageManager.GetText. GetReAttrDesExInfo fills
 * reAttrDict on first use and reads from it afterwards. The effect and particle helpers load asset
 * bundles asynchronously and configure each instance inside the load callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;



public partial class ToolHelper : Singleton<ToolHelper>
{
    /// <summary>
    /// 检测是否有在线礼包可领取
    /// </summary>
    /// <returns></returns>
    public bool IsHeroCanOnLineReward()
    {
        //读取配置信息
        List<OnlineRewardInfo> list = new List<OnlineRewardInfo>();
        // Only rows whose day equals 1 are collected, in the dictionary's enumeration order. That
        // position is what receivedTimes indexes below, so list[receivedTimes] is the next reward
        // to claim.
        Dictionary<int, OnlineRewardInfo> infoDic = InfoMgr<OnlineRewardInfo>.Instance.InfoDic;

        foreach (KeyValuePair<int, OnlineRewardInfo> info in infoDic)
        {
            if (1 == info.Value.day)
            {
                if (!list.Contains(info.Value))
                {
                    list.Add(info.Value);
                }
            }
        }

        //在线奖励
        bool isCanGetRewards = false;
        // Both times are divided into whole 86400-second days plus one. Example: server time
        // 259200 gives day 4 and openTime 86400 gives day 2, so day is 4 - 2 + 1 = 3, the last day
        // on which the check still runs.
        int curDay = (int)Singleton<MiracleTime>.Instance.CurServerTime / 86400 + 1;
        int openServerDay = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.openTime/ 86400 + 1;
        //开服第一天可领取
        int day = curDay - openServerDay + 1;
        // Outside the range 0 to 3 the method returns false whatever the stored progress is.
        if (day >= 0 && day <= 3)
        {
            // This branch runs when a claim already happened today or the server opened today.
            // Progress then counts stored time plus the seconds since loginEffectTimePoint.
            if (Singleton<MiracleTime>.Instance.IsSameDay(Singleton<MiracleHero>.Instance.OnLineHeroRole.receivedTime) ||
                Singleton<MiracleTime>.Instance.IsSameDay(Singleton<MiracleHero>.Instance.OnLineHeroRole.openTime))
            {
                // Once receivedTimes reaches the number of rewards, nothing is left to claim in
                // this branch.
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.receivedTimes < list.Count)
                {
                    uint loginToCheckTime = Singleton<MiracleTime>.Instance.CurServerTime - Singleton<MiracleHero>.Instance.OnLineHeroRole.loginEffectTimePoint;
                    // Only the entry at index receivedTimes is tested; the loop only serves to
                    // reach it.
                    for (int i = 0; i < list.Count; i++)
                    {
                        if (i == Singleton<MiracleHero>.Instance.OnLineHeroRole.receivedTimes)
                        {
                            // MiracleUIOnlineGift.isCanGetGift also makes the reward claimable,
                            // independently of the time comparison. Example: 300 s stored plus 120
                            // s since login against a totalTime of 400 is enough.
                            if ((Singleton<MiracleHero>.Instance.OnLineHeroRole.storedOnlineTime + loginToCheckTime) >= list[i].totalTime || MiracleUIOnlineGift.isCanGetGift)
                            {
                                isCanGetRewards = true;
                            }
                        }
                    }
                }
            }
            else
            {
                // This branch is reached when no claim was made today but time was last stored
                // today. Only storedOnlineTime counts here, without the seconds from the current
                // login.
                if (!Singleton<MiracleTime>.Instance.IsSameDay(Singleton<MiracleHero>.Instance.OnLineHeroRole.receivedTime) &&
                Singleton<MiracleTime>.Instance.IsSameDay(Singleton<MiracleHero>.Instance.OnLineHeroRole.lastEndStoreTime))
                {
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.receivedTimes == list.Count)
                    {
                        for (int i = 0; i < list.Count; i++)
                        {
                            // This branch is only entered with receivedTimes equal to list.Count,
                            // so the first clause holds for every index. Any entry whose totalTime
                            // is reached by storedOnlineTime therefore sets the flag.
                            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.receivedTimes == list.Count || Singleton<MiracleHero>.Instance.OnLineHeroRole.receivedTimes == i)
                            {
                                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.storedOnlineTime >= list[i].totalTime)
                                {
                                    isCanGetRewards = true;
                                }
                            }
                        }
                    }
                }
            }
        }

        // The prompt is shown only when the online-reward function has also been pushed to the
        // player.
        return isCanGetRewards && MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.OnlineReward); ;
    }

    /// <summary>
    /// 检测是否有七日目标可领取
    /// </summary>
    /// <returns></returns>
    public bool IsHeroCanSevenTarget()
    {
        // The seven-day helper must report a claimable gift, and the SevenAim function must also
        // be open.
        return Singleton<MiracleSevenAchieveUtil>.Instance.HasGiftCanGot() && MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.SevenAim) ;
    }

    /// <summary>
    /// 检测是否还有每日好礼可购买
    /// </summary>
    /// <returns></returns>
    public bool IsHeroCanBuyDailyGift()
    {
        // Once the daily gift panel has been opened, this prompt stays off.
        if (MiracleUIFunction.DailyGifPanleHasOpened) return false;

        bool isCanBuy = false;
        //先找出合适的活动
        Dictionary<int, DailyGiftInfo> callBackDic = InfoMgr<DailyGiftInfo>.Instance.InfoDic;
        Dictionary<int, DailyGiftInfo> finaDic = new Dictionary<int, DailyGiftInfo>();
        foreach (KeyValuePair<int, DailyGiftInfo> info in callBackDic)
        {
            // Server level limits are inclusive on both ends. For example, minServerLv 10 and
            // maxServerLv 20 accept levels 10 through 20.
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel >= info.Value.minServerLv && Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel <= info.Value.maxServerLv)
            {
                finaDic.Add(info.Key, info.Value);
            }
        }

        //vip不满足活动的最小VIP限制,可到达vip的最小需求
        int tmp = 0;
        foreach (KeyValuePair<int, DailyGiftInfo> info in  finaDic)
        {
            // nextVipCanBuyLevel receives the vip requirement of the first matching gift, in
            // enumeration order, that is above the hero's current vip. The scan stops there.
            if(info.Value.vipNeedLevel > Singleton<MiracleHero>.Instance.OnLineHeroRole.vip)
            {
                nextVipCanBuyLevel = info.Value.vipNeedLevel;
                tmp++;
                break;
            }
            //vip大于等于此次活动的最大的Vip限制  取得vip等级达到上限的第一级
            if(tmp == finaDic.Count)
            {
                vipCanBuyMaxLevel = info.Value.vipNeedLevel;
            }
        }

        //在检测当前btn，该VIP等级下的物品是否都已经购买完
        //vip 满足要求，检测每种商品是否都已经购买
        foreach (KeyValuePair<int, bool> item in MiracleUIFunction.allRecords)
        {
            //当前vip大于某个礼包所需要的等级，并且该礼包还没买
            if(Singleton<MiracleHero>.Instance.OnLineHeroRole.vip >=callBackDic[item.Key].vipNeedLevel && item.Value == false)
            {
                // The first gift whose vip requirement the hero already meets and whose record is
                // false ends the scan with true. A record that fails this test keeps the result
                // false until a later record passes.
                isCanBuy = true;
                break;
            }
            else
            {
                isCanBuy = false;
            }
        }

        // An empty allRecords leaves the result false.
        return isCanBuy;
    }

    public bool IsHeroPrivilegeCardCanBuy()
    {
        bool isCanBuy = false;
        // After the privilege card panel has been opened, this prompt is suppressed.
        if (MiracleUIFunction.PrivilegeCardHasOpen)
        {
            isCanBuy = false;
            return isCanBuy;
        }
        //未购买
        if (Singleton<MiracleShopData>.Instance.cmdChargeCardDataNtf.privilegeCardBuyTime > Singleton<MiracleTime>.Instance.CurServerTime)
        {
            // A privilegeCardBuyTime later than the current server time means a purchase is still
            // running, so no buy prompt is shown. For example, 1000 against a current time of 900
            // gives false, and 800 against 900 gives true.
            isCanBuy = false;
        }
        else
        {
            isCanBuy = true;
        }
        
        return isCanBuy;
    }

    public bool IsHaveBigRecharge()
    {
        // A zero in index 0 of growBuyTime3n means this tier is treated as not bought, so no award
        // can be pending.
        if (Singleton<MiracleShopData>.Instance.cmdChargeGrowDataNtf.growBuyTime3n[0] == 0) return false;
        // Any GrowRecharge3 award row that is not yet received and whose lev is at or below the
        // hero level is enough to return true.
        foreach (RechargeGrowAwardInfo info in InfoMgr<RechargeGrowAwardInfo>.Instance.InfoDic.Values)
        {
            if (info.type == (int)MiracleEnumType.ChargeGrowType.GrowRecharge3 &&
                Singleton<MiracleShopData>.Instance.IsReceiveGrowAward(info.id) == false &&
                info.lev <= (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
            {
                return true;
            }
        }
        return false;
    }

    public bool IsHaveNormalRecharge()
    {
        // Same scan as IsHaveBigRecharge, but gated by growBuyTime and matching GrowRecharge2
        // rows.
        if (Singleton<MiracleShopData>.Instance.cmdChargeGrowDataNtf.growBuyTime == 0) return false;
        foreach (RechargeGrowAwardInfo info in InfoMgr<RechargeGrowAwardInfo>.Instance.InfoDic.Values)
        {
            if (info.type == (int)MiracleEnumType.ChargeGrowType.GrowRecharge2 &&
                Singleton<MiracleShopData>.Instance.IsReceiveGrowAward(info.id) == false &&
                info.lev <= (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
            {
                return true;
            }
        }
        return false;
    }
    public bool IsHaveNorSmallRecharge()
    {
        // Same scan for GrowRecharge6 rows, gated by growBuyTime2.
        if (Singleton<MiracleShopData>.Instance.cmdChargeGrowDataNtf.growBuyTime2 == 0) return false;
        foreach (RechargeGrowAwardInfo info in InfoMgr<RechargeGrowAwardInfo>.Instance.InfoDic.Values)
        {
            if (info.type == (int)MiracleEnumType.ChargeGrowType.GrowRecharge6 &&
                Singleton<MiracleShopData>.Instance.IsReceiveGrowAward(info.id) == false &&
                info.lev <= (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>最一个充值红点</summary>
    public bool isHaveRechargeGift()
    {
        // This is a short-circuit OR: the later checks run only while the earlier ones return
        // false.
        return IsHaveNorSmallRecharge() || IsHaveNormalRecharge() || IsHaveBigRecharge();
    }

    /// <summary>
    /// 是否可领取月卡
    /// </summary>
    /// <returns></returns>
    public bool IsHeroCanReceiveMonthCard()
    {
        // Both card types are read up front and checked independently below.
        bool isBuyMonthCard = Singleton<MiracleShopData>.Instance.IsBuyChargeCard(MiracleShopData.ChargeCardType.MonthCard);
        bool isBuyLifetimeCard = Singleton<MiracleShopData>.Instance.IsBuyChargeCard(MiracleShopData.ChargeCardType.LifetimeCard);
        if (isBuyMonthCard)
        {
            //月卡没领取
            bool isReceivedCard = Singleton<MiracleShopData>.Instance.IsReceoveChargeCard(MiracleShopData.ChargeCardType.MonthCard);
            if (!isReceivedCard)
            {
                return true;
            }
        }

        // The lifetime card is checked even when the month card was bought, so one unreceived card
        // of either kind returns true.
        if (isBuyLifetimeCard)
        {
            //终身卡没领取
            bool isReceivedCard = Singleton<MiracleShopData>.Instance.IsReceoveChargeCard(MiracleShopData.ChargeCardType.LifetimeCard);
            if (!isReceivedCard)
            {
                return true;
            }
        }
        return false;
    }


    /// <summary>
    /// 处理宝石说明
    /// </summary>
    public void SetGemDescribe(UILabel m_LabDescribe, ItemInfo info,int[] val=null, int idx = 0)
    {
        // The gem position row is keyed by itemId / 100; for example, itemId 30512 looks up 305. A
        // null row later falls back to the raw-value template.
        GemEquipPosInfo gemEquipInfo = InfoMgr<GemEquipPosInfo>.Instance.GetInfo(info.itemId / 100);
        int[] enhaceRateIds = null;
        // GemValueType maps the item's attribute id to the ids whose names are shown. An entry
        // holding more than one id selects the two-attribute template.
        if (Singleton<MiracleData>.Instance.GemValueType.ContainsKey(info.attrId) == true)
        {
            enhaceRateIds = Singleton<MiracleData>.Instance.GemValueType[info.attrId];
        }
        if (enhaceRateIds != null)
        {
            //宝石只有万分比，一万分比的值
            if (enhaceRateIds.Length>1)
            {
                // Localized attribute names sit at attribute id plus 1000 in the surface text
                // table, the same offset used for every attribute label in this file.
                string firstAttrName = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(enhaceRateIds[0] + 1000);
                string secondAttrName = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(enhaceRateIds[1] + 1000);
                // The stored value is scaled by 0.01 before Format; for example, attrval 250
                // becomes 2.5. The same value is shown for both attributes.
                string value = Singleton<ToolHelper>.Instance.Format(info.attrval * 0.01f);
                //如果有附魂值
                if(val!=null)
                {
                    //防御类
                    if(val.Length>1)
                    {
                        // val carries extra amounts shown in brackets; for example, val {30, 40}
                        // appends (+30) and (+40) after the two values. A non-null val with fewer
                        // than two entries leaves the label text unchanged.
                        m_LabDescribe.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.des, firstAttrName, value, "(+" + val[0].ToString() + ")", secondAttrName, value, "(+" + val[1].ToString() + ")");
                    }
                }
                else
                {
                    // Without val, the bracket slots get empty strings so the template keeps the
                    // same argument count.
                    m_LabDescribe.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.des, firstAttrName, value, "", secondAttrName, value, "");
                }
            }
            else
            {
                string attrName = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(info.attrId + 1000);
                if (gemEquipInfo != null)
                {
                    //宝石只有万分比，一万分比的值
                    if (gemEquipInfo.attrType == 1)
                    {
                        //体质宝石只有绝对值
                        if (val != null)
                        {
                            // An empty val array is treated like a null one and fills the bracket
                            // slot with an empty string.
                            if (val.Length == 0)
                            {
                                m_LabDescribe.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.des, attrName, Singleton<ToolHelper>.Instance.Format(info.attrval * 0.01f),"");
                            }
                            else
                            {
                                // Only val[0] is used for single-attribute gems.
                                m_LabDescribe.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.des, attrName, Singleton<ToolHelper>.Instance.Format((info.attrval) * 0.01f), "(+" + (val[0]).ToString() + ")");
                            }
                        }
                        else
                        {
                            m_LabDescribe.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.des, attrName, Singleton<ToolHelper>.Instance.Format((info.attrval) * 0.01f), "");
                        }
                    }
                    //暴击抗暴是绝对值
                    else
                    {
                        // Gems whose position row has any other attrType show the raw attrval
                        // without the 0.01 scaling.
                        m_LabDescribe.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.des, attrName, info.attrval.ToString());
                    }
                }
                else
                {
                    // Without a position row, the raw value is shown as well.
                    m_LabDescribe.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.des, attrName, info.attrval.ToString());
                }
            }
        }
        //宝石等其他物品(宝石未配置时也执行此语句，这时会出现info.attrId为0，会出问题)
        else
        {
            if (info.type == (int)MiracleEnumType.ItemType.ItemType_SkillLexicon )
            {
                // Skill lexicon items list the occupations and positions that can equip them, the
                // attribute they grant and the required magic book level. A missing chapter row
                // shows only the description text.
                MagicChapterInfo lexiconInfo = InfoMgr<MagicChapterInfo>.Instance.GetInfo(info.itemId);
                if (lexiconInfo != null)
                {
                    bool isCanUse = false;
                    // The chapter key is itemId / 100 as text. IndexOf is a substring test, so any
                    // chapterId string containing these digits counts as a match.
                    string chapIndexStr = (info.itemId / 100).ToString();
                    List<int> occList = new List<int>();
                    List<int> teamList = new List<int>();

                    foreach (KeyValuePair<int, MagicChapterEquipInfo> infos in InfoMgr<MagicChapterEquipInfo>.Instance.InfoDic)
                    {
                        if (infos.Value.chapterId.IndexOf(chapIndexStr) != -1)
                        {
                            //转职数
                            foreach (string lvStr in infos.Value.level.Split('#'))
                            {
                                // level holds '#'-separated occupation ids, and int.Parse throws
                                // on a part that is not a number. Duplicates are dropped so each
                                // occupation is listed once.
                                int lv = int.Parse(lvStr);
                                if (!occList.Contains(lv))
                                {
                                    occList.Add(lv);
                                }
                            }
                            //阵位数
                            if (!teamList.Contains(infos.Value.post))
                            {
                                teamList.Add(infos.Value.post);
                            }
                        }
                    }

                    string indexString = string.Empty;
                    // Slots 0 to 3 feed the template arguments in order: occupations, positions,
                    // attribute name and attribute value.
                    string[] tmpStr = { string.Empty, string.Empty, string.Empty, string.Empty };

                    //判断职业数
                    if (occList.Count == 9)
                    {
                        // Exactly nine collected occupations are shown as a single text instead of
                        // a list.
                        tmpStr[0] = Singleton<MiracleLanguageManager>.Instance.GetText((int)MiracleEnumType.Text.OccNone);
                    }
                    else
                    {
                        for (int i = 0; i < occList.Count; i++)
                        {
                            string occStr = Singleton<MiracleLanguageManager>.Instance.GetText(InfoMgr<OccupationInfo>.Instance.GetInfo(occList[i]).nameId);
                            //不是自己的就高亮
                            if (occList[i] != Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation)
                            {
                                // Other occupations are wrapped in [ff0000]...[-] so NGUI draws
                                // them red, each followed by a space.
                                tmpStr[0] = tmpStr[0] + "[ff0000]" + occStr + "[-] ";
                            }
                            //自己的黑色显示
                            else
                            {
                                // The hero's own occupation is kept aside without colour.
                                indexString = occStr;
                            }
                        }
                        // The own occupation is placed first. If it is not in the list,
                        // indexString stays empty and the text starts with a space.
                        tmpStr[0] = indexString + " " + tmpStr[0];
                    }
                    //判断阵位数
                    for (int i = 0; i < teamList.Count; i++)
                    {
                        // Position names are text id 6173 plus the post number, joined without a
                        // separator. isCanUse turns true once any post equals the currently
                        // selected chapter position.
                        tmpStr[1] = tmpStr[1] + Singleton<MiracleLanguageManager>.Instance.GetText(6173 + teamList[i]);
                        if (!isCanUse && teamList[i] == Singleton<MiracleMeiLanData>.Instance.meiLanControl.selectChapterPos)
                        {
                            isCanUse = true;
                        }
                    }
                    //如果当前英雄此技能不在可装备的阵位则阵位变红
                    if (!isCanUse)
                    {
                        // The whole position text turns red when no post matches.
                        tmpStr[1] = "[ff0000]" + tmpStr[1] + "[-]";
                    }

                    tmpStr[2] = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(1000 + info.attrId);
                    // The value string comes from GetAttrTypeValue for this attribute type, unlike
                    // the gem branch's fixed 0.01 scaling.
                    tmpStr[3] = Singleton<ToolHelper>.Instance.GetAttrTypeValue((AttrType)info.attrId, info.attrval);

                    // MagicBookLvl packs two parts: the tens digit plus one, and the units digit.
                    // For example, 23 gives "3" and "3", and 7 gives "1" and "7".
                    string lvStr0 = ((lexiconInfo.MagicBookLvl / 10) + 1).ToString();
                    string lvStr1 = (lexiconInfo.MagicBookLvl % 10).ToString();
                    //高亮显示此物品无法装备的原因是魔力之书阶层不够
                    if (lexiconInfo.MagicBookLvl > Singleton<MiracleMeiLanData>.Instance.GetCurBookLV)
                    {
                        // Both parts turn red when the lexicon needs a higher book level than
                        // GetCurBookLV.
                        lvStr0 = "[ff0000]" + lvStr0 + "[-]";
                        lvStr1 = "[ff0000]" + lvStr1 + "[-]";
                    }

                    // The template takes six arguments: the four slots followed by the two level
                    // parts.
                    m_LabDescribe.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.des, tmpStr[0], tmpStr[1], tmpStr[2], tmpStr[3], lvStr0, lvStr1);
                }
                else
                    m_LabDescribe.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.des);
            }
            //符文
            else if (info.type == (int)MiracleEnumType.ItemType.ItemType_Rune)
            {
                SetRuneDescribe(info, m_LabDescribe);
            }
            else
            {
                // Every other item type uses the plain template of attribute name and raw value.
                string attrName = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(info.attrId + 1000);
                m_LabDescribe.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.des, attrName, info.attrval.ToString());
            }

        }
    }

    /// <summary>
    /// 符文描述
    /// </summary>
    /// <param name="info"></param>
    /// <param name="m_LabDescribe"></param>
    public void SetRuneDescribe(ItemInfo info, UILabel m_LabDescribe)
    {
        // Rune rows are keyed by the item id itself. A missing row shows only the item's
        // description text.
        RuneInfo runeInfo = InfoMgr<RuneInfo>.Instance.GetInfo(info.itemId);
        if (runeInfo != null)
        {
            //符文的获得或获取途径
            string shopLinkSource = Singleton<MiracleLanguageManager>.Instance.GetText((int)MiracleEnumType.Text.GoodsJump_None);
            //符文的获取途径
            if (!string.IsNullOrEmpty(info.shopLinkSource))
            {
                shopLinkSource = string.Empty;
                // Each '#'-separated id is parsed with int.Parse and looked up in ItemJumpInfo;
                // for example, "12#15" checks ids 12 and 15. A missing row is logged and skipped.
                string[] linkSources = info.shopLinkSource.Split('#');
                int shopLinkCount = 0;
                for (int i = 0; i < linkSources.Length; i++)
                {
                    ItemJumpInfo itemJumpInfo = InfoMgr<ItemJumpInfo>.Instance.GetInfo(int.Parse(linkSources[i]));
                    if (itemJumpInfo == null)
                    {
                        DebugUtil.Log(string.Format("<color=red>物品产出表不存在id:{0}</color>", info.shopLinkSource));
                        continue;
                    }
                    //0表示所有人功能都开了
                    if (itemJumpInfo.FuncationPushID != 0 && !MiracleFunctionPushManager.Instance.IsFuncPush(itemJumpInfo.FuncationPushID))
                    {
                        // A source whose FuncationPushID is nonzero and not yet open is skipped
                        // without counting.
                        DebugUtil.Log(itemJumpInfo.FuncationPushID+"：FuncationPushID Not Open");
                        continue;
                    }
                    shopLinkCount++;
                    // Names are joined with a space after each one.
                    shopLinkSource = shopLinkSource + Singleton<MiracleLanguageManager>.Instance.GetText(itemJumpInfo.NameID) + " ";
                }
                //如果没有开放该功能
                if (shopLinkCount == 0)
                {
                    // If every source was skipped, the "none" text is restored, so the slot never
                    // stays empty.
                    shopLinkSource = Singleton<MiracleLanguageManager>.Instance.GetText((int)MiracleEnumType.Text.GoodsJump_None);
                }
            }
            // runeType 2 and 3 pick the super and excellent labels; any other value keeps the base
            // label.
            int textID = (int)MiracleEnumType.Text.RuneBaseType;
            if (runeInfo.runeType == 2)
            {
                textID = (int)MiracleEnumType.Text.RuneSuperType;
            }
            else if (runeInfo.runeType == 3)
            {
                textID = (int)MiracleEnumType.Text.RuneExcellentType;
            }
            // A positive second attribute id selects the seven-argument template. That template
            // has both attribute names and values, then the score and the source text.
            if (runeInfo.addAttrId[1] > 0)
            {
                m_LabDescribe.text = Singleton<MiracleLanguageManager>.Instance.GetText((int)MiracleEnumType.Text.RuneBaseEquipInfo, Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(textID)
                    , Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(1000 + runeInfo.addAttrId[0])
                    , Singleton<ToolHelper>.Instance.GetAttrTypeValue((AttrType)runeInfo.addAttrId[0], runeInfo.addAttr[0])
                    , Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(1000 + runeInfo.addAttrId[1])
                    , Singleton<ToolHelper>.Instance.GetAttrTypeValue((AttrType)runeInfo.addAttrId[1], runeInfo.addAttr[1])
                    , runeInfo.score.ToString()
                    ,shopLinkSource);
            }
            else
            {
                // Otherwise RuneLowType shows only the first attribute, the score and the sources,
                // which is five arguments.
                m_LabDescribe.text = Singleton<MiracleLanguageManager>.Instance.GetText((int)MiracleEnumType.Text.RuneLowType, Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(textID)
                    , Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(1000 + runeInfo.addAttrId[0])
                    , Singleton<ToolHelper>.Instance.GetAttrTypeValue((AttrType)runeInfo.addAttrId[0], runeInfo.addAttr[0])
                    , runeInfo.score.ToString()
                    ,shopLinkSource);
            }
        }
        else
            m_LabDescribe.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.des);
    }

    /// <summary>
    /// 获取装备追加值
    /// </summary>
    /// <param name="attrId"></param>
    /// <param name="powLev"></param>
    /// <returns></returns>
    public string GetEquipAppendValue(int attrId, int powLev)
    {
        // The append row is keyed by power level. The method returns "0" when there is no row or
        // the attribute is not one of the seven handled cases.
        EquipAppendAttrInfo equipAppendInfo = InfoMgr<EquipAppendAttrInfo>.Instance.GetInfo(powLev);
        string value = "0";
        if (equipAppendInfo != null)
        {
            AttrType attrType = (AttrType)attrId;
            // Each attribute type reads its own column of the append row and formats it through
            // GetAttrTypeValue.
            switch (attrType)
            {
                case AttrType.AttrType_maxHpBase:
                    value = GetAttrTypeValue(attrType, equipAppendInfo.life);
                    break;
                case AttrType.AttrType_minAtkBase:
                    value = GetAttrTypeValue(attrType, equipAppendInfo.minatk);
                    break;
                case AttrType.AttrType_maxAtkBase:
                    value = GetAttrTypeValue(attrType, equipAppendInfo.maxatk);
                    break;
                case AttrType.AttrType_phyDefBase:
                    value = GetAttrTypeValue(attrType, equipAppendInfo.phydef);
                    break;
                case AttrType.AttrType_magDefBase:
                    value = GetAttrTypeValue(attrType, equipAppendInfo.magdef);
                    break;
                case AttrType.AttrType_hitRate:
                    value = GetAttrTypeValue(attrType, equipAppendInfo.shot);
                    break;
                case AttrType.AttrType_dodgeRate:
                    value = GetAttrTypeValue(attrType, equipAppendInfo.dodge);
                    break;
            }
        }
        return value;
    }

    /// <summary>
    /// 刷新英雄装备属性
    /// </summary>
    /// <param name="occupation"></param>
    public void UpdateHeroEquipAttr(int occupation)
    {
        // Equipped items of the given occupation are refreshed first, then every equip-type item
        // returned from the backpack.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.OccBodyItemDic.ContainsKey(occupation)==true)
        {
            Dictionary<uint, MiracleItemInfo> itemDic = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.OccBodyItemDic[occupation];
            foreach (KeyValuePair<uint, MiracleItemInfo> item in itemDic)
            {
                item.Value.UpdateItemAttr();
            }
        }
        List<MiracleItemInfo> itemList= Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemByItemType(ItemType.ItemType_Equip);
        for (int i = 0; i < itemList.Count; i++)
        {
            itemList[i].UpdateItemAttr();
        }
    }

    /// <summary>
    /// 是否购买了VIP礼包
    /// </summary>
    /// <returns></returns>
    public bool IsBuyVipGifts(int lv)
    {
        // vipGiftFlag is a bitmask in which bit lv marks a bought gift. For example, lv 3 tests
        // mask 8: flag 10 (binary 1010) gives 8, so true, and flag 5 gives 0, so false. C# masks
        // an int shift count to five bits, so lv 32 tests bit 0 again.
        return ((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.vipGiftFlag & (1 << lv)) == (1 << lv);
    }

    /// <summary>
    /// 比较当前VIP等级和礼包等级
    /// </summary>
    /// <returns></returns>
    public bool IsCompareToVipLv(int lv)
    {
        return Singleton<MiracleHero>.Instance.OnLineHeroRole.vip >= lv;
    }

    /// <summary>
    /// 获取洗练属性描述表对象
    /// </summary>
    /// <param name="attrId"></param>
    /// <param name="index"></param>
    /// <returns></returns>
    public ReAttrDesExInfo GetReAttrDesExInfo(int attrId, int index)
    {
        // reAttrDict is filled on first use. If the table has no rows, it stays empty and the
        // build runs again on each call.
        if (reAttrDict.Count <= 0)
        {
            ReAttrDesExInfoToDict();
        }

        List<ReAttrDesExInfo> list = null;
        // Returns null for an unknown attribute or for an index at or past the end of its list. A
        // negative index passes the check and makes the list indexer throw.
        if (reAttrDict.TryGetValue(attrId, out list) && list.Count > index)
        {
            return list[index];
        }
        return null;
    }

    /// <summary>
    /// Groups every ReAttrDesExInfo row by attrId, keeping the table's enumeration order within
    /// each list. Running it on a filled dictionary would append every row a second time.
    /// </summary>
    private void ReAttrDesExInfoToDict()
    {
        Dictionary<int, ReAttrDesExInfo> callBackDic = InfoMgr<ReAttrDesExInfo>.Instance.InfoDic;
        List<ReAttrDesExInfo> list;
        foreach (ReAttrDesExInfo item in callBackDic.Values)
        {
            list = null;
            if (!reAttrDict.TryGetValue(item.attrId, out list))
            {
                list = new List<ReAttrDesExInfo>();
                reAttrDict[item.attrId] = list;
            }
            reAttrDict[item.attrId].Add(item);
        }
    }


    /// <summary>
    /// Slot 0 reuses prefabItem itself, and slots 1 to count-1 are clones added under the grid; for
    /// example, count 3 yields the prefab plus two clones. prefabAction runs for each item with its
    /// index before Reposition lays the grid out. A count of 0 or less returns null without
    /// touching the grid.
    /// </summary>
    public T[] CreateGridMenuList<T>(UIGrid grid, T prefabItem, int count, Action<T,int> prefabAction = null) where T:MonoBehaviour
    {

        if (count <= 0) return null;
        T[] objA = new T[count];

        for (int i = 0; i < count; i++)
        {
            T objT = default(T);
            if (i == 0)
            {
                objT = prefabItem;
            }
            else
            {
                objT = GetComponentNeed<T>(NGUITools.AddChild(grid.gameObject, prefabItem.gameObject));
            }

            // A null component leaves that array slot null and skips the callback.
            if (objT == null) continue;

            if (prefabAction != null)
            {
                prefabAction(objT, i);
            }

            objA[i] = objT;
        }
        grid.Reposition();

        return objA;
    }

    /// <summary>
    /// 是否可以进阶
    /// </summary>
    /// <returns></returns>
    public bool IsCanTransfer()
    {
        // Every missing config row along the way makes the method return false.
        OccupationInfo curOcc = InfoMgr<OccupationInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
        if (curOcc == null) { return false; }
        OccupationInfo basicOcc = GetBasicsOcc(curOcc.occId);
        if (basicOcc == null) { return false; }
        OccupationInfo transferInfo;
        //转职职业
        if (1 == curOcc.occId || 4 == curOcc.occId || 7 == curOcc.occId)
        {
            // Occupations 1, 4 and 7 take the requirements of the base occupation's first transfer
            // target.
            transferInfo = InfoMgr<OccupationInfo>.Instance.GetInfo(basicOcc.transfer[0]);
            if (transferInfo == null) { return false; }
            return TransferCondition(transferInfo.needLevel, transferInfo.needGold, transferInfo.needTask,transferInfo.needpower);
        }
        else
        {
            // Any other occupation looks up the stage row of that transfer target at the next
            // grade; for example, grade 2 looks for stage 3.
            OccupationStageInfo info = GetOccGrade(basicOcc.transfer[0], Singleton<MiracleHero>.Instance.OnLineHeroRole.occupationGrade + 1);
            if (info == null)
                return false;
            return TransferCondition(info.needLevel, info.needGold, info.needTask,info.needpower);
        }
    }


    /// <summary>
    /// 检查转职条件
    /// </summary>
    /// <param name="lv"> 等级</param>
    /// <param name="coin">金币</param>
    /// <param name="taskId">任务Id</param>
    /// <returns></returns>
    private bool TransferCondition(int lv, int coin, int taskId,int needpower)
    {
        // All four conditions must hold: level, coin, completed task and battle point. The coin
        // value is widened to long before the comparison.
        bool isEnough_0 = Singleton<MiracleHero>.Instance.OnLineHeroRole.level >= lv;
        bool isEnough_1 = (long)Singleton<MiracleHero>.Instance.OnLineHeroRole.coin >= coin;
        bool isEnough_2 = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.completeTasks.Contains(taskId);
        bool isEnough_3= Singleton<MiracleHero>.Instance.OnLineHeroRole.battlepoint >= needpower;
        //检查等级、金钱是否足够
        if (isEnough_0 && isEnough_1 && isEnough_2&&isEnough_3)
            return true;
        return false;
    }

    /// <summary>
    /// 获取基础职业
    /// </summary>
    /// <param name="occId"></param>
    private OccupationInfo GetBasicsOcc(int occId)
    {
        Dictionary<int, OccupationInfo> callBackDic = InfoMgr<OccupationInfo>.Instance.InfoDic;
        OccupationInfo occInfo = InfoMgr<OccupationInfo>.Instance.GetInfo(occId);
        // Returns the first occupation in the same group flagged baseOcc 1, in dictionary order.
        // If none exists, it logs an error and returns null.
        foreach (KeyValuePair<int, OccupationInfo> item in callBackDic)
        {
            if (item.Value.group == occInfo.group && item.Value.baseOcc == 1)
            {
                return item.Value;
            }
        }
        DebugUtil.LogError("未找到基础职业,id：" + occId);
        return null;
    }

    /// <summary>
    /// 获取职业阶数
    /// </summary>
    private OccupationStageInfo GetOccGrade(int occId,int grade)
    {
        Dictionary<int, OccupationStageInfo> callBackDic = InfoMgr<OccupationStageInfo>.Instance.InfoDic;
        OccupationStageInfo occInfo = InfoMgr<OccupationStageInfo>.Instance.GetInfo(occId);
        // A linear search for the row whose occupation and stage both match; a miss logs and
        // returns null.
        foreach (KeyValuePair<int, OccupationStageInfo> item in callBackDic)
        {
            if (item.Value.occupation == occId && item.Value.stage == grade)
            {
                return item.Value;
            }
        }
        DebugUtil.LogError("未找到职业进阶  职业id：" + occId + " 阶：" + grade);
        return null;
    }


    /// <summary>
    ///创建UI特效 
    /// </summary>
    /// <param name="effectId">系统特效表Id</param>
    /// <param name="parent">父物体</param>
    /// <param name="queue">特效层级</param>
    /// <param name="call">特效物体回调</param>
    public void AddUIEffect(int effectId, Transform parent, int queue = 3200, Action<Transform> call = null)
    {
        SystemEffectInfo effectInfo = InfoMgr<SystemEffectInfo>.Instance.GetInfo(effectId);
        if (effectInfo != null)
        {
            // Loading is asynchronous, so everything below runs in the callback once the bundle is
            // available; a null asset does nothing.
            MiracleResourceManager.Instance.LoadAssetBundle(effectInfo.name, MiracleEnumType.TargetType.FX, typeof(GameObject),
            delegate(UnityEngine.Object x)
            {
                if (x != null)
                {
                    // If parent is null by the time the asset arrives, the bundle is released
                    // through UnLoadUIEffect instead of being instantiated. Unity's overloaded
                    // null test also treats a destroyed Transform as null.
                    if (parent != null)
                    {
                        GameObject obj = UnityEngine.Object.Instantiate(x) as GameObject;
                        obj.transform.parent = parent.transform;
                        obj.transform.localPosition = Vector3.zero;
                        obj.transform.localScale = Vector3.one;
                        // The instance is named after the effect id.
                        obj.name = effectInfo.ID.ToString();
                        SetRenderQueue queueSet=Singleton<ToolHelper>.Instance.AddComponent<SetRenderQueue>(obj);
                        //美术说特效是粒子特效 会自动设置层级 其它层级需要特殊处理 归美术负责这一块
                        if (effectInfo.isParticle == 1)
                        {
                            // isParticle follows the table flag 1, and SetQueue then applies the
                            // queue argument, 3200 by default.
                            queueSet.isParticle = true;
                        }
                        else
                        {
                            queueSet.isParticle = false;
                        }
                        queueSet.SetQueue(queue);

                        obj.SetActive(true);
                        // MiracleDestroyUnLoadBundle receives this effect's bundle path and FX
                        // type.
                        MiracleDestroyUnLoadBundle destroyUnLoad = Singleton<ToolHelper>.Instance.AddComponent<MiracleDestroyUnLoadBundle>(obj);
                        destroyUnLoad.path = effectInfo.name;
                        destroyUnLoad.type = MiracleEnumType.TargetType.FX;
                        if (call != null) //特效物体回调
                        {
                            // call receives the transform only after all setup above is complete.
                            call(obj.transform);
                        }
                    }
                    else
                    {
                        UnLoadUIEffect(effectId);
                    }
                }
            });
        }
    }

    /// <summary>
    /// 卸载特效
    /// </summary>
    /// <param name="effectId"></param>
    public void UnLoadUIEffect(int effectId)
    {
        SystemEffectInfo effectInfo = InfoMgr<SystemEffectInfo>.Instance.GetInfo(effectId);
        if (effectInfo != null)
        {
            // Removes the FX bundle registered under the effect's name; an unknown effect id does
            // nothing.
            MiracleResourceManager.Instance.RemoveLoadAssetBundle(effectInfo.name, MiracleEnumType.TargetType.FX);
        }
    }


    /// <summary>
    /// 创建粒子特效
    /// </summary>
    /// <param name="path"></param>
    /// <param name="parent"></param>
    /// <param name="localPos"></param>
    public void CreatParticle(string path, Transform parent, Vector3 localPos, float delyDestoryTime,bool needDelayDestory = false, Action<GameObject> Callback = null)
    {
        // Particles always get render queue 4500, unlike AddUIEffect, which takes the queue as a
        // parameter.
        MiracleResourceManager.Instance.LoadAssetBundle(path, MiracleEnumType.TargetType.FX, typeof(GameObject),
        delegate(UnityEngine.Object asset)
        {
            GameObject obj = (GameObject)asset;
            if (obj != null)
            {
                GameObject tmp = UnityEngine.Object.Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
                tmp.transform.parent = parent;
                tmp.transform.localScale = Vector3.one;
                tmp.transform.localPosition = localPos;
                tmp.SetActive(true);
                SetRenderQueue queueSet = Singleton<ToolHelper>.Instance.AddComponent<SetRenderQueue>(tmp);
                queueSet.SetQueue(4500);
                // delyDestoryTime is applied only when needDelayDestory is true.
                if (needDelayDestory)
                {
                    MiracleEffectDestroyTime destroyTime = tmp.AddComponent<MiracleEffectDestroyTime>();
                    if (destroyTime != null)
                    {
                        destroyTime.destroyTime = delyDestoryTime;
                    }
                }
                if (Callback != null)
                {
                    Callback(tmp);
                }
            }
            else
            {
                // A failed load only logs the path; Callback is not called.
                DebugUtil.LogError("加载粒子出错" + path);
            }
        });
    }

    /// <summary>
    /// 准备grid组件下item
    /// </summary>
    /// <param name="count">item总数量</param>
    /// <param name="grid"></param>
    /// <param name="item"></param>
    public void PrepareGridItem(int count, UIGrid grid, GameObject item)
    {
        // Adds clones until the grid has at least count children, then activates only the first
        // count. For example, 3 children with count 5 add 2 clones. 6 children with count 4 add
        // none and deactivate the last 2.
        int gridItemCount = grid.gameObject.transform.childCount;
        int endCount = count - gridItemCount;
        //补充丢失的Item
        for (int i = 0; i < endCount; i++)
        {
            GameObject itemObj = UnityEngine.Object.Instantiate(item) as GameObject;
            itemObj.transform.parent = grid.transform;
            itemObj.transform.localPosition = Vector3.zero;
            itemObj.transform.localRotation = Quaternion.identity;
            itemObj.transform.localScale = Vector3.one;
            // The root clone takes the template's layer.
            itemObj.layer = item.layer;
        }
        //Item激活处理
        for (int i = 0; i < grid.gameObject.transform.childCount; i++)
        {
            GameObject objIndex = grid.gameObject.transform.GetChild(i).gameObject;
            objIndex.SetActive(i < count);
            // Every child is renamed item0, item1 and so on by sibling index, whether it is active
            // or not.
            objIndex.name = "item" + i;
        }
    }

}
