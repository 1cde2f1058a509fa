/*
 * Fills a row of up to three labels: the label on this object, optional children val1 and val2,
 * and an optional Up marker. InitComponent caches them once, on Awake or on the first SetValue,
 * and each SetValue overload writes only the labels that were found.
 */
using UnityEngine;

public class MiracleUIEquipBaseAttr : MonoBehaviour
{
	public void Awake()
	{
		this.InitComponent();
	}

	public void InitComponent()
	{
		// isInit starts true and is cleared here, so the lookups run only once. A missing child
		// leaves its slot null, which every SetValue checks.
		if (this.isInit)
		{
			this.isInit = false;
			this.labs = new UILabel[3];
			this.labs[0] = base.GetComponent<UILabel>();
			Transform val1Child = base.transform.FindChild("val1");
			if (null != val1Child)
			{
				this.labs[1] = val1Child.GetComponent<UILabel>();
			}
			Transform val2Child = base.transform.FindChild("val2");
			if (null != val2Child)
			{
				this.labs[2] = val2Child.GetComponent<UILabel>();
			}
			Transform upChild = base.transform.FindChild("Up");
			if (null != upChild)
			{
				this.m_upper = upChild.gameObject;
			}
		}
	}

	/// <summary>
	/// The title text comes from a language id. The Up marker shows only when val2 is non-empty.
	/// </summary>
	public void SetValue(int lanId, string val1, string val2)
	{
		this.InitComponent();
		if (null != this.labs[0])
		{
			this.labs[0].text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(lanId, new object[0]);
		}
		if (null != this.labs[1])
		{
			this.labs[1].text = val1;
		}
		if (null != this.labs[2])
		{
			this.labs[2].text = val2;
			if (null != this.m_upper)
			{
				if (string.IsNullOrEmpty(val2))
				{
					this.m_upper.SetActive(false);
				}
				else
				{
					this.m_upper.SetActive(true);
				}
			}
		}
	}

	public void SetValue(string lan, string val1, string val2)
	{
		this.InitComponent();
		if (null != this.labs[0])
		{
			this.labs[0].text = lan;
		}
		if (null != this.labs[1])
		{
			this.labs[1].text = val1;
		}
		if (null != this.labs[2])
		{
			this.labs[2].text = val2;
		}
	}

	/// <summary>
	/// The two-value overloads hide val2's object. Nothing here reactivates it, so a later
	/// three-value call writes to a hidden label.
	/// </summary>
	public void SetValue(string title, string val, Color color)
	{
		this.InitComponent();
		if (this.labs[0] != null)
		{
			this.labs[0].text = title;
		}
		if (this.labs[1] != null)
		{
			this.labs[1].color = color;
			this.labs[1].text = val;
		}
		if (this.labs[2] != null)
		{
			this.labs[2].gameObject.SetActive(false);
		}
	}

	public void SetValue(string title, string val)
	{
		this.InitComponent();
		if (this.labs[0] != null)
		{
			this.labs[0].text = title;
		}
		if (this.labs[1] != null)
		{
			this.labs[1].text = val;
		}
		if (this.labs[2] != null)
		{
			this.labs[2].gameObject.SetActive(false);
		}
	}

	private bool isInit = true;

	private UILabel[] labs;

	private GameObject m_upper;
}
