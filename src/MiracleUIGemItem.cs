/*
 * Renders one gem slot in three states: empty (InitData with null), filled (InitData with an
 * ItemInfo) and locked (LoakData). Idx holds the shown gem's itemId, or -1 for empty and locked
 * slots. Together with BodyPos, Idx decides whether clicking the icon opens a tip. For a filled
 * slot, isEffect chooses between two looks: an active one (normal atlas, attribute text, value
 * shown) and an inactive one (gray atlas, fixed text, value hidden, error mark shown).
 */
using UnityEngine;
using enum2int;

public class MiracleUIGemItem : MonoBehaviour
{
	//gem
	private UISprite m_qulity;
	private UISprite m_icon;

	private GameObject m_null;
	private GameObject m_error;

	//name
	private UILabel m_label;
	//describe
	private UILabel m_info;
	//num
	private UILabel m_num;
	//lev
	private UILabel m_lev;
	//select mark
	private GameObject m_select;
	//lock mark
	private GameObject m_lock;
	//parent trans
	private Transform m_parent;
	//to record id
	public int Idx{ get { return idx; } private set { idx = value; } }
	//to define its body pos
	public int BodyPos{ get { return bodyPos; } set { bodyPos = value; } }
	//lock mark show tip id
	public int LockMarkTipId{ get; set;}

	/// <summary>
	/// -1 means no gem. OnShowGemTip treats this, or a BodyPos of -1, as nothing to show.
	/// </summary>
	private int idx = -1;
	private int bodyPos = -1;

	private bool init = false;

	public void Init()
	{
		if (init)
			return;
		init = true;

		Transform trans = transform;
		m_parent = trans.FindChild ("GemFrame");
		m_qulity = trans.FindChild ("GemFrame/Quality").GetComponent<UISprite>();
		m_icon = trans.FindChild ("GemFrame/Icon").GetComponent<UISprite>();

		m_null = trans.FindChild ("GemFrame/NullMark").gameObject;
		m_error = trans.FindChild ("GemFrame/ErrorMark").gameObject;

		m_label = trans.FindChild ("Label_Name").GetComponent<UILabel>();
		m_info = trans.FindChild ("Label_Info").GetComponent<UILabel>();
		m_num = trans.FindChild ("Label_Num").GetComponent<UILabel>();

		m_select = trans.FindChild ("UISelectedMark").gameObject;

		m_lock = trans.FindChild ("GemFrame/LockMark").gameObject;
		UIEventListener.Get (m_lock).onClick = OnClickLockMark;

		m_lev = trans.FindChild ("Label_Lev").GetComponent<UILabel>();

		// Gives the icon a BoxCollider the size of the sprite so taps on it reach OnShowGemTip.
		BoxCollider col = Singleton<ToolHelper>.Instance.GetComponentNeed<BoxCollider>(m_icon.gameObject);
		col.size = new Vector3(m_icon.width,m_icon.height,1);
		UIEventListener.Get (m_icon.gameObject).onClick = OnShowGemTip;
	}

	public void Awake()
	{
		Init ();
	}

	public void OnClickLockMark(GameObject go)
	{
		// The tip text id is LockMarkTipId offset by a fixed base, so each LockMarkTipId value
		// picks its own text.
		MiracleUIManager.Instance.OpenErrorTips (Singleton<MiracleLanguageManager>.Instance.GetText (LockMarkTipId + 6361), true);
	}

	//when we select this only
	public void Selected()
	{
		if (!m_select.activeSelf)
			m_select.SetActive (true);
	}

	//when we unselect this
	public void UnSelected()
	{
		if (m_select.activeSelf)
			m_select.SetActive (false);
	}

	//display equiped tip
	public void OnShowGemTip(GameObject go)
	{
		MiracleUIManager.Instance.CloseItemBox ();
		// Any open item box is closed even when this early return leaves nothing to show.
		if (idx == -1 || BodyPos == -1)
			return;
		
		MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo> (MiracleEnumType.UIType.UIItemInfo, Vector3.zero,
			delegate(MiracleUIItemBoxInfo m_BoxInfo) {
				m_BoxInfo.consumInfoBox.ShowGemUnEquioInfo (idx, BodyPos);
			});
	}

