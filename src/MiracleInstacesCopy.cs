/*
 * Drives an NGUI panel for an instance run. During the run it shows the wave, accumulated
 * experience, a rating with a progress slider and three buff bonus labels; at the end it fills a
 * results area with a kill count, score sprites, a win or fail logo and reward entries. Awake runs
 * InitComponent, which looks up every widget by hierarchy path, and Start then sets the opening
 * values and wires the exit button. The encourage buttons check the stack caps, may ask for
 * confirmation and then send a protobuf request. OnEncourageCallback handles the reply and updates
 * BuffList, the state that the cap check reads and ShowCopyResult clears.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using ProtoBuf;

public class MiracleInstacesCopy : MonoBehaviour
{
    public UILabel lab_monsteWave;//怪物波数  
    public UILabel lab_ExpNum;//累积经验

    public GameObject lab_bossTips;//标签BOSS提示
    // 属性加成
    public UILabel AttackNum;//攻击
    public UILabel DeadlyAttackNum;//魔法
    public UILabel LuckyAttackNum;//暴击

    public GameObject evalute_S;//评价天蓝色
    public GameObject evalute_A;//评价橙色

    public GameObject Sprite_CurrentGrade1;
    public GameObject Sprite_CurrentGrade2;
    public GameObject Sprite_CurrentGrade3;

    /// <summary>
    /// Maps a buff id (801, 802 or 803) to its current stack count as reported in the encourage
    /// reply. Incoming counts replace older ones rather than adding to them.
    /// </summary>
    public Dictionary<int, int> BuffList = new Dictionary<int, int>();

    public Transform AttributeData;
    public Transform Statistics;
    public Transform EncourageRoot;

    /// <summary>
    /// Makes InitComponent idempotent, so the lookups and the slider listener registration happen
    /// once even if it is called again.
    /// </summary>
    bool isInit = false;
    /// <summary>
    /// Only the first instance to reach Awake is stored; later instances leave it unchanged.
    /// </summary>
    public static MiracleInstacesCopy Instance;

    //结算界面需要的信息
    public UILabel Label_FinalKillNum;//击杀数
    public UILabel Label_FinalKillNumDes;//击杀数
    UITexture mTexture_winlogo; //结算界面结果相应logo

    public GameObject btn_left;//左边

    public int CurrentCopyId;
    public UISlider slider;
    public GameObject go_Thumb;
    /// <summary>
    /// Holds the last wave number passed to RefrehWave.
    /// </summary>
    int totalWave;

    /// <summary>
    /// Sent as the param field of the reward request built in GetReward.
    /// </summary>
    int RewardNum;//奖励物品数目
    /// <summary>
    /// Set by StateChange to the inverse of the toggle state; the encourage handlers write it to
    /// the log.
    /// </summary>
    bool needShowTips;
    bool isIninstanceCopy=false;//是否是无尽副本

    float currentAttack=0f;
    float currentPhysic=0f;
    float currentMagic=0f;

    /// <summary>
    /// Filled in InitComponent with one UISprite per ScoreGrid child, in child order. SetScoreValue
    /// indexes 0 to 2, so the grid needs at least three children.
    /// </summary>
    List<UISprite> mSprite_ScoreList = new List<UISprite>();
    public UIGrid mItemGrid;
    public Transform mItemTrans;
    public Transform mGridScore;

    /// <summary>
    /// Runs on every enable, after Awake on the first one, so the labels are already looked up. It
    /// resets the bonus texts but not BuffList, which ShowCopyResult clears.
    /// </summary>
    public void OnEnable()
    {
        AttackNum.text = "+0%";
        DeadlyAttackNum.text = "+0%";
        LuckyAttackNum.text = "+0%";
        Label_FinalKillNum.text = "";
    }
    //移除资源
    public void OnDisable()
    {
        // Releases both logo bundles that SetWinLogo may have requested, whichever one was
        // actually loaded.
        MiracleResourceManager.Instance.RemoveLoadAssetBundle("ui_wininglogo",MiracleEnumType.TargetType.TEXTURE,false);
        MiracleResourceManager.Instance.RemoveLoadAssetBundle("ui_failurelogo",MiracleEnumType.TargetType.TEXTURE,false);
    }
    public void Awake()
    {
        // Widgets must be resolved before Start and the refresh methods use them.
        InitComponent();

        if (Instance == null)
        {
            Instance = this;
        }
    }
    public void Start()
    {
        // Opening state: wave 1, no experience, rating 1 with an empty slider.
        RefrehWave(1);
        RefreshExp(0);
        RefreshEvaluate(1, 0);
        UIEventListener.Get(btn_left).onClick = OnBtnExitClick;
    }

    /// <summary>
    /// Depends on a fixed child hierarchy, with AttributeData expected as child 0. A renamed node
    /// makes FindChild return null, and the chained GetComponent or gameObject call then throws.
    /// </summary>
    public void InitComponent()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        Transform thisTrans = this.transform;

        AttributeData = thisTrans.GetChild(0);
        lab_monsteWave = thisTrans.FindChild("AttributeData/MonsterStatisticsNode/Label_Monster/Label_MonsterNum").GetComponent<UILabel>();
        lab_ExpNum = thisTrans.FindChild("AttributeData/MonsterStatisticsNode/Label_CumulativeExp/Label_CumulativeExpNum").GetComponent<UILabel>();
        lab_bossTips = thisTrans.FindChild("AttributeData/MonsterStatisticsNode/Label_BossTip1").gameObject;
        EncourageRoot = thisTrans.FindChild("AttributeData/AttributeGainNode");

        // 鼓舞属性
        AttackNum = thisTrans.FindChild("AttributeData/AttributeGainNode/Label_Attack/Label_AttackNum").GetComponent<UILabel>();
        DeadlyAttackNum = thisTrans.FindChild("AttributeData/AttributeGainNode/Label_DeadlyAttack/Label_DeadlyAttackNum").GetComponent<UILabel>();
        LuckyAttackNum = thisTrans.FindChild("AttributeData/AttributeGainNode/Label_LuckyAttack/Label_LuckyAttackNum").GetComponent<UILabel>();


        evalute_S = thisTrans.FindChild("AttributeData/MonsterStatisticsNode/Label_CurrentGrade/evaluateS").gameObject;
        Sprite_CurrentGrade1 = evalute_S.transform.FindChild("Sprite_CurrentGrade1Dark").gameObject;
        Sprite_CurrentGrade2 = evalute_S.transform.FindChild("Sprite_CurrentGrade2Dark").gameObject;
        Sprite_CurrentGrade3 = evalute_S.transform.FindChild("Sprite_CurrentGrade3Dark").gameObject;
        evalute_A = thisTrans.FindChild("AttributeData/MonsterStatisticsNode/Label_CurrentGrade/evaluateA").gameObject;

        Statistics = thisTrans.FindChild("Statistics");
        Label_FinalKillNum = Statistics.transform.FindChild("Label_FinalKillNum").GetComponent<UILabel>();
        Label_FinalKillNumDes = Statistics.transform.FindChild("Label_FinalKillNum/Label_FinalKill").GetComponent<UILabel>();

        
        slider = thisTrans.FindChild("AttributeData/MonsterStatisticsNode/Slider_Progress").GetComponent<UISlider>();
        go_Thumb = thisTrans.FindChild("AttributeData/MonsterStatisticsNode/Slider_Progress/Thumb").gameObject;
        // The listener is bound by method name, so renaming SetProgressSlider breaks it without a
        // compile error. The slider's value is passed as its single argument.
        EventDelegate onProgressChange = new EventDelegate(this, "SetProgressSlider");
        onProgressChange.parameters[0] = new EventDelegate.Parameter(slider, "value");
        slider.onChange.Add(onProgressChange);
        slider.value = 0;

        mGridScore = Statistics.FindChild("ScoreGrid");
        mItemGrid = Statistics.FindChild("RewardItem").GetComponent<UIGrid>();
        mItemTrans = Statistics.transform.FindChild("RewardItem/Item01");
        // Item01 is a hidden template. Reward entries are clones of it made with
        // NGUITools.AddChild and then activated.
        NGUITools.SetActive(mItemTrans.gameObject,false);
        mTexture_winlogo = Statistics.FindChild("AccountBG/AccountLogo").GetComponent<UITexture>();
        for (int i = 0; i < mGridScore.childCount; i++)
        {
            mSprite_ScoreList.Add(mGridScore.GetChild(i).GetComponent<UISprite>());
        }
        btn_left = Statistics.transform.FindChild("UI_Btn_Get").gameObject;
        EncourageRoot.gameObject.SetActive(false);
    }

    /// <summary>
    /// Only logs each activity's info id and wave; no widget is changed.
    /// </summary>
    public void RefreshData(Proto.CmdActivityInstanceDataNtf ntf)
    {
        foreach (Proto.ActivityInstance info in ntf.activity)
        {
            int infoID = info.insInfoId;
            DebugUtil.Log(infoID.ToString() + " " + info.wave.ToString());
        }
        DebugUtil.Log("显示结束信息");
    }

    public void RefreshExp(int totalExp)
    {
        // Formats the total through ToolHelper.ComMaxCoinExp using the coin item id, the same
        // formatter the gold confirmation uses for its cost.
        lab_ExpNum.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.coinItemId,totalExp);
    }


    /// <summary>
    /// A rating of 1 activates only the A badge. Ratings 2, 3 and 4 hide A, show S and light the
    /// first child of 1, 2 or 3 grade sprites. Any other rating changes no badge, but the slider is
    /// still set: percent 45 becomes 0.45.
    /// </summary>
    public void RefreshEvaluate(int evalute, int percent)
    {
        switch (evalute)
        {
            case 1:
                evalute_A.SetActive(true); ;
                break;
            case 2:
                evalute_A.SetActive(false);
                evalute_S.SetActive(true);
                Sprite_CurrentGrade1.transform.GetChild(0).gameObject.SetActive(true);
                Sprite_CurrentGrade2.transform.GetChild(0).gameObject.SetActive(false);
                Sprite_CurrentGrade3.transform.GetChild(0).gameObject.SetActive(false);
                break;
            case 3:
                evalute_A.SetActive(false);
                evalute_S.SetActive(true);
                Sprite_CurrentGrade1.transform.GetChild(0).gameObject.SetActive(true);
                Sprite_CurrentGrade2.transform.GetChild(0).gameObject.SetActive(true);
                Sprite_CurrentGrade3.transform.GetChild(0).gameObject.SetActive(false);
                break;
            case 4:
                evalute_A.SetActive(false);
                evalute_S.SetActive(true);
                Sprite_CurrentGrade1.transform.GetChild(0).gameObject.SetActive(true);
                Sprite_CurrentGrade2.transform.GetChild(0).gameObject.SetActive(true);
                Sprite_CurrentGrade3.transform.GetChild(0).gameObject.SetActive(true);
                break;
        }

        DebugUtil.Log("评价：" + evalute.ToString() + " 进度:" + percent.ToString());
        slider.value = percent / 100.0f;
    }

    public void RefrehWave(int wave)
    {
        totalWave = wave;

        DebugUtil.Log("<color=yellow>波数：" + wave.ToString() + "</color>");
        lab_monsteWave.text = wave.ToString();

        // Every fifth wave is treated as a boss wave. On it the boss text 894 is shown and both
        // marker children of the tip are hidden.
        if (wave%5==0)
        {
            lab_bossTips.GetComponent<UILabel>().text = InfoMgr<LanguageInfo>.Instance.GetInfo(894).cn;
            lab_bossTips.transform.GetChild(0).gameObject.SetActive(false);
            lab_bossTips.transform.GetChild(1).gameObject.SetActive(false);
        }
        else if(wave%5!=0)
        {
            // Computes the next boss wave by integer rounding up to the next multiple of five. For
            // wave 7: 7 / 5 = 1, times 5 is 5, plus 5 gives 10.
            lab_bossTips.GetComponent<UILabel>().text = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo (895).cn, (wave / 5) * 5 + 5);
            lab_bossTips.transform.GetChild(0).gameObject.SetActive(true);
            lab_bossTips.transform.GetChild(1).gameObject.SetActive(true);
            
        }
    }

    /// <summary>
    /// Handles the encourage reply. A result of 0 stores the stack count and shows a per-buff tip;
    /// any other result shows tip 5239. The cost tip and the label rebuild then run regardless of
    /// result.
    /// </summary>
    public void OnEncourageCallback(Proto.CmdBuffEncourgeRes ntf)
    {
        if (ntf.result == 0)
        {
            if (!BuffList.ContainsKey(ntf.buffId))
            {
                BuffList.Add(ntf.buffId, ntf.buffNum);
            }
            else
            {
                BuffList[ntf.buffId] = ntf.buffNum;
            }

            if (ntf.buffId == 801)
            {
                MiracleUIManager.Instance.OpenErrorTips(InfoMgr<LanguageInfo>.Instance.GetInfo(5236).cn);
            }
            else if (802 == ntf.buffId)
            {
                MiracleUIManager.Instance.OpenErrorTips(InfoMgr<LanguageInfo>.Instance.GetInfo(5237).cn);
            }
            else if (803 == ntf.buffId)
            {
                MiracleUIManager.Instance.OpenErrorTips(InfoMgr<LanguageInfo>.Instance.GetInfo(5238).cn);
            }
        }
        else
        {
            MiracleUIManager.Instance.OpenErrorTips(InfoMgr<LanguageInfo>.Instance.GetInfo(5239).cn);
        }

        EncourgeInfo encourgeInfo = null;
        // Encourage config 1 uses cost text 927 and every other id uses 928. Both branches look up
        // the same config id from the reply.
        if (ntf.encourgeId == 1)
        {
            encourgeInfo = InfoMgr<EncourgeInfo>.Instance.GetInfo(ntf.encourgeId);
            MiracleUIManager.Instance.OpenErrorTips(string.Format(InfoMgr<SurfaceLanInfo>.Instance.GetInfo(927).cn, encourgeInfo.costNum));
        }
        else
        {
            encourgeInfo = InfoMgr<EncourgeInfo>.Instance.GetInfo(ntf.encourgeId);
            MiracleUIManager.Instance.OpenErrorTips(string.Format(InfoMgr<SurfaceLanInfo>.Instance.GetInfo(928).cn, encourgeInfo.costNum));
        }

        BuffInfo buff = null;
        // Rewrites the label of every buff in BuffList, not just the one in this reply, so all
        // three labels stay consistent with the stored counts.
        foreach (KeyValuePair<int, int> item in BuffList)
        {
            buff = InfoMgr<BuffInfo>.Instance.GetInfo(item.Key);
            if (item.Key == 801)
            {
                if (item.Value != InfoMgr<StateGroupInfo>.Instance.GetInfo(buff.stateGroup).maxSuperpositionCount)
                {
                    // The bonus is param1 × stacks × 100 / 10000, i.e. param1 × stacks / 100. For
                    // example, param1 500 with 3 stacks gives 1500 × 100 / 10000 = 15, shown as
                    // "+15%".
                    AttackNum.text = "+" + (((float)buff.param1 * item.Value * 100f) / 10000f).ToString() + "%";
                }
                else
                {
                    // When the stack count equals the group's maxSuperpositionCount, the text is
                    // wrapped in an NGUI colour tag to mark the cap.
                    AttackNum.text = "[00CD00]+" + (((float)buff.param1 * item.Value * 100f) / 10000f).ToString() + "%[-]";
                }
            }
            else if (item.Key == 802)
            {
                if (item.Value != InfoMgr<StateGroupInfo>.Instance.GetInfo(buff.stateGroup).maxSuperpositionCount)
                {
                    DeadlyAttackNum.text = "+" + (((float)buff.param1 * item.Value * 100f) / 10000f).ToString() + "%";
                }
                else
                {
                    DeadlyAttackNum.text = "[00CD00]+" + (((float)buff.param1 * item.Value * 100f) / 10000f).ToString() + "%[-]";
                }
            }
            else if (item.Key == 803)
            {
                if (item.Value != InfoMgr<StateGroupInfo>.Instance.GetInfo(buff.stateGroup).maxSuperpositionCount)
                {
                    LuckyAttackNum.text = "+" + (((float)buff.param1 * item.Value * 100f) / 10000f).ToString() + "%";
                }
                else
                {
                    LuckyAttackNum.text = "[00CD00]+" + (((float)buff.param1 * item.Value * 100f) / 10000f).ToString() + "%[-]";
                }
            }
        }
    }

    //离开
    public void OnBtnExitClick(GameObject go)
    {
        //获取奖励
        GetReward(go);
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UICheckpointStatistics);
    }

    public void GetReward(GameObject go)
    {
        // Uses the first event whose reward flag is set. If there is none, it sends info id 0.
        MiracleEventInstance info = Singleton<MiracleEventMessage>.Instance.EventInstanceInfo.Find(x => x.reward == true);
        SendCmdActivityInstanceRewardReq(info == null ? 0 : info.id, RewardNum);
        // Hides this panel's second child by index, not by name.
        transform.GetChild(1).gameObject.SetActive(false);
    }

    /// <summary>
    /// Builds the reward request, serializes it through Message&lt;EventReward&gt; and hands the
    /// bytes to the network client.
    /// </summary>
    public void SendCmdActivityInstanceRewardReq(int infoId, int param)
    {
        Proto.CmdActivityInstanceRewardReq req = new Proto.CmdActivityInstanceRewardReq();
        req.infoId = infoId;
        req.param = param;
        byte[] data = Message<EventReward>.Instance.GetData(req);
        Net.NetClient.Instance.SendData(data);
    }


    #region 显示副本通关结果


    /// <summary>
    /// Fills the results area from the end notification. It first destroys the grid's current child
    /// entries, hides the item tooltip and clears BuffList, so stack counts from this run do not
    /// carry into the next cap check.
    /// </summary>
    public void ShowCopyResult(Proto.CmdActivityInstanceEndNtf ntf)
    {
        List<Transform> childs = mItemGrid.GetChildList();
        foreach (Transform item in childs)
        {
            NGUITools.Destroy(item.gameObject);
        }
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIItemInfo);
        BuffList.Clear();

        // The old logo is cleared first because SetWinLogo assigns the new one asynchronously.
        mTexture_winlogo.mainTexture = null;
        SetScoreValue(ntf.evaluation);
        SetWinLogo(ntf.winflag);
        Label_FinalKillNum.text = ntf.wave.ToString();
        Label_FinalKillNumDes.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(861) + ": ";
        //显示不同结果
        MiracleEventInfo eventInfo = InfoMgr<MiracleEventInfo>.Instance.GetInfo(ntf.infoId);
        // Entries are added in this order: experience, coin, integration, then the item reward.
        // Each Add method repositions the grid.
        AddExp(ntf.pannelShowExp);
        AddCoin(ntf.pannelShowCoin);
        AddIntegration(ntf.pannelShowStar);
        Dictionary<int, int> reward_list = new Dictionary<int, int>();
        // A winflag of 1 grants the boss reward; anything else grants the normal reward. A reward
        // with id or count of 0 or less adds no entry.
        if (ntf.winflag == 1)
        {
            //bossReward            
            if (eventInfo.bossRewardId > 0 && eventInfo.bossRewardNum > 0)
            {
                reward_list.Add(eventInfo.bossRewardId, eventInfo.bossRewardNum);
            }
        }
        else
        {
            //normalReward
            if (eventInfo.noramlRewardId > 0 && eventInfo.noramlRewardNum > 0)
            {
                reward_list.Add(eventInfo.noramlRewardId, eventInfo.noramlRewardNum);
            }
        }
        foreach (KeyValuePair<int, int> item in reward_list)
        {
            GameObject go = NGUITools.AddChild(mItemGrid.gameObject, mItemTrans.gameObject);
            NGUITools.SetActive(go, true);
            MiracleItemInfoComponent component = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleItemInfoComponent>(go);
            component.Init();
            component.SetDataItem(item.Key, item.Value);
        }
        mItemGrid.Reposition();
    }

    /// <summary>
    /// Loads the logo bundle asynchronously. In the callback, `this != null` uses Unity's
    /// destroyed-object check. If the panel was destroyed meanwhile, the bundle is released instead
    /// of being assigned to a missing texture.
    /// </summary>
    public void SetWinLogo(uint isWin)
    {
        if (isWin == 1)
        {
            MiracleResourceManager.Instance.LoadAssetBundle("ui_wininglogo", MiracleEnumType.TargetType.TEXTURE, typeof(Texture), delegate(Object asset)
            {
                if (this != null)
                {
                    Texture winloadTexture = (Texture)asset;
                    if (winloadTexture != null)
                    {
                        mTexture_winlogo.mainTexture = winloadTexture;
                    }
                    else
                    {
                        Debug.LogError("cant find npc icon in Resources/Texture/UI_WiningLogo.png");
                    }
                }
                else
                {
                    MiracleResourceManager.Instance.RemoveLoadAssetBundle("ui_wininglogo", MiracleEnumType.TargetType.TEXTURE, false);
                }
            });
        }
        else
        {
            MiracleResourceManager.Instance.LoadAssetBundle("ui_failurelogo", MiracleEnumType.TargetType.TEXTURE, typeof(Texture), delegate(Object asset)
            {
                if (this != null)
                {
                    Texture failLoadTexture = (Texture)asset;
                    if (failLoadTexture != null)
                    {
                        mTexture_winlogo.mainTexture = failLoadTexture;
                    }
                    else
                    {
                        Debug.LogError("cant find npc icon in Resources/Texture/UI_FailureLogo");
                    }
                }
                else
                {
                    MiracleResourceManager.Instance.RemoveLoadAssetBundle("ui_failurelogo", MiracleEnumType.TargetType.TEXTURE, false);
                }
            });
        }
    }

    /// <summary>
    /// Only a positive amount adds an entry, but the grid is repositioned either way.
    /// </summary>
    public void AddCoin(int coin)
    {
        if (coin > 0)
        {
            GameObject go = NGUITools.AddChild(mItemGrid.gameObject, mItemTrans.gameObject);
            go.SetActive(true);
            MiracleItemInfoComponent component = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleItemInfoComponent>(go);
            component.Init();
            component.SetDataCoin(coin);
        }
        mItemGrid.Reposition();
    }

    public void AddExp(int exp)
    {
        if (exp > 0)
        {
            GameObject go = NGUITools.AddChild(mItemGrid.gameObject, mItemTrans.gameObject);
            go.SetActive(true);
            MiracleItemInfoComponent component =Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleItemInfoComponent>(go);
            component.Init();
            component.SetDataExp(exp);
        }
        mItemGrid.Reposition();
    }

    /// <summary>
    /// Unlike coin and experience, this entry is filled by setting the clone's Icon sprite and
    /// Label directly rather than through MiracleItemInfoComponent. The amount is formatted with
    /// the experience item id.
    /// </summary>
    public void AddIntegration(int integration)
    {
        if (integration > 0)
        {
            GameObject go = NGUITools.AddChild(mItemGrid.gameObject, mItemTrans.gameObject);
            go.SetActive(true);
            UISprite icon = go.transform.Find("Icon").GetComponent<UISprite>();
            icon.spriteName = "UI_IntegrationIcon";
            UILabel num = go.transform.Find("Label").GetComponent<UILabel>();
            num.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.expItemId, integration); 
        }
        mItemGrid.Reposition();
    }


    /// <summary>
    /// Sprites fill from index 2 downward. Score 1 shows A in slot 2; score 2 shows S in slot 2;
    /// score 3 shows S in slots 2 and 1; score 4 shows S in all three. Any other score leaves the
    /// sprites as they were.
    /// </summary>
    public void SetScoreValue(int score)
    {
        switch (score)
        {
            case 1:
                if (mSprite_ScoreList != null)
                {
                    mSprite_ScoreList[2].gameObject.SetActive(true);
                    mSprite_ScoreList[2].spriteName = "UI_PetType_A";
                    mSprite_ScoreList[2].MarkAsChanged();
                    mSprite_ScoreList[1].gameObject.SetActive(false);
                    mSprite_ScoreList[0].gameObject.SetActive(false);
                }
                break;
            case 2:
                if (mSprite_ScoreList != null)
                {
                    mSprite_ScoreList[2].gameObject.SetActive(true);
                    mSprite_ScoreList[2].spriteName = "UI_PetType_S";
                    mSprite_ScoreList[2].MarkAsChanged();
                    mSprite_ScoreList[1].gameObject.SetActive(false);
                    mSprite_ScoreList[0].gameObject.SetActive(false);
                }
                break;
            case 3:
                if (mSprite_ScoreList != null)
                {
                    mSprite_ScoreList[2].gameObject.SetActive(true);
                    mSprite_ScoreList[2].spriteName = "UI_PetType_S";
                    mSprite_ScoreList[2].MarkAsChanged();
                    mSprite_ScoreList[1].gameObject.SetActive(true);
                    mSprite_ScoreList[1].spriteName = "UI_PetType_S";
                    mSprite_ScoreList[1].MarkAsChanged();
                    mSprite_ScoreList[0].gameObject.SetActive(false);
                }
                break;
            case 4:
                if (mSprite_ScoreList != null)
                {
                    mSprite_ScoreList[2].gameObject.SetActive(true);
                    mSprite_ScoreList[2].spriteName = "UI_PetType_S";
                    mSprite_ScoreList[2].MarkAsChanged();
                    mSprite_ScoreList[1].gameObject.SetActive(true);
                    mSprite_ScoreList[1].spriteName = "UI_PetType_S";
                    mSprite_ScoreList[1].MarkAsChanged();
                    mSprite_ScoreList[0].gameObject.SetActive(true);
                    mSprite_ScoreList[0].spriteName = "UI_PetType_S";
                    mSprite_ScoreList[0].MarkAsChanged();
                }
                break;
        }
    }

    #endregion
    //计算获取加成上限
    public int MaxEncourageNum()
    {
        int maxNum = 0;
        foreach (KeyValuePair<int, int> item in BuffList)
        {
            maxNum += item.Value;
        }

        return maxNum;
    }

    /// <summary>
    /// Shows the first child sprite at full alpha while pressed and hides it on release.
    /// </summary>
    public void OnPressClick(GameObject go, bool OnPress)
    {
        if (OnPress)
        {
            go.transform.GetChild(0).GetComponent<UISprite>().alpha = 1;
        }
        else
        {
            go.transform.GetChild(0).GetComponent<UISprite>().alpha = 0;
        }
    }

    //金币鼓舞
    public void OnGoldEncourageClick(GameObject go)
    {
        BuffInfo binfo = null;
        int maxNum = 0;
        for (int i = 801; i < 804; i++)
        {
            binfo = InfoMgr<BuffInfo>.Instance.GetInfo(i);
            maxNum += InfoMgr<StateGroupInfo>.Instance.GetInfo(binfo.stateGroup).maxSuperpositionCount;
        }

        if (MaxEncourageNum() >= maxNum)
        {
            MiracleUIManager.Instance.OpenErrorTips(InfoMgr<LanguageInfo>.Instance.GetInfo(5240).cn);
            return;
        }

        EncourgeInfo encourageInfo = InfoMgr<EncourgeInfo>.Instance.GetInfo(1);
        //如果没有记录下来才显示提示  
        if (!Singleton<MiracleData>.Instance.twiceTipsHashSet.Contains("MiracleInstacesCopy1"))
        {
            MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIConfirm, Vector3.zero, delegate(MiracleConfirmBox box)
            {
                // The gold cost is formatted with the coin formatter, whereas the diamond dialog
                // prints its cost unformatted.
                string content = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(896).cn, Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.coinItemId, encourageInfo.costNum));
                box.m_flagText.text = InfoMgr<LanguageInfo>.Instance.GetInfo(897).cn;
                box.ShowBox(content, delegate()
                {
                    SendEncourageCmd(1);
                }, null, true, "MiracleInstacesCopy1", false, 0f, "", "", "", NGUIText.Alignment.Center, true, 0f, false);
            });
        }
        else
        {
            //下次触发welfare  直接操作
            DebugUtil.Log("needShowTips:" + needShowTips.ToString());
            SendEncourageCmd(1);
        }
    }

    /// <summary>
    /// Mirrors the gold handler with encourage config 2, text 898 and the key
    /// "MiracleInstacesCopy2".
    /// </summary>
    public void OnDiamondEncourageClick(GameObject go)
    {
        BuffInfo binfo = null;
        int maxNum = 0;
        for (int i = 801; i < 804; i++)
        {
            binfo = InfoMgr<BuffInfo>.Instance.GetInfo(i);
            maxNum += InfoMgr<StateGroupInfo>.Instance.GetInfo(binfo.stateGroup).maxSuperpositionCount;
        }

        if (MaxEncourageNum() >= maxNum)
        {
            MiracleUIManager.Instance.OpenErrorTips(InfoMgr<LanguageInfo>.Instance.GetInfo(5240).cn);
            return;
        }

        EncourgeInfo encourageInfo = InfoMgr<EncourgeInfo>.Instance.GetInfo(2);
        //如果没有记录下来才显示提示
        if (!Singleton<MiracleData>.Instance.twiceTipsHashSet.Contains("MiracleInstacesCopy2"))
        {
            MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIConfirm, Vector3.zero, delegate(MiracleConfirmBox box)
            {
                string content = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(898).cn, encourageInfo.costNum);
                box.m_flagText.text = InfoMgr<LanguageInfo>.Instance.GetInfo(897).cn;
                box.ShowBox(content, delegate()
                {
                    SendEncourageCmd(2);
                }, null, true, "MiracleInstacesCopy2", false, 0f, "", "", "", NGUIText.Alignment.Center, true, 0f, false);
            });
        }
        else
        {
            //下次触发welfare  直接操作
            DebugUtil.Log("needShowTips:" + needShowTips.ToString());
            SendEncourageCmd(2);
        }
    }

    /// <summary>
    /// The toggle passes true when checked, which sets needShowTips to false.
    /// </summary>
    public void StateChange(bool change)
    {
        DebugUtil.Log("Toggle:" + change.ToString());
        needShowTips = !change;
    }

    /// <summary>
    /// Static, so it is shared by all panels. SendEncourageCmd raises it from 0 to 1 once; the
    /// request itself uses the style argument.
    /// </summary>
    public static int encourageId = 0;

    public void SendEncourageCmd(int style)
    {
        if (encourageId == 0)
        {
            encourageId++;
        }
        SendCmdBuffEncourgeReq(style);
    }

    /// <summary>
    /// Wraps the config id in CmdBuffEncourgeReq and sends the packet built by EncourageCmd.
    /// </summary>
    public void SendCmdBuffEncourgeReq(int encourgeId)
    {
        Proto.CmdBuffEncourgeReq req = new Proto.CmdBuffEncourgeReq();
        req.encourgeId = encourgeId;
        byte[] data = Message<EncourageCmd>.Instance.GetData(req);
        Net.NetClient.Instance.SendData(data);
    }


    /// <summary>
    /// The thumb is hidden when progress is 0 or less and shown for any positive value.
    /// </summary>
    public void SetProgressSlider(float progress)
    {
        if (progress <= 0)
        {
            go_Thumb.SetActive(false);
        }
        else
        {
            go_Thumb.SetActive(true);
        }
    }

    /// <summary>
    /// Serializes a request with protobuf-net into a memory stream and frames it with MakePacket
    /// under the CmdBuff_EncourgeReq id. Here CmdBuffEncourgeReq is the method's type parameter, so
    /// whatever is passed gets that command id.
    /// </summary>
    public class EncourageCmd : Message<EncourageCmd>
    {
        public override byte[] GetData<CmdBuffEncourgeReq>(CmdBuffEncourgeReq req)
        {
            using (var m = new MemoryStream())
            {
                Serializer.Serialize(m, req);
                byte[] data = m.ToArray();
                byte[] _sendMsgBuffer = Net.MessageHelper.Instance.MakePacket((ushort)Proto.CmdBuff.CmdBuff_EncourgeReq, data);
                return _sendMsgBuffer;
            }
        }
    }
}
