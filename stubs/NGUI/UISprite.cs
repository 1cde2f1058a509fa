// Stand-in of NGUI: UISprite, a widget showing one sprite of an atlas.
using UnityEngine;

public class UISprite : UIBasicSprite
{
	[SerializeField] UIAtlas mAtlas;
	[SerializeField] string mSpriteName;

	public override Material material { get { return (mAtlas != null) ? mAtlas.spriteMaterial : null; } }

	/// <summary>
	/// The atlas the sprite comes from. A sprite without a name takes the atlas's first sprite.
	/// </summary>

	public UIAtlas atlas
	{
		get
		{
			return mAtlas;
		}
		set
		{
			if (mAtlas == value) return;
			mAtlas = value;
			if (string.IsNullOrEmpty(mSpriteName) && mAtlas != null && mAtlas.spriteList.Count > 0 && mAtlas.spriteList[0] != null)
				mSpriteName = mAtlas.spriteList[0].name;
			MarkAsChanged();
		}
	}

	public string spriteName
	{
		get
		{
			return mSpriteName;
		}
		set
		{
			if (string.IsNullOrEmpty(value))
			{
				if (string.IsNullOrEmpty(mSpriteName)) return;
				mSpriteName = "";
				MarkAsChanged();
			}
			else if (mSpriteName != value)
			{
				mSpriteName = value;
				MarkAsChanged();
			}
		}
	}

	/// <summary>
	/// The sprite's entry in the atlas, or null.
	/// </summary>

	public UISpriteData GetAtlasSprite ()
	{
		return (mAtlas != null) ? mAtlas.GetSprite(mSpriteName) : null;
	}

	/// <summary>
	/// Simple and filled sprites take the size of their sprite in the atlas.
	/// </summary>

	public override void MakePixelPerfect ()
	{
		base.MakePixelPerfect();
		if (mType != Type.Simple && mType != Type.Filled) return;
		UISpriteData sp = GetAtlasSprite();
		if (sp == null) return;
		int w = sp.width + sp.paddingLeft + sp.paddingRight;
		int h = sp.height + sp.paddingTop + sp.paddingBottom;
		if (w > 0) width = w;
		if (h > 0) height = h;
	}
}
