/*
 * Sets up and runs the world-space HUD layer: one scene object that owns the head-up widgets for
 * players, party members, monsters, NPCs, pets, items, talk bubbles, experience labels and
 * effects, plus the fonts and motion curves used for floating damage numbers. Start runs in a
 * fixed order: it builds the experience curve in code, fills five more curve sets from the
 * DemageCurveInfo table, requests each font from the MiracleAtlas singleton, and then gets every
 * HUD prefab, loading any unassigned one through MiracleResourceManager. Once a prefab is
 * available, one or more PathologicalGames pools are made for it. The Spawner methods return one
 * instance per id, cached in MiracleData dictionaries, and DespawnerHud and DespawnerAll hand
 * instances back to the pool they came from.
 */
using UnityEngine;
using System.Collections.Generic;
using PathologicalGames;

/// <summary>
/// Awake publishes the component through the static Instance and go fields. Most of the other
/// fields stay null until Start and the load callbacks fill them.
/// </summary>
public class HUDRoot : MonoBehaviour {

    //各种 Hud根
    public Transform hudRole;
    public Transform hudMonster;
    //血条
    public Transform hudRoleblood;
    public Transform hudMonsterblood;
    //能量罩
    public Transform hudRoleEnergyShield;
    //对话
    public Transform hudTalk;
    //网络
    public Transform hudNetRole;
    //skull
    public Transform hudNetPet;
    //经验
    public Transform hudExp;
    //特效
    public Transform hudOccRes;
    /// <summary>
    /// Each pool field stays null until its Create method has run for a loaded prefab. DespawnerAll
    /// checks them for null; the Spawner methods and DespawnerHud use them directly.
    /// </summary>
    SpawnPool poolPlayer;
    SpawnPool poolMonster;
    SpawnPool poolNpc;
    SpawnPool poolItem;
    SpawnPool poolTalk;
    SpawnPool poolNetRole;
    SpawnPool poolNetPet;
    SpawnPool poolExp;
    SpawnPool poolOccRes;
    /// <summary>
    /// Holds the same object as Instance.gameObject. It is set in Awake and cleared in OnDestroy,
    /// so it is null before the first Awake and after this object is destroyed.
    /// </summary>
    public static GameObject go;
    /// <summary>
    /// When several HUDRoot objects wake, the last Awake wins. Any OnDestroy sets the field back to
    /// null, even one on an object other than the current Instance.
    /// </summary>
    public static HUDRoot Instance;

    //Font
    public UIFont bitmapFont;
    public UIFont grayFont;
    public UIFont redFont;
    public UIFont blueFont;
    public UIFont greenFont;
    public UIFont yellowFont;
    public UIFont yellowLightFont;
    public UIFont xiXueFont;
    public UIFont fanShangFont;
    public UIFont petFont;
    public UIFont dotFont;
    public UIFont expFont;
    public UIFont energyShieldFont;

    

    //字体曲线救贤
    //攻击正常
    public DemageFontCurve AttackNormalCurve1;
    //攻击局部
    public DemageFontCurve AttackSpecialCurve1;
    //被攻击正常
    public DemageFontCurve BeAttackNormalCurve1;
    //被攻击局部
    public DemageFontCurve BeAttackSpecialCurve1;
    //经验
    public DemageFontCurve ExpCurve;
    //能量罩
    public DemageFontCurve EnergyShieldCurve1;

    //test
    public bool IsTestAttackNormalCurve;
    /// <summary>
    /// These public AnimationCurve fields point to the same curve objects as the matching
    /// DemageFontCurve members, because AnimationCurve is a reference type. Editing one of them in
    /// the inspector at run time therefore changes the curve the struct holds. InitDemageFontCurve
    /// overwrites them on each call.
    /// </summary>
    public AnimationCurve AttackNormalCurve1_OffSetY;
    public AnimationCurve AttackNormalCurve1_OffSetX;
    public AnimationCurve AttackNormalCurve1_Alpha;
    public AnimationCurve AttackNormalCurve1_Sacle;

    //test
    public bool IsTestAttackSpecialCurve;
    public AnimationCurve AttackSpecialCurve1_OffSetY;
    public AnimationCurve AttackSpecialCurve1_OffSetX;
    public AnimationCurve AttackSpecialCurve1_Alpha;
    public AnimationCurve AttackSpecialCurve1_Sacle;

    //test
    public bool IsTestBeAttackNormalCurve;
    public AnimationCurve BeAttackNormalCurve1_OffSetY;
    public AnimationCurve BeAttackNormalCurve1_OffSetX;
    public AnimationCurve BeAttackNormalCurve1_Alpha;
    public AnimationCurve BeAttackNormalCurve1_Sacle;

    //test
    public bool IsTestBeAttackSpecialCurve;
    public AnimationCurve BeAttackSpecialCurve1_OffSetY;
    public AnimationCurve BeAttackSpecialCurve1_OffSetX;
    public AnimationCurve BeAttackSpecialCurve1_Alpha;
    public AnimationCurve BeAttackSpecialCurve1_Sacle;

    //test
    public bool IsTestEnergyShieldCurve;
    public AnimationCurve EnergyShieldCurve1_OffSetY;
    public AnimationCurve EnergyShieldCurve1_OffSetX;
    public AnimationCurve EnergyShieldCurve1_Alpha;
    public AnimationCurve EnergyShieldCurve1_Sacle;

