/*
 * Drives the trade window: it wires the tab toggles, the close button and the help panel, and
 * switches between the market, sale and record sub-panels. Setup runs once. ShowPanle defers the
 * first RefreshData by passing it as the callback to the market panel's Init, and later calls
 * refresh directly. RefreshData picks the panel by tag: 1 and 2 both use the market panel, 3 uses
 * sale, and 4 uses record.
 */
using System;
using UnityEngine;
using Proto;
using Newtonsoft.Json;
public class MiracleTradeManager : MonoBehaviour {
    public MiracleTradeMarket m_Market;
    public MiracleTradeSale m_Sale;
    public MiracleTradeRecord m_Record;
	GameObject m_HelpObj;
	bool haveInit = false;
    /// <summary>
    /// haveInit makes repeated calls no-ops.
    /// </summary>
    public void Init(Action callback = null)
	{
       
        if (!haveInit)
        {
            haveInit = true;

            Transform thisTrans = transform;

            // Slots 0 to 2 hold the toggles of buttons "1" to "3". Slot 3 holds the record toggle.
            // Button "1" is hidden, but its toggle is still selected by RefreshData for tag 1.
            btnArr = new UIToggle[4];
            for (int i = 1; i < 4; i++)
            {
                GameObject btn = thisTrans.Find("PagingBtn/" + i.ToString()).gameObject;
                 UIEventListener.Get(btn).onClick = OnClickBtn;
                 btnArr[i-1] = btn.GetComponent<UIToggle>();
                 if (i == 1)
                 {
                     btn.SetActive(false);
                 }
            }
            GameObject recordBtn = thisTrans.Find("Sell/SellRecordBtn").gameObject;
            UIEventListener.Get(recordBtn).onClick = OnClickBtn;
            btnArr[3] = recordBtn.GetComponent<UIToggle>();
            btnArr[3].group = 10;
            UIEventListener.Get(thisTrans.Find("AuctionHouse_MainBG/BtnClose").gameObject).onClick = CloseTradePlane;

            // Overwrites the default RefreshTime of 86400 with constant entry 11. IsHaveTimeOut
            // then uses this value.
            Singleton<MiracleTradeData>.Instance.RefreshTime = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(11).constdata);

            m_Sale = thisTrans.Find("Sell").GetComponent<MiracleTradeSale>();
            m_Sale.Init();
            m_Sale.gameObject.SetActive(false);

            m_Record = thisTrans.Find("Record").GetComponent<MiracleTradeRecord>();
            m_Record.Init();
            m_Record.gameObject.SetActive(false);

            m_Market = thisTrans.Find("Market").GetComponent<MiracleTradeMarket>();
            // The market panel is left active. The caller's callback is passed to its Init, so the
            // first refresh depends on the market invoking it.
            m_Market.Init(callback);

            m_Sale.transform.localPosition = Vector3.zero;
            m_Record.transform.localPosition = Vector3.zero;
            m_Market.transform.localPosition = Vector3.zero;

            m_HelpObj = thisTrans.Find("CommonBG").gameObject;
            UIEventListener.Get(thisTrans.Find("Btn_Help").gameObject).onClick = OnClickShowHelp;
            UIEventListener.Get(thisTrans.Find("CommonBG/BG01/CloseBtn").gameObject).onClick = OnClickShowHelp;
        
        }

    }
	public void OnClickShowHelp(UnityEngine.GameObject go)
	{
		// Only the Btn_Help object opens the help panel. Any other sender, such as the close
		// button, hides it.
		if(go.name.Equals("Btn_Help"))
		{
			m_HelpObj.SetActive(true);
		}
		else
		{
			m_HelpObj.SetActive(false);
		}
	}

    public void ShowPanle(int panleTag, bool showMarketFirst = true, int wantItemID = 0, bool isSelectItem = true)
    {
        if (!haveInit)
        {
            Init(() =>
            {
                RefreshData(panleTag, showMarketFirst, wantItemID, isSelectItem);
            });
        }
        else
        {
            RefreshData(panleTag, showMarketFirst, wantItemID, isSelectItem);
        }
      
    }

    public void RefreshData(int panleTag, bool showMarketFirst, int wantItemID, bool isSelectItem = true)
    {
        // panleTag must be between 1 and 4. btnArr[panleTag - 1] is indexed before the switch, so
        // any other value throws.
        btnArr[panleTag - 1].Set(true, true);
        switch (panleTag)
        {
            case 1://"市场"
                {
                    if (!m_Market.gameObject.activeInHierarchy)
                    {
                        m_Market.gameObject.SetActive(true);
                    }
                    if (m_Sale.gameObject.activeInHierarchy)
                    {
                        m_Sale.gameObject.SetActive(false);
                    }
                    if (m_Record.gameObject.activeInHierarchy)
                    {
                        m_Record.gameObject.SetActive(false);
                    }
                    m_Market.ShowPubUnPubParList(true);
                    m_Market.OpenMarketFirst();
                }

                break;
            case 2://"寄售"
                {
                    if (!m_Market.gameObject.activeInHierarchy)
                    {
                        m_Market.gameObject.SetActive(true);
                    }
                    if (m_Sale.gameObject.activeInHierarchy)
                    {
                        m_Sale.gameObject.SetActive(false);
                    }
                    if (m_Record.gameObject.activeInHierarchy)
                    {
                        m_Record.gameObject.SetActive(false);
                    }
                    m_Market.ShowPubUnPubParList(false);
                    if (showMarketFirst)
                    {
                        m_Market.OpenMarketFirst();
                    }
                    else
                    {//从已上架出售链接过来
                        // Used when arriving from an item already on sale. It skips the default
                        // first page and goes to the requested item.
                        m_Market.DelyToSelectItem(wantItemID, isSelectItem);
                    }
                }
                break;
            case 3://"出寿"
                {
                    if (m_Market.gameObject.activeInHierarchy)
                    {
                        m_Market.gameObject.SetActive(false);
                    }
                    if (!m_Sale.gameObject.activeInHierarchy)
                    {
                        m_Sale.gameObject.SetActive(true);
                    }
                    if (m_Record.gameObject.activeInHierarchy)
                    {
                        m_Record.gameObject.SetActive(false);
                    }
                    m_Sale.RefreshMenu();

                }
                break;
            case 4://"记录"
                {
                    // The trade record is requested from the server before the record panel
                    // refreshes. The sale panel stays active underneath.
                    Singleton<MiracleTradeData>.Instance.SendMarketBuyRecord();
                    if (m_Market.gameObject.activeInHierarchy)
                    {
                        m_Market.gameObject.SetActive(false);
                    }
                    if (!m_Sale.gameObject.activeInHierarchy)
                    {
                        m_Sale.gameObject.SetActive(true);
                    }
                    if (!m_Record.gameObject.activeInHierarchy)
                    {
                        m_Record.gameObject.SetActive(true);
                    }
                    m_Record.RefreshMenu();
                }
                break;
        }

		// The link-to-sell flag is cleared after any tab switch, whichever panel was shown.
		if(Singleton<MiracleAllShopData>.Instance.IsLinkToAuctionHouseToSell)
		{
			Singleton<MiracleAllShopData>.Instance.IsLinkToAuctionHouseToSell = false;
		}



    }


    UIToggle[] btnArr;

    public void OnClickBtn(GameObject go)
    {
        if (go.name.Equals("SellRecordBtn", StringComparison.Ordinal))
        {//记录
            ShowPanle(4);
        }
        else
        {
            // Tab buttons are named "1" to "3", and the name is parsed as the panel tag. A
            // non-numeric name would make int.Parse throw.
            ShowPanle(int.Parse(go.name));
        }

    }

    /// <summary>
    /// 关闭市场界面
    /// </summary>
    public void CloseTradePlane(GameObject go)
    {
        m_Market.ResetState();
		Singleton<MiracleAllShopData>.Instance.HidenAllShopMenu();

        // The store is saved only when the flag is set. The flag is cleared first, so the next
        // close does not save again unless something sets it.
        if (Singleton<MiracleTradeData>.Instance.needSaveStore)
        {
            Singleton<MiracleTradeData>.Instance.needSaveStore = false;
            Singleton<MiracleSaveManager>.Instance.SaveTradeStore();
        }
		//灵兽界面要保存之前功能状态
		if(MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIPet))
		{
			// ToggleIndex -1 is treated as meaning there is no state to restore.
			if(MiracleUIPet.ToggleIndex != -1)
			{
				if(MiracleUIPet.OnToggleStateChanged != null)
				{
					MiracleUIPet.OnToggleStateChanged(MiracleUIPet.ToggleIndex);
				}
			}
		}

    }

    public void OnMoveOut()
    {
        m_Market.CloseBuyPanel();
    }
}
