using System;
using UnityEngine;

/// <summary>
/// Mount detail box of the item info panel (Mounts): name, icon, level, star, the four attributes
/// and the skills of a horse, shown for the hero's own horses, another player's, a chat link or a
/// table row. closeAction runs once when the box closes.
/// </summary>
public class MiracleUIMountInfo : MonoBehaviour
{
    public Action closeAction;

    private UILabel m_nameLab;
    private UISprite m_icon;
    private UILabel m_levelLab;
    private UILabel m_starLab;
    private MiracleUIHorseAttr[] m_attrs;
    private MiracleUIHorseSkill[] m_skills;
    private MiracleUIHorseSkillDetail m_skillDetail;
    private bool init = false;

    public void Init()
    {
        if (init)
            return;
        init = true;
        Transform t = transform;
        m_nameLab = t.FindChild("Name").GetComponent<UILabel>();
        m_icon = t.FindChild("Icon").GetComponent<UISprite>();
        m_levelLab = t.FindChild("Level").GetComponent<UILabel>();
        m_starLab = t.FindChild("Star").GetComponent<UILabel>();
        m_attrs = new MiracleUIHorseAttr[4];
        for (int i = 0; i < m_attrs.Length; i++)
        {
            m_attrs[i] = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIHorseAttr>(t.FindChild("baseAttr/attr" + (i + 1)).gameObject);
        }
        m_skills = new MiracleUIHorseSkill[4];
        for (int i = 0; i < m_skills.Length; i++)
        {
            m_skills[i] = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIHorseSkill>(t.FindChild("Skills/skill" + (i + 1)).gameObject);
        }
        m_skillDetail = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIHorseSkillDetail>(t.FindChild("SkillDetail").gameObject);
        UIEventListener.Get(t.FindChild("Bg").gameObject).onClick = OnClickClose;
    }

    /// <summary>
    /// One of the hero's own horses, by its id.
    /// </summary>
    public void ShowHorseDetail(uint horseId, Vector3 pos)
    {
        MiracleHeroHorse.HeroHorse horse = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroHorses.HorseList.Find(x => x.id == horseId);
        if (null == horse)
        {
            Close();
            return;
        }
        Show(horse.infoId, (int)horse.level, (int)horse.star, pos);
    }

    /// <summary>
    /// Another player's horse, as the server sends it.
    /// </summary>
    public void ShowNetHorseDetail(Proto.HorseData horse, Vector3 pos)
    {
        if (null == horse)
        {
            Close();
            return;
        }
        Show(horse.infoId, (int)horse.level, -1, pos);
    }

    /// <summary>
    /// Another player's horse, from the role lookup reply.
    /// </summary>
    public void ShowNetHorseDetail(Proto.OtherRoleHorseData horse, Vector3 pos)
    {
        if (null == horse)
        {
            Close();
            return;
        }
        Show(horse.infoId, (int)horse.level, (int)horse.star, pos);
    }

    /// <summary>
    /// A horse linked in chat, from the lookup reply.
    /// </summary>
    public void ShowChatHorseDetail(int infoId, Proto.HorseData horse, Vector3 pos)
    {
        Show(infoId, null == horse ? 1 : (int)horse.level, -1, pos);
    }

    /// <summary>
    /// A horse linked in friend chat, from the linked hero horse.
    /// </summary>
    public void ShowChatHorseDetail(int infoId, MiracleHeroHorse.HeroHorse horse, Vector3 pos)
    {
        if (null == horse)
        {
            Show(infoId, 1, -1, pos);
            return;
        }
        Show(infoId, (int)horse.level, (int)horse.star, pos);
    }

    /// <summary>
    /// A horse from the table alone (level 1); showLevel false hides the level.
    /// </summary>
    public void ShowTableHorseDetail(int infoId, Vector3 pos, bool showLevel)
    {
        Show(infoId, 1, -1, pos);
        m_levelLab.gameObject.SetActive(showLevel);
    }

    void Show(int infoId, int level, int star, Vector3 pos)
    {
        Init();
        HorseInfo info = InfoMgr<HorseInfo>.Instance.GetInfo(infoId);
        if (null == info)
        {
            Close();
            return;
        }
        gameObject.SetActive(true);
        transform.localPosition = pos;
        m_skillDetail.HideSkillInfo();

        m_nameLab.text = Singleton<ToolHelper>.Instance.GetHexColor(info.color) + Singleton<ToolHelper>.Instance.GetHorseName(infoId) + "[-]";
        m_icon.spriteName = info.icon;
        m_levelLab.gameObject.SetActive(true);
        m_levelLab.text = "Lv." + level;
        m_starLab.gameObject.SetActive(star >= 0);
        m_starLab.text = star.ToString();

        int[] values = GetHorseAttrs(info, level);
        // Text ids 333..336 name life, attack, physical and magic defence.
        m_attrs[0].SetAttrValue(333, values[0]);
        m_attrs[1].SetAttrValue(334, values[1]);
        m_attrs[2].SetAttrValue(335, values[3]);
        m_attrs[3].SetAttrValue(336, values[4]);

        for (int i = 0; i < m_skills.Length; i++)
        {
            bool has = null != info.skillIcon && i < info.skillIcon.Length && !string.IsNullOrEmpty(info.skillIcon[i]);
            m_skills[i].gameObject.SetActive(has);
            if (has)
            {
                m_skills[i].SetHorseSkillInfo(info, i, (name, desc, icon, quality) =>
                {
                    m_skillDetail.ShowDetail(name, desc, icon, quality);
                });
            }
        }
    }

    /// <summary>
    /// Life, min attack, max attack, physical and magic defence of a horse at a level: the table
    /// base plus its rate scaled by the level row's factor (per 10000).
    /// </summary>
    public static int[] GetHorseAttrs(HorseInfo info, int level)
    {
        HorseLevel lv = InfoMgr<HorseLevel>.Instance.GetInfo(info.types * 10000 + level);
        int[] values = new int[] { info.maxHP, info.minAtk, info.maxAtk, info.phyDef, info.magDef };
        if (null != lv)
        {
            values[0] += (int)((long)info.maxHPRate * lv.factor_life / 10000);
            values[1] += (int)((long)info.minAtkRate * lv.factor_minatk / 10000);
            values[2] += (int)((long)info.maxAtkRate * lv.factor_maxatk / 10000);
            values[3] += (int)((long)info.phyDefRate * lv.factor_phydef / 10000);
            values[4] += (int)((long)info.magDefRate * lv.factor_magdef / 10000);
        }
        return values;
    }

    void OnClickClose(GameObject go)
    {
        Close();
    }

    public void Close()
    {
        if (gameObject.activeSelf)
        {
            gameObject.SetActive(false);
        }
        if (null != closeAction)
        {
            Action act = closeAction;
            closeAction = null;
            act();
        }
    }
}
