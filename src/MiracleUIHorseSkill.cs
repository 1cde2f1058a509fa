/*
 * Shows one talent slot of a horse at a given index. Clicking its icon passes the talent's
 * translated name, description, icon and quality to the callback from SetHorseSkillInfo. OnDisable
 * clears the stored horse and index, so a click on a reused slot does nothing until the slot is
 * set again.
 */
using System;
using UnityEngine;

/// <summary>
/// 坐骑天赋
/// </summary>
public class MiracleUIHorseSkill : MonoBehaviour
{
    private UISprite m_icon;
    private bool init;
    private HorseInfo m_horse;

    /// <summary>
    /// Receives, in order: the name, the description, the icon name and the quality.
    /// </summary>
    private Action<string, string, string,int> action;
    private UISprite m_bg;
    private UILabel skilltype;
    public void Init()
    {
        if (init)
        { 
            return;
        }
        init = true;
        m_icon = transform.FindChild("icon").GetComponent<UISprite>();
        m_bg = transform.FindChild("bg").GetComponent<UISprite>();
        skilltype = transform.FindChild("Frame/Label").GetComponent<UILabel>();
        UIEventListener.Get(m_icon.gameObject).onClick = HorseSkillDetail;
    }

    /// <summary>
    /// -1 means no talent is set, and HorseSkillDetail checks for it.
    /// </summary>
    private int idx = -1;
    public void SetHorseSkillInfo(HorseInfo info,int index,Action<string,string,string,int> act)
    {
        Init();
        idx = index;
        m_horse = info;
        m_icon.spriteName = info.skillIcon[index];
        // A skill type of 0 picks one language text, and any other value picks the second.
        skilltype.text = info.skillType[index] == 0 ? Singleton<MiracleLanguageManager>.Instance.GetText(6835) : Singleton<MiracleLanguageManager>.Instance.GetText(6836);
        Singleton<ToolHelper>.Instance.SetItemStaticQulity(info.skillQuality[index], m_bg);
        action = act;
    }

    public void HorseSkillDetail(GameObject go)
    {
        // The click is ignored unless a horse is set, the index lies inside skillIcon and that
        // icon string is not empty.
        if (m_horse != null && idx != -1 && idx < m_horse.skillIcon.Length)
        {
            if (!string.IsNullOrEmpty(m_horse.skillIcon[idx]))
            {
                if (action != null)
                {
                    action(
                        Singleton<MiracleLanguageManager>.Instance.GetText(m_horse.skillName[idx]),
                        Singleton<MiracleLanguageManager>.Instance.GetText(m_horse.skillDesc[idx]),
                        m_horse.skillIcon[idx],
                        m_horse.skillQuality[idx]
                        );
                }
            }
        }
    }

    public void OnDisable()
    {
        idx = -1;
        m_horse = null;
    }
}
