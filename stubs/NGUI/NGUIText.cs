// Stand-in of NGUI: NGUIText, the text settings of the label being printed, and the plain measuring of text.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

static public class NGUIText
{
	public enum Alignment
	{
		Automatic,
		Left,
		Center,
		Right,
		Justified,
	}

	static public Font dynamicFont;
	static public int fontSize = 16;
	static public int finalSize = 0;

	/// <summary>
	/// A character as printed: where it sits in the line and the link it belongs to.
	/// </summary>

	public struct Glyph
	{
		public char ch;
		public float x;
		public float width;
		public int line;
		public string url;
	}

	/// <summary>
	/// Width of a character at the given size: wide (CJK) characters take the full size, the others half of it.
	/// </summary>

	static public float GetGlyphWidth (char ch, int size)
	{
		return (ch >= 0x2E80) ? size : size * 0.5f;
	}

	/// <summary>
	/// Strips the [..] markup (colours, [b], [url=..], [-]) and returns the printed characters with their links.
	/// </summary>

	static public List<KeyValuePair<char, string>> Parse (string text, bool encoding)
	{
		List<KeyValuePair<char, string>> list = new List<KeyValuePair<char, string>>();
		if (string.IsNullOrEmpty(text)) return list;
		string url = null;

		for (int i = 0; i < text.Length; ++i)
		{
			char ch = text[i];
			if (encoding && ch == '[')
			{
				int end = text.IndexOf(']', i + 1);
				if (end > i)
				{
					string tag = text.Substring(i + 1, end - i - 1);
					if (IsTag(tag))
					{
						if (tag.StartsWith("url=")) url = tag.Substring(4);
						else if (tag == "/url") url = null;
						i = end;
						continue;
					}
				}
			}
			list.Add(new KeyValuePair<char, string>(ch, url));
		}
		return list;
	}

	static bool IsTag (string tag)
	{
		if (tag.Length == 0) return false;
		switch (tag)
		{
			case "-": case "b": case "/b": case "i": case "/i": case "u": case "/u": case "s": case "/s":
			case "sub": case "/sub": case "sup": case "/sup": case "c": case "/c": case "/url": case "/t": case "t":
				return true;
		}
		if (tag.StartsWith("url=")) return true;
		if (tag.Length == 6 || tag.Length == 8)
		{
			for (int i = 0; i < tag.Length; ++i)
				if (!System.Uri.IsHexDigit(tag[i])) return false;
			return true;
		}
		return false;
	}

	/// <summary>
	/// The text without its markup.
	/// </summary>

	static public string StripSymbols (string text)
	{
		List<KeyValuePair<char, string>> chars = Parse(text, true);
		StringBuilder sb = new StringBuilder(chars.Count);
		for (int i = 0; i < chars.Count; ++i) sb.Append(chars[i].Key);
		return sb.ToString();
	}

	/// <summary>
	/// Lays the text out in lines no wider than maxWidth (0 for no limit).
	/// </summary>

	static public List<Glyph> Print (string text, bool encoding, int size, float spacingX, int maxWidth)
	{
		List<Glyph> glyphs = new List<Glyph>();
		List<KeyValuePair<char, string>> chars = Parse(text, encoding);
		float x = 0f;
		int line = 0;

		for (int i = 0; i < chars.Count; ++i)
		{
			char ch = chars[i].Key;
			if (ch == '\n')
			{
				++line;
				x = 0f;
				continue;
			}
			float w = GetGlyphWidth(ch, size);
			if (maxWidth > 0 && x > 0f && x + w > maxWidth)
			{
				++line;
				x = 0f;
			}
			Glyph g = new Glyph();
			g.ch = ch;
			g.x = x;
			g.width = w;
			g.line = line;
			g.url = chars[i].Value;
			glyphs.Add(g);
			x += w + spacingX;
		}
		return glyphs;
	}

	/// <summary>
	/// Width and height of the printed text.
	/// </summary>

	static public Vector2 CalculatePrintedSize (string text, bool encoding, int size, float spacingX, float spacingY, int maxWidth)
	{
		if (string.IsNullOrEmpty(text)) return Vector2.zero;
		List<Glyph> glyphs = Print(text, encoding, size, spacingX, maxWidth);
		float width = 0f;
		int lines = 1;
		for (int i = 0; i < text.Length; ++i) if (text[i] == '\n') ++lines;
		for (int i = 0; i < glyphs.Count; ++i)
		{
			Glyph g = glyphs[i];
			width = Mathf.Max(width, g.x + g.width);
			lines = Mathf.Max(lines, g.line + 1);
		}
		return new Vector2(width, lines * size + (lines - 1) * spacingY);
	}
}
