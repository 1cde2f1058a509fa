/*
 * Fills the name plate of another player: title, alliance and name labels, plus an optional camp
 * icon. InitRoleInfo first caches the child labels once, then writes the alliance and name from
 * the text array and picks or removes the camp icon. UpdateTitle stacks the title and alliance
 * labels upward above the name. UpdateCampTitle maps a kill count to a title string and passes it
 * on, so both rely on InitRoleInfo having run first.
 */
using System;
using UnityEngine;

/// <summary>   
/// 玩家信息（名称） UI变化    
/// </summary>
public class MiracleUINetRoleInfo : MonoBehaviour
{
    public UILabel roleTitleLab;
    public UILabel allienceNameLab;
    public UILabel roleNameLab;
    public UISprite campIcon;
    bool init;

    public void InitComponent()
    {
        if (init)
        {
            return;
        }

        init = true;
        Transform childTrans = transform;
        roleTitleLab = childTrans.FindChild("Title").GetComponent<UILabel>();
        allienceNameLab = childTrans.FindChild("Allience").GetComponent<UILabel>();
        roleNameLab = childTrans.FindChild("Name").GetComponent<UILabel>();
        // The name label resizes to its text, so the width used to place the camp icon follows the
        // name length.
        roleNameLab.overflowMethod = UILabel.Overflow.ResizeFreely;

        // With encoding support on, the NGUI color tags written into these labels are applied
        // instead of shown as text.
        if (!allienceNameLab.supportEncoding)
        {
            allienceNameLab.supportEncoding = true;
        }

        if (!roleNameLab.supportEncoding)
        {
            roleNameLab.supportEncoding = true;
        }
    }

    /// <summary>
    /// 初始化玩家信息
    /// </summary>
    /// <param name="text"> 玩家信息 名字 公会 其他的附属信息 字符串数组</param>
    public void InitRoleInfo(string[] text)
    {
        InitComponent();

        roleTitleLab.text = string.Empty;
        // The alliance color tag is built once and cached on the UI manager: the second
        // '#'-separated field of the constant, wrapped in brackets.
        if (string.IsNullOrEmpty(MiracleUIManager.Instance.allenceNameRGB))
        {
            MiracleUIManager.Instance.allenceNameRGB = "[" + InfoMgr<ConstData>.Instance.GetInfo((int)(Proto.CONST_ENUMS.demarcation)).constdata.Split(new char[] { '#' })[1] + "]";
        }
        // text needs at least three entries: index 1 is the alliance name and index 2 the player
        // name.
        if (string.IsNullOrEmpty(text[1]))
        {
            allienceNameLab.text = string.Empty;
        }
        else
        {
            allienceNameLab.text = MiracleUIManager.Instance.allenceNameRGB + text[1] + "[-]";
        }

        roleNameLab.text = text[2];

        // The camp field is optional; when the array is too short, the current camp icon is left
        // untouched. A non-numeric value makes Int32.Parse throw.
        if (text.Length > (int)BloodTextIndex.BLOOD_INDEX_CAMP)
        {
            int campID = Int32.Parse(text[(int)BloodTextIndex.BLOOD_INDEX_CAMP]);

            switch (campID)
            {
                case (int)MiracleGameConst.CampID.CAMP_ID_BLUE:
                    AddCampIion("UI_Camp02");    // blue
                    break;
                case (int)MiracleGameConst.CampID.CAMP_ID_RED:
                    AddCampIion("UI_Camp01");    // red
                    break;
                default:
                    DeleteCampIcon();
                    break;
            }
        }
    }

    /// <summary>
    /// 增加阵营图标
    /// </summary>
    /// <param name="spriteName"></param>
    public void AddCampIion(string spriteName)
    {
        // The icon is created once as a child of the name label and reused for later camp changes.
        if (campIcon == null)
        {
            GameObject itemGo = NGUITools.AddChild(roleNameLab.gameObject);
            campIcon = Singleton<ToolHelper>.Instance.GetComponentNeed<UISprite>(itemGo);
        }

        // The atlas arrives through a callback, so sprite and position are set only once it loads.
        // The icon sits left of the centred name: name width 100 and icon width 24 give x = -(50 +
        // 12) = -62.
        MiracleAtlas.Instance.GetUIAtlas("EventsUIAtlas", (UIAtlas atlas) =>
        {
            campIcon.atlas = atlas;
            campIcon.spriteName = spriteName;
            campIcon.MakePixelPerfect();
            campIcon.transform.localPosition = new Vector3(-(roleNameLab.width / 2 + campIcon.width / 2), 0, 0);
        });
    }

    /// <summary>
    /// delete the camp iocn
    /// </summary>
    public void DeleteCampIcon()
    {
        if (campIcon != null)
        {
            // The field itself is not cleared, but Unity's == treats a destroyed object as null,
            // so a later AddCampIion builds a fresh icon.
            Destroy(campIcon.gameObject);
        }
    }

    /// <summary>
    /// 更新玩家称号信息
    /// </summary>
    /// <param name="title"> 名字</param>
    public void UpdateTitle(string title)
    {
        // Slots count upward from the name at 0, each 3 pixels taller than its label: a title of
        // height 20 goes to y 23, and an alliance label of height 20 then goes to y 46. Without a
        // title, the alliance label takes the first slot.
        int itemOffsetNum = 1;   // 偏移量

        roleTitleLab.text = title;
        if (!string.IsNullOrEmpty(title))
        {
            roleTitleLab.transform.localPosition = new Vector3(0, itemOffsetNum * (roleTitleLab.height + 3), 0);
            ++itemOffsetNum;
        }

        if (!string.IsNullOrEmpty(allienceNameLab.text))
        {
            allienceNameLab.transform.localPosition = new Vector3(0, itemOffsetNum * (allienceNameLab.height + 3), 0);
            ++itemOffsetNum;
        }
    }

    /// <summary>
    /// 更新战场称号信息
    /// </summary>
    /// <param name="maxComKillCount"> The max com kill count. </param>
    public void UpdateCampTitle(int maxComKillCount)
    {
        string titleString = roleTitleLab.text;
        // Bands 1–4, 5–9, 10–19, 20–29 and 30 or more each pick their own text, while 0 or less
        // clears the title; for example 12 kills selects text 848.
        if (maxComKillCount > 0)
        {
            if (1 <= maxComKillCount && maxComKillCount < 5)
            {
                titleString = MiracleLanguageManager.Instance.GetText(846);
            }
            else if (5 <= maxComKillCount && maxComKillCount < 10)
            {
                titleString = MiracleLanguageManager.Instance.GetText(847);
            }
            else if (10 <= maxComKillCount && maxComKillCount < 20)
            {
                titleString = MiracleLanguageManager.Instance.GetText(848);
            }
            else if (20 <= maxComKillCount && maxComKillCount < 30)
            {
                titleString = MiracleLanguageManager.Instance.GetText(849);
            }
            else if (30 <= maxComKillCount)
            {
                titleString = MiracleLanguageManager.Instance.GetText(850);
            }
        }
        else
        {
            titleString = string.Empty;
        }

        UpdateTitle(titleString);
    }
}
