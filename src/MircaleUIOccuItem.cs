/*
 * Shows one tier of god equipment as two occupation slots side by side, where the second slot uses
 * the occupation id one above the first. InitView fills names, icons and the level lock from a
 * GodEquipInfo, and UpdateStatus or UpdateSingleStatus then fills the star labels. The button
 * handlers highlight a slot and raise m_onclick with that slot's status. Each slot's status id is
 * built as occupation * 100 + classes, so occucation 3 with classes 5 gives slots 305 and 405.
 * InitComponet must run before any other method touches the cached widgets; Awake and the click
 * handlers call it, and its init flag makes repeat calls return at once.
 */
using System.Collections.Generic;
using UnityEngine;

public class MircaleUIOccuItem : MonoBehaviour
{
	private UILabel m_classes;

	private UILabel m_levelTips;

	private GameObject m_btn1;

	private GameObject m_btn2;

	private UISprite m_occupIcon_1;

	private GameObject m_selectBirghtObj_1;

	private UILabel m_occupName_1;

	private UILabel m_starCount_1;

	private GameObject m_starObj_1;

	private UISprite m_occupIcon_2;

	private GameObject m_selectBrightObj_2;

	private UILabel m_occupName_2;

	private UILabel m_starCount_2;

	private GameObject m_starObj_2;

	/// <summary>
	/// Slot statuses start as empty objects so the click handlers can set an id on them before any
	/// status arrives; UpdateStatus and UpdateSingleStatus later replace them with new or pushed
	/// objects.
	/// </summary>
	public Proto.GodEquipStatus m_godEquipStatus_1 = new Proto.GodEquipStatus();

	public Proto.GodEquipStatus m_godEquipStatus_2 = new Proto.GodEquipStatus();

	public GodEquipInfo m_godEquipData;

	private OccupationInfo m_occuData_1;

	private OccupationInfo m_occuData_2;

	/// <summary>
	/// Set once the child lookups are cached; it keeps InitComponet from running twice, which would
	/// also bind the click handlers again.
	/// </summary>
	private bool init;

	/// <summary>
	/// True when the online hero's level reaches the tier's openLevel; InitView sets it, and while
	/// it is false both click handlers return before doing anything.
	/// </summary>
	private bool isOpen;

	/// <summary>
	/// Occupation of the first slot, copied in InitView; both status update methods derive the two
	/// slot ids from it.
	/// </summary>
	private int curOccu;

	public MircaleUIOccuItem.OnClickItem m_onclick;

	public delegate void OnClickItem(Proto.GodEquipStatus data);

	public void Awake()
	{
		this.InitComponet();
	}

	public void Start()
	{
	}

	public void Update()
	{
	}

	public void InitComponet()
	{
		if (this.init)
		{
			return;
		}
		this.init = true;
		Transform transform = base.transform;
		// The child paths are fixed; if a child is missing, FindChild returns null and the
		// following call throws, so renaming the prefab's children needs matching edits here.
		this.m_classes = transform.FindChild("Label_Step").GetComponent<UILabel>();
		this.m_levelTips = transform.FindChild("Label_Tips").GetComponent<UILabel>();
		this.m_btn1 = transform.FindChild("Career1").gameObject;
		this.m_btn2 = transform.FindChild("Career2").gameObject;
		this.m_occupIcon_1 = transform.FindChild("Career1").GetComponent<UISprite>();
		this.m_selectBirghtObj_1 = transform.FindChild("Career1/Sprite/Bright").gameObject;
		this.m_occupName_1 = transform.FindChild("Career1/Label_Career").GetComponent<UILabel>();
		this.m_starCount_1 = transform.FindChild("Career1/Num").GetComponent<UILabel>();
		this.m_starObj_1 = transform.FindChild("Career1/Star").gameObject;
		this.m_occupIcon_2 = transform.FindChild("Career2").GetComponent<UISprite>();
		this.m_selectBrightObj_2 = transform.FindChild("Career2/Sprite/Bright").gameObject;
		this.m_occupName_2 = transform.FindChild("Career2/Label_Career").GetComponent<UILabel>();
		this.m_starCount_2 = transform.FindChild("Career2/Num").GetComponent<UILabel>();
		this.m_starObj_2 = transform.FindChild("Career2/Star").gameObject;
		this.RegisterEvt();
	}

	public void RegisterEvt()
	{
		// Assigning onClick with = replaces any handler already on the listener rather than adding
		// to it.
		UIEventListener.Get(this.m_btn1).onClick = new UIEventListener.VoidDelegate(this.OnClickBtn_1);
		UIEventListener.Get(this.m_btn2).onClick = new UIEventListener.VoidDelegate(this.OnClickBtn_2);
	}

