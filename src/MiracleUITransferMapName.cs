/*
 * Shows a map-name banner that fades out by itself. Each enable restores full panel opacity and
 * schedules a fade after three seconds. iTween then moves the panel alpha from 1 to 0 over one
 * second, and when it finishes, the UI manager closes the tip.
 */
using UnityEngine;

public class MiracleUITransferMapName : MonoBehaviour
{
	private GameObject bg;
	private GameObject logo;
	private GameObject flue;
	[HideInInspector]
	public UILabel mapNameLab;
	private UIPanel m_panel;
	private float m_ShowTime = 3f;
	private float m_DispearTime = 1f;

	public void Init()
	{
		Transform trans = transform;
		if (null == bg)
		{
			bg = trans.Find("parent/BG").gameObject;
		}
		if (null == logo)
		{
			logo = trans.Find("parent/Logo").gameObject;
		}
		if (null == flue)
		{
			flue = trans.Find("parent/Flue").gameObject;
		}
		if (null == mapNameLab)
		{
			mapNameLab = trans.Find("parent/Label").GetComponent<UILabel>();
		}
		if (null == m_panel)
		{
			m_panel = trans.GetComponent<UIPanel>();
		}
	}

	private void Awake()
	{
		Init();
	}

	public void OnEnable()
	{
		// Stopping any running fade and cancelling the pending invoke lets a re-enable restart the
		// full three-second display.
		iTween.Stop(gameObject);
		if (IsInvoking("StartToDispear"))
		{
			CancelInvoke("StartToDispear");
		}
		Invoke("StartToDispear", m_ShowTime);
		if (m_panel.alpha != 1f)
		{
			m_panel.alpha = 1f;
		}
	}

	public void SetMapName(string mapName)
	{
		Init();
		mapNameLab.text = mapName;
	}

	public void StartToDispear()
	{
		iTween.ValueTo(gameObject, iTween.Hash(
			"from", 1,
			"to", 0,
			"time", m_DispearTime,
			"onupdate", "GetAplhaValue",
			"oncomplete", "DispearComplete",
			"oncompletetarget", gameObject));
	}

	/// <summary>
	/// iTween calls this on each update of the fade with the current value.
	/// </summary>
	public void GetAplhaValue(float value)
	{
		m_panel.alpha = value;
	}

	public void DispearComplete()
	{
		MiracleUIManager.Instance.CloseChangeSceneTip();
	}
}
