/*
 * Drives the story-instance entry panel. It builds one paging button per chapter from the instance
 * list, and its three difficulty toggles switch the selected instance id (EnterID) between modes 1
 * to 3. For that id it shows rewards, best-result stars, lock icons, remaining daily entries and a
 * sweep button, and it sends enter and sweep requests to the server. Awake caches child components
 * before anything else runs. Each OnEnable waits for the button prefab to load, then rebuilds the
 * buttons, which fills canEnterId and EnterID, and only then subscribes to events and refreshes
 * the view. EnterID, canEnterId, list and timesList are shared state that most methods read or
 * overwrite, so the order of calls matters.
 */
using System.Collections.Generic;
using UnityEngine;
using Proto;
using ProtoBuf;
using System.IO;

/// <summary>
/// Every child lookup in InitComponet uses a fixed path under this object's transform, so the
/// prefab hierarchy must match those paths exactly.
/// </summary>
public class MiracleInstanceEnter : MonoBehaviour
{
    //副本入口选择副本难度按钮
    public enum difficultyType
    { 
        /// <summary>
        /// These values equal the StoryInstanceInfo.mode numbers that Select, ResetUIToggle and
        /// ShowTimes compare against, and toggle index i corresponds to mode i + 1.
        /// </summary>
        Common = 1,    //普通
        Difficulty = 2,//精英
        Hell = 3 ,     //噩梦
    }

    public GameObject btn_Back;//退出按钮

    public GameObject btn_Enter;//进入按钮

    public GameObject btn_Sweep;//扫荡按钮

    public UIGrid grid;//分页按钮的父物体UIGrid组件

    public UIGrid score_grid;//评价组件

    /// <summary>
    /// Null until the asset bundle callback in OnEnable assigns it, and SubCreateBtnItem
    /// instantiates it for every paging button.
    /// </summary>
    private GameObject item;//分页按钮的预制

    public UILabel lab_Tips;//评价文本

    public UILabel lab_exp;

    public UILabel lab_Point;

    public UILabel lab_Coin;

    public GameObject m_Rate;//评价与Tips

    /// <summary>
    /// Holds the Common, Difficulty and Hell toggle objects in that order; the position in this
    /// list is the index passed to SelectDifficulty.
    /// </summary>
    private List<GameObject> difficulty = new List<GameObject>();

    //副本星级图片
    private List<UISprite> spt_scores = new List<UISprite>();

    //显示难度锁的脚本
    public List<MiracleInstanceDiffTips> difficultylock = new List<MiracleInstanceDiffTips>();

    //副本难度下的副本剩余次数
    public List<UILabel> labTimes = new List<UILabel>();

    //分页按钮里面的脚本
    List<MiracleInstanceBtnItem> itemlist = new List<MiracleInstanceBtnItem>();
    //所有副本的章ID
    List<int> insId  = new List<int>();
    //可以进入的副本ID
    public List<int> canEnterId = new List<int>();
    //在副本类型中，对应的副本的剩余次数
    List<int> timesList = new List<int>();
    //选中的副本ID
    public int EnterID;

    //副本奖励物品图标脚本
    public List<MiracleInstanceReward> spt_rewaed = new List<MiracleInstanceReward>();

    /// <summary>
    /// Makes InitComponet do its lookups once, so a second call cannot append extra entries to
    /// timesList, which it does not clear.
    /// </summary>
    private bool isInit = true;

    private List<int> difficultyid = new List<int>();

    #region 初始化
    /// <summary>
    /// Runs before OnEnable and Start, so the cached components exist before the load callback and
    /// the toggle wiring use them.
    /// </summary>
    public void Awake()
    {
        InitComponet();
    }

    public void OnEnable()
    {
        // All remaining setup waits for the prefab load, so the paging buttons, EnterID and the
        // event subscriptions only exist once the callback has fired; every enable loads again and
        // rebuilds.
        MiracleResourceManager.Instance.LoadUIAssetBundle("btn_InstanceItem", MiracleEnumType.TargetType.CELL, typeof(GameObject), (a) =>
        {
            item = a as GameObject;
            // Must come before UpdateScore because it fills canEnterId and sets EnterID, which the
            // refresh reads.
            CreateBtnItem();
            //推送扫荡信息
            Net.EventDispatcher.Instance.AddEventListener((int)CmdInstance.CmdInstance_StorySweepRes, StorySweepRes);
            MiracleEventCenter.Instance.Register<MiracleInstanceInfoEvt>(UpdateScore);
            // Forces a first refresh without a real event; UpdateScore ignores both arguments.
            UpdateScore(null, null);
        });
    }

    public void OnDisable()
    {
        // Removes the two listeners that the OnEnable callback added, so repeated enable and
        // disable cycles do not stack handlers.
        Net.EventDispatcher.Instance.RemoveEventListener((int)CmdInstance.CmdInstance_StorySweepRes, StorySweepRes);
        MiracleEventCenter.Instance.Unregister<MiracleInstanceInfoEvt>(UpdateScore);
    }

    /// <summary>
    /// Binds the button clicks once; the difficulty list it loops over was already filled in Awake.
    /// </summary>
    public void Start()
    {
        UIEventListener.Get(btn_Back).onClick = Back;
        UIEventListener.Get(btn_Enter).onClick = Enter;
        btn_Enter.AddComponent<MiracleBtnCooling>();
        UIEventListener.Get(btn_Sweep).onClick = Sweep;

        //为三个难度UIToggle按钮添加监听事件
        for (int i = 0; i < difficulty.Count; i++)
        {
            UIToggle toggle = difficulty[i].GetComponent<UIToggle>();

            // The delegate is bound by the method name string, so renaming SelectDifficulty breaks
            // this binding without a compile error.
            EventDelegate eventDelegate = new EventDelegate(this, "SelectDifficulty");
            // Index i becomes the argument of SelectDifficulty, so toggle 0 selects Common, 1
            // Difficulty and 2 Hell.
            eventDelegate.parameters[0] = new EventDelegate.Parameter(i);

            toggle.onChange.Add(eventDelegate);
        }
    }

