/*
 * Renders one entry of the technology list and forwards clicks to the panel held in
 * MiracleAllienceData.allienceTechnology. InitInfo takes the hero's learned level for a
 * GuildPassiveSkillInfo and looks up the matching level row and state. It then shows one status
 * label for states 1 to 4 and none otherwise, keeping the row ID and state for OnClickSelect.
 */
using Proto;
using UnityEngine;

public class MiracleUIAllienceTechnologyItem : MonoBehaviour {
	private UILabel nameLab;
	private UISprite iconSpr;
	private UILabel lvLab;
	private UILabel lockLab;
	private UILabel unLockLab;
	private UILabel unStudyLab;
	private UILabel studyConditionLab;
	private GameObject bgSpr;
	private int skillInfoID;
	private int skillState;

	/// <summary>
	/// Widget lookups run only on the first call, detected by nameLab being null, so a reused entry
	/// can simply be refilled.
	/// </summary>
	public void InitInfo(GuildPassiveSkillInfo passInfo) {
		if (null == nameLab) {
			Transform transform = gameObject.transform;
			nameLab = transform.Find("Label_Name").GetComponent<UILabel>();
			iconSpr = transform.Find("MarkBG/TechMark").GetComponent<UISprite>();
			lvLab = transform.Find("Label_Lv").GetComponent<UILabel>();
			lockLab = transform.Find("Label_lock").GetComponent<UILabel>();
			unLockLab = transform.Find("Label_Unlock").GetComponent<UILabel>();
			unStudyLab = transform.Find("Label_UnStudy").GetComponent<UILabel>();
			studyConditionLab = transform.Find("Label_StudyCondition").GetComponent<UILabel>();
			studyConditionLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(5605);
			bgSpr = transform.Find("BG/Sprite").gameObject;
			UIEventListener.Get(gameObject).onClick = OnClickSelect;
		}
		// All status labels are hidden first so a state change leaves only the new one visible.
		ControlSprEnable(lvLab, false);
		ControlSprEnable(lockLab, false);
		ControlSprEnable(unStudyLab, false);
		ControlSprEnable(unLockLab, false);
		ControlSprEnable(studyConditionLab, false);
		GuildSkillEntry entry = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.GetSkillByID((uint)passInfo.id);
		// A skill the hero has not learned is treated as level 1.
		int studyLv = entry == null ? 1 : (int)entry.level;
		GuildSkillLevelInfo nowSkillLvInfo = Singleton<MiracleAllienceData>.Instance.GetSkillLevelInfo(passInfo.id, studyLv);
		skillInfoID = nowSkillLvInfo.id;
		skillState = Singleton<MiracleAllienceData>.Instance.GetSkillState(entry, nowSkillLvInfo, studyLv, passInfo.maxLevel);
		if (skillState == 1) {
			ControlSprEnable(unLockLab, true);
		} else if (skillState == 2) {
			ControlSprEnable(lockLab, true);
			// State 2 quotes the guild level required by the next level row.
			GuildSkillLevelInfo nextLvInfo = Singleton<MiracleAllienceData>.Instance.GetSkillLevelInfo_NextInfo(passInfo.id, studyLv);
			lockLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(5604, nextLvInfo.guildLimitLevel.ToString());
		} else if (skillState == 3) {
			ControlSprEnable(studyConditionLab, true);
		} else if(skillState == 4) {
			ControlSprEnable(lvLab, true);
			lvLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(5602, studyLv.ToString());
		}
		iconSpr.spriteName = passInfo.iconName;
		nameLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(passInfo.nameId);
		// The highlight is cleared on every refill and restored only for the entry matching the
		// panel's stored skill ID.
		bgSpr.SetActive(false);
		if (passInfo.id == Singleton<MiracleAllienceData>.Instance.allienceTechnology.SelectPassiveSkillInfo_ID) {
			Singleton<MiracleAllienceData>.Instance.allienceTechnology.GetSelectItem(bgSpr, skillInfoID, skillState);
		}
	}

	/// <summary>
	/// Writes enabled only when the value changes.
	/// </summary>
	public void ControlSprEnable(UILabel lab, bool enable) {
		if(lab.enabled != enable) {
			lab.enabled = enable;
		}
	}
    
	public void OnClickSelect(GameObject go) {
		if (null != Singleton<MiracleAllienceData>.Instance.allienceTechnology) {
			Singleton<MiracleAllienceData>.Instance.allienceTechnology.GetSelectItem(bgSpr, skillInfoID, skillState);
		}
	}
}
