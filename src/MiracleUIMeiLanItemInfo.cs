/*
 * Shows one bag item cell of the book backpack and handles its clicks. SetItemInfo fills the icon,
 * count, quality frame and a wrong-chapter marker. OnClick either toggles the cell in the
 * backpack's selection dictionary during slot recovery, or opens the item info box for it.
 */
using UnityEngine;

public class MiracleUIMeiLanItemInfo : MonoBehaviour
{
	/// <summary>
	/// Inverted flag: it stays true until InitComponent has cached the child widgets.
	/// </summary>
	private bool init = true;

	public UISprite m_sprBg;

	public UISprite m_sprIcon;

	public UILabel m_countLab;

	public GameObject m_selectGo;

	public GameObject m_errorGo;

	public MiracleItemInfo item;

	public int itemColor;

	public void InitComponent()
	{
		if (this.init)
		{
			this.init = false;
			Transform transform = base.transform;
			this.m_sprBg = transform.Find("Quality").GetComponent<UISprite>();
			this.m_sprIcon = base.gameObject.GetComponent<UISprite>();
			this.m_countLab = transform.Find("Num_Count").GetComponent<UILabel>();
			this.m_selectGo = transform.Find("Select").gameObject;
			this.m_errorGo = transform.Find("ErrorOcc").gameObject;
		}
	}

	public void OnClick()
	{
		if (this.item == null)
		{
			return;
		}
		// In recovery selection mode the select marker and selectDic change together, keyed by
		// item.pos.
		if (Singleton<MiracleMeiLanData>.Instance.startSelectPosRecover)
		{
			bool flag = !this.m_selectGo.activeSelf;
			this.UpdateSelectFlag(flag);
			if (flag)
			{
				Singleton<MiracleMeiLanData>.Instance.meiLanBackPack.selectDic.Add(this.item.pos, this.item);
			}
			else
			{
				Singleton<MiracleMeiLanData>.Instance.meiLanBackPack.selectDic.Remove(this.item.pos);
			}
		}
		else
		{
			// Otherwise the cell is stored on the data singleton as the selected bag item before
			// the info box opens for it.
			Singleton<MiracleMeiLanData>.Instance.isSelectBagItem = true;
			Singleton<MiracleMeiLanData>.Instance.chaperItemSelelt = this;
			MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, delegate(MiracleUIItemBoxInfo m_BoxInfo)
			{
				ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo((int)this.item.infoId);
				m_BoxInfo.consumInfoBox.ShowBagConsumInfo(info, Vector3.zero);
			});
		}
	}

	public void UpdateSelectFlag(bool state)
	{
		if (null != this.m_selectGo && this.m_selectGo.activeSelf != state)
		{
			this.m_selectGo.SetActive(state);
		}
	}

	public void SetItemInfo(MiracleItemInfo itemInfo = null)
	{
		this.InitComponent();
		this.item = itemInfo;
		if (this.item != null)
		{
			ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo((int)itemInfo.infoId);
			if (info != null)
			{
				this.m_countLab.text = this.item.count.ToString();
				this.itemColor = info.color;
				this.m_sprIcon.spriteName = info.icon;
				Singleton<ToolHelper>.Instance.SetItemStaticQulity(info.color, this.m_sprBg, null);
				// The error marker is shown when IsMyOccMyChapter rejects the item for the chapter
				// slot selected in meiLanControl.
				this.m_errorGo.gameObject.SetActive(!Singleton<MiracleMeiLanData>.Instance.IsMyOccMyChapter((int)itemInfo.infoId, Singleton<MiracleMeiLanData>.Instance.meiLanControl.selectChapterPos));
			}
		}
		else
		{
			// An empty cell clears its selection marker but keeps its previous icon and count.
			this.m_selectGo.SetActive(false);
		}
	}
}
