/*
 * Runs an auction-house panel with three views: the category listing, the player's own auctions
 * and the trade record. It switches between them by moving each view's root between an on-screen
 * and an off-screen position. Init caches child objects and wires click handlers, then loads the
 * category button prefabs asynchronously; SubInit builds the category tree before an optional
 * callback runs, so on first use ShowPanle defers its work until that finishes. Picking a category
 * writes the chosen class and sub-class into the MiracleShopData singleton and sends a listing
 * request, and the Update_ methods rebuild each list from that singleton's data. The listing
 * recycles six rows through a wrap-content, while the own-item and record lists grow pooled rows
 * and hide the extras. A bid dialog derives a minimum bid and step from the entry and sends the
 * bid through the singleton.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Proto;

public class MiralceUIAuctionHouseManager : MonoBehaviour
{
	/// <summary>
	/// Set at the start of Init, before the prefab loads complete; ShowPanle reads it to decide
	/// whether Init must run first.
	/// </summary>
	private bool haveInit;
	private GameObject ah_MainObj;

	private GameObject mainBtnPrfab;
	private GameObject subBtnPrfab;
	/// <summary>
	/// Maps each main-category Item object, named "M_&lt;mainClass&gt;", to its sub-category
	/// buttons in display order; SelectTagBtn and OpenAuctionFirst search it by key name.
	/// </summary>
	private Dictionary<GameObject, List<GameObject>> list = new Dictionary<GameObject, List<GameObject>>();
	/// <summary>
	/// Main class of the current selection, -1 before any selection; SetAuType maps the value 1 to
	/// AuctionClass.SOUL.
	/// </summary>
	private int curParentBtnIndex = -1;

	/// <summary>
	/// Main buttons recorded as clicked open; SelectTagBtn adds a button on a fresh click and
	/// removes it on a repeat click.
	/// </summary>
	private List<GameObject> haveClickBtn = new List<GameObject>();
	private GameObject lastSelectTagBtn;
	/// <summary>
	/// Sprite names swapped onto the background of the highlighted sub-category button.
	/// </summary>
	private string selectBgName = "Common_Btn13";
	private string unSelectBgName = "Common_Btn11";

	/// <summary>
	/// Sub-class of the current selection; it is 0 right after a main button is clicked, and
	/// SetAuType casts it to AuctionActiveType.
	/// </summary>
	private int curSubClass;
	private GameObject lastSelectChildBtn;
	private GameObject itemPrefab;
	private UILabel canGetLab;
	private GameObject haveNoItemTipsObj;

	/// <summary>
	/// Pool of listing rows created once in SubUpdatePackGrid; UpdateItemInfo indexes it by wrap
	/// index, not by entry index.
	/// </summary>
	private List<MiralceUIAuctionHouseItem> ItemList = new List<MiralceUIAuctionHouseItem>();

	[HideInInspector]
	public int CurShowType = 1;

	private GameObject ah_MyItemsObj;
	private GameObject itemMyPrefab;
	private UIGrid itemMyGrid;
	private List<MiralceUIAuctionHouseMyItem> MyItemList = new List<MiralceUIAuctionHouseMyItem>();
	private GameObject MyVendueBtn;
	private UILabel myItemPageLab;

	private GameObject ah_RecordObj;
	private GameObject itemRecordPrefab;
	private UIGrid itemRecordGrid;
	private List<MiralceUIAuctionHouseRecordItem> RecordList = new List<MiralceUIAuctionHouseRecordItem>();
	private UILabel recordPageLab;

	/// <summary>
	/// Views are hidden by moving them to x = 2000 rather than deactivating them, so they keep
	/// their children and state.
	/// </summary>
	private Vector3 hidePos = new Vector3(2000f, 0f, 0f);
	private Vector3 showPos = Vector3.zero;

	public void Init(Action callback = null)
	{
		haveInit = true;
		var trans = transform;
		// Every cached path must exist under this transform; a failed Find returns null and the
		// member access after it throws.
		ah_MainObj = trans.Find("Vendue").gameObject;
		m_wrapcontent = ah_MainObj.transform.Find("Pan/SubPan/uitable").GetComponent<UIWrapContent>();
		scrollView = m_wrapcontent.transform.parent.GetComponent<UIScrollView>();
		m_panel = scrollView.GetComponent<UIPanel>();

		canGetLab = trans.Find("BottomInfo/Label_Tips/Sprite/Label").GetComponent<UILabel>();
		haveNoItemTipsObj = trans.Find("Vendue/HaveNoItemTips").gameObject;
		haveNoItemTipsObj.GetComponent<MiracleSurfaceLanguage>().enabled = false;
		haveNoItemTipsObj.GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetText(5625);

		ah_MyItemsObj = trans.Find("MyVendue").gameObject;
		itemMyGrid = ah_MyItemsObj.transform.Find("SubPan/ItemList").GetComponent<UIGrid>();
		myItemPageLab = trans.Find("MyVendue/BG/MainBG/Label_Page").GetComponent<UILabel>();
		// All four page arrows share one handler, which tells the views apart by CurShowType and
		// the direction by the arrow name Sprite01 or Sprite02.
		UIEventListener.Get(trans.Find("MyVendue/BG/MainBG/Label_Page/Sprite01").gameObject).onClick = OnClickAddReduceRecordPage;
		UIEventListener.Get(trans.Find("MyVendue/BG/MainBG/Label_Page/Sprite02").gameObject).onClick = OnClickAddReduceRecordPage;

		ah_RecordObj = trans.Find("Record").gameObject;
		itemRecordGrid = ah_RecordObj.transform.Find("SubPan/ItemList").GetComponent<UIGrid>();
		recordPageLab = trans.Find("Record/BG/MainBG/Label_Page").GetComponent<UILabel>();
		UIEventListener.Get(trans.Find("Record/BG/MainBG/Label_Page/Sprite01").gameObject).onClick = OnClickAddReduceRecordPage;
		UIEventListener.Get(trans.Find("Record/BG/MainBG/Label_Page/Sprite02").gameObject).onClick = OnClickAddReduceRecordPage;

		// The Record and MyVendue buttons share OnClickOperate, which matches on the name
		// "Btn_MyVendue" and treats anything else as Record.
		UIEventListener.Get(trans.Find("BottomInfo/Btn_Record").gameObject).onClick = OnClickOperate;

		MyVendueBtn = trans.Find("BottomInfo/Btn_MyVendue").gameObject;
		UIEventListener.Get(MyVendueBtn).onClick = OnClickOperate;

		UIEventListener.Get(trans.Find("UIVendueBG/BtnClose").gameObject).onClick = OnClickClose;
		UIEventListener.Get(trans.Find("MyVendue/BG/Closed").gameObject).onClick = OnClickCloseSub;
		UIEventListener.Get(trans.Find("Record/BG/Closed").gameObject).onClick = OnClickCloseSub;

		myPriceObj = trans.Find("MyPrice").gameObject;
		myPriceLab = trans.Find("MyPrice/Message/Quantity/UI_QuantityFrame/Label_QuantityNum").GetComponent<UILabel>();
		itemDesLab = trans.Find("MyPrice/Message/Label").GetComponent<UILabel>();

		UIEventListener.Get(myPriceLab.gameObject).onClick = OpenNumberKeyBoard;
		UIEventListener.Get(trans.Find("MyPrice/Message/Quantity/UI_QuantityFrame/UI_Increase").gameObject).onClick = OnClickAddPrice;
		UIEventListener.Get(trans.Find("MyPrice/Message/Quantity/UI_QuantityFrame/UI_Less").gameObject).onClick = OnClickReducePrice;
		UIEventListener.Get(trans.Find("MyPrice/UI_Btn_OK").gameObject).onClick = OnClickConfirmMyPrice;
		UIEventListener.Get(trans.Find("MyPrice/UI_Btn_Close").gameObject).onClick = OnClickCloseMyPrice;
		UIEventListener.Get(trans.Find("MyPrice/UI_Btn_Cancel").gameObject).onClick = OnClickCloseMyPrice;

		// The sub-button load is chained inside the main-button load, so SubInit runs only after
		// both prefabs are set; when both are already cached it runs at once. The callback runs
		// after SubInit on every path.
		if (null == mainBtnPrfab || null == subBtnPrfab)
		{
			MiracleResourceManager.Instance.LoadUIAssetBundle("UI_VendueParBtn", MiracleEnumType.TargetType.CELL,
				typeof(GameObject), delegate(UnityEngine.Object asset)
				{
					mainBtnPrfab = asset as GameObject;

					if (null == subBtnPrfab)
					{
						MiracleResourceManager.Instance.LoadUIAssetBundle("UI_VendueSubBtn", MiracleEnumType.TargetType.CELL, typeof(GameObject), delegate(UnityEngine.Object asset1)
						{
							subBtnPrfab = asset1 as GameObject;
							SubInit();

							if(null != callback)
							{
								callback();
							}
						});
					}
					else
					{
						SubInit();

						if(null != callback)
						{
							callback();
						}
					}
					
				});
		}
		else
		{
			SubInit();

			if(null != callback)
			{
				callback();
			}
		}
	}

	/// <summary>
	/// Turns off the main button's highlight and, when its tween target is visible, plays the tween
	/// in reverse to collapse the sub-list, then leaves the tween in Toggle mode for later clicks.
	/// </summary>
	public void ResetTagBtn(GameObject go)
	{
		go.transform.FindChild("UI_Bright").gameObject.SetActive(false);

		var uPTween = go.GetComponent<UIPlayTween>();

		if(null != uPTween && uPTween.tweenTarget.activeInHierarchy)
		{
			DebugUtil.Log(uPTween.name);
			uPTween.playDirection = AnimationOrTween.Direction.Reverse;
			uPTween.Play(true);
		}
		uPTween.playDirection = AnimationOrTween.Direction.Toggle;

	}

	/// <summary>
	/// Hides the "GameObject" child, which SetSelectChildBtnState shows as the selected look; null
	/// is ignored, so callers can pass a lastSelectChildBtn that was never set.
	/// </summary>
	private void ResetChildBtn(GameObject go)
	{
		if (null != go)
		{
			go.transform.Find("GameObject").gameObject.SetActive(false);
		}
	}

	public void SubInit()
	{
		List<int> mainClassKeyList = new List<int>();
		List<string> mainClassNameList = new List<string>();
		var listClass = new Dictionary<int, List<int>>();
		var listClassName = new Dictionary<int, List<string>>();

		// Groups AuctionHouseTitle rows by mainClass in the dictionary's enumeration order. A
		// subClass of 0 or less is skipped only on the first row of its main class, and later rows
		// are added whatever their subClass. Rows (1,0), (1,3), (2,5) give main keys [1, 2] and
		// listClass {1: [3], 2: [5]}.
		foreach (var keyValuePair in InfoMgr<AuctionHouseTitle>.Instance.InfoDic)
		{
			if (!mainClassKeyList.Contains(keyValuePair.Value.mainClass))
			{
				mainClassKeyList.Add(keyValuePair.Value.mainClass);
				mainClassNameList.Add(Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(keyValuePair.Value.mainClassName));
			}

			if (listClass.ContainsKey(keyValuePair.Value.mainClass))
			{
				listClass[keyValuePair.Value.mainClass].Add(keyValuePair.Value.subClass);
				listClassName[keyValuePair.Value.mainClass].Add(
					Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(keyValuePair.Value.subClassName));
			}
			else
			{
				var subKeyList = new List<int>();
				var subNameList = new List<string>();

				if (keyValuePair.Value.subClass > 0)
				{
					subKeyList.Add(keyValuePair.Value.subClass);
					subNameList.Add(Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(keyValuePair.Value.subClassName));
				}

				listClass.Add(keyValuePair.Value.mainClass, subKeyList);
				listClassName.Add(keyValuePair.Value.mainClass, subNameList);
			}
		}


		// Dragging the category scroll view is turned off whenever the table fits inside it.
		var grid = transform.Find("Vendue/SubTitlePanel/Table").transform;
		grid.parent.GetComponent<UIScrollView>().disableDragIfFits = true;

		for (var i = 0; i < mainClassKeyList.Count; i++)
		{
			// The node and its inner Item are both named "M_<mainClass>". The Item carries the
			// click handler and is the key in list, so this name shape must hold for the
			// Split('_') parsing in SelectTagBtn.
			var node = Instantiate(mainBtnPrfab) as GameObject;
			node.transform.parent = grid.transform;
			node.transform.localScale = Vector3.one;
			node.name = "M_" + mainClassKeyList[i].ToString();

			node.transform.FindChild("Item/UI_Bright").gameObject.SetActive(false);
			var item = node.transform.Find("Item").gameObject;
			item.name = "M_" + mainClassKeyList[i].ToString();
			item.transform.Find("Label").GetComponent<UILabel>().text = mainClassNameList[i];
			item.transform.Find("UI_Bright/Label").GetComponent<UILabel>().text = mainClassNameList[i];
			UIEventListener.Get(item).onClick = SelectTagBtn;

			// Shows the new-item badge on a main class only while the shop data reports new items
			// for that class.
			if(Singleton<MiracleShopData>.Instance.IsHaveNewItemInfo && Singleton<MiracleShopData>.Instance.Get_HvaeNewAuctionClass(mainClassKeyList[i]))
			{
				item.transform.Find("UI_Tips").gameObject.SetActive(true);
			}

			var tween = node.transform.Find("Tween").transform;
			var childBtnList = new List<GameObject>();

			// Sub buttons are stacked under "Tween" from y = -25 downward in 60-unit steps, so j =
			// 0 sits at -25, j = 1 at -85 and j = 2 at -145.
			var curPosY = -25f;
			var cc = listClass[mainClassKeyList[i]];
			var cc1 = listClassName[mainClassKeyList[i]];

			for (var j = 0; j < cc.Count; j++)
			{
				var node1 = Instantiate(subBtnPrfab) as GameObject;
				node1.transform.parent = tween.transform;
				node1.transform.localScale = Vector3.one;
				node1.transform.localPosition = new Vector3(0, curPosY + (-60) * j, 0);
				node1.name = "S_" + cc[j].ToString();

				// Sub buttons are named "S_<subClass>"; SelectTagBtn treats any prefix other than
				// "M" as a sub button.
				UIEventListener.Get(node1).onClick = SelectTagBtn;
				node1.transform.Find("Label").GetComponent<UILabel>().text = cc1[j];
				node1.transform.Find("GameObject/Label").GetComponent<UILabel>().text = cc1[j];

				childBtnList.Add(node1);

				if (Singleton<MiracleShopData>.Instance.IsHaveNewItemInfo && Singleton<MiracleShopData>.Instance.Get_HvaeNewAuctionClass(mainClassKeyList[i])
				    && Singleton<MiracleShopData>.Instance.Get_HvaeNewActId(mainClassKeyList[i], cc[j]))
				{
					node1.transform.Find("UI_Tips").gameObject.SetActive(true);
				}
			}

			// Every category starts collapsed; OpenAuctionFirst reactivates a Tween when the
			// selected sub button sits inside a hidden one.
			tween.gameObject.SetActive(false);
			list.Add(item, childBtnList);
		}

		// The table is repositioned once, after all main buttons and their sub lists have been
		// added.
		grid.GetComponent<UITable>().repositionNow = true;
	}

	public void SelectTagBtn(GameObject go)
	{
		string[] tmpName = go.name.Split('_');

		// Wrap-content callbacks are detached before any selection change; SubUpdatePackGrid
		// reattaches them through SortPackGridData.
		ResetWrapContent();

		if (tmpName[0].Equals("M", StringComparison.Ordinal))
		{
			SetlastSelectTagBtn(go);

			// Clicking the current main class again, or one already recorded, removes it from
			// haveClickBtn. A different main class is recorded, and the shared sub-button
			// highlight held in au_marketChild reverts to the unselected sprite.
			if (curParentBtnIndex == int.Parse(tmpName[1]))
			{
				haveClickBtn.Remove(go);
			}
			else if (haveClickBtn.Contains(go))
			{
				haveClickBtn.Remove(go);
			}
			else
			{
				haveClickBtn.Add(go);
				curParentBtnIndex = int.Parse(tmpName[1]);

				if (Singleton<MiracleShopData>.Instance.au_marketChild != null)
				{
					var sprite = Singleton<MiracleShopData>.Instance.au_marketChild.GetComponent<UISprite>();
					sprite.spriteName = unSelectBgName;
					Singleton<MiracleShopData>.Instance.au_marketChild = null;
				}
			}

			// A main click resets the sub-class to 0, applies it, then selects the first sub
			// button of the first key whose name contains the class number after its first
			// character. The request is therefore sent by the sub branch: clicking "M_2" ends by
			// selecting list["M_2"][0].
			curParentBtnIndex = int.Parse(tmpName[1]);
			curSubClass = 0;
			SetAuType();
			UpdateMyBouns();

			foreach (var keyValuePair in list)
			{
				if (keyValuePair.Key.name.IndexOf(curParentBtnIndex.ToString()) > 0)
				{
					SelectTagBtn(keyValuePair.Value[0]);
					break;
				}
			}
		}
		else
		{
			// au_marketChild in MiracleShopData holds the highlighted sub button across calls; the
			// old one gets the unselected sprite before the new one gets the selected sprite.
			SetSelectChildBtnState(go);

			if (Singleton<MiracleShopData>.Instance.au_marketChild == null)
			{
				Singleton<MiracleShopData>.Instance.au_marketChild = go;
				var sprite = Singleton<MiracleShopData>.Instance.au_marketChild.GetComponent<UISprite>();
				sprite.spriteName = selectBgName;
			}
			else
			{
				var sprite1 = Singleton<MiracleShopData>.Instance.au_marketChild.GetComponent<UISprite>();
				sprite1.spriteName = unSelectBgName;
				Singleton<MiracleShopData>.Instance.au_marketChild = go;
				var sprite2 = Singleton<MiracleShopData>.Instance.au_marketChild.GetComponent<UISprite>();
				sprite2.spriteName = selectBgName;
			}

			// Scans every main key's sub list for the highlighted button and parses the owning
			// class from the key name "M_<n>"; the result stays -1 if no list holds it.
			var findParentBtn = -1;

			foreach (var key in list.Keys)
			{
				var cc = list[key];

				for (var i = 0; i < cc.Count; i++)
				{
					if (Singleton<MiracleShopData>.Instance.au_marketChild == cc[i])
					{
						findParentBtn = int.Parse(key.name.Split('_')[1]);
						break;
					}
				}

				if (findParentBtn != -1)
				{
					break;
				}
			}

			curParentBtnIndex = findParentBtn;
			// The sub-class comes from the sub button's name "S_<n>", so "S_7" gives 7.
			curSubClass = int.Parse(Singleton<MiracleShopData>.Instance.au_marketChild.name.Split('_')[1]);

			SetAuType();
			UpdateMyBouns();

			// isAuctionOpenFirst makes the next SubUpdatePackGrid reset the scroll panel once; the
			// listing request is sent after the class and sub-class are stored.
			Singleton<MiracleShopData>.Instance.isAuctionOpenFirst = true;
			Singleton<MiracleShopData>.Instance.SendAuctionListReq();
		}
	}

	/// <summary>
	/// Main class 1 selects SOUL and any other value selects ITEM; the sub-class is cast directly,
	/// so it is 0 after a main-button click.
	/// </summary>
	public void SetAuType()
	{
		Singleton<MiracleShopData>.Instance.auctionClass = curParentBtnIndex == 1 ? AuctionClass.SOUL : AuctionClass.ITEM;
		Singleton<MiracleShopData>.Instance.actId = (AuctionActiveType)curSubClass;

		DebugUtil.Log("curParentBtnIndex  " + curParentBtnIndex + " curSubClass " + curSubClass);
		DebugUtil.Log("auctionClass  " + (int)Singleton<MiracleShopData>.Instance.auctionClass + " actId " + (int)Singleton<MiracleShopData>.Instance.actId);
	}

	/// <summary>
	/// The bonus tip, which is the label's grandparent, shows only for the SOUL class with a
	/// positive bonus, and displays that bonus.
	/// </summary>
	public void UpdateMyBouns()
	{
		if (Singleton<MiracleShopData>.Instance.auctionClass == AuctionClass.SOUL &&
		    Singleton<MiracleShopData>.Instance.GetMyBouns() > 0)
		{
			canGetLab.transform.parent.parent.gameObject.SetActive(true);
			canGetLab.text = Singleton<MiracleShopData>.Instance.GetMyBouns().ToString();
		}
		else
		{
			canGetLab.transform.parent.parent.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Reselecting the same sub button only reshows its marker. Otherwise the previous button's
	/// marker is hidden, the new one's marker is shown and its badge cleared, and it becomes
	/// lastSelectChildBtn.
	/// </summary>
	public void SetSelectChildBtnState(GameObject go)
	{
		if (go == lastSelectChildBtn)
		{
			go.transform.Find("GameObject").gameObject.SetActive(true);
			return;
		}

		if(null != lastSelectChildBtn)
		{
			go.transform.Find("GameObject").gameObject.SetActive(false);
		}

		ResetChildBtn(lastSelectChildBtn);

		if (go != null)
		{
			go.transform.Find("GameObject").gameObject.SetActive(true);
			go.transform.FindChild("UI_Tips").gameObject.SetActive(false);
		}

		lastSelectChildBtn = go;
	}

	/// <summary>
	/// When a different main button was selected before, that button loses its highlight and badge,
	/// collapses its tween if the target is visible, runs the Deco animation off and hides the
	/// selected sub marker. The new button is then highlighted with the Deco animation on; passing
	/// null only clears lastSelectTagBtn.
	/// </summary>
	public void SetlastSelectTagBtn(GameObject go)
	{
		if (lastSelectTagBtn != null && lastSelectTagBtn != go)
		{
			lastSelectTagBtn.transform.FindChild("UI_Bright").gameObject.SetActive(false);
			lastSelectTagBtn.transform.FindChild("UI_Tips").gameObject.SetActive(false);
			var uiply = lastSelectTagBtn.gameObject.GetComponent<UIPlayTween>();

			if(uiply.tweenTarget.activeInHierarchy)
			{
				uiply.Play(false);
			}
			
			Singleton<ToolHelper>.Instance.
				UIBtnTweenAnim(lastSelectTagBtn.transform.FindChild("Deco01").gameObject, lastSelectTagBtn.transform.FindChild("Deco02").gameObject, false);

			if (haveClickBtn.Contains(go))
			{
				haveClickBtn.Remove(go);
			}

			if (lastSelectChildBtn != null)
			{
				lastSelectChildBtn.transform.Find("GameObject").gameObject.SetActive(false);
			}

			ResetChildBtn(lastSelectChildBtn);
		}

		lastSelectTagBtn = go;

		if (lastSelectTagBtn != null)
		{
			lastSelectTagBtn.transform.FindChild("UI_Bright").gameObject.SetActive(true);
			lastSelectTagBtn.transform.FindChild("UI_Tips").gameObject.SetActive(false);

			Singleton<ToolHelper>.Instance.
				UIBtnTweenAnim(lastSelectTagBtn.transform.FindChild("Deco01").gameObject, lastSelectTagBtn.transform.FindChild("Deco02").gameObject, true);
		}
	}

	/// <summary>
	/// CurShowType is stored first so the deferred callback reads it. On the first call,
	/// RefreshData and OpenAuctionFirst wait until Init has loaded the prefabs and SubInit has
	/// filled list, which OpenAuctionFirst searches.
	/// </summary>
	public void ShowPanle(int type)
	{
		CurShowType = type;

		if (!haveInit)
		{
			Action callback = delegate
			{
				RefreshData();

				if (CurShowType == 1)
				{
					OpenAuctionFirst();
				}
			};

			Init(callback);
		}
		else
		{
			RefreshData();

			if (CurShowType == 1)
			{
				OpenAuctionFirst();
			}
		}
	}

	public void OpenAuctionFirst()
	{
		// All selection state is cleared and every main button is collapsed before a default is
		// chosen.
		haveClickBtn.Clear();
		lastSelectTagBtn = null;
		ResetChildBtn(lastSelectChildBtn);
		lastSelectChildBtn = null;

		GameObject searchTag = null;
		GameObject searchChild = null;

		foreach (var key in list.Keys)
		{
			// The loop does not break, so the default is the last key in enumeration order whose
			// name contains "1" after its first character, together with that key's first sub
			// button.
			if (key.name.IndexOf("1") > 0)
			{
				searchTag = key;
				searchChild = list[key][0];
			}

			ResetTagBtn(key);
		}

		SetlastSelectTagBtn(searchTag.gameObject);
		SelectTagBtn(searchChild);

		// If the selected sub button is still inside an inactive Tween, that Tween is activated.
		// When its y scale is 0, the "M_1" Item's UIPlayTween under the same main node is played
		// forward.
		if (Singleton<MiracleShopData>.Instance.au_marketChild != null && !Singleton<MiracleShopData>.Instance.au_marketChild.gameObject.activeInHierarchy)
		{
			Singleton<MiracleShopData>.Instance.au_marketChild.transform.parent.gameObject.SetActive(true);

			if (Singleton<MiracleShopData>.Instance.au_marketChild.transform.parent.localScale.y == 0)
			{
				var play = Singleton<MiracleShopData>.Instance.au_marketChild.transform.parent.parent.transform.Find("M_1")
					.GetComponent<UIPlayTween>();

				if(null != play)
				{
					play.Play(true);
				}
			}
		}
	}

	/// <summary>
	/// Returns to the listing view without sending any new request.
	/// </summary>
	public void OnClickCloseSub(GameObject go)
	{
		CurShowType = 1;
		RefreshData();
	}

	/// <summary>
	/// Clears the new-item markers and sends the end-watch request for the listing before the panel
	/// closes.
	/// </summary>
	public void OnClickClose(GameObject go)
	{
		Singleton<MiracleShopData>.Instance.ResetHaveNewItemStr();
		Singleton<MiracleShopData>.Instance.SendEndAuctionListWatchReq();

		MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIVendue);
	}

	/// <summary>
	/// My Vendue restarts at page 1 and redraws from local data. The other button only sets type 3,
	/// resets recordPage to 0 and requests the trade log, without moving any view here.
	/// </summary>
	public void OnClickOperate(GameObject go)
	{
		DebugUtil.Log("OnClickOperate " + go.name);

		if (go.name.Equals("Btn_MyVendue"))
		{
			CurShowType = 2;

			Singleton<MiracleShopData>.Instance.myItemPage = 1;
			RefreshData();
		}
		else
		{
			CurShowType = 3;

			Singleton<MiracleShopData>.Instance.recordPage = 0;
			Singleton<MiracleShopData>.Instance.SendAuctionTradeLogReq();
		}
	}

	/// <summary>
	/// Hides the My Vendue button when the player has no auctions.
	/// </summary>
	public void ControlMyVendueBtnState()
	{
		DebugUtil.Log("ControlMyVendueBtnState " + Singleton<MiracleShopData>.Instance.MyAuctions.Count);
		MyVendueBtn.SetActive(Singleton<MiracleShopData>.Instance.MyAuctions.Count > 0);
	}

	/// <summary>
	/// Values other than 1, 2 and 3 leave every view where it is; only type 2 also rebuilds its
	/// list.
	/// </summary>
	public void RefreshData()
	{
		switch (CurShowType)
		{
			case 1:
				ControlObjShow(ah_MainObj, true);
				ControlObjShow(ah_MyItemsObj, false);
				ControlObjShow(ah_RecordObj, false);
				break;
			case 2:
				ControlObjShow(ah_MainObj, false);
				ControlObjShow(ah_MyItemsObj, true);
				ControlObjShow(ah_RecordObj, false);

				Update_MyItemList();
				break;
			case 3:
				ControlObjShow(ah_MainObj, false);
				ControlObjShow(ah_MyItemsObj, false);
				ControlObjShow(ah_RecordObj, true);
				break;
		}
	}

	/// <summary>
	/// Writes the position only when it differs from the target.
	/// </summary>
	public void ControlObjShow(GameObject obj, bool isShow)
	{
		if (isShow && obj.transform.localPosition != showPos)
		{
			obj.transform.localPosition = showPos;
		}
		else if (!isShow && obj.transform.localPosition != hidePos)
		{
			obj.transform.localPosition = hidePos;
		}
	}

	#region function

	/// <summary>
	/// Refreshes the one pooled row whose entry id matches, using the current AuctionsList. A row
	/// is left unchanged when the id is gone from that list, and only the six pooled rows are
	/// searched.
	/// </summary>
	public void Update_AuctionItemList(ulong itemID)
	{
		for (var i = 0; i < ItemList.Count; i++)
		{
			if (ItemList[i].auEntry.id == itemID)
			{
				var au = Singleton<MiracleShopData>.Instance.AuctionsList.Find(a => a.id == itemID);

				if (au == null)
				{
					break;
				}

				ItemList[i].InitInfo(au);

				break;
			}
		}
	}

	/// <summary>
	/// The row prefab is loaded once and cached. The empty tip and the My Vendue button are updated
	/// at once, without waiting for the load.
	/// </summary>
	public void Update_AuctionItemList()
	{
		if (itemPrefab == null)
		{
			MiracleResourceManager.Instance.LoadUIAssetBundle("UI_VendueItem", MiracleEnumType.TargetType.CELL,
				typeof(GameObject), delegate(UnityEngine.Object asset)
				{
					itemPrefab = asset as GameObject;
					SubUpdatePackGrid();
				});
		}
		else
		{
			SubUpdatePackGrid();
		}

		haveNoItemTipsObj.SetActive(Singleton<MiracleShopData>.Instance.AuctionsList.Count == 0);
		ControlMyVendueBtnState();
	}

	public void SubUpdatePackGrid()
	{
		ResetWrapContent();

		// Six rows are created once, rotated 90 degrees and spaced 90 units apart along x; their
		// number is independent of the entry count.
		if (ItemList.Count == 0)
		{
			for (var i = 0; i < 6; i++)
			{
				var itemGo = NGUITools.AddChild(m_wrapcontent.gameObject, itemPrefab);
				if(null != m_wrapcontent)
				{
					itemGo.name = i.ToString();
					itemGo.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 90f));
					itemGo.transform.localPosition = new Vector3(90 * i, 0f, 0f);
					var item = Singleton<ToolHelper>.Instance.GetComponentNeed<MiralceUIAuctionHouseItem>(itemGo);
					ItemList.Add(item);
				}
				else
				{
					Destroy(itemGo);
				}
			}
		}

		// With fewer than six entries, each entry gets its own row and the rest are hidden: four
		// entries fill rows 0 to 3 at x 0, 90, 180 and 270 and hide rows 4 and 5. Dragging is
		// disabled in that case.
		scrollView.disableDragIfFits = Singleton<MiracleShopData>.Instance.AuctionsList.Count < 6;
		if (Singleton<MiracleShopData>.Instance.AuctionsList.Count < 6)
		{
			for (var i = 0; i < Singleton<MiracleShopData>.Instance.AuctionsList.Count; i++)
			{
				ItemList[i].InitInfo(Singleton<MiracleShopData>.Instance.AuctionsList[i]);

				if(!ItemList[i].gameObject.activeInHierarchy)
				{
					ItemList[i].gameObject.SetActive(true);
				}

				ItemList[i].transform.localPosition = new Vector3(90 * i, 0f, 0f);
				ItemList[i].InitInfo(Singleton<MiracleShopData>.Instance.AuctionsList[i]);
			}

			var subCnt = ItemList.Count - Singleton<MiracleShopData>.Instance.AuctionsList.Count;

			if (subCnt > 0)
			{
				for (var i = Singleton<MiracleShopData>.Instance.AuctionsList.Count;
					i < Singleton<MiracleShopData>.Instance.AuctionsList.Count + subCnt; i++)
				{
					ItemList[i].gameObject.SetActive(false);
				}
			}
		}
		else
		{
			// With six or more entries, the six rows show entries 0 to 5, and the wrap content
			// fills the others while scrolling.
			for (var i = 0; i < ItemList.Count; i++)
			{
				if(!ItemList[i].gameObject.activeInHierarchy)
				{
					ItemList[i].gameObject.SetActive(true);
				}

				ItemList[i].transform.localPosition = new Vector3(90 * i, 0f, 0f);
				ItemList[i].InitInfo(Singleton<MiracleShopData>.Instance.AuctionsList[i]);
			}
		}

		// Only the first response after a sub-category click scrolls the panel back to the start,
		// and it hides the panel when the list is empty.
		if (Singleton<MiracleShopData>.Instance.isAuctionOpenFirst)
		{
			Singleton<MiracleShopData>.Instance.isAuctionOpenFirst = false;
			ResetBagView(Singleton<MiracleShopData>.Instance.AuctionsList.Count != 0);
		}

		// maxIndex is the last entry index, or 0 for zero or one entries; ten entries give real
		// indexes 0 to 9.
		var temp = 0;
		if (Singleton<MiracleShopData>.Instance.AuctionsList.Count > 1)
		{
			temp = Singleton<MiracleShopData>.Instance.AuctionsList.Count - 1;
		}

		SortPackGridData(temp);
	}

	/// <summary>
	/// Clears IsTimeOut after one second; Invoke finds StopTimeOut by its name string, so renaming
	/// that method breaks the call.
	/// </summary>
	public void StartTimeOut()
	{
		Invoke("StopTimeOut", 1f);
	}

	public void StopTimeOut()
	{
		DebugUtil.Log("StopTimeOut");
		Singleton<MiracleShopData>.Instance.IsTimeOut = false;
	}

	#endregion function

	#region wrapcontent

	private UIWrapContent m_wrapcontent;
	public UIScrollView scrollView;
	private UIPanel m_panel;

	/// <summary>
	/// Detaches both the row-refresh callback and the scroll callback.
	/// </summary>
	private void ResetWrapContent()
	{
		if (null != m_wrapcontent)
		{
			m_wrapcontent.onInitializeItem = null;
		}

		scrollView.GetComponent<UIPanel>().onClipMove = null;
	}

	/// <summary>
	/// The index range and UpdateItemInfo are set while the wrap content is disabled. After it is
	/// re-enabled, sorting and wrapping place the rows and fire UpdateItemInfo, and onClipMove
	/// keeps them wrapping as the panel scrolls.
	/// </summary>
	public void SortPackGridData(int max)
	{
		m_wrapcontent.enabled = false;
		m_wrapcontent.minIndex = 0;
		m_wrapcontent.maxIndex = max;
		m_wrapcontent.onInitializeItem = UpdateItemInfo;
		m_wrapcontent.enabled = true;
		m_wrapcontent.SortBasedOnScrollMovement();
		m_wrapcontent.WrapContent();

		scrollView.GetComponent<UIPanel>().onClipMove = OnMove;
	}

	/// <summary>
	/// Rewraps the rows on every clip move while the wrap content is enabled.
	/// </summary>
	virtual protected void OnMove(UIPanel panel)
	{
		if (null != m_wrapcontent && m_wrapcontent.enabled)
			m_wrapcontent.WrapContent();
	}

	/// <summary>
	/// Shows or hides the scroll panel, then zeroes its clip offset and position so the listing
	/// starts at its first entry.
	/// </summary>
	void ResetBagView(bool isSHow)
	{
		if (m_panel.gameObject.activeInHierarchy != isSHow)
			m_panel.gameObject.SetActive(isSHow);

		m_panel.clipOffset = new Vector2(0f, 0f);
		m_panel.transform.localPosition = Vector3.zero;
	}

	/// <param name="wrapIndex">wrap编号</param>
	/// <param name="realIndex">真实编号，从0开始</param>
	public void UpdateItemInfo(GameObject go, int wrapIndex, int realIndex)
	{

		DebugUtil.Log(go.name + " wrapIndex " + wrapIndex + " realIndex " + realIndex + " total " + Singleton<MiracleShopData>.Instance.AuctionsList.Count);
		// Negative real indexes are mirrored, so -3 reads entry 3.
		var relinx = realIndex;
		if (relinx < 0)
			relinx = -relinx;

		// A row outside the pool or an index past the list's end is left unchanged.
		if (ItemList.Count > wrapIndex && Singleton<MiracleShopData>.Instance.AuctionsList.Count > relinx)
		{
			var item = ItemList[wrapIndex];
			item.InitInfo(Singleton<MiracleShopData>.Instance.AuctionsList[relinx]);

			if(!item.gameObject.activeInHierarchy)
			{
				item.gameObject.SetActive(true);
			}
		}

		// A single entry's row is pinned at the origin.
		if (Singleton<MiracleShopData>.Instance.AuctionsList.Count == 1)
		{
			go.transform.localPosition = Vector3.zero;
		}
	}

	#endregion wrapcontent

	#region MyVendue

	/// <summary>
	/// Searches only the current page, whose index i is also the pooled row index, and refreshes
	/// that row from MyAuctions.
	/// </summary>
	public void Update_MyItemList(ulong itemID)
	{
		var curList = Singleton<MiracleShopData>.Instance.GetCurPageMyAuctionList();

		for (var i = 0; i < curList.Count && i < MyItemList.Count; i++)
		{
			if (curList[i].id == itemID)
			{
				var au = Singleton<MiracleShopData>.Instance.MyAuctions.Find(a => a.id == itemID);

				if (au == null)
				{
					break;
				}

				MyItemList[i].InitInfo(au);

				break;
			}
		}
	}

	public void Update_MyItemList()
	{
		// The page is captured before the load and used inside its callback; the prefab is loaded
		// on every call.
		var curList = Singleton<MiracleShopData>.Instance.GetCurPageMyAuctionList();

		MiracleResourceManager.Instance.LoadUIAssetBundle("UI_VendueMyItem", MiracleEnumType.TargetType.CELL, typeof(GameObject),
			delegate(UnityEngine.Object asset)
			{
				itemMyPrefab = asset as GameObject;

				// Existing rows are reused and reactivated; missing ones are created under the
				// grid. With 5 pooled rows and a page of 3, rows 3 and 4 are hidden below.
				for (var i = 0; i < curList.Count; i++)
				{
					if (MyItemList.Count > i && !MyItemList[i].gameObject.activeInHierarchy)
					{
						MyItemList[i].gameObject.SetActive(true);
					}
					
					if(i < MyItemList.Count)
					{
						MyItemList[i].InitInfo(curList[i]);
					}
					else
					{
						var node = MiracleResourceManager.Instance.Instantiate(itemMyPrefab, "UI_VendueMyItem");

						if (null != itemMyGrid)
						{
							node.transform.parent = itemMyGrid.transform;
							node.transform.localScale = Vector3.one;
							node.transform.localPosition = Vector3.zero;
							var iTem = Singleton<ToolHelper>.Instance.GetComponentNeed<MiralceUIAuctionHouseMyItem>(node);
							iTem.InitInfo(curList[i]);
							MyItemList.Add(iTem);
						}
						else
						{
							Destroy(node);
						}
					}
				}

				var sub = MyItemList.Count - curList.Count;

				if(sub > 0)
				{
					for(var i = curList.Count ; i < curList.Count + sub ; i++)
					{
						MyItemList[i].gameObject.SetActive(false);
					}
				}

				// The grid is repositioned immediately and the scroll view reset, so the list
				// starts at its top.
				itemMyGrid.repositionNow = true;
				itemMyGrid.Reposition();
				itemMyGrid.transform.parent.GetComponent<UIScrollView>().ResetPosition();
			});

		// The page label is written at once, before the row load completes.
		myItemPageLab.text = Singleton<MiracleShopData>.Instance.myItemPage.ToString() + "/" +
		                     Singleton<MiracleShopData>.Instance.myItemMaxPage.ToString();
	}

	/// <summary>
	/// Time of the last accepted page click; both page views share it.
	/// </summary>
	private float lasClickTime;

	public void OnClickAddReduceRecordPage(GameObject go)
	{
		// Clicks less than one second after the last accepted click show message 5510 and are
		// ignored without updating the time.
		if(Time.realtimeSinceStartup - lasClickTime < 1)
		{
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5510), true);
			return ;
		}
		
		lasClickTime = Time.realtimeSinceStartup;

		// Sprite01 pages back and the other arrow pages forward, within 1 and the max page. At
		// either bound the click returns silently, but the timestamp is already updated.
		if (CurShowType == 3)
		{
			if (go.name.Equals("Sprite01"))
			{
				if (Singleton<MiracleShopData>.Instance.recordPage > 1)
				{
					Singleton<MiracleShopData>.Instance.recordPage--;
				}
				else
				{
					return;
				}
			}
			else
			{
				if (Singleton<MiracleShopData>.Instance.recordPage < Singleton<MiracleShopData>.Instance.recordMaxPage)
				{
					Singleton<MiracleShopData>.Instance.recordPage++;
				}
				else
				{
					return;
				}
			}

			// The record view asks the server for the new page, while the own-item view redraws
			// from local data.
			Singleton<MiracleShopData>.Instance.SendAuctionTradeLogReq();
		}
		else if (CurShowType == 2)
		{
			if (go.name.Equals("Sprite01"))
			{
				if (Singleton<MiracleShopData>.Instance.myItemPage > 1)
				{
					Singleton<MiracleShopData>.Instance.myItemPage--;
				}
				else
				{
					return;
				}
			}
			else
			{
				if (Singleton<MiracleShopData>.Instance.myItemPage < Singleton<MiracleShopData>.Instance.myItemMaxPage)
				{
					Singleton<MiracleShopData>.Instance.myItemPage++;
				}
				else
				{
					return;
				}
			}

			Update_MyItemList();
		}
	}

	#endregion MyVendue

	#region Record

	/// <summary>
	/// Uses the same pooled pattern as Update_MyItemList on AuctionsLogList: rows are reused,
	/// created as needed, extras hidden and the grid repositioned.
	/// </summary>
	public void Update_RecordItemList()
	{
		MiracleResourceManager.Instance.LoadUIAssetBundle("UI_VendueRecordItem", MiracleEnumType.TargetType.CELL,
			typeof(GameObject), delegate(UnityEngine.Object asset)
			{
				itemRecordPrefab = asset as GameObject;

				for (var i = 0; i < Singleton<MiracleShopData>.Instance.AuctionsLogList.Count; i++)
				{
					if (RecordList.Count > i && !RecordList[i].gameObject.activeInHierarchy)
					{
						RecordList[i].gameObject.SetActive(true);
					}

					if (i < RecordList.Count)
					{
						RecordList[i].InitInfo(Singleton<MiracleShopData>.Instance.AuctionsLogList[i]);
					}
					else
					{
						var go = MiracleResourceManager.Instance.Instantiate(itemRecordPrefab, "UI_VendueRecordItem");

						if (null != itemRecordGrid)
						{
							go.transform.parent = itemRecordGrid.transform;
							go.transform.localScale = Vector3.one;
							go.transform.localPosition = Vector3.zero;
							var iTem = Singleton<ToolHelper>.Instance.GetComponentNeed<MiralceUIAuctionHouseRecordItem>(go);
							iTem.InitInfo(Singleton<MiracleShopData>.Instance.AuctionsLogList[i]);
							RecordList.Add(iTem);
						}
						else
						{
							Destroy(go);
						}
					}
				}


				var sub = RecordList.Count - Singleton<MiracleShopData>.Instance.AuctionsLogList.Count;

				if (sub > 0)
				{
					for (var i = Singleton<MiracleShopData>.Instance.AuctionsLogList.Count;
						i < Singleton<MiracleShopData>.Instance.AuctionsLogList.Count + sub; i++)
					{
						RecordList[i].gameObject.SetActive(false);
					}
				}

				itemRecordGrid.repositionNow = true;
				itemRecordGrid.Reposition();
				itemRecordGrid.transform.parent.GetComponent<UIScrollView>().ResetPosition();
			});

		// The record page label is written at once, before the row load completes.
		recordPageLab.text = Singleton<MiracleShopData>.Instance.recordPage.ToString() + "/" +
		                     Singleton<MiracleShopData>.Instance.recordMaxPage.ToString();
	}

	#endregion Record

	#region Set Price

	private GameObject myPriceObj;
	private UILabel myPriceLab;
	private UILabel itemDesLab;

	/// <summary>
	/// Current bid, the lowest bid allowed and the step used by the plus and minus buttons.
	/// </summary>
	private int myPriceNum;
	private int myPriceMin;
	private int stepPrice;


	private MiraclePressKeyGetValue getKeyValue;

	public void OpenSetPriceMenu(AuctionEntry entry)
	{
		ControlObjShow(myPriceObj, true);
		itemEntry = entry;
		// competeAddPrice is read in ten-thousandths of the current price. A price of 2000 with
		// 500 gives ceil(100) = 100, so the minimum and starting bid is 2100.
		stepPrice = Mathf.CeilToInt((float)entry.competeAddPrice / 10000f * entry.competePrice);
		myPriceMin = entry.competePrice + stepPrice;
		myPriceNum = myPriceMin;

		var itemDes = string.Empty;
		
		// The description uses text 7500 with the item's name and count, and stays empty when the
		// entry has no smpItem.
		if (itemEntry.smpItem != null)
		{
			var info = InfoMgr<ItemInfo>.Instance.GetInfo(entry.smpItem.infoId);

			itemDes = Singleton<MiracleLanguageManager>.Instance.GetText(
				7500, Singleton<MiracleLanguageManager>.Instance.GetText(info.nameID), itemEntry.smpItem.count.ToString());
		}
		itemDesLab.text = itemDes;
		UpdateItemPrice();
	}

	private void UpdateItemPrice()
	{
		myPriceLab.text = myPriceNum.ToString();
	}

	/// <summary>
	/// Hides the dialog and drops the entry.
	/// </summary>
	public void OnClickCloseMyPrice(GameObject go)
	{
		ControlObjShow(myPriceObj, false);
		itemEntry = null;
	}

	/// <summary>
	/// Set by OpenSetPriceMenu and read when the bid is confirmed.
	/// </summary>
	private AuctionEntry itemEntry;
	public void OnClickConfirmMyPrice(GameObject go)
	{
		// Id, current price and bid are stored first, because SendAuctionCompeteReq is called
		// directly or through the exchange box.
		Singleton<MiracleShopData>.Instance.wantAuctionID = itemEntry.id;
		Singleton<MiracleShopData>.Instance.wantComptetPrice = (uint)itemEntry.competePrice;
		Singleton<MiracleShopData>.Instance.secretPrice = (uint)myPriceNum;

		// When cyanite is short, the exchange box opens for the difference (a bid of 2100 with
		// 1500 cyanite asks for 600) with SendAuctionCompeteReq as its action. The dialog stays
		// open, and this check runs before the minimum check.
		if ((long)Singleton<MiracleHero>.Instance.OnLineHeroRole.cyanite < myPriceNum)
		{
			Singleton<MiracleShopData>.Instance.OpenExChangeBox(myPriceNum - (int)(Singleton<MiracleHero>.Instance.OnLineHeroRole.cyanite),
				2, Singleton<MiracleShopData>.Instance.SendAuctionCompeteReq, null);

			return;
		}

		// A bid below the minimum shows message 7504 and sends nothing.
		if(myPriceNum < myPriceMin)
		{
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(7504), true);
			return;
		}

		ControlObjShow(myPriceObj, false);

		Singleton<MiracleShopData>.Instance.SendAuctionCompeteReq();
	}

	#endregion Set Price

	/// <summary>
	/// Raises the bid by one step with no upper bound.
	/// </summary>
	public void OnClickAddPrice(GameObject go)
	{
		myPriceNum += stepPrice;

		UpdateItemPrice();
	}

	public void OnClickReducePrice(GameObject go)
	{
		// Lowers the bid by one step and clamps it at the minimum with message 7504: 2100 minus
		// 100 becomes 2100 again.
		myPriceNum -= stepPrice;

		if (myPriceNum < myPriceMin)
		{
			myPriceNum = myPriceMin;
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(7504), true);
		}

		UpdateItemPrice();
	}

	/// <summary>
	/// The keyboard is created once next to this panel at depth 19 and reused; it starts at the
	/// current bid with an upper bound of 9999999.
	/// </summary>
	public void OpenNumberKeyBoard(GameObject go)
	{
		if (null == getKeyValue)
		{
			MiracleResourceManager.Instance.LoadUIAssetBundle("UINumKeyBoard", MiracleEnumType.TargetType.POPUP,
				typeof(GameObject), (UnityEngine.Object asset) =>
				{
					var prefabItem = asset as GameObject;
					var node = Instantiate(prefabItem) as GameObject;
					node.name = "KeyBoard";
					node.transform.parent = transform.parent.transform;
					node.transform.localScale = Vector3.one;
					node.transform.localPosition = new Vector3(300, 60, 0);
					getKeyValue = node.AddComponent<MiraclePressKeyGetValue>();
					node.GetComponent<UIPanel>().depth = 19;

					getKeyValue.Init(myPriceNum, 9999999, GetKeyPressValue, null);
				});
		}
		else
		{
			getKeyValue.Init(myPriceNum, 9999999, GetKeyPressValue, null);
		}
	}

	public void GetKeyPressValue(int number)
	{
		// Typed values replace the bid without clamping; the minimum is checked only on confirm.
		myPriceNum = number;
		UpdateItemPrice();
	}
}
