/*
 * Keeps the client-side copy of the monster atlas (kill count and level per monster card, grouped
 * by map), the per-map atlas levels and the owned collection cards, and sends the matching upgrade
 * requests. Each Send method fills a Proto command, serializes it through BaseMessage with its
 * CmdEnum id and passes the bytes to NetClient. The list-level Update methods keep the server
 * lists as given, and the single-entry Update methods patch those lists in place; the Get and
 * count methods then read them. UpdateMapDataInfo counts cards at a required level, so it sees new
 * levels only after UpdateMonsterMapInfo has run, and it adds new entries to the list set by
 * UpdateMapDataInfoList. The three red-dot checks compare this state with InfoMgr config tables
 * and cache their last result in bool fields, which a call with isNeedUpdate false returns without
 * recomputing.
 */
using System.Collections.Generic;
using Proto;

/// <summary>
/// 怪物图鉴/升级 系统消息
/// </summary>
public class MiracleMonsterAltasMessage : Singleton<MiracleMonsterAltasMessage>
{
    /// <summary>
    /// Key is the card group (card id / 100) and value is the card id the server holds for that
    /// group, so card 1203 is stored under key 12; UpdateCollectionCardInfo rebuilds it and
    /// UpdateCollectionCardLevelUp patches it.
    /// </summary>
    private Dictionary<int, int> _CollectionCardInfo = new Dictionary<int, int>();     //key为活动的卡牌ID,value为可激活的卡牌ID, 服务端数据
    
	/// <summary>
	/// Holds the list passed to UpdateMonsterMapInfoList, so the in-place updates below change
	/// those same Proto objects; stays null until that call.
	/// </summary>
	private List<Proto.MonsterMapInfo> _monsterMapInfoList;//魔物图鉴等级服务端数据
	private List<Proto.MapDataInfo> _mapDataInfoList; //魔物图鉴等级服务端数据 

    /// <summary>
    /// Last result of a full MonsterAltasNeedProcess scan, returned as-is when isNeedUpdate is
    /// false.
    /// </summary>
    private bool monsterNeedProcess;//魔物图鉴怪物可提升还是报错 false

    /// <summary>
    /// Filled on the first GetSoulItemList call that finds soul items; nothing in this class clears
    /// it, so later calls reuse it.
    /// </summary>
    private List<ItemInfo> _soulItemList = new List<ItemInfo>();
    private bool soulItemNeedProcess;//是否显示怪物材料Button的红点
    private bool collectionCardProcess;  //收藏卡牌的升级红点

    /// <summary>
    /// 发送魔物图鉴等级提升请求
    /// </summary>
    public void SendMonsterPokedexLevelUpReq(uint monsterCardID)
    {
        CmdMonsterPokedexLevelUpReq cmd = new CmdMonsterPokedexLevelUpReq();
        cmd.monstercardId = monsterCardID;
        // The CmdEnum value passed here is the message id that goes out with the serialized
        // command.
        byte[] data = BaseMessage.Instance.GetData<CmdMonsterPokedexLevelUpReq>(cmd, (int)CmdEnum.MM_MonsterPokedexLevelUpReq);
        Net.NetClient.Instance.SendData(data, true);
    }

    /// <summary>
    /// 发送魔物图鉴魔物图鉴怪物+材料消耗请求
    /// </summary>
    public void SendMonsterPokedexSoulExchangeReq(uint monsterCardID, uint killNum)
    {
        CmdMonsterPokedexSoulExchangeReq cmd = new CmdMonsterPokedexSoulExchangeReq();
        cmd.monstercardId = monsterCardID;
        cmd.killnum = killNum;
        byte[] data = BaseMessage.Instance.GetData<CmdMonsterPokedexSoulExchangeReq>(cmd, (int)CmdEnum.MM_MonsterPokedexSoulExchangeReq);
        Net.NetClient.Instance.SendData(data, true);
    }

    /// <summary>
    /// 发送卡牌升级请求
    /// </summary>
    public void SendCollectionCardLevelUpReq(uint cardId)
    {
        CmdCollectionCardLevelUpReq cmd = new CmdCollectionCardLevelUpReq();
        cmd.CollectioncardId = cardId;
        byte[] data = BaseMessage.Instance.GetData<CmdCollectionCardLevelUpReq>(cmd, (int)CmdEnum.MM_CollectionCardLevelUpReq);
        Net.NetClient.Instance.SendData(data, true);
    }
    /// <summary>
    /// 更新服务端魔物图鉴信息
    /// </summary>
    public void UpdateMonsterMapInfoList(List<Proto.MonsterMapInfo> infoList)
    {
        // Keeps the reference, not a copy, so later kill and level updates write into the objects
        // of this list.
        _monsterMapInfoList = infoList;
    }

