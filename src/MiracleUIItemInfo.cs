/*
 * Draws one item slot of an NGUI grid and turns taps, holds and double taps on it into item detail
 * panels and bag actions. The slot is reused across the backpack, warehouse, shop, recycle
 * ("Back"), gem inlay, turntable and god-equipment put-in grids, and m_gridType picks which branch
 * of OnPress, OnClick and OnDoubleClick runs. InitComponent caches the child widgets once; after
 * that SetItemInfo, SetGemInfo or LockItemGrid repaint the slot and set pos, itemId and m_lock.
 * The click handlers use pos to find the item in the hero's BagItemsDic, or in the current
 * warehouse page, and then open MiracleUIItemBoxInfo through MiracleUIManager.ShowPanel with a
 * callback. All slots share the selection through m_BackPack.selectposition and
 * m_BackPack.m_lastSelect, and share the static lastType used by turntable clicks.
 */
using UnityEngine;
using System.Collections.Generic;
using Proto;

/// <summary>
/// Each instance is one slot, and its pos field is the key used to look the item up. The slot keeps
/// no copy of the item itself, so every handler reads the bag again at the moment it runs.
/// </summary>
public class MiracleUIItemInfo : MonoBehaviour
{
    /// <summary>atals's type define</summary>
	public enum IconAtlasType : int
	{
		ICON=0,
		PetAtlas = 1,
		EquipAtals = 2,
		MagicAtals = 3,
		Other = 4,
	}
    /// <summary>
    /// Marker shown while the slot's item sits in the reback bag. UpdateInRebackBagFlag toggles it,
    /// and every repaint path clears it.
    /// </summary>
    public GameObject m_InRebackFlag;
    /// <summary>BackGround Sprite</summary>
    public UISprite m_sprBg;
    /// <summary>Icon</summary> 
    public UISprite m_sprIcon;
    /// <summary>Lock</summary>
    public UISprite m_sprLock;
    /// <summary>UI_ItemLock</summary>
    public UISprite m_gridLock;
    /// <summary>
    /// Selection highlight. It is switched through UpdateSelectFlag, and SetItemInfo restores it
    /// from m_BackPack.selectposition.
    /// </summary>
    public GameObject m_selectGo;
    /// <summary>Up Arror</summary> 
    public UISprite m_sprUp;
    /// <summary>
    /// Animator on the up arrow. InitComponent disables it, and nothing in this class enables it
    /// again.
    /// </summary>
    private Animator m_sprPowerUpAnim;
    /// <summary>Label to display the number if it's material</summary>
    public UILabel m_labCount;
    /// <summary>ItemColor Sprite</summary>
    public UISprite m_sprColor;
    /// <summary>
    /// Optional quality effect sprite, present only when the prefab has an "fx" child. Each use
    /// first tests it with Unity's null-to-bool conversion.
    /// </summary>
    private UISprite m_fx;
    /// <summary>error Sprite</summary> 
    private GameObject m_errorSpr;
    /// <summary>UnEquip point</summary> 
    private GameObject m_NotEngohtPoint;
    /// <summary>
    /// Trade-cooldown marker. SetItemInfo shows it only for an unbound item whose template has
    /// canSell == 2 and whose marketCDEnd is later than the current server time.
    /// </summary>
    private GameObject m_timeLock;
    /// <summary>Star Point</summary>
    private GameObject[] m_stars;
    /// <summary>
    /// Rune marker under the icon; ToolHelper.SetRuneStep updates it from the item template.
    /// </summary>
    private UISprite m_runeLock;


    /// <summary>
    /// -1 means the slot is empty. Otherwise this is the bag key, cast to uint for BagItemsDic
    /// lookups. In Store grids it is compared against MiracleItemInfo.pos on the current warehouse
    /// page instead. An unchecked cast of -1 gives 4294967295, so an empty slot simply misses in
    /// the ContainsKey checks.
    /// </summary>
    public int pos = -1;
    /// <summary>
    /// Starts true, so a slot counts as locked until SetItemInfo or SetGemInfo clears it.
    /// LockItemGrid sets it again. In the general OnClick branch a locked slot always reaches
    /// PackBackInfo, which offers the unlock prompt.
    /// </summary>
    private bool m_lock = true;
    /// <summary>
    /// Server item id of the shown item, reset to 0 whenever the slot is cleared or locked.
    /// </summary>
    public ulong itemId;

    /// <summary>
    /// Start fills this from MiracleUIBackPack.Instance when nothing assigned it earlier. Most
    /// click paths read it without checking for null.
    /// </summary>
    private MiracleUIBackPack m_BackPack;
    /// <summary>
    /// Fetched lazily from the player info panel the first time a Gem slot is clicked, then reused
    /// on later clicks.
    /// </summary>
    private MiracleUIEnhanceInfo m_EnhanceInfo;
	
	private float touchTime;
    /// <summary>
    /// Chooses the behaviour of OnPress, OnClick, OnDoubleClick and WareHouseInfo. It is set from
    /// outside this class.
    /// </summary>
    public MiracleEnumType.ItemGridType m_gridType;
    /// <summary>
    /// Body slot index stored by SetGemInfo and handed to ShowGemConsumInfo when a gem is opened.
    /// </summary>
    private int bodyPos = -1;

    /// <summary>
    /// Run-once guard for InitComponent.
    /// </summary>
    private bool init = true;
    /// <summary>
    /// Sprite that LockItemGrid puts on m_gridLock.
    /// </summary>
    private string lockspr = "UI_Skill_Lock";

    /// <summary>
    /// Callback fired with the bag item when a GodEquipPutIn slot is clicked, or when its
    /// long-press detail opens.
    /// </summary>
    public delegate void OnClickItem(MiracleItemInfo info);
	public OnClickItem m_onClick;

    public void Awake()
    {
        // SetItemInfo and LockItemGrid call InitComponent as well, and the init flag turns those
        // later calls into no-ops. This lets them work even when they run before Awake.
        InitComponent();
    }

