/*
 * Keeps the client-side state of story dungeons, round-battle activities and the climb tower in
 * one shared singleton, filled from server notification messages and configuration tables read
 * through InfoMgr. Each list getter creates its list on first read. The InstanceStartInfo and
 * InstanceUnlocked getters also reorder their lists in place on every read: the first by record
 * id, the second by configured typeId. InstanceFinshedInfo is not kept between reads but rebuilt
 * each time by GetFinshedInfo from the started records, the difficulty-unlocked ids and the
 * unlocked instances, then sorted. CheckInstancePass picks the next selectable instance from the
 * configuration, and UpdateCurClimbTowerInstance resolves the current tower stage from
 * ClimbTowerInstancemodeData, which must be set before it is called.
 */
using System.Collections.Generic;
using Proto;
public class MiracleInstanceMessage : Singleton<MiracleInstanceMessage>
{
    /// <summary>
    /// 已通关
    /// </summary>
    private bool isPassInstance = false;

    /// <summary> 当前副本目标</summary>
    public CmdInstanceTargetNtf instanceTarget;

    /// <summary> 当前副本积分（回合战）</summary>
    public CmdActivityInstanceScoreNtf activityInstanceScoreNtf;

    /// <summary> 当前副本技能信息（回合战）</summary>
    public CmdActivityInstanceRoleInfoNtf activityInstanceRoleInfoNtf;

    /// <summary> 当前副本积分历史记录（回合战）</summary>
    public CmdActivityInstanceMaxScoreNtf activityInstanceMaxScoreNtf;

    /// <summary> 当前副本训练副本信息（回合战）</summary>
    private CmdActivityInstanceTrainInstanceDataNtf _activityInstanceTrainInstanceDataNtf;
    /// <summary>
    /// Never returns null: an empty notification object is created on first read if none has been
    /// assigned.
    /// </summary>
    public CmdActivityInstanceTrainInstanceDataNtf activityInstanceTrainInstanceDataNtf
    {
        get
        {
            if (_activityInstanceTrainInstanceDataNtf == null)
            {
                _activityInstanceTrainInstanceDataNtf = new CmdActivityInstanceTrainInstanceDataNtf();
            }
            return _activityInstanceTrainInstanceDataNtf;
        }
        set { _activityInstanceTrainInstanceDataNtf = value; }
    }

    /// <summary> 当前副本剩余复活次数（回合战）</summary>
    public uint instancecanReliveTimes;

    /// <summary> 当前副本卡牌ID（回合战） </summary>
    private int cardID;
    public int CardID
    {
        get { return cardID; }
        set { cardID = value; }
    }

    /// <summary> 当前组队副本奖励ID（回合战） </summary>
    private int teamInsRewardID;
    public int TeamInsRewardID
    {
        get { return teamInsRewardID; }
        set { teamInsRewardID = value; }
    }
	/// <summary>
    /// 已通关
    /// </summary>
    public bool IsPassInstance
    {
        get { return isPassInstance; }
        set { isPassInstance = value; }
    }
	
	/// <summary>
    /// 可挑战难度的ID
    /// </summary>
    private List<int> instanceDifficultyUn;

    public List<int> InstanceDifficultyUn
    {
        get
        {
            if (instanceDifficultyUn == null)
            {
                instanceDifficultyUn = new List<int>();
            }
            return instanceDifficultyUn;
        }
        set
        {
            instanceDifficultyUn = value;
        }
    }
    
    /// <summary>
    /// 可挑战普通副本的ID
    /// </summary>
    private List<int> instanceUnlocked;

    public List<int> InstanceUnlocked
    {
        get
        {
            if (instanceUnlocked == null)
            {
                instanceUnlocked = new List<int>();
            }
            // Every read sorts the stored list in place by the configured typeId, so callers see
            // and keep the reordered list.
            int n = 0;
            for (int i = 0; i < instanceUnlocked.Count; i++)
            {
                StoryInstanceInfo instanceInfo1 = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(instanceUnlocked[i]);
                // Exchange sort: any later entry with a smaller typeId is swapped into position i,
                // and instanceInfo1 then follows the new occupant, so typeIds {2, 1, 3} become {1,
                // 2, 3}.
                for (int j = i + 1; j < instanceUnlocked.Count; j++)
                {
                    StoryInstanceInfo instanceInfo2 = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(instanceUnlocked[j]);
                    if (instanceInfo1.typeId > instanceInfo2.typeId)
                    {
                        n = instanceInfo1.id;
                        instanceUnlocked[i] = instanceUnlocked[j];
                        instanceUnlocked[j] = n;
                        instanceInfo1 = instanceInfo2;
                    }
                }
            }

            return instanceUnlocked;
        }
        set
        {
            instanceUnlocked = value;
        }
    }

