/*
 * Shows a popup for one part of the current wing: its name, icon, attribute lines, the material it
 * costs, how many of that material the hero holds, and whether the part is already active.
 * ShowMenu is the entry point. It activates the object, runs Init once, reads the wing row through
 * the wing control and rebinds the confirm button. For an active part the button only closes the
 * popup. Otherwise it calls ActiveThis, which reads the canOpeating and needItem values set by
 * ShowMenu to choose between the item-need box and the activation request.
 */
using System;
using UnityEngine;

public class MiracleUIWingAcitveMenu : MonoBehaviour
{
    private bool haveInit = false;

    int m_Index;
    public int M_Index
    {
        get { return m_Index; }
        set
        {
            m_Index = value;
        }
    }

    private UILabel nameLab;
    private UILabel acitveLabl;
    private UISprite acitveSpr;
    private UISprite activeBgSpr;

    private GameObject confirmActiveBtn;

    private UILabel itemNameLab;
    private UILabel itemCountLab;
    private UISprite itemSpr;
    private UISprite itemBgSpr;

    private UILabel[] objs;
    private bool canOpeating;
    private ItemInfo needItem;
    public void Init()
    {
        if (haveInit)
            return;
        Transform trans = transform;
        // A 1600 by 1300 collider is added to the frame so that clicks across it reach HidenMenu.
        GameObject go = transform.Find("UI_ItemInfoFrame").gameObject;
        var box = go.AddComponent<BoxCollider>();
        box.size = new UnityEngine.Vector3(1600, 1300, 0);
        UIEventListener.Get(go).onClick = HidenMenu;
        nameLab = trans.Find("Label_PackageName").GetComponent<UILabel>();
        acitveLabl = trans.Find("Label_ItemType/Sprite/Label").GetComponent<UILabel>();
        acitveSpr = trans.Find("UI_IconFrame/UI_Icon").GetComponent<UISprite>();
        activeBgSpr = trans.Find("UI_IconFrame/UI_BG").GetComponent<UISprite>();

        confirmActiveBtn = trans.Find("UI_Btn").gameObject;

        itemNameLab = trans.Find("Quantity/Label_MaterialName").GetComponent<UILabel>();
        itemCountLab = trans.Find("Quantity/UI_QuantityFrame/Label_QuantityNum").GetComponent<UILabel>();

        itemSpr = trans.Find("Quantity/UI_MaterialBG/UI_MaterialIcon").GetComponent<UISprite>();
        itemBgSpr = trans.Find("Quantity/UI_MaterialBG/UI_BG").GetComponent<UISprite>();
        // Four labels used as two name/value pairs: even indices hold attribute names and odd
        // indices hold their values, both filled by SetActiveData.
        objs = new UILabel[4];
        objs[0] = trans.Find("Label_PackageAttributes01").GetComponent<UILabel>();
        objs[1] = trans.Find("Label_PackageAttributes01/Num_PackageAttributes01").GetComponent<UILabel>();
        objs[2] = trans.Find("Label_PackageAttributes02").GetComponent<UILabel>();
        objs[3] = trans.Find("Label_PackageAttributes02/Num_PackageAttributes02").GetComponent<UILabel>();
        // Set only after every lookup has succeeded, so if a lookup throws, Init runs again on the
        // next call.
        haveInit = true;
    }

