/*
 * Holds the client-side state of the player character on top of Role: currencies, base and combat
 * attributes, offline and experience-pool figures, social lists, pets, wings and equipment. Server
 * data comes in through the three Data2MiracleRole overloads. Each overload copies only the fields
 * its message marks as specified and returns this, so calls can be chained. Sub-systems such as
 * backpack, tasks, guild, mail and friends are created on first read, so their getters hand back
 * an object and Reset can clear them or null out Setting. The setters of CurrHorseId,
 * OnBattlePetId and OnEquipSpiritId push changes straight into scene controllers and HUD. Several
 * lookups read Singleton<MiracleHero>.Instance.OnLineHeroRole rather than this instance.
 */
using System;
using System.Collections.Generic;
using Proto;

using UnityEngine;

//角色的数据类1
public class MiracleHeroRole : Role {
    /// <summary>
    /// Reset puts this back to false, together with the story, map and auto-assign flags below.
    /// </summary>
    public bool isEnterGame = false;

    /// <summary>
    /// When Reset runs with this still true, it first publishes a MiracleRoleEnterInstance(false)
    /// event and only then clears the flag.
    /// </summary>
    public bool isInStory = false;              //是否剧情界面
    /// <summary>
    /// Reset puts this back to 0 together with isInStory.
    /// </summary>
    public int storyInfoId = 0;
    /// <summary>
    /// Every DtoBaseAttr update rewrites this, whether or not the message marks the field as
    /// specified: it is true only when isAutoAssign equals 1.
    /// </summary>
    public bool isAutoAssignPoint = false;      //是否自动分点

    public bool isAutoSearchTask = false;       //是否自动寻找任务

    public bool isCanMove; //控制玩家能否移动

    public float picktime;//拾取物品的时间

    public float contropicktime;//玩家控制的开始拾取时间
    public float detecttime;//自动寻路开始拾取时间
    public float detectpicktime;//自动寻路和自动拾取时间间隔
    public float fixpicktime;//手动拾取物品时间

    public float createTime;    //创建时间

    public uint lastLoginTime; //上次登录时间

    /// <summary>
    /// Signed, unlike the other totals. DtoBaseAttr writes it, and GetRoleCurrencyOrItem returns it
    /// for id 10 after a cast to UInt64.
    /// </summary>
    public long exp;                    //经验

    public int honorexp;               //荣誉经验

    /// <summary>
    /// DtoBaseAttr.star writes this. GetMoney and EnoughMoney read it for CurrencyType_Star, and
    /// GetRoleCurrencyOrItem reads it for id 4.
    /// </summary>
    public uint stars; //星星

    /// <summary>
    /// DtoBaseAttr.magCyanite writes this. Every reader in this class uses it for
    /// CurrencyType_MagCyanite or item id 5.
    /// </summary>
    public uint tcystal; //晶石

    /// <summary>
    /// The only ulong currency. For that reason EnoughMoney casts the cost to uint before comparing
    /// against it.
    /// </summary>
    public ulong coin; //铜钱

    public uint ticket; //绑元
    //元晶数
    public uint cyanite;
    //积分
    public int score;
    //马币
    public uint horseCoin;
    //灵力
    public uint soul;

    //灵气
    public uint element;

    //力量
    public uint stre;
    //敏捷
    public uint agile;
    //体力
    public uint phys;
    //智力
    public uint inte;
    //剩余的点数
    public uint point;

    //可推荐力量
    public uint streTJ;
    //可推荐敏捷
    public uint agileTJ;
    //可推荐体力
    public uint physTJ;
    //可推荐智力
    public uint inteTJ;

    //果实力量
    public uint fruitstre;
    //果实敏捷
    public uint fruitagile;
    //果实体力
    public uint fruitphys;
    //果实智力
    public uint fruitinte;

    /// <summary>
    /// The offline-reward fields from here down to the experience-pool block are plain storage, and
    /// no method in this class reads or derives them.
    /// </summary>
    public ulong curPrizeExp;               //离线奖励经验

    public uint curTotalPrizeTime;          //离线奖励有效时长

    public uint curPrizeEndTime;            //离线奖励结束时间点

    public uint curItemUseCount;            //已经使用过的离线经验道具次数

    public uint lastPrizeExpRefreshTime;    //上次离线奖励刷新时间点

    public uint lastPrizeExpUseItemMaxTime;  //上一个刷新点道具上限的时间点

    public uint curPrizeExpUseItemMax;              //最新的道具经验上限值判断点

    /// <summary>
    /// Running totals held as plain fields. No member of this class updates them.
    /// </summary>
    public uint totalKillMon;       //总共击杀怪物
    public ulong totalGainExp;     //总共获得经验
    public uint totalGainMoney;     //总共获得金钱
    public uint totalTime;          //总共时间

    public uint maxOffTime;      //最大离线时间
    public uint offlineLeftTime;      //剩余离线时间

    public float offlineKillMonsterEffency;   //离线杀怪效率
    public int offlineKillMonsterId;//离线打怪的怪物id（4.-5.10）

    public float tempLeaveExpeffect;   //离线获得的经验效率


    /// <summary>
    /// Paired with TimeLimitGifBuyState below. Nothing in this class sets either of them.
    /// </summary>
    public uint TimeLimitGiftEndTime;

    /// <summary>
    /// 今日是否购买
    /// </summary>
    public bool TimeLimitGifBuyState;

    //经验池
    public ulong exppool_leftExp;//剩余待领取经验

    /// <summary>
    /// Works with exppool_leftExp: the amount still waiting in the pool, measured against this
    /// capacity.
    /// </summary>
    public ulong exppool_totalExp; //经验池容量上限

    public uint exppool_begineTime;     //经验池开始时间

    public uint exppool_endTime;    //经验池结束时间

    public uint exppool_rate;   //经验池得到效率

    #region 属性

    //同一套坐骑互斥
    private uint currHorseId;
    /// <summary>
    /// Setting a new id also refreshes the mount button and the current-horse reference, but only
    /// when this role is the online hero.
    /// </summary>
    public uint CurrHorseId
    {
        get { return currHorseId; }
        set
        {
            // Assigning the id the field already holds does nothing, so the mount button is not
            // refreshed twice for the same horse.
            if (currHorseId != value)
            {
                currHorseId = value;
                //设置主角才创建按钮
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null &&roleID == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
                {
                    //乘骑状态按钮
                    if (null != MiracleGameManager.Instance.GameUI)
                    {
                        // The UI is refreshed before the horse reference changes, and GameUI is
                        // checked for null because the map UI may not exist yet.
                        MiracleGameManager.Instance.GameUI.m_UIMap.UpdateMountBtnState();
                    }
                    // An id of 0 is the dismounted state: the current horse is cleared and the
                    // horse list is not searched.
                    if (currHorseId == 0)
                    {
                        Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroHorses.m_HeroHorse = null;
                        return;
                    }
                    // List.Find returns null when no horse in HorseList has this id, so an id the
                    // list does not hold also leaves m_HeroHorse null.
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroHorses.m_HeroHorse = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroHorses.HorseList.Find(delegate(MiracleHeroHorse.HeroHorse temp) { return temp.id == value; });

                }
            }
        }
    }
    /// <summary>
    /// Maps a currency type to the field that holds it, widened to UInt64. Any type not listed
    /// returns 0, for example CurrencyType_Ticket with ticket = 120 returns 120.
    /// </summary>
    public UInt64 GetMoney(CurrencyType type)
    {
        UInt64 money = 0;
        if (type == CurrencyType.CurrencyType_Ticket)
        {
            money = ticket;
        }
        else if (type == CurrencyType.CurrencyType_Cyanite)
        {
            money = cyanite;
        }
        else if (type == CurrencyType.CurrencyType_Coin)
        {
            money = coin;
        }
        else if (type == CurrencyType.CurrencyType_Star)
        {
            money = stars;
        }
        else if (type == CurrencyType.CurrencyType_MagCyanite)
        {
            money = tcystal;
        }
        else if (type == CurrencyType.CurrencyType_GuildContri)
        {
            // Guild contribution lives on HeroAllence, whose getter creates the guild object on
            // first read, so this branch does not meet a null guild.
            money = HeroAllence.allenceContribute;
        }
        else if (type == CurrencyType.CurrencyType_Element)
        {
            money = element;
        }

        return money;
    }
    /// <summary>
    /// Checks the same currency fields as GetMoney against an int cost. It returns false for any
    /// type not listed, for example coin = 500 with cost 300 gives true.
    /// </summary>
    public bool EnoughMoney(CurrencyType type, int cost)
    {
        var ret = false;
        if (type == CurrencyType.CurrencyType_Ticket)
        {
            // ticket is uint and cost is int, so C# widens both to long before comparing. The
            // other uint branches are compared the same way.
            ret = (ticket >= cost);
        }
        else if (type == CurrencyType.CurrencyType_Cyanite)
        {
            ret = (cyanite >= cost);
        }
        else if (type == CurrencyType.CurrencyType_Coin)
        {
            // coin is ulong, which cannot be compared directly with an int, hence the cast of cost
            // to uint.
            ret = (coin >= (uint)cost);
        }
        else if (type == CurrencyType.CurrencyType_Star)
        {
            ret = (stars >= cost);
        }
        else if (type == CurrencyType.CurrencyType_MagCyanite)
        {
            ret = (tcystal >= cost);
        }
        else if (type == CurrencyType.CurrencyType_GuildContri)
        {
            ret = (HeroAllence.allenceContribute >= cost);
        }
        else if (type == CurrencyType.CurrencyType_Element)
        {
            ret = (element >= cost);
        }
        return ret;
    }

