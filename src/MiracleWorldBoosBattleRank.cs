/*
 * Shows a live world-boss damage ranking. Show stores the boss id and sends a request. Update then
 * re-sends it more than two seconds after the last one while the panel is active. Each response is
 * decoded in WorldBossDmgRankRes and drawn by UpdateView, which sorts entries by damage, grows a
 * pool of row items and fills in the player's own rank. The panel closes itself when the player's
 * damage stays unchanged past a configured time, and it hides when the boss's HP reaches zero.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Net;
using Proto;
using UnityEngine;

public class MiracleWorldBoosBattleRank : MonoBehaviour
{
    private GameObject m_closeBtn;
    private UILabel m_selfRankLabel;
    private UILabel m_selfDmgLabel;
    private UIGrid m_battleRankGrid;
    private MiracleWorldBoosBattleRankItem m_battleRankItemPrefab;
    private List<MiracleWorldBoosBattleRankItem> m_battleRankItemList = new List<MiracleWorldBoosBattleRankItem>();
    /// <summary>
    /// Time of the last request; -1 stops polling in Update until Show sets it again.
    /// </summary>
    private float m_preUpdateTime = -1;
    /// <summary>
    /// Seconds, from config entry 337, that the player's damage may stay unchanged before the panel
    /// closes.
    /// </summary>
    private float m_autoCloseRankingTime = -1;
    private float m_diffCheckMyDmgTime = -1;
    /// <summary>
    /// -1 marks "no response yet", so the first response always counts as a change.
    /// </summary>
    private int m_preMyDmg = -1;
    /// <summary>
    /// 0 means no boss is being tracked, which also disables polling and UpdateView.
    /// </summary>
    private uint m_curBoosId = 0;
    private bool m_isInit = false;

    public void Update()
    {
        if (!MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIBossBattleRank))
            return;
        if (m_preUpdateTime != -1 && m_curBoosId > 0)
        {
            // With the last request at 10.0 seconds, the next is sent on the first frame after
            // 12.0.
            if (Time.realtimeSinceStartup - m_preUpdateTime > 2)
            {
                m_preUpdateTime = Time.realtimeSinceStartup;
                SendUpdate(m_curBoosId);
            }
        }
    }

    public void OnDisable()
    {
        ResetValue();
    }

    public void OnDestory()
    {
        EventDispatcher.Instance.RemoveEventListener((int)CmdWorldBoss.CmdWorldBoss_DmgRankRes,
            WorldBossDmgRankRes);
    }

    /// <summary>
    /// Unity calls OnDestroy, which forwards to OnDestory to drop the listener that Init
    /// registered.
    /// </summary>
    private void OnDestroy()
    {
        OnDestory();
    }

    public void Init()
    {
        // The guard keeps the response listener from being registered twice when Show is called
        // repeatedly.
        if (m_isInit)
            return;

        Transform rootTf = transform;
        m_closeBtn = rootTf.FindChild("BG/CloseSprite").gameObject;
        m_selfRankLabel = rootTf.FindChild("Lab/Label_MyRank/Label_Rank").GetComponent<UILabel>();
        m_selfDmgLabel = rootTf.FindChild("Lab/Label_MyHurt").GetComponent<UILabel>();
        m_battleRankGrid = rootTf.FindChild("ScrollView/List").GetComponent<UIGrid>();
        m_battleRankItemPrefab =
            Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWorldBoosBattleRankItem>(
                rootTf.FindChild("ScrollView/List/Rank01").gameObject);
        m_autoCloseRankingTime = float.Parse(InfoMgr<ConstData>.Instance.GetInfo(337).constdata);
        EventDispatcher.Instance.AddEventListener((int)CmdWorldBoss.CmdWorldBoss_DmgRankRes,
            WorldBossDmgRankRes);
        UIEventListener.Get(m_closeBtn).onClick = Close;
        m_isInit = true;
    }

    public void Show(uint monsterId)
    {
        Init();
        // A zero id leaves the previous state as it is and sends nothing.
        if (monsterId > 0)
        {
            m_curBoosId = monsterId;
            m_preUpdateTime = Time.realtimeSinceStartup;
            SendUpdate(m_curBoosId);
        }
    }

    public void Close(GameObject go)
    {
        ResetValue();
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIBossBattleRank);
    }

    public void ResetValue()
    {
        // Putting these sentinels back makes the next Show start fresh: polling restarts and the
        // first response counts as a damage change.
        m_preUpdateTime = -1;
        m_diffCheckMyDmgTime = -1;
        m_curBoosId = 0;
        m_preMyDmg = -1;
    }

    #region light

    public void SendUpdate(uint id)
    {
        CmdWorldBossDmgRankReq req = new CmdWorldBossDmgRankReq();
        req.monsterIndex = id;
        byte[] send = BaseMessage.Instance.GetData(req, (ushort)CmdWorldBoss.CmdWorldBoss_DmgRankReq);
        NetClient.Instance.SendData(send);
    }

    public void WorldBossDmgRankRes(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdWorldBossDmgRankRes res = ProtoBuf.Serializer.Deserialize<CmdWorldBossDmgRankRes>(stream);

            UpdateView(res.dmgList, res.myDmg);

            // The auto-close timer restarts only when damage changes to a non-zero value, or on
            // the first response. A change to 0 after earlier data updates the stored value but
            // not the timestamp.
            if (m_preMyDmg != (int) res.myDmg)
            {
                if (res.myDmg != 0 || m_preMyDmg == -1)
                {
                    m_diffCheckMyDmgTime = Time.realtimeSinceStartup;
                }
                m_preMyDmg = (int) res.myDmg;
            }
            else
            {
                // For example, with a limit of 10 seconds and an unchanged damage reading since
                // 100.0, the panel closes on the first response after 110.0.
                if (Time.realtimeSinceStartup - m_diffCheckMyDmgTime > m_autoCloseRankingTime)
                {
                    Close(null);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Sorts in descending order of damage: a=300 and b=500 returns 1, so 500 comes first; ties
    /// keep 0.
    /// </summary>
    public int Comparer(WorldBossDmgRankEntry a, WorldBossDmgRankEntry b)
    {
        if (a.dmg < b.dmg)
        {
            return 1;
        }
        else if (a.dmg == b.dmg)
        {
            return 0;
        }
        else
        {
            return -1;
        }
    }

    public void UpdateView(List<WorldBossDmgRankEntry> dataList, uint myDmg)
    {
        if (m_curBoosId > 0)
        {
            MiracleMonster monster = null;
            if (Singleton<MiracleData>.Instance.monsters.TryGetValue(m_curBoosId, out monster))
            {
                // A dead boss hides the panel without touching the rows.
                if (monster.CurHp <= 0)
                {
                    MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIBossBattleRank);
                    return;
                }
                MonsterInfo monsterInfo = InfoMgr<MonsterInfo>.Instance.GetInfo(monster.confId);
                if (monsterInfo != null)
                {
                    int maxBossHp = Singleton<MiracleData>.Instance.GetMonsterMaxHp(m_curBoosId);
                    bool isAdd = false;
                    // Sorting in place reorders the caller's list; row i then holds rank i+1.
                    dataList.Sort(Comparer);
                    // The pool only grows. A list of 5 entries after a list of 8 reuses the first
                    // 5 rows and deactivates the other 3 in the loop below.
                    for (int i = m_battleRankItemList.Count, count = dataList.Count; i < count; i++)
                    {
                        var rankItem =
                            Instantiate(m_battleRankItemPrefab) as
                                MiracleWorldBoosBattleRankItem;
                        rankItem.transform.parent = m_battleRankGrid.transform;
                        rankItem.transform.localPosition = Vector3.zero;
                        rankItem.transform.localScale = Vector3.one;
                        rankItem.Init();
                        m_battleRankItemList.Add(rankItem);
                    }
                    for (int i = 0; i < m_battleRankItemList.Count; i++)
                    {
                        if (i < dataList.Count)
                        {
                            WorldBossDmgRankEntry item = dataList[i];
                            MiracleWorldBoosBattleRankItem rankItem = m_battleRankItemList[i];
                            rankItem.SetNameLabel(Singleton<ToolHelper>.Instance.ConvertByteToString(item.roleName));
                            // Damage over the boss's max HP: 2500 of 10000 gives 0.25, which the
                            // self label shows as "25.00".
                            float dmgPercent = ((float) item.dmg) / maxBossHp;
                            rankItem.SetPercentLabel(dmgPercent);
                            rankItem.SetRankLabel(( i + 1 ).ToString());

                            // If the local role appears in the list, its rank and share come from
                            // that row.
                            if (item.roleId == 
                                Singleton<MiracleHero>.Instance.onLineRoleID)
                            {
                                isAdd = true;
                                var str = MiracleLanguageManager.Instance.GetText(1116, ( dmgPercent * 100 ).ToString("f2"));
                                m_selfDmgLabel.text = str;
                                m_selfRankLabel.text = ( i + 1 ).ToString();
                            }
                            m_battleRankItemList[i].gameObject.SetActive(true);
                        }
                        else
                        {
                            m_battleRankItemList[i].gameObject.SetActive(false);
                        }
                    }
                    // If the player is not in the list, an unranked text is shown, with the share
                    // computed from the server's myDmg.
                    if (!isAdd)
                    {
                        var unRankLabel = MiracleLanguageManager.Instance.GetText(700);
                        m_selfRankLabel.text = unRankLabel;
                        float dmgPercent = ((float) myDmg) / maxBossHp;

                        m_selfDmgLabel.text = MiracleLanguageManager.Instance.GetText(1116, ( dmgPercent * 100 ).ToString("f2"));
                    }
                    ConstData constData = InfoMgr<ConstData>.Instance.GetInfo(291);
                    // When the hero's level is at least the boss level plus the offset in config
                    // entry 291, the damage text is replaced by a fixed surface text.
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.level >= (monsterInfo.level + int.Parse(constData.constdata)))
                        m_selfDmgLabel.text = MiracleLanguageManager.Instance.GetSurfaceText(5245);
                    // Asks the grid to lay out its rows again, since rows may have been added or
                    // hidden.
                    m_battleRankGrid.repositionNow = true;
                }
            }
        }
    }

    #endregion
}