    /// <summary>
    /// 组件加载
    /// </summary>
    public void InitComponet()
    {
        if (isInit==true)
        {
            isInit = false;

            Transform CC = this.transform;
            // FindChild returns null for a missing path, so a renamed child makes these lines
            // throw NullReferenceException when the panel wakes.
            btn_Back = CC.FindChild("SingleInstance_Detail/UI_Btn/btn_GoBack").gameObject;
            btn_Enter = CC.FindChild("SingleInstance_Detail/UI_Btn/btn_GoAhead").gameObject;
            btn_Sweep = CC.FindChild("SingleInstance_Detail/UI_Btn/btn_Raids").gameObject;
            lab_Tips = CC.FindChild("SingleInstance_Detail/UI_Btn/Label").GetComponent<UILabel>();
            lab_exp = CC.FindChild("SingleInstance_Detail/Tips/Reward_EXP/Label").GetComponent<UILabel>();
            lab_Point = CC.FindChild("SingleInstance_Detail/Tips/Label_Combat/Sprite/Label").GetComponent<UILabel>();
            lab_Coin = CC.FindChild("SingleInstance_Detail/Tips/Reward_Coin/Label").GetComponent<UILabel>();

            // The title background is hidden for this panel.
            CC.FindChild("SingleInstance_Detail/UI_TitleBG").gameObject.SetActive(false);

            spt_scores.Clear();
            // Finds the three star sprites Sprite1 to Sprite3; SetScoreSprite loops over this
            // count.
            for (int i = 0; i < 3; i++)
            {
                spt_scores.Add(base.transform.FindChild("SingleInstance_Detail/Label_rate/Score/Sprite" + (i + 1)).GetComponent<UISprite>());
            }

            spt_rewaed.Clear();
            // Five reward slots, RewardItem01 to RewardItem05; Reward fills them from the reward
            // id list and hides any slot without an entry.
            for (int i = 0; i < 5; i++)
            {
                Transform rewardItem = CC.FindChild("SingleInstance_Detail/Reward/RewardBG/RewardItem0" + (i + 1));
                spt_rewaed.Add(Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleInstanceReward>(rewardItem.gameObject));
            }
            grid = CC.FindChild("PagingBtn").GetComponent<UIGrid>();
            score_grid = CC.FindChild("SingleInstance_Detail/Label_rate/Score").GetComponent<UIGrid>();
            //初始化难度锁脚本
            difficultylock.Clear();
            // Only the Difficulty and Hell buttons have a lock, so difficultylock[0] belongs to
            // difficulty[1] and difficultylock[1] to difficulty[2]; DifficultyUnlocked therefore
            // uses index i - 1 for canEnterId[i].
            Transform dif = CC.Find("SingleInstance_Detail/ChooseLevel/BackGround/Difficulty/Sprite1");
            MiracleInstanceDiffTips lp2 = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleInstanceDiffTips>(dif.gameObject);
            difficultylock.Add(lp2);
            Transform hell = CC.Find("SingleInstance_Detail/ChooseLevel/BackGround/Hell/Sprite1");
            MiracleInstanceDiffTips lp3 = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleInstanceDiffTips>(hell.gameObject);
            difficultylock.Add(lp3);
            //初始化难度按钮
            difficulty.Clear();
            difficulty.Add(CC.FindChild("SingleInstance_Detail/ChooseLevel/BackGround/Common").gameObject);
            difficulty.Add(CC.FindChild("SingleInstance_Detail/ChooseLevel/BackGround/Difficulty").gameObject);
            difficulty.Add(CC.FindChild("SingleInstance_Detail/ChooseLevel/BackGround/Hell").gameObject);

            m_Rate = CC.FindChild("SingleInstance_Detail/Label_rate").gameObject;
            //拿到副本难度按钮的剩余次数labTime
            labTimes.Clear();
            // labTimes and timesList grow in step with difficulty, one entry per toggle; timesList
            // starts at zero and ShowTimes overwrites it.
            for (int i = 0; i < difficulty.Count; i++)
            {
                labTimes.Add(difficulty[i].transform.FindChild("Label").GetComponent<UILabel>());
                timesList.Add(new int());
            }

        }

    }
    #endregion

    /// <summary>
    /// 根据传入的id值切换当前选择的难度按钮并设置相应可满足条件下的难度副本
    /// </summary>
    /// <param name="idx"></param>
    public void SelectDifficulty(int idx)
    {
        // onChange fires both for the toggle being checked and for the one being cleared, and
        // UIToggle.current is the one firing, so only the newly checked toggle acts.
        if (UIToggle.current.value)
        {
            switch (idx)
            {
                case 0:
                    Select(difficultyType.Common);
                    break;
                case 1:
                    Select(difficultyType.Difficulty);
                    break;
                case 2:
                    Select(difficultyType.Hell);
                    break;
            }

            // Select has just changed EnterID, so the stars, sweep button and reward icons are
            // refreshed for the new id.
            HaveTimes(EnterID);
            Reward();
        }
    }

    /// <summary>
    /// 设置节点的状态
    /// </summary>
    public void ResetUIToggle()
    {
        // Checks the toggle that matches the current EnterID's mode and clears the other two.
        // Notification is on, so checking a toggle runs SelectDifficulty through its delegate,
        // which may pick EnterID again.
        StoryInstanceInfo info = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(EnterID);
        // A mode outside 1 to 3 leaves all three toggles as they were.
        if (info.mode == 2)
        {
            UIToggle _button = difficulty[1].GetComponent<UIToggle>();
            _button.Set(true, true);

            UIToggle _button3 = difficulty[2].GetComponent<UIToggle>();  //噩梦
            _button3.Set(false, true);

            UIToggle _button2 = difficulty[0].GetComponent<UIToggle>();//普通
            _button2.Set(false, true);
        }
        else if (info.mode == 3)
        {
            UIToggle _button = difficulty[2].GetComponent<UIToggle>();
            _button.Set(true, true);

            UIToggle _button3 = difficulty[0].GetComponent<UIToggle>();  //普通
            _button3.Set(false, true);

            UIToggle _button2 = difficulty[1].GetComponent<UIToggle>();//困难
            _button2.Set(false, true);
        }
        else if (info.mode == 1)
        {
            UIToggle _button = difficulty[0].GetComponent<UIToggle>();
            _button.Set(true, true);

            UIToggle _button3 = difficulty[2].GetComponent<UIToggle>();  //噩梦
            _button3.Set(false, true);

            UIToggle _button2 = difficulty[1].GetComponent<UIToggle>();//困难
            _button2.Set(false, true);
        }

        // Leaves all three difficulty buttons clickable after the reset.
        for (int i = 0; i < difficulty.Count; i++)
        {
            if (!difficulty[i].collider.enabled)
            {
                difficulty[i].collider.enabled = true;
            }
        }
    }

