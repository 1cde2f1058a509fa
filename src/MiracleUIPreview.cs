/*
 * Drives a preview panel with two views: a pet detail view and a view of another player's
 * character, equipment and mounts. Awake finds every widget by hierarchy path and stores it in
 * fields, and Start then attaches click, drag and press handlers to those widgets. OpenPet fills
 * the pet view, either from a string table keyed by section or from a PetData message.
 * ShowBodyItemInfo fills the player view from a MiracleNetRoleInfo and spawns equipment, wing, pet
 * and horse models into slot indices 0 to 12. Clicking a slot opens a detail box, marks the slot
 * as selected and may spin its model in Update; the close paths undo the rotation, the selection
 * and the spawned models. The team, chat and friend buttons send requests about the shown role
 * through NetClient.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Proto;
using Net;

/// <summary>
/// A single component serves both views. Each open call switches the Pet and Player roots on and
/// off, so the two views are never shown together.
/// </summary>
public class MiracleUIPreview : MonoBehaviour
{
    /// <summary>
    /// Only the first Awake assigns this. A later instance does not replace it, and nothing in this
    /// class clears it on destroy.
    /// </summary>
    public static MiracleUIPreview Instance;

    /// <summary>
    /// A background object in the pet view. Start routes its click to CloseClick, which hides the
    /// whole panel.
    /// </summary>
    GameObject m_BgClose;

    //----宠物属性界面-------
    public Transform Pet; // 伙伴属性
    private UILabel m_PetName;//宠物名称
    private UILabel m_PetLevel;//宠物等级
    private UILabel m_PetScore;//宠物评分
    public UISprite m_StepNum;//宠物阶数
    /// <summary>
    /// Five growth star objects, Star01 to Star05 in order. SetPetData lights a prefix of this
    /// list, counted from the left.
    /// </summary>
    private List<GameObject> starObjs = new List<GameObject>();//宠物星级
    private UISprite m_PetQualification;//候补宠物资质
    private UISprite m_PetIcon; //宠物头像
    private UISprite m_PetQuaty;//宠物品质

    private UITexture m_petTitleBg;


    private UILabel str;
    private UILabel dex;
    private UILabel phy;
    private UILabel inte;
    private UILabel basestr;
    private UILabel basedex;
    private UILabel basephy;
    private UILabel baseinte;

    private UIGrid m_grid;//技能
    /// <summary>
    /// Skill ids from the dictionary path, kept in the sorted slot order so the click handlers can
    /// index them by slot. SetPetData(Dictionary) only appends to this list, and
    /// OpenPet(Dictionary) clears it first.
    /// </summary>
    private List<int> skillids = new List<int>();//宠物技能

    /// <summary>
    /// These three lists run in parallel by skill slot: index i is grid child UI_Skill0(i+1), its
    /// icon sprite, and its gift marker.
    /// </summary>
    private List<GameObject> m_SkillObj = new List<GameObject>();//宠物技能
    private List<UISprite> m_SkillIcon = new List<UISprite>(); //宠物技能图标
    private List<UISprite> m_SkillGift = new List<UISprite>(); //宠物高级技能标记

    /// <summary>
    /// Four attribute buttons, UI_Addition_01 to UI_Addition_04. BtnObj, BtnObjlab,
    /// BtnObjlab_bright and LightBtnobj are filled in one loop, so index i refers to the same
    /// button in all four lists.
    /// </summary>
    public List<UISprite> BtnObj = new List<UISprite>();

    public List<UILabel> BtnObjlab = new List<UILabel>();

    public List<UILabel> BtnObjlab_bright = new List<UILabel>();

    public List<UISprite> LightBtnobj = new List<UISprite>();

    /// <summary>
    /// Objects whose click closes the item detail. Awake adds the main background and Start adds
    /// the avatar texture. Handlers are attached once in Start, so an entry added after Start gets
    /// no handler.
    /// </summary>
    public List<GameObject> m_CliseItemBoxList = new List<GameObject>();//点击其他地方关闭描述框

    private GameObject m_PetSkillInfo;
    /// <summary>
    /// Holds the message passed to SetPetData(PetData) and is null after the dictionary path. The
    /// skill click handlers use it to choose between its skill list and skillids.
    /// </summary>
    private Proto.PetData curpetdata;
    /// <summary>
    /// A one-shot callback. CloseClick runs it once and then clears it.
    /// </summary>
    public Action closeAction = null;
    //------宠物属性界面-------

    //------玩家界面------

    public GameObject Player;
    private UITexture m_Texture;//icon
    private UITexture m_playBg;//bg

    private Transform m_EquipInfo;

    /// <summary>
    /// m_LabItemValues, m_SprItemIcons, m_SprItemSelect, m_SprItemColors and m_stars all have 13
    /// entries indexed by slot. Slot 10 is the wing, 11 the pet, 12 the horse, and the lower slots
    /// are equipment.
    /// </summary>
    private UILabel[] m_LabItemValues;//装备加强等级
    private GameObject[] m_SprItemIcons;//装备图标
    private GameObject[] m_SprItemSelect;//装备选中状态
    private UISprite[] m_SprItemColors;//装备品质
    /// <summary>
    /// Each entry holds three star objects, or null for a slot whose icon has no "star" child.
    /// </summary>
    private GameObject[][] m_stars;//装备星星

    /// <summary>
    /// The slot index most recently marked as selected, or -1 when none is marked.
    /// </summary>
    private int temppos = -1;

    private MiracleUIItemInfo select;//装备详细信息

    /// <summary>
    /// Set by ShowBodyItemInfo. The slot clicks, the attribute buttons and the team, chat and
    /// friend requests all read it afterwards.
    /// </summary>
    private MiracleNetRoleInfo netRole;//对方角色数据

    /// <summary>
    /// The collider on the panel root. It is off in the pet view and on in the player view, and
    /// clicks on it reach OnClick.
    /// </summary>
    private BoxCollider box;

    private UILabel m_roleName;//玩家名称
    private UILabel m_roleLevel;//玩家等级
    private UILabel m_roleGuild;//玩家公会
    private UILabel m_rolePower;//玩家战力
    private UILabel m_RoleVip;//玩家Vip等级

    private UITexture texture;

    private GameObject m_teamBtn;//邀请
    private GameObject m_chatBtn;//私聊
    private GameObject m_addFriendBtn;//加好友

    private GameObject m_ClosePlayer;
    private GameObject m_closePlayerBtn;
    public GameObject AttrButeShowObj;
    public UIPanel m_Panel;
    public UIPanel m_EquipPanel;
    //-------玩家界面------

    private Quaternion initrotate = Quaternion.identity;//初始选择角度
    /// <summary>
    /// Rotation state for the selected equipment model. selctTemp is the model being spun,
    /// initrotate is the rotation restored when the spin stops, and speed is the spin rate read
    /// once in Awake.
    /// </summary>
    private bool rotate = false;
    private Transform selctTemp = null;//当前选择3d
    private int speed;

    /// <summary>
    /// Caches every widget the two views use. All lookups go by fixed hierarchy path, so a renamed
    /// or missing node makes the chained gameObject or GetComponent call fail here.
    /// </summary>
    public void Awake()
    {
        if (null == Instance)
        {
            Instance = this;
        }

        Transform form = transform;
        Pet = form.Find("PreviewPet");
        m_BgClose = Pet.transform.Find("UI_MainBG/BgClose").gameObject;
        m_PetName = Pet.Find("UI_ChildBG/PetInfo01/NameFrame/Label").GetComponent<UILabel>();
        m_PetScore = Pet.Find("UI_ChildBG/PetInfo01/Label_Score/Label").GetComponent<UILabel>();
        m_StepNum = Pet.Find("UI_ChildBG/PetInfo01/Sprite_StarsNum").GetComponent<UISprite>();
        m_PetLevel = Pet.Find("UI_ChildBG/PetInfo01/Label_Level/Label").GetComponent<UILabel>();
        // The star names are built as Star0 plus 1 to 5, so they match Star01 to Star05.
        for (int i = 0; i < 5; i++)
        {
            starObjs.Add(Pet.FindChild("UI_ChildBG/PetInfo01/Label_Growth/Star0" + (i + 1)).gameObject);
        }
        m_PetQualification = Pet.Find("UI_ChildBG/PetInfo01/UI_PetQualification").GetComponent<UISprite>();
        m_PetIcon = Pet.Find("UI_ChildBG/PetInfo01/PetFrame/PetIcon").GetComponent<UISprite>();
        m_PetQuaty = Pet.Find("UI_ChildBG/PetInfo01/PetFrame/Color").GetComponent<UISprite>();

        // The quality frame keeps this fixed sprite name. Only its tint is changed later, through
        // SetPetQulityColor.
        m_PetQuaty.spriteName = "UI_ItemQualityBG";

        m_petTitleBg = form.FindChild("PreviewPet/UI_MainBG/TitleBG").GetComponent<UITexture>();

        str = Pet.Find("UI_ChildBG/PetInfo02/UI_PropBG/Grid_Label/Label_Power/Label").GetComponent<UILabel>();
        dex = Pet.Find("UI_ChildBG/PetInfo02/UI_PropBG/Grid_Label/Label_Agility/Label").GetComponent<UILabel>();
        phy = Pet.Find("UI_ChildBG/PetInfo02/UI_PropBG/Grid_Label/Label_Physical/Label").GetComponent<UILabel>();
        inte = Pet.Find("UI_ChildBG/PetInfo02/UI_PropBG/Grid_Label/Label_Intelligence/Label").GetComponent<UILabel>();
        basestr = Pet.Find("UI_ChildBG/PetInfo02/UI_PropBG/Grid_Numerical/UI_PowerLineBG/Label0").GetComponent<UILabel>();
        basedex = Pet.Find("UI_ChildBG/PetInfo02/UI_PropBG/Grid_Numerical/UI_AgilityLineBG/Label0").GetComponent<UILabel>();
        basephy = Pet.Find("UI_ChildBG/PetInfo02/UI_PropBG/Grid_Numerical/UI_PhysicalLineBG/Label0").GetComponent<UILabel>();
        baseinte = Pet.Find("UI_ChildBG/PetInfo02/UI_PropBG/Grid_Numerical/UI_IntelligenceLineBG/Label0").GetComponent<UILabel>();

        m_PetSkillInfo = Pet.Find("SkillInfo").gameObject;
        // The skill tooltip starts hidden. OnPetSkillClick shows it for a non-zero skill.
        m_PetSkillInfo.SetActive(false);

        m_grid = Pet.Find("UI_ChildBG/PetInfo03/ScrollView/Grid").GetComponent<UIGrid>();
        // The number of skill slots follows the grid's child count. Names are built as UI_Skill0
        // plus the index, which matches UI_Skill01 to UI_Skill09.
        for (int i = 0; i < m_grid.transform.childCount; i++)
        {
            m_SkillObj.Add(Pet.FindChild("UI_ChildBG/PetInfo03/ScrollView/Grid/UI_Skill0" + (i + 1)).gameObject);
            m_SkillIcon.Add(Pet.FindChild("UI_ChildBG/PetInfo03/ScrollView/Grid/UI_Skill0" + (i + 1) + "/SkillIcon").GetComponent<UISprite>());
            m_SkillGift.Add(Pet.FindChild("UI_ChildBG/PetInfo03/ScrollView/Grid/UI_Skill0" + (i + 1) + "/UI_Gift").GetComponent<UISprite>());
        }

        // The spin speed comes from a ConstData entry and is parsed as an integer; int.Parse
        // throws if the text is not one. Update multiplies it by deltaTime, so it acts as degrees
        // per second.
        speed = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(130).constdata);

        Player = form.FindChild("PreviewPlayer").gameObject;
        m_EquipInfo = form.FindChild("PreviewPlayer/Preview_Equipment");
        m_Texture = form.FindChild("PreviewPlayer/Preview_Equipment/equipbg").GetComponent<UITexture>();
        m_playBg = form.FindChild("PreviewPlayer/Preview_PlayerInfo").GetComponent<UITexture>();

        m_RoleVip = form.FindChild("PreviewPlayer/Preview_PlayerInfo/Vip/UI_Vip01").GetComponent<UILabel>();

        // The VIP badge starts hidden. SetRoleVip shows it only for a positive level.
        m_RoleVip.transform.parent.gameObject.SetActive(false);

        m_LabItemValues = new UILabel[13];
        m_SprItemIcons = new GameObject[13];
        m_SprItemSelect = new GameObject[13];
        m_SprItemColors = new UISprite[13];
        m_stars = new GameObject[13][];
        // Slots run from 1 to 13 in the names and from 0 to 12 in the arrays. Names are
        // zero-padded below 10: i = 9 gives UI_Icon_09 and Sprite09, stored at index 8, and i = 10
        // gives UI_Icon_10 and Sprite10, stored at index 9.
        for (int i = 1; i <= 13; i++)
        {
            if (i < 10)
            {
                m_SprItemIcons[i - 1] = form.FindChild("PreviewPlayer/Preview_Equipment/Equip/UI_Icon_0" + i).gameObject;
                m_LabItemValues[i - 1] = m_SprItemIcons[i - 1].transform.FindChild("UI_Lab").GetComponent<UILabel>();
                m_SprItemSelect[i - 1] = m_SprItemIcons[i - 1].transform.FindChild("UI_Selected_Mark").gameObject;

                m_SprItemColors[i - 1] = form.FindChild("PreviewPlayer/Preview_Equipment/Color/Sprite0" + i).GetComponent<UISprite>();
            }
            else
            {
                m_SprItemIcons[i - 1] = form.FindChild("PreviewPlayer/Preview_Equipment/Equip/UI_Icon_" + i).gameObject;
                m_LabItemValues[i - 1] = m_SprItemIcons[i - 1].transform.FindChild("UI_Lab").GetComponent<UILabel>();
                m_SprItemSelect[i - 1] = m_SprItemIcons[i - 1].transform.FindChild("UI_Selected_Mark").gameObject;
                m_SprItemColors[i - 1] = form.FindChild("PreviewPlayer/Preview_Equipment/Color/Sprite" + i).GetComponent<UISprite>();
            }

            // The star child is optional. When it is missing, m_stars keeps null for that slot and
            // SetEquipStar skips it.
            Transform t = m_SprItemIcons[i - 1].transform.FindChild("star");
            if (null != t)
            {
                m_stars[i - 1] = new GameObject[3];
                for (int m = 0; m < 3; m++)
                {
                    m_stars[i - 1][m] = t.FindChild("star" + (m + 1)).gameObject;
                }
            }

        }

        m_closePlayerBtn = form.FindChild("PreviewPlayer/Texture_MainBG/BtnClose").gameObject;
        m_ClosePlayer = form.FindChild("PreviewPlayer/Texture_MainBG/UIShelter").gameObject;

        m_roleName = form.FindChild("PreviewPlayer/Preview_PlayerInfo/Label_CharactorName").GetComponent<UILabel>();
        m_roleLevel = form.FindChild("PreviewPlayer/Preview_PlayerInfo/LvFrame/Label_Num").GetComponent<UILabel>();
        m_roleGuild = form.FindChild("PreviewPlayer/Preview_PlayerInfo/AllianceFrame/Label_Name").GetComponent<UILabel>();
        texture = form.FindChild("PreviewPlayer/Preview_PlayerInfo/texture").GetComponent<UITexture>();
        m_rolePower = form.FindChild("PreviewPlayer/Preview_PlayerInfo/Combat/Value_Combat").GetComponent<UILabel>();

        m_teamBtn = form.FindChild("PreviewPlayer/Preview_PlayerInfo/Btn_Team").gameObject;
        m_chatBtn = form.FindChild("PreviewPlayer/Preview_PlayerInfo/Btn_Chat").gameObject;
        m_addFriendBtn = form.FindChild("PreviewPlayer/Preview_PlayerInfo/Btn_Friend").gameObject;
        // The collider stays off until ShowBodyItemInfo opens the player view.
        box = gameObject.GetComponent<BoxCollider>();
        box.enabled = false;

        m_CliseItemBoxList.Add(form.FindChild("PreviewPlayer/Texture_MainBG").gameObject);

        // Builds the four parallel button lists in a single pass, so their indices stay aligned.
        for (int i = 1; i <= 4; i++)
        {
            BtnObj.Add(form.FindChild("PreviewPlayer/Preview_Equipment/AdditionEffect/UI_Addition_0" + i).GetComponent<UISprite>());

            BtnObjlab.Add(form.FindChild("PreviewPlayer/Preview_Equipment/AdditionEffect/UI_Addition_0" + i + "/Label").GetComponent<UILabel>());

            LightBtnobj.Add(form.FindChild("PreviewPlayer/Preview_Equipment/AdditionEffect/UI_Addition_0" + i + "/UI_Bright").GetComponent<UISprite>());

            BtnObjlab_bright.Add(form.FindChild("PreviewPlayer/Preview_Equipment/AdditionEffect/UI_Addition_0" + i + "/UI_Bright/Label").GetComponent<UILabel>());
        }

        AttrButeShowObj = form.FindChild("PreviewPlayer/Preview_Equipment/SetAttributes").gameObject;

        // The set-attributes box gets a fixed panel depth and starting render queue and begins
        // hidden. ShowAttrBute reveals it for the button that was clicked.
        UIPanel up = Singleton<ToolHelper>.Instance.GetComponentNeed<UIPanel>(AttrButeShowObj);
        up.depth = 17;
        up.startingRenderQueue = 3700;
        AttrButeShowObj.SetActive(false);

        // GetOverPanelRenderQueue scans the draw calls of m_Panel. The model-spawn callbacks
        // switch m_EquipPanel's render queue mode.
        m_Panel = this.GetComponent<UIPanel>();
        m_EquipPanel = form.FindChild("PreviewPlayer/Preview_Equipment/Equip").GetComponent<UIPanel>();
    }

    public void Start()
    {
        // The avatar texture comes from the 3D model manager. It serves as the drag surface for
        // rotating the role model and also as a click target that closes the item detail.
        texture.mainTexture = Miracle3DUIModelManager.Instance.FindTexture();
        m_CliseItemBoxList.Add(texture.gameObject);
        UIEventListener.Get(m_BgClose).onClick = CloseClick;

        for (int i = 0; i < m_SprItemIcons.Length; i++)
        {
            // All 13 slot icons share ClickBodyEquip, which finds the slot by looking up the
            // clicked object's position in the array.
            UIEventListener.Get(m_SprItemIcons[i].gameObject).onClick = ClickBodyEquip;
        }

        UIEventListener.Get(m_closePlayerBtn).onClick = ClosePlayerInfo;

        UIEventListener.Get(texture.gameObject).onDrag = DragAvatar;

        UIEventListener.Get(m_teamBtn).onClick = TeamInfo;
        UIEventListener.Get(m_chatBtn).onClick = ChatInfo;
        UIEventListener.Get(m_addFriendBtn).onClick = OnClick_m_addFriendBtn;

        // All skill slots share OnPetSkillClick, which likewise finds the slot by position in
        // m_SkillObj.
        for (int i = 0; i < m_grid.transform.childCount; i++)
        {
            UIEventListener.Get(m_SkillObj[i]).onClick = OnPetSkillClick;
        }


        for (int i = 0; i < m_CliseItemBoxList.Count; i++)
        {
            UIEventListener.Get(m_CliseItemBoxList[i]).onClick = OnClickm_CliseItemBoxList;
        }

        // The loop covers exactly four buttons, one per entry in BtnObj.
        for (int i = 0; i < 4; i++)
        {
            UIEventListener.Get(BtnObj[i].gameObject).onClick = ShowAttrBute;
        }
    }

    public void OnClickm_CliseItemBoxList(GameObject go)
    {
        CloseItemInfo();
    }


    /// <summary>
    /// Receives clicks on the root BoxCollider, which is enabled only while the player view is
    /// shown.
    /// </summary>
    public void OnClick()
    {
        CloseItemInfo();
    }

    /// <summary>
    /// Reloads the equipment background bundle on every enable. When a texture arrives, the
    /// previous texture is destroyed first (allowing asset destruction) and then replaced; if the
    /// load fails, an error is logged and the old texture stays.
    /// </summary>
    public void OnEnable()
    {
        MiracleResourceManager.Instance.LoadAssetBundle("ui_equipmentpanel", MiracleEnumType.TargetType.TEXTURE, typeof(Texture), (asset) =>
        {
            Texture tex = asset as Texture;
            if (tex != null)
            {
                if (null != m_Texture.mainTexture)
                {
                    DestroyImmediate(m_Texture.mainTexture, true);
                    m_Texture.mainTexture = null;
                }
                m_Texture.mainTexture = tex;
                tex = null;

            }
            else
            {
                Debug.LogError("cant find instanceIcon in Resources/Texture  UI_EquipmentPanel");
            }
        });
    }

    /// <summary>
    /// Tears down the player view: hides the VIP badge and despawns the equipment models. The 3D
    /// role model is destroyed unless the leaderboard UI is active. The background bundle is
    /// released only if a texture had been assigned.
    /// </summary>
    public void OnDisable()
    {
        SetRoleVip(0);
        DestroyBodyModel();

        if (!MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UILeaderboard) && null != Miracle3DUIModelManager.Instance)
        {
            Miracle3DUIModelManager.Instance.Destroy3DModel();
        }

        if (m_Texture.mainTexture != null)
        {
            MiracleResourceManager.Instance.RemoveLoadAssetBundle("ui_equipmentpanel", MiracleEnumType.TargetType.TEXTURE, false);
        }
    }

    /// <summary>
    /// Closes the whole panel from the pet view. It hides the pet root and any wing box, then hides
    /// the preview UI.
    /// </summary>
    public void CloseClick(GameObject go = null)
    {
        Pet.gameObject.SetActive(false);
        MiracleUIManager.Instance.CloseWingInfoBox();
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIPreview);
        // Clearing the callback after it runs keeps a later close from firing it again.
        if (closeAction != null)
        {
            closeAction();
            closeAction = null;
        }
    }
    //------宠物属性界面-------
    /// <summary>
    /// 打开宠物界面
    /// </summary>
    /// <param name="datas"></param>
    /// <param name="petid"></param>
    public void OpenPet(Dictionary<int, List<string>> datas, int petid)
    {
        // Switches to the pet view and turns off the root collider. Before filling in data, it
        // closes any open item box and clears the equipment selection marks.
        Pet.gameObject.SetActive(true);
        box.enabled = false;
        Player.gameObject.SetActive(false);

        CloseItemInfo();
        ItemInfoClose(null);

        // Needed because SetPetData(Dictionary) only appends ids to skillids.
        skillids.Clear();

        SetPetData(datas, petid);
    }

    /// <summary>
    /// Reads a string table. Key 0 holds, in order: level, score, growth value times 10000,
    /// quality, custom name and step. Keys 1 and 2 each hold four values for the current and base
    /// attribute labels. Key 3, which is optional, holds skill ids. Each entry is parsed with
    /// int.Parse or uint.Parse, so malformed text throws.
    /// </summary>
    public void SetPetData(Dictionary<int, List<string>> datas, int petid)
    {
        // A null value marks the dictionary source, which makes the click handlers read skillids
        // instead of a PetData message.
        curpetdata = null;
        #region 宠物头部信息
        PetInfo pet = InfoMgr<PetInfo>.Instance.GetInfo(petid);

        Dictionary<int, PetSkillInfo> dicm = InfoMgr<PetSkillInfo>.Instance.InfoDic;

        Dictionary<int, PetPassiveSkillInfo> dicm1 = InfoMgr<PetPassiveSkillInfo>.Instance.InfoDic;
        m_PetIcon.spriteName = pet.icon;
        // An empty custom name falls back to the pet's localized name from PetInfo.
        string petName = datas[0][4] == "" ? Singleton<MiracleLanguageManager>.Instance.GetText(pet.nameId) : datas[0][4];
        m_PetName.text = Singleton<ToolHelper>.Instance.CombineHexColor(datas, petName);
        m_PetLevel.text = datas[0][0];
        m_PetScore.text = datas[0][1];

        // The growth value maps to a star count, with a 0.01 tolerance to absorb float error. For
        // example, "8500" gives 0.85 and 2 stars, "10000" gives 1.0 and 5 stars, and "7000" is
        // more than 0.01 away from every step, so it shows 0 stars.
        float value = int.Parse(datas[0][2]) * 0.0001f;
        int temp = 0;
        if (Mathf.Abs(value - 0.8f) < 0.01f)
        {
            temp = 1;
        }
        else if (Mathf.Abs(value - 0.85f) < 0.01f)
        {
            temp = 2;
        }
        else if (Mathf.Abs(value - 0.9f) < 0.01f)
        {
            temp = 3;
        }
        else if (Mathf.Abs(value - 0.95f) < 0.01f)
        {
            temp = 4;
        }
        else if (Mathf.Abs(value - 1f) < 0.01f)
        {
            temp = 5;
        }

        // Every star is set on each call, so stars left over from the previous pet never stay lit.
        for (int i = 0; i < temp; i++)
        {
            starObjs[i].SetActive(true);
        }
        for (int i = temp; i < 5; i++)
        {
            starObjs[i].SetActive(false);
        }
        Singleton<ToolHelper>.Instance.SetPetQulityColor(int.Parse(datas[0][3]), m_PetQuaty);
        Singleton<ToolHelper>.Instance.SetPetQualityTitleBg(m_petTitleBg, int.Parse(datas[0][3]));
        // Qualities 1 to 4 choose the qualification sprite. Any other value leaves whatever sprite
        // was set before.
        switch (int.Parse(datas[0][3]))
        {
            case 1:
                m_PetQualification.spriteName = "PetQualification_Common";
                break;
            case 2:
                m_PetQualification.spriteName = "PetQualification_Excellent";
                break;
            case 3:
                m_PetQualification.spriteName = "PetQualification_Myth";
                break;
            case 4:
                m_PetQualification.spriteName = "PetQualification_Epic";
                break;
        }
        Singleton<ToolHelper>.Instance.SetPetStep(m_StepNum, uint.Parse(datas[0][5]));
        #endregion
        #region 宠物属性
        str.text = datas[1][0];
        dex.text = datas[1][1];
        phy.text = datas[1][2];
        inte.text = datas[1][3];

        basestr.text = datas[2][0];
        basedex.text = datas[2][1];
        basephy.text = datas[2][2];
        baseinte.text = datas[2][3];
        #endregion
        #region 宠物技能

        // Hides every slot first, so slots beyond the new pet's skill count stay hidden.
        for (int i = m_SkillObj.Count - 1; i >= 0; i--)
        {
            if (m_SkillObj[i].activeSelf)
            {
                m_SkillObj[i].SetActive(false);
            }
        }

        // Without key 3 the method returns before Reposition. The header and attributes are
        // filled, but all skill slots stay hidden.
        if (!datas.ContainsKey(3))
        {
            return;
        }
        // Sorts the caller's list in place, descending by numeric value. For example "12", "305",
        // "0" becomes 305, 12, 0, so zero ids end up last.
        datas[3].Sort((string a, string b) =>
        {
            return int.Parse(b).CompareTo(int.Parse(a));
        });

        int skillCount = 0;
        // Slot i takes skill i. A list longer than m_SkillObj throws when indexing runs past the
        // slots.
        for (int i = 0; i < datas[3].Count; i++)
        {
            int skillID = int.Parse(datas[3][i]);
            // Zero ids are added as well, so skillids[i] always lines up with slot i for the click
            // handlers.
            skillids.Add(skillID);
            m_SkillObj[i].SetActive(true);
            m_SkillObj[i].transform.GetChild(0).gameObject.SetActive(false);
            m_SkillObj[i].SetActive(true);
            m_SkillIcon[i].enabled = true;
            skillCount++;
            // A zero id re-hides the slot it just activated, and its entry stays in skillids.
            if (skillID == 0)
            {
                m_SkillObj[i].SetActive(false);
                continue;
            }
            else
            {
                // For a known pet, the gift label text depends on the id. An id in the active
                // skill table gets language entry 5452. A passive skill gets 5452 for type 1 and
                // 5453 for type 2. An id in neither table gets an empty label, and MarkAsChanged
                // forces that label to redraw.
                if (null != pet)
                {
                    UILabel skillLanText = m_SkillGift[i].transform.GetChild(0).GetComponent<UILabel>();
                    if (skillID == 0)
                    {
                        skillLanText.text = "";
                    }

                    if (dicm.ContainsKey(skillID))
                    {
                        m_SkillGift[i].gameObject.SetActive(true);
                        skillLanText.text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(5452).cn;
                    }
                    else
                    {
                        m_SkillGift[i].gameObject.SetActive(true);
                        if (dicm1.ContainsKey(skillID))
                        {
                            if (dicm1[skillID].skillType == 1)
                            {
                                skillLanText.text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(5452).cn;
                            }
                            else if (dicm1[skillID].skillType == 2)
                            {
                                skillLanText.text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(5453).cn;
                            }
                        }
                        else
                        {
                            m_SkillGift[i].gameObject.SetActive(true);
                            skillLanText.text = "";
                            skillLanText.MarkAsChanged();
                        }
                    }
                }

                // The icon is looked up in the active table first, then the passive table. If the
                // id is in neither, the slot keeps its previous sprite name.
                PetSkillInfo skillInfo = InfoMgr<PetSkillInfo>.Instance.GetInfo(skillID);
                if (null != skillInfo)
                {
                    m_SkillIcon[i].spriteName = skillInfo.skillIcon;
                }
                else
                {
                    PetPassiveSkillInfo ppSkillInfo = InfoMgr<PetPassiveSkillInfo>.Instance.GetInfo(skillID);
                    if (null != ppSkillInfo)
                    {
                        m_SkillIcon[i].spriteName = ppSkillInfo.skillIcon;
                    }
                }
            }
        }
        // Re-lays out the grid after the slots changed visibility.
        m_grid.Reposition();
        #endregion
    }

    /// <summary>
    /// 打开宠物界面
    /// </summary>
    /// <param name="data"></param>
    public void OpenPet(Proto.PetData data)
    {
        // Switches to the pet view for a PetData message. Unlike the dictionary overload, it
        // leaves the root collider, the item boxes and skillids as they are.
        Pet.gameObject.SetActive(true);
        Player.gameObject.SetActive(false);
        SetPetData(data);
    }

    public void SetPetData(Proto.PetData data)
    {
        // Stored so the click handlers can index currPotential.skills, which is sorted below into
        // the same order as the slots.
        curpetdata = data;
        #region 宠物头部信息

        PetInfo pet = InfoMgr<PetInfo>.Instance.GetInfo((int)data.infoId);

        Dictionary<int, PetSkillInfo> dicm = InfoMgr<PetSkillInfo>.Instance.InfoDic;

        Dictionary<int, PetPassiveSkillInfo> dicm1 = InfoMgr<PetPassiveSkillInfo>.Instance.InfoDic;

        // This first pass sets each gift label by its position in the skill list as received. The
        // sort and loop further down then reassign labels by sorted position, replacing the text
        // for ids found in the active table or with passive type 1 or 2.
        if (null != pet)
        {
            for (int i = 0; i < data.currPotential.skills.Count; i++)
            {
                UILabel skillLanText = m_SkillGift[i].transform.GetChild(0).GetComponent<UILabel>();
                if (data.currPotential.skills[i] == 0)
                {
                    skillLanText.text = "";
                }

                if (dicm.ContainsKey((int)data.currPotential.skills[i]))
                {
                    m_SkillGift[i].gameObject.SetActive(true);
                    skillLanText.text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(5452).cn;
                }
                else
                {
                    m_SkillGift[i].gameObject.SetActive(true);
                    if (dicm1.ContainsKey((int)data.currPotential.skills[i]))
                    {
                        if (dicm1[(int)data.currPotential.skills[i]].skillType == 1)
                        {
                            skillLanText.text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(5452).cn;
                        }
                        else if (dicm1[(int)data.currPotential.skills[i]].skillType == 2)
                        {
                            skillLanText.text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(5453).cn;
                        }
                    }
                    else
                    {
                        m_SkillGift[i].gameObject.SetActive(true);
                        skillLanText.text = "";
                        skillLanText.MarkAsChanged();
                    }
                }
            }
        }

        m_PetIcon.spriteName = pet.icon;
        // The name is stored as bytes. When it is null or converts to an empty string, the pet's
        // localized name from PetInfo is shown instead.
        m_PetName.text = (data.name == null || Singleton<ToolHelper>.Instance.ConvertByteToString(data.name) == "" ? Singleton<MiracleLanguageManager>.Instance.GetText(pet.nameId) : Singleton<ToolHelper>.Instance.ConvertByteToString(data.name));
        m_PetLevel.text = data.level.ToString();
        m_PetScore.text = data.power.ToString();
        Singleton<ToolHelper>.Instance.SetPetStep(m_StepNum, data.step);
        // Uses the same star mapping as the dictionary path. For example, a growRate of 9500 gives
        // 0.95 and 4 stars.
        float value = (int)data.currPotential.growRate * 0.0001f;
        int temp = 0;
        if (Mathf.Abs(value - 0.8f) < 0.01f)
        {
            temp = 1;
        }
        else if (Mathf.Abs(value - 0.85f) < 0.01f)
        {
            temp = 2;
        }
        else if (Mathf.Abs(value - 0.9f) < 0.01f)
        {
            temp = 3;
        }
        else if (Mathf.Abs(value - 0.95f) < 0.01f)
        {
            temp = 4;
        }
        else if (Mathf.Abs(value - 1f) < 0.01f)
        {
            temp = 5;
        }

        for (int i = 0; i < temp; i++)
        {
            starObjs[i].SetActive(true);
        }
        for (int i = temp; i < 5; i++)
        {
            starObjs[i].SetActive(false);
        }
        Singleton<ToolHelper>.Instance.SetPetQulityColor((int)data.currPotential.color, m_PetQuaty);
        Singleton<ToolHelper>.Instance.SetPetQualityTitleBg(m_petTitleBg, (int)data.currPotential.color);
        // The color prefix comes from the pet's quality color and is wrapped around the name
        // further down.
        string hexColor = Singleton<ToolHelper>.Instance.GetPetHexColor((int)data.currPotential.color);
        switch (data.currPotential.color)
        {
            case 1:
                m_PetQualification.spriteName = "PetQualification_Common";
                break;
            case 2:
                m_PetQualification.spriteName = "PetQualification_Excellent";
                break;
            case 3:
                m_PetQualification.spriteName = "PetQualification_Myth";
                break;
            case 4:
                m_PetQualification.spriteName = "PetQualification_Epic";
                break;
        }

        // The closing "[-]" ends the NGUI color tag opened by hexColor. The name is colored only
        // after all the other header fields are set.
        m_PetName.text = hexColor + m_PetName.text + "[-]";

        #endregion
        #region 宠物属性
        str.text = data.stre.ToString();
        dex.text = data.dext.ToString();
        phy.text = data.cons.ToString();
        inte.text = data.inte.ToString();

        // The four rate values of the current potential fill the base labels, using their default
        // ToString form.
        basestr.text = (data.currPotential.streRate).ToString();
        basedex.text = (data.currPotential.dextRate).ToString();
        basephy.text = (data.currPotential.consRate).ToString();
        baseinte.text = (data.currPotential.inteRate).ToString();
        #endregion
        #region 宠物技能
        // With no skills, every slot is hidden and the grid is not repositioned.
        if (data.currPotential.skills == null || data.currPotential.skills.Count <= 0)
        {
            for (int i = m_SkillObj.Count - 1; i >= 0; i--)
            {
                m_SkillObj[i].SetActive(false);
            }
            return;
        }


        // Sorts the message's own list in place, descending. For example {3, 107, 0} becomes {107,
        // 3, 0}. Because curpetdata refers to this same list, click indices match the slots.
        data.currPotential.skills.Sort((uint a, uint b) =>
        {
            return b.CompareTo(a);
        });


        for (int i = m_SkillObj.Count - 1; i >= 0; i--)
        {
            m_SkillObj[i].SetActive(false);
        }

        int skillCount = 0;

        // Slot i takes the i-th sorted id. More ids than slots throws when indexing.
        for (int i = 0; i < data.currPotential.skills.Count; i++)
        {
            int skillID = (int)data.currPotential.skills[i];
            m_SkillObj[i].SetActive(true);
            m_SkillObj[i].transform.GetChild(0).gameObject.SetActive(false);
            m_SkillObj[i].SetActive(true);
            m_SkillIcon[i].enabled = true;
            skillCount++;

            UILabel skillLanText = m_SkillGift[i].transform.GetChild(0).GetComponent<UILabel>();

            // For a zero id, both the slot and its gift marker are hidden.
            if (skillID == 0)
            {
                m_SkillObj[i].SetActive(false);
                m_SkillGift[i].gameObject.SetActive(false);
                continue;
            }
            else
            {
                // A known id shows its gift marker. An active skill sets the icon and label 5452.
                // A passive skill sets the icon, then label 5452 for type 1 or 5453 for type 2.
                m_SkillGift[i].gameObject.SetActive(true);
                PetSkillInfo skillInfo = InfoMgr<PetSkillInfo>.Instance.GetInfo(skillID);
                if (null != skillInfo)
                {
                    m_SkillIcon[i].spriteName = skillInfo.skillIcon;
                    skillLanText.text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(5452).cn;
                }
                else
                {
                    PetPassiveSkillInfo ppSkillInfo = InfoMgr<PetPassiveSkillInfo>.Instance.GetInfo(skillID);
                    if (null != ppSkillInfo)
                    {
                        m_SkillIcon[i].spriteName = ppSkillInfo.skillIcon;
                        if (dicm1[skillID].skillType == 1)
                        {
                            skillLanText.text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(5452).cn;
                        }
                        else if (dicm1[skillID].skillType == 2)
                        {
                            skillLanText.text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(5453).cn;
                        }
                    }
                }
            }
        }

        m_grid.Reposition();
        #endregion
    }

    /// <summary>
    /// A press handler for the skill slots. On press it shows the tooltip for the slot's skill; on
    /// release it hides the tooltip. A zero id returns early and leaves the tooltip in whatever
    /// state it was in.
    /// </summary>
    public void OpenPetSkillInfo(GameObject go, bool ispress)
    {
        if (ispress)
        {
            int index = m_SkillObj.IndexOf(go);
            MiracleUIPetSkillInfo pet = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIPetSkillInfo>(m_PetSkillInfo);
            if (curpetdata != null)
            {
                if (curpetdata.currPotential.skills[index] == 0)
                {
                    return;
                }
                m_PetSkillInfo.SetActive(true);
                pet.SetPetSkillInfo((int)curpetdata.currPotential.skills[index], curpetdata);
            }
            else
            {
                if (skillids.Count > 0)
                {
                    if (skillids[index] == 0)
                    {
                        return;
                    }
                    m_PetSkillInfo.SetActive(true);
                    pet.SetPetSkillInfo(skillids[index], null);
                    pet.SetPetSkillInfo(skillids[index]);
                }
            }
        }
        else
        {
            m_PetSkillInfo.SetActive(false);
        }
    }

    /// <summary>
    /// Click handler for the skill slots. It finds the slot by its position in m_SkillObj, then
    /// reads the skill from curpetdata when present, otherwise from skillids. A zero id hides the
    /// tooltip. An empty skillids on the dictionary path changes nothing.
    /// </summary>
    public void OnPetSkillClick(GameObject go = null)
    {
        int index = m_SkillObj.IndexOf(go);
        MiracleUIPetSkillInfo pet = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIPetSkillInfo>(m_PetSkillInfo);
        // On the PetData path, index i here matches the sorted currPotential.skills, because
        // SetPetData sorted that list in place.
        if (curpetdata != null)
        {
            if (curpetdata.currPotential.skills[index] == 0)
            {
                m_PetSkillInfo.SetActive(false);
                return;
            }
            m_PetSkillInfo.SetActive(true);
            pet.SetPetSkillInfo((int)curpetdata.currPotential.skills[index], curpetdata);
        }
        else
        {
            if (skillids.Count > 0)
            {
                if (skillids[index] == 0)
                {
                    m_PetSkillInfo.SetActive(false);
                    return;
                }
                m_PetSkillInfo.SetActive(true);
                pet.SetPetSkillInfo(skillids[index], null);
                pet.SetPetSkillInfo(skillids[index]);
            }
        }
    }
    #region 玩家界面
    /// <summary>
    /// Handles the four attribute buttons. It hides the box and the clicked button's particle
    /// child, then shows the box filled for that button (type 1 to 4, plus netRole) and highlights
    /// only that button. A name outside the four cases leaves the box hidden and the highlights
    /// unchanged.
    /// </summary>
    public void ShowAttrBute(GameObject go)
    {

        MiracleAttributeEquipment ae = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleAttributeEquipment>(AttrButeShowObj);

        AttrButeShowObj.SetActive(false);

        if (go.transform.Find("particle") != null)
        {
            go.transform.Find("particle").gameObject.SetActive(false);
        }

        switch (go.name)
        {
            case "UI_Addition_01":
                AttrButeShowObj.SetActive(true);

                ae.SetData(Singleton<MiracleLanguageManager>.Instance.GetText(1097), 1, netRole);

                LightBtnobj[0].gameObject.SetActive(true);

                LightBtnobj[1].gameObject.SetActive(false);

                LightBtnobj[2].gameObject.SetActive(false);

                LightBtnobj[3].gameObject.SetActive(false);
                break;
            case "UI_Addition_02":
                AttrButeShowObj.SetActive(true);

                ae.SetData(Singleton<MiracleLanguageManager>.Instance.GetText(1101), 2, netRole);

                LightBtnobj[0].gameObject.SetActive(false);

                LightBtnobj[1].gameObject.SetActive(true);

                LightBtnobj[2].gameObject.SetActive(false);

                LightBtnobj[3].gameObject.SetActive(false);
                break;
            case "UI_Addition_03":
                AttrButeShowObj.SetActive(true);

                ae.SetData(Singleton<MiracleLanguageManager>.Instance.GetText(1104), 3, netRole);

                LightBtnobj[0].gameObject.SetActive(false);

                LightBtnobj[1].gameObject.SetActive(false);

                LightBtnobj[2].gameObject.SetActive(true);

                LightBtnobj[3].gameObject.SetActive(false);
                break;
            case "UI_Addition_04":
                AttrButeShowObj.SetActive(true);

                ae.SetData(Singleton<MiracleLanguageManager>.Instance.GetText(1107), 4, netRole);

                LightBtnobj[0].gameObject.SetActive(false);

                LightBtnobj[1].gameObject.SetActive(false);

                LightBtnobj[2].gameObject.SetActive(false);

                LightBtnobj[3].gameObject.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// 关闭玩家详情
    /// </summary>
    public void ClosePlayerInfo(GameObject go)
    {
        // A two-stage close. If the item info UI is open, this click only closes that detail; the
        // next click despawns the models and hides the preview UI. In both cases it first
        // reactivates the light animation and clears the attribute box and highlights.
        GameObject lightAnim = MiracleUIManager.Instance.GetLightAnim();
        if (lightAnim != null)
        {
            lightAnim.SetActive(true);
        }
        AttrButeShowObj.SetActive(false);

        for (int i = 0; i < 4; i++)
        {
            LightBtnobj[i].gameObject.SetActive(false);
        }

        MiracleUIManager.Instance.CloseWingInfoBox();

        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
        {
            CloseItemInfo();
        }
        else
        {
            DestroyBodyModel();
            MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIPreview);
        }
    }

    /// <summary>
    /// 关闭物品详情
    /// </summary>
    public void CloseItemInfo()
    {
        // Besides hiding the boxes and highlights, it returns any spinning equipment model to its
        // saved rotation and stops the spin, so Update no longer turns it.
        AttrButeShowObj.SetActive(false);

        for (int i = 0; i < 4; i++)
        {
            LightBtnobj[i].gameObject.SetActive(false);
        }

        MiracleUIManager.Instance.CloseItemBox();
        MiracleUIManager.Instance.CloseWingInfoBox();
        if (null != selctTemp)
        {
            selctTemp.localRotation = initrotate;
        }
        selctTemp = null;
        rotate = false;
    }

    /// <summary>
    /// 关闭物品详情
    /// </summary>
    /// <param name="go"></param>
    public void ItemInfoClose(GameObject go)
    {
        // Closes the item box through its UI root, if one exists. select is cleared only when a
        // sender object is passed. HideAllSelectState also resets temppos to -1.
        AttrButeShowObj.SetActive(false);

        for (int i = 0; i < 4; i++)
        {
            LightBtnobj[i].gameObject.SetActive(false);
        }

        MiracleUIItemBoxInfo info = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);

        if (info != null)
        {
            info.Close(null);
        }

        if (go != null)
        {
            select = null;
        }

        HideAllSelectState();
    }

    /// <summary>
    ///   点击身上的装备
    /// </summary>
    /// <param name="go"></param>
    public void ClickBodyEquip(GameObject go)
    {
        // Resets the previous detail and selection first, then finds the clicked slot.
        ItemInfoClose(null);

        int pos = Array.IndexOf<GameObject>(m_SprItemIcons, go);

        if (pos == -1) return;

        // Slot 10 is the wing. It opens the wing detail at an x offset of 245, and only when the
        // role has a wing.
        if (pos == 10)
        {
            if (netRole.wing != null)
            {
                WingInfo wing = InfoMgr<WingInfo>.Instance.GetInfo(netRole.wing.id);
                MiracleUIManager.Instance.ShowPanel<MiracleUIWingItemDetail>(MiracleEnumType.UIType.UIWingInfo, new Vector3(245f, 0f, 0f), (wingDetail) =>
                {
                    wingDetail.gameObject.SetActive(true);
                    wingDetail.ShowItemBox(wing, netRole);
                });
            }
        }
        else if (pos == 12)
        {
            MiracleUIManager.Instance.CloseWingInfoBox();

            MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, m_BoxInfo =>
            {
                m_BoxInfo.m_mountBox.ShowNetHorseDetail(netRole.horse, new Vector3(290, 30, -160));
            });
        }
        else if (pos == 11)
        {
            MiracleUIManager.Instance.CloseWingInfoBox();
            if (netRole.pet != null)
            {
                PetInfo pet = InfoMgr<PetInfo>.Instance.GetInfo((int)netRole.pet.infoId);

                if (pet != null)
                {
                    MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, m_BoxInfo =>
                    {
                        m_BoxInfo.m_petPreview.gameObject.SetActive(true);
                        m_BoxInfo.m_petPreview.ShowPetData(netRole.pet, new Vector3(250f, 0f, 0f));
                    });
                }
            }
        }
        else
        {
            // Equipment slots cast the index straight to BodyPosition, so slot i must equal that
            // enum value. Only these slots start the model spin.
            MiracleUIManager.Instance.CloseWingInfoBox();
            MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, m_BoxInfo =>
              {
                  m_BoxInfo.equipItemBox.ShowNetRoleEuqip((BodyPosition)pos, netRole);
              });


            RotateModel(true, pos);
        }

        // The slot is marked selected even when no detail opens, for example for the wing slot
        // when the role has no wing.
        if (temppos != -1 && temppos != pos)
        {
            SetSelectState(temppos, false);
        }

        temppos = pos;
        SetSelectState(pos, true);
    }

    /// <summary>
    /// Only the upper bound is checked. The object is toggled only when its state differs.
    /// </summary>
    public void SetSelectState(int pos, bool state)
    {
        if (pos < m_SprItemSelect.Length)
        {
            if (m_SprItemSelect[pos].activeSelf != state)
            {
                m_SprItemSelect[pos].SetActive(state);
            }
        }
    }

    public void HideAllSelectState()
    {
        temppos = -1;
        for (int i = 0; i < m_SprItemSelect.Length; i++)
        {
            if (m_SprItemSelect[i].activeSelf)
            {
                m_SprItemSelect[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Maps an EquipPos to a BodyPosition, with Armor for any value not listed. A double-handed
    /// weapon maps to the right weapon slot. A ring or an any-hand weapon goes right unless the
    /// local hero's body equipment for occp already has key 7 (rings) or key 2 (weapons), in which
    /// case it goes left. It reads the local hero's backpack, not netRole.
    /// </summary>
    public Proto.BodyPosition CalculateBodyPosition(int occp, int pos)
    {
        BodyPosition position = BodyPosition.BodyPosition_Armor;
        switch ((EquipPos)pos)
        {
            case EquipPos.EquipPos_HandLeft:
                position = BodyPosition.BodyPosition_WeaponLeft;
                break;
            case EquipPos.EquipPos_HandRight:
                position = BodyPosition.BodyPosition_WeaponRight;
                break;
            case EquipPos.EquipPos_HandDouble:
                position = BodyPosition.BodyPosition_WeaponRight;
                break;
            case EquipPos.EquipPos_Head:
                position = BodyPosition.BodyPosition_Head;
                break;
            case EquipPos.EquipPos_Armor:
                position = BodyPosition.BodyPosition_Armor;
                break;
            case EquipPos.EquipPos_Leg:
                position = BodyPosition.BodyPosition_Leg;
                break;
            case EquipPos.EquipPos_Gauntlets:
                position = BodyPosition.BodyPosition_Hand;
                break;
            case EquipPos.EquipPos_Shoot:
                position = BodyPosition.BodyPosition_Boot;
                break;
            case EquipPos.EquipPos_Neck:
                position = BodyPosition.BodyPosition_Neck;
                break;
            case EquipPos.EquipPos_Ring:
                if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp).ContainsKey(7u))
                {
                    position = BodyPosition.BodyPosition_RingRight;
                }
                else
                {
                    position = BodyPosition.BodyPosition_RingLeft;
                }
                break;
            case EquipPos.EquipPos_HandAll:
                if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp).ContainsKey(2u))
                {
                    position = BodyPosition.BodyPosition_WeaponRight;
                }
                else
                {
                    position = BodyPosition.BodyPosition_WeaponLeft;
                }
                break;
        }
        return position;
    }

    /// <summary>
    /// Acts only when the spawn pool has a model at pos. It restores the previous model's rotation
    /// before switching, records the new model's current rotation for later restore, and then
    /// enables spinning. The parameter shadows the field, hence this.rotate.
    /// </summary>
    public void RotateModel(bool rotate, int pos)
    {
        if (MiracleUISpawnPool.Instance.m_model.ContainsKey(pos))
        {
            if (null != selctTemp)
            {
                selctTemp.localRotation = initrotate;
            }
            selctTemp = MiracleUISpawnPool.Instance.m_model[pos];
            if (null != selctTemp)
            {
                initrotate = Quaternion.Euler(selctTemp.eulerAngles);
                this.rotate = rotate;
            }
        }
    }

    public void Update()
    {
        // Transform.Rotate defaults to local space, so the model turns about its own up axis. For
        // example, speed 90 at 60 fps turns it 1.5 degrees per frame.
        if (rotate)
        {
            selctTemp.Rotate(Vector3.up, Time.deltaTime * speed);
        }
    }

    /// <summary>
    /// Stops the spin and forgets the model without restoring its rotation, because every spawned
    /// equipment model is despawned right after.
    /// </summary>
    public void DestroyBodyModel()
    {
        rotate = false;
        selctTemp = null;
        MiracleUISpawnPool.Instance.DespawnerEquipAll();
    }

    /// <summary>
    /// Places the model at the slot icon's world position, raised by the item's posy, using the
    /// enhance level from that slot's body info. It also spawns the slot's effect at the icon
    /// origin, passing the role's extra attributes keyed by slot.
    /// </summary>
    public void CreateEquipModel(ItemInfo equipInfo, MiracleNetRoleInfo netRole, int pos)
    {
        Vector3 gopos = m_SprItemIcons[pos].transform.TransformPoint(new Vector3(0, equipInfo.posy, 0));

        uint lvl = netRole.bodyinfo[pos].enhancelvl;

        MiracleUISpawnPool.Instance.SpawnerUIEquip(gopos, equipInfo, pos, lvl, -1, null, gameObject, setRenderQueue =>
        {
            // Puts the model above the root panel's highest draw-call queue. If that is 0 (no draw
            // calls yet), it falls back to 3450 and pins the equipment panel to start at 3451, so
            // the slot widgets draw over the model. Otherwise the equipment panel is set back to
            // Automatic and toggled off and on, refreshing it after the mode change.
            int _q = GetOverPanelRenderQueue();

            if (_q == 0)
            {
                _q = 3450;
                m_EquipPanel.renderQueue = UIPanel.RenderQueue.StartAt;
                m_EquipPanel.startingRenderQueue = _q + 1;
            }
            else if (m_EquipPanel.renderQueue != UIPanel.RenderQueue.Automatic)
            {
                m_EquipPanel.renderQueue = UIPanel.RenderQueue.Automatic;
                m_EquipPanel.gameObject.SetActive(false);
                m_EquipPanel.gameObject.SetActive(true);
            }
            setRenderQueue.SetQueue(_q);
        });
        Vector3 gopos1 = m_SprItemIcons[pos].transform.TransformPoint(new Vector3(0, 0, 0));

        MiracleUISpawnPool.Instance.SpawnerUIEquipEffect(gopos1, equipInfo, netRole.extAttrs[(uint)pos], pos, gameObject);
    }

    public void CreateHorseModel(HorseInfo horse, int pos)
    {
        // Uses the same placement and render-queue rule as CreateEquipModel, with the horse's
        // bagOffsetY as the height.
        Vector3 gopos = m_SprItemIcons[pos].transform.TransformPoint(new Vector3(0, horse.bagOffsetY, 0));
        MiracleUISpawnPool.Instance.SpawnerUIHorse(gopos, horse, pos, gameObject, setRenderQueue =>
        {
            int _q = GetOverPanelRenderQueue();

            if (_q == 0)
            {
                _q = 3450;
                m_EquipPanel.renderQueue = UIPanel.RenderQueue.StartAt;
                m_EquipPanel.startingRenderQueue = _q + 1;
            }
            else if (m_EquipPanel.renderQueue != UIPanel.RenderQueue.Automatic)
            {
                m_EquipPanel.renderQueue = UIPanel.RenderQueue.Automatic;
                m_EquipPanel.gameObject.SetActive(false);
                m_EquipPanel.gameObject.SetActive(true);
            }
            setRenderQueue.SetQueue(_q);
        });
    }

    public void CreateHorseSkinModel(HorseSkinInfo horseSkin, int pos)
    {
        // Uses the same placement and render-queue rule, with the skin's bagOffsetY as the height.
        Vector3 gopos = m_SprItemIcons[pos].transform.TransformPoint(new Vector3(0, horseSkin.bagOffsetY, 0));
        MiracleUISpawnPool.Instance.SpawnerUISkinHorse(gopos, horseSkin, pos, gameObject, setRenderQueue =>
        {
            int _q = GetOverPanelRenderQueue();
            if (_q == 0)
            {
                _q = 3450;
                m_EquipPanel.renderQueue = UIPanel.RenderQueue.StartAt;
                m_EquipPanel.startingRenderQueue = _q + 1;
            }
            else if (m_EquipPanel.renderQueue != UIPanel.RenderQueue.Automatic)
            {
                m_EquipPanel.renderQueue = UIPanel.RenderQueue.Automatic;
                m_EquipPanel.gameObject.SetActive(false);
                m_EquipPanel.gameObject.SetActive(true);
            }
            setRenderQueue.SetQueue(_q);
        });
    }

    public void CreateWingModel(WingInfo wingInfo, int pos)
    {
        // Uses a fixed -20 offset. Only the model's queue is set (3450 when no draw calls exist);
        // the equipment panel's mode is left unchanged.
        Vector3 gopos = m_SprItemIcons[pos].transform.TransformPoint(new Vector3(0, -20, 0));

        MiracleUISpawnPool.Instance.SpawnerUIWing(gopos, wingInfo, pos, gameObject, setRenderQueue =>
        {
            int _q = GetOverPanelRenderQueue();
            setRenderQueue.SetQueue(_q == 0 ? 3450 : _q);
        });
    }


    /// <summary>
    /// Returns the highest renderQueue among the root panel's non-null draw calls, or 0 when there
    /// are none. For example, queues 3000, 3002 and 3001 give 3002.
    /// </summary>
    public int GetOverPanelRenderQueue()
    {
        int _q = 0;
        for (int i = 0; i < m_Panel.drawCalls.Count; i++)
        {
            UIDrawCall uIDrawCall = m_Panel.drawCalls[i];
            if (uIDrawCall == null) continue;
            if (_q < uIDrawCall.renderQueue)
            {
                _q = uIDrawCall.renderQueue;
            }
        }
        return _q;
    }
    #endregion



    #region  玩家查看界面
    /// <summary>
    /// 获取玩家物品信息
    /// </summary>
    public void ShowNetRoleBodyItem()
    {
        // Redraws the player view from the stored netRole. It does nothing before ShowBodyItemInfo
        // has run.
        if (netRole != null)
        {
            ShowBodyItemInfo(netRole);
        }
    }

    /// <summary>
    /// 设置玩家Vip
    /// </summary>
    /// <param name="vip"></param>
    public void SetRoleVip(uint vip)
    {
        // Any positive level shows the badge with that number. 0 hides it, which is how OnDisable
        // resets it.
        if (vip > 0)
        {
            m_RoleVip.text = vip.ToString();
            m_RoleVip.transform.parent.gameObject.SetActive(true);
        }
        else
        {
            m_RoleVip.transform.parent.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 显示角色的装备信息
    /// </summary>
    /// <param name="netRole"></param>
    public void ShowBodyItemInfo(MiracleNetRoleInfo netRole)
    {
        // Switches to the player view, stores the role and builds its 3D model and header labels
        // before any slot is filled.
        SetRoleVip(netRole.data.vip);
        Player.SetActive(true);
        box.enabled = true;
        Pet.gameObject.SetActive(false);

        this.netRole = netRole;

        ModelInfo(netRole);
        // The team, chat and friend buttons appear only for a role other than the local hero that
        // is also online.
        bool active = netRole.roleID != Singleton<MiracleHero>.Instance.onLineRoleID && netRole.online;
        m_teamBtn.SetActive(active);
        m_chatBtn.SetActive(active);
        m_addFriendBtn.SetActive(active);

        // Despawns the previous role's models before spawning new ones, so the models from two
        // roles never stay together.
        DestroyBodyModel();

        int j = 0;
        // Body info entry i fills slot i, so the entries must be in slot order and there can be at
        // most 13. An enhance level of 5 shows "+5", and 0 hides the label.
        for (int i = 0; i < netRole.bodyinfo.Count; i++)
        {
            if (netRole.bodyinfo[i].equip != null)
            {
                ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(netRole.bodyinfo[i].equip.infoId);
                if (itemInfo != null)
                {
                    if (netRole.bodyinfo[i].enhancelvl > 0)
                    {
                        m_LabItemValues[i].text = "+" + netRole.bodyinfo[i].enhancelvl;
                        m_LabItemValues[i].gameObject.SetActive(true);
                    }
                    else
                    {
                        m_LabItemValues[i].gameObject.SetActive(false);
                    }

                    Singleton<ToolHelper>.Instance.SetItemStaticQulity(itemInfo.color, m_SprItemColors[i]);

                    if (!m_SprItemIcons[i].gameObject.activeSelf)
                    {
                        m_SprItemIcons[i].gameObject.SetActive(true);
                    }

                    CreateEquipModel(itemInfo, netRole, i);
                    SetEquipStar(i, itemInfo.starNum);
                }
                else
                {
                    // An unknown item id is treated like an empty slot: the icon, the color frame
                    // and the stars are hidden.
                    m_SprItemIcons[i].gameObject.SetActive(false);
                    m_SprItemColors[i].gameObject.SetActive(false);
                    SetEquipStar(i, 0);
                }
            }
            else
            {
                m_SprItemIcons[i].gameObject.SetActive(false);
                m_SprItemColors[i].gameObject.SetActive(false);
                SetEquipStar(i, 0);
            }
            j++;
        }

        // j ends up equal to bodyinfo.Count. For example, 10 entries hide the color frames of
        // slots 10 to 12; the pet and horse code below then tints slots 11 and 12 again when
        // present.
        for (int i = j; i < m_SprItemColors.Length; i++)
        {
            m_SprItemColors[i].gameObject.SetActive(false);
        }


        if (this.netRole.pet != null)
        {
            Singleton<ToolHelper>.Instance.SetPetQulityColor((int)this.netRole.pet.color, m_SprItemColors[11]);
        }

        // A horse skin takes priority over the horse for the slot 12 frame. -1 means no quality
        // was found, and the frame is left untouched.
        int qavlue = -1;
        if (this.netRole.horseSkinId > 0)
        {
            HorseSkinInfo skinInfo = InfoMgr<HorseSkinInfo>.Instance.GetInfo(this.netRole.horseSkinId);
            if (skinInfo != null)
            {
                qavlue = skinInfo.quality;
            }
        }
        else if (this.netRole.horse != null)
        {
            HorseInfo horseInfo = InfoMgr<HorseInfo>.Instance.GetInfo(this.netRole.horse.infoId);
            if (horseInfo != null)
            {
                qavlue = horseInfo.color;
            }
        }

        if (qavlue > -1)
        {
            m_SprItemIcons[12].gameObject.SetActive(true);
            Singleton<ToolHelper>.Instance.SetItemStaticQulity(qavlue, m_SprItemColors[12]);
        }

        //左手武器
        SetLeftWeaponInfo(netRole);

        //翅膀
        SetWingInfo(netRole);

        //坐骑
        SetHorseInfo(netRole);
        //宠物
        SetPetInfo(netRole);

        // Runs last because it reads netRole, which was stored earlier in this method.
        ShowParticleForAttrbute();
    }

    /// <summary>
    /// Lights the first num stars of the slot. For example, num 2 lights star1 and star2 and hides
    /// star3, and num 3 or more lights all three. Slots without stars, or past the array, are
    /// skipped.
    /// </summary>
    public void SetEquipStar(int idx, int num)
    {
        if (idx < m_stars.Length)
        {
            if (m_stars[idx] != null)
            {
                for (int i = 0; i < m_stars[idx].Length; i++)
                {
                    if (i < num)
                    {
                        m_stars[idx][i].SetActive(true);
                    }
                    else
                    {
                        m_stars[idx][i].SetActive(false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Slot 11 starts hidden. With a pet, the icon is shown without an enhance label. If the
    /// PetInfo lookup fails, it logs and returns with the icon visible but no model spawned.
    /// </summary>
    public void SetPetInfo(MiracleNetRoleInfo role)
    {
        int pos = 11;
        m_SprItemIcons[pos].SetActive(false);
        if (role.pet != null)
        {
            m_SprItemIcons[11].gameObject.SetActive(true);
            m_LabItemValues[11].gameObject.SetActive(false);

            PetInfo pInfo = InfoMgr<PetInfo>.Instance.GetInfo((int)role.pet.infoId);
            if (pInfo == null)
            {
                DebugUtil.Log("petinfo is null");
                return;
            }
            CreatePetModel(pInfo, 11);
        }
    }

    public void CreatePetModel(PetInfo pet, int pos)
    {
        // The pet model uses a fixed -20 offset and, unlike the other models, has no render-queue
        // callback.
        Vector3 gopos = m_SprItemIcons[pos].transform.TransformPoint(new Vector3(0, -20, 0));
        MiracleUISpawnPool.Instance.SpawnerUIPet(gopos, pet, pos, gameObject);
    }

    /// <summary>
    /// A horse skin wins over the horse for slot 12, and the slot is hidden only when neither is
    /// set. The skin is looked up through the field netRole, which ShowBodyItemInfo sets to this
    /// same role before calling.
    /// </summary>
    public void SetHorseInfo(MiracleNetRoleInfo role)
    {
        int pos = 12;

        if (role.horseSkinId > 0)
        {
            HorseSkinInfo hsInfo = InfoMgr<HorseSkinInfo>.Instance.GetInfo(netRole.horseSkinId);
            if (hsInfo != null)
            {
                m_SprItemIcons[pos].SetActive(true);
                CreateHorseSkinModel(hsInfo, pos);
            }
        }
        else if (role.horse != null)
        {
            HorseInfo hinfo = InfoMgr<HorseInfo>.Instance.GetInfo(role.horse.infoId);
            if (hinfo != null)
            {
                m_SprItemIcons[pos].SetActive(true);
                CreateHorseModel(hinfo, pos);
            }
        }
        else
        {
            m_SprItemIcons[pos].SetActive(false);
        }
    }

    /// <summary>
    /// Scans the body info for an equipped item whose infoId is 4. If its EquipBaseInfo position is
    /// 3, slot 3's enhance label is hidden. A missing EquipBaseInfo logs an error and stops the
    /// scan.
    /// </summary>
    public void SetLeftWeaponInfo(MiracleNetRoleInfo netRole)
    {
        for (int i = 0; i < netRole.bodyinfo.Count; i++)
        {
            if (netRole.bodyinfo[i].equip != null && netRole.bodyinfo[i].equip.infoId == 4)
            {

                EquipBaseInfo equipInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(netRole.bodyinfo[i].equip.infoId);
                if (equipInfo == null)
                {
                    DebugUtil.LogError("equip is not exist, id " + netRole.bodyinfo[i].equip.infoId);
                    return;
                }
                if (equipInfo.position == 3)
                {
                    m_LabItemValues[3].gameObject.SetActive(false);
                }
            }
        }
    }

    public void SetWingInfo(MiracleNetRoleInfo role)
    {
        int pos = 10;

        // No wing or wing id 0 hides the slot, its label and its color frame.
        if (role.wing != null && role.wing.id != 0)
        {
            WingInfo wingInfo = InfoMgr<WingInfo>.Instance.GetInfo(role.wing.id);
            if (wingInfo != null)
            {
                // The frame quality defaults to 4 and becomes 2 for occp values 1, 4 and 7.
                int _color = 4;

                if (role.occp == 1 || role.occp == 4 || role.occp == 7)
                {
                    _color = 2;
                }

                Singleton<ToolHelper>.Instance.SetItemStaticQulity(_color, m_SprItemColors[pos]);
                // Level 0 gives an empty but active label, and level 3 gives "+3".
                m_LabItemValues[pos].text = role.wing.level == 0 ? string.Empty : "+" + role.wing.level;
                m_SprItemIcons[pos].gameObject.SetActive(true);

                m_LabItemValues[pos].gameObject.SetActive(true);
                CreateWingModel(wingInfo, pos);
            }
        }
        else
        {
            m_SprItemIcons[pos].gameObject.SetActive(false);
            m_LabItemValues[pos].gameObject.SetActive(false);
            m_SprItemColors[pos].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Creates the role's 3D model through the model manager, then fills the name, formatted level,
    /// guild and power labels.
    /// </summary>
    public void ModelInfo(MiracleNetRoleInfo netRole)
    {
        Miracle3DUIModelManager.Instance.CreateNetRole3DModel(netRole);
        m_roleName.text = netRole.name;

        m_roleLevel.text = Singleton<ToolHelper>.Instance.GetCurLvlShowName((int)netRole.attr.level);

        m_roleGuild.text = netRole.guildName;

        m_rolePower.text = netRole.attr.power.ToString();
    }

    /// <summary>
    /// Passes the drag delta on the avatar texture to the model manager, which handles the
    /// rotation.
    /// </summary>
    public void DragAvatar(GameObject go, Vector2 v)
    {
        Miracle3DUIModelManager.Instance.OnDrag(v);
    }

    /// <summary>
    /// 邀请
    /// </summary>
    /// <param name="go"></param>
    public void TeamInfo(GameObject go)
    {
        // Checks run in order and the first failure shows a tip and returns. First, the local
        // hero's current map must allow both creating and joining teams; a map missing from the
        // table skips this check. Next, the target must be online and the local team must not be
        // full. Finally, the target must not already be the leader or a member.
        if (InfoMgr<BigMapInfo>.Instance.InfoDic.ContainsKey(Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId))
        {
            BigMapInfo mapInfo = InfoMgr<BigMapInfo>.Instance.InfoDic[Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId];
            if (mapInfo.isCreateTeam == 0 || mapInfo.isJoinTeam == 0)
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90001411), true);
                return;
            }
        }

        if (!netRole.online)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90000108), true);
            return;
        }

        //自己是队伍成员 而且队员满了
        if (Singleton<MiracleTeamMessage>.Instance.IsTeamMemberFull())
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5211), true);
            return;
        }

        //对方id是队长或者是队员
        if (Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Count > 0)
        {
            if (Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Exists((p1) => { return p1.roleId == netRole.roleID; }))
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90001414), true);
                return;
            }
        }

        if (Singleton<MiracleTeamMessage>.Instance.OthersInfo.Count > 0)
        {
            if (Singleton<MiracleTeamMessage>.Instance.OthersInfo.Exists((p1) => { return p1.roleId == netRole.roleID; }))
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90001414), true);
                return;
            }
        }

        // The tip is shown as soon as the request is sent, before any server reply.
        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5209), true);
        CmdTeamInvate(netRole.roleID);
    }
    /// <summary>
    /// 发送邀请 
    /// </summary>
    /// <param name="roleID"></param>
    public void CmdTeamInvate(ulong roleID)
    {
        // Sends an invite listing the single target role id.
        CmdTeamInviteToTeamReq req = new CmdTeamInviteToTeamReq();
        req.targetRoleId.Add(roleID);
        byte[] data = Message<TeamInviteToTeamMessage>.Instance.GetData<CmdTeamInviteToTeamReq>(req);
        NetClient.Instance.SendData(data, true);
    }


    /// <summary>
    /// Closes the item detail and the models, sets the local hero's flag and requests the target's
    /// friend data. It then hides the leaderboard, arena and alliance UIs; deactivating this object
    /// along the way also runs OnDisable.
    /// </summary>
    public void ChatInfo(GameObject go)
    {
        ItemInfoClose(null);
        DestroyBodyModel();
        Singleton<MiracleHero>.Instance.OnLineHeroRole.isOpenTeamBox = true;
        CmdFriendDataReq(netRole.roleID);
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UILeaderboard);
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIArena);
        gameObject.SetActive(false);
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIAlliance);

    }

    public void CmdFriendDataReq(ulong roleid)
    {
        CmdFriendDataReq req = new CmdFriendDataReq();
        req.roleId = roleid;
        byte[] data = Message<FriendDataReqMessage>.Instance.GetData<CmdFriendDataReq>(req);
        NetClient.Instance.SendData(data, true);
    }



    /// <summary>
    /// Does nothing when no role is shown. If the role is already in the local hero's friend list,
    /// a tip is shown; otherwise a confirmation tip is shown and the add request is sent without
    /// waiting for a reply.
    /// </summary>
    public void OnClick_m_addFriendBtn(GameObject go)
    {
        if (netRole != null)
        {
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.FriendList.Contains(netRole.roleID))
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5272), true);
                return;
            }
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5047), true);
            CmdFriendAddReq();
        }
    }
    /// <summary>
    /// Uses the stored netRole, so it must run after ShowBodyItemInfo.
    /// </summary>
    public void CmdFriendAddReq()
    {
        CmdFriendAddReq req = new CmdFriendAddReq();
        req.roleId = netRole.roleID;
        byte[] data = Message<FriendAddMessage>.Instance.GetData<CmdFriendAddReq>(req);
        NetClient.Instance.SendData(data, true);
    }

    /// <summary>
    /// Fills the four attribute buttons from the role's values: index 0 is strength, 1 is enhance,
    /// 3 is gem and 2 is suit, matching the types ShowAttrBute passes. A value of 0 shows text 1098
    /// at half alpha. Any other value swaps in the normal atlas, formats its text and uses full
    /// alpha.
    /// </summary>
    public void ShowParticleForAttrbute()
    {
        int StrenValue = Singleton<ToolHelper>.Instance.GetCurStrength(netRole);
        if (StrenValue == 0)
        {
            BtnObjlab[0].text = Singleton<MiracleLanguageManager>.Instance.GetText(1098);
            BtnObjlab_bright[0].text = Singleton<MiracleLanguageManager>.Instance.GetText(1098);
            BtnObj[0].color = new Color(1f, 1f, 1f, 0.5f);
        }
        else
        {
            BtnObj[0].atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(BtnObj[0].atlas);
            BtnObjlab[0].text = Singleton<MiracleLanguageManager>.Instance.GetText(1100, StrenValue);
            BtnObjlab_bright[0].text = Singleton<MiracleLanguageManager>.Instance.GetText(1100, StrenValue);
            BtnObj[0].color = new Color(1f, 1f, 1f, 1f);
        }

        int enhanceCount = Singleton<ToolHelper>.Instance.GetCurEnhance(netRole);
        if (enhanceCount == 0)
        {
            BtnObjlab[1].text = Singleton<MiracleLanguageManager>.Instance.GetText(1098);
            BtnObjlab_bright[1].text = Singleton<MiracleLanguageManager>.Instance.GetText(1098);
            BtnObj[1].color = new Color(1f, 1f, 1f, 0.5f);
        }
        else
        {
            BtnObj[1].atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(BtnObj[1].atlas);
            BtnObjlab[1].text = Singleton<MiracleLanguageManager>.Instance.GetText(1103, enhanceCount);
            BtnObjlab_bright[1].text = Singleton<MiracleLanguageManager>.Instance.GetText(1103, enhanceCount);
            BtnObj[1].color = new Color(1f, 1f, 1f, 1f);
        }
        int gemCount = Singleton<ToolHelper>.Instance.GetCurGem(netRole);
        if (gemCount == 0)
        {
            BtnObjlab[3].text = Singleton<MiracleLanguageManager>.Instance.GetText(1098);
            BtnObjlab_bright[3].text = Singleton<MiracleLanguageManager>.Instance.GetText(1098);
            BtnObj[3].color = new Color(1f, 1f, 1f, 0.5f);
        }
        else
        {
            BtnObj[3].atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(BtnObj[3].atlas);
            // For gems and suits, the value is itself an id in the gem and suit tables, and those
            // table entries supply the numbers in the button text.
            EquipGemInfo gemInfo = InfoMgr<EquipGemInfo>.Instance.GetInfo(gemCount);
            BtnObjlab[3].text = Singleton<MiracleLanguageManager>.Instance.GetText(1109, gemInfo.GemCount, gemInfo.GemLevel);
            BtnObjlab_bright[3].text = Singleton<MiracleLanguageManager>.Instance.GetText(1109, gemInfo.GemCount, gemInfo.GemLevel);
            BtnObj[3].color = new Color(1f, 1f, 1f, 1f);
        }
        int equipCount = Singleton<ToolHelper>.Instance.GetCurEquip(netRole);
        if (equipCount == 0)
        {
            BtnObjlab[2].text = Singleton<MiracleLanguageManager>.Instance.GetText(1098);
            BtnObjlab_bright[2].text = Singleton<MiracleLanguageManager>.Instance.GetText(1098);
            BtnObj[2].color = new Color(1f, 1f, 1f, 0.5f);
        }
        else
        {
            BtnObj[2].atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(BtnObj[2].atlas);
            EquipSuitInfo equipInfo = InfoMgr<EquipSuitInfo>.Instance.GetInfo(equipCount);
            BtnObjlab[2].text = Singleton<MiracleLanguageManager>.Instance.GetText(1106, equipInfo.equipLevel, equipInfo.equipStart);
            BtnObjlab_bright[2].text = Singleton<MiracleLanguageManager>.Instance.GetText(1106, equipInfo.equipLevel, equipInfo.equipStart);
            BtnObj[2].color = new Color(1f, 1f, 1f, 1f);
        }

        // Every highlight is cleared after a refresh, so no button looks selected until it is
        // clicked.
        for (int i = 0; i < 4; i++)
        {
            LightBtnobj[i].gameObject.SetActive(false);
        }
    }

    #endregion
}
