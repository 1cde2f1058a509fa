/*
 * Shows a popup listing the places an item can come from. A row template is loaded once from an
 * asset bundle and then copied into a grid, one copy for each source id of the item that exists
 * and is unlocked. Init must run before use; Awake and Show both call it. Clicking the background
 * hides the panel. If no row is built, an error tip is shown and the panel hides.
 */
using UnityEngine;
using System;

public class MiracleUISource : MonoBehaviour
{
	public Transform m_bg;
	public Transform Grid;
	/// <summary>
	/// Makes Init run its lookups and attach the click handler only once, whichever of Awake or
	/// Show calls it first.
	/// </summary>
	private bool isInit = false;
	/// <summary>
	/// Row template that is filled on the first load and reused after that; null means it has not
	/// loaded yet.
	/// </summary>
	GameObject miracleUISourceItem = null;
	Transform trans;

	public void Awake()
	{
		Init();
	}

	public void Init()
	{
		if (isInit)
			return;

		isInit = true;

		trans = transform;
		m_bg = trans.FindChild("UI_BG");
		Grid = trans.FindChild("Scroll View/Grid");
		UIEventListener.Get(m_bg.gameObject).onClick = Close;
	}

	public void Show(ItemInfo item, MiracleEnumType.UIType uiTye = MiracleEnumType.UIType.UINone)
	{
		Init();

		if (!gameObject.activeSelf)
			gameObject.SetActive(true);

		ShowOResourceFromList(item, uiTye);
	}

	public void ShowOResourceFromList(ItemInfo item, MiracleEnumType.UIType uiTye)
	{
		if (null == miracleUISourceItem)
		{
			// The list is built inside the callback, so rows appear only after the bundle is
			// delivered.
			MiracleResourceManager.Instance.LoadUIAssetBundle("MiracleUISourceItem", MiracleEnumType.TargetType.TargetType_UIOther, typeof(GameObject),
			bundle =>
			{
				miracleUISourceItem = (GameObject)bundle;
				if (null == miracleUISourceItem.GetComponent<MiracleUISourceItem>())
				{
					miracleUISourceItem.AddComponent<MiracleUISourceItem>();
				}
				InstanceList(item, uiTye);
			});
		}
		else
		{
			InstanceList(item, uiTye);
		}
	}

	public void InstanceList(ItemInfo item, MiracleEnumType.UIType uiTye)
	{
		// Removes rows left from an earlier call before building new ones.
		Singleton<ToolHelper>.Instance.DestroyTransChilds(Grid);

		// shopLinkSource holds integer ids separated by '#', so "3#106" gives two sources;
		// int.Parse throws on a part that is not a number.
		string[] sourceId = item.shopLinkSource.Split('#');
		int notOpenCount = 0;
		gameObject.SetActive(true);
		for (int i = 0; i < sourceId.Length; i++)
		{

			ItemJumpInfo jumpinfo = InfoMgr<ItemJumpInfo>.Instance.GetInfo(int.Parse(sourceId[i]));

			if (jumpinfo == null)
			{
				DebugUtil.Log(string.Format("<color=red>物品产出表不存在id:{0}</color>", item.shopLinkSource));
				notOpenCount++;
				continue;
			}

			// A FuncationPushID of 0 means the source needs no unlock check.
			if (0 != jumpinfo.FuncationPushID && !MiracleFunctionPushManager.Instance.IsFuncPush(jumpinfo.FuncationPushID))
			{
				DebugUtil.Log(jumpinfo.FuncationPushID + "：FuncationPushID Not Open");
				notOpenCount++;
				continue;
			}

			if (Grid != null)
			{
				GameObject tempGo = Instantiate(miracleUISourceItem) as GameObject;
				tempGo.transform.parent = Grid;
				tempGo.transform.localScale = Vector3.one;
				tempGo.transform.localPosition = Vector3.zero;
				MiracleUISourceItem tempItempInfo = tempGo.GetComponent<MiracleUISourceItem>();
				tempItempInfo.SetData(jumpinfo, uiTye);
				tempItempInfo.itemid = item.itemId;
				if (106 == int.Parse(sourceId[i]))
					tempItempInfo.shopLink = item.shopLink;
			}
		}

		// Locked sources and ids missing from the table are both counted here.
		if (notOpenCount == sourceId.Length)
		{
			DebugUtil.Log("<color=red>暂无获取途径</color>");
			SurfaceLanInfo language = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(5606);
			if (language != null)
			{
				MiracleUIManager.Instance.OpenErrorTips(language.cn, true, false);
			}
			gameObject.SetActive(false);
		}

		// Lays out the new rows, then moves the scroll view held by Grid's parent back to its
		// start.
		Grid.GetComponent<UIGrid>().Reposition();
		Grid.parent.GetComponent<UIScrollView>().ResetPosition();

	}

	public void Close(GameObject go = null)
	{
		if (gameObject.activeSelf)
			gameObject.SetActive(false);
	}
}
