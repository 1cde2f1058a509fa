/*
 * Holds the client's shared runtime state for one scene. This is made of dictionaries keyed by
 * server id for roles, monsters, summons, bullets, NPCs and items, plus their model and HUD
 * transforms. It also turns HP, MP, shield and damage updates into changes on those entities and
 * on the HUD. Lookup tables read from ConstData (gem types, bar colors, name colors and the
 * low-health threshold) are parsed on first access and then kept. The local hero is handled apart
 * from everyone else: each HP, MP or shield method first compares the id with MiracleHero's
 * onLineRoleID and writes to OnLineHeroRole, and only otherwise uses the roles map. UIPhyDamageHP
 * is the main damage path: it decides whether a hit concerns the local hero, floats numbers
 * through UILeakHp, then refreshes the head panel and overhead bars through UIUpdateHpSlider.
 */
using System.Collections.Generic;
using UnityEngine;

public class MiracleData : Singleton<MiracleData>
{
    /// <summary>
    /// Other players keyed by 64-bit role id; the local hero is reached through MiracleHero, which
    /// is why every role method checks onLineRoleID before using this map.
    /// </summary>
    public Dictionary<ulong, MiracleNetRole> roles = new Dictionary<ulong, MiracleNetRole>();
    public Dictionary<ulong, MiracleNetRoleInfo> netRolesPreview = new Dictionary<ulong, MiracleNetRoleInfo>();

    /// <summary>
    /// Monsters are keyed by a 32-bit id while the damage methods take 64-bit ids and cast with
    /// (uint), so only the low 32 bits of an id take part in monster, summon and bullet lookups.
    /// </summary>
    public Dictionary<uint, MiracleMonster> monsters = new Dictionary<uint, MiracleMonster>();

    public Dictionary<ulong, Transform> rolesModel = new Dictionary<ulong, Transform>();
    public Dictionary<ulong, bool> rolesRenderIsActive = new Dictionary<ulong, bool>();

    /// <summary>
    /// Checked before monsterHud by UILeakHp and UIUpdateHpSlider, so an id present in both maps is
    /// treated as a player.
    /// </summary>
    public Dictionary<ulong, Transform> playerHud = new Dictionary<ulong, Transform>();
    public Dictionary<uint, Transform> monsterHud = new Dictionary<uint, Transform>();
    public Dictionary<uint, Transform> npcHud = new Dictionary<uint, Transform>();
    public Dictionary<uint, Transform> itemHud = new Dictionary<uint, Transform>();
    public Dictionary<uint, Transform> talkHud = new Dictionary<uint, Transform>();
    public Dictionary<uint, Transform> occResHud = new Dictionary<uint, Transform>();
    public Dictionary<ulong, Transform> petHud = new Dictionary<ulong, Transform>();
    public Dictionary<ulong, Transform> netRoleHud = new Dictionary<ulong, Transform>();

    public Dictionary<uint, Transform> monstersModel = new Dictionary<uint, Transform>();
    public Dictionary<uint, MiracleSummon> summons = new Dictionary<uint, MiracleSummon>();
    public Dictionary<uint, Transform> summonsModel = new Dictionary<uint, Transform>();

    public Dictionary<uint, MiracleBullet> bullets = new Dictionary<uint, MiracleBullet>();
    public Dictionary<uint, Transform> bulletModel = new Dictionary<uint, Transform>();

    public Dictionary<uint, Transform> npcsModel = new Dictionary<uint, Transform>();
    public Dictionary<uint, int> npcsConId = new Dictionary<uint, int>();
    public Dictionary<uint, Transform> npcCollectionTaskParticle = new Dictionary<uint, Transform>();

    public Dictionary<uint, Transform> itemsModel = new Dictionary<uint, Transform>();
    public Dictionary<uint, MiracleItemTrigger> itemTriggers = new Dictionary<uint, MiracleItemTrigger>();
    public Dictionary<uint, int> itemsConId = new Dictionary<uint, int>();

    public List<GameObject> securitys = new List<GameObject>();

    public List<GameObject> audios = new List<GameObject>();

    public List<GameObject> transport = new List<GameObject>();

    //当前符石增加对应属性值
    private Dictionary<int, int[]> gemValueType;

    //锁定符石对应类型存储表
    public Dictionary<int, int[]> GemValueType
    {
        get
        {

            // Built on first read; assigning null through the setter makes the next read rebuild
            // it from ConstData 358.
            if (null == gemValueType)
            {
                gemValueType = new Dictionary<int, int[]>();
                // Expects entries separated by ';', each written as 'type|id#id#...'. For example
                // "1|3#4;2|5" gives {1: [3, 4], 2: [5]}, and a malformed number throws from
                // int.Parse.
                ConstData tableTypeMemory = InfoMgr<ConstData>.Instance.GetInfo(358);
                string[] constTypeMemory = tableTypeMemory.constdata.Split(';');
                foreach (string tableTypeString in constTypeMemory)
                {
                    string[] strs = tableTypeString.Split('|');
                    int nCurGemType = int.Parse(strs[0]);
                    string[] strTypeIDArr = strs[1].Split('#');
                    int[] nGemTypeArr = new int[strTypeIDArr.Length];
                    for (int i = 0; i < nGemTypeArr.Length; ++i)
                    {
                        nGemTypeArr[i] = int.Parse(strTypeIDArr[i]);
                    }
                    // Indexer assignment, so a type repeated later in the string replaces the ids
                    // stored for it earlier.
                    gemValueType[nCurGemType] = nGemTypeArr;
                }
            }
            return gemValueType;
        }
        set { this.gemValueType = value; }
    }

