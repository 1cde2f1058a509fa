/*
 * Runs the alliance building upgrade panel. Init caches the info labels and the upgrade button,
 * then collects one item per building id (1, 2, 4, 5, 7, 8), each wired to OnClickSelect. selectID
 * is shared state: OnClickSelect changes it and updates the highlight, UpdateMenuInfo turns it
 * into name, level, cost and description text and sets the money and level limit flags, and
 * OnClickLevelUp checks those flags before it sends the upgrade request. ShowMenu resets the
 * selection to building 1, refreshes every item and the related alliance tip markers elsewhere.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MiracleUIAllienceBaseBuildingLevelUp : MonoBehaviour {
	//UI
	GameObject buildingItemPre;
	//逻辑

	List<MiracleUIAllienceBaseBuildingLevelUpItem> ItemList = new List<MiracleUIAllienceBaseBuildingLevelUpItem>();

	UILabel nameLab;
	UILabel desLab;
	UILabel levelLab;
	UILabel costLab;
	UILabel moneyLab;
	
	GameObject levelUpBtn;
	
	/// <summary>
	/// The selected building id equals the GuildBuildingInfo id and the GuildBuildingType value. -1
	/// means no selection.
	/// </summary>
	int selectID = 1;
	/// <summary>
	/// These flags are set only by UpdateMenuInfo, so OnClickLevelUp checks against the money and
	/// level read at the last refresh.
	/// </summary>
	bool needLvLimit = false;
	int needLv = 0;
	bool needMoneyLimit = false;	

	bool haveInit = false;
	public void Init()
	{
		haveInit = true;
		Transform _tf = transform;
		nameLab = _tf.Find("AllianceHouseUpgrade/HouseNode/HouseInformationNode/Label_HouseName").GetComponent<UILabel>();
		desLab = _tf.Find("AllianceHouseUpgrade/HouseNode/HouseInformationNode/Label_HouseExplain").GetComponent<UILabel>();
		levelLab = _tf.Find("AllianceHouseUpgrade/HouseNode/HouseInformationNode/Label_HouseLv/Label_HouseLvNum").GetComponent<UILabel>();
		costLab = _tf.Find("AllianceHouseUpgrade/HouseNode/HouseInformationNode/Label_Consume/Label_ConsumeNum").GetComponent<UILabel>();
		moneyLab = _tf.Find("AllianceHouseUpgrade/HouseNode/HouseInformationNode/Label_Have/Label_HaveNum").GetComponent<UILabel>();
			
		levelUpBtn = _tf.Find("AllianceHouseUpgrade/HouseNode/HouseInformationNode/Btn_UpgradeHouse").gameObject;
		UIEventListener.Get(levelUpBtn).onClick = OnClickLevelUp;
		UIEventListener.Get(_tf.Find("Backgroud/BtnClose").gameObject).onClick = OnClickHiden;
		
		ItemList.Clear();
		// This skips ids 3 and 6, so ItemList indices 0 to 5 hold ids 1, 2, 4, 5, 7, 8. Each child
		// object's name is its id, and other methods parse that name.
		for (int i = 1;i < 9; i++)
		{
			if (i == 3 || i == 6)
			{
				continue;
			}
			MiracleUIAllienceBaseBuildingLevelUpItem item = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIAllienceBaseBuildingLevelUpItem>(_tf.Find("AllianceHouseUpgrade/HouseNode/" + i).gameObject);
			UIEventListener.Get(item.gameObject).onClick = OnClickSelect;
			ItemList.Add(item);
		}
		if (!Singleton<MiracleShopData>.Instance.ShowRune)
		{
			// With runes off, index 5 (id 8) is hidden and index 4 (id 7) takes its slot.
			ItemList[5].gameObject.SetActive(false);
			ItemList[4].transform.localPosition = ItemList[5].transform.localPosition;
		}
		
	}
	
	public void ShowMenu()
	{
		if (!haveInit)
		{
			Init();
		}
		// On the first show each item's highlight sprite is still null, so this loop does nothing
		// until UpdateItemList caches it.
		for (int i = 0; i < ItemList.Count; i++)
		{
			ItemList[i].OnClickSelect(false);
		}
		selectID = 1;
		UpdateMenuInfo();
		UpdateItemList();
		// This line must come after UpdateItemList, which caches the item's sprite, or the
		// highlight is skipped. ItemList[selectID-1] finds the right item only because id 1 sits
		// at index 0.
		ItemList[selectID-1].OnClickSelect(true);
		Singleton<MiracleAllienceData>.Instance.IsTodaySelect = true;

        if (null != Singleton<MiracleAllienceData>.Instance.allienceBuildingManager)
        {
            Singleton<MiracleAllienceData>.Instance.allienceBuildingManager.UpdateCanLvUpTips();
        }

        if (null != Singleton<MiracleAllienceData>.Instance.allienceInfo)
        {
            Singleton<MiracleAllienceData>.Instance.allienceInfo.UpdateCanLvUp();
        }

        if (null != MiracleGameManager.Instance && null != MiracleGameManager.Instance.GameUI
            && null != MiracleGameManager.Instance.GameUI.m_UIMap)
        {
            MiracleGameManager.Instance.GameUI.m_UIMap.RefreshAllenceTipState(null, null);
        }
	}
	
	public void UpdateMenuInfo()
	{
		if (!haveInit)
		{
			Init();
		}
		if (selectID == -1)
		{
			nameLab.text = string.Empty;
			desLab.text = string.Empty;
			levelLab.text = string.Empty;
			costLab.text = string.Empty;
			moneyLab.text = string.Empty;
			needLvLimit = false;
			for (int i = 0; i < ItemList.Count; i++)
			{
				ItemList[i].OnClickSelect(false);
			}
			levelUpBtn.SetActive(false);
		}
		else
		{
			GuildBuildingInfo info = InfoMgr<GuildBuildingInfo>.Instance.GetInfo(selectID);
			nameLab.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(info.nameid);
			int curLv = Singleton<MiracleAllienceData>.Instance.GetBuildingData((GuildBuildingType)selectID);
			levelLab.text = curLv.ToString() + "/" + info.maxLevel;
			if (curLv >= info.maxLevel)
			{
				costLab.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(5161);
				needLvLimit = false;
				moneyLab.color = Color.white;
				levelUpBtn.SetActive(false);
			}
			else
			{
				levelUpBtn.SetActive(true);
				// Costs are stored as a '#'-separated list indexed by the current level. For
				// "100#200#300" at level 2, index 1 gives a cost of 200. A level of 0 would give
				// index -1 and throw.
				int money = int.Parse(info.growUpNeedMoney.Split('#')[curLv - 1]);
				costLab.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.coinItemId, money);
				needMoneyLimit = money > Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.money;

				moneyLab.color = needMoneyLimit ? Singleton<ToolHelper>.Instance.unEnoughColor : Color.white;
				needLv = int.Parse(info.growUpNeedLevel.Split('#')[curLv - 1]);
				// The requirement is compared with the alliance's own level, not the building's
				// level.
				needLvLimit = needLv > Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.level;
			}
			if (selectID == 1)
			{
				// For the main hall, the description shows the alliance level info for the next
				// level, or the current level once maxed. For example, level 3 of 10 looks up
				// entry 4.
				int index = curLv + 1;
				if (curLv >= info.maxLevel)
				{
					index = curLv;
				}
				GuildLevelInfo levelInfo = InfoMgr<GuildLevelInfo>.Instance.GetInfo(index);//联盟中主殿的信息
				desLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.des, new object[]{levelInfo.level,levelInfo.maxMemCount});//联盟等级、人数上限
			}
			else
			{
				// The level passed in is the next level, capped at the maximum. So
				// UpdateBuildingDes shows what an upgrade would give.
				UpdateBuildingDes((curLv >= info.maxLevel ? info.maxLevel : curLv + 1), info.maxLevel, info.des);
			}
			
			moneyLab.text = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.money.ToString();
		}
	}
	
	public void UpdateItemList()
	{
		for (int i = 0; i < ItemList.Count; i++)
		{
			int id = int.Parse(ItemList[i].name);
			ItemList[i].InitInfo(id, Singleton<MiracleAllienceData>.Instance.GetBuildingData((GuildBuildingType)id));
		}		
	}
	
	public void UpdateBuildingDes(int curLv, int maxLv, int desId)
	{
		if (selectID == 4 || selectID == 5)
		{
			// Ids 4 and 5 fill the template with the level and the level plus 2. For example,
			// level 3 gives "3" and "5".
			desLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(desId, new object[]{curLv.ToString(),(curLv+2).ToString()});
		}
		else if (selectID == 8)
		{
			desLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(desId, new object[]{curLv.ToString(),curLv.ToString()});
		}
		else
		{
			desLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(desId);
		}
	}
	
	public void OnClickLevelUp (GameObject go)
    {
        if (selectID == -1)
        {
            return;
        }
        // Checks run in a fixed order: selection, upgrade permission, funds, then alliance level.
        // Only the first failure is reported.
        if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.canGrowUpLevel)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5379));
            return;
        }
        if (needMoneyLimit)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90003351));//资金不足
            DebugUtil.Log("money Not enough ");
            return;
        }
        if (needLvLimit)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5228, new object[] { needLv, nameLab.text }));
            return;
        }
        DebugUtil.Log("OnClickLevelUp " + selectID);
        // Sends operation 13 with the building id as the numeric argument and an empty string.
        Singleton<MiracleAllienceData>.Instance.SendOperateAllienceMsg(13, "", (ulong)selectID);
    }
	
	public void OnClickSelect(GameObject go)
	{
		int id = int.Parse(go.name);
		// Clicking the item that is already selected does nothing, so the text is not refreshed.
		if (selectID != id)
		{
			if (selectID != -1)
			{
				UpdateClickState(selectID, false);
			}
			selectID = id;
			if (selectID != -1)
			{
				UpdateClickState(selectID, true);
			}
			DebugUtil.Log("OnClickSelect " + selectID);
			UpdateMenuInfo();
		}
	}
	
	public void UpdateClickState(int selectId,bool isSelect)
	{
		for (int i = 0; i < ItemList.Count; i++)
		{
			// Items are matched by name against the id as text, and the search stops at the first
			// match.
			if (ItemList[i].name.Equals(selectId.ToString()))
			{
				ItemList[i].OnClickSelect(isSelect);				
				break;
			}
		}
	}

	public void OnClickHiden(GameObject go)
	{
		// Resetting to 1 means the next ShowMenu starts on the main hall, and the base menu's
		// level labels are refreshed after closing.
		selectID = 1;
		MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UINewAlliance_BuildUpdate);
		if (null != Singleton<MiracleAllienceData>.Instance.allienceBuildingManager)
		{
			Singleton<MiracleAllienceData>.Instance.allienceBuildingManager.UpdateLvInfo();
		}
	}
}
