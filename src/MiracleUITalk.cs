/*
 * Shows a text bubble. Talk finds the child label and background sprite on first use, sets the
 * text, then resizes the background to fit it.
 */
using UnityEngine;

public class MiracleUITalk : MonoBehaviour
{
	public UILabel label;
	public UISprite spriteBG;
	private bool init;
	private Transform m_selfTrans;
	private int edge = 20;

	public Transform SelfTrans
	{
		get
		{
			if (m_selfTrans == null)
			{
				m_selfTrans = transform;
			}
			return m_selfTrans;
		}
		private set
		{
			m_selfTrans = value;
		}
	}

	public void InitComponent()
	{
		if (init)
			return;
		SelfTrans = transform;
		init = true;
		label = SelfTrans.FindChild("Label").GetComponent<UILabel>();
		spriteBG = SelfTrans.FindChild("Sprite").GetComponent<UISprite>();
	}

	public void Talk(string text)
	{
		InitComponent();
		label.text = text;
		// The background is the label height plus a 20-unit margin, so a 40-high label gives a
		// 60-high sprite.
		spriteBG.height = label.height + edge;
	}
}