	public void OnClickBtn_1(GameObject obj)
	{
		if (!this.init)
		{
			this.InitComponet();
		}
		if (!this.isOpen)
		{
			return;
		}
		this.m_selectBirghtObj_1.SetActive(true);
		this.m_selectBrightObj_2.SetActive(false);
		if (this.m_godEquipData != null)
		{
			// The id is rebuilt from m_godEquipData on every click, so the status passed out
			// carries the current tier's id even before any status has arrived; its star count is
			// whatever was last stored.
			this.m_godEquipStatus_1.id = this.m_godEquipData.occucation * 100 + this.m_godEquipData.classes;
			if (this.m_onclick != null)
			{
				this.m_onclick(this.m_godEquipStatus_1);
			}
		}
		// Forwarded after the highlight and callback, and also when m_godEquipData is null.
		this.m_btn1.GetComponent<MiracleUIGodEquipItem>().OnItemClick(null);
	}

	public void OnClickBtn_2(GameObject obj)
	{
		if (!this.init)
		{
			this.InitComponet();
		}
		if (!this.isOpen)
		{
			return;
		}
		this.m_selectBirghtObj_1.SetActive(false);
		this.m_selectBrightObj_2.SetActive(true);
		if (this.m_godEquipData != null)
		{
			// Slot two uses the next occupation id, so occucation 3 with classes 5 gives 405.
			this.m_godEquipStatus_2.id = (this.m_godEquipData.occucation + 1) * 100 + this.m_godEquipData.classes;
			if (this.m_onclick != null)
			{
				this.m_onclick(this.m_godEquipStatus_2);
			}
		}
		this.m_btn2.GetComponent<MiracleUIGodEquipItem>().OnItemClick(null);
	}

	public void ResetHightLight()
	{
	}

	public void UnRegisterEvt()
	{
	}

	public void InitView(GodEquipInfo info)
	{
		// The info is stored before the null check, so passing null clears m_godEquipData and
		// leaves every widget as it was.
		this.m_godEquipData = info;
		if (info == null)
		{
			return;
		}
		this.curOccu = info.occucation;
		// The hero's level is compared as uint against openLevel cast to uint.
		this.isOpen = (Singleton<MiracleHero>.Instance.OnLineHeroRole.level >= (uint)info.openLevel);
		this.m_classes.text = Singleton<MiracleLanguageManager>.Instance.GetText(6855, new object[]
		{
			info.classes
		});
		// The level tip is shown only for a locked tier.
		this.m_levelTips.gameObject.SetActive(!this.isOpen);
		// The tip text is filled only when the tip object itself is active, whether or not its
		// parents are shown yet.
		if (this.m_levelTips.gameObject.activeSelf)
		{
			this.m_levelTips.text = Singleton<MiracleLanguageManager>.Instance.GetText(6825, new object[]
			{
				Singleton<ToolHelper>.Instance.GetCurLvlShowName(info.openLevel)
			});
		}
		this.m_occuData_1 = InfoMgr<OccupationInfo>.Instance.GetInfo(info.occucation);
		if (this.m_occuData_1 != null)
		{
			this.m_occupName_1.text = string.Format("{0}", Singleton<MiracleLanguageManager>.Instance.GetText(this.m_occuData_1.nameId, new object[0]));
			this.m_occupIcon_1.spriteName = this.m_occuData_1.occpIcon;
			if (this.isOpen)
			{
				Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIGodEquipItem>(this.m_btn1);
			}
			// Slot two is looked up only when slot one's occupation exists; otherwise m_occuData_2
			// and slot two's widgets keep their earlier values.
			this.m_occuData_2 = InfoMgr<OccupationInfo>.Instance.GetInfo(info.occucation + 1);
			if (this.m_occuData_2 != null)
			{
				this.m_occupName_2.text = string.Format("{0}", Singleton<MiracleLanguageManager>.Instance.GetText(this.m_occuData_2.nameId, new object[0]));
				this.m_occupIcon_2.spriteName = this.m_occuData_2.occpIcon;
				if (this.isOpen)
				{
					Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIGodEquipItem>(this.m_btn2);
				}
			}
		}
		// Both highlights are cleared on every refresh, and names and star widgets are shown only
		// for an open tier; the icons stay visible either way.
		this.m_selectBirghtObj_1.SetActive(false);
		this.m_selectBrightObj_2.SetActive(false);
		this.m_occupName_1.gameObject.SetActive(this.isOpen);
		this.m_starCount_1.gameObject.SetActive(this.isOpen);
		this.m_starObj_1.SetActive(this.isOpen);
		this.m_occupName_2.gameObject.SetActive(this.isOpen);
		this.m_starCount_2.gameObject.SetActive(this.isOpen);
		this.m_starObj_2.SetActive(this.isOpen);
	}