    /// <summary>
    /// Says whether both the battle power and the honour experience meet the next honour rank's
    /// thresholds. It returns false when there is no next rank.
    /// </summary>
    public bool CanUpgradeHonor()
    {
        bool result = false;
        HonorInfo currInfo = null;
        HonorInfo nextInfo = null;
        if (honor > 0) //有等级
        {
            // For a ranked role, the next rank comes from the current rank's nextID. GetInfo is
            // expected to return null past the top rank, which the nextInfo check below treats as
            // maxed out.
            currInfo = InfoMgr<HonorInfo>.Instance.GetInfo(honor);
            nextInfo = InfoMgr<HonorInfo>.Instance.GetInfo(currInfo.nextID);
        }
        else //无等级
        {
            // An unranked role (honor 0 or negative) reads the const entry with id 204 and parses
            // its constdata text as the id of the first honour rank.
            ConstData temp = InfoMgr<ConstData>.Instance.GetInfo(204);
            nextInfo = InfoMgr<HonorInfo>.Instance.GetInfo(int.Parse(temp.constdata));
        }
        if (nextInfo != null)
        {
            // Both thresholds must be met. For example, battlepoint 5000 against power 6000 gives
            // false even when honorexp is high enough.
            if (battlepoint < nextInfo.power || honorexp < nextInfo.honorExp)
            {
                result = false;
            }
            else
            {
                result = true;
            }
        }
        else //等级达到最高
        {
            result = false;
        }

        return result;
    }

    /// <summary>
    /// True unless some entry is non-null with an id above 0. An empty list, or a list holding only
    /// null or id-0 entries, counts as empty.
    /// </summary>
    public bool IsTitleListEmpty
    {
        get
        {
            var ret = true;
            for (int i = 0;i < titleDataList.Count;++i)
            {
                if (titleDataList[i] != null&&titleDataList[i].id > 0)
                {
                    ret = false;
                    break;
                }
            }
            return ret;
        }
    }

    /// <summary>
    /// A skill id of 0 counts as an empty slot, so a list such as {0, 0} still reports empty, while
    /// {0, 15} does not.
    /// </summary>
    public bool IsSkillListEmpty
    {
        get
        {
            bool ret = true;
            for (int i = 0;i < skillList.Count;++i)
            {
                if (skillList[i] != 0)
                {
                    ret = false;
                    break;
                }
            }
            return ret;
        }
    }

    private float rotateSpeed = 20;
    /// <summary>
    /// The getter recomputes the speed on every read: 20 while isHeroSafe, otherwise 40. What a
    /// read returns therefore depends only on isHeroSafe.
    /// </summary>
    public float RotateSpeed
    {
        get
        {         
            if (isHeroSafe)
                rotateSpeed = 20;
            else
                rotateSpeed = 40;
            return rotateSpeed;
        }

        set
        {
            rotateSpeed = value;
        }
    }

    /// <summary>
    /// -1 means no on-battle pet is found in petList. The OnBattlePetId setter is the only place
    /// that changes it.
    /// </summary>
    private int petindex = -1;
    private uint onBattlePetId;
    /// <summary>
    /// Stores the pet id, recomputes petIndex from petList and updates the player's pet controller
    /// and the pet name HUD. Setting 0 clears the pet and removes its HUD.
    /// </summary>
    public uint OnBattlePetId
    {
        get { return onBattlePetId; }
        set
        {
            onBattlePetId = value;
            // petIndex is reset before the search, so an id that petList lacks leaves it at -1.
            petIndex = -1;
            if (onBattlePetId != 0)
            {
                // The loop does not stop at the first match. If petList held the same infoId
                // twice, the last index wins, and the controller and HUD run once for each match.
                for (int i = 0; i < petList.Count; ++i)
                {
                    if (onBattlePetId == petList[i].infoId)
                    {
                        petIndex = i;
                        //update 
                        if (MiracleGameManager.Instance.m_player != null)
                        {
                            // The controller is taken from MainPlayerPetController here, while the
                            // 0 branch below fetches or adds the component on m_player itself.
                            MiraclePlayerPetController playerCtrl = MiracleGameManager.Instance.MainPlayerPetController;
                            if (playerCtrl != null)
                            {
                                PetData val = petList[i];
                                if (val != null)
                                {
                                    playerCtrl.SetPetId(val.infoId);

                                    if (val.infoId != 0)
                                    {

                                        // playerCtrl.pet is used directly, so this path expects
                                        // the controller's pet object to exist once SetPetId has
                                        // run.
                                        MiracleHudInfo playerHud = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleHudInfo>(playerCtrl.pet.gameObject);

                                        // A custom pet name from the byte array wins. When it is
                                        // empty, the localised name of the pet's PetInfo nameId is
                                        // used, and the name stays empty if the info row is
                                        // missing.
                                        String name = Singleton<ToolHelper>.Instance.ConvertByteToString(val.name);
                                        if (string.IsNullOrEmpty(name))
                                        {
                                            PetInfo info = InfoMgr<PetInfo>.Instance.GetInfo((int)val.infoId);
                                            if (info != null)
                                            {
                                                name = Singleton<MiracleLanguageManager>.Instance.GetText(info.nameId);  
                                            }
                                        }
                                        // The background colour is chosen from the pet's current
                                        // potential colour. The text becomes that prefix, then the
                                        // name, then the [-] terminator.
                                        string petBgColor = MiracleUIManager.Instance.GetNetPetBg(val.currPotential.color.ToString());
                                        // The HUD entry is keyed by the online hero's roleID, not
                                        // by the pet id, so each hero has one pet name label.
                                        playerHud.SetHudText(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID, new[] { petBgColor + name + "[-]" }, MiracleEnumType.StableType.NAME, MiracleEnumType.TargetType.Pet);
                                        playerHud.SetBaseOffsetY(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID, MiracleEnumType.TargetType.Pet);
                                    }
                                    else if (Singleton<MiracleData>.Instance.petHud.ContainsKey(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID))
                                    {

                                        HUDRoot.Instance.DespawnerHud(Singleton<MiracleData>.Instance.petHud[Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID], MiracleEnumType.TargetType.Pet);
                                        Singleton<MiracleData>.Instance.petHud.Remove(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID);
                                    }
                                }

                            }
                        }
                    }
                }
            }
            else
            {
                //update 
                if (MiracleGameManager.Instance.m_player != null)
                {
                    // Clearing the pet makes sure the player has a MiraclePlayerPetController,
                    // adding the component if it is absent, so SetPetId(0) always has a target.
                    MiraclePlayerPetController playerCtrl = MiracleGameManager.Instance.m_player.GetComponent<MiraclePlayerPetController>();
                    if(playerCtrl==null)
                    {
                        playerCtrl = MiracleGameManager.Instance.m_player.gameObject.AddComponent<MiraclePlayerPetController>();
                    }
                    if (playerCtrl != null)
                    {
                        playerCtrl.SetPetId(0);
                        // The HUD is despawned before its dictionary entry is removed. Removing
                        // the entry first would lose the reference that DespawnerHud needs.
                        if (Singleton<MiracleData>.Instance.petHud.ContainsKey(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID))
                        {

                            HUDRoot.Instance.DespawnerHud(Singleton<MiracleData>.Instance.petHud[Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID], MiracleEnumType.TargetType.Pet);
                            Singleton<MiracleData>.Instance.petHud.Remove(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID);
                        }
                    }
                }
            }

        }
    }

