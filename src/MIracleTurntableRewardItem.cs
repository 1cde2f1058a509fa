/*
 * Shows one turntable reward cell. SetData stores the item and count, then a coroutine waits
 * ItemDelayTime and spawns a refresh particle on the cell. The particle step then schedules
 * SetItemUIData after delaytime, which fills in quality, icon, name and count and fades the cell
 * in. Clicking opens the shared item-detail panel; the static lastType, shared by every cell,
 * decides whether that panel is closed first when switching between equipment and other item
 * kinds. A cell named "Item10" signals MiracleTurntable.OnTenItemShowOK half a second after its
 * data appears.
 */
using UnityEngine;
using System;
using System.Collections;
using Proto;
using System.Collections.Generic;
public class MIracleTurntableRewardItem : MonoBehaviour {
    public UISprite m_quality;
    public UISprite m_icon;
    public UISprite m_bright;
    public UILabel lab_num;
    public UILabel lab_name= null;

    UISprite bgSprite;
    bool isIniit;
    int infoid = 0;
    /// <summary>
    /// Default reveal delay in seconds; Init replaces it with a configured value.
    /// </summary>
    float delaytime = 0.25f;
    /// <summary>
    /// Per-cell wait before the particle spawns; giving each cell a different value staggers the
    /// reveal across the grid.
    /// </summary>
    public float ItemDelayTime = 0.0f;
    public int num = 0;
    TweenAlpha tweenAlpha;
    /// <summary>
    /// Loaded particle prefab, cached after the first asynchronous load so later reveals
    /// instantiate it directly.
    /// </summary>
    GameObject particle = null;
    /// <summary>
    /// Static, so it holds the type of the item clicked last in any cell, not only in this one.
    /// </summary>
    static ItemType lastType;
    public void Awake()
    {
        Init();
    }

    public void Init()
    {
        // Guard so the lookups run once; SetData also calls Init, so the widgets are found even if
        // SetData runs before Awake.
        if (isIniit)
            return;
        isIniit = true;
        trans = transform;
        m_quality = trans.FindChild("Quality").GetComponent<UISprite>();
        m_icon = trans.FindChild("ICON").GetComponent<UISprite>();
        m_bright = trans.FindChild("Bright").GetComponent<UISprite>();
        lab_num = trans.FindChild("Label_Num").GetComponent<UILabel>();
        lab_name = trans.FindChild("Label_Name").GetComponent<UILabel>();
        bgSprite = gameObject.GetComponent<UISprite>();
        tweenAlpha = gameObject.GetComponent<TweenAlpha>();
        // The constant is divided by 1000, so a stored "500" gives a 0.5 second delay; float.Parse
        // throws if the text is not a number.
        delaytime = float.Parse(InfoMgr<ConstData>.Instance.GetInfo(304).constdata) / 1000;
    }

    //设置物品显示隐藏状态
    public void SetActiveState(bool show)
    {
        if (null == bgSprite)
        { 
            bgSprite = gameObject.GetComponent<UISprite>();
        }
        // Fetched on every call rather than relying on the value cached by Init.
        tweenAlpha = gameObject.GetComponent<TweenAlpha>();
        // Forward fades the cell in, reverse fades it out.
        if (show)
        {
            tweenAlpha.PlayForward();
        }
        else
        {
            tweenAlpha.PlayReverse();
        }
    }