	public void InitData(ItemInfo info,bool isEffect = false,bool isParticle = false)
	{
		Init ();
		// Null info shows an empty slot: the name label stays with fixed text, and the lock mark
		// is shown unless isEffect is true.
		if (info == null) {
			idx = -1;
			if (m_qulity.gameObject.activeSelf)
				m_qulity.gameObject.SetActive (false);
			if (m_icon.gameObject.activeSelf)
				m_icon.gameObject.SetActive (false);
			if (!m_label.gameObject.activeSelf)
				m_label.gameObject.SetActive (true);
			if (m_info.gameObject.activeSelf)
				m_info.gameObject.SetActive (false);
			if (m_num.gameObject.activeSelf)
				m_num.gameObject.SetActive (false);
			if (m_error.activeSelf)
				m_error.SetActive (false);
			if (m_num.gameObject.activeSelf)
				m_num.gameObject.SetActive (false);
			if (m_lev.gameObject.activeSelf)
				m_lev.gameObject.SetActive (false);
			m_lock.SetActive (!isEffect);
			m_label.text = Singleton<MiracleLanguageManager>.Instance.GetText (5395);
		} else {
			idx = info.itemId;
			Singleton<ToolHelper>.Instance.SetItemStaticQulity (info.color, m_qulity, null);

			m_icon.spriteName = info.icon;
			m_label.text = Singleton<MiracleLanguageManager>.Instance.GetText (info.nameID);
			// The level comes from the last two digits of itemId and the position record from the
			// rest. For example, itemId 30205 shows level 5 and reads GemEquipPosInfo 302.
			m_lev.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(31) + (info.itemId % 100).ToString ();
			//show the value as percent or as flat number
			GemEquipPosInfo posInfo = InfoMgr<GemEquipPosInfo>.Instance.GetInfo (info.itemId / 100);
			// attrType 1 shows attrval scaled by 0.01 as a percent, so 250 is formatted from 2.5
			// with a trailing %. Any other type shows the raw value, such as +250.
			if (posInfo.attrType == 1)
				m_num.text = "+" + Singleton<ToolHelper>.Instance.Format (info.attrval * 0.01f) + "%";
			else
				m_num.text = "+" + info.attrval.ToString ();
			if (!m_num.gameObject.activeSelf)
				m_num.gameObject.SetActive (true);

			//if in describe type,this is not used
			if (isEffect) {
				m_info.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText (info.attrId + 1000);
				m_icon.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal (m_icon.atlas);
			}
			else {
				m_info.text = Singleton<MiracleLanguageManager>.Instance.GetText (1084);
				m_icon.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray (m_icon.atlas);
				// Inactive gems hide the value, even though it was filled in and enabled just
				// above.
				m_num.gameObject.SetActive (false);
			}

			//if need to display particle system
			if (isParticle) {
				MiracleGameManager.Instance.MainPlayerParticleController.InstantiateParticle (14, m_parent, 5, 3500, 1f, new Vector3 (0f, 0f, 0f));
			}

			if (!m_icon.gameObject.activeSelf)
				m_icon.gameObject.SetActive (true);
			if (!m_label.gameObject.activeSelf)
				m_label.gameObject.SetActive (true);
			if (!m_info.gameObject.activeSelf)
				m_info.gameObject.SetActive (true);
			// Leaves the error mark shown exactly when isEffect is false. The comparison only
			// skips a SetActive that would change nothing.
			if (m_error.activeSelf == isEffect)
				m_error.SetActive (!isEffect);
			if (!m_lev.gameObject.activeSelf)
				m_lev.gameObject.SetActive (true);
			if (m_lock.activeSelf)
				m_lock.SetActive (false);
		}

		// Both branches clear the selection and null marks, so a refreshed slot starts unselected.
		if (m_select.gameObject.activeSelf)
			m_select.gameObject.SetActive (false);

		if (m_null.activeSelf)
			m_null.SetActive (false);
	}

	/// <summary>
	/// Locked slot: hides everything except the lock mark and resets idx, so icon clicks show no
	/// tip.
	/// </summary>
	public void LoakData()
	{
		Init ();

		idx = -1;
		if (m_error.activeSelf)
			m_error.SetActive (false);
		if (m_qulity.gameObject.activeSelf)
			m_qulity.gameObject.SetActive (false);
		if (m_icon.gameObject.activeSelf)
			m_icon.gameObject.SetActive (false);
		if (m_label.gameObject.activeSelf)
			m_label.gameObject.SetActive (false);
		if (m_info.gameObject.activeSelf)
			m_info.gameObject.SetActive (false);
		if (m_select.gameObject.activeSelf)
			m_select.gameObject.SetActive (false);
		if (m_null.activeSelf)
			m_null.SetActive (false);
		if (m_num.gameObject.activeSelf)
			m_num.gameObject.SetActive (false);
		if (m_lev.gameObject.activeSelf)
			m_lev.gameObject.SetActive (false);
		if (!m_lock.activeSelf)
			m_lock.SetActive (true);
	}
}