    public void InitComponent()
    {
        // The prefab must contain every child looked up here except "fx" and the stars. For any
        // other missing child, FindChild returns null and the following .gameObject or
        // GetComponent access throws a NullReferenceException.
        if (init == true)
        {
            // The flag is cleared before the lookups run. If one lookup throws, later calls
            // therefore do not retry the initialisation.
            init = false;
            Transform trans = transform;

            // get the components when this script is used for the first time
            m_InRebackFlag = trans.FindChild("UI_InReback").gameObject;
            // The background is the UISprite on the slot object itself, not a child.
            m_sprBg = gameObject.GetComponent<UISprite>();
            m_sprIcon = trans.FindChild("UI_ItemIcon").GetComponent<UISprite>();
            // The rune marker is a child of the icon transform, not of the slot root.
            m_runeLock = m_sprIcon.transform.FindChild("UI_RuneLock").GetComponent<UISprite>();
            m_sprLock = trans.FindChild("UI_BindingMark").GetComponent<UISprite>();
            m_gridLock = trans.FindChild("UI_ItemLock").GetComponent<UISprite>();
            m_sprUp = trans.FindChild("UI_EquipArrow").GetComponent<UISprite>();
            m_sprPowerUpAnim = m_sprUp.GetComponent<Animator>();

            // The arrow's Animator is switched off here, so the arrow starts as a static sprite.
            m_sprPowerUpAnim.enabled = false;
            m_labCount = trans.FindChild("Num_Quantity").GetComponent<UILabel>();
            m_sprColor = trans.FindChild("UI_ItemQuality").GetComponent<UISprite>();
            Transform fxTransform = trans.FindChild("fx");
            // The "fx" child is optional. m_fx stays null without it, and every later use checks
            // for that.
            if (fxTransform)
            {
                m_fx = fxTransform.GetComponent<UISprite>();
            }
            m_errorSpr = trans.FindChild("UI_ErrorMark").gameObject;
            m_NotEngohtPoint = trans.FindChild("UI_UnEquipMark").gameObject;
            m_selectGo = trans.FindChild("UI_ItemSelect").gameObject;
            m_timeLock = trans.FindChild("UI_TimeLock").gameObject;
            // A fixed array of three stars. Missing "starN" children leave null entries, which
            // SetItemStar skips.
            m_stars = new GameObject[3];
            for (int i = 0; i < m_stars.Length; i++)
            {
                Transform trs = trans.FindChild("star" + (i + 1));
                if (null != trs)
                {
                    m_stars[i] = trs.gameObject;
                }
            }
        }
    }
    public void Start()
    {
        // An instance injected by other code before Start runs is kept rather than replaced.
        if (null == m_BackPack)
        {
            m_BackPack = MiracleUIBackPack.Instance;
        }
    }

    /// <summary>
    /// Builds an empty bag-size request, serialises it through Message&lt;BagUnlockMessage&gt; and
    /// sends it on the shared NetClient. The bag update arrives later, from outside this class.
    /// </summary>
    public void OnCmdItemAddItemBagSizeReq()
    {
        CmdItemAddItemBagSizeReq req = new CmdItemAddItemBagSizeReq();
        byte[] data = Message<BagUnlockMessage>.Instance.GetData(req);
        Net.NetClient.Instance.SendData(data, true);
    }

