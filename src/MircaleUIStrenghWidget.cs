/*
 * Runs the refine panel for a god equipment. It lists the hero's current and pending refined
 * attributes side by side with their score totals, shows the materials a refine costs, and sends
 * refine, confirm and lock-change requests. OpenPanel must come first, because it stores the
 * GodEquipInfo that the requests and InitNeedStuff read. Server replies arrive through
 * EventDispatcher listeners added in OnEnable and removed in OnDisable. Each handler writes into
 * HeroGodEquipData, then rebuilds the attribute rows, the material slots and the replace button
 * from that shared data.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;

using Proto;
using ProtoBuf;


public class MircaleUIStrenghWidget : MonoBehaviour
{
    /// <summary>
    /// Number of material slots in the prefab. InitNeedStuff gives each parsed material entry its
    /// own slot, so the combined material strings must hold at most 3 entries.
    /// </summary>
    private const int NeedStuffCount = 3;
    private GameObject[] m_needItems = new GameObject[NeedStuffCount];

    private UISprite[] m_quilityBgs = new UISprite[NeedStuffCount];
    private UISprite[] m_stuffIcons = new UISprite[NeedStuffCount];
    private UILabel[] m_needCounts = new UILabel[NeedStuffCount];

    private int[] m_needItemid = new int[NeedStuffCount];
    private bool init;
    /// <summary>
    /// Refine type chosen with the Normal and Advance buttons. It picks the base material string
    /// and is sent in the refine request.
    /// </summary>
    private Proto.GodEquipRefineType m_curType;
    private List<MircaleUIStrenghItem> m_oldItemList = new List<MircaleUIStrenghItem>();
    private List<MircaleUIStrenghItem> m_newItemList = new List<MircaleUIStrenghItem>();
     private GodEquipInfo m_godEquipData;
    /// <summary>
    /// Maps material id to the total count needed, and is rebuilt by each InitNeedStuff call. If
    /// the same id appears in both the base and the lock materials, its counts are added together.
    /// OnStrengh checks the backpack against these totals.
    /// </summary>
    private Dictionary<int, int> needitems = new Dictionary<int, int>();
    #region 初始化地址和界面
    private GameObject m_closeBtn;

    private GameObject m_normalBtn;
    private GameObject m_advanceBtn;
    private GameObject m_replaceBtn;
    private GameObject m_strengthBtn;
    private GameObject m_norBright;
    private GameObject m_advBright;
    private GameObject m_newAttrTip;

    private GameObject m_itemOldObj;
    private UIGrid m_gridOld;
    private UILabel m_oldScore;
    /// <summary>
    /// Sum of scores over ActiveAttrList, set by UpdateOldItems.
    /// </summary>
    private int oldScore;

    private GameObject m_itemNewObj;
    private UIGrid m_gridNew;
    private UILabel m_newScore;
    /// <summary>
    /// Sum of scores over NewActiveAttrList, set by UpdateNewItems. OnStrengh compares it with
    /// oldScore.
    /// </summary>
    private int newScore;
    private GameObject m_newRootObj;
    private UIGrid m_stuff;
    public void Awake()
    {
        InitComponent();
    }

    public void Start()
    {

    }

    public void Update()
    {

    }

    /// <summary>
    /// Runs its body once; later calls return at once. That is why many methods call it before
    /// touching the cached widgets.
    /// </summary>
    public void InitComponent()
    {
        if (init)
            return;
        init = true;


        Transform tf = this.transform;

        m_closeBtn = tf.FindChild("BG/Btn_Closed").gameObject;
        m_normalBtn = tf.FindChild("RightBtn/Btn01").gameObject;
        m_advanceBtn = tf.FindChild("RightBtn/Btn02").gameObject;
        m_replaceBtn = tf.FindChild("Btn_Save").gameObject;
        m_strengthBtn = tf.FindChild("Btn_Reset").gameObject;
        m_norBright = tf.FindChild("RightBtn/Btn01/Bright").gameObject;
        m_advBright = tf.FindChild("RightBtn/Btn02/Bright").gameObject;
        m_newAttrTip = tf.FindChild("LabelTips").gameObject;

        m_itemOldObj = tf.FindChild("Lab01/Grid/Property01").gameObject;
        m_gridOld = tf.FindChild("Lab01/Grid").GetComponent<UIGrid>();
        m_itemNewObj = tf.FindChild("Lab02/Grid/Property01").gameObject;
        m_gridNew = tf.FindChild("Lab02/Grid").GetComponent<UIGrid>();
        m_newRootObj = tf.FindChild("Lab02").gameObject;

        m_stuff = tf.FindChild("Lab01/UI_ResetBG/RewardItem").gameObject.GetComponent<UIGrid>();

        m_oldScore = tf.FindChild("BG/Label01/Label_CombatValue").gameObject.GetComponent<UILabel>();
        m_newScore = tf.FindChild("BG/Label02/Label_CombatValue").gameObject.GetComponent<UILabel>();


        //所有需要的显示

        string name = null;
        // Slots are named Item01 to Item03, so index i maps to Item0{i+1}. The path format only
        // works for single-digit slot numbers.
        for (int i = 0; i < NeedStuffCount; ++i)
        {
            name = string.Format("Lab01/UI_ResetBG/RewardItem/Item0{0}/Quality", i + 1);
            m_quilityBgs[i] = tf.FindChild(name).GetComponent<UISprite>();

            name = string.Format("Lab01/UI_ResetBG/RewardItem/Item0{0}/Icon", i + 1);
            m_stuffIcons[i] = tf.FindChild(name).GetComponent<UISprite>();

            name = string.Format("Lab01/UI_ResetBG/RewardItem/Item0{0}/Label", i + 1);
            m_needCounts[i] = tf.FindChild(name).GetComponent<UILabel>();

            name = string.Format("Lab01/UI_ResetBG/RewardItem/Item0{0}", i + 1);
            m_needItems[i] = tf.FindChild(name).gameObject;

        }
        RegisterClickEvn();
    }



    /// <summary>
    /// Binds the five buttons. OnNormal and OnAdvance pick the refine type, OnReplace confirms the
    /// pending attributes, and OnStrengh starts a refine.
    /// </summary>
    public void RegisterClickEvn()
    {
        UIEventListener.Get(m_closeBtn).onClick = OnClose;
        UIEventListener.Get(m_normalBtn).onClick = OnNormal;
        UIEventListener.Get(m_advanceBtn).onClick = OnAdvance;
        UIEventListener.Get(m_replaceBtn).onClick = OnReplace;
        UIEventListener.Get(m_strengthBtn).onClick = OnStrengh;
    }
    public void UnRegisterEvt()
    {


        Net.EventDispatcher.Instance.RemoveEventListener((int)CmdGodEquip.CmdGodEquip_RefineRes, GodEquipStrenghCallBack);

        Net.EventDispatcher.Instance.RemoveEventListener((int)CmdGodEquip.CmdGodEquip_RefineConfirmRes, GodEquipTranserCallBack1);

        Net.EventDispatcher.Instance.RemoveEventListener((int)CmdGodEquip.CmdGodEquip_ChangeLockAttrRes, GodEquipLockAttrCallBack);
    }
    /// <summary>
    /// The listeners follow the object's active state, so replies that arrive while the panel is
    /// hidden are not handled here.
    /// </summary>
    public void OnEnable()
    {
        RegisterEvn();
    }

    public void OnDisable()
    {
        UnRegisterEvt();
    }

    public void RegisterEvn()
    {
        Net.EventDispatcher.Instance.AddEventListener((int)CmdGodEquip.CmdGodEquip_RefineRes, GodEquipStrenghCallBack);

        Net.EventDispatcher.Instance.AddEventListener((int)CmdGodEquip.CmdGodEquip_RefineConfirmRes, GodEquipTranserCallBack1);

        Net.EventDispatcher.Instance.AddEventListener((int)CmdGodEquip.CmdGodEquip_ChangeLockAttrRes, GodEquipLockAttrCallBack);
    }
    #endregion
    /// <summary>
    /// 关闭界面
    /// </summary>
    public void ClosePanel()
    {
        if (this.gameObject.activeInHierarchy)
        {
            this.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 打开界面
    /// </summary>
    public void OpenStrenghPanel()
    {
        if (!this.gameObject.activeInHierarchy)
        {
            this.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Asks the server to apply the pending refined attributes to the equipment stored by
    /// OpenPanel. The answer comes back through GodEquipTranserCallBack1.
    /// </summary>
    public void SendTransferReq()
    {
        Proto.CmdGodEquipRefineConfirmReq req = new Proto.CmdGodEquipRefineConfirmReq();
        req.id = m_godEquipData.id;
        byte[] buff = Message<GodEquipReplaceReq>.Instance.GetData<Proto.CmdGodEquipRefineConfirmReq>(req);
        Net.NetClient.Instance.SendData(buff, true);
    }
    /// <summary>
    /// Sends a refine of the stored equipment using the currently selected type. The answer comes
    /// back through GodEquipStrenghCallBack.
    /// </summary>
    public void SendStrenghReq()
    {
        Proto.CmdGodEquipRefineReq req = new Proto.CmdGodEquipRefineReq();
        req.id = m_godEquipData.id;
        req.type = (int)m_curType;
        byte[] buff = Message<GodEquipStrenghReq>.Instance.GetData<Proto.CmdGodEquipRefineReq>(req);
        Net.NetClient.Instance.SendData(buff, true);
    }
    /// <summary>
    /// 关闭
    /// </summary>
    /// <param name="go"></param>
    public void OnClose(GameObject go)
    {
        // Every row in both grids is hidden before closing, so the next open starts from a blank
        // list until the update calls run.
        for (int i = 0; i < m_gridOld.transform.childCount; i++)
        {
            m_gridOld.transform.GetChild(i).gameObject.SetActive(false);
        }
        for (int i = 0; i < m_gridNew.transform.childCount; i++)
        {
            m_gridNew.transform.GetChild(i).gameObject.SetActive(false);
        }

        ClosePanel();
    }
    /// <summary>
    /// 选取普通洗炼还是高级，在选着普通洗炼和高级之后需要需改材料的显示
    /// </summary>
    /// <param name="go"></param>
    public void OnNormal(GameObject go)
    {
        // Switching type redraws the button highlight, then the materials for that type, then the
        // replace button state.
        m_curType = Proto.GodEquipRefineType.GodEquipRefineType_Normal;
        InitBtnType();
        InitNeedStuff();
        InitReplaceState();
    }
    public void OnAdvance(GameObject go)
    {
        m_curType = Proto.GodEquipRefineType.GodEquipRefineType_Advance;
        InitBtnType();
        InitNeedStuff();
        InitReplaceState();
    }
    public void OnReplace(GameObject go)
    {
        SendTransferReq();
    }
    /// <summary>
    /// 洗炼不做请求，点击洗炼之后弹出是否替换，确认替换之后再次弹出操作，判断材料是否足够，足够则不弹出，不够则弹出是否购买，再洗炼
    /// </summary>
    /// <param name="go"></param>
    public void OnStrengh(GameObject go)
    {

        // If the pending set scores higher than the current one, a confirm box is shown with
        // SendTransferReq and SendStrenghReq as its two actions. The material check below is then
        // skipped.
        if (newScore > oldScore)
        {
            MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIConfirmBox, UnityEngine.Vector3.zero, (box) =>
            {
                string t = "";
                t = Singleton<MiracleLanguageManager>.Instance.GetText(1324, new object[]{});
                box.ShowBox(t, SendTransferReq, SendStrenghReq);
            });
            return;
        }

        // Walks the summed needs and stops at the first material the backpack holds too few of,
        // opening that item's need box. The refine is sent only when every material is covered.
        int count = 0;
        foreach (var needid in needitems.Keys)
        {
            count = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(needid);
            if (count < needitems[needid])
            {
                OpenItemPanleStuffEnough(needid);
                return;
            }
        }

        SendStrenghReq();
    }

    /// <summary>
    /// Refine reply. The server's backup attributes become the pending list. Both grids, the
    /// material counts and the replace button are then redrawn, because the refine may have used up
    /// materials.
    /// </summary>
    public void GodEquipStrenghCallBack(Net.NetMsg msg)
    {
        using (MemoryStream mStream = new MemoryStream(msg.data))
        {
            CmdGodEquipRefineRes resp = Serializer.Deserialize<CmdGodEquipRefineRes>(mStream);
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroGodEquipData.NewActiveAttrList = resp.backupAttrs;
            UpdateOldItems();
            UpdateNewItems();
            InitNeedStuff();
            InitReplaceState();
        }

    }

    /// <summary>
    /// Confirm reply. The returned attributes replace the current list and the pending list is
    /// emptied. UpdateNewItems then hides the preview, InitReplaceState greys the replace button,
    /// and the collection panel's active attributes are refreshed.
    /// </summary>
    public void GodEquipTranserCallBack1(Net.NetMsg msg)
    {
        using (MemoryStream mStream = new MemoryStream(msg.data))
        {
            CmdGodEquipRefineConfirmRes resp = Serializer.Deserialize<CmdGodEquipRefineConfirmRes>(mStream);
            if (resp != null)
            {


                Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroGodEquipData.NewActiveAttrList.Clear();
                // This clears the old list object in place before the field is pointed at
                // resp.actAttrs, so anything else still holding that object sees it empty.
                Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroGodEquipData.ActiveAttrList.Clear();
                Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroGodEquipData.ActiveAttrList = resp.actAttrs;
                UpdateOldItems();
                UpdateNewItems();

                InitNeedStuff();
                InitReplaceState();
                MircaleUIEquipCollection.Instance.UpdateActiveAttr(0);
            }
         
            
        }
    }
    /// <summary>
    /// Lock reply. Only the entry whose index equals resp.pos gets the new type. The rows and
    /// materials are then redrawn, because the lock cost depends on how many attributes have type
    /// 1.
    /// </summary>
    public void GodEquipLockAttrCallBack(Net.NetMsg msg)
    {
        using (MemoryStream mStream = new MemoryStream(msg.data))
        {
            CmdGodEquipChangeLockAttrRes resp = Serializer.Deserialize<CmdGodEquipChangeLockAttrRes>(mStream);
            if (resp!=null)
            {
                List<Proto.GodEquipActivateAttr> list = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroGodEquipData.ActiveAttrList;
                for (int i = 0; i < list.Count; i++)
                {
                    if (i == resp.pos)
                    {
                        list[i].type = (int)resp.type;
                    }
                }
                UpdateOldItems();
                InitNeedStuff();
            }
        }
    }





    /// <summary>
    /// Builds the material list. It takes the base string for the current refine type, then adds
    /// the lock-cost string chosen by the number of type 1 attributes. Nothing is added for a count
    /// of 0 or above 3. Entries are separated by | and each is id#count, so "101#2|102#5" means 2
    /// of item 101 and 5 of item 102.
    /// </summary>
    public void InitNeedStuff()
    {
        InitComponent();

        List<string> types = new List<string>();
        if (m_curType == Proto.GodEquipRefineType.GodEquipRefineType_Normal)
        {
            if (!string.IsNullOrEmpty(m_godEquipData.normalStrenghStuff))
            {
                string[] types0 = m_godEquipData.normalStrenghStuff.Split('|');
                if (types0.Length > 0)
                {
                    for (int i = 0; i < types0.Length; ++i)
                    {
                        types.Add(types0[i]);
                    }
                }
            }
        }
        else
        {
            if (!string.IsNullOrEmpty(m_godEquipData.advancedStrenghStuff))
            {
                string[] types0 = m_godEquipData.advancedStrenghStuff.Split('|');
                if (types0.Length > 0)
                {
                    for (int i = 0; i < types0.Length; ++i)
                    {
                        types.Add(types0[i]);
                    }
                }
            }
        }



        List<Proto.GodEquipActivateAttr> list = new List<Proto.GodEquipActivateAttr>();
        list = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroGodEquipData.ActiveAttrList;
        // Counts attributes whose type is 1, the type the row shows with the second lock sprite.
        int unLockNum = 0;
        if (list.Count > 0)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].type == 1)
                {
                    unLockNum++;
                }
            }
        }
        //按照锁定条数来加载不同的所需材料
        switch (unLockNum)
        {
            case 1:
                string[] typeLock01 = m_godEquipData.lockOneNeedStuff.Split('|');
                if (typeLock01.Length > 0)
                {
                    for (int i = 0; i < typeLock01.Length; ++i)
                    {
                        types.Add(typeLock01[i]);
                    }
                }
                break;
            case 2:
                string[] typeLock02 = m_godEquipData.lockTwoNeedStuff.Split('|');
                if (typeLock02.Length > 0)
                {
                    for (int i = 0; i < typeLock02.Length; ++i)
                    {
                        types.Add(typeLock02[i]);
                    }
                }
                break;
            case 3:
                string[] typeLock03 = m_godEquipData.lockThiredNeedStuff.Split('|');
                if (typeLock03.Length > 0)
                {
                    for (int i = 0; i < typeLock03.Length; ++i)
                    {
                        types.Add(typeLock03[i]);
                    }
                }
                break;
        }





        

        string[] tem = new string[] { "", "" };
        int id = 0;
        int needCount = 0;
        string strItemID = string.Empty;

        // Needs are recomputed from scratch so counts from a previous type or lock state do not
        // linger.
        needitems.Clear();
        //显示材料的信息，是否够
        for (int i = 0; i < types.Count; i++)
        {
            // Slot i shows entry i, so a duplicated id takes two slots, each with its own count,
            // while needitems holds their sum.
            m_needItems[i].SetActive(true);
            tem = types[i].Split('#');
            id = int.Parse(tem[0]);
            needCount = int.Parse(tem[1]);

           
                if (!needitems.ContainsKey(id))
                {
                    needitems[id] = needCount;
                }
                else
                {
                    needitems[id] += needCount;
                }
            
          
            ItemInfo iteminfo = InfoMgr<ItemInfo>.Instance.GetInfo(id);
            if (iteminfo != null)
            {
                Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(iteminfo, m_stuffIcons[i]);
                m_stuffIcons[i].spriteName = iteminfo.icon;
                // Shows owned over needed for this entry, for example 3/5, and colours it with
                // unEnoughColor when the backpack holds fewer than needed.
                m_needCounts[i].text = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(id).ToString() + "/" + needCount.ToString();
                if (needCount > Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(id))
                {
                    m_needCounts[i].color = Singleton<ToolHelper>.Instance.unEnoughColor;
                }
                else
                {
                    m_needCounts[i].color = Color.white;
                }
                Singleton<ToolHelper>.Instance.SetItemStaticQulity(iteminfo.color, m_needItems[i].transform.Find("Quality").GetComponent<UISprite>());
                m_stuffIcons[i].spriteName = iteminfo.icon;
                // The slot's GameObject is renamed to the item id so OpenItemPanle can parse it
                // back on click.
                m_needItems[i].gameObject.name = id.ToString();
                Singleton<ToolHelper>.Instance.AddComponent<UIEventListener>(m_needItems[i]);
                UIEventListener.Get(m_needItems[i].gameObject).onClick = OpenItemPanle;

            }
        }
        // Slots beyond the entry count are hidden, so switching from three materials to two clears
        // the third slot.
        for (int i = types.Count; i < m_needItems.Length; i++)
        {
            m_needItems[i].SetActive(false);
        }

        // Re-lays out the grid after slots were shown or hidden.
        m_stuff.Reposition();
    }


    /// <summary>
    /// Closes any open item info panel first so only one box is shown. It then opens the need box
    /// for the missing material, passing UIEquipCollection as the UI type.
    /// </summary>
    public void OpenItemPanleStuffEnough(int id)
    {
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
        {
            MiracleUIItemBoxInfo item = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
            item.Close(null);
        }

        ItemInfo iteminfo = InfoMgr<ItemInfo>.Instance.GetInfo(id);
        if (iteminfo != null)
        {
            Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(iteminfo, MiracleEnumType.UIType.UIEquipCollection, null, true);
        }
         
     }
    /// <summary>
    /// Click handler for material slots. It reads the item id from the slot's name, which
    /// InitNeedStuff set, then does the same as OpenItemPanleStuffEnough.
    /// </summary>
    public void OpenItemPanle(GameObject go)
    {
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
        {
            MiracleUIItemBoxInfo item = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
            item.Close(null);
        }

        ItemInfo iteminfo = InfoMgr<ItemInfo>.Instance.GetInfo(int.Parse(go.name));
        if (iteminfo != null)
        {
            Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(iteminfo, MiracleEnumType.UIType.UIEquipCollection, null, true);
        }

    }

    #region 所有刷新和显示

    public void InitBtnType()
    {
        m_norBright.SetActive(m_curType == GodEquipRefineType.GodEquipRefineType_Normal);
        m_advBright.SetActive(m_curType == GodEquipRefineType.GodEquipRefineType_Advance);
    }
    /// <summary>
    /// The config is stored before the null check, so a null config clears m_godEquipData and
    /// returns without opening. Otherwise the panel opens on normal refine, which needs the stored
    /// config to build the materials.
    /// </summary>
    public void OpenPanel(GodEquipInfo data)
    {
        InitComponent();
        m_godEquipData = data;
        if (data == null)
        {
            return;
        }
        OpenStrenghPanel();
        OnNormal(null);
        InitReplaceState();
        UpdateView();
    }

    /// <summary>
    /// The replace button is enabled only while there are pending refined attributes; a null list
    /// counts as empty.
    /// </summary>
    public void InitReplaceState()
    {
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroGodEquipData.NewActiveAttrList == null || Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroGodEquipData.NewActiveAttrList.Count == 0)
        {
            SetBtnState(false);
        }
        else
        {
            SetBtnState(true);
        }
    }

    public void SetBtnState(bool normal)
    {
        InitComponent();

        // Disabling the collider blocks clicks, and the atlas swap switches the sprite between its
        // normal and grey look.
        m_replaceBtn.GetComponent<BoxCollider>().enabled = (normal);

        if (normal)
        {
            m_replaceBtn.GetComponent<UISprite>().atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(m_replaceBtn.GetComponent<UISprite>().atlas);
        }
        else
        {
            m_replaceBtn.GetComponent<UISprite>().atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(m_replaceBtn.GetComponent<UISprite>().atlas);
        }
    }


    public void UpdateView()
    {
        UpdateOldItems();
        UpdateNewItems();
    }

    /// <summary>
    /// 刷新旧的数据
    /// </summary>
    public void UpdateOldItems()
    {
        InitComponent();
        List<Proto.GodEquipActivateAttr> attrList = new List<Proto.GodEquipActivateAttr>();
        attrList = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroGodEquipData.ActiveAttrList;
        int count = attrList.Count;

        // Score totals are recomputed on every redraw from the attribute list.
        oldScore = 0;
        for (int i = 0; i < attrList.Count; i++)
        {
            oldScore += attrList[i].score;
        }
        m_oldScore.text = oldScore.ToString();

        if (m_gridOld != null)
        {


            // The first pass hides every child and makes sure each has a MircaleUIStrenghItem. The
            // second pass shows one child per attribute, in list order. Attributes beyond the
            // prefab's child count get no row.
            for (int i = 0; i < m_gridOld.transform.childCount; i++)
            {
                m_gridOld.transform.GetChild(i).gameObject.SetActive(false);
                Singleton<ToolHelper>.Instance.AddComponent<MircaleUIStrenghItem>(m_gridOld.transform.GetChild(i));
            }
            for (int i = 0; i < m_gridOld.transform.childCount; i++)
            {
                GameObject go = m_gridOld.transform.GetChild(i).gameObject;
                if (i < count)
                {
                    go.SetActive(true);
                    go.GetComponent<MircaleUIStrenghItem>().UpdateView(attrList[i]);
                    // The child index is the slot position sent in lock requests and matched
                    // against resp.pos in the lock reply.
                    go.GetComponent<MircaleUIStrenghItem>().SetPosInfo(m_godEquipData.id,(UInt32)i);
                }
                else
                {
                    go.SetActive(false);
                }
            }
            m_gridOld.Reposition();
        }
    }

    /// <summary>
    /// 刷新新的数据
    /// </summary>
    public void UpdateNewItems()
    {
        InitComponent();
        List<Proto.GodEquipActivateAttr> attrList = new List<Proto.GodEquipActivateAttr>();
        attrList = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroGodEquipData.NewActiveAttrList;
        int count = attrList.Count;

        newScore = 0;
        for (int i = 0; i < attrList.Count; i++)
        {
            newScore += attrList[i].score;
        }
        m_newScore.text = newScore.ToString();

        // With no pending attributes, the preview area is hidden and the tip is shown instead.
        m_newRootObj.SetActive(count > 0);
        m_newAttrTip.SetActive(count <= 0);


        int itemCount = m_newItemList.Count;




        if (m_gridNew != null)
        {


            for (int i = 0; i < m_gridNew.transform.childCount; i++)
            {
                m_gridNew.transform.GetChild(i).gameObject.SetActive(false);
                Singleton<ToolHelper>.Instance.AddComponent<MircaleUIStrenghItem>(m_gridNew.transform.GetChild(i));
            }
            // Same two-pass fill as the current grid, but without SetPosInfo, since preview rows
            // never send lock requests.
            for (int i = 0; i < m_gridNew.transform.childCount; i++)
            {
                GameObject go = m_gridNew.transform.GetChild(i).gameObject;
                if (i < count)
                {

                    go.SetActive(true);
                    go.GetComponent<MircaleUIStrenghItem>().UpdateView(attrList[i]);
                    // Preview rows never show a lock, overriding the lock state UpdateView has
                    // just set.
                    go.GetComponent<MircaleUIStrenghItem>().NewAttrHideLock(false);
                }
                else
                {
                    go.SetActive(false);
                }
            }

            m_gridNew.Reposition();
        }

    }
    #endregion
}