    //AI模式自动强化等级设定
    private int autoenhancelev = 0;
    //AI模式自动补充等级设定
    private int autoappendlev = 0;

    /// <summary>
    /// Per-color material caches filled by the two getters below; Clear leaves them intact.
    /// </summary>
    public Dictionary<UnityEngine.Color, UnityEngine.Material> monsterHeadMaterial = new Dictionary<Color, Material>();
    public Dictionary<UnityEngine.Color, UnityEngine.Material> heroHeadMaterial = new Dictionary<Color, Material>();

    /// <summary>
    /// 拿到怪物头像材质球
    /// </summary>
    public UnityEngine.Material GetMonsterHeadMaterial(UnityEngine.Color colorKey, UnityEngine.Material baseMaterial)
    {
        Material makeCorrect = null;
        // Only the first request for a given color uses baseMaterial; later requests with that
        // color return the cached copy even when a different base is passed.
        if (!monsterHeadMaterial.TryGetValue(colorKey, out makeCorrect))
        {
            // The base is copied so the tint applies to this copy alone and not to every renderer
            // sharing the base material.
            makeCorrect = new Material(baseMaterial);
            makeCorrect.SetColor("_Color", colorKey);
            makeCorrect.name = colorKey.ToString();

            monsterHeadMaterial[colorKey] = makeCorrect;
        }
        return makeCorrect;
    }

    /// <summary>
    /// 拿到英雄头像材质球
    /// </summary>
    public UnityEngine.Material GetHeroHeadMaterial(UnityEngine.Color colorKey, UnityEngine.Material baseMaterial)
    {
        Material makeCorrect = null;
        // Same caching rule as the monster version, kept in a separate dictionary, so one color
        // can have a monster material and a hero material built from different bases.
        if (!heroHeadMaterial.TryGetValue(colorKey, out makeCorrect))
        {
            makeCorrect = new Material(baseMaterial);
            makeCorrect.SetColor("_Color", colorKey);
            makeCorrect.name = colorKey.ToString();

            heroHeadMaterial[colorKey] = makeCorrect;
        }
        return makeCorrect;
    }

    /// <summary>
    /// Fixed at 0.5; nothing in this class changes it and the property exposes no setter.
    /// </summary>
    private float interval = 0.5f;

    public float Interval
    {
        get
        {
            return interval;
        }
    }

    /// <summary>
    /// The Init methods fill keys 0, 2, 3, 4 and 5 only; key 1 and any other key make the getters
    /// return null.
    /// </summary>
    public Dictionary<int, Color[]> monsterBloodColorDict = new Dictionary<int, Color[]>();
    public Dictionary<int, Color[]> heroBloodColorDict = new Dictionary<int, Color[]>();
    public Dictionary<int, string[]> monsterNameColorDict = new Dictionary<int, string[]>();
    public Dictionary<int, string[]> heroNameColorDict = new Dictionary<int, string[]>();

    public Color[] GetMonsterBloodColor(int key)
    {
        // Fills the dictionary on the first call; both return paths give colorArr, which stays
        // null for a missing key or an empty table entry.
        InitMonsterBloodColorDict();
        Color[] colorArr = null;
        if (monsterBloodColorDict.TryGetValue(key, out colorArr))
        {
            return colorArr;
        }
        return colorArr;
    }

    public Color[] GetHeroBloodColor(int key)
    {
        InitHeroBloodColorDict();
        Color[] colorArr = null;
        if (heroBloodColorDict.TryGetValue(key, out colorArr))
        {
            return colorArr;
        }
        return colorArr;
    }

    public string[] GetMonsterNameColor(int key)
    {
        // Unlike the blood getters, a miss returns an explicit null; the result is the same.
        InitMonsterNameColorDict();
        string[] colorArr = null;
        if (monsterNameColorDict.TryGetValue(key, out colorArr))
        {
            return colorArr;
        }
        return null;
    }
    public string[] GetHeroNameColor(int key)
    {
        InitHeroNameColorDict();
        string[] colorArr = null;
        if (heroNameColorDict.TryGetValue(key, out colorArr))
        {
            return colorArr;
        }
        return null;
    }

