/*
 * Shows one clickable reward slot. Init caches the icon, the quality frame, the count label and up
 * to three star objects, and hooks the click. The setters fill these from an ItemInfo. A click
 * passes that info and the slot's world position to the callback from SetCall until Clear drops
 * both.
 */
using UnityEngine;
using System;

public class MiracleWorldBoosRewardItem : MonoBehaviour
{
    private UISprite icon;
    private UISprite quality;

    private Action<ItemInfo, Vector3> ClickItem;

    private ItemInfo m_info;
    private Transform selfTrans;
    private UILabel itemCountLabel;

    private GameObject[] m_stars;

    private bool isInit = false;

    public void Init()
    {
        if (isInit) return;

        selfTrans = transform;
        icon = selfTrans.FindChild("ICON").GetComponent<UISprite>();
        quality = selfTrans.FindChild("Quality").GetComponent<UISprite>();
        itemCountLabel = selfTrans.FindChild("Label").GetComponent<UILabel>();
        UIEventListener.Get(gameObject).onClick = OnClickItem;
        // Stars are looked up as star1 to star3. Any missing child stays null and is skipped by
        // SetItemStar.
        m_stars = new GameObject[3];
        for (int i = 0; i < m_stars.Length; i++)
        {
            Transform trans = selfTrans.FindChild("star" + (i + 1));
            if (null != trans)
            {
                m_stars[i] = trans.gameObject;
            }
        }

        isInit = true;
    }

    public void SetIcon(ItemInfo item)
    {
        Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(item, icon, 0);
        Transform petLock = icon.transform.FindChild("UI_PetLock");
        if (petLock != null)
        {
            // The lock marker is shown only when atlasType is 1 and hidden otherwise.
            petLock.gameObject.SetActive(item.atlasType == 1);
        }
        // Assigned after the atlas helper, so item.icon is the sprite name left on the icon.
        icon.spriteName = item.icon;
    }

    public void SetItemCount(bool bActive, string countText)
    {
        if (itemCountLabel.gameObject.activeSelf != bActive)
        {
            itemCountLabel.gameObject.SetActive(bActive);
        }

        itemCountLabel.text = countText;
    }


    public void SetIconBgColor(int color)
    {
        Singleton<ToolHelper>.Instance.SetItemStaticQulity(color, quality, null);
    }

    public void SetCall(Action<ItemInfo, Vector3> call)
    {
        ClickItem = call;
    }

    public void SetItemInfo(ItemInfo info)
    {
        m_info = info;
    }

    public void SetItemStar(int num)
    {
        // num 2 shows star1 and star2 and hides star3. num 0 or less hides all, and above 3 shows
        // all three.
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

    public void OnClickItem(GameObject go)
    {
        // Fires only when both a callback and an item are set, so a cleared slot ignores clicks.
        if (ClickItem != null && m_info != null) ClickItem(m_info, selfTrans.position);
    }


    public void Clear()
    {
        m_info = null;
        ClickItem = null;
    }

}
