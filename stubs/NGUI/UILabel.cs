// Stand-in of NGUI: UILabel, a widget showing text in a bitmap or TrueType font, with [..] markup.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the text, font and style settings of a text widget. It resizes the widget to the printed
/// text when the overflow is ResizeFreely or ResizeHeight. GetUrlAtPosition finds the link printed
/// under a world point.
/// </summary>
public class UILabel : UIWidget
{
	public enum Effect
	{
		None,
		Shadow,
		Outline,
		Outline8,
	}

	public enum Overflow
	{
		ShrinkContent,
		ClampContent,
		ResizeFreely,
		ResizeHeight,
	}

	[SerializeField] string mText = "";
	[SerializeField] UIFont mFont;
	[SerializeField] Font mTrueTypeFont;
	[SerializeField] int mFontSize = 16;
	[SerializeField] FontStyle mFontStyle = FontStyle.Normal;
	[SerializeField] NGUIText.Alignment mAlignment = NGUIText.Alignment.Automatic;
	[SerializeField] Overflow mOverflow = Overflow.ShrinkContent;
	[SerializeField] Effect mEffectStyle = Effect.None;
	[SerializeField] Color mEffectColor = Color.black;
	[SerializeField] bool mEncoding = true;
	[SerializeField] int mSpacingX = 0;
	[SerializeField] int mSpacingY = 0;
	[SerializeField] float mFloatSpacingX = 0f;
	[SerializeField] float mFloatSpacingY = 0f;
	[SerializeField] bool mUseFloatSpacing = false;
	[SerializeField] bool mApplyGradient = false;
	[SerializeField] Color mGradientTop = Color.white;
	[SerializeField] Color mGradientBottom = new Color(0.7f, 0.7f, 0.7f);

	/// <summary>
	/// The text as set, markup included. Labels that resize with their text take the size of the printed text.
	/// </summary>

	public string text
	{
		get
		{
			return mText;
		}
		set
		{
			if (mText == value) return;
			mText = value ?? "";
			ProcessText();
		}
	}

	public UIFont bitmapFont
	{
		get
		{
			return mFont;
		}
		set
		{
			if (mFont == value) return;
			mFont = value;
			if (value != null) mTrueTypeFont = null;
			ProcessText();
		}
	}

	public Font trueTypeFont
	{
		get
		{
			if (mTrueTypeFont != null) return mTrueTypeFont;
			return (mFont != null) ? mFont.dynamicFont : null;
		}
		set
		{
			if (mTrueTypeFont == value) return;
			mTrueTypeFont = value;
			if (value != null) mFont = null;
			ProcessText();
		}
	}

	public override Material material
	{
		get
		{
			// NGUI's label also takes its own material, which wins over the font's; this stub has
			// none, so the font alone decides.
			if (mFont != null) return mFont.material;
			if (mTrueTypeFont != null) return mTrueTypeFont.material;
			return null;
		}
	}

	public int fontSize
	{
		get
		{
			return mFontSize;
		}
		set
		{
			value = Mathf.Clamp(value, 0, 256);
			if (mFontSize == value) return;
			mFontSize = value;
			ProcessText();
		}
	}

	public FontStyle fontStyle
	{
		get
		{
			return mFontStyle;
		}
		set
		{
			if (mFontStyle == value) return;
			mFontStyle = value;
			ProcessText();
		}
	}

	public NGUIText.Alignment alignment
	{
		get
		{
			return mAlignment;
		}
		set
		{
			if (mAlignment == value) return;
			mAlignment = value;
			MarkAsChanged();
		}
	}

	public Overflow overflowMethod
	{
		get
		{
			return mOverflow;
		}
		set
		{
			if (mOverflow == value) return;
			mOverflow = value;
			ProcessText();
		}
	}

	public Effect effectStyle
	{
		get
		{
			return mEffectStyle;
		}
		set
		{
			if (mEffectStyle == value) return;
			mEffectStyle = value;
			MarkAsChanged();
		}
	}

	public Color effectColor
	{
		get
		{
			return mEffectColor;
		}
		set
		{
			if (mEffectColor == value) return;
			mEffectColor = value;
			if (mEffectStyle != Effect.None) MarkAsChanged();
		}
	}

	/// <summary>
	/// Whether [..] markup in the text is read as colours, styles and links.
	/// </summary>

	public bool supportEncoding
	{
		get
		{
			return mEncoding;
		}
		set
		{
			if (mEncoding == value) return;
			mEncoding = value;
			ProcessText();
		}
	}

	public int spacingX
	{
		get
		{
			return mSpacingX;
		}
		set
		{
			if (mSpacingX == value) return;
			mSpacingX = value;
			ProcessText();
		}
	}

	public int spacingY
	{
		get
		{
			return mSpacingY;
		}
		set
		{
			if (mSpacingY == value) return;
			mSpacingY = value;
			ProcessText();
		}
	}