	/// <summary>
	/// Applies one pushed status. The other slot keeps its status, and only the
	/// matching slot's label is redrawn. An id that matches neither slot changes nothing.
	/// </summary>
	public void UpdateSingleStatus(Proto.GodEquipStatus status)
	{
		if (status == null)
		{
			return;
		}
		// curOccu and m_godEquipData come from InitView, so this must be called after it.
		if (status.id == this.curOccu * 100 + this.m_godEquipData.classes)
		{
			this.m_godEquipStatus_1 = status;
			this.m_starCount_1.text = string.Format("{0}/{1}", this.m_godEquipStatus_1.starCount, 30);
		}
		if (status.id == (this.curOccu + 1) * 100 + this.m_godEquipData.classes)
		{
			this.m_godEquipStatus_2 = status;
			this.m_starCount_2.text = string.Format("{0}/{1}", this.m_godEquipStatus_2.starCount, 30);
		}
	}

	public void UpdateStatus(List<Proto.GodEquipStatus> status)
	{
		// A null or empty list gives both slots fresh zero-star statuses with their expected ids,
		// so both labels read 0/30.
		if (status == null || status.Count == 0)
		{
			this.m_godEquipStatus_1 = new Proto.GodEquipStatus();
			this.m_godEquipStatus_1.id = this.curOccu * 100 + this.m_godEquipData.classes;
			this.m_godEquipStatus_1.starCount = 0;
			this.m_godEquipStatus_2 = new Proto.GodEquipStatus();
			this.m_godEquipStatus_2.id = (this.curOccu + 1) * 100 + this.m_godEquipData.classes;
			this.m_godEquipStatus_2.starCount = 0;
		}
		else
		{
			// With one entry, only the matching slot takes it and the other is reset to zero
			// stars; an entry that matches neither id leaves both slots as they were.
			if (status.Count == 1)
			{
				if (status[0].id == this.curOccu * 100 + this.m_godEquipData.classes)
				{
					this.m_godEquipStatus_1 = status[0];
					this.m_godEquipStatus_2 = new Proto.GodEquipStatus();
					this.m_godEquipStatus_2.id = (this.curOccu + 1) * 100 + this.m_godEquipData.classes;
					this.m_godEquipStatus_2.starCount = 0;
				}
				if (status[0].id == (this.curOccu + 1) * 100 + this.m_godEquipData.classes)
				{
					this.m_godEquipStatus_2 = status[0];
					this.m_godEquipStatus_1 = new Proto.GodEquipStatus();
					this.m_godEquipStatus_1.id = this.curOccu * 100 + this.m_godEquipData.classes;
					this.m_godEquipStatus_1.starCount = 0;
				}
			}
			// With two entries, each is assigned by id. A slot left unmatched keeps its previous
			// status, unless that status has id 0, in which case it gets a zero-star status. Lists
			// longer than two change no slot, and only the labels below are redrawn.
			if (status.Count == 2)
			{
				for (int i = 0; i < status.Count; i++)
				{
					if (status[i].id == this.curOccu * 100 + this.m_godEquipData.classes)
					{
						this.m_godEquipStatus_1 = status[i];
					}
					if (status[i].id == (this.curOccu + 1) * 100 + this.m_godEquipData.classes)
					{
						this.m_godEquipStatus_2 = status[i];
					}
				}
				if (this.m_godEquipStatus_1.id == 0)
				{
					this.m_godEquipStatus_1 = new Proto.GodEquipStatus();
					this.m_godEquipStatus_1.id = this.curOccu * 100 + this.m_godEquipData.classes;
					this.m_godEquipStatus_1.starCount = 0;
				}
				if (this.m_godEquipStatus_2.id == 0)
				{
					this.m_godEquipStatus_2 = new Proto.GodEquipStatus();
					this.m_godEquipStatus_2.id = (this.curOccu + 1) * 100 + this.m_godEquipData.classes;
					this.m_godEquipStatus_2.starCount = 0;
				}
			}
		}
		// Both labels are redrawn as 'starCount/30' whichever branch ran.
		this.m_starCount_1.text = string.Format("{0}/{1}", this.m_godEquipStatus_1.starCount, 30);
		this.m_starCount_2.text = string.Format("{0}/{1}", this.m_godEquipStatus_2.starCount, 30);
	}

	public void SetBrightFalse()
	{
		this.m_selectBirghtObj_1.SetActive(false);
		this.m_selectBrightObj_2.SetActive(false);
	}

	public void SetFirstItem()
	{
		// Acts as a click on slot one with no sender; it does nothing while the tier is locked.
		this.OnClickBtn_1(null);
	}
}