    public void InitHeroBloodColorDict()
    {
        // A one-time fill. An entry that parses to null is still stored as a value, so Count is
        // non-zero afterwards and the table is not read again.
        if (heroBloodColorDict.Count <= 0)
        {
            // Ids 265 to 269 are read in order into keys 0, 2, 3, 4 and 5.
            ConstData data = InfoMgr<ConstData>.Instance.GetInfo(265);
            Color[] colorArr = GetBloodColorArr(data);
            heroBloodColorDict[0] = colorArr;

            data = InfoMgr<ConstData>.Instance.GetInfo(266);
            colorArr = GetBloodColorArr(data);
            heroBloodColorDict[2] = colorArr;

            data = InfoMgr<ConstData>.Instance.GetInfo(267);
            colorArr = GetBloodColorArr(data);
            heroBloodColorDict[3] = colorArr;

            data = InfoMgr<ConstData>.Instance.GetInfo(268);
            colorArr = GetBloodColorArr(data);
            heroBloodColorDict[4] = colorArr;

            data = InfoMgr<ConstData>.Instance.GetInfo(269);
            colorArr = GetBloodColorArr(data);
            heroBloodColorDict[5] = colorArr;
        }
    }
    public void InitMonsterBloodColorDict()
    {
        if (monsterBloodColorDict.Count <= 0)
        {
            // Same one-time fill as the hero version, from ids 255 to 259 into keys 0, 2, 3, 4 and
            // 5.
            ConstData data = InfoMgr<ConstData>.Instance.GetInfo(255);
            Color[] colorArr = GetBloodColorArr(data);
            monsterBloodColorDict[0] = colorArr;

            data = InfoMgr<ConstData>.Instance.GetInfo(256);
            colorArr = GetBloodColorArr(data);
            monsterBloodColorDict[2] = colorArr;

            data = InfoMgr<ConstData>.Instance.GetInfo(257);
            colorArr = GetBloodColorArr(data);
            monsterBloodColorDict[3] = colorArr;

            data = InfoMgr<ConstData>.Instance.GetInfo(258);
            colorArr = GetBloodColorArr(data);
            monsterBloodColorDict[4] = colorArr;

            data = InfoMgr<ConstData>.Instance.GetInfo(259);
            colorArr = GetBloodColorArr(data);
            monsterBloodColorDict[5] = colorArr;
        }
    }
    /// <summary>
    /// Parses '#'-separated 'r|g|b' entries in the 0 to 255 range; "255|0|0#0|128|0" gives (1,0,0)
    /// and (0,0.502,0), all with alpha 1. Null data or an empty string returns null, and a
    /// malformed number throws.
    /// </summary>
    private Color[] GetBloodColorArr(ConstData data)
    {
        string Str = "";
        if (data != null)
        {
            Str = data.constdata;
        }
        if (!string.IsNullOrEmpty(Str))
        {
            string[] lang = Str.Split('#');
            Color[] LanArr = new Color[lang.Length];
            for (int i = 0; i < lang.Length; i++)
            {
                string Lang = lang[i];
                string[] RGB = Lang.Split('|');
                // Dividing by 255 maps the table's byte range onto Unity's 0 to 1 channels; any
                // parts after the third are ignored.
                LanArr[i] = new Color(float.Parse(RGB[0]) / 255, float.Parse(RGB[1]) / 255, float.Parse(RGB[2]) / 255);
            }
            return LanArr;
        }
        return null;
    }
    public void InitHeroNameColorDict()
    {
        if (heroNameColorDict.Count <= 0)
        {
            // Ids 270 to 274 map to keys 0, 2, 3, 4 and 5, mirroring the hero blood colors.
            ConstData data = InfoMgr<ConstData>.Instance.GetInfo(270);
            string[] colorArr = GetNameColorArr(data);
            heroNameColorDict[0] = colorArr;

            data = InfoMgr<ConstData>.Instance.GetInfo(271);
            colorArr = GetNameColorArr(data);
            heroNameColorDict[2] = colorArr;

            data = InfoMgr<ConstData>.Instance.GetInfo(272);
            colorArr = GetNameColorArr(data);
            heroNameColorDict[3] = colorArr;

            data = InfoMgr<ConstData>.Instance.GetInfo(273);
            colorArr = GetNameColorArr(data);
            heroNameColorDict[4] = colorArr;

            data = InfoMgr<ConstData>.Instance.GetInfo(274);
            colorArr = GetNameColorArr(data);
            heroNameColorDict[5] = colorArr;
        }
    }
    public void InitMonsterNameColorDict()
    {
        if (monsterNameColorDict.Count <= 0)
        {
            // Ids 260 to 264 map to keys 0, 2, 3, 4 and 5, mirroring the monster blood colors.
            ConstData data = InfoMgr<ConstData>.Instance.GetInfo(260);
            string[] colorArr = GetNameColorArr(data);
            monsterNameColorDict[0] = colorArr;

            data = InfoMgr<ConstData>.Instance.GetInfo(261);
            colorArr = GetNameColorArr(data);
            monsterNameColorDict[2] = colorArr;

            data = InfoMgr<ConstData>.Instance.GetInfo(262);
            colorArr = GetNameColorArr(data);
            monsterNameColorDict[3] = colorArr;

            data = InfoMgr<ConstData>.Instance.GetInfo(263);
            colorArr = GetNameColorArr(data);
            monsterNameColorDict[4] = colorArr;

            data = InfoMgr<ConstData>.Instance.GetInfo(264);
            colorArr = GetNameColorArr(data);
            monsterNameColorDict[5] = colorArr;
        }
    }
    /// <summary>
    /// Wraps each '#'-separated piece in square brackets, so "a#b" becomes ["[a]", "[b]"]; null
    /// data or empty text returns null.
    /// </summary>
    private string[] GetNameColorArr(ConstData data)
    {
        string Str = "";
        if (data != null)
        {
            Str = data.constdata;
        }
        if (!string.IsNullOrEmpty(Str))
        {
            string[] lang = Str.Split('#');
            string[] LanArr = new string[lang.Length];
            for (int i = 0; i < lang.Length; i++)
            {
                LanArr[i] = string.Format("[{0}]", lang[i]);
            }
            return LanArr;
        }
        return null;
    }