    //各个不同用途的池,防止通用而引发错误
    private string playerPoolName = "HUDPlayer";
    private string monsterPoolName = "HUDMonster";
    private string npcPoolName = "HUDNpc";
    private string itemPoolName = "HUDItem";
    private string talkPoolName = "HUDTalk";
    private string netRolePoolName = "HUDNetRole";
    private string netPetPoolName = "HUDNetPet";
    private string expName = "HUDExp";
    private string occResName = "HUDOccRes";

    /// <summary>
    /// Holds four curves that are all sampled over the same normalized time: vertical offset,
    /// horizontal offset, alpha and scale. Because this is a struct, a copy is a separate value,
    /// and InitAttackCurve needs ref to change a field in place.
    /// </summary>
    public struct DemageFontCurve
    {
        public AnimationCurve OffSetY;
        public AnimationCurve OffSetX;
        public AnimationCurve Alpha;
        public AnimationCurve Sacle;
    }

    //伤害的颜色
    public enum DemageFontType
    {
        /// <summary>
        /// Values start at 1. Each value after the first matches one of the UIFont fields loaded in
        /// SetFontFun.
        /// </summary>
        dymaic = 1,  //单机
        gray = 2,      //白色
        red = 3,       //红色
        blue = 4,      //蓝色
        green = 5,     //绿色
        yellow = 6,    //黄色
        yellowLight = 7, //黄色亮字
        xiXue = 8,     //吸血
        fanShang = 9,  //反伤
        pet = 10, //宠物
        dot = 11,//持续伤害
        exp = 12, //经验显示
        energyShield = 13,//护盾最后一击剩余提示，还可吸收伤害值
    }

    //伤害飘字的曲线类型
    public enum DemageFontCurveType
    {
        /// <summary>
        /// These values must match the type column of DemageCurveInfo rows. InitDemageFontCurve
        /// reads rows of types 1 to 4 and 6 only, so rows of ExpCurve or None are skipped.
        /// </summary>
        AttackNormalCurve = 1,//攻击者,正常
        AttackSpecialCurve = 2,//攻击者，特殊
        BeAttackNormalCurve = 3,//被攻击者,正常
        BeAttackSpecialCurve = 4,//被攻击者，特殊
        ExpCurve = 5,//经验，一种
        EnergyShieldCurve = 6,//护盾特殊
        None = 7,
    }

    /// <summary>
    /// Runs before Start on this object, so Instance is ready before the fonts, curves and pools
    /// are built.
    /// </summary>
    public void Awake()
    {
        go = this.gameObject;
        Instance = this;
    }

    /// <summary>
    /// Clearing the statics means callers checking HUDRoot.Instance for null stop using a destroyed
    /// root. The PoolManager pools registered by name are not removed here.
    /// </summary>
    public void OnDestroy()
    {
        go = null;
        Instance = null;
    }

    /// <summary>
    /// The experience curve is built in code because InitDemageFontCurve never handles table rows
    /// of type ExpCurve. The three calls below need InfoMgr&lt;DemageCurveInfo&gt;, MiracleAtlas
    /// and MiracleResourceManager to be usable by the time Start runs.
    /// </summary>
    public void Start()
    {
        //经验的字体位置不需要注册
        ExpCurve = new DemageFontCurve();
        // Each Keyframe takes (time, value, inTangent, outTangent). The label rises 30 units by t
        // = 0.3, reaches 80 at t = 0.5 and ends 120 up at t = 1.
        ExpCurve.OffSetY = new AnimationCurve(
            new Keyframe(0f, 0f, 0f, 0f),
             new Keyframe(0.3f, 30f, 0.05f, 60f),
            new Keyframe(0.5f, 80, 0.2f, 30f),
            new Keyframe(1f, 120, 0, 0));
        // Both keys have the value 1 at t = 0 and t = 1, so the horizontal channel stays flat at 1
        // for the whole animation.
        ExpCurve.OffSetX = new AnimationCurve(
              new Keyframe(0f, 1f, 0f, 1f),
             new Keyframe(1f, 1f, 1, 1f));

        // Alpha fades in from 0 to 1 by t = 0.5, holds full opacity until t = 0.8, then fades back
        // to 0 at t = 1.
        ExpCurve.Alpha = new AnimationCurve(
            new Keyframe(0, 0, 0, 1),
            new Keyframe(0.5f, 1, 0, 0),
            new Keyframe(0.8f, 1, 0, 0),
             new Keyframe(1, 0, 0, 0));

        // Scale starts at 0.8, pops to 2 at t = 0.1, falls back to 1.2 by t = 0.3 and settles at 1
        // at t = 1.
        ExpCurve.Sacle = new AnimationCurve(
        new Keyframe(0, 0.8f, 0, 0.8f),
        new Keyframe(0.1f, 2f, 0.05f, 2f),
        new Keyframe(0.3f, 1.2f, 0.3f, 1.2f),
        new Keyframe(1f, 1f, 0, 0));


        // Curves come before fonts and prefabs. InitDemageFontCurve reads only the data table and
        // does not depend on either.
        InitDemageFontCurve();
        SetFontFun();
        SetTransformFunc();
        

    }


