/*
 * Shows one mail attachment as an item slot. ShowDetail looks the item up by the mail item's info
 * id, then fills the icon, count, star row and quality frame, and keeps the id so OnClick can open
 * the item detail panel later. Init finds the child widgets once by name, and ShowDetail calls it
 * first. SetGray and SetNormal swap the icon and quality atlases, so Init must have run before
 * either is used.
 */
using UnityEngine;

public class MiracleUIAttachItem : MonoBehaviour {

    public UISprite m_icon;
    public UILabel m_count;
    GameObject[] stars = new GameObject[3];
    UISprite m_qulity;
    bool init = false;
    /// <summary>
    /// The init flag stops repeat calls from searching the children again; the object needs
    /// children named Sprite, UI_Quality, Label and star1 to star3.
    /// </summary>
    public void Init()
    {
        if (init) return;
        init = true;
        m_icon = transform.FindChild("Sprite").GetComponent<UISprite>();
        m_qulity = transform.FindChild("UI_Quality").GetComponent<UISprite>();
        m_count = transform.FindChild("Label").GetComponent<UILabel>();
        for (int i = 0; i < stars.Length; i++)
        {
            stars[i] = transform.FindChild("star"+(i+1).ToString()).gameObject;
        }
    }
    int infoId = 0;
    public void ShowDetail(MyMailItem mailItem)
    {
        Init();
        // The id is stored before the lookup, so OnClick sees it even when no item info exists; in
        // that case the lookup in OnClick also returns nothing and no panel opens.
        infoId = (int)mailItem.infoId;
        var itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo((int)mailItem.infoId);
        if (itemInfo != null)
        {
            Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(itemInfo, m_icon);
            if (m_icon.transform.FindChild("UI_PetLock") != null)
            {
                m_icon.transform.FindChild("UI_PetLock").gameObject.SetActive(itemInfo.atlasType == 1);
            }
            m_icon.spriteName = (itemInfo.icon);
            SetItemStarNum(itemInfo);
            m_count.text = (mailItem.num.ToString());
            Singleton<ToolHelper>.Instance.SetItemStaticQulity(itemInfo.color, m_qulity);
        }
        else
        {
            DebugUtil.LogError("item id: " + mailItem.infoId + " not exits.");
        }
    }
    public void SetItemStarNum(ItemInfo info)
    {
        // Turns on the first starNum stars: starNum 2 shows star1 and star2 and hides star3, and
        // any value of 3 or more shows all three.
        for (int i = 0; i < stars.Length; i++)
        {
            stars[i].SetActive(i < info.starNum);
        }
    }

    public void SetGray()
    {
        m_icon.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(m_icon.atlas);
        m_qulity.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(m_qulity.atlas);
    }

    public void SetNormal()
    {
        m_icon.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(m_icon.atlas);
        m_qulity.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(m_qulity.atlas);
    }

    public void OnClick()
    {
        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(infoId);
        if (itemInfo != null && itemInfo.type != 1)
        {
            MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>((MiracleEnumType.UIType)15, Vector3.zero, (MiracleUIItemBoxInfo m_BoxInfo)=>
            {
                m_BoxInfo.consumInfoBox.ShowBagConsumInfo(itemInfo, Vector3.zero);
            });
        }
    }
}
