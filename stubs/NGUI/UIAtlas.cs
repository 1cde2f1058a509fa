// Stand-in of NGUI: UIAtlas, a texture holding many sprites, with the material that draws them.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
	// An atlas of art that is not shipped draws with a blank material.
	[SerializeField] Material material = new Material((Shader)null);
	[SerializeField] List<UISpriteData> mSprites = new List<UISpriteData>();

	/// <summary>
	/// The atlas's material; an atlas whose art is not shipped draws with a blank one.
	/// </summary>
	public Material spriteMaterial
	{
		get
		{
			if (material == null)
			{
				material = new Material((Shader)null);
				material.name = name;
			}
			return material;
		}
		set
		{
			material = value;
		}
	}

	public Texture texture { get { return (material != null) ? material.mainTexture : null; } }

	public List<UISpriteData> spriteList
	{
		get
		{
			return mSprites;
		}
		set
		{
			mSprites = value;
		}
	}

	/// <summary>
	/// The sprite of that name, or null.
	/// </summary>

	public UISpriteData GetSprite (string name)
	{
		if (string.IsNullOrEmpty(name)) return null;
		for (int i = 0; i < mSprites.Count; ++i)
		{
			UISpriteData s = mSprites[i];
			if (s != null && s.name == name) return s;
		}
		return null;
	}

	/// <summary>
	/// Names of the sprites that start with the prefix, in name order.
	/// </summary>

	public List<string> GetListOfSprites (string prefix)
	{
		List<string> list = new List<string>();
		for (int i = 0; i < mSprites.Count; ++i)
		{
			UISpriteData s = mSprites[i];
			if (s != null && !string.IsNullOrEmpty(s.name) && (string.IsNullOrEmpty(prefix) || s.name.StartsWith(prefix))) list.Add(s.name);
		}
		list.Sort(System.StringComparer.Ordinal);
		return list;
	}
}