    /// <summary>
    /// 更新服务端魔物图鉴信息
    /// </summary>
    public int UpdateMonsterMapInfo(uint monsterCardID, uint killNum, uint level)
    {
        // Returns 0 when no server list has arrived yet or the card has no MonsterGuideInfo row;
        // otherwise returns the card's map id, which callers can pass on to UpdateMapDataInfo.
        if (_monsterMapInfoList != null)
        {
            MonsterGuideInfo mapGuideInfo = InfoMgr<MonsterGuideInfo>.Instance.GetInfo((int)monsterCardID);

            if (mapGuideInfo == null)
            {
                return 0;
            }

            MonsterMapInfo mapInfo = null;
            // Only the map entry whose mapid equals the card's configured MapID is searched; when
            // the card is found there, both kill count and level are overwritten and the method
            // returns at once.
            for (int i = 0; i < _monsterMapInfoList.Count; i++)
            {
                MonsterMapInfo info = _monsterMapInfoList[i];
                if (info.mapid == mapGuideInfo.MapID)
                {
                    mapInfo = info;
                    for (int j = 0; j < info.monsterata.Count; j++)
                    {
                        MonsterDataInfo monsterDataInfo = info.monsterata[j];
                        if (monsterDataInfo.monstercardId == monsterCardID)
                        {
                            monsterDataInfo.killnum = killNum;
                            monsterDataInfo.level = level;
                            return (int)info.mapid;
                        }
                    }
                }
            }

            // The card was not found: a missing map entry is created, and the card is appended to
            // the map entry found last (or the new one).
            if (mapInfo == null)
            {
                mapInfo = new MonsterMapInfo();
                mapInfo.mapid = (uint)mapGuideInfo.MapID;
                _monsterMapInfoList.Add(mapInfo);
            }
            mapInfo.monsterata.Add(new MonsterDataInfo()
            {
                monstercardId = monsterCardID,
                level = level,
                killnum = killNum
            });
            return mapGuideInfo.MapID;
        }
        return 0;
    }


    /// <summary>
    /// 更新服务端地图数据信息
    /// </summary>
    public void UpdateMapDataInfoList(List<Proto.MapDataInfo> infoList)
    {
        _mapDataInfoList = infoList;
    }


    /// <summary>
    /// 更新服务端地图数据信息
    /// </summary>
    public void UpdateMapDataInfo(int mapID)
    {
        // Skips mapID 0, which is what UpdateMonsterMapInfo returns when it could not place the
        // card.
        if (mapID > 0)
        {
            // Calls Add on _mapDataInfoList when the map is missing, so UpdateMapDataInfoList must
            // have supplied a list first.
            MapDataInfo info = GetMapDataInfo(mapID);
            if (info == null)
            {
                info = new MapDataInfo();
                info.mapId = (uint)mapID;
                _mapDataInfoList.Add(info);
            }
            // Tries only the next group level, one step per call. Example: map at level 2, level-3
            // group row needs NeedCardNum 5 cards at NeedCardLv 4; if 5 of the map's cards are at
            // level 4 or higher the map becomes level 3, if only 4 it stays at 2.
            uint newLv = info.level + 1;
            MonsterGuideGroupInfo groupInfo = GetTableMonsterGuideGroupInfo(mapID, (int)newLv);
            // No group row for the next level leaves the level unchanged.
            if (groupInfo != null)
            {
                int count = EnoughLvMonsterCardCount((uint)mapID, (uint)groupInfo.NeedCardLv);
                if (count >= groupInfo.NeedCardNum)
                {
                    info.level = newLv;
                }
            }

        }
    }