    private uint onEquipSpiritId;
    /// <summary>
    /// Stores the spirit id and passes it to the player's pet controller. The push is gated on the
    /// separate equipedSpriteId field being non-zero and a player object existing.
    /// </summary>
    public uint OnEquipSpiritId
    {
        get { return onEquipSpiritId; }
        set
        {
            onEquipSpiritId = value;
            if (equipedSpriteId != 0)
            {
                if (MiracleGameManager.Instance.m_player != null)
                {

                    MiraclePlayerPetController playerPetCtrl = MiracleGameManager.Instance.MainPlayerPetController;
                    playerPetCtrl.SetSpriteId(onEquipSpiritId);
                }
            }
        }
    }


    #endregion

    /// <summary>
    /// Index into petList of the on-battle pet, or -1 for none. The private setter keeps it derived
    /// only from OnBattlePetId.
    /// </summary>
    public int petIndex
    {
        get
        {
            return petindex;
        }
        private set
        {
            petindex = value;
        }
    }

    #region

    //玩家专属属性
    private MiracleGodEquipData m_godEquipData;
    /// <summary>
    /// Created on first read, so callers get an object even before any server data arrives.
    /// Assigning null makes the next read create a fresh one.
    /// </summary>
    public MiracleGodEquipData HeroGodEquipData
    {
        get
        {
            if (m_godEquipData == null)
            {
                m_godEquipData = new MiracleGodEquipData();
            }
            return m_godEquipData;
        }
        set
        {
            m_godEquipData = value;
        }
    }
    private MiracleHeroHorse m_HeroHorse = null;
    /// <summary>
    /// Same create-on-read rule. The CurrHorseId setter reaches the online hero's instance of this
    /// to set the current horse.
    /// </summary>
    public MiracleHeroHorse HeroHorses
    {
        get
        {
            if (m_HeroHorse == null)
            {
                m_HeroHorse = new MiracleHeroHorse();
            }
            return m_HeroHorse;
        }
        set
        {
            m_HeroHorse = value;
        }
    }

    private MiracleHeroSetting setting;
    /// <summary>
    /// Reset assigns null here, so the next read after a reset builds a new default setting object
    /// instead of keeping old values.
    /// </summary>
    public MiracleHeroSetting Setting
    {
        get
        {
            if (setting == null)
            {
                setting = new MiracleHeroSetting();
            }
            return setting;
        }
        set
        {
            setting = value;
        }
    }

    private MiracleHeroBackpack backPack;
    /// <summary>
    /// Created on read and replaceable only from inside this class. Reset, EquipBodyItem and
    /// UnEquipBodyItem work on its dictionaries in place.
    /// </summary>
    public MiracleHeroBackpack BackPack
    {
        get { if (backPack == null) backPack = new MiracleHeroBackpack(); return backPack; }
        private set { backPack = value; }
    }
    private MiracleHeroTask heroTask;
    /// <summary>
    /// Created on first read. The private setter means outside code can change the task object's
    /// contents but not swap it.
    /// </summary>
    public MiracleHeroTask HeroTask
    {
        get { if (heroTask == null) heroTask = new MiracleHeroTask(); return heroTask; }
        private set { heroTask = value; }
    }
    private MiracleHeroAllience heroAllence;
    /// <summary>
    /// Created on first read. GetMoney, EnoughMoney and GetRoleCurrencyOrItem read its
    /// allenceContribute as the guild currency.
    /// </summary>
    public MiracleHeroAllience HeroAllence
    {
        get { if (heroAllence == null) heroAllence = new MiracleHeroAllience(); return heroAllence; }
        private set { heroAllence = value; }
    }
    private List<MiracleWingInfo> wingInfo;
    /// <summary>
    /// The wing lookups below walk this list, each entry pointing to a WingInfo row by id. Reset
    /// clears it.
    /// </summary>
    public List<MiracleWingInfo> WingInfo
    {
        get { if (wingInfo == null) wingInfo = new List<MiracleWingInfo>(); return wingInfo; }
        private set { wingInfo = value; }
    }

    /// <summary>
    /// Keyed by a ulong id. Reset clears it together with MailStatus.
    /// </summary>
    private Dictionary<ulong, MyMailData> mailDatas;////邮件数据

    /// <summary>
    /// Unlike the containers above, this setter is public, so assigning null is allowed and the
    /// next read recreates an empty dictionary.
    /// </summary>
    public Dictionary<ulong, MyMailData> MailDatas
    {
        get
        {
            if (mailDatas == null)
            {
                mailDatas = new Dictionary<ulong, MyMailData>();
            }
            return mailDatas;
        }
        set
        {
            mailDatas = value;

        }
    }
    ///////邮件状态
    private Dictionary<ulong, CmdMailStatus> mailStatus;
    /// <summary>
    /// Status entries keyed by the same kind of ulong id as MailDatas. Reset clears both.
    /// </summary>
    public Dictionary<ulong, CmdMailStatus> MailStatus
    {
        get
        {
            if (mailStatus == null)
            {
                mailStatus = new Dictionary<ulong, CmdMailStatus>();
            }
            return mailStatus;
        }
        set
        {
            mailStatus = value;
        }
    }

    private Dictionary<ulong, FriendData> listDatas;

    /// <summary>
    /// Friend data keyed by a ulong id. Reset clears it, as well as FriendList, SessionList and
    /// OnLineChats.
    /// </summary>
    public Dictionary<ulong, FriendData> ListData
    {
        get
        {
            if (listDatas == null)
            {
                listDatas = new Dictionary<ulong, FriendData>();
            }
            return listDatas;
        }
        set
        {
            listDatas = value;
        }
    }

    private List<FriendData> sessionList;

    /// <summary>
    /// Reset clears this list, while UnSendSessionList, NewSession and FriendRequests keep their
    /// contents across Reset.
    /// </summary>
    public List<FriendData> SessionList
    {
        get
        {
            if (sessionList == null)
            {
                sessionList = new List<FriendData>();
            }
            return sessionList;
        }
        set
        {
            sessionList = value;
        }
    }

    private List<FriendData> unsendsessionList;

    public List<FriendData> UnSendSessionList
    {
        get
        {
            if (unsendsessionList == null)
            {
                unsendsessionList = new List<FriendData>();
            }
            return unsendsessionList;
        }
        set
        {
            unsendsessionList = value;
        }
    }

    private HashSet<ulong> friendList;

    /// <summary>
    /// A HashSet, so adding the same id twice keeps a single entry.
    /// </summary>
    public HashSet<ulong> FriendList
    {
        get
        {
            if (friendList == null)
            {
                friendList = new HashSet<ulong>();
            }
            return friendList;
        }
        set
        {
            friendList = value;
        }
    }

    private HashSet<ulong> newSession;

    /// <summary>
    /// Also a HashSet of ids. Reset does not clear it.
    /// </summary>
    public HashSet<ulong> NewSession
    {
        get
        {
            if (newSession == null)
            {
                newSession = new HashSet<ulong>();
            }
            return newSession;
        }
        set
        {
            newSession = value;
        }
    }
    private Dictionary<ulong, FriendRequest> friendRequests;

    /// <summary>
    /// Keyed by a ulong id, so a second request under the same key must replace the entry, because
    /// Add would throw.
    /// </summary>
    public Dictionary<ulong, FriendRequest> FriendRequests
    {
        get
        {
            if (friendRequests == null)
            {
                friendRequests = new Dictionary<ulong, FriendRequest>();
            }
            return friendRequests;
        }
        set
        {
            friendRequests = value;
        }
    }

    private Dictionary<ulong, List<FriendChat>> onLineChats;

    /// <summary>
    /// Chat history kept as one list per ulong key. Reset clears the whole dictionary.
    /// </summary>
    public Dictionary<ulong, List<FriendChat>> OnLineChats
    {
        get
        {
            if (onLineChats == null)
            {
                onLineChats = new Dictionary<ulong, List<FriendChat>>();
            }
            return onLineChats;
        }
        set
        {
            onLineChats = value;
        }
    }


    #endregion

    /// <summary>
    /// Created with the object, unlike the lazy containers above, so these lists exist from
    /// construction.
    /// </summary>
    public List<EnemyData> EnemyDatas = new List<EnemyData>();

    public List<BlackListData> BlackList = new List<BlackListData>();

    public bool isInMatch;

    /// <summary>
    /// 攻击buff
    /// </summary>
    public uint battleInstanceLeftTime;
    /// <summary>
    /// 攻击instance buff
    /// </summary>
    public uint battleInstanceinsLeftTime;

