/*
 * Shows one required item as an icon, a quality frame and an "owned/needed" count read from the
 * online hero's backpack. Init caches the child components and sets the click handler, so it must
 * run before the setters, which use those fields without checking. A click passes the stored need
 * and id to the callback given to SetCall.
 */
using UnityEngine;

public class MiracleUINeedItem : MonoBehaviour
{
    //所需道具的显示

    private System.Action<int, int> ClickCall = null;
    UISprite iconSprite;//增加的道具的图标
    UILabel countLabel;//需要的数量
    UISprite qualitySprite;//增加的道具的框

    int m_id;
    int m_need;
    bool isInit = false;

    public void Init()
	{
        if (isInit)
        {
            return;
        }

        iconSprite = transform.FindChild("Icon").GetComponent<UISprite>();
        countLabel = transform.FindChild("Label").GetComponent<UILabel>();
        qualitySprite = transform.FindChild("Quality").GetComponent<UISprite>();

        // Plain assignment replaces any other click handler already on this listener, rather than
        // adding to it.
        UIEventListener.Get(this.gameObject).onClick = OnClickItem;

        isInit = true;
	}

    public void SetBgColor(int color)
    {
        Singleton<ToolHelper>.Instance.SetItemStaticQulity(color, qualitySprite, null);
    }

    public void SetNeedAndId(int need, int id)
    {
        m_id = id;
        m_need = need;
        SetNeedCountLabel(need, id);
    }

    public void SetIconSprite(ItemInfo item)
    {
        Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(item, iconSprite, 0);

        Transform petLock = iconSprite.transform.FindChild("UI_PetLock");
        if (petLock != null && petLock.gameObject != null)
        {
            // The lock overlay shows only for items whose atlasType is 1.
            petLock.gameObject.SetActive(item.atlasType == 1);
        }

        // Set after the helper call, so item.icon is the sprite name that stays.
        iconSprite.spriteName = item.icon;
    }

    public void SetCountLabel(string count)
    {
        countLabel.text = count;
    }

    public void SetNeedCountLabel(int need, int id)
    {
        int count = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(id);
        // For example, need 3 with 2 owned shows a red "2/3"; owning exactly the needed amount
        // counts as enough and shows green.
        if (need > count)
        {
            countLabel.color = Color.red;
        }
        else
        {
            countLabel.color = Color.green;
        }
        countLabel.text = count + "/" + need;
    }

    public void SetItemInfo(ItemInfo itemInfo)
    {
    }

    public void SetCall(System.Action<int,int> cal)
    {
        ClickCall = cal;
    }

    public void OnClickItem(GameObject go)
    {
        if (ClickCall != null)
        {
            // Both values stay 0 until SetNeedAndId has run.
            ClickCall(m_need, m_id);
        }
    }
}
