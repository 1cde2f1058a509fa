/*
 * Fills and shows the alliance seek-help panel from the shared CaravanHelpList. ShowOtherHelpMenu
 * runs Init on first use and sets the header from the local hero's member record. It then loads
 * the item prefab asynchronously and builds the list in the load callback. The list reuses pooled
 * items in order, creates new ones only when the pool is too small, hides any leftovers, and then
 * repositions the grid and scroll view. The close button hides the whole panel through the UI
 * manager.
 */
using System.Collections.Generic;
using UnityEngine;
using Proto;
public class MiracleUIAllienceNetRoleSeekHelpControl : MonoBehaviour
{
	private GameObject allienceCaravanObj = null;
	private UIGrid caravanGrid = null;
	private GameObject caravanPrefab = null;
	/// <summary>
	/// Pool of help items; entry i shows CaravanHelpList[i]. Extra entries are hidden, never
	/// destroyed, so the pool only grows.
	/// </summary>
	private List<MiracleUIAllenceCaravanHelpItem> AllienceCaravanList = new List<MiracleUIAllenceCaravanHelpItem>();
	private bool isHaveInit=false;
	private UILabel allienceCaravanPlayerLab=null;
	public void Init()
	{
		isHaveInit=true;
		Transform selfTransform = this.transform;
		allienceCaravanObj = selfTransform.Find("UIAllianceSeekHelp").gameObject;
		caravanGrid = selfTransform.Find ("UIAllianceSeekHelp/SeekHelpContent/SeekHelpList/Grid").GetComponent <UIGrid>();
		UIEventListener.Get (selfTransform.Find ("UIAllianceSeekHelp/SeekHelpContent/Btn_Close").gameObject).onClick = OnClickHidne;
		allienceCaravanPlayerLab = selfTransform.Find ("UIAllianceSeekHelp/SeekHelpBG/BG1/Label_SeekHelpName").GetComponent<UILabel>();
	}

	public void  ShowOtherHelpMenu()
	{
		if(!isHaveInit)
		{
			Init();
		}
		
		// Finds the local hero's own member record; the header uses text 979 with that name, or is
		// blank if the hero is not in the list.
		GuildMemberInfo allienceCaravan = Singleton<MiracleAllienceData>.Instance.AllienceMemberData.Find((GuildMemberInfo want) => 
		    { return want.roleId == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID; });
		if(allienceCaravan!=null)
		{
			allienceCaravanPlayerLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(979,Singleton<ToolHelper>.Instance.ConvertByteToString(allienceCaravan.name));
		}
		else
		{
			allienceCaravanPlayerLab.text=string.Empty;
		}
		// Everything below runs only after the bundle has loaded, so the list stays unchanged
		// until then.
		MiracleResourceManager.Instance.LoadUIAssetBundle("UI_AllenceOtherHelpItem", MiracleEnumType.TargetType.CELL, typeof(GameObject), (asset) =>
		    {
			caravanPrefab = asset as GameObject;
		
			for (int i = 0; i < Singleton<MiracleAllienceData>.Instance.CaravanHelpList.Count; ++i)
			{
				// Re-enables a pooled item that an earlier, shorter list had hidden.
				if (AllienceCaravanList.Count > i && !AllienceCaravanList[i].gameObject.activeInHierarchy)
				{
					AllienceCaravanList[i].gameObject.SetActive(true);
				}
				GuildCaravanTagInfo data = InfoMgr<GuildCaravanTagInfo>.Instance.GetInfo(Singleton<MiracleAllienceData>.Instance.CaravanHelpList[i]);
				
				if (i < AllienceCaravanList.Count)
				{
					AllienceCaravanList[i].Init(data);
				}
				else
				{
					// A new item goes under the grid at unit scale and is named after its help id.
					GameObject go = MiracleResourceManager.Instance.Instantiate(caravanPrefab, "UI_AllenceOtherHelpItem");
					go.transform.parent = caravanGrid.transform;
					go.transform.localScale = Vector3.one;
					go.name =  Singleton<MiracleAllienceData>.Instance.CaravanHelpList[i].ToString();
					MiracleUIAllenceCaravanHelpItem control = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIAllenceCaravanHelpItem>(go);
					control.Init(data);
					AllienceCaravanList.Add(control);
				}
			}	
			// Counts the surplus pooled items; for example, a pool of 5 and a list of 3 give len
			// 2, which hides entries 3 and 4.
			int len = AllienceCaravanList.Count - Singleton<MiracleAllienceData>.Instance.CaravanHelpList.Count;
			if (len > 0)
			{
				for (int i = Singleton<MiracleAllienceData>.Instance.CaravanHelpList.Count; i < Singleton<MiracleAllienceData>.Instance.CaravanHelpList.Count + len; ++i)
				{
					AllienceCaravanList[i].gameObject.SetActive(false);
				}
			}
			// The grid is repositioned after its children are shown or hidden. The scroll view is
			// reset on the grid's parent, which must carry a UIScrollView.
			caravanGrid.repositionNow = true;
			caravanGrid.Reposition();
			caravanGrid.transform.parent.GetComponent<UIScrollView>().ResetPosition();
			
		});
	}

	public void OnClickHidne(GameObject go)
	{
		MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIAllianceSeekHelp);
	}
}
