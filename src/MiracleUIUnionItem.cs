/*
 * Fills an equipment tooltip panel from item and equipment table rows. It shows the icon, the
 * quality frame, the name colour, the required level, the occupations allowed to use the item, up
 * to two base attributes, up to two requirement rows and a colour-dependent description. Init
 * binds every child widget by path, and the setters depend on those widgets, so Init must run
 * first. Both ShowUnionEquipInfo overloads call Init, then SetBaseAttrs, SetNeedAttrInfo and
 * SetDescribe in that order, and finally activate the panel. The overloads differ only in where
 * the base attributes come from. Close hides the panel again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MiracleUIUnionItem: MonoBehaviour
{
    /// <summary>
    /// Two requirement rows, index 0 and 1, bound in Init to the Attr/00Lab and Attr/01Lab
    /// children.
    /// </summary>
    private UILabel[] m_needTitle= new UILabel[2];
    private UILabel[] m_needValue= new UILabel[2];
    private UILabel m_LabName;
    
    private UILabel m_LabLevel;
    private UILabel m_LabOccup;
    private UISprite m_sprite;
    private UISprite m_qulity;
    private UILabel m_descript;

    /// <summary>
    /// Guards Init so the child lookups run only once per instance, however many times a Show
    /// method is called.
    /// </summary>
    private bool init = false;
    /// <summary>
    /// Public, but Init replaces it with a two-element array bound to Attr/00Property and
    /// Attr/01Property. SetBaseAttrs uses its Length as the row limit.
    /// </summary>
    public MiracleUIEquipBaseAttr[] m_BaseAttrs;
    public void Init()
    {
        if (init)
        {
            return;
        }
        init = true;
        Transform trans = transform;
        // Paths are relative to this transform. If a child is missing, FindChild returns null and
        // GetComponent then throws, so the prefab layout must match these strings.
        m_LabName = trans.FindChild("Lab/Lab_Name").GetComponent<UILabel>();
        m_LabLevel = trans.FindChild("Lab/Lab_Level/Label").GetComponent<UILabel>();
        m_LabOccup = trans.FindChild("Lab/Lab_Occp/Label").GetComponent<UILabel>();
        m_sprite = trans.FindChild("Icon/UI_Icon").GetComponent<UISprite>();
        m_qulity = trans.FindChild("Icon/UI_Quality").GetComponent<UISprite>();
        m_descript = trans.FindChild("Attr/12Describe/Value").GetComponent<UILabel>();
        m_BaseAttrs = new MiracleUIEquipBaseAttr[2];
        for (int i = 0; i < 2; i++)
        {
            // String concatenation builds Attr/00Lab and Attr/01Lab for i = 0 and 1, so this loop
            // and the array sizes together fix the row count at two.
            m_needTitle[i] = trans.FindChild("Attr/0" + i + "Lab/LabelTitle").GetComponent<UILabel>();
            m_needValue[i] = trans.FindChild("Attr/0" + i + "Lab/LabelValue").GetComponent<UILabel>();
            m_BaseAttrs[i] = trans.FindChild("Attr/0" + i + "Property").GetComponent<MiracleUIEquipBaseAttr>();
        }
    }
    public void ShowUnionEquipInfo(int itemId)
    {
        Init();
        // The same id keys both the generic item table and the equipment table.
        ItemInfo item = InfoMgr<ItemInfo>.Instance.GetInfo(itemId);
        EquipBaseInfo equip = InfoMgr<EquipBaseInfo>.Instance.GetInfo(itemId);
        StringJoinner stringJoiner = new StringJoinner();
        bool isEqual = true;
        // An empty occupation field is shown as text 609, and isEqual stays true so the label
        // stays white.
        if (string.IsNullOrEmpty(equip.occpu))
        {
            stringJoiner = Singleton<MiracleLanguageManager>.Instance.GetText(609);
        }
        else
        {
            // The occupation field holds '#'-separated numeric ids, so "1#3" becomes ["1","3"].
            // The hero's occupation is compared to these pieces as a string, so it matches only if
            // it prints exactly as one of them.
            string[] occuIds = equip.occpu.Split('#');
            isEqual = (-1 != Array.IndexOf(occuIds, Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation.ToString()));
            for (int i = 0; i < occuIds.Length; i++)
            {
                // Each piece must parse as an int. The loop appends localized names with '/'
                // between them, so "1#3" yields name1/name3 with no trailing separator.
                OccupationInfo occpInfo = InfoMgr<OccupationInfo>.Instance.GetInfo(int.Parse(occuIds[i]));
                stringJoiner += Singleton<MiracleLanguageManager>.Instance.GetText(occpInfo.nameId);
                if (i != occuIds.Length - 1)
                {
                    stringJoiner += "/";
                }
            }
        }
        m_sprite.spriteName = item.icon;
        Singleton<ToolHelper>.Instance.SetItemStaticQulity(item.color, m_qulity, null);
        m_LabName.color = Singleton<ToolHelper>.Instance.GetRGBColor(item.color);
        m_LabName.text = Singleton<MiracleLanguageManager>.Instance.GetText(item.nameID);
        m_LabLevel.text = Singleton<MiracleLanguageManager>.Instance.GetText(955, equip.equplev);
        // White when the online hero's occupation is listed; otherwise the shared not-enough
        // colour.
        m_LabOccup.color = isEqual ? Color.white : Singleton<ToolHelper>.Instance.unEnoughColor;
        m_LabOccup.text = stringJoiner;
        // Here the base attributes are derived from the equipment row, keyed by attribute id.
        Dictionary<uint, uint> dic = Singleton<ToolHelper>.Instance.GetEquipBaseAttr(equip);
        SetBaseAttrs(dic);
        SetNeedAttrInfo(item, equip);
        SetDescribe((ItemColor)item.color);
        gameObject.SetActive(true);
    }
    /// <summary>
    /// Same flow as the int overload, but the tables are looked up by item1.infoId, and the
    /// attribute values shown are the ones stored on item1 rather than ones derived from the table.
    /// </summary>
    public void ShowUnionEquipInfo(MiracleItemInfo item1)
    {
        Init();
        ItemInfo item = InfoMgr<ItemInfo>.Instance.GetInfo(item1.infoId);
        EquipBaseInfo equip = InfoMgr<EquipBaseInfo>.Instance.GetInfo(item1.infoId);
        StringJoinner stringJoiner = new StringJoinner();
        bool isEqual = true;
        if (string.IsNullOrEmpty(equip.occpu))
        {
            stringJoiner = Singleton<MiracleLanguageManager>.Instance.GetText(609);
        }
        else
        {
            string[] occuIds = equip.occpu.Split('#');
            isEqual = (-1 != Array.IndexOf(occuIds, Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation.ToString()));
            for (int i = 0; i < occuIds.Length; i++)
            {
                OccupationInfo occpInfo = InfoMgr<OccupationInfo>.Instance.GetInfo(int.Parse(occuIds[i]));
                stringJoiner += Singleton<MiracleLanguageManager>.Instance.GetText(occpInfo.nameId);
                if (i != occuIds.Length - 1)
                {
                    stringJoiner += "/";
                }
            }
        }
        m_sprite.spriteName = item.icon;
        Singleton<ToolHelper>.Instance.SetItemStaticQulity(item.color, m_qulity, null);
        m_LabName.color = Singleton<ToolHelper>.Instance.GetRGBColor(item.color);
        m_LabName.text = Singleton<MiracleLanguageManager>.Instance.GetText(item.nameID);
        m_LabLevel.text = Singleton<MiracleLanguageManager>.Instance.GetText(955, equip.equplev);
        m_LabOccup.color = isEqual ? Color.white : Singleton<ToolHelper>.Instance.unEnoughColor;
        m_LabOccup.text = stringJoiner;
        SetBaseAttrs(item1.baseAttrs);
        SetNeedAttrInfo(item, equip);
        SetDescribe((ItemColor)item.color);
        gameObject.SetActive(true);
    }
    /// <summary>
    /// Only green, blue and purple produce text, each as two localized lines joined by a newline.
    /// Any other colour sets the label to the empty string.
    /// </summary>
    public void SetDescribe(ItemColor itemColor)
    {
        string str = "";
        switch (itemColor)
        {
            case ItemColor.ItemColor_Green:
                str = Singleton<MiracleLanguageManager>.Instance.GetText(5287) + "\n" + Singleton<MiracleLanguageManager>.Instance.GetText(5290);
                break;
            case ItemColor.ItemColor_Blue:
                str = Singleton<MiracleLanguageManager>.Instance.GetText(5288) + "\n" + Singleton<MiracleLanguageManager>.Instance.GetText(5325);
                break;
            case ItemColor.ItemColor_Purple:
                str = Singleton<MiracleLanguageManager>.Instance.GetText(5289) + "\n" + Singleton<MiracleLanguageManager>.Instance.GetText(5326);
                break;
        }
        m_descript.text = str;
    }
    /// <summary>
    /// Fills up to two requirement rows in a fixed priority: intelNed, physNed, powerNed, aligNed,
    /// then item.useLevel. A zero value is skipped and takes no row. For example, with intelNed 0,
    /// physNed 30 and powerNed 50, row 0 shows 30, row 1 shows 50, and aligNed and useLevel are
    /// never checked.
    /// </summary>
    public void SetNeedAttrInfo(ItemInfo item, EquipBaseInfo equip)
    {
        int index = 0;
        int textId = 0;
        Color color = Color.white;
        if (equip.intelNed != 0)
        {
            textId = 80;
            // The value turns the not-enough colour only when it exceeds the hero's matching stat;
            // an equal stat counts as met.
            if (equip.intelNed > Singleton<MiracleHero>.Instance.OnLineHeroRole.inte)
            {
                color = Singleton<ToolHelper>.Instance.unEnoughColor;
            }
            m_needTitle[index].text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(textId);
            m_needValue[index].text = equip.intelNed.ToString();
            m_needValue[index].color = color;
            index++;
        }
        // The colour resets before each check, so one unmet requirement does not tint the next
        // row.
        color = Color.white;
        if (equip.physNed != 0)
        {
            textId = 79;
            if (equip.physNed > Singleton<MiracleHero>.Instance.OnLineHeroRole.phys)
            {
                color = Singleton<ToolHelper>.Instance.unEnoughColor;
            }
            m_needTitle[index].text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(textId);
            m_needValue[index].text = equip.physNed.ToString();
            m_needValue[index].color = color;
            index++;
        }
        // Once both rows are used, the remaining requirements are not evaluated, which also keeps
        // index within the two-element arrays.
        if (index >= 2)
        {
            return;
        }
        color = Color.white;
        if (equip.powerNed != 0)
        {
            textId = 77;
            if (equip.powerNed > Singleton<MiracleHero>.Instance.OnLineHeroRole.stre)
            {
                color = Singleton<ToolHelper>.Instance.unEnoughColor;
            }
            m_needTitle[index].text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(textId);
            m_needValue[index].text = equip.powerNed.ToString();
            m_needValue[index].color = color;
            index++;
        }
        if (index >= 2)
        {
            return;
        }
        color = Color.white;
        if (equip.aligNed != 0)
        {
            textId = 78;
            if (equip.aligNed > Singleton<MiracleHero>.Instance.OnLineHeroRole.agile)
            {
                color = Singleton<ToolHelper>.Instance.unEnoughColor;
            }
            m_needTitle[index].text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(textId);
            m_needValue[index].text = equip.aligNed.ToString();
            m_needValue[index].color = color;
            index++;
        }
        if (index >= 2)
        {
            return;
        }
        color = Color.white;
        if (item.useLevel != 0)
        {
            textId = 611;
            if (item.useLevel > Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
            {
                color = Singleton<ToolHelper>.Instance.unEnoughColor;
            }
            m_needTitle[index].text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(textId);
            m_needValue[index].text = item.useLevel.ToString();
            m_needValue[index].color = color;
            index++;
        }
    }

    /// <summary>
    ///装备基础属性
    /// </summary>
    public void SetBaseAttrs(Dictionary<uint, uint> baseAttrs)
    {
        //装备属性
        string attValue = "";
        //千分比
        string thousandPercent = "";
        // Only attribute keys 19, 22, 1, 25, 28, 48 and 49 are displayed, and any other key is
        // skipped. The text id is the key plus 1000, so key 22 reads text 1022. Each shown key is
        // written to the next free row, and thousandPercent is always passed empty.
        int textId = 0;
        //千分比的值从1000开始
        int thousandColor = 1000;
        //实际显示条数
        int showAttrCount = 0;
        //属性数组
        List<uint> attrList = new List<uint>(baseAttrs.Keys);
        // The loop stops when every key has been scanned or every row is filled. Keys are visited
        // in the Dictionary's enumeration order, which is not sorted by key.
        for (int i = 0; i < attrList.Count && showAttrCount < m_BaseAttrs.Length; i++)
        {
            if (attrList[i] == 19u)
            {
                uint str = baseAttrs[19u];
                attValue = str.ToString();
                textId = 19 + thousandColor;
                m_BaseAttrs[showAttrCount].SetValue(textId, attValue, thousandPercent);
                m_BaseAttrs[showAttrCount].gameObject.SetActive(true);
                showAttrCount++;
            }
            else if (attrList[i] == 22u)
            {
                uint edit2 = baseAttrs[22u];
                attValue = edit2.ToString();
                textId = 22 + thousandColor;
                m_BaseAttrs[showAttrCount].SetValue(textId, attValue, thousandPercent);
                m_BaseAttrs[showAttrCount].gameObject.SetActive(true);
                showAttrCount++;
            }
            else if (attrList[i] == 1u)
            {
                uint edit3 = baseAttrs[1u];
                attValue = edit3.ToString();
                textId = 1 + thousandColor;
                m_BaseAttrs[showAttrCount].SetValue(textId, attValue, thousandPercent);
                m_BaseAttrs[showAttrCount].gameObject.SetActive(true);
                showAttrCount++;
            }
            else if (attrList[i] == 25u)
            {
                uint edit4 = baseAttrs[25u];
                attValue = edit4.ToString();
                textId = 25 + thousandColor;
                m_BaseAttrs[showAttrCount].SetValue(textId, attValue, thousandPercent);
                m_BaseAttrs[showAttrCount].gameObject.SetActive(true);
                showAttrCount++;
            }
            else if (attrList[i] == 28u)
            {
                uint edit5 = baseAttrs[28u];
                attValue = edit5.ToString();
                textId = 28 + thousandColor;
                m_BaseAttrs[showAttrCount].SetValue(textId, attValue, thousandPercent);
                m_BaseAttrs[showAttrCount].gameObject.SetActive(true);
                showAttrCount++;
            }
            else if (attrList[i] == 48u)
            {
                uint edit6 = baseAttrs[48u];
                attValue = edit6.ToString();
                textId = 48 + thousandColor;
                m_BaseAttrs[showAttrCount].SetValue(textId, attValue, thousandPercent);
                m_BaseAttrs[showAttrCount].gameObject.SetActive(true);
                showAttrCount++;
            }
            else if (attrList[i] == 49u)
            {
                uint edit7 = baseAttrs[49u];
                attValue = edit7.ToString();
                textId = 49 + thousandColor;
                m_BaseAttrs[showAttrCount].SetValue(textId, attValue, thousandPercent);
                m_BaseAttrs[showAttrCount].gameObject.SetActive(true);
                showAttrCount++;
            }
        }
        // Rows after the last filled one are hidden, so an empty dictionary hides both rows.
        for (int i = showAttrCount; i < m_BaseAttrs.Length; i++)
        {
            m_BaseAttrs[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// SetActive is called only while the object is active.
    /// </summary>
    public void Close()
    {
        if (gameObject.activeSelf) gameObject.SetActive(false);
    }
}