    /// <summary>
    /// 更新怪物卡牌击杀数量
    /// </summary>
    public void UpdateCardKillNum(uint monsterCardID, uint killNum)
    {
        // Same lookup as UpdateMonsterMapInfo but writes only killnum; a card added here keeps the
        // level a new MonsterDataInfo is created with, and nothing is returned.
        if (_monsterMapInfoList != null)
        {
            MonsterGuideInfo mapGuideInfo = InfoMgr<MonsterGuideInfo>.Instance.GetInfo((int)monsterCardID);

            if (mapGuideInfo == null)
            {
                return;
            }

            MonsterMapInfo mapInfo = null;
            for (int i = 0; i < _monsterMapInfoList.Count; i++)
            {
                MonsterMapInfo info = _monsterMapInfoList[i];
                if (info.mapid == mapGuideInfo.MapID)
                {
                    mapInfo = info;
                    for (int j = 0; j < info.monsterata.Count; j++)
                    {
                        MonsterDataInfo monsterDataInfo = info.monsterata[j];
                        if (monsterDataInfo.monstercardId == monsterCardID)
                        {
                            monsterDataInfo.killnum = killNum;
                            return;
                        }
                    }
                }
            }

            if (mapInfo == null)
            {
                mapInfo = new MonsterMapInfo();
                mapInfo.mapid = (uint)mapGuideInfo.MapID;
                _monsterMapInfoList.Add(mapInfo);
            }
            mapInfo.monsterata.Add(new MonsterDataInfo()
            {
                monstercardId = monsterCardID,
                killnum = killNum,

            });
        }
    }

    /// <summary>
    /// 更新服务端收藏卡牌信息
    /// </summary>
    public void UpdateCollectionCardInfo(List<Proto.CollectionCardInfo> infoList)
    {
        Dictionary<int, CollectionCardTable> cardInfoList = InfoMgr<CollectionCardTable>.Instance.InfoDic;
        // The dictionary is emptied first, so each call fully replaces the owned-card state with
        // the new list.
        if (_CollectionCardInfo != null && _CollectionCardInfo.Count > 0)
        {
            _CollectionCardInfo.Clear();
        }
        for (int i = 0; i < infoList.Count; i++)
        {
            CollectionCardInfo info = infoList[i];
            if (info != null)
            {
                int cardId = (int)info.cardid;
                // Group key is the card id divided by 100, e.g. card 1203 gives group 12; ids
                // below 100 give group 0 and are dropped.
                int tmpCardLv = cardId / 100;
                if (tmpCardLv == 0)
                {
                    continue;
                }
                // When the list holds several cards of one group, the first one kept wins and
                // later ones are ignored.
                if (!_CollectionCardInfo.ContainsKey(tmpCardLv))
                {
                    _CollectionCardInfo.Add(tmpCardLv, cardId);

                }
            }
        }
    }

    /// <summary>
    /// Adds or overwrites the group entry derived from newCardId / 100, e.g. new card 1204 replaces
    /// whatever group 12 held.
    /// </summary>
    public void UpdateCollectionCardLevelUp(uint oldCardId, int newCardId)
    {
        int groupID = newCardId / 100;
        if (_CollectionCardInfo.ContainsKey(groupID))
        {
            _CollectionCardInfo[groupID] = newCardId;
        }
        else
        {
            _CollectionCardInfo.Add(groupID, newCardId);
        }
    }

    /// <summary>
    /// 根据mapID，获取地图中达到需求等级的怪物卡牌个数
    /// </summary>
    /// <param name="mapID"></param>
    /// <param name="needLv"></param>
    /// <returns></returns>
    public int EnoughLvMonsterCardCount(uint mapID, uint needLv)
    {
        // Counts cards with level >= needLv in the first entry whose mapid matches, then stops.
        // Example: levels 1, 3, 4 with needLv 3 give 2; an unknown map gives 0.
        if (_monsterMapInfoList == null || _monsterMapInfoList.Count == 0)
        {
            return 0;
        }
        int cardCount = 0;
        for (int j = 0; j < _monsterMapInfoList.Count; j++)
        {
            MonsterMapInfo info = _monsterMapInfoList[j];
            if (info.mapid == mapID)
            {
                for (int i = 0; i < info.monsterata.Count; i++)
                {
                    MonsterDataInfo dataInfo = info.monsterata[i];
                    if (dataInfo.level >= needLv)
                    {
                        cardCount += 1;
                    }

                }
                break;
            }
        }
        return cardCount;

    }

