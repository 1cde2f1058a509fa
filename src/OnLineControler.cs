/*
 * Builds the list of monster hunting points whose level band contains the online hero's level,
 * shows the drop items of the last matching entry as icons, and selects the first row
 * automatically. OnEnable drives the flow. ShowOlineMonsterList loads the row prefab once through
 * an asynchronous asset-bundle callback. InstanceList then rebuilds the rows under Grid and fills
 * the IconRoot slots. The static lastSelectObj is shared with OnlineMonsterPointItem, which uses
 * it to move the selection marker between rows.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;



public class OnLineControler : MonoBehaviour
{	
	public Transform Grid;
	public Transform IconRoot;
	public Transform itemDesc;
	
	private bool isInit = false;
	
	/// <summary>
	/// Set by the first controller to wake; later instances leave it pointing at that first one.
	/// </summary>
	public static OnLineControler Instance = null;
	
	/// <summary>
	/// Row whose selection marker (child 3) is shown; written here and by
	/// OnlineMonsterPointItem.OnThisClick.
	/// </summary>
	public static GameObject lastSelectObj = null;
	
	/// <summary>
	/// Prefab is cached after the first load, so later enables skip the bundle load.
	/// </summary>
	private GameObject OnlineMonsterPointItem;
	private Transform trans;
	
    // Use this for initialization
    public void Awake()
	{
		InitComponment();
		if(null == Instance)
		{
			Instance = this;
		}
	}
	
	public void OnEnable()
	{
		MiracleTaskMoveControl.Instance.CloseItemDetial(null);
		ShowOlineMonsterList();
	}
	
	public void InitComponment()
	{
		// The guard makes the child lookups run once, so every public entry point can call this
		// first without repeating them.
		if(isInit)
		{
			return;
		}
		
		trans = transform;
		
		Grid = trans.FindChild("MiddlePanel/LeftMonsterPanel/Grid");
		IconRoot = trans.FindChild("MiddlePanel/Scroll View/IconRoot");
		itemDesc = trans.FindChild("MiddlePanel/ItemDesc");

		lastSelectObj = null;

		isInit = true;
	}
	
	
	public void ShowOlineMonsterList()
	{
		InitComponment();
		if(null == OnlineMonsterPointItem)
		{
			// The callback may run after this call returns; InstanceList runs only once the prefab
			// is stored and carries the OnlineMonsterPointItem component that every row needs.
			MiracleResourceManager.Instance.LoadUIAssetBundle("OnlineMonsterPointItem" , MiracleEnumType.TargetType.UI,typeof(GameObject), (UnityEngine.Object bundle) =>
			{                
				OnlineMonsterPointItem = (GameObject)bundle;
				if(null == OnlineMonsterPointItem.GetComponent<OnlineMonsterPointItem>())
				{
					OnlineMonsterPointItem.AddComponent<OnlineMonsterPointItem>();
				}	
				InstanceList();
			});
		}
		else
		{
			InstanceList();
		}
	}
	
	
	public void InstanceList()
	{		
		InitComponment();

		// i is the 1-based position of the current table entry, so i == dic.Count marks the last
		// entry.
		int i = 1;
		if(null == Grid)
		{
			return;
		}
		if(Grid.transform.childCount > 0)
		{
			// Destroy takes effect only at the end of the frame, so childCount stays fixed and the
			// loop reaches every old row.
			for(int k=0;k<Grid.transform.childCount;k++)
			{
				Destroy(Grid.transform.GetChild(k).gameObject);
			}
		}


		// If no entry matches, this stays four null slots and the icon loop below returns at its
		// first slot, leaving IconRoot as it was.
		string[] strArry = new string[4];
		Dictionary<int ,OnLineHungPointInfo> dic = InfoMgr<OnLineHungPointInfo>.Instance.InfoDic;
		foreach(var v in dic)
		{
			// An entry matches when minLevel <= level <= maxLevel; e.g. level 35 matches a 30..40
			// band.
			if((long)Singleton<MiracleHero>.Instance.OnLineHeroRole.level >= v.Value.minLevel && (long)Singleton<MiracleHero>.Instance.OnLineHeroRole.level <= v.Value.maxLevel)
			{
				GameObject onlineMonsterGo = Instantiate(OnlineMonsterPointItem) as GameObject;;
				onlineMonsterGo.transform.parent = Grid;
				onlineMonsterGo.transform.localScale = Vector3.one;
				onlineMonsterGo.transform.localPosition = Vector3.zero;
				onlineMonsterGo.name = "OnlineMonsterPointItem"+i.ToString();

				string lv = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(800).cn,InfoMgr<MonsterInfo>.Instance.GetInfo(v.Value.monId).level);
				string exp = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(801).cn,v.Value.monExp);

				
				MonsterInfo mon = InfoMgr<MonsterInfo>.Instance.GetInfo(v.Value.monId);
				
				onlineMonsterGo.GetComponent<OnlineMonsterPointItem>().SetData(Singleton<MiracleLanguageManager>.Instance.GetText( mon.nameLanID ),lv,exp,
				                                                               v.Value.wayPoint,v.Value.mapId);
				// Each match overwrites strArry, so the icons show the drops of the last matching
				// entry in dictionary order.
				strArry = v.Value.dropItem.Split('#');
			}
			else if((long)Singleton<MiracleHero>.Instance.OnLineHeroRole.level > v.Value.maxLevel && i == dic.Count)
			{
				GameObject onlineMonsterGo = Instantiate(OnlineMonsterPointItem) as GameObject;;
				onlineMonsterGo.transform.parent = Grid;
				onlineMonsterGo.transform.localScale = Vector3.one;
				onlineMonsterGo.transform.localPosition = Vector3.zero;
				onlineMonsterGo.name = "OnlineMonsterPointItem";
				
				string lv = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(800).cn,InfoMgr<MonsterInfo>.Instance.GetInfo(v.Value.monId).level);
				string exp = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(801).cn,v.Value.monExp);
				
				MonsterInfo mon = InfoMgr<MonsterInfo>.Instance.GetInfo(v.Value.monId);
				onlineMonsterGo.GetComponent<OnlineMonsterPointItem>().SetData(Singleton<MiracleLanguageManager>.Instance.GetText( mon.nameLanID ),lv,exp,
				                                                               v.Value.wayPoint,v.Value.mapId);
				strArry = v.Value.dropItem.Split('#');
			}
			i++;
		}
		
		// StartCoroutine needs an active object; when the panel is inactive, no row is selected.
		if(gameObject.activeInHierarchy)
		{
			StartCoroutine(SetFirstMonster());
		}

		if(strArry.Length == 0)
		{
			return;
		}

		for(int j= 0;j<strArry.Length;j++)
		{
			if(string.IsNullOrEmpty(strArry[j]))
			{
				// Returning here also skips hiding the later slots and the grid reposition, so
				// those slots keep their earlier state.
				return;
			}
			IconRoot.GetChild(j).gameObject.SetActive(true);
			//添加图集及图标
			var itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(int.Parse(strArry[j]));
			Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(itemInfo,IconRoot.GetChild(j).GetChild(0).GetComponent<UISprite>());
			IconRoot.GetChild(j).GetChild(0).GetComponent<UISprite>().spriteName = itemInfo.icon;
			IconRoot.GetChild(j).GetChild(1).GetComponent<UISprite>().color = GetColor( itemInfo.color );
			// The slot name carries the item id that OnItemClick parses back.
			IconRoot.GetChild(j).gameObject.name = strArry[j];	
			UIEventListener.Get(IconRoot.GetChild(j).gameObject).onClick = OnItemClick;

		}
		// IconRoot is treated as five slots; e.g. three drops leave slots 3 and 4 hidden.
		for(int j= strArry.Length;j<5;j++)
		{
			IconRoot.GetChild(j).gameObject.SetActive(false);
		}
		IconRoot.GetComponent<UIGrid>().repositionNow = true;
	}
	
	public IEnumerator SetFirstMonster()
	{	
		// WaitForSeconds resumes no earlier than the next frame, so the rows destroyed in
		// InstanceList are gone and child 0 is a new row.
		yield return new WaitForSeconds(0.02f);
		if(Grid.childCount > 0)
		{
			lastSelectObj = Grid.GetChild(0).gameObject;
			lastSelectObj.transform.GetChild(3).gameObject.SetActive(true);
			lastSelectObj.transform.GetChild(3).GetComponent<UISprite>().enabled = true;
			// lastSelectObj already equals this row, so OnThisClick only pushes its map id and
			// position and returns before touching any marker.
			lastSelectObj.GetComponent<OnlineMonsterPointItem>().OnThisClick(lastSelectObj);
			
			Grid.GetComponent<UIGrid>().Reposition();
		}
	}
	public Color GetColor(int i)
	{
		// Quality values other than 1 to 4 fall back to opaque black.
		Color color = new Color(0f,0f,0f,1f);
		switch (i) 
		{
		case 1:
			color = Color.white;
			break;
		case 2:
			color = Color.green;
			break;
		case 3:
			color = Color.blue;
			break;
		case 4:
			color = new Color(230f/255f, 0, 255/255f,1f);
			break;
		}
		return color;
	}
	
	public void OnItemClick(GameObject go)
	{
		var itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(int.Parse(go.name));
		ShowItemDetails(itemInfo);		

	}
	
	public void ShowItemDetails(ItemInfo itemInfo)
	{
		MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero,(m_BoxInfo) =>
		{
			m_BoxInfo.consumInfoBox.ShowBagConsumInfo(itemInfo,Vector3.zero);
		});
	}
}
