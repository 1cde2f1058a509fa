/*
 * Loads a texture from an asset bundle by name and shows it on the UITexture of the same
 * GameObject, with one of two tints. SetData stores the request and schedules Load after a short
 * delay, and OnDisable hands the bundle back to the resource manager.
 */
using System;
using UnityEngine;

public class MiracleResourceTexture : MonoBehaviour
{
	public void SetData(MiracleEnumType.TargetType targetType, string loadName, bool isGray)
	{
		this.isGray = isGray;
		this.loadName = loadName;
		this.targetType = targetType;
		// Cancelling any pending Load means several SetData calls within 0.1 s produce one load,
		// which uses the last values stored.
		base.CancelInvoke("Load");
		base.Invoke("Load", 0.1f);
	}

	public void Load()
	{
		MiracleResourceManager.Instance.LoadAssetBundle(this.loadName, MiracleEnumType.TargetType.TEXTURE, typeof(Texture), delegate(UnityEngine.Object asset)
		{
			Texture texture = (Texture)asset;
			if (texture != null)
			{
				UITexture component = this.gameObject.GetComponent<UITexture>();
				if (component != null)
				{
					component.mainTexture = texture;
					// With isGray true the tint is plain white, so the texture shows unchanged;
					// with false each channel is scaled to 80/255, about 0.31.
					if (this.isGray)
					{
						component.color = new Color(1f, 1f, 1f, 1f);
					}
					else
					{
						component.color = new Color(80f / 255f, 80f / 255f, 80f / 255f, 1f);
					}
				}
				texture = null;
			}
			else
			{
				Debug.LogError("cant find instanceIcon in Resources/Texture" + this.loadName);
			}
		});
	}

	public void OnEnable()
	{
		this.targetType = MiracleEnumType.TargetType.NONE;
	}

	public void OnDisable()
	{
		if (!string.IsNullOrEmpty(this.loadName))
		{
			MiracleResourceManager.Instance.RemoveLoadAssetBundle(this.loadName, MiracleEnumType.TargetType.TEXTURE, false);
			// Clearing the name keeps a second disable from releasing the bundle again.
			this.loadName = null;
		}
	}

	public bool isGray;

	public string loadName;

	public MiracleEnumType.TargetType targetType;
}