    /// <summary>
    /// Confirm action of the unlock prompt opened by PackBackInfo. The next unlock tier is
    /// unlocktimes + 1, so with 3 unlocks done tier 4 supplies the price.
    /// </summary>
    public void YAction()
    {
        ItemBagUnlockInfo unlockInfo = InfoMgr<ItemBagUnlockInfo>.Instance.GetInfo((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.unlocktimes + 1);
        // Enough cyanite sends the request at once. Otherwise the exchange box opens with the
        // shortfall, for example price 50 and cyanite 30 gives 20, and the request is sent from
        // its completion callback.
        if (unlockInfo.price <= Singleton<MiracleHero>.Instance.OnLineHeroRole.cyanite)
        {
            OnCmdItemAddItemBagSizeReq();
        }
        else
        {
            Singleton<MiracleShopData>.Instance.OpenExChangeBox(unlockInfo.price - (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.cyanite, 2, () =>
            {
                OnCmdItemAddItemBagSizeReq();
            });
        }
    }

    public void OnDoubleClick()
    {
        // Gem slots ignore double taps completely.
        if (m_gridType == MiracleEnumType.ItemGridType.Gem) { return; }
        // Acts only while the backpack is in Store mode and the slot holds an item. It also needs
        // an item box already open, which the first tap of the double tap opens through
        // WareHouseInfo.
        if (null != m_BackPack && m_BackPack.m_packBack == MiracleEnumType.PackBackType.Store && pos != -1)
        {
            MiracleUIItemBoxInfo m_BoxInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
            if (m_BoxInfo != null)
            {
                // currentItemType was set by the WareHouseInfo call of the preceding single tap,
                // and it picks the equipment box or the warehouse box. Pack slots move the item
                // into the warehouse; Store slots move it back out to the bag.
                switch (m_gridType)
                {
                    case MiracleEnumType.ItemGridType.Pack://从背包转出仓库
                        if (currentItemType == ItemType.ItemType_Equip)
                        {
                            m_BoxInfo.equipItemBox.WareHouseIn();
                        }
                        else
                        {
                            m_BoxInfo.wareHouseInfoBox.WareHouseIn();
                        }
                        break;
                    case MiracleEnumType.ItemGridType.Store://从仓库转出背包
                        if (currentItemType == ItemType.ItemType_Equip)
                        {
                            m_BoxInfo.equipItemBox.OutItem();
                        }
                        else
                        {
                            m_BoxInfo.wareHouseInfoBox.OutItem();
                        }
                        break;
                }
                // Clearing the selection means the next tap on any slot counts as a new selection
                // in OnClick, not as a repeat tap.
                m_BackPack.selectposition = -1;
                m_BoxInfo.Close();
            }
        }
    }

    /// <summary>
    /// Runs through Invoke after a 0.5 s hold on a Back slot (see OnPress). It does nothing when
    /// the slot's pos is not a bag key or the template is missing.
    /// </summary>
    public void ShowRecoverDetail()
    {
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.ContainsKey((uint)pos))
        {
            MiracleItemInfo miracleItemInfo = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic[(uint)pos];
            ItemInfo currItemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(miracleItemInfo.infoId);
            if (currItemInfo != null)
            {
                // The old highlight is cleared before a new box opens, so only one slot shows as
                // selected at a time.
                if (null != m_BackPack.m_lastSelect)
                {
                    m_BackPack.m_lastSelect.UpdateSelectFlag(false);
                }
                // Equipment gets the equipment box. Every other type, whether listed or handled by
                // default, goes to the same consume box.
                switch ((ItemType)currItemInfo.type)
                {
                    case ItemType.ItemType_Equip:
                        ShowRecoverEquipDetails(miracleItemInfo);
                        break;

                    case ItemType.ItemType_Material:
                    case ItemType.ItemType_Consume:
                    case ItemType.ItemType_Currency:
                    case ItemType.ItemType_PetSkillBook:
                    case ItemType.ItemType_Pandora:
                        OpenRecoverConsumeBox(miracleItemInfo);
                        break;

                    default:
                        OpenRecoverConsumeBox(miracleItemInfo);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Long-press target for GodEquipPutIn slots. It opens the detail only when the template's type
    /// field equals 1; any other type does nothing.
    /// </summary>
    public void ShowGodEquipPutInDetail()
    {
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.ContainsKey((uint)pos))
        {
            MiracleItemInfo miracleItemInfo = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic[(uint)pos];
            ItemInfo currItemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(miracleItemInfo.infoId);
            if (currItemInfo != null)
            {
                if (currItemInfo.type == 1)
                {
                    ShowGodEquipItemDetails(miracleItemInfo);
                }
            }
        }

    }

	public void ShowGodEquipItemDetails(MiracleItemInfo miracleItemInfo)
	{
		// Inside the callback, m_onClick runs before the slot is highlighted and the info is
		// filled. This path leaves m_BackPack.m_lastSelect unchanged.
		MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, new Vector3(0, 0, 0), delegate(MiracleUIItemBoxInfo m_BoxInfo)
		{
			if(m_onClick != null)
			{
				m_onClick(miracleItemInfo);

			}
			UpdateSelectFlag(true);
			m_BoxInfo.equipItemBox.ShowBagEquipInfo(Singleton<MiracleHero>.Instance.showOccupation, miracleItemInfo, true, false, true);
		});
	}

    /// <summary>
    /// Opens the equipment box for a recycle-bag item and records this slot as m_lastSelect, so the
    /// next selection can clear its highlight.
    /// </summary>
    public void ShowRecoverEquipDetails(MiracleItemInfo itemInfo)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, new Vector3(0, 0, 0), delegate(MiracleUIItemBoxInfo m_BoxInfo)
        {
            UpdateSelectFlag(true);
            m_BackPack.m_lastSelect = this;
            m_BoxInfo.equipItemBox.ShowBagEquipInfo(Singleton<MiracleHero>.Instance.showOccupation, itemInfo, true, false, true);
        });
    }

    /// <summary>
    /// Opens the consume box for a recycle-bag item. It passes true where the backpack path,
    /// OpenConsumeBox, passes false.
    /// </summary>
    public void OpenRecoverConsumeBox(MiracleItemInfo itemInfo)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, new Vector3(0, 0, 0), delegate(MiracleUIItemBoxInfo m_BoxInfo)
        {
            m_BoxInfo.consumInfoBox.ShowBagConsumInfo(itemInfo, true);
            UpdateSelectFlag(true);
            m_BackPack.m_lastSelect = this;
        });
    }

    public void OnPress(bool isPress)
    {
        // Hold to preview. A press schedules the detail 0.5 s later, and a release cancels it and
        // closes any open item box. A 0.3 s tap therefore opens nothing, while a 0.8 s hold shows
        // the box from 0.5 s until release. Invoke finds the method by its name string, so
        // renaming ShowRecoverDetail breaks this without a compile error.
        if (m_gridType == MiracleEnumType.ItemGridType.Back)
        {
            if (isPress)
            {
                Invoke("ShowRecoverDetail", 0.5f);
            }
            else
            {
                CancelInvoke("ShowRecoverDetail");
                MiracleUIItemBoxInfo m_BoxInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
                if (null != m_BoxInfo)
                {
                    m_BoxInfo.Close();
                }
            }
        }
		else if (m_gridType == MiracleEnumType.ItemGridType.GodEquipPutIn)
		{
			if (isPress)
			{
				Invoke("ShowGodEquipPutInDetail", 0.5f);
			}
			else
			{
				CancelInvoke("ShowGodEquipPutInDetail");
				MiracleUIItemBoxInfo m_BoxInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
				if (null != m_BoxInfo)
				{
					m_BoxInfo.Close();
				}
			}
		}
    }

    public void OnClick()
    {
        // The branches are tested in a fixed order: Back, Gem, TurntablePack, GodEquipPutIn, then
        // the general backpack, warehouse and shop handling.
        if (m_gridType == MiracleEnumType.ItemGridType.Back)
        {
            // A tap on a recycle slot hands its pos to the reback bag, which then returns or
            // releases that item.
            m_BackPack.m_rebackBag.RebackOrRelease((uint)pos);
        }
        else if (m_gridType == MiracleEnumType.ItemGridType.Gem)
        {
            // The enhance panel reference is resolved on first use and cached. It stays null while
            // the player info panel is not open.
            if (null == m_EnhanceInfo)
            {
                MiracleUIPlayerInfo miraclePlayerInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo);
                if (null != miraclePlayerInfo)
                {
                    m_EnhanceInfo = miraclePlayerInfo.m_enhanceInfo;
                }
            }
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.ContainsKey((uint)pos))
            {
                // The gem panel's previous selection effect is hidden and this slot is stored as
                // its Last. Then the slot is highlighted and the gem box opens.
                if (null != m_EnhanceInfo && m_EnhanceInfo.m_mosaic != null) 
                {
                    m_EnhanceInfo.m_mosaic.HideSelectEffect();
                    m_EnhanceInfo.m_mosaic.Last = this;
                    UpdateSelectFlag(true);
                    MiracleItemInfo gemitem = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic[(uint)pos];
                    OpenGemBox(gemitem);
                }

            }
            else
            {
                // Tapping an empty gem slot closes any item box that is still open.
                CloseItemDetial();
            }

            if (null != m_EnhanceInfo)
            {
                // The enhance panel's attribute display is closed on every gem tap, whether or not
                // the slot holds an item.
                m_EnhanceInfo.CloseAttrButeShowObj();
            }
        }
        else if (m_gridType == MiracleEnumType.ItemGridType.TurntablePack)
        {
            // Turntable slots show the item by template id only, through OnItemClick. Tapping an
            // empty slot closes the box.
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.ContainsKey((uint)pos))
            {
                MiracleItemInfo itemInfo = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic[(uint)pos];
                OnItemClick(itemInfo.infoId);
            }
            else
            {
                CloseItemDetial();
            }
        }
        else if (m_gridType == MiracleEnumType.ItemGridType.GodEquipPutIn)
        {

            Debug.Log("选中装备  ： ");
            // Empty god-equipment slots ignore the tap. Otherwise the callback gets the bag item
            // and the slot is highlighted.
            if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.ContainsKey((uint)pos))
            {
                return;
            }
            MiracleItemInfo itemInfo = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic[(uint)pos];
            ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(itemInfo.infoId);
            if (m_onClick != null)
            {
				m_onClick(itemInfo);
            }
            UpdateSelectFlag(true);
        }
        else if (m_lock == true || m_BackPack.selectposition != pos)
        {
            // The previous info box is closed first, so boxes from two slots are never open
            // together.
            m_BackPack.ItemInfoClose();
            // Pack, Store and Drug modes each have their own handler; any other PackBackType opens
            // nothing here.
            switch (m_BackPack.m_packBack)
            {
                case MiracleEnumType.PackBackType.Pack:
                    PackBackInfo();
                    break;
                case MiracleEnumType.PackBackType.Store:
                    WareHouseInfo();
                    break;
                case MiracleEnumType.PackBackType.Drug:
                    ShopPackInfo();
                    break;
            }
            // The position is recorded even when no box opened. That is what makes a second tap on
            // the same slot fall through to the else branch.
            m_BackPack.selectposition = pos;
        }
        else
        {
            if (pos == -1)
            {
                m_BackPack.ItemInfoClose();
            }
        }
    }

    public void OpenGemBox(MiracleItemInfo itemInfo)
    {
        // Any open item box is closed before the gem box opens, and bodyPos from SetGemInfo tells
        // the gem info which body slot it belongs to.
        MiracleUIManager.Instance.CloseItemBox();
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, new Vector3(0, 0, 0), delegate(MiracleUIItemBoxInfo m_BoxInfo)
        {
            m_BoxInfo.consumInfoBox.ShowGemConsumInfo(itemInfo, bodyPos);
        });

    }

    /// <summary>
    /// Drug-mode handler. Equipment opens the store equipment view with WareHouseType.None and
    /// leaves the highlight alone. Other items open the warehouse info box at x -285 and move the
    /// highlight to this slot.
    /// </summary>
    public void ShopPackInfo()
    {
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.ContainsKey((uint)pos))
        {
            MiracleItemInfo itemInfo = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic[(uint)pos];
            ItemInfo currItemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemInfo.infoId);
            if (currItemInfo != null)
            {
                MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, new Vector3(0, 0, 0), delegate(MiracleUIItemBoxInfo m_BoxInfo)
                {
                    if (currItemInfo.type == (int)ItemType.ItemType_Equip)
                    {
                        m_BoxInfo.equipItemBox.ShowStoreEquipInfo(Singleton<MiracleHero>.Instance.showOccupation, itemInfo, MiracleEnumType.WareHouseType.None);
                    }
                    else
                    {
                        m_BoxInfo.wareHouseInfoBox.gameObject.SetActive(true);
                        m_BoxInfo.wareHouseInfoBox.ShowWareHouseInfo(new Vector3(-285, 0, 0), itemInfo);
                        if (null != m_BackPack.m_lastSelect)
                        {
                            m_BackPack.m_lastSelect.UpdateSelectFlag(false);
                        }
                        UpdateSelectFlag(true);
                        m_BackPack.m_lastSelect = this;
                    }
                });
            }
        }
    }

    public void PackBackInfo()
    {
        // A locked slot turns the tap into an unlock offer for the next tier (unlocktimes + 1).
        // When that tier has no ItemBagUnlockInfo entry, an error tip is shown instead.
        if (m_lock == true)//包裹解锁
        {
            ItemBagUnlockInfo unlockInfo = InfoMgr<ItemBagUnlockInfo>.Instance.GetInfo((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.unlocktimes + 1);
            if (unlockInfo != null)
            {
                MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.ConfirmBox, new Vector3(0, 0, 0), delegate(MiracleConfirmBox confirmBox)
                {
                    // The confirm text comes from language entry 548, with the tier price filled
                    // in. Confirming runs YAction.
                    string content = Singleton<MiracleLanguageManager>.Instance.GetText(548, unlockInfo.price);
                    confirmBox.ShowBox(content, YAction);
                });
            }
            else
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5017));
            }
        }
        else
        {
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.ContainsKey((uint)pos))
            {
                MiracleItemInfo itemInfo = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic[(uint)pos];
                ItemInfo currItemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemInfo.infoId);
                if (currItemInfo != null)
                {
                    if (null != m_BackPack.m_lastSelect)
                    {
                        m_BackPack.m_lastSelect.UpdateSelectFlag(false);
                    }
                    // Equipment gets the equipment view with comparison. Gems get the backpack gem
                    // box. Every other type, listed or by default, gets the consume box.
                    switch ((ItemType)currItemInfo.type)
                    {
                        case ItemType.ItemType_Equip:
                            ShowEquipDetails(itemInfo);
                            break;

                        case ItemType.ItemType_Material:
                        case ItemType.ItemType_Consume:
                        case ItemType.ItemType_Currency:
                        case ItemType.ItemType_PetSkillBook:
                        case ItemType.ItemType_Pandora:
                            OpenConsumeBox(itemInfo);
                            break;

                        case ItemType.ItemType_Gem:
                            OpenPackGemBox(itemInfo);
                            break;

                        default:
                            OpenConsumeBox(itemInfo);
                            break;
                    }
                }
                else
                {
                    // A bag item whose template is missing is only logged; no box opens.
                    DebugUtil.LogError("道具 " + itemInfo.infoId.ToString() + " 不存在");
                }
            }
        }
    }

    public void UpdateSelectFlag(bool state)
    {
        // SetActive is called only when the state actually changes, and a missing highlight object
        // is tolerated.
        if (null != m_selectGo && m_selectGo.activeSelf != state)
        {
            m_selectGo.SetActive(state);
        }
    }
    /// <summary>
    /// Static, so all slots share it. It holds the type of the last item shown through OnItemClick,
    /// and a switch between equipment and non-equipment closes the old box first.
    /// </summary>
    private static ItemType lastType;
    /// <summary>
    /// Set by WareHouseInfo and read by OnDoubleClick. It keeps the enum's default value until this
    /// slot has been tapped in Store mode.
    /// </summary>
    private ItemType currentItemType;
    public void WareHouseInfo()
    {
        // Store slots look the item up in the warehouse page selected by m_BackPack.currentpage,
        // matching on item pos. Other grids use the hero's bag.
        if (m_gridType == MiracleEnumType.ItemGridType.Store)
        {
            List<MiracleItemInfo> info = Singleton<MiracleWareHouseMessage>.Instance.WarehouseItem[(uint)m_BackPack.currentpage];
            // List.Find returns null when no item on the page has this pos, and the null check
            // below then skips the box.
            MiracleItemInfo itemInfo = info.Find(delegate(MiracleItemInfo info2)
            {
                return info2.pos == pos;
            });
            if (itemInfo != null)
            {
                ItemInfo currItemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemInfo.infoId);
                if (currItemInfo != null)
                {
                    currentItemType = (ItemType)currItemInfo.type;
                    if (null != m_BackPack.m_lastSelect)
                    {
                        m_BackPack.m_lastSelect.UpdateSelectFlag(false);
                    }
                    // Equipment in the warehouse opens in WareHouseOut mode. Other items open the
                    // warehouse box at x 185, and in both cases the box's close button is hidden.
                    // Afterwards the slot becomes m_lastSelect.
                    MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, new Vector3(0, 0, 0), delegate(MiracleUIItemBoxInfo m_BoxInfo)
                    {
                        if (currItemInfo.type == (int)ItemType.ItemType_Equip)
                        {
                            m_BoxInfo.equipItemBox.ShowStoreEquipInfo(Singleton<MiracleHero>.Instance.showOccupation, itemInfo, MiracleEnumType.WareHouseType.WareHouseOut);
                            m_BoxInfo.m_Close.SetActive(false);
                        }
                        else
                        {
                            m_BoxInfo.wareHouseInfoBox.gameObject.SetActive(true);
                            m_BoxInfo.wareHouseInfoBox.ShowWareHouseInfo(new Vector3(185, 0, 0), itemInfo, MiracleEnumType.WareHouseType.WareHouseOut);
                            m_BoxInfo.m_Close.SetActive(false);
                        }
                        UpdateSelectFlag(true);
                        m_BackPack.m_lastSelect = this;
                    });
                }
            }
        }
        else
        {
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.ContainsKey((uint)pos))
            {
                MiracleItemInfo itemInfo = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic[(uint)pos];
                ItemInfo currItemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemInfo.infoId);
                if (currItemInfo != null)
                {
                    currentItemType = (ItemType)currItemInfo.type;
                    if (null != m_BackPack.m_lastSelect)//缓存上一次的选中物品
                    {
                        m_BackPack.m_lastSelect.UpdateSelectFlag(false);
                    }
                    // The bag side of the warehouse screen works the same way in WareHouseDeposit
                    // mode, but places the warehouse box at x -285, on the other side from the
                    // warehouse page.
                    MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, new Vector3(0, 0, 0), delegate(MiracleUIItemBoxInfo m_BoxInfo)
                    {
                        if (currItemInfo.type == (int)ItemType.ItemType_Equip)
                        {
                            m_BoxInfo.equipItemBox.ShowStoreEquipInfo(Singleton<MiracleHero>.Instance.showOccupation, itemInfo, MiracleEnumType.WareHouseType.WareHouseDeposit);
                            m_BoxInfo.m_Close.SetActive(false);
                        }
                        else
                        {
                            m_BoxInfo.wareHouseInfoBox.gameObject.SetActive(true);
                            m_BoxInfo.wareHouseInfoBox.ShowWareHouseInfo(new Vector3(-285, 0, 0), itemInfo, MiracleEnumType.WareHouseType.WareHouseDeposit);
                            m_BoxInfo.m_Close.SetActive(false);
                        }
                        UpdateSelectFlag(true);
                        m_BackPack.m_lastSelect = this;
                    });
                }
            }
        }
    }
    public void ShowEquipDetails(MiracleItemInfo itemInfo)
    {
        // In Pack mode, ToolHelper.HasEquipOnSamePosion decides whether a worn item occupies the
        // same body slot. If one does, the bag view gets it for comparison and the compare box
        // opens at x -200. In Shop mode, and in Pack mode without a worn item, a plain view is
        // shown. In any other mode the panel opens with only the highlight changed.
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, new Vector3(0, 0, 0), delegate(MiracleUIItemBoxInfo m_BoxInfo)
        {
            UpdateSelectFlag(true);
            m_BackPack.m_lastSelect = this;
            if (m_BackPack.m_packBack == MiracleEnumType.PackBackType.Pack)
            {
                MiracleItemInfo bodyItem = null;
                if (Singleton<ToolHelper>.Instance.HasEquipOnSamePosion(itemInfo, out bodyItem))
                {
                    m_BoxInfo.equipItemBox.ShowBagEquipInfo(Singleton<MiracleHero>.Instance.showOccupation, itemInfo, false, true, true, bodyItem);
                    m_BoxInfo.equipCompareBox.transform.localPosition = new Vector3(-200, 0, 0);
                    m_BoxInfo.equipCompareBox.gameObject.SetActive(true);
                    m_BoxInfo.equipCompareBox.ShowAttrsDetails(itemInfo, bodyItem);
                }
                else
                {
                    m_BoxInfo.equipItemBox.ShowBagEquipInfo(Singleton<MiracleHero>.Instance.showOccupation, itemInfo, false, false);
                }
            }
            else if (m_BackPack.m_packBack == MiracleEnumType.PackBackType.Shop)
            {
                m_BoxInfo.equipItemBox.ShowBagEquipInfo(Singleton<MiracleHero>.Instance.showOccupation, itemInfo, false, false);
            }
        });
    }


    //判断装备是否是本职业或者职业组
    private bool IsMyOccupationGroup(MiracleItemInfo itemInfo)
    {
        // An empty occpu string means any occupation may use the equipment. Otherwise its
        // '#'-separated ids are checked one by one against the hero's occupation group. For "3#7"
        // the result is true if occupation 3 or 7 is in the hero's group. int.Parse throws a
        // FormatException on a non-numeric part.
        EquipBaseInfo equipInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(itemInfo.infoId);
        bool isMyOccupation = false;
        if (string.IsNullOrEmpty(equipInfo.occpu))
        {
            isMyOccupation = true;
        }
        else
        {
            string[] occupions = equipInfo.occpu.Split(new char[] { '#' });
            OccupationInfo info = InfoMgr<OccupationInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
            for (int i = 0; i < occupions.Length; i++)
            {
                int currentOccupation = int.Parse(occupions[i]);
                OccupationInfo currinfo = InfoMgr<OccupationInfo>.Instance.GetInfo(currentOccupation);
                if (currinfo.group == info.group)
                {
                    isMyOccupation = true;
                    break;
                }
            }
        }
        return isMyOccupation;
    }

    private bool GetEquipOnSamePosion(MiracleItemInfo itemInfo, out MiracleItemInfo bodyItem)
    {

        // Maps the equipment's EquipPos to the BodyPosition it would replace, then returns the
        // item worn there. EquipPos values without a case keep the Armor default, so they are
        // compared against the armour slot.
        EquipBaseInfo equipInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(itemInfo.infoId);
        Proto.BodyPosition position = Proto.BodyPosition.BodyPosition_Armor;

        // Side effect: a showOccupation of 0 on the hero singleton is overwritten with the hero's
        // own occupation, and the body equipment is read for that occupation.
        if (Singleton<MiracleHero>.Instance.showOccupation == 0)
        {
            Singleton<MiracleHero>.Instance.showOccupation = Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation;
        }

        Dictionary<uint, MiracleItemInfo> occBodyEquipment = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(Singleton<MiracleHero>.Instance.showOccupation);

        switch ((EquipPos)equipInfo.position)
        {
            case EquipPos.EquipPos_HandLeft:
                position = Proto.BodyPosition.BodyPosition_WeaponLeft;
                break;
            case EquipPos.EquipPos_HandRight:
                position = Proto.BodyPosition.BodyPosition_WeaponRight;
                break;
            // Two-handed weapons are compared against the right-hand slot.
            case EquipPos.EquipPos_HandDouble:
                position = Proto.BodyPosition.BodyPosition_WeaponRight;
                break;
            case EquipPos.EquipPos_Head:
                position = Proto.BodyPosition.BodyPosition_Head;
                break;
            case EquipPos.EquipPos_Armor:
                position = Proto.BodyPosition.BodyPosition_Armor;
                break;
            case EquipPos.EquipPos_Leg:
                position = Proto.BodyPosition.BodyPosition_Leg;
                break;
            case EquipPos.EquipPos_Gauntlets:
                position = Proto.BodyPosition.BodyPosition_Hand;
                break;
            case EquipPos.EquipPos_Shoot:
                position = Proto.BodyPosition.BodyPosition_Boot;
                break;
            case EquipPos.EquipPos_Neck:
                position = Proto.BodyPosition.BodyPosition_Neck;
                break;
            // Rings prefer an empty right slot, then an empty left slot. When both are filled, the
            // weaker ring is the one compared. Example: right score 120, left 90 compares against
            // the left ring. Equal scores pick the right ring.
            case EquipPos.EquipPos_Ring:
                if (!occBodyEquipment.ContainsKey((uint)Proto.BodyPosition.BodyPosition_RingRight))
                {
                    position = Proto.BodyPosition.BodyPosition_RingRight;
                }
                else
                {
                    if (!occBodyEquipment.ContainsKey((uint)Proto.BodyPosition.BodyPosition_RingLeft))
                    {
                        position = Proto.BodyPosition.BodyPosition_RingLeft;
                    }
                    else
                    {
                        // When either worn ring is the item marked by unEquipItemGridID, no
                        // comparison item is returned.
                        if (occBodyEquipment[(uint)Proto.BodyPosition.BodyPosition_RingRight].itemId == Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.unEquipItemGridID || occBodyEquipment[(uint)Proto.BodyPosition.BodyPosition_RingLeft].itemId == Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.unEquipItemGridID)
                        {
                            bodyItem = null;
                            return false;
                        }

                        MiracleItemInfo currRightInfo = occBodyEquipment[(uint)Proto.BodyPosition.BodyPosition_RingRight];
                        MiracleItemInfo currLeftInfo = occBodyEquipment[(uint)Proto.BodyPosition.BodyPosition_RingLeft];
                        if (currRightInfo.score > currLeftInfo.score)
                        {
                            position = Proto.BodyPosition.BodyPosition_RingLeft;
                        }
                        else
                        {
                            position = Proto.BodyPosition.BodyPosition_RingRight;
                        }
                    }
                }
                break;
            // HandAll follows the ring rules for the two weapon slots: empty right, then empty
            // left, otherwise the lower-scoring weapon, with the same unEquipItemGridID exit.
            case EquipPos.EquipPos_HandAll:
                if (!occBodyEquipment.ContainsKey((uint)Proto.BodyPosition.BodyPosition_WeaponRight))
                {
                    position = Proto.BodyPosition.BodyPosition_WeaponRight;
                }
                else
                {
                    if (!occBodyEquipment.ContainsKey((uint)Proto.BodyPosition.BodyPosition_WeaponLeft))
                    {
                        position = Proto.BodyPosition.BodyPosition_WeaponLeft;
                    }
                    else
                    {
                        if (occBodyEquipment[(uint)Proto.BodyPosition.BodyPosition_WeaponRight].itemId == Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.unEquipItemGridID || occBodyEquipment[(uint)Proto.BodyPosition.BodyPosition_WeaponLeft].itemId == Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.unEquipItemGridID)
                        {
                            bodyItem = null;
                            return false;
                        }

                        MiracleItemInfo currRightInfo = occBodyEquipment[(uint)Proto.BodyPosition.BodyPosition_WeaponRight];
                        MiracleItemInfo currLeftInfo = occBodyEquipment[(uint)Proto.BodyPosition.BodyPosition_WeaponLeft];
                        if (currRightInfo.score > currLeftInfo.score)
                        {
                            position = Proto.BodyPosition.BodyPosition_WeaponLeft;
                        }
                        else
                        {
                            position = Proto.BodyPosition.BodyPosition_WeaponRight;
                        }
                    }
                }
                break;
            // One-hand weapons that cross hands are compared against the slot they are listed to
            // move to: LeftToRight against the left slot, RightToLeft against the right slot.
            case EquipPos.EquipPos_HandLeftToRight:
                position = Proto.BodyPosition.BodyPosition_WeaponLeft;
                break;

            case EquipPos.EquipPos_HandRightToLeft:
                position = Proto.BodyPosition.BodyPosition_WeaponRight;
                break;

            default:

                break;
        }


        // An empty target slot, or one that holds the unEquipItemGridID item, returns false with
        // bodyItem set to null. Otherwise the worn item is returned.
        if (occBodyEquipment.ContainsKey((uint)position))
        {
            bodyItem = occBodyEquipment[(uint)position];
            if (bodyItem.itemId == Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.unEquipItemGridID)
            {
                bodyItem = null;
                return false;
            }
            else
            {
                return true;
            }
        }
        else
        {
            bodyItem = null;
            return false;
        }
    }
    public void OpenConsumeBox(MiracleItemInfo itemInfo)
    {
        // Consume box for a backpack item, opened with false where the recycle path passes true.
        // The slot becomes m_lastSelect.
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, new Vector3(0, 0, 0), delegate(MiracleUIItemBoxInfo m_BoxInfo)
        {
            m_BoxInfo.consumInfoBox.ShowBagConsumInfo(itemInfo, false);
            UpdateSelectFlag(true);
            m_BackPack.m_lastSelect = this;
        });
    }
    public void OpenPackGemBox(MiracleItemInfo itemInfo)
    {
        // Backpack gems open in the box's dedicated gem panel, not in the consume box used by the
        // gem inlay grid.
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, new Vector3(0, 0, 0), delegate(MiracleUIItemBoxInfo m_BoxInfo)
        {
            m_BoxInfo.m_gemBox.InitData(itemInfo);
            UpdateSelectFlag(true);
            m_BackPack.m_lastSelect = this;
        });
    }


    public void SetItemStar(int num)
    {
        // The first num stars are shown and the rest hidden. num 2 shows star1 and star2 and hides
        // star3. 0 or a negative number hides all, and anything above 3 shows all three.
        for (int i = 0; i < m_stars.Length; i++)
        {
            if (null != m_stars[i])
            {
                if (i < num)
                {
                    m_stars[i].SetActive(true);
                }
                else
                {
                    m_stars[i].SetActive(false);
                }
            }
        }
    }

    public void SetGemInfo(MiracleItemInfo gemInfo, int bpos)
    {
        // Gem-grid painter. It relies on InitComponent having already run through Awake, because
        // it does not call it itself. A null gem and a zero count both clear the slot to pos -1
        // and itemId 0.
        if (gemInfo != null)
        {
            if (gemInfo.count > 0)
            {
                itemId = gemInfo.itemId;
                pos = (int)gemInfo.pos;
                ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(gemInfo.infoId);
                Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(info, m_sprIcon, (int)MiracleUIItemInfo.IconAtlasType.ICON);
                Singleton<ToolHelper>.Instance.SetRuneStep(info, m_runeLock);
                m_sprIcon.spriteName = info.icon;
                Singleton<ToolHelper>.Instance.SetItemStaticQulity(info.color, m_sprColor, m_fx);

                // A count above 1 is printed. A count of exactly 1 leaves the label blank even
                // though the label is active.
                if (gemInfo.count > 1)
                {
                    m_labCount.text = gemInfo.count.ToString();
                }
                else
                {
                    m_labCount.text = "";
                }
                SetItemStar(info.starNum);
                NGUITools.SetActive(m_labCount.gameObject, true);
                m_sprIcon.gameObject.SetActive(true);
                // The not-enough marker is shown when the gem's useLevel exceeds the hero's level,
                // for example 40 against 35.
                if (info.useLevel > Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
                {
                    NGUITools.SetActive(m_NotEngohtPoint, true);
                }
                else
                {
                    NGUITools.SetActive(m_NotEngohtPoint, false);
                }
            }
            else
            {
                SetItemStar(0);
                NGUITools.SetActive(m_labCount.gameObject, false);
                NGUITools.SetActive(m_sprIcon.gameObject, false);
                NGUITools.SetActive(m_sprColor.gameObject, false);
                if (m_fx)
                {
                    NGUITools.SetActive(m_fx.gameObject, false);
                }
                NGUITools.SetActive(m_NotEngohtPoint, false);
                itemId = 0;
                pos = -1;
            }
        }
        else
        {
            SetItemStar(0);
            NGUITools.SetActive(m_labCount.gameObject, false);
            NGUITools.SetActive(m_sprIcon.gameObject, false);
            NGUITools.SetActive(m_sprColor.gameObject, false);
            if (m_fx)
            {
                NGUITools.SetActive(m_fx.gameObject, false);
            }
            NGUITools.SetActive(m_NotEngohtPoint, false);
            itemId = 0;
            pos = -1;
        }
        // Whatever the gem state, the binding, cooldown, lock, error, arrow, reback and selection
        // markers are hidden. Then bodyPos is stored and the slot unlocked.
        NGUITools.SetActive(m_sprLock.gameObject, false);
        NGUITools.SetActive(m_timeLock, false);
        NGUITools.SetActive(m_gridLock.gameObject, false);
        NGUITools.SetActive(m_errorSpr, false);
        NGUITools.SetActive(m_sprUp.gameObject, false);
        NGUITools.SetActive(m_InRebackFlag, false);
        NGUITools.SetActive(m_selectGo, false);
        bodyPos = bpos;
        m_lock = false;
    }

    public void SetItemInfo(MiracleItemInfo itemInfo = null)
    {

        // Main painter for bag, warehouse and shop slots. A null item, or an item whose template
        // is missing, clears every marker and leaves the slot empty.
        InitComponent();
        if (itemInfo != null)
        {
            ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(itemInfo.infoId);
            if (info != null)
            {
                itemId = itemInfo.itemId;
                pos = (int)itemInfo.pos;
                // The binding mark and the trade-cooldown marker are exclusive: a bound item never
                // shows the cooldown.
                if (itemInfo.isBind == true)
                {
                    NGUITools.SetActive(m_sprLock.gameObject, true);
                    NGUITools.SetActive(m_timeLock, false);
                }
                else
                {
                    NGUITools.SetActive(m_sprLock.gameObject, false);
                    NGUITools.SetActive(m_timeLock, info.canSell == 2 && itemInfo.marketCDEnd > Singleton<MiracleTime>.Instance.CurServerTime);
                }
                SetItemStar(info.starNum);
                NGUITools.SetActive(m_labCount.gameObject, true);
                m_sprIcon.gameObject.SetActive(true);
                NGUITools.SetActive(m_gridLock.gameObject, false);
                NGUITools.SetActive(m_errorSpr.gameObject, false);
                NGUITools.SetActive(m_sprUp.gameObject, false);
                NGUITools.SetActive(m_InRebackFlag, false);
                if (null == m_BackPack)
                {
                    NGUITools.SetActive(m_selectGo, false);
                }
                else
                {
                    // A repainted slot keeps its highlight when its pos still equals the
                    // backpack's selectposition, for example after the page refreshes.
                    NGUITools.SetActive(m_selectGo, (pos == m_BackPack.selectposition));
                }

                Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(info, m_sprIcon, (int)MiracleUIItemInfo.IconAtlasType.ICON);
                Singleton<ToolHelper>.Instance.SetRuneStep(info, m_runeLock);
                // The optional UI_PetLock child under the icon is shown only for templates with
                // atlasType 1.
                if (m_sprIcon.transform.FindChild("UI_PetLock") != null)
                {
                    m_sprIcon.transform.FindChild("UI_PetLock").gameObject.SetActive((info.atlasType == 1));
                }
                m_sprIcon.spriteName = info.icon;
                Singleton<ToolHelper>.Instance.SetItemStaticQulity(info.color, m_sprColor, m_fx);

                if (itemInfo.count > 1)
                {
                    m_labCount.text = itemInfo.count.ToString();
                }
                else
                {
                    m_labCount.text = "";
                }
                // Equipment usable by the hero's occupation is compared with the worn item in the
                // same body slot. With nothing to compare, the arrow is requested as shown and
                // pointing up.
                if (info.type == (int)ItemType.ItemType_Equip)
                {
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.IsMyOccupation(itemInfo.infoId))
                    {
                        EquipBaseInfo baseInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(itemInfo.infoId);
                            NGUITools.SetActive(m_errorSpr, false);
                            MiracleItemInfo equipItem = null;
                            if (!GetEquipOnSamePosion(itemInfo, out equipItem))
                            {
                                ControlShowEquipUpDown(true, true);
                            }
                            else
                            {
                                UpdatePowerInfo(equipItem, itemInfo);
                            }
                        // Even for usable equipment the not-enough marker appears when the level
                        // is too low or any stat requirement exceeds the hero's stat. Example:
                        // intelNed 50 with inte 40 shows the marker.
                        if (info.useLevel > Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
                        {
                            m_NotEngohtPoint.SetActive(true);
                        }
                        else
                        {
                            if (baseInfo != null)
                            {
                                if (baseInfo.intelNed > (uint)Singleton<MiracleHero>.Instance.OnLineHeroRole.inte || baseInfo.physNed > (uint)Singleton<MiracleHero>.Instance.OnLineHeroRole.phys || baseInfo.aligNed > (uint)Singleton<MiracleHero>.Instance.OnLineHeroRole.agile || baseInfo.powerNed > (uint)Singleton<MiracleHero>.Instance.OnLineHeroRole.stre)
                                {
                                    m_NotEngohtPoint.SetActive(true);
                                }
                                else
                                {
                                    m_NotEngohtPoint.SetActive(false);
                                }
                            }
                            else
                            {
                                m_NotEngohtPoint.SetActive(false);
                            }
                        }

                    }
                    else
                    {
                        // Equipment for another occupation always gets the not-enough marker. The
                        // error mark is added only when the occupation is outside the hero's
                        // occupation group as well.
                        if (IsMyOccupationGroup(itemInfo))
                        {
                            NGUITools.SetActive(m_NotEngohtPoint, true);
                        }
                        else
                        {
                            NGUITools.SetActive(m_errorSpr.gameObject, true);
                            NGUITools.SetActive(m_NotEngohtPoint, true);
                        }
                    }

                }
                else
                {
                    // Non-equipment is checked with IsOccCanUse. A failure shows both the error
                    // and not-enough markers; otherwise only the level check applies and the arrow
                    // stays hidden.
                    if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.IsOccCanUse(info.occCanUse))
                    {
                        NGUITools.SetActive(m_errorSpr.gameObject, true);
                        NGUITools.SetActive(m_NotEngohtPoint, true);
                    }
                    else
                    {
                        if (info.useLevel > Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
                        {
                            NGUITools.SetActive(m_NotEngohtPoint, true);
                        }
                        else
                        {
                            NGUITools.SetActive(m_NotEngohtPoint, false);
                        }
                        NGUITools.SetActive(m_errorSpr, false);
                        NGUITools.SetActive(m_sprUp.gameObject, false);
                    }
                }
            }
            else
            {
                SetItemStar(0);
                NGUITools.SetActive(m_sprLock.gameObject, false);
                NGUITools.SetActive(m_sprUp.gameObject, false);
                NGUITools.SetActive(m_labCount.gameObject, false);
                NGUITools.SetActive(m_sprIcon.gameObject, false);
                NGUITools.SetActive(m_gridLock.gameObject, false);
                NGUITools.SetActive(m_sprColor.gameObject, false);
                if (m_fx)
                {
                    NGUITools.SetActive(m_fx.gameObject, false);
                }
                NGUITools.SetActive(m_errorSpr.gameObject, false);
                NGUITools.SetActive(m_NotEngohtPoint, false);
                NGUITools.SetActive(m_selectGo, false);
                NGUITools.SetActive(m_InRebackFlag, false);
                NGUITools.SetActive(m_timeLock, false);
                itemId = 0;
                pos = -1;
            }
        }
        else
        {
            SetItemStar(0);
            NGUITools.SetActive(m_sprLock.gameObject, false);
            NGUITools.SetActive(m_sprUp.gameObject, false);
            NGUITools.SetActive(m_labCount.gameObject, false);
            NGUITools.SetActive(m_sprIcon.gameObject, false);
            NGUITools.SetActive(m_gridLock.gameObject, false);
            NGUITools.SetActive(m_sprColor.gameObject, false);
            if (m_fx)
            {
                NGUITools.SetActive(m_fx.gameObject, false);
            }
            NGUITools.SetActive(m_errorSpr.gameObject, false);
            NGUITools.SetActive(m_NotEngohtPoint, false);
            NGUITools.SetActive(m_selectGo, false);
            NGUITools.SetActive(m_InRebackFlag, false);
            NGUITools.SetActive(m_timeLock, false);
            itemId = 0;
            pos = -1;
        }
        // Even a cleared slot is unlocked here, so SetItemInfo(null) gives an empty but usable
        // slot. That is different from LockItemGrid.
        m_lock = false;
    }

    // displaying equipment's power info
    public void UpdatePowerInfo(MiracleItemInfo equipItem, MiracleItemInfo unEquipItem)
    {
        // compare two items' socres
        if (equipItem.score == unEquipItem.score)
        {
            // Equal scores hide the arrow. Otherwise it is requested, pointing up when the
            // candidate scores higher: worn 300 against bag 350 is up, worn 300 against 250 is
            // not.
            ControlShowEquipUpDown(false, false);
        }
        else
        {
            ControlShowEquipUpDown(true, equipItem.score < unEquipItem.score);
        }
    }

    // choose switch these up-Down PowerInfo Object
    public void ControlShowEquipUpDown(bool isShow, bool isUp)
    {
        if ((isShow == true && isUp == true) != m_sprUp.gameObject.activeInHierarchy)
        {
            NGUITools.SetActive(m_sprUp.gameObject, isShow);
        }

        // if equip is bigger than myself to display up arrow image 
        if (isShow)
        {
            // Only the up case assigns a sprite name; no other sprite is set here.
            if (isUp)
            {
                m_sprUp.spriteName = "UI_EquipUpArrow";
            }
        }
    }

    public void LockItemGrid()
    {
        // Turns the slot into a locked grid cell, so in Pack mode a later tap opens the unlock
        // prompt through PackBackInfo. The selection highlight and the reback flag are not touched
        // here.
        InitComponent();
        m_lock = true;
        itemId = 0;
        pos = -1;
        m_gridLock.spriteName = lockspr;
        NGUITools.SetActive(m_gridLock.gameObject, true);
        NGUITools.SetActive(m_sprIcon.gameObject, false);
        NGUITools.SetActive(m_sprLock.gameObject, false);
        NGUITools.SetActive(m_sprUp.gameObject, false);
        NGUITools.SetActive(m_labCount.gameObject, false);
        NGUITools.SetActive(m_sprColor.gameObject, false);
        if (m_fx)
        {
            NGUITools.SetActive(m_fx.gameObject, false);
        }
        NGUITools.SetActive(m_errorSpr.gameObject, false);
        NGUITools.SetActive(m_NotEngohtPoint.gameObject, false);
        NGUITools.SetActive(m_timeLock.gameObject, false);
        SetItemStar(0);
    }

    /// <summary>
    /// UpdateInRebackBagFlag, UpdateErrorFlag and UpdateUnEquipFlag are called from outside. Each
    /// one changes its marker only when the requested state differs from the current one.
    /// </summary>
    public void UpdateInRebackBagFlag(bool inreback)
    {
        if (m_InRebackFlag.activeSelf != inreback)
        {
            m_InRebackFlag.SetActive(inreback);
        }
    }

    public void UpdateErrorFlag(bool flag)
    {
        if (m_errorSpr.activeSelf != flag)
        {
            m_errorSpr.gameObject.SetActive(flag);
        }
    }

    public void UpdateUnEquipFlag(bool flag)
    {
        if (m_NotEngohtPoint.activeSelf != flag)
        {
            m_NotEngohtPoint.gameObject.SetActive(flag);
        }
    }



    /// show item in shop
    public void OnItemClick(int infoId)
    {

        // Shows an item by template id alone. It builds a temporary MiracleItemInfo whose itemId
        // and infoId are both infoId, and closes any open box first. An unknown id stops here
        // without showing anything.
        CloseItemDetial();
        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(infoId);
        if (itemInfo == null)
        {
            return;
        }
        MiracleItemInfo item = new MiracleItemInfo();
        Proto.Item cItem = new Proto.Item();
        cItem.itemId = (ulong)infoId;
        cItem.infoId = infoId;
        item = item.Data2ItemData(cItem);

        if (itemInfo != null)
        {
            // Equipment opens the store equipment view with WareHouseType.None. The listed
            // consumable types, gems included, open the consume box. Any other type opens nothing
            // but still updates lastType.
            switch ((ItemType)itemInfo.type)
            {
                case ItemType.ItemType_Equip:
                    if (lastType != ItemType.ItemType_Equip)
                    {
                        CloseItemDetial();
                    }
                    EquipBaseInfo equipInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(infoId);
                    MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, new Vector3(0, 0, 0), delegate(MiracleUIItemBoxInfo m_BoxInfo)
                   {
                       m_BoxInfo.equipItemBox.ShowStoreEquipInfo(Singleton<MiracleHero>.Instance.showOccupation, item, MiracleEnumType.WareHouseType.None);
                   });
                    break;
                case ItemType.ItemType_Material:
                case ItemType.ItemType_Consume:
                case ItemType.ItemType_Currency:
                case ItemType.ItemType_PetSkillBook:
                case ItemType.ItemType_Pandora:
                case ItemType.ItemType_Gem:
                    if (lastType == ItemType.ItemType_Equip)
                    {
                        CloseItemDetial();
                    }
                    ShowItemDetails(itemInfo);
                    break;


            }
            // Recorded for the next OnItemClick on any slot, since the field is static.
            lastType = (ItemType)itemInfo.type;
        }

    }

    public void ShowItemDetails(ItemInfo itemInfo)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, new Vector3(0, 0, 0), delegate(MiracleUIItemBoxInfo m_BoxInfo)
       {
           // This ShowBagConsumInfo overload takes the template and a position, not a bag item.
           m_BoxInfo.consumInfoBox.ShowBagConsumInfo(itemInfo, new Vector3(0, 0, 0));
       });
    }

    public void CloseItemDetial()
    {
        // The box is closed only when it exists and its UI is active, so calling this with nothing
        // open does nothing.
        MiracleUIItemBoxInfo m_BoxInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
        if (null != m_BoxInfo && MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
        {
            m_BoxInfo.Close();
        }
    }
}
