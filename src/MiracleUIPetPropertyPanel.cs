/*
 * Shows one pet's data in a UI panel: its life, attack and defense stats, level and experience
 * bar, skill icons, and, for a pet that is not yet activated, its base attributes and activation
 * material. InitComponent binds the child widgets by path only once, and SetPetData calls it again
 * so data can be set before Awake has run. Awake subscribes two refresh methods to the static
 * OnPetExpItemCallBack, and OnDestroy removes them. The PetData overload of SetPetData stores the
 * pet's experience in currentPetExp, which OnPetExpItemClick later reads to work out how many exp
 * items to suggest. Clicks open item boxes through MiracleUIManager, and activation and exp-use
 * requests go out through NetClient.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

using Proto;
using Net;

/// <summary>
/// Gets its MiracleUIPetControler from the grandparent transform in InitComponent, and every pet
/// lookup here indexes that controller's petItemList by the static curSelectPetIndex.
/// </summary>
public class MiracleUIPetPropertyPanel : MonoBehaviour
{

    /// <summary>
    /// Pixel width of a full exp bar; the filled width is exp divided by required exp times this,
    /// e.g. 50/200 gives floor(0.25*265) = 66.
    /// </summary>
    private const float ExplineWidth = 265f;
    private const int petExtLevel = 0;
    /// <summary>
    /// Despite their names, str, dex, phy and inte are bound in InitComponent to the Life, Atk,
    /// PhyDef and MagDef labels, and SetPetData writes hp, attack, physical defense and magic
    /// defense into them in that order.
    /// </summary>
    public UILabel str;
    public UILabel dex;
    public UILabel phy;
    public UILabel inte;
    public UILabel hpAdd;   //生命 
    public UILabel atkAdd;  //攻击 
    public UILabel phyDefAdd;   //物防 
    public UILabel magicDefAdd; //魔防 
    public UILabel lab_level;
    public GameObject btn_hpAdd;
    public GameObject btn_atkAdd;
    public GameObject btn_phyDefAdd;
    public GameObject btn_magicDefAdd;
    public UILabel exp;
    public UISprite expLine;

    /// <summary>
    /// This button and the four disactive_* labels live under UNActivationPropertyBG02, the view
    /// used for a pet that is not yet activated.
    /// </summary>
    public GameObject m_btnActive;
    public UILabel disactive_phy;
    public UILabel disactive_power;
    public UILabel disactive_agility;
    public UILabel disactive_inte;
    public UILabel lab_harm;

    /// <summary>
    /// Icon, quality frame and "owned/needed" count for the activation material, filled by
    /// SetActiveMaterialItem.
    /// </summary>
    public UISprite item_icon;
    public UISprite item_quality;
    public UILabel item_num;

    /// <summary>
    /// These coefficients come from PetConstInfo row 1 scaled by 0.0001 in Init; they stay 0 until
    /// Init runs and finds that row.
    /// </summary>
    private float propertyConst = 0;    //养成属性系数
    private float atkConst = 0;   //攻击养成属性系数
    private float phyDefConst = 0;     // 物理防御养成属性系数
    private float hpConst = 0;   // 生命养成属性系数
    private float magicDefConst = 0;  //魔法防御养成属性系数

    /// <summary>
    /// Guards InitComponent so a second call does nothing; this keeps the listeners,
    /// MiraclePetExpInfo components and UIItems entries from being added twice.
    /// </summary>
    private bool isInit = false;
    /// <summary>
    /// The subscription is to a static delegate, so every live panel instance adds its own pair of
    /// handlers here and must remove them in OnDestroy, otherwise the delegate keeps references to
    /// destroyed panels.
    /// </summary>
    public void Awake()
    {
        this.InitComponent();

        // Both handlers return at once when this panel is inactive in the hierarchy, so invoking
        // the callback while the panel is hidden changes nothing.
        OnPetExpItemCallBack += UpdatePetExpItem;
        OnPetExpItemCallBack += SetActiveMaterialItem;
    }

    public void InitComponent()
    {
        if (isInit)
            return;

        isInit = true;
         
        Transform tran = transform;


        //右边属性面板
        lab_harm = tran.FindChild("ActivationPropertyBG02/attr1/Label_AttributeNum").GetComponent<UILabel>();
        lab_harm.text = "";
        str = tran.FindChild("ActivationPropertyBG02/Grid_Numerical/Label_Life").GetComponent<UILabel>();
        str.text = "";
        dex = tran.FindChild("ActivationPropertyBG02/Grid_Numerical/Label_Atk").GetComponent<UILabel>();
        dex.text = "";
        phy = tran.FindChild("ActivationPropertyBG02/Grid_Numerical/Label_PhyDef").GetComponent<UILabel>();
        phy.text = "";
        inte = tran.FindChild("ActivationPropertyBG02/Grid_Numerical/Label_MagDef").GetComponent<UILabel>();
        inte.text = "";
        btn_hpAdd = tran.FindChild("ActivationPropertyBG02/Grid_Label/Btn_Life").gameObject;
        btn_atkAdd = tran.FindChild("ActivationPropertyBG02/Grid_Label/Btn_Atk").gameObject;
        btn_phyDefAdd = tran.FindChild("ActivationPropertyBG02/Grid_Label/Btn_PhyDef").gameObject;
        btn_magicDefAdd = tran.FindChild("ActivationPropertyBG02/Grid_Label/Btn_MagDef").gameObject;
        exp = tran.FindChild("ActivationPropertyBG02/PetExp/Exp").GetComponent<UILabel>();
        exp.text = "";
        expLine = tran.FindChild("ActivationPropertyBG02/PetExp/ExpLine").GetComponent<UISprite>();
        // Starts the bar at the full ExplineWidth; SetPetData later sets the real width or hides
        // the bar.
        expLine.width = 265;
        
        lab_level = tran.FindChild("ActivationPropertyBG02/PetExp/Lev").GetComponent<UILabel>();
        // Runs for i = 1..3 and finds UIItem01, UIItem02 and UIItem03, the same names
        // OnPetExpItemClick matches to choose an item id.
        for(int i=1; i<4; i++)
            UIItems.Add(tran.FindChild("ActivationPropertyBG02/PetExp/UIItem0"+i).gameObject);
        
        m_tips = tran.FindChild("PropertyInfo").gameObject;
        tipsLabel = m_tips.transform.FindChild("Label").GetComponent<UILabel>();
        // The child order of this grid gives the slot index used by both SetPetSkillData
        // overloads, and each child's name is later set to the skill id that OnSkillIconClick
        // parses.
        SkillGrid = tran.FindChild("SkillAttr/scrollview/Grid");
        for (int i = 0; i < SkillGrid.childCount; i++)
        {
            skillIconList.Add(SkillGrid.GetChild(i));
            UIEventListener.Get(SkillGrid.GetChild(i).gameObject).onClick = OnSkillIconClick;
        }

        // The controller is looked up two levels up; uiPet is the source of petItemList, the
        // selected pet data and the petSkillInfo popup used below.
        uiPet = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIPetControler>(transform.parent.parent.gameObject);
         
        m_btnActive = tran.FindChild("UNActivationPropertyBG02/PetLock/Btn").gameObject;
        disactive_phy = tran.FindChild("UNActivationPropertyBG02/Grid_Numerical/Num_Physical").GetComponent<UILabel>();
        disactive_power = tran.FindChild("UNActivationPropertyBG02/Grid_Numerical/Num_Power").GetComponent<UILabel>();
        disactive_agility = tran.FindChild("UNActivationPropertyBG02/Grid_Numerical/Num_Agility").GetComponent<UILabel>();
        disactive_inte = tran.FindChild("UNActivationPropertyBG02/Grid_Numerical/Num_Intelligence").GetComponent<UILabel>();
         
        // Each exp item gets a MiraclePetExpInfo bound to the i-th '#'-separated id in const entry
        // 214; that string needs at least three integer fields or Int32.Parse throws.
        for (int i = 0; i < UIItems.Count; i++)
        {
            UIEventListener.Get(UIItems[i]).onClick = OnPetExpItemClick;
            MiraclePetExpInfo expInfo = UIItems[i].AddComponent<MiraclePetExpInfo>();
            string[] temItems = InfoMgr<ConstData>.Instance.GetInfo(214).constdata.Split('#');

            if (i == 0)
                expInfo.SetPetExpInfo( Int32.Parse(temItems[0]));
            else if (i == 1)
                expInfo.SetPetExpInfo( Int32.Parse(temItems[1]));
            else if (i == 2)
                expInfo.SetPetExpInfo(Int32.Parse(temItems[2]));
        }
     
        item_icon = tran.FindChild("UNActivationPropertyBG02/PetLock/UIItem/Icon").GetComponent<UISprite>();
        item_quality = tran.FindChild("UNActivationPropertyBG02/PetLock/UIItem/qulity").GetComponent<UISprite>();
        item_num  = tran.FindChild("UNActivationPropertyBG02/PetLock/UIItem/num").GetComponent<UILabel>();
        
        // Clicking the activation material shows its details through OnActiveMaterialClick.
        UIEventListener.Get(tran.FindChild("UNActivationPropertyBG02/PetLock/UIItem").gameObject).onClick = OnActiveMaterialClick;
    }

    /// <summary>
    /// Shows "owned/needed" for the selected pet's activation item, e.g. 3/5 in unEnoughColor and
    /// 5/5 in white, then sets the icon and quality frame from the item's ItemInfo row. It returns
    /// at once while the panel is inactive.
    /// </summary>
    public void SetActiveMaterialItem()
    {
        if (!gameObject.activeInHierarchy)
            return;

        // Needs uiPet and curSelectPetIndex to point at a valid pet entry; an index outside
        // petItemList throws.
        PetInfo petInfo = InfoMgr<PetInfo>.Instance.GetInfo(uiPet.petItemList[MiracleUIPetControler.curSelectPetIndex].petInfoid);
        int currentAmount = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(petInfo.activeItemId);


        // Switches the icon back to the normal atlas before the sprite is assigned below.
        item_icon.atlas =  Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(item_icon.atlas);
        if (currentAmount < petInfo.activeItemnNum)
        {
            item_num.text = string.Format("{0}/{1}", currentAmount, petInfo.activeItemnNum);
            item_num.color = Singleton<ToolHelper>.Instance.unEnoughColor;
        }
        else
        {
            item_num.text = string.Format("{0}/{1}", currentAmount , petInfo.activeItemnNum);
            item_num.color = Color.white;
        }
        item_num.MarkAsChanged();

        ItemInfo item = InfoMgr<ItemInfo>.Instance.GetInfo(petInfo.activeItemId);

        // When the item row is missing, the error is logged and the icon is cleared with quality 0
        // rather than keeping a stale sprite.
        if (item != null)
        {
            Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(item, item_icon);

            // The UI_PetLock child is optional; when it exists it is shown only for items whose
            // atlasType is 1.
            if (item_icon.transform.FindChild("UI_PetLock") != null)
                item_icon.transform.FindChild("UI_PetLock").gameObject.SetActive(item.atlasType == 1);

            item_icon.spriteName = item.icon;
            item_icon.MarkAsChanged();

            Singleton<ToolHelper>.Instance.SetItemStaticQulity(item.color, item_quality);
        }
        else
        {
            Debug.Log("<color=red>Error:iteminfo has no id:" + petInfo.activeItemId + "</color>");

            item_icon.spriteName = "";
            Singleton<ToolHelper>.Instance.SetItemStaticQulity(0, item_quality);

        }
    }

    /// <summary>
    /// Closes the skill info popup if it is open, then shows details for the selected pet's
    /// activation item; item types outside the five listed cases get no response.
    /// </summary>
    public void OnActiveMaterialClick(GameObject go)
    {

        if (uiPet.skillInfoObj.activeInHierarchy)
        {
            uiPet.skillInfoObj.SetActive(false);

        }

        int petId = uiPet.petItemList[MiracleUIPetControler.curSelectPetIndex].petInfoid;
        PetInfo petInfo = InfoMgr<PetInfo>.Instance.GetInfo(petId);
        ItemInfo  itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(petInfo.activeItemId);
        if (itemInfo != null)
        {
            switch ((ItemType)itemInfo.type)
            {
                case ItemType.ItemType_Material:
                case ItemType.ItemType_Consume:
                case ItemType.ItemType_Currency:
                case ItemType.ItemType_PetSkillBook:
                case ItemType.ItemType_Pandora:
                    ShowItemDetails(itemInfo);
                    break;
                
            }
        }
    }

    /// <summary>
    /// Opens the item info panel and, in the callback passed to ShowPanel, opens the item-need box
    /// for this item with no completion action and a false flag.
    /// </summary>
    public void ShowItemDetails(ItemInfo itemInfo)
    { 
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, (m_BoxInfo) =>
        {
            Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(itemInfo, MiracleEnumType.UIType.UIPet, null, false);
        }); 
    }
     

    /// <summary>
    /// Calls Init first so the property coefficients are loaded, then marks only the exp item at
    /// index as selected and clears the others; an index outside 0..2 leaves none selected.
    /// </summary>
    public void SetItemSelect(int index = 0)
    {
        Init();
        for (int i = 0; i < UIItems.Count; i++)
        {
            MiraclePetExpInfo expInfo = UIItems[i].GetComponent<MiraclePetExpInfo>();
            if (i == index)
                expInfo.SetSetlect(true);
            else
                expInfo.SetSetlect(false);
        }
    }

    /// <summary>
    /// Picks the exp item from the clicked object's name, highlights it, then either opens the
    /// item-need box when the bag holds none, or works out how many items would raise the pet to
    /// the capped target level and opens the use box with that count. A name other than
    /// UIItem01..03 keeps the initial item id and selects nothing.
    /// </summary>
    public void OnPetExpItemClick(GameObject go)
    {
        int itemId = 2035;
        string[] items = InfoMgr<ConstData>.Instance.GetInfo(214).constdata.Split('#');
        string[] expnum = InfoMgr<ConstData>.Instance.GetInfo(348).constdata.Split('#');
        if (go.name == "UIItem01")
        {
            itemId = Int32.Parse(items[0]);
            Int32.Parse(expnum[0]);

            SetItemSelect(0);
        }
        else if (go.name == "UIItem02")
        {
            itemId = Int32.Parse(items[1]);
            Int32.Parse(expnum[1]);

            SetItemSelect(1);
        }
        else if (go.name == "UIItem03")
        {
            itemId = Int32.Parse(items[2]);
            Int32.Parse(expnum[2]);
            SetItemSelect(2);
        }

        // The bag count decides which branch runs: zero leads to the purchase box, anything above
        // zero leads to the use-count calculation.
        int itemNum = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(itemId);

        if (itemNum == 0)
        {
            // An open item info panel is closed first, so the item-need box does not open on top
            // of it.
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
            {
                MiracleUIItemBoxInfo boxInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
                boxInfo.Close();
            }
            ItemInfo item = InfoMgr<ItemInfo>.Instance.GetInfo(itemId);
            if (item != null)
            {
                Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(item,MiracleEnumType.UIType.UIPet, null, true);
            }
        }
        else
        {
            ItemInfo itemInfo = null; 
            PetData petData = Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[MiracleUIPetControler.curSelectPetIndex];
            MiracleItemInfo bagItem = new MiracleItemInfo ();

			// Finds the first bag entry whose item row matches itemId; on a match the loop breaks,
			// so itemInfo holds that row for the exp parse below. Without a match, bagItem stays a
			// newly constructed MiracleItemInfo.
			foreach (KeyValuePair<uint, MiracleItemInfo> item in Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic)
            {
                itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(item.Value.infoId);

                if (itemInfo != null && itemId == itemInfo.itemId)
                {  
                    bagItem = item.Value;
                    break;
                }

            }
            // The target level starts at the hero's level and is capped below by the level of the
            // last entry enumerated in the whole PetLevelUpNewInfo dictionary, e.g. hero 60 with
            // last entry level 50 gives 50.
            int targetLevel = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.level;
            var infoDic = InfoMgr<PetLevelUpNewInfo>.Instance.InfoDic;
            // Only this pet's level-up rows are summed.
            List<PetLevelUpNewInfo> tempInfoList = (from s in infoDic.Values where s.petId == petData.infoId select s).ToList();
            var count = infoDic.LastOrDefault();
            var info = count.Value;
            targetLevel = targetLevel >= info.level ? info.level : targetLevel;
            DebugUtil.Log("last level info:" + info.petId + "level:" + targetLevel);
            double needExp = 0;
            // Adds the exp of every level above the pet's level up to targetLevel, taking off
            // currentPetExp for the next level. Example: pet level 3 with 40 exp, level 4 needs
            // 100, level 5 needs 150, target 5 gives (100-40)+150 = 210.
            for (int i = 0; i < tempInfoList.Count; i++)
            {  
                if (petData.level < tempInfoList[i].level && tempInfoList[i].level <= targetLevel)
                {
                    if (tempInfoList[i].level == (petData.level + 1))
                    {
                        needExp += (tempInfoList[i].exp - currentPetExp);
                    }
                    else
                    {
                        needExp += tempInfoList[i].exp;
                    }
                }
            }


            // useParamStr is read as the exp one item gives; a value that is not numeric makes
            // Double.Parse throw.
            double expNum = Double.Parse(itemInfo.useParamStr);
          
            // A quotient between 0 and 1 is raised to 1 and the result is then floored, e.g. 0.3
            // gives 1 and 210/50 = 4.2 gives 4; needExp of 0 gives 0, which shows language tip 977
            // and stops.
            double  count1 = needExp/ expNum;

            if (count1 > 0 && count1 < 1)
            {
                count1 = 1;
            }
            int needNum = Mathf.FloorToInt((float)count1);
            if (needNum == 0)
            {
                MiracleUIManager.Instance.OpenErrorTips(InfoMgr<LanguageInfo>.Instance.GetInfo(977).cn, true);
                return;
            }
            // Caps the suggestion at the owned count when it is no more than the item's maxCount,
            // otherwise at maxCount, e.g. own 10 and need 30 gives 10, own 150 with maxCount 99
            // and need 120 gives 99.
            if (itemNum <= itemInfo.maxCount)
            {
                if (needNum >= itemNum)
                {
                    needNum = itemNum;
                }
            }
            else
            {
                if (needNum >= itemInfo.maxCount)
                {
                    needNum = itemInfo.maxCount;
                }
            }

            // Any open item info panel is closed before ShowPanel opens it again with the use-more
            // box.
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
            {
                MiracleUIItemBoxInfo boxInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
                if (boxInfo != null)
                {
                    boxInfo.Close();
                }

            }

			DebugUtil.Log("<color=red>targetLevel:"+targetLevel+" needExp:"+needExp+" Need num:" + needNum + "</color>");
            // The use-more box receives the pet, item row, bag entry and suggested count; the item
            // row is looked up again inside the callback.
            MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, (m_BoxInfo) =>
            {
                ItemInfo item1 = InfoMgr<ItemInfo>.Instance.GetInfo(itemId);
                if (item1 != null)
                {
                    m_BoxInfo.useMoreBox.ShowUsePetExpItem(petData, item1, bagItem, needNum);
                }
            });
        }
    }

    /// <summary>
    /// Target of OnPetExpItemCallBack: skips when the panel is hidden, closes any open item info
    /// panel, then binds each exp item again to its id from const entry 214, as InitComponent does.
    /// </summary>
    public void UpdatePetExpItem()
    {
        if (!gameObject.activeInHierarchy)
            return;
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
        {
            MiracleUIItemBoxInfo boxInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
            boxInfo.Close();
        }


        for (int i = 0; i < UIItems.Count; i++)
        {
            MiraclePetExpInfo expInfo = UIItems[i].GetComponent<MiraclePetExpInfo>();
            string[] temItems = InfoMgr<ConstData>.Instance.GetInfo(214).constdata.Split('#');

            if (i == 0)
                expInfo.SetPetExpInfo(Int32.Parse(temItems[0]));
            else if (i == 1)
                expInfo.SetPetExpInfo( Int32.Parse(temItems[1]));
            else if (i == 2)
                expInfo.SetPetExpInfo( Int32.Parse(temItems[2]));
        }
    }
 

    /// <summary>
    /// Filled in InitComponent in UIItem01..03 order, so index i matches the i-th id in const entry
    /// 214 and the index passed to SetItemSelect.
    /// </summary>
    public List<GameObject> UIItems = new List<GameObject>();
    /// <summary>
    /// Awake runs before Start, so the buttons found in InitComponent are set by the time these
    /// handlers are attached.
    /// </summary>
    public void Start()
    {
        UIEventListener.Get(btn_hpAdd).onPress = HpAddTip;
        UIEventListener.Get(btn_atkAdd).onPress = AtkAddTip;
        UIEventListener.Get(btn_phyDefAdd).onPress = PhyDefAddTip;
        UIEventListener.Get(btn_magicDefAdd).onPress = MagicDefAddTip;
        UIEventListener.Get(m_btnActive).onClick = OnActivePetClick;
    }

    /// <summary>
    /// Sends the activation request when the bag holds at least activeItemnNum of the activation
    /// item; otherwise it opens the item-need box with a callback that only logs. A missing PetInfo
    /// row makes the click do nothing.
    /// </summary>
    public void OnActivePetClick(GameObject go)
    {
        int id = uiPet.petItemList[MiracleUIPetControler.curSelectPetIndex].petInfoid;
        PetInfo petInfo = InfoMgr<PetInfo>.Instance.GetInfo(id);
         
        if (petInfo == null)
            return;

        int itemID = petInfo.activeItemId;
        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemID);

        int itemCout = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(petInfo.activeItemId);
        if (itemCout >= petInfo.activeItemnNum)
        {
            DebugUtil.Log("激活宠物:" + (uint)uiPet.petItemList[MiracleUIPetControler.curSelectPetIndex].petInfoid);
            CmdActivePet(id);
        }
        else
        {
			Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(itemInfo, MiracleEnumType.UIType.UIPet, delegate { DebugUtil.Log("buy success!"); }, true);
        }
    }


    /// <summary>
    /// Serializes a CmdPetActiveReq under its NetCmd id and sends it; this method does not change
    /// the panel itself.
    /// </summary>
    public void CmdActivePet(int petid)
    {
        CmdPetActiveReq cmd = new CmdPetActiveReq();
        cmd.petInfoId =(uint) petid;
        byte[] buffer = BaseMessage.Instance.GetData(cmd, (ushort)NetCmd.CmdPetActiveReq);
        NetClient.Instance.SendData(buffer, true);

    }

    /// <summary>
    /// Another exp path that always uses the first id in const entry 214, sums needExp from the
    /// PetExpInfo table by level, and takes the exp per item from const entry 199. It rounds up and
    /// caps at a fixed 99, unlike OnPetExpItemClick, which rounds down and caps at the item's
    /// maxCount.
    /// </summary>
    public void OnClickAddExp(GameObject go)
    {
        ItemInfo itemInfo = null;
        // Here the first id in const 214 is used.
        int itemid = (int)(Int32.Parse(InfoMgr<ConstData>.Instance.GetInfo(214).constdata.Split('#')[0]) );

        int bagCout = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(itemid);
        PetData petData = Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[MiracleUIPetControler.curSelectPetIndex];
        MiracleItemInfo bagItem = new MiracleItemInfo();
        foreach (KeyValuePair<uint, MiracleItemInfo> item in Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic)
        {
            itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(item.Value.infoId);

            if (itemid == itemInfo.itemId)
            {


                bagItem = item.Value;
                break;

            }

        }
        // With none of the item in the bag, it opens the shop item box at x = 280 and stops before
        // any exp is computed.
        if (bagCout == 0)
        {
            MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, m_BoxInfo =>
            {
                m_BoxInfo.shopItemBox.ShowItemInfo(BoxType.IntensifyPotionBox, new Vector3(280f, 0, 0), CurrencyType.CurrencyType_Cyanite);
            });
            return;
        }

        int targetLevel = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.level;
        // The hero's level must be a key in PetExpInfo; otherwise the method logs and does nothing
        // more.
        if (!InfoMgr<PetExpInfo>.Instance.InfoDic.ContainsKey(targetLevel))
        {
            Debug.Log("PetExpInfo is out of level!");
            return;
        }
        float needExp = 0f;
        // Same summing as OnPetExpItemClick: the next level's needExp minus currentPetExp, plus
        // the full needExp of every higher level up to the hero's level.
        for (int i = (int)petData.level+1; i <= targetLevel; i++)
        {
            if (i == (int)(petData.level+1))
            {
                needExp += InfoMgr<PetExpInfo>.Instance.GetInfo(i).needExp - currentPetExp;
            }
            else
            {
                needExp += InfoMgr<PetExpInfo>.Instance.GetInfo(i).needExp;
            }
        }

        float temExp = float.Parse(InfoMgr<ConstData>.Instance.GetInfo(199).constdata);
        // Rounds up, e.g. needExp 210 with 50 exp per item gives ceil(4.2) = 5; needExp of 0 or
        // less gives a count of 0 or less, and only exactly 0 shows tip 977.
        int needNum = Mathf.CeilToInt((1f * needExp) / (temExp));
        if (needNum == 0)
        {
            MiracleUIManager.Instance.OpenErrorTips(InfoMgr<LanguageInfo>.Instance.GetInfo(977).cn, true);
            return;
        }
        // Caps the count at the bag count when that is 99 or less, otherwise at 99, e.g. bag 150
        // and need 120 gives 99.
        if (bagCout <= 99)
        {
            if (needNum >= bagCout)
            {
                needNum = bagCout;
            }
        }
        else
        {
            if (needNum >= 99)
            {
                needNum = 99;
            }
        }
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, m_BoxInfo =>
        {
            ItemInfo item = InfoMgr<ItemInfo>.Instance.GetInfo(itemid);
            m_BoxInfo.useMoreBox.ShowUsePetExpItem(petData, item, bagItem, needNum);
        });
      
    }

    /// <summary>
    /// Builds a use-exp-item request for the pet id, bag slot position, item id and count (1 by
    /// default) and sends it.
    /// </summary>
    public void UseExpItem(uint selectPetId, uint pos, ulong itemId, uint count = 1)
    {
        CmdPetUseExpItemReq cmd = new CmdPetUseExpItemReq();
        cmd.petId = selectPetId;
        cmd.itemPos = pos;
        cmd.itemId = itemId;
        cmd.count = count;
        byte[] buffer = Message<PetUseExpItem>.Instance.GetData(cmd);
        NetClient.Instance.SendData(buffer, true);
    }

    /// <summary>
    /// Opens the item info panel and fills its consume box from the given bag item with a false
    /// flag.
    /// </summary>
    public void OpenConsumeBox(MiracleItemInfo itemInfo)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.one, m_BoxInfo =>
        {
            m_BoxInfo.consumInfoBox.ShowBagConsumInfo(itemInfo, false);
        });
    }


    /// <summary>
    /// Loads PetConstInfo row 1 and scales each stored value by 0.0001, e.g. 15000 becomes 1.5;
    /// when the row is missing, the previous values stay.
    /// </summary>
    public void Init()
    {

        PetConstInfo petConstInfo = InfoMgr<PetConstInfo>.Instance.GetInfo(1);
        if (petConstInfo != null)
        {
            propertyConst = petConstInfo.propertyConst * 0.0001f;
            atkConst = petConstInfo.atkConst * 0.0001f;
            phyDefConst = petConstInfo.phyDefConst * 0.0001f;
            hpConst = petConstInfo.hpConst * 0.0001f;
            magicDefConst = petConstInfo.magDefConst * 0.0001f;
        }
    }
      
    /// <summary>
    /// Fills the activated view: stats from attributes plus step bonuses, DPS, level and exp bar. A
    /// null petData clears the labels and gives the bar zero width.
    /// </summary>
    public void SetPetData(PetData petData)
    {
        InitComponent();

        if (petData == null)
        {
            str.text = "";
            dex.text = "";
            phy.text = "";
            inte.text = "";
            hpAdd.text = "";
            expLine.width = (int)0;
            return;
        }
         
        // GetPetDps reads the pet selected in uiPet, not the petData argument, so the two must
        // refer to the same pet.
        lab_harm.text = GetPetDps();
         
        float atk = 0f;
        float phyDef = 0f;
        float hp = 0f;
        float magicDef = 0f;
        // Rows 0..3 in dictionary order give the per-attribute factors for cons, stre, dext and
        // inte; each stat is the sum of attribute times factor times 0.0001, e.g. cons 100 with
        // hpVar 500 adds 5 hp. At least four rows are needed.
        var abc = InfoMgr<PetAddOwnAttrVarsInfo>.Instance.InfoDic.Values.ToList();
        if (abc != null)
        {
            hp = (int)petData.cons * abc[0].hpVar * 0.0001f + (int)petData.stre * abc[1].hpVar * 0.0001f + (int)petData.dext * abc[2].hpVar * 0.0001f + (int)petData.inte * abc[3].hpVar * 0.0001f;
            atk = (int)petData.cons * abc[0].atkVar * 0.0001f + (int)petData.stre * abc[1].atkVar * 0.0001f + (int)petData.dext * abc[2].atkVar * 0.0001f + (int)petData.inte * abc[3].atkVar * 0.0001f;
            phyDef = (int)petData.cons * abc[0].phyDefVar * 0.0001f + (int)petData.stre * abc[1].phyDefVar * 0.0001f + (int)petData.dext * abc[2].phyDefVar * 0.0001f + (int)petData.inte * abc[3].phyDefVar * 0.0001f;
            magicDef = (int)petData.cons * abc[0].magDefVar * 0.0001f + (int)petData.stre * abc[1].magDefVar * 0.0001f + (int)petData.dext * abc[2].magDefVar * 0.0001f + (int)petData.inte * abc[3].magDefVar * 0.0001f;
        }

        PetInfo petInfo = InfoMgr<PetInfo>.Instance.GetInfo((int)petData.infoId);

        // For step 1 up to UnLockStepNum_Five, adds the first step entries of stepAddRole, each
        // "hp#atk#phyDef#magDef", e.g. step 2 with "10#5#3#3" and "20#8#5#5" adds 30 hp and 13
        // attack.
        if (petData.step >= 1 && petData.step <= (int)UnLockStepNum.UnLockStepNum_Five)
        {
            for (int i = 0; i < petData.step; i++)
            {
                string[] items = petInfo.stepAddRole[i].Split('#');
                if (items.Length > 0)
                {
                    hp += Int32.Parse(items[0]);
                    atk += Int32.Parse(items[1]);
                    phyDef += Int32.Parse(items[2]);
                    magicDef += Int32.Parse(items[3]);
                }
            }
        }


        // Values are floored for display only; the labels used are the ones described at the str
        // field.
        str.text = Mathf.FloorToInt(hp).ToString();
        dex.text = Mathf.FloorToInt(atk).ToString();
        phy.text = Mathf.FloorToInt(phyDef).ToString();
        inte.text = Mathf.FloorToInt(magicDef).ToString();
       

        lab_level.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(31) + petData.level.ToString();
        // Stored for OnPetExpItemClick and OnClickAddExp, which take it off the next level's
        // requirement.
        currentPetExp = (long) petData.exp;

        var infoDic = InfoMgr<PetLevelUpNewInfo>.Instance.InfoDic;
        // Requirement for the next level comes from this pet's PetLevelUpNewInfo row whose level
        // is one above the pet's.
        var tempInfo = infoDic.Values.Where(s => s.level == petData.level + 1 && s.petId==petData.infoId).FirstOrDefault();
        if (tempInfo != null)
        {
            // With zero exp the bar is hidden and the text reads "0/" plus the requirement.
            if (petData.exp == 0)
            {
                expLine.gameObject.SetActive(false);
                exp.text = "0/" + tempInfo.exp;
            }
            else
            {
                expLine.gameObject.SetActive(true);
                // Clamps exp to the requirement and writes it back into the passed petData; e.g.
                // 80 of 200 shows "80/200" with width floor(0.4*265) = 106.
                if (petData.exp >= (ulong)tempInfo.exp)
                {
                    petData.exp = (ulong)tempInfo.exp;
                }
                exp.text = petData.exp + "/" + tempInfo.exp;
                expLine.width = Mathf.FloorToInt((float)petData.exp / tempInfo.exp * ExplineWidth);
            }

        }
        else
        {
            // No next-level row means the pet is at the top level, shown as a full bar with "MAX
            // LEVEL".
            expLine.width = 265;
            exp.text = "MAX LEVEL";
        }
        expLine.MakePixelPerfect();

    }

    /// <summary>
    /// Fills the view for a pet that is not yet activated from its table row: base attributes,
    /// level 1 and the exp requirement from PetExpInfo row 2, with the bar hidden. It also calls
    /// Init to load the coefficients.
    /// </summary>
    public void SetPetData(PetInfo petInfo)
    {
        InitComponent();
        Init();
        if (petInfo == null)
        {
            str.text = "";
            dex.text = "";
            phy.text = "";
            inte.text = "";
            exp.text = "";
            expLine.width = (int)0;
            return;
        }
        disactive_phy.text = petInfo.phy.ToString();
        disactive_power.text = petInfo.str.ToString();
        disactive_agility.text = petInfo.dex.ToString();
        disactive_inte.text = petInfo.inte.ToString(); 

        lab_level.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(31) + "1";

        PetExpInfo expInfo = InfoMgr<PetExpInfo>.Instance.GetInfo(2) ;
        exp.text = "0/" + expInfo.needExp;
        expLine.gameObject.SetActive(false);
        expLine.MakePixelPerfect();

    }

    /// <summary>
    /// Chooses the main attribute by mainAttrType (1 stre, 2 dext, 3 cons, 4 inte, any other value
    /// 0) and returns ceil((level*attackGrowth + attr*propertyRate*0.0001)/(coldTime*0.001)), e.g.
    /// level 10, growth 20, attr 100, rate 5000, coldTime 2000 gives (200+50)/2 = 125.
    /// </summary>
    public string GetPetDps()
    {  
        PetData petData = uiPet.GetCurrentSelectedPetData();
        PetInfo petInfo = InfoMgr<PetInfo>.Instance.GetInfo((int)petData.infoId);

        // Uses the pet's first skill, so petInfo.skill must have an entry with a PetSkillInfo row.
        PetSkillInfo skillInfo = InfoMgr<PetSkillInfo>.Instance.GetInfo(petInfo.skill[0]);
        int attr = 0;

        switch (petInfo.mainAttrType)
        {
            case 1:
                attr = (int)petData.stre;
                break;
            case 2:
                attr = (int)petData.dext;
                break;
            case 3:
                attr = (int)petData.cons;
                break;
            case 4:
                attr = (int)petData.inte;
                break;
            default:
                attr = 0;
                break;
        }

        int dps = Mathf.CeilToInt(((petData.level * skillInfo.attackGrowth + attr * skillInfo.propertyRate * 0.0001f)) / (skillInfo.coldTime * 0.001f));
        return dps.ToString();
    }


    // 到属性tips信息不需要在底层加载信息后再显示
    public void StreTip(GameObject go, bool press)
    {
        // Each tip handler shows its language text while the button is pressed and hides the
        // shared tip on release; these four pass true, which places the tip above the button.
        if (press)
        {
            Tip( 685,go ,true);
        }
        else
            m_tips.SetActive(false);
    }
    public void AgilTip(GameObject go, bool press)
    {
        if (press)
        {
            Tip(686,go ,true);
        }
        else
            m_tips.SetActive(false);
    }
    public void PhysTip(GameObject go, bool press)
    {
        if (press)
        {
            Tip(687, go, true);
        }
        else
            m_tips.SetActive(false);
    }
    public void InteTip(GameObject go, bool press)
    {
        if (press)
        {
            Tip(688, go, true);
        }
        else
            m_tips.SetActive(false);
    }
    /// <summary>
    /// Bound in Start; the four stat tips pass false, which places the tip below the button.
    /// </summary>
    public void HpAddTip(GameObject go, bool press)
    {
        if (press)
        {
            Tip(691, go, false);
        }
        else
            m_tips.SetActive(false);
    }
    public void AtkAddTip(GameObject go, bool press)
    {
        if (press)
        {
            Tip(689, go, false);
        }
        else
            m_tips.SetActive(false);
    }
    public void PhyDefAddTip(GameObject go, bool press)
    {
        if (press)
        {
            Tip(690, go, false);
        }
        else
            m_tips.SetActive(false);
    }
    public void MagicDefAddTip(GameObject go, bool press)
    {
        if (press)
        {
            Tip(692, go, false);
        }
        else
            m_tips.SetActive(false);
    }

    /// <summary>
    /// Moves the shared tip to the button's local y plus 170 when state is true, or minus 63 when
    /// false, keeping its own x and z, then shows it with text lanId.
    /// </summary>
    public void Tip(int lanId, GameObject go ,bool state)
    {
        if (state)
        {
            m_tips.transform.localPosition = new Vector3(m_tips.transform.localPosition.x, go.transform.localPosition.y +170,
            m_tips.transform.localPosition.z);
        }
        else
        {
            m_tips.transform.localPosition = new Vector3(m_tips.transform.localPosition.x, go.transform.localPosition.y  - 63 ,
           m_tips.transform.localPosition.z);
        }
        m_tips.SetActive(true);
        tipsLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(lanId);
    }

    public UILabel tipsLabel;
    public GameObject m_tips;

    private long currentPetExp = 0;//记录宠物点击升级界面时的经验值，界面关闭或底层刷新经验值时销毁计数

    /// <summary>
    /// Filled from the skill grid's children in InitComponent; both SetPetSkillData overloads index
    /// it by skill slot.
    /// </summary>
    public List<Transform> skillIconList = new List<Transform>();
    private Transform SkillGrid = null;
     
    /// <summary>
    /// Closes the item info panel if it is open; the argument is not read, so OnSkillIconClick
    /// passes null.
    /// </summary>
    public void CloseItemInfo(GameObject go)
    { 
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
        {
            MiracleUIItemBoxInfo boxInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
            boxInfo.Close();
        } 
    }

    public MiracleUIPetControler uiPet;
    /// <summary>
    /// Static, so one delegate serves all panels; each instance adds UpdatePetExpItem and
    /// SetActiveMaterialItem in Awake.
    /// </summary>
    public static Action OnPetExpItemCallBack;
    /// <summary>
    /// The icon's name holds a skill id set by SetPetSkillData; "0" hides the skill popup, and a
    /// name that does not parse gives id 0.
    /// </summary>
    public void OnSkillIconClick(GameObject go )
    {
        CloseItemInfo(null);
        if (go.name == "0")
        {
            uiPet.petSkillInfo.gameObject.SetActive(false);
            return;
        }

        int skillid = 0;
        Int32.TryParse(go.name, out skillid);
        PetSkillInfo info = InfoMgr<PetSkillInfo>.Instance.GetInfo(skillid );

        // A nonzero id shows the popup with only the property background collider enabled.
        if (skillid != 0)
        {
            uiPet.petSkillInfo.gameObject.SetActive(true);
            uiPet.petSkillInfo.qualificationBgColider.SetActive(false);
            uiPet.petSkillInfo.propertyBgColider.SetActive(true);
            uiPet.petSkillInfo.refineBgColider.SetActive(false);
            uiPet.petSkillInfo.combinationBgColider.SetActive(false);
        }


        // The active skill table is checked first and the passive table second; an id found in
        // neither leaves the popup shown but not filled.
        if (info != null)
        {
            uiPet.petSkillInfo.SetPetSkillInfo(skillid);

        }
        else
        {
            PetPassiveSkillInfo info1 = InfoMgr<PetPassiveSkillInfo>.Instance.GetInfo(skillid);
            if (info1 != null)
            {
                uiPet.petSkillInfo.gameObject.SetActive(true);

                uiPet.petSkillInfo.SetPetSkillInfo(skillid); 
            }
        }


    }

    /// <summary>
    /// For each potential skill slot: a 0 entry shows the pet's table skill grayed with the lock
    /// label, or hides the slot when the table also has 0; a learned skill is shown with the normal
    /// atlas. skillIconList and info.skill need at least skills.Count entries.
    /// </summary>
    public void SetPetSkillData(PetData petdata)
    {
        int skillPos = 0;
        Dictionary<int, PetSkillInfo> petSkillInfoDict = InfoMgr<PetSkillInfo>.Instance.InfoDic;
        Dictionary<int, PetPassiveSkillInfo> petPassiveSkillInfoDict = InfoMgr<PetPassiveSkillInfo>.Instance.InfoDic;

        PetInfo info = InfoMgr<PetInfo>.Instance.GetInfo((int)petdata.infoId);
         
        for (int i = 0; i < petdata.currPotential.skills.Count; i++)
        {
            if (petdata.currPotential.skills[i] == 0)
            {
                if (info.skill[i] == 0)
                {
                    skillIconList[i].gameObject.SetActive(false);
                }
                else
                {
                    // Locked slots count toward skillPos, so they take part in centering the grid.
                    skillPos++;
                    skillIconList[i].gameObject.SetActive(true);
                    skillIconList[i].name = info.skill[i].ToString();
                    UISprite skillIcon = skillIconList[i].GetChild(0).GetComponent<UISprite>();

                    skillIcon.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(skillIcon.atlas);

                    UILabel skillNameLabel = skillIconList[i].FindChild("UI_NameBG/Label").GetComponent<UILabel>();
                    UILabel labStatus = skillIconList[i].GetChild(1).GetComponent<UILabel>();
                    labStatus.gameObject.SetActive(true);
                    labStatus.text = InfoMgr<LanguageInfo>.Instance.GetInfo(5603).cn;
                    labStatus.enabled = true;
                    skillIcon.enabled = true;

                    if (petSkillInfoDict.ContainsKey(info.skill[i]))
                    {
                        skillIcon.spriteName = petSkillInfoDict[info.skill[i]].skillIcon;
                        skillNameLabel.text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(5452).cn;
                        skillIcon.MarkAsChanged();
                        skillIcon.MakePixelPerfect();
                    }
                    else if (petPassiveSkillInfoDict.ContainsKey(info.skill[i]))
                    {
                        skillIcon.spriteName = petPassiveSkillInfoDict[info.skill[i]].skillIcon;
                        if (petPassiveSkillInfoDict[info.skill[i]].skillType == (int)PassiveSkillType.PassiveSkillType_Proactive)
                        {
                            skillNameLabel.text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(5452).cn;
                        }
                        else if (petPassiveSkillInfoDict[info.skill[i]].skillType == (int)PassiveSkillType.PassiveSkillType_Passivity)
                        {
                            skillNameLabel.text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(5453).cn;
                        }
                        skillIcon.MarkAsChanged();
                        skillIcon.MakePixelPerfect();
                    }
                    else
                    {
                        DebugUtil.Log("skillId not exists petInfo or petPassiveinfo");
                        // An id found in neither table gets the name "0", so clicking it only
                        // hides the popup.
                        skillIconList[i].name = "0";
                        skillNameLabel.text = InfoMgr<LanguageInfo>.Instance.GetInfo(5603).cn;

                    }
                     
                    skillNameLabel.MarkAsChanged();
                }
            }
            else
            {
                skillIconList[i].gameObject.SetActive(true);
                UISprite skillIcon = skillIconList[i].GetChild(0).GetComponent<UISprite>();
                skillIcon.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(skillIcon.atlas);

                UILabel skillNameLabel = skillIconList[i].FindChild("UI_NameBG/Label").GetComponent<UILabel>();
                UILabel labStatus = skillIconList[i].GetChild(1).GetComponent<UILabel>();
                labStatus.gameObject.SetActive(false);
                labStatus.text = "";
                labStatus.enabled = true;
                skillIconList[i].name = petdata.currPotential.skills[i].ToString();
                // A learned id missing from the active table is read from the passive table, so it
                // must exist in one of the two.
                if (petSkillInfoDict.ContainsKey((int)petdata.currPotential.skills[i]))
                {
                    skillPos++;
                    skillIcon.spriteName = petSkillInfoDict[(int)petdata.currPotential.skills[i]].skillIcon;
                    skillNameLabel.text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(5452).cn;
                }
                else
                {
                    skillIcon.spriteName = petPassiveSkillInfoDict[(int)petdata.currPotential.skills[i]].skillIcon;
                    if (petPassiveSkillInfoDict[(int)petdata.currPotential.skills[i]].skillType == (int)PassiveSkillType.PassiveSkillType_Proactive)
                    {
                        // Only passive skills of a known type add to skillPos; a row with any
                        // other type is logged and still shown.
                        skillPos++;
                        skillNameLabel.text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(5452).cn;
                    }
                    else if (petPassiveSkillInfoDict[(int)petdata.currPotential.skills[i]].skillType == (int)PassiveSkillType.PassiveSkillType_Passivity)
                    {
                        skillPos++;
                        skillNameLabel.text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(5453).cn;
                    }
                    else
                    {
                        Debug.Log("技能类型表格数据错误：既不是出战也不是协战技能");
                    }

                }

                skillIcon.enabled = true;
                skillIcon.MarkAsChanged();
                skillIcon.MakePixelPerfect();
                skillNameLabel.MarkAsChanged();
            }

        }

        // Centers the grid for up to four slots by moving it 47 per missing skill, e.g. 3 visible
        // gives x = 47 and 4 gives 0.
        SkillGrid.transform.localPosition = new Vector3((4 - skillPos) * 47, 0, 0);
    }


    /// <summary>
    /// Preview for a pet that is not yet activated: every slot is grayed with the lock label, slots
    /// with id 0 are hidden, and the rest are looked up in the active table and then the passive
    /// table. A null petinfo returns before any slot changes.
    /// </summary>
    public void SetPetSkillData(PetInfo petinfo)
    {
        int skillPos = 0;
        if (petinfo == null)
            return;

        Dictionary<int, PetSkillInfo> petSkillInfoDict = InfoMgr<PetSkillInfo>.Instance.InfoDic;
        Dictionary<int, PetPassiveSkillInfo> petPassiveSkillInfoDict = InfoMgr<PetPassiveSkillInfo>.Instance.InfoDic;

        for (int i = 0; i < petinfo.skill.Length; i++)
        {
            UISprite skillIcon = skillIconList[i].GetChild(0).GetComponent<UISprite>();

            skillIcon.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(skillIcon.atlas);

            skillIcon.MarkAsChanged();

            UILabel labStatus = skillIconList[i].GetChild(1).GetComponent<UILabel>();
            labStatus.gameObject.SetActive(true);
            labStatus.text = InfoMgr<LanguageInfo>.Instance.GetInfo(5603).cn;
            labStatus.enabled = true;
            labStatus.MarkAsChanged();


            // The slot name is set before the zero check, so hidden slots are named "0" as well.
            skillIconList[i].name = petinfo.skill[i].ToString();
            if (petinfo.skill[i] == 0)
            {
                skillIconList[i].gameObject.SetActive(false);
                skillIconList[i].GetChild(0).GetComponent<UISprite>().enabled = false;
                skillIconList[i].GetChild(0).GetComponent<UISprite>().spriteName = "";
                skillIconList[i].FindChild("UI_NameBG/Label").GetComponent<UILabel>().text = "";
            }
            else
            {
                skillIconList[i].gameObject.SetActive(true);
                if (petSkillInfoDict.ContainsKey((int)petinfo.skill[i]))
                {
                    skillPos++;
                    skillIconList[i].GetChild(0).GetComponent<UISprite>().enabled = true;
                    skillIconList[i].GetChild(0).GetComponent<UISprite>().spriteName = petSkillInfoDict[(int)petinfo.skill[i]].skillIcon;
                    skillIconList[i].FindChild("UI_NameBG/Label").GetComponent<UILabel>().text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(5452).cn;

                }
                else
                {
                    // Any nonzero id not in the active table is counted and read from the passive
                    // table, where it must exist.
                    skillPos ++;
                    skillIconList[i].GetChild(0).GetComponent<UISprite>().enabled = true;
                    skillIconList[i].GetChild(0).GetComponent<UISprite>().spriteName = petPassiveSkillInfoDict[(int)petinfo.skill[i]].skillIcon;
                    if (petPassiveSkillInfoDict[(int)petinfo.skill[i]].skillType == (int)PassiveSkillType.PassiveSkillType_Proactive)
                    {
                        skillIconList[i].FindChild("UI_NameBG/Label").GetComponent<UILabel>().text = InfoMgr<SurfaceLanInfo> .Instance.GetInfo(5452).cn;
                    }
                    else if (petPassiveSkillInfoDict[(int)petinfo.skill[i]].skillType == (int)PassiveSkillType.PassiveSkillType_Passivity)
                    {
                        skillIconList[i].FindChild("UI_NameBG/Label").GetComponent<UILabel>().text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(5453).cn;
                    }
                    else
                    {
                        DebugUtil.Log("技能类型表格数据错误：既不是出战也不是协战技能");
                    }
                }

                skillIconList[i].GetChild(0).GetComponent<UISprite>().MarkAsChanged();
            }

        }
        // Same centering as the PetData overload: (4 - skillPos) * 47.
        SkillGrid.transform.localPosition = new Vector3((4 - skillPos) * 47, 0, 0);
    }


    /// <summary>
    /// Removes the two handlers added in Awake from the static delegate.
    /// </summary>
    void OnDestroy()
    {
        OnPetExpItemCallBack -= UpdatePetExpItem;
        OnPetExpItemCallBack -= SetActiveMaterialItem;
    }
}
