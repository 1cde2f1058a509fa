/*
 * Shows a popup panel for a single pet skill or skill book. Awake calls InitComponent, which finds
 * the labels and four background colliders, and a click on any of those colliders hides the panel.
 * The SetPetSkillInfo overloads read the active-skill table, falling back to the passive table.
 * When pet data is supplied, they compute an attack value from the pet's level and one base
 * attribute. SetPetSkillBook fills the same widgets from the item table instead. Some setters hide
 * the range and cooldown labels, and the active-skill setters switch them back on.
 */
using UnityEngine;

public class MiracleUIPetSkillInfo : MonoBehaviour {
	
	private int skillId;
	public UISprite 	skillIcon;			//技能图标
	public UILabel  skillName;			//技能名称
	public UILabel 	skillCoolTime;		//冷却时间
	public UILabel 	skillRange;			//施法范围
	public UILabel 	skillType;			//技能类型
	public UILabel 	skillInfo ;			//技能描述信息
	public GameObject propertyBgColider;
	public GameObject qualificationBgColider;
	public GameObject refineBgColider;
	public GameObject combinationBgColider;

	public void  Awake (){
		InitComponent ();
		
	}
	/// <summary>
	/// Each path must exist in the prefab. If FindChild returns null, the chained GetComponent or
	/// gameObject access throws.
	/// </summary>
	public void InitComponent(){
		Transform ts = transform;
		skillName    = ts.FindChild("UI_SkillInfoFrame/Label_Name")			.GetComponent<UILabel>();
		skillCoolTime = ts.FindChild("UI_SkillInfoFrame/Label_CoolTime")		.GetComponent<UILabel>();
		skillRange    = ts.FindChild("UI_SkillInfoFrame/Label_Distance")		.GetComponent<UILabel>();
		skillType     = ts.FindChild("UI_SkillInfoFrame/Label_Type")		.GetComponent<UILabel>();
		skillInfo     = ts.FindChild("UI_SkillInfoFrame/Label_Info")			.GetComponent<UILabel>();
		skillIcon	  = ts.FindChild("UI_SkillInfoFrame/UI_SkillIconFrame/Sprite")	.GetComponent<UISprite>();
		propertyBgColider = ts.FindChild("propertyBgColider").gameObject;
		qualificationBgColider = ts.FindChild("qualificationBgColider").gameObject;
		refineBgColider = ts.FindChild("refineBgColider").gameObject;
		combinationBgColider = ts.FindChild("combinationBgColider").gameObject;
		UIEventListener.Get(propertyBgColider).onClick = Close;
		UIEventListener.Get(qualificationBgColider).onClick = Close;
		UIEventListener.Get(refineBgColider).onClick = Close;
		UIEventListener.Get(combinationBgColider).onClick = Close;
	}
	
