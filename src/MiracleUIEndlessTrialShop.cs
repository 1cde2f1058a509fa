/*
 * Lists the endless trial shop. At Awake it clones one template cell per id in the shop config and
 * names each cell after its id. On enable, and on each trial data notification, RefreshView
 * matches each cell's id to the server's shop records to show the purchases left. Clicking a cell
 * sends a buy request for that id. Two arrows, updated when the scroll bar changes, show whether
 * the first or last cell is scrolled out of view.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MiracleUIEndlessTrialShop : MonoBehaviour
{
	GameObject go_SkillItem;
	UIGrid grid_Skill;
	UIScrollView scrollView_Skill;
	UIScrollBar scrollBar_Skill;

	List<GameObject> list_Item = new List<GameObject>();
	/// <summary>
	/// Index 0 is the arrow shown while the first cell is out of view. Index 1 is the arrow shown
	/// while the last cell is out of view.
	/// </summary>
	GameObject[] arr_mark = new GameObject[2];

	#region unity自有函数
	public void Awake()
	{
		OnParseComponent();
		// Cells are built once for the component's lifetime rather than on each enable, and
		// OnDestroy removes them.
		CreateItemList();
	}


	public void OnDestroy()
	{
		ClearItemList();
	}

	public void OnEnable()
	{
		RefreshView();
		OnRegisterEvent();
	}

	public void OnDisable()
	{
		OnUnregisterEvent();
	}
	#endregion

	#region 组件解析
	public void OnParseComponent()
	{
		go_SkillItem = transform.FindChild("BG/SkillList/SkillItem").gameObject;
		grid_Skill = transform.FindChild("BG/SkillList/Grid").GetComponent<UIGrid>();

		arr_mark[0] = transform.FindChild("BG/Arrow/Arrow01").gameObject;
		arr_mark[1] = transform.FindChild("BG/Arrow/Arrow02").gameObject;
		for (int i = 0; i < arr_mark.Length; ++i)
		{
			arr_mark[i].gameObject.SetActive(false);
		}
		scrollView_Skill = transform.FindChild("BG/SkillList").GetComponent<UIScrollView>();
		scrollBar_Skill = transform.FindChild("BG/SkillList/UIScrollBar").GetComponent<UIScrollBar>();

		UIEventListener.Get(transform.FindChild("BG/UI_Btn_Close").gameObject).onClick = OnClick_Close;
		EventDelegate.Add(scrollBar_Skill.onChange, OnChange_ScrollBar);
	}
	#endregion

	#region 初始化
	public void OnRegisterEvent()
	{
		MiracleEventCenter.Instance.Register<Proto.CmdActivityInstanceTrainInstanceDataNtf>(OnCmdActivityInstanceTrainInstanceDataNtfEvt);
	}

	public void OnUnregisterEvent()
	{
		MiracleEventCenter.Instance.Unregister<Proto.CmdActivityInstanceTrainInstanceDataNtf>(OnCmdActivityInstanceTrainInstanceDataNtfEvt);
	}
	#endregion

	#region 数据操作
	public void CreateItemList()
	{
		var dic = InfoMgr<EndlessTrialShopInfo>.Instance.InfoDic;
		list_Item.Clear();
		// The template is active only while cloning. Each clone is hidden at once and stays hidden
		// until SetSkillItem finds its config entry.
		go_SkillItem.SetActive(true);
		GameObject go = null;
		// Cell order follows the enumeration order of the config dictionary's keys.
		foreach(int id in dic.Keys)
		{
			go = NGUITools.AddChild(grid_Skill.gameObject, go_SkillItem);
			list_Item.Add(go);
			go.gameObject.SetActive(false);
			go.name = id.ToString();
			UIEventListener.Get(go).onClick = OnClick_BuySkill;
		}
		go_SkillItem.SetActive(false);
		grid_Skill.repositionNow = true;
	}

	public void ClearItemList()
	{
		list_Item.ForEach(x => { if (null != x) GameObject.Destroy(x.gameObject); });
		list_Item.Clear();
	}

	public void RefreshView()
	{
		// Reads the shop list of the cached notification. It is used without a check, so it must
		// be set before the panel is enabled.
		List<Proto.ActivityTrainShopInfo> shopList = Singleton<MiracleInstanceMessage>.Instance.activityInstanceTrainInstanceDataNtf.shopinfo;
		Transform tr = null;
		int id = 0;
		Proto.ActivityTrainShopInfo info = null;

		for (int i = 0; i < list_Item.Count; ++i)
		{
			tr = list_Item[i].transform;
			int.TryParse(tr.name, out id);
			// A config entry with no server record counts as zero purchases.
			info = shopList.Find(x => x.itemid == id);

			SetSkillItem(tr, id, info == null ? 0 : (int)info.count);
		}
		grid_Skill.repositionNow = true;
	}

	public void SetSkillItem(Transform tr, int id, int buyTimes)
	{
		EndlessTrialShopInfo info = InfoMgr<EndlessTrialShopInfo>.Instance.GetInfo(id);
		if (info == null)
		{
			tr.gameObject.SetActive(false);
			return;
		}
		tr.gameObject.SetActive(true);
		tr.FindChild("SkillIcon").GetComponent<UISprite>().spriteName = info.icon;
		// Shows purchases left as the limit minus purchases made. For example, a limit of 3 with 1
		// bought shows "2".
		tr.FindChild("SkillIcon/Num").GetComponent<UILabel>().text = (info.timesLimit - buyTimes).ToString();
		tr.FindChild("Label01").GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetText(info.name);
		tr.FindChild("Label02").GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetText(7225, info.cost);
		tr.FindChild("Label03").GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetText(info.explain);
	}
	#endregion

	#region 事件响应
	public void OnClick_Close(GameObject go)
	{
		this.gameObject.SetActive(false);
	}

	public void OnClick_BuySkill(GameObject go)
	{
		int id = 0;
		int.TryParse(go.name, out id);
		if (id < 0)
			return;
		Singleton<MiracleActivityTrainInstanceMessage>.Instance.SendCmdActivityInstanceTrainShopBuyItemReq(id);
	}

	public void OnChange_ScrollBar()
	{
		if (list_Item.Count <= 0)
		{
			return;
		}
		GameObject first = list_Item[0];
		GameObject last = list_Item[list_Item.Count - 1];
		// Visibility is tested at each cell's transform position against the scroll view's
		// clipping panel.
		bool bFirstVisable = scrollView_Skill.panel.IsVisible(first.transform.position);
		bool bLastVisable = scrollView_Skill.panel.IsVisible(last.transform.position);
		// Each arrow is shown while its end cell is clipped, hinting that more cells lie in that
		// direction.
		arr_mark[0].SetActive(!bFirstVisable);
		arr_mark[1].SetActive(!bLastVisable);
	}

	public void OnCmdActivityInstanceTrainInstanceDataNtfEvt(object sender, Proto.CmdActivityInstanceTrainInstanceDataNtf evt)
	{
		RefreshView();
	}
	#endregion
}
