// Stand-in of NGUI: UITexture, a widget showing a whole texture.
using UnityEngine;

/// <summary>
/// Uses its texture, else its material's; setting a material clears the shader, setting a shader
/// drops the material.
/// </summary>
public class UITexture : UIBasicSprite
{
	[SerializeField] Texture mTexture;
	[SerializeField] Material mMat;
	[SerializeField] Shader mShader;

	public override Texture mainTexture
	{
		get
		{
			if (mTexture != null) return mTexture;
			if (mMat != null) return mMat.mainTexture;
			return null;
		}
		set
		{
			if (mTexture != value)
			{
				mTexture = value;
				MarkAsChanged();
			}
		}
	}

	public override Material material
	{
		get
		{
			return mMat;
		}
		set
		{
			if (mMat != value)
			{
				mMat = value;
				mShader = null;
				MarkAsChanged();
			}
		}
	}

	public override Shader shader
	{
		get
		{
			if (mMat != null) return mMat.shader;
			return mShader;
		}
		set
		{
			if (mShader != value)
			{
				mShader = value;
				if (mMat != null) mMat = null;
				MarkAsChanged();
			}
		}
	}

	/// <summary>
	/// Takes the size of the texture.
	/// </summary>

	public override void MakePixelPerfect ()
	{
		base.MakePixelPerfect();
		Texture tex = mainTexture;
		if (tex == null) return;
		if (tex.width > 0) width = tex.width;
		if (tex.height > 0) height = tex.height;
	}
}
