/*
 * Shows a breathing effect by toggling a TweenAlpha on the child Texture; the texture stays at
 * alpha 0 and the tween off until PlayBreathing.
 */
using UnityEngine;

public class MiracleUIBloodBreathing : MonoBehaviour
{
	[HideInInspector]
	public Transform m_trans;

	private UITexture m_texture;

	private TweenAlpha m_tweenAlpha;

	private bool isPlaying;

	public void Awake()
	{
		this.Init();
	}

	public void Init()
	{
		this.m_trans = base.transform;
		this.m_texture = this.m_trans.FindChild("Texture").GetComponent<UITexture>();
		this.m_tweenAlpha = this.m_texture.GetComponent<TweenAlpha>();
		this.m_tweenAlpha.enabled = false;
		this.m_texture.alpha = 0f;
		this.isPlaying = false;
	}

	public void PlayBreathing()
	{
		// Repeated calls while playing do not restart the tween.
		if (this.isPlaying)
		{
			return;
		}
		this.m_tweenAlpha.ResetToBeginning();
		this.m_texture.alpha = 1f;
		this.m_tweenAlpha.enabled = true;
		this.isPlaying = true;
	}

	public void StopPlayBreathing()
	{
		if (!this.isPlaying)
		{
			return;
		}
		// Disabling the tween stops it, and alpha 0 hides the texture again.
		this.m_tweenAlpha.enabled = false;
		this.m_texture.alpha = 0f;
		this.isPlaying = false;
	}
}