	public bool useFloatSpacing
	{
		get
		{
			return mUseFloatSpacing;
		}
		set
		{
			if (mUseFloatSpacing == value) return;
			mUseFloatSpacing = value;
			ProcessText();
		}
	}

	public float floatSpacingX
	{
		get
		{
			return mFloatSpacingX;
		}
		set
		{
			if (mFloatSpacingX == value) return;
			mFloatSpacingX = value;
			ProcessText();
		}
	}

	public float floatSpacingY
	{
		get
		{
			return mFloatSpacingY;
		}
		set
		{
			if (mFloatSpacingY == value) return;
			mFloatSpacingY = value;
			ProcessText();
		}
	}

	public bool applyGradient
	{
		get
		{
			return mApplyGradient;
		}
		set
		{
			if (mApplyGradient == value) return;
			mApplyGradient = value;
			MarkAsChanged();
		}
	}

	public Color gradientTop
	{
		get
		{
			return mGradientTop;
		}
		set
		{
			if (mGradientTop == value) return;
			mGradientTop = value;
			if (mApplyGradient) MarkAsChanged();
		}
	}

	public Color gradientBottom
	{
		get
		{
			return mGradientBottom;
		}
		set
		{
			if (mGradientBottom == value) return;
			mGradientBottom = value;
			if (mApplyGradient) MarkAsChanged();
		}
	}

	float effectiveSpacingX { get { return mUseFloatSpacing ? mFloatSpacingX : mSpacingX; } }
	float effectiveSpacingY { get { return mUseFloatSpacing ? mFloatSpacingY : mSpacingY; } }

	/// <summary>
	/// The size of the text as printed within the label's width (or unbounded when the label resizes freely).
	/// </summary>

	public Vector2 printedSize
	{
		get
		{
			int maxWidth = (mOverflow == Overflow.ResizeFreely) ? 0 : mWidth;
			return NGUIText.CalculatePrintedSize(mText, mEncoding, mFontSize, effectiveSpacingX, effectiveSpacingY, maxWidth);
		}
	}

	/// <summary>
	/// Labels that resize with their text take the printed size.
	/// </summary>

	void ProcessText ()
	{
		MarkAsChanged();
		// In NGUI, ShrinkContent lowers the drawn font size until the text fits and ClampContent
		// cuts the text off; here both return with the widget and the text left as they were.
		if (mOverflow != Overflow.ResizeFreely && mOverflow != Overflow.ResizeHeight) return;

		Vector2 size = printedSize;
		int w = mWidth;
		int h = Mathf.Max(Mathf.CeilToInt(size.y), minHeight);
		if (mOverflow == Overflow.ResizeFreely) w = Mathf.Max(Mathf.CeilToInt(size.x), minWidth);
		if (w != mWidth || h != mHeight)
		{
			mWidth = w;
			mHeight = h;
			OnSizeChanged();
		}
	}

	public override void MakePixelPerfect ()
	{
		ProcessText();
		base.MakePixelPerfect();
	}

	/// <summary>
	/// The link ([url=...]) of the character printed at the world position, or null.
	/// </summary>

	public string GetUrlAtPosition (Vector3 worldPos)
	{
		if (!mEncoding || string.IsNullOrEmpty(mText) || !mText.Contains("[url=")) return null;

		Vector3 local = cachedTransform.InverseTransformPoint(worldPos);
		Vector3[] corners = localCorners;
		float x = local.x - corners[0].x;
		float y = corners[1].y - local.y;
		if (x < 0f || y < 0f || x > mWidth || y > mHeight) return null;

		int maxWidth = (mOverflow == Overflow.ResizeFreely) ? 0 : mWidth;
		List<NGUIText.Glyph> glyphs = NGUIText.Print(mText, true, mFontSize, effectiveSpacingX, maxWidth);
		float lineHeight = mFontSize + effectiveSpacingY;
		int line = (lineHeight > 0f) ? Mathf.FloorToInt(y / lineHeight) : 0;

		// Lines are aligned within the label's width; Automatic follows the pivot.
		float lineWidth = 0f;
		for (int i = 0; i < glyphs.Count; ++i)
			if (glyphs[i].line == line) lineWidth = Mathf.Max(lineWidth, glyphs[i].x + glyphs[i].width);
		float shift = 0f;
		NGUIText.Alignment al = mAlignment;
		if (al == NGUIText.Alignment.Automatic)
			al = (pivotOffset.x == 0.5f) ? NGUIText.Alignment.Center : (pivotOffset.x == 1f ? NGUIText.Alignment.Right : NGUIText.Alignment.Left);
		if (al == NGUIText.Alignment.Center) shift = (mWidth - lineWidth) * 0.5f;
		else if (al == NGUIText.Alignment.Right) shift = mWidth - lineWidth;
		x -= shift;

		for (int i = 0; i < glyphs.Count; ++i)
		{
			NGUIText.Glyph g = glyphs[i];
			if (g.line == line && x >= g.x && x < g.x + g.width) return g.url;
		}
		return null;
	}
}