    /// <summary>
    /// 根据副本难度的枚举类型找到可进入的副本ID并给玩家展示副本的基础信息
    /// </summary>
    /// <param name="type"></param>
    public void Select(difficultyType type)
    {
        // For the requested mode, scans canEnterId and stops at the first id of that mode, then
        // shows its coin, power and exp. Example: canEnterId [101, 102, 103] with modes 1, 2, 3
        // and type Hell. Ids 101 and 102 fail the mode check, and at i = 2 id 103 matches, so
        // EnterID becomes 103. When nothing matches, EnterID is left as the last element and the
        // labels keep their old values.
        switch (type)
        {
            case difficultyType.Common:
                for (int i = 0; i < canEnterId.Count; i++)
                {
                    // With more than three candidates the default id from EnterIDIsUsed is tried
                    // first on every pass; it is recomputed each time but gives the same id,
                    // because nothing it reads changes during the loop.
                    if (canEnterId.Count > 3)
                    {
                        EnterID = EnterIDIsUsed();
                    }
                    else
                    {
                        EnterID = canEnterId[i];
                    }
                    StoryInstanceInfo enterInfo = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(EnterID);
                    if (enterInfo.mode == 1)
                    {
                        SetInstanceInfo(enterInfo);
                        return;
                    }
                    // When the default id has another mode, the i-th candidate itself is tested,
                    // so the scan still reaches ids of the wanted mode.
                    EnterID = canEnterId[i];
                    StoryInstanceInfo Info = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(canEnterId[i]);
                    if (Info.mode == 1)
                    {
                        SetInstanceInfo(Info);
                        return;
                    }
                }
                break;

            // Same two-step scan as the Common case, matching mode 2.
            case difficultyType.Difficulty:
                for (int i = 0; i < canEnterId.Count; i++)
                {
                    if (canEnterId.Count > 3)
                    {
                        EnterID = EnterIDIsUsed();
                    }
                    else
                    {
                        EnterID = canEnterId[i];
                    }
                    StoryInstanceInfo enterInfo = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(EnterID);
                    if (enterInfo.mode == 2)
                    {
                        SetInstanceInfo(enterInfo);
                        return;
                    }
                    EnterID = canEnterId[i];
                    StoryInstanceInfo Info = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(canEnterId[i]);
                    if (Info.mode == 2)
                    {
                        SetInstanceInfo(Info);
                        return;
                    }
                }
                break;

            // Same two-step scan, matching mode 3.
            case difficultyType.Hell:
                for (int i = 0; i < canEnterId.Count; i++)
                {
                    if (canEnterId.Count > 3)
                    {
                        EnterID = EnterIDIsUsed();
                    }
                    else
                    {
                        EnterID = canEnterId[i];
                    }
                   StoryInstanceInfo enterInfo = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(EnterID);
                   if (enterInfo.mode == 3)
                   {
                       SetInstanceInfo(enterInfo);
                       return;
                   }

                   EnterID = canEnterId[i];
                   StoryInstanceInfo Info = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(canEnterId[i]);
                   if (Info.mode == 3)
                   {
                       SetInstanceInfo(Info);
                       return;
                   }
                }
                break;
        } 
    }

    /// <summary>
    /// 将副本难度的部分信息显示出来
    /// </summary>
    /// <param name="instance"></param>
    public void SetInstanceInfo(StoryInstanceInfo instance)
    {
        // Copies the instance's reward and requirement numbers into the labels; the same
        // assignments are repeated in SubCreateBtnItem.
        lab_Coin.text = instance.awardCoin.ToString();
        lab_Point.text = instance.pkPoint.ToString();
        // The required power turns to unEnoughColor when the hero falls short; for example,
        // battlepoint 900 against pkPoint 1000 is coloured, while 1000 against 1000 stays white.
        lab_Point.color = (Singleton<MiracleHero>.Instance.OnLineHeroRole.battlepoint >= instance.pkPoint) ? Color.white : Singleton<ToolHelper>.Instance.unEnoughColor;
        lab_exp.text = instance.awardExp.ToString();
    }

    /// <summary>
    /// 判断副本难度是否为解锁
    /// </summary>
    public void DifficultyUnlockedP()
    {
        // Sets each lock from the candidate one position after it, canEnterId[i + 1], since the
        // first candidate has no lock. A lock is hidden when that id is in InstanceDifficultyUn,
        // or when the hero meets its needLevel and its mode equals maxLv from the inner loop.
        for (int i = 0; i < difficultylock.Count; i++)
        {
            bool active = true;
            // 玩家未解锁 &&  比已解锁的难度高 && 达到解锁需求
            int idx = i + 1;
            // Locks with no candidate at i + 1 stay visible.
            if (idx < canEnterId.Count)
            {
                StoryInstanceInfo info = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(canEnterId[idx]);
                //如果玩家有副本解锁信息
                if (Singleton<MiracleInstanceMessage>.Instance.InstanceDifficultyUn.Exists(p1 => p1 == info.id))
                {
                    active = false;
                }
                else if (Singleton<MiracleHero>.Instance.OnLineHeroRole.level >= info.needLevel)
                {
                    int maxLv = 0;
                    for (int k = 0; k < Singleton<MiracleInstanceMessage>.Instance.InstanceDifficultyUn.Count; k++)
                    {
                        StoryInstanceInfo lv = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(Singleton<MiracleInstanceMessage>.Instance.InstanceDifficultyUn[k]);
                        if (maxLv < info.mode)
                        {
                            maxLv = info.mode;
                        }
                    }

                    if (info.mode == maxLv)
                    {
                        active = false;
                    }
                }
            }
            difficultylock[i].gameObject.SetActive(active);
            // Each lock is given its own index as id.
            difficultylock[i].id = i;
        }
    }

