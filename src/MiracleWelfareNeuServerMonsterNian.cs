using Net;
using Proto;
using System;
using System.Collections.Generic;
using UnityEngine;

public class MiracleWelfareNeuServerMonsterNian : MonoBehaviour, IMiracleWelfareNeuServerInterface
{
    /// <summary>
    /// An empty event type used only as a signal; ChangeMapEnd handles it to resume travel.
    /// </summary>
    public class MiracleMonsterNianChangeSceneEndEvt
    {
    }

    private GameObject checkRankBtn;

    private GameObject destinGoBtn;

    private GameObject awardCheckBtn;

    private GameObject awardGetBtn;

    private UISprite awardIcon;

    private UILabel awardLabel;

    private GameObject awardBtn;

    private UILabel awardStateName;

    private GameObject getFinishedShow;

    private UILabel startTimeLabel;

    private UILabel endTimeLabel;

    private UILabel desLabel;

    private bool isInit;

    /// <summary>
    /// The activity id sent with each of the three requests.
    /// </summary>
    private uint actId;

    /// <summary>
    /// Kept so Show2 can find the monster entry when the rank panel is filled.
    /// </summary>
    private ActivityComment tempActivityComment;

    private MiracleWelfareNeuServerMonsterNianRank rankPanle;

    private GameObject awardPanle;

    /// <summary>
    /// The last item read by GetAwardItemAndPosInfo; its map and position are where GotoMonster
    /// travels to.
    /// </summary>
    private MonsterNianItem monsterNianItem;

    /// <summary>
    /// The pending travel target: while it is non-null, GotoMonster still has work to do.
    /// </summary>
    private MonsterNianItem tempNianItem;

    private bool isValidGetReward = true;

    private List<GameObject> MonsterRanks = new List<GameObject>();

    /// <summary>
    /// awardItems and awardNums are parallel lists, with one entry per item read from the activity.
    /// </summary>
    private List<ItemInfo> awardItems = new List<ItemInfo>();

    private List<uint> awardNums = new List<uint>();

    public void Start()
    {
    }

    public void OnEnable()
    {
        // Registers the scene-change handler each time the component is enabled.
        MiracleEventCenter.Instance.Register<MiracleWelfareNeuServerMonsterNian.MiracleMonsterNianChangeSceneEndEvt>(new MiracleEventCenter.EventHandler<MiracleWelfareNeuServerMonsterNian.MiracleMonsterNianChangeSceneEndEvt>(this.ChangeMapEnd));
    }

    public void ChangeMapEnd(object sender, MiracleWelfareNeuServerMonsterNian.MiracleMonsterNianChangeSceneEndEvt evt)
    {
        this.GotoMonster();
    }

    public void Init()
    {
        if (this.isInit)
        {
            return;
        }
        Transform trans = base.transform;
        this.checkRankBtn = trans.FindChild("Label_Check").gameObject;
        this.destinGoBtn = trans.FindChild("Btn_Challenge").gameObject;
        // awardGetBtn and awardBtn are the same child: one gets the click listener and the other
        // is used for the enabled and gray state.
        this.awardGetBtn = trans.FindChild("Bottom/Btn_Recharge").gameObject;
        this.awardCheckBtn = trans.FindChild("Bottom/Grid/Item01").gameObject;
        this.awardIcon = trans.FindChild("Bottom/Grid/Item01/Icon").GetComponent<UISprite>();
        this.awardLabel = trans.FindChild("Bottom/Grid/Item01/Label").GetComponent<UILabel>();
        this.awardBtn = trans.FindChild("Bottom/Btn_Recharge").gameObject;
        this.awardStateName = trans.FindChild("Bottom/Btn_Recharge/Label").GetComponent<UILabel>();
        this.getFinishedShow = trans.FindChild("Bottom/GetMark").gameObject;
        this.startTimeLabel = trans.Find("UI_Mark01/Label_Info").GetComponent<UILabel>();
        this.endTimeLabel = trans.Find("UI_Mark01/Label_Info1").GetComponent<UILabel>();
        this.desLabel = trans.Find("UI_Mark02/Label_Info").GetComponent<UILabel>();
        this.awardPanle = trans.FindChild("Panel_Reward").gameObject;
        this.rankPanle = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNeuServerMonsterNianRank>(this.awardPanle);
        this.awardPanle.SetActive(false);
        UIEventListener.Get(this.destinGoBtn).onClick = new UIEventListener.VoidDelegate(this.GotoFinghtBoss);
        UIEventListener.Get(this.awardGetBtn).onClick = new UIEventListener.VoidDelegate(this.GetAward);
        UIEventListener.Get(this.awardCheckBtn).onClick = new UIEventListener.VoidDelegate(this.ShowAwardDetail);
        UIEventListener.Get(this.checkRankBtn).onClick = new UIEventListener.VoidDelegate(this.ShowRankPanle);
        this.isInit = true;
    }