    /// <summary>
    /// 已挑战/已选定的副本的ID信息
    /// </summary>
    private List<int> instanceFinshedInfo;

    public List<int> InstanceFinshedInfo
    {
        get
        {
            if(instanceFinshedInfo == null)
            {
                instanceFinshedInfo = new List<int>();
            }
            // The list is rebuilt from current data on every read, so values assigned through the
            // setter are replaced on the next read.
            GetFinshedInfo();
            // Ascending numeric order, for example {1005, 1002} becomes {1002, 1005}.
            instanceFinshedInfo.Sort(delegate(int data1, int data2) { return data1.CompareTo(data2); });
            return instanceFinshedInfo;
        }
        set
        {
            instanceFinshedInfo = value;
        }
    }

    /// <summary>
    /// 规范当前副本信息
    /// </summary>
    public void GetFinshedInfo()
    {
        // Relies on instanceFinshedInfo already existing; the InstanceFinshedInfo getter creates
        // it before calling here.
        instanceFinshedInfo.Clear();
        // Started record ids are added without a duplicate check, in the id order that the
        // InstanceStartInfo getter imposes.
        if (InstanceStartInfo.Count > 0)
        {
            for (int i = 0; i < InstanceStartInfo.Count; i++)
            {
                instanceFinshedInfo.Add(InstanceStartInfo[i].id);
            }
        }

        if (InstanceDifficultyUn.Count > 0)
        {
            for (int j = 0; j < InstanceDifficultyUn.Count; j++)
            {
                // Each difficulty-unlocked id n contributes n + 1, but only when a
                // StoryInstanceInfo exists for n + 1; for n = 1001, 1002 is added once it is
                // configured and not yet present.
                StoryInstanceInfo instanceInfo = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(InstanceDifficultyUn[j] + 1); ;
                if (instanceInfo != null)
                {
                    if (!instanceFinshedInfo.Contains(InstanceDifficultyUn[j] + 1))
                    {
                        instanceFinshedInfo.Add(InstanceDifficultyUn[j] + 1);
                    }
                }
                
            }
        }

        if (InstanceUnlocked.Count > 0)
        {
            for (int m = 0; m < InstanceUnlocked.Count;m++ )
            {
                StoryInstanceInfo instanceInfo = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(InstanceUnlocked[m]);
                // An unlocked instance adds the following id only when its own config has typeId
                // 1; here no config is looked up for that following id.
                if (!instanceFinshedInfo.Contains(InstanceUnlocked[m] + 1) && instanceInfo.typeId == 1)
                {
                    instanceFinshedInfo.Add(InstanceUnlocked[m] + 1);
                }
            }
        }
    }

    /// <summary>
    /// 副本开始信息（即副本挑战次数减少）
    /// </summary>
    private List<MiracleInstance> instanceStartInfo;

    public List<MiracleInstance> InstanceStartInfo
    {
        get
        {
            if (instanceStartInfo == null)
            {
                instanceStartInfo = new List<MiracleInstance>();
            }
            // Every read sorts the stored list in place by id.
            Sort(instanceStartInfo);
            return instanceStartInfo;
        }
        set
        {
            instanceStartInfo = value;
        }
    }

    /// <summary>
    /// 根据Iid排序
    /// </summary>
    public void Sort(List<MiracleInstance> list)
    {
        // Empty lists are left as they are; the outer loop stops one short of the end because the
        // last slot is settled by then.
        if (list.Count > 0)
        {
            int n = 0;
            // Selection sort by ascending id: ids {3, 1, 2} become {1, 3, 2} after i = 0 and {1,
            // 2, 3} after i = 1.
            for (int i = 0; i < list.Count - 1; i++)
            {
                n = i;
                for (int j = i + 1; j < list.Count; j++)
                {
                    if (list[j].id < list[n].id)
                    {
                        n = j;
                    }
                }
                // The swap also runs when n equals i, which leaves the list unchanged.
                MiracleInstance temp = list[n];
                list[n] = list[i];
                list[i] = temp;
            }
        }
    }

