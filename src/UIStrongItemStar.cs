/*
 * Drives one entry in a list of improvement suggestions: it fills in a title, an evaluation text,
 * an icon and up to five star sprites, and turns a click on its go button into a jump to another
 * game panel. Unity calls Awake, which caches child widgets, and Start, which wires the button. A
 * parent sets linkType and calls Setdata. On click, OnBtnGoClick maps linkType to a LinkUIType
 * case and calls one of the Link* helpers. Most helpers first check a feature-unlock or alliance
 * condition, then close the UIStronger panel and open a target panel. They pass a callback that
 * picks a page or tab once that panel is ready.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Net;
using Proto;
using UnityEngine;


/// <summary>
/// Holds no data beyond its cached widgets and linkType. Each row instance works on its own, and
/// all navigation goes through the singleton UI, hero, alliance and function-push managers.
/// </summary>
public class UIStrongItemStar : MonoBehaviour
{
    /// <summary>
    /// Public, but InitCompoment always overwrites it from the child named Label_Name, so any
    /// reference assigned in the inspector is replaced at startup.
    /// </summary>
    public UILabel Label_Title;

    public UILabel Label_Evaluation;

    public GameObject StarRoot;

    public GameObject btn_go;

    public UISprite icon;

    /// <summary>
    /// Set by the first InitCompoment call so the child lookups run only once per instance, whether
    /// Awake or Setdata gets there first.
    /// </summary>
    private bool isInit;

    /// <summary>
    /// Route selector read by OnBtnGoClick, which casts it through byte to LinkUIType. LinkToDaily
    /// also compares it, as a plain int, against ResourcesGetInfo.playType. Callers must assign it
    /// before the button is clicked.
    /// </summary>
    public int linkType = 0;

    public MiracleUIStronger.LinkUIType linkUIType;

    private UIPanel uipanel;

    /// <summary>
    /// Caches the child widgets as soon as the object wakes, so Start and Setdata find them already
    /// assigned.
    /// </summary>
    public void Awake()
    {
        this.InitCompoment();
    }

    /// <summary>
    /// Looks up widgets by fixed child paths under this transform. Renaming or moving Label_Name,
    /// Label_Evaluation, Star, Btn_Go or MarkBG/Deco/Sprite in the prefab makes the lookup return
    /// null, and the GetComponent or gameObject access on that result then throws.
    /// </summary>
    public void InitCompoment()
    {
        // The guard makes repeated calls cheap, which matters because Setdata calls this every
        // time it fills the row.
        if (isInit)
        {
            return;
        }
        this.isInit = true;
        this.Label_Title = base.transform.FindChild("Label_Name").GetComponent<UILabel>();
        this.Label_Evaluation = base.transform.FindChild("Label_Evaluation").GetComponent<UILabel>();
        this.StarRoot = base.transform.FindChild("Star").gameObject;
        this.btn_go = base.transform.FindChild("Btn_Go").gameObject;
        // The icon sits three levels deep under MarkBG/Deco, not directly under the root like the
        // other widgets.
        this.icon = base.transform.FindChild("MarkBG/Deco/Sprite").GetComponent<UISprite>();
    }

    /// <summary>
    /// Calls InitCompoment itself, so it works even if Awake has not run yet, for example on an
    /// object created inactive and filled before it is shown. A null or empty iconStr leaves the
    /// current sprite in place rather than blanking it.
    /// </summary>
    public void Setdata(string title, string iconStr, string evaluation, int stars = 0)
    {
        InitCompoment();
        this.Label_Title.text = title;
        this.Label_Evaluation.text = evaluation;
        // StarRoot is expected to have at least five children, and stars is expected to be from 0
        // to 5. For example, stars = 3 turns on children 0, 1 and 2 here, and the next loop turns
        // off 3 and 4.
        for (int i = 0; i < stars; i++)
        {
            StarRoot.transform.GetChild(i).gameObject.SetActive(true);
        }
        // Explicitly hides the rest up to five, so a reused row that showed more stars before is
        // reset. Values above five make the first loop ask for a child index that does not exist.
        for (int i = stars; i < 5; i++)
        {
            StarRoot.transform.GetChild(i).gameObject.SetActive(false);
        }
        // Only a non-empty name is applied, so rows without an icon string keep whatever sprite
        // the prefab or an earlier Setdata left.
        if (!string.IsNullOrEmpty(iconStr))
        {
            this.icon.spriteName = iconStr;
        }
       
    }


    /// <summary>
    /// The listener is wired in Start rather than Awake, so btn_go has already been cached by
    /// Awake's InitCompoment when this runs.
    /// </summary>
    public void Start()
    {
        // Assigning onClick replaces any earlier delegate on this button rather than adding to it.
        UIEventListener.Get(btn_go).onClick = new UIEventListener.VoidDelegate(OnBtnGoClick);
    }


    /// <summary>
    /// The go-button handler. It does nothing itself but dispatch on linkType. Each case logs a tag
    /// and calls a Link* helper, or opens the target directly. Some cases only log and do nothing
    /// else, and any value that matches no case falls through silently.
    /// </summary>
    public void OnBtnGoClick(GameObject go)
    {
        // The byte cast keeps only the low eight bits of linkType, so for example 257 is treated
        // the same as 1 when choosing a case.
        DebugUtil.Log("<color=red>linkType:" + ((MiracleUIStronger.LinkUIType)((byte)this.linkType)).ToString()+"</color>");
        // Cases are matched on the byte-truncated value, while LinkToDaily later uses the
        // untruncated linkType for its table lookup.
        switch ((MiracleUIStronger.LinkUIType)((byte)this.linkType))
        {
            // UI_None intentionally does nothing, and the stronger panel stays open.
            case MiracleUIStronger.LinkUIType.UI_None:
                break;
            case MiracleUIStronger.LinkUIType.UI_ShopTake:
                DebugUtil.Log("<color=yellow> 随身商店 </color>");
                this.LinkToSuiShenShop();
                break;
            case MiracleUIStronger.LinkUIType.Ui_ShopMagic:
                DebugUtil.Log("<color=yellow> 神秘商店 </color>");
                this.OpenBlackMarket();
                break;
            case MiracleUIStronger.LinkUIType.UI_ShopScore:
                DebugUtil.Log("<color=yellow> 积分商店 </color>");
                this.LinkToJiFenMall();
                break;
            case MiracleUIStronger.LinkUIType.UI_ShopAllien:
                DebugUtil.Log("<color=yellow> 战盟商店 </color>");
                this.LinkToAllienceShop();
                break;
            case MiracleUIStronger.LinkUIType.UI_AllienBuild:
                DebugUtil.Log("<color=yellow> 战盟打造 </color>");
                break;
            case MiracleUIStronger.LinkUIType.UI_MallGem:
                DebugUtil.Log("<color=yellow> 砖石商城 </color>");
                this.LinkToGemMall();
                break;
            case MiracleUIStronger.LinkUIType.UI_MallCrystal:
                DebugUtil.Log("<color=yellow> 水晶商城 </color>");
                this.LinkToCrystMall();
                break;
            case MiracleUIStronger.LinkUIType.UI_TradeLine:
                DebugUtil.Log("<color=yellow> 交易行 </color>");
                this.LinkToAuctionHousePet();
                break;
            case MiracleUIStronger.LinkUIType.UI_AuctionHouse:
                DebugUtil.Log("<color=yellow> 拍卖行 </color>");
                this.LinkToAuctionHouse();
                break;
            case MiracleUIStronger.LinkUIType.UI_AllienDonate:
                DebugUtil.Log("<color=yellow> 战盟捐献 </color>");
                this.LinkToAllienceDonate();
                break;
            case MiracleUIStronger.LinkUIType.UI_MiracleTreasureBox:
                DebugUtil.Log("<color=yellow> 奇迹宝箱 </color>");
                this.LinkToMagicBox();
                break;
            // Alliance treasure box takes the same route as alliance donate, so it also falls back
            // to the alliance entry screen when the hero has no alliance.
            case MiracleUIStronger.LinkUIType.UI_AllienTreasureBox:
                DebugUtil.Log("<color=yellow> 战盟宝箱 </color>");
                this.LinkToAllienceDonate();
                break;
            // Unlike most cases, this one closes UIStronger and opens the task menu directly, with
            // argument 2, instead of going through a helper.
            case MiracleUIStronger.LinkUIType.UI_DailyPandoraHoe:
                DebugUtil.Log("<color=yellow> 潘多拉锄头 </color>");
                MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
                MiracleTaskMoveControl.Instance.ShowTaskMianMenu(2);
                break;
            case MiracleUIStronger.LinkUIType.UI_DailyPandoraBox:
                DebugUtil.Log("<color=yellow> 潘多拉魔盒 </color>");
                // The same synthesis helper serves UI_Synthesis with index 4; here index 5 selects
                // a different left-hand entry once the synthesis panel opens.
                this.LinkToSynthesis(5);
                break;
            case MiracleUIStronger.LinkUIType.UI_WildLittleMonster:
                DebugUtil.Log("<color=yellow> 野外小怪 </color>");
                break;
            case MiracleUIStronger.LinkUIType.UI_WildBigMonster:
                DebugUtil.Log("<color=yellow> 随身商店 </color>");
                this.LinkToSuiShenShop();

                break;
            case MiracleUIStronger.LinkUIType.UI_WildBoss:
                DebugUtil.Log("<color=yellow>野外boss</color>");
                break;
            case MiracleUIStronger.LinkUIType.UI_DailyOldBattleField:
                DebugUtil.Log("<color=yellow>古战场</color>");
                this.LinkToDaily();
                break;
            case MiracleUIStronger.LinkUIType.UI_DailyDragonTown:
                DebugUtil.Log("<color=yellow>龙之乡</color>");
                this.LinkToDaily();
                break;
            // The three task cases share one shape: while the hero is in a story sequence they
            // only show a localized error tip, and otherwise they close UIStronger, reopen GameUI
            // and show the task menu from its ready callback.
            case MiracleUIStronger.LinkUIType.UI_TaskMain:
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory)
                {
                    MiracleUIManager.Instance.OpenErrorTips(InfoMgr<LanguageInfo>.Instance.GetInfo(90001017).cn, true, false);
                }
                else
                {
                    DebugUtil.Log("<color=yellow>主线任务</color>");
                    MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
                    // The task menu calls are deferred into the ShowPanel callback, so they run
                    // against a GameUI that is already shown. The main-task case passes null,
                    // while the sub and reward cases pass 2.
                    MiracleUIManager.Instance.ShowPanel<MiracleUIGameUI>(MiracleEnumType.UIType.GameUI, new Vector3(0, 0, 0), delegate (MiracleUIGameUI info)
                    {
                        MiracleTaskManager.Instance.ShowTaskMainMenu(null);
                        MiracleTaskManager.Instance.SetTaskAlpha(1);
                    });
                }
                break;
            case MiracleUIStronger.LinkUIType.UI_TaskSub:
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory)
                {
                    MiracleUIManager.Instance.OpenErrorTips(InfoMgr<LanguageInfo>.Instance.GetInfo(90001017).cn, true, false);
                }
                else
                {
                    DebugUtil.Log("<color=yellow>支线任务</color>");
                    MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
                    MiracleUIManager.Instance.ShowPanel<MiracleUIGameUI>(MiracleEnumType.UIType.GameUI, new Vector3(0, 0, 0), delegate (MiracleUIGameUI info)
                    {
                        MiracleTaskManager.Instance.ShowTaskMainMenu(2);
                        MiracleTaskManager.Instance.SetTaskAlpha(1);
                    });
                }
                break;
            case MiracleUIStronger.LinkUIType.UI_TaskReward:
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory)
                {
                    MiracleUIManager.Instance.OpenErrorTips(InfoMgr<LanguageInfo>.Instance.GetInfo(90001017).cn, true, false);
                }
                else
                {
                    DebugUtil.Log("<color=yellow>悬赏任务 日常->活跃</color>");
                    MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
                    MiracleUIManager.Instance.ShowPanel<MiracleUIGameUI>(MiracleEnumType.UIType.GameUI, new Vector3(0, 0, 0), delegate (MiracleUIGameUI info)
                    {
                        MiracleTaskManager.Instance.ShowTaskMainMenu(2);
                        MiracleTaskManager.Instance.SetTaskAlpha(1);
                    });
                }
                break;
            // Both single-instance cases use the same helper and differ only in the page index
            // handed to the instance panel, 1 or 2.
            case MiracleUIStronger.LinkUIType.UI_InstanceCopyA:
                DebugUtil.Log("<color=yellow>单人副本A</color>");
                LinkToInsrtanceCopy(1);
                break;
            case MiracleUIStronger.LinkUIType.UI_InstanceCopyB:
                DebugUtil.Log("<color=yellow>单人副本B</color>");
                LinkToInsrtanceCopy(2);
                break;
            // Many daily-activity cases share LinkToDaily. That helper works out which activity
            // and tab to open from linkType itself, so these cases do not pass any parameter.
            case MiracleUIStronger.LinkUIType.UI_DailyExpCopy:
                DebugUtil.Log("<color=yellow>日常经验副本</color>");
                this.LinkToDaily();

                break;
            case MiracleUIStronger.LinkUIType.UI_DailyClimbTower:
                DebugUtil.Log("<color=yellow>爬塔</color>");
                this.LinkToDaily();
                break;
            case MiracleUIStronger.LinkUIType.UI_DailyArena:
                DebugUtil.Log("<color=yellow>竞技场</color>");
                this.LinkToDaily();
                break;
            case MiracleUIStronger.LinkUIType.UI_DailyDemonSquare:
                DebugUtil.Log("<color=yellow>恶魔广场</color>");
                this.LinkToDaily();
                break;
            case MiracleUIStronger.LinkUIType.UI_DailyCastal:
                DebugUtil.Log("<color=yellow>血色城堡</color>");
                this.LinkToDaily();
                break;
            case MiracleUIStronger.LinkUIType.UI_DailyRedFot:
                DebugUtil.Log("<color=yellow>赤色要塞</color>");
                this.LinkToDaily();
                break;
            case MiracleUIStronger.LinkUIType.UI_DailyKanterLu:
                DebugUtil.Log("<color=yellow>坎特鲁</color>");
                this.LinkToDaily();
                break;
            case MiracleUIStronger.LinkUIType.UI_DailyTeamBoss:
                DebugUtil.Log("<color=yellow>组队Boss</color>");
                this.LinkToDaily();
                break;
            // Golden castle only logs. It neither closes the stronger panel nor opens anything.
            case MiracleUIStronger.LinkUIType.UI_GoldenCastle:
                DebugUtil.Log("<color=yellow>黄金城堡</color>");

                break;
            case MiracleUIStronger.LinkUIType.UI_DailyWarOfStrongest:
                DebugUtil.Log("<color=yellow>最强者之战</color>");
                this.LinkToDaily();

                break;
            case MiracleUIStronger.LinkUIType.UI_DailyCaptivityIsland:
                DebugUtil.Log("<color=yellow>囚禁之岛</color>");
                this.LinkToDaily();
                break;
            case MiracleUIStronger.LinkUIType.UI_DailyKd:
                DebugUtil.Log("<color=yellow>魔王困顿</color>");
                this.LinkToDaily();
                break;
            case MiracleUIStronger.LinkUIType.UI_DailyAllienTask:
                DebugUtil.Log("<color=yellow>战盟任务</color>");
                this.LinkToAllienceTask();
                break;
            case MiracleUIStronger.LinkUIType.UI_DailyAllineCaravan:
                DebugUtil.Log("<color=yellow>战盟商队</color>");
                this.LinkToAllienceCaravan();
                break;
            case MiracleUIStronger.LinkUIType.UI_DailyAllineGuidTower:
                DebugUtil.Log("<color=yellow>战盟守塔</color>");
                this.LinkToMoWuRuQin();
                break;
            case MiracleUIStronger.LinkUIType.UI_DailyGradWill:
                DebugUtil.Log("<color=yellow>战盟酒会</color>");
                this.LinkToDaily();
                break;
            case MiracleUIStronger.LinkUIType.UI_WorldBoss:
                DebugUtil.Log("<color=yellow>世界Boss</color>");
                this.LinkToDaily();
                break;
            // Pet atlas only closes the stronger panel and opens no target.
            case MiracleUIStronger.LinkUIType.UI_PetAtlas:
                DebugUtil.Log("<color=yellow>宠物图鉴</color>");
                MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
                break;
            case MiracleUIStronger.LinkUIType.UI_Synthesis:
                DebugUtil.Log("<color=yellow>合成</color>");
                this.LinkToSynthesis(4);
                break;
            case MiracleUIStronger.LinkUIType.UI_DragonTown:
                DebugUtil.Log("<color=yellow>龙之乡</color>");
                this.LinkToDaily();
                break;
            case MiracleUIStronger.LinkUIType.UI_TianJiangShenJu:
                DebugUtil.Log("<color=yellow>天降神驹</color>");
                this.LinkToDaily();
                break;
            case MiracleUIStronger.LinkUIType.UI_MoLongTaoFa:
                DebugUtil.Log("<color=yellow>魔龙讨伐</color>");
                this.LinkToDaily();
                break;
            case MiracleUIStronger.LinkUIType.UI_Forging:
                DebugUtil.Log("<color=yellow>锻造</color>");
                this.LinkToForge();
                break;
            case MiracleUIStronger.LinkUIType.UI_Enhance:
                DebugUtil.Log("<color=yellow>强化</color>");
                this.LinkToStrength();
                break;
            case MiracleUIStronger.LinkUIType.UI_Role:
                DebugUtil.Log("<color=yellow>角色</color>");
                this.LinkToPlayer();
                break;
            // The title case, like the vault and horse-shop cases, has an empty body, so clicking
            // does nothing and the panel stays open.
            case MiracleUIStronger.LinkUIType.UI_Title:
                break;
            case MiracleUIStronger.LinkUIType.UI_Partner:
                DebugUtil.Log("<color=yellow>伙伴</color>");
                this.LinkToParnter();
                break;
            case MiracleUIStronger.LinkUIType.UI_Hourse:
                this.LinkToHorse();
                break;
            case MiracleUIStronger.LinkUIType.UI_Pet:
                this.LinkToPet();
                break;
            case MiracleUIStronger.LinkUIType.UI_Sprite:
                this.LinkToSprite();
                break;
            case MiracleUIStronger.LinkUIType.UI_AlliceValult:
                break;
            // UI_EnHance and UI_Enhance are separate enum values that both lead to LinkToStrength.
            case MiracleUIStronger.LinkUIType.UI_EnHance:
                this.LinkToStrength();
                break;
            case MiracleUIStronger.LinkUIType.UI_Append:
                this.LinkToAppend();
                break;
            case MiracleUIStronger.LinkUIType.UI_Wings:
                this.LinkToWings();
                break;
            case MiracleUIStronger.LinkUIType.UI_HorseShop:
                break;
            case MiracleUIStronger.LinkUIType.UI_WeaponBuild:
                DebugUtil.Log("<color=yellow>武器打造</color>");
                this.LinkToAllienceWeaponBuild();
                break;
            case MiracleUIStronger.LinkUIType.UI_Armor:
                DebugUtil.Log("<color=yellow>防具打造</color>");
                this.LinkToAllienceArmorBuild();
                break;
            case MiracleUIStronger.LinkUIType.UI_Turntable:
                DebugUtil.Log("<color=yellow>宝藏</color>");
                this.LinkToTurntable();
                break;
            case MiracleUIStronger.LinkUIType.UI_GemMount:
                DebugUtil.Log("<color=yellow>宝石镶嵌</color>");
                LinkToGemMount();
                break;
            case MiracleUIStronger.LinkUIType.UI_MulExpHung:
                DebugUtil.Log("<color=yellow>多倍挂机</color>");
                this.LinkOnlineHung();
                break;
            case MiracleUIStronger.LinkUIType.UI_ManorWar:
                DebugUtil.Log("<color=yellow>领地战,限时活动,领地争夺</color>");
                LinkToDaily();
                break;
            case MiracleUIStronger.LinkUIType.UI_HonorArena:
                DebugUtil.Log("<color=yellow>荣耀角斗场</color>");
                LinkToDaily();
                break;
            case MiracleUIStronger.LinkUIType.UI_PhantomTample:
                DebugUtil.Log("<color=yellow>幻影寺院</color>");
                LinkToDaily();
                break;
            case MiracleUIStronger.LinkUIType.UI_PlayerRelife:
                DebugUtil.Log("<color=yellow>再生</color>");
                LinkPlayerInfoRelife();
                break;
            case MiracleUIStronger.LinkUIType.UI_Hallow:
                DebugUtil.Log("<color=yellow>圣器</color>");
                LinkToHallow();
                break;
            case MiracleUIStronger.LinkUIType.UI_MonsterAltas:
                DebugUtil.Log("<color=yellow>怪物图鉴</color>");
                LinkToMonsterAtlas();
                break;
            case MiracleUIStronger.LinkUIType.UI_WingofGod:
                DebugUtil.Log("<color=yellow>神翼</color>");
                LinkToWingofGod();
                break;
            case MiracleUIStronger.LinkUIType.UI_PlayerEnergyShield:
                DebugUtil.Log("<color=yellow>角色,护盾</color>");
                LinkToPlayerEnergyShield();
                break;
            case MiracleUIStronger.LinkUIType.UI_HoreseEquip:
                DebugUtil.Log("<color=yellow>坐骑装备</color>");
                LinkToHorseEquip();
                break;
            case MiracleUIStronger.LinkUIType.UI_ActiveBoss:
                DebugUtil.Log("<color=yellow>龙之炼狱</color>");
                LinkToDaily();
                break;
            case MiracleUIStronger.LinkUIType.Ui_Archievement:
                DebugUtil.Log("<color=yellow>成就</color>");
                LinkToArchievement();
                break;
        }
    }

    /// <summary>
    /// Opens the daily-activity panel on the activity tied to this row. The activity id comes from
    /// the first ResourcesGetInfo entry whose playType equals linkType. The tab class comes from
    /// that activity's DailyActiveDataInfo.classtype, and falls back to 3 when no such record
    /// exists.
    /// </summary>
    public void LinkToDaily()
    {
        // The story check comes before any panel change, so a blocked click leaves the stronger
        // panel open with only the error tip shown.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory)
        {
            MiracleUIManager.Instance.OpenErrorTips(InfoMgr<LanguageInfo>.Instance.GetInfo(90001017).cn, true, false);
            return;
        }

        // Both locals are captured by the nested callbacks below. The values they hold when
        // ShowPanel finishes are the ones the panel receives.
        int activityID = 0;
        int activeType = 1;
        Dictionary<int, ResourcesGetInfo> dic = InfoMgr<ResourcesGetInfo>.Instance.InfoDic;
        // Dictionary order decides which entry wins when several share the same playType, since
        // only the first match is used.
        activityID = dic.Where(s => s.Value.playType == linkType).FirstOrDefault().Value.activeID;
        DebugUtil.Log("<color=yellow> 打开日常 </color>");
        // The stronger panel is closed before the daily-data lookup and the ShowPanel call, so it
        // is already gone even when the activity record is missing.
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
        // Example: if the matched entry has activeID 12 and record 12 has classtype 2, the panel
        // opens on type 2 and then selects item 12. If record 12 is absent, type 3 is used with
        // the same id.
        DailyActiveDataInfo dailyData = InfoMgr<DailyActiveDataInfo>.Instance.GetInfo(activityID);
        if(dailyData != null)
        {
            activeType = dailyData.classtype;
        }
        else
        {
            // Fallback tab type used when the activity id has no DailyActiveDataInfo record.
            activeType = 3;
        }
        // The daily panel is registered under the UILevelFund UI type, so that enum value, not a
        // daily-specific one, is what the UI manager opens here.
        MiracleUIManager.Instance.ShowPanel<MiracleDailyRewardManager>(MiracleEnumType.UIType.UILevelFund, Vector3.zero, delegate (MiracleDailyRewardManager daily)
        {
            // Item selection waits for ShowPanle's completion callback, so LinkFirstSelectItem
            // runs only after the chosen tab has been built.
            daily.ShowPanle(activeType, () =>
            {
                DebugUtil.Log("<color=red>活动类型：" + activeType + " 活动ID：" + activityID +"</color>");
                daily.LinkFirstSelectItem(activityID);
            });
        });
    }

    /// <summary>
    /// Gated on the Advance unlock. When locked, the tip text comes from the TransformerRing
    /// condition. When unlocked, it opens the equip strengthen manager under the UISynthesis slot
    /// and switches it to page 2.
    /// </summary>
    public void LinkToForge()
    {
        if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Advance))
        {
            MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.TransformerRing));
        }
        else
        {
            MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
            MiracleUIManager.Instance.ShowPanel<MiracleUIEquipItemStrengthManager>(MiracleEnumType.UIType.UISynthesis, Vector3.zero, delegate (MiracleUIEquipItemStrengthManager manager)
            {
                // CurPage is set before UpdateByPage so the refresh draws page 2. UpdateByPage is
                // given 0 as its own argument.
                manager.CurPage = 2;
                manager.UpdateByPage(0);
            });
        }
    }

    /// <summary>
    /// Passes when either StrengthAll or AddTO is unlocked. On success it only closes the stronger
    /// panel and opens no target of its own.
    /// </summary>
    public void LinkToStrength()
    {
        if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.StrengthAll) && !MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.AddTO))
        {
            MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.AddTO));
        }
        else
        {
            MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
        }
    }

    /// <summary>
    /// Has no unlock check and opens nothing. It just closes the stronger panel.
    /// </summary>
    public void LinkToAppend()
    {
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
    }

    /// <summary>
    /// Opens player info and switches to the page behind the second page button. The role-data view
    /// is hidden first, so only that page's content is visible.
    /// </summary>
    public void LinkToWings()
    {
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
        MiracleUIManager.Instance.ShowPanel<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo, new Vector3(0f, 0f, 160f), delegate (MiracleUIPlayerInfo info)
        {
            // Hides the role-data child before the page click, so the page switch starts with it
            // off.
            info.m_RoleData.gameObject.SetActive(false);
            info.ClickPageEvt(info.m_BtnPages[1].gameObject);
        });
    }

    /// <summary>
    /// Opens player info on its first page, shows the first title view of the role data, and closes
    /// the warehouse if it is active. The warehouse check runs inside the callback, after player
    /// info has been shown.
    /// </summary>
    public void LinkToPlayer()
    {
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
        MiracleUIManager.Instance.ShowPanel<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo, new Vector3(0f, 0f, 160f), delegate (MiracleUIPlayerInfo x)
        {
            x.ClickPageEvt(x.m_BtnPages[0].gameObject);
            MiracleUIRoleDataInfo m_RoleData = x.m_RoleData;
            m_RoleData.ShowTile1View(null);
            // Checking UIIsActive first means ClosePanel is only called when the warehouse is
            // actually open.
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIWareHouse))
            {
                MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIWareHouse);
            }
        });
    }

    /// <summary>
    /// Passes if either PetAll or Pet is unlocked. The tip shown when both are locked is taken from
    /// the WordBoss condition. On success it opens the pet panel and calls its horse-button
    /// handler.
    /// </summary>
    public void LinkToParnter()
    {
        if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.PetAll) && !MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Pet))
        {
            MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.WordBoss));
        }
        else
        {
            MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
            // The null check in the callback guards against ShowPanel handing back no component.
            // When it is null nothing is selected, but the stronger panel has already been closed.
            MiracleUIManager.Instance.ShowPanel<MiracleUIPet>(MiracleEnumType.UIType.UIPet, Vector3.zero, delegate (MiracleUIPet info)
            {
                if (info != null)
                {
                    info.OnBtnHorseClick(null);
                }
            });
        }
    }

    /// <summary>
    /// Requires PetAll, then opens the pet panel on its horse tab by calling the horse-button
    /// handler with a null sender.
    /// </summary>
    public void LinkToHorse()
    {
        if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.PetAll))
        {
            MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.PetAll));
        }
        else
        {
            MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
            MiracleUIManager.Instance.ShowPanel<MiracleUIPet>(MiracleEnumType.UIType.UIPet, Vector3.zero, delegate (MiracleUIPet info)
            {
                if (info != null)
                {
                    info.OnBtnHorseClick(null);
                }
            });
        }
    }

    /// <summary>
    /// Requires Pet. After switching to the pet tab it refreshes the pet controller and then shows
    /// pet page 1. That order lets the page show data refreshed by the previous call.
    /// </summary>
    public void LinkToPet()
    {
        if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Pet))
        {
            MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.Pet));
        }
        else
        {
            MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
            MiracleUIManager.Instance.ShowPanel<MiracleUIPet>(MiracleEnumType.UIType.UIPet, Vector3.zero, delegate (MiracleUIPet info)
            {
                if (info != null)
                {
                    info.OnBtnPetClick(null);
                    info.petControler.RefreshPanel();
                    info.petControler.ShowPetPage(1);
                }
            });
        }
    }

    /// <summary>
    /// Requires Sprite, then opens the pet panel and selects the elf tab through its click handler
    /// with a null sender.
    /// </summary>
    public void LinkToSprite()
    {
        if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Sprite))
        {
            MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.Sprite));
        }
        else
        {
            MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
            MiracleUIManager.Instance.ShowPanel<MiracleUIPet>(MiracleEnumType.UIType.UIPet, Vector3.zero, delegate (MiracleUIPet info)
            {
                if (info != null)
                {
                    info.OnBtnElfClick(null);
                }
            });
        }
    }

    /// <summary>
    /// Requires the Alliance unlock, then hands off to the alliance data singleton to open the
    /// alliance screen with no callback.
    /// </summary>
    public void LinkToAlliance()
    {
        if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Alliance))
        {
            MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.Alliance));
        }
        else
        {
            MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
            Singleton<MiracleAllienceData>.Instance.OpenAllience(null);
        }
    }

    /// <summary>
    /// Opens the treasure mall, shows main mail 1, then selects shop page "2". The page key travels
    /// as the name of a temporary GameObject passed to ClickPageEvt.
    /// </summary>
    public void LinkToGemMall()
    {
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
        MiracleUIManager.Instance.ShowPanel<MiracleShopManager>(MiracleEnumType.UIType.UITreasureMall, Vector3.zero, delegate (MiracleShopManager manager)
        {
            manager.ShowMainMail(1);
            // This GameObject exists only to carry the name "2" into ClickPageEvt and is never
            // parented or shown.
            GameObject gameObject = new GameObject();
            gameObject.name = "2";
            manager.m_Shop.ClickPageEvt(gameObject);
            // Unity's Object.Destroy is deferred to the end of the frame, so the temporary object
            // still exists for anything ClickPageEvt does in the same frame.
            UnityEngine.Object.Destroy(gameObject);
        });
    }

    /// <summary>
    /// Same pattern as the gem mall, with page name "3".
    /// </summary>
    public void LinkToCrystMall()
    {
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
        MiracleUIManager.Instance.ShowPanel<MiracleShopManager>(MiracleEnumType.UIType.UITreasureMall, Vector3.zero, delegate (MiracleShopManager manager)
        {
            manager.ShowMainMail(1);
            GameObject gameObject = new GameObject();
            gameObject.name = "3";
            manager.m_Shop.ClickPageEvt(gameObject);
            UnityEngine.Object.Destroy(gameObject);
        });
    }

    /// <summary>
    /// Same pattern as the gem mall with page name "6", except the temporary object is created
    /// before ShowMainMail rather than after. Its name is set before the page click either way.
    /// </summary>
    public void LinkToJiFenMall()
    {
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
        MiracleUIManager.Instance.ShowPanel<MiracleShopManager>(MiracleEnumType.UIType.UITreasureMall, Vector3.zero, delegate (MiracleShopManager manager)
        {
            GameObject gameObject = new GameObject();
            gameObject.name = "6";
            manager.ShowMainMail(1);
            manager.m_Shop.ClickPageEvt(gameObject);
            UnityEngine.Object.Destroy(gameObject);
        });
    }

    /// <summary>
    /// Closes the stronger panel and delegates to the shop data singleton to open the auction menu,
    /// with no unlock check here.
    /// </summary>
    public void LinkToAuctionHouse()
    {
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
        Singleton<MiracleShopData>.Instance.OpenAuShopMenu();
    }

    /// <summary>
    /// Opens the auction-house panel through the trade manager and shows its panel 2. The
    /// trade-line enum case routes here.
    /// </summary>
    public void LinkToAuctionHousePet()
    {
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
        MiracleUIManager.Instance.ShowPanel<MiracleTradeManager>(MiracleEnumType.UIType.UIAuctionHouse, Vector3.zero, delegate (MiracleTradeManager trade)
        {
            trade.ShowPanle(2);
        });
    }

    /// <summary>
    /// Requires the BalckMarket unlock. On success it sets the shop data's UIShopType to 4 before
    /// opening the all-shop menu on the black-mall type, so the menu opens with that value already
    /// set.
    /// </summary>
    public void OpenBlackMarket()
    {
        if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.BalckMarket))
        {
            MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.BalckMarket));
        }
        else
        {
            MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
            // The assignment must precede OpenAllShopMenu, because the shop type is set as shared
            // singleton state rather than passed as an argument.
            Singleton<MiracleShopData>.Instance.UIShopType = 4;
            Singleton<MiracleAllShopData>.Instance.OpenAllShopMenu(MiracleEnumType.TotalShopType.UIBlackMall);
        }
    }

    /// <summary>
    /// Opens the warehouse backpack on page 2. Unlike most helpers, it closes the stronger panel
    /// inside the ready callback, after the backpack is shown, instead of before ShowPanel.
    /// </summary>
    public void LinkToSuiShenShop()
    {
        MiracleUIManager.Instance.ShowPanel<MiracleUIBackPack>(MiracleEnumType.UIType.UIWareHouse, new Vector3(0f, 0f, 160f), delegate (MiracleUIBackPack packBack)
        {
            MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
            // The alpha fade only happens when uipanel has been set. This class assigns it
            // nowhere, so any reference has to come from outside.
            if (null != this.uipanel)
            {
                this.uipanel.alpha = 0;
            }
            packBack.ShowPage(2);
        });
    }

    /// <summary>
    /// Closes the stronger panel first. Without an alliance it opens the general alliance screen
    /// instead, and with one it opens the alliance mall. The weapon, armor, donate and caravan
    /// helpers below follow the same two-way pattern with their own target.
    /// </summary>
    public void LinkToAllienceShop()
    {
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
        if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
        {
            Singleton<MiracleAllienceData>.Instance.OpenAllience(null);
        }
        else
        {
            Singleton<MiracleAllienceData>.Instance.OpenAllienceMall(null);
        }
    }

    public void LinkToAllienceWeaponBuild()
    {
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
        if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
        {
            Singleton<MiracleAllienceData>.Instance.OpenAllience(null);
        }
        else
        {
            Singleton<MiracleAllienceData>.Instance.OpenAllienceWeaponBuild(null);
        }
    }

    public void LinkToAllienceArmorBuild()
    {
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
        if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
        {
            Singleton<MiracleAllienceData>.Instance.OpenAllience(null);
        }
        else
        {
            Singleton<MiracleAllienceData>.Instance.OpenAllienceEquipBuild(null);
        }
    }

    public void LinkToAllienceDonate()
    {
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
        if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
        {
            Singleton<MiracleAllienceData>.Instance.OpenAllience(null);
        }
        else
        {
            Singleton<MiracleAllienceData>.Instance.OpenAllienceDonate(null);
        }
    }

    public void LinkToAllienceCaravan()
    {
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
        if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
        {
            Singleton<MiracleAllienceData>.Instance.OpenAllience(null);
        }
        else
        {
            Singleton<MiracleAllienceData>.Instance.OpenAllienceCaravan(null);
        }
    }

    /// <summary>
    /// Closes the stronger panel before the alliance check. With an alliance it shows the task menu
    /// with argument 6; without one it shows the localized tip for text id 5266, so the player
    /// lands on no panel.
    /// </summary>
    public void LinkToAllienceTask()
    {
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
        {
            MiracleTaskMoveControl.Instance.ShowTaskMianMenu(6);
        }
        else
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5266), true, false);
        }
    }

    /// <summary>
    /// With an alliance it opens alliance info, asks it for other activity 4, then opens the
    /// alliance activity view with parent button index 4 and its menu. Each step is nested in the
    /// previous one's callback so it runs after the earlier view is ready.
    /// </summary>
    public void LinkToMoWuRuQin()
    {
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
        {
            // allienceInfo is checked for null inside the callback. The activity view is opened
            // whether or not that check passes.
            Singleton<MiracleAllienceData>.Instance.OpenAllienceInfo(delegate
            {
                if (null != Singleton<MiracleAllienceData>.Instance.allienceInfo)
                {
                    Singleton<MiracleAllienceData>.Instance.allienceInfo.OpenOtherActive(4);
                }
                // CurParentBtnIndex is set before OpenActivyMenu, so the menu is built on button
                // 4.
                Singleton<MiracleAllienceData>.Instance.OpenAllienceActivity(delegate
                {
                    Singleton<MiracleAllienceData>.Instance.allienceActivity.CurParentBtnIndex = 4;
                    Singleton<MiracleAllienceData>.Instance.allienceActivity.OpenActivyMenu();
                });
            });
        }
        else if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
        {
            Singleton<MiracleAllienceData>.Instance.OpenAllience(null);
        }
    }

    /// <summary>
    /// Same backpack route as LinkToSuiShenShop but on page 0. Here the stronger panel is closed
    /// both before ShowPanel and again inside the callback.
    /// </summary>
    public void LinkToMagicBox()
    {
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
        MiracleUIManager.Instance.ShowPanel<MiracleUIBackPack>(MiracleEnumType.UIType.UIWareHouse, new Vector3(0f, 0f, 160f), delegate (MiracleUIBackPack packBack)
        {
            MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
            if (null != this.uipanel)
            {
                this.uipanel.alpha = 0;
            }
            packBack.ShowPage(0);
        });
    }

    /// <summary>
    /// Shared by the synthesis and Pandora-box cases. It requires CompountAll, then opens the
    /// synthesis panel and clicks the left-hand entry at the given index, for example 4 or 5.
    /// </summary>
    public void LinkToSynthesis(int index)
    {
        if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.CompountAll))
        {
            MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.CompountAll));
        }
        else
        {
            MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
            MiracleUIManager.Instance.ShowPanel<MiracleUISynthesis>(MiracleEnumType.UIType.UISynthesis, Vector3.zero, delegate (MiracleUISynthesis compound)
            {
                // index is captured by the lambda, so the value passed to this call reaches
                // OnLeftItemClick after the panel is ready.
                compound.OnLeftItemClick(index);
            });
        }
    }

    /// <summary>
    /// When SingleInstance is locked the method returns without any tip and leaves the stronger
    /// panel open. When unlocked, it opens the instance panel on the given page, 1 by default.
    /// </summary>
    public void LinkToInsrtanceCopy(int index = 1)
    {
        if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.SingleInstance))
        {
            MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
            MiracleUIManager.Instance.ShowPanel<MiracleUISingleInstance>(MiracleEnumType.UIType.UISingleInstance, Vector3.zero, delegate (MiracleUISingleInstance instance)
            {
                instance.OpenPanel(index);
            });
        }
    }

    /// <summary>
    /// Checks the function push by raw id 100 rather than an enum member, and shows that same id's
    /// condition text when locked. When unlocked it opens the lotto panel.
    /// </summary>
    public void LinkToTurntable()
    {
        if (!MiracleFunctionPushManager.Instance.IsFuncPush(100))
        {
            MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(100));
        }
        else
        {
            MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
            MiracleUIManager.Instance.ShowPanel<MiracleTurntableController>(MiracleEnumType.UIType.UILotto, Vector3.zero, delegate (MiracleTurntableController lotto)
            {
                lotto.OpenPanel();
            });
        }
    }

    /// <summary>
    /// Requires StrengthAll, then opens player info. It sets showOccupation to the online hero's
    /// own occupation, switches to the third page button and shows enhance detail 2.
    /// </summary>
    public void LinkToGemMount()
    {
        if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.StrengthAll))
        {
            MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.StrengthAll));
        }
        else
        {
            MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
            MiracleUIManager.Instance.ShowPanel<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo, new Vector3(0, 0, 160), delegate (MiracleUIPlayerInfo playerInfo)
            {
                // showOccupation is set before the page click, so the page builds for the local
                // hero's occupation rather than whatever value was left from before.
                Singleton<MiracleHero>.Instance.showOccupation = Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation;
                playerInfo.ClickPageEvt(playerInfo.m_BtnPages[2].gameObject);
                playerInfo.ShowEnhanceDetail(2);
            });
        }
    }

    /// <summary>
    /// Requires OnHook, then opens the online practice panel and calls ShowPanle(true) once it is
    /// ready.
    /// </summary>
    public void LinkOnlineHung()
    {
        if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.OnHook))
        {
            MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.OnHook));
        }
        else
        {
            MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
            MiracleUIManager.Instance.ShowPanel<UIOnlinePracticePanel>(MiracleEnumType.UIType.UIOnlinePracticePanel, Vector3.zero, delegate (UIOnlinePracticePanel practice)
            {
                practice.ShowPanle(true);
            });
        }
    }

    /// <summary>
    /// Requires ReAttr. Unlike most helpers it does not close the stronger panel: it closes any
    /// item box and hides the warehouse, then opens player info at linked content 2, 3 for the
    /// hero's own occupation.
    /// </summary>
    public void LinkPlayerInfoRelife()
    {
        if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.ReAttr))
        {
            MiracleUIManager.Instance.CloseItemBox();
            MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIWareHouse);
            MiracleUIManager.Instance.ShowPanel<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo, new Vector3(0f, 0f, 160f), delegate (MiracleUIPlayerInfo playerInfo)
            {
                Singleton<MiracleHero>.Instance.showOccupation = Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation;
                playerInfo.LinkedContents(2, 3);
            });
        }
        else
        {
            MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.ReAttr), true, false);
        }
    }

    /// <summary>
    /// With Hallow locked it shows text 5091. If the hallow data has not been received yet, it only
    /// sends the data request and opens nothing on that path. Otherwise it opens the hallow panel
    /// unless that panel is already active.
    /// </summary>
    public void LinkToHallow()
    {
        if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Hallow))
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5091), true, false);
        }
        else
        {
            if (!ExpFlowManager.Instance.HasGetHawllow)
            {
                this.OnCmdHolyVesselDataReq();
            }
            else
            {
                // Returning early when UIHallow is already showing avoids calling ShowPanel and
                // SetData a second time on the open panel.
                if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIHallow))
                {
                    return;
                }
                MiracleUIManager.Instance.ShowPanel<MiracleUIHallow>(MiracleEnumType.UIType.UIHallow, Vector3.zero, delegate (MiracleUIHallow wingControl)
                {
                    wingControl.SetData();
                });
            }
        }
    }

    /// <summary>
    /// Builds an empty CmdHolyVesselDataReq, serializes it through the HolyVesselDataReqMessage
    /// message singleton, and sends the bytes with the net client, passing true as the second
    /// argument.
    /// </summary>
    public void OnCmdHolyVesselDataReq()
    {
        CmdHolyVesselDataReq data = new CmdHolyVesselDataReq();
        byte[] message = Message<HolyVesselDataReqMessage>.Instance.GetData(data);
        NetClient.Instance.SendData(message, true);
    }

    /// <summary>
    /// Opens the monster atlas with SetData(1, 0). There is no unlock check, and the stronger panel
    /// is not closed here.
    /// </summary>
    public void LinkToMonsterAtlas()
    {
        MiracleUIManager.Instance.ShowPanel<MiracleUIMonsterAltas>(MiracleEnumType.UIType.UI_MonsterAltas, Vector3.zero, delegate (MiracleUIMonsterAltas setting)
        {
            setting.SetData(1, 0);
        });
    }

    /// <summary>
    /// Requires both the Wing unlock and at least one entry in the hero's WingInfo. If either is
    /// missing, the same text 5091 tip is shown. On success it opens the wing control on wing UI 1
    /// without closing the stronger panel.
    /// </summary>
    public void LinkToWingofGod()
    {
        if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Wing) || Singleton<MiracleHero>.Instance.OnLineHeroRole.WingInfo.Count <= 0)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5091), true, false);
        }
        else
        {
            MiracleUIManager.Instance.ShowPanel<MiracleUIWingControl>(MiracleEnumType.UIType.UINeuWing, Vector3.zero, delegate (MiracleUIWingControl wingControl)
            {
                wingControl.ShowWingUI(1);
            });
        }
    }

    /// <summary>
    /// Requires EnergyShield. Like LinkPlayerInfoRelife, it closes the item box and hides the
    /// warehouse instead of closing the stronger panel, then opens player info at linked content 4,
    /// 0 for the hero's own occupation.
    /// </summary>
    public void LinkToPlayerEnergyShield()
    {
        if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.EnergyShield))
        {
            MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.EnergyShield));
        }
        else
        {
            MiracleUIManager.Instance.CloseItemBox();
            MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIWareHouse);
            MiracleUIManager.Instance.ShowPanel<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo, new Vector3(0f, 0f, 160f), delegate (MiracleUIPlayerInfo playerInfo)
            {
                Singleton<MiracleHero>.Instance.showOccupation = Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation;
                playerInfo.LinkedContents(4, 0);
            });
        }
    }

    /// <summary>
    /// Same temporary-GameObject pattern as the mall helpers, selecting shop page "18" in the
    /// treasure mall after ShowMainMail(1).
    /// </summary>
    public void LinkToHorseEquip()
    {
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
        MiracleUIManager.Instance.ShowPanel<MiracleShopManager>(MiracleEnumType.UIType.UITreasureMall, Vector3.zero, delegate (MiracleShopManager manager)
        {
            manager.ShowMainMail(1);
            GameObject gameObject = new GameObject();
            gameObject.name = "18";
            manager.m_Shop.ClickPageEvt(gameObject);
            UnityEngine.Object.Destroy(gameObject);
        });
    }

    /// <summary>
    /// Closes the stronger panel before any check, so it is gone even when the tip is shown. Role
    /// must be unlocked, otherwise text 800149 is shown. The achievement panel opens only if
    /// Achievement is also unlocked, and when it is not, nothing is shown.
    /// </summary>
    public void LinkToArchievement()
    {
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
        if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Role))
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(800149), true, false);
        }
        else
        {
            if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Achievement))
            {
                MiracleUIManager.Instance.ShowPanel<MiracleUIAchievement>(MiracleEnumType.UIType.UIAchievement, Vector3.zero, delegate (MiracleUIAchievement achview)
                {
                    // The left buttons are created from the ready callback with a null argument,
                    // after the achievement panel has been shown.
                    achview.CreateLeftBtn(null);
                });
            }
        }
    }
}
