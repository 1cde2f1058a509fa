/*
 * Drives one entry in a pet skill-book list. Awake finds its widgets by fixed child paths, and
 * Start attaches the click handlers. SetItemInfo fills the entry from the item table, then the
 * active-skill table or, failing that, the passive-skill table, and also shows the backpack count.
 * If petData was assigned beforehand, it toggles a "learned" mark. A click on the background
 * raises clickCallBack with this entry, and a click on the icon also reports the item's config id
 * to the static hook on MiracleUIPetSkillPanel.
 */
using UnityEngine;
using System;
public class MiracleUIPetSkillBookItem : MonoBehaviour {
	public UISprite skillBookIcon;
	public UILabel skillName;
	public UILabel skillType;
	private MiracleItemInfo mItemInfo;
	public GameObject skillBookBackGroudObj;
	public GameObject skillHasLearnedObj;
	public UISprite qualityColor;
	public UILabel lab_number;
	public UISprite mLightBG;
	public Action<MiracleUIPetSkillBookItem>clickCallBack;
	
	[HideInInspector]
	public Proto.PetData petData;
	
	/// <summary>
	/// This replaces any references assigned in the inspector with children found by path, so the
	/// prefab must keep these exact names. A renamed child makes Find return null, and the
	/// GetComponent call then throws.
	/// </summary>
	public void Awake(){
		Transform minTs = gameObject.transform;
		mLightBG = minTs.Find ("UI_BG03/UI_SelectMark").GetComponent<UISprite> ();
		skillBookIcon = minTs.Find ("UI_BookBG/UI_ICON").GetComponent<UISprite> ();
		skillName = minTs.Find ("Label_Name").GetComponent<UILabel> ();
		skillType = minTs.Find ("Label_Type").GetComponent<UILabel> ();
		skillBookBackGroudObj = minTs.Find ("UI_BG01").gameObject;
		skillHasLearnedObj = minTs.Find ("UI_BookBG/Sprite").gameObject;
		qualityColor = minTs.Find ("UI_BookBG/UI_ICON/UI_Quality").GetComponent<UISprite> ();
		lab_number = minTs.FindChild ("UI_BookBG/UI_ICON/number").GetComponent<UILabel> ();
	}
	
	/// <summary>
	/// Start runs after Awake, so the looked-up objects exist before listeners are attached.
	/// Assigning onClick replaces any handler set earlier.
	/// </summary>
	public void Start(){
		UIEventListener.Get(skillBookBackGroudObj).onClick = OnClickSkillBookItem;
		UIEventListener.Get(skillBookIcon.gameObject).onClick = OnIconClick;
	}
	
	/// <summary>
	/// The item's indirectUseType is treated as a skill id. When it is 0, nothing is updated and
	/// the entry keeps its previous text. When neither table has the id, the labels stay as they
	/// were but the learned mark is still evaluated.
	/// </summary>
	public void SetItemInfo(MiracleItemInfo itemInfo){
		mItemInfo = itemInfo;		
		ItemInfo info = InfoMgr<ItemInfo>.Instance .GetInfo(mItemInfo.infoId);
		int addId = info.indirectUseType;		
		int count = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(info.itemId);
		if(addId != 0){
			PetSkillInfo skillInfo = InfoMgr<PetSkillInfo>.Instance.GetInfo(addId);
			if(skillInfo != null){
				skillName.text = Singleton<MiracleLanguageManager>.Instance.GetText(skillInfo.skillName);
				skillType.text = Singleton<MiracleLanguageManager> .Instance .GetText(skillInfo.skillType);
				skillBookIcon.spriteName = info.icon;
				qualityColor.color = GetColor(info.color);
				lab_number.text = count.ToString();
			}
			else{
				PetPassiveSkillInfo passSkInfo = InfoMgr<PetPassiveSkillInfo>.Instance.GetInfo(addId);
				if(passSkInfo != null){
					skillName.text = Singleton<MiracleLanguageManager>.Instance.GetText(passSkInfo.skillName);
					skillType.text = "";
					skillBookIcon.spriteName = info.icon;
					qualityColor.color = GetColor(info.color);
					lab_number.text = count.ToString();
				}
			}
			// The mark only changes when petData is set before this call. For example, with skills
			// [12, 30] and an addId of 30, the mark is shown.
			if(petData != null){
				bool isHaveSkill = false;
				for(int i=0; i<petData.skills.Count; i++){
					if(addId == petData.skills[i])
					{
						isHaveSkill = true;
						break;
					}
				}
				skillHasLearnedObj.SetActive(isHaveSkill);
			}
		}
	}
	public void  OnIconClick ( GameObject go  )
	{
		OnClickSkillBookItem(go);
		if(MiracleUIPetSkillPanel.OnPetSkillBookIconClick != null){
			MiracleUIPetSkillPanel.OnPetSkillBookIconClick(mItemInfo.infoId);
		}
	}
	
	/// <summary>
	/// Maps quality to a tint: 1 is white, 2 is green, and 4 is (230/255, 0, 1). Every other value,
	/// including 3, gives opaque black.
	/// </summary>
	public Color GetColor(int  i)
	{
		Color c = new Color(0,0,0,1);
		switch(i){
		case 1:
			c = Color.white; 
			break;
		case 2:
			c = Color.green;
			break;
		case 3:
			c = new Color(0,0,0,1);
			break;
		case 4:
			c = new Color(230.0f/255.0f,0.0f,1*255.0f/255.0f,1);
			break;
		}
		return c;
	}
	
	public MiracleItemInfo GetItemInfo(){
		return mItemInfo;
	}
	
	/// <summary>
	/// With no callback assigned, a click does nothing.
	/// </summary>
	public void  OnClickSkillBookItem ( GameObject ga  )
	{
		if(clickCallBack != null){
			clickCallBack(this);
		}
	}
}