    //设置字体
    public void SetFontFun()
    {
        //伤害飘字
        Singleton<MiracleAtlas>.Instance.GetUIFont(
            "MircroYH",
               (bitmapFont) =>
               {
                   this.bitmapFont = bitmapFont;
               }
         );

        // Each request stores its font from its own callback, so the fields may be filled in any
        // order. A font stays unset if its callback never runs.
        Singleton<MiracleAtlas>.Instance.GetUIFont(
            "AtkFontGray",//白色字体
               (grayFont) =>
               {
                   this.grayFont = grayFont;
               }
            );

        Singleton<MiracleAtlas>.Instance.GetUIFont(
            "AtkFontRed",//红色字体
               (redFont) =>
               {
                   this.redFont = redFont;
               }
             );

        Singleton<MiracleAtlas>.Instance.GetUIFont(
            "AtkFontBlue", //蓝色字体
               (blueFont) =>
               {
                   this.blueFont = blueFont;
               }
             );

        Singleton<MiracleAtlas>.Instance.GetUIFont(
            "AtkFontGreen", //绿色字体
               (greenFont) =>
               {
                   this.greenFont = greenFont;
               }
              );

        Singleton<MiracleAtlas>.Instance.GetUIFont(
            "AtkFontYellow", //黄色字体
            (yellowFont) =>
            {
                this.yellowFont = yellowFont;
            });

        Singleton<MiracleAtlas>.Instance.GetUIFont(
            "AtkFontYellowLight", //黄色亮字
            (yellowLightFont) =>
            {
                this.yellowLightFont = yellowLightFont;
            });

        Singleton<MiracleAtlas>.Instance.GetUIFont(
          "AtkFontXiXue", //吸血字体
          (xiXueFont) =>
          {
              this.xiXueFont = xiXueFont;
          });

        Singleton<MiracleAtlas>.Instance.GetUIFont(
          "AtkFontFanShang", //反伤字体
          (fanShangFont) =>
          {
              this.fanShangFont = fanShangFont;
          });

        Singleton<MiracleAtlas>.Instance.GetUIFont(
            "AtkFontPet", //宠物伤害
            (petFont) =>
            {
                this.petFont = petFont;
            });

        Singleton<MiracleAtlas>.Instance.GetUIFont(
            "DotFont", //DOT持续伤害
            (dotFont) =>
            {
                this.dotFont = dotFont;
            });

        Singleton<MiracleAtlas>.Instance.GetUIFont(
            "AtkArtExp", //经验值
            (expFont) =>
            {
                this.expFont = expFont;
            }
         );

        Singleton<MiracleAtlas>.Instance.GetUIFont(
            "HurtOffsetFont", //护盾
            (energyShieldFont) =>
            {
                this.energyShieldFont = energyShieldFont;
            }
         );
    }

    //初始化曲线---2.0不再修正时间与数值信息
    public void InitDemageFontCurve()
    {
         // Resets all five sets to a new struct, so every channel starts null. A channel with no
         // matching table row stays null after the loop.
         AttackNormalCurve1 = new DemageFontCurve();
         AttackSpecialCurve1 = new DemageFontCurve();
         BeAttackNormalCurve1 = new DemageFontCurve();
         BeAttackSpecialCurve1 = new DemageFontCurve();
         EnergyShieldCurve1 = new DemageFontCurve();

        // One table row supplies one channel of one set. A full set needs four rows of the same
        // type, with curveID 1 to 4. If two rows share a type and a curveID, the one the
        // dictionary yields last wins.
        foreach (KeyValuePair<int, DemageCurveInfo> iter in InfoMgr<DemageCurveInfo>.Instance.InfoDic)
        {
            // type is compared as an int against the enum values. For example, a row with type 4
            // and curveID 3 becomes BeAttackSpecialCurve1.Alpha.
            switch (iter.Value.type)
            {
                // The fields are passed by ref, so InitAttackCurve writes into them and not into a
                // copy that would be thrown away.
                case (int)DemageFontCurveType.AttackNormalCurve:
                    InitAttackCurve(ref AttackNormalCurve1, iter.Value);
                    break;
                case (int)DemageFontCurveType.AttackSpecialCurve:
                    InitAttackCurve(ref AttackSpecialCurve1, iter.Value);
                    break;
                case (int)DemageFontCurveType.BeAttackNormalCurve:
                    InitAttackCurve(ref BeAttackNormalCurve1, iter.Value);
                    break;
                case (int)DemageFontCurveType.BeAttackSpecialCurve:
                    InitAttackCurve(ref BeAttackSpecialCurve1, iter.Value);
                    break;
                case (int)DemageFontCurveType.EnergyShieldCurve:
                    InitAttackCurve(ref EnergyShieldCurve1, iter.Value);
                    break;
            }
        }


        // Done after the loop, so each public test field points to the final curve object of its
        // channel. It is null if no row set that channel.
        AttackNormalCurve1_OffSetY = AttackNormalCurve1.OffSetY;
        AttackNormalCurve1_OffSetX = AttackNormalCurve1.OffSetX;
        AttackNormalCurve1_Alpha = AttackNormalCurve1.Alpha;
        AttackNormalCurve1_Sacle = AttackNormalCurve1.Sacle;

         AttackSpecialCurve1_OffSetY = AttackSpecialCurve1.OffSetY;
         AttackSpecialCurve1_OffSetX = AttackSpecialCurve1.OffSetX;
         AttackSpecialCurve1_Alpha = AttackSpecialCurve1.Alpha;
         AttackSpecialCurve1_Sacle = AttackSpecialCurve1.Sacle;

         BeAttackNormalCurve1_OffSetY = BeAttackNormalCurve1.OffSetY;
         BeAttackNormalCurve1_OffSetX = BeAttackNormalCurve1.OffSetX;
         BeAttackNormalCurve1_Alpha = BeAttackNormalCurve1.Alpha;
         BeAttackNormalCurve1_Sacle = BeAttackNormalCurve1.Sacle;

         BeAttackSpecialCurve1_OffSetY = BeAttackSpecialCurve1.OffSetY;
         BeAttackSpecialCurve1_OffSetX = BeAttackSpecialCurve1.OffSetX;
         BeAttackSpecialCurve1_Alpha = BeAttackSpecialCurve1.Alpha;
         BeAttackSpecialCurve1_Sacle = BeAttackSpecialCurve1.Sacle;

         EnergyShieldCurve1_OffSetY = EnergyShieldCurve1.OffSetY;
         EnergyShieldCurve1_OffSetX = EnergyShieldCurve1.OffSetX;
         EnergyShieldCurve1_Alpha = EnergyShieldCurve1.Alpha;
         EnergyShieldCurve1_Sacle = EnergyShieldCurve1.Sacle;
    }

        

