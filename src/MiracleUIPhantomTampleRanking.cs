/*
 * Shows the scrollable in-match ranking. Awake builds a fixed pool of ten rows from a template.
 * Each enable sorts the shared role list in place, fills one row per role up to ten, resets the
 * scroll position and listens for role info notices, which redraw the rows until the panel is
 * disabled. Closing deactivates the panel, and OnDestroy destroys the pooled rows.
 */
using Proto;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary> 幻影神殿 /// </summary>
public class MiracleUIPhantomTampleRanking : MonoBehaviour
{

    #region ComponentParse

    private UIGrid grid_Ranking;
    private GameObject go_RankingItem;
    /// <summary>
    /// The pool is built once in Awake, and its size caps how many roles are listed.
    /// </summary>
    private List<GameObject> lst_RankingItem = new List<GameObject>();
    #endregion

    #region UnityFunc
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
        RefreshView();
        GridReposition();
        OnRegisterEvent();
    }
    public void OnDisable()
    {
        OnUnregisterEvent();
    }

    #endregion

    #region notUnityFunc
    /// <summary> 查找组件 /// </summary>
    public void OnParseComponent()
    {
        grid_Ranking = transform.FindChild("rankScroll/rankGrid").GetComponent<UIGrid>();
        go_RankingItem = transform.FindChild("rankScroll/rankGrid/RankingNode").gameObject;
        UIEventListener.Get(transform.FindChild("Btn_Close").gameObject).onClick = OnClick_Close;
    }

    public void CreateItemList()
    {
        lst_RankingItem.Clear();
        // The template is active while cloning so the clones start active; each clone and then the
        // template are hidden, and RefreshView shows only the rows it fills.
        go_RankingItem.SetActive(true);
        GameObject go = null;
        // Ten rows: roles beyond the tenth in sorted order are not listed.
        for (int i = 0; i < 10; i++)
        {
            go = NGUITools.AddChild(grid_Ranking.gameObject, go_RankingItem);
            lst_RankingItem.Add(go);
            go.gameObject.SetActive(false);
        }
        go_RankingItem.SetActive(false);
        grid_Ranking.repositionNow = true;
    }

    /// <summary> 清除所有Item /// </summary>
    public void ClearItemList()
    {
        lst_RankingItem.ForEach(x =>
                                {
                                    if (null != x)
                                    {
                                        UnityEngine.Object.Destroy(x.gameObject);
                                    }
                                });
        lst_RankingItem.Clear();
    }

    /// <summary> 注册监听事件 /// </summary>
    public void OnRegisterEvent()
    {
        MiracleEventCenter.Instance.Register<MiracleCmdPVPInstance_UpdateRoleInfoNtfEvt>(OnCmdPVPInstance_UpdateRoleInfoNtfEvt);
    }
    /// <summary> 取消监听事件 /// </summary>
    public void OnUnregisterEvent()
    {
        MiracleEventCenter.Instance.Unregister<MiracleCmdPVPInstance_UpdateRoleInfoNtfEvt>(OnCmdPVPInstance_UpdateRoleInfoNtfEvt);
    }

    public void RefreshView()
    {
        SortByKill();
        List<PVPRoleInfo> roleInfos = MiraclePVPInstanceMessage.Instance.roleInfos;
        for (int i = 0; i < lst_RankingItem.Count; i++)
        {
            // Rows past the role count are hidden; for example, 4 roles show rows 1 to 4 and hide
            // the other six.
            if (i < roleInfos.Count)
            {
                lst_RankingItem[i].gameObject.SetActive(true);
                SetRankingItem(lst_RankingItem[i].transform, roleInfos[i], i + 1);
            }
            else
            {
                lst_RankingItem[i].gameObject.SetActive(false);
            }
        }
        grid_Ranking.repositionNow = true;
    }

    public void SetRankingItem(Transform tr, PVPRoleInfo info, int rank)
    {
        // The icon name is built from the rank, so rank 3 gives "LeaderNoard_03".
        tr.FindChild("Sprite_RankingIcon").GetComponent<UISprite>().spriteName = string.Format("LeaderNoard_0{0}", rank);
        tr.FindChild("Label_RankingNum").GetComponent<UILabel>().text = rank.ToString();
        tr.FindChild("Label_RankingName").GetComponent<UILabel>().text = Encoding.UTF8.GetString(info.name);
        // The occupation value is cast to OccupationType to look up a display name.
        tr.FindChild("Label_profession").GetComponent<UILabel>().text = ToolHelper.Instance.GetOccName((OccupationType)(int)info.occupation);
        tr.FindChild("Label_KillerNum").GetComponent<UILabel>().text = info.killCount.ToString();
        tr.FindChild("Label_MaxKillerNum").GetComponent<UILabel>().text = info.maxComKillCount.ToString();
    }
    public void GridReposition()
    {
        // Looks for a UIScrollView on the grid or its parents and resets its position.
        grid_Ranking.GetComponentInParent<UIScrollView>().ResetPosition();
    }

    #endregion

    /// <summary>
    /// 关闭界面
    /// </summary>
    public void OnClick_Close(GameObject go)
    {
        gameObject.SetActive(false);
    }

    public void OnCmdPVPInstance_UpdateRoleInfoNtfEvt(object sender, MiracleCmdPVPInstance_UpdateRoleInfoNtfEvt evt)
    {
        RefreshView();
    }

    /// <summary>
    /// Sorts the shared list in place with the same comparison as MiracleUIPhantomTampleAccount:
    /// more kills, then higher maxComKillCount, then higher roleId. For example, two roles tied on
    /// 5 kills with max 3 and max 2 put the max 3 role first.
    /// </summary>
    public void SortByKill()
    {
        List<PVPRoleInfo> record = MiraclePVPInstanceMessage.Instance.roleInfos;
        if (record != null && record.Count > 0)
        {
            record.Sort((p1, p2) =>
                    {
                        if (p1.killCount < p2.killCount)
                            return 1;
                        else if (p1.killCount > p2.killCount)
                            return -1;
                        else
                        {
                            return p1.maxComKillCount > p2.maxComKillCount ? -1
                                 : p1.maxComKillCount < p2.maxComKillCount ? 1
                                 : p1.roleId > p2.roleId ? -1
                                 : p1.roleId < p2.roleId ? 1
                                 : 0;
                        }
                    });
        }
    }
}
