/*
 * Shows a dragon boss battle ranking panel. It has one HP item per boss and a list of damage rows
 * that show either guild damage (menuId 0) or role damage (menuId 1). Awake binds the child rows
 * and labels. OnEnable subscribes to MiracleEventSystem.RefreshUIDragonBattleRankEvent and opens
 * on the guild tab. Tab clicks and a 2-second timer in Update call SendFightDragMsg. Init redraws
 * everything from the MiracleAllienceData singleton each time that event is raised, and Update
 * hides the panel once the configured time passes.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

public class MiracleAllianceDragonBattleRank : MonoBehaviour
{
    public GameObject AllianceRankBtn;
    public GameObject PlayerRankBtn;
    public Transform RankList;
    public Transform DragonList;
    public UILabel MyRankLab;
    public UILabel MyDmgLab;
    public UILabel RankTitleLab;
    public GameObject AllianceRankBright;
    public GameObject PlayerRankBright;

    /// <summary>
    /// Selects which ranking Init draws: 0 for guild damage, 1 for role damage. Any other value
    /// leaves the rows and labels untouched, while the boss items still refresh.
    /// </summary>
    private int menuId = 0;

    /// <summary>
    /// Row pool built once from RankList's children. Rows past the ranking's length are hidden, and
    /// ranking entries past the pool size are not shown.
    /// </summary>
    List<MiracleWorldBoosBattleRankItem> _rankInfoList = new List<MiracleWorldBoosBattleRankItem>();
    List<MiracleAllianceDragonRankItem> _rankItem = new List<MiracleAllianceDragonRankItem>();

    float _time = 0;
    float _autoCloseRankingTime = 0.0f;
    /// <summary>
    /// Seconds since the last tab click or close. Update compares it against _autoCloseRankingTime,
    /// which is read from config entry 337.
    /// </summary>
    float CloseTime = 0.0f;

    public void Awake()
    {
        Transform trans = transform;

        UIEventListener.Get(trans.FindChild("Lab/AllianceRank").gameObject).onClick = AllianceRank_Event;
        UIEventListener.Get(trans.FindChild("Lab/PlayerRank").gameObject).onClick = PlayerRank_Event;

        // These lookups overwrite any references assigned in the inspector, so the child paths
        // here must match the prefab.
        RankList = trans.FindChild("ScrollView/List_Alliance/List") as Transform;
        for (int i = 0; i < RankList.childCount; i++)
        {
            var temp = ToolHelper.Instance.GetComponentNeed <MiracleWorldBoosBattleRankItem>(RankList.GetChild(i).gameObject);
            temp.Init();
            _rankInfoList.Add(temp);
        }

        DragonList = trans.FindChild("ScrollView/List_Alliance/DragonList") as Transform;
        for (int i = 0; i < DragonList.childCount; i++)
        {
            var item = DragonList.GetChild(i);
            _rankItem.Add(ToolHelper.Instance.GetComponentNeed <MiracleAllianceDragonRankItem>(item.gameObject));
        }
        MyRankLab = (trans.FindChild("ScrollView/List_Alliance/ChildTitleBG/RankLab") as Transform).GetComponent<UILabel>();
        MyDmgLab = (trans.FindChild("Lab/Label_MyHurt") as Transform).GetComponent<UILabel>();
        RankTitleLab = (trans.FindChild("ScrollView/List_Alliance/ChildTitleBG/Label") as Transform).GetComponent<UILabel>();
        UIEventListener.Get(trans.FindChild("BG/CloseSprite").gameObject).onClick = CloseBtn;

        // float.Parse throws if config entry 337 is not numeric text, and the exception stops the
        // rest of Awake, including the two highlight lookups below.
        _autoCloseRankingTime = float.Parse(InfoMgr<ConstData>.Instance.GetInfo(337).constdata);

        AllianceRankBright = (trans.FindChild("BG/ChildBG/AllianceRankBG") as Transform).gameObject;
        PlayerRankBright = (trans.FindChild("BG/ChildBG/PlayerRankBG") as Transform).gameObject;
    }

    public void OnEnable()
    {
        MiracleEventSystem.RefreshUIDragonBattleRankEvent += RefreshUIDragonBattleRankEvent;
        AllianceRank_Event(null);
    }

    public void OnDisable()
    {
        MiracleEventSystem.RefreshUIDragonBattleRankEvent -= RefreshUIDragonBattleRankEvent;
    }

    public void Update()
    {
        _time += Time.deltaTime;
        // The check is strictly greater than 2 s. With 0.5 s frames, the fifth frame (2.5 s)
        // sends, and SendDragMsg then zeroes _time.
        if (_time > 2f)
        {
            SendDragMsg();
        }

        CloseTime += Time.deltaTime;
        // Only tab clicks and closing reset CloseTime, so the panel hides a fixed time after
        // opening or after the last tab click. A configured 0 hides it on the first frame with a
        // nonzero deltaTime.
        if (CloseTime > _autoCloseRankingTime)
        {
            CloseBtn(null);
        }
    }

    public void SendDragMsg()
    {
        Singleton<MiracleAllienceData>.Instance.SendFightDragMsg();
        _time = 0;
    }

    public void RefreshUIDragonBattleRankEvent()
    {
        Init();
    }

    public void Init()
    {
        // Percentages are measured against the total max HP of all bosses, including bosses that
        // have no item to show. sumMaxHp is a uint, so the sum wraps around if it exceeds
        // uint.MaxValue.
        uint sumMaxHp = 0;
        for (int i = 0; i < Singleton<MiracleAllienceData>.Instance.dragBossList.Count; i++)
        {
            if (i < _rankItem.Count)
            {
                _rankItem[i].Init(Singleton<MiracleAllienceData>.Instance.dragBossList[i]);
            }
            sumMaxHp += Singleton<MiracleAllienceData>.Instance.dragBossList[i].maxHp;
        }

        // Example: bosses with maxHp 1000 and 3000 give sumMaxHp 4000. A guild with m_Dmg 1000
        // gets 0.25 passed to SetPercentLabel, while my damage of 1000 is shown as "25.00"
        // formatted into text 5635.
        if (menuId == 0)
        {
            for (int i = 0; i < _rankInfoList.Count; i++)
            {
                var item = _rankInfoList[i];
                if (i < Singleton<MiracleAllienceData>.Instance.bossGuildDmgRankList.Count)
                {
                    item.gameObject.SetActive(true);
                    item.SetNameLabel(Singleton<MiracleAllienceData>.Instance.bossGuildDmgRankList[i].m_GuildName);
                    item.SetPercentLabel(sumMaxHp == 0 ? 0 : Singleton<MiracleAllienceData>.Instance.bossGuildDmgRankList[i].m_Dmg / (float)sumMaxHp);
                }
                else
                {
                    item.gameObject.SetActive(false);
                }
            }
            RankTitleLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(5634);
            // A rank number of 0 means no rank and shows the fixed placeholder text. The same text
            // replaces the damage label when sumMaxHp is 0, which also avoids dividing by zero.
            MyRankLab.text = Singleton<MiracleAllienceData>.Instance.myGuildRankNum == 0 ? "无" : Singleton<MiracleAllienceData>.Instance.myGuildRankNum.ToString();
            MyDmgLab.text = sumMaxHp == 0 ? "无" : string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(5635),
                ((float)Singleton<MiracleAllienceData>.Instance.myGuildDmg / sumMaxHp * 100).ToString("f2"));
        }
        else if (menuId == 1)
        {
            for (int i = 0; i < _rankInfoList.Count; i++)
            {
                var item = _rankInfoList[i];
                if (i < Singleton<MiracleAllienceData>.Instance.bossRoleDmgRankList.Count)
                {
                    item.gameObject.SetActive(true);
                    item.SetNameLabel(Singleton<MiracleAllienceData>.Instance.bossRoleDmgRankList[i].m_RoleName);
                    item.SetPercentLabel(sumMaxHp == 0 ? 0 : Singleton<MiracleAllienceData>.Instance.bossRoleDmgRankList[i].m_Dmg / (float)sumMaxHp);
                }
                else
                {
                    item.gameObject.SetActive(false);
                }
            }
            RankTitleLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(5636);
            MyRankLab.text = Singleton<MiracleAllienceData>.Instance.myRankNum == 0 ? "无" : Singleton<MiracleAllienceData>.Instance.myRankNum.ToString();
            MyDmgLab.text = sumMaxHp == 0 ? "无" : string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(5637),
                ((float)Singleton<MiracleAllienceData>.Instance.myDmg / sumMaxHp * 100).ToString("f2"));
        }
    }

    /// <summary>
    /// Tab handlers only switch menuId and the highlight, request data and restart the auto-close
    /// timer. They do not call Init, so the rows keep the previous tab's content until the refresh
    /// event arrives.
    /// </summary>
    public void AllianceRank_Event(GameObject go)
    {
        menuId = 0;
        AllianceRankBright.SetActive(true);
        PlayerRankBright.SetActive(false);
        SendDragMsg();
        CloseTime = 0;
    }
    public void PlayerRank_Event(GameObject go)
    {
        menuId = 1;
        AllianceRankBright.SetActive(false);
        PlayerRankBright.SetActive(true);
        SendDragMsg();
        CloseTime = 0;
    }

    public void CloseBtn(GameObject go)
    {
        CloseTime = 0;
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIDragonBattleRank);
    }
}
