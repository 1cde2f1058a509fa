/*
 * Displays one reward slot with icon, count, quality frame and up to three stars, and reports
 * clicks. Init caches children and registers the click once; the owning row fills the slot through
 * its setters and SetCall, and OnClickItem forwards the stored index and id.
 */
using System;
using UnityEngine;

public class MiracleWelfareNSRechargerewardGoods : MonoBehaviour
{
    private GameObject[] startArray = new GameObject[3];

    private Action<int, int> ClickCall;

    private UISprite iconSprite;

    private UILabel countLabel;

    private UISprite qualitySprite;

    private int m_id;

    private int m_index;

    private bool isInit;

    public void Init()
    {
        if (isInit)
        {
            return;
        }
        iconSprite = base.transform.FindChild("Icon").GetComponent<UISprite>();
        countLabel = base.transform.FindChild("Label").GetComponent<UILabel>();
        qualitySprite = base.transform.FindChild("Quality").GetComponent<UISprite>();
        for (int i = 0; i < startArray.Length; i++)
        {
            startArray[i] = base.transform.FindChild("star" + (i + 1)).gameObject;
        }
        UIEventListener.Get(base.gameObject).onClick = OnClickItem;
        isInit = true;
    }

    public void SetBgColor(int color)
    {
        Singleton<ToolHelper>.Instance.SetItemStaticQulity(color, qualitySprite);
    }

    public void SetIndexAndId(int index, int id)
    {
        m_id = id;
        m_index = index;
    }

    public void SetIconSprite(ItemInfo item)
    {
        Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(item, iconSprite);
        // The optional UI_PetLock child under the icon is shown only for items with atlasType 1.
        if (iconSprite.transform.FindChild("UI_PetLock") != null)
        {
            iconSprite.transform.FindChild("UI_PetLock").gameObject.SetActive(item.atlasType == 1);
        }
        iconSprite.spriteName = item.icon;
    }

    public void SetCountLabel(string count)
    {
        countLabel.text = count;
    }

    /// <summary>
    /// Stars below starNum are shown: starNum 2 lights star1 and star2 and hides star3.
    /// </summary>
    public void SetItemInfo(ItemInfo itemInfo)
    {
        for (int i = 0; i < startArray.Length; i++)
        {
            startArray[i].SetActive(i < itemInfo.starNum);
        }
    }

    public void SetCall(Action<int, int> cal)
    {
        ClickCall = cal;
    }

    /// <summary>
    /// Nothing happens until SetCall has supplied a callback.
    /// </summary>
    public void OnClickItem(GameObject go)
    {
        if (ClickCall != null)
        {
            ClickCall(m_index, m_id);
        }
    }
}
