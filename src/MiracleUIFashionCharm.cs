/*
 * Shows the player's fashion charm tier and handles its upgrade button. The tier data comes from
 * InfoMgr<FashionDressCharm>, keyed by the hero's charmId, and the next tier is always looked up
 * at charmId + 1. Awake caches child widgets through InitCompoment and publishes the static
 * Instance. SetData rebuilds the whole display: the rank label, the stars, the charm value against
 * the next requirement, the material icons, and the flat and percentage attribute rows that
 * compare the current and next tier. The upgrade click checks materials, then charm value, and
 * only then sends the level-up request; a missing material opens an acquisition box whose callback
 * calls SetData again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Proto;
using Newtonsoft.Json;
using Net;

/// <summary>
/// 时装学分
/// </summary>
public class MiracleUIFashionCharm : MonoBehaviour
{

    #region 属性
    /// <summary>
    /// Guards InitCompoment so the lookups and the click bindings run once; SetData also calls
    /// InitCompoment, so it works even if invoked before Awake.
    /// </summary>
    private bool isInit = false;

    /// <summary>
    /// Set in Awake; the acquisition-box callback in ClickGoodsItem refreshes the panel only while
    /// this is non-null.
    /// </summary>
    public static MiracleUIFashionCharm Instance;

    private UILabel charmLv;
    private UILabel charmLabel;

    /// <summary>
    /// Holds the four bright star overlays in display order; SetData turns on index i only when i
    /// is below the tier's charmStar count.
    /// </summary>
    private List<GameObject> charmStars = new List<GameObject>();//星星
    private GameObject charmBtn;

    private GameObject charmStar1;
    private GameObject charmStar2;
    private GameObject charmStar3;
    private GameObject charmStar4;

    private GameObject closeBtn;

    private GameObject upgradeBtn;

    /// <summary>
    /// Pool of clones of upgradeNeedItem, kept across SetData calls and only hidden, never
    /// destroyed here.
    /// </summary>
    private List<GameObject> upgradeNeedItems = new List<GameObject>();
    private MiracleUINeedItem upgradeNeedItem;

    /// <summary>
    /// Row objects for flat (attrs) and percentage (perAtts) attributes; SetData destroys and
    /// empties both at its start.
    /// </summary>
    private List<GameObject> attrs = new List<GameObject>();//属性集合
    private List<GameObject> perAtts = new List<GameObject>();//属性集合

    /// <summary>
    /// Hidden template rows; their parents are the UIGrid containers that cloned rows are attached
    /// to.
    /// </summary>
    private MiracleUIFashionCharmAttrItem attrPrefab;
    private MiracleUIFashionCharmAttrItem attrPerPrefab;

    /// <summary>
    /// Current tier record; for charmId 0 SetData substitutes tier 1.
    /// </summary>
    private FashionDressCharm charmData;// 当前的数据
    /// <summary>
    /// Tier charmId + 1; every TryGetValue that misses sets it to null through the out parameter,
    /// which SetData's material section then tests.
    /// </summary>
    private FashionDressCharm charmDataNext;

    /// <summary>
    /// The whole "Title03" materials section, hidden when the next tier has no requirement or does
    /// not exist.
    /// </summary>
    private GameObject upgradeNeedPrefab;

    #endregion

    #region 函数
    //awake
    public void Awake()
    {
        InitCompoment();
        Instance = this;
    }

    //组件
    public void InitCompoment()
    {
        // Repeat calls return here, so the UIEventListener handlers are not rebound.
        if (isInit)
        {
            return;
        }

        isInit = true;
        Transform window = this.transform;

        charmLv = window.FindChild("CharmTitle/CharmLv/Label_lv").GetComponent<UILabel>();
        charmLabel = window.FindChild("CharmTitle/CharmTitle02/Num").GetComponent<UILabel>();

        charmStar1 = window.FindChild("CharmTitle/CharmLv/StarDark01/StarBright01").gameObject;
        charmStar2 = window.FindChild("CharmTitle/CharmLv/StarDark02/StarBright01").gameObject;
        charmStar3 = window.FindChild("CharmTitle/CharmLv/StarDark03/StarBright01").gameObject;
        charmStar4 = window.FindChild("CharmTitle/CharmLv/StarDark04/StarBright01").gameObject;

        closeBtn = window.FindChild("MainBG/Btn_Closed").gameObject;
        upgradeBtn = window.FindChild("Btn_OK").gameObject;

        upgradeNeedItem = window.FindChild("Title03/Grid/Item01").GetComponent<MiracleUINeedItem>();
        upgradeNeedPrefab = window.FindChild("Title03").gameObject;

        // The template itself stays hidden; only the pooled clones are shown.
        upgradeNeedItem.gameObject.SetActive(false);

        //属性
        attrPrefab = window.FindChild("Property01/Grid/Lab01").GetComponent<MiracleUIFashionCharmAttrItem>();
        attrPrefab.gameObject.SetActive(false);
        attrPerPrefab = window.FindChild("Property02/Grid/Lab01").GetComponent<MiracleUIFashionCharmAttrItem>();
        attrPerPrefab.gameObject.SetActive(false);

        charmStars.Add(charmStar1);
        charmStars.Add(charmStar2);
        charmStars.Add(charmStar3);
        charmStars.Add(charmStar4);
        UIEventListener.Get(closeBtn).onClick = OnCloseClick;
        UIEventListener.Get(upgradeBtn).onClick = OnClickedUpgradeBtn;

    }

    #region 关闭
    //点击关闭按钮
    public void OnCloseClick(GameObject obj)
    {
        gameObject.SetActive(false);
    }
    #endregion

    //点击升级按钮
    public void OnClickedUpgradeBtn(GameObject obj)
    {
        Debug.Log("点击升级");
        // A miss means there is no tier above the current one, so text 6441 is shown and nothing
        // else is checked. The out parameter also overwrites the charmDataNext field.
        if (!InfoMgr<FashionDressCharm>.Instance.InfoDic.TryGetValue((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.charmId + 1, out charmDataNext))
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6441), true, false);
            return;
        }

        //材料是否足够
        if (charmDataNext.upgradeNeed != null && charmDataNext.upgradeNeed != "")
        {
            // Requirement format is entries split by '|', each "itemId#count"; for example
            // "1001#5|1002#2" needs 5 of item 1001 and 2 of item 1002, each compared with the
            // backpack count.
            string[] needs = charmDataNext.upgradeNeed.Split('|');
            foreach (string need in needs)
            {
                string[] items = need.Split('#');
                int needItem = Convert.ToInt32(items[0]);
                int currentNum = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(needItem);

                // The first short material opens its acquisition box and returns, so later entries
                // and the charm value are not checked on this click.
                if (Convert.ToInt32(items[1]) > currentNum)
                {
                    ClickGoodsItem(0, needItem);
                    return;
                }
            }
        }


        //魅力是否足够
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.charmValue < charmDataNext.upgradeNeedCharm)
        {
            // Reached only when every material is sufficient; the charm value must be at least the
            // next tier's upgradeNeedCharm.
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(560000001), true, false);
            return;
        }

        // The request is built with default fields and message id 9202; no local state or display
        // changes here.
        OnSendNetworkData();



        Debug.Log("发送网络消息 todo");
    }
    #region 属性
    //设置数据
    public void SetData()
    {
        // Ensures the widget references exist even when SetData runs before Awake.
        InitCompoment();
        foreach (var item in attrs)
        {
            // DestroyImmediate removes the old rows at once, so the grid Reposition at the end of
            // this method does not lay out rows that would otherwise linger until the frame ends.
            DestroyImmediate(item);
        }
        foreach (var item in perAtts)
        {
            DestroyImmediate(item);
        }
        attrs.Clear();
        perAtts.Clear();

        // charmId 0 means no tier reached yet; tier 1 data then stands in for the current record.
        charmData = InfoMgr<FashionDressCharm>.Instance.GetInfo((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.charmId);
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.charmId == 0)
        {
            charmData = InfoMgr<FashionDressCharm>.Instance.GetInfo(1);
        }

        // With a next tier, text 6988 formats current value and next requirement (e.g. "120/200");
        // at the top tier text 6440 shows only the current value.
        if (InfoMgr<FashionDressCharm>.Instance.InfoDic.TryGetValue((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.charmId + 1, out charmDataNext))
        {
            charmLabel.text = string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(6988), Singleton<MiracleHero>.Instance.OnLineHeroRole.charmValue, charmDataNext.upgradeNeedCharm);

        }
        else
        {

            charmLabel.text = string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(6440), Singleton<MiracleHero>.Instance.OnLineHeroRole.charmValue);
        }



        #region 星星

        // Stays 0 for charmId 0, so every star is turned off and the rank reads "0".
        int star = 0;
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.charmId == 0)
        {
            charmLv.text = "0";
        }
        else
        {
            charmLv.text = InfoMgr<FashionDressCharm>.Instance.GetInfo((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.charmId).rank.ToString();
            star = InfoMgr<FashionDressCharm>.Instance.GetInfo((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.charmId).charmStar;
        }


        // With star = 2, indexes 0 and 1 are lit and the second loop turns off 2 and 3. charmStar
        // must not exceed the four entries in charmStars.
        for (int i = 0; i < star; i++)
        {
            charmStars[i].SetActive(true);
        }

        for (int i = star; i < charmStars.Count; i++)
        {
            charmStars[i].SetActive(false);
        }

        #endregion

        #region 升级材料
        // charmDataNext is null here when the lookup above missed, which hides the section at the
        // top tier.
        if (charmDataNext == null || charmDataNext.upgradeNeed == null || charmDataNext.upgradeNeed == "")
        {
            upgradeNeedPrefab.SetActive(false);
        }
        else
        {
            upgradeNeedPrefab.SetActive(true);
            string[] needs = charmDataNext.upgradeNeed.Split('|');
            int index = 0;
            // Hides every pooled clone first, so entries from a longer earlier list do not stay
            // visible.
            foreach (var item in upgradeNeedItems)
            {
                item.SetActive(false);
            }

            foreach (string need in needs)
            {
                string[] items = need.Split('#');
                GameObject go;
                // The pool grows only when this requirement has more entries than clones made so
                // far.
                if (index >= upgradeNeedItems.Count)
                {
                    go = Instantiate(upgradeNeedItem.gameObject, Vector3.zero, Quaternion.identity) as GameObject;
                    upgradeNeedItems.Add(go);
                }
                else
                {
                    go = upgradeNeedItems[index];
                }

                index++;

                // Hides pooled clones past the one being filled.
                for (int i = index; i < upgradeNeedItems.Count; i++)
                {
                    upgradeNeedItems[i].SetActive(false);
                }

                go.SetActive(true);
                // Clones go under the template's grid parent; resetting local position, rotation
                // and scale leaves placement to the grid Reposition at the end.
                go.transform.parent = upgradeNeedItem.transform.parent;
                go.transform.localPosition = Vector3.zero;
                go.transform.localEulerAngles = Vector3.zero;
                go.transform.localScale = Vector3.one;

                MiracleUINeedItem item = go.GetComponent<MiracleUINeedItem>();

                // Init runs before the setters, which rely on it.
                item.Init();
                var id = Convert.ToInt32(items[0]);
                var info = InfoMgr<ItemInfo>.Instance.GetInfo(id);
                item.SetIconSprite(info);
                item.SetNeedAndId(Convert.ToInt32(items[1]), id);
                // Clicking a material icon opens the same acquisition box as a shortfall found by
                // the upgrade button.
                item.SetCall(ClickGoodsItem);
                item.SetBgColor(info.color);
                item.gameObject.SetActive(true);
            }
        }
        #endregion



        // types and values collect the current tier, types1 and values1 the next tier; the display
        // loops walk types1 and read values with the same index.
        List<int> types = new List<int>();
        List<int> values = new List<int>();
        List<int> types1 = new List<int>();
        List<int> values1 = new List<int>();

        // A slot is listed when charmId is 0 or the current tier's type is positive. With a next
        // tier, its value is added only if its own type is positive; with no next tier, the
        // current value is added again, so both columns match.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.charmId == 0 || charmData.attrType1 > 0)
        {
            if (charmData != null)
            {
                types.Add(charmData.attrType1);
                values.Add(charmData.attrValue1);
            }

            if (InfoMgr<FashionDressCharm>.Instance.InfoDic.TryGetValue((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.charmId + 1, out charmDataNext))
            {
                if (charmDataNext.attrType1 > 0)
                {
                    types1.Add(charmDataNext.attrType1);
                    values1.Add(charmDataNext.attrValue1);
                }

            }
            else
            {
                // Top tier: the current value fills the next column as well.
                types1.Add(charmData.attrType1);
                values1.Add(charmData.attrValue1);
            }

        }

        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.charmId == 0 || charmData.attrType2 > 0)
        {
            if (charmData != null)
            {
                types.Add(charmData.attrType2);
                values.Add(charmData.attrValue2);
            }

            if (InfoMgr<FashionDressCharm>.Instance.InfoDic.TryGetValue((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.charmId + 1, out charmDataNext))
            {
                if (charmDataNext.attrType2 > 0)
                {
                    types1.Add(charmDataNext.attrType2);
                    values1.Add(charmDataNext.attrValue2);
                }

            }
            else
            {
                types1.Add(charmData.attrType2);
                values1.Add(charmData.attrValue2);
            }
        }

        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.charmId == 0 || charmData.attrType3 > 0)
        {
            if (charmData != null)
            {
                types.Add(charmData.attrType3);
                values.Add(charmData.attrValue3);
            }

            if (InfoMgr<FashionDressCharm>.Instance.InfoDic.TryGetValue((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.charmId + 1, out charmDataNext))
            {
                if (charmDataNext.attrType3 > 0)
                {
                    types1.Add(charmDataNext.attrType3);
                    values1.Add(charmDataNext.attrValue3);
                }

            }
            else
            {
                types1.Add(charmData.attrType3);
                values1.Add(charmData.attrValue3);
            }
        }
 
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.charmId == 0 || charmData.attrType4 > 0)
        {
            if (charmData != null)
            {
                types.Add(charmData.attrType4);
                values.Add(charmData.attrValue4);
            }

            if (InfoMgr<FashionDressCharm>.Instance.InfoDic.TryGetValue((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.charmId + 1, out charmDataNext))
            {
                if (charmDataNext.attrType4 > 0)
                {
                    types1.Add(charmDataNext.attrType4);
                    values1.Add(charmDataNext.attrValue4);
                }

            }
            else
            {
                types1.Add(charmData.attrType4);
                values1.Add(charmData.attrValue4);
            }
        }

        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.charmId == 0 || charmData.attrType5 > 0)
        {
            if (charmData != null)
            {
                types.Add(charmData.attrType5);
                values.Add(charmData.attrValue5);
            }

            if (InfoMgr<FashionDressCharm>.Instance.InfoDic.TryGetValue((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.charmId + 1, out charmDataNext))
            {
                if (charmDataNext.attrType5 > 0)
                {
                    types1.Add(charmDataNext.attrType5);
                    values1.Add(charmDataNext.attrValue5);
                }

            }
            else
            {
                types1.Add(charmData.attrType5);
                values1.Add(charmData.attrValue5);
            }
        }

        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.charmId == 0 || charmData.attrType6 > 0)
        {
            if (charmData != null)
            {
                types.Add(charmData.attrType6);
                values.Add(charmData.attrValue6);
            }

            if (InfoMgr<FashionDressCharm>.Instance.InfoDic.TryGetValue((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.charmId + 1, out charmDataNext))
            {
                if (charmDataNext.attrType6 > 0)
                {
                    types1.Add(charmDataNext.attrType6);
                    values1.Add(charmDataNext.attrValue6);
                }

            }
            else
            {
                types1.Add(charmData.attrType6);
                values1.Add(charmData.attrValue6);
            }
        }


        // Counts the rows used so far in the flat-attribute grid.
        int a = 0;
        #region 属性
        foreach (var item in attrs)
        {
            item.SetActive(false);
        }

        for (int i = 0; i < types1.Count; i++)
        {
            // The attribute name text id is 1000 plus the type, e.g. type 3 reads text 1003.
            var name = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(1000 + types1[i]);
            GameObject go;
            // attrs was emptied at the start of SetData, so each row here is a new clone of
            // attrPrefab.
            if (a >= attrs.Count)
            {
                go = Instantiate(attrPrefab.gameObject, Vector3.zero, Quaternion.identity) as GameObject;
                attrs.Add(go);
            }
            else
            {
                go = attrs[a];
            }

            a++;

            for (int m = a; m < attrs.Count; m++)
            {
                attrs[m].SetActive(false);
            }

            go.SetActive(true);
            go.transform.parent = attrPrefab.transform.parent;
            go.transform.localPosition = Vector3.zero;
            go.transform.localEulerAngles = Vector3.zero;
            go.transform.localScale = Vector3.one;
            MiracleUIFashionCharmAttrItem item = go.GetComponent<MiracleUIFashionCharmAttrItem>();
            // Before the first tier the current column shows a literal "0" and only the next value
            // is formatted.
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.charmId == 0)
            {
                item.SetData(name, "0", Singleton<ToolHelper>.Instance.GetAttrTypeValue(types1[i], values1[i]));
            }
            else
            {
                // GetAttrTypeValue turns a type and a raw value into display strings for the
                // current and next columns.
                item.SetData(name, Singleton<ToolHelper>.Instance.GetAttrTypeValue(types1[i], values[i]), Singleton<ToolHelper>.Instance.GetAttrTypeValue(types1[i], values1[i]));
            }
        }
        #endregion

        #region 属性百分比

        // The same lists are reused for the four percentage slots, with the same inclusion rule as
        // the flat slots.
        types.Clear();
        values.Clear();
        types1.Clear();
        values1.Clear();

        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.charmId == 0 || charmData.perType1 > 0)
        {
            if (charmData != null)
            {
                types.Add(charmData.perType1);
                values.Add(charmData.perValue1);
            }

            if (InfoMgr<FashionDressCharm>.Instance.InfoDic.TryGetValue((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.charmId + 1, out charmDataNext))
            {
                if (charmDataNext.perType1 > 0)
                {
                    types1.Add(charmDataNext.perType1);
                    values1.Add(charmDataNext.perValue1);
                }

            }
            else
            {
                values1.Add(charmData.perValue1);
                types1.Add( charmData.perType1);
            }
        }

        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.charmId == 0 || charmData.perType2 > 0)
        {
            if (charmData != null)
            {
                types.Add(charmData.perType2);
                values.Add(charmData.perValue2);
            }

            if (InfoMgr<FashionDressCharm>.Instance.InfoDic.TryGetValue((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.charmId + 1, out charmDataNext))
            {
                if (charmDataNext.perType2 > 0)
                {
                    types1.Add(charmDataNext.perType2);
                    values1.Add(charmDataNext.perValue2);
                }

            }
            else
            {
                values1.Add(charmData.perValue2);
                types1.Add(charmData.perType2);
            }
        }

        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.charmId == 0 || charmData.perType3 > 0)
        {
            if (charmData != null)
            {
                types.Add(charmData.perType3);
                values.Add(charmData.perValue3);
            }
            if (InfoMgr<FashionDressCharm>.Instance.InfoDic.TryGetValue((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.charmId + 1, out charmDataNext))
            {
                if (charmDataNext.perType3 > 0)
                {
                    types1.Add(charmDataNext.perType3);
                    values1.Add(charmDataNext.perValue3);
                }

            }
            else
            {
                values1.Add(charmData.perValue3);
                types1.Add(charmData.perType3);
            }
        }

        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.charmId == 0 || charmData.perType4 > 0)
        {
            if (charmData != null)
            {
                types.Add(charmData.perType4);
                values.Add(charmData.perValue4);
            }

            if (InfoMgr<FashionDressCharm>.Instance.InfoDic.TryGetValue((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.charmId + 1, out charmDataNext))
            {
                if (charmDataNext.perType4 > 0)
                {
                    types1.Add(charmDataNext.perType4);
                    values1.Add(charmDataNext.perValue4);
                }

            }
            else
            {
                values1.Add(charmData.perValue4);
                types1.Add(charmData.perType4);
            }
        }
        #endregion

        #region 属性
        // Resets the row counter for the percentage grid.
        a = 0;
        foreach (var item in perAtts)
        {
            item.SetActive(false);
        }

        for (int i = 0; i < types1.Count; i++)
        {
            var name = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(1000 + types1[i]);
            GameObject go;
            // perAtts was also emptied at the start, so each percentage row is a new clone of
            // attrPerPrefab.
            if (a >= perAtts.Count)
            {
                go = Instantiate(attrPerPrefab.gameObject, Vector3.zero, Quaternion.identity) as GameObject;
                perAtts.Add(go);
            }
            else
            {
                go = perAtts[a];
            }

            a++;
            go.SetActive(true);
            go.transform.parent = attrPerPrefab.transform.parent;
            go.transform.localPosition = Vector3.zero;
            go.transform.localEulerAngles = Vector3.zero;
            go.transform.localScale = Vector3.one;
            MiracleUIFashionCharmAttrItem item = go.GetComponent<MiracleUIFashionCharmAttrItem>();

            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.charmId == 0)
            {
                // SetDataPer divides the raw values by 100; before the first tier the current
                // column shows 0%.
                item.SetDataPer(name, 0, values1[i]);
            }
            else
            {
                item.SetDataPer(name,values[i],values1[i]);
            }

           
        }
        #endregion

        // Repositions all three grids once every row is in place, since clones were parked at
        // local zero.
        upgradeNeedItem.transform.parent.GetComponent<UIGrid>().Reposition();
        attrPrefab.transform.parent.GetComponent<UIGrid>().Reposition();
        attrPerPrefab.transform.parent.GetComponent<UIGrid>().Reposition();


    }


    /// <summary>
    /// Only id is read. Closes any open item box, then opens the acquisition box for that item
    /// under the UIFashion type; its callback refreshes the panel through SetData while Instance is
    /// set.
    /// </summary>
    public void ClickGoodsItem(int index, int id)
    {
        MiracleUIManager.Instance.CloseItemBox();
        var info = InfoMgr<ItemInfo>.Instance.GetInfo(id);
        Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(info, MiracleEnumType.UIType.UIFashion, () =>
         {
             if (Instance != null)
             {
                 SetData();
             }

         }, true);
    }

    /// <summary>
    /// Packs an empty level-up request under message id 9202 and hands it to NetClient.
    /// </summary>
    public void OnSendNetworkData()
    {
        CmdFashionCharmLvlUpReq req = new CmdFashionCharmLvlUpReq();
        byte[] dataBuf = BaseMessage.Instance.GetData<CmdFashionCharmLvlUpReq>(req, 9202);
        NetClient.Instance.SendData(dataBuf, true);

    }
    #endregion

    #endregion





}