    ItemInfo info;
    Transform trans;
    //显示1个物品的数据
    //显示奖品数据
    public void SetData(ItemInfo iteminfo, int count)
    {
        Init();
        // info and num are read later by SetItemUIData, which runs after two delays, so a second
        // SetData before then changes what the first reveal shows.
        info = iteminfo;
        num = count;
        StartCoroutine(DelaySetData(info));
    }
    //设置物品状态是否可点击
    public void SetItemStaue(bool flag)
    {
        // With false the background turns transparent and the sprites are disabled; with true they
        // come back, but the labels are still cleared and only SetItemUIData refills them.
        bgSprite.alpha = flag ? 1f : 0f;
        m_quality.enabled = flag;
        m_icon.enabled = flag;
        m_bright.enabled = flag;
        lab_num.text = "";
        lab_name.text = "";
    }
    public IEnumerator DelaySetData(ItemInfo info)
    {
        // infoid is set before the wait so OnClick can already resolve the item during the delay.
        infoid = info.itemId;
        yield return new WaitForSeconds(ItemDelayTime);
        CreateItemRefrshParticle(info);
        
    }
    //点击显示物品详情
    public void OnClick()
    { 
        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(infoid);    
        if (itemInfo != null)
        {
            // Equipment and the listed types use different detail boxes, so the open panel is
            // closed only when the kind changes; e.g. clicking a material after an equip closes
            // the equip panel before ShowItemDetails opens it again.
            switch ((ItemType)itemInfo.type)
            {
                //显示装备详情
                case ItemType.ItemType_Equip:
                    if (lastType != ItemType.ItemType_Equip)
                        Close();
                    ShowSpecialItem(itemInfo);
                    break;
                //显示材料详情
                case ItemType.ItemType_Material:
                case ItemType.ItemType_Consume:
                case ItemType.ItemType_Currency:
                case ItemType.ItemType_PetSkillBook:
                case ItemType.ItemType_Pandora:
                    if (lastType == ItemType.ItemType_Equip)
                        Close();
                    ShowItemDetails(itemInfo);
                    break;
                //显示未知物品详情(比如头衔)
                default:
                    // Other types build a minimal Proto.Item whose itemId and infoId are both
                    // infoid and convert it to the display data that OpenRecoverConsumeBox
                    // expects.
                    MiracleItemInfo itemData = new MiracleItemInfo();
                    Proto.Item pItem = new Proto.Item();
                    pItem.itemId = (ulong)infoid;
                    pItem.infoId = infoid;
                    itemData = itemData.Data2ItemData(pItem);
                    OpenRecoverConsumeBox(itemData);
                    break;
            }
            // Recorded after showing, so the next click in any cell compares against this one.
            lastType = (ItemType)itemInfo.type;
        }
    }

