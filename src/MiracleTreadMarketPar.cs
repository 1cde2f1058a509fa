/*
 * Shows one market entry as a clickable cell: it fills the icon, name, quality frame, star marks
 * and a capped sale count from a MarketInfo, and on click requests that entry's listings and
 * selects the matching category button. Init caches child widgets by fixed paths and runs lazily
 * from UpdateInfo, so UpdateInfo must run before UpdateSaleCount or a click, since both read the
 * stored infoData.
 */
using UnityEngine;

public class MiracleTreadMarketPar : MonoBehaviour
{    
    private UISprite itemIconSpr;
    private UISprite runeLockSpr;
    private UISprite petIconSpr;
    private UILabel nameLab;
    private UILabel countLab;
    private UISprite iconBgSpr;
    private bool haveInit;
    private MarketInfo infoData;
    /// <summary>
    /// Star objects found in Init; their count of three caps how many stars UpdateStarInfo can
    /// show.
    /// </summary>
    private GameObject[] m_starsStr;

    private MiracleTradeManager manager;    
    
    public void Init()
    {
        Transform trans = transform;
        itemIconSpr = trans.Find("ICON").GetComponent<UISprite>();
        runeLockSpr = trans.Find("ICON/UI_RuneLock").GetComponent<UISprite>();   // 加符文锁
        petIconSpr = trans.Find("Pet").GetComponent<UISprite>();
        nameLab = trans.Find("Label_Name").GetComponent<UILabel>();
        countLab = trans.Find("Label_Count/Count").GetComponent<UILabel>();
        iconBgSpr = trans.Find("UI_ItemRank").GetComponent<UISprite>();
        UIEventListener.Get(gameObject).onClick = OnClickSelectThis;
		
		m_starsStr = new GameObject[3];
        m_starsStr[0] = trans.Find("Star/Star1").gameObject;
        m_starsStr[1] = trans.Find("Star/Star2").gameObject;
        m_starsStr[2] = trans.Find("Star/Star3").gameObject;
        
        haveInit = true;		
    }
	/// <summary>
	/// Activates the first starNum star objects and hides the rest, calling SetActive only when the
	/// state differs; starNum 2 shows Star1 and Star2 and hides Star3, values above 3 show all,
	/// zero or less show none.
	/// </summary>
	public void UpdateStarInfo(int starNum)
	{
		for(int i=0;i<m_starsStr.Length;++i)
		{
			if(i < starNum)
			{
				if(m_starsStr[i].activeSelf == false)
	                m_starsStr[i].SetActive(true);
			}
			else
			{
				if(m_starsStr[i].activeSelf == true)
	                m_starsStr[i].SetActive(false);
			}
		}
	}

    public void UpdateInfo(MarketInfo marketInfo)
    {
        // The cached widgets are null until Init has run.
        if (!haveInit)
        {
            Init();
        }
        infoData = marketInfo;
        // Only marketType 1 is drawn; any other type keeps the previous visuals even though
        // infoData is replaced.
        if (infoData.marketType == 1)
        {
            itemIconSpr.enabled = true;
            petIconSpr.enabled = false;
            ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(infoData.marketInfoId);

            // On a missing item the sprites' enabled flags are already switched but icon and text
            // keep their earlier content.
            if (itemInfo == null)
            {
                DebugUtil.LogError("cant find ItemInfo id " + infoData.marketInfoId + " in " + infoData.id);
                return;
            }
            Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(itemInfo, itemIconSpr, 0);
            Singleton<ToolHelper>.Instance.SetRuneStep(itemInfo, runeLockSpr);
            // 宠物锁设置
            if (itemIconSpr.transform.Find("UI_PetLock") != null)
            {
                // The pet lock marker is shown only for atlasType 1.
                itemIconSpr.transform.Find("UI_PetLock").gameObject.SetActive(itemInfo.atlasType == 1 ? true : false);
            }
            itemIconSpr.spriteName = itemInfo.icon;
            nameLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(itemInfo.nameID);
            Singleton<ToolHelper>.Instance.SetItemStaticQulity(itemInfo.color, iconBgSpr);
            nameLab.color = Singleton<ToolHelper>.Instance.GetRGBColor(itemInfo.color);
            UpdateStarInfo(itemInfo.starNum);
        }
    }

    public void UpdateSaleCount()
    {
        uint count = Singleton<MiracleTradeData>.Instance.GetSaleCountParItem(infoData.id);
        // Caps the shown value at 999: a count of 1500 is displayed as "999".
        count = (count < 1000) ? count : 999;
        countLab.text = count.ToString();
        // Zero is drawn in the not-enough colour, any other count in white.
        countLab.color = count == 0 ? Singleton<ToolHelper>.Instance.unEnoughColor : Color.white;
    }

    public void OnClickSelectThis(GameObject go)
    {
		DebugUtil.Log("OnClickSelectThis " + infoData.id.ToString());
        // Resets to page 0 before requesting, so the listing always starts at its first page.
        Singleton<MiracleTradeData>.Instance.CurPage = 0;
        Singleton<MiracleTradeData>.Instance.SendMarketItem(infoData.id, 0);
        // The trade manager is looked up once and then cached in the field.
        if (null == manager)
        {
            manager = MiracleUIManager.Instance.GetUIRoot<MiracleTradeManager>(MiracleEnumType.UIType.UIAuctionHouse);
        }
        manager.m_Market.SetSelectChildBtnByClassID(infoData.mainClass, infoData.subClass);
    }
    
}
