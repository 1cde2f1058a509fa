/*
 * Fills a popup that describes the chapter item in one slot, then shows it. The first call finds
 * and caches the child widgets and wires the close click. Every call reads the item, its power and
 * a matching equip requirement row from info tables. It writes the item's name, icon, attribute,
 * occupation requirement, next-level preview and suit bonuses into those widgets. Clicking the
 * close sprite hides the panel and asks the MeiLan data singleton's control to reset the chapter
 * background state.
 */
using System;
using UnityEngine;

public class MiracleUIMeiLanChapterItem : MonoBehaviour
{
    private UILabel nameLb;
    private UISprite iconSpr;
    private UISprite iconBgSpr;
    private UILabel powerLab;
    private UILabel[] needLabStr;
    private UILabel[] attrLabStr;
    private UILabel[] suitLab;

    public void ShowChapter(int chapterPos)
    {
        // A null nameLb means no widget has been found yet, because all widgets are cached
        // together in this block; later calls reuse the cached references.
        if (null == nameLb)
        {
            nameLb = this.transform.Find("Lab/Lab_Name").GetComponent<UILabel>();
            powerLab = this.transform.Find("Lab/Lab_Combat/Num_Combat").GetComponent<UILabel>();
            iconSpr = this.transform.Find("UI_EquipBG/UI_IconFrame/UI_Icon").GetComponent<UISprite>();
            iconBgSpr = this.transform.Find("UI_EquipBG/UI_IconFrame/UI_Quality").GetComponent<UISprite>();
            needLabStr = new UILabel[2];
            needLabStr[0] = this.transform.Find("Property01/1/1").GetComponent<UILabel>();
            needLabStr[1] = this.transform.Find("Property01/2/2").GetComponent<UILabel>();
            attrLabStr = new UILabel[2];
            attrLabStr[0] = this.transform.Find("Property02/1").GetComponent<UILabel>();
            attrLabStr[1] = this.transform.Find("Property02/2").GetComponent<UILabel>();
            suitLab = new UILabel[3];
            for (int i = 0; i < 3; i++)
            {
                suitLab[i] = this.transform.Find("Property04/" + (i + 1).ToString()).GetComponent<UILabel>();
            }

            // The close handler is assigned with '=', so calling this block again would replace
            // the handler rather than add a second one.
            UIEventListener.Get(this.transform.Find("UI_EquipBG/Sprite1").gameObject).onClick = OnClickClose;
        }

        // The chapter stored at slot chapterPos gives a chapterid, which is cast to int and used
        // as the ItemInfo key.
        ItemInfo itemIfo = InfoMgr<ItemInfo>.Instance.GetInfo((int)Singleton<MiracleMeiLanData>.Instance.GetCurChapter(chapterPos).chapterid);
        // Attribute names come from surface text key 1000 plus the attribute id, so attrId 5 reads
        // surface text 1005.
        attrLabStr[0].text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText((1000 + itemIfo.attrId)) + " : " + Singleton<ToolHelper>.Instance.GetAttrTypeValue((AttrType)itemIfo.attrId, itemIfo.attrval);
        nameLb.text = Singleton<MiracleLanguageManager>.Instance.GetText(itemIfo.nameID);
        nameLb.color = Singleton<ToolHelper>.Instance.GetRGBColor(itemIfo.color);
        iconSpr.spriteName = itemIfo.icon;
        Singleton<ToolHelper>.Instance.SetItemStaticQulity(itemIfo.color, iconBgSpr);

        MagicChapterPowerInfo temp = InfoMgr<MagicChapterPowerInfo>.Instance.GetInfo(itemIfo.itemId);
        powerLab.text = temp.power.ToString();

        // Integer division drops the last two digits: itemId 30512 gives "305", which is then
        // looked for as a substring of each row's chapterId.
        string chapId = (itemIfo.itemId / 100).ToString();
        string occ = Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation.ToString();
        MagicChapterEquipInfo equipInfo = null;
        foreach (var item in InfoMgr<MagicChapterEquipInfo>.Instance.InfoDic)
        {
            // Takes the first row whose post equals the slot and whose level and chapterId strings
            // contain the hero's occupation and chapId as substrings. When several rows match,
            // dictionary enumeration order decides which one wins.
            if (item.Value.post == chapterPos && item.Value.level.IndexOf(occ) != -1 && (item.Value.chapterId.IndexOf(chapId) != -1))
            {
                equipInfo = item.Value;
                break;
            }
        }

        // With no matching equip row, the occupation list from the power row is used instead, and
        // the slot description comes from text 6173 + chapterPos.
        if (equipInfo == null)
        {
            Debug.Log("cant find MagicChapterEquipInfo" + chapId);
            string[] arr = temp.occ.Split('#');
            string range = string.Empty;
            bool vaild = false;
            // A list that is exactly "0" stands for every occupation, so text 609 is shown and the
            // requirement counts as met.
            if (arr.Length == 1 && arr[0].Equals("0"))
            {
                vaild = true;
                range = Singleton<MiracleLanguageManager>.Instance.GetText(609);
            }
            else
            {
                for (int i = 0; i < arr.Length; i++)
                {
                    // Each '#'-separated entry is parsed as an occupation id, and the names are
                    // joined with a trailing space. For "2#4" with a hero occupation of 4, vaild
                    // becomes true on the second entry.
                    OccupationInfo occInfo = InfoMgr<OccupationInfo>.Instance.GetInfo(int.Parse(arr[i]));
                    range += Singleton<MiracleLanguageManager>.Instance.GetText(occInfo.nameId) + " ";
                    if (!vaild)
                        vaild = arr[i].Equals(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation.ToString());
                }
            }
            needLabStr[0].text = range;
            // The requirement is white when the hero's occupation is in the list and uses
            // unEnoughColor otherwise.
            needLabStr[0].color = vaild ? Color.white : Singleton<ToolHelper>.Instance.unEnoughColor;
            needLabStr[1].text = Singleton<MiracleLanguageManager>.Instance.GetText(6173 + chapterPos);
        }
        else
        {
            // In this branch the row's level field holds the '#'-separated occupation ids.
            string[] arr = equipInfo.level.Split('#');
            string range = string.Empty;
            bool vaild = false;
            for (int i = 0; i < arr.Length; i++)
            {
                OccupationInfo occInfo = InfoMgr<OccupationInfo>.Instance.GetInfo(int.Parse(arr[i]));
                range += Singleton<MiracleLanguageManager>.Instance.GetText(occInfo.nameId) + " ";
                if (!vaild)
                    vaild = arr[i].Equals(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation.ToString());
            }
            needLabStr[0].text = range;
            needLabStr[0].color = vaild ? Color.white : Singleton<ToolHelper>.Instance.unEnoughColor;
            needLabStr[1].text = Singleton<MiracleLanguageManager>.Instance.GetText(equipInfo.languageId);
        }


        // An itemId ending in 0 is treated as having no next level, so text 6173 is shown instead
        // of a preview.
        bool vaild1 = itemIfo.itemId % 10 == 0 ? true : false;
        if (vaild1)
            attrLabStr[1].text = Singleton<MiracleLanguageManager>.Instance.GetText(6173);
        else
        {
            // itemIfo is reassigned to the next item id, so 30512 previews 30513, and text 6212
            // formats that item's attribute name and value.
            itemIfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemIfo.itemId + 1);
            attrLabStr[1].text = Singleton<MiracleLanguageManager>.Instance.GetText(6212, Singleton<MiracleLanguageManager>.Instance.GetSurfaceText((1000 + itemIfo.attrId)),
                Singleton<ToolHelper>.Instance.GetAttrTypeValue((AttrType)itemIfo.attrId, itemIfo.attrval));
        }

