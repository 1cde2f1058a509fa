/*
 * Holds per-role display, combat and VIP data. The HP and shield setters clamp negative values and
 * publish MiracleUpdateHeadInfo when a value changes. CurHp holds back healing that would
 * overshoot maxHp in a queue and applies it on later sets. A list of VIP tip flags, one per VIP
 * privilege entry, is stored in PlayerPrefs together with a "time&roleId" stamp, so it is
 * recomputed only when forced, for a different role, or on a new day. Several members read
 * MiracleHero's online role instead of this instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Role
{
    /// <summary>
    /// 名字
    /// </summary>
    public string name;
    /// <summary>
    /// ID
    /// </summary>
    public ulong roleID;
    /// <summary>
    /// 坐标点
    /// </summary>
    public Vector3 postion;
    /// <summary>
    /// 等级
    /// </summary>
    public uint level;
    /// <summary>
    /// 自动任务中的安守模式反击开关
    /// </summary>
    public bool isHeroSafe;
    /// <summary>
    /// 暂时的移动速度百分比
    /// </summary>
    public int moveSpeedPer = 0;
    /// <summary>
    /// 暂时的移动速度加成值
    /// </summary>
    public float moveSpeedAdd = 0.0f;
    /// <summary>
    /// 当前宠物资料ID
    /// </summary>
    public uint currPetInfoId;
    /// <summary>
    /// 当前宠物的颜色（品级）
    /// </summary>
    public uint currPetColor;
	/// <summary>
	/// 当前宠物的名称
	/// </summary>
	public string currPetName;
    /// <summary>
    /// 当前队伍Id
    /// </summary>
    public uint teamId;
    /// <summary>
    /// 地图进度信息
    /// </summary>
	public Proto.MapProgressData progress;
    /// <summary>
    /// 玩家当前时装
    /// </summary>
    public int equipedFashionId;
	/// <summary>
	/// vip 0 是指普通玩家
	/// </summary>
    public uint vip;
    /// <summary>
    /// vip礼包志位
    /// </summary>
    public ulong vipGiftFlag;
    /// <summary>
   /// 最大生命值 
   /// </summary>
    private int maxHp;
    /// <summary>
    /// 当前 角色模型编号
    /// </summary>
    private uint currInfoId;
    /// <summary>
    /// 是否坐骑
    /// </summary>
    private bool mount;
    /// <summary>
    /// 当前坐骑皮肤ID
    /// </summary>
    public int CurrHorseSkinId;
    /// <summary>
    /// 当前生命值
    /// </summary>
    private int curHp;
    /// <summary>
    /// 最大法力
    /// </summary>
    public uint maxMp;
    /// <summary>
    /// 当前法力
    /// </summary>
    public uint curMp;
    /// <summary>
    /// 最大护盾
    /// </summary>
    private int maxShield;
    /// <summary>
    /// 当前护盾
    /// </summary>
    private int curShield;
    /// <summary>
    /// 物理防御力
    /// </summary>
    public uint phyDef;
    /// <summary>
    /// 魔法防御力
    /// </summary>
    public uint magDef;
    /// <summary>
    /// 职业
    /// </summary>
    public int occupation;
    /// <summary>
    /// 职业进阶
    /// </summary>
    public int occupationGrade;
    /// <summary>
    /// 名字颜色
    /// </summary>
    public uint nameColor;
    /// <summary>
    /// PK模式
    /// </summary>
    public uint pkType;
    /// <summary>
    /// 阵营
    /// </summary>
    public int camp;
    /// <summary>
    /// 是否清空PK值
    /// </summary>
    public bool clear;
    /// <summary>
    /// PK值
    /// </summary>
    private uint pkPoint;
    /// <summary>
    /// 公会ID
    /// </summary>
    public ulong guildId;
    /// <summary>
    /// 头衔ID
    /// </summary>
    public int titleId;
    /// <summary>
    /// 是不是Boss
    /// </summary>
    public bool bossFlag;
    /// <summary>
    /// 荣誉
    /// </summary>
    public int honor;
    /// <summary>
    /// 公会职位
    /// </summary>
    public uint guildJob;
    /// <summary>
    /// 公会名字
    /// </summary>
    public string guildName;
    /// <summary>
    /// 当前头像ID
    /// </summary>
    public int currHeadIconId;
    /// <summary>
    /// 英雄是否死亡（通知数据层已死亡，在函数里设置死亡）
    /// </summary>
    private bool heroDie = false;
    /// <summary>
    /// boss是否归属（身份）
    /// </summary>
    public bool bossBelongFlag;
    /// <summary>
    /// 当前变身ID
    /// </summary>
    public int curTransformSkinId;


    /// <summary>
    /// Rebuilds CheckVipTipsList. Without force it compares the stored stamp with the online role
    /// and the current day. For example, "5000&amp;42" parses to time 5000 and role 42. If the
    /// stamp has fewer than two parts, both stay 0.
    /// </summary>
    public void ResetCheckVipTipsList(bool isforce = false)
    {
        bool needUpdata = true;
        if (!isforce && PlayerPrefs.HasKey("VipTipsTime"))
        {
            string lastTime = PlayerPrefs.GetString("VipTipsTime");
            string[] strs = lastTime.Split('&');
            uint u32LastTime = 0;
            ulong RoleId = 0;
            if (strs.Length >= 2)
            {
                uint.TryParse(strs[0], out u32LastTime);
                ulong.TryParse(strs[1], out RoleId);
            }

            // Requires MiracleHero.Instance.OnLineHeroRole to be set. A different role always
            // triggers a recompute.
            if (RoleId != MiracleHero.Instance.OnLineHeroRole.roleID)
            {
                needUpdata = true;
            }
            else
            {
                needUpdata = !MiracleTime.Instance.IsSameDay(u32LastTime);
            }
        }

        Dictionary<int, VipPrivilegeInfo> vipPrivilegInfos = InfoMgr<VipPrivilegeInfo>.Instance.InfoDic;
        if (!PlayerPrefs.HasKey("CheckVipTipsList"))
        {
            // Seeds the key with the flags currently in memory before they are cleared below.
            PlayerPrefs.SetString("CheckVipTipsList", string.Join("&", CheckVipTipsList.ConvertAll(x => x.ToString()).ToArray()));
        }

        CheckVipTipsList.Clear();
        if (needUpdata)
        {
            // Flags are indexed 0..Count-1 by position, not by dictionary key. Flag i is true when
            // gift i is not bought and IsCompareToVipLv(i) holds.
            for (int i = 0; i < vipPrivilegInfos.Count; i++)
            {
                CheckVipTipsList.Add(!ToolHelper.Instance.IsBuyVipGifts(i) && ToolHelper.Instance.IsCompareToVipLv(i));
            }
            PlayerPrefs.SetString("VipTipsTime", string.Format("{0}&{1}", MiracleTime.Instance.CurServerTime, MiracleHero.Instance.OnLineHeroRole.roleID));
            // Stored as bool.ToString values joined by '&', for example "True&False", which
            // Convert.ToBoolean parses back in the else branch.
            PlayerPrefs.SetString("CheckVipTipsList", string.Join("&", CheckVipTipsList.ConvertAll(x => x.ToString()).ToArray()));
            MiracleEventCenter.Instance.Publish<MiracleCmdVipTipsNtfEvt>(null, new MiracleCmdVipTipsNtfEvt());
        }
        else
        {
            string info = PlayerPrefs.GetString("CheckVipTipsList");
            string[] strs = info.Split('&');
            for (int i = 0; i < vipPrivilegInfos.Count; i++)
            {
                // If the stored list is shorter than the table, the missing entries become false.
                // For example, 3 stored flags against 5 entries gives false at indices 3 and 4.
                // Any extra stored flags are ignored.
                if (i >= strs.Length)
                {
                    CheckVipTipsList.Add(false);
                    continue;
                }
                CheckVipTipsList.Add(Convert.ToBoolean(strs[i]));
            }
            // Both branches publish the same notification, so listeners refresh whether the flags
            // were recomputed or reloaded.
            MiracleEventCenter.Instance.Publish<MiracleCmdVipTipsNtfEvt>(null, new MiracleCmdVipTipsNtfEvt());
        }
    }

    /// <summary>
    /// An out-of-range index does nothing. PlayerPrefs is rewritten only when the flag actually
    /// changes, but the notification is published on every valid call.
    /// </summary>
    public void ModifiedCheckVipTip(int index, bool value)
    {
        if (index < 0 || index >= CheckVipTipsList.Count)
        {
            return;
        }

        if (CheckVipTipsList[index] != value)
        {
            CheckVipTipsList[index] = value;
            PlayerPrefs.SetString("CheckVipTipsList", string.Join("&", CheckVipTipsList.ConvertAll(x => x.ToString()).ToArray()));
        }

        MiracleEventCenter.Instance.Publish<MiracleCmdVipTipsNtfEvt>(null, new MiracleCmdVipTipsNtfEvt());
    }

    /// <summary>
    /// 当前VIP信息。
    /// </summary>
    public VipPrivilegeInfo VipInfo
    {
        get
        {
            // Uses the vip level as the lookup key. IsWorldBossFreeDelivery and IsOffLineExpBuy15
            // treat a null result as the privilege not being granted.
            return InfoMgr<VipPrivilegeInfo>.Instance.GetInfo((int)vip);
        }
    }

    public uint CurrInfoId
    {
        set
        {
            // Assigns only on change and publishes no event. Mount follows the same pattern.
            if (currInfoId != value)
            {
                currInfoId = value;
            }
        }
        get
        {
            return currInfoId;
        }
    }

    public bool Mount
    {
        set
        {
            if (mount != value)
            {
                mount = value;
            }
        }
        get
        {
            return mount;
        }
    }

    public int MaxHp
    {
        set
        {
            // Zero is also logged, because the check is <= 0. The value is then stored as 0.
            if (value <= 0)
            {
                DebugUtil.LogError("Player Max Hp value is below zero");
                value = 0;
            }

            if (maxHp != value)
            {
                maxHp = value;
                // Head info is refreshed only when the maximum actually changes.
                MiracleEventCenter.Instance.Publish<MiracleUpdateHeadInfo>(null, new MiracleUpdateHeadInfo(0));
            }
        }
        get
        {
            return maxHp;
        }
    }

    /// <summary>
    /// 溢出的生命值，用于显示伤害掉血用的 存队列，按顺序显示，如果25血瞬回100血，会显示25,25。
    /// </summary>
    protected Queue<int> stackHP = new Queue<int>();
    public int CurHp
    {
        get
        {
            return curHp;
        }
        set
        {
            // Negative values clamp to 0.
            if (value < 0)
            {
                value = 0;
            }
            // Overshoot is held back and curHp stays unchanged. With maxHp 100 and curHp 80,
            // setting 130 queues 50 and keeps 80.
            if (value > maxHp)
            {
                //这里先入队列，
                stackHP.Enqueue(value - curHp);
                value = curHp;
            }
            else
            {
                // Only the front amount is applied, and only when it fits under maxHp. Continuing
                // the example, setting 40 gives 100-40=60, which is >= 50, so HP becomes 90 and
                // the queue empties. Setting exactly maxHp skips this step.
                if (maxHp > value && stackHP.Count > 0 && maxHp - value >= stackHP.Peek())
                {
                    value += stackHP.Dequeue();
                }

            }
            if (curHp != value)
            {
                curHp = value;
                MiracleEventCenter.Instance.Publish<MiracleUpdateHeadInfo>(null, new MiracleUpdateHeadInfo(0));
            }
        }
    }

    public int MaxShield
    {
        set
        {
            // Unlike MaxHp, zero is accepted without a log entry.
            if (value < 0)
            {
                DebugUtil.LogError("Player MaxShield value is below zero");
                value = 0;
            }

            if (maxShield != value)
            {
                maxShield = value;
                MiracleEventCenter.Instance.Publish<MiracleUpdateHeadInfo>(null, new MiracleUpdateHeadInfo(0));
            }
        }
        get
        {
            return maxShield;
        }
    }

    public int CurShield
    {
        set
        {
            if (value < 0)
            {
                DebugUtil.LogError("Player CurShield value is below zero");
                value = 0;
            }

            if (curShield != value)
            {
                MiracleEventCenter.Instance.Publish<MiracleUpdateHeadInfo>(null, new MiracleUpdateHeadInfo(0));
            }
            curShield = value;
        }
        get
        {
            return curShield;
        }
    }

    public uint PKPoint
    {
        get
        {
            return pkPoint;
        }

        set
        {
            pkPoint = value;
        }
    }


    /// <summary>
    /// Setting false only changes the flag. Setting true runs the block below every time, even if
    /// the role is already dead.
    /// </summary>
    public bool isHeroDie 
    {
        get
        {
            return heroDie;

        }
        set
        {
            if (heroDie != value)
            {
                heroDie = value;
            }
            if (value == true)
            {//通知UI层，根据死亡变量在死亡函数里处理事件
                // The queue is cleared first because otherwise CurHp = 0 would add the queued
                // front amount and the role would not end at 0 HP.
                ClearHPQueue();
                CurHp = 0;
                // Publishes with the parameterless constructor, in addition to any event that
                // CurHp already raised.
                MiracleEventCenter.Instance.Publish<MiracleUpdateHeadInfo>(null, new MiracleUpdateHeadInfo());
            }
        }
    }

    public void ClearHPQueue()
    {
        stackHP.Clear();
    }

    /// <summary>
    /// Stores mp as given, without comparing it to maxMp, and returns the stored value.
    /// </summary>
    public uint SetPlayerMP(uint mp)
    {
        curMp = mp;
        return curMp;
    }

    /// <summary>
    /// 世界BOSS复活是否免费 0不免费 1免费
    /// </summary>
    /// <returns></returns>
    public bool IsWorldBossFreeDelivery()
    {
        // Reads the online hero's VIP level, not this instance's vip field. IsOffLineExpBuy15 does
        // the same.
        VipPrivilegeInfo privilege = MiracleHero.Instance.OnLineHeroRole.VipInfo;
        return privilege != null && privilege.worldBossFreeDelivery == 1;
    }
    /// <summary>
    /// 扫荡是否恢复至满 0不满 1满
    /// </summary>
    /// <returns></returns>
    public bool IsOffLineExpBuy15()
    {
        VipPrivilegeInfo privilege = MiracleHero.Instance.OnLineHeroRole.VipInfo;
        return privilege != null && privilege.offLineExpBuy15 == 1;
    }

    /// <summary>
    /// Each index lines up with a position in the VIP privilege table. ResetCheckVipTipsList fills
    /// the list and ModifiedCheckVipTip updates it.
    /// </summary>
    public List<bool> CheckVipTipsList = new List<bool>();

    /// <summary>
    /// 当前拥有的头像id集合。
    /// </summary>
    public List<int> hasActiveHeadIcons = new List<int>();
}
