/*
 * Drives the offline-reward panel. It shows how long the hero hosted against the cap, the
 * experience gained, experience per minute, a grid of reward items, and the equipped spirit's
 * state with a live countdown. Init caches child widgets by hierarchy path, and only its first
 * call does work, so Awake, ShowPanel, ShowOffLineRewardPanel, OnDoubleGetClick and
 * ShowSpriteEffect can each call it. All figures come from the OnLineHeroRole held by the
 * MiracleHero singleton, and several methods write maxOffTime back to it. A claim passes through
 * an optional confirm box, skipped once its key is in twiceTipsHashSet, then sends a GainOffPrize
 * request and closes the panel.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine;
using Net;
/// <summary>
/// 离线挂机panel界面
/// </summary>
public class MiracleOfflineRewardPanel : MonoBehaviour
{
    /// <summary>
    /// These public widget references are reassigned by Init from fixed child paths, so values set
    /// in the Inspector are replaced on the first Init.
    /// </summary>
    public UILabel lab_HungTimeValue;
    public UILabel lab_HungExpValue;
    public UILabel lab_HungEffcieyValue;
    public UILabel lab_btn_active;

    public Transform btn_Close;
    public Transform btn_Setting;
    public Transform btn_Activity;
    public UISprite active_spr;
    public Transform btn_Get;
    public Transform btn_DoubleGet;
    public UILabel lab_DoubleGet;
    public UISprite ElfInfo;

    public Transform Root;
    /// <summary>
    /// Grid component on Root. CreateItem calls Reposition on it after refilling Root.
    /// </summary>
    private UIGrid uiGrid;


    public GameObject MainBg;
    public UILabel lab_leftTime;
    /// <summary>
    /// Set by the first Init so that later calls return at once.
    /// </summary>
    private bool isInit = false;
    private Transform trans;
    /// <summary>
    /// Every lookup uses a path under this transform. If a path does not match the hierarchy,
    /// FindChild returns null and the chained GetComponent throws a NullReferenceException.
    /// </summary>
    public void Init()
    {
        if (isInit)
            return;
        isInit = true;
        trans = transform;
        lab_HungTimeValue = trans.FindChild("InfoGroup/Time/labHungTimeValue").GetComponent<UILabel>();
        lab_HungExpValue = trans.FindChild("InfoGroup/EXP/labExpValue").GetComponent<UILabel>();
        lab_HungEffcieyValue = trans.FindChild("InfoGroup/Effeciency/labHungEffcieyValue").GetComponent<UILabel>();

        btn_Close = trans.FindChild("BtnGroup/BtnClosed");
        btn_Setting = trans.FindChild("BtnGroup/BtnSetting");
        btn_Activity = trans.FindChild("BtnGroup/BtnActivation");
        active_spr = btn_Activity.GetComponent<UISprite>();
        lab_btn_active = btn_Activity.FindChild("Label").GetComponent<UILabel>();
        sprite_effect = trans.FindChild("BtnGroup/ElfInfo/Texture/per").gameObject;
        lab_leftTime = trans.FindChild("BtnGroup/ElfInfo/Label_Time1").GetComponent<UILabel>();

        btn_Get = trans.FindChild("BtnGroup/BtnGet");
        btn_DoubleGet = trans.FindChild("BtnGroup/BtnDoubleGet");
        lab_DoubleGet = trans.FindChild("BtnGroup/BtnDoubleGet/Label").GetComponent<UILabel>();
        Root = trans.FindChild("ElfGroup/ItemGroup/Grid");
        uiGrid = Root.GetComponent<UIGrid>();
        panel = trans.GetComponent<UIPanel>();
        // An alpha of 0.05 keeps the panel almost invisible until DelayToShowUI or
        // ShowOffLineRewardPanel raise it to 1.
        panel.alpha = 0.05f;
        // A click on the background closes any open item-info popup through OnBgClick.
        UIEventListener.Get(trans.FindChild("BGGroup/MainBG").gameObject).onClick = OnBgClick;
        ElfInfo = trans.FindChild("BtnGroup/ElfInfo").GetComponent<UISprite>();
    }

    /// <summary>
    /// The first instance becomes the static Instance, and later ones leave it unchanged. Init must
    /// run before the listener hookups because they read the button fields it fills.
    /// </summary>
    public void Awake()
    {
        if (!Instance)
            Instance = this;
        Init();
        UIEventListener.Get(btn_Close.gameObject).onClick = OnCloseClick;
        UIEventListener.Get(btn_Setting.gameObject).onClick = OnSetttingClick;
        UIEventListener.Get(btn_Activity.gameObject).onClick = OnActivityClick;
        UIEventListener.Get(btn_Get.gameObject).onClick = OnGetClick;
        UIEventListener.Get(btn_DoubleGet.gameObject).onClick = OnDoubleGetClick;

        // Awake builds the reward grid and the efficiency text once. OnEnable rebuilds the grid on
        // every activation.
        OfflineRewardItemList();
        CalculateEffciency();
        lab_HungExpValue.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.expItemId,Singleton<MiracleHero>.Instance.OnLineHeroRole.totalGainExp);
        string constdata = InfoMgr<ConstData>.Instance.GetInfo(442).constdata;
        // The constant's text is parsed and multiplied by 0.0001, so a stored "15000" gives 1.5
        // for the double-claim label. float.Parse throws FormatException on text that is not
        // numeric.
        float MoneyToCoins =float.Parse(constdata)*0.0001f;
        lab_DoubleGet.text = string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(5414), MoneyToCoins);
    }
    
    /// <summary>
    /// Builds the hosting-time text from totalTime and maxOffTime, both counted in seconds.
    /// maxOffTime is first raised to totalTime whenever it is not larger, which keeps the remaining
    /// time in ts2 from going negative.
    /// </summary>
    public void OnHostingTimeChange()
    {
        // TimeSpan(0,0,s) normalises seconds. For example, 93,784 s gives Days 1, Hours 2, Minutes
        // 3 and Seconds 4.
        System.TimeSpan ts1 = new System.TimeSpan(0,0,(int)Singleton<MiracleHero>.Instance.OnLineHeroRole.totalTime);
        // 消除误差，使服务器最大离线时间时不多
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.maxOffTime <= Singleton<MiracleHero>.Instance.OnLineHeroRole.totalTime)
        {
            Singleton<MiracleHero>.Instance.OnLineHeroRole.maxOffTime = Singleton<MiracleHero>.Instance.OnLineHeroRole.totalTime;
        }
        
        System.TimeSpan ts2=  new System.TimeSpan(0,0,(int)(Singleton<MiracleHero>.Instance.OnLineHeroRole.maxOffTime -Singleton<MiracleHero>.Instance.OnLineHeroRole.totalTime));
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.totalGainExp == 0)
        {
            lab_HungTimeValue.text = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(5869).cn,ts2.Hours,ts2.Minutes);
        }
        else
        {
            lab_HungTimeValue.text = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(5870).cn,ts1.Days*24+ts1.Hours,ts1.Minutes,ts2.Days*24+ts2.Hours,ts2.Minutes);
        }

        // Whole days are folded into the hour figure, so 93,784 s is shown as 26 h 3 min. The cap
        // maxOffTime/3600 passes through Mathf.CeilToInt, which rounds it up when the division
        // leaves a fraction.
        lab_HungTimeValue.text = string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(6357),ts1.Days * 24 + ts1.Hours,ts1.Minutes, Mathf.CeilToInt((float)( Singleton<MiracleHero>.Instance.OnLineHeroRole.maxOffTime/3600)));
    }
    /// <summary>
    /// Runs every time the panel is activated. It starts the spirit-state coroutine and refreshes
    /// the time text and reward grid. It then calls ShowSpriteEffect, which starts ShowSpriteState
    /// once more when a spirit is equipped.
    /// </summary>
    public void OnEnable()
    {
        StartCoroutine(ShowSpriteState());
        OnHostingTimeChange();
        OfflineRewardItemList();
        ShowSpriteEffect();
    }
    /// <summary>
    /// Sets the activation button and countdown from the equipped spirit's expiry. When SpiritList
    /// is empty it waits 0.5 s before reading it, and it always waits for the end of the frame.
    /// </summary>
    public IEnumerator ShowSpriteState()
    {
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.SpiritList.Count==0)
        {
            yield return new WaitForSeconds(0.5f);
        }
        yield return new WaitForEndOfFrame();

        // An id of 0 means no spirit is equipped. The button is then shown, clickable and drawn
        // with the normal atlas, with the inactive texts.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.equipedSpriteId == 0)
        {
            btn_Activity.gameObject.SetActive(true);
            btn_Activity.gameObject.GetComponent<BoxCollider>().enabled = true;
            active_spr.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(active_spr.atlas);
            lab_btn_active.text = Singleton<MiracleLanguageManager>.Instance.GetText(6821);
            lab_leftTime.text = Singleton<MiracleLanguageManager>.Instance.GetText(6818);
          
        }
        else
        {
            // SpiritList maps a spirit id to its expiry in server time. A future expiry greys the
            // button, disables its collider and starts a once-per-second countdown. Calling
            // CancelInvoke first keeps repeated runs from stacking several repeating invokes.
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.SpiritList[Singleton<MiracleHero>.Instance.OnLineHeroRole.equipedSpriteId] > Singleton<MiracleTime>.Instance.CurServerTime)
            {
                btn_Activity.gameObject.SetActive(true);
                btn_Activity.gameObject.GetComponent<BoxCollider>().enabled = false;
                active_spr.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(active_spr.atlas);
                lab_btn_active.text = Singleton<MiracleLanguageManager>.Instance.GetText(6822);
                CancelInvoke("ShowActiveSpriteLeftTime");
                InvokeRepeating("ShowActiveSpriteLeftTime",0,1);                
            }
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.SpiritList[Singleton<MiracleHero>.Instance.OnLineHeroRole.equipedSpriteId] <= Singleton<MiracleTime>.Instance.CurServerTime)
            {
                // If any spirit has run out, the activation button is re-enabled with the
                // normal atlas. Otherwise the button keeps its current state.
                foreach (var item in Singleton<MiracleHero>.Instance.OnLineHeroRole.SpiritList)
                {
                    // The first expired entry found resets the button, and the break ends the
                    // scan.
                    if (item.Value <= Singleton<MiracleTime>.Instance.CurServerTime)
                    {
                        DebugUtil.Log("精灵过期");
                        btn_Activity.gameObject.SetActive(true);
                        active_spr.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(active_spr.atlas);
                        btn_Activity.gameObject.GetComponent<BoxCollider>().enabled = true;
                        lab_btn_active.text = Singleton<MiracleLanguageManager>.Instance.GetText(6821);
                        lab_leftTime.text = Singleton<MiracleLanguageManager>.Instance.GetText(6818);
                        break;
                    }
                }
            }
        }
        
   
    }

    /// <summary>
    /// Called every second by InvokeRepeating, and does nothing when the equipped id is not a key
    /// of SpiritList. When no time is left, it reruns ShowSpriteState to switch to the expired
    /// layout and stops the repeat.
    /// </summary>
    public void ShowActiveSpriteLeftTime()
    {
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.SpiritList.ContainsKey(Singleton<MiracleHero>.Instance.OnLineHeroRole.equipedSpriteId))
        {
            int leftTime = (int)(Singleton<MiracleHero>.Instance.OnLineHeroRole.SpiritList[Singleton<MiracleHero>.Instance.OnLineHeroRole.equipedSpriteId] - Singleton<MiracleTime>.Instance.CurServerTime);
            if (leftTime<=0)
            {
                StartCoroutine(ShowSpriteState());
                CancelInvoke("ShowActiveSpriteLeftTime");
                return;
            }
            System.TimeSpan countDown = new System.TimeSpan(0, 0, leftTime>0?leftTime:0);
             // Each part is padded to two digits, so 7 becomes "07" and 12 stays "12".
             string hour = countDown.Hours>=10?countDown.Hours.ToString():"0"+ countDown.Hours.ToString();
            string minue = countDown.Minutes >= 10 ?  countDown.Minutes.ToString() : "0" + countDown.Minutes.ToString();
            string second = countDown.Seconds >= 10 ? countDown.Seconds.ToString() : "0" + countDown.Seconds.ToString();
            // From one day up, the text shows days, hours and minutes, so 90,061 s gives 1, "01",
            // "01". Below a day it shows hours, minutes and seconds, so 3,725 s gives "01", "02",
            // "05".
            if (countDown.Days>=1)
            {
                lab_leftTime.text = String.Format(Singleton<MiracleLanguageManager>.Instance.GetText(6819), countDown.Days, hour, minue);
            }else
            {
                lab_leftTime.text = String.Format(Singleton<MiracleLanguageManager>.Instance.GetText(6820),  hour, minue, second);
            }
        }
    }
    /// <summary>
    /// Uses the same clamp and format as OnHostingTimeChange but rewrites only the hosting-time
    /// label.
    /// </summary>
    public void OnBack()
    {
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.maxOffTime <= Singleton<MiracleHero>.Instance.OnLineHeroRole.totalTime)
        {
            Singleton<MiracleHero>.Instance.OnLineHeroRole.maxOffTime = Singleton<MiracleHero>.Instance.OnLineHeroRole.totalTime;
        }

        System.TimeSpan ts1 = new System.TimeSpan(0, 0, (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.totalTime);

        lab_HungTimeValue.text = string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(6357), ts1.Days * 24 + ts1.Hours, ts1.Minutes, Mathf.CeilToInt((float)(Singleton<MiracleHero>.Instance.OnLineHeroRole.maxOffTime / 3600)));
    }

    /// <summary>
    /// Assigned in Awake by the first panel instance only.
    /// </summary>
    public static MiracleOfflineRewardPanel Instance;
    /// <summary>
    /// Closes the item tip before the panel so that the popup does not stay open on its own.
    /// </summary>
    public void OnCloseClick(GameObject go)
    {
        OnBgClick(go);    
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIOfflineReward);
    }
    /// <summary>
    /// Opens the settings panel, whose ready callback calls ShowHungPanelCoroutine(2). This panel
    /// then closes 0.2 s later through the ClosePanel coroutine, which is started by name.
    /// </summary>
    public void OnSetttingClick(GameObject go)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleUISetting>(MiracleEnumType.UIType.UISetting,Vector3.zero,(setting) =>
        {
            setting.ShowHungPanelCoroutine(2);
        });
        StartCoroutine("ClosePanel");
    }

    public IEnumerator ClosePanel()
    {
        yield return new WaitForSeconds(0.2f);
        OnBgClick(null);
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIOfflineReward);
    }
    /// <summary>
    /// While the spirit function is not unlocked, an error tip is shown and the panel stays open.
    /// Otherwise the panel closes and the pet panel opens with its elf-button handler already
    /// invoked.
    /// </summary>
    public void OnActivityClick(GameObject go)
    {
        if (!(MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Sprite)))
        {
            MiracleUIManager.Instance.OpenErrorTips(InfoMgr<LanguageInfo>.Instance.GetInfo(596).cn);
            return;
        }
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIOfflineReward);
        MiracleUIManager.Instance.ShowPanel<MiracleUIPet>(MiracleEnumType.UIType.UIPet,Vector3.zero,(target) =>
        {
            target.OnBtnElfClick(null);
        });
    }

    /// <summary>
    /// Ordinary claim: the confirm box, or a direct request, sends the claim with isdouble set to
    /// false.
    /// </summary>
    public void OnGetClick(GameObject go)
    {
        ShowProBox(false);
    }

    public void OnDoubleGetClick(GameObject go)
    {
        Init();
        ShowDoubleGetProBox(true);
    }

    /// <summary>
    /// Reopens the panel only when there are reward items and some experience was gained. The
    /// callback calls ShowPanel, so the panel becomes fully visible after ShowPanel's 2.5 s delay.
    /// </summary>
    public void BackToOfflineRewad()
    {
        Debug.Log("返回离线挂机");
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.offLinePrizeItem.Count > 0 && Singleton<MiracleHero>.Instance.OnLineHeroRole.totalGainExp > 0)
        {
            MiracleUIManager.Instance.ShowPanel<MiracleOfflineRewardPanel>(MiracleEnumType.UIType.UIOfflineReward, Vector3.zero, (info) =>
            {
                info.ShowPanel();
            });
        }
    }

    /// <summary>
    /// Double claim. Unless the "MiracleOfflineRewardPanelDouble" key is already in
    /// twiceTipsHashSet, a confirm box shows the cost and the doubled experience before the request
    /// is sent.
    /// </summary>
    public void ShowDoubleGetProBox(bool isDouble)
    {
        if (!Singleton<MiracleData>.Instance.twiceTipsHashSet.Contains("MiracleOfflineRewardPanelDouble"))
        {
            MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIConfirmBox, Vector3.zero, (box) =>
            {
                string DoubleMoney = InfoMgr<ConstData>.Instance.GetInfo(433).constdata;
                string MoneyToCoins = InfoMgr<ConstData>.Instance.GetInfo(442).constdata;
                float MoneyToCoin = float.Parse(MoneyToCoins) * 0.0001f;
                // The constant's text is split on '#', and its second field is the cost per
                // 30-minute block. For example, "x#8" gives 8. Without a '#' the cost stays 5, and
                // Int32.Parse throws on a second field that is not numeric.
                string[] strArray = DoubleMoney.Split('#');
                int DoubleMon = 5;
                if (strArray.Length > 1)
                {
                    DoubleMon = System.Int32.Parse(strArray[1]);
                }
                TimeSpan ts1 = new System.TimeSpan(0, 0, (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.totalTime);
                // The cost is ceil(minutes / 30) × DoubleMon. For example, 100 minutes at 5 gives
                // ceil(3.33) = 4 blocks, so 20.
                int needMoney = Mathf.CeilToInt((float)(ts1.TotalMinutes / 30)) * DoubleMon;

                // The experience shown is totalGainExp × MoneyToCoin, cast to uint.
                string content = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(5413).cn, needMoney, MoneyToCoin,Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.expItemId,(uint)(Singleton<MiracleHero>.Instance.OnLineHeroRole.totalGainExp * MoneyToCoin)));

                box.ShowBox(content, () =>
                {
                    // When cyanite falls short, the exchange box opens for the shortfall with
                    // YAction as its callback. For example, needing 20 with 12 held asks for 8.
                    // Otherwise the doubled claim is sent at once.
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.cyanite < needMoney)
                    {
                        MiracleUIManager.Instance.ShowPanel<MiracleUICurrencyExChange>(MiracleEnumType.UIType.UICurrencyFill, Vector3.zero, (exchange) =>
                        {
                            exchange.OpenExChangeBox((int)(needMoney - Singleton<MiracleHero>.Instance.OnLineHeroRole.cyanite), 2, YAction, null);
                        });
                    }
                    else
                    {
                        GetOfflineReward(isDouble);    
                    }
                }, null, false, "MiracleOfflineRewardPanelDouble", false, 0f, "", InfoMgr<SurfaceLanInfo>.Instance.GetInfo(66).cn, InfoMgr<SurfaceLanInfo>.Instance.GetInfo(67).cn, NGUIText.Alignment.Center, true, 0f, false);
            });
        }
        else
        {
            GetOfflineReward(isDouble);
        }
    }
    /// <summary>
    /// Sends the claim with isdouble always set to true and closes the panel. It is used as the
    /// exchange box's callback.
    /// </summary>
    public void YAction()
    {
        Proto.CmdExpPoolGainOffPrizeReq codeReq = new Proto.CmdExpPoolGainOffPrizeReq();
        // isvipbuy is true for any nonzero vip level.
        codeReq.isvipbuy = Singleton<MiracleHero>.Instance.OnLineHeroRole.vip != 0;
        codeReq.isdouble = true;
        var data = Message<ExpPool_GainOffPrizeReq>.Instance.GetData(codeReq);
        Net.NetClient.Instance.SendData(data);
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIOfflineReward);
    }

    /// <summary>
    /// The clicked object is ignored. The item-info popup is closed only when it exists and is
    /// active.
    /// </summary>
    public void OnBgClick(GameObject go)
    {
        var itemBoxInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
        if (null != itemBoxInfo && MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
            itemBoxInfo.Close();
    }
    //离线奖励列表
    public void OfflineRewardItemList()
    {
        if (prbRewardItem == null)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("UIOfflineRewardItem", MiracleEnumType.TargetType.UI, typeof(GameObject), (bundle) =>
            {
                prbRewardItem = (GameObject)bundle;
                CreateItem(prbRewardItem);
            });
        }
        else
        {
            CreateItem(prbRewardItem);
        }        
    }


    private GameObject prbRewardItem = null;
    /// <summary>
    /// Clears Root and creates one item per offLinePrizeItem entry, named item0, item1 and so on.
    /// Reposition then lays them out, so an empty prize list leaves an empty grid.
    /// </summary>
    public void CreateItem(GameObject prefab)
    {
        Singleton<ToolHelper>.Instance.DestroyTransChilds(Root.transform);
        for (int i = 0; i < Singleton<MiracleHero>.Instance.OnLineHeroRole.offLinePrizeItem.Count; i++)
        {
            GameObject go = Instantiate(prefab) as GameObject;
            MiracleUIOfflineRewardItem rewardItem = go.AddComponent<MiracleUIOfflineRewardItem>();
            rewardItem.SetData(Singleton<MiracleHero>.Instance.OnLineHeroRole.offLinePrizeItem[i].infoId, Singleton<MiracleHero>.Instance.OnLineHeroRole.offLinePrizeItem[i].count);
            go.transform.parent = Root.transform;
            // Setting transform.parent keeps the world transform, so position and scale are reset
            // to the grid's local origin and unit size.
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            go.name = "item" + i;
        }
        uiGrid.Reposition();
    }

    OffLinePracticeInfo selectOfflineInfo;
    float KillMonEff = 0;
    int minKillMon = 0;
    int maxKillMon = 0;
    
    /// <summary>
    /// 计算效率
    /// </summary>
    public void CalculateEffciency()
    {
        selectOfflineInfo = InfoMgr<OffLinePracticeInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.offlineKillMonsterId);

        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.totalGainExp == 0 || Singleton<MiracleHero>.Instance.OnLineHeroRole.totalTime == 0)
        {
            lab_HungEffcieyValue.text = String.Format(Singleton<MiracleLanguageManager>.Instance.GetText(5843), 0);
            return;
        }

        // posExp / timeMinute
        System.TimeSpan ts1 = new System.TimeSpan(0, 0, (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.totalTime);
        lab_HungEffcieyValue.text = String.Format(Singleton<MiracleLanguageManager>.Instance.GetText(5843), (int)(Singleton<MiracleHero>.Instance.OnLineHeroRole.totalGainExp / (ts1.TotalMinutes)));
    }
    

    /// <summary>
    /// Unless the "MiracleOfflineRewardPanel" key is in twiceTipsHashSet, a plain confirm box comes
    /// before the claim.
    /// </summary>
    public void ShowProBox(bool isDouble)
    {
        if (!Singleton<MiracleData>.Instance.twiceTipsHashSet.Contains("MiracleOfflineRewardPanel"))
        {
            MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIConfirmBox, Vector3.zero, (box) =>
            {
                string content = InfoMgr<LanguageInfo>.Instance.GetInfo(5871).cn;

                box.ShowBox(content, () =>
                {
                    GetOfflineReward(isDouble);
                }, null, false, "MiracleOfflineRewardPanel", false, 0f, "", InfoMgr<SurfaceLanInfo>.Instance.GetInfo(66).cn, InfoMgr<SurfaceLanInfo>.Instance.GetInfo(67).cn, NGUIText.Alignment.Center, true, 0f, false);
            });
        }
        else
        {
            GetOfflineReward(isDouble);
        }
    }

    /// <summary>
    /// Sends the claim request and closes the panel straight away, without waiting for the server's
    /// reply.
    /// </summary>
    public void GetOfflineReward(bool isDouble = false)
    {
        Proto.CmdExpPoolGainOffPrizeReq codeReq = new Proto.CmdExpPoolGainOffPrizeReq();
        codeReq.isvipbuy = Singleton<MiracleHero>.Instance.OnLineHeroRole.vip != 0;
        codeReq.isdouble = isDouble;
        var data = Message<ExpPool_GainOffPrizeReq>.Instance.GetData(codeReq);
        Net.NetClient.Instance.SendData(data);
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIOfflineReward);
    }

    /// <summary>
    /// Applies the same maxOffTime clamp as the other time methods. It then blanks the experience
    /// and efficiency labels and destroys the reward items under Root.
    /// </summary>
    public void ResetUIlabel()
    {
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.maxOffTime <= Singleton<MiracleHero>.Instance.OnLineHeroRole.totalTime)
        {
            Singleton<MiracleHero>.Instance.OnLineHeroRole.maxOffTime = Singleton<MiracleHero>.Instance.OnLineHeroRole.totalTime;
        }
        System.TimeSpan ts2 = new System.TimeSpan(0, 0, (int)(Singleton<MiracleHero>.Instance.OnLineHeroRole.maxOffTime - Singleton<MiracleHero>.Instance.OnLineHeroRole.totalTime));
        lab_HungTimeValue.text = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(5869).cn, (ts2.Days * 24 + ts2.Hours), ts2.Minutes);

        System.TimeSpan ts1 = new System.TimeSpan(0, 0, (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.totalTime);
        lab_HungTimeValue.text = string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(6357), ts1.Days * 24 + ts1.Hours, ts1.Minutes, Mathf.CeilToInt((float)(Singleton<MiracleHero>.Instance.OnLineHeroRole.maxOffTime / 3600)));


        lab_HungExpValue.text = "";
        lab_HungEffcieyValue.text = "";
        Singleton<ToolHelper>.Instance.DestroyTransChilds(Root);
    }


    /// <summary>
    /// 显示离线挂机奖励panel
    /// </summary>
    public void ShowPanel()
    {
        DebugUtil.Log("Open OfflineReward Panel");
        Init();
        StartCoroutine(DelayToShowUI());
    }

    public void ShowOffLineRewardPanel()
    {
        Init();
        panel.alpha = 1.0f;
    }

    /// <summary>
    /// Moves the panel to its parent's origin and makes it fully opaque.
    /// </summary>
    public IEnumerator DelayToShowUI()
    {
        yield return new WaitForSeconds(2.5f);

        panel.gameObject.transform.localPosition = Vector3.zero;
        panel.alpha = 1.0f;
    }


    /// <summary>
    /// 请求增加离线时间
    /// </summary>
    public void AddOffTimeReq()
    {
        Proto.CmdExpPoolAddOffTimeReq codeReq = new Proto.CmdExpPoolAddOffTimeReq();
        var data = Message<CmdExpPool_AddOffTimeReq>.Instance.GetData(codeReq);
        Net.NetClient.Instance.SendData(data);
    }
    private UIPanel panel;
    //增加离线时间
    public void OnOfflineTimeAddClick(GameObject go)
    {
        int itemId = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(313).constdata);
        int attachCount = InfoMgr<ItemInfo>.Instance.GetInfo(itemId).shopLink;
        int itemCount = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(itemId);
        if (itemCount == 0)
        {
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
            {
                var itemBoxInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
                itemBoxInfo.Close();
            }
            MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, (m_BoxInfo) =>
            {
                //创建要展示的内容（Panel）                
                m_BoxInfo.shopItemBox.ShowItemInfo(attachCount, new Vector3(280, 0, 0), CurrencyType.CurrencyType_Cyanite);                
            });
            return;
        }

        ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(itemId);
        MiracleItemInfo item = new MiracleItemInfo();
        foreach (var items in Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic)
        {
            if (items.Value.infoId == itemId)
            {
                item = items.Value;
                break;
            }
        }


        if (!Singleton<MiracleData>.Instance.twiceTipsHashSet.Contains("MiracleOfflineReward"))
        {
            MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIConfirmBox, Vector3.zero, (box) =>
            {
                string content =  string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(5872).cn);
                box.ShowBox(content, () =>
                {
                    AddOffTimeReq();

                }, null, true, "MiracleOfflineReward");
            });
        }
        else
        {
            AddOffTimeReq();
        }
    }
    //右侧人物

    private GameObject sprite_effect;
    /// <summary>
    /// Shows the spirit effect only while a spirit is equipped, and in that case refreshes the
    /// button state through ShowSpriteState. Init is called first because this can run from
    /// OnEnable before any other setup.
    /// </summary>
    public void ShowSpriteEffect()
    {
        Init();
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.equipedSpriteId != 0)
        {            
            sprite_effect.SetActive(true);
            StopCoroutine("ShowSpriteState");
            StartCoroutine(ShowSpriteState());
        }
        else
        {          
            sprite_effect.SetActive(false);                        
        }        
    }

}
