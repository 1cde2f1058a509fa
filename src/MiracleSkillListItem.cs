/*
 * Drives one entry in the skill panel's list. SetSkillInfo reads the skill's config rows and the
 * online hero's state to fill the name, icon, level, lock, unlock and upgrade texts and the
 * upgrade tip marker. The click handlers pass the skill to callbacks that the owning list supplies
 * through SetSkillListItemCallBack. InitComponent resolves the child widgets once, from Awake or
 * from the first setter, so later calls can use the fields. Upgrading runs OnClickSkillUpgradeBtn,
 * then optionally the exchange box, then SkillUpgradeComfire, which sends the request and stamps
 * the time used to throttle repeat clicks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Proto;
using Net;
using UnityEngine;

/// <summary>
/// Miracle skill list item.添加技能面板技能按钮上的脚本
/// </summary>
public class MiracleSkillListItem : MonoBehaviour
{
    private bool isSelected = false;//是否选择
    public bool IsSelected
    {
        get { return isSelected; }
        set { isSelected = value; }
    }

    public UILabel skillName;
    public UISprite skillIcon;
    public UILabel skillLevel;
    public UILabel skillUpgradeCondition;
    public UIToggle toggle;

    public GameObject skillInfoBtnObj;			//技能按钮
    public GameObject skillIconBtnObj;			//技能icon按钮
    public GameObject skillIconHightLightObj;	//技能可升级高亮显示
    public GameObject skillIconHightLightObj_check;	//技能已在快捷配置中
    public GameObject skillIconTipsObj;			//技能icon提示显示
    public GameObject skillIconLock;			//技能icon锁

    public UILabel skillOpenCondition;			//技能开启条件label

    public UILabel skillEquipLev;				//等级上限label
    public GameObject skillSelectHightlight;	//技能选中时显示

    public int mSkillId;
    public int mSkillLevel;

    /// <summary>
    /// Position in the owning list, set by SetSkillInfo and handed to the icon click callback; it
    /// is -1 until then.
    /// </summary>
    int mIndex = -1;

    public void Awake()
    {
        InitComponent();
    }

    /// <summary>
    /// Guarded so that Awake and the setters can all call InitComponent without repeating the
    /// lookups.
    /// </summary>
    private bool isinit = false;
    public void InitComponent()
    {
        if (isinit)
            return;
        isinit = true;

        // init component
        Transform t = this.transform;
        skillName = t.Find("Skill_01/UI_SkillBG/Label_SkillName").GetComponent<UILabel>();
        skillSelectHightlight = t.Find("Skill_01/UI_SkillBG/Sprite").gameObject;
        skillSelectHightlight.SetActive(false);
        skillIcon = t.Find("Skill_01/UI_SkillBG/UI_SkillIcon").GetComponent<UISprite>();
        skillLevel = t.Find("Skill_01/UI_SkillBG/Label_SkillLevel").GetComponent<UILabel>();
        skillUpgradeCondition = t.Find("Skill_01/UI_SkillBG/Label_Condition").GetComponent<UILabel>();
        toggle = t.Find("Skill_01/UI_SkillBG").GetComponent<UIToggle>();
        skillInfoBtnObj = t.Find("Skill_01/UI_SkillBG").gameObject;
        skillIconBtnObj = t.Find("Skill_01/UI_SkillBG/UI_SkillIcon").gameObject;
        skillIconHightLightObj = t.Find("Skill_01/UI_SkillBG/Label_SkillName/Frame").gameObject;
        skillIconHightLightObj_check = t.Find("Skill_01/UI_SkillBG/Label_SkillName/Frame/ConfigurationCheck").gameObject;
        skillIconTipsObj = t.Find("Skill_01/UI_SkillBG/UI_SkillIcon/Tips").gameObject;
        skillIconTipsObj.SetActive(false);
        skillIconLock = t.Find("Skill_01/UI_SkillBG/UI_SkillIcon/Lock").gameObject;
        skillIconLock.SetActive(false);
        skillOpenCondition = t.Find("Skill_01/UI_SkillBG/Label_ConditionOpen").GetComponent<UILabel>();
        skillOpenCondition.gameObject.SetActive(false);
        skillEquipLev = t.Find("Skill_01/UI_SkillBG/Label_SkillName/equiplev").GetComponent<UILabel>();
        skillEquipLev.gameObject.SetActive(false);

        // The whole background acts as the info button. The icon callback is bound to the name
        // label's frame, which SetSkillIconHightLight shows or hides.
        UIEventListener.Get(skillInfoBtnObj).onClick = OnClickSkillInfoBtn;
        UIEventListener.Get(skillIconHightLightObj).onClick = OnClickSkillIconBtn;
        // Config stores the repeat-click interval in milliseconds. Multiplying by 0.001 gives
        // seconds to compare with Time.realtimeSinceStartup, replacing the 0.3 set at the field.
        btnInternalTime = InfoMgr<ConfigData>.Instance.GetInfo(1).skillStrongBtnTime * 0.001f;
    }

    /// <summary>
    /// Time of the last sent upgrade request; it stays 0 until the first send.
    /// </summary>
    float lastBtnDownTime;

    /// <summary>
    /// 技能升级按钮点击回调. 
    /// </summary>
    /// <param name="go">Go.</param>
    public void OnClickSkillUpgradeBtn(GameObject go)
    {
        // Runs before the throttle check, so the cancel callback fires even on a click that is
        // then ignored.
        if (mCancelConfigSkillsCallBack != null)
            mCancelConfigSkillsCallBack();
        // Example: with a 0.3 s interval and the last send at 10.0, a click at 10.2 returns here,
        // while a click at 10.4 goes on.
        if (Time.realtimeSinceStartup - lastBtnDownTime < btnInternalTime)
            return;


        // Strength rows are keyed by id*1000+level. Skill 12 at level 3 reads row 12003, and its
        // next level reads 12004.
        int currentStrongId = mSkillId * 1000 + mSkillLevel;
        MiracleUIPlayerInfo playerInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo);
        // The attribute display is refreshed before the checks below, so it updates even when the
        // upgrade is refused.
        if (playerInfo != null)
            playerInfo.m_SkillControl.OnClickSkillListItemSkillInfoCallBack(mSkillId, mSkillLevel);//设置当前选中更新属性显示

        int nextStrongid = mSkillId * 1000 + mSkillLevel + 1;
        SkillStrongInfo current = InfoMgr<SkillStrongInfo>.Instance.GetInfo(currentStrongId);
        SkillStrongInfo next = InfoMgr<SkillStrongInfo>.Instance.GetInfo(nextStrongid);

        if (current == null)
        {
            DebugUtil.LogError("Can't find skill Strong Info ,Skill id = " + mSkillId.ToString() + "skill level = " + mSkillLevel);
            return;
        }
        // No row for the next level means there is nothing to upgrade to, so nothing is sent.
        if (next == null)
        {
            return;
        }

        // Checks run in order: hero level against the next row's condition, then coins against the
        // difference in cumulative goldall. Only the first failing check is reported.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.level < next.condition)//等级不够
        {

            string str = Singleton<MiracleLanguageManager>.Instance.GetText(5015, next.condition);
            MiracleUIManager.Instance.OpenErrorTips(str);
        }
        else if (Singleton<MiracleHero>.Instance.OnLineHeroRole.coin < (uint)(next.goldall - current.goldall))		//金币不够
        {
            // Shortfall example: next goldall 500, current goldall 200 and 100 coins means 300 is
            // needed and 200 is missing. The exchange box receives SkillUpgradeComfire as its
            // follow-up.
            int nDiffCoin = next.goldall - current.goldall - (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.coin;
            Singleton<MiracleShopData>.Instance.OpenExChangeBox(nDiffCoin, 1, SkillUpgradeComfire);
        }
        else
        {
            SkillUpgradeComfire();
        }

    }

    /// <summary>
    /// 设置选中状态跟选中时一样
    /// </summary>
    /// <param name="isshow"></param>
    public void SetSkillConfigCheckShow(bool isshow)
    {
        skillIconHightLightObj_check.SetActive(isshow);
    }

    /// <summary>
    /// Effect instances waiting for ParticleDestroy; entries are added only inside the load
    /// callback.
    /// </summary>
    private List<GameObject> parlists = new List<GameObject>();
    /// <summary>
    /// 技能升级特效
    /// </summary>
    public void SkillUpgradeParticle()
    {
        // No effect is loaded while the icon widget is not visible.
        if (!skillIconBtnObj.GetComponent<UIWidget>().isVisible)
            return;

        GameObject ga = null;
        GameObject particle = null;

        // Earlier effects are hidden at once but stay in the list until the timer destroys them.
        for (int i = 0; i < parlists.Count; i++)
        {
            parlists[i].SetActive(false);
        }

        // Loading is asynchronous, so the callback may run after this method returns. A null asset
        // adds nothing.
        MiracleResourceManager.Instance.LoadAssetBundle("UI_effect/Fx_UI_jinengshengji/Fx_UI_jinengshengji", MiracleEnumType.TargetType.FX, typeof(GameObject), (asset) =>
        {
            particle = asset as GameObject;
            if (particle != null)
            {
                ga = UnityEngine.Object.Instantiate(particle, Vector3.zero, Quaternion.identity) as GameObject;
                ga.transform.parent = skillIconBtnObj.transform;
                ga.transform.localScale = Vector3.one;
                ga.transform.localPosition = Vector3.zero;
                // Only the root and its direct children move to layer 5; deeper descendants keep
                // their own layer.
                ga.layer = 5;

                for (int p = 0; p < ga.transform.childCount; p++)
                {
                    ga.transform.GetChild(p).gameObject.layer = 5;
                }
                Renderer[] rendOX = ga.transform.GetComponentsInChildren<Renderer>();
                if (rendOX != null && rendOX.Length > 0)
                {
                    for (int n = 0; n < rendOX.Length; n++)
                    {
                        if (rendOX[n].sharedMaterial != null)
                        {
                            // sharedMaterial is the material asset itself, so this render queue
                            // applies to every renderer using that material, not only to this
                            // instance.
                            rendOX[n].sharedMaterial.renderQueue = 3500;
                        }
                    }

                }

                parlists.Add(ga);
                // Each new effect restarts the timer, so all collected effects are destroyed one
                // second after the latest one has loaded.
                SetDeatroy();
            }
        });
    }

    public void SetDeatroy()
    {
        // Cancelling first keeps at most one pending ParticleDestroy call.
        CancelInvoke("ParticleDestroy");
        Invoke("ParticleDestroy", 1f);
    }

    public void ParticleDestroy()
    {
        for (int i = 0; i < parlists.Count; i++)
        {
            UnityEngine.Object.Destroy(parlists[i]);
        }
        parlists.Clear();
    }
    /// <summary>
    /// 技能升级确定发送
    /// </summary>
    public void SkillUpgradeComfire()
    {
        //发送消息
        CmdSkillLevelUpReq cmd = new CmdSkillLevelUpReq();
        // The request carries the current level, not the target level.
        cmd.skillId = this.mSkillId;
        cmd.level = this.mSkillLevel;
        byte[] protobuf = Message<SkillLevelUpMesssage>.Instance.GetData(cmd);
        NetClient.Instance.SendData(protobuf, true);

        // Stamped only after sending, so attempts that are refused or waiting on the exchange box
        // do not start the throttle.
        lastBtnDownTime = Time.realtimeSinceStartup;
    }

    float btnInternalTime = 0.3f;

    Action<int> mClickIconCallBack;						//SlotIcon点击回调 令当前技能在快捷技能栏哪一个槽配置  外部转让给scrollview点击回调 SetClickIconCallBack
    Action<int, int> mClickSkillInfoCallBack;           //设置技能信息
    Action mCancelConfigSkillsCallBack;					//取消已经配置技能的回调函数


    public void SetSkillListItemCallBack(Action<int> clickIconCallBack, Action<int, int> clickSkillCallBack, Action cancelConfigSkillsCallBack)
    {
        // Any of the three may be null; each handler checks its callback before calling it.
        mClickIconCallBack = clickIconCallBack;
        mClickSkillInfoCallBack = clickSkillCallBack;
        mCancelConfigSkillsCallBack = cancelConfigSkillsCallBack;
    }

    /// <summary>
    /// 设置技能面板技能按钮上的技能信息
    /// </summary>
    /// <param name="id">技能ID</param>
    /// <param name="level">技能等级</param>
    /// <param name="isSelected">是否选中基础技能大图水平滑动表里面的技能按钮</param>
    public void SetSkillInfo(int index, int id, int level, bool isSelected = false, int pageIndex = 1)
    {
        //需要一个有效的【SkillInfo】(GameInfo.csv)
        //需要一个有效的【SkilllStrongInfo】(Json)
        //且满足一个得以开启改技能的等级

        //获取config信息
        InitComponent();
        // Stored before any lookup, so clicks use the new values even if a lookup below returns
        // early and the widgets still show the previous skill.
        mIndex = index;
        mSkillId = id;
        mSkillLevel = level;
        SkillInfo info = InfoMgr<SkillInfo>.Instance.GetInfo(id);
        PassiveSkillInfo passinfo = InfoMgr<PassiveSkillInfo>.Instance.GetInfo(id);
        // A skill is treated as active when it has a SkillInfo row and as passive when only a
        // PassiveSkillInfo row exists. The active row wins when both exist.
        if (info == null && passinfo == null)
        {
            DebugUtil.LogError("Can't find skill Info ,Skill id = " + id.ToString());
            return;
        }

        //判断技能是否处于解锁状态(如果为激活技能)
        skillEquipLev.gameObject.SetActive(false);
        if (info != null)
        {
            // The lock shows when the hero has not learned the skill. Active skills are looked up
            // in skills and passive skills in passiveSkillDict.
            skillIconLock.SetActive(!(Singleton<MiracleHero>.Instance.OnLineHeroRole.skills.ContainsKey(id)));
        }
        else if (passinfo != null)
        {
            skillIconLock.SetActive(!(Singleton<MiracleHero>.Instance.OnLineHeroRole.passiveSkillDict.ContainsKey(id)));
        }

        if (info != null && skillIconLock.activeSelf)//显示开启条件label
        {
            skillOpenCondition.gameObject.SetActive(true);
            // Only the first nonzero requirement is shown, in the order level, task, then the
            // third condition. If all are zero, the label shows its previous text.
            if (info.openLev != 0)
            {
                skillOpenCondition.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(765, info.openLev);
            }
            else if (info.openTaskID != 0)
            {
                skillOpenCondition.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(766, Singleton<MiracleLanguageManager>.Instance.GetText(InfoMgr<TaskInfo>.Instance.GetInfo(info.openTaskID).name));
            }
            else if (info.openOccCon != 0)
            {
                skillOpenCondition.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(761, info.openOccCon);
            }
        }
        else if (passinfo != null && skillIconLock.activeSelf)
        {
            skillOpenCondition.gameObject.SetActive(true);

            // Passive skills get text only from the second unlockParam entry. When that entry is
            // zero, the label is shown with its previous text.
            if (passinfo.unlockParam[1] != 0)
            {
                skillOpenCondition.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(761, passinfo.unlockParam[1]);
            }
        }
        else
        {
            skillOpenCondition.gameObject.SetActive(false);
        }

        //在激活时(等级大于0)
        if (level > 0)
        {
            //获取技能当前等级信息
            int StrongId = id * 1000 + level;
            int NxtStrongId = id * 1000 + level + 1;
            SkillStrongInfo info1 = InfoMgr<SkillStrongInfo>.Instance.GetInfo(StrongId);
            SkillStrongInfo info2 = InfoMgr<SkillStrongInfo>.Instance.GetInfo(NxtStrongId);
            //获取当前技能信息
            if (info1 == null)
            {
                //需要一个有效的【SkillStrongInfo】(Json)
                DebugUtil.LogError("Can't find skill Strong Info ,Skill id = " + id.ToString() + "skill level = " + level);
                return;
            }
            ItemInfo mItemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(info1.itemid);

            if (info2 != null)
            {
                // islock ends up true when the hero owns the skill.
                bool islock = false;
                if (info != null)
                {
                    islock = (Singleton<MiracleHero>.Instance.OnLineHeroRole.skills.ContainsKey(id));
                }
                else if (passinfo != null)
                {
                    islock = (Singleton<MiracleHero>.Instance.OnLineHeroRole.passiveSkillDict.ContainsKey(id));
                }

                // The tip shows only when all of these hold: the backpack holds the item-count
                // difference between the next and current rows, the skill is owned, coins cover
                // the goldall difference, and the current row's nonzero condition is within the
                // hero's level. For example, itemcountall values of 5 and 8 require 3 items.
                skillIconTipsObj.SetActive(Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(mItemInfo.itemId) >= (info2.itemcountall - info1.itemcountall)
                    && islock != false
                    && Singleton<MiracleHero>.Instance.OnLineHeroRole.coin >= (uint)(info2.goldall - info1.goldall) && (info1.condition <= Singleton<MiracleHero>.Instance.OnLineHeroRole.level && info1.condition != 0));
            }

            skillName.text = Singleton<MiracleLanguageManager>.Instance.GetText(info1.name);
            skillName.MarkAsChanged();

            skillIcon.spriteName = info1.skillIcon;
            skillIcon.MarkAsChanged();

            // skillEquipIds and skillEquipLevs are read as parallel lists: the skill's position in
            // the first gives its bonus in the second. Level 5 with a bonus of 2 shows Lv7 in
            // colored markup, plus the bonus text beside the name.
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.skillEquipIds.Contains((uint)id))
            {
                int index1 = Singleton<MiracleHero>.Instance.OnLineHeroRole.skillEquipIds.IndexOf((uint)id);
                skillEquipLev.gameObject.SetActive(true);
                skillEquipLev.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(779, Singleton<MiracleHero>.Instance.OnLineHeroRole.skillEquipLevs[index1]);
                skillLevel.text = "[9D33FF]Lv" + (level + Singleton<MiracleHero>.Instance.OnLineHeroRole.skillEquipLevs[index1]) + "[-]";
            }
            else
            {
                skillEquipLev.gameObject.SetActive(false);
                skillLevel.text = "Lv." + level;
            }

            //下一技能等级需要信息
            if (info2 != null)
            {
                // A zero condition on the next row is treated as the top level. A condition above
                // the hero's level means the next level is still out of reach.
                if (info2.condition == 0 || info2.condition > Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
                {
                    if (skillOpenCondition.gameObject.activeSelf)//当该技能开启后将不在显示下一等级开启技能等级
                    {
                        skillUpgradeCondition.gameObject.SetActive(false);
                    }
                    else
                    {
                        skillUpgradeCondition.gameObject.SetActive(true);//显示在已经开启状态下的等级开启下一技能等级
                        if (info2.condition == 0)
                        {
                            skillUpgradeCondition.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(5429);//已达最高级
                        }
                        else
                        {
                            skillUpgradeCondition.text = Singleton<MiracleLanguageManager>.Instance.GetText(542, "[ff0000]" + Singleton<ToolHelper>.Instance.GetCurLvlShowName(info2.condition) + "[-]");
                        }
                    }

                }
                else
                {
                    skillUpgradeCondition.gameObject.SetActive(false);
                }

                if (skillIconTipsObj.activeSelf)
                {
                    // Narrows the earlier tip result: the tip stays only if the next level's
                    // condition is also nonzero and reached.
                    skillIconTipsObj.SetActive(info2.condition <= Singleton<MiracleHero>.Instance.OnLineHeroRole.level && info2.condition != 0);
                }
            }
            else
            {
                skillUpgradeCondition.gameObject.SetActive(false);
            }
        }

        //无效技能等级
        else
        {
            // For an unlearned skill, the upgrade label is hidden only while the unlock text
            // shows. Otherwise it keeps its current visibility and receives the text below.
            if (skillOpenCondition.gameObject.activeSelf)
            {
                skillUpgradeCondition.gameObject.SetActive(false);
            }

            // At level 0, the level-1 row supplies the name, icon and costs.
            int StrongId = id * 1000 + 1;
            SkillStrongInfo info1 = InfoMgr<SkillStrongInfo>.Instance.GetInfo(StrongId);
            if (info1 == null)
            {
                DebugUtil.LogError("Can't find skill Strong Info ,Skill id = " + id.ToString() + "skill level = " + level);
                return;
            }
            skillName.text = Singleton<MiracleLanguageManager>.Instance.GetText(info1.name);
            skillName.MarkAsChanged();

            skillIcon.spriteName = info1.skillIcon;
            skillIcon.MarkAsChanged();

            skillLevel.text = "";

            //显示下一技能开启等级需求
            skillUpgradeCondition.text = Singleton<MiracleLanguageManager>.Instance.GetText(544, info != null ? info.openLev : 0); ;

            ItemInfo mItemInfo1 = InfoMgr<ItemInfo>.Instance.GetInfo(info1.itemid);
            bool islock = false;
            if (info != null)
            {
                islock = (Singleton<MiracleHero>.Instance.OnLineHeroRole.skills.ContainsKey(id));
            }
            else if (passinfo != null)
            {
                islock = (Singleton<MiracleHero>.Instance.OnLineHeroRole.passiveSkillDict.ContainsKey(id));
            }

            // Here the item count must reach itemcountall, and the gold cost is the full
            // cumulative goldall.
            skillIconTipsObj.SetActive(Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(mItemInfo1.itemId) >= info1.itemcountall
                && islock != false
                && Singleton<MiracleHero>.Instance.OnLineHeroRole.coin >= (uint)info1.goldall);
        }

        skillLevel.MarkAsChanged();
        skillUpgradeCondition.MarkAsChanged();

        this.IsSelected = isSelected;

        //判断当前技能是否在快捷技能栏已配置
        Proto.columnInfo info3 = Singleton<MiracleHero>.Instance.OnLineHeroRole.skillColumnList[pageIndex - 1];
        skillIconHightLightObj_check.SetActive(info3.column.Contains(this.mSkillId));

        //如果正在修改技能栏时关闭tips和升级条件
        MiracleUIPlayerInfo mPlayInfoUI = MiracleUIManager.Instance.GetUIRoot<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo);
        // Runs last so that it overrides the tip and upgrade label states set above.
        if (mPlayInfoUI != null && mPlayInfoUI.m_SkillControl.indexbtn == 1)
        {
            if (skillIconTipsObj.activeSelf)
                skillIconTipsObj.SetActive(false);

            if (skillUpgradeCondition.gameObject.activeSelf)
                skillUpgradeCondition.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 技能高亮显示命令
    /// </summary>
    /// <param name="isHightLight"></param>
    public void SetSkillIconHightLight(bool isHightLight)
    {
        InitComponent();

        //判断技能是否处于解锁状态
        SkillInfo info = InfoMgr<SkillInfo>.Instance.GetInfo(mSkillId);
        PassiveSkillInfo passinfo = InfoMgr<PassiveSkillInfo>.Instance.GetInfo(mSkillId);
        // Passive skills return here and keep whatever highlight state they had. For active skills
        // the result depends on skillIconLock, so SetSkillInfo must already have run for this
        // skill.
        if (info == null && passinfo == null)
        {
            DebugUtil.LogError("Can't find skill Info config,Skill id = " + mSkillId.ToString());
            return;
        }
        if (passinfo != null)
            return;

        // Locked skills never highlight, whatever the caller asks. The hidden frame is also the
        // icon click target, so it cannot be clicked while inactive.
        if (skillIconLock.activeSelf)
        {
            skillIconHightLightObj.SetActive(false);
        }
        else
        {
            skillIconHightLightObj.SetActive(isHightLight);
        }
    }

    /// <summary>
    /// 技能信息按钮点击回调
    /// </summary>
    /// <param name="go"></param>
    public void OnClickSkillInfoBtn(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
        if (mClickSkillInfoCallBack != null)
        {
            // Level 0 means the skill is not learned; reporting level 1 lets the receiver show the
            // first level's data.
            if (mSkillLevel == 0)
            {
                mClickSkillInfoCallBack(mSkillId, 1);
            }
            else
            {
                mClickSkillInfoCallBack(mSkillId, mSkillLevel);
            }

        }
    }

    /// <summary>
    /// SkillIcon点击回调 令这个on的技能icon出现在快捷技能栏哪一个槽..
    /// </summary>
    public void OnClickSkillIconBtn(GameObject go)
    {
        if (mClickIconCallBack != null)
        {
            // Passes the list position, not the skill id.
            mClickIconCallBack(mIndex);
        }
    }
}