    /// <summary>
    /// 选择副本时，如有已挑战信息，则检查是否通关，给最新副本ID,用于配置可挑战副本的ID
    /// </summary>
    public int CheckInstancePass()
    {
        // Configs are visited in the dictionary's enumeration order, so the first qualifying entry
        // in that order decides the result.
        Dictionary<int, StoryInstanceInfo> infoDic = InfoMgr<StoryInstanceInfo>.Instance.InfoDic;
        foreach (var item in infoDic)
        {
            // Only mode 1 configs whose needLevel the online hero has reached are considered.
            if(Singleton<MiracleHero>.Instance.OnLineHeroRole.level >= item.Value.needLevel && item.Value.mode == 1)
            {
                // Whether or not the prerequisite story appears in InstanceDifficultyUn, the same
                // lookup follows: a started but unpassed record returns its id, a passed one moves
                // on, and a config without a record is returned directly.
                if(item.Value.preStory != 0 && Singleton<MiracleInstanceMessage>.Instance.InstanceDifficultyUn.IndexOf(item.Value.preStory) != -1)
                {
                    MiracleInstance m_NewInstanceMessage = InstanceStartInfo.Find(m => m.id == item.Value.id);
                    if(m_NewInstanceMessage != null)
                    {
                        // lastPassTime 0 marks a started but unpassed instance, so it is the one
                        // to offer.
                        if (m_NewInstanceMessage.lastPassTime == 0)
                        {
                            return m_NewInstanceMessage.id;
                        }
                        else
                        {
                            continue;
                        }
                    }
                    // No start record means the instance has not been attempted, so its config id
                    // is returned.
                    return item.Value.id;

                }
                else
                {
                    MiracleInstance m_NewInstanceMessage = InstanceStartInfo.Find(m => m.id == item.Value.id);
                    if(m_NewInstanceMessage != null)
                    {
                        if (m_NewInstanceMessage.lastPassTime == 0)
                        {
                            return m_NewInstanceMessage.id;
                        }
                        else
                        {
                            continue;
                        }
                    }
                    return item.Value.id;
                }
            }
        }
        // 0 means no config met the level and mode conditions without already being passed.
        return 0;
    }

    /// <summary>
    /// 爬塔副本信息
    /// </summary>
    public ClimbTowerModeData ClimbTowerInstancemodeData;

    /// <summary>
    /// 爬塔扫荡信息
    /// </summary>
    public ClimbTowerSweepData ClimbTowerInstancesweepData;

    /// <summary>
    /// 当前爬塔副本信息
    /// </summary>
    public ClimbTowerInstanceInfo curClimbTowerInstanceInfo;

    /// <summary>
    /// 当前爬塔大关关记录
    /// </summary>
    public uint modeRecord;

    /// <summary>
    /// 当前爬塔小关关记录
    /// </summary>
    public uint tollGateRecord;

    /// <summary>
    /// 更新当前爬塔副本信息
    /// </summary>
    public void UpdateCurClimbTowerInstance()
    {
        // ClimbTowerInstancemodeData must be assigned before this call.
        Dictionary<int, ClimbTowerInstanceInfo> infoDic = InfoMgr<ClimbTowerInstanceInfo>.Instance.InfoDic;
        foreach (var item in infoDic)
        {
            // A stage matches when its chapter equals the current mode and its level equals the
            // current toll gate; if none matches, curClimbTowerInstanceInfo keeps its previous
            // value.
            if(item.Value.chapter == ClimbTowerInstancemodeData.curMode && item.Value.level == ClimbTowerInstancemodeData.curTollGate)
            {
                curClimbTowerInstanceInfo = item.Value;
                return;
            }
        }
    }
}


/// <summary>
/// 副本信息
/// </summary>
public class MiracleInstance
{
    /// <summary>
    /// 副本ID
    /// </summary>
    public int id;

    /// <summary>
    /// 时间戳，为0表示未通关，否则为最近一次通关时间
    /// </summary>
    public uint lastPassTime;

    /// <summary>
    /// 已通关次数
    /// </summary>
    public uint passTimes;

    /// <summary>
    /// 最好成绩
    /// </summary>
    public uint bestResult;

    /// <summary>
    /// 数据整合为副本信息
    /// </summary>
    public MiracleInstance Data2MiracleMessage(int id, uint lastPassTime, uint passTimes, uint bestResult)
    {
        // Overwrites all four fields and returns the same object, so creating and filling a record
        // can be chained.
        this.id = id;
        this.lastPassTime = lastPassTime;
        this.passTimes = passTimes;
        this.bestResult = bestResult;
        return this;
    }
}
