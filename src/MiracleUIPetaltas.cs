/*
 * Runs a pet atlas panel that lists displayable pets on two tabs, normal and special, shows the
 * chosen pet's stat ranges and up to three skills, and starts a purchase. Awake finds the child
 * widgets by path and wires the click handlers. Start stores the price label's default color and
 * calls SetData, which loads the row prefab asynchronously and creates one pool of rows shared by
 * both tabs. ItemSetData binds a tab's pets to that pool and selects row 0, which calls back into
 * Select to fill the right-hand details and set m_currentPetInfo. The buy flow reads
 * m_currentPetInfo: normal pets open the confirm window, and special pets hand their shop id to
 * the synthesis panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class MiracleUIPetaltas : MonoBehaviour {

    private GameObject m_CloseBtn;
    /// <summary>
    /// Index 0 is the normal-pet tab ("PagingBtn/1") and index 1 the special-pet tab
    /// ("PagingBtn/2"); PagingBtnClick and SetPagBtnColor depend on this order.
    /// </summary>
    private List<UIToggle> m_PetSort = new List<UIToggle>();
    private UIScrollView m_ScrollView;
    private UIGrid m_Grid;
    /// <summary>
    /// Filled in step with m_SkillObj from SkillFrame01..03, so index 0..2 matches giftSkill1..3 in
    /// both Select and OpenSkillInfo.
    /// </summary>
    private List<UISprite> m_SkillIcon = new List<UISprite>();
    private List<GameObject> m_SkillObj = new List<GameObject>();
    private GameObject m_BuyBtn;
    private GameObject m_BuyWindown;
    private UILabel m_Name;
    private UILabel m_Powerlab;
    private UILabel m_Agilitylab;
    private UILabel m_Physicallab;
    private UILabel m_Intelligencelab;
    private UILabel m_BuyName;
    private GameObject m_BuyComfire;
    private UILabel m_BuyCharge;
    private GameObject m_BuyBox;
    private UILabel m_BuyButLab;
    private GameObject m_BuyClose;

    /// <summary>
    /// Sized once in SetData to the larger of the two tab lists, so either tab fits without
    /// creating more rows.
    /// </summary>
    private List<MiracleUIPetaltasItem> PetaltasItem = new List<MiracleUIPetaltasItem>();
    /// <summary>
    /// Set only by Select and stays null until a row has been selected; BuyBtnClick and the buy
    /// window read it.
    /// </summary>
    private PetInfo m_currentPetInfo;

    public void Awake()
    {
        Transform curTF = transform;
        m_CloseBtn = curTF.Find("PetAtlas_MainBG/BtnClose").gameObject;

        for (int i = 1; i <= 2; i++)
        {
            m_PetSort.Add(curTF.Find("PagingBtn/" + i.ToString()).GetComponent<UIToggle>());
        }

        m_ScrollView = curTF.Find("PetList/ItemList/Left").GetComponent<UIScrollView>();
        m_Grid = m_ScrollView.transform.Find("Gride").GetComponent<UIGrid>();
        m_BuyBtn = curTF.Find("PetList/ItemList/Right/UI_BuyBtn").gameObject;

        m_BuyWindown = curTF.Find("Pet_Buy").gameObject;
        // Hidden until BuyBtnClick opens it for a normal pet.
        m_BuyWindown.SetActive(false);
        m_BuyName = m_BuyWindown.transform.Find("Buy_Frame/Label_Name/Label_Name").GetComponent<UILabel>();
        m_BuyComfire = m_BuyWindown.transform.Find("Buy_Frame/CheckBtn_Bright").gameObject;
        m_BuyCharge = m_BuyWindown.transform.Find("Buy_Frame/Label_Price/Sprite/Label").GetComponent<UILabel>();
        m_BuyBox = m_BuyWindown.transform.Find("buyBox").gameObject;
        m_BuyButLab = m_BuyBtn.transform.Find("Label").GetComponent<UILabel>();
        m_BuyClose = m_BuyWindown.transform.Find("Buy_Frame/ExchangeBG/ClosedBtn").gameObject;   
            
        m_Name = curTF.Find("PetList/ItemList/Right/ItemInfoBG/Label_Name").GetComponent<UILabel>();
        m_Powerlab = curTF.Find("PetList/ItemList/Right/Grid_Numerical/Label_Power").GetComponent<UILabel>();
        m_Agilitylab = curTF.Find("PetList/ItemList/Right/Grid_Numerical/Label_Agility").GetComponent<UILabel>();
        m_Physicallab = curTF.Find("PetList/ItemList/Right/Grid_Numerical/Label_Physical").GetComponent<UILabel>();
        m_Intelligencelab = curTF.Find("PetList/ItemList/Right/Grid_Numerical/Label_Intelligence").GetComponent<UILabel>();
        for (int i = 1; i <= 3; ++i)
        {
            m_SkillObj.Add(curTF.Find("PetList/ItemList/Right/SkillPreview/SkillFrame0" + i.ToString()).gameObject);
            m_SkillIcon.Add(curTF.Find("PetList/ItemList/Right/SkillPreview/SkillFrame0" + i.ToString() + "/SkillICON").GetComponent<UISprite>());
        }

        // Overwrites the public petSkillInfo field with the component on the "SkillInfo" child.
        petSkillInfo = curTF.FindChild("SkillInfo").GetComponent<MiracleUIPetSkillInfo>();

        for (int i = 0; i < 3; ++i)
        {
            // All three frames share one handler; OpenSkillInfo tells them apart by comparing the
            // clicked object with each list entry.
            UIEventListener.Get(m_SkillObj[i]).onClick = OpenSkillInfo;
        }
        for (int i = 0; i < m_PetSort.Count; i++)
        {
            UIEventListener.Get(m_PetSort[i].gameObject).onClick = PagingBtnClick;
        }

        UIEventListener.Get(m_CloseBtn).onClick = HideUIPetPanel;

        UIEventListener.Get(m_BuyBtn).onClick = BuyBtnClick;

        UIEventListener.Get(m_BuyComfire).onClick = BuyComFire;
        // Clicking either the backdrop box or the close button dismisses the buy window without
        // buying.
        UIEventListener.Get(m_BuyBox).onClick = CloseBuyWindown;
        UIEventListener.Get(m_BuyClose).onClick = CloseBuyWindown;

    }


    public void Start()
    {
        // Stores the label's starting color so SetBuyWindownData can restore it after showing the
        // shortage color.
        temp = m_BuyCharge.color;
        // Tabs are set before SetData so the first fill, which shows the normal tab, matches the
        // toggle state.
        m_PetSort[0].value = true;
        m_PetSort[1].value = false;
        SetData();
    }

    public void OnEnable()
    {
        // Unity runs OnEnable before Start on first activation, so on the first open PetaltasItem
        // is still empty and ItemSetData only changes the button text; on later openings the panel
        // returns to the normal tab with row 0 selected.
        m_Grid.repositionNow = true;
        m_ScrollView.ResetPosition();
        PagingBtnClick(m_PetSort[0].gameObject);
        SetPagBtnColor(true);
        if (PetaltasItem.Count > 0)
        {
            PetaltasItem[0].SelectItem(null);
        }
        // Cleared here and set back to true by HideUIPetPanel when the atlas closes.
        MiracleUIPet.isFirstSelect = false;
    }

    /// <summary>
    /// 设置面板右下角的位图文字
    /// </summary>
    /// <param name="istrue"></param>
    public void SetPagBtnColor(bool istrue)
    {
        // Only alpha changes: true shows the first tab's bright sprite and hides the second's
        // (alpha 0), and false does the reverse.
        if (istrue)
        {
            m_PetSort[0].transform.Find("BtnNum01_Bright").GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 1f);
            m_PetSort[1].transform.Find("BtnNum02_Bright").GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 0f);
        }
        else
        {
            m_PetSort[1].transform.Find("BtnNum02_Bright").GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 1f);
            m_PetSort[0].transform.Find("BtnNum01_Bright").GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 0f);
        }
    }

    public void OpenSkillInfo(GameObject go)
    {
        // The popup is shown first and hidden again at the end when a frame's gift skill id is in
        // neither the active nor the passive skill table.
        petSkillInfo.gameObject.SetActive(true);
        if (m_currentPetInfo != null)
        {
            if (go == this.m_SkillObj[0])
            {
                // Active skills are checked before passive ones, so an id found in both tables
                // opens as active; the active case uses the overload with an extra null argument.
                if (InfoMgr<PetSkillInfo>.Instance.GetInfo(m_currentPetInfo.giftSkill1)!=null)
                {
                    petSkillInfo.SetPetSkillInfo(m_currentPetInfo.giftSkill1, null);
                    return;
                }
                else if (InfoMgr<PetPassiveSkillInfo>.Instance.GetInfo(m_currentPetInfo.giftSkill1)!=null)
                {
                    petSkillInfo.SetPetSkillInfo(m_currentPetInfo.giftSkill1);
                    return;
                }
            }
            else if (go == m_SkillObj[1])
            {
                if (InfoMgr<PetSkillInfo>.Instance.GetInfo(m_currentPetInfo.giftSkill2) != null)
                {
                    petSkillInfo.SetPetSkillInfo(m_currentPetInfo.giftSkill2, null);
                    return;
                }
                else if (InfoMgr<PetPassiveSkillInfo>.Instance.GetInfo(m_currentPetInfo.giftSkill2)!=null)
                {
                    petSkillInfo.SetPetSkillInfo(m_currentPetInfo.giftSkill2);
                    return;
                }
            }
            else if (go==m_SkillObj[2])
            {
                if (InfoMgr<PetSkillInfo>.Instance.GetInfo(m_currentPetInfo.giftSkill3) != null)
                {
                    petSkillInfo.SetPetSkillInfo(m_currentPetInfo.giftSkill3, null);
                    return;
                }
                else if (InfoMgr<PetPassiveSkillInfo>.Instance.GetInfo(m_currentPetInfo.giftSkill3)!=null)
                {
                    petSkillInfo.SetPetSkillInfo(m_currentPetInfo.giftSkill3);
                    return;
                }
            }
            else
            {
                return;
            }
             // Reached only when a frame was matched but neither table had its skill.
             petSkillInfo.gameObject.SetActive(false);
        }
    }

    public void PagingBtnClick(GameObject go)
    {
        // Only a clicked object with a UIToggle sets the toggles; any object other than the first
        // tab counts as the special tab. For example, OnEnable passes the first tab, giving
        // ItemSetData(false) and SetPagBtnColor(true).
        if (go.GetComponent<UIToggle>() != null)
        {
            m_PetSort[0].value = go == m_PetSort[0].gameObject;
            m_PetSort[1].value = go != m_PetSort[0].gameObject;
        }
        ItemSetData(go != m_PetSort[0].gameObject);
        SetPagBtnColor(go == m_PetSort[0].gameObject);
    }

    public void HideUIPetPanel(GameObject go)
    {
        MiracleUIPet mUIPetPanel = MiracleUIManager.Instance.GetUIRoot<MiracleUIPet>(MiracleEnumType.UIType.UIPet);
        if (mUIPetPanel != null)
        {
            // Undoes the zero alpha that the special-pet path of BuyBtnClick puts on the pet
            // panel.
            mUIPetPanel.GetComponent<UIPanel>().alpha = 1;
            mUIPetPanel.OnBtnPetClick(null);
            mUIPetPanel.petControler.ResetLastState();

            MiracleUIPet.isFirstSelect = true;
        }
        // Also closes a buy window that was left open.
        m_BuyWindown.SetActive(false);
    }

    List<PetInfo> petsinfo = new List<PetInfo>();

    List<PetInfo> petinfo_special = new List<PetInfo>();

    /// <summary>
    /// 初始化数据
    /// </summary>
    public void SetData()
    {
        // Only pets with isCanshowInatlas == 1 are listed; special == 0 goes to the normal list
        // and any other value to the special list. The lists are appended to without being
        // cleared, and Start is the caller here.
        foreach (var it in InfoMgr<PetInfo>.Instance.InfoDic.Values)
        {
            if (it.isCanshowInatlas == 1)
            {
                if (it.special == 0)
                {
                    petsinfo.Add(it);
                }
                else
                {
                    petinfo_special.Add(it);
                }
            }
        }
        // Sorts by battleLevel, lowest first, using the difference: levels 5 and 12 give -7, so 5
        // comes first. List.Sort is not stable, so pets with equal levels have no fixed order.
        petsinfo.Sort((PetInfo s1, PetInfo s2) =>
        {
            return s1.battleLevel - s2.battleLevel;
        });
        petinfo_special.Sort((PetInfo s1, PetInfo s2) =>
        {
            return s1.battleLevel - s2.battleLevel;
        });

        // Enough rows for either tab: 8 normal and 3 special pets make 8 rows, and 5 of them are
        // hidden on the special tab.
        int maxCount = Mathf.Max(petsinfo.Count, petinfo_special.Count);

        GameObject pre = null;

        // The rows exist only after this callback runs, so code that runs before the load finishes
        // sees an empty PetaltasItem.
        MiracleResourceManager.Instance.LoadUIAssetBundle("UI_PetAtlasItem", MiracleEnumType.TargetType.CELL, typeof(GameObject),
            (Object asset) =>
            {
                pre = asset as GameObject;
                if (null != pre)
                {
                    for (int i = 0; i < maxCount; i++)
                    {
                        GameObject prefeb = Instantiate(pre) as GameObject;
                        prefeb.transform.parent = m_Grid.transform;
                        // Setting parent keeps the world scale, so the local scale is reset to one
                        // before the grid lays the rows out.
                        prefeb.transform.localScale = Vector3.one;
                        MiracleUIPetaltasItem curItemPanel = Singleton<ToolHelper>.Instance.AddComponent<MiracleUIPetaltasItem>(prefeb);
                        PetaltasItem.Add(curItemPanel);
                    }
                    m_Grid.Reposition();
                    m_ScrollView.ResetPosition();
                }
                // Fills the normal tab first, matching the toggle state set in Start.
                ItemSetData(false);
                if (PetaltasItem.Count > 0)
                {
                    PetaltasItem[0].SelectItem(null);
                }
            });
    }

    /// <summary>
    /// 设置成员当前状态和数据
    /// </summary>
    /// <param name="isspecial"></param>
    public void ItemSetData(bool isspecial)
    {
        if (isspecial)
        {
            // The buy button's caption depends on the tab because BuyBtnClick handles special pets
            // differently.
            m_BuyButLab.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(418);
            // Assumes PetaltasItem has at least as many rows as the list, which maxCount in
            // SetData gives. With 3 special pets and 8 rows, rows 0-2 are shown and bound and rows
            // 3-7 are hidden.
            for (int i = 0; i < petinfo_special.Count; i++)
            {
                PetaltasItem[i].gameObject.SetActive(true);
                PetaltasItem[i].SetData(petinfo_special[i], this);
            }
            for (int i = petinfo_special.Count; i < PetaltasItem.Count; i++)
            {
                PetaltasItem[i].gameObject.SetActive(false);
            }
        }
        else
        {
            m_BuyButLab.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(110);
            for (int i = 0; i < petsinfo.Count; i++)
            {
                PetaltasItem[i].gameObject.SetActive(true);
                PetaltasItem[i].SetData(petsinfo[i], this);
            }
            for (int i = petsinfo.Count; i < PetaltasItem.Count; i++)
            {
                PetaltasItem[i].gameObject.SetActive(false);
            }
        }
        // Selecting row 0 goes through SelectItem to Select, so the details show the tab's
        // lowest-level pet.
        if (PetaltasItem.Count > 0)
        {
            PetaltasItem[0].SelectItem(null);
        }
        // Scrolls the list back to its start after the rows change.
        m_ScrollView.GetComponent<UIScrollView>().ResetPosition();
    }

    /// <summary>
    /// 设置右边状态
    /// </summary>
    /// <param name="info"></param>
    /// <param name="item"></param>
    public void Select(PetInfo info, MiracleUIPetaltasItem item)
    {
        // Marks this row and clears the mark on every other row, hidden ones included.
        item.SetSpritName(true);
        m_currentPetInfo = info;
        foreach (var it in PetaltasItem)
        {
            if (it != item)
            {
                it.SetSpritName(false);
            }
        }

        m_Name.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.nameId);
        // Each stat shows a range from 60% of the value up to the value, computed as a double: str
        // 50 gives "30~50" and str 7 gives "4.2~7".
        m_Powerlab.text = (info.str * 0.6).ToString() + "~" + info.str.ToString();
        m_Agilitylab.text = (info.dex * 0.6).ToString() + "~" + info.dex.ToString();
        m_Physicallab.text = (info.phy * 0.6).ToString() + "~" + info.phy.ToString();
        m_Intelligencelab.text = (info.inte * 0.6).ToString() + "~" + info.inte.ToString();
        // Each slot tries the active table, then the passive table, and hides the icon if neither
        // has the id. The passive checks read m_currentPetInfo, which equals info after the
        // assignment above.
        if (InfoMgr<PetSkillInfo>.Instance.GetInfo(info.giftSkill1) != null)
        {
            m_SkillIcon[0].gameObject.SetActive(true);
            m_SkillIcon[0].spriteName = InfoMgr<PetSkillInfo>.Instance.GetInfo(info.giftSkill1).skillIcon;
        }
        else if (InfoMgr<PetPassiveSkillInfo>.Instance.GetInfo(m_currentPetInfo.giftSkill1) != null)
        {
            m_SkillIcon[0].gameObject.SetActive(true);
            m_SkillIcon[0].spriteName = InfoMgr<PetPassiveSkillInfo>.Instance.GetInfo(info.giftSkill1).skillIcon;
        }
        else
        {
            m_SkillIcon[0].gameObject.SetActive(false);
        }
        if (InfoMgr<PetSkillInfo>.Instance.GetInfo(info.giftSkill2) != null)
        {
            m_SkillIcon[1].gameObject.SetActive(true);
            m_SkillIcon[1].spriteName = InfoMgr<PetSkillInfo>.Instance.GetInfo(info.giftSkill2).skillIcon;
        }
        else if (InfoMgr<PetPassiveSkillInfo>.Instance.GetInfo(m_currentPetInfo.giftSkill2) != null)
        {
            m_SkillIcon[1].gameObject.SetActive(true);
            m_SkillIcon[1].spriteName = InfoMgr<PetPassiveSkillInfo>.Instance.GetInfo(info.giftSkill2).skillIcon;
        }
        else
        {
            m_SkillIcon[1].gameObject.SetActive(false);
        }
        if (InfoMgr<PetSkillInfo>.Instance.GetInfo(info.giftSkill3) != null)
        {
            m_SkillIcon[2].gameObject.SetActive(true);
            m_SkillIcon[2].spriteName = InfoMgr<PetSkillInfo>.Instance.GetInfo(info.giftSkill3).skillIcon;
        }
        else if (InfoMgr<PetPassiveSkillInfo>.Instance.GetInfo(m_currentPetInfo.giftSkill3) != null)
        {
            m_SkillIcon[2].gameObject.SetActive(true);
            m_SkillIcon[2].spriteName = InfoMgr<PetPassiveSkillInfo>.Instance.GetInfo(info.giftSkill3).skillIcon;
        }
        else
        {
            m_SkillIcon[2].gameObject.SetActive(false);
        }
    }

    public MiracleUIPetSkillInfo petSkillInfo;

    public void BuyBtnClick(GameObject go)
    {
        // Requires a selected pet, since m_currentPetInfo is read without a check.
        if (m_currentPetInfo.special == 0)
        {
            // Normal pets are refused when the hero already has 10 or more pets, and an error tip
            // is shown instead.
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count >= 10)
            {
                MiracleUIManager.Instance.OpenErrorTips(InfoMgr<LanguageInfo>.Instance.GetInfo(5082).cn);
                return;
            }
            m_BuyWindown.SetActive(true);
            SetBuyWindownData();
        }
        else
        {
            //召唤兽面板，购买
            SetPanelAlpha(0f);
            // Hides this panel and the pet panel through alpha before opening synthesis. The
            // callback links the shop id and restores only this panel, and HideUIPetPanel restores
            // the pet panel.
            MiracleUIPet uipet = MiracleUIManager.Instance.GetUIRoot<MiracleUIPet>(MiracleEnumType.UIType.UIPet);
            if (uipet)
            {
                uipet.GetComponent<UIPanel>().alpha = 0f;
            }
            MiracleUIManager.Instance.ShowPanel<MiracleUISynthesis>(MiracleEnumType.UIType.UISynthesis, Vector3.zero, (MiracleUISynthesis conmpount) => 
            {
                conmpount.Link(m_currentPetInfo.shopid);
                SetPanelAlpha(1f);
            });         
        }
    }

    //设置UI面板透明度
    public void SetPanelAlpha(float alpha)
    {
        // Does nothing if there is no UIPanel on this object.
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null)
        {
            panel.alpha = alpha;
        }
    }

    /// <summary>
    /// Price shown by the last SetBuyWindownData call; BuyComFire compares it with the hero's
    /// cyanite, so the window must be filled before it is confirmed.
    /// </summary>
    int charge = 0;

    UnityEngine.Color temp;
    /// <summary>
    /// 设置购买面板数据
    /// </summary>
    public void SetBuyWindownData()
    {
        m_BuyName.text = Singleton<MiracleLanguageManager>.Instance.GetText(m_currentPetInfo.nameId);
        // priceMax is cast to int before it is shown and compared.
        charge = (int)InfoMgr<ShopItenInfo>.Instance.GetInfo(m_currentPetInfo.shopid).priceMax;
        m_BuyCharge.text =charge.ToString() ;
        // Shows the price in the shortage color when the hero's cyanite cannot cover it, and in
        // the stored default color otherwise.
        if (charge > Singleton<MiracleHero>.Instance.OnLineHeroRole.cyanite)
        {
            m_BuyCharge.color = Singleton<ToolHelper>.Instance.unEnoughColor;
        }
        else
        {
            m_BuyCharge.color = temp;
        }
    }

    public void BuyComFire(GameObject go)
    {
        m_BuyWindown.SetActive(false);
        // The window closes first in both cases. If the hero is short, for example a charge of 300
        // with 120 cyanite, the exchange box asks for the 180 shortfall, and the purchase is sent
        // only from its callback.
        if (charge > Singleton<MiracleHero>.Instance.OnLineHeroRole.cyanite)
        {
            Singleton<MiracleShopData>.Instance.OpenExChangeBox((int)(charge - Singleton<MiracleHero>.Instance.OnLineHeroRole.cyanite), 2, () =>
            {
                ComfireAct();
            }, null);
        }
        else
        {
            ComfireAct();
        }
    }

    public void ComfireAct()
    {
        // Requests one unit of the pet's shop item.
        Singleton<MiracleShopData>.Instance.SendBuyNormalShopItem(m_currentPetInfo.shopid, 1);
    }


    public void CloseBuyWindown(GameObject go)
    {
        m_BuyWindown.SetActive(false);
    }

}