    public HashSet<string> twiceTipsHashSet = new HashSet<string>();
    public List<int> showTitleIdList = new List<int>();
    public List<AchievementInfo> showAchList = new List<AchievementInfo>();

    public int Autoappendlev
    {
        get { return autoappendlev; }
        set
        {
            if (autoappendlev != value)
                autoappendlev = value;
        }
    }
    public int Autoenhancelev
    {
        get { return autoenhancelev; }
        set
        {
            if (autoenhancelev != value)
                autoenhancelev = value;
        }
    }

    /// <summary>
    /// Resets the per-scene entity, model and HUD maps and the boss-ownership state. The gem table,
    /// the color and material caches, BloodBreathValue, the three GameObject lists,
    /// npcCollectionTaskParticle, twiceTipsHashSet, showAchList and Autoappendlev keep their
    /// contents.
    /// </summary>
    public void Clear()
    {
        roles.Clear();
        monsters.Clear();

        monstersModel.Clear();
        rolesModel.Clear();
        rolesRenderIsActive.Clear();
        playerHud.Clear();
        monsterHud.Clear();
        npcHud.Clear();
        itemHud.Clear();
        talkHud.Clear();
        occResHud.Clear();
        summons.Clear();
        summonsModel.Clear();

        bullets.Clear();
        bulletModel.Clear();

        npcsModel.Clear();
        npcsConId.Clear();

        itemsModel.Clear();
        itemsConId.Clear();

        itemTriggers.Clear();

        petHud.Clear();
        

        netRoleHud.Clear();
        netRolesPreview.Clear();
        showTitleIdList.Clear();

        Autoenhancelev = 0;
        // Boss ownership ids return to 0 and the flag to false, matching a fresh instance.
        PreBoosBelongId = 0;
        CurrentBoosBelongId = 0;
        CurrentBoosBelongState = false;
 
    }

    /// <summary>
    /// Checks the local hero first, then other roles. An id found in neither returns 0, so a 0
    /// result alone does not tell an unknown id from an empty HP bar.
    /// </summary>
    public uint GetPlayerHp(ulong id)
    {
        ulong onlineID = Singleton<MiracleHero>.Instance.onLineRoleID;

        if (id == onlineID)
        {
            return (uint)Singleton<MiracleHero>.Instance.OnLineHeroRole.CurHp;
        }

        if (roles.ContainsKey(id))
        {
            return (uint)roles[id].CurHp;
        }

        return 0;
    }

    /// <summary>
    /// Unlike GetPlayerHp, a miss logs an error before returning 0; GetMonsterMaxHp below behaves
    /// the same.
    /// </summary>
    public uint GetMonsterHp(uint id)
    {
        if (monsters.ContainsKey(id))
        {
            return (uint)monsters[id].CurHp;
        }

        Debug.LogError("Can't find MonsterId = " + id);

        return 0;
    }

    public int GetMonsterMaxHp(uint id)
    {
        if (monsters.ContainsKey(id))
        {
            return (int)monsters[id].MaxHp;
        }

        Debug.LogError("Can't find MonsterId = " + id);

        return 0;
    }

    /// <summary>
    /// -1 marks the value as not yet read. The first access parses ConstData 230 and scales it by
    /// 0.0001, so a stored "3000" becomes a threshold of 0.3 of max HP.
    /// </summary>
    private float bloodBreath = -1;

    public float BloodBreathValue
    {
        get
        {
            if (bloodBreath == -1)
            {
                ConstData data = InfoMgr<ConstData>.Instance.GetInfo(230);
                bloodBreath = float.Parse(data.constdata) * 0.0001f;
            }
            return bloodBreath;
        }
    }

    /// <summary>
    /// Boss ownership ids and flag; this class only resets them in Clear.
    /// </summary>
    public ulong PreBoosBelongId { get; set; }

    public ulong CurrentBoosBelongId { get; set; }

    public bool CurrentBoosBelongState { get; set; }