    public void ShowSpecialItem(ItemInfo info)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, delegate(MiracleUIItemBoxInfo m_BoxInfo)
        {
            // Only items with both a special and a base equipment row get the equipment box;
            // anything else falls back to the consumable box.
            if (InfoMgr<EquipSpecialInfo>.Instance.InfoDic.ContainsKey(info.itemId) && InfoMgr<EquipBaseInfo>.Instance.InfoDic.ContainsKey(info.itemId))
            {
                MiracleItemInfo data = new MiracleItemInfo();
                data.infoId = info.itemId;
                EquipSpecialInfo esinfo = InfoMgr<EquipSpecialInfo>.Instance.GetInfo(data.infoId);
                EquipBaseInfo equipBaseInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(data.infoId);
                int star = 1;
                // Items whose base position is 3 show doubled attribute values, e.g. a stored 50
                // appears as 100. attrValue must be at least as long as attrid.
                if (equipBaseInfo.position == 3) star = 2;
                for (int i = 0; i < esinfo.attrid.Length; i++)
                {
                    data.extAttrs.Add((uint)esinfo.attrid[i], (uint)(esinfo.attrValue[i] * star));
                }
                m_BoxInfo.equipItemBox.ShowStoreEquipInfo(Singleton<MiracleHero>.Instance.showOccupation, data, MiracleEnumType.WareHouseType.None);
            }
            else
            {
                m_BoxInfo.consumInfoBox.ShowBagConsumInfo(info, Vector3.zero);
            }

        });
    }
    //显示物品详情
    public void ShowItemDetails(ItemInfo itemInfo)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, delegate(MiracleUIItemBoxInfo m_BoxInfo)
        {
            m_BoxInfo.consumInfoBox.ShowBagConsumInfo(itemInfo, new Vector3(0f, 0f, 0f));
        });
    }
    //关闭物品详情
    public void CloseItemDetial(GameObject go = null)
    {
        MiracleUIItemBoxInfo UIRoot_ItemInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
        // Closes only when the panel exists and is active, so calling it with nothing open does
        // nothing.
        if (null != UIRoot_ItemInfo && MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
        {
            UIRoot_ItemInfo.Close(null);
        }
    }

    public void Close()
    {
        CloseItemDetial(null);
    }

    /// <summary>显示回收装备信息</summary>	
    public void ShowRecoverEquipDetails(MiracleItemInfo itemInfo)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, delegate(MiracleUIItemBoxInfo m_BoxInfo)
        {
            m_BoxInfo.equipItemBox.ShowBagEquipInfo(Singleton<MiracleHero>.Instance.showOccupation, itemInfo, true, false, false, null);
        });
    }
    ///<summary>显示回收道具信息</summary>
    public void OpenRecoverConsumeBox(MiracleItemInfo itemInfo)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, delegate(MiracleUIItemBoxInfo m_BoxInfo)
        {
            ItemInfo infoData = InfoMgr<ItemInfo>.Instance.GetInfo(itemInfo.infoId);
            m_BoxInfo.consumInfoBox.ShowBagConsumInfo(infoData, Vector3.zero);
        });
    }


    ///刷新动画特效
    public void CreateItemRefrshParticle(ItemInfo info)
    {
        CreatParticle(info,"UI_effect/Fx_UI_baoshixiangqian/Fx_UI_baoshixiangqian",transform,Vector3.zero,1.5f);       
    }
    public void CreatParticle(ItemInfo info, string path, Transform parent, Vector3 localPos, float delyDestoryTime, bool needDelayDestory = true)
    {
        // The first call loads the prefab asynchronously and instantiates it in the callback; if
        // the load yields no GameObject, nothing spawns and this path never schedules
        // SetItemUIData.
        if (particle == null)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle(path, MiracleEnumType.TargetType.UIImage, typeof(GameObject), (asset) =>
            {
                particle = asset as GameObject;
                if (particle != null)
                {
                    CreateParticle(parent, localPos, needDelayDestory, delyDestoryTime);
                }
            });
        }
        else
        {
            CreateParticle(parent, localPos, needDelayDestory, delyDestoryTime);
        }
    }
    public void CreateParticle(Transform parent, Vector3 pos, bool needDestroy, float delyDestoryTime)
    {
        GameObject go = UnityEngine.Object.Instantiate(particle, Vector3.zero, Quaternion.identity) as GameObject;
        go.transform.parent = parent;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = pos;
        go.name = "Particle";
        // Layer 5 is applied to the root and its direct children only; deeper descendants keep
        // their own layer.
        go.layer = 5;
        int i;
        for (i = 0; i < go.transform.childCount; i++)
        {
            go.transform.GetChild(i).gameObject.layer = 5;
        }
        Renderer[] ors = go.transform.GetComponentsInChildren<Renderer>();
        if (ors != null && ors.Length > 0)
        {
            for (i = 0; i < ors.Length; i++)
            {
                if (ors[i].sharedMaterial != null)
                {
                    // renderQueue is set on the shared material, so every object using that
                    // material is affected, not just this instance.
                    ors[i].sharedMaterial.renderQueue = 3500;
                }
            }
        }
        if (needDestroy)
        {
            // When requested, a MiracleEffectDestroyTime component receives the lifetime (1.5
            // seconds from CreateItemRefrshParticle).
            MiracleEffectDestroyTime destroytime = go.AddComponent<MiracleEffectDestroyTime>();
            if (destroytime != null)
            {
                destroytime.destroyTime = delyDestoryTime;
            }
        }

        // Cancelling first means repeated particle spawns restart the delay instead of queuing
        // several SetItemUIData calls.
        CancelInvoke("SetItemUIData");
        Invoke("SetItemUIData", delaytime);

    }
    public void SetItemUIData()
    {
        SetItemStaue(true);
        // Reads the info stored by SetData, which must be set by the time this runs.
        Singleton<ToolHelper>.Instance.SetItemStaticQulity(info.color, m_quality, null);
        
        m_icon.spriteName = info.icon;
        m_icon.MakePixelPerfect();
        SetActiveState(true);
        if (InfoMgr<LanguageInfo>.Instance.InfoDic.ContainsKey(info.nameID))
        {
            lab_name.text = InfoMgr<LanguageInfo>.Instance.GetInfo(info.nameID).cn;
        }
        else
        {
            lab_name.text = "Key Not Found";
        }
        // A count of 1 leaves the label empty; any other count is formatted by ComMaxCoinExp.
        lab_num.text = num == 1 ? "" : Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.coinItemId, num);
        // Only the cell named "Item10" reports that a ten-draw has finished showing.
        if (gameObject.name.Equals("Item10", StringComparison.Ordinal))
        {
            // Stopped and restarted by string name, so a repeated reveal resets the half-second
            // timer rather than firing twice.
            StopCoroutine("DelayResetNormalState");
            StartCoroutine("DelayResetNormalState");
        }
    }

    public IEnumerator DelayResetNormalState()
    {
        yield return new WaitForSeconds(0.5f);
        // The static callback is optional; when it is null nothing is notified.
        if (MiracleTurntable.OnTenItemShowOK != null)
        {
            MiracleTurntable.OnTenItemShowOK(true);
        }
    }

}
