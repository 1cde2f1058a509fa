/*
 * Drives a target head panel under a "Boss" child node, with name, level, quality and layer-count
 * labels, an HP slider with a front and back sprite, a rank button and a buff strip. InitComponet
 * looks up the components once by path, Start fetches the slider's own sprite, and AddMonsterBuff
 * attaches the buff strip asynchronously. The SetMonsterHeadInfo overloads and DelayShowBossHp
 * read monster data and config, then move the slider either directly or through an iTween value
 * tween whose onupdate and oncomplete messages come back to this class. For monsters whose config
 * sets isShowBossHp, max HP is drawn as five stacked bars, and current and nextCur are shared
 * between those setters and oncomplete. An Invoke timer named HideMonsterHeadInfo hides the panel
 * three seconds after the latest update that schedules it.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Proto;
using MiracleEnumType;

/// <summary>
/// Expects the child hierarchy used in InitComponet under its own transform; if a path is missing,
/// the lookup line that reads from it throws when it dereferences the null result.
/// </summary>
public class MiracleUIRoleHead : MonoBehaviour
{
    /// <summary>
    /// Root of the monster panel; NGUITools.SetActive on it shows or hides everything below, and
    /// UpdateMonsterHeadInfo only refreshes while it is active.
    /// </summary>
    public GameObject m_MonsterHead;
    /// <summary>
    /// Rank button, shown only when the shown monster's config has a nonzero isShowDamageRank;
    /// OnClickCheckRank handles its clicks.
    /// </summary>
    public GameObject m_MonsterCheck;

    public UILabel m_MNameLab;
    public UILabel m_MLevelLab;
    
    /// <summary>
    /// Holds "x" plus the layer number for segmented bars, and is blank for single bars and for the
    /// buff-changed shape.
    /// </summary>
    public UILabel m_MHPLab;
    public UILabel m_MQualityLab;
    
    /// <summary>
    /// Its value is the fraction of the current layer for segmented bars, or the fraction of full
    /// HP for single bars.
    /// </summary>
    public UISlider m_MHpSlider01;
    
    /// <summary>
    /// Front sprite of the slider, recoloured per layer; it is assigned only in Start, so the
    /// SetMonsterHeadInfo overloads and oncomplete need Start to have run first.
    /// </summary>
    UISprite m_MHpSprite01;
    /// <summary>
    /// Back sprite that shows the colour of the layer below the current one; it is hidden on layer
    /// 1 and for single bars.
    /// </summary>
    public UISprite m_MHpSprite00;

    /// <summary>
    /// Layer index from 1 to 5, counted from the bottom; 5 means HP above four fifths of max.
    /// </summary>
    uint current = 1;
    /// <summary>
    /// Layer the bar lands on after a hit crosses a layer boundary; oncomplete reads it when the
    /// crossing tween ends.
    /// </summary>
    uint nextCur = 1;

    MiracleMainCharacterSkillController m_skillController;
    /// <summary>
    /// Caches lazily: it stays null while the game manager has no m_player, then keeps the first
    /// controller fetched and never fetches again.
    /// </summary>
    MiracleMainCharacterSkillController skillController{
        get{
             if(m_skillController !=null)  return m_skillController;
            if(MiracleGameManager.Instance.m_player !=null)
            {
                m_skillController = MiracleGameManager.Instance.MainCharacterSkillController;
                
            }
            return m_skillController;
        }
    }

    public MiracleUIBuff playerBuff;

    /// <summary>
    /// Null until the asynchronous load in AddMonsterBuff calls back, which is why each use is
    /// null-checked.
    /// </summary>
    public MiracleUIBuff monsterBuff;
    void Awake()
    {
        // Runs before Start, so m_MHpSlider01 is already found when Start reads its sprite.
        InitComponet();
    }

    /// <summary>
    /// Makes InitComponet run its lookups once, even though both Awake and SetPlayerHeadInfo call
    /// it.
    /// </summary>
    bool init = false;
    /// <summary>
    /// Id passed to the last SetPlayerHeadInfo; SetHpSliderValue ignores every other id.
    /// </summary>
    ulong roleid = 0;
    /// <summary>
    /// Finds all widgets by fixed child paths and overwrites any values set on the public fields
    /// beforehand.
    /// </summary>
    public void InitComponet()
    {
        if (init)
        {
            return;
        }
        init = true;
        Transform transform = base.transform;
        m_MonsterHead = transform.FindChild("Boss").gameObject;
        m_MonsterCheck = transform.FindChild("Boss/BtnCheck").gameObject;
        m_MNameLab = transform.FindChild("Boss/UI_LvBG/Name").GetComponent<UILabel>();
        m_MLevelLab = transform.FindChild("Boss/UI_LvBG/Num_Lv").GetComponent<UILabel>();
        m_MHPLab = transform.FindChild("Boss/UI_Boss_HPBG/Num_HP").GetComponent<UILabel>();
        m_MQualityLab = transform.FindChild("Boss/Lab_MosterFeature").GetComponent<UILabel>();
        m_MHpSprite00 = transform.FindChild("Boss/UI_Boss_HPBG/UI_HP_Blue").GetComponent<UISprite>();
        m_MHpSlider01 = transform.FindChild("Boss/UI_Boss_HPBG/UI_HP_Red").GetComponent<UISlider>();
        AddPlayerBuff();
        AddMonsterBuff();
        SetVip(0, true);
    }

    private void AddPlayerBuff()
    {
    }
    public void AddMonsterBuff()
    {
        // The buff prefab arrives through a callback, so this returns before monsterBuff exists.
        MiracleResourceManager.Instance.LoadUIAssetBundle("UI_Buff", TargetType.CELL, typeof(GameObject), delegate(UnityEngine.Object asset)
        {
            GameObject prefab = (GameObject)asset;

            // Parents the new instance under the monster panel, so it hides and shows with that
            // panel.
            MiracleUIBuff buffC = ToolHelper.Instance.GetComponentNeed<MiracleUIBuff>(NGUITools.AddChild(m_MonsterHead.gameObject, prefab));
            buffC.transform.localPosition = new Vector3(96, -80, 0);
            // Ends with the component enabled and its object active, after being disabled while it
            // is fetched again.
            buffC.enabled = false;
            monsterBuff = ToolHelper.Instance.GetComponentNeed<MiracleUIBuff>(buffC.gameObject);
            monsterBuff.enabled = true;
            monsterBuff.gameObject.SetActive(true);
            // Starts with no target; the SetMonsterHeadInfo overloads later point it at the shown
            // monster with SetTarget(Monster, id).
            monsterBuff.SetTarget(ActorEnum.None, 0);
        });
    }
    public void Start()
    {
        m_MHpSprite01 = m_MHpSlider01.gameObject.GetComponent<UISprite>();
        // NGUI's UIEventListener routes the button's click to OnClickCheckRank.
        UIEventListener.Get(m_MonsterCheck).onClick = OnClickCheckRank;
    }

    public void SetVip(uint vip, bool isActive = true)
    {
    }

    private void OnEnable()
    {
    }

    public void OnDisable()
    {
        SetVip(0, true);
    }

    public void ShowPlayerInfo(GameObject go)
    {
    }

    /// <summary>
    /// Only the role-plus-ischangemonster case draws anything; for other input it just records
    /// roleid after InitComponet.
    /// </summary>
    public void SetPlayerHeadInfo(ulong id, uint dmg, bool ischangemonster = false, int buffid = 0)
    {
        InitComponet();
        // Set before the roles check, so later SetHpSliderValue calls for this id pass its gate
        // even if nothing is drawn here.
        this.roleid = id;
        if (MiracleData.Instance.roles.ContainsKey(id))
        {
            if (ischangemonster)
            {
                // The buff config's param1 is read as a monster config id; an unknown monster id
                // returns before any widget changes.
                BuffInfo buff = InfoMgr<BuffInfo>.Instance.GetInfo(buffid);
                int monsterid = buff.param1;
                MonsterInfo monster = InfoMgr<MonsterInfo>.Instance.GetInfo(monsterid);
                if (monster == null)
                {
                    return;
                }
                m_MNameLab.text = MiracleLanguageManager.Instance.GetText(monster.nameLanID);
                // No layer count here, because this shape is drawn as a single bar.
                m_MHPLab.text = string.Empty;
                m_MLevelLab.text = MiracleLanguageManager.Instance.GetSurfaceText(31) + monster.level.ToString();
                m_MQualityLab.text = monster.qualityid > 0 ? MiracleLanguageManager.Instance.GetText(monster.qualityid) : string.Empty;

                // Sets the slider from the role's own HP fraction and schedules the three-second
                // hide; the CancelInvoke a few lines down then cancels that timer, so the panel
                // stays up.
                SetHpSliderValue(id, 0, ischangemonster);
                m_MonsterCheck.SetActive(false);
                NGUITools.SetActive(m_MonsterHead, true);
                // Hides the back sprite so only the single front bar shows.
                NGUITools.SetActive(m_MHpSprite00.gameObject, false);
                CancelInvoke("HideMonsterHeadInfo");
            }
           
        }
    }

    /// <summary>
    /// Draws a role's or monster's overall HP fraction on the slider, either now or after delay
    /// seconds, and restarts the hide timer.
    /// </summary>
    public void SetHpSliderValue(ulong id, float delay, bool ischangemonster = false)
    {
        // Only the id last given to SetPlayerHeadInfo is drawn, so updates for other actors cannot
        // overwrite the panel.
        if (id != roleid)

        {
            return;
        }
        // A negative delay is treated as zero and takes the immediate path.
        delay = delay < 0 ? 0 : delay;
        float hp = 0;
        float maxhp = 0;
        MiracleNetRole role = null;
        MiracleMonster monster = null;
        // Roles are searched first; the monster lookup truncates the ulong id to uint.
        if (MiracleData.Instance.roles.TryGetValue(id, out role))
        {
            hp = role.CurHp;
            maxhp = role.MaxHp;
        }
        else if (MiracleData.Instance.monsters.TryGetValue((uint)id, out monster))
        {
            hp = monster.CurHp;
            maxhp = monster.MaxHp;
        }
        // If the id is in neither table, the slider is left alone, but the hide timer below is
        // still restarted.
        if(role!=null ||monster!=null)
        {
            // For example, 300 of 1200 gives 0.25; negatives are raised to 0 and there is no upper
            // clamp.
            float value = (float)hp / maxhp;
            value = value < 0 ? 0 : value;
            if (delay == 0)
            {
                m_MHpSlider01.value = value;
            }
            else
            {
                // Later calls do not cancel this coroutine, so overlapping coroutines set the
                // slider in the order their delays run out.
                StartCoroutine(UpdateHpSlider(m_MHpSlider01, delay, value));
            }
        }
      
        // Cancelling first means each call pushes the hide back to three seconds from now instead
        // of stacking timers.
        CancelInvoke("HideMonsterHeadInfo");
        Invoke("HideMonsterHeadInfo", 3);
    }

    public IEnumerator UpdateHpSlider(UISlider slider, float delay, float value)
    {
        yield return new WaitForSeconds(delay);
        slider.value = value;
    }

    public void SetPlayerHpSliderValue(float value, float tValue)
    {
    }

    private void onplayerhpupdate(float v)
    {
    }

    private void onplayermpupdate(float v)
    {
    }

    private void HidePlayerHeadInfo()
    {
    }

    /// <summary>
    /// 点击头像
    /// </summary>
    /// <param name="go"></param>
    public void OnClosePlayerInfo(GameObject go)
    {
        // Closing the panel also drops the main character's current target.
        HidePlayerHeadInfo();
        ClearMainCharacterTarget();
    }

    /// <summary>
    /// Id of the monster last drawn by the uint SetMonsterHeadInfo overload; 0 means none, and the
    /// rank button does nothing then.
    /// </summary>
    uint uiCurMonsterId;
    /// <summary>
    /// That monster's HP at the last draw, used to spot a heal on the next call.
    /// </summary>
    int uiCurHp;

    public void OnClickCheckRank(GameObject go)
    {
        // Returns if no monster has been drawn yet or if that monster has left MiracleData or has
        // no config.
        if (uiCurMonsterId <= 0)
        {
            return;
        }
        MiracleMonster monster;
        if (!MiracleData.Instance.monsters.TryGetValue(uiCurMonsterId, out monster))
        {
            return;
        }
        MonsterInfo m = InfoMgr<MonsterInfo>.Instance.GetInfo(monster.confId);
        if (m == null)
        {
            return;
        }
        // A value of 1 opens the boss rank panel for this monster; 2 opens the alliance dragon
        // panel only if it is not open already; other values do nothing.
        if (m.isShowDamageRank == 1)
        {
            MiracleUIManager.Instance.ShowPanel<MiracleWorldBoosBattleRank>(MiracleEnumType.UIType.UIBossBattleRank,
            Vector3.zero, (MiracleWorldBoosBattleRank script) =>
            {
                script.Show(uiCurMonsterId);
            });
        }
        else if (m.isShowDamageRank == 2)
        {
            if (!MiracleUIManager.Instance.UIIsActive(UIType.UIDragonBattleRank))
            {
                MiracleUIManager.Instance.ShowPanel<MiracleAllianceDragonBattleRank>(UIType.UIDragonBattleRank, Vector3.zero, delegate(MiracleAllianceDragonBattleRank script)
     {
     });
            }
        }
    }

    /// <summary>
    /// Reads the controller from the game manager on each call instead of using the cached
    /// skillController property.
    /// </summary>
    public void ClearMainCharacterTarget()
    {
        var skillController = MiracleGameManager.Instance.MainCharacterSkillController;
        if( skillController!= null)
        {
            skillController.Target = null;
        }
    }

    public void HideAll()
    {
        HidePlayerHeadInfo();
        HideMonsterHeadInfo();
    }

    /// <summary>
    /// 怪物血量的显示
    /// </summary>
    /// <param name="id"></param>
    /// <param name="dmg"></param>
    public void UpdateMonsterHeadInfo(uint id, int dmg)
    {
        // Refreshes only when this monster is the main character's current non-role target and the
        // panel is already visible, so it never brings up a hidden panel.
        if (skillController != null
            && skillController.Target != null
            && skillController.Target.isRole == false
            && skillController.Target.id == id
            && m_MonsterHead.activeSelf == true)
        {
            SetMonsterHeadInfo(id, dmg);
        }
    }

    /// <summary>
    /// Single tween name, so StopByName cancels the one bar tween before another starts or the
    /// panel hides.
    /// </summary>
    string mitweenName = "MonsterHpItween";

    /// <summary>
    /// Treats the monster's CurHp as the HP before this hit and dmg as the amount about to come off
    /// it; the slider then shows where the hit leaves the bar.
    /// </summary>
    public void SetMonsterHeadInfo(uint id, int dmg)
    {
        // An unknown id changes nothing and does not start the hide timer.
        if (MiracleData.Instance.monsters.ContainsKey(id))
        {
            bool instantAni = false;
            MiracleMonster monster = MiracleData.Instance.monsters[id];
            MonsterInfo m = InfoMgr<MonsterInfo>.Instance.GetInfo(monster.confId);
            bool isShowRank = m.isShowDamageRank != 0;
            if (m_MonsterCheck.activeSelf != isShowRank)
            {
                m_MonsterCheck.SetActive(isShowRank);
            }

            // Switching to a different monster closes an open boss rank panel, since that panel
            // was opened for uiCurMonsterId.
            if (uiCurMonsterId != id
                && MiracleUIManager.Instance.UIIsActive(UIType.UIBossBattleRank))
            {
                MiracleUIManager.Instance.HidePanel(UIType.UIBossBattleRank);
            }
            if (m.isShowBossHp != 0)
            {
                // One layer is a fifth of max HP, for example 200 for a max of 1000.
                float baseLBP = MiracleData.Instance.monsters[id].MaxHp * 0.2f;
                NGUITools.SetActive(m_MHpSprite00.gameObject, true);
                // The comparisons are strict: 650 of 1000 is above 600 and below 800, so it is
                // layer 4. Exactly 800 is also layer 4, drawn full. Each layer's back sprite takes
                // the colour of the next layer's front sprite.
                if (monster.CurHp > baseLBP * 4)
                {
                    m_MHpSprite01.spriteName = "UI_BattleHP_Red_01";
                    m_MHpSprite00.spriteName = "UI_BattleHP_Green_01";
                    current = 5;
                }
                else if (monster.CurHp > baseLBP * 3)
                {
                    m_MHpSprite01.spriteName = "UI_BattleHP_Green_01";
                    m_MHpSprite00.spriteName = "UI_BattleHP_Blue_01";
                    current = 4;
                }
                else if (monster.CurHp > baseLBP * 2)
                {
                    m_MHpSprite01.spriteName = "UI_BattleHP_Blue_01";
                    m_MHpSprite00.spriteName = "UI_BattleHP_Red_01";
                    current = 3;
                }
                else if (monster.CurHp > baseLBP * 1)
                {
                    m_MHpSprite01.spriteName = "UI_BattleHP_Red_01";
                    m_MHpSprite00.spriteName = "UI_BattleHP_Green_01";
                    current = 2;
                }
                else
                {
                    // On the bottom layer nothing lies beneath, so the back sprite is hidden.
                    m_MHpSprite01.spriteName = "UI_BattleHP_Green_01";
                    NGUITools.SetActive(m_MHpSprite00.gameObject, false);
                    current = 1;
                }
                // HP inside the current layer: 650 - 200 * 3 = 50.
                float curHp = monster.CurHp - baseLBP * (current - 1);
                if (monster.mapArenaData != null)
                {
                    // Arena data takes precedence: the name comes from its byte array and the
                    // level from its level field.
                    m_MNameLab.text = ToolHelper.Instance.ConvertByteToString(monster.mapArenaData.roleName);
                    m_MHPLab.text = "x" + current.ToString();
                    m_MLevelLab.text = MiracleLanguageManager.Instance.GetSurfaceText(31) + monster.mapArenaData.level.ToString();
                }
                else
                {
                    m_MNameLab.text = MiracleLanguageManager.Instance.GetText(m.nameLanID);
                    m_MHPLab.text = "x" + current.ToString();
                    // FriendshipMonster always shows the live level; other types show the live
                    // level if it is positive, and otherwise the config level.
                    if (m.type != (int)MonsterType.FriendshipMonster)
                    {
                        if (monster.level > 0)
                        {
                            m_MLevelLab.text = MiracleLanguageManager.Instance.GetSurfaceText(31) + monster.level.ToString();
                        }
                        else
                        {
                            m_MLevelLab.text = MiracleLanguageManager.Instance.GetSurfaceText(31) + m.level.ToString();
                        }
                    }
                    else
                    {
                        m_MLevelLab.text = MiracleLanguageManager.Instance.GetSurfaceText(31) + monster.level.ToString();
                    }
                }
                m_MQualityLab.text = m.qualityid > 0 ? MiracleLanguageManager.Instance.GetText(m.qualityid) : "";
                // If the same monster now has more HP than last time (a heal), the slider is not
                // moved this call; a new monster, or equal or lower HP, animates.
                if (id == uiCurMonsterId && MiracleData.Instance.monsters[id].CurHp > uiCurHp)
                {
                    instantAni = false;
                }
                else
                {
                    instantAni = true;
                }
                // Recorded after the comparison, so the next call compares against this draw.
                uiCurMonsterId = id;
                uiCurHp = MiracleData.Instance.monsters[id].CurHp;

                if (instantAni)
                {
                    // With 50 left in a 200 layer, value is 0.25; a hit of 30 gives endValue (50 -
                    // 30) / 200 = 0.1.
                    float value = curHp / baseLBP;
                    float endValue = (curHp - dmg) / baseLBP;
                    //这次攻击造成了跨越（超过）一条血的伤害
                    if (curHp < dmg)
                    {
                        //这次攻击后，剩余血量还有0.几条
                        if (MiracleData.Instance.monsters[id].CurHp > dmg)
                        {
                            // With 50 left in the layer and a hit of 120, the 70 that spills over
                            // gives (200 - 70) / 200 = 0.65; the bar tweens from 0.25 to 0, then
                            // oncomplete shows layer 3 at 0.65.
                            float fromEndValue = (baseLBP - (dmg - curHp)) / baseLBP;
                            nextCur = current - 1;
                            _SetMHpSliderValue(m_MHpSlider01, value, 0, fromEndValue);
                        }
                        else
                        {
                            // The hit is at least the monster's whole HP, so the bar drops
                            // straight to 0.
                            SetMHpSliderValue(m_MHpSlider01, value, 0);
                        }
                    }
                    else
                    {
                        // The hit stays inside the layer, so the slider jumps to endValue without
                        // a tween.
                        SetMHpSliderValue(m_MHpSlider01, value, endValue);
                    }
                }

            }
            else
            {
                float maxHp = monster.MaxHp;
                // Turning the back sprite on and then off leaves it hidden; only the green front
                // bar shows.
                NGUITools.SetActive(m_MHpSprite00.gameObject, true);
                m_MHpSprite01.spriteName = "UI_BattleHP_Green_01";
                NGUITools.SetActive(m_MHpSprite00.gameObject, false);
                float curHp = monster.CurHp;

                if (monster.mapArenaData != null)
                {
                    m_MNameLab.text = ToolHelper.Instance.ConvertByteToString(monster.mapArenaData.roleName);
                    m_MHPLab.text = "";
                    m_MLevelLab.text = MiracleLanguageManager.Instance.GetSurfaceText(31) + monster.mapArenaData.level.ToString();
                }
                else
                {
                    m_MNameLab.text = MiracleLanguageManager.Instance.GetText(m.nameLanID);
                    m_MHPLab.text = "";
                    if (m.type != (int)MonsterType.FriendshipMonster)
                    {
                        if (monster.level > 0)
                        {
                            m_MLevelLab.text = MiracleLanguageManager.Instance.GetSurfaceText(31) + monster.level.ToString();
                        }
                        else
                        {
                            m_MLevelLab.text = MiracleLanguageManager.Instance.GetSurfaceText(31) + m.level.ToString();
                        }
                    }
                    else
                    {
                        m_MLevelLab.text = MiracleLanguageManager.Instance.GetSurfaceText(31) + monster.level.ToString();
                    }
                }
                m_MQualityLab.text = m.qualityid > 0 ? MiracleLanguageManager.Instance.GetText(m.qualityid) : "";

                if (id == uiCurMonsterId && MiracleData.Instance.monsters[id].CurHp > uiCurHp)
                {
                    instantAni = false;
                }
                else
                {
                    instantAni = true;
                }
                uiCurMonsterId = id;
                uiCurHp = MiracleData.Instance.monsters[id].CurHp;

                if (instantAni)
                {
                    // For example, 300 of 1200 is 0.25, and a hit of 60 gives 0.2.
                    float value = curHp / (float)monster.MaxHp;
                    float endValue = (curHp - dmg) / (float)monster.MaxHp;
                    //这次攻击造成了跨越（超过）一条血的伤害
                    if (curHp < dmg)
                    {
                        // A hit above the remaining HP draws an empty bar.
                        SetMHpSliderValue(m_MHpSlider01, value, 0);
                    }
                    else
                    {
                        SetMHpSliderValue(m_MHpSlider01, value, endValue);
                    }
                }
            }

            // Restarts the three-second hide, then makes sure the panel is visible.
            CancelInvoke("HideMonsterHeadInfo");
            Invoke("HideMonsterHeadInfo", 3);
            HidePlayerHeadInfo();
            NGUITools.SetActive(m_MonsterHead, true);
            if (monsterBuff != null)
            {
                // Points the buff strip at this monster, once its asynchronous load has finished.
                monsterBuff.SetTarget(ActorEnum.Monster, id);
            }
        }
    }

    /// <summary>
    /// Works like the uint overload, with damage summed from a skill result. It does not schedule
    /// the hide, toggle the rank button or update uiCurMonsterId and uiCurHp, and its level label
    /// has no prefix text.
    /// </summary>
    public void SetMonsterHeadInfo(DtoSkillTargetEffect targetEffect)
    {
        uint id = (uint)targetEffect.target.targetId;

        if (MiracleData.Instance.monsters.ContainsKey(id))
        {
            uint totalDmg = 0;
            // Adds the physical and magic damage of every effect in the list, skipping null
            // entries and null parts.
            for (int i = 0; i < targetEffect.effect.Count; i++)
            {
                DtoSkillEffect effect = targetEffect.effect[i];
                if (effect != null)
                {
                    if (effect.phyDmgEffect != null)
                    {
                        totalDmg += effect.phyDmgEffect.dmg;
                    }
                    if (effect.magDmgEffect != null)
                    {
                        totalDmg += effect.magDmgEffect.dmg;
                    }
                }
            }

            MiracleMonster monster = MiracleData.Instance.monsters[id];
            int curHP = (int)monster.CurHp;
            // afterHp goes below zero when the total damage is more than the current HP.
            int afterHp = (int)monster.CurHp - (int)totalDmg;
            //------------------------------

            MonsterInfo m = InfoMgr<MonsterInfo>.Instance.GetInfo(monster.confId);

            if (m.isShowBossHp != 0)
            {
                // Same layer size as MaxHp * 0.2 in the uint overload.
                float baseLBP = monster.MaxHp / 5f;
                NGUITools.SetActive(m_MHpSprite00.gameObject, true);
                if (curHP > baseLBP * 4)
                {
                    m_MHpSprite01.spriteName = "UI_BattleHP_Red_01";
                    m_MHpSprite00.spriteName = "UI_BattleHP_Green_01";
                    current = 5;
                }
                else if (curHP > baseLBP * 3)
                {
                    m_MHpSprite01.spriteName = "UI_BattleHP_Green_01";
                    m_MHpSprite00.spriteName = "UI_BattleHP_Blue_01";
                    current = 4;
                }
                else if (curHP > baseLBP * 2)
                {
                    m_MHpSprite01.spriteName = "UI_BattleHP_Blue_01";
                    m_MHpSprite00.spriteName = "UI_BattleHP_Red_01";
                    current = 3;
                }
                else if (curHP > baseLBP * 1)
                {
                    m_MHpSprite01.spriteName = "UI_BattleHP_Red_01";
                    m_MHpSprite00.spriteName = "UI_BattleHP_Green_01";
                    current = 2;
                }
                else
                {
                    m_MHpSprite01.spriteName = "UI_BattleHP_Green_01";
                    NGUITools.SetActive(m_MHpSprite00.gameObject, false);
                    current = 1;
                }

                //------------------------------
                if (afterHp > baseLBP * 4)
                {
                    // The layer that afterHp falls in, using the same strict thresholds as for
                    // current.
                    nextCur = 5;
                }
                else if (afterHp > baseLBP * 3)
                {
                    nextCur = 4;
                }
                else if (afterHp > baseLBP * 2)
                {
                    nextCur = 3;
                }
                else if (afterHp > baseLBP * 1)
                {
                    nextCur = 2;
                }
                else
                {
                    nextCur = 1;
                }
                // Equals the damage total as an int.
                int minusHp = curHP - afterHp;
                //------------------------------
                float curHp = curHP - baseLBP * (current - 1);

                // Fraction of the current layer before the hit, for example 50 / 200 = 0.25.
                float value = curHp / baseLBP;
                //这次攻击造成了跨越（超过）一条血的伤害
                if (minusHp > curHp)
                {
                    // For 650 of 1000 and a hit of 120, afterHp is 530 and 530 % 200 = 130, giving
                    // 0.65 on layer 3. For afterHp -50 the remainder is -50, giving -0.25, which
                    // is raised to 0.
                    float value2 = (afterHp % baseLBP) / baseLBP;
                    if (value2 < 0)
                    {
                        value2 = 0;
                    }
                    // Tweens the current layer down to 0; oncomplete then switches to nextCur's
                    // colours and sets value2.
                    _SetMHpSliderValue(m_MHpSlider01, value, 0, value2);
                }
                else
                {
                    // The hit stays in the layer: for a hit of 30, (620 - 600) / 200 = 0.1, set
                    // without a tween.
                    float value2 = (afterHp - baseLBP * (current - 1)) / baseLBP;
                    SetMHpSliderValue(m_MHpSlider01, value, value2);
                }
                m_MNameLab.text = MiracleLanguageManager.Instance.GetText(m.nameLanID);
                m_MQualityLab.text = m.qualityid > 0 ? MiracleLanguageManager.Instance.GetText(m.qualityid) : "";
                m_MHPLab.text = "x" + current.ToString();
                if (monster.level > 0)
                {
                    m_MLevelLab.text = monster.level.ToString();
                }
                else
                {
                    m_MLevelLab.text = m.level.ToString();
                }

            }
            else
            {
                float maxHp = monster.MaxHp;

                NGUITools.SetActive(m_MHpSprite00.gameObject, true);
                m_MHpSprite01.spriteName = "UI_BattleHP_Green_01";
                NGUITools.SetActive(m_MHpSprite00.gameObject, false);

                float curHp = curHP;
                // Single bar: value is the pre-hit fraction and value2 the post-hit fraction; only
                // value2 reaches the slider.
                float value = curHp / (float)monster.MaxHp;
                float value2 = (float)afterHp / (float)maxHp;
                SetMHpSliderValue(m_MHpSlider01, value, value2);

                if (monster.mapArenaData != null)
                {
                    m_MNameLab.text = ToolHelper.Instance.ConvertByteToString(monster.mapArenaData.roleName);
                    m_MHPLab.text = "";
                    m_MLevelLab.text = monster.mapArenaData.level.ToString();
                }
                else
                {
                    m_MNameLab.text = MiracleLanguageManager.Instance.GetText(m.nameLanID);
                    m_MHPLab.text = "";
                    if (m.type != (int)MonsterType.FriendshipMonster)
                    {
                        if (monster.level > 0)
                        {
                            m_MLevelLab.text = monster.level.ToString();
                        }
                        else
                        {
                            m_MLevelLab.text = m.level.ToString();
                        }
                    }
                    else
                    {
                        m_MLevelLab.text = monster.level.ToString();
                    }
                }
                m_MQualityLab.text = m.qualityid > 0 ? MiracleLanguageManager.Instance.GetText(m.qualityid) : "";

            }
            // Shows the panel, with no timer to hide it later.
            HidePlayerHeadInfo();
            NGUITools.SetActive(m_MonsterHead, true);
            if (monsterBuff != null)
            {
                monsterBuff.SetTarget(ActorEnum.Monster, id);
            }
        }
    }

    /// <summary>
    /// Follows the DtoSkillTargetEffect overload step by step, but takes its damage from a single
    /// pet effect instead of summing a list.
    /// </summary>
    public void SetMonsterHeadInfo(Proto.PetSkillTargetEffect targetEffect, float time = 0)
    {
        uint id = (uint)targetEffect.target.targetId;
        if (MiracleData.Instance.monsters.ContainsKey(id))
        {
            uint totalDmg = 0;
            if (targetEffect != null)
            {
                if (targetEffect.phyEffect != null)
                {
                    // If both parts are set, totalDmg ends as the magic damage, because the magic
                    // branch assigns after the physical one.
                    totalDmg = targetEffect.phyEffect.dmg;
                }
                if (targetEffect.magEffect != null)
                {
                    totalDmg = targetEffect.magEffect.dmg;
                }
            }

            MiracleMonster monster = MiracleData.Instance.monsters[id];
            int curHP = (int)monster.CurHp;
            int afterHp = (int)monster.CurHp - (int)totalDmg;
            //------------------------------

            MonsterInfo m = InfoMgr<MonsterInfo>.Instance.GetInfo(monster.confId);

            if (m.isShowBossHp != 0)
            {
                float baseLBP = monster.MaxHp / 5f;
                NGUITools.SetActive(m_MHpSprite00.gameObject, true);
                if (curHP > baseLBP * 4)
                {
                    m_MHpSprite01.spriteName = "UI_BattleHP_Red_01";
                    m_MHpSprite00.spriteName = "UI_BattleHP_Green_01";
                    current = 5;
                }
                else if (curHP > baseLBP * 3)
                {
                    m_MHpSprite01.spriteName = "UI_BattleHP_Green_01";
                    m_MHpSprite00.spriteName = "UI_BattleHP_Blue_01";
                    current = 4;
                }
                else if (curHP > baseLBP * 2)
                {
                    m_MHpSprite01.spriteName = "UI_BattleHP_Blue_01";
                    m_MHpSprite00.spriteName = "UI_BattleHP_Red_01";
                    current = 3;
                }
                else if (curHP > baseLBP * 1)
                {
                    m_MHpSprite01.spriteName = "UI_BattleHP_Red_01";
                    m_MHpSprite00.spriteName = "UI_BattleHP_Green_01";
                    current = 2;
                }
                else
                {
                    m_MHpSprite01.spriteName = "UI_BattleHP_Green_01";
                    NGUITools.SetActive(m_MHpSprite00.gameObject, false);
                    current = 1;
                }

                //------------------------------
                if (afterHp > baseLBP * 4)
                {
                    // Same strict thresholds as the other overloads, applied to the HP after the
                    // hit.
                    nextCur = 5;
                }
                else if (afterHp > baseLBP * 3)
                {
                    nextCur = 4;
                }
                else if (afterHp > baseLBP * 2)
                {
                    nextCur = 3;
                }
                else if (afterHp > baseLBP * 1)
                {
                    nextCur = 2;
                }
                else
                {
                    nextCur = 1;
                }

                int minusHp = curHP - afterHp;
                //------------------------------
                float curHp = curHP - baseLBP * (current - 1);

                float value = curHp / baseLBP;
                //这次攻击造成了跨越（超过）一条血的伤害
                if (minusHp > curHp)
                {
                    // The remainder places value2 inside the layer that nextCur names; a negative
                    // afterHp is raised to 0.
                    float value2 = (afterHp % baseLBP) / baseLBP;
                    if (value2 < 0)
                    {
                        value2 = 0;
                    }
                    _SetMHpSliderValue(m_MHpSlider01, value, 0, value2);
                }
                else
                {
                    float value2 = (afterHp - baseLBP * (current - 1)) / baseLBP;
                    SetMHpSliderValue(m_MHpSlider01, value, value2);
                }
                m_MNameLab.text = MiracleLanguageManager.Instance.GetText(m.nameLanID);
                m_MQualityLab.text = m.qualityid > 0 ? MiracleLanguageManager.Instance.GetText(m.qualityid) : "";
                m_MHPLab.text = "x" + current.ToString();
                if (monster.level > 0)
                {
                    m_MLevelLab.text = monster.level.ToString();
                }
                else
                {
                    m_MLevelLab.text = m.level.ToString();
                }

            }
            else
            {
                float maxHp = monster.MaxHp;

                NGUITools.SetActive(m_MHpSprite00.gameObject, true);
                m_MHpSprite01.spriteName = "UI_BattleHP_Green_01";
                NGUITools.SetActive(m_MHpSprite00.gameObject, false);

                float curHp = curHP;
                float value = curHp / (float)m.maxHp;
                float value2 = (float)afterHp / (float)maxHp;
                SetMHpSliderValue(m_MHpSlider01, value, value2);

                m_MNameLab.text = MiracleLanguageManager.Instance.GetText(m.nameLanID);
                m_MQualityLab.text = m.qualityid > 0 ? MiracleLanguageManager.Instance.GetText(m.qualityid) : "";
                m_MHPLab.text = "";
                if (m.type != (int)MonsterType.FriendshipMonster)
                {
                    if (monster.level > 0)
                    {
                        m_MLevelLab.text = monster.level.ToString();
                    }
                    else
                    {
                        m_MLevelLab.text = m.level.ToString();
                    }
                }
                else
                {
                    m_MLevelLab.text = monster.level.ToString();
                }
            }
            // As in the other skill-result overload, the panel is shown with no hide timer.
            HidePlayerHeadInfo();
            NGUITools.SetActive(m_MonsterHead, true);
            if (monsterBuff != null)
            {
                monsterBuff.SetTarget(ActorEnum.Monster, id);
            }
        }
    }

    /// <summary>
    /// A coroutine version of the pet overload: it waits time seconds, then reads the monster and
    /// its HP, so the draw uses HP as it is after the wait.
    /// </summary>
    public IEnumerator DelayShowBossHp(Proto.PetSkillTargetEffect targetEffect, float time)
    {
        yield return new WaitForSeconds(time);
        uint id = (uint)targetEffect.target.targetId;
        // A monster removed during the wait leaves the panel untouched.
        if (MiracleData.Instance.monsters.ContainsKey(id))
        {
            uint totalDmg = 0;
            if (targetEffect != null)
            {
                if (targetEffect.phyEffect != null)
                {
                    totalDmg = targetEffect.phyEffect.dmg;
                }
                if (targetEffect.magEffect != null)
                {
                    totalDmg = targetEffect.magEffect.dmg;
                }
            }

            MiracleMonster monster = MiracleData.Instance.monsters[id];
            int curHP = (int)monster.CurHp;
            int afterHp = (int)monster.CurHp - (int)totalDmg;
            // Writes the pre-hit and post-hit HP pair to the warning log each time the coroutine
            // runs.
            DebugUtil.LogWarning("Pet Set Monster Hp from " + curHP.ToString() + " to " + afterHp.ToString());
            //------------------------------

            MonsterInfo m = InfoMgr<MonsterInfo>.Instance.GetInfo(monster.confId);

            if (m.isShowBossHp != 0)
            {
                float baseLBP = monster.MaxHp / 5f;
                NGUITools.SetActive(m_MHpSprite00.gameObject, true);
                if (curHP > baseLBP * 4)
                {
                    m_MHpSprite01.spriteName = "UI_BattleHP_Red_01";
                    m_MHpSprite00.spriteName = "UI_BattleHP_Green_01";
                    current = 5;
                }
                else if (curHP > baseLBP * 3)
                {
                    m_MHpSprite01.spriteName = "UI_BattleHP_Green_01";
                    m_MHpSprite00.spriteName = "UI_BattleHP_Blue_01";
                    current = 4;
                }
                else if (curHP > baseLBP * 2)
                {
                    m_MHpSprite01.spriteName = "UI_BattleHP_Blue_01";
                    m_MHpSprite00.spriteName = "UI_BattleHP_Red_01";
                    current = 3;
                }
                else if (curHP > baseLBP * 1)
                {
                    m_MHpSprite01.spriteName = "UI_BattleHP_Red_01";
                    m_MHpSprite00.spriteName = "UI_BattleHP_Green_01";
                    current = 2;
                }
                else
                {
                    m_MHpSprite01.spriteName = "UI_BattleHP_Green_01";
                    NGUITools.SetActive(m_MHpSprite00.gameObject, false);
                    current = 1;
                }

                //------------------------------
                if (afterHp > baseLBP * 4)
                {
                    nextCur = 5;
                }
                else if (afterHp > baseLBP * 3)
                {
                    nextCur = 4;
                }
                else if (afterHp > baseLBP * 2)
                {
                    nextCur = 3;
                }
                else if (afterHp > baseLBP * 1)
                {
                    nextCur = 2;
                }
                else
                {
                    nextCur = 1;
                }

                int minusHp = curHP - afterHp;
                //------------------------------
                float curHp = curHP - baseLBP * (current - 1);

                float value = curHp / baseLBP;
                //这次攻击造成了跨越（超过）一条血的伤害
                if (minusHp > curHp)
                {
                    float value2 = (afterHp % baseLBP) / baseLBP;
                    if (value2 < 0)
                    {
                        value2 = 0;
                    }
                    _SetMHpSliderValue(m_MHpSlider01, value, 0, value2);
                }
                else
                {
                    float value2 = (afterHp - baseLBP * (current - 1)) / baseLBP;
                    SetMHpSliderValue(m_MHpSlider01, value, value2);
                }

            }
            else
            {
                float maxHp = monster.MaxHp;

                NGUITools.SetActive(m_MHpSprite00.gameObject, true);
                m_MHpSprite01.spriteName = "UI_BattleHP_Green_01";
                NGUITools.SetActive(m_MHpSprite00.gameObject, false);

                float curHp = curHP;
                float value = curHp / (float)m.maxHp;
                float value2 = (float)afterHp / (float)maxHp;
                SetMHpSliderValue(m_MHpSlider01, value, value2);

                m_MNameLab.text = MiracleLanguageManager.Instance.GetText(m.nameLanID);
                m_MQualityLab.text = m.qualityid > 0 ? MiracleLanguageManager.Instance.GetText(m.qualityid) : "";
                m_MHPLab.text = "";
                if (monster.level > 0)
                {
                    m_MLevelLab.text = monster.level.ToString();
                }
                else
                {
                    m_MLevelLab.text = m.level.ToString();
                }
            }
            // These writes follow either branch and replace its labels. The non-segmented branch
            // does not set current, so there the layer label shows the value left by the last
            // segmented update.
            m_MNameLab.text = MiracleLanguageManager.Instance.GetText(m.nameLanID);
            m_MQualityLab.text = m.qualityid > 0 ? MiracleLanguageManager.Instance.GetText(m.qualityid) : "";
            m_MHPLab.text = "x" + current.ToString();
            if (monster.level > 0)
            {
                m_MLevelLab.text = monster.level.ToString();
            }
            else
            {
                m_MLevelLab.text = m.level.ToString();
            }


            HidePlayerHeadInfo();
            NGUITools.SetActive(m_MonsterHead, true);
            if (monsterBuff != null)
            {
                monsterBuff.SetTarget(ActorEnum.Monster, id);
            }
        }
    }

    /// <summary>
    /// Runs by name from the Invoke timers, and stops any running bar tween before it hides the
    /// panel.
    /// </summary>
    public void HideMonsterHeadInfo()
    {
        iTween.StopByName(this.gameObject, mitweenName);
        NGUITools.SetActive(m_MonsterHead, false);
    }


    /// <summary>
    /// Moves the slider straight to value, with no tween.
    /// </summary>
    public void SetMHpSliderValue(UISlider slider, float curValue, float value)
    {
        slider.value = value;
    }


    /// <summary>
    /// iTween sends each step's value here by the method name given under "onupdate", so renaming
    /// this method breaks the link.
    /// </summary>
    public void onupdate(float v)
    {
        m_MHpSlider01.value = v;
    }

    /// <summary>
    /// Snaps the slider to curValue and stops any earlier bar tween. It then runs a 0.5 second
    /// tween from curValue to value and has iTween call oncomplete with tValue when it finishes.
    /// </summary>
    public void _SetMHpSliderValue(UISlider slider, float curValue, float value, float tValue)
    {
        slider.value = curValue;
        iTween.StopByName(this.gameObject, mitweenName);
        iTween.ValueTo(base.gameObject, iTween.Hash(new object[]
        {
            "name",
            mitweenName,
            "time",
            0.5f,
            "from",
            curValue,
            "to",
            value,
            "onupdate",
            "onupdate",
            "oncomplete",
            "oncomplete",
            "oncompleteparams",
            tValue
        }));
    }

    /// <summary>
    /// Called by name when a crossing tween ends: it shows the nextCur layer's count and colours,
    /// then sets the slider to the remainder passed in. For nextCur 3, the front turns blue, the
    /// back red, and the slider goes to 0.65. The crossing paths only set nextCur to 4 or less,
    /// which is why there is no case for 5.
    /// </summary>
    public void oncomplete(float value)
    {
        m_MHPLab.text = "x" + nextCur.ToString();
        if (nextCur == 4)
        {
            m_MHpSprite01.spriteName = "UI_BattleHP_Green_01";
            m_MHpSprite00.spriteName = "UI_BattleHP_Blue_01";
        }
        else if (nextCur == 3)
        {
            m_MHpSprite01.spriteName = "UI_BattleHP_Blue_01";
            m_MHpSprite00.spriteName = "UI_BattleHP_Red_01";
        }
        else if (nextCur == 2)
        {
            m_MHpSprite01.spriteName = "UI_BattleHP_Red_01";
            m_MHpSprite00.spriteName = "UI_BattleHP_Green_01";
        }
        else if (nextCur == 1)
        {
            m_MHpSprite01.spriteName = "UI_BattleHP_Green_01";
            NGUITools.SetActive(m_MHpSprite00.gameObject, false);
        }



        // The 1 passed as curValue is not applied; the slider goes straight to the passed
        // remainder.
        SetMHpSliderValue(m_MHpSlider01, 1, (float)value);
    }
}