    public uint battleInstanceinstanceEndTime;

    public uint reliveTimes;//复活次数

    public uint freeReliveTimes;//免费复活次数
    public uint freeReliveTime;//免费复活时间

    public uint teamAnnounceInveiteCD;
    public uint teamAllianceInveiteCD;

    /// <summary>
    /// Returns how many free revives remain today: the VIP allowance minus those already used. It
    /// returns 0 with no VipInfo or when the allowance is used up.
    /// </summary>
    public uint GetFreeReliveTimes()
    {
        uint generate = 0;

        // On the first call of a new server day, the used count drops to 0 and the stamp moves to
        // the current server time, so the allowance renews daily.
        if(!Singleton<MiracleTime>.Instance.IsSameDay(freeReliveTime))
        {
            freeReliveTimes = 0;
            freeReliveTime = Singleton<MiracleTime>.Instance.CurServerTime;
        }

        if (VipInfo != null && freeReliveTimes < VipInfo.freeResurrectionTime)
        {
            // Example: freeResurrectionTime 3 and freeReliveTimes 1 give 2. The guard above keeps
            // the uint subtraction from going below zero.
            generate = (uint)VipInfo.freeResurrectionTime - freeReliveTimes;//免费复活次数
        }

        return generate;
    }

    /// <summary>
    /// Thin wrapper over m_nextDayRewardOpenTime, declared further down.
    /// </summary>
    public uint NextDayOpenTime
    {
        get { return m_nextDayRewardOpenTime; }
        set { m_nextDayRewardOpenTime = value; }
    }
    public bool NextDayHasGotReward
    {
        get { return m_nextDayHasGotReward; }
        set { m_nextDayHasGotReward = value; }
    }

    /// <summary>
    /// 判断玩家是否处于副本场景当中
    /// </summary>
    public bool IsInCopyMap
    {
        // A map counts as an instance when its MapInfo is not static. The MapInfo row for mapId is
        // dereferenced directly, so mapId must have a row.
        get
        {
            MapInfo tmpMapData = InfoMgr<MapInfo>.Instance.GetInfo(mapId);
            return !tmpMapData.isStatic;
        }
    }
    private uint m_nextDayRewardOpenTime;//教学抽奖开启时间
    private bool m_nextDayHasGotReward;//今天是否已经领过 教学抽奖
    /// <summary>
    /// Clears the per-session containers and flags, so that this object can be filled again by the
    /// next login.
    /// </summary>
    public void Reset()
    {
        // The backpack and its occupation-to-equipment map are cleared in place, because
        // BackPack's setter is private.
        BackPack.BagItemsDic.Clear();
        BackPack.OccBodyItemDic.Clear();
        bodyData.Clear();
        bodyEquipDatas.Clear();
        MailDatas.Clear();
        MailStatus.Clear();
        WingInfo.Clear();
        ListData.Clear();
        FriendList.Clear();
        SessionList.Clear();
        OnLineChats.Clear();
        skillList.Clear();

        // Nulling Setting here is not undone by Setting.Clear; the lazy getter makes a new default
        // object on the next read.
        Setting = null;
        // The story-exit event is published while isInStory still reads true. Clearing the flag
        // first would skip it.
        if (isInStory)
        {
            MiracleEventCenter.Instance.Publish(null, new MiracleRoleEnterInstance(false));
        }
        isHeroSafe = false;
        mapId = 0;
        isEnterGame = false;
        isInStory = false;
        storyInfoId = 0;
        isAutoAssignPoint = false;
    }


    /// <summary>
    /// Fills identity, level, occupation, power, equipment and appearance from a RoleBase summary
    /// and returns this.
    /// </summary>
    public MiracleHeroRole Data2MiracleRole(RoleBase roleBase)
    {
        roleID = roleBase.roleId;
        name = Singleton<ToolHelper>.Instance.ConvertByteToString(roleBase.name);
        level = roleBase.level;
        lastLoginTime = roleBase.lastOnline;
        occupation = (int)roleBase.occupation;
        occupationGrade = (int)roleBase.grade;
        battlepoint = roleBase.power;
        // bodyEquipDatas is replaced by the message's list. The wing entry below is appended after
        // that, not before.
        bodyEquipDatas = roleBase.bpd;
        guildName = Singleton<ToolHelper>.Instance.ConvertByteToString(roleBase.guildName);
        currHeadIconId = (int)roleBase.headIcon;
        // The wing is added as an extra BodyPosData only when the message carries one with a
        // specified, non-zero infoId.
        if (roleBase.wing != null && roleBase.wing.infoIdSpecified && roleBase.wing.infoId != 0)//仙翼特殊； 为了兼容之前的协议
        {
            var godWingEquip = new BodyPosData();
            godWingEquip.infoId = (uint)roleBase.wing.infoId;
            // The wing takes body position 10, and its level is carried as enhancelvl.
            godWingEquip.pos = 10u;
            godWingEquip.enhancelvl = (uint)roleBase.wing.level;
            bodyEquipDatas.Add(godWingEquip);
        }

        roleCreatTime = roleBase.roleCreateTime;
        roleLevlTime = roleBase.roleLevlTime;
        appearanceId = roleBase.fashionId;
        return this;
    }

    /// <summary>
    /// Copies base attributes and currencies. Each field is written only when the matching
    /// Specified flag is set, so a partial update keeps every other value.
    /// </summary>
    public MiracleHeroRole Data2MiracleRole(DtoBaseAttr baseAttr)
    {
        if (baseAttr.levelSpecified)
        {
            level = baseAttr.level;
        }
        if (baseAttr.expSpecified)
        {
            exp = baseAttr.exp;
        }
        if (baseAttr.coinSpecified)
        {
            coin = baseAttr.coin;
        }
        if (baseAttr.ticketSpecified)
        {
            ticket = baseAttr.ticket;
        }
        if (baseAttr.cyaniteSpecified)
        {
            cyanite = baseAttr.cyanite;
        }
        if (baseAttr.starSpecified)
        {
            stars = baseAttr.star;
        }
        if (baseAttr.magCyaniteSpecified)
        {
            tcystal = baseAttr.magCyanite;
        }
        // Base-attribute stre, dext, cons and inte go to the fruit fields. The DtoPkAttr overload
        // writes the same names into stre, agile, phys and inte instead.
        if (baseAttr.streSpecified)
        {
            fruitstre = baseAttr.stre;
        }
        if (baseAttr.dextSpecified)
        {
            fruitagile = baseAttr.dext;
        }
        if (baseAttr.consSpecified)
        {
            fruitphys = baseAttr.cons;
        }
        if (baseAttr.inteSpecified)
        {
            fruitinte = baseAttr.inte;
        }
        if (baseAttr.pointSpecified)
        {
            point = baseAttr.point;
        }

        if (baseAttr.flagSpecified)
        {
            // Only the lowest bit of flag sets clear. For example, a flag of 3 gives true and a
            // flag of 2 gives false.
            clear = ((baseAttr.flag & 1u) == 1u);
        }
        if (baseAttr.createTimeSpecified)
        {
            createTime = baseAttr.createTime;
        }

        isAutoAssignPoint = baseAttr.isAutoAssign == 1 ? true : false;

        if (baseAttr.campSpecified)
        {
            camp = (int)baseAttr.camp;
        }
        if (baseAttr.honorSpecified)
        {
            honor = (int)baseAttr.honor;
        }
        if (baseAttr.honorexpSpecified)
        {
            honorexp = baseAttr.honorexp;
        }

        if (baseAttr.scoreSpecified)
        {
            score = (int)baseAttr.score;
        }
        if (baseAttr.horseCoinSpecified)
        {
            horseCoin = baseAttr.horseCoin;
        }
        if (baseAttr.soulSpecified)
        {
            soul = baseAttr.soul;
        }
        if (baseAttr.elementSpecified)
        {
            element = baseAttr.element;
        }

        return this;
    }

