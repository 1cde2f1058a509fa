/*
 * Drives the dragon-fight ranking panel, which has one guild list and one personal list. Awake
 * clones ten reusable rows for each list, plus one "my rank" row for each, from template rows.
 * Each time the panel is enabled it sends a rank request, resets both scroll views and subscribes
 * to the rank response event. When the response arrives, RefreshView fills the pooled rows and
 * hides the unused ones. OnDisable drops the subscription, so a response that arrives while the
 * panel is hidden is not applied.
 */
using Proto;
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;

public class MiracleUIDragonHegemonyRanking : MonoBehaviour
{
    private UIGrid grid_AllianceRank;
    private Transform tr_MyAlliance;
    private GameObject go_AllianceRankItem;
    private UIScrollView sv_AllianceRank;
    private UIGrid grid_PersonalRank;
    private Transform tr_MyPersonal;
    private GameObject go_PersonalRankItem;
    private UIScrollView sv_PersonalRank;

    private GameObject go_MyAlliance;
    private GameObject go_MyPersonal;

    /// <summary>
    /// Pooled row transforms, filled by index in RefreshView; row i shows response entry i.
    /// </summary>
    private List<Transform> list_Alliance = new List<Transform>();
    private List<Transform> list_Personal = new List<Transform>();

    public void Awake()
    {
        OnParseComponent();

        CreateItemList();
    }

    public void OnDestroy()
    {
        ClearItemList();
    }

    public void OnEnable()
    {
        SendMessage();

        GridReposition();

        OnRegisterEvent();
    }

    public void OnDisable()
    {
        OnUnregisterEvent();
    }

    /// <summary>
    /// 组件获取
    /// </summary>
    public void OnParseComponent()
    {
        // Paths are resolved once in Awake; a missing child throws here and leaves the panel
        // unusable.
        grid_AllianceRank = transform.FindChild("AllianceRank/AllianceRankScroll/rankGrid").GetComponent<UIGrid>();
        tr_MyAlliance = transform.FindChild("AllianceRank/MyAllianceRank");
        go_AllianceRankItem = transform.FindChild("AllianceRank/AllianceRankScroll/RankingItem").gameObject;
        sv_AllianceRank = transform.FindChild("AllianceRank/AllianceRankScroll").GetComponent<UIScrollView>();

        grid_PersonalRank = transform.FindChild("PersonalRank/PersonalRankScroll/rankGrid").GetComponent<UIGrid>();
        tr_MyPersonal = transform.FindChild("PersonalRank/MyPersonalRank");
        go_PersonalRankItem = transform.FindChild("PersonalRank/PersonalRankScroll/RankingItem").gameObject;
        sv_PersonalRank = transform.FindChild("PersonalRank/PersonalRankScroll").GetComponent<UIScrollView>();

        // close btn
        UIEventListener.Get(transform.FindChild("Btn_Close").gameObject).onClick = OnClick_Close;
    }

    /// <summary>
    /// Must run after OnParseComponent, because it clones the template rows found there.
    /// </summary>
    public void CreateItemList()
    {
        // Templates are switched on only while they are cloned; each clone is then hidden until
        // data arrives, and the templates are hidden again at the end so they never show as rows.
        go_AllianceRankItem.SetActive(true);
        go_PersonalRankItem.SetActive(true);

        // 公会名次
        GameObject item = null;
        // Fixed capacity of ten rows per list; RefreshView never shows more than this, whatever
        // the response holds.
        for (int i = 0; i < 10; i++)
        {
            item = NGUITools.AddChild(grid_AllianceRank.gameObject, go_AllianceRankItem);
            item.gameObject.SetActive(false);
            list_Alliance.Add(item.transform);

            item = NGUITools.AddChild(grid_PersonalRank.gameObject, go_PersonalRankItem);
            item.gameObject.SetActive(false);
            list_Personal.Add(item.transform);
        }

        // 我的排名
        go_MyAlliance = NGUITools.AddChild(tr_MyAlliance.gameObject, go_AllianceRankItem);
        go_MyAlliance.gameObject.SetActive(false);

        go_MyPersonal = NGUITools.AddChild(tr_MyPersonal.gameObject, go_PersonalRankItem);
        go_MyPersonal.gameObject.SetActive(false);

        go_AllianceRankItem.SetActive(false);
        go_PersonalRankItem.SetActive(false);

        grid_AllianceRank.repositionNow = true;
        grid_PersonalRank.repositionNow = true;
    }

    public void ClearItemList()
    {
        // The null check uses Unity's overloaded comparison, so rows that Unity has already
        // destroyed are skipped.
        list_Alliance.ForEach(x => { if (null != x) UnityEngine.Object.Destroy(x.gameObject); });
        list_Alliance.Clear();
        list_Personal.ForEach(x => { if (null != x) UnityEngine.Object.Destroy(x.gameObject); });
        list_Personal.Clear();

        if (null != go_MyAlliance)
        {
            UnityEngine.Object.Destroy(go_MyAlliance);
            go_MyAlliance = null;
        }

        if (null != go_MyPersonal)
        {
            UnityEngine.Object.Destroy(go_MyPersonal);
            go_MyPersonal = null;
        }
    }

    public void OnRegisterEvent()
    {
        // The handler stays registered only between OnEnable and OnDisable.
        MiracleEventCenter.Instance.Register<MiracleCmdDragonFightIns_GetRankResEvt>(OnCmdDragonFightIns_GetRankResEvt);
    }

    public void OnUnregisterEvent()
    {
        MiracleEventCenter.Instance.Unregister<MiracleCmdDragonFightIns_GetRankResEvt>(OnCmdDragonFightIns_GetRankResEvt);
    }