    /// <summary>
    /// 设置护盾值
    /// </summary>
    public void SetCurShield(ulong id, uint shieldDmg = 0)
    {
        // Zero shield damage is a no-op. Otherwise the amount is subtracted from the local hero's
        // or another role's CurShield, and unknown ids are ignored.
        if (shieldDmg > 0)
        {

            ulong onlineID = Singleton<MiracleHero>.Instance.onLineRoleID;
            if (id == onlineID)
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.CurShield -= (int)shieldDmg;
            }
            else
            {
                if (roles.ContainsKey(id))
                {
                    roles[id].CurShield -= (int)shieldDmg;
                }
            }
        }
    }
    /// <summary>
    /// 设置怪物护盾值
    /// </summary>
    /// <param name="id"></param>
    /// <param name="shieldDmg"></param>
    public void SetCurMonsterShield(uint id, uint shieldDmg = 0)
    {
        // Same rule as SetCurShield but for monsters only; a missing id is ignored without
        // logging.
        if (shieldDmg > 0)
        {

                if (monsters.ContainsKey(id))
                {
                    monsters[id].CurShield -= (int)shieldDmg;
                }
            
        }
    }

    /// <summary>
    /// 设置人物血量
    /// </summary>
    public void SetCurPlayerHPByDmg(ulong id, uint dmg)
    {
        // The local hero goes through SetCurPlayerHP so the low-health breathing effect is
        // re-evaluated. Other roles just have dmg subtracted from CurHp, with no effect handling.
        ulong onlineID = Singleton<MiracleHero>.Instance.onLineRoleID;
        if (id == onlineID)
        {
            SetCurPlayerHP(id, (uint)Singleton<MiracleHero>.Instance.OnLineHeroRole.CurHp - dmg);
        }
        else
        {
            if (roles.ContainsKey(id))
            {
                roles[id].CurHp -= (int)dmg;
            }
        }
    }


    /// <summary>
    /// 设置人物血量
    /// </summary>
    public void SetCurPlayerHP(ulong id, uint hp)
    {
        ulong onlineID = Singleton<MiracleHero>.Instance.onLineRoleID;
        if (id == onlineID)
        {
            // Ratio against the hero's current MaxHp. With MaxHp 1000 and a 0.3 threshold, hp 200
            // gives 0.2 and the effect plays, while hp 0 or 400 stops it.
            float hpPerc = (float)hp / Singleton<MiracleHero>.Instance.OnLineHeroRole.MaxHp;

            // A dead hero falls into the else branch, so the effect is stopped even though the HP
            // write below is skipped.
            if (hpPerc > 0 && hpPerc < BloodBreathValue && !Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroDie)
            {
                // BloodBreath passes the effect object to the callback, which null-checks it
                // before playing.
                MiracleGameManager.Instance.BloodBreath((x) =>
                {
                    if (x != null)
                    {
                        x.PlayBreathing();
                    }
                });
            }
            else
            {
                MiracleGameManager.Instance.BloodBreath((x) =>
                {
                    if (x != null)
                    {
                        x.StopPlayBreathing();
                    }
                });
            }
            // Once the hero is dead the stored HP is left unchanged, so this method cannot raise a
            // dead hero's HP.
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroDie)
            {
                return;
            }
            Singleton<MiracleHero>.Instance.OnLineHeroRole.CurHp = (int)hp;
        }
        else
        {
            // Other players get the raw value with no effect handling; unknown ids are ignored.
            if (roles.ContainsKey(id))
            {
                roles[id].CurHp = (int)hp;
            }
        }
    }

    /// <summary>
    /// 设置人物HP
    /// </summary>
    public int SetPlayerHp(ulong id, uint hp, uint maxHp = 0, float time = 0)
    {
        // Sets HP outright rather than by damage: it can replace MaxHp, empties the role's HP
        // queue, writes CurHp and returns the result. It returns 0 when the role is dead or
        // unknown.
        ulong onlineID = Singleton<MiracleHero>.Instance.onLineRoleID;
        if (id == onlineID)
        {
            // For a dead local hero nothing is written: breathing is stopped and 0 returned before
            // MaxHp or CurHp are touched.
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroDie)
            {
                MiracleGameManager.Instance.BloodBreath((x) =>
                {
                    if (x != null)
                    {
                        x.StopPlayBreathing();
                    }
                });
                return 0;
            }
            // A non-zero maxHp is the new maximum and is used for the ratio before being stored; 0
            // keeps the current MaxHp. For example hp 50 with maxHp 200 gives 0.25.
            float hpPerc = (float)hp / (maxHp != 0 ? (float)maxHp : Singleton<MiracleHero>.Instance.OnLineHeroRole.MaxHp);
            // Tests hp > 0 rather than the ratio, so hp 0 stops the effect.
            if (hp > 0 && hpPerc < BloodBreathValue)
            {
                MiracleGameManager.Instance.BloodBreath((x) =>
                {
                    if (x != null)
                    {
                        x.PlayBreathing();
                    }
                });
            }
            else
            {
                MiracleGameManager.Instance.BloodBreath((x) =>
                {
                    if (x != null)
                    {
                        x.StopPlayBreathing();
                    }
                });
            }

            if (maxHp != 0)
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.MaxHp = (int)maxHp;
            }

            // The queue is emptied before the absolute value is written, in the same order as in
            // the other-role branch.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.ClearHPQueue();
            Singleton<MiracleHero>.Instance.OnLineHeroRole.CurHp = (int)hp;

            // Publishes MiracleUpdateHeadInfo carrying the caller's time; HP changes for other
            // roles publish nothing.
            MiracleEventCenter.Instance.Publish(null, new MiracleUpdateHeadInfo(time));

            return (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.CurHp;
        }
        else
        {
            if (roles.ContainsKey(id))
            {
                if (maxHp != 0)
                {
                    roles[id].MaxHp = (int)maxHp;
                }
                roles[id].ClearHPQueue();
               
                // Unlike the local hero, a dead role still has its HP written; only the return
                // value becomes 0.
                roles[id].CurHp = (int)hp;
                if (roles[id].isHeroDie)
                {
                    return 0;

                }
               
                return (int)roles[id].CurHp;
            }
        }
        return 0;
    }

    /// <summary>
    /// 设置MP
    /// </summary>
    public uint SetPlayerMP(ulong id, uint mp, uint maxMp =0)
    {
        ulong onlineID = Singleton<MiracleHero>.Instance.onLineRoleID;
        if (id == onlineID)
        {
            // MaxMp is replaced only when non-zero. Whatever happens to mp, and the value
            // returned, comes from the role's own SetPlayerMP.
            if (maxMp != 0)
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.maxMp = maxMp;
            }
            uint ret = Singleton<MiracleHero>.Instance.OnLineHeroRole.SetPlayerMP(mp);
            // Only the local hero's MP change publishes MiracleUpdateHeadInfo, here with its
            // default time.
            MiracleEventCenter.Instance.Publish(null, new MiracleUpdateHeadInfo());

            return ret;
        }
        else
        {
            if (roles.ContainsKey(id))
            {
                return roles[id].SetPlayerMP(mp);
            }
        }

        // Unknown ids return 0.
        return 0;
    }

    /// <summary>
    /// 设置怪物HP
    /// </summary>
    /// <param name="id"></param>
    /// <param name="hp"></param>
    public void SetCurMonsterHp(uint id, uint hp)
    {
        // Silent on a missing id; SetMonsterHp below writes the same way but also logs the miss
        // and returns the stored value.
        if (monsters.ContainsKey(id))
        {
            monsters[id].CurHp = (int)hp;
        }
    }

    /// <summary>
    /// 设置怪物HP
    /// </summary>
    /// <param name="id"></param>
    /// <param name="hp"></param>
    public int SetMonsterHp(uint id, uint hp)
    {
        if (monsters.ContainsKey(id))
        {
            monsters[id].CurHp = (int)hp;
            return monsters[id].CurHp;
        }

        Debug.LogError("Can't find MonsterId = " + id);

        return 0;
    }

    /// <summary>
    /// 飘血与延时降低血量
    /// </summary>
    public void UILeakHp(ulong id, uint hp, float delay, Proto.SkillDmgType type, ulong roleId, bool isPetDamage, uint shieldDmg)
    {
        // Players are matched first by the full id; otherwise the id is cut to 32 bits for the
        // monster HUD. An id in neither map floats nothing.
        if (playerHud.ContainsKey(id))
        {
            HUDText playerText = playerHud[id].GetComponent<HUDText>();
            playerText.UILeakHUDHp(hp, delay, MiracleEnumType.TargetType.ROLE, type, roleId, isPetDamage, shieldDmg);
        } 
        else if (monsterHud.ContainsKey((uint)id))
        {
            HUDText monText = monsterHud[(uint)id].GetComponent<HUDText>();
            // The monster's confId goes to SetOffYSet before the float is shown; without a
            // monsters entry no offset is set here.
            if (monsters.ContainsKey((uint)id))
            {
                monText.SetOffYSet(monsters[(uint)id].confId);
            }
            monText.UILeakHUDHp(hp, delay, MiracleEnumType.TargetType.MONSTER, type, roleId, isPetDamage, shieldDmg);
        }
    }

    /// <summary>
    /// 更新头顶HP
    /// </summary>
    public void UIUpdateHpSlider(ulong id, float delay, uint damage = 0, bool bSelfDamage = false)
    {
        // Negative delays are clamped to 0 before reaching the HUD.
        if (delay < 0)
        {
            delay = 0;
        }
        int hp = 0;
        // maxHp starts at 1 so the ratio never divides by zero; a HUD id with neither a role nor a
        // monster entry shows 0.
        int maxHp = 1;

        if (playerHud.ContainsKey(id))
        {
            MiracleMonster tmpMonster = null;
            MiracleNetRole tmpRole = null;

            // The local hero returns before any work.
            if (id == Singleton<MiracleHero>.Instance.onLineRoleID)   //自己的血条使用头顶血条显示
            {
                return;
            }

            // Player bars follow the map's showBloodType; under OnlyIsSelf nothing further happens
            // for other players.
            if (MiracleGameManager.Instance.MapInfo.showBloodType == (int)MiracleEnumType.ShowBloodType.OnlyIsSelf)
            {
                return;
            }

            if (roles.ContainsKey(id))
            {
                tmpRole = roles[id];
                hp = tmpRole.CurHp;
                maxHp = tmpRole.MaxHp;
            }
            else if (monsters.ContainsKey((uint)id))
            {
                tmpMonster = monsters[(uint)id];
                hp = tmpMonster.CurHp;
                maxHp = tmpMonster.MaxHp;
            }

            float hpSliderValue = hp / (float)maxHp;
            HUDText hudText = playerHud[id].GetComponent<HUDText>();
            // Under Default the bar is updated only when bSelfDamage is set or the bar is already
            // showing.
            if (MiracleGameManager.Instance.MapInfo.showBloodType == (int)MiracleEnumType.ShowBloodType.Default && !bSelfDamage && !hudText.GetBloodActive())       //设置只有自己受击才显示自己的血条
            {
                return;
            }

            // With damage, the call also receives damage as a fraction of max plus an extra true:
            // 150 damage on 1000 max passes 0.15.
            if (damage != 0)
            {
                hudText.UIUpdateHpSlider(tmpRole, tmpMonster, delay, hpSliderValue, false, MiracleGameManager.Instance.MapInfo.showBloodType, damage / (float)maxHp, true);
            }
            else
            {
                hudText.UIUpdateHpSlider(tmpRole, tmpMonster, delay, hpSliderValue, false, MiracleGameManager.Instance.MapInfo.showBloodType);
            }
        }
        else if (monsters.ContainsKey((uint)id))
        {
            MiracleMonster tmpMonster = monsters[(uint)id];
            MonsterInfo monsterData = InfoMgr<MonsterInfo>.Instance.GetInfo(monsters[(uint)id].confId);
            // Monsters follow their own MonsterInfo showBloodType rather than the map's, and a
            // monster whose isShowBossHp is Yes gets no overhead bar here.
            if (monsterData.isShowBossHp == (int)MiracleEnumType.ShowBossHp.Yes)  //是boss且页面上有血条 则头顶血条不显示
            {
                return;
            }

            if (monsterData.showBloodType == (int)MiracleEnumType.ShowBloodType.OnlyIsSelf)
            {
                return;
            }

            Transform monsterHudTrans = null;
            // Monsters without a HUD transform are skipped.
            if (monsterHud.TryGetValue((uint)id, out monsterHudTrans))
            {
                hp = tmpMonster.CurHp;
                maxHp = tmpMonster.MaxHp;
                float hpSliderValue = hp / (float)maxHp;
                HUDText hudText = monsterHudTrans.GetComponent<HUDText>();
                if (monsterData.showBloodType == (int)MiracleEnumType.ShowBloodType.Default && !bSelfDamage && !hudText.GetBloodActive())       //设置只有自己受击才显示自己的血条
                {
                    return;
                }

                if (damage != 0)
                {
                    hudText.UIUpdateHpSlider(null, tmpMonster, delay, hpSliderValue, true, monsterData.showBloodType, damage / (float)maxHp, true);
                }
                else
                {
                    hudText.UIUpdateHpSlider(null, tmpMonster, delay, hpSliderValue, true, monsterData.showBloodType);
                }

                // The name display is refreshed only while the monster's HP is above 0.
                if (hp > 0)
                {
                    hudText.UIShowMonsterName(delay, true, monsterData.showBloodType);
                }
            }
        }
    }
    
    /// <summary>
    /// 飘血和血条
    /// </summary>
    public void UIPhyDamageHP(Damage damage, uint shieldDmg = 0, bool calReflect = false)
    {
        bool updateThisPanel = false;
        // Concerns the local hero when the hit is dealt by them or by their summon, bullet or
        // owned monster, or lands on them or an owned monster. With calReflect it also counts when
        // the hero is the master.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID == damage.fromID || IsMercenaryBeAttackDamage(damage.targetID)
            || IsMercenaryBeAttackDamage(damage.fromID) || isMySummonDamage(damage.fromID) || isMyBulletDamage(damage.fromID) ||
            Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID == damage.targetID || (calReflect && Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID == damage.masterID)
            )
        {

            // Shield damage floats before HP damage. Both go to the target, and to the master too
            // when masterID is non-zero and calReflect is true.
            if (shieldDmg != 0)//飘护盾值
            {
                if (damage.masterID > 0)
                {
                    if (calReflect)//飘护盾值
                    {
                        UILeakHp(damage.masterID, damage.dmg, damage.showTime, damage.dmgType, damage.fromID, damage.isPetDamage, shieldDmg);
                    }
                }
                UILeakHp(damage.targetID, damage.dmg, damage.showTime, damage.dmgType, damage.fromID, damage.isPetDamage, shieldDmg);
            }

            // A miss is floated even when dmg is 0; other zero-damage hits are not.
            if ((damage.dmg != 0 || damage.dmgType == Proto.SkillDmgType.SkillDmgType_Miss) )//飘血值
            {
                if (damage.masterID > 0)
                {
                    if (calReflect)
                    {
                        UILeakHp(damage.masterID, damage.dmg, damage.showTime, damage.dmgType, damage.fromID, damage.isPetDamage, 0);
                    }
                }
                UILeakHp(damage.targetID, damage.dmg, damage.showTime, damage.dmgType, damage.fromID, damage.isPetDamage, 0);
            }



           
        }
        else if (Singleton<MiracleData>.Instance.monstersModel.ContainsKey((uint)damage.targetID) && damage.dmg != 0 && damage.targetID != 0)
        {
            UILeakHp(damage.targetID, damage.dmg, damage.showTime, damage.dmgType, damage.fromID, damage.isPetDamage, shieldDmg);
        }

        // This test omits the hero-as-target and reflect cases. So updateThisPanel is true only
        // when the hero, their summon, bullet or owned monster is the source, or an owned monster
        // is the target.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID == damage.fromID || IsMercenaryBeAttackDamage(damage.targetID)
            || IsMercenaryBeAttackDamage(damage.fromID) || isMySummonDamage(damage.fromID) || isMyBulletDamage(damage.fromID))
        {
            if (damage.masterID > 0)
            {
                if (calReflect)
                {
                    MiracleGameManager.Instance.GameUI.m_UIRoleHead.SetHpSliderValue(damage.masterID, damage.showTime, false);
                }
            }
            MiracleGameManager.Instance.GameUI.m_UIRoleHead.SetHpSliderValue(damage.targetID, damage.showTime, false);
            updateThisPanel = true;
        }
        else
        {
            //更新boss大血条
            MiracleMainCharacterSkillController skillController = MiracleGameManager.Instance.MainCharacterSkillController;
            // Otherwise the head panel is refreshed only when the target is the main character's
            // current skill target.
            if (skillController != null && skillController.Target != null && skillController.Target.id == damage.targetID)
            {
                if (damage.masterID > 0)
                {
                    if (calReflect)
                    {
                        MiracleGameManager.Instance.GameUI.m_UIRoleHead.SetHpSliderValue(damage.masterID, damage.showTime, false);
                    }
                }
                MiracleGameManager.Instance.GameUI.m_UIRoleHead.SetHpSliderValue(damage.targetID, damage.showTime, false);
            }
        }

        if (damage.masterID > 0)
        {
            if (calReflect)
            {
                // updateThisPanel becomes bSelfDamage, so under Default blood display it forces
                // the overhead bar to update; damage.dmg also goes in for the damage fraction.
                UIUpdateHpSlider(damage.masterID, damage.showTime, damage.dmg, updateThisPanel);
            }
        }
        UIUpdateHpSlider(damage.targetID, damage.showTime, damage.dmg, updateThisPanel);
    }

    public bool isMySummonDamage(ulong monsterID)
    {
        // The id is cut to 32 bits; true only when a summon with that id exists and its ownId is
        // the local hero's roleID. isMyBulletDamage applies the same test to bullets.
        if (Singleton<MiracleData>.Instance.summons.ContainsKey((uint)monsterID))
        {
            MiracleSummon summonOwn = Singleton<MiracleData>.Instance.summons[(uint)monsterID];
            if (summonOwn.ownId == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        return false;
    }

    //是否是我子弹的技能伤害
    public bool isMyBulletDamage(ulong monsterID)
    {
        if (Singleton<MiracleData>.Instance.bullets.ContainsKey((uint) monsterID))
        {
            MiracleBullet bulletOwn = Singleton<MiracleData>.Instance.bullets[(uint)monsterID];
            if (bulletOwn.ownId == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        return false;
    }

    public bool IsMercenaryBeAttackDamage(ulong monsterID)
    {
        // True when the id is a monster whose ownId is the local hero; UIPhyDamageHP calls it with
        // both the source and the target id.
        if (Singleton<MiracleData>.Instance.monsters.ContainsKey((uint)monsterID))
        {
            MiracleMonster monOwn = Singleton<MiracleData>.Instance.monsters[(uint)monsterID];
            if (monOwn.ownId == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        return false;
    }

    public bool IsMercenaryAttackDamage(ulong monsterID)
    {
        if (Singleton<MiracleData>.Instance.monsters.ContainsKey((uint)monsterID))
        {
            MiracleMonster tmpMonster = Singleton<MiracleData>.Instance.monsters[(uint)monsterID];
            MonsterInfo monsterData = InfoMgr<MonsterInfo>.Instance.GetInfo(tmpMonster.confId);
            // Stricter than IsMercenaryBeAttackDamage: the monster's config type must be 8 and
            // mercenaryOwner must be set with the local hero's roleId.
            if (monsterData.type == 8 && tmpMonster.mercenaryOwner != null && tmpMonster.mercenaryOwner.roleId == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        return false;
    }

    /// <summary>
    /// 更新怪物BOSS大血条
    /// </summary>
    /// <param name="targetEffect"></param>
    public void UpdateMonsterBossHpSlider(Proto.DtoSkillTargetEffect targetEffect)
    {
        uint monId = (uint)targetEffect.target.targetId;
        if (Singleton<MiracleData>.Instance.monsters.ContainsKey(monId))
        {
            //更新boss大血条
            MiracleMainCharacterSkillController skillController = MiracleGameManager.Instance.MainCharacterSkillController;
            // The head panel is updated only when the hit monster exists and is the main
            // character's current non-role skill target; GameUI is null-checked before use.
            if (skillController != null && skillController.Target != null && !skillController.Target.isRole && skillController.Target.id == monId)
            {
                MiracleUIGameUI gameUI = MiracleGameManager.Instance.GameUI;
                if (null != gameUI)
                {
                    gameUI.m_UIRoleHead.SetMonsterHeadInfo(targetEffect);
                }
            }
        }
    }

    /// <summary>
    /// 更新怪物BOSS大血条
    /// </summary>
    /// <param name="targetEffect"></param>
    public void UpdateMonsterBossHpSlider(Proto.PetSkillTargetEffect targetEffect,float time)
    {
        uint monId = (uint)targetEffect.target.targetId;
        if (Singleton<MiracleData>.Instance.monsters.ContainsKey(monId))
        {
            //更新boss大血条
            MiracleMainCharacterSkillController skillController = MiracleGameManager.Instance.MainCharacterSkillController;
            // Same gate as the overload above, for pet skill effects, and passes time through to
            // SetMonsterHeadInfo.
            if (skillController != null && skillController.Target != null && !skillController.Target.isRole && skillController.Target.id == monId)
            {
                MiracleUIGameUI gameUI = MiracleGameManager.Instance.GameUI;
                if (null != gameUI)
                {
                    gameUI.m_UIRoleHead.SetMonsterHeadInfo(targetEffect, time);
                }
            }
        }
    }
}
