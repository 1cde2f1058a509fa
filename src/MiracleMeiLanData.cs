/*
 * Holds the client-side state for a book whose slots take chapter items, and answers questions
 * about that state for the UI. The state covers a chapter bag keyed by bag position, the book's
 * level, the list of slots on the book, the enchant values for each slot, and references to UI
 * panels. Query properties join this state with config tables read through InfoMgr and with the
 * online hero's level, occupation, element and backpack. Item ids carry a level in their last two
 * digits (id % 100) and a base id in the rest (id / 100), and the level, occupation and suit
 * checks all read ids this way. chapterDic is built once by UpdateChapterDic, and IsMyOcc and
 * IsMyOccMyChapter read it without building it. The Send methods only build Proto requests and
 * pass the bytes to NetClient.
 */
using UnityEngine;
using System.Collections.Generic;
using Proto;
public class MiracleMeiLanData : Singleton<MiracleMeiLanData>
{
    #region chapter bag
    /// <summary>
    /// Bag capacity used by IsHaveEnoughItem. Only entries with a positive id and count count
    /// against it.
    /// </summary>
    public int ItemMaxCount = 60;

    /// <summary>
    /// Together with isSelectBagItem, meiLanBackPack and its active state, these flags decide
    /// IsOpenChapterItemSuit.
    /// </summary>
    public bool startSelectPosRecover = false;
    public bool isSelectBagItem = false;
    /// <summary>
    /// The bag item the player picked. ConfirmSuit reads its error marker and its item id and
    /// position.
    /// </summary>
    public MiracleUIMeiLanItemInfo chaperItemSelelt = null;
    public MiracleUIMeiLanBackPack meiLanBackPack = null;
    public MiracleUIMeiLanControl meiLanControl = null;
    public MiracleUIMeiLanEhance meiLanEnhance = null;
    /// <summary>
    /// Backing field for BagItemsDic. It stays null until the getter first runs.
    /// </summary>
    private Dictionary<uint, MiracleItemInfo> bagItemsDic;
    /// <summary>
    /// Current book level. 0 means the player has no book, and CurBookInfo then falls back to row
    /// 1.
    /// </summary>
    public uint GetCurBookLV;
    public uint GetCurBookBlessvalue;
    public bool IsOpenChapterItemSuit
    {
        // The null check comes before meiLanBackPack.gameObject, so a missing panel gives false
        // instead of a dereference.
        get { return !startSelectPosRecover && null != meiLanBackPack && meiLanBackPack.gameObject.activeSelf 
                && isSelectBagItem; }
    }
    /// <summary>
    /// 将美兰卷轴放入已选的神装槽中
    /// </summary>
    public void ConfirmSuit(int itemId)
    {
        // Does nothing when either reference is null. The checks run in this order: occupied slot
        // (tip 6847), then item error marker shown (tip 6213), then the occupation, slot and
        // book-level check (tip 90008408).
        if(null != meiLanBackPack && null != chaperItemSelelt)
        {
            // A slot already holding an item that resolves in ItemInfo is rejected before anything
            // else is checked.
            if(IsEquipChapter( meiLanBackPack.selectChapterPos))
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6847));
                return;
            }
            if(chaperItemSelelt.m_errorGo.activeSelf)
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6213));
                return;
            }
            //charpter occ check 
            if(IsMyOccMyChapter(chaperItemSelelt.item.infoId,meiLanBackPack.selectChapterPos))
            {
                       

                DebugUtil.Log("equip this item "+chaperItemSelelt.item.infoId+ " pos " + chaperItemSelelt.item.pos + " chapter pos "+ meiLanBackPack.selectChapterPos);
                // Only a request is sent. No local slot or bag state changes here; UpdateChapter
                // and UpdateBagItemDic are the methods that change it.
                Singleton<MiracleMeiLanData>.Instance.SendMagicBookInlayChapter((uint)chaperItemSelelt.item.infoId,
                    chaperItemSelelt.item.pos, (uint)meiLanBackPack.selectChapterPos);
            }
            else
            {
                DebugUtil.Log("cant equip this item " + chaperItemSelelt.item.infoId + " chapter pos " + meiLanBackPack.selectChapterPos);
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90008408));
            }
        }
    }
    //美兰卷轴背包 与cmdopenbackpack 绑定
    public Dictionary<uint, MiracleItemInfo> BagItemsDic
    {
        // The getter never returns null. After the setter assigns null, the next read creates a
        // new empty dictionary.
        get
        {
            if (null == bagItemsDic)
            {
                bagItemsDic = new Dictionary<uint, MiracleItemInfo>();
            }
            return bagItemsDic;
        }
        set { bagItemsDic = value; }
    }
    //美兰卷轴背包是否 有合适卷轴升级
    public bool IsElemtEnoughCanChapterLvUp
    {
        // For each slot, the chapter level is itemId % 100. Level 50 is the cap. The next level
        // must stay strictly below the book level, its row itemId + 1 must exist in
        // MagicChapterInfo with a book requirement within the current level, and the hero's
        // element must cover its ItemNum. Example: item 123405 in a level-7 book gives level 5, 6
        // < 7, so row 123406 is checked.
        get
        {
            for (int i = 0; i < GetCurBookChapterList.Count; i++)
            {
                var itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo((int)GetCurBookChapterList[i].chapterid);
                // Slots whose chapterid does not resolve to an ItemInfo, such as empty slots, are
                // skipped.
                if (null != itemInfo)
                {
                    int curlv = itemInfo.itemId % 100;
                    if (curlv != 50 && curlv + 1 < GetCurBookLV)
                    {
                        var chapterInfo = InfoMgr<MagicChapterInfo>.Instance.GetInfo(itemInfo.itemId + 1);
                        if (null != chapterInfo && chapterInfo.MagicBookLvl <= GetCurBookLV &&
                            Singleton<MiracleHero>.Instance.OnLineHeroRole.element >= chapterInfo.ItemNum)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
    }
    public bool IsItemEnoughCanMeiLanBookLvUp
    {
        // Returns false once the book reaches the table's row count or the GetMaxBookLv cap set by
        // hero level. Otherwise every cost item of row level + 1 must be in the backpack in at
        // least the matching itemNum. Example: itemID [a,b] with itemNum [10,2] fails when only 9
        // of a are held.
        get
        {
            if (GetCurBookLV < InfoMgr<MagicBookLevelInfo>.Instance.InfoDic.Count && GetCurBookLV<GetMaxBookLv())
            {
                // Indexes InfoDic directly by level + 1. This relies on rows being keyed 1..Count
                // with no gaps.
                var bookInfo = InfoMgr<MagicBookLevelInfo>.Instance.InfoDic[(int)GetCurBookLV + 1];
                for (int i = 0; i < bookInfo.itemID.Length; i++)
                {
                    var itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(bookInfo.itemID[i]);
                    // Cost ids that have no ItemInfo row are not checked at all.
                    if (null != itemInfo)
                    {
                        int num = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(bookInfo.itemID[i]);
                        if (num < bookInfo.itemNum[i]) return false;
                    }
                }
            }
            else return false;
            return true;
        }
    }
    public bool IsHaveEmptyChapterSuit//槽位未镶嵌神装且背包里有对应的能使用的神装
    {
        // Scans only empty slots (chapterid 0). For each one, it looks in the bag for an item with
        // a positive id and count whose base id is allowed in that slot for the hero's occupation
        // and whose book requirement is met.
        get
        {
            for (int i = 0; i < GetCurBookChapterList.Count; i++)
            {
                if (GetCurBookChapterList[i].chapterid == 0)
                {
                    // Called inside the loop, but it only builds chapterDic the first time.
                    UpdateChapterDic();
                    var idList = chapterDic[Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation][(int)GetCurBookChapterList[i].pos];//可用槽位列表
                    foreach (var item in BagItemsDic)
                    {
                        if (item.Value.infoId > 0 && item.Value.count>0)
                        {
                            var itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(item.Value.infoId);
                            if (null != itemInfo)
                            {
                                var chapterInfo = InfoMgr<MagicChapterInfo>.Instance.GetInfo(item.Value.infoId);
                                if (idList.Contains(item.Value.infoId/100) && GetCurBookLV >= chapterInfo.MagicBookLvl)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }
    }
    /// <summary>
    /// Returns true while there is room left. Example: 59 occupied entries with ItemMaxCount 60
    /// gives true, and 60 gives false. Emptied entries that are still in the dictionary with count
    /// 0 are not counted.
    /// </summary>
    public bool IsHaveEnoughItem()
    {
        int count = 0;
        foreach (var item in BagItemsDic)
        {
            if (item.Value.count>0 && item.Value.infoId>0)
            {
                count++;
            }
        }
        if (count < ItemMaxCount)
            return true;
        else return false;
    }
    /// <summary>
    /// Merges a server list by bag position. Existing entries are updated in place, so objects
    /// already held elsewhere keep seeing the new values. New positions are added, and no entry is
    /// ever removed.
    /// </summary>
    public void UpdateBagItemDic(List<Proto.ChapterItemBag> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            int sortId = 0;
            // sortId is looked up only for non-empty positions. An emptied position keeps sortId
            // 0.
            if (list[i].count > 0)
            {
                var itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(list[i].infoId);
                sortId = itemInfo.sortId;
            }
            if (BagItemsDic.ContainsKey(list[i].pos))
            {
                BagItemsDic[list[i].pos].count = list[i].count;
                BagItemsDic[list[i].pos].isBind = list[i].bound;
                BagItemsDic[list[i].pos].infoId = list[i].infoId;
                BagItemsDic[list[i].pos].sortId = sortId;
            }
            else
            {
                MiracleItemInfo itemInfo = new MiracleItemInfo();
                itemInfo.isBind = list[i].bound;
                itemInfo.pos = list[i].pos;
                itemInfo.count = list[i].count;
                itemInfo.infoId = list[i].infoId;
                itemInfo.sortId = sortId;
                BagItemsDic.Add(itemInfo.pos, itemInfo);
            }
        }
    }
    #endregion
    #region chapter book
    public bool IsHvaeNoBook()
    {
        return GetCurBookLV == 0;
    }
    /// <summary>
    /// Falling back to row 1 when the level is 0 lets the power and enchant sums work before the
    /// player owns a book.
    /// </summary>
    public MagicBookLevelInfo CurBookInfo//等级为0 时 取等级为1的书信息
    {
        get {
            if (GetCurBookLV == 0)
            {
                return InfoMgr<MagicBookLevelInfo>.Instance.GetInfo(1);
            }
            else
            {
                return InfoMgr<MagicBookLevelInfo>.Instance.GetInfo((int)GetCurBookLV);
            }
        }
    }
    public MagicBookLevelInfo MaxLvlBookInfo
    {
        // Uses the row count as the key of the top level, so it assumes levels are numbered
        // 1..Count.
        get { return InfoMgr<MagicBookLevelInfo>.Instance.GetInfo(InfoMgr<MagicBookLevelInfo>.Instance.InfoDic.Count); }
    }
    public int GetCurBookPower
    {
        // Power is the book row's power, plus each slot's MagicChapterPowerInfo power for its
        // chapterid, plus the enchant score. Example: book 1000, slot powers 200 and 150, enchant
        // 35 gives 1385.
        get
        {
            int power = CurBookInfo.power;
            for (int i = 0; i < GetCurBookChapterList.Count; i++)
            {
                var chapterPowerInfo = InfoMgr<MagicChapterPowerInfo>.Instance.GetInfo((int)GetCurBookChapterList[i].chapterid);
                if (null != chapterPowerInfo)
                {
                    power += chapterPowerInfo.power;
                }
            }
            power += GetEnhanceScore();//增魔战力

            return power;
        }
    }

    #endregion

    #region chapter
    /// <summary>
    /// One unit per book slot. pos is the slot position and chapterid is the equipped item id, with
    /// 0 for empty.
    /// </summary>
    public List<Proto.CmdMagicBookChapterUnit> GetCurBookChapterList = new List<Proto.CmdMagicBookChapterUnit>();
    /// <summary>
    /// Sets chapterid on the first unit whose pos matches, to infoId or to 0 when removing. A pos
    /// with no unit changes nothing.
    /// </summary>
    public void UpdateChapter(uint infoId,uint bodypos,bool isAdd = true)
    {
        var selectB = GetCurBookChapterList.Find(want => want.pos == bodypos);
        for (int i = 0; i < GetCurBookChapterList.Count; i++)
        {
            if (GetCurBookChapterList[i].pos == bodypos)
            {
                if (isAdd)
                    GetCurBookChapterList[i].chapterid = infoId;
                else GetCurBookChapterList[i].chapterid = 0;
                break;
            }
        }

    }
    public bool IsMeiLanChapterOccError {
        get
        {
            // True as soon as one equipped item's base id is missing from every slot list of the
            // hero's occupation. IsMyOcc does not check the item's own slot.
            bool errorResult = false;
            UpdateChapterDic();
            for (int i = 0; i < GetCurBookChapterList.Count; i++)
            {
                var itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo((int)GetCurBookChapterList[i].chapterid);
                if (null != itemInfo && !IsMyOcc(itemInfo.itemId))
                {
                    DebugUtil.Log("is not IsMyOcc " + itemInfo.itemId);
                    errorResult = true;
                    break;
                }
            }

            return errorResult;
        }
    }
    public bool[] GetChapterOccErrorStr
    {
        // Same check as IsMeiLanChapterOccError, but it gives one flag per list entry. The flags
        // are indexed by list order, not by slot pos, in a fixed array of five.
        get{
            var res = new bool[5];
            UpdateChapterDic();
            for (int i = 0; i < GetCurBookChapterList.Count; i++)
            {
                {
                    bool errorResult = false;
                    var itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo((int)GetCurBookChapterList[i].chapterid);
                    if (null != itemInfo && !IsMyOcc(itemInfo.itemId))
                    {
                        DebugUtil.Log("is not IsMyOcc " + itemInfo.itemId);
                        errorResult = true;
                    }
                    res[i] = errorResult;
                }
            }

            return res;
        }
    }
    public bool IsEquipChapter(int pos)
    {
        // True only when a unit with this pos exists and its chapterid resolves to an ItemInfo. An
        // unknown pos gives false.
        for (int i = 0; i < GetCurBookChapterList.Count; i++)
        {
            if (GetCurBookChapterList[i].pos == pos)
            {
                var itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo((int)GetCurBookChapterList[i].chapterid);
                return null != itemInfo;
            }
        }
        return false;
    }
    //返回槽位信息
    public Proto.CmdMagicBookChapterUnit GetCurChapter(int chapterPos) {
        return GetCurBookChapterList.Find(want => want.pos == chapterPos); 
    }
    /// <summary>
    /// Example: chapterid 123407 gives level 7. An empty slot or an unknown pos gives 0.
    /// </summary>
    public int GetCurChapterLV(int chapterPos)
    {
        for (int i = 0; i < GetCurBookChapterList.Count; i++)
        {
            if (GetCurBookChapterList[i].pos == chapterPos)
            {
                return (int)GetCurBookChapterList[i].chapterid % 100;
            }
        }
        return 0;
    }
    public bool IsMeiLanBookMaxLv
    {
        // Max means the book level equals the table's row count, the same row MaxLvlBookInfo
        // reads.
        get { return GetCurBookLV == InfoMgr<MagicBookLevelInfo>.Instance.InfoDic.Count; }
    }
    public bool IsChapterMaxLv(int chapterPos)
    {
        // Level 50 is the same chapter cap that IsElemtEnoughCanChapterLvUp uses.
        return GetCurChapterLV(chapterPos) == 50;
    }
    

    #endregion
    #region method
    /// <summary>
    /// Walks the level table in enumeration order and keeps the last key whose MaxLvl is within the
    /// hero level. It stops at the first row above it. Example: MaxLvl 10, 20, 30 with hero level
    /// 25 gives 2. It gives 0 when the first row is already too high.
    /// </summary>
    public int GetMaxBookLv()
    {
        int rolelv = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.level;
        int resLv = 0;
        foreach (var item in InfoMgr<MagicBookLevelInfo>.Instance.InfoDic)
        {
            if (item.Value.MaxLvl > rolelv)
                break;
            resLv = item.Key;
        }
        
        return resLv;
    }
    /// <summary>
    /// Gives the hero level required by the next book row, or by the last row once the book is at
    /// the top level. A level-0 book reads row 1.
    /// </summary>
    public uint GetMaxBookRoleLv()
    {
        int rolelv = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.level;
        int resLv = 0;
        int curLv = (int)GetCurBookLV;
        if (curLv == InfoMgr<MagicBookLevelInfo>.Instance.InfoDic.Count)
        { 
            resLv = InfoMgr<MagicBookLevelInfo>.Instance.GetInfo(InfoMgr<MagicBookLevelInfo>.Instance.InfoDic.Count).MaxLvl;
        }
        else
        {
            resLv = InfoMgr<MagicBookLevelInfo>.Instance.GetInfo(curLv+1).MaxLvl;
        }
        return (uint)resLv;
    }
    
    public Dictionary<int, Dictionary<int, List<int>>> chapterDic = new Dictionary<int, Dictionary<int, List<int>>>();//职业 槽位 神装ID
    /// <summary>
    /// Builds chapterDic only while it is empty, so later calls never rebuild it. Each row's level
    /// string split on '#' gives the outer keys, which callers index by occupation. post is the
    /// slot, and chapterId split on '#' gives base ids. Example: level "1#3", post 2, chapterId
    /// "1001#1002" puts 1001 and 1002 under [1][2] and [3][2].
    /// </summary>
    public void UpdateChapterDic()
    {
        if (chapterDic.Count == 0)
        {
        foreach (var item in InfoMgr<MagicChapterEquipInfo>.Instance.InfoDic)
        {
            var levs = item.Value.level.Split('#');
            foreach (var lev in levs)
            {
                // int.Parse throws on any piece that is not a number.
                int level = int.Parse(lev);
                if (chapterDic.ContainsKey(level))
                {
                    var posDic = chapterDic[level];
                    var ids = item.Value.chapterId.Split('#');
                    foreach (var id in ids)
                    {
                        int equipid = int.Parse(id);

                        if (posDic.ContainsKey(item.Value.post))
                        {
                            // Ids merged into an existing slot list are de-duplicated. The list
                            // built for a first-seen key below is not.
                            if(!posDic[item.Value.post].Contains(equipid))
                                posDic[item.Value.post].Add(equipid);
                        }
                        else
                        {
                            var temp = new List<int>();
                            temp.Add(equipid);
                            posDic.Add(item.Value.post, temp);
                        }
                    }
                }
                else
                {
                    var posDic = new Dictionary<int, List<int>>();
                    var ids = item.Value.chapterId.Split('#');
                    List<int> temp = new List<int>();
                    for (int i = 0; i < ids.Length; i++)
                    {
                        temp.Add(int.Parse(ids[i]));
                    }
                    posDic.Add(item.Value.post, temp);
                    chapterDic.Add(level, posDic);
                }
            }
            
        }
        }
    }
    /// <summary>
    /// Example: item 100105 has base id 1001, which matches if any slot list of the hero's
    /// occupation holds 1001. With no entry for the occupation, the result is false.
    /// </summary>
    public bool IsMyOcc(int itemID)
    {
        bool res = false;
        if (chapterDic.ContainsKey((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation))
        {
            int realID = itemID / 100;
            foreach (var item in chapterDic[Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation])
            {
                //真这是我的某职业神装
                if (item.Value.Contains(realID))
                {
                     return true;
                }
            }
        }
        return res;
    }
    /// <summary>
    /// Needs the base id in the list of this exact slot, plus a MagicChapterInfo row for the full
    /// item id whose book requirement is within the current level. A missing row gives false.
    /// </summary>
    public bool IsMyOccMyChapter(int itemID, int selectChapterPosID)
    {
        bool res = false;
        int realID = itemID / 100;
        if (chapterDic.ContainsKey((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation) && chapterDic[Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation].ContainsKey(selectChapterPosID) && chapterDic[Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation][selectChapterPosID].Contains(realID))
        {
            var chapterInfo = InfoMgr<MagicChapterInfo>.Instance.GetInfo(itemID);
            if (null != chapterInfo)
            {
                return GetCurBookLV >= chapterInfo.MagicBookLvl;
            }
        }
        return res;
    }
    
    #endregion

    #region net
    /// <summary>
    /// The request carries no fields, so what gets upgraded is left to the server.
    /// </summary>
    public void SendMagicBookLevelUp()
    {
        Proto.CmdMagicBookLevelUpReq req = new Proto.CmdMagicBookLevelUpReq();
        byte[] bytes = Message<MagicBookLevelUpReq>.Instance.GetData<CmdMagicBookLevelUpReq>(req);
        Net.NetClient.Instance.SendData(bytes, true);
    }
    /// <summary>
    /// Arguments map one to one onto the request: item id, bag position and book slot.
    /// </summary>
    public void SendMagicBookInlayChapter(uint infoId, uint bagpos, uint bodypos)
    {
        Proto.CmdMagicBookInlayChapterReq req = new Proto.CmdMagicBookInlayChapterReq();
        req.infoId = infoId;
        req.bagpos = bagpos;
        req.bodypos = bodypos;
        byte[] bytes = Message<MagicBookInlayChapterReq>.Instance.GetData<CmdMagicBookInlayChapterReq>(req);
        Net.NetClient.Instance.SendData(bytes, true);
    }
    /// <summary>
    /// Sends the slot's current chapterid along with the slot, read through GetCurChapter.
    /// </summary>
    public void SendMagicBookUnloadChapter(int selectChapterPos)
    {
        Proto.CmdMagicBookUnloadChapterReq req = new Proto.CmdMagicBookUnloadChapterReq();
        req.bodyPos = (uint)selectChapterPos;
        req.infoId = GetCurChapter(selectChapterPos).chapterid;
        byte[] bytes = Message<MagicBookUnloadChapterReq>.Instance.GetData<CmdMagicBookUnloadChapterReq>(req);
        Net.NetClient.Instance.SendData(bytes, true);
        DebugUtil.Log("SendMagicBookUnloadChapter " + selectChapterPos + " infoid " + req.infoId);
    }
    public void SendMagicBookChapterLevelUp(int selectChapterPos)
    {
        Proto.CmdMagicBookChapterLevelUpReq req = new Proto.CmdMagicBookChapterLevelUpReq();
        req.bodyPos = (uint)selectChapterPos;
        req.infoId = GetCurChapter(selectChapterPos).chapterid;
        byte[] bytes = Message<MagicBookChapterLevelUpReq>.Instance.GetData<CmdMagicBookChapterLevelUpReq>(req);
        Net.NetClient.Instance.SendData(bytes, true);
        DebugUtil.Log("SendMagicBookChapterLevelUp " + selectChapterPos + " infoid " + req.infoId);
    }
    public void SendMagicBookChapterDecompose(Dictionary<uint,MiracleItemInfo> selectDic)
    {
        // Copies only pos and infoId of each selected item. Afterwards it clears
        // meiLanBackPack.selectDic, so that panel must be set. Clearing after the loop keeps the
        // foreach valid even when selectDic is that same dictionary.
        Proto.CmdMagicBookChapterDecomposeReq req = new CmdMagicBookChapterDecomposeReq();
        req.info.Clear();
        foreach (var item in selectDic)
        {
            ChapterItem itemInfo = new ChapterItem();
            itemInfo.Pos = item.Value.pos;
            itemInfo.infoId = (uint)item.Value.infoId;
            req.info.Add(itemInfo);
        }
        byte[] bytes = Message<MagicBookChapterDecomposeReq>.Instance.GetData<CmdMagicBookChapterDecomposeReq>(req);
        Net.NetClient.Instance.SendData(bytes, true);
        meiLanBackPack.selectDic.Clear();
    }
    /// <summary>
    /// Sends the sort request only. The bag dictionary is not reordered here.
    /// </summary>
    public void SendMagicBookSortChapterBag()
    {
        Proto.CmdMagicBookSortChapterBagReq req = new Proto.CmdMagicBookSortChapterBagReq();
        byte[] bytes = Message<MagicBookSortChapterBagReq>.Instance.GetData<CmdMagicBookSortChapterBagReq>(req);
        Net.NetClient.Instance.SendData(bytes, true);
    }
    #endregion
    #region Suit
    /// <summary>
    /// Written by GetChapterCurColorLV. It stays 0 unless all five slots are filled.
    /// </summary>
    public int GetMinChapterLv = 0;//已经镶嵌神装的最低等级 为了提示用
    public int GetChapterCurCount
    {
        // Counts slots whose chapterid resolves to an ItemInfo.
        get {
            int current = 0;
            for (int i = 0; i < GetCurBookChapterList.Count; i++)
            {
                var chapteritemInfo = InfoMgr<ItemInfo>.Instance.GetInfo((int)GetCurBookChapterList[i].chapterid);
                if (null != chapteritemInfo)
                {
                    current += 1;
                }
            }
            return current;
        }
    }
    public int[] GetChapterCurColorLV()
    {
        // Returns [lowest colour, suit level step]. 999 in both means no qualifying full set.
        int[] temp = new int[] { 999, 999 };//颜色minColor  等级coloePos
        GetMinChapterLv = 0;
        // The colour and level scan runs only when all five slots are filled.
        if (GetChapterCurCount == 5)
        {
            UpdateChapterDic();
            for (int i = 0; i < GetCurBookChapterList.Count; i++)
            {
                var chapteritemInfo = InfoMgr<ItemInfo>.Instance.GetInfo((int)GetCurBookChapterList[i].chapterid);
                if (null != chapteritemInfo)
                {
                    // An item whose base id is not allowed in its own slot for this occupation
                    // resets both values to 999 and ends the scan.
                    var idList = chapterDic[Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation][(int)GetCurBookChapterList[i].pos];//可用槽位列表
                    if (idList.Contains(chapteritemInfo.itemId / 100))
                    {
                        if (temp[0] > chapteritemInfo.color)
                        {
                            temp[0] = chapteritemInfo.color;
                        }
                        int lv = chapteritemInfo.itemId % 100;
                        if (temp[1] > lv)
                        {
                            temp[1] = lv;
                            GetMinChapterLv = lv;
                        }
                    }
                    else
                    {
                        temp[0] = 999;
                        temp[1] = 999;
                        GetMinChapterLv = 999;
                        break;
                    }
                }
            }
        }
        // Snaps the raw minimum level down to the highest ChapterMinLvl among five-piece suit rows
        // of that colour. If no row is low enough, the raw level stays. Example: colours 3,4,3,5,3
        // and levels 12,20,15,18,30 give [3,12]. Rows of grade 3 at 1, 10 and 20 turn this into
        // [3,10], while GetMinChapterLv keeps 12.
        if (temp[1] != 999)
        {
            List<MagicChapterSuitInfo> sortlist = new List<MagicChapterSuitInfo>();
            foreach (var item in InfoMgr<MagicChapterSuitInfo>.Instance.InfoDic)
            {
                if (item.Value.ChapterNum == 5 && temp[0] == item.Value.ChapterMinGrad)
                {
                    sortlist.Add(item.Value);
                }
            }
            {
                int resLv = temp[1];
                sortlist.Sort((a, b) => a.ChapterMinLvl.CompareTo(b.ChapterMinLvl));
                for (int j = 0; j < sortlist.Count; j++)
                {
                    if (temp[1] >= sortlist[j].ChapterMinLvl)
                    {
                        resLv = sortlist[j].ChapterMinLvl;
                    }
                }
                temp[1] = resLv;
            }
        }
        return temp;
    }
    /// <summary>
    /// [0] is the next grade at the same level step, and [1] is the next level step at the same
    /// grade. Both are refilled on each GetMagicChapterSuitInfo call.
    /// </summary>
    public MagicChapterSuitInfo[] nextSuitInfo = new MagicChapterSuitInfo[2];//下一个对应的套装
    public MagicChapterSuitInfo GetMagicChapterSuitInfo()
    {
        // The current suit is the highest row with ChapterNum equal to the filled slot count, the
        // same grade, and ChapterMinLvl at or below the level step. With fewer than five slots,
        // the pair stays 999, so a row matches only if one has grade 999.
        MagicChapterSuitInfo curInfo = null;//当前的
        
        int count = GetChapterCurCount;
        int[] temp = GetChapterCurColorLV();
        int lv = temp[0];
        int pos = temp[1];
        int nextlv = lv + 1;
        List<MagicChapterSuitInfo> sortlist = new List<MagicChapterSuitInfo>();
        foreach (var item in InfoMgr<MagicChapterSuitInfo>.Instance.InfoDic)
        {
            if (item.Value.ChapterNum == count && lv == item.Value.ChapterMinGrad)
            {
                sortlist.Add(item.Value);
            }
        }
        {
            sortlist.Sort((a, b) => a.ChapterMinLvl.CompareTo(b.ChapterMinLvl));
            for (int i = 0; i < sortlist.Count; i++)
            {
                if (pos >= sortlist[i].ChapterMinLvl)
                {
                    curInfo = sortlist[i];
                }
            }
            // Both entries are reset first, so a search that finds nothing leaves null instead of
            // the previous result.
            nextSuitInfo[0] = null;
            nextSuitInfo[1] = null;
            foreach (var item in InfoMgr<MagicChapterSuitInfo>.Instance.InfoDic)
            {
                // Takes the first row in dictionary order with grade + 1 and exactly the same
                // level step. Example: grade 3 at step 10 looks for grade 4 at step 10.
                if (item.Value.ChapterNum == count && nextlv == item.Value.ChapterMinGrad && pos == item.Value.ChapterMinLvl)
                {
                    nextSuitInfo[0] = item.Value;
                    break;
                }
            }
            sortlist.Clear();
            foreach (var item in InfoMgr<MagicChapterSuitInfo>.Instance.InfoDic)
            {
                if (item.Value.ChapterNum == count && lv == item.Value.ChapterMinGrad)
                {
                    sortlist.Add(item.Value);
                }
            }
            {
                // After the ascending sort, the first row above the current step is the next one.
                // Example: steps 1, 10, 20 at step 10 give 20.
                sortlist.Sort((a, b) => a.ChapterMinLvl.CompareTo(b.ChapterMinLvl));
                for (int i = 0; i < sortlist.Count; i++)
                {
                    if (sortlist[i].ChapterMinLvl > pos)
                    {
                        nextSuitInfo[1] = sortlist[i];
                        break;
                    }
                }
            }
        }
        return curInfo;
    }

    #endregion
    #region enhance
    public Dictionary<int, int> enhanceScore = new Dictionary<int, int>();
    /// <summary>
    /// pos is 1-based, because GetEnhanceScore reads EnchantAttrId[pos - 1]. vaule lines up by
    /// index with that entry's '#'-separated attribute ids.
    /// </summary>
    public List<Proto.ChapterEnchantUnit> GetEnhanceChapterList = new List<ChapterEnchantUnit>();//服务器的传回来的增魔属性结构
    public Proto.ChapterEnchantUnit GetEnhanceAttrChapter = new ChapterEnchantUnit();//临时增魔属性结构

    /// <summary>
    /// Returns the stored unit's own list, so changes to it change GetEnhanceChapterList. An
    /// unknown pos gets a new empty list.
    /// </summary>
    public List<uint> GetSelectPosEnhanceInfo(int pos)
    {
        List<uint> values = new List<uint>();
        for (int i = 0; i < GetEnhanceChapterList.Count; i++)
        {
            if (pos == (int)GetEnhanceChapterList[i].pos)
            {
                values = GetEnhanceChapterList[i].vaule;
                break;
            }
        }
        return values;
    }
    /// <summary>
    /// 增魔属性算法
    /// </summary>
    public int GetEnhanceScore()
    {
        // For each unit, the book row's attribute ids are mapped to the hero's occupation. Each
        // value is multiplied by its MagicAttrScoreInfo scoreScale, and the sum is divided by
        // 10000 once at the end. Example: values 500 and 300 with scales 20 and 10 give 13000,
        // then 1.
        int score = 0;
        for (int i = 0; i < GetEnhanceChapterList.Count; i++)
        {
            Proto.ChapterEnchantUnit unit = GetEnhanceChapterList[i];
            string attrIds = Singleton<MiracleMeiLanData>.Instance.CurBookInfo.EnchantAttrId[unit.pos - 1u];
            string[] ids = attrIds.Split('#');
            for (int j = 0; j < ids.Length; j++)
            {
                int attrId = Singleton<MiracleMeiLanData>.Instance.GetCurOccIDByAttrID(int.Parse(ids[j]));
                int value = 0;
                // A missing value index or a zero value adds nothing.
                if (j >= unit.vaule.Count || unit.vaule[j] == 0)
                {
                    value = 0;
                }
                else
                {
                    value = (int)unit.vaule[j];
                }
                var scoreInfo = InfoMgr<MagicAttrScoreInfo>.Instance.GetInfo(attrId);
                if (null != scoreInfo)
                {
                    score += value * scoreInfo.scoreScale;
                }
            }
        }
        score /= 10000;
        return score;
    }
    public int GetCurOccIDByAttrID(int id)
    {
        // If the id has a MagicChapterEnchantOcc row, the entry at occupation - 1 is used, so
        // occupation counts from 1. Otherwise the id comes back unchanged. Example: occupation 2
        // with occAttrId [101,201,301] gives 201.
        int resId = 0;
        var occDic = InfoMgr<MagicChapterEnchantOcc>.Instance.InfoDic;
        if (occDic.ContainsKey(id))
        {
            int[] occAttrIds = InfoMgr<MagicChapterEnchantOcc>.Instance.GetInfo(id).occAttrId;
            int occ = Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation;
            resId = occAttrIds[occ - 1];
        }
        else
        {
            resId = id;
        }
        return resId;
    }
    /// <summary>
    /// Same mapping without the fallback, so a row for the id must exist.
    /// </summary>
    public int GetCurOcc11IDByAttrID(int id)
    {
        int[] occAttrIds = InfoMgr<MagicChapterEnchantOcc>.Instance.GetInfo(id).occAttrId;
        int occ = Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation;
        return occAttrIds[occ - 1];
    }
    /// <summary>
    /// Sends the slot and the use type as uint values. No local enchant data changes here.
    /// </summary>
    public void SendMagicRnhanceChapterReq(int selectChapterPos, int usetype)
    {
        Proto.CmdMagicBookChapterEnchantReq req = new CmdMagicBookChapterEnchantReq();
        req.pos = (uint)selectChapterPos;
        req.type = (uint)usetype;
        byte[] bytes = Message<MagicBookChapterEnchantReq>.Instance.GetData<CmdMagicBookChapterEnchantReq>(req);
        Net.NetClient.Instance.SendData(bytes, true);
        DebugUtil.Log("SendMagicRnhanceChapterReq " + selectChapterPos + " type " + req.type);
    }
    /// <summary>
    /// Sends only the slot position. Local enchant lists are left as they are.
    /// </summary>
    public void SendMagicReplaceChapterReq(int selectChapterPos)
    {
        Proto.CmdMagicBookChapterSaveAttrReq req = new CmdMagicBookChapterSaveAttrReq();
        req.pos = (uint)selectChapterPos;
        byte[] bytes = Message<MagicBookChapterSaveAttrReq>.Instance.GetData<CmdMagicBookChapterSaveAttrReq>(req);
        Net.NetClient.Instance.SendData(bytes, true);
        DebugUtil.Log("SendMagicReplaceChapterReq " + selectChapterPos);
    }
    #endregion
}
