/*
 * Shows one offline reward entry as an icon, a quality frame and a count label, and opens a detail
 * panel when the icon is tapped. Both Awake and SetData call Init, so SetData can run before the
 * object has awakened. SetData stores the item id and count and draws them from the ItemInfo
 * table. OnItemClick later reads that stored id to choose a panel, using a static last-clicked
 * type shared by every instance to close the item panel when switching between equipment and other
 * items.
 */
using UnityEngine;
using Proto;
using System;
using WellFired;

public class MiracleUIOfflineRewardItem : MonoBehaviour
{
    public UISprite m_icon;
    public UISprite m_quality;

    public UILabel lab_num;

    int infoId;
    UInt32 Num;

    /// <summary>
    /// Guards Init so the child lookups and the click hookup run once, even though both Awake and
    /// SetData call it.
    /// </summary>
    bool isInit = false;
    Transform trans;
    public void Awake()
    {
        Init();
    }

    public void Init()
    {
        if (isInit)
        {
            return;
        }

        isInit = true;

        trans = transform;

        m_icon = trans.FindChild("Frame/ICON").GetComponent<UISprite>();
        m_quality = trans.FindChild("Frame/Quality").GetComponent<UISprite>();
        lab_num = trans.FindChild("Frame/Label").GetComponent<UILabel>();

        UIEventListener.Get(trans.FindChild("Frame/ICON").gameObject).onClick = OnItemClick;
    }

    public void SetData(int infoid, UInt32 num)
    {
        Init();

        this.infoId = infoid;
        this.Num = num;

        // An unknown id is only logged, so the icon, frame and label keep whatever the previous
        // call drew.
        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(infoid);

        if(null == itemInfo)
        {
            Debug.Log(infoid + "Not exists");
            return;
        }

        // atlasType picks the atlas by name: 1 PetsUIAtlas, 2 EquipICONAtlas, 3 MagicChapterAtlas,
        // and 0 or any other value ICONAtlas. The atlas arrives through a callback, so it may be
        // assigned after spriteName below is set.
        switch (itemInfo.atlasType)
        {
            case 0:
                MiracleAtlas.Instance.GetUIAtlas("ICONAtlas", (atlas) =>
                {
                    m_icon.atlas = atlas;
                });
                break;
            case 1:
                MiracleAtlas.Instance.GetUIAtlas("PetsUIAtlas", (atlas) =>
                {
                    m_icon.atlas = atlas;
                });
                break;
            case 2:
                MiracleAtlas.Instance.GetUIAtlas("EquipICONAtlas", (atlas) =>
                {
                    m_icon.atlas = atlas;
                });
                break;
            case 3:
                MiracleAtlas.Instance.GetUIAtlas("MagicChapterAtlas", (atlas) =>
                {
                    m_icon.atlas = atlas;
                });
                break;
            default:
                MiracleAtlas.Instance.GetUIAtlas("ICONAtlas", (atlas) =>
                {
                    m_icon.atlas = atlas;
                });
                break;
        }
        // The optional UI_PetLock child under the icon shows only for atlasType 1; icons without
        // that child skip this step.
        Transform go = m_icon.transform.FindChild("UI_PetLock");
        if (go != null)
        {
            go.gameObject.SetActive(itemInfo.atlasType == 1 ? true : false);
        }

        m_icon.spriteName = itemInfo.icon;

        ToolHelper.Instance.SetItemStaticQulity(itemInfo.color, m_quality, null);
        m_icon.MakePixelPerfect();
        m_quality.MakePixelPerfect();
        // A count of exactly 1 leaves the label empty. Any other count, including 0, is formatted
        // through ComMaxCoinExp with the coin item id.
        lab_num.text = num == 1 ? "" : ToolHelper.Instance.ComMaxCoinExp(ToolHelper.Instance.coinItemId, num);
    }
    /// <summary>
    /// Static, so every reward cell shares it. It starts at the enum's default value and changes
    /// only after a click on an id found in the table.
    /// </summary>
    static ItemType lastType = new ItemType();
    public void OnItemClick(GameObject go = null)
    {
        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(infoId);
        MiracleItemInfo _itemInfo=new MiracleItemInfo();

        // The Proto.Item gets the table id as both itemId and infoId and is converted to a
        // MiracleItemInfo for the equipment panel and the fallback branch.
        Proto.Item cmdWareHouseListRes = new Proto.Item();
        cmdWareHouseListRes.itemId = (ulong)infoId;
        cmdWareHouseListRes.infoId = infoId;
        _itemInfo = _itemInfo.Data2ItemData(cmdWareHouseListRes);
        if (null != itemInfo)
        {
            // Equipment closes the item panel first when the previous click was not equipment,
            // then opens UIEquipInfo. The five listed item types close the item panel only after
            // an equipment click, then reopen it for this item. Any other type goes to
            // OpenRecoverConsumeBox.
            switch ((ItemType)itemInfo.type)
            {
                case ItemType.ItemType_Equip:
                    if (lastType != ItemType.ItemType_Equip)
                    {
                        Close();
                    }
                    EquipBaseInfo equipBaseInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(infoId);
                    MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIEquipInfo, new Vector3(0f, 0f, 0f), (MiracleUIItemBoxInfo m_BoxInfo) =>
                    {
                        m_BoxInfo.equipItemBox.ShowStoreEquipInfo(MiracleHero.Instance.showOccupation, _itemInfo, MiracleEnumType.WareHouseType.None);
                    });
                    break;
                case ItemType.ItemType_Material:
                case ItemType.ItemType_Consume:
                case ItemType.ItemType_Currency:
                case ItemType.ItemType_PetSkillBook:
                case ItemType.ItemType_Pandora:
                    if (lastType == ItemType.ItemType_Equip)
                    {
                        Close();
                    }
                    ShowItemDetails(itemInfo);
                    break;
                default:
                    OpenRecoverConsumeBox(_itemInfo);
                    break;
            }
        }
        if (null != itemInfo) lastType = (ItemType)itemInfo.type;
    }

    /// <summary>
    /// 显示需要打开的治疗道具的详细信息
    /// </summary>
    /// <param name="itemInfo"></param>
    public void ShowItemDetails(ItemInfo itemInfo)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, (MiracleUIItemBoxInfo m_BoxInfo) =>
        {
            m_BoxInfo.consumInfoBox.ShowBagConsumInfo(itemInfo, new Vector3(0, 0, 0));
        });
    }


    /// <summary>
    /// Closes UIItemInfo only when it exists and is active. The UIEquipInfo panel is not touched
    /// here.
    /// </summary>
    public void CloseItemDetial(GameObject go=null)
    {
        MiracleUIItemBoxInfo _TestUI = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
        if (null != _TestUI && MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
        {
            _TestUI.Close(null);
        }
    }

    public void Close()
    {
        CloseItemDetial();
    }

    #region 装备/道具详情
    /// <summary>
    /// 打开道具详细信息（英雄信息不会刷新，需下次打开）
    /// </summary>
    public void OpenRecoverConsumeBox(MiracleItemInfo itemInfo)
    {
        // Unlike ShowItemDetails, this looks the ItemInfo up again inside the panel callback, from
        // the converted item's infoId.
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, (MiracleUIItemBoxInfo m_BoxInfo) =>
        {
            ItemInfo consumeInfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemInfo.infoId);
            m_BoxInfo.consumInfoBox.ShowBagConsumInfo(consumeInfo, Vector3.zero);
        });
    }
    #endregion
}
