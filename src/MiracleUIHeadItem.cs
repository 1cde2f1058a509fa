/*
 * Shows one head-icon cell and works out whether it should be flagged as newly activatable. Init
 * looks up the child widgets by fixed names once; Awake calls it, and SetData and ClearData depend
 * on it having run. SetData fills the icon, quality frame, lock mask, gray or normal atlas and
 * in-use marker from one HeadInfoData. It then shows the tips mask only when three things hold:
 * the icon is not in the hero's active list, its unlock condition is met, and the hero's
 * occupation text is found in occpId. ClearData puts the cell back into a locked, unused state.
 */
using System;
using UnityEngine;
public class MiracleUIHeadItem : MonoBehaviour
{
	public GameObject m_brightSelect;
	public UISprite m_IconHead;
	public UISprite m_HeadQuality;
	public UISprite m_ClockMask;
	public UISprite m_UseSpr;
	public GameObject m_tipsMask;
	public int headInfoID;
	[Header("头像是否已经解锁")]
	public bool isUnlock;
	private Transform myTrans;
	/// <summary>
	/// Guards Init so the child lookups run only once per component.
	/// </summary>
	private bool isInit;
	public void Awake()
	{
		this.Init();
	}
	public void Init()
	{
		if (this.isInit)
		{
			return;
		}
		this.isInit = true;
		this.myTrans = base.transform;
		// The prefab must contain these exact child names, or these lookups fail.
		this.m_brightSelect = this.myTrans.FindChild("Btn_Light").gameObject;
		this.m_IconHead = this.myTrans.FindChild("IconHead").GetComponent<UISprite>();
		this.m_HeadQuality = this.myTrans.FindChild("HeadQuality").GetComponent<UISprite>();
		this.m_ClockMask = this.myTrans.FindChild("ClockMask").GetComponent<UISprite>();
		this.m_UseSpr = this.myTrans.FindChild("UseMask").GetComponent<UISprite>();
		this.m_tipsMask = this.myTrans.FindChild("TipsMask").gameObject;
	}
	public void SetData(MiracleUIHeadPortrait.HeadInfoData headData, int headIconUseID)
	{
		this.m_tipsMask.SetActive(false);
		this.headInfoID = headData.HeadInfo.id;
		this.isUnlock = headData.hasActive;
		this.m_IconHead.spriteName = headData.HeadInfo.HeadIconSprName;
		// Renames the icon GameObject to the head id, so the cell can be found by name.
		this.m_IconHead.name = headData.HeadInfo.id.ToString();
		// Quality above 1 gets a tinted frame from ToolHelper; 0 or 1 resets the frame to white.
		if (headData.HeadInfo.quality > 1)
		{
			Singleton<ToolHelper>.Instance.SetItemStaticQulity(headData.HeadInfo.quality, this.m_HeadQuality, null);
		}
		else
		{
			this.m_HeadQuality.color = Color.white;
		}
		this.m_ClockMask.gameObject.SetActive(!this.isUnlock);
		// The atlas is swapped in both directions, so a reused cell doesn't keep a gray icon after
		// unlocking.
		if (!this.isUnlock)
		{
			this.m_IconHead.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(this.m_IconHead.atlas);
		}
		else
		{
			this.m_IconHead.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(this.m_IconHead.atlas);
		}
		this.m_UseSpr.gameObject.SetActive(headIconUseID == headData.HeadInfo.id);
		bool canActivate = false;
		// Icons that are already active skip the check, so canActivate stays false.
		if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.hasActiveHeadIcons.Contains(headData.HeadInfo.id))
		{
			switch (headData.HeadInfo.unlockType)
			{
				case HeadIconUnlockType.HeadIconUnlockType_None:
				case HeadIconUnlockType.HeadIconUnlockType_Init:
				{
					break;
				}
				case HeadIconUnlockType.HeadIconUnlockType_Item:
				{
					// ActiveItemArgs reads as "itemId#count" pairs split by '|', and one satisfied
					// pair is enough. For "1001#3|1002#1", holding two of 1001 and one of 1002,
					// the first pair fails and the second passes.
					string[] itemPairs = headData.HeadInfo.ActiveItemArgs.Split(new char[]
					{
						'|'
					});
					for (int i = 0; i < itemPairs.Length; i++)
					{
						string[] pair = itemPairs[i].Split(new char[]
						{
							'#'
						});
						if (pair.Length > 0)
						{
							int itemCountByID = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(int.Parse(pair[0]));
							if (itemCountByID >= int.Parse(pair[1]))
							{
								canActivate = true;
								DebugUtil.Log(string.Format("<color=red>道具激活：{0}可激活</color>", headData.HeadInfo.id));
								// Leaves only the for loop; the switch break below still runs.
								break;
							}
						}
					}
					break;
				}
				case HeadIconUnlockType.HeadIconUnlockType_Level:
				{
					// For level and occupation-grade unlocks, ActiveItemArgs must hold a single
					// integer, because int.Parse throws otherwise.
					int needLevel = int.Parse(headData.HeadInfo.ActiveItemArgs);
					if (Singleton<MiracleHero>.Instance.OnLineHeroRole.level >= needLevel)
					{
						canActivate = true;
						DebugUtil.Log(string.Format("<color=red>等级激活：{0}可激活</color>", headData.HeadInfo.id));
					}
					break;
				}
				case HeadIconUnlockType.HeadIconUnlockType_OccpationUpgrade:
				{
					int needGrade = int.Parse(headData.HeadInfo.ActiveItemArgs);
					if (Singleton<MiracleHero>.Instance.OnLineHeroRole.occupationGrade >= needGrade)
					{
						canActivate = true;
						DebugUtil.Log(string.Format("<color=red>转职激活：{0}可激活</color>", headData.HeadInfo.id));
					}
					break;
				}
			}
		}
		// Substring search for the occupation number within occpId's text.
		if (headData.HeadInfo.occpId.IndexOf(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation.ToString()) != -1)
		{
			this.m_tipsMask.SetActive(canActivate);
		}
		else
		{
			this.m_tipsMask.SetActive(false);
		}
	}
	/// <summary>
	/// Leaves the sprite, atlas and tips mask as they are.
	/// </summary>
	public void ClearData()
	{
		this.headInfoID = 0;
		this.isUnlock = false;
		this.m_ClockMask.gameObject.SetActive(true);
		this.m_UseSpr.gameObject.SetActive(false);
	}
	public void OnHeadIconClick(GameObject go)
	{
	}
}
