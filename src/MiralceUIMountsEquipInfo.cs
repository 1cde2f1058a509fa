/*
 * Fills a mount equipment detail panel from the HorseEquipInfo table and hides the panel when
 * there is nothing to show. Init caches the child widgets and four attribute rows once. SetData
 * calls Init first and then writes the name, icon, quality, score and description. It packs the
 * stats that reach one into the leading rows and hides the remaining rows.
 */
using UnityEngine;

public class MiralceUIMountsEquipInfo : MonoBehaviour
{
    public UILabel EquipNameLab;
    public UISprite IconSprite;
    public UISprite QualitySprite;
    public UILabel ScoreLab;
    public UILabel EquipExplainLab;

    MiracleUIHorseAttr[] BaseAttrs;

    bool _init;
    public void Init()
    {
        if (_init)
            return;
        _init = true;
        Transform trans = this.transform;
        EquipNameLab = trans.Find("Equipment/name/lab").GetComponent<UILabel>();
        IconSprite = trans.Find("Equipment/Icon").GetComponent<UISprite>();
        QualitySprite = trans.Find("Equipment/color").GetComponent<UISprite>();
        ScoreLab = trans.Find("Equipment/score/lab").GetComponent<UILabel>();
        EquipExplainLab = trans.Find("scroll/Label_ItemInfo").GetComponent<UILabel>();

        // The four rows match the four stats SetData can show, so index never passes the end of
        // the array.
        BaseAttrs = new MiracleUIHorseAttr[4];
        for (int i = 0; i < BaseAttrs.Length; i++)
        {
            BaseAttrs[i] = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIHorseAttr>(trans.FindChild("baseAttr/attr" + (i + 1)).gameObject);
        }
    }

    public void SetData(int horseEquipId)
    {
        Init();
        // An id of 0 or a null table entry closes the panel instead of filling it.
        if (horseEquipId == 0)
        {
            Close();
            return;
        }

        HorseEquipInfo info = InfoMgr<HorseEquipInfo>.Instance.InfoDic[horseEquipId];
        if (info ==null)
        {
            Close();
            return;
        }
        gameObject.SetActive(true);

        EquipNameLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.horseEquipName);
        IconSprite.spriteName = info.horseEquipIcon;
        Singleton<ToolHelper>.Instance.SetItemStaticQulity(info.horseEquipQuality,QualitySprite);
        ScoreLab.text = info.score.ToString();
        EquipExplainLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.horseEquipExplain);

        // Stored values are scaled by 0.0001 and floored, so an hpMax of 25000 shows 2. Any value
        // under 10000 gives less than one, and that stat gets no row.
        float HpMax = info.hpMax * 0.0001f;
        float HpAtk = info.minAtk * 0.0001f;
        float HpPhyDef = info.PhyDef * 0.0001f;
        float HpMgaDef = info.MagDef * 0.0001f;
        int index = 0;
        if (HpMax >= 1f)
        {
            BaseAttrs[index].gameObject.SetActive(true);
            BaseAttrs[index].SetAttrValue(333, Mathf.FloorToInt(HpMax));
            index++;
        }
        if (HpAtk >= 1f)
        {
            BaseAttrs[index].gameObject.SetActive(true);
            BaseAttrs[index].SetAttrValue(334, Mathf.FloorToInt(HpAtk));
            index++;
        }
        if (HpPhyDef >= 1f)
        {
            BaseAttrs[index].gameObject.SetActive(true);
            BaseAttrs[index].SetAttrValue(335, Mathf.FloorToInt(HpPhyDef));
            index++;
        }
        if (HpMgaDef >= 1f)
        {
            BaseAttrs[index].gameObject.SetActive(true);
            BaseAttrs[index].SetAttrValue(336, Mathf.FloorToInt(HpMgaDef));
            index++;
        }
        // Rows left over from a previous SetData call are hidden.
        for (int i = index; i < BaseAttrs.Length; i++)
        {
            BaseAttrs[i].gameObject.SetActive(false);
        }
    }

    public void Close()
    {
        // Close only deactivates the panel; SetData activates it again.
        if (this.gameObject.activeSelf == true)
            this.gameObject.SetActive(false);
    }
}