    //初始化曲线
    public void InitAttackCurve(ref DemageFontCurve font, DemageCurveInfo info)
    {
        // curveID picks the channel: 1 is OffSetY, 2 is OffSetX, 3 is Alpha and 4 is Sacle. Any
        // other id leaves the struct unchanged.
        switch (info.curveID)
        {
            case 1:
                font.OffSetY = InitAnimationCurve(info.attrValue);
                break;
            case 2:
                font.OffSetX = InitAnimationCurve(info.attrValue);
                break;
            case 3:
                font.Alpha = InitAnimationCurve(info.attrValue);
                break;
            case 4:
                font.Sacle = InitAnimationCurve(info.attrValue);
                break;
            default:
                break;

        }

    }
    
    //初始化动画曲线
    public AnimationCurve InitAnimationCurve(string[] msg)
    {
        // Throws if msg is null, because msg.Length is read below.
        AnimationCurve curve = null;
        
        // A first pass counts the non-empty entries so the Keyframe array can be sized exactly.
        // Empty or null strings are skipped in both passes, so they never leave gaps.
        int num=0;
        for (int i = 0; i < msg.Length; ++i)
        {
            if (!string.IsNullOrEmpty(msg[i]))
            {
                num++;
            }
        }

        // When every entry is empty, num is 0 and the curve ends up with no keys.
        Keyframe[] keys = new Keyframe[num];
        int index = 0;
        for (int i = 0; i < msg.Length;++i )
        {
            if (!string.IsNullOrEmpty(msg[i]))
            {
                // Each entry needs at least five '|'-separated numeric fields. Fewer fields make
                // the indexing below throw, and text that is not a number makes Parse throw.
                string[] array = msg[i].Split('|');
                // All four values are stored scaled by 10000. For example, "5000|300000|0|20000|0"
                // becomes time 0.5, value 30, inTangent 0 and outTangent 2.
                Keyframe key = new Keyframe(float.Parse(array[0]) / 10000f, float.Parse(array[1]) / 10000f, float.Parse(array[2]) / 10000f, float.Parse(array[3]) / 10000f);
                // This is integer division, so the stored mode must be a multiple of 10000. 10000
                // gives mode 1, and any stored value below 10000 gives 0.
                key.tangentMode = int.Parse(array[4]) / 10000 ;
                keys[index++]=key;
            }
        }

        // The keys are passed in table order. AnimationCurve sorts keys by time, so rows need not
        // be written in time order.
        curve = new AnimationCurve(keys);

        return curve;
    }
    
    #region Hud资源

