// Stand-in of NGUI: UIFont, a font: a bitmap font whose glyphs sit in an atlas, or a dynamic (TrueType) font.
using UnityEngine;

public class UIFont : MonoBehaviour
{
	[SerializeField] UIAtlas mAtlas;
	[SerializeField] Material mMat;
	[SerializeField] Font mDynamicFont;
	[SerializeField] int mDynamicFontSize = 16;
	[SerializeField] FontStyle mDynamicFontStyle = FontStyle.Normal;
	[SerializeField] int mDefaultSize = 16;

	public UIAtlas atlas
	{
		get
		{
			return mAtlas;
		}
		set
		{
			mAtlas = value;
		}
	}

	public Material material
	{
		get
		{
			if (mAtlas != null) return mAtlas.spriteMaterial;
			return mMat;
		}
		set
		{
			mMat = value;
		}
	}

	public Font dynamicFont
	{
		get
		{
			return mDynamicFont;
		}
		set
		{
			mDynamicFont = value;
		}
	}

	public bool isDynamic { get { return mDynamicFont != null; } }

	public FontStyle dynamicFontStyle
	{
		get
		{
			return mDynamicFontStyle;
		}
		set
		{
			mDynamicFontStyle = value;
		}
	}

	/// <summary>
	/// The size the font is drawn at by default.
	/// </summary>

	public int defaultSize
	{
		get
		{
			return isDynamic ? mDynamicFontSize : mDefaultSize;
		}
		set
		{
			if (isDynamic) mDynamicFontSize = value;
			else mDefaultSize = value;
		}
	}
}