    /// <summary>
    /// Copies combat attributes from a DtoPkAttr. As with the base overload, only fields marked
    /// specified are written, and this is returned for chaining.
    /// </summary>
    public MiracleHeroRole Data2MiracleRole(DtoPkAttr pkAttr)
    {
        if (pkAttr.moveSpeedPerSpecified)
        {
            moveSpeedPer = pkAttr.moveSpeedPer;
        }
        if (pkAttr.moveSpeedAddSpecified)
        {
            moveSpeedAdd = pkAttr.moveSpeedAdd;
        }

        if (pkAttr.maxHpSpecified)
        {
            // MaxHp and maxShield arrive as a different numeric type and are cast to int before
            // being stored.
            MaxHp = (int)pkAttr.maxHp;
        }
        if (pkAttr.maxMpSpecified)
        {
            maxMp = pkAttr.maxMp;
        }
        if (pkAttr.curMpSpecified)
        {
            curMp = pkAttr.curMp;
        }
        if (pkAttr.phyDefSpecified)
        {
            phyDef = pkAttr.phyDef;
        }
        if (pkAttr.magDefSpecified)
        {
            magDef = pkAttr.magDef;
        }
        if (pkAttr.minAtkSpecified)
        {
            minAtk = pkAttr.minAtk;
        }
        if (pkAttr.maxAtkSpecified)
        {
            maxAtk = pkAttr.maxAtk;
        }
        if (pkAttr.phyAtkRateSpecified)
        {
            phyAtkRate = pkAttr.phyAtkRate;
        }
        if (pkAttr.magAtkRateSpecified)
        {
            magAtkRate = pkAttr.magAtkRate;
        }
        if (pkAttr.phyDefRateSpecified)
        {
            phyDefRate = pkAttr.phyDefRate;
        }
        if (pkAttr.magDefRateSpecified)
        {
            magDefRate = pkAttr.magDefRate;
        }
        if (pkAttr.hitRateSpecified)
        {
            hitRate = pkAttr.hitRate;
        }
        if (pkAttr.dodgeRateSpecified)
        {
            dodgeRate = pkAttr.dodgeRate;
        }
        if (pkAttr.excellentRateSpecified)
        {
            excellentRate = pkAttr.excellentRate;
        }
        if (pkAttr.luckyRateSpecified)
        {
            luckyRate = pkAttr.luckyRate;
        }
        if (pkAttr.ignoreRateSpecified)
        {
            ignoreRate = pkAttr.ignoreRate;
        }
        if (pkAttr.criticalRateSpecified)
        {
            criticalRate = pkAttr.criticalRate;
        }
        if (pkAttr.consumeMpRateSpecified)
        {
            consumeMpRate = pkAttr.consumeMpRate;
        }
        if (pkAttr.resumeHpSpecified)
        {
            resumeHp = pkAttr.resumeHp;
        }
        if (pkAttr.resumeMpSpecified)
        {
            resumeMp = pkAttr.resumeMp;
        }
        if (pkAttr.phyAtkAddSpecified)
        {
            phyAtkAdd = pkAttr.phyAtkAdd;
        }
        if (pkAttr.magAtkAddSpecified)
        {
            magAtkAdd = pkAttr.magAtkAdd;
        }
        if (pkAttr.phyAtkSubSpecified)
        {
            phyAtkSub = pkAttr.phyAtkSub;
        }
        if (pkAttr.magAtkSubSpecified)
        {
            magAtkSub = pkAttr.magAtkSub;
        }
        if (pkAttr.phyReflectRateSpecified)
        {
            phyReflectRate = pkAttr.phyReflectRate;
        }
        if (pkAttr.phyReflectPerSpecified)
        {
            phyReflectPer = pkAttr.phyReflectPer;
        }
        if (pkAttr.magReflectRateSpecified)
        {
            magReflectRate = pkAttr.magReflectRate;
        }
        if (pkAttr.magReflectPerSpecified)
        {
            magReflectPer = pkAttr.magReflectPer;
        }
        if (pkAttr.bloodRateSpecified)
        {
            bloodRate = pkAttr.bloodRate;
        }
        if (pkAttr.bloodPerSpecified)
        {
            bloodPer = pkAttr.bloodPer;
        }
        if (pkAttr.phyStrikeRateSpecified)
        {
            phyStrikeRate = pkAttr.phyStrikeRate;
        }
        if (pkAttr.phyStrikeAddSpecified)
        {
            phyStrikeAdd = pkAttr.phyStrikeAdd;
        }
        if (pkAttr.magStrikeRateSpecified)
        {
            magStrikeRate = pkAttr.magStrikeRate;
        }
        if (pkAttr.magStrikeAddSpecified)
        {
            magStrikeAdd = pkAttr.magStrikeAdd;
        }

        // The pk attributes are written into stre, agile, phys and inte, where dext maps to agile
        // and cons maps to phys.
        if (pkAttr.streSpecified)
        {
            stre = pkAttr.stre;
        }
        if (pkAttr.dextSpecified)
        {
            agile = pkAttr.dext;
        }
        if (pkAttr.consSpecified)
        {
            phys = pkAttr.cons;
        }
        if (pkAttr.inteSpecified)
        {
            inte = pkAttr.inte;
        }

        // The suggested (Tuijian) values fill the *TJ fields under the same dext-to-agile and
        // cons-to-phys mapping.
        if (pkAttr.streTuijianSpecified)
        {
            streTJ = pkAttr.streTuijian;
        }
        if (pkAttr.dextTuijianSpecified)
        {
            agileTJ = pkAttr.dextTuijian;
        }
        if (pkAttr.consTuijianSpecified)
        {
            physTJ = pkAttr.consTuijian;
        }
        if (pkAttr.inteTuijianSpecified)
        {
            inteTJ = pkAttr.inteTuijian;
        }

        if (pkAttr.powerSpecified)
        {
            battlepoint = (uint)pkAttr.power;
        }
        if (pkAttr.allBasePointSpecified)
        {
            allBasePoint = pkAttr.allBasePoint;
        }

        // changedHp is a change, not a new value: CurHp 100 with changedHp -30 becomes 70.
        if (pkAttr.changedHpSpecified)
        {
            CurHp += pkAttr.changedHp;
        }

        // The skill id and level lists are replaced on every pk update without a Specified check,
        // so the message's lists always become current.
        skillEquipIds = pkAttr.skillId;
        skillEquipLevs = pkAttr.addLevel;
        if (pkAttr.controlDefRateSpecified)
        {
            controlDefRate = pkAttr.controlDefRate;
        }
        if (pkAttr.controlIgnoreDefRateSpecified)
        {
            controlIgnoreDefRate = pkAttr.controlIgnoreDefRate;
        }
        if (pkAttr.waterAttrAtkPerSpecified)
        {
            waterAttrAtkPer = pkAttr.waterAttrAtkPer;
        }
        if (pkAttr.waterAttrDefPerSpecified)
        {
            waterAttrDefPer = pkAttr.waterAttrDefPer;
        }
        if (pkAttr.fireAttrAtkPerSpecified)
        {
            fireAttrAtkPer = pkAttr.fireAttrAtkPer;
        }
        if (pkAttr.fireAttrDefPerSpecified)
        {
            fireAttrDefPer = pkAttr.fireAttrDefPer;
        }
        if (pkAttr.wingAttrAtkPerSpecified)
        {
            wingAttrAtkPer = pkAttr.wingAttrAtkPer;
        }
        if (pkAttr.wingAttrDefPerSpecified)
        {
            wingAttrDefPer = pkAttr.wingAttrDefPer;
        }
        if (pkAttr.thunderAttrAtkPerSpecified)
        {
            thunderAttrAtkPer = pkAttr.thunderAttrAtkPer;
        }
        if (pkAttr.thunderAttrDefPerSpecified)
        {
            thunderAttrDefPer = pkAttr.thunderAttrDefPer;
        }
        if (pkAttr.landAttrAtkPerSpecified)
        {
            landAttrAtkPer = pkAttr.landAttrAtkPer;
        }
        if (pkAttr.landAttrDefPerSpecified)
        {
            landAttrDefPer = pkAttr.landAttrDefPer;
        }
        if (pkAttr.darkAttrAtkPerSpecified)
        {
            darkAttrAtkPer = pkAttr.darkAttrAtkPer;
        }
        if (pkAttr.darkAttrDefPerSpecified)
        {
            darkAttrDefPer = pkAttr.darkAttrDefPer;
        }
        if (pkAttr.ignoreAttrDefPerSpecified)
        {
            ignoreAttrDefPer = pkAttr.ignoreAttrDefPer;
        }
        if (pkAttr.roleAtkDamagePerSpecified)
        {
            roleAtkDamagePer = pkAttr.roleAtkDamagePer;
        }
        if (pkAttr.monsterAtkDamagePerSpecified)
        {
            monsterAtkDamagePer = pkAttr.monsterAtkDamagePer;
        }
        if (pkAttr.roleDefDamagePerSpecified)
        {
            roleDefDamagePer = pkAttr.roleDefDamagePer;
        }
        if (pkAttr.monsterDefDamagePerSpecified)
        {
            monsterDefDamagePer = pkAttr.monsterDefDamagePer;
        }
        if (pkAttr.luckyDefRateSpecified)
        {
            luckyDefRate = pkAttr.luckyDefRate;
        }
        if (pkAttr.luckyAtkDamagePerSpecified)
        {
            luckyAtkDamagePer = pkAttr.luckyAtkDamagePer;
        }
        if (pkAttr.luckyDefDamagePerSpecified)
        {
            luckyDefDamagePer = pkAttr.luckyDefDamagePer;
        }
        if (pkAttr.excellentDefRateSpecified)
        {
            excellentDefRate = pkAttr.excellentDefRate;
        }
        if (pkAttr.excellentAtkDamagePerSpecified)
        {
            excellentAtkDamagePer = pkAttr.excellentAtkDamagePer;
        }
        if (pkAttr.excellentDefDamagePerSpecified)
        {
            excellentDefDamagePer = pkAttr.excellentDefDamagePer;
        }
        if (pkAttr.ignoreDefRateSpecified)
        {
            ignoreDefRate = pkAttr.ignoreDefRate;
        }
        if (pkAttr.ignoreAtkDamagePerSpecified)
        {
            ignoreAtkDamagePer = pkAttr.ignoreAtkDamagePer;
        }
        if (pkAttr.ignoreDefDamagePerSpecified)
        {
            ignoreDefDamagePer = pkAttr.ignoreDefDamagePer;
        }
        if (pkAttr.criticalDefRateSpecified)
        {
            criticalDefRate = pkAttr.criticalDefRate;
        }
        if (pkAttr.criticalAtkDamagePerSpecified)
        {
            criticalAtkDamagePer = pkAttr.criticalAtkDamagePer;
        }
        if (pkAttr.criticalDefDamagePerSpecified)
        {
            criticalDefDamagePer = pkAttr.criticalDefDamagePer;
        }
        if (pkAttr.doubleCoinLootPerSpecified)
        {
            doubleCoinLootPer = pkAttr.doubleCoinLootPer;
        }
        if (pkAttr.doubleItemLootPerSpecified)
        {
            doubleItemLootPer = pkAttr.doubleItemLootPer;
        }
        if (pkAttr.hitRateFixedSpecified)
        {
            hitRateFixed = pkAttr.hitRateFixed;
        }
        if (pkAttr.dodgeRateFixedSpecified)
        {
            // The message's dodgeRateFixed is stored in the field named dogoRateFixed.
            dogoRateFixed = pkAttr.dodgeRateFixed;
        }
        if (pkAttr.maxShieldSpecified)
        {
            MaxShield = (int)pkAttr.maxShield;
        }
        if (pkAttr.curShieldSpecified)
        {
            CurShield = (int)pkAttr.curShield;
        }
        if (pkAttr.shieldAbsorbRateSpecified)
        {
            shieldAbsorbRate = (int)pkAttr.shieldAbsorbRate;
        }
        if (pkAttr.ignoreShieldDefRateSpecified)
        {
            ignoreShieldDefRate = (int)pkAttr.ignoreShieldDefRate;
        }
        if (pkAttr.ignoreShieldRateSpecified)
        {
            ignoreShieldRate = (int)pkAttr.ignoreShieldRate;
        }
        if (pkAttr.resumeShieldSpecified)
        {
            resumeShield = (int)pkAttr.resumeShield;
        }
        if (pkAttr.killMonsterExpPerSpecified)
        {
            killMonsterExpPer = pkAttr.killMonsterExpPer;
        }
        if (pkAttr.horseExpPromotePerSpecified)
        {
            horseExpPromotePer = pkAttr.horseExpPromotePer;
        }
        if (pkAttr.petExpPromotePerSpecified)
        {
            petExpPromotePer = pkAttr.petExpPromotePer;
        }
        if (pkAttr.bossAtkDmgPerSpecified)
        {
            bossAtkDmgPer = pkAttr.bossAtkDmgPer;
        }
        if (pkAttr.normalEliteAtkDmgPerSpecified)
        {
            normalEliteAtkDmgPer = pkAttr.normalEliteAtkDmgPer;
        }
        if (pkAttr.phyReflectDefRateSpecified)
        {
            phyReflectDefRate = (int)pkAttr.phyReflectDefRate;
        }
        if (pkAttr.phyReflectDefPerSpecified)
        {
            phyReflectDefPer = (int)pkAttr.phyReflectDefPer;
        }
        if (pkAttr.magReflectDefRateSpecified)
        {
            magReflectDefRate = (int)pkAttr.magReflectDefRate;
        }
        if (pkAttr.magReflectDefPerSpecified)
        {
            magReflectDefPer = (int)pkAttr.magReflectDefPer;
        }
        if (pkAttr.holyAtkSpecified)
        {
            holyAtk = pkAttr.holyAtk;
        }
        if (pkAttr.holyDefSpecified)
        {
            holyDef = pkAttr.holyDef;
        }
        if (pkAttr.holyAtkDmgPerSpecified)
        {
            holyAtkDmgPer = pkAttr.holyAtkDmgPer;
        }
        if (pkAttr.holyDefDmgPerSpecified)
        {
            holyDefDmgPer = pkAttr.holyDefDmgPer;
        }
        if (pkAttr.maxRageSpecified)
        {
            maxRage = pkAttr.maxRage;
        }
        if (pkAttr.transformTimePerSpecified)
        {
            transformTimePer = pkAttr.transformTimePer;
        }
        if (pkAttr.transformRagePerSpecified)
        {
            transformRagePer = pkAttr.transformRagePer;
        }
        if (pkAttr.killMonsterResumeHpSpecified)
        {
            killMonsterResumeHp = pkAttr.killMonsterResumeHp;
        }
        if (pkAttr.killMonsterResumeHpPerSpecified)
        {
            killMonsterResumeHpPer = pkAttr.killMonsterResumeHpPer;
        }
        if (pkAttr.killRoleResumeHpSpecified)
        {
            killRoleResumeHp = pkAttr.killRoleResumeHp;
        }
        if (pkAttr.killRoleResumeHpPerSpecified)
        {
            killRoleResumeHpPer = pkAttr.killRoleResumeHpPer;
        }
        if (pkAttr.killMonsterResumeShieldSpecified)
        {
            killMonsterResumeShield = pkAttr.killMonsterResumeShield;
        }
        if (pkAttr.killMonsterResumeShieldPerSpecified)
        {
            killMonsterResumeShieldPer = pkAttr.killMonsterResumeShieldPer; ;
        }
        if (pkAttr.killRoleResumeShieldSpecified)
        {
            killRoleResumeShield = pkAttr.killRoleResumeShield;
        }
        if (pkAttr.killRoleResumeShieldPerSpecified)
        {
            killRoleResumeShieldPer = pkAttr.killRoleResumeShieldPer;
        }
        if (pkAttr.ignoreResistRateSpecified)
        {
            ignoreResistRate = pkAttr.ignoreResistRate;
        }
        if (pkAttr.ignoreResistDefRateSpecified)
        {
            ignoreResistDefRate = pkAttr.ignoreResistDefRate;
        }
        if (pkAttr.ignoreResistAtkDamagePerSpecified)
        {
            ignoreResistAtkDamagePer = pkAttr.ignoreResistAtkDamagePer;
        }
        if (pkAttr.ignoreResistDefDamagePerSpecified)
        {
            ignoreResistDefDamagePer = pkAttr.ignoreResistDefDamagePer;
        }
        if (pkAttr.petSecDmgAddSpecified)
        {
            petSecDmgAdd = pkAttr.petSecDmgAdd;
        }
        if (pkAttr.petDmgPerSpecified)
        {
            petDmgPer = pkAttr.petDmgPer;
        }
        return this;
    }

