/*
 * Builds a two-level menu panel that suggests ways for the hero to grow stronger, and shows either
 * scored progress bars or star-rated activity items for the chosen entry. Awake starts four
 * asynchronous prefab loads and caches scene references. OnEnable picks the reference-power row
 * for the hero's level, shows a letter grade and collects menu names from the target-type table.
 * ShowPanle relies on those names and runs a coroutine that waits for every prefab, builds the
 * left menu and auto-selects its first entry. Clicking an entry clears the right grid and refills
 * it from the resource-source table, filtered by unlock checks; buttons, decoration lists and
 * selection fields share sibling indices and must be rebuilt together.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using Proto;
using UnityEngine;

public class MiracleUIStronger : MonoBehaviour 
{
    #region 定义

    /// <summary>
    /// Values are implicit and sequential from UI_None = 0, and they are compared against the
    /// integer playType read from the resource-source table. The range comments (1~9, 10~12 and so
    /// on) match these counted values. Inserting or removing a member anywhere except at the end
    /// shifts every later value and breaks that mapping.
    /// </summary>
    public enum LinkUIType:byte
    {
        UI_None = 0,

        //商店 1~9
        UI_ShopTake,//获取
        Ui_ShopMagic,//道具
        UI_ShopScore,//积分
        UI_ShopAllien,//联盟商店
        UI_AllienBuild,//联盟商店捐献
        UI_MallGem,//钥魔石
        UI_MallCrystal,//钻石
        UI_TradeLine,//交易专栏
        UI_AuctionHouse,//拍卖行

        //我要宝箱 10~12
        UI_AllienDonate,//联盟宝箱
        UI_MiracleTreasureBox,//打造宝箱
        UI_AllienTreasureBox,//联盟祈愿

        //日常单人 13 - 17
        UI_DailyPandoraHoe,//潘多拉魔盒
        UI_DailyPandoraBox,//潘多拉魔盒发出启示
        UI_WildLittleMonster,
        UI_WildBigMonster,
        UI_WildBoss,

        //日常组队 18 - 19
        UI_DailyOldBattleField,//古战场
        UI_DailyDragonTown,//屠龙战场

        //我要任务 20 - 22
        UI_TaskMain,//主线任务
        UI_TaskSub,//支线任务
        UI_TaskReward,//答题赏金

        //无尽沙漠副本 23 - 24
        UI_InstanceCopyA,//无尽沙漠
        UI_InstanceCopyB,//戒指

        //日常组队 25 - 32
        UI_DailyExpCopy,//经验副本
        UI_DailyClimbTower,//勇者回归
        UI_DailyArena,//竞技场
        UI_DailyDemonSquare,//恶魔广场
        UI_DailyCastal,//血色城堡 
        UI_DailyRedFot,//啦德猎杀
        UI_DailyKanterLu,//西岗F峡谷魔龙
        UI_DailyTeamBoss,//组队BOSS

        // 33 - 38
        UI_GoldenCastle,//黄金城堡
        UI_DailyWarOfStrongest,//顶峰对决
        UI_DailyCaptivityIsland,//沉没神殿
        UI_DailyKd,//昆档古迹
        UI_DailyAllienTask,//联盟任务
        UI_DailyAllineCaravan,//联盟商队

        UI_DailyAllineGuidTower,//联盟导师塔
        UI_DailyGradWill,//英雄伐道

        //世界  41
        UI_WorldBoss,//世界BOSS

        //我要外观 42 - 44
        UI_PetAtlas,//图鉴
        UI_Synthesis,//合成
        UI_DragonTown,//世界屠龙

        //80级途径
        UI_TianJiangShenJu,//COPY_23
        UI_MoLongTaoFa,//COPY_24

        //我要强化 47 - 53
        UI_Forging,//装备熔炼
        UI_Enhance,//装备强化
        UI_Role,//战阶
        UI_Partner,//伙伴
        UI_Hourse,//坐骑
        UI_Pet,//宠物
        UI_Sprite,//精灵

        //我要属性 54 - 57
        UI_EnHance,//强化
        UI_Append,//附加
        UI_Wings,//天翼
        UI_Title,

        //我要技能 58 - 59
        UI_WeaponBuild,//武器进化
        UI_Armor,//雕甲印


        //我要活动 60 - 62
        UI_AlliceValult,
        UI_Turntable,//大富翁
        UI_GemMount,//打开大富翁

        //玩法 63 - 68
        UI_MulExpHung,//双倍挂机
        UI_HorseShop,//坐骑商店
        UI_ManorWar,//领地战
        UI_HonorArena,//荣誉竞技场
        UI_PhantomTample,//幻魔神殿
        UI_PlayerRelife,//转
        UI_Hallow,//圣器
        UI_MonsterAltas,//怪物图鉴
        UI_WingofGod,//神翼
        UI_PlayerEnergyShield,//星盾进化
        UI_HoreseEquip,//翅膀装备合成

        //每日
        UI_ActiveBoss,//每日活动炎魔BOSS
        Ui_Archievement,//成就
        UI_RuneBuild, //符石
        UI_MagicBook, //玛雅之书
        UI_RuneShop,   //玛雅商店
    }

    /// <summary>
    /// Selects the kind of right-hand item: TypeExp builds a progress-bar item with
    /// UIStrongItemExp, and TypeStar builds a star-rated item with UIStrongItemStar.
    /// </summary>
    public enum TargetType : byte
    {
        None = 0,
        TypeExp,
        TypeStar,
        Other
    }
    #endregion

    #region 成员

    private const int ExpBarWideth = 736;

    //图片、成员
    public GameObject btn_close;
    /// <summary>
    /// Prefab for level-1 menu buttons, assigned by an asynchronous load callback in Awake;
    /// InistialLeftTableBtn waits until it and the other three prefabs are non-null.
    /// </summary>
    private GameObject strongerBtn;
    private GameObject strongerItem;
    /// <summary>
    /// Public, but Awake overwrites it with the asynchronously loaded prefab, and
    /// CreateList/CreateExpList reload it if it is still null.
    /// </summary>
    public GameObject uiStrongItemStar;
    public GameObject uiStrongItemExp;
    public UIScrollView scrollView;
    public GameObject table;
    public Transform Grid;
    public UILabel MyBattleFightAbility;
    public UILabel RecomentFightAbility;
    public UISprite EvaluateValue;
    public UISprite EvaluateValue1;
    public UISprite EvaluateValue2;
    /// <summary>
    /// Sprite names indexed by grade: 0 is B, 1 is A and 2 is S, filled in Awake and read by
    /// GetEvaluateLevel.
    /// </summary>
    public string[] evaluateValuate;
    public int strongerBtnNum = 3;
    public int strongerItemNum = 2;
    /// <summary>
    /// Four localized descriptions, one for each progress band in GetExpDesc, filled in
    /// InitComponment from language ids 1016 to 1019.
    /// </summary>
    private string[] saturation = new string[4];
    /// <summary>
    /// Localized name of the level-1 entry that InistialLeftTableBtn moves to the top of the menu.
    /// </summary>
    private string IwantPowerTxt = "";

    /// <summary>
    /// Holds the "Item" child of the selected level-1 button, not the button root, so its parent is
    /// the button and its sibling index addresses desc_1/desc_2.
    /// </summary>
    private GameObject lastSelectBtn;
    /// <summary>
    /// The level-2 button whose "GameObject" highlight child is currently shown; it is hidden again
    /// on the next level-1 or level-2 click.
    /// </summary>
    private GameObject lv2LastSelect;
    private TargetType activeType = TargetType.None;
    private bool isSelect = false;

    /// <summary>
    /// Set only by the first instance to run Awake; later instances leave it pointing at the first.
    /// </summary>
    public static MiracleUIStronger Instance;

    Dictionary<int, TargetTypeInfo> TargetTypeInfoDic = new Dictionary<int, TargetTypeInfo>();
    Dictionary<int, ResourcesGetInfo> ResourcesGetInfoDic = new Dictionary<int, ResourcesGetInfo>();

    //評價
    List<string> typeidLv1Name = new List<string>();
    /// <summary>
    /// Level-2 names keyed by the TargetTypeInfo key; each key is added once per ReadPowerGetInfo
    /// call because the dictionary is cleared first. The level-1 list above keeps duplicates until
    /// InistialLeftTableBtn applies Distinct.
    /// </summary>
    Dictionary<int, string> typeidLv2Name = new Dictionary<int, string>();
    /// <summary>
    /// The PowerGetInfo row for the hero's level, chosen in ReadPowerGetInfo. Its refPower and
    /// per-metric reference values are the denominators of every ratio on this panel.
    /// </summary>
    PowerGetInfo targetPowerInfo = new PowerGetInfo();
    public float myWingPower = 0f;
    #endregion

    #region 事件

    /// <summary>
    /// Runs before OnEnable in Unity, so the labels and tables cached here are ready when OnEnable
    /// reads the battle point.
    /// </summary>
    public void Awake()
    {
        // The four loads complete asynchronously, possibly after Awake returns, so nothing here
        // may use the prefabs directly; consumers either wait for them or reload them.
        MiracleResourceManager.Instance.LoadUIAssetBundle(
        "UI_CommonLeftParBtn", MiracleEnumType.TargetType.CELL, typeof(GameObject),
        (asset) =>
        {
            strongerBtn = asset as GameObject;
        });

        MiracleResourceManager.Instance.LoadUIAssetBundle(
       "UI_CommonLeftSubBtn", MiracleEnumType.TargetType.CELL, typeof(GameObject),
       (asset) =>
       {
           strongerItem = asset as GameObject;
       });

        MiracleResourceManager.Instance.LoadUIAssetBundle(
       "UIStrongItemStar", MiracleEnumType.TargetType.CELL, typeof(GameObject),
       (asset) =>
       {
           uiStrongItemStar = asset as GameObject;
       });

        MiracleResourceManager.Instance.LoadUIAssetBundle(
       "UIStrongItemExp", MiracleEnumType.TargetType.CELL, typeof(GameObject),
       (asset) =>
       {
           uiStrongItemExp = asset as GameObject;
       });

        // Keeps the first instance as the static reference instead of replacing it.
        if (MiracleUIStronger.Instance == null)
        {
            MiracleUIStronger.Instance = this;
        }

        // Must run before OnEnable, which writes to MyBattleFightAbility and reads the cached
        // tables.
        InitComponment();

        // Index order matters: GetEvaluateLevel maps low ratios to index 0 and high ratios to
        // index 2.
        evaluateValuate = new string[3];

        evaluateValuate[0] = "UI_Letter_B";
        evaluateValuate[1] = "UI_Letter_A";
        evaluateValuate[2] = "UI_Letter_S";

        // Same language entry that OnBtnClick compares against to decide whether a level-1 entry
        // shows the scored list.
        IwantPowerTxt = InfoMgr<LanguageInfo>.Instance.GetInfo(440010001).cn;
    }

    /// <summary>
    /// Guards InitComponment so Awake and every ShowPanle call can invoke it, while the lookups and
    /// table reads happen once.
    /// </summary>
    private bool isInit = false;

    /// <summary>
    /// Caches child references by fixed hierarchy paths and snapshots the TargetTypeInfo and
    /// ResourcesGetInfo tables. Renaming a child in the panel hierarchy breaks the matching
    /// FindChild call here.
    /// </summary>
    public void InitComponment()
    {
        if (isInit == true)
        {
            return;
        }

        isInit = true;

        // FindChild returns null for a missing path, so reading .gameObject or calling
        // GetComponent on it throws a NullReferenceException.
        btn_close = transform.FindChild("MainBG/BtnClose").gameObject;

        scrollView = transform.FindChild("MainUI/LeftPanel").GetComponent<UIScrollView>();
        table = transform.FindChild("MainUI/LeftPanel/Table").gameObject;

        Grid = transform.FindChild("MainUI/RightPanel/Scroll View/Grid");

        MyBattleFightAbility = transform.FindChild("MainBG/ChildBG/PersonalInfo/MyCombat/Label_Num").GetComponent<UILabel>();
        RecomentFightAbility = transform.FindChild("MainBG/ChildBG/PersonalInfo/Recommend/Label_Num").GetComponent<UILabel>();
        EvaluateValue = transform.FindChild("MainBG/ChildBG/PersonalInfo/Evaluation/UI_Evaluation").GetComponent<UISprite>();
        EvaluateValue1 = transform.FindChild("MainBG/ChildBG/PersonalInfo/Evaluation/UI_Evaluation1").GetComponent<UISprite>();
        EvaluateValue2 = transform.FindChild("MainBG/ChildBG/PersonalInfo/Evaluation/UI_Evaluation2").GetComponent<UISprite>();
        lab_tips = transform.FindChild("MainBG/ChildBG/tips").GetComponent<UILabel>();

        // These assignments replace the empty dictionaries created at the field declarations with
        // the loaded tables.
        TargetTypeInfoDic = InfoMgr<TargetTypeInfo>.Instance.InfoDic;
        ResourcesGetInfoDic = InfoMgr<ResourcesGetInfo>.Instance.InfoDic;

        // Fills saturation[0..3] from consecutive language ids; GetExpDesc indexes exactly these
        // four slots.
        for (int i = 0; i < 4; i++)
        {
            saturation[i] = InfoMgr<LanguageInfo>.Instance.GetInfo(1016 + i).cn;
        }
    }

    // Use this for initialization
    public void Start()
    {
        // Start runs after Awake, so btn_close has already been found by InitComponment.
        UIEventListener.Get(btn_close).onClick = OnClosePanel;
    }

    public void OnEnable()
    {
        //MyBattleFightAbility
        MyBattleFightAbility.text = Singleton<MiracleHero>.Instance.OnLineHeroRole.battlepoint.ToString();
        // Reruns each time the panel is enabled, so the recommended power, grade and menu names
        // follow the hero's current level and battle point.
        ReadPowerGetInfo();
    }

    /// <summary>
    /// Picks the reference row for the hero's level, shows the grade for battle point divided by
    /// refPower, and rebuilds the level-1 and level-2 name collections from TargetTypeInfoDic.
    /// </summary>
    public void ReadPowerGetInfo()
    {
        typeidLv1Name.Clear();
        typeidLv2Name.Clear();

        // Relies on the table enumerating in ascending level order. It keeps the last row whose
        // level is at or below the hero's and stops at the first higher one. Example: rows at
        // levels 1, 50 and 100 with the hero at level 70 select the level-50 row and stop at 100.
        foreach (var power in InfoMgr<PowerGetInfo>.Instance.InfoDic)
        {
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.level >= power.Value.level)
            {
                targetPowerInfo = power.Value;
            }
            else
            {
                // If the very first row is already above the hero's level, no row is assigned and
                // targetPowerInfo keeps its previous value, which on first use is a default
                // PowerGetInfo.
                break;
            }
        }

        RecomentFightAbility.text = targetPowerInfo.refPower.ToString();
        // The cast to float makes this a floating-point division. Example: battle point 4000
        // against refPower 10000 gives 0.4, which is grade A.
        GetEvaluateLevel((float)Singleton<MiracleHero>.Instance.OnLineHeroRole.battlepoint / targetPowerInfo.refPower);

        // Adds one level-1 name per row, so rows sharing a level-1 label produce duplicates here;
        // InistialLeftTableBtn removes them later.
        foreach (var v in TargetTypeInfoDic)
        {
            typeidLv1Name.Add(Singleton<MiracleLanguageManager>.Instance.GetText(v.Value.lv1NameLanID));
            typeidLv2Name.Add(v.Key, Singleton<MiracleLanguageManager>.Instance.GetText(v.Value.lv2NameLanID));
        }
    }

    /// <summary>
    /// Maps a ratio to a grade sprite plus up to two extra sprites: below 0.3 is B, 0.3 to 0.5 is
    /// A, 0.5 to 0.8 is S, 0.8 to 0.95 is S with one extra, and anything else is S with two extras.
    /// </summary>
    public void GetEvaluateLevel(float percent)
    {
        EvaluateValue1.gameObject.SetActive(false);
        EvaluateValue2.gameObject.SetActive(false);

        // Both extra sprites are hidden above, so each branch only needs to switch on the ones it
        // uses.
        if (percent < 0.3f)
        {
            EvaluateValue.spriteName = evaluateValuate[0];
        }
        else if (percent >= 0.3f && percent < 0.5f)
        {
            EvaluateValue.spriteName = evaluateValuate[1];
        }
        else if (percent >= 0.5f && percent < 0.8f)
        {
            EvaluateValue.spriteName = evaluateValuate[2];
        }
        else if (percent >= 0.8f && percent < 0.95f)
        {
            // Example: a ratio of 0.9 lands here and shows S with EvaluateValue1 only.
            EvaluateValue.spriteName = evaluateValuate[2];
            EvaluateValue1.gameObject.SetActive(true);
        }
        else
        {
            // Reached for 0.95 and above, including ratios greater than 1, and also for NaN,
            // because every comparison above is false for NaN.
            EvaluateValue.spriteName = evaluateValuate[2];
            EvaluateValue1.gameObject.SetActive(true);
            EvaluateValue2.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Returns the saturation text for a ratio in four bands: below 0.3, 0.3 to 0.5, 0.5 to 0.8,
    /// and 0.8 to 1 inclusive. CreateRightActiveList clamps its ratio to [0, 1] before calling.
    /// </summary>
    public string GetExpDesc(float percent)
    {
        if (percent < 0.3f)
        {
            return saturation[0];
        }
        else if (percent >= 0.3f && percent < 0.5f)
        {
            return saturation[1];
        }
        else if (percent >= 0.5f && percent < 0.8f)
        {
            return saturation[2];
        }
        else if (percent >= 0.8f && percent <= 1f)
        {
            return saturation[3];
        }

        // Only ratios above 1, or NaN, get here and receive an empty description.
        return "";
    }

    /// <summary>
    /// Rebuilds the left menu and clears the right grid. The flag argument is not read.
    /// </summary>
    public void ShowPanle(bool flag)
    {
        InitComponment();

        // Clearing desc_1/desc_2 together with the table children keeps the decoration lists
        // index-aligned with the buttons that InistialLeftTableBtn recreates.
        if (table.transform.childCount > 0)
        {
            Singleton<ToolHelper>.Instance.DestroyTransChilds(table.transform);
            Singleton<ToolHelper>.Instance.DestroyTransChilds(Grid.transform);
            desc_1.Clear();
            desc_2.Clear();
        }

        // Building runs as a coroutine because it must wait for the prefabs loaded asynchronously
        // in Awake.
        StartCoroutine(InistialLeftTableBtn());
    }

    /// <summary>
    /// Closing goes through the UI manager by panel type instead of deactivating this object
    /// directly.
    /// </summary>
    public void OnClosePanel(GameObject go)
    {
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
    }

    /// <summary>
    /// Builds one level-1 button per distinct level-1 name and, under each, one level-2 button per
    /// table row with that level-1 name and a non-zero level-2 name id. It then lays out the table
    /// and auto-selects the first entry.
    /// </summary>
    public IEnumerator InistialLeftTableBtn()
    {
        int itemNum = 0;

        // Polls once per frame until every prefab load callback from Awake has assigned its field.
        while (null == strongerBtn || null == strongerItem || null == uiStrongItemExp || null == uiStrongItemStar)
        {
            yield return null;
        }

        scrollView.ResetPosition();//table中tween动画，会使得scrollview错位，重置一下

        // Removes the duplicate level-1 names collected per row in ReadPowerGetInfo, so each
        // category gets one button.
        typeidLv1Name = typeidLv1Name.Distinct().ToList();

        // FindIndex returns -1 when the name is absent, and then no reordering happens.
        int itemIndex = typeidLv1Name.FindIndex(s => s == IwantPowerTxt);

        // This is a swap, not a move. Example: [A, B, P, C] with P at index 2 becomes [P, B, A,
        // C].
        if (itemIndex > 0)//“我要变强”不在第0个
        {
            string temp = "";
            temp = typeidLv1Name[0];
            typeidLv1Name[0] = typeidLv1Name[itemIndex];
            typeidLv1Name[itemIndex] = temp;
        }

        // Each button's sibling index under table equals its position in this loop, which is the
        // same index used for its desc_1/desc_2 entries.
        foreach (string item in typeidLv1Name)//第一层
        {
            // Instantiate returns an Object, so the result is cast to GameObject for the transform
            // setup below.
            GameObject itemBtn = UnityEngine.Object.Instantiate(strongerBtn) as GameObject;
            itemBtn.transform.GetChild(0).GetChild(0).GetComponent<UILabel>().text = item;
            // Child 1 is the container for the level-2 buttons; it starts hidden, and the button's
            // UIPlayTween expands it.
            itemBtn.transform.GetChild(1).gameObject.SetActive(false);
            itemBtn.transform.FindChild("Item/UI_Bright/Label").GetComponent<UILabel>().text = item;
            // Assigning transform.parent keeps the world transform, so local scale and position
            // are reset right after to fit the table.
            itemBtn.transform.parent = table.transform;
            itemBtn.transform.localScale = new Vector3(1f, 1f, 1f);
            itemBtn.transform.localPosition = Vector3.zero;
            int lv2Index = TargetTypeInfoDic.FirstOrDefault(x => Singleton<MiracleLanguageManager>.Instance.GetText(x.Value.lv1NameLanID) == item).Value.lv2Id;
            // The numeric suffix comes from itemNum, which counts buttons in creation order.
            itemBtn.name = "UI_BtnToBeStronger" + itemNum.ToString();
            // These appends happen once per level-1 button in creation order, so desc_1[i] and
            // desc_2[i] belong to the table child at index i.
            desc_1.Add(itemBtn.transform.FindChild("Item/Deco01").gameObject);
            desc_2.Add(itemBtn.transform.FindChild("Item/Deco02").gameObject);
            // The click handler is on child 0, the "Item" object, so OnBtnClick receives the Item
            // and reaches the button root through its parent.
            UIEventListener.Get(itemBtn.transform.GetChild(0).gameObject).onClick = OnBtnClick;
            itemNum++;


            // Matches rows to this button by comparing localized level-1 text, so two categories
            // sharing the same translated text are merged into one button.
            foreach (var v in TargetTypeInfoDic)//第二层
            {
                // Rows with level-2 name id 0 belong to the category but get no submenu entry. A
                // category with no level-2 rows keeps an empty container, which OnBtnClick uses to
                // show content directly.
                if ((item == Singleton<MiracleLanguageManager>.Instance.GetText(v.Value.lv1NameLanID)) && 0 != v.Value.lv2NameLanID)
                {
                    GameObject level2Btn = UnityEngine.Object.Instantiate(strongerItem) as GameObject;
                    level2Btn.transform.GetChild(0).GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetText(v.Value.lv2NameLanID);
                    // Level-2 buttons go into the hidden child-1 container of their level-1
                    // button.
                    level2Btn.transform.parent = itemBtn.transform.GetChild(1).transform;
                    // The row id stored as the name is parsed back by OnSecondBtnClick to choose
                    // what the right grid lists.
                    level2Btn.name = v.Value.id.ToString();
                    level2Btn.transform.FindChild("GameObject/Label").GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetText(v.Value.lv2NameLanID);
                    level2Btn.transform.localScale = new Vector3(1f, 1f, 1f);
                    level2Btn.transform.localPosition = Vector3.zero;
                    // The whole level-2 button is clickable, so OnSecondBtnClick receives the
                    // button root.
                    UIEventListener.Get(level2Btn).onClick = OnSecondBtnClick;
                }
            }

            // Each submenu grid is laid out before the outer table so the table can size each
            // button with its children.
            itemBtn.transform.GetChild(1).GetComponent<UIGrid>().Reposition();
        }

        // If typeidLv1Name was empty, no buttons exist and GetChild(0) on the next line throws, so
        // OnEnable must have filled the names before this runs.
        table.GetComponent<UITable>().Reposition();

        // The first table child is the button that now carries the moved-to-top name.
        StartCoroutine(SetDefaultPageState(table.transform.GetChild(0).FindChild("Item").gameObject));
    }

    /// <summary>
    ///  设置左边菜单默认状态
    /// </summary>
    /// <returns></returns>
    public IEnumerator SetDefaultPageState(GameObject go)
    {
        // Waiting until the end of the frame lets the table reposition finish before the first
        // entry is expanded.
        yield return new WaitForEndOfFrame();
        // Lights the first button before OnBtnClick runs; that path only lights buttons when
        // switching away from another selection.
        table.transform.GetChild(0).FindChild("Item/UI_Bright").gameObject.SetActive(true);
        // Toggle makes the tween flip the submenu's current open state instead of forcing it
        // forward.
        go.GetComponent<UIPlayTween>().playDirection = AnimationOrTween.Direction.Toggle;
        go.GetComponent<UIPlayTween>().Play(true);
        GameObject btnItem = table.transform.GetChild(0).FindChild("Item").gameObject;
        // The simulated click fills the right grid for the default entry. If lastSelectBtn still
        // names a destroyed button from an earlier build, Unity's bool conversion treats it as
        // false and the first-entry branch runs.
        OnBtnClick(btnItem);

        // OnBtnClick has already set this; it is reassigned to the same Item object.
        lastSelectBtn = btnItem;
    }

  

    /// <summary>
    /// 一级菜单点击事件
    /// </summary>
    /// <param name="go"></param>
    public void OnBtnClick(GameObject go)
    {
        // go is the "Item" child, so its parent's sibling index in the table is the button's
        // position and its index into desc_1/desc_2.
        int index = go.transform.parent.transform.GetSiblingIndex();

        //前一个二级菜单反选
        if (lv2LastSelect)
            lv2LastSelect.transform.FindChild("GameObject").gameObject.SetActive(false);

        //是否切换到另外一个菜单
        if (lastSelectBtn)
        {
            // Compares button names; each is unique through its numeric suffix, so a different
            // name means a different level-1 entry.
            if (lastSelectBtn.transform.parent.name != go.transform.parent.name)//点击另外一个
            {
                // The previous selection's index is read before lastSelectBtn is overwritten
                // below, so the right decorations are collapsed.
                int lastindex = (lastSelectBtn.transform.parent.transform.GetSiblingIndex());

                // The previous entry's decorations collapse and the new entry's expand.
                Singleton<ToolHelper>.Instance.UIBtnTweenAnim(desc_1[lastindex], desc_2[lastindex], false);
                Singleton<ToolHelper>.Instance.UIBtnTweenAnim(desc_1[index], desc_2[index], true);


                //前一个一级菜单反选
                lastSelectBtn.transform.FindChild("UI_Bright").gameObject.SetActive(false);
                // A submenu container with y scale above 0 is treated as open; only then is the
                // previous entry's tween played backwards to close it, so closed menus are left
                // alone.
                bool flag = lastSelectBtn.transform.parent.GetChild(1).transform.localScale.y > 0 ? true : false;
                if (flag)
                {
                    // Play(!flag) is Play(false) here because flag is true, which runs the tween
                    // in reverse.
                    lastSelectBtn.GetComponent<UIPlayTween>().Play(!flag);
                }
                // The new entry is lit only when switching; clicking the same entry again leaves
                // its highlight alone.
                go.transform.FindChild("UI_Bright").gameObject.SetActive(true);
                isSelect = true;
            }
            else
            {
                // A repeated click on the same entry flips isSelect and collapses its decorations.
                isSelect = !isSelect;
                Singleton<ToolHelper>.Instance.UIBtnTweenAnim(desc_1[index], desc_2[index], false);
            }

            // Both paths record the clicked Item as the current selection.
            lastSelectBtn = go;
        }
        else
        {
            // Runs on the first selection after a build and also when the stored selection has
            // been destroyed, since both convert to false.
            lastSelectBtn = go; //第一次进入

            // The tween component may be absent, so it is null-checked before playing.
            UIPlayTween twPos = lastSelectBtn.GetComponent<UIPlayTween>();
            if (twPos != null)
            {
                twPos.Play(true);
            }
            // Expands the first selected entry's decorations without collapsing any other.
            Singleton<ToolHelper>.Instance.UIBtnTweenAnim(desc_1[index], desc_2[index], true);
        }


        //右侧内容
        if (go.transform.parent.GetChild(1).childCount == 0)
        {
            // The right grid is refilled only for level-1 entries without submenu buttons; entries
            // with a submenu leave the grid as it is until a level-2 button is clicked.
            Singleton<ToolHelper>.Instance.DestroyTransChilds(Grid);

            // Compares the button's label with the same language entry as IwantPowerTxt to choose
            // the scored list over the star list.
            if (go.transform.GetChild(0).GetComponent<UILabel>().text == InfoMgr<LanguageInfo>.Instance.GetInfo(440010001).cn)//我要变强
            {
                // Every row whose level-1 name matches adds its scored items, so a category with
                // several rows gets items from all of them.
                foreach (var v in TargetTypeInfoDic)
                {
                    if (Singleton<MiracleLanguageManager>.Instance.GetText(v.Value.lv1NameLanID) == go.transform.GetChild(0).GetComponent<UILabel>().text)
                    {
                        CreateListExp(v.Value.id);//评价系统

                    }
                }
            }
            else
            {
                // Stays 0 if no row matches. The second loop then only calls CreateList when some
                // resource row has playType 0.
                int targetid = 0;
                // Takes the first matching row's key and stops, unlike the scored branch above,
                // which uses every match.
                foreach (var v in TargetTypeInfoDic)
                {
                    if (Singleton<MiracleLanguageManager>.Instance.GetText(v.Value.lv1NameLanID) == go.transform.GetChild(0).GetComponent<UILabel>().text)
                    {
                        targetid = v.Key;
                        break;
                    }
                }

                // CreateList runs at most once: the break follows the first resource row whose
                // playType equals the key.
                foreach (var v in ResourcesGetInfoDic)
                {
                    if (v.Value.playType == targetid)
                    {
                        CreateList(targetid);
                        break;
                    }
                }
            }
        }

        // Scrolls the left menu back to its top after each level-1 click.
        scrollView.GetComponent<UIScrollView>().SetDragAmount(0, 0, false);
    }

    /// <summary>
    /// Adds scored items for resource rows with this target-type id, but only for nine play types,
    /// each gated by its own unlock check. Rows with any other playType are skipped.
    /// </summary>
    public void CreateListExp(int id)
    {
        foreach (var v in ResourcesGetInfoDic)
        {
            // Several rows can share one id; each passing row adds its own item.
            if (id == v.Value.targetTypeId)
            {
                // Rows are accepted by their playType, not their own id. The id is passed on and
                // later chooses the metric in CreateRightActiveList.
                if ((int)LinkUIType.UI_Forging == v.Value.playType)
                {
                    if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Advance))
                        CreateExpList(v.Value);
                }
                else if ((int)LinkUIType.UI_Hourse == v.Value.playType)
                {
                    if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Horse))
                        CreateExpList(v.Value);
                }
                else if ((int)LinkUIType.UI_Pet == v.Value.playType)
                {
                    if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Pet))
                        CreateExpList(v.Value);
                }
                else if ((int)LinkUIType.UI_EnHance == v.Value.playType)
                {
                    // Enhancement passes if either of the two strength unlocks is on.
                    if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.StrengthAll) ||
                        MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Strength))
                        CreateExpList(v.Value);
                }
                else if ((int)LinkUIType.UI_Append == v.Value.playType)
                {
                    if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.AddTO))
                        CreateExpList(v.Value);
                }
                else if ((int)LinkUIType.UI_Wings == v.Value.playType)
                {
                    if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Wing))
                        CreateExpList(v.Value);
                }
                else if ((int)LinkUIType.UI_Title == v.Value.playType)
                {
                    if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Title))
                        CreateExpList(v.Value);
                }
                else if ((int)LinkUIType.UI_Hallow == v.Value.playType)
                {
                    if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Hallow))
                        CreateExpList(v.Value);
                }
                else if ((int)LinkUIType.UI_MagicBook == v.Value.playType)
                {
                    if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.MeiLanBook))
                        CreateExpList(v.Value);
                }
            }
        }
    }

    /// <summary>
    /// Creates one scored item for the row, loading the prefab first if it is missing; the row's id
    /// is passed as startNum and selects the metric.
    /// </summary>
    public void CreateExpList(ResourcesGetInfo Value)
    {
        // In the null case the item is created inside the load callback, so it may appear after
        // this call returns.
        if (null == uiStrongItemExp)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle(
           "UIStrongItemExp", MiracleEnumType.TargetType.CELL, typeof(GameObject),
           (asset) =>
           {
               uiStrongItemExp = asset as GameObject;
               CreateRightActiveList(
                  MiracleUIStronger.TargetType.TypeExp, uiStrongItemExp, Value.playType,
                  Singleton<MiracleLanguageManager>.Instance.GetText(Value.nameLanID),
                  Singleton<MiracleLanguageManager>.Instance.GetText(Value.descLanID), Value.id
              );
           });
        }
        else
        {
            // Passes the row id as startNum; CreateRightActiveList also uses it as the
            // ResourcesGetInfoDic key for the icon, so it must be a key of that table.
            CreateRightActiveList(
                MiracleUIStronger.TargetType.TypeExp, uiStrongItemExp, Value.playType,
                Singleton<MiracleLanguageManager>.Instance.GetText(Value.nameLanID),
                Singleton<MiracleLanguageManager>.Instance.GetText(Value.descLanID), Value.id
            );
        }
    }

    //二级菜单点击
    public void OnSecondBtnClick(GameObject go)
    {
        // Unity's bool conversion also treats a destroyed button as null here.
        if (null == go)
        {
            return;
        }

        // Only one level-2 highlight is shown at a time: the previous one is hidden before the new
        // one is lit.
        if (lv2LastSelect)
        {
            lv2LastSelect.transform.FindChild("GameObject").gameObject.SetActive(false);
        }

        go.transform.FindChild("GameObject").gameObject.SetActive(true);

        // The grid is cleared before refilling so items from the previous selection do not
        // accumulate.
        Singleton<ToolHelper>.Instance.DestroyTransChilds(Grid);

        // The name was set from a row id in InistialLeftTableBtn; int.Parse throws FormatException
        // if the name is not numeric.
        CreateList(int.Parse(go.name));

        lv2LastSelect = go;

        // Lays out the new items and scrolls the right list back to its start.
        Grid.GetComponent<UIGrid>().Reposition();
        Grid.parent.GetComponent<UIScrollView>().ResetPosition();
    }

    /// <summary>
    /// Tip shown when the right grid has no items.
    /// </summary>
    public UILabel lab_tips;
    /// <summary>
    /// Adds star items for every resource row with this target-type id whose play type passes
    /// IsOpen. Rows are ordered by starLevel from highest to lowest, so higher-rated items are
    /// placed first.
    /// </summary>
    public void CreateList(int id)
    {
        // OrderByDescending makes a sorted sequence, so the dictionary itself is not reordered.
        foreach (var v in ResourcesGetInfoDic.OrderByDescending(s => s.Value.starLevel))
        {
            if (id == v.Value.targetTypeId)
            {
                // Closed play types are logged and skipped, so the grid can end up empty and show
                // the tip.
                if (!IsOpen(v.Value.playType))
                {
                    DebugUtil.Log(string.Concat(v.Value.id, " ", v.Value.playType, "未开放"));
                    continue;
                }

                // When the prefab is still loading, each item is created in its own load callback
                // and may be added after this loop and the tip check below.
                if (null == uiStrongItemStar)
                {
                    MiracleResourceManager.Instance.LoadUIAssetBundle(
                        "UIStrongItemStar", MiracleEnumType.TargetType.CELL, typeof(GameObject),
                        (asset) =>
                        {
                            uiStrongItemStar = asset as GameObject;
                            CreateRightActiveList(
                               TargetType.TypeStar, uiStrongItemStar, v.Value.playType,
                               Singleton<MiracleLanguageManager>.Instance.GetText(v.Value.nameLanID),
                               Singleton<MiracleLanguageManager>.Instance.GetText(v.Value.descLanID), v.Value.id
                           );
                        });
                }
                else
                {
                    CreateRightActiveList(
                       TargetType.TypeStar, uiStrongItemStar, v.Value.playType,
                       Singleton<MiracleLanguageManager>.Instance.GetText(v.Value.nameLanID),
                       Singleton<MiracleLanguageManager>.Instance.GetText(v.Value.descLanID), v.Value.id
                   );
                }
            }
        }

        // CreateRightActiveList updates the tip after each item as well, so the tip is corrected
        // for items that arrive later from a load callback.
        if (Grid.childCount == 0)
        {
            lab_tips.gameObject.SetActive(true);
        }
        else
        {
            lab_tips.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Decides whether a play type is available to the hero. Each case either opens
    /// unconditionally, checks one or two function unlocks, or compares the hero's level.
    /// </summary>
    public bool IsOpen(int eventId)
    {
        bool showFunction = false;
        // The integer is cast to the enum, so a value outside the declared members falls to
        // default and returns false.
        switch ((LinkUIType)eventId)
        {
            //商店
            case LinkUIType.UI_ShopTake:
                // Unconditional cases set true without any check.
                showFunction = true;
                break;
            case LinkUIType.Ui_ShopMagic:
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.BalckMarket))
                    showFunction = true;
                break;
            case LinkUIType.UI_ShopScore:
                showFunction = true;
                break;
            case LinkUIType.UI_ShopAllien:
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.SingleInstance))
                    showFunction = true;
                break;
            case LinkUIType.UI_AllienBuild:
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.SingleInstance))
                    showFunction = true;
                break;
            case LinkUIType.UI_MallGem:
                showFunction = true;
                break;
            case LinkUIType.UI_MallCrystal:
                showFunction = true;
                break;
            case LinkUIType.UI_TradeLine:
                showFunction = true;
                break;
            case LinkUIType.UI_AuctionHouse:
                showFunction = true;
                break;

            //我要宝箱
            case LinkUIType.UI_AllienDonate:
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.SingleInstance))
                    showFunction = true;
                break;
            case LinkUIType.UI_MiracleTreasureBox:
                showFunction = true;
                break;
            case LinkUIType.UI_AllienTreasureBox:
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.SingleInstance))
                    showFunction = true;
                break;

            //日常单人
            case LinkUIType.UI_DailyPandoraHoe:
                // Strictly greater: level 51 opens, level 50 does not.
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.level > 50)
                    showFunction = true;
                break;
            case LinkUIType.UI_DailyPandoraBox:
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.CompountAll))
                    showFunction = true;
                break;
            case LinkUIType.UI_DailyOldBattleField:
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.LavaBeds))
                    showFunction = true;
                break;
            case LinkUIType.UI_DailyDragonTown:
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.HomeOfDragons))
                    showFunction = true;
                break;

            //我要任务
            case LinkUIType.UI_TaskMain:
                showFunction = true;
                break;
            case LinkUIType.UI_TaskSub:
                showFunction = true;
                break;
            case LinkUIType.UI_TaskReward:
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.OfferReward))
                    showFunction = true;
                break;

            //无尽沙漠副本
            case LinkUIType.UI_InstanceCopyA:
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.SingleInstance))
                    showFunction = true;
                break;
            case LinkUIType.UI_InstanceCopyB:
                // Inclusive: level 155 opens.
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.level >= 155)
                    showFunction = true;
                break;

            //日常组队
            case LinkUIType.UI_DailyExpCopy:
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.BraveReturn))
                    showFunction = true;
                break;
            case LinkUIType.UI_DailyClimbTower:
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.ClimbTower))
                    showFunction = true;
                break;
            case LinkUIType.UI_DailyArena:
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Arena))
                    showFunction = true;
                break;
            case LinkUIType.UI_DailyDemonSquare:
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.DevilSquare))
                    showFunction = true;
                break;
            case LinkUIType.UI_DailyCastal:
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.ScarletCastle))
                    showFunction = true;
                break;
            case LinkUIType.UI_DailyRedFot:
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Jackal))
                    showFunction = true;
                break;
            case LinkUIType.UI_DailyKanterLu:
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Kantelu))
                    showFunction = true;
                break;
            case LinkUIType.UI_DailyTeamBoss:
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.DenFam))
                    showFunction = true;
                break;
            case LinkUIType.UI_GoldenCastle:
                showFunction = true;
                break;
            case LinkUIType.UI_DailyWarOfStrongest:
                showFunction = true;
                break;
            case LinkUIType.UI_DailyCaptivityIsland:
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.IslandOfCaptivity))
                    showFunction = true;
                break;
            case LinkUIType.UI_DailyKd:
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Kundum))
                    showFunction = true;
                break;
            case LinkUIType.UI_DailyAllienTask:
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Daily))
                    showFunction = true;
                break;
            case LinkUIType.UI_DailyAllineCaravan:
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Daily))
                    showFunction = true;
                break;
            case LinkUIType.UI_DailyAllineGuidTower:
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Daily))
                    showFunction = true;
                break;
            case LinkUIType.UI_DailyGradWill:
                // Needs both the daily unlock and level 65 or higher.
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Daily) && Singleton<MiracleHero>.Instance.OnLineHeroRole.level >= 65)
                    showFunction = true;
                break;

            //世界boss
            case LinkUIType.UI_WorldBoss:
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.WordBoss))
                    showFunction = true;
                break;

            //外观
            case LinkUIType.UI_PetAtlas:
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Pet))
                    showFunction = true;
                break;
            case LinkUIType.UI_Synthesis:
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.CompountAll))
                    showFunction = true;
                break;
            case LinkUIType.UI_DragonTown:
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.HomeOfDragons))
                    showFunction = true;
                break;
            case LinkUIType.UI_TianJiangShenJu:
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.HomeOfDragons))
                    showFunction = true;
                break;
            case LinkUIType.UI_MoLongTaoFa:
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.HomeOfDragons))
                    showFunction = true;
                break;

            //战阶
            case LinkUIType.UI_Forging:
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Daily))
                    showFunction = true;
                break;
            case LinkUIType.UI_Enhance:
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.AddTO))
                    showFunction = true;
                break;
            case LinkUIType.UI_Role:
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Wing))
                    showFunction = true;
                break;

            //外观
            case LinkUIType.UI_Partner:
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.PetAll))
                    showFunction = true;
                break;
            case LinkUIType.UI_Hourse:
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Horse))
                    showFunction = true;
                break;
            case LinkUIType.UI_Pet:
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Pet))
                    showFunction = true;
                break;
            case LinkUIType.UI_Sprite:
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Sprite))
                    showFunction = true;
                break;

            //属性
            case LinkUIType.UI_EnHance:
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.StrengthAll))
                    showFunction = true;
                break;
            case LinkUIType.UI_Append:
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.AddTO))
                    showFunction = true;
                break;
            case LinkUIType.UI_Wings:
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Wing))
                    showFunction = true;
                break;
            case LinkUIType.UI_Title:
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Title))
                    showFunction = true;
                break;

            //我要技能
            case LinkUIType.UI_WeaponBuild:
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Alliance))
                    showFunction = true;
                break;
            case LinkUIType.UI_Armor:
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Alliance))
                    showFunction = true;
                break;

            //我要活动
            case LinkUIType.UI_Turntable:
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.MuAward))
                    showFunction = true;
                break;
            case LinkUIType.UI_GemMount:
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.StrengthAll))
                    showFunction = true;
                break;

            //游戏玩法
            case LinkUIType.UI_MulExpHung:
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.OnHook))
                    showFunction = true;
                break;
            case LinkUIType.UI_HorseShop:
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.HorseMarket))
                    showFunction = true;
                break;
            case LinkUIType.UI_ManorWar:
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.AllianceFighting))
                    showFunction = true;
                break;
            case LinkUIType.UI_HonorArena:
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Arenas))
                    showFunction = true;
                break;
            case LinkUIType.UI_PhantomTample:
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.PhantomTample))
                    showFunction = true;
                break;
            case LinkUIType.UI_PlayerRelife:
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.ReAttr))
                    showFunction = true;
                break;
            case LinkUIType.UI_Hallow:
                showFunction = true;
                break;
            case LinkUIType.UI_MonsterAltas:
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.MonsterAltas) ||
                    MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.CollectionCard))
                    showFunction = true;
                break;
            case LinkUIType.UI_WingofGod:
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.GodWing))
                    showFunction = true;
                break;
            case LinkUIType.UI_PlayerEnergyShield:
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.EnergyShield))
                    showFunction = true;
                break;
            case LinkUIType.UI_HoreseEquip:
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.HorseEquip))
                    showFunction = true;
                break;

            // 每日
            case LinkUIType.UI_ActiveBoss:
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Daily))
                    showFunction = true;
                break;

            case LinkUIType.Ui_Archievement:
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Achievement))
                    showFunction = true;
                break;

            // Members without a case (UI_None, the three wild-monster types, UI_AlliceValult,
            // UI_RuneBuild, UI_MagicBook and UI_RuneShop) end here, so CreateList never shows
            // them.
            default:
                break;
        }
        // Starts false and is set true only by a passing case, so any check that fails leaves the
        // type closed.
        return showFunction;
    }

    /// <summary>
    /// Parallel lists of each level-1 button's two decoration objects, indexed by the button's
    /// sibling index under the table; ShowPanle clears both when it rebuilds the menu.
    /// </summary>
    public List<GameObject> desc_1 = new List<GameObject>();
    public List<GameObject> desc_2 = new List<GameObject>();

    /// <summary>
    /// 右边列表
    /// </summary>
    public void CreateRightActiveList(TargetType type, GameObject targetPrefab, int playType, string activeName = "", string desc = "", int startNum = 0)
    {
        // Stays 0 when startNum matches no metric or the unlock check fails, which yields the
        // lowest description band.
        float percent = 0;
        int equipStarLevel = 0;
        long equipScore = 0;
        // Unused equipment body id list.
        List<uint> equipBody = new List<uint>(); //装备下身ID
        // Each call adds exactly one item to the grid.
        GameObject itemBody = UnityEngine.Object.Instantiate(targetPrefab) as GameObject;
        // Assigning the parent keeps the world transform, so scale is reset to 1 after setup.
        itemBody.transform.parent = Grid.transform;
        itemBody.transform.localPosition = new Vector3(0, 0, 0);
        
        // For scored items startNum chooses the metric: 1 equipment score, 2 enhancement levels, 3
        // append levels, 4 wing power, 5 partner, 6 mount, 7 honor, 8 sacred item and 9 book
        // power. Each becomes a ratio against the matching field of targetPowerInfo.
        if (type == MiracleUIStronger.TargetType.TypeExp)
        {
            // The component is added at runtime instead of coming with the prefab, and linkType
            // stores the play type it links to.
            UIStrongItemExp uiStrongItemExp = itemBody.AddComponent<UIStrongItemExp>();
            uiStrongItemExp.linkType = playType;

            // Metrics 1 to 3 are computed only when the player unlock is on; otherwise the ratio
            // stays 0.
            if (1 == startNum)//评分
            {
                // Sums the score of every body equipment for the hero's occupation, truncated to
                // int per item, and divides by equipReward. Example: 2400 against 3000 gives 0.8.
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Player))
                {
                    foreach (var equip in Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation))
                    {
                        int num = (int)equip.Value.score;
                        equipScore += num;
                    }
                    // equipScore * 1.0f makes the division floating point; without the cast a long
                    // divided by an integer type would truncate.
                    percent = (equipScore * 1.0f) / targetPowerInfo.equipReward;
                }
            }
            else if (2 == startNum)//强化
            {
                // Sums enhancement levels over all body slots against equipStrength.
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Player))
                {
                    foreach (var item in Singleton<MiracleHero>.Instance.OnLineHeroRole.bodyData)
                    {
                        equipScore += item.Value.enhancelvl; //装备强化等级
                    }
                    // Example: 60 total levels against 120 gives 0.5, the third band.
                    percent = (equipScore * 1f) / targetPowerInfo.equipStrength;
                }
            }
            else if (3 == startNum)//追加
            {
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Player))
                {
                    foreach (var v in Singleton<MiracleHero>.Instance.OnLineHeroRole.bodyData)
                    {
                        equipScore += v.Value.powerOnlvl; //装备追加等级
                    }

                    // Append levels are compared with the same equipStrength reference as
                    // enhancement levels.
                    percent = (equipScore * 1f) / targetPowerInfo.equipStrength;
                }
            }
            else if (4 == startNum)//战翼
            {
                // Uses the power of the first owned wing whose table entry matches the hero's
                // occupation.
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Wing))
                {
                    // With no wings the ratio is 0.
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.WingInfo.Count <= 0)
                    {
                        percent = 0;
                    }
                    else
                    {
                        // The loop breaks at the first wing for the hero's occupation, so only one
                        // wing is scored.
                        for (int i = 0; i < Singleton<MiracleHero>.Instance.OnLineHeroRole.WingInfo.Count; i++)
                        {
                            if (InfoMgr<WingInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.WingInfo[i].id).occucation == Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation)
                            {
                                MiracleWingInfo mInfo = Singleton<MiracleHero>.Instance.OnLineHeroRole.WingInfo[i];
                                WingInfo wingInfo = InfoMgr<WingInfo>.Instance.GetInfo(mInfo.id);

                                myWingPower = mInfo.CalCulateEquipPower(wingInfo);
                                break;
                            }
                        }
                        // Assigned after the loop whether or not a wing matched.
                        percent = myWingPower / targetPowerInfo.wingReward;
                    }
                }
            }
            else if (5 == startNum)//伙伴
            {
                // Scores the partner with the highest power: the average of its power over
                // petReward and its level over petLevel.
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Pet))
                {
                    // Strict comparison: a later partner with equal power does not replace the
                    // earlier one.
                    for (int i = 0; i < Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count; i++)
                    {
                        // Power is truncated to int when stored. Example: power 600 against
                        // petReward 1000 and level 40 against petLevel 80 gives (0.6 + 0.5) * 0.5
                        // = 0.55.
                        if (equipStarLevel < Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].power)
                        {
                            equipStarLevel = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].power;
                            // The ratio is recomputed only when a stronger partner is found, so it
                            // always describes the current strongest one.
                            percent = (equipStarLevel / ((float)targetPowerInfo.petReward) + (Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].level / (float)(targetPowerInfo.petLevel))) * 0.5f;
                        }
                    }
                }
            }
            else if (6 == startNum)//坐骑
            {
                // Entries with id 0 are skipped; equipStarLevel tracks the highest mount score
                // seen so far.
                if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Horse))
                {
                    for (int i = 0; i < Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroHorses.HorseList.Count; i++)
                    {
                        // Each mount with a non-zero id recomputes the ratio.
                        if (0 != Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroHorses.HorseList[i].id)
                        {
                            // Only a strictly higher score replaces the stored maximum.
                            if (equipStarLevel < Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroHorses.HorseList[i].score)
                            {
                                equipStarLevel = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroHorses.HorseList[i].score;
                            }
                            // Pairs the highest score seen so far with the current mount's own
                            // level, so the result uses the last non-zero mount's level. Example:
                            // max score 500 against 1000 and level 30 against 60 gives 0.5.
                            percent = (equipStarLevel / ((float)targetPowerInfo.horseReward) + (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroHorses.HorseList[i].level / (float)(targetPowerInfo.horseLevel))) * 0.5f;
                        }
                    }
                }
            }
            else if (7 == startNum)//头衔
            {
                // Honor is read without an unlock check, unlike metrics 1 to 6.
                equipScore = Singleton<MiracleHero>.Instance.OnLineHeroRole.honor;
                percent = equipScore / (float)targetPowerInfo.titleLevel;
            }
            else if (8 == startNum)//圣器
            {
                // Looks up the sacred item's table row by its current level; a level missing from
                // the table gives null and a 0 ratio with a logged warning.
                HolyVesselAttrInfo info = InfoMgr<HolyVesselAttrInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.HallowLevel);
                if (info != null)
                {
                    equipScore = info.Score;
                    percent = equipScore / (float)targetPowerInfo.hallow;
                }
                else
                {
                    // Zeroing both keeps the item visible at the lowest band instead of skipping
                    // it.
                    equipScore = 0;
                    percent = 0;
                    DebugUtil.LogWarning(string.Format("等级过低或过高圣器等级表无法取得数据,当前圣器等级:{0}", Singleton<MiracleHero>.Instance.OnLineHeroRole.HallowLevel));
                }
            }
            else if (9 == startNum)//魔兰之书
            {
                // Book power divided by the magicBook reference value.
                equipScore = Singleton<MiracleMeiLanData>.Instance.GetCurBookPower;
                percent = equipScore / (float)targetPowerInfo.magicBook;
            }

            // Clamping keeps GetExpDesc inside its four bands. Example: 1200 against 1000 gives
            // 1.2, which clamps to 1 and takes the fourth description.
            percent = Mathf.Clamp(percent, 0, 1);
            // ResourcesGetInfoDic[startNum] throws KeyNotFoundException when startNum is not a
            // table key.
            uiStrongItemExp.Setdata(activeName, ResourcesGetInfoDic[startNum].iconstr, GetExpDesc(percent), percent);
        }
        else if (type == MiracleUIStronger.TargetType.TypeStar)
        {
            // Star items use the row's starLevel as their rating and show the localized
            // description text directly.
            UIStrongItemStar uiStrongItemStar = itemBody.AddComponent<UIStrongItemStar>();
            uiStrongItemStar.linkType = playType;

            // The same startNum key supplies both the icon and the star count.
            uiStrongItemStar.Setdata(activeName, ResourcesGetInfoDic[startNum].iconstr, desc, ResourcesGetInfoDic[startNum].starLevel);
        }

        // Resets the scale changed by parenting under Grid.
        itemBody.transform.localScale = new Vector3(1f, 1f, 1f);
        // Drops the "(Clone)" suffix that Instantiate adds, so items are named after their prefab.
        itemBody.name = targetPrefab.name;
        // Re-layout runs after every added item, because items can arrive one by one from load
        // callbacks.
        Grid.GetComponent<UIGrid>().Reposition();

        // Rechecked here because asynchronous creation can add items after CreateList's own check.
        if (Grid.childCount == 0)
        {
            lab_tips.gameObject.SetActive(true);
        }
        else
        {
            lab_tips.gameObject.SetActive(false);
        }

        // Scrolls the right list back to its start after each addition.
        Grid.parent.GetComponent<UIScrollView>().ResetPosition();
    }

    public void CreatExpActiveList(TargetType type, GameObject targetPrefab, int num, string activeName = "", string desc = "", System.Action<GameObject, int> CallBack = null)
    {
        List<Transform> sizes = new List<Transform>();
        for (int i = 0; i < num; i++)
        {
            GameObject gObj = UnityEngine.Object.Instantiate(targetPrefab) as GameObject;
            gObj.transform.parent = Grid.transform;

            if (type == MiracleUIStronger.TargetType.TypeExp)
            {
                UIStrongItemExp uiStrongItemExp = gObj.AddComponent<UIStrongItemExp>();

                uiStrongItemExp.Setdata("测试数据", "", "评价" ,UnityEngine.Random.Range(10, 640));

            }
            else if (type == MiracleUIStronger.TargetType.TypeStar)
            {
                UIStrongItemStar uiStrongItemStar = gObj.AddComponent<UIStrongItemStar>();

                uiStrongItemStar.Setdata(desc, "", desc, UnityEngine.Random.Range(1, 6));
            }

            gObj.transform.localScale = new Vector3(1f, 1f, 1f);
            gObj.name = targetPrefab.name;
        }

        if (null != CallBack)
            CallBack(null, 0);
    }
    #endregion
}