    /// <summary>
    /// 判断副本难度是否解锁
    /// </summary>
    public void DifficultyUnlocked()
    {
        //隐藏启天和机械的锁
        for (int i = 0; i < difficultylock.Count; i++)
        {
            // Starts with both locks hidden; the loops below show them again where needed.
            difficultylock[i].gameObject.SetActive(false);
        }

        //解锁的多
        if (Singleton<MiracleInstanceMessage>.Instance.InstanceDifficultyUn.Count > 0)
        {
            int index = -1;
            // Checks every candidate against every unlocked id. A match hides the lock for that
            // candidate and records its position in index; a mismatch shows the lock, then hides
            // it again if the hero's level is high enough and the candidate comes right after the
            // last match. Example: canEnterId [101, 102, 103], unlocked [101], hero level high
            // enough. At i = 0 index becomes 0, at i = 1 lock 0 is hidden because 1 == index + 1,
            // and at i = 2 lock 1 stays shown.
            for (int i = 0; i < canEnterId.Count; i++)
            {
                for (int j = 0; j < Singleton<MiracleInstanceMessage>.Instance.InstanceDifficultyUn.Count; j++)
                {
                    //如果解锁的里面有难度ID
                    if (Singleton<MiracleInstanceMessage>.Instance.InstanceDifficultyUn[j] == canEnterId[i])
                    {
                        index = i;
                        // Position 0 is the Common candidate, which has no lock, and positions
                        // past the lock list have nothing to toggle.
                        if (i <= 0 || i - 1 >= difficultylock.Count)
                        {
							break;
                        }
                        else
                        {
                          difficultylock[i- 1].gameObject.SetActive(false);
                          break;
                        }
                    }
                    else
                    {
                        //解锁的少 
                        if (i <= 0 || i - 1 >= difficultylock.Count)
                        {
                            continue;
                        }
                        else
                        {
                            difficultylock[i - 1].gameObject.SetActive(true);
                            StoryInstanceInfo info = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(canEnterId[i]);
                            if (info != null)
                            {
                                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.level >= info.needLevel)
                                {
                                    if (i == index + 1)
                                    {
                                        difficultylock[i - 1].gameObject.SetActive(false);
                                    }
                                    else if (index == canEnterId.Count - 1)
                                    {
                                        difficultylock[i - 1].gameObject.SetActive(false);
                                    }
                                }
                            }

                            // The lock's id is its position in difficultylock.
                            difficultylock[i - 1].id = i - 1;
                        }
                    }
                } 
            }
        }
        else
        {
            // With no unlocked difficulties at all, both the Difficulty and Hell locks are shown.
            difficultylock[0].gameObject.SetActive(true);
            difficultylock[1].gameObject.SetActive(true);
            difficultylock[0].id = 0;
            difficultylock[1].id = 1;
        }
    }

    /// <summary>
    /// 设置副本难度类型的文本
    /// </summary>
    /// <param name="id"></param>
    public void ShowTimes(int id)
    {
        // Computes the remaining entries for the three difficulties of the current chapter. It
        // assumes their ids are consecutive in mode order: for mode 1 it reads id, id+1 and id+2,
        // for mode 2 id-1, id and id+1, and for mode 3 id-2, id-1 and id. Only the outer pass i =
        // 0 can match, since mode == i+1, i+2 or i+3 is then 1, 2 or 3, and each branch ends with
        // break.
        StoryInstanceInfo info = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(id);
        for (int i = 0; i < labTimes.Count; i++)
        {
            //普通难度的副本剩余次数设置
            if (info.mode == i+1)
            {
                //找到相对应副本难度下的副本剩余次数并显示
                StoryInstanceInfo info1 = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(id + 1);
                // info2 is the Hell entry when the selected id is Common; both lookups are used
                // for the second and third slots.
                StoryInstanceInfo info2 = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(id + 2);

                // Scans at most instanceID.Count records. When the scan runs past the end of
                // InstanceStartInfo, the slot falls back to the full dayTimes, which is the case
                // for instances that have never been entered.
                for (int j = 0; j < MiracleInstanceMain.Instance.instanceID.Count; j++)
                {
                    if (j < Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo.Count)
                    {
                        MiracleInstance instance = Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo[j];

                        if (instance.id == id)
                        {
                            // Dividing seconds by 86400 gives a day number, so this checks whether
                            // the last pass was on the server's current day. For example, 172800
                            // and 200000 both give day 2, so the count used today applies.
                            if ((int)instance.lastPassTime / 86400 == (int)Singleton<MiracleTime>.Instance.CurServerTime / 86400)
                            {
                                // Remaining entries are dayTimes minus today's passes, clamped at
                                // zero. For example, dayTimes 3 and passTimes 1 give 2, and
                                // passTimes 5 gives 0.
                                timesList[i] = info.dayTimes - (int)instance.passTimes;

                                timesList[i] = timesList[i] >= 0 ? timesList[i] : 0;
                                break;
                            }
                            else
                            {
                                // A last pass on an earlier day means the daily count has reset,
                                // so the full dayTimes is available.
                                timesList[i] = (int)info.dayTimes;
                                break;
                            }
                        }
                    }
                    else
                    {
                        timesList[i] = (int)info.dayTimes;
                    }
                }

                //第2个
                for (int j = 0; j < MiracleInstanceMain.Instance.instanceID.Count; j++)
                {
                    if (j < Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo.Count)
                    {
                        MiracleInstance instance = Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo[j];

                        // Same per-day calculation for the next id, stored in the second slot.
                        if (instance.id == id + 1)
                        {
                            if ((int)instance.lastPassTime / 86400 == (int)Singleton<MiracleTime>.Instance.CurServerTime / 86400)
                            {
                                timesList[i + 1] = info1.dayTimes - (int)instance.passTimes;

                                timesList[i + 1] = timesList[i + 1] >= 0 ? timesList[i + 1] : 0;
                                break;
                            }
                            else
                            {
                                timesList[i + 1] = (int)info1.dayTimes;
                                break;
                            }
                        }
                    }
                    else
                    {
                        timesList[i + 1] = (int)info1.dayTimes;
                    }
                }

                //第3个
                for (int j = 0; j < MiracleInstanceMain.Instance.instanceID.Count; j++)
                {
                    if (j < Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo.Count)
                    {
                        MiracleInstance instance = Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo[j];

                        // Same calculation for the id two places ahead, stored in the third slot.
                        if (instance.id == id + 2)
                        {
                            if ((int)instance.lastPassTime / 86400 == (int)Singleton<MiracleTime>.Instance.CurServerTime / 86400)
                            {
                                timesList[i + 2] = info2.dayTimes - (int)instance.passTimes;

                                timesList[i + 2] = timesList[i + 2] >= 0 ? timesList[i + 2] : 0;
                                break;
                            }
                            else
                            {
                                timesList[i + 2] = (int)info2.dayTimes;
                                break;
                            }
                        }
                    }
                    else
                    {
                        timesList[i + 2] = (int)info2.dayTimes;
                    }
                }

                // Stops the outer loop once the three slots are filled.
                break;

            }

            //精英难度的副本剩余次数
            if (info.mode == i + 2)
            {
                // For a mode 2 id, info2 is the Common entry before it and info1 is the Hell entry
                // after it.
                StoryInstanceInfo info1 = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(id + 1);
                StoryInstanceInfo info2 = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(id - 1);

                for (int j = 0; j < MiracleInstanceMain.Instance.instanceID.Count; j++)
                {
                    if (j < Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo.Count)
                    {
                        MiracleInstance instance = Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo[j];

                        // The first slot holds the Common entry's count, so it matches the record
                        // with id - 1.
                        if (instance.id == id - 1)
                        {
                            if ((int)instance.lastPassTime / 86400 == (int)Singleton<MiracleTime>.Instance.CurServerTime / 86400)
                            {
                                timesList[i] = info2.dayTimes - (int)instance.passTimes;

                                timesList[i] = timesList[i] >= 0 ? timesList[i] : 0;
                                break;
                            }
                            else
                            {
                                timesList[i] = (int)info2.dayTimes;
                                break;
                            }
                        }
                    }
                    else
                    {
                        timesList[i] = (int)info2.dayTimes;
                    }
                }

                //第2个
                for (int j = 0; j < MiracleInstanceMain.Instance.instanceID.Count; j++)
                {
                    if (j < Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo.Count)
                    {
                        MiracleInstance instance = Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo[j];

                        // The second slot holds the selected id itself.
                        if (instance.id == id)
                        {
                            if ((int)instance.lastPassTime / 86400 == (int)Singleton<MiracleTime>.Instance.CurServerTime / 86400)
                            {
                                timesList[i + 1] = info.dayTimes - (int)instance.passTimes;

                                timesList[i + 1] = timesList[i + 1] >= 0 ? timesList[i + 1] : 0;
                                break;
                            }
                            else
                            {
                                timesList[i + 1] = (int)info.dayTimes;
                                break;
                            }
                        }
                    }
                    else
                    {
                        timesList[i + 1] = (int)info.dayTimes;
                    }
                }

                //第3个
                for (int j = 0; j < MiracleInstanceMain.Instance.instanceID.Count; j++)
                {
                    if (j < Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo.Count)
                    {
                        MiracleInstance instance = Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo[j];

                        // The third slot holds the following id.
                        if (instance.id == id + 1)
                        {
                            if ((int)instance.lastPassTime / 86400 == (int)Singleton<MiracleTime>.Instance.CurServerTime / 86400)
                            {
                                timesList[i + 2] = info1.dayTimes - (int)instance.passTimes;

                                timesList[i + 2] = timesList[i + 2] >= 0 ? timesList[i + 2] : 0;
                                break;
                            }
                            else
                            {
                                timesList[i + 2] = (int)info1.dayTimes;
                                break;
                            }
                        }
                    }
                    else
                    {
                        timesList[i + 2] = (int)info1.dayTimes;
                    }
                }

                break;
            }

            //噩梦难度的副本剩余次数
            if (info.mode == i + 3)
            {
                // For a mode 3 id, both other entries come before it: info1 is id - 1 and info2 is
                // id - 2.
                StoryInstanceInfo info1 = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(id - 1);
                StoryInstanceInfo info2 = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(id - 2);

                for (int j = 0; j < MiracleInstanceMain.Instance.instanceID.Count; j++)
                {
                    if (j < Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo.Count)
                    {
                        MiracleInstance instance = Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo[j];

                        // The first slot holds the Common entry at id - 2.
                        if (instance.id == id - 2)
                        {
                            if ((int)instance.lastPassTime / 86400 == (int)Singleton<MiracleTime>.Instance.CurServerTime / 86400)
                            {
                                timesList[i] = info2.dayTimes - (int)instance.passTimes;

                                timesList[i] = timesList[i] >= 0 ? timesList[i] : 0;
                                break;
                            }
                            else
                            {
                                timesList[i] = (int)info2.dayTimes;
                                break;
                            }
                        }
                    }
                    else
                    {
                        timesList[i] = (int)info2.dayTimes;
                    }
                }

                //第2个
                for (int j = 0; j < MiracleInstanceMain.Instance.instanceID.Count; j++)
                {
                    if (j < Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo.Count)
                    {
                        MiracleInstance instance = Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo[j];

                        // The second slot holds the Difficulty entry at id - 1.
                        if (instance.id == id - 1)
                        {
                            if ((int)instance.lastPassTime / 86400 == (int)Singleton<MiracleTime>.Instance.CurServerTime / 86400)
                            {
                                timesList[i + 1] = info1.dayTimes - (int)instance.passTimes;

                                timesList[i + 1] = timesList[i + 1] >= 0 ? timesList[i + 1] : 0;
                                break;
                            }
                            else
                            {
                                timesList[i + 1] = (int)info1.dayTimes;
                                break;
                            }
                        }
                    }
                    else
                    {
                        timesList[i + 1] = (int)info1.dayTimes;
                    }
                }

                //第3个
                for (int j = 0; j < MiracleInstanceMain.Instance.instanceID.Count; j++)
                {
                    if (j < Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo.Count)
                    {
                        MiracleInstance instance = Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo[j];

                        // The third slot holds the selected Hell id itself.
                        if (instance.id == id)
                        {
                            if ((int)instance.lastPassTime / 86400 == (int)Singleton<MiracleTime>.Instance.CurServerTime / 86400)
                            {
                                timesList[i + 2] = info.dayTimes - (int)instance.passTimes;

                                timesList[i + 2] = timesList[i + 2] >= 0 ? timesList[i + 2] : 0;
                                break;
                            }
                            else
                            {
                                timesList[i + 2] = (int)info.dayTimes;
                                break;
                            }
                        }
                    }
                    else
                    {
                        timesList[i + 2] = (int)info.dayTimes;
                    }
                }
                break;
            }
        }

        // Label i shows timesList[i], formatted through language text 503.
        for (int i = 0; i < labTimes.Count; i++)
        {
            labTimes[i].text = Singleton<MiracleLanguageManager>.Instance.GetText(503, timesList[i]);
        }
    }

    /// <summary>
    /// 更新评分
    /// </summary>
    /// <param name="o"></param>
    /// <param name="evt"></param>
    public void UpdateScore(System.Object o, MiracleInstanceInfoEvt evt)
    {
        // EnterID stays 0 until SubCreateBtnItem sets it, so events that arrive earlier do
        // nothing.
        if(EnterID != 0)
        {
            Reward();
            HaveTimes(EnterID);
            DifficultyUnlocked();
            ShowTimes(EnterID);
            // Runs last because checking a toggle calls SelectDifficulty through notification,
            // which can change EnterID and refresh the rewards and stars again.
            ResetUIToggle();
        }
    }

    /// <summary>
    /// 副本奖励
    /// </summary>
    public void Reward()
    {
        // Reward ids are '#'-separated integers. For example, "2001#2002" fills slots 0 and 1 and
        // hides slots 2 to 4. int.Parse throws FormatException for an empty or non-numeric piece,
        // such as one left by a trailing '#'.
        StoryInstanceInfo info = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(EnterID);
        string[] sprID = info.rewardId.Split('#');
        for (int i = 0; i < spt_rewaed.Count; i++)
        {
            if (i < sprID.Length)
            {
                ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(int.Parse(sprID[i]));
                
                // An id missing from the item table hides that slot and logs the id; the remaining
                // slots are still processed.
                if (itemInfo == null)
                {
                    DebugUtil.LogError("未找到道具,ItemInfo id："+sprID[i]);
                    spt_rewaed[i].gameObject.SetActive(false);
                    continue;
                }

                spt_rewaed[i].id = itemInfo.itemId;
                spt_rewaed[i].ShowRewardIcon();
                spt_rewaed[i].gameObject.SetActive(true);
            }
            else
            {
                spt_rewaed[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 副本类型 与 副本难度 与扫荡
    /// </summary>
    /// <param name="id"></param>
    public void HaveTimes(int id)
    {
        // Looks up the record for id in InstanceStartInfo and sets the sweep button and stars from
        // it. Sweep is offered only after a non-zero best result, and it is hidden again once
        // today's passes equal dayTimes.
        StoryInstanceInfo info = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(id);
        if (Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo.Count > 0)
        {
            for (int i = 0; i < MiracleInstanceMain.Instance.instanceID.Count; i++)
            {
                // When the scan index runs past the records, the sweep button is hidden and the
                // stars cleared, as for an instance with no record.
                if (i < Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo.Count)
                {
                    MiracleInstance instance = Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo[i];
                    //如果是同一个副本，则显示副本评星结果
                    if (instance.id == id)
                    {
                        if (instance.bestResult != 0)
                        {
                            btn_Sweep.gameObject.SetActive(true);
                        
                            // The same day-number comparison as in ShowTimes: both times divided
                            // by 86400.
                            if (instance.lastPassTime / 86400 == Singleton<MiracleTime>.Instance.CurServerTime / 86400)
                            {
                                // Only exact equality hides the button here.
                                if (instance.passTimes == info.dayTimes)
                                {
                                    btn_Sweep.gameObject.SetActive(false);
                                }
                            }
                        }
                        else
                        {
                            btn_Sweep.gameObject.SetActive(false);
                        }

                        // bestResult picks the star display in SetScoreSprite.
                        SetScoreSprite((int)instance.bestResult);

                        break;
                    }
                }
                else
                {
                    btn_Sweep.gameObject.SetActive(false);
                    SetScoreSprite(0);
                    break;
                }
            }
        }
        else
        {
            // No records at all means no stars and no sweep.
            SetScoreSprite(0);
            btn_Sweep.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 副本评价
    /// </summary>
    /// <param name="result"></param>
    public void SetScoreSprite(int result)
    {
        // Draws stars from result, 0 to 3. Case 2 shows sprite i while result - i > i: with 2 that
        // holds for i = 0 only, and with 3 for i = 0 and 1, so both show fewer stars than the
        // number. Each case also passes its own number (1, 1.2, 1.5) to text 99.
        for (int i = 0; i < spt_scores.Count; i++)
        {
            // Results above the number of star sprites go to the else branch, which shows every
            // star and passes 2 to text 99.
            if (result <= spt_scores.Count)
            {
                switch (result)
                {
                    // Result 0 hides the whole rating block and clears the tip text.
                    case 0:
                        m_Rate.SetActive(false);
                        lab_Tips.text = "";
                        // continue here moves on to the next star, not just out of the switch.
                        continue;

                    case 1:
                        NGUITools.SetActive(lab_Tips.gameObject , true);
                        // With result 1 only the first star stays visible, using sprite UI_Rate_A.
                        NGUITools.SetActive(spt_scores[i].gameObject, result > i);
                        spt_scores[i].spriteName = "UI_Rate_A";
                        lab_Tips.text = Singleton<MiracleLanguageManager>.Instance.GetText(99, 1);
                        m_Rate.SetActive(true);
                        continue;

                    case 2:
                        NGUITools.SetActive(lab_Tips.gameObject, true);
                        spt_scores[i].spriteName = "UI_Rate_S";
                        NGUITools.SetActive(spt_scores[i].gameObject, (result - i) > i);
                        lab_Tips.text = Singleton<MiracleLanguageManager>.Instance.GetText(99, 1.2);
                        m_Rate.SetActive(true);
                        continue;

                    case 3:
                        NGUITools.SetActive(lab_Tips.gameObject, true);
                        spt_scores[i].spriteName = "UI_Rate_S";
                        NGUITools.SetActive(spt_scores[i].gameObject, (result - i) > i);
                        lab_Tips.text = Singleton<MiracleLanguageManager>.Instance.GetText(99, 1.5);
                        m_Rate.SetActive(true);
                        continue;
                }
            }
            else
            {
                NGUITools.SetActive(spt_scores[i].gameObject, true);
                NGUITools.SetActive(lab_Tips.gameObject, true);
                spt_scores[i].spriteName = "UI_Rate_S";
                lab_Tips.text = Singleton<MiracleLanguageManager>.Instance.GetText(99, 2);
                m_Rate.SetActive(true);
            }
        }
        // Lets the grid close the gaps left by hidden stars.
        score_grid.repositionNow = true;
    }

    /// <summary>
    /// 副本入口按钮
    /// </summary>
    public void CreateBtnItem()
    {
        // Kept as a thin wrapper so OnEnable and other callers share one entry point.
        SubCreateBtnItem();
    }

    public void SubCreateBtnItem()
    {
        // Clears the lists and destroys the old buttons first, so every enable rebuilds from
        // scratch instead of adding duplicates.
        itemlist.Clear();
        insId.Clear();
        canEnterId.Clear();
        Singleton<ToolHelper>.Instance.DestroyTransChilds(grid.transform);
        gameObject.SetActive(true);
        int count = MiracleInstanceMain.Instance.instanceID.Count;
        if (count > 0)
        {
            //添加进入单服副本的按钮
            for (int i = 0; i < count; i++)
            {
                // Entries with mode 0 are skipped; the rest add their chapter to insId and their
                // id to canEnterId, in instanceID order.
                StoryInstanceInfo info = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(MiracleInstanceMain.Instance.instanceID[i]);
                if (info.mode != 0)
                {
                    insId.Add(info.chapter);
                }
                if (info.mode != 0)
                {
                    canEnterId.Add(info.id);
                }
            }

            //移除重复的副本ID
            for (int i = 0; i < insId.Count; i++)
            {
                for (int j = insId.Count - 1; j > i; j--)
                {
                    if (insId[i] == insId[j])
                    {
                        insId.RemoveAt(j);
                    }
                }
            }

            //默认进入ID
            EnterID = EnterIDIsUsed();

            //退出副本所在章与难度
            MiracleInstanceManager instanceManager = MiracleUIManager.Instance.GetUIRoot<MiracleUIGameUI>(MiracleEnumType.UIType.GameUI).m_UIFunction.m_exitInstance;
            EnterID = instanceManager.instanceEnterId;
            // When the manager recorded a mode, the first table entry found with the same chapter
            // and that mode is used. A missing EnterID makes tempDic[EnterID] throw
            // KeyNotFoundException, and Dictionary enumeration order decides which match comes
            // first.
            if (instanceManager.instanceEnterMode != 0)
            {
                Dictionary<int, StoryInstanceInfo> tempDic = InfoMgr<StoryInstanceInfo>.Instance.InfoDic;
                StoryInstanceInfo currIns = tempDic[EnterID];
                foreach (KeyValuePair<int, StoryInstanceInfo> kvp in tempDic)
                {
                    if (kvp.Value.chapter == currIns.chapter && kvp.Value.mode == instanceManager.instanceEnterMode)
                    {
                        EnterID = kvp.Value.id;
                        break;
                    }
                }
            }

            //初始化副本UI信息
            StoryInstanceInfo enterInfo = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(EnterIDIsUsed());
            lab_Coin.text = enterInfo.awardCoin.ToString();
            lab_Point.text = enterInfo.pkPoint.ToString();
            lab_Point.color = (Singleton<MiracleHero>.Instance.OnLineHeroRole.battlepoint >= enterInfo.pkPoint) ? Color.white : Singleton<ToolHelper>.Instance.unEnoughColor;
            lab_exp.text = enterInfo.awardExp.ToString();

            //放入推送列表
            if (!MiracleFunctionPushManager.Instance.ClosePush)
            {
                //未全满 只放入解锁的副本
                if (itemlist.Count < insId.Count)
                {
                    // Pairs InstanceUnlocked[j] with insId[j] by position. A button is made only
                    // when that unlocked instance has typeId 1 and belongs to chapter insId[j]; a
                    // pair that differs is skipped, and no other pairing is tried.
                    for (int j = 0; j < Singleton<MiracleInstanceMessage>.Instance.InstanceUnlocked.Count && j < insId.Count; j++)
                    {
                        StoryInstanceInfo StoryInfo = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(Singleton<MiracleInstanceMessage>.Instance.InstanceUnlocked[j]);

                        if (StoryInfo.typeId == 1 && StoryInfo.chapter == insId[j])
                        {
                            GameObject obj = MiracleResourceManager.Instance.Instantiate(item, "btn_InstanceItem");
                            MiracleInstanceBtnItem lp1 = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleInstanceBtnItem>(obj);
                            //放入推送列表
                            lp1.transform.parent = grid.transform;
                            // The scale is reset after parenting so the grid shows the button at
                            // its own size.
                            lp1.transform.localScale = Vector3.one;

                            //显示副本信息
                            for (int i = 0; i < count; i++)
                            {
                                // Every matching instance overwrites the name labels, so the last
                                // match in instanceID order sets the text. Its id goes into lp1.id
                                // when its mode is non-zero.
                                StoryInstanceInfo info = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(MiracleInstanceMain.Instance.instanceID[i]);
                                if (info.chapter == insId[j] && info.typeId == 1)
                                {
                                    lp1.lab_InstanceClickName.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.mapId);
                                    lp1.lab_InstanceName.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.mapId);
                                    if (info.mode != 0)
                                    {
                                        lp1.id.Add(info.id);
                                    }
                                    lp1.ShowBrightIcon();
                                }
                            }

                            itemlist.Add(lp1);
                        }
                    }
                }
            }
            else
            {
                //全满，创建所有class的副本按钮
                if (itemlist.Count < insId.Count)
                {
                    // One button for every distinct chapter, built the same way as above.
                    for (int j = 0; j < insId.Count; j++)
                    {
                        GameObject obj = MiracleResourceManager.Instance.Instantiate(item, "btn_InstanceItem");
                        MiracleInstanceBtnItem lp1 = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleInstanceBtnItem>(obj);
                        //放入推送列表
                        lp1.transform.parent = grid.transform;
                        lp1.transform.localScale = Vector3.one;

                        //显示副本信息
                        for (int i = 0; i < count; i++)
                        {
                            StoryInstanceInfo info = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(MiracleInstanceMain.Instance.instanceID[i]);
                            if (info.chapter == insId[j] && info.typeId == 1)
                            {
                                lp1.lab_InstanceClickName.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.mapId);
                                lp1.lab_InstanceName.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.mapId);

                                if (info.mode != 0)
                                {
                                    lp1.id.Add(info.id);
                                }
                                lp1.ShowBrightIcon();
                            }
                        }

                        itemlist.Add(lp1);
                    }
                }
            }
        }
        // Sets the sweep button and stars for the EnterID chosen above.
        HaveTimes(EnterID);

       grid.repositionNow = true;
    }

    /// <summary>
    /// 进入的副本id
    /// </summary>
    /// <returns></returns>
    public int EnterIDIsUsed()
    {
        // InstanceState fills list and decides which search CheckInstanceInfo runs, so the two
        // must be called in this order.
        return CheckInstanceInfo(InstanceState());
    }

    /// <summary>
    /// Ids of every start record, refilled on each InstanceState call and read by the false branch
    /// of CheckInstanceInfo.
    /// </summary>
    List<int> list = new List<int>();
    /// <summary>
    /// 副本状态初始化，设置到默认可进入的副本ID
    /// </summary>
    /// <returns></returns>
    public bool InstanceState()
    {
        // Returns true as soon as a finished instance has a start record, the hero meets its
        // needLevel, and entries are left today; a last pass on an earlier day counts as having
        // entries left. It returns false early when a finished id is absent from list, and returns
        // false when there are no start records at all.
        list.Clear();
        for (int i = 0; i < Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo.Count; i++)
        {
            list.Add(Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo[i].id);
        }
        if (Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo.Count > 0)
        {
            for (int j = 0; j < Singleton<MiracleInstanceMessage>.Instance.InstanceFinshedInfo.Count; j++)
            {
                StoryInstanceInfo info = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(Singleton<MiracleInstanceMessage>.Instance.InstanceFinshedInfo[j]);
                for (int i = 0; i < Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo.Count; i++)
                {
                    MiracleInstance instance = Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo[i];
                    if (info.id == instance.id)
                    {
                        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.level >= info.needLevel)
                        {
                            if (instance.lastPassTime / 86400 == Singleton<MiracleTime>.Instance.CurServerTime / 86400)
                            {
                                if (instance.passTimes < info.dayTimes)
                                {
                                    return true;
                                }
                            }
                            else
                            {
                                return true;
                            }
                        }
                    }
                    else 
                    {
                        // A finished id absent from list has no record, so the search stops at
                        // once and CheckInstanceInfo looks among the records-free finished ids.
                        if (list.Contains(info.id) == false)
                        {
                            return false;
                        }
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 精英的副本默认ID
    /// </summary>
    /// <param name="state"></param>
    /// <returns></returns>
    public int CheckInstanceInfo(bool state)
    {
        //遍历玩家已经通关副本
        if (state == true)
        {
            // Repeats the scan in InstanceState and returns the first finished id that still has
            // entries today.
            for (int j = 0; j < Singleton<MiracleInstanceMessage>.Instance.InstanceFinshedInfo.Count; j++)
            {
                StoryInstanceInfo info = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(Singleton<MiracleInstanceMessage>.Instance.InstanceFinshedInfo[j]);
                for (int i = 0; i < Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo.Count; i++)
                {
                    MiracleInstance instance = Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo[i];
                    if (info.id == instance.id)
                    {
                        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.level >= info.needLevel)
                        {
                            if (instance.lastPassTime / 86400 == Singleton<MiracleTime>.Instance.CurServerTime / 86400)
                            {
                                if (instance.passTimes < info.dayTimes)
                                {
                                    return instance.id;
                                }
                            }
                            else
                            {
                                return instance.id;
                            }
                        }
                    }
                }
            }
        }
        else
        {
            // Returns the first finished id with no start record whose needLevel the hero meets.
            for (int j = 0; j < Singleton<MiracleInstanceMessage>.Instance.InstanceFinshedInfo.Count; j++)
            {
                if (list.Contains(Singleton<MiracleInstanceMessage>.Instance.InstanceFinshedInfo[j]) == false)
                {
                    StoryInstanceInfo info = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(Singleton<MiracleInstanceMessage>.Instance.InstanceFinshedInfo[j]);
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.level >= info.needLevel)
                    {
                        return Singleton<MiracleInstanceMessage>.Instance.InstanceFinshedInfo[j];
                    }
                }
            }
        }
        // The fallback is the first candidate; an empty canEnterId throws
        // ArgumentOutOfRangeException here.
        return canEnterId[0];
    }
    
    #region 进入
    /// <summary>
    /// 进入副本
    /// </summary>
    public void Enter(GameObject go)
    {
        // GetInstanceTime returns 0 for unknown ids as well as used-up ones, so both stop here
        // with language text 90001012.
        if (GetInstanceTime(EnterID) < 1)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90001012), true);
            return;
        }

        //关闭物品Tips
        MiracleUIItemBoxInfo uiItemBox = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
        if (uiItemBox != null)
        {
            uiItemBox.Close();
        }

        // A hero in a team who is not already temporarily away must confirm leaving first;
        // everyone else enters directly.
        if ((Singleton<MiracleTeamMessage>.Instance.IsHaveTeam) && (!Singleton<MiracleTeamMessage>.Instance.IsTeamMemberTempLeave(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)))
        {
            //如果当前选择的副本ID存在副本类型里，提示退出队伍消息
            if (InfoMgr<StoryInstanceInfo>.Instance.InfoDic.ContainsKey(EnterID))
            {
                // The box is built in a callback after the panel opens; its text inserts the map
                // name of the selected instance into text 777, and confirming calls ConfirmExit.
                MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(
                    MiracleEnumType.UIType.UIConfirmBox, Vector3.zero,
                    box =>
                    {
                        BigMapInfo bigMapInfo = InfoMgr<BigMapInfo>.Instance.GetInfo(InfoMgr<StoryInstanceInfo>.Instance.InfoDic[EnterID].mapId);
                        string desc = Singleton<MiracleLanguageManager>.Instance.GetText(777, Singleton<MiracleLanguageManager>.Instance.GetText(bigMapInfo.nameLanID));
                        box.ShowBox(desc, ConfirmExit);
                    });
            }
            else
            {
                //如果不存在  直接进入副本
                ConfirmExit();
            }
        }
        else
        {
            EnterInstance(EnterID);
        }
    }

    public void ConfirmExit()
    {
        // Sends the temporary-leave request and the enter request one after the other, without
        // waiting for a reply to the first.
        SendCmdTeamTmpLeaveReq();
        EnterInstance(EnterID);
    }

    public void SendCmdTeamTmpLeaveReq()
    {
        CmdTeamTmpLeaveReq req = new CmdTeamTmpLeaveReq();
        byte[] reqdata = Message<TeamTmpLeaveReqMessage>.Instance.GetData(req);
        Net.NetClient.Instance.SendData(reqdata, true);
    }

    /// <summary>
    /// 进入
    /// </summary>
    /// <param name="mapId"></param>
    public void EnterInstance(int mapId)
    {
        // Any running task pathfinding is stopped before entering.
        if (MiracleTaskMoveControl.Instance.TaskPathFinding)
        {
            MiracleTaskMoveControl.Instance.StopTask();
        }

        int enterid = mapId;
        StoryInstanceInfo info = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(enterid);
        // An id not found in the table sends nothing and leaves the buttons enabled.
        if (info != null)
        {
            // Blocks repeated clicks on enter and sweep while the request is in flight.
            CloseButtonState();
            SendCmdInstanceEnterStoryReq(enterid);
        }
    }

    //给服务器发消息，进入副本
    public void SendCmdInstanceEnterStoryReq(int insInfoId)
    {
        CmdInstanceEnterStoryReq req = new CmdInstanceEnterStoryReq();
        req.insInfoId = insInfoId;
        // The request is serialized through the message helper into bytes for NetClient.
        byte[] reqdata = Message<SwitchInstanceMessage>.Instance.GetData(req);

        Net.NetClient.Instance.SendData(reqdata, true);
    }

	public void Sweep(GameObject go)
    {
		//关闭物品Tips
        MiracleUIItemBoxInfo uiItemBox = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
        if (uiItemBox != null)
        {
            uiItemBox.Close();
        }
        // Like entering, a sweep disables both buttons for two seconds; no remaining-count check
        // runs here.
        CloseButtonState();
        SendCmdInstanceStorySweepReq(EnterID);
    }

    //给服务器发送扫荡副本消息
    public void SendCmdInstanceStorySweepReq(int insInfoId)
    {
        CmdInstanceStorySweepReq req = new CmdInstanceStorySweepReq();
        req.insInfoId = insInfoId;
        // Same serialization path as the enter request.
        byte[] reqdata = Message<SweepInstanceMessage>.Instance.GetData(req);

        Net.NetClient.Instance.SendData(reqdata, true);
    }

    //接收到服务器的扫荡副本的消息后打开提示框并更新页面的剩余次数
    public void StorySweepRes(Net.NetMsg msg)
    {
        // The message body is a protobuf CmdInstanceStorySweepRes; the tip shows its exp through
        // text 5052.
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdInstanceStorySweepRes res = Serializer.Deserialize<CmdInstanceStorySweepRes>(ms);
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5052,res.exp),false,true);
            // Publishes an award event with no sender so other listeners can react to the sweep
            // result.
            MiracleEventCenter.Instance.Publish<MiracleAwardEvt>(null,new MiracleAwardEvt());
        }
    }
    #endregion

    /// <summary>
    ///返回按钮
    /// </summary>
    public void Back(GameObject go)
    {
		//关闭物品Tips
        MiracleUIItemBoxInfo uiItemBox = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
        if (uiItemBox != null)
        {
            uiItemBox.Close();
        }
        // Returns to the instance-type chooser by hiding the main instance view.
        MiracleInstanceMain.Instance.spt_InstanceMain.gameObject.SetActive(false);
        MiracleInstanceMain.Instance.spt_ChooseInstanceType.SetActive(true);
    }

    /// <summary>
    /// 使选择副本的界面按钮无效2秒钟左右
    /// </summary>
    public void CloseButtonState()
    {
        btn_Enter.GetComponent<Collider>().enabled = false;
        btn_Sweep.GetComponent<Collider>().enabled = false;
        // Invoke is called by method name after 2 seconds. Two calls within that time queue two
        // re-enables, and the first one fires 2 seconds after the earlier click.
        Invoke("OpenButtonState", 2.0f);
    }

    public void OpenButtonState()
    {
        btn_Enter.GetComponent<Collider>().enabled = true;
        btn_Sweep.GetComponent<Collider>().enabled = true;
    }

    /// <summary>
    /// 获取剩余可进入副本次数
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public int GetInstanceTime(int id)
    {
        // Returns 0 for an id missing from the table. An instance with no start record gets the
        // full dayTimes, and otherwise the same per-day rule as ShowTimes applies. For example,
        // dayTimes 5 with 2 passes today gives 3, while passes on an earlier day give 5.
        int time = 0;
        if (InfoMgr<StoryInstanceInfo>.Instance.InfoDic.ContainsKey(id))
        {
            StoryInstanceInfo info = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(id);
            if (Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo.Exists(p1 => p1.id == id))
            {
                MiracleInstance instance = Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo.Find(p1 => p1.id == id);
                if (instance.id == id)
                {
                    if ((int)instance.lastPassTime / 86400 == (int)Singleton<MiracleTime>.Instance.CurServerTime / 86400)
                    {
                        time = info.dayTimes - (int)instance.passTimes;
                        time = time >= 0 ? time : 0;
                    }
                    else
                    {
                        time = (int)info.dayTimes;
                    }
                }
            }
            else
            {
                time = (int)info.dayTimes;
            }
        }
        return time;
    }
}