    /// <summary>
    /// Reset clears bodyData and bodyEquipDatas, but leaves fashionItems and TurntableItems as they
    /// are.
    /// </summary>
    public Dictionary<uint, BodyPositionData> bodyData = new Dictionary<uint, BodyPositionData>();
    public List<BodyPosData> bodyEquipDatas = new List<BodyPosData>();
    public List<FashionItem> fashionItems = new List<FashionItem>();
    public List<TurntableItems> TurntableItems = new List<TurntableItems>();

    /// <summary>
    /// Places an item in the backpack's per-occupation equipment map, creating the inner dictionary
    /// for a new occupation. An existing item at the same position is overwritten.
    /// </summary>
    public void EquipBodyItem(int occp, BodyPosition pos, MiracleItemInfo miracleItem)
    {
        if (BackPack.OccBodyItemDic.ContainsKey(occp))
        {
            if (BackPack.OccBodyItemDic[occp].ContainsKey((uint)pos))
            {
                BackPack.OccBodyItemDic[occp][(uint)pos] = miracleItem;
            }
            else
            {
                BackPack.OccBodyItemDic[occp].Add((uint)pos, miracleItem);
            }
        }
        else
        {
            // First item for this occupation: a new position dictionary is created holding just
            // this item.
            Dictionary<uint, MiracleItemInfo> bodyItemDic = new Dictionary<uint, MiracleItemInfo>();
            bodyItemDic.Add((uint)pos, miracleItem);
            BackPack.OccBodyItemDic.Add(occp, bodyItemDic);
        }
    }

