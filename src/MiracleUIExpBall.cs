/*
 * Shows how much experience is left in the hero's experience pool, both as a label and as a shader
 * fill amount, along with the pool's time window and rate text. Init caches the child references
 * and the original tip positions that the other methods use. OpenUI fills the panel once, then
 * repeats SetFlowEffect every second until the close button cancels it.
 */
using UnityEngine;

public class MiracleUIExpBall : MonoBehaviour
{
	public UILabel m_ExpLeft;
	public UILabel m_labTips1;
	public Transform m_labTips2;
	public Transform timeRoot;
	public GameObject m_close;
	public UILabel m_StartTime;
	public UILabel m_EndTime;
	public UITexture m_ExpEffect;
	public GameObject m_bg;
	private Vector3 vect_labTips01;
	private Vector3 vect_labTips02;
	private bool isInit;

	private Transform myTrans;

	private ulong leftExp;

	public void Awake()
	{
		Init();
	}

	public void Init()
	{
		if (isInit)
		{
			return;
		}
		isInit = true;
		myTrans = base.transform;
		m_close = myTrans.FindChild("BtnClose").gameObject;
		m_ExpLeft = myTrans.FindChild("BG/lab_exp").GetComponent<UILabel>();
		m_labTips1 = myTrans.FindChild("lab_Tips1").GetComponent<UILabel>();
		// The original tip positions are kept so SetEffectTime can restore them when the time row
		// is shown again.
		vect_labTips01 = m_labTips1.transform.localPosition;
		m_labTips2 = myTrans.FindChild("lab_Tips2");
		vect_labTips02 = m_labTips2.transform.localPosition;
		timeRoot = myTrans.FindChild("lab_Time");
		m_ExpEffect = myTrans.FindChild("BG/spr_effect").GetComponent<UITexture>();
		m_StartTime = myTrans.FindChild("lab_Time/Label_StartTime/Label").GetComponent<UILabel>();
		m_EndTime = myTrans.FindChild("lab_Time/Label_EndTime/Label").GetComponent<UILabel>();
		m_bg = myTrans.FindChild("BG").gameObject;
		UIEventListener.Get(m_close).onClick = OnBgClick;
		m_ExpEffect.enabled = false;
		m_ExpEffect.material.SetFloat("_Amount", 0);
		m_ExpEffect.enabled = true;
	}

	public void OpenUI()
	{
		Init();
		SetFlowEffect();
		SetEffectTime();
		// Cancelling first keeps a reopened panel from stacking a second repeating call.
		CancelInvoke("SetFlowEffect");
		InvokeRepeating("SetFlowEffect", 0, 1);
	}

	public void SetEffectTime()
	{
		// If either time is 0, the time row is hidden and both tips move to fixed heights in its
		// place.
		if (Singleton<MiracleHero>.Instance.OnLineHeroRole.exppool_begineTime == 0 ||
		    Singleton<MiracleHero>.Instance.OnLineHeroRole.exppool_endTime == 0)
		{
			timeRoot.gameObject.SetActive(false);
			m_labTips1.gameObject.transform.localPosition = new Vector3(vect_labTips01.x, -153, 0);
			m_labTips2.gameObject.transform.localPosition = new Vector3(vect_labTips02.x, -191, 0);
		}
		else
		{
			timeRoot.gameObject.SetActive(true);
			m_StartTime.text = Singleton<ToolHelper>.Instance.ConverToUtctime(
				Singleton<MiracleHero>.Instance.OnLineHeroRole.exppool_begineTime);
			m_EndTime.text = Singleton<ToolHelper>.Instance.ConverToUtctime(
				Singleton<MiracleHero>.Instance.OnLineHeroRole.exppool_endTime);
			m_labTips1.gameObject.transform.localPosition = vect_labTips01;
			m_labTips2.gameObject.transform.localPosition = vect_labTips02;
		}
		var info = InfoMgr<SuperExpPool>.Instance.GetInfo(1);
		// A nonzero hero rate takes priority; otherwise the rate of SuperExpPool row 1 is shown
		// with a different text. Either rate is divided by 100 before formatting.
		if (Singleton<MiracleHero>.Instance.OnLineHeroRole.exppool_rate != 0)
		{
			m_labTips1.text = string.Format(
				Singleton<MiracleLanguageManager>.Instance.GetText(6233),
				Singleton<MiracleHero>.Instance.OnLineHeroRole.exppool_rate / 100);
		}
		else
		{
			m_labTips1.text = string.Format(
				Singleton<MiracleLanguageManager>.Instance.GetText(6234), info.rate / 100);
		}
	}

	public void SetFlowEffect()
	{
		// Work is done only when the left experience has changed. Because leftExp starts at 0, an
		// empty pool on first open leaves the label and the fill as Init set them.
		if (leftExp != Singleton<MiracleHero>.Instance.OnLineHeroRole.exppool_leftExp)
		{
			leftExp = Singleton<MiracleHero>.Instance.OnLineHeroRole.exppool_leftExp;
			var ulong2 = Singleton<MiracleHero>.Instance.OnLineHeroRole.exppool_totalExp;
			m_ExpLeft.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.expItemId,
				leftExp);
			if (!Singleton<ToolHelper>.Instance.IsExpPoolOpen() && MiracleGameManager.Instance != null &&
			    MiracleGameManager.Instance.GameUI != null)
			{
				MiracleGameManager.Instance.GameUI.UpdataExpBallState();
			}
			if (null != m_ExpEffect)
			{
				m_ExpEffect.enabled = false;
				// The fill is left over total: 300 left of 1200 gives 0.25.
				m_ExpEffect.material.SetFloat("_Amount", 1f * leftExp / ulong2);
				m_ExpEffect.enabled = true;
			}
		}
	}

	public void OnBgClick(GameObject go)
	{
		CancelInvoke("SetFlowEffect");
		MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIExpBall);
	}
}