    /// <summary>
    /// Closes any open item popup, then reads the item id from the clicked object's name, which
    /// SetAwardIcon sets. A name that is not a number makes int.Parse throw.
    /// </summary>
    public void ShowAwardDetail(GameObject go)
    {
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
        {
            MiracleUIItemBoxInfo itemBox = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
            itemBox.Close(null);
        }
        if (go != null)
        {
            ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(int.Parse(go.name));
            if (info != null)
            {
                Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(info, MiracleEnumType.UIType.UINone, null, true);
            }
        }
    }

    /// <summary>
    /// Opens the rank panel before asking for rank data; Show2 fills it only while the panel is
    /// open.
    /// </summary>
    public void ShowRankPanle(GameObject go)
    {
        this.awardPanle.SetActive(true);
        this.SendGetMonsterYearInfoReq();
    }

    public void GetAward(GameObject go)
    {
        this.SendGetMonsterYearAwardReq();
    }

    /// <summary>
    /// Closes the welfare panel and marks the current monster item as pending, so a later
    /// scene-change event can resume travel.
    /// </summary>
    public void GotoFinghtBoss(GameObject go)
    {
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIWelfare_NeuServer);
        this.tempNianItem = this.monsterNianItem;
        this.GotoMonster();
    }

    public void GotoMonster()
    {
        if (this.tempNianItem == null)
        {
            return;
        }
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.line != 1)
        {
            this.ChangeLine();
            return;
        }
        // Server coordinates are divided by 10 before conversion; for example posX 1234 becomes
        // 123.4.
        Vector2 serverPos = new Vector2((float)this.monsterNianItem.posX / 10f, (float)this.monsterNianItem.posY / 10f);
        if (this.monsterNianItem.mapId == Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId)
        {
            Vector2 clientPos = Singleton<ToolHelper>.Instance.Server2ClientLocation(serverPos);
            Vector3 targetPos = new Vector3(clientPos.x, 0f, clientPos.y);
            MiraclePlayerMoveController miraclePlayerMoveController = MiracleGameManager.Instance.MainPlayerMoveController;
            // In joystick mode the move controller is turned on before pathfinding.
            if (MiracleGameManager.Instance.IsUseJoyStick)
            {
                miraclePlayerMoveController.enabled = true;
            }
            miraclePlayerMoveController.FindTargetPos(targetPos, false, false);
            // Travel has started, so the pending target is cleared and later scene events do
            // nothing.
            this.tempNianItem = null;
        }
        else
        {
            // The target stays pending so GotoMonster can pathfind once the scene change event
            // arrives.
            this.ChangeScene((int)this.monsterNianItem.mapId);
        }
    }

    public void ChangeLine()
    {
        CmdMapChangeLineReq changeLineReq = new CmdMapChangeLineReq
        {
            line = 1u
        };
        byte[] data = Message<MapChangeLineMesssage>.Instance.GetData<CmdMapChangeLineReq>(changeLineReq);
        NetClient.Instance.SendData(data, true);
    }

    public void ChangeScene(int m_MapId)
    {
        MiracleGameManager.Instance.SwitchScenes((uint)m_MapId);
    }

    /// <summary>
    /// Init runs first, so Show works even when called before anything else.
    /// </summary>
    public void Show(ActivityComment comment, bool isChangePage = false)
    {
        this.Init();
        this.actId = comment.id;
        this.tempActivityComment = comment;
        if (isChangePage)
        {
            // The cached award state is cleared before the request, so until the reply arrives
            // SetAwardIcon uses index 0 and the button skips the state-dependent branch.
            Singleton<MiracleWelfareNeuServerData>.Instance.MonsterNianAwardGetState = null;
            this.SendGetMonsterYearAwardInfoReq();
        }
        this.SetDesLabel(Singleton<ToolHelper>.Instance.ConvertByteToString(comment.commtn));
        this.SetStartTimeLabel(Singleton<ToolHelper>.Instance.ConverToUtctime(comment.begin));
        this.SetEndTimeLabel(Singleton<ToolHelper>.Instance.ConverToUtctime(comment.end));
        // Has to run before SetAwardIcon, which indexes the lists this fills.
        this.GetAwardItemAndPosInfo(comment.actItems);
        this.SetAwardIcon();
        this.SetGetAwardBtnState();
    }

    /// <summary>
    /// Takes only the first item of each monster item's attendAward. The target ends up as the last
    /// monster item across all entries; for example, entries with 2 and 1 items give 3 awards, and
    /// the target is the second entry's item.
    /// </summary>
    public void GetAwardItemAndPosInfo(List<ActivityItems> list)
    {
        this.awardItems.Clear();
        this.awardNums.Clear();
        if (list != null)
        {
            for (int i = 0; i < list.Count; i++)
            {
                ActivityItems activityItems = list[i];
                if (activityItems != null)
                {
                    MonsterNianEntry monsterNianEntry = activityItems.monsterNianEntry;
                    if (monsterNianEntry != null && monsterNianEntry.nianItem.Count > 0)
                    {
                        for (int j = 0; j < monsterNianEntry.nianItem.Count; j++)
                        {
                            // Assumes each attendAward has at least one item; an empty list throws
                            // here.
                            ActivityItem activityItem = monsterNianEntry.nianItem[j].attendAward.items[0];
                            ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo((int)activityItem.itemId);
                            this.awardItems.Add(info);
                            this.awardNums.Add(activityItem.itemNum);
                            this.monsterNianItem = monsterNianEntry.nianItem[j];
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// getFlag 0 shows a gray, disabled button; 2 hides the button and shows the finished mark; 1
    /// enables the button when all were killed or the fight time has passed. Any other value leaves
    /// the view as it was.
    /// </summary>
    public void SetGetAwardBtnState()
    {
        if (Singleton<MiracleWelfareNeuServerData>.Instance != null)
        {
            CmdActivityGetMonsterYearRewardInfoRes monsterNianAwardGetState = Singleton<MiracleWelfareNeuServerData>.Instance.MonsterNianAwardGetState;
            uint getFlag = Singleton<MiracleWelfareNeuServerData>.Instance.getFlag;
            UISprite btnSprite = this.awardBtn.GetComponent<UISprite>();
            BoxCollider btnCollider = this.awardBtn.GetComponent<BoxCollider>();
            switch (getFlag)
            {
                case 0u:
                    this.getFinishedShow.SetActive(false);
                    this.awardBtn.SetActive(true);
                    if (btnSprite != null)
                    {
                        btnSprite.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(btnSprite.atlas);
                    }
                    if (btnCollider != null)
                    {
                        btnCollider.enabled = false;
                    }
                    break;
                case 1u:
                    this.getFinishedShow.SetActive(false);
                    this.awardBtn.SetActive(true);
                {
                    bool pastFightEnd = false;
                    // When there is no cached state, flag 1 shows the button but leaves its
                    // collider and atlas unchanged.
                    if (monsterNianAwardGetState != null)
                    {
                        // The remainder of the server time modulo 86400, the number of seconds in
                        // a day, is compared with fightEnd. For example, 50000 is greater than a
                        // fightEnd of 43200, so the button is enabled.
                        pastFightEnd = ((long)Singleton<MiracleTime>.Instance.CurServerTime % 86400L > (long)((ulong)monsterNianAwardGetState.fightEnd));
                        if (monsterNianAwardGetState.bKillAll == 1u)
                        {
                            if (btnCollider != null)
                            {
                                btnCollider.enabled = true;
                            }
                            if (btnSprite != null)
                            {
                                btnSprite.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(btnSprite.atlas);
                            }
                        }
                        else
                        {
                            if (btnCollider != null)
                            {
                                btnCollider.enabled = pastFightEnd;
                            }
                            if (btnSprite != null)
                            {
                                btnSprite.atlas = (pastFightEnd ? Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(btnSprite.atlas) : Singleton<ToolHelper>.Instance.ReplaceAtlasGray(btnSprite.atlas));
                            }
                        }
                    }
                    break;
                }
                case 2u:
                    this.getFinishedShow.SetActive(true);
                    this.awardBtn.SetActive(false);
                    break;
            }
        }
    }

    /// <summary>
    /// Does nothing unless the reward panel is open. It passes the monster entry of the last
    /// non-null activity item to the rank panel.
    /// </summary>
    public void Show2()
    {
        this.Init();
        if (!this.awardPanle.activeSelf)
        {
            return;
        }
        MonsterNianEntry monsterNianEntry = null;
        if (this.rankPanle != null)
        {
            if (this.tempActivityComment != null && this.tempActivityComment.actItems.Count > 0)
            {
                for (int i = 0; i < this.tempActivityComment.actItems.Count; i++)
                {
                    ActivityItems activityItems = this.tempActivityComment.actItems[i];
                    if (activityItems != null)
                    {
                        monsterNianEntry = activityItems.monsterNianEntry;
                    }
                }
            }
            this.rankPanle.InitComment();
            this.rankPanle.Show(0, monsterNianEntry);
        }
    }

    /// <summary>
    /// The server's index is 1-based, so index 2 selects awardItems[1]; with no cached state the
    /// first award is used. The icon object is renamed to the item id so that ShowAwardDetail can
    /// read it back.
    /// </summary>
    public void SetAwardIcon()
    {
        int awardIndex = 0;
        if (Singleton<MiracleWelfareNeuServerData>.Instance.MonsterNianAwardGetState != null)
        {
            awardIndex = (int)(Singleton<MiracleWelfareNeuServerData>.Instance.MonsterNianAwardGetState.index - 1u);
        }
        if (this.awardItems != null && this.awardItems.Count > 0)
        {
            ItemInfo itemInfo = this.awardItems[awardIndex];
            Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(itemInfo, this.awardIcon, 0);
            this.awardIcon.spriteName = itemInfo.icon;
            this.awardLabel.text = this.awardNums[awardIndex].ToString();
            UISprite quality = this.awardCheckBtn.transform.FindChild("Quality").GetComponent<UISprite>();
            Singleton<ToolHelper>.Instance.SetItemStaticQulity(itemInfo.color, quality, null);
            this.awardCheckBtn.transform.name = itemInfo.itemId.ToString();
        }
    }

    public void SetEndTimeLabel(string endTimeStr)
    {
        this.endTimeLabel.text = endTimeStr;
    }

    public void SetStartTimeLabel(string startTimeStr)
    {
        this.startTimeLabel.text = startTimeStr;
    }

    public void SetDesLabel(string desc)
    {
        this.desLabel.text = desc;
    }

    /// <summary>
    /// Calls Init before changing visibility, so the cached children exist before the object is
    /// first shown.
    /// </summary>
    public void SetSelfActive(bool bState)
    {
        this.Init();
        if (base.gameObject.activeSelf != bState)
        {
            base.gameObject.SetActive(bState);
        }
    }

    /// <summary>
    /// The three requests differ only in their type and message id (6515, 6517, 6519), and each
    /// carries only actId.
    /// </summary>
    public void SendGetMonsterYearAwardReq()
    {
        CmdActivityGetMonsterYearAwardReq monsterYearAwardReq = new CmdActivityGetMonsterYearAwardReq
        {
            actId = this.actId
        };
        byte[] data = BaseMessage.Instance.GetData<CmdActivityGetMonsterYearAwardReq>(monsterYearAwardReq, 6515);
        NetClient.Instance.SendData(data, true);
    }

    public void SendGetMonsterYearInfoReq()
    {
        CmdActivityGetMonsterYearInfoReq monsterYearInfoReq = new CmdActivityGetMonsterYearInfoReq
        {
            actId = this.actId
        };
        byte[] data = BaseMessage.Instance.GetData<CmdActivityGetMonsterYearInfoReq>(monsterYearInfoReq, 6517);
        NetClient.Instance.SendData(data, true);
    }

    public void SendGetMonsterYearAwardInfoReq()
    {
        CmdActivityGetMonsterYearRewardInfoReq monsterYearRewardInfoReq = new CmdActivityGetMonsterYearRewardInfoReq
        {
            actId = this.actId
        };
        byte[] data = BaseMessage.Instance.GetData<CmdActivityGetMonsterYearRewardInfoReq>(monsterYearRewardInfoReq, 6519);
        NetClient.Instance.SendData(data, true);
    }
}
