/*
 * Drives the alliance base menu. Init looks up building buttons 2 to 9, their level labels and tip
 * markers, and sends every button click through OnClickSelect into ShowMenu. ShowMainMenu is the
 * entry point: it runs Init once, then refreshes the level labels, the donation tip, the caravan
 * tint and the level-up tip, and invokes an optional callback partway through. ShowMenu checks a
 * function-unlock gate for each button type and either shows an error tip or asks
 * MiracleAllienceData to open the matching panel. The Update methods use objects cached by Init,
 * so Init must run before any of them.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 联盟大本 以及相应操作.即菜单
/// </summary>
public class MiracleUIAllienceBaseBuildingControl : MonoBehaviour 
{
    //逻辑
    List<UILabel> levelLabStr = new List<UILabel>();
    /// <summary>
    /// Holds the digit parsed from the last clicked button name. The default of -1 matches no case
    /// in ShowMenu.
    /// </summary>
    private int CurSelectType = -1;//当前选择的按钮类型
    /// <summary>
    /// Lets ShowMainMenu run Init lazily, so the transform lookups and click registrations happen
    /// only once.
    /// </summary>
    private bool haveInit = false;
	public void Init()
	{
		haveInit = true;
		levelLabStr.Clear();
		Transform tf = transform;
		
		// Buttons 2 to 9 all get the click handler. Only buttons 2 to 8 have a level label, so
		// levelLabStr[i-2] belongs to button i, which gives seven entries (indices 0 to 6) that
		// UpdateLvInfo fills.
		for (int i = 2; i < 10; i++)
		{
			GameObject go = tf.Find("AllianceHouse/Sprite_HouseBG/UI_HouseBtn" + i).gameObject;
			if (i < 9)
			{
				levelLabStr.Add(go.transform.Find("Label_House" + i).GetComponent<UILabel>());
			}
			UIEventListener.Get(go).onClick = OnClickSelect;
		}
		canDonateOperateObj = tf.Find("AllianceHouse/Sprite_HouseBG/UI_HouseBtn2/Label_House2Name/UI_Tips").gameObject;
		canAlliencePartyObj = tf.Find("AllianceHouse/Sprite_HouseBG/UI_HouseBtn6/Label_House6Name/UI_Tips").gameObject;
        caravnTexture = tf.Find("AllianceHouse/Sprite_HouseBG/UI_HouseBtn9").GetComponent<UIWidget>();
		// The rune workshop button, number 8, is deactivated when the rune feature is off. Its
		// label stays in levelLabStr, so UpdateLvInfo can still write to it safely.
		if (!Singleton<MiracleShopData>.Instance.ShowRune)
		{
			tf.Find("AllianceHouse/Sprite_HouseBG/UI_HouseBtn8").gameObject.SetActive(false);
		}
	}
	
	public void ShowMainMenu(System.Action del = null)
	{
		if (!haveInit)
		{
			Init();
		}
		UpdateLvInfo();
        UpdateShowCanDonateTips();
		// The callback runs after the level labels and the donation tip are refreshed, but before
		// the request is sent and before the caravan tint and level-up tip are updated.
		if (del != null)
		{
			del.Invoke();
		}
		
		Singleton<MiracleAllienceData>.Instance.SendAllienceWearReq();
        UpdateCanSelect();

        UpdateCanLvUpTips();
	}
    /// <summary>
    /// These three objects stay null until Init runs. UpdateShowCanDonateTips, UpdateCanLvUpTips
    /// and UpdateCanSelect dereference them directly.
    /// </summary>
    private GameObject canDonateOperateObj;
    private GameObject canAlliencePartyObj;
    private UIWidget caravnTexture;

    public void UpdateCanLvUpTips()
    {
        // The tip object is the one found under button 6 in Init. It is shown whenever the
        // alliance data reports that a building can be upgraded.
        canAlliencePartyObj.SetActive(Singleton<MiracleAllienceData>.Instance.IsShowBuildingCanLvUpTips());
    }

	public void UpdateLvInfo()
	{
		// Each index must match the button order from Init. For example, index 4 is button 6 and
		// shows the main hall level. Every label uses the same text template 5283, filled with the
		// level as a string.
		levelLabStr[0].text = Singleton<MiracleLanguageManager>.Instance.GetText(5283, new object[] {Singleton<MiracleAllienceData>.Instance.GetBuildingData(GuildBuildingType.GuildBuildingType_MoneyStore).ToString() });		
		levelLabStr[1].text = Singleton<MiracleLanguageManager>.Instance.GetText(5283, new object[] {Singleton<MiracleAllienceData>.Instance.GetBuildingData(GuildBuildingType.GuildBuildingType_Shop).ToString() });	
		levelLabStr[2].text = Singleton<MiracleLanguageManager>.Instance.GetText(5283, new object[] {Singleton<MiracleAllienceData>.Instance.GetBuildingData(GuildBuildingType.GuildBuildingType_WeaponMakingShop).ToString() });
		levelLabStr[3].text = Singleton<MiracleLanguageManager>.Instance.GetText(5283, new object[] {Singleton<MiracleAllienceData>.Instance.GetBuildingData(GuildBuildingType.GuildBuildingType_ArmorMakingShop).ToString() });
		levelLabStr[4].text = Singleton<MiracleLanguageManager>.Instance.GetText(5283, new object[] {Singleton<MiracleAllienceData>.Instance.GetBuildingData(GuildBuildingType.GuildBuildingType_MainHall).ToString() });
		levelLabStr[5].text = Singleton<MiracleLanguageManager>.Instance.GetText(5283, new object[] {Singleton<MiracleAllienceData>.Instance.GetBuildingData(GuildBuildingType.GuildBuildingType_Technology).ToString() });
		levelLabStr[6].text = Singleton<MiracleLanguageManager>.Instance.GetText(5283, new object[] {Singleton<MiracleAllienceData>.Instance.GetBuildingData(GuildBuildingType.GuildBuildingType_RuneShop).ToString()});
	}
	
	public void UpdateCanSelect()
	{
		// Button 9 is greyed out while its function is locked. The greying is only visual, because
		// ShowMenu repeats the same check before it acts.
		if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.AllianceMarketTask))
		{
			caravnTexture.color = Color.gray;
		}
		else
		{
			caravnTexture.color = Color.white;
		}
	}

	public void UpdateShowCanDonateTips()
	{
         canDonateOperateObj.SetActive(Singleton<MiracleAllienceData>.Instance.HaveAallenceGiftBox());
	}
    	
	public void OnClickSelect(GameObject go)
	{
		// The button type comes from the last character of the object name, so "UI_HouseBtn9"
		// gives 9. This works only for single-digit suffixes, and a name ending in a non-digit
		// makes int.Parse throw.
		ShowMenu(int.Parse(go.name.Substring(go.name.Length - 1, 1)));
	}
	
	public void ShowMenu(int selectType = -1)
	{
		// Button 9 passes two gates: this check and the check for function 346 in its case below.
		// Either one can stop it with an error tip.
		if (selectType == 9 && !MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.AllianceMarketTask))
		{
			MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.AllianceMarketTask));
			return;
		}
		// CurSelectType is updated before the switch. A type with no case, such as the default -1,
		// is recorded and nothing else happens.
		CurSelectType = selectType;
        DebugUtil.Log("OnClickSelect " + CurSelectType);
		switch (CurSelectType)
		{
		case 2://捐赠
		{
			if (!MiracleFunctionPushManager.Instance.IsFuncPush(350))
			{
				MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(350));
				return;
			}
			Singleton<MiracleAllienceData>.Instance.OpenAllienceDonate();
			Singleton<MiracleAllienceData>.Instance.SendAllienceWearReq();
			break;
		}
		case 3://商城
		{
			if (!MiracleFunctionPushManager.Instance.IsFuncPush(351))
			{
				MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(351));
				return;
			}
			Singleton<MiracleAllienceData>.Instance.OpenAllienceMall();
			break;
		}
		// Cases 4 and 5 share unlock check 344, and cases 7 and 8 share 343. Changing one gate in
		// a pair does not change the other.
		case 4:
		{
			if (!MiracleFunctionPushManager.Instance.IsFuncPush(344))
			{
				MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(344));
				return;
			}
			Singleton<MiracleAllienceData>.Instance.OpenAllienceWeaponBuild();
			break;
		}
		case 5:
		{
			if (!MiracleFunctionPushManager.Instance.IsFuncPush(344))
			{
				MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(344));
				return;
			}
			Singleton<MiracleAllienceData>.Instance.OpenAllienceEquipBuild();
			break;
		}
		// The main hall is the only button with no unlock check.
		case 6://主殿
		{
			Singleton<MiracleAllienceData>.Instance.OpenAllienceMainHall();
			break;
		}
		case 7://科技树
		{
			if (!MiracleFunctionPushManager.Instance.IsFuncPush(343))
			{
				MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(343));
				return;
			}
			Singleton<MiracleAllienceData>.Instance.OpenAllienceTechnology();
			break;
		}
		case 8://符文工坊
		{
			if (!MiracleFunctionPushManager.Instance.IsFuncPush(343))
			{
				MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(343));
				return;
			}
			Singleton<MiracleAllienceData>.Instance.OpenAllienceRuneBuild();
			break;
		}
		case 9://商队
		{
			if (!MiracleFunctionPushManager.Instance.IsFuncPush(346))
			{
				MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(346));
				return;
			}
			Singleton<MiracleAllienceData>.Instance.OpenAllienceCaravan();
			break;
		}
		}
	}
	
	public void OnClickHiden()
	{
		// This hides the panel rather than closing it. The cached state and haveInit stay in
		// place, so ShowMainMenu skips Init the next time.
		MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UINewAlliance_Build);
	}
}