    public void ShowMenu(int index)
    {
        if (!gameObject.activeInHierarchy)
            gameObject.SetActive(true);
        Init();
        // Stored so that ActiveThis can reopen this same part from the item-need box callback.
        m_Index = index;
        MiracleUIWingControl wingControl = GetWingControl();

        WingInfo info = wingControl.GetWingInfo(wingControl.MyWing.id);
        // partMaterial entries have the form "materialId#count", so "2001#5" means 5 of item 2001.
        // partIcon and partName are '#'-joined lists indexed by the same part index.
        string materialStr = info.partMaterial[index];
        string[] materialArr = materialStr.Split('#');
        string strAttr = info.partAttr[index];

        SetActiveData(info.partAttr[index], info.attrId);

        acitveSpr.spriteName = info.partIcon.Split(new char[] { '#' })[index];

        nameLab.text = ActiveName(info.partName, index);
        int materialID = int.Parse(materialArr[0]);
        int needItemCount = int.Parse(materialArr[1]);
        int myItemCount = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(materialID);
        needItem = InfoMgr<ItemInfo>.Instance.GetInfo(materialID);
        itemSpr.spriteName = needItem.icon;
        Singleton<ToolHelper>.Instance.SetItemStaticQulity(needItem.color, activeBgSpr, null);
        Singleton<ToolHelper>.Instance.SetItemStaticQulity(needItem.color, itemBgSpr, null);
        itemCountLab.text = myItemCount.ToString() + '/' + needItemCount.ToString();
        itemNameLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(needItem.nameID);
        bool active = false;
        // A part counts as active when its index appears in the wing's part list.
        for (int i = 0; i < wingControl.MyWing.part.Count; i++)
        {
            if (wingControl.MyWing.part[i] == index)
            {
                active = true;
                break;
            }
        }
        if (active)
        {
            acitveLabl.color = Color.green;
            SetColor(Color.white);
            itemCountLab.color = Color.white;
            acitveLabl.text = Singleton<MiracleLanguageManager>.Instance.GetText(423);
            UIEventListener.Get(confirmActiveBtn).onClick = HidenMenu;
        }
        else
        {
            // Holding exactly the needed count is enough. Only a smaller count turns the count red
            // and sets canOpeating false.
            if (myItemCount < needItemCount)
            {
                itemCountLab.color = Singleton<ToolHelper>.Instance.unEnoughColor;
                canOpeating = false;
            }
            else
            {
                itemCountLab.color = Color.white;
                canOpeating = true;
            }
            SetColor(Color.gray);
            acitveLabl.color = Singleton<ToolHelper>.Instance.unEnoughColor;
            acitveLabl.text = Singleton<MiracleLanguageManager>.Instance.GetText(424);
            UIEventListener.Get(confirmActiveBtn).onClick = ActiveThis;
        }
        // Exactly one of the two button captions is visible, chosen by the active flag.
        confirmActiveBtn.transform.Find("Label_Activation").gameObject.SetActive(!active);
        confirmActiveBtn.transform.Find("Label_Closed").gameObject.SetActive(active);
    }
    //类型的颜色
    public void SetColor(Color col)
    {
        for (int i = 0; i < objs.Length; i++)
        {
            objs[i].color = col;
        }
    }

    int step = 0;
    /// <summary>
    /// Each '#'-separated value pairs with the attrID entry at the same position. Only positive
    /// values take a slot, and each slot uses two labels. For example, "0#120" fills objs[0] and
    /// objs[1] from attrID[1] and clears objs[2] and objs[3].
    /// </summary>
    public void SetActiveData(string wingArr, int[] attrID)
    {
        step = 0;
        string[] wineExtr = wingArr.Split('#');
        for (int i = 0; i < wineExtr.Length; i++)
        {
            int attrValue = int.Parse(wineExtr[i]);
            if (attrValue > 0)
            {
                int attrName = attrID[i];
                // The name text id is the attribute id plus 1000, so attribute 22 reads surface
                // text 1022.
                objs[step].text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(attrName + 1000);
                objs[step + 1].text = Singleton<ToolHelper>.Instance.GetAttrTypeValue((AttrType)attrName, attrValue);
                step += 2;
            }
        }
        for (int i = step; i < objs.Length; i++)
        {
            objs[i].text = string.Empty;
        }
    }
    /// <summary>
    /// Divides by 100 for display, so 250 is inserted into text 5638 as 2.5. A value of zero gives
    /// an empty string.
    /// </summary>
    public string GetAttrValue(int attrValue)
    {
        if (attrValue == 0)
        {
            return string.Empty;
        }
        else
        {
            return Singleton<MiracleLanguageManager>.Instance.GetText(5638, (attrValue / 100f).ToString());
        }
    }
    /// <summary>
    /// Picks the index-th '#'-separated text id from partName and localizes it. The piece must
    /// parse as an int.
    /// </summary>
    public string ActiveName(string partName, int index)
    {
        string[] s = partName.Split('#');
        return Singleton<MiracleLanguageManager>.Instance.GetText(int.Parse(s[index]));
    }

    public MiracleUIWingControl GetWingControl()
    {
        return MiracleUIManager.Instance.GetUIRoot<MiracleUIWingControl>(MiracleEnumType.UIType.UINeuWing);
    }

    public void HidenMenu(GameObject go = null)
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// When materials are short, opens the need box for needItem with a callback that re-runs
    /// ShowMenu(m_Index). Otherwise it sends the activation request through the wing control.
    /// </summary>
    public void ActiveThis(GameObject go)
    {
        MiracleUIWingControl control = GetWingControl();
        if (!canOpeating)
        {
            Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(needItem, MiracleEnumType.UIType.UINeuWing, () =>
            {
                ShowMenu(m_Index);
            }, true);
            return;
        }
        control.ActiveReq(null);
    }
}
