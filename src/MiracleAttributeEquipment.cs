/*
 * Shows a two-column panel comparing the current and next tier of one of four set bonuses:
 * strength, enhance, equip or gem. SetData is the entry point. It wires up the child labels
 * through Init, blanks the attribute rows, resets the panel depth, picks a Show method by type,
 * and then sends a click request to the server. Each Show method finds the current tier in its
 * table and takes the following table entry as the next tier. It then fills the labels and calls
 * the matching SetPos overload, which spaces the title rows by attribute count.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class MiracleAttributeEquipment : MonoBehaviour
{

    /// <summary>
    /// Label references are resolved by child path in Init and are null until Init has run.
    /// </summary>
    private UILabel m_Title;
    private UILabel m_CurLev;
    private UILabel m_NextLev;
    private UILabel tips;

    /// <summary>
    /// Shown only when there is no next tier, that is, when the current tier is the last one in its
    /// table.
    /// </summary>
    private GameObject finaltips;

    /// <summary>
    /// Visible only while the role has not yet reached the first tier; it shows how much is still
    /// needed to reach it.
    /// </summary>
    private UILabel starttips;
    /// <summary>
    /// Init runs from both Awake and SetData, because Unity does not call Awake until the object is
    /// first activated. Without this flag, every call would add three more labels to each row list.
    /// </summary>
    private bool isinit = false;
    public void Init()
    {
        if (isinit)
            return;
        isinit = true;
        Transform parent = transform;

        m_Title = parent.Find("BG/Label_Title").GetComponent<UILabel>();
        m_CurLev = parent.Find("Attributes_Left/Label_level").GetComponent<UILabel>();
        m_NextLev = parent.Find("Attributes_Right/Label_level").GetComponent<UILabel>();
        tips = parent.Find("BG/Label_Tips").GetComponent<UILabel>();
        finaltips = parent.Find("Attributes_Right/Label_FinalTips").gameObject;
        starttips = parent.Find("Attributes_Left/Label_FinalTips").GetComponent<UILabel>();
        finaltips.SetActive(false);

        // i runs from 1 to 3 and builds the names Label_Attributes01 to 03, so list index 0 maps
        // to "01". The four lists stay parallel with exactly three entries, and tiers with more
        // than three attributes would index past them. Each data label is the child "Label" of its
        // title label, so it moves with the title.
        for(int i = 1; i < 4; i++)
        {
            m_CurAttrTitle.Add( parent.Find("Attributes_Left/Label_Attributes0" + i.ToString()).GetComponent<UILabel>());
            m_CurAttrData.Add(parent.Find("Attributes_Left/Label_Attributes0" + i.ToString() + "/Label").GetComponent<UILabel>());

            m_NextAttrTitle.Add(parent.Find("Attributes_Right/Label_Attributes0" + i.ToString()).GetComponent<UILabel>());
            m_NextAttrData.Add(parent.Find("Attributes_Right/Label_Attributes0" + i.ToString() + "/Label").GetComponent<UILabel>());
        }
    }

    public void Awake()
    {
        Init();
    }

    /// <summary>
    /// Field initializers run before Awake, so these lists already exist when Init adds to them.
    /// </summary>
    List<UILabel> m_CurAttrTitle = new List<UILabel>();
    List<UILabel> m_CurAttrData = new List<UILabel>();

    List<UILabel> m_NextAttrTitle = new List<UILabel>();
    List<UILabel> m_NextAttrData = new List<UILabel>();

    public void SetData(string title, int type, MiracleNetRoleInfo role = null)
    {
        // Init is needed here in case SetData runs on an object that has not been activated yet.
        Init();
        m_Title.text = title;
        // Clearing every row first keeps a tier with fewer attributes from showing stale text left
        // by an earlier call.
        for (int i = 0; i < m_CurAttrData.Count;i++ )
        {
            m_CurAttrData[i].text = "";
            m_CurAttrTitle[i].text = "";

            m_NextAttrTitle[i].text = "";
            m_NextAttrData[i].text = "";
        }
        ResetPanlePosition();
        // lvl is set only for types 1 and 2. For types 3 and 4, and for any other type, it keeps
        // its default, and the request is still sent.
        Proto.CmdItemSuitClickReq req = new Proto.CmdItemSuitClickReq();
        
        switch(type)
        {
            // Each Show method runs before the request is built. Types outside 1 to 4 only clear
            // the panel.
            case 1:
                ShowStrengthInfo(role);
                req.lvl = (uint)Singleton<ToolHelper>.Instance.GetCurStrength(role);
                break;
            case 2:
                ShowEnhanceInfo(role);
                req.lvl = (uint)Singleton<ToolHelper>.Instance.GetCurEnhance(role);
                break;
            case 3:
                ShowEquipInfo(role);
                break;
            case 4:
                ShowGemInfo(role);
                break;
        }
        req.type = (uint)type;
        // The request is serialized through Message<ItemSuitClick> and the bytes go out through
        // the shared network client.
        byte[] bt = Message<ItemSuitClick>.Instance.GetData<Proto.CmdItemSuitClickReq>(req);
        Net.NetClient.Instance.SendData(bt, true);
    }

    public void ResetPanlePosition()
    {
        // The z value is truncated to int before comparing. For example, a z of -152.7 gives -152,
        // which is within 5 of -150, so the position is left alone. A z of 0 is 150 away, so z is
        // reset to -150. x and y are never changed.
        int xx = (int)transform.localPosition.z;
        if (Mathf.Abs(xx + 150) > 5)
        {
            Vector3 vec = new Vector3(transform.localPosition.x, transform.localPosition.y, -150);
            transform.localPosition = vec;
        }
    }

    public void ShowStrengthInfo(MiracleNetRoleInfo role = null)
    {
        int max_count = 0;
        // GetInfo returns null when the strength level matches no tier; this is treated as being
        // below the first tier.
        int level = Singleton<ToolHelper>.Instance.GetCurStrength(role);
        EnhanceSuitInfo info = InfoMgr<EnhanceSuitInfo>.Instance.GetInfo(level);
        // The list follows the dictionary's enumeration order. IndexOf finds the current tier in
        // it, and the element after it is treated as the next tier.
        List<EnhanceSuitInfo> temp = new List<EnhanceSuitInfo>(InfoMgr<EnhanceSuitInfo>.Instance.InfoDic.Values);
        // This placeholder is overwritten on every path below.
        EnhanceSuitInfo endinfo = new EnhanceSuitInfo();

        if(info == null)
        {
            // With no current tier, the first table entry is the target. The start tip shows
            // maxCount minus the count at that level. For example, a maxCount of 8 with 5 counted
            // shows 3.
            endinfo = temp[0];
            max_count = endinfo.maxCount;
            starttips.gameObject.SetActive(true);
            m_CurLev.text = Singleton<MiracleLanguageManager>.Instance.GetText(1098);
            starttips.text = Singleton<MiracleLanguageManager>.Instance.GetText(1099, max_count - Singleton<ToolHelper>.Instance.GetStrngthCount(temp[0].level,role));
        }
        else
        {
            int index = temp.IndexOf(info);

            // Being the last entry means the role is at the top tier. A null endinfo selects the
            // max-tier branch below.
            if (index == temp.Count - 1)
                endinfo = null;
            else
                endinfo = temp[index + 1];

            starttips.gameObject.SetActive(false);
            m_CurLev.text = Singleton<MiracleLanguageManager>.Instance.GetText(1100, info.level.ToString());
        }

        // The next tier is always non-null when info is null, because it was set to temp[0]. So
        // the else branch only runs with a real current tier.
        if(endinfo != null)
        {
            m_NextLev.text = Singleton<MiracleLanguageManager>.Instance.GetText(1100, endinfo.level);

            // The bound is the larger of the two tiers' attribute counts, and rows past a tier's
            // own count are left blank.
            for (int i = 0; i < Math.Max(endinfo.attrType.Length, info == null ? 0 : info.attrType.Length); i++ )
            {
                // The current column stays blank before the first tier, and also for rows past the
                // current tier's own attribute count.
                m_CurAttrData[i].text = info == null || i >= info.attrType.Length ? "" : Singleton<ToolHelper>.Instance.GetShowAttr(info.attrValue[i], info.attrShow[i] == 2);
                m_CurAttrTitle[i].text = info == null || i >= info.attrType.Length ? "" : Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(info.attrType[i] + 1000);

                m_NextAttrTitle[i].text = i >= endinfo.attrType.Length ? "" : Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(endinfo.attrType[i] + 1000);
                m_NextAttrData[i].text = i >= endinfo.attrType.Length ? "" : Singleton<ToolHelper>.Instance.GetShowAttr(endinfo.attrValue[i], endinfo.attrShow[i] == 2);
            }

            // In the tip, max_count comes from the next tier's own maxCount. The tip combines text
            // 23, the next level, the role's count at that level, and the maximum, for example
            // "level 5, 6/8".
            max_count = endinfo.maxCount;
            finaltips.SetActive(false);
            tips.text = Singleton<MiracleLanguageManager>.Instance.GetText(981, Singleton<MiracleLanguageManager>.Instance.GetText(23), endinfo.level, Singleton<ToolHelper>.Instance.GetStrngthCount(endinfo.level, role), max_count);
        }
        else
        {
            // At the top tier, only the current column is filled and the final tip replaces the
            // progress tip.
            m_NextLev.text = "";
            for (int i = 0; i < info.attrType.Length; i++)
            {
                m_CurAttrData[i].text = info == null ? "" : Singleton<ToolHelper>.Instance.GetShowAttr(info.attrValue[i], info.attrShow[i] == 2);
                m_CurAttrTitle[i].text = info == null ? "" : Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(info.attrType[i] + 1000);

                m_NextAttrTitle[i].text = "";
                m_NextAttrData[i].text = "";
            }
            finaltips.SetActive(true);
            tips.text = "";
        }

        // SetPos does nothing for null, so at the top tier the next-column titles keep whatever y
        // they last had.
        SetPos(info, m_CurAttrTitle);
        SetPos(endinfo, m_NextAttrTitle);
    }


    /// <summary>
    /// Sets the y of each title label by attribute count: one row at -45; two rows at -30 and -60;
    /// three rows at -10, -40 and -70; zero or four at 0, -30 and -60. The data labels follow their
    /// titles as children. The two-argument Vector3 sets z to 0.
    /// </summary>
    public void SetPos(EnhanceSuitInfo info, List<UILabel> data)
    {
        if (info != null)
        {
            switch (info.attrValue.Length)
            {
                case 1:
                    data[0].transform.localPosition = new Vector3(data[0].transform.localPosition.x, -45);
                    break;
                case 2:
                    data[0].transform.localPosition = new Vector3(data[0].transform.localPosition.x, -30);
                    data[1].transform.localPosition = new Vector3(data[1].transform.localPosition.x, -60);
                    break;
                case 3:
                    data[0].transform.localPosition = new Vector3(data[0].transform.localPosition.x, -10);
                    data[1].transform.localPosition = new Vector3(data[1].transform.localPosition.x, -40);
                    data[2].transform.localPosition = new Vector3(data[2].transform.localPosition.x, -70);
                    break;
                case 0:
                case 4:
                    data[0].transform.localPosition = new Vector3(data[0].transform.localPosition.x, 0);
                    data[1].transform.localPosition = new Vector3(data[1].transform.localPosition.x, -30);
                    data[2].transform.localPosition = new Vector3(data[2].transform.localPosition.x, -60);
                    break;
            }
        }
    }

    public void ShowEnhanceInfo(MiracleNetRoleInfo role = null)
    {
        // The maximum is read from constant entry 240 and parsed as an int; int.Parse throws if
        // that text is not an integer. The same value serves both the start tip and the progress
        // tip, unlike strength, which uses a per-tier maxCount.
        int maxcount = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(240).constdata);
        // Works the same way as ShowStrengthInfo, except that it reads attrId instead of attrType
        // and uses text ids 1102, 1103 and 24.
        int level = Singleton<ToolHelper>.Instance.GetCurEnhance(role);
        PowerOnSuitInfo info = InfoMgr<PowerOnSuitInfo>.Instance.GetInfo(level);
        List<PowerOnSuitInfo> temp = new List<PowerOnSuitInfo>(InfoMgr<PowerOnSuitInfo>.Instance.InfoDic.Values);
        PowerOnSuitInfo endinfo = new PowerOnSuitInfo();

        if (info == null)
        {
            endinfo = temp[0];
            m_CurLev.text = Singleton<MiracleLanguageManager>.Instance.GetText(1098);
            starttips.gameObject.SetActive(true);
            // The remaining count is the constant maximum minus the enhance count at the first
            // tier's level.
            starttips.text = Singleton<MiracleLanguageManager>.Instance.GetText(1102, maxcount - Singleton<ToolHelper>.Instance.GetEnhanceCount(temp[0].level,role));
        }
        else
        {
            int index = temp.IndexOf(info);

            if (index == temp.Count - 1)
                endinfo = null;
            else
                endinfo = temp[index + 1];
            starttips.gameObject.SetActive(false);
            m_CurLev.text = Singleton<MiracleLanguageManager>.Instance.GetText(1103, info.level.ToString());
        }

        if (endinfo != null)
        {

            m_NextLev.text = Singleton<MiracleLanguageManager>.Instance.GetText(1103, endinfo.level);

            // The row bound is the larger of the two tiers' attribute counts, and rows past a
            // tier's own count stay blank.
            for (int i = 0; i < Math.Max(endinfo.attrId.Length, info == null ? 0 : info.attrId.Length); i++)
            {
                m_CurAttrData[i].text = info == null || i >= info.attrId.Length ? "" : Singleton<ToolHelper>.Instance.GetShowAttr(info.attrValue[i], info.attrShow[i] == 2);
                m_CurAttrTitle[i].text = info == null || i >= info.attrId.Length ? "" : Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(info.attrId[i] + 1000);

                m_NextAttrTitle[i].text = i >= endinfo.attrId.Length ? "" : Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(endinfo.attrId[i] + 1000);
                m_NextAttrData[i].text = i >= endinfo.attrId.Length ? "" : Singleton<ToolHelper>.Instance.GetShowAttr(endinfo.attrValue[i], endinfo.attrShow[i] == 2);
            }
            finaltips.SetActive(false);
            // The progress tip uses the shared format 981 with text 24, the next level, the role's
            // enhance count at that level, and the constant maximum.
            tips.text = Singleton<MiracleLanguageManager>.Instance.GetText(981, Singleton<MiracleLanguageManager>.Instance.GetText(24), endinfo.level, Singleton<ToolHelper>.Instance.GetEnhanceCount(endinfo.level, role), maxcount);
        }
        else
        {
            m_NextLev.text = "";
            for (int i = 0; i < info.attrId.Length; i++)
            {
                m_CurAttrData[i].text = info == null ? "" : Singleton<ToolHelper>.Instance.GetShowAttr(info.attrValue[i], info.attrShow[i] == 2);
                m_CurAttrTitle[i].text = info == null ? "" : Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(info.attrId[i] + 1000);

                m_NextAttrTitle[i].text = "";
                m_NextAttrData[i].text = "";
            }
            finaltips.SetActive(true);
            tips.text = "";
        }
        // The overload is chosen by the static type PowerOnSuitInfo, so a null endinfo still
        // resolves to this overload and simply does nothing.
        SetPos(info, m_CurAttrTitle);
        SetPos(endinfo, m_NextAttrTitle);
    }


    /// <summary>
    /// Same layout as the other overloads: the y positions depend only on attrValue.Length.
    /// </summary>
    public void SetPos(PowerOnSuitInfo info, List<UILabel> data)
    {
        if(info != null)
        {
            switch(info.attrValue.Length)
            {
                case 1:
                    data[0].transform.localPosition = new Vector3(data[0].transform.localPosition.x, -45);
                    break;
                case 2:
                    data[0].transform.localPosition = new Vector3(data[0].transform.localPosition.x, -30);
                    data[1].transform.localPosition = new Vector3(data[1].transform.localPosition.x, -60);
                    break;
                case 3:
                    data[0].transform.localPosition = new Vector3(data[0].transform.localPosition.x, -10);
                    data[1].transform.localPosition = new Vector3(data[1].transform.localPosition.x, -40);
                    data[2].transform.localPosition = new Vector3(data[2].transform.localPosition.x, -70);
                    break;
                case 0:
                case 4:
                    data[0].transform.localPosition = new Vector3(data[0].transform.localPosition.x, 0);
                    data[1].transform.localPosition = new Vector3(data[1].transform.localPosition.x, -30);
                    data[2].transform.localPosition = new Vector3(data[2].transform.localPosition.x, -60);
                    break;
            }
        }
    }

    public void ShowEquipInfo(MiracleNetRoleInfo role = null)
    {
        // maxcount appears only in the start tip here; the equip progress tip is cleared in both
        // branches.
        int maxcount = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(240).constdata);
        int level = Singleton<ToolHelper>.Instance.GetCurEquip(role);
        EquipSuitInfo info = InfoMgr<EquipSuitInfo>.Instance.GetInfo(level);
        List<EquipSuitInfo> temp = new List<EquipSuitInfo>(InfoMgr<EquipSuitInfo>.Instance.InfoDic.Values);
        EquipSuitInfo endinfo = new EquipSuitInfo();

        if (info == null)
        {
            endinfo = temp[0];
            starttips.gameObject.SetActive(true);
            m_CurLev.text = Singleton<MiracleLanguageManager>.Instance.GetText(1098);
            // The remaining count is maxcount minus GetEquipCount(role). Unlike the other kinds,
            // this count takes no level argument.
            starttips.text = Singleton<MiracleLanguageManager>.Instance.GetText(1105, maxcount - Singleton<ToolHelper>.Instance.GetEquipCount(role));
        }
        else
        {
            int index = temp.IndexOf(info);

            if (index == temp.Count - 1)
                endinfo = null;
            else
                endinfo = temp[index + 1];
            starttips.gameObject.SetActive(false);
            // Text 1106 shows a tier as two numbers, equipLevel and equipStart, for both the
            // current and the next column.
            m_CurLev.text = Singleton<MiracleLanguageManager>.Instance.GetText(1106, info.equipLevel,info.equipStart);
        }

        if (endinfo != null)
        {
            m_NextLev.text = Singleton<MiracleLanguageManager>.Instance.GetText(1106, endinfo.equipLevel, endinfo.equipStart);

            for (int i = 0; i < Math.Max(endinfo.attrId.Length, info == null ? 0 : info.attrId.Length); i++)
            {
                m_CurAttrData[i].text = info == null || i >= info.attrId.Length ? "" : Singleton<ToolHelper>.Instance.GetShowAttr(info.attrValue[i], info.attrShow[i] == 2);
                m_CurAttrTitle[i].text = info == null || i >= info.attrId.Length ? "" : Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(info.attrId[i] + 1000);

                m_NextAttrTitle[i].text = i >= endinfo.attrId.Length ? "" : Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(endinfo.attrId[i] + 1000);
                m_NextAttrData[i].text = i >= endinfo.attrId.Length ? "" : Singleton<ToolHelper>.Instance.GetShowAttr(endinfo.attrValue[i], endinfo.attrShow[i] == 2);
            }
            finaltips.SetActive(false);
            // The equip panel shows no progress text even when a next tier exists.
            tips.text = "";
        }
        else
        {
            m_NextLev.text = "";
            for (int i = 0; i < info.attrId.Length; i++)
            {
                m_CurAttrData[i].text = info == null ? "" : Singleton<ToolHelper>.Instance.GetShowAttr(info.attrValue[i], info.attrShow[i] == 2);
                m_CurAttrTitle[i].text = info == null ? "" : Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(info.attrId[i] + 1000);

                m_NextAttrTitle[i].text = "";
                m_NextAttrData[i].text = "";
            }
            finaltips.SetActive(true);
            tips.text = "";
        }
        // At least one of info and endinfo is non-null here, so the panel repositioning in this
        // overload always happens at least once.
        SetPos(info, m_CurAttrTitle);
        SetPos(endinfo, m_NextAttrTitle);
    }
    public void SetPos(EquipSuitInfo info, List<UILabel> data)
    {
        if (info != null)
        {
            // Only the equip overload also moves the whole panel, to a fixed spot whose z of -150
            // matches the depth that ResetPanlePosition keeps.
            gameObject.transform.localPosition = new Vector3(-236, -95, -150);
            switch (info.attrValue.Length)
            {
                case 1:
                    data[0].transform.localPosition = new Vector3(data[0].transform.localPosition.x, -45);
                    break;
                case 2:
                    data[0].transform.localPosition = new Vector3(data[0].transform.localPosition.x, -30);
                    data[1].transform.localPosition = new Vector3(data[1].transform.localPosition.x, -60);
                    break;
                case 3:
                    data[0].transform.localPosition = new Vector3(data[0].transform.localPosition.x, -10);
                    data[1].transform.localPosition = new Vector3(data[1].transform.localPosition.x, -40);
                    data[2].transform.localPosition = new Vector3(data[2].transform.localPosition.x, -70);
                    break;
                case 0:
                case 4:
                    data[0].transform.localPosition = new Vector3(data[0].transform.localPosition.x, 0);
                    data[1].transform.localPosition = new Vector3(data[1].transform.localPosition.x, -30);
                    data[2].transform.localPosition = new Vector3(data[2].transform.localPosition.x, -60);
                    break;
            }
        }
    }


    public void ShowGemInfo(MiracleNetRoleInfo role = null)
    {
        // The gem table is read first. Its order decides which entry counts as the next tier.
        List<EquipGemInfo> temp = new List<EquipGemInfo>(InfoMgr<EquipGemInfo>.Instance.InfoDic.Values);

        EquipGemInfo info = InfoMgr<EquipGemInfo>.Instance.GetInfo(Singleton<ToolHelper>.Instance.GetCurGem(role));
        EquipGemInfo endinfo = new EquipGemInfo();
        if (info == null)
        {
            endinfo = temp[0];
            m_CurLev.text = Singleton<MiracleLanguageManager>.Instance.GetText(1098);
            starttips.gameObject.SetActive(true);
            // The remaining count comes from the first tier's own GemCount minus the role's
            // current gem count. For example, a GemCount of 4 with 1 gem shows 3.
            starttips.text = Singleton<MiracleLanguageManager>.Instance.GetText(1108, temp[0].GemCount - Singleton<ToolHelper>.Instance.GetGemCount(role));
        }
        else
        {
            int index = temp.IndexOf(info);

            if (index == temp.Count - 1)
                endinfo = null;
            else
                endinfo = temp[index + 1];
            starttips.gameObject.SetActive(false);
            // Text 1109 shows a tier as GemCount and GemLevel.
            m_CurLev.text = Singleton<MiracleLanguageManager>.Instance.GetText(1109, info.GemCount, info.GemLevel);
        }

        if(endinfo != null)
        {
            m_NextLev.text = Singleton<MiracleLanguageManager>.Instance.GetText(1109, endinfo.GemCount, endinfo.GemLevel);

            for (int i = 0; i < Math.Max(endinfo.attrId.Length, info == null ? 0 : info.attrId.Length); i++)
            {
                m_CurAttrData[i].text = info == null || i >= info.attrId.Length ? "" : Singleton<ToolHelper>.Instance.GetShowAttr(info.attrValue[i], info.attrShow[i] == 2);
                m_CurAttrTitle[i].text = info == null || i >= info.attrId.Length ? "" : Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(info.attrId[i] + 1000);

                m_NextAttrTitle[i].text = i >= endinfo.attrId.Length ? "" : Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(endinfo.attrId[i] + 1000);
                m_NextAttrData[i].text = i >= endinfo.attrId.Length ? "" : Singleton<ToolHelper>.Instance.GetShowAttr(endinfo.attrValue[i], endinfo.attrShow[i] == 2);
            }
            finaltips.SetActive(false);
            // As with equip, no progress text is shown for gems.
            tips.text = "";
        }
        else
        {
            m_NextLev.text = "";
            for (int i = 0; i < info.attrId.Length; i++)
            {
                m_CurAttrData[i].text = info == null ? "" : Singleton<ToolHelper>.Instance.GetShowAttr(info.attrValue[i], info.attrShow[i] == 2);
                m_CurAttrTitle[i].text = info == null ? "" : Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(info.attrId[i] + 1000);

                m_NextAttrTitle[i].text = "";
                m_NextAttrData[i].text = "";
            }
            finaltips.SetActive(true);
            tips.text = "";
        }
        // The current column is laid out from info and the next column from endinfo. A null tier
        // leaves that column's positions unchanged.
        SetPos(info, m_CurAttrTitle);
        SetPos(endinfo, m_NextAttrTitle);
    }

    /// <summary>
    /// The same y table as the other overloads, keyed on attrValue.Length. Lengths other than 0 to
    /// 4 leave the labels where they were.
    /// </summary>
    public void SetPos(EquipGemInfo info, List<UILabel> data)
    {
        if (info != null)
        {
            switch (info.attrValue.Length)
            {
                case 1:
                    data[0].transform.localPosition = new Vector3(data[0].transform.localPosition.x, -45);
                    break;
                case 2:
                    data[0].transform.localPosition = new Vector3(data[0].transform.localPosition.x, -30);
                    data[1].transform.localPosition = new Vector3(data[1].transform.localPosition.x, -60);
                    break;
                case 3:
                    data[0].transform.localPosition = new Vector3(data[0].transform.localPosition.x, -10);
                    data[1].transform.localPosition = new Vector3(data[1].transform.localPosition.x, -40);
                    data[2].transform.localPosition = new Vector3(data[2].transform.localPosition.x, -70);
                    break;
                case 0:
                case 4:
                    data[0].transform.localPosition = new Vector3(data[0].transform.localPosition.x, 0);
                    data[1].transform.localPosition = new Vector3(data[1].transform.localPosition.x, -30);
                    data[2].transform.localPosition = new Vector3(data[2].transform.localPosition.x, -60);
                    break;
            }
        }
    }
}
