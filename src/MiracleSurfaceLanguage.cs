/*
 * Fills the NGUI widget on the same GameObject with the entry for a numeric key from the
 * SurfaceLanInfo table: a label gets it as text, a sprite as its sprite name. Changing Key
 * refreshes at once, but writing the public key field directly does not until OnLocalize is
 * called.
 */
using UnityEngine;

public class MiracleSurfaceLanguage : MonoBehaviour
{
	public int Key
	{
		get
		{
			return this.key;
		}
		set
		{
			if (this.key != value)
			{
				this.key = value;
				this.OnLocalize();
			}
		}
	}

	private void Start()
	{
	}

	public void OnLocalize()
	{
		this.value = this.SetSurfaceText();
	}

	private string value
	{
		set
		{
			// An empty result, which SetSurfaceText returns when the table is missing or lacks the
			// key, leaves the widget untouched.
			if (!string.IsNullOrEmpty(value))
			{
				UIWidget component = base.GetComponent<UIWidget>();
				UILabel uilabel = component as UILabel;
				UISprite uisprite = component as UISprite;
				if (uilabel != null)
				{
					UIInput componentInParent = NGUITools.FindInParents<UIInput>(uilabel.gameObject);
					// A label that is the display label of a parent UIInput gets the value as
					// defaultText instead of text.
					if (componentInParent != null && componentInParent.label == uilabel)
					{
						componentInParent.defaultText = value;
					}
					else
					{
						uilabel.text = value;
					}
				}
				else if (uisprite != null)
				{
					UIButton componentInParent2 = NGUITools.FindInParents<UIButton>(uisprite.gameObject);
					// When a parent UIButton tweens this sprite, its normalSprite is updated too,
					// so the button's normal state uses the new sprite.
					if (componentInParent2 != null && componentInParent2.tweenTarget == uisprite.gameObject)
					{
						componentInParent2.normalSprite = value;
					}
					uisprite.spriteName = value;
					uisprite.MakePixelPerfect();
				}
			}
		}
	}

	private string SetSurfaceText()
	{
		string result = string.Empty;
		if (InfoMgr<SurfaceLanInfo>.Instance.InfoDic != null && InfoMgr<SurfaceLanInfo>.Instance.InfoDic.ContainsKey(this.key))
		{
			SurfaceLanInfo info = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(this.key);
			if (info != null)
			{
				result = info.cn;
			}
			else
			{
				// A key present in the table with a null entry logs an error and shows the key
				// number itself, e.g. "1203".
				DebugUtil.LogError("key: " + this.key.ToString() + " Not Exits!");
				return this.key.ToString();
			}
		}
		return result;
	}

	public int key;
}
