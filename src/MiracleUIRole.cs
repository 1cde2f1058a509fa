/*
 * Shows one role slot. SetRoleInfo fills in the name, combat value, level and head icon and shows
 * the Dark root for a hero; given null, it shows the Add placeholder instead. Init caches the
 * child references once, and SetRoleInfo calls it first.
 */
using UnityEngine;

public class MiracleUIRole : MonoBehaviour {
	private GameObject m_role;
	private GameObject m_add;
	private UILabel m_labname;
	private UILabel m_labbatVal;
	private UILabel m_lablev;
	private UISprite m_icon;
	private GameObject m_bright;
	private bool init;

	public void Init(){
		if (init){
			return;
		}
		init = true;
		Transform roleTrans = transform;
		m_labname = roleTrans.FindChild("Dark/Lab_Name").GetComponent<UILabel>();
		m_labbatVal = roleTrans.FindChild("Dark/Label_CombatNum").GetComponent<UILabel>();
		m_lablev = roleTrans.FindChild("Dark/LVBG/Lab_HeroLevel").GetComponent<UILabel>();
		m_bright = roleTrans.FindChild("Dark/Circle/BlackBG/BrightBG").gameObject;
		m_role = roleTrans.FindChild("Dark").gameObject;
		m_icon = m_role.GetComponent<UISprite>();
		m_add = roleTrans.FindChild("Add").gameObject;
	}

	/// <summary>
	/// Toggles the highlight only when the state differs, and does nothing before Init has found
	/// it.
	/// </summary>
	public void SetSelectState(bool state){
		if (m_bright && m_bright.activeSelf != state){
			m_bright.SetActive(state);
		}
	}

	public void SetRoleInfo(MiracleHeroRole role){
		Init();
		SetSelectState(false);
		if (role != null){
			m_labname.text = role.name;
			m_labbatVal.text = role.battlepoint.ToString();
			m_lablev.text = ToolHelper.Instance.GetCurLvlShowName((int)role.level);
			OccupationInfo occupationInfo = InfoMgr<OccupationInfo>.Instance.InfoDic[role.occupation];
			// Without occupation info the labels are already set, but the icon and visibility are
			// left as they were.
			if (occupationInfo == null){
				return;
			}
			m_icon.spriteName = ToolHelper.Instance.GetHeadCicleIconNameByHeadIconID(role.currHeadIconId);
			if (m_add.activeSelf){
				m_add.SetActive(false);
			}
			if (!m_role.activeSelf){
				m_role.SetActive(true);
			}
		}else{
			if (m_role.activeSelf){
				m_role.SetActive(false);
			}
			if (!m_add.activeSelf){
				m_add.SetActive(true);
			}
		}
	}
}
