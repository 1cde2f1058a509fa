/*
 * Shows one robbable role in the rob list and starts an attack request for it. SetData fills the
 * row from a CmdRankRole: it picks a medal or rank text from data.rank, and it disables the rob
 * button when the role's guild name equals the hero's own alliance name. Update reruns every frame
 * and turns the button label into a countdown while the role's protectEnd lies in the future.
 * ClickRob may first ask a team member to leave temporarily before EnterKD sends a
 * CmdKDBossAttackReq with the stored role id.
 */
using UnityEngine;
using Proto;
using MiracleEnumType;

public class MiracleKDRobItem : MonoBehaviour 
{
    UILabel rankNum;
    UILabel occ;
    UILabel allianceName;
    UILabel nameLab;
    UILabel level;
    UILabel battlepoint;
    UILabel sorce;
    UISprite rankspr;
    UISprite bg;
    UISprite btnRob;
    UILabel btnlabel;
    BoxCollider btncollider;

    CmdRankRole curData;
    /// <summary>
    /// Role id captured by SetData and sent by EnterKD. It stays 0 until SetData runs.
    /// </summary>
    ulong curroleID;

    /// <summary>
    /// Set by SetData from the alliance comparison. Update reads it to decide whether an expired
    /// protection turns the button white again.
    /// </summary>
    bool iscanrob = true;
    bool isinit = false;
    public void Awake()
    {
        Init();
    }


    public void Init()
    {
        if (isinit)
        {
            return;
        }
        isinit = true;
        Transform tf = this.transform;
        bg = tf.Find("Bg").GetComponent<UISprite>();
        rankNum = tf.Find("Label_RankingNum").GetComponent<UILabel>();
        occ = tf.Find("Label_Occupation").GetComponent<UILabel>();
        allianceName = tf.Find("Label_AllianceName").GetComponent<UILabel>();
        nameLab = tf.Find("Label_Name").GetComponent<UILabel>();
        level = tf.Find("Label_Level").GetComponent<UILabel>();
        battlepoint = tf.Find("Label_Combat").GetComponent<UILabel>();
        sorce = tf.Find("Label_Fraction").GetComponent<UILabel>();
        rankspr = tf.Find("Sprite_Ranking").GetComponent<UISprite>();
        btnRob = tf.Find("BtnRob").GetComponent<UISprite>();
        btncollider = tf.Find("BtnRob").GetComponent<BoxCollider>();
        btnlabel = tf.Find("BtnRob/Label").GetComponent<UILabel>();
    }

    public void Start()
    {
        UIEventListener.Get(btnRob.gameObject).onClick = ClickRob;
    }

    public void ClickRob(GameObject go)
    {
        // The confirmation box only appears when the hero is in a team and is not already marked
        // as temporarily away. Otherwise the request goes straight out.
        if (Singleton<MiracleTeamMessage>.Instance.IsHaveTeam && !Singleton<MiracleTeamMessage>.Instance.IsTeamMemberTempLeave(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID))
        {
            // The box is shown through panel type 10. Its confirm callback requests a temporary
            // leave and then sends the attack request.
            MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>((MiracleEnumType.UIType)10, Vector3.zero, (box) =>
            {
                string recordtittle = Singleton<MiracleLanguageManager>.Instance.GetText(777, Singleton<MiracleLanguageManager>.Instance.GetText(882));
                box.ShowBox(recordtittle, () =>
               {
                   Singleton<MiracleTeamMessage>.Instance.ReqTempLeave(null);
                   EnterKD();
               }, null, false, null, false, 0, "", "", "", NGUIText.Alignment.Center, true, 0, false);
            });
        }
        else
        {
            EnterKD();
        }
    }

    public void EnterKD()
    {
        CmdKDBossAttackReq msg = new CmdKDBossAttackReq();
        msg.roleId = curroleID;
        byte[] bytes = Message<MiracleKDBossAttackMessage>.Instance.GetData<CmdKDBossAttackReq>(msg);
        Net.NetClient.Instance.SendData(bytes, true);
    }

    public void SetData(CmdRankRole data,int i)
    {
        Init();
        curData = data;
        curroleID = data.roleId;
        rankspr.gameObject.SetActive(false);
        // Unlike the ranking rows, the place comes from data.rank rather than the list position. A
        // rank of 7 shows text 681 formatted with 7.
        switch (data.rank)
        {
            case 1:
                rankspr.gameObject.SetActive(true);
                rankspr.spriteName = "LeaderNoard_01";
                rankNum.gameObject.SetActive(false);
                break;
            case 2:
                rankspr.gameObject.SetActive(true);
                rankspr.spriteName = "LeaderNoard_02";
                rankNum.gameObject.SetActive(false);
                break;
            case 3:
                rankspr.gameObject.SetActive(true);
                rankspr.spriteName = "LeaderNoard_03";
                rankNum.gameObject.SetActive(false);
                break;
            default:
                rankNum.gameObject.SetActive(true);
                rankNum.text = Singleton<MiracleLanguageManager>.Instance.GetText(681, data.rank);
                rankNum.color = Color.white;
                break;
        }
        // The OccupationInfo result is used directly here, with no null check before reading
        // nameId.
        occ.text = Singleton<MiracleLanguageManager>.Instance.GetText(InfoMgr<OccupationInfo>.Instance.GetInfo((int)data.occ).nameId);
        allianceName.text = ToolHelper.Instance.ConvertByteToString(data.guildName);
        nameLab.text = ToolHelper.Instance.ConvertByteToString(data.roleName);
        level.text = ToolHelper.Instance.GetCurLvlShowName((int)data.level);
        battlepoint.text = data.power.ToString();
        sorce.text = data.score.ToString();

        string cur_name = "";
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
            cur_name = ToolHelper.Instance.ConvertByteToString(Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.name);

        // Robbing is allowed when the hero has no alliance, or when the guild names differ. If
        // both names are the same, iscanrob is false, so the collider is disabled and the button
        // is gray.
        iscanrob = ToolHelper.Instance.ConvertByteToString(data.guildName) != cur_name || cur_name == "";
        btncollider.enabled = iscanrob;
        btnRob.color = iscanrob ? Color.white : Color.gray;
    }

    public void SetShow(bool isshow)
    {
        bg.color = isshow ? new Color(1, 1, 1, 1) : new Color(1, 1, 1, 0.05f);
    }

    public void Update()
    {
        // Does nothing until SetData has supplied data.
        if (curData != null)
        {
            // With protectEnd = 1000 and a server time of 1001, a robbable row shows text 883 in
            // white. With a server time of 990, the next branch shows "10" in gray.
            if (curData.protectEnd < Singleton<MiracleTime>.Instance.CurServerTime && iscanrob)
            {
                btnlabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(883);
                btnRob.color = Color.white;
            }
            else if (curData.protectEnd >= Singleton<MiracleTime>.Instance.CurServerTime)
            {
                btnlabel.text = (curData.protectEnd - Singleton<MiracleTime>.Instance.CurServerTime).ToString();
                btnRob.color = Color.gray;
            }
            else
            {
                // Protection has ended but the role is not robbable. The text is reset while the
                // button keeps the gray color that SetData set.
                btnlabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(883);
            }
        }
    }

}