    /// <summary>
    /// 指定MapID，cardID获取怪物图鉴中服务端纪录的怪物等级信息，若没有击碎显示则返回null
    /// </summary>
    /// <returns></returns>
    public Proto.MonsterDataInfo GetMonsterMapInfo(int mapId, int monsterCardID)
    {
        // Returns the stored object itself, so changes made by the caller change this class's
        // state.
        if (_monsterMapInfoList == null || _monsterMapInfoList.Count == 0)
        {
            return null;
        }
        for (int j = 0; j < _monsterMapInfoList.Count; j++)
        {
            MonsterMapInfo info = _monsterMapInfoList[j];
            if (info.mapid == mapId)
            {
                for (int i = 0; i < info.monsterata.Count; i++)
                {
                    MonsterDataInfo dataInfo = info.monsterata[i];
                    if (dataInfo.monstercardId == monsterCardID)
                    {
                        return dataInfo;
                    }
                }
            }
        }

        return null;
    }

    /// <summary>
    /// 指定cardID获取怪物图鉴中服务端纪录的怪物等级信息，若没有击碎显示则返回null
    /// </summary>
    /// <returns></returns>
    public Proto.MonsterDataInfo GetMonsterMapInfo(int monsterCardID)
    {
        // Searches every map and returns the first entry with this card id, whatever map it is
        // under.
        if (_monsterMapInfoList == null || _monsterMapInfoList.Count == 0)
        {
            return null;
        }
        for (int j = 0; j < _monsterMapInfoList.Count; j++)
        {
            MonsterMapInfo info = _monsterMapInfoList[j];
            for (int i = 0; i < info.monsterata.Count; i++)
            {
                MonsterDataInfo dataInfo = info.monsterata[i];
                if (dataInfo.monstercardId == monsterCardID)
                {
                    return dataInfo;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// 指定地图ID获取信息
    /// </summary>
    /// <returns></returns>
    public MapDataInfo GetMapDataInfo(int mapID)
    {
        // Null entries are skipped; returns null for an unknown map or when no list has arrived.
        if (_mapDataInfoList == null || _mapDataInfoList.Count == 0)
        {
            return null;
        }
        for (int i = 0; i < _mapDataInfoList.Count; i++)
        {
            MapDataInfo info = _mapDataInfoList[i];
            if (info != null)
            {
                if (info.mapId == mapID)
                {
                    return info;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// 根据魔物图鉴表中的id值(怪物的CardID)和等级，生成的表格等级Id, 等级info
    /// </summary>
    /// <param name="monsterCardID">怪物的CardID</param>
    /// <param name="cardLv">等级</param>
    /// <returns></returns>
    public MonsterGuideLvInfo GetTableMonsterGuideLvInfo(int monsterCardID, int cardLv)
    {
        // Level table key packs card id and level, e.g. card 5012 at level 3 gives 501203.
        int key = monsterCardID * 100 + cardLv;
        return InfoMgr<MonsterGuideLvInfo>.Instance.GetInfo(key);
    }

    /// <summary>
    /// 根据地图编号和组等级，获取对应的图鉴组信息
    /// </summary>
    /// <param name="mapId">地图Id</param>
    /// <param name="cardGroupLv">组等级</param>
    /// <returns></returns>
    public MonsterGuideGroupInfo GetTableMonsterGuideGroupInfo(int mapId, int cardGroupLv)
    {
        // Linear scan over the whole group table for the row matching both map and group level;
        // returns null when there is none, which UpdateMapDataInfo treats as no further level.
        Dictionary<int, MonsterGuideGroupInfo> infoDic = InfoMgr<MonsterGuideGroupInfo>.Instance.InfoDic;
        foreach (KeyValuePair<int, MonsterGuideGroupInfo> element in infoDic)
        {
            MonsterGuideGroupInfo info = element.Value;
            if (info != null)
            {
                if (info.MapID == mapId && info.CardGroupLv == cardGroupLv)
                {
                    return info;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 取得所有怪物材料
    /// </summary>
    public List<ItemInfo> GetSoulItemList()
    {
        // The item table is scanned only while the cache is empty, keeping items of type
        // MONSTER_SOUL; if there are none, every call scans again.
        if (_soulItemList.Count == 0)
        {
            Dictionary<int, ItemInfo> infoDic = InfoMgr<ItemInfo>.Instance.InfoDic;
            foreach (KeyValuePair<int, ItemInfo> element in infoDic)
            {
                ItemInfo info = element.Value;
                if (info != null)
                {
                    if (info.type == (int)ItemType.MONSTER_SOUL)
                    {
                        _soulItemList.Add(info);
                    }
                }
            }
        }
        return _soulItemList;
    }

    /// <summary>
    /// 检查怪物图鉴中的子项怪物是否显示红色提示标示
    /// </summary>
    /// <param name="isNeedUpdate">是否需要重新计算怪物是否可以升级，否则返回上次结果</param>
    /// <returns></returns>
    public bool MonsterAltasNeedProcess(int mapID = 0, bool isNeedUpdate = true)
    {
        // With isNeedUpdate false the cached flag is returned even if kill counts have changed
        // since.
        if (!isNeedUpdate)
        {
            return monsterNeedProcess;
        }
        Dictionary<int, MonsterGuideInfo> infoDic = InfoMgr<MonsterGuideInfo>.Instance.InfoDic;
        foreach (KeyValuePair<int, MonsterGuideInfo> element in infoDic)
        {
            MonsterGuideInfo info = element.Value;
            if (info != null)
            {
                // mapID 0 checks every monster in the guide table; otherwise only monsters
                // configured for that map.
                if (mapID == 0 || info.MapID == mapID)
                {
                    //获得怪物卡牌编号
                    int killNum = 0;
                    // A monster with no server record keeps kill count 0 and level 0, so its
                    // level-1 requirement is checked.
                    int level = 0;
                    if (_monsterMapInfoList != null)
                    {
                        for (int j = 0; j < _monsterMapInfoList.Count; j++)
                        {
                            MonsterMapInfo mapInfo = _monsterMapInfoList[j];
                            if (mapInfo != null)
                            {
                                if (mapID == 0 || mapID == mapInfo.mapid)
                                {
                                    for (int i = 0; i < mapInfo.monsterata.Count; i++)
                                    {
                                        MonsterDataInfo dataInfo = mapInfo.monsterata[i];
                                        if (dataInfo != null)
                                        {
                                            if (dataInfo.monstercardId == info.id)
                                            {
                                                killNum = (int)dataInfo.killnum;
                                                level = (int)dataInfo.level;
                                                // This break leaves only the inner monster list;
                                                // with mapID 0 the outer loop goes on over later
                                                // maps, and a later record of the same card would
                                                // overwrite these values.
                                                break;
                                            }
                                        }
                                    }
                                    // With a specific map, stop after its entry has been searched.
                                    if (mapID > 0 && mapID == mapInfo.mapid)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // Looks up the requirement for the next level. Example: level 2 with 30 kills
                    // and a level-3 row with NeedNum 25 sets the flag; a monster with no row for
                    // level+1 never counts.
                    MonsterGuideLvInfo lvInfo = GetTableMonsterGuideLvInfo(info.id, level + 1);
                    if (lvInfo != null)
                    {
                        if (killNum >= lvInfo.NeedNum)
                        {
                            // The first monster that can level up ends the scan and caches true.
                            monsterNeedProcess = true;
                            return true;
                        }
                    }
                }
            }
        }
        monsterNeedProcess = false;
        return false;
    }

    /// <summary>
    /// 怪物图鉴中的怪物材料是否足够提升怪物
    /// </summary>
    /// <returns></returns>
    public bool MonsterAltasHaveSoulItem(bool isNeedUpdate = true)
    {
        
        if(!isNeedUpdate)
        {
            return soulItemNeedProcess;
        }

        // True as soon as the player owns at least one of any soul item; the amount needed is not
        // compared here.
        List<ItemInfo> itemList = GetSoulItemList();
        for (int i = 0; i < itemList.Count; i++)
        {
            ItemInfo item = itemList[i];
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.GetRoleCurrencyOrItem(item.itemId) >= 1
                )
            {
                soulItemNeedProcess = true;
                return true;
            }
        }
        soulItemNeedProcess = false;
        return false;
    }

    /// <summary>
    /// 收藏卡牌界面是否要置红
    /// </summary>
    /// <param name="menuId">卡牌类型 如果为0默认显示所有激活栏的状态</param>
    /// <returns></returns>
    public bool CanUpColCards(int menuId = 0,bool isNeedUpdate =true)
    {
        // While the collection card function is not pushed the result is false, even for a cached
        // request, and the cached flag is left untouched.
        if (!MiracleFunctionPushManager.Instance.IsFuncPush
           (MiracleEnumType.FunctionPushType.CollectionCard))
        {
            return false;
        }
        if(!isNeedUpdate)
        {
            return collectionCardProcess;
        }
        Dictionary<int, CollectionCardTable> cardList = InfoMgr<CollectionCardTable>.Instance.InfoDic;
        foreach (KeyValuePair<int, CollectionCardTable> element in cardList)
        {
            CollectionCardTable cardInfo = element.Value;
            if (cardInfo != null)
            {
                if (menuId == 0 || menuId == cardInfo.CardType)
                {
                    // Rows without an UpCardId have nothing further to upgrade to and are skipped.
                    if (cardInfo.UpCardId == 0)
                    {
                        continue;
                    }
                    int oldCardId = IsExistCollectionCardInfo(cardInfo.id);
                    // Because && binds tighter than ||, two cases pass: the group is not owned and
                    // this row is the quality-1 card, or this row is the group's current card.
                    if (oldCardId == 0 && cardInfo.quality == 1 ||
                        oldCardId == cardInfo.id)
                    {
                        CollectionCardTable enableCardInfo = null;
                        // For an unowned group the cost of this card itself is checked; for an
                        // owned card the cost of its UpCardId row is checked.
                        if (oldCardId == 0)
                        {
                            enableCardInfo = cardInfo;
                        }
                        else
                        {
                            // TryGetValue leaves enableCardInfo null when the UpCardId row is
                            // absent, so that card is skipped.
                            InfoMgr<CollectionCardTable>.Instance.InfoDic.TryGetValue(cardInfo.UpCardId, out enableCardInfo);
                        }
                        if (enableCardInfo != null)
                        {
                            int curTotal;
                            int conCount;
                            bool isEnough = NeedCardUpItemEnough(enableCardInfo, out curTotal, out conCount);
                            if (isEnough)
                            {
                                collectionCardProcess = true;
                                return true;
                            }
                        }
                    }
                }
            }
        }
        collectionCardProcess = false;
        return false;
    }

    /// <summary>
    /// 返回服务端记录的该组当前cardID，没有则返回0
    /// </summary>
    /// <param name="activeCardId">传进来需要取cardID</param>
    /// <returns></returns>
    public int IsExistCollectionCardInfo(int activeCardId)
    {
        int upCardID;
        // An absent group leaves upCardID at its default 0, which callers read as not owned.
        _CollectionCardInfo.TryGetValue((activeCardId / 100), out upCardID);
        return upCardID;
    }


    /// <summary>
    /// 返回收藏卡牌，不同品质卡牌的个数和总的积分
    /// </summary>
    /// <param name="scoreSum"></param>
    /// <returns></returns>
    public int[] GetColCardsTypeCounts(out int scoreSum)
    {
        scoreSum = 0;
        // Six slots indexed by quality - 1, so quality 1 goes to slot 0 and quality 6 to slot 5.
        int[] typeCounts = new int[6];
        foreach (KeyValuePair<int, int> element in _CollectionCardInfo)
        {
            int cardID = element.Value;
            // The dictionary indexer throws if a stored card id has no table row.
            CollectionCardTable cardTabelInfo = InfoMgr<CollectionCardTable>.Instance.InfoDic[cardID];
            if (cardTabelInfo != null)
            {
                scoreSum += cardTabelInfo.score;
                // Qualities above 6 are left out of the counts but their score is still added.
                if (cardTabelInfo.quality <= typeCounts.Length)
                {
                    typeCounts[cardTabelInfo.quality - 1]++;
                }
            }
        }
        return typeCounts;
    }


    /// <summary>
    /// 合成，或升级的材料是否足够，curTotal与conCount供后续纪录
    /// </summary>
    /// <param name="colCardTable"></param>
    public bool NeedCardUpItemEnough(CollectionCardTable colCardTable, out int curTotal, out int conCount)
    {
        curTotal = 0;
        conCount = 0;
        if (colCardTable == null)
        {
            return false;
        }
        // curTotal is the player's count of the main item; conCount is read only when the row
        // names a substitute item, else it stays 0.
        curTotal = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.GetRoleCurrencyOrItem(colCardTable.needItem);
        if (colCardTable.needConItem > 0)
        {
            conCount = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.GetRoleCurrencyOrItem(colCardTable.needConItem);
        }
        // Enough when the main item covers needItemCount, or when the substitute covers the
        // shortfall at needConItemCount / 10000 per missing unit. Example: need 10, have 6,
        // shortfall 4, needConItemCount 5000 gives 4 * 0.5 = 2, so 2 substitutes pass and 1 does
        // not.
        return curTotal >= colCardTable.needItemCount ||
            (conCount != 0 &&
                ((colCardTable.needItemCount - curTotal) * (colCardTable.needConItemCount * 0.0001f) <= (conCount)));
    }

}