	/// <summary>
	/// The default null parameter lets this method serve as a UIEventListener click handler and
	/// also be called with no argument. The panel stays inactive until a caller shows it again.
	/// </summary>
	public void Close(GameObject go=null){
		gameObject.SetActive(false);
	}
	/// <summary>
	/// Sets the pet skill info.
	/// </summary>
	/// <param name='petSkillId'>
	/// Pet skill identifier.
	/// </param>
	public void SetPetSkillInfo(int petSkillId, Proto.PetData petData){
		skillId = petSkillId;
		PetSkillInfo petSkill = InfoMgr<PetSkillInfo>.Instance.GetInfo(petSkillId);
		if(petSkill == null){
			DebugUtil.Log("This Skill is PassiveSkill");
			PetPassiveSkillInfo p_petSkill = InfoMgr<PetPassiveSkillInfo>.Instance.GetInfo(petSkillId);
			skillIcon.spriteName = p_petSkill.skillIcon;
			skillName.text = Singleton<MiracleLanguageManager>.Instance.GetText(p_petSkill.skillName);
			skillType.text = "";
			skillRange.gameObject.SetActive(true);
			skillRange.text = "";
			skillCoolTime.gameObject.SetActive(true);
			skillCoolTime.text = "";
			skillInfo.text =	Singleton<MiracleLanguageManager>.Instance.GetText( p_petSkill.skillDesc);
			return;
		}
		skillIcon.spriteName = petSkill.skillIcon;
		skillName.text = Singleton<MiracleLanguageManager>.Instance.GetText(petSkill.skillName);
		skillType.text = Singleton<MiracleLanguageManager> .Instance.GetText(petSkill.skillType);
		skillRange.gameObject.SetActive(true);
		// Config values are scaled before formatting. attackRange is multiplied by 0.0001 and
		// coldTime by 0.001, so a coldTime of 3500 is passed as 3.5.
		skillRange.text =	Singleton<MiracleLanguageManager>.Instance.GetText( 553, petSkill.attackRange * 0.0001f);
		skillCoolTime.gameObject.SetActive(true);
		skillCoolTime.text =	Singleton<MiracleLanguageManager>.Instance.GetText( 547,petSkill.coldTime * 0.001f);
		
		uint property = 0;
		// Without pet data, the description's first format slot is filled with a fixed 100.
		if(petData == null){
			skillInfo.text = string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(petSkill.skillDesc),100);
		}
		else{
			// skillProperty picks one of the four attributes. Any other value leaves property at
			// 0, so only the level term counts.
			switch(petSkill.skillProperty){
			case BaseAttrType.BaseAttrType_Cons:
				property = petData.cons;
				break;
			case BaseAttrType.BaseAttrType_Dext:
				property = petData.dext;
				break;
			case BaseAttrType.BaseAttrType_Inte:
				property = petData.inte;
				break;
			case BaseAttrType.BaseAttrType_Stre:
				property = petData.stre;
				break;
			}
			// Only the attribute term is scaled by 0.0001, and the sum is truncated to an int. For
			// example, level 10 × growth 5 = 50, and 200 × rate 2500 × 0.0001 = 50, giving an
			// attack of 100.
			int attack = (int)(petData.level * petSkill.attackGrowth + (property * petSkill.propertyRate)*0.0001f);
			skillInfo.text = Singleton<MiracleLanguageManager>.Instance.GetText(petSkill.skillDesc, attack);
		}		
		
	}
	
	/// <summary>
	///  设置攻击技能属性
	/// </summary>
	/// <param name="petSkillId">Pet skill identifier.</param>
	/// <param name="petData">Pet data.</param>
	public void SetPetSkillInfo(int petSkillId, Proto.OtherRolePetData petData,bool other){
		skillId = petSkillId;
		PetSkillInfo petSkill = InfoMgr<PetSkillInfo>.Instance.GetInfo(petSkillId);
		if(petSkill == null){
			DebugUtil.Log("This Skill is PassiveSkill");
			PetPassiveSkillInfo p_petSkill = InfoMgr<PetPassiveSkillInfo>.Instance.GetInfo(petSkillId);
			skillIcon.spriteName = p_petSkill.skillIcon;
			skillName.text = Singleton<MiracleLanguageManager>.Instance.GetText(p_petSkill.skillName);
			skillType.text = "";
			skillRange.gameObject.SetActive(true);
			skillRange.text = "";
			skillCoolTime.gameObject.SetActive(true);
			skillCoolTime.text = "";
			skillInfo.text =	Singleton<MiracleLanguageManager>.Instance.GetText(p_petSkill.skillDesc);
			return;
		}
		skillIcon.spriteName = petSkill.skillIcon;
		skillName.text = Singleton<MiracleLanguageManager>.Instance.GetText(petSkill.skillName);
		skillType.text = Singleton<MiracleLanguageManager> .Instance.GetText(petSkill.skillType);
		skillRange.gameObject.SetActive(true);
		skillRange.text =	Singleton<MiracleLanguageManager>.Instance.GetText( 553, petSkill.attackRange * 0.0001f);
		skillCoolTime.gameObject.SetActive(true);
		skillCoolTime.text =	Singleton<MiracleLanguageManager>.Instance.GetText( 547,petSkill.coldTime * 0.001f);
		
		uint property = 0;
		if(petData == null){
			skillInfo.text = Singleton<MiracleLanguageManager>.Instance.GetText(petSkill.skillaltasDesc);
		}
		else{
			switch(petSkill.skillProperty){
			case BaseAttrType.BaseAttrType_Cons:
				property = petData.cons;
				break;
			case BaseAttrType.BaseAttrType_Dext:
				property = petData.dext;
				break;
			case BaseAttrType.BaseAttrType_Inte:
				property = petData.inte;
				break;
			case BaseAttrType.BaseAttrType_Stre:
				property = petData.stre;
				break;
			}
			int attack = (int)(petData.level * petSkill.attackGrowth + (property * petSkill.propertyRate)*0.0001f);
			skillInfo.text = Singleton<MiracleLanguageManager>.Instance.GetText(petSkill.skillDesc, attack);
		}		
	}
	
	
	/// <summary>
	/// 设置被动技能属性
	/// </summary>
	/// <param name="petSkillId">被动技能ID</param>
	public void SetPetSkillInfo(int petSkillId){
		skillId = petSkillId;
		PetPassiveSkillInfo p_petSkill = InfoMgr<PetPassiveSkillInfo>.Instance.GetInfo(petSkillId);
		if(p_petSkill == null){
			return;
		}
		skillIcon.spriteName = p_petSkill.skillIcon;
		skillName.text = Singleton<MiracleLanguageManager>.Instance.GetText(p_petSkill.skillName);
		skillType.text = Singleton<MiracleLanguageManager>.Instance.GetText(200000008);//可以学习技能书
		skillInfo.text =	Singleton<MiracleLanguageManager>.Instance.GetText( p_petSkill.skillDesc);
		skillRange.gameObject.SetActive(false);
		skillCoolTime.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// 设置技能书信息～
	/// </summary>
	/// <param name="itemid">Itemid.</param>
	public void SetPetSkillBook(int itemid){
		ItemInfo item = InfoMgr<ItemInfo>.Instance.GetInfo(itemid);
		if(item != null){
			Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(item, skillIcon);
			skillIcon.spriteName = item.icon;
			skillName.text = Singleton<MiracleLanguageManager>.Instance.GetText(item.nameID);
			skillName.color = GetColor(item.color);
			skillInfo.text = Singleton<MiracleLanguageManager>.Instance.GetText(item.des);
			skillRange.gameObject.SetActive(false);
			skillCoolTime.gameObject.SetActive(false);
		}
	}
	
	
	/// <summary>
	/// This mapping differs from the list item's version. 2 gives (125, 170, 28)/255 with alpha 1,
	/// and 4 gives (158/255, 68/255, 1). Every other value, including 3, gives opaque black.
	/// </summary>
	public Color GetColor(int  i)
	{
		Color c = new Color(0,0,0,1);
		switch(i){
		case 1:
			c = Color.white; 
			break;
		case 2:
			c = new Color(125.0f/255.0f,170.0f/255.0f,28.0f/255.0f);
			break;
		case 3:
			c = new Color(0,0,0,1);
			break;
		case 4:
			c = new Color(158.0f/255.0f,68.0f/255.0f,1,1);
			break;
		}
		return c;
	}
	
	
}
