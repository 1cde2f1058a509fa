/*
 * Drives a lucky-wheel panel. Init binds child widgets by path once, and SetData fills prices,
 * limits and wheel items from the shared MiracleUILuckyRoundData singleton, choosing cost rows by
 * the hero's server level. A click on the one-draw or ten-draw button runs a currency check and an
 * optional confirm box, then sends a draw request. The draw response writes the free and total
 * counts back to the shared data, plays two staged effects, fills the result panel and fires the
 * history callback. While the panel is enabled, a repeating invoke asks for the draw history every
 * 10 seconds, and one extra request goes out 2 seconds after each draw. Awake and OpenUI both call
 * Init, and the isInit flag makes every later call a no-op.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Proto;
using Net;
using UnityEngine;
using ProtoBuf;
using System.Text;
using System.IO;

/// <summary>
/// 幸运转盘
/// </summary>
public class MiracleUILuckyRound : MonoBehaviour
{
    /// <summary>
    /// These public widget fields are all reassigned in Init from fixed child paths, so any value
    /// set in the inspector is overwritten on the first Init.
    /// </summary>
    public GameObject m_bg;    //背景
    public GameObject m_close;     //关闭
    public GameObject m_btnOne;  //摇一次
    public UILabel lab_BtnOnce;//Btn_Once 按钮的文字label
    public GameObject lab_freeTips;//免费标签提示
    public UILabel m_PriceOne;//一次的结果 显示
    public GameObject m_btnTen;  //摇十次
    public UILabel m_PriceTen;//十次的结果 显示
    public Transform RewardRoot;//转盘上物品标签父节点
    /// <summary>
    /// Rebuilt from scratch on every SetData call, with one entry per child of RewardRoot.
    /// </summary>
    public List<MiracleTurntableItem> turnTableItems=new List<MiracleTurntableItem>();//转盘上的项
    public UILabel m_openDate;//开放时间
    public UILabel m_historyRecord;//历史记录
    public UISprite m_MoneySprOne;//一次消耗类型
    public UISprite m_MoneySprTen;//十次消耗类型
    public UILabel m_mustGetInfo;//必得物品信息
    public UILabel m_TimesLimitTips;//次数的限制
    /// <summary>
    /// Guards Init so that the lookups and event bindings run once, however often Awake and OpenUI
    /// call it.
    /// </summary>
    bool isInit = false;
    #region 结果面板
    public GameObject PanelRessult;
    /// <summary>
    /// 结果界面
    /// </summary>
    public MiracleUILuckyRoundResult LuckyResultControler;
    #endregion
    private Transform myTrans;
    /// <summary>
    /// Each of the three static callbacks is pointed at this instance's methods in Init, so outside
    /// code can reach the live panel without a reference to it. OnDestroy sets OnDrawRecordCallBack
    /// back to null.
    /// </summary>
    public static System.Action OnDrawRecordCallBack;
    public static System.Action<GameObject> OnTenGetAgainCallBack;
    /// <summary>
    /// 设置单抽显示消耗的类型
    /// </summary>
    public static System.Action OnSingleGetCallBack;
    public void Init()
    {
        if (isInit)
            return;
        isInit = true;

        myTrans = this.transform;

        // FindChild returns null when a path is missing, and the following .gameObject or
        // GetComponent call then throws, so these strings must match the prefab hierarchy exactly.
        m_bg = myTrans.FindChild("UI_MainBG/UIShelter").gameObject; 
        m_close = myTrans.FindChild("UI_MainBG/BtnClose").gameObject;
        m_btnOne = myTrans.FindChild("TextureBG/Btn_Once").gameObject;
        lab_BtnOnce = myTrans.FindChild("TextureBG/Btn_Once/Label").GetComponent<UILabel>();
        lab_freeTips = myTrans.FindChild("TextureBG/Btn_Once/freeTips").gameObject;

        m_PriceOne = myTrans.FindChild("TextureBG/Btn_Once/Sprite/Label").GetComponent<UILabel>();
        m_MoneySprOne = myTrans.FindChild("TextureBG/Btn_Once/Sprite").GetComponent<UISprite>();

        m_btnTen = myTrans.FindChild("TextureBG/Btn_Ten").gameObject;
        m_PriceTen = myTrans.FindChild("TextureBG/Btn_Ten/Sprite/Label").GetComponent<UILabel>();
        m_MoneySprTen = myTrans.FindChild("TextureBG/Btn_Ten/Sprite").GetComponent<UISprite>();
        m_mustGetInfo = myTrans.FindChild("RecordBG/Tips").GetComponent<UILabel>();
        m_TimesLimitTips = myTrans.FindChild("RecordBG/Tips_Time").GetComponent<UILabel>();
        m_openDate = myTrans.FindChild("RecordBG/Title_BG/Label_Title01").GetComponent<UILabel>();
        m_openDate.width = 440;//可能有很长的文本
        m_historyRecord = myTrans.FindChild("RecordBG/Grid_List/Label").GetComponent<UILabel>();

        RewardRoot = myTrans.FindChild("TextureBG/RewardItem");
        PanelRessult = transform.FindChild("Panel_Results").gameObject;
        LuckyResultControler = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUILuckyRoundResult >(PanelRessult);

        // Both draw buttons share one handler, and OnBtnBuyClick tells them apart by GameObject
        // name ("Btn_Once" or "Btn_Ten"), so renaming either node in the prefab silently disables
        // it.
        UIEventListener.Get(m_btnOne).onClick = OnBtnBuyClick ;
        UIEventListener.Get(m_btnTen).onClick = OnBtnBuyClick;
        UIEventListener.Get(m_close).onClick = OnCloseClick;
        
        // Assigning rather than adding means the last instance to run Init owns these callbacks.
        OnDrawRecordCallBack = ShowHistoryRecord;
        OnTenGetAgainCallBack = OneOrTenAgain;
        OnSingleGetCallBack = SetSingleGetLabelState;
        // A background tap only closes an open item-info popup through CloseItem; it does not
        // close this panel.
        UIEventListener.Get(m_bg).onClick = OnBgClick;
    }


    public void OnBgClick(GameObject go)
    {
        CloseItem(go);
    }
    #region 定时请求

    /// <summary>
    /// CancelInvoke runs first so that re-enabling the panel never stacks a second repeating
    /// request. The delay of 0 sends the first history request at once, and the next ones follow
    /// every 10 seconds. The string must match the method name exactly.
    /// </summary>
    public void OnEnable()
    {
        this.CancelInvoke("OnActivityTurntableRecordReq");
        this.InvokeRepeating("OnActivityTurntableRecordReq", 0, 10.0f);
    }
    /// <summary>
    /// Stops the history polling while another view covers the panel; OnBack restarts it with the
    /// same cancel-then-repeat pattern as OnEnable.
    /// </summary>
    public void OnMoveOut()
    {
        DebugUtil.Log("取消定时请求");
        if (this.IsInvoking("OnActivityTurntableRecordReq"))
        {
            this.CancelInvoke("OnActivityTurntableRecordReq");
        }
    }
    public void OnBack()
    {
        this.CancelInvoke("OnActivityTurntableRecordReq");
        this.InvokeRepeating("OnActivityTurntableRecordReq", 0, 10.0f);
    }

    #endregion

    #region MonoBehaviour
    /// <summary>
    /// The draw-response listener is added here and removed in OnDestroy, so it stays registered
    /// for the object's whole lifetime, including while the panel is disabled.
    /// </summary>
    public void Awake()
    {
        Init();

        EventDispatcher.Instance.AddEventListener((int)CmdActivity.CmdActivity_TurntableDrawRes, OnActivityTurntableDrawRes);
    }

    /// <summary>
    /// 打开界面
    /// </summary>
    public void OpenUI()
    {
        Init();

        // Shared turntable data is refreshed before the null check below, so the check sees the
        // result of this call.
        Singleton<MiracleUILuckyRoundData>.Instance.ReadActivityCommentOldData();

        // With no TurntableEntry, prices, wheel items and the free-draw label keep whatever they
        // last showed.
        if (Singleton<MiracleUILuckyRoundData>.Instance.TurntableEntry != null)
        {
            SetData();
            SetSingleGetLabelState();
        }

        // An empty history leaves the label's previous text in place rather than clearing it.
        if (Singleton<MiracleUILuckyRoundData>.Instance.historyRecorder.Count>0)
        {
            ShowHistoryRecord();
        }
    }

    public void OnCloseClick(GameObject go = null)
    {
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UILuckyRound);
    }

    /// <summary>
    /// Every price lookup below picks the first cost row whose beginlvl..endlvl range contains the
    /// hero's ServerLevel, inclusive at both ends. For example, with rows 1–50 and 51–100, level 50
    /// takes the first row and level 51 the second. When no row covers the level, FirstOrDefault
    /// yields the element type's default value.
    /// </summary>
    public void SetData()
    {
        //时间活动起始时间
        m_openDate.text = string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(6069),Singleton<ToolHelper>.Instance.ConverToUtctime(Singleton<MiracleUILuckyRoundData>.Instance.startTime),Singleton<ToolHelper>.Instance.ConverToUtctime(Singleton<MiracleUILuckyRoundData>.Instance.endTime));

        //单抽的价格货币类型
        uint moneyType = Singleton<MiracleUILuckyRoundData>.Instance.turntableDrawCostOne.Where(s =>
            s.beginlvl <= Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel && s.endlvl >= Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel).FirstOrDefault().costid;
        // The cost id is cast to CurrencyType only to choose the icon; the number shown beside it
        // comes from the same row's costnum.
        m_MoneySprOne.spriteName = Singleton<ToolHelper>.Instance.GetCostIconNameByCurrencyType((CurrencyType)moneyType);
        //单抽的价格
        m_PriceOne.text = Singleton<MiracleUILuckyRoundData>.Instance.turntableDrawCostOne.Where(s =>
           s.beginlvl <= Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel && s.endlvl >= Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel).FirstOrDefault().costnum.ToString();

       //10次抽的价格货币类型
        moneyType = Singleton<MiracleUILuckyRoundData>.Instance.turntableDrawCostTen.Where(s =>
            s.beginlvl <= Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel && s.endlvl >= Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel).FirstOrDefault().costid;
        m_MoneySprTen.spriteName = Singleton<ToolHelper>.Instance.GetCostIconNameByCurrencyType((CurrencyType)moneyType);
        //十抽的价格
        m_PriceTen.text = Singleton<MiracleUILuckyRoundData>.Instance.turntableDrawCostTen.Where(s =>
        s.beginlvl <= Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel && s.endlvl >= Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel).FirstOrDefault().costnum.ToString();

        // When no ItemInfo exists for the must-get item, m_mustGetInfo keeps its previous text.
        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo((int)Singleton<MiracleUILuckyRoundData>.Instance.mustGetItem.itemId );
        if (itemInfo !=null)
        {
            //10抽必得的物品名称获取
            m_mustGetInfo.text = string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(6063), Singleton<MiracleLanguageManager>.Instance.GetText(itemInfo.nameID), Singleton<MiracleUILuckyRoundData>.Instance.mustGetItem.itemNum);
        }
        
        m_TimesLimitTips.text =string.Format( Singleton<MiracleLanguageManager>.Instance.GetText(6060),Singleton<MiracleUILuckyRoundData>.Instance.maxTimePerDay);

        // Cleared before the loop, so a closed panel, or one that returns early below, is left
        // with an empty list.
        turnTableItems.Clear();
        for (int i = 0; i < RewardRoot.childCount; i++)
        {
            MiracleTurntableItem item = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleTurntableItem>(RewardRoot.GetChild(i).gameObject);
            // This emptiness check sits inside the loop, so it only fires when RewardRoot has at
            // least one child. In that case it closes the panel on the first child and stops
            // filling.
            if (Singleton<MiracleUILuckyRoundData>.Instance.RoundItems.Count == 0)
            {
                DebugUtil.LogError("开服活动未开放,幸运转盘数据无法获得,直接关闭该界面");
                OnCloseClick(null);
                return;
            }

            // Children beyond the item count are still added to the list but keep their old data.
            // For example, 12 children and 10 items leave the last 2 slots untouched.
            if (i < Singleton<MiracleUILuckyRoundData>.Instance.RoundItems.Count)
            {
                item.SetData(Singleton<MiracleUILuckyRoundData>.Instance.RoundItems[i], false);
            }
            turnTableItems.Add(item);
        }
    }

    /// <summary>
    /// freeTimes counts free draws already used today and DayFreeTimes is the daily allowance. With
    /// an allowance of 1 and 0 used, the label is formatted with 1 remaining and the button's
    /// second child is hidden; once 1 is used, the cost text shows and that child is made visible
    /// again.
    /// </summary>
    public void SetSingleGetLabelState()
    {
        bool hasFreeTime = Singleton<MiracleUILuckyRoundData>.Instance.freeTimes < Singleton<MiracleUILuckyRoundData>.Instance.DayFreeTimes;
        DebugUtil.Log("hasFreeTime:" + hasFreeTime);
       
        if (hasFreeTime)
        {
            //显示免费次数
            lab_freeTips.SetActive(true);
            lab_BtnOnce.gameObject.SetActive(true);
            lab_BtnOnce.text = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(5415).cn, (Singleton<MiracleUILuckyRoundData>.Instance.DayFreeTimes - Singleton<MiracleUILuckyRoundData>.Instance.freeTimes));
            m_btnOne.transform.GetChild(1).gameObject.SetActive(false);
        }
        else
        {//显示消耗

            lab_freeTips.SetActive(false);
            lab_BtnOnce.gameObject.SetActive(true);
            lab_BtnOnce.text = InfoMgr<LanguageInfo>.Instance.GetInfo(5417).cn;
            m_btnOne.transform.GetChild(1).gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 再抽一次
    /// </summary>
    /// <param name="go"></param>
    public void OneOrTenAgain(GameObject go)
    {
        OnBtnBuyClick(go);
    }
    /// <summary>
    /// realtimeSinceStartup ignores Time.timeScale, so the cooldown holds even while game time is
    /// paused.
    /// </summary>
    float lastClickTime = 0;
    public void OnBtnBuyClick(GameObject go)
    {
        //按钮冷却1.5s
        if (Time.realtimeSinceStartup - lastClickTime < 1.5f)
        {
            DebugUtil.Log("按钮冷却中");
            return;
        }
        else
        {
            // The stamp is taken before the cap check, so a click rejected by the cap still starts
            // the cooldown.
            lastClickTime = Time.realtimeSinceStartup;
        }

        // The cap compares only the draws already made. With a cap of 50 and 45 draws made, a
        // ten-draw still passes here.
        if (Singleton<MiracleUILuckyRoundData>.Instance.totalTimes >= Singleton<MiracleUILuckyRoundData>.Instance.maxTimePerDay)
        {
            MiracleUIManager.Instance.OpenErrorTips(string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(6061),Singleton<MiracleUILuckyRoundData>.Instance.maxTimePerDay),true,false);
            return;
        }
        //抽一次
        if (go.name == "Btn_Once")
        {
            // A free single draw skips the currency check and the confirm box and sends the
            // request directly, so the result panel's items are not reset first on this path.
            if(Singleton<MiracleUILuckyRoundData>.Instance.freeTimes< Singleton<MiracleUILuckyRoundData>.Instance.DayFreeTimes)
            {
                OnActivityTurntableDrawReq(1);
            }
            else
            {
                //抽1次消耗类型
                uint childValue = 0;
                // The currency type comes from the first row with a nonzero costid, regardless of
                // level, while the amount comes from the level-matched row. A cost id of 0, or an
                // empty list, falls to the default case, and nothing happens.
                for (int i = 0; i < Singleton<MiracleUILuckyRoundData>.Instance.turntableDrawCostOne.Count; i++)
                {
                    if (Singleton<MiracleUILuckyRoundData>.Instance.turntableDrawCostOne[i].costid!= 0)
                    {
                        childValue = Singleton<MiracleUILuckyRoundData>.Instance.turntableDrawCostOne[i].costid;
                        break;
                    }
                }
                // Only cost ids 1 (tickets, compared with ticket) and 2 (compared with cyanite)
                // are handled; any other id ignores the click.
                switch (childValue)
                {
                    //1:道具(券)货币
                    case 1:
                        //若道具足够抽一次
                        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket>= 
                            Singleton<MiracleUILuckyRoundData>.Instance.turntableDrawCostOne.Where(s =>
                            s.beginlvl <= Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel && s.endlvl >= Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel).FirstOrDefault().costnum)
                        {
                           
                                //1:开启單抽的道具确认
                                PropTenGetConfirmBox(5420,1);
                        }
                        else//道具也不足，弹出充值
                        {
                            // A ticket shortfall goes to the recharge path; it is not exchanged,
                            // unlike the cyanite case below.
                            PropConfirmBox();
                        }
                        break;
                    //2:元宝货币
                    case 2:
                        uint count = Singleton<MiracleUILuckyRoundData>.Instance.turntableDrawCostOne.Where(s =>
                            s.beginlvl <= Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel && s.endlvl >= Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel).FirstOrDefault().costnum;
                        //若元宝足够抽一次
                        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.cyanite >= count)
                        {
                            PropTenGetConfirmBox(7881, 1);
                        }
                        else//元宝不足，弹出兑换
                        {
                            // The shortfall passed on is the cost minus the current balance. With
                            // a cost of 100 and a balance of 60, the exchange box gets 40. The
                            // else branch guarantees count > cyanite, so this uint subtraction
                            // cannot wrap. After the exchange, the callback reopens the same
                            // confirm step.
                            Singleton<MiracleShopData>.Instance.OpenExChangeBox((int)(count - Singleton<MiracleHero>.Instance.OnLineHeroRole.cyanite), 2, delegate
                            {       
                            PropTenGetConfirmBox(7881, 1);
                            });
                        }
                        break;

                    default:
                        break;
                }
            }
        }
        //抽十次的判断逻辑：若有抽十次的道具，则去判断
        else if (go.name == "Btn_Ten")
        {
            //十抽消耗类型
            uint childValue = 0;
            // Same currency pick as the single draw, read from the ten-draw cost rows.
            for (int i = 0; i < Singleton<MiracleUILuckyRoundData>.Instance.turntableDrawCostTen.Count; i++)
            {
                if (Singleton<MiracleUILuckyRoundData>.Instance.turntableDrawCostTen[i].costid != 0)
                {
                    childValue = Singleton<MiracleUILuckyRoundData>.Instance.turntableDrawCostTen[i].costid;
                    break;
                }
            }
            switch (childValue)
            {
                //1:道具(券)货币
                case 1:
                    //若道具足够抽十次
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket >= 
                        Singleton<MiracleUILuckyRoundData>.Instance.turntableDrawCostTen.Where(s =>
                            s.beginlvl <= Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel && s.endlvl >= Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel).FirstOrDefault().costnum)
                    {
                       
                            //1:开启10连抽的道具确认
                            PropTenGetConfirmBox(5421,10);
                    }
                    else//道具不足10次，弹出充值
                    {
                        PropConfirmBox();
                    }
                    break;
                //2:元宝货币
                case 2:
                    uint count = Singleton<MiracleUILuckyRoundData>.Instance.turntableDrawCostTen.Where(s =>
                       s.beginlvl <= Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel && s.endlvl >= Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel).FirstOrDefault().costnum;
                    //若元宝足够抽十次
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.cyanite >= count)
                    {
                        //2:开启10连抽确认
                        PropTenGetConfirmBox(7882,10);
                    }
                    else//元宝不足，弹出兑换
                    {
                        // Same shortfall logic as the single-draw cyanite branch. For example, a
                        // ten-draw costing 500 with a balance of 320 asks to exchange 180.
                        Singleton<MiracleShopData>.Instance.OpenExChangeBox((int)(count - Singleton<MiracleHero>.Instance.OnLineHeroRole.cyanite), 2, delegate
                        {
                            PropTenGetConfirmBox(7882,10);
                        });
                    }
                    break;
                default:
                    break;
            }
        }
    }

   

    /// <summary>
    /// 抽奖按钮的请求
    /// </summary>
    public void OnActivityTurntableDrawReq(uint _times)
    {
            DebugUtil.Log("<color=red>幸运转盘抽奖上行消息</color>");
            OnCmdActiveTurntableDrawReq(_times);

            StartCoroutine(DelayRequestAfterDrawReq());
               
    }
    /// <summary>
    /// 开放时间领奖
    /// </summary>
    public void OnCmdActiveTurntableDrawReq(uint _times)
    {
        CmdActivityTurntableDrawReq cmd = new CmdActivityTurntableDrawReq();
        cmd.times = _times;
        //发送角色服务器等级
        cmd.serverlvl = (uint)Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel;
        // Serializes the command together with the numeric id into a byte buffer, which NetClient
        // then sends.
        byte[] buffer = BaseMessage.Instance.GetData<CmdActivityTurntableDrawReq>(cmd, 6508);
        NetClient.Instance.SendData(buffer);
    }
    public void OnActivityTurntableRecordReq()
    {
        // The record request carries no fields; the message id alone marks it as a history
        // request.
        CmdActivityTurntableRecordReq cmd = new CmdActivityTurntableRecordReq();
        byte[] buffer = BaseMessage.Instance.GetData<CmdActivityTurntableRecordReq>(cmd, 6506);
        NetClient.Instance.SendData(buffer);
    }

    public IEnumerator DelayRequestAfterDrawReq()
    {
        // Waits 2 seconds of scaled game time, then sends one history request.
        yield return new WaitForSeconds(2.0f);
        OnActivityTurntableRecordReq();
        StopCoroutine("DelayRequestAfterDrawReq");
    }

    /// <summary>
    /// 显示历史记录
    /// </summary>
    public void ShowHistoryRecord()
    {
        //排序
        int sortResult = 0;
        // Sorting is newest first by time descending, with ties broken by ItemId ascending. Times
        // 5 and 9 give 9 first; two records at the same time with items 7 and 3 give item 3 first.
        Singleton<MiracleUILuckyRoundData>.Instance.historyRecorder.Sort((a, b) =>
        {
            sortResult = b.time.CompareTo(a.time);
            if (sortResult != 0)
            {
                return sortResult;
            }
            else
            {
                sortResult = a.ItemId.CompareTo(b.ItemId);
                if (sortResult != 0)
                {
                    return sortResult;
                }
                else
                {
                    return sortResult;
                }
            }
        });

        // The text is rebuilt from scratch on each call, one record per line, each ending in "\n".
        StringBuilder sb = new StringBuilder();
        string record = "";
        ItemInfo iteminfo = null;
        for (int i = 0; i < Singleton<MiracleUILuckyRoundData>.Instance.historyRecorder.Count; i++)
        {
            ActivityDrawHistroyData data = Singleton<MiracleUILuckyRoundData>.Instance.historyRecorder[i];
            iteminfo = InfoMgr<ItemInfo>.Instance.GetInfo((int)data.ItemId);
            string itemName = Singleton<MiracleLanguageManager>.Instance.GetText(iteminfo.nameID);
            // The item name is tinted with the item's color before it is placed into the record
            // line.
            itemName = Singleton<ToolHelper>.Instance.CombineHexColor(iteminfo.color, itemName);
            // A count above 1 uses the format that includes the quantity; a single item uses the
            // format without it.
            if (data.ItemNum > 1)
            {
                // RoleName arrives as bytes and is converted to a string before formatting.
                record = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(5887).cn, Singleton<ToolHelper>.Instance.ConvertByteToString(data.RoleName),itemName,data.ItemNum);
            }
            else
            {
                record = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(5842).cn, Singleton<ToolHelper>.Instance.ConvertByteToString(data.RoleName), itemName);
            }
            
            sb.Append(record);
            sb.Append("\n");
        }
        m_historyRecord.text = sb.ToString();
    }


    /// <summary>
    /// 抽奖按钮的相应
    /// </summary>
    /// <param name="msg"></param>
    public void OnActivityTurntableDrawRes(NetMsg msg)
    {
        using (MemoryStream m = new MemoryStream(msg.data))
        {
            // Decodes the protobuf payload of the network message into the draw response.
            CmdActivityTurntableDrawRes des = Serializer.Deserialize<CmdActivityTurntableDrawRes>(m);

            // Both counters are overwritten with the server's values before any UI update, so the
            // label refresh and the next cap check use them.
            Singleton<MiracleUILuckyRoundData>.Instance.freeTimes = des.freetimes;
            Singleton<MiracleUILuckyRoundData>.Instance.totalTimes = des.times;

            // A single result item is treated as a one-draw; any other count, including zero,
            // takes the ten-draw branch. Only the one-draw branch refreshes the free label and the
            // notification callback.
            if (des.item.Count == 1 )
            {
                DebugUtil.Log("单抽界面显示");
                StartCoroutine(ShowResultpanel(des.item));
                SetSingleGetLabelState();

                if (MiracleUIFunction.OnLuckyRoundNtfCallback != null)
                {
                    //刷新红点信息
                    MiracleUIFunction.OnLuckyRoundNtfCallback();
                }
            }
            else
            {
                DebugUtil.Log("十抽结果界面显示");
                StartCoroutine(ShowResultpanel(des.item));
            }

        }

        // Runs after the using block for both branches, so the history redraws with the current
        // list; the new record itself arrives through the delayed history request.
        if (OnDrawRecordCallBack!=null)
        {
            OnDrawRecordCallBack();
        }
    }

    /// <summary>
    /// The panel becomes active at alpha 0.005, so it is laid out but practically invisible while
    /// the effects play. After 0.5 s the second effect starts, and after a further 1 s the panel is
    /// made fully visible and filled, about 1.5 s in total. The effect type passed is items.Count,
    /// so 1 selects the single pointing effect and 10 selects the twelve-copy ring.
    /// </summary>
    public IEnumerator ShowResultpanel(List<ActivityTurntableItem> items)
    {
        PanelRessult.gameObject.SetActive(true);
        PanelRessult.transform.localPosition = new Vector3(0f,00f,000f);
        PanelRessult.GetComponent<UIPanel>().alpha = 0.005f;

        // CreatParticle picks its branch from the loaded prefab's name, not from this path string.
        CreatParticle("UI_effect/Fx_UI_baozang/Fx_UI_baozang1", this.gameObject.transform, new Vector3(-265, 0f, 0f), items, 1.2f);
        yield return new WaitForSeconds(0.5f);
        CreatParticle("UI_effect/Fx_UI_baozang/Fx_UI_baozang2", this.gameObject.transform, new Vector3(-265, 0f, 0f), items, 1f, true, null, items.Count);

        float interval = 1f;
        yield return new WaitForSeconds(interval);
        if (PanelRessult.GetComponent<UIPanel>().alpha < 1)
        {
            PanelRessult.GetComponent<UIPanel>().alpha = 1;
        }
        // A fallback for a controller reference that has been lost since Init.
        if (LuckyResultControler == null)
        {
            LuckyResultControler = Singleton<ToolHelper>.Instance.GetComponent<MiracleUILuckyRoundResult >(PanelRessult);
        }
        LuckyResultControler.SetData(items);
    }

    /// <summary>
    /// 十抽 道具 二次确认
    /// </summary>
    public void PropConfirmBox()
    {
        if (!Singleton<MiracleData>.Instance.twiceTipsHashSet.Contains("MiracleLuckyRound"))
        {

            MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIConfirmBox, Vector3.zero, delegate (MiracleConfirmBox box)
            {
            string content = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(626).cn);
            box.ShowBox(content, delegate ()
            {
                OpenCharge();
            }, null, false, "MiracleLuckyRound", false);
            });
        }
        else
        {
            OpenCharge();
        }
    } 
    /// <summary>
    /// Acts as a toggle: if the item-info slot is open it is hidden; otherwise the exchange menu
    /// opens in that slot with the given type.
    /// </summary>
    public void CurrencyQuickExchange(int type=2)
    {
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
        {
            MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIItemInfo);
        }
        else
        {
            MiracleUIManager.Instance.ShowPanel<MiracleUIBagCurrencyExchange>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, delegate (MiracleUIBagCurrencyExchange targetExchange)
            {
                targetExchange.ShowMenu(type);
                //更改该界面的优先级
                UIPanel panel = targetExchange.GetComponent<UIPanel>();
                // StartAt with startingRenderQueue makes the panel draw from queue 4050, which
                // controls its draw order against other panels.
                panel.renderQueue= UIPanel.RenderQueue.StartAt;
                panel.startingRenderQueue = 4050;
            });
        }
            
    }

    /// <summary>
    /// 十抽道具二次确认
    /// </summary>
    /// <param name="index">索引</param>
    public void PropTenGetConfirmBox(int lanId = 5420, uint index = 1,bool free=false)
    {
        if (free)
        {
            if (!Singleton<MiracleData>.Instance.twiceTipsHashSet.Contains("MiracleLuckyRound_Ten" + index))
            {
                MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIConfirmBox, Vector3.zero, delegate (MiracleConfirmBox box)
                {
                    string content = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(5865).cn);
                    box.ShowBox(content, delegate ()
                    {
                        OnActivityTurntableDrawReq(1);
                        if (LuckyResultControler != null)
                        {
                            LuckyResultControler.ResetRewardsItemState();
                        }
                    }, null, true, "MiracleLuckyRound_Ten0", false);
                });
            }
            else
            {
                if (LuckyResultControler != null)
                {
                    LuckyResultControler.ResetRewardsItemState();
                }
                OnActivityTurntableDrawReq(1);
            }
        }
        else
        {
            //根据服务器等级获取消耗
            uint price = 10;
            if (index == 1)
            {
                price = Singleton<MiracleUILuckyRoundData>.Instance.turntableDrawCostOne.Where(s =>
                 s.beginlvl <= Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel && s.endlvl >= Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel).FirstOrDefault().costnum;
            }
            else if (index == 10)
            {
                price = Singleton<MiracleUILuckyRoundData>.Instance.turntableDrawCostTen.Where(s =>
                s.beginlvl <= Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel && s.endlvl >= Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel).FirstOrDefault().costnum;
            }
            if (!Singleton<MiracleData>.Instance.twiceTipsHashSet.Contains("MiracleLuckyRound_Ten" + index))
            {
                MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIConfirmBox, Vector3.zero, delegate (MiracleConfirmBox box)
                {
                    // The price is formatted into the language text chosen by the caller's lanId.
                    string content = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(lanId).cn, price);
                    box.ShowBox(content, delegate ()
                    {
                        OnActivityTurntableDrawReq(index);
                        if (LuckyResultControler != null)
                        {
                            // Reward slots are reset after the request is sent but before the
                            // response arrives, so the result panel does not show the previous
                            // draw's items.
                            LuckyResultControler.ResetRewardsItemState();
                        }
                    }, null, true, "MiracleLuckyRound_Ten" + index, false);
                });
            }
            else
            {
                // On the skip path the reset happens before the request; either order runs before
                // the asynchronous response.
                if (LuckyResultControler != null)
                {
                    LuckyResultControler.ResetRewardsItemState();
                }
                OnActivityTurntableDrawReq(index);
            }
        }
    }

    /// <summary>
    /// 打开道具充值界面
    /// </summary>
    /// <param name="go"></param>
    public void OpenCharge(GameObject go = null)
    {
        // The item-info popup is closed first so it does not stay over the shop panel.
        CloseItem(null);
        MiracleUIManager.Instance.ShowPanel<MiracleShopManager>(MiracleEnumType.UIType.UITreasureMall, Vector3.zero, delegate (MiracleShopManager shopmanger)
        {
            shopmanger.ShowMainMail(3);
        });
    }

    /// <summary>
    /// Does nothing unless the item-info slot is active and its root resolves to a
    /// MiracleUIItemBoxInfo.
    /// </summary>
    public void CloseItem(GameObject go)
    {
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
        {
            MiracleUIItemBoxInfo info = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
            if (null != info)
            {
                info.Close(null);
                info.SetCloseBGActive(false);
            }
            
        }
    }

    /// <summary>
    /// 播放特效
    /// </summary>
    /// <param name="path">特效路径</param>
    /// <param name="parent">父节点</param>
    /// <param name="localPos">localPosition</param>
    /// <param name="items">服务器返回的结果</param>
    /// <param name="delyDestoryTime">删除Effect的时间</param>
    /// <param name="needDelayDestory">是否自动销毁特效的选项</param>
    /// <param name="refObj">销毁特时设置的参考物</param>
    public void CreatParticle(string path, Transform parent, Vector3 localPos, List<ActivityTurntableItem> items, float delyDestoryTime, bool needDelayDestory = true, GameObject refObj = null, int type = 1)
    {
        // The asset loads asynchronously, so the effect appears when the callback runs, not when
        // this method returns. The loaded prefab's name decides the branch: "Fx_UI_baozang1"
        // spawns one unrotated effect, and any other name uses type.
        MiracleResourceManager.Instance.LoadAssetBundle(path, MiracleEnumType.TargetType.FX, typeof(GameObject), delegate (UnityEngine.Object asset)
        {
            //播放一次和连续播放多组

            GameObject prefab = asset as GameObject;
            if (prefab.name == "Fx_UI_baozang1")
            {
                if (prefab != null)
                {
                    GameObject effect = UnityEngine.Object.Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
                    effect.transform.parent = parent;
                    effect.transform.localScale = Vector3.one;
                    effect.transform.localPosition = localPos;
                    //处理粒子上的相机
                    effect.layer = 5;
                    for (int i = 0; i < effect.transform.childCount; i++)
                    {
                        effect.transform.GetChild(i).gameObject.layer = 5;
                    }
                    Renderer[] renderers = effect.transform.GetComponentsInChildren<Renderer>();

                    if (renderers != null && renderers.Length > 0)
                    {
                        for (int i = 0; i < renderers.Length; i++)
                        {
                            if (renderers[i].sharedMaterial != null)
                            {
                                // sharedMaterial is the material asset shared by every renderer
                                // using it, so queue 3500 applies to all of them, not just this
                                // instance.
                                renderers[i].sharedMaterial.renderQueue = 3500;
                            }
                        }
                    }

                    // In this branch the destroy time is always set and needDelayDestory is not
                    // consulted.
                    MiracleEffectDestroyTime effect2 = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleEffectDestroyTime>(effect);

                    if (effect2 != null)
                    {
                        effect2.destroyTime = delyDestoryTime;
                    }
                    refObj = effect;
                }
            }
            else
            {

                if (type == 1)
                {
                    //播放一次
                    GameObject effect = UnityEngine.Object.Instantiate(prefab) as GameObject;
                    effect.transform.parent = parent;
                    effect.transform.localScale = Vector3.one;
                    effect.transform.localPosition = localPos;
                    // Wheel slots sit 30 degrees apart (12 per turn), and the angle is negated so
                    // slot pos points at it. Pos 1 gives 0°, pos 4 gives -90° and pos 12 gives
                    // -330°. This branch reads items[0], so it needs at least one result item.
                    int propreValue = -30 * ((int)items[0].pos - 1);
                    effect.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, propreValue));
                    //处理粒子上的相机
                    effect.layer = 5;
                    for (int i = 0; i < effect.transform.childCount; i++)
                    {
                        effect.transform.GetChild(i).gameObject.layer = 5;
                    }
                    Renderer[] renderers = effect.transform.GetComponentsInChildren<Renderer>();

                    if (renderers != null && renderers.Length > 0)
                    {
                        for (int i = 0; i < renderers.Length; i++)
                        {
                            if (renderers[i].sharedMaterial != null)
                            {
                                renderers[i].sharedMaterial.renderQueue = 3500;
                            }
                        }
                    }
                    // Only when needDelayDestory is true does the effect get a timed destroy
                    // component; otherwise it stays under parent indefinitely.
                    if (needDelayDestory)
                    {
                        MiracleEffectDestroyTime effect2 = effect.AddComponent<MiracleEffectDestroyTime>();
                        if (effect2 != null)
                        {
                            effect2.destroyTime = delyDestoryTime;
                        }
                    }
                    refObj = effect;
                }
                else
                {
                    //按情况依次
                    for (int i = 0; i < 12; i++)
                    {
                        GameObject effect = UnityEngine.Object.Instantiate(prefab) as GameObject;
                        effect.transform.parent = parent;
                        effect.transform.localScale = Vector3.one;
                        effect.transform.localPosition = localPos;
                        //处理粒子上的相机
                        effect.layer = 5;
                        for (int s = 0; s < effect.transform.childCount; s++)
                        {
                            effect.transform.GetChild(s).gameObject.layer = 5;
                        }
                        Renderer[] renderers = effect.transform.GetComponentsInChildren<Renderer>();

                        if (renderers != null && renderers.Length > 0)
                        {
                            for (int s = 0; s < renderers.Length; s++)
                            {
                                if (renderers[s].sharedMaterial != null)
                                {
                                    renderers[s].sharedMaterial.renderQueue = 3500;
                                }
                            }
                        }

                        // Angles of -180 or lower are wrapped by adding 360, which gives the same
                        // orientation in a smaller range. i = 6 gives -180, which becomes 180; i =
                        // 11 gives -330, which becomes 30.
                        int propreValue = -30 * i;
                        if (propreValue <= -180)
                        {
                            propreValue = propreValue + 360;
                        }

                        effect.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, propreValue));
                        if (needDelayDestory)
                        {
                            MiracleEffectDestroyTime effect2 = effect.AddComponent<MiracleEffectDestroyTime>();
                            if (effect2 != null)
                            {
                                effect2.destroyTime = delyDestoryTime;
                            }
                        }
                        refObj = effect;
                    }
                }
            }
        });
    }


    #endregion
    /// <summary>
    /// Stops polling when the panel is hidden; OnEnable restarts it.
    /// </summary>
    public void OnDisable()
    {
        if (IsInvoking("OnActivityTurntableRecordReq"))
        {
            this.CancelInvoke("OnActivityTurntableRecordReq");
        }
    }
    public void OnDestroy()
    {
        // Clears the history callback so outside callers do not invoke a destroyed panel.
        OnDrawRecordCallBack = null;
        if (IsInvoking("OnActivityTurntableRecordReq"))
        {
            this.CancelInvoke("OnActivityTurntableRecordReq");
        }
        // Removes the listener added in Awake, using the same id and method.
        EventDispatcher.Instance.RemoveEventListener((int)CmdActivity.CmdActivity_TurntableDrawRes, OnActivityTurntableDrawRes);
    }
}
