/*
 * Turns clicks on links inside a UILabel into game actions. OnClick reads the link at the last
 * touch position and passes it to Analysis, which splits it on colons. The first field must equal
 * ToolHelper's link tag, and the second, compared in lower case, picks the action; later fields
 * are its arguments. Init and SetText prepare and fill the label, and GetHight reports the
 * collider's height.
 */
using UnityEngine;

public class MiracleUILinkLabel : MonoBehaviour
{
    public UILabel lbl;

    /// <summary>
    /// A click with no label assigned, or one that misses a link, does nothing.
    /// </summary>
    void OnClick()
    {
        if (lbl != null)
        {
            string url = lbl.GetUrlAtPosition(UICamera.lastWorldPosition);
            if (!string.IsNullOrEmpty(url))
            {
                Analysis(url);
            }
        }
    }

    public void Analysis(string str)
    {
        string[] ins = str.Split(':');
        // Links with fewer than two fields or a different tag are ignored, as are unknown action
        // names.
        if (ins.Length >= 2 && ins[0] == Singleton<ToolHelper>.Instance.GetLinkMesTag())
        {
            switch (ins[1].ToLower())
            {
                case "vip":
                    // Opens the VIP panel; its callback does nothing.
                    MiracleUIManager.Instance.ShowPanel<MiracleUIVIP>(MiracleEnumType.UIType.UI_VIP, Vector3.zero, (instance) =>
                    {
                        
                    });
                    break;
                case "guidhelp":
                    {
                        // Field 2 is a role id and field 3 a help id. The request goes out only
                        // when the hero has an alliance and that role is a member of it.
                        ulong roleid = ulong.Parse(ins[2]);
                        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience && Singleton<MiracleAllienceData>.Instance.IsMyAllienceMember(roleid))
                        {
                            int helpid = int.Parse(ins[3]);
                            Singleton<MiracleAllienceData>.Instance.SendCaravanTestHelpLookReq(roleid, helpid);
                        }
                    }
                    break;
                case "seekhelp":
                    //殖民地观光请求 打开同盟面板
                    if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory)
                    {
                        // Skipped while the hero is in story. Otherwise opens alliance info,
                        // switches it to other-active view 4, then opens the activity panel on
                        // parent button 6.
                        Singleton<MiracleAllienceData>.Instance.OpenAllienceInfo(() =>
                        {
                            if (null != Singleton<MiracleAllienceData>.Instance.allienceInfo)
                                Singleton<MiracleAllienceData>.Instance.allienceInfo.OpenOtherActive(4);
                            Singleton<MiracleAllienceData>.Instance.OpenAllienceActivity(()=>
                                {
                                    Singleton<MiracleAllienceData>.Instance.allienceActivity.CurParentBtnIndex = 6;
                                    Singleton<MiracleAllienceData>.Instance.allienceActivity.OpenActivyMenu();
                                });
                        });
                    }
                    break;
                case "teamid":
                    // Form is tag:teamid:id:minLevel:maxLevel; any other field count or a
                    // non-numeric id does nothing. Example: tag:teamid:12:30:60 at hero level 45
                    // sends a join request for team 12, because the range is inclusive; at level
                    // 61 tip 5210 appears. Being in a team already, or failing
                    // CheckCurMapInfoJoinTeam, gives a tip instead.
                    if (Singleton<MiracleTeamMessage>.Instance.CheckCurMapInfoJoinTeam())
                    {
                        if (Singleton<MiracleTeamMessage>.Instance.IsHaveTeam)
                        {
                            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90001414), true, false);
                        }
                        else
                        {
                            if (ins.Length==5)
                            {
                                uint id = 0;
                                if (uint.TryParse(ins[2], out id))
                                {
                                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.level >= uint.Parse(ins[3]) &&
                                        Singleton<MiracleHero>.Instance.OnLineHeroRole.level <= uint.Parse(ins[4]))
                                    {
                                        Proto.CmdTeamAskJoinTeamReq template = new Proto.CmdTeamAskJoinTeamReq();
                                        template.teamId = id;
                                        byte[] sendData = Message<TeamAskJoinMessage>.Instance.GetData<Proto.CmdTeamAskJoinTeamReq>(template);
                                        Net.NetClient.Instance.SendData(sendData, true);
                                    }
                                    else
                                    {
                                        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5210), true, false);
                                    }
                                }
                            }

                        }

                    }
                    else
                    {
                        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5907), true, false);
                    }
                    break;
                case "mapid":
                    // Stops every coroutine running on this component before the map link is
                    // handled.
                    StopAllCoroutines();
                    uint parseint = 0;
                    // After the map id, field 3 is passed to FindPos as an int and fields 4 and 5
                    // as floats.
                    if (uint.TryParse(ins[2], out parseint))
                    {
                        BigMapInfo info = InfoMgr<BigMapInfo>.Instance.GetInfo((int)parseint);
                        if (info == null)
                        {
                            DebugUtil.LogError("cant find mapid "+parseint);
                            return;
                        }
                        if (info.openLev > Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
                        {
                            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5409), true, false);
                            return;
                        }
                        // On a non-story map the link must point at the current map, and
                        // chatposFind decides: 0 or 2 finds the path, 1 shows tip 5411, and any
                        // other value does nothing. On a story map the target must also be a story
                        // map.
                        if (MiracleGameManager.Instance.MapInfo.isStoryMap == 0)
                        {
                            if (info.ID != MiracleGameManager.Instance.MapInfo.ID)
                            {
                                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5412), true, false);
                                return;
                            }
                            if (info.chatposFind == 0 || info.chatposFind == 2)
                            {
                                Singleton<MiracleChatManager>.Instance.FindPos(info, int.Parse(ins[3]), float.Parse(ins[4]), float.Parse(ins[5]));
                            }
                            else if (info.chatposFind == 1)
                            {
                                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5411), true, false);
                            }
                        }
                        else
                        {
                            if (info.isStoryMap == 0)
                            {
                                //这里是条件不能寻路
                                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5409), true, false);
                                return;
                            }
                            Singleton<MiracleChatManager>.Instance.FindPos(info, int.Parse(ins[3]), float.Parse(ins[4]), float.Parse(ins[5]));
                        }
                    }
                    break;
            }
        }
    }


    ///设置文本属性
    public void Init()
    {
        // Replaces any assigned lbl with this object's own UILabel. Sets left alignment, top
        // pivot, height that grows with the text, line spacing 6 and width 428.
        lbl = GetComponent<UILabel>();
        lbl.alignment = NGUIText.Alignment.Left;
        lbl.pivot = UIWidget.Pivot.Top;
        lbl.overflowMethod = UILabel.Overflow.ResizeHeight;
        lbl.spacingY = 6;
        lbl.width = 428;
    }
    public void SetText(string m_text)
    {
        lbl.text = m_text;
    }

    /// <summary>
    /// Reads the BoxCollider's height, not the label's, rounded down: 87.6 gives 87.
    /// </summary>
    public int GetHight()
    {
        return Mathf.FloorToInt(gameObject.GetComponent<BoxCollider>().size.y);
    }
}