    //注册所有Hud资源
    public void SetTransformFunc()
    {
        //玩家
        if (null == hudRole)
        {
            // The prefab is loaded only when no transform was assigned beforehand. Its pool is
            // then created inside the callback, so SpawnerPlayerHUD returns null until that
            // callback has run.
            MiracleResourceManager.Instance.LoadUIAssetBundle(
               "hudRole",
                 MiracleEnumType.TargetType.UI,
                 typeof(GameObject), 
                 (asset) =>
                 {
                         this.hudRole = ((GameObject)asset).transform;
                         CreatePlayerPool(playerPoolName, this.hudRole);
                     

                 });
        }
        else
        {
            // An already assigned prefab gets its pool at once, during Start.
            CreatePlayerPool(playerPoolName, this.hudRole);
        }
        //怪物
        if (null == hudMonster)
        {
            // A single monster prefab backs four pools: monster, NPC, item and pet. The four are
            // created together so that the single hudMonster null check in SpawnerMonsterHUD,
            // SpawnerNpcHUD, SpawnerItemHUD and SpawnerPetHUD also means their pools exist.
            MiracleResourceManager.Instance.LoadUIAssetBundle(
                "HUDMonster",
                MiracleEnumType.TargetType.UI,
                typeof(GameObject), 
                (asset) =>
                {
                     
                         this.hudMonster = ((GameObject)asset).transform;
                         CreateMonsterPool(monsterPoolName, this.hudMonster);
                         CreateNpcPool(npcPoolName, this.hudMonster);
                         CreateItemPool(itemPoolName, this.hudMonster);
                         CreateNePetPool(netPetPoolName, this.hudMonster);
                    
                });
        }
        else
        {
            CreateMonsterPool(monsterPoolName, this.hudMonster);
            CreateNpcPool(npcPoolName, this.hudMonster);
            CreateItemPool(itemPoolName, this.hudMonster);
            CreateNePetPool(netPetPoolName, this.hudMonster);
        }
        //玩家血条
        if (null == hudRoleblood)
        {
            // The two blood-bar prefabs and the energy-shield prefab are only stored in fields. No
            // pool is made for them here.
            MiracleResourceManager.Instance.LoadUIAssetBundle(
                "HUDBlood_Player",
                MiracleEnumType.TargetType.UI,
                typeof(GameObject), 
                (asset) =>
                {
                         this.hudRoleblood = ((GameObject)asset).transform;
                

                });
        }
        //怪物血条
        if (null == hudMonsterblood)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle(
                "HUDBlood_Monster",
                MiracleEnumType.TargetType.UI,
                typeof(GameObject), 
                (asset) =>
                {
                         this.hudMonsterblood = ((GameObject)asset).transform;
                

                });
        }
        //玩家能量罩
        if (null == hudRoleEnergyShield)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle(
                "HUDHurtOffset_Player",
                MiracleEnumType.TargetType.UI,
                typeof(GameObject),
                (asset) =>
                {
                         this.hudRoleEnergyShield = ((GameObject)asset).transform;
                });
        }

        //对话HUD
        if (null == hudTalk)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle(
                "HUDTalk",
                 MiracleEnumType.TargetType.UI,
                 typeof(GameObject), 
                (asset) =>
                {
                         this.hudTalk = ((GameObject)asset).transform;
                         CreateTalkPool(talkPoolName, this.hudTalk);
                    
                });
        }
        else
        {
            CreateTalkPool(talkPoolName, this.hudTalk);
        }

        //网络Hud
        if (null == hudNetRole)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle(
              "HUDNetRole",
                MiracleEnumType.TargetType.UI,
                typeof(GameObject),
                (asset) =>
                {
                        this.hudNetRole = ((GameObject)asset).transform;
                        CreateNetRolePool(netRolePoolName, this.hudNetRole);
            
                });
        }
        else
        {
            CreateNetRolePool(netRolePoolName, this.hudNetRole);
        }
        //skullHud
        if (null == hudNetPet)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle(
                "HUDNetPet", 
                MiracleEnumType.TargetType.CELL, 
                typeof(GameObject),
                (asset) =>
                {
                });
        }
        //经验HUD
        if (null == hudExp)
        {
            // The experience label pool is filled the same way. Its preloadAmount is 0, so no
            // label is made ahead of time.
            MiracleResourceManager.Instance.LoadUIAssetBundle(
                "UILabelExp",
                MiracleEnumType.TargetType.UI,
                typeof(GameObject), 
                (asset) =>
                {
                    this.hudExp = ((GameObject)asset).transform;
                    CreateExpPool(expName, this.hudExp);
                });
        }
        else
        {
            CreateExpPool(expName, this.hudExp);
        }
        //特效救贤
        if (null == hudOccRes)
        {
            // The effect prefab gets its pool here. SpawnerOccResHUD and the CutSence branch of
            // DespawnerHud use it.
            MiracleResourceManager.Instance.LoadUIAssetBundle(
                "HUDOccRes",
                MiracleEnumType.TargetType.UI,
                typeof(GameObject), 
                (asset) =>
                {
                    this.hudOccRes = ((GameObject)asset).transform;
                    CreatOccResPool(occResName, this.hudOccRes);
                });
        }           
        else
        {
            CreatOccResPool(occResName, this.hudOccRes);
        }
    }
    #endregion


    #region 各种类型的池
    //创建玩家池
    public void CreatePlayerPool(string poolName, Transform spawTrans)
    {
        // A null prefab leaves poolPlayer unchanged, so it stays null if it was never set.
        if (null == spawTrans)
        {
            return;
        }

        // A pool name is registered in PoolManager only once. A later call, or a new HUDRoot in a
        // scene, reuses the existing pool and adds the prefab to it.
        if (!PoolManager.Pools.ContainsKey(poolName))
        {
            // A new pool's group is placed under this HUD root at the local origin, so spawned
            // widgets inherit the root's transform.
            this.poolPlayer = PoolManager.Pools.Create(poolName);
            this.poolPlayer.group.parent = this.transform;
            this.poolPlayer.group.localPosition = Vector3.zero;
            this.poolPlayer.group.localRotation = Quaternion.identity;
            this.poolPlayer.transform.localScale = Vector3.one;
        }
        else
        {
            this.poolPlayer = PoolManager.Pools[poolName];
        }

        // Five instances are created up front. With culling on, once the total goes above five,
        // despawned extras are destroyed, checked every 10 seconds. For example, eight instances
        // with two active are cut back toward five.
        PrefabPool pFST = new PrefabPool(spawTrans);
        pFST.preloadAmount = 5;
        pFST.cullDespawned = true;
        pFST.cullAbove = 5;
        pFST.cullDelay = 10;
        this.poolPlayer.CreatePrefabPool(pFST);
    }

    //创建怪物池
    public void CreateMonsterPool(string poolName, Transform spawTrans)
    {
        if (null == spawTrans)
        {
            return;
        }

        if (!PoolManager.Pools.ContainsKey(poolName))
        {
            // Same steps as the player pool, but the group is placed with world position and
            // rotation instead of local ones.
            this.poolMonster = PoolManager.Pools.Create(poolName);
            this.poolMonster.group.parent = this.transform;
            this.poolMonster.group.position = Vector3.zero;
            this.poolMonster.group.rotation = Quaternion.identity;
            this.poolMonster.transform.localScale = Vector3.one;
        }
        else
        {
            this.poolMonster = PoolManager.Pools[poolName];
        }

        PrefabPool pFST = new PrefabPool(spawTrans);
        pFST.preloadAmount = 5;
        pFST.cullDespawned = true;
        pFST.cullAbove = 5;
        pFST.cullDelay = 10;
        this.poolMonster.CreatePrefabPool(pFST);
    }

    //创建NPC池
    public void CreateNpcPool(string poolName, Transform spawTrans)
    {
        if (null == spawTrans)
        {
            return;
        }

        if (!PoolManager.Pools.ContainsKey(poolName))
        {
            this.poolNpc = PoolManager.Pools.Create(poolName);
            this.poolNpc.group.parent = this.transform;
            this.poolNpc.group.position = Vector3.zero;
            this.poolNpc.group.rotation = Quaternion.identity;
            this.poolNpc.transform.localScale = Vector3.one;
        }
        else
        {
            this.poolNpc = PoolManager.Pools[poolName];
        }

        PrefabPool pFST = new PrefabPool(spawTrans);
        pFST.preloadAmount = 5;
        pFST.cullDespawned = true;
        pFST.cullAbove = 5;
        pFST.cullDelay = 10;
        this.poolNpc.CreatePrefabPool(pFST);
    }

    //创建道具池
    public void CreateItemPool(string poolName, Transform spawTrans)
    {
        if (null == spawTrans)
        {
            return;
        }

        if (!PoolManager.Pools.ContainsKey(poolName))
        {
            // Items keep at most one spare instance: one is preloaded and culling trims despawned
            // extras above one every 5 seconds.
            this.poolItem = PoolManager.Pools.Create(poolName);
            this.poolItem.group.parent = this.transform;
            this.poolItem.group.position = Vector3.zero;
            this.poolItem.group.rotation = Quaternion.identity;
            this.poolItem.transform.localScale = Vector3.one;
        }
        else
        {
            this.poolItem = PoolManager.Pools[poolName];
        }

        PrefabPool pFST = new PrefabPool(spawTrans);
        pFST.preloadAmount = 1;
        pFST.cullDespawned = true;
        pFST.cullAbove = 1;
        pFST.cullDelay = 5;
        this.poolItem.CreatePrefabPool(pFST);
    }

    //创建对话池
    public void CreateTalkPool(string poolName, Transform spawTrans)
    {
        if (null == spawTrans)
        {
            return;
        }

        if (!PoolManager.Pools.ContainsKey(poolName))
        {
            // This overload passes this HUD root's GameObject as the pool's owner, where the
            // player, monster, NPC, item, pet and effect pools use the one-argument Create.
            this.poolTalk = PoolManager.Pools.Create(poolName,this.gameObject);
            this.poolTalk.group.parent = this.transform;
            this.poolTalk.group.position = Vector3.zero;
            this.poolTalk.group.rotation = Quaternion.identity;
            this.poolTalk.transform.localScale = Vector3.one;
        }
        else
        {
            this.poolTalk = PoolManager.Pools[poolName];
        }

        PrefabPool pFST = new PrefabPool(spawTrans);
        pFST.preloadAmount = 1;
        pFST.cullDespawned = true;
        pFST.cullAbove = 1;
        pFST.cullDelay = 5;
        this.poolTalk.CreatePrefabPool(pFST);
    }

    //创建组队
    public void CreateNetRolePool(string poolName ,Transform spawTrans)
    {
        if (null == spawTrans)
        {
            return;
        }

        if (!PoolManager.Pools.ContainsKey(poolName))
        {
            // Also created with this HUD root's GameObject as owner. It uses the same one-instance
            // preload and culling limits as the talk pool.
            this.poolNetRole = PoolManager.Pools.Create(poolName, this.gameObject);
            this.poolNetRole.group.parent = this.transform;
            this.poolNetRole.group.position = Vector3.zero;
            this.poolNetRole.group.rotation = Quaternion.identity;
            this.poolNetRole.transform.localScale = Vector3.one;
        }
        else
        {
            this.poolNetRole = PoolManager.Pools[poolName];
        }

        PrefabPool pFST = new PrefabPool(spawTrans);
        pFST.preloadAmount = 1;
        pFST.cullDespawned = true;
        pFST.cullAbove = 1;
        pFST.cullDelay = 5;
        this.poolNetRole.CreatePrefabPool(pFST);
    }

    //创建相关骷髅头
    public void CreateNePetPool(string poolName, Transform spawTrans)
    {
        if (null == spawTrans)
        {
            return;
        }

        if (!PoolManager.Pools.ContainsKey(poolName))
        {
            // This pool holds instances of the monster prefab for pets. DespawnerHud sends both
            // Pet and Sprite targets back here.
            this.poolNetPet = PoolManager.Pools.Create(poolName);
            this.poolNetPet.group.parent = this.transform;
            this.poolNetPet.group.position = Vector3.zero;
            this.poolNetPet.group.rotation = Quaternion.identity;
            this.poolNetPet.transform.localScale = Vector3.one;
        }
        else
        {
            this.poolNetPet = PoolManager.Pools[poolName];
        }

        PrefabPool pFST = new PrefabPool(spawTrans);
        pFST.preloadAmount = 1;
        pFST.cullDespawned = true;
        pFST.cullAbove = 1;
        pFST.cullDelay = 5;
        this.poolNetPet.CreatePrefabPool(pFST);
    }

    //创建经验显示池
    public void CreateExpPool(string poolName, Transform spawTrans)
    {
        if (null == spawTrans)
        {
            return;
        }

        if (!PoolManager.Pools.ContainsKey(poolName))
        {
            // Created with this GameObject as owner. Culling trims despawned extras above one
            // every 5 seconds, so repeated labels do not pile up.
            this.poolExp = PoolManager.Pools.Create(poolName, this.gameObject);
            this.poolExp.group.parent = this.transform;
            this.poolExp.group.position = Vector3.zero;
            this.poolExp.group.rotation = Quaternion.identity;
            this.poolExp.transform.localScale = Vector3.one;
        }
        else
        {
            this.poolExp = PoolManager.Pools[poolName];
        }

        PrefabPool pFST = new PrefabPool(spawTrans);
        pFST.preloadAmount = 0;
        pFST.cullDespawned = true;
        pFST.cullAbove = 1;
        pFST.cullDelay = 5;
        this.poolExp.CreatePrefabPool(pFST);
    }

    //创建特效显示池
    public void CreatOccResPool(string poolName, Transform spawTrans)
    {
        if (null == spawTrans)
        {
            return;
        }

        if (!PoolManager.Pools.ContainsKey(poolName))
        {
            this.poolOccRes = PoolManager.Pools.Create(poolName);
            this.poolOccRes.group.parent = this.transform;
            this.poolOccRes.group.position = Vector3.zero;
            this.poolOccRes.group.rotation = Quaternion.identity;
            this.poolOccRes.transform.localScale = Vector3.one;
        }
        else
        {
            this.poolOccRes = PoolManager.Pools[poolName];
        }

        PrefabPool pFST = new PrefabPool(spawTrans);
        // Five instances are preloaded, but despawned extras are culled down toward two every 5
        // seconds. The preload size is therefore above the cull limit.
        pFST.preloadAmount = 5;
        pFST.cullDespawned = true;
        pFST.cullAbove = 2;
        pFST.cullDelay = 5;
        this.poolOccRes.CreatePrefabPool(pFST);
    }
    #endregion


    //所有的池全部都收回
    public void DespawnerAll()
    {
        // Each pool is null-checked because a pool exists only after its prefab has loaded. This
        // method can therefore run at any time after Awake. The MiracleData id dictionaries are
        // not cleared here.
        if (null != this.poolMonster)
        {
            this.poolMonster.DespawnAll();
        }

        if (null != this.poolPlayer)
        {
            this.poolPlayer.DespawnAll();
        }

        if (null != this.poolNpc)
        {
            this.poolNpc.DespawnAll();
        }

        if (null != this.poolItem)
        {
            this.poolItem.DespawnAll();
        }

        if (null != this.poolTalk)
        {
            this.poolTalk.DespawnAll();

        }

        if (null != this.poolNetRole)
        {

            this.poolNetRole.DespawnAll();
        }

        if (null != this.poolNetPet)
        {

            this.poolNetPet.DespawnAll();
        }

        if (null != this.poolOccRes)
        {

            this.poolOccRes.DespawnAll();
        }

        if (null != this.poolExp)
        {
            this.poolExp.DespawnAll();
        }

    }

    #region 生成实体
    //生成玩家HUD实体
    public Transform SpawnerPlayerHUD(ulong id)
    {
        // Returns null while the prefab is missing. Once hudRole is set, poolPlayer is set too,
        // since the pool is created in the same step.
        if (null != this.hudRole)
        {
            Transform tmpTrans;
            // One HUD per id: a cached transform is returned as it is, without spawning again or
            // resetting its scale.
            if (Singleton<MiracleData>.Instance.playerHud.ContainsKey(id))
            {
                tmpTrans = Singleton<MiracleData>.Instance.playerHud[id];
            }
            else
            {
                // Scale is forced to one after the spawn, and the new transform is cached under
                // the id for the next calls.
                tmpTrans = this.poolPlayer.Spawn(this.hudRole);
                tmpTrans.localScale = Vector3.one;
                Singleton<MiracleData>.Instance.playerHud.Add(id, tmpTrans);
            }

            //如果为玩家自己，则开启grid
            if (id == Singleton<MiracleHero>.Instance.onLineRoleID && tmpTrans)
            {
                // FindChild looks only at direct children by name, so the player prefab must have
                // a child called "Grid".
                Transform tmpChild = tmpTrans.FindChild("Grid");
                tmpChild.gameObject.SetActive(true);
            }

            return tmpTrans;
        }
        return null;
    }

    //生成组队HUD实体
    public Transform SpawnerNetRoleHUD(ulong id)
    {
        // Party HUDs use the same spawn-or-reuse rule, keyed by a ulong id in netRoleHud.
        if(null!=this.hudNetRole)
        {
            Transform tmpTrans;
            if (Singleton<MiracleData>.Instance.netRoleHud.ContainsKey(id))
            {
                tmpTrans = Singleton<MiracleData>.Instance.netRoleHud[id];
            }
            else
            {
                tmpTrans = this.poolNetRole.Spawn(this.hudNetRole);
                tmpTrans.localScale = Vector3.one;
                Singleton<MiracleData>.Instance.netRoleHud.Add(id, tmpTrans);
            }
            // Runs for new and cached instances alike, so every call resets the widget's
            // localPosition to x = 5000.
            tmpTrans.localPosition = new Vector3(5000, 0, 0);
            return tmpTrans;
        }

        return null;
    }

    //生成怪物HUD实体
    public Transform SpawnerMonsterHUD(uint id)
    {
        // Monster HUDs are keyed by a uint id, and a repeated id returns the cached transform.
        if (null != this.hudMonster)
        {
            Transform tmpTrans;
            if (Singleton<MiracleData>.Instance.monsterHud.ContainsKey(id))
            {
                tmpTrans = Singleton<MiracleData>.Instance.monsterHud[id];
            }
            else
            {
                tmpTrans = this.poolMonster.Spawn(this.hudMonster);
                tmpTrans.localScale = Vector3.one;
                Singleton<MiracleData>.Instance.monsterHud.Add(id, tmpTrans);
            }

            return tmpTrans;
        }

        return null;
    }

    //生成NpcHUD实体
    public Transform SpawnerNpcHUD(uint id)
    {
        // The NPC HUD uses the monster prefab but spawns from poolNpc, so it must be despawned
        // with TargetType.NPC.
        if (null != this.hudMonster)
        {
            Transform tmpTrans;
            if (Singleton<MiracleData>.Instance.npcHud.ContainsKey(id))
            {
                tmpTrans = Singleton<MiracleData>.Instance.npcHud[id];
            }
            else
            {
                tmpTrans = this.poolNpc.Spawn(this.hudMonster);
                tmpTrans.localScale = Vector3.one;
                Singleton<MiracleData>.Instance.npcHud.Add(id, tmpTrans);
            }

            return tmpTrans;
        }

        return null;

    }

    //生成PetHUD实体
    public Transform SpawnerPetHUD(ulong id)
    {
        // Pet HUDs also use the monster prefab and are tracked by a ulong id in petHud. They spawn
        // from poolNetPet.
        if (null != this.hudMonster)
        {
            Transform tmpTrans;
            if (Singleton<MiracleData>.Instance.petHud.ContainsKey(id))
            {
                tmpTrans = Singleton<MiracleData>.Instance.petHud[id];
            }
            else
            {
                tmpTrans = this.poolNetPet.Spawn(this.hudMonster);
                tmpTrans.localScale = Vector3.one;
                Singleton<MiracleData>.Instance.petHud.Add(id, tmpTrans);
            }

            return tmpTrans;
        }

        return null;

    }

    //生成道具HUD实体
    public Transform SpawnerItemHUD(uint id)
    {
        // Item HUDs use the monster prefab and spawn from poolItem, which keeps only one spare
        // instance.
        if (null != this.hudMonster)
        {
            Transform tmpTrans;
            if (Singleton<MiracleData>.Instance.itemHud.ContainsKey(id))
            {
                tmpTrans = Singleton<MiracleData>.Instance.itemHud[id];
            }
            else
            {
                tmpTrans = this.poolItem.Spawn(this.hudMonster);
                tmpTrans.localScale = Vector3.one;
                Singleton<MiracleData>.Instance.itemHud.Add(id, tmpTrans);
            }

            return tmpTrans;
        }
        return null;
    }

    //生成对话HUD实体
    public Transform SpawnerTalkHUD(uint id)
    {
        // Talk bubbles are spawned at the origin with no rotation and then cached by id, so each
        // speaker keeps one bubble.
        if (null != this.hudTalk)
        {
            Transform tmpTrans;
            if (Singleton<MiracleData>.Instance.talkHud.ContainsKey(id))
            {
                tmpTrans = Singleton<MiracleData>.Instance.talkHud[id];

            }
            else
            {
                tmpTrans = this.poolTalk.Spawn(this.hudTalk, Vector3.zero, Quaternion.identity);
                tmpTrans.localScale = Vector3.one;
                Singleton<MiracleData>.Instance.talkHud.Add(id, tmpTrans);
            }
            return tmpTrans;

        }
        return null;
            
    }

    //生成特效实体HUD
    public Transform SpawnerOccResHUD(uint id)
    {
        // Effect HUDs use the same reuse-by-id rule and are spawned at the origin from poolOccRes.
        if (null != this.hudOccRes)
        {
            Transform tmpTrans;
            if (Singleton<MiracleData>.Instance.occResHud.ContainsKey(id))
            {
                tmpTrans = Singleton<MiracleData>.Instance.occResHud[id];

            }
            else
            {
                tmpTrans = this.poolOccRes.Spawn(this.hudOccRes, Vector3.zero, Quaternion.identity);
                tmpTrans.localScale = Vector3.one;
                Singleton<MiracleData>.Instance.occResHud.Add(id, tmpTrans);
            }
            return tmpTrans;

        }
        return null;

    }

    #endregion

    #region 回收各种类型HUD

    //回收实体
    public void DespawnerHud(Transform instance, MiracleEnumType.TargetType tType)
    {
        // A null instance is ignored. A TargetType with no branch below also does nothing.
        if (null == instance)
        {
            return;
        }

        // The chosen pool must already exist, or the Despawn call throws. The MiracleData
        // dictionaries that the Spawner methods fill are not changed here.
        if (tType == MiracleEnumType.TargetType.ROLE)
        {
            this.poolPlayer.Despawn(instance);
            return;
        }
        else if (tType == MiracleEnumType.TargetType.MONSTER)
        {
            this.poolMonster.Despawn(instance);
            return;
        }
        else if (tType == MiracleEnumType.TargetType.NPC)
        {
            this.poolNpc.Despawn(instance);
            return;
        }
        else if (tType == MiracleEnumType.TargetType.Item)
        {
            this.poolItem.Despawn(instance);
            return;
        }
        else if (tType == MiracleEnumType.TargetType.Talk)
        {
            this.poolTalk.Despawn(instance);
            return;
        }
        else if (tType == MiracleEnumType.TargetType.NetRole)
        {
            this.poolNetRole.Despawn(instance);
            return;
        }
        else if (tType == MiracleEnumType.TargetType.Pet)
        {
            // Both Pet and Sprite targets go back to poolNetPet, the pool that SpawnerPetHUD
            // spawns from.
            this.poolNetPet.Despawn(instance);
            return;
        }
        else if (tType == MiracleEnumType.TargetType.Sprite)
        {
            this.poolNetPet.Despawn(instance);
            return;
        }
        else if (tType == MiracleEnumType.TargetType.CutSence)
        {
            // CutSence targets go back to poolOccRes, the pool that SpawnerOccResHUD uses.
            this.poolOccRes.Despawn(instance);
            return;
        }
    }
    #endregion
}
