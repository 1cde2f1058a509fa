/*
 * Runs an instance-selection panel reachable through the static Instance. Awake registers the
 * component and calls the guarded Init, which caches child views and starts an asynchronous load
 * of the team entry prefab. OpenPanel switches between the category list and the single entrance
 * and always hides the trial view. CreateTeamItem makes sure the prefab is loaded, then
 * SubCreateTeamItem rebuilds the grid with one entry per team instance that matches the hero's
 * level. OpenUIEventTrial shows only the trial view.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MiracleInstanceMain : MonoBehaviour
{
	public MiracleInstanceMain()
	{
	}

	public void Awake()
	{
		// isInit is a public field and can arrive already true; when another instance is
		// registered, the flag is cleared so this component still runs its own Init.
		if (MiracleInstanceMain.Instance != null)
		{
			this.isInit = false;
		}
		MiracleInstanceMain.Instance = this;
		// Init returns at once after its first run, so later calls such as the one from
		// OpenUIEventTrial cost nothing.
		this.Init();
	}

	public void OnEnable()
	{
	}

	public void OnDisable()
	{
	}

	public void Start()
	{
		// Start runs after Awake, so btn_Close has already been cached by Init when the handler is
		// attached here.
		UIEventListener.Get(this.btn_Close).onClick = new UIEventListener.VoidDelegate(this.Close);
		UIEventListener.Get(base.transform.FindChild("Instance_MainBG").gameObject).onClick = new UIEventListener.VoidDelegate(this.ItemCloseClick);
	}

	public void Init()
	{
		if (this.isInit)
		{
			return;
		}
		this.isInit = true;
		Transform transform = base.transform;
		this.spt_ChooseInstanceType = transform.FindChild("InstanceCategory").gameObject;
		this.spt_InstanceMain = transform.FindChild("SingleInstance_Entrance").gameObject.GetComponent<MiracleInstanceEnter>();
		this.btn_Close = transform.FindChild("Instance_MainBG/BtnClose").gameObject;
		this.grid = transform.FindChild("InstanceCategory/Panel/InstanceTab").gameObject.GetComponent<UIGrid>();
		// The prefab arrives through a callback, so teaminstanceItem can still be null after Init;
		// CreateTeamItem allows for this.
		MiracleResourceManager.Instance.LoadUIAssetBundle("TeamInstanceItem", MiracleEnumType.TargetType.CELL, typeof(GameObject), delegate(UnityEngine.Object asset)
		{
			this.teaminstanceItem = (asset as GameObject);
		});
		this.m_UIEventTrial = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIClimbTowerInstance>(base.transform.FindChild("UIEvent_Trial").gameObject);
	}

	public void ItemCloseClick(GameObject go)
	{
		MiracleUIItemBoxInfo uiroot = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
		if (uiroot != null)
		{
			uiroot.Close(null);
		}
	}

	public void Close(GameObject go)
	{
		// Closes the item info box, then this panel.
		this.ItemCloseClick(null);
		base.gameObject.SetActive(false);
	}

	public void OpenPanel(bool state)
	{
		// True shows the category list, and false shows the single entrance.
		this.spt_ChooseInstanceType.gameObject.SetActive(state);
		this.spt_InstanceMain.gameObject.SetActive(!state);
		if (this.m_UIEventTrial != null)
		{
			this.m_UIEventTrial.gameObject.SetActive(false);
		}
		this.CreateItem();
	}

	public void CreateItem()
	{
	}

	public void CreateTeamItem()
	{
		// If the prefab has not arrived yet, a new load is requested and the grid is built from
		// its callback; otherwise the grid is built straight away.
		if (this.teaminstanceItem == null)
		{
			MiracleResourceManager instance = MiracleResourceManager.Instance;
			string name = "TeamInstanceItem";
			MiracleEnumType.TargetType resourcceType = MiracleEnumType.TargetType.CELL;
			Type type = typeof(GameObject);
			Action<UnityEngine.Object> finishLoadCallBack = delegate(UnityEngine.Object asset)
			{
				this.teaminstanceItem = (asset as GameObject);
				this.SubCreateTeamItem();
			};
			instance.LoadUIAssetBundle(name, resourcceType, type, finishLoadCallBack);
			return;
		}
		this.SubCreateTeamItem();
	}

	public void SubCreateTeamItem()
	{
		if (this.m_UIEventTrial != null)
		{
			this.m_UIEventTrial.gameObject.SetActive(false);
		}
		// Old entries are removed first so that repeated calls do not stack duplicates in the
		// grid.
		Singleton<ToolHelper>.Instance.DestroyTransChilds(this.grid.transform);
		foreach (TeamInstanceInfo item in InfoMgr<TeamInstanceInfo>.Instance.InfoDic.Values)
		{
			// The level range is inclusive at both ends: lvMin 30 and lvMax 50 show the entry for
			// hero levels 30 through 50.
			if (item.lvMin <= Singleton<MiracleHero>.Instance.OnLineHeroRole.level && item.lvMax >= Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
			{
				GameObject gameObject = MiracleResourceManager.Instance.Instantiate(this.teaminstanceItem, "TeamInstanceItem");
				MiracleTeamInstanceItem componentNeed = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleTeamInstanceItem>(gameObject);
				componentNeed.transform.parent = this.grid.transform;
				componentNeed.transform.localPosition = Vector3.zero;
				componentNeed.transform.localScale = Vector3.one;
				// The id is set first so the calls that follow run with this entry's id.
				componentNeed.id = item.id;
				componentNeed.ShowInfo();
				componentNeed.ShowTimes();
				componentNeed.StartTime();
			}
		}
	}

	public void OpenUIEventTrial()
	{
		this.Init();
		this.spt_ChooseInstanceType.gameObject.SetActive(false);
		this.spt_InstanceMain.gameObject.SetActive(false);
		this.m_UIEventTrial.gameObject.SetActive(true);
	}

	/// <summary>
	/// Every Awake overwrites this, so the most recently woken panel is the one that is referenced.
	/// </summary>
	public static MiracleInstanceMain Instance;

	public GameObject spt_ChooseInstanceType;

	public MiracleInstanceEnter spt_InstanceMain;

	public MiracleUIClimbTowerInstance m_UIEventTrial;

	public GameObject btn_Close;

	private GameObject teaminstanceItem;

	private UIGrid grid;

	public List<int> instanceID = new List<int>();

	public List<int> filerInstanceInfoIdList = new List<int>
	{
		2
	};

	[HideInInspector]
	public List<MiracleInstanceItem> itemlist = new List<MiracleInstanceItem>();

	public bool isInit;
}