    /// <summary>
    /// 刷新排名
    /// </summary>
    /// <param name="res"></param>
    public void RefreshView(Proto.CmdDragonFightInsGetRankRes res)
    {
        // -----------------------------------------------
        // 公会排行榜
        int i;
        // Example: with 4 guild entries, rows 0 to 3 are filled and shown and rows 4 to 9 are
        // hidden; entries beyond the tenth are ignored.
        for (i = 0; i < list_Alliance.Count; i++)
        {
            if (i < res.guildRank.Count)
            {
                list_Alliance[i].gameObject.SetActive(true);
                SetAllianceRankItem(list_Alliance[i], res.guildRank[i]);
            }
            else
            {
                list_Alliance[i].gameObject.SetActive(false);
            }
        }

        // my alliance info
        Proto.CmdDragonFightInsGetRankRes.GuildRankItem myguild = new CmdDragonFightInsGetRankRes.GuildRankItem();
        myguild.rank = res.myGuildRank;
        myguild.name = res.myGuildName;
        myguild.score = res.myGuildScore;
        go_MyAlliance.SetActive(true);
        SetAllianceRankItem(go_MyAlliance.transform, myguild);

        // Rows were shown or hidden, so the grid is asked to lay out again on its next update.
        grid_AllianceRank.repositionNow = true;

        // -----------------------------------------------
        // 个人排行榜
        for (i = 0; i < list_Personal.Count; i++)
        {
            if (i < res.roleRank.Count)
            {
                list_Personal[i].gameObject.SetActive(true);
                SetPersonalRankItem(list_Personal[i], res.roleRank[i], res.totalDmg);
            }
            else
            {
                list_Personal[i].gameObject.SetActive(false);
            }
        }

        // my info
        Proto.CmdDragonFightInsGetRankRes.RoleRankItem myroleinfo = new CmdDragonFightInsGetRankRes.RoleRankItem();
        myroleinfo.rank = res.myRank;
        // The response carries no own name, so the local hero's name is encoded to UTF-8 bytes to
        // match the byte-array field that SetPersonalRankItem decodes.
        myroleinfo.name = Encoding.UTF8.GetBytes(Singleton<MiracleHero>.Instance.OnLineHeroRole.name);
        myroleinfo.guildName = res.myGuildName;
        myroleinfo.dmg = res.myDmg;
        myroleinfo.killCount = res.mykill;
        go_MyPersonal.SetActive(true);
        SetPersonalRankItem(go_MyPersonal.transform, myroleinfo, res.totalDmg);

        grid_PersonalRank.repositionNow = true;
    }

    public void SetAllianceRankItem(Transform tr, Proto.CmdDragonFightInsGetRankRes.GuildRankItem info)
    {
        // Icon name is the rank appended to a fixed prefix, e.g. rank 1 gives "LeaderNoard_01".
        // Ranks below 3 show only the icon with an empty number label; rank 15 shows "15" and rank
        // 45 shows "30+".
        tr.FindChild("Sprite_RankingIcon").GetComponent<UISprite>().spriteName = string.Format("LeaderNoard_0{0}", (info.rank));
        tr.FindChild("Label_RankingNum").GetComponent<UILabel>().text = info.rank < 3 ? string.Empty : ((info.rank) > 30 ? "30+" : (info.rank).ToString());
        tr.FindChild("Label_AllianceName").GetComponent<UILabel>().text = null == info.name ? string.Empty : Encoding.UTF8.GetString(info.name);
        tr.FindChild("Label_ScoreNum").GetComponent<UILabel>().text = info.score.ToString();
    }

    public void SetPersonalRankItem(Transform tr, Proto.CmdDragonFightInsGetRankRes.RoleRankItem info, ulong totalDmg)
    {
        tr.FindChild("Sprite_RankingIcon").GetComponent<UISprite>().spriteName = string.Format("LeaderNoard_0{0}", (info.rank));
        tr.FindChild("Label_RankingNum").GetComponent<UILabel>().text = info.rank < 3 ? string.Empty : ((info.rank) > 30 ? "30+" : (info.rank).ToString());
        tr.FindChild("Label_Name").GetComponent<UILabel>().text = Encoding.UTF8.GetString(info.name);
        tr.FindChild("Label_AllianceName").GetComponent<UILabel>().text = null == info.guildName ? string.Empty : Encoding.UTF8.GetString(info.guildName);
        // Damage is shown as a share of the total with two decimals, e.g. dmg 250 of totalDmg 1000
        // gives "25.00%". A zero total is special-cased to "0.00%" to avoid dividing by zero.
        tr.FindChild("Label_DamageNum").GetComponent<UILabel>().text = totalDmg == 0 ? "0.00%" : ((double)info.dmg / (double)totalDmg * 100).ToString("f2") + "%";
        // The score label in personal rows shows the kill count.
        tr.FindChild("Label_ScoreNum").GetComponent<UILabel>().text = info.killCount.ToString();
    }

    public void GridReposition()
    {
        // Called on enable so both lists start scrolled back to their initial position.
        sv_AllianceRank.ResetPosition();
        sv_PersonalRank.ResetPosition();
    }

    /// <summary>
    /// 点击关闭按钮
    /// </summary>
    /// <param name="go"></param>
    public void OnClick_Close(GameObject go)
    {
        gameObject.SetActive(false);
    }

    public void OnCmdDragonFightIns_GetRankResEvt(object sender, MiracleCmdDragonFightIns_GetRankResEvt evt)
    {
        RefreshView(evt.ntf);
    }

    public void SendMessage()
    {
        // The reply is delivered as a MiracleCmdDragonFightIns_GetRankResEvt, which
        // OnCmdDragonFightIns_GetRankResEvt passes to RefreshView.
        Singleton<MiracleDragonHegemonyInstanceMessage>.Instance.SendCmdDragonFightInsGetRankReq();
    }
}
