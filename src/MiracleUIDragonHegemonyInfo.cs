/*
 * Personal score panel for the dragon hegemony battle. While enabled it asks the server for the
 * player's rank every five seconds and fills its four labels from each reply event. Its rank
 * button calls openRankViewHandler, which the parent screen sets to open the ranking list.
 */
using System.Collections;
using UnityEngine;

public class MiracleUIDragonHegemonyInfo : MonoBehaviour
{
    public OpenRankViewHandler openRankViewHandler;     // 打开排行榜回调
    private UILabel label_AllianceScore;                // 联盟积分
    private UILabel label_AllianceRank;                 // 联盟排名
    private UILabel label_DamageRatio;                  // 伤害输出百分比
    private UILabel label_DamageRank;                   // 伤害排名

    WaitForSeconds fiveSecond = new WaitForSeconds(5);

    public void Awake()
    {
        OnParseComponent();
    }

    public void OnEnable()
    {
        OnRegisterEvent();
        // The coroutine is started and stopped by name. Its first request goes out right away, not
        // after five seconds.
        StartCoroutine("SendMessage");
    }

    public void OnDisable()
    {
        OnUnregisterEvent();
        StopCoroutine("SendMessage");
    }

    public void OnParseComponent()
    {
        label_AllianceScore     = transform.FindChild("Node/Grid/1/Value").GetComponent<UILabel>();
        label_AllianceRank      = transform.FindChild("Node/Grid/2/Value").GetComponent<UILabel>();
        label_DamageRatio       = transform.FindChild("Node/Grid/3/Value").GetComponent<UILabel>();
        label_DamageRank        = transform.FindChild("Node/Grid/4/Value").GetComponent<UILabel>();
        UIEventListener.Get(transform.FindChild("Node/Label_BattleRanking").gameObject).onClick = OnClick_RankButton;

        if (MiracleGameManager.Instance.isIphoneX)
        {
            // GetComponentInChildren also checks this object itself. Only the first widget found
            // gets the notch offset on its left and right anchors.
            var widget = transform.GetComponentInChildren<UIWidget>();
            if (widget != null)
            {
                widget.leftAnchor.absolute = MiracleGameManager.Instance.iphonexOffset - 1;
                widget.rightAnchor.absolute = MiracleGameManager.Instance.iphonexOffset + 1;
            }
        }
    }

    public void OnRegisterEvent()
    {
        MiracleEventCenter.Instance.Register<MiracleCmdDragonFightIns_GetMyRankResEvt>(OnCmdDragonFightIns_GetMyRankResEvt);
    }

    public void OnUnregisterEvent()
    {
        MiracleEventCenter.Instance.Unregister<MiracleCmdDragonFightIns_GetMyRankResEvt>(OnCmdDragonFightIns_GetMyRankResEvt);
    }

    public void RefreshView(Proto.CmdDragonFightInsGetMyRankRes res)
    {
        label_AllianceScore.text = res.myGuildScore.ToString();
        // Ranks above 30 are shown as "30+".
        label_AllianceRank.text = res.myGuildRank > 30 ? "30+" : res.myGuildRank.ToString();
        // A total damage of 0 shows "0.00%" instead of dividing by zero. Otherwise the percent has
        // two decimals; for example 1234 of 5000 shows "24.68%".
        label_DamageRatio.text = res.totalDmg == 0 ? "0.00%" : ((double)res.myDmg / (double)res.totalDmg * 100).ToString("f2") + "%";
        label_DamageRank.text = res.myRank > 30 ? "30+" : res.myRank.ToString();
    }

    public void OnClick_RankButton(GameObject go)
    {
        // Does nothing until the parent assigns a handler.
        if(openRankViewHandler != null)
        {
            openRankViewHandler();
        }
    }

    public void OnCmdDragonFightIns_GetMyRankResEvt(object sender, MiracleCmdDragonFightIns_GetMyRankResEvt evt)
    {
        RefreshView(evt.ntf);
    }

    public IEnumerator SendMessage()
    {
        // Stops only when OnDisable calls StopCoroutine, so polling lasts exactly as long as the
        // panel is enabled.
        while (true)
        {
            Singleton<MiracleDragonHegemonyInstanceMessage>.Instance.SendCmdDragonFightInsGetMyRankReq();
            yield return fiveSecond;
        }
    }

    public delegate void OpenRankViewHandler();
}