    /// <summary>
    /// Removes and returns the item at this occupation and position. It returns null when either
    /// key is absent, and the map is left unchanged in that case.
    /// </summary>
    public MiracleItemInfo UnEquipBodyItem(int occp, BodyPosition pos)
    {
        if (BackPack.OccBodyItemDic.ContainsKey(occp) && BackPack.OccBodyItemDic[occp].ContainsKey((uint)pos))
        {
            MiracleItemInfo miracleItem = BackPack.OccBodyItemDic[occp][(uint)pos];
            BackPack.OccBodyItemDic[occp].Remove((uint)pos);
            return miracleItem;
        }
        //装备对象为空
        return null;
    }

    /// <summary>
    /// Keyed and valued by uint. Reset leaves it untouched.
    /// </summary>
    public Dictionary<uint, uint> SpiritList = new Dictionary<uint, uint>();//精灵列表

    public List<MercenaryData> EmployeeData = new List<MercenaryData>();

    /// <summary>
    /// 小助手聊天记录
    /// </summary>
    public List<FriendChat> assistantChats = new List<FriendChat>();

    public List<CmdRuneActivateNtf> runeActiveGrid = new List<CmdRuneActivateNtf>();

    public List<RuneCell> runeCellInfo = new List<RuneCell>();

    public List<Item> offLinePrizeItem = new List<Item>();
    /// <summary>
    /// Returns the WingInfo row of the first online-hero wing whose occupation equals the online
    /// hero's occupation, or null. It reads the online hero, not this instance.
    /// </summary>
    public WingInfo CurrentWingInfo
    {
        get
        {
            for (int i = 0; i < Singleton<MiracleHero>.Instance.OnLineHeroRole.WingInfo.Count; i++)
            {
                var caac = InfoMgr<WingInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.WingInfo[i].id);
                // The first match wins. Every WingInfo row looked up on the way is dereferenced,
                // so each wing id must have a row.
                if (caac.occucation == Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation)
                {
                    return caac;
                }
            }
            return null;
        }
    }
    /// <summary>
    /// Same search as CurrentWingInfo, but the occupation is supplied by the caller.
    /// </summary>
    public WingInfo CurrentWingInfoByOccupation(int occ)
    {
        for (int i = 0; i < Singleton<MiracleHero>.Instance.OnLineHeroRole.WingInfo.Count; i++)
        {
            var caac = InfoMgr<WingInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.WingInfo[i].id);
            if (caac.occucation == occ)
            {
                return caac;
            }
        }
        return null;
    }
    /// <summary>
    /// Same search again, but it returns the online hero's own MiracleWingInfo list entry rather
    /// than the WingInfo row.
    /// </summary>
    public MiracleWingInfo GetMiracleWingByOccupation(int occ)
    {
        for (int i = 0; i < Singleton<MiracleHero>.Instance.OnLineHeroRole.WingInfo.Count; i++)
        {
            var caac = InfoMgr<WingInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.WingInfo[i].id);
            if (caac.occucation == occ)
            {
                return Singleton<MiracleHero>.Instance.OnLineHeroRole.WingInfo[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Returns a count for an id: 1 to 7 and 9 to 11 read currency fields, and anything else is
    /// looked up as a backpack item.
    /// </summary>
    public UInt64 GetRoleCurrencyOrItem(int itemId)
    {
        UInt64 currCount = 0;
        switch (itemId)
        {
            //ticket
            case 1:
                currCount = ticket;
                break;
            //cyanite
            case 2:
                currCount = cyanite;
                break;
            //coin
            case 3:
                currCount = coin;
                break;
            //star
            case 4:
                currCount = stars;
                break;
            //MagCyanite
            case 5:
                currCount = tcystal;
                break;
            //功勋
            case 6:
                // Ids 6 and default read the online hero's guild and backpack, while the other
                // cases read this instance's fields.
                currCount = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.allenceContribute;
                break;
            //积分
            case 7:
                currCount = (UInt64)score;
                break;
            //马币
            case 9:
                currCount = horseCoin;
                break;
            //经验
            case 10:
                currCount = (UInt64)exp;
                break;
            //灵力
            case 11:
                currCount = soul;
                break;
            // Id 8 has no case, so it falls through to the backpack item count like any other id.
            default:
                currCount = (UInt64)Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(itemId);
                break;
        }
        return currCount;
    }

    public bool isFirstLogin = true;//首次登陆标志位（保存技能面板相关数据）

    /// <summary>
    /// Keyed by int. Only skillList among the skill containers is cleared by Reset.
    /// </summary>
    public Dictionary<int, SkillData> skills = new Dictionary<int, SkillData>();
    public Dictionary<int, SkillData> passiveSkillDict = new Dictionary<int, SkillData>();
    /// <summary>
    /// 玩家技能列表
    /// </summary>
    public List<int> skillList = new List<int>();

    /// <summary>
    ///技能栏位列表
    /// </summary>
    public List<Proto.columnInfo> skillColumnList = new List<columnInfo>();
    /// <summary>
    /// 技能栏位下标
    /// </summary>
    public int skillColumnListIndex = 1;

    public List<ulong> worshipTargetsList = new List<ulong>();

    #region 设置

    //本地设置数据
    public List<int> SettingActivityList = new List<int>();
    public List<int> SettingMsgList = new List<int>();
    public bool IsRecvMsg = true;

    #endregion

    #region 成就系统
    //成就系统
    public List<TitleData> titleDataList = new List<TitleData>();

    public List<uint> AchieventmentCompleteID = new List<uint>();
    public Dictionary<int, int> AchieventmentUnitDic = new Dictionary<int, int>();
    public Dictionary<int, int> AchiventmentPointDic = new Dictionary<int, int>();

    #endregion

    //世界排行榜数据
    public Dictionary<WorldRankType, List<WorldRankData>> RankDataDic = new Dictionary<WorldRankType, List<WorldRankData>>(default(FastEnumIntEqualityComparer<WorldRankType>));

    //找回荣耀
    public List<RetrieveData> RetrieveDatalists = new List<RetrieveData>();

    //极光推送
    public string registrationId = "";

    /// <summary>
    /// Searched by infoId in the OnBattlePetId setter. The index of the match becomes petIndex.
    /// </summary>
    public List<PetData> petList = new List<PetData>();// 神灵系统的宠物信息列表
    //<类型, <id, 对象>>
    public Dictionary<uint, List<uint>> petFightGroup = new Dictionary<uint, List<uint>>();
    //伙佣系统
    public bool isfirst = true;

    //新手引导数据与逻辑
    public HashSet<uint> NewGuide_FinishSet = new HashSet<uint>();

    /// <summary>
    /// The extended combat fields from here down are written only by the DtoPkAttr overload of
    /// Data2MiracleRole.
    /// </summary>
    public int controlDefRate; //控制抵抗
    public int controlIgnoreDefRate; //无视控制抵抗
    public int waterAttrAtkPer; //水攻击
    public int waterAttrDefPer; //水防御
    public int fireAttrAtkPer; //火攻击
    public int fireAttrDefPer; //火防御
    public int wingAttrAtkPer; //风攻击
    public int wingAttrDefPer; //风防御
    public int thunderAttrAtkPer; //雷攻击
    public int thunderAttrDefPer; //雷防御
    public int landAttrAtkPer; //土攻击
    public int landAttrDefPer; //土防御
    public int darkAttrAtkPer; //暗攻击
    public int darkAttrDefPer; //暗防御
    public int ignoreAttrDefPer; //无视属性防御
    public int roleAtkDamagePer; //用来克制玩家的攻击伤害
    public int monsterAtkDamagePer; //用来克制怪物的攻击伤害
    public int roleDefDamagePer; //怪物攻击玩家的伤害降低
    public int monsterDefDamagePer; //玩家攻击怪物的伤害降低
    public int luckyDefRate; //幸运万分比抵抗
    public int luckyAtkDamagePer; //幸运攻击伤害
    public int luckyDefDamagePer; //幸运防御伤害
    public int excellentDefRate; //卓越万分比抵抗
    public int excellentAtkDamagePer; //卓越攻击伤害
    public int excellentDefDamagePer; //卓越防御伤害
    public int ignoreDefRate; //无视防御万分比抵抗
    public int ignoreAtkDamagePer; //无视防御攻击伤害
    public int ignoreDefDamagePer; //无视防御防御伤害
    public int criticalDefRate; //会心万分比抵抗
    public int criticalAtkDamagePer; //会心攻击伤害
    public int criticalDefDamagePer; //会心防御伤害
    public int doubleCoinLootPer; //获取金币双倍万分比
    public int doubleItemLootPer; //获取道具双倍万分几
    public int hitRateFixed; //命中拓展
    public int dogoRateFixed; //闪避拓展
    public int shieldAbsorbRate; //吸收伤害的比例
    public int resumeShield; //恢复的护盾值
    public int ignoreShieldRate; //无视护盾闪避
    public int ignoreShieldDefRate; //无视护盾抵抗
    public int killMonsterExpPer; //杀怪获得经验
    public int horseExpPromotePer; //坐骑经验获取比例
    public int petExpPromotePer; //宠物经验获取比例
    public int bossAtkDmgPer; //抵消对BOSS 的伤害
    public int normalEliteAtkDmgPer; //抵消对野外精英的伤害
    /// <summary>
    /// These four reflect-defence values arrive as another numeric type and are cast to int, like
    /// the shield fields.
    /// </summary>
    public int phyReflectDefRate;
    public int phyReflectDefPer;
    public int magReflectDefRate;
    public int magReflectDefPer;

    public int holyAtk;                                        //增加神圣属性攻击
    public int holyDef;                                        //增加神圣属性防御
    public int holyAtkDmgPer;                              //克制玩家的神圣攻击
    public int holyDefDmgPer;                              //提升抵抗神圣攻击
    public int maxRage;                                        //怒气上限
    public int transformTimePer;                          //缩短变身时间（百分比）
    public int transformRagePer;                          //变身怒气消耗
    public int killMonsterResumeHp;                     //击杀怪物恢复hp
    public int killMonsterResumeHpPer;   //击杀怪物恢复hp的万分比
    public int killRoleResumeHp;                         //击杀玩家恢复hp
    public int killRoleResumeHpPer;        //击杀玩家恢复hp的万分比
    public int killMonsterResumeShield;               //...恢复护盾
    public int killMonsterResumeShieldPer;
    public int killRoleResumeShield;
    public int killRoleResumeShieldPer;
    public int ignoreResistRate; //无视抵抗万分比闪避
    public int ignoreResistDefRate; //无视抵抗万分比抵抗
    public int ignoreResistAtkDamagePer; //无视抵抗攻击伤害
    public int ignoreResistDefDamagePer; //无视抵抗防御伤害

    public int petSecDmgAdd;            //宠物增加二次伤害（万分比）
    public int petDmgPer;              //宠物增加伤害（万分比）
    public Dictionary<uint, SpecialityData> SpecialityActOptenList = new Dictionary<uint, SpecialityData>();//专精

    /// <summary>
    /// Written from RoleBase.power and from DtoPkAttr.power. CanUpgradeHonor compares it against
    /// the next rank's power.
    /// </summary>
    public uint battlepoint;
    /// <summary>
    /// Written from DtoPkAttr.allBasePoint when specified.
    /// </summary>
    public uint allBasePoint;
    public List<uint> AdduseGuildExpItemIds = new List<uint>();

    #region 排位赛属性

    public uint myWorshipCount;

    #endregion

    public bool IsNoDisTurbe;


    public float lastRecovertime;

    //跨服竞技场

    public bool isOpenTeamBox = false;

    public uint wingLuckValue;
    public uint godWingLevel;
    public uint godWingenhancevalue;
    public int HallowLevel;
    public int HallowExp;
    public List<uint> pubHall = new List<uint>();

    public uint enhanceLvl;
    public uint poweronLvl;
    public uint equipLvl;
    public bool isFirstReach_enhancel;
    public bool isFirstReach_poweron;
    public bool isFirstReach_equip;

    //故事试炼
    public uint StoryAllStar, StoryTargetStar;
    //装备系统等级
    public int ServerLevel;

    public uint curLimitLvl;
    public long limitSaveExp;
    public uint limitOpenTime;


    public uint totalScore;
    public uint totalStep;
    public uint totalLevel;

    public uint currGroup;
    #region 组队回调信息

    public bool dataInit;
    public int group;

    #endregion

    //魅力
    public uint charmValue;
    //魅力称号
    public uint charmId;
    //装备
    public uint equipId;
    //时装
    public uint appearanceId;

    //最小基础攻击力
    public uint minAtk;
    //最大基础攻击力
    public uint maxAtk;
    //物攻频率
    public uint phyAtkRate;
    //魔攻频率
    public uint magAtkRate;
    //物防频率
    public uint phyDefRate;
    //魔防频率
    public uint magDefRate;
    //命中万分比
    public uint hitRate;
    //闪避万分比
    public uint dodgeRate;
    //卓越万分比
    public uint excellentRate;
    //幸运万分比
    public uint luckyRate;
    //无视万分比
    public uint ignoreRate;
    //会心万分比
    public uint criticalRate;
    //降低魔法消耗万分比
    public uint consumeMpRate;
    //每秒恢复血量
    public uint resumeHp;
    //每秒恢复魔量
    public uint resumeMp;
    //每次物攻增加
    public uint phyAtkAdd;
    //每次魔攻增加
    public uint magAtkAdd;
    //每次受到的物攻减少
    public uint phyAtkSub;
    //每次受到的魔攻减少
    public uint magAtkSub;
    //物理反伤几率万分比
    public uint phyReflectRate;
    //物理反伤倍率万分比
    public uint phyReflectPer;
    //魔法反伤几率万分比
    public uint magReflectRate;
    //魔法反伤倍率万分比
    public uint magReflectPer;
    //吸血几率万分比
    public uint bloodRate;
    //吸血倍率万分比
    public uint bloodPer;
    //物理暴击几率万分比
    public uint phyStrikeRate;
    //物理暴击附加物攻万分比
    public uint phyStrikeAdd;
    //魔法暴击几率万分比
    public uint magStrikeRate;
    //魔法暴击附加物攻万分比
    public uint magStrikeAdd;

    //地图Id
    public int mapId;
    //目标地图Id
    public int desMapId;
    //线路Id
    public int line;
    //最大线路
    public int maxLine;

    /// <summary>
    /// 开服时间
    /// </summary>
    public uint openTime;


    public int giftId;
    public uint receivedTime;
    public bool firstRechargeFlag;
    //领取离线软件受到次数
    public uint receivedTimes;

    //已储存的时间
    public uint storedOnlineTime;
    //上次停止储存的最后服务器时间
    public uint lastEndStoreTime;
    //时间内获得的总时长
    public float effectTime;

    //领取离线经验上线时刻
    public uint loginEffectTimePoint;
    //是否开始找怪
    public bool isStartFindMonster;
    // 提示Button。
    public int freeTimes;

    public int refreshTime;
    public uint lastResetTime;
    public int curHpPool;
    public int curMpPool;

    //创建时间
    public uint roleCreatTime;
    /// <summary>
    /// Filled from RoleBase.roleLevlTime next to roleCreatTime.
    /// </summary>
    public uint roleLevlTime;

    //技能
    public List<uint> skillEquipIds = new List<uint>();//技能id
    /// <summary>
    /// Index-matched with skillEquipIds, because both are replaced together from the same
    /// DtoPkAttr.
    /// </summary>
    public List<uint> skillEquipLevs = new List<uint>();//技能等级
    //神器精灵
    public uint equipedSpriteId;
    /// <summary>
    /// The OnEquipSpiritId setter reads the field just above this one to decide whether to push the
    /// spirit id to the controller.
    /// </summary>
    public uint lastEquipSpriteId;
    public bool hasActiveSprite;
    //伙佣信息
    public uint employeeHelpUseTimes;

    /// <summary>
    /// 聊天数据缓存
    /// </summary>
    public int assistandChatsCount;
}