        MagicChapterSuitInfo suitInfo = Singleton<MiracleMeiLanData>.Instance.GetMagicChapterSuitInfo();
        if (suitInfo != null)
        {
            // All three suit labels sit under Property04, so toggling the first label's parent
            // shows or hides all of them; attrId and attrValue must hold at least three entries.
            suitLab[0].transform.parent.gameObject.SetActive(true);
            suitLab[0].text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(1000 + suitInfo.attrId[0]) + ":" + Singleton<ToolHelper>.Instance.GetAttrTypeValue(suitInfo.attrId[0], suitInfo.attrValue[0]);
            suitLab[1].text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(1000 + suitInfo.attrId[1]) + ":" + Singleton<ToolHelper>.Instance.GetAttrTypeValue(suitInfo.attrId[1], suitInfo.attrValue[1]);
            suitLab[2].text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(1000 + suitInfo.attrId[2]) + ":" + Singleton<ToolHelper>.Instance.GetAttrTypeValue(suitInfo.attrId[2], suitInfo.attrValue[2]);
        }
        else
        {
            suitLab[0].transform.parent.gameObject.SetActive(false);
        }

        // The panel is activated only after every label has been filled.
        this.gameObject.SetActive(true);
    }


    /// <summary>
    /// Hides the panel first, then resets the chapter backgrounds through the data singleton's
    /// meiLanControl.
    /// </summary>
    void OnClickClose(GameObject go)
    {
        this.gameObject.SetActive(false);
        Singleton<MiracleMeiLanData>.Instance.meiLanControl.ReSetSelectChapterBGState();
    }
}
