/*
 * Shows a team member's HP fraction, and whether a team kill-experience buff is active, by polling
 * Singleton<MiracleBuffMessage> every repeatRote seconds. SetRole finds the child widgets once,
 * cancels any earlier poll, and starts UpdateTimer immediately when the id is nonzero. OnDisable
 * stops the poll, which restarts only on the next SetRole.
 */
using UnityEngine;
using System.Collections.Generic;
using Proto;

public class  MiracleUIBuffTeamItem : MonoBehaviour
{
    /// <summary>
    /// Poll interval, in seconds, passed to InvokeRepeating.
    /// </summary>
    public const int repeatRote = 3;

    public ulong roleid;
    public GameObject sprite_ExpBuffItem;
    public UISlider slider_UI_HPFrame;

    public void SetRole(ulong roleid)
    {
        Transform m_TR = transform;

        if (sprite_ExpBuffItem == null)
        {
            sprite_ExpBuffItem = m_TR.FindChild("UI_Headshow/GameObject/expBuffItem").gameObject;
            sprite_ExpBuffItem.SetActive(false);
        }

        if (slider_UI_HPFrame == null)
        {
            slider_UI_HPFrame = m_TR.FindChild("UI_Headshow/GameObject/UI_HPFrame").GetComponent<UISlider>();
        }

        CancelInvoke("UpdateTimer");
        this.roleid = roleid;

        if (roleid != 0)
        {
            InvokeRepeating("UpdateTimer", 0f, repeatRote);
        }
    }

    public void OnEnable()
    {
        if (sprite_ExpBuffItem != null)
        {
            sprite_ExpBuffItem.SetActive(false);
        }
    }

    public void OnDisable()
    {
        CancelInvoke("UpdateTimer");
    }

    public void UpdateTimer()
    {
        if (this.gameObject.activeSelf)
        {
            bool isBuff = false;

            //刷新   

            BuffTeamMember buffTeamMember = Singleton<MiracleBuffMessage>.Instance.GetTeamBuff(roleid);
            if (buffTeamMember != null)
            {
                if (buffTeamMember.roleId == roleid)
                {
                    // Multiplying by 1.0f forces float division, so curHp 30 of maxHp 120 gives
                    // 0.25.
                    slider_UI_HPFrame.value = 1.0f * buffTeamMember.curHp / buffTeamMember.maxHp;

                    DtoBuff dtoBuff = null;
                    BuffInfo tempBuffInfo = null;
                    Dictionary<int, BuffInfo> dic = InfoMgr<BuffInfo>.Instance.InfoDic;

                    // The icon shows as soon as one buff has the team kill-experience effect type
                    // and time above zero; buff ids missing from InfoDic are skipped.
                    for (int i = 0; i < buffTeamMember.buff.Count; i++)
                    {
                        dtoBuff = buffTeamMember.buff[i];
                        if (dic.ContainsKey(dtoBuff.buffId))
                        {
                            tempBuffInfo = dic[dtoBuff.buffId];
                            if (tempBuffInfo.buffEffectType == BuffEffectType.BuffEffectType_ChgKillMonsterExpTeam && dtoBuff.time > 0)
                            {
                                isBuff = true;
                                break;
                            }
                        }
                    }
                }
            }

            // With no member data, or no matching buff, the icon is hidden.
            sprite_ExpBuffItem.SetActive(isBuff);
        }
    }
}
