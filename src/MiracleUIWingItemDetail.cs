/*
 * Fills a wing detail popup, either for the player's own wing or for another role's wing. Init
 * resolves every label and sprite under fixed child paths, caches the god-wing table and wires the
 * close and strengthen buttons. Both ShowItemBox overloads call Init lazily through haveInit. They
 * then write the name, power, rank, class, icon, level stars, base and bonus attributes and
 * god-wing bonuses. The strengthen button closes this popup and the warehouse before opening the
 * wing panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class MiracleUIWingItemDetail : MonoBehaviour
{
    private bool haveInit;

    private String graySpr = "UI_PetStar_Dark";
    private String lightSpr = "UI_PetStar_Bright";

    private UILabel nameLab;
    private UILabel powerLab;
    private UILabel lvLab;
    private UILabel occpLab;
    private UISprite[] starsSpr;
    private UILabel[] baseBaseNoLab;
    private UILabel[] baseAddNoLab;
    private GameObject showGodWIng;
    private UILabel[] godbaseBaseNoLab;
    private UILabel[] godbaseAddNoLab;
    private UISprite iconSpr;
    private UISprite iconBgSpr;
    private GameObject showStrengeBtn;

    List<GodWingInfo> godwinginfolist = new List<GodWingInfo>();

    public void Init()
    {

        Transform trans = this.transform;
        nameLab = trans.Find("Lab/Lab_Name").GetComponent<UILabel>();
        powerLab = trans.Find("Lab/Num_Combat").GetComponent<UILabel>();
        lvLab = trans.Find("Lab/Lab_Type01(level)/Sprite/Label").GetComponent<UILabel>();
        occpLab = trans.Find("Lab/Lab_Type02(occp)/Sprite/Label").GetComponent<UILabel>();
        iconSpr = trans.Find("UI_EquipmentInfoFrame/UI_IconFrame/UI_Icon").GetComponent<UISprite>();
        iconBgSpr = trans.Find("UI_EquipmentInfoFrame/UI_IconFrame/UI_Quality").GetComponent<UISprite>();
        // Ten star sprites named 1 to 10; a level above ten simply lights all of them.
        starsSpr = new UISprite[10];
        for (int i = 0; i < 10; i++)
        {
            starsSpr[i] = trans.Find("ScrollView/02UIStarGrid/stars/" + (i + 1).ToString()).GetComponent<UISprite>();
        }
        showGodWIng = trans.Find("ScrollView2").gameObject;
        // Five god-wing rows: the row label holds the title and its Label_Property child holds the
        // computed bonus.
        godbaseBaseNoLab = new UILabel[5];
        godbaseAddNoLab = new UILabel[5];
        for (int i = 0; i < 5; i++)
        {
            godbaseBaseNoLab[i] = trans.Find("ScrollView2/StrongProperty0" + (i + 1).ToString()).GetComponent<UILabel>();
            godbaseAddNoLab[i] = trans.Find("ScrollView2/StrongProperty0" + (i + 1).ToString() + "/Label_Property").GetComponent<UILabel>();
        }
        baseBaseNoLab = new UILabel[5];
        baseAddNoLab = new UILabel[5];
        WingInfo defaultInfo = null;
        // Takes whichever wing entry the table enumerates first. Its attrId list names the five
        // base property rows for every wing shown later, since ShowItemBox never rewrites these
        // titles.
        foreach (KeyValuePair<int, WingInfo> pair in InfoMgr<WingInfo>.Instance.InfoDic)
        {
            defaultInfo = pair.Value;
            break;
        }
        for (int i = 0; i < 5; i++)
        {
            Transform tmpTrans = trans.Find("ScrollView/BaseProperty0" + (i + 1).ToString());
            baseBaseNoLab[i] = tmpTrans.Find("Label_Min").GetComponent<UILabel>();
            baseAddNoLab[i] = tmpTrans.Find("Label_Max").GetComponent<UILabel>();
            // Attribute names are text ids offset by 1000 from the attribute id, e.g. attrId 3
            // reads surface text 1003.
            tmpTrans.GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(defaultInfo.attrId[i] + 1000);
        }
        // Kept in table enumeration order; its last entry is the fallback when a non-zero god-wing
        // level has no row of its own.
        godwinginfolist.Clear();
        foreach (GodWingInfo tmp in InfoMgr<GodWingInfo>.Instance.InfoDic.Values)
        {
            godwinginfolist.Add(tmp);
        }
        UIEventListener.Get(trans.Find("Sprite").gameObject).onClick = HidenItemBox;
        showStrengeBtn = trans.Find("UI_Streng_Btn").gameObject;
        UIEventListener.Get(showStrengeBtn).onClick = ShowWing;
        haveInit = true;
    }

    /// <summary>
    /// Formats a value stored in hundredths into text 5638, e.g. 1250 becomes 12.5; zero yields an
    /// empty string so no bonus is shown.
    /// </summary>
    public string GetAttrValue(int attrValue)
    {
        if (attrValue == 0)
        {
            return string.Empty;
        }
        else
        {
            return Singleton<MiracleLanguageManager>.Instance.GetText(5638, (attrValue / 100.0f).ToString());
        }
    }

    /// <summary>
    /// Shows the local player's wing: info is the static wing row, and myWing supplies the
    /// enhancement level and current attribute totals.
    /// </summary>
    public void ShowItemBox(WingInfo info, MiracleWingInfo myWing)
    {
        // Re-enabled here because the other overload hides it; the occupation check at the end may
        // hide it again.
        transform.Find("UI_Streng_Btn").gameObject.SetActive(true);
        if (!haveInit)
        {
            Init();
        }
        // Level 0 shows the plain name; otherwise the level is appended, e.g. level 3 gives the
        // name followed by +3.
        nameLab.text = myWing.level == 0 ? Singleton<MiracleLanguageManager>.Instance.GetText(info.wingname) : Singleton<MiracleLanguageManager>.Instance.GetText(info.wingname) + "+" + myWing.level;
        powerLab.text = myWing.CalCulateEquipPower(info).ToString();
        lvLab.text = info.rank.ToString();
        occpLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(InfoMgr<OccupationInfo>.Instance.GetInfo(info.occucation).nameId);
        iconSpr.spriteName = info.wingicon;
        // Quality frame value: classes 1, 4 and 7 get 2, all others get 4.
        int stars = 4;
        if (info.occucation == 1 || info.occucation == 4 || info.occucation == 7)
        {
            stars = 2;
        }
        Singleton<ToolHelper>.Instance.SetItemStaticQulity(stars, iconBgSpr);
        iconBgSpr.gameObject.SetActive(true);
        for (int i = 0; i < starsSpr.Length; i++)
        {
            // Stars up to the enhancement level are bright, e.g. level 3 lights stars 1 to 3 and
            // greys stars 4 to 10.
            if (i + 1 <= myWing.level)
            {
                starsSpr[i].spriteName = lightSpr;
            }
            else
            {
                starsSpr[i].spriteName = graySpr;
            }
        }
        // The bound is the wing's attribute count. More than five would index past the label
        // arrays, and rows beyond a smaller count keep their previous text.
        for (int i = 0; i < info.attrValue.Length; i++)
        {
            int attrId = info.attrId[i];
            baseBaseNoLab[i].text = Singleton<ToolHelper>.Instance.GetAttrTypeValue((AttrType)attrId, info.attrValue[i]);
            if (myWing.level == 0)
            {
                baseAddNoLab[i].text = string.Empty;
            }
            else
            {
                // The bonus is the current total minus the base, e.g. a total of 150 with a base
                // of 120 shows 30; a zero difference leaves the label blank.
                int addvalue = myWing.GetAttrValueByAttrID(attrId) - info.attrValue[i];
                if (addvalue == 0)
                {
                    baseAddNoLab[i].text = string.Empty;
                }
                else
                {
                    baseAddNoLab[i].text = Singleton<ToolHelper>.Instance.GetAttrTypeValue((AttrType)attrId, addvalue);
                }
            }

        }


        //神翼信息
        if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.GodWing))
        {
            // God-wing rows appear only when IsFuncPush reports the GodWing function.
            showGodWIng.SetActive(false);
        }
        else
        {
            // Looks up the row for the hero's current god-wing level; a level with no row falls
            // through to the else branch below.
            GodWingInfo godWingInfo = InfoMgr<GodWingInfo>.Instance.GetInfo((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.godWingLevel);

            godbaseBaseNoLab[0].text = Singleton<MiracleLanguageManager>.Instance.GetText(6346);
            godbaseBaseNoLab[1].text = Singleton<MiracleLanguageManager>.Instance.GetText(6347);
            godbaseBaseNoLab[2].text = Singleton<MiracleLanguageManager>.Instance.GetText(6348);
            // Only three titles are used. Deactivating rows 4 and 5 also hides their bonus
            // children, though all five bonus values are still written.
            godbaseBaseNoLab[3].gameObject.SetActive(false);
            godbaseBaseNoLab[4].gameObject.SetActive(false);
            if (godWingInfo != null)
            {
                //神翼说明界面
                showGodWIng.SetActive(true);
                for (int i = 0; i < 5; i++)
                {
                    // The bonus is a rate in ten-thousandths times the wing's current attribute
                    // total, rounded to a whole number, e.g. 2500 and 800 give 0.25 × 800 = 200.
                    // Value and info.attrId each need at least five entries.
                    godbaseAddNoLab[i].text = (godWingInfo.Value[i] / 10000.0f * myWing.GetAttrValueByAttrID(info.attrId[i])).ToString("0");
                }
            }
            else
            {
                // A non-zero level without its own row is treated as beyond the table and uses the
                // last cached entry; level 0 hides the section.
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.godWingLevel != 0)
                {
                    showGodWIng.SetActive(true);
                    GodWingInfo godWingInfoMax = godwinginfolist[godwinginfolist.Count - 1];
                    for (int i = 0; i < 5; i++)
                    {
                        godbaseAddNoLab[i].text = (godWingInfoMax.Value[i] / 10000.0f * myWing.GetAttrValueByAttrID(info.attrId[i])).ToString("0");
                    }
                }
                else
                {
                    showGodWIng.SetActive(false);
                }
            }
        }


        // Strengthening is offered only when the displayed class equals the online hero's class.
        if (Singleton<MiracleHero>.Instance.showOccupation == Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation)
        {
            showStrengeBtn.SetActive(true);
        }
        else
        {
            showStrengeBtn.SetActive(false);

        }
    }


    /// <summary>
    /// Shows another role's wing from its network info, with strengthening hidden. A role whose
    /// wing id is 0 returns before Init, leaving whatever the popup last showed.
    /// </summary>
    public void ShowItemBox(WingInfo info, MiracleNetRoleInfo role)
    {
        transform.Find("UI_Streng_Btn").gameObject.SetActive(false);
        if (role.wing.id == 0)
        {
            return;
        }
        if (!haveInit)
        {
            Init();
        }
        nameLab.text = role.wing.level == 0 ? Singleton<MiracleLanguageManager>.Instance.GetText(info.wingname) : Singleton<MiracleLanguageManager>.Instance.GetText(info.wingname) + "+" + role.wing.level;
        // Power comes from the role itself rather than from info.
        powerLab.text = role.CalCulateEquipPower().ToString();
        lvLab.text = info.rank.ToString();
        occpLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(InfoMgr<OccupationInfo>.Instance.GetInfo(info.occucation).nameId);
        iconSpr.spriteName = info.wingicon;
        int stars = 4;
        if (info.occucation == 1 || info.occucation == 4 || info.occucation == 7)
        {
            stars = 2;
        }
        Singleton<ToolHelper>.Instance.SetItemStaticQulity(stars, iconBgSpr);
        for (int i = 0; i < starsSpr.Length; i++)
        {
            if (i + 1 <= role.wing.level)
            {
                starsSpr[i].spriteName = lightSpr;
            }
            else
            {
                starsSpr[i].spriteName = graySpr;
            }
        }

        for (int i = 0; i < info.attrValue.Length; i++)
        {
            int attrId = info.attrId[i];
            baseBaseNoLab[i].text = Singleton<ToolHelper>.Instance.GetAttrTypeValue((AttrType)attrId, info.attrValue[i]);
            if (role.wing.level == 0)
            {
                baseAddNoLab[i].text = string.Empty;
            }
            else
            {
                int addvalue = role.GetWingAttrValueByAttrID(attrId) - info.attrValue[i];
                if (addvalue == 0)
                {
                    baseAddNoLab[i].text = string.Empty;
                }
                else
                {
                    baseAddNoLab[i].text = Singleton<ToolHelper>.Instance.GetAttrTypeValue((AttrType)attrId, addvalue);
                }
            }
        }


        //神翼信息

        GodWingInfo godWingInfo = InfoMgr<GodWingInfo>.Instance.GetInfo((int)role.wing.GodWingLevel);

        // Unlike the own-wing overload, there is no unlock check here; the role's own god-wing
        // level picks the row.
        godbaseBaseNoLab[0].text = Singleton<MiracleLanguageManager>.Instance.GetText(6346);
        godbaseBaseNoLab[1].text = Singleton<MiracleLanguageManager>.Instance.GetText(6347);
        godbaseBaseNoLab[2].text = Singleton<MiracleLanguageManager>.Instance.GetText(6348);
        godbaseBaseNoLab[3].gameObject.SetActive(false);
        godbaseBaseNoLab[4].gameObject.SetActive(false);
        if (godWingInfo != null)
        {
            //神翼说明界面
            showGodWIng.SetActive(true);
            for (int i = 0; i < 5; i++)
            {
                godbaseAddNoLab[i].text = (godWingInfo.Value[i] / 10000.0f * role.GetWingAttrValueByAttrID(info.attrId[i])).ToString("0");
            }
        }
        else
        {
            // Same fallback as the own-wing overload: a non-zero level with no row uses the last
            // cached entry, and level 0 hides the section.
            if (role.wing.GodWingLevel != 0)
            {
                showGodWIng.SetActive(true);
                GodWingInfo godWingInfoMax = godwinginfolist[godwinginfolist.Count - 1];
                for (int i = 0; i < 5; i++)
                {
                    godbaseAddNoLab[i].text = (godWingInfoMax.Value[i] / 10000.0f * role.GetWingAttrValueByAttrID(info.attrId[i])).ToString("0");
                }
            }
            else
            {
                showGodWIng.SetActive(false);
            }
        }
    }


    /// <summary>
    /// The clicked object is ignored; closing goes through the UI manager by panel type.
    /// </summary>
    public void HidenItemBox(GameObject go)
    {
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIWingInfo);
    }

    /// <summary>
    /// Closes this popup and the warehouse backpack first, then opens the wing panel and calls
    /// ShowWingControl in the callback once the panel is ready.
    /// </summary>
    public void ShowWing(GameObject go)
    {
        HidenItemBox(null);
        var backPack = MiracleUIManager.Instance.GetUIRoot<MiracleUIBackPack>(MiracleEnumType.UIType.UIWareHouse);
        backPack.Close(null);
        MiracleUIManager.Instance.ShowPanel<MiracleUIWingControl>(MiracleEnumType.UIType.UINeuWing, Vector3.zero, delegate(MiracleUIWingControl wingControl)
        {
            wingControl.ShowWingControl();
        });
    }
}
