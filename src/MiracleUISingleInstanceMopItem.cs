/*
 * Shows one sweep reward item: its icon, its count and a quality frame tinted by the item's color
 * grade. Child lookups are done lazily on the first SetData.
 */
using Proto;
using UnityEngine;

public class MiracleUISingleInstanceMopItem : MonoBehaviour
{
	private UISprite icon;
	private UILabel count;
	private UISprite quilty;
	private bool isinit;

	public void Init()
	{
		if (isinit)
		{
			return;
		}
		this.isinit = true;
		this.icon = base.transform.Find("Icon").GetComponent<UISprite>();
		this.count = base.transform.Find("Label").GetComponent<UILabel>();
		this.quilty = base.transform.Find("Quality").GetComponent<UISprite>();
	}

	public void SetData(StoryAwardItem item)
	{
		this.Init();
		ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(item.itemId);
		this.icon.spriteName = info.icon;
		this.count.text = item.num.ToString();
		this.quilty.color = Singleton<ToolHelper>.Instance.GetRGBColor(info.color);
		// The quality frame is hidden for color grade 1 and whenever the resolved color is plain
		// white.
		this.quilty.gameObject.SetActive(info.color != 1 && this.quilty.color != Color.white);
	}
}
