/*
 * Shows the Loland instance battle ranking as a pool of 30 rows cloned once in Awake from the
 * RankingNode template. On enable it first draws the rank data cached in the
 * MiracleLolandCityInstanceMessage singleton. It then sends a rank request, resets the scroll view
 * and subscribes to the rank response, whose rankInfos redraw the rows. Closing only hides the
 * object; destroying it clears the cached rank info in the singleton.
 */
using UnityEngine;
using System.Collections.Generic;
using Proto;
using System.Text;

/// <summary>
/// 罗兰_排行榜
/// </summary>
public class MiracleUILolandCityRanking : MonoBehaviour 
{
    #region Private Member
    UIGrid grid_Ranking;
    GameObject go_RankingItem;
    
    /// <summary>
    /// Pool of row clones. RefreshView fills and shows the leading rows and hides the rest, so at
    /// most 30 ranks appear.
    /// </summary>
    List<GameObject> lst_RankingItem = new List<GameObject>();
    #endregion
    #region MonoMethod
    // Use this for initialization
    public void Awake() 
    {
        OnParseComponent();
        CreateItemList();
    }

    public void OnEnable() 
    {
        RefreshDafaultView();
        SendMessage();
        GridReposition();
        OnRegisterEvent();
    }

    public void OnDisable() 
    {
        OnUnregisterEvent();
    }

    public void OnDestroy()
    {
        Singleton<MiracleLolandCityInstanceMessage>.Instance.LuoLanInstanceRankInfo = null;
    }
    
    /// <summary>
    /// 解析组件
    /// </summary>
    public void OnParseComponent() 
    {
        grid_Ranking = transform.FindChild("rankScroll/rankGrid").GetComponent<UIGrid>();
        go_RankingItem = transform.FindChild("rankScroll/rankGrid/RankingNode").gameObject;

        UIEventListener.Get(transform.FindChild("Btn_Close").gameObject).onClick = OnClick_Close;
    }

    /// <summary>
    /// 创建列表
    /// </summary>
    public void CreateItemList() 
    {
        lst_RankingItem.Clear();
        // The template is active only while it is being cloned. Each clone stays hidden until
        // RefreshView has data for it, and the template is hidden again afterwards.
        go_RankingItem.SetActive(true);
        GameObject goNew = null;
        for (int i = 0; i < 30; i++) 
        {
            goNew = NGUITools.AddChild(grid_Ranking.gameObject, go_RankingItem);
            lst_RankingItem.Add(goNew);
            goNew.gameObject.SetActive(false);
        }
        go_RankingItem.SetActive(false);
        grid_Ranking.repositionNow = true;
    }

    /// <summary>
    /// 清除列表
    /// </summary>
    public void ClearItemList() 
    {
        // Null entries are skipped; once the list is emptied, RefreshView has no rows to fill
        // until CreateItemList runs again.
        lst_RankingItem.ForEach(x => { if (null != x) { Destroy(x.gameObject); } });
        lst_RankingItem.Clear();
    }

    /// <summary>
    /// 注册事件
    /// </summary>
    public void OnRegisterEvent() 
    {
        MiracleEventCenter.Instance.Register<MiracleCmdLuoLanInstance_RankResEvt>(OnCmdLuoLanInstance_RankResEvt);
    }

    /// <summary>
    /// 注销事件
    /// </summary>
    public void OnUnregisterEvent() 
    {
        MiracleEventCenter.Instance.Unregister<MiracleCmdLuoLanInstance_RankResEvt>(OnCmdLuoLanInstance_RankResEvt);
    }
    #endregion

    #region Public Method
    public void RefreshDafaultView() 
    {
        RefreshView(Singleton<MiracleLolandCityInstanceMessage>.Instance.LuoLanInstanceRankInfo.rankInfos);
    }
    
    public void RefreshView(List<LuoLanRankInfo> info) 
    {
        // Example: 12 entries show rows 1 to 12 and hide rows 13 to 30, and entries past the 30th
        // are dropped.
        for (int i = 0; i < lst_RankingItem.Count; i++)
        {
            if (i < info.Count)
            {
                lst_RankingItem[i].gameObject.SetActive(true);
                // The rank is 1-based and taken from the list position, so the order of info
                // decides each rank.
                SetRankingItem(lst_RankingItem[i].transform, info[i],i+1);
            }
            else 
            {
                lst_RankingItem[i].gameObject.SetActive(false);
            }
        }
        grid_Ranking.repositionNow = true;
    }

    public void SetRankingItem(Transform tr, LuoLanRankInfo info, int rank) 
    {
        // Ranks 1 to 3 get a medal sprite (rank 2 selects LeaderNoard_02) and a blank number
        // label; from rank 4 on, the sprite is cleared and the number is written instead.
        tr.FindChild("Sprite_RankingIcon").GetComponent<UISprite>().spriteName = rank >= 4 ? string.Empty : string.Format("LeaderNoard_0{0}", rank);
        tr.FindChild("Label_RankingNum").GetComponent<UILabel>().text = rank < 4 ? string.Empty : rank.ToString();
        // Role and guild names arrive as UTF-8 byte arrays and are decoded here.
        tr.FindChild("Label_RankingName").GetComponent<UILabel>().text = Encoding.UTF8.GetString(info.roleName);
        tr.FindChild("Label_AllianceName").GetComponent<UILabel>().text = Encoding.UTF8.GetString(info.guildName);
        tr.FindChild("Sprite_Camp").GetComponent<UISprite>().spriteName = string.Format("UI_Loland_Alliance{0}", info.guildFlag.ToString("D2"));
        tr.FindChild("Label_ScoreNum").GetComponent<UILabel>().text = info.score.ToString();
        tr.FindChild("Label_KillerNum").GetComponent<UILabel>().text = info.killCount.ToString();
        tr.FindChild("Label_MaxKillerNum").GetComponent<UILabel>().text = info.maxComboKill.ToString();
    }

    public void GridReposition() 
    {
        // Resets the enclosing UIScrollView so the list is shown from its start after each enable.
        grid_Ranking.GetComponentInParent<UIScrollView>().ResetPosition();
    }

    #endregion

    #region EventHandler
    public void OnClick_Close(GameObject go) 
    {
        gameObject.SetActive(false);
    }

    public void OnCmdLuoLanInstance_RankResEvt(object sender, MiracleCmdLuoLanInstance_RankResEvt evt) 
    {
        RefreshView(evt.ntf.rankInfos);
    }
    #endregion

    #region Private Method
    /// <summary>
    /// Requests fresh rankings; the rows are redrawn when OnCmdLuoLanInstance_RankResEvt receives
    /// the response.
    /// </summary>
    public void SendMessage() 
    {
        Singleton<MiracleLolandCityInstanceMessage>.Instance.SendCmdLuoLanInstanceRankReq();
    }
    #endregion
}
