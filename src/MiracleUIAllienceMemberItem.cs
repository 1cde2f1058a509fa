/*
 * Shows one alliance member as a row in a list and keeps that row in sync with the shared member
 * data. Init finds the child widgets by path and hooks up the click handlers. InitItem and
 * InitItem1 call Init first if it has not run yet. InitItem fills the labels from the record it is
 * given. InitItem1 looks up the current record again by the stored member's roleId. The local
 * hero's own row gets its own background, no help button and a disabled collider; clicks on other
 * rows go to the alliance member controller or send a caravan help request.
 */
using System;
using UnityEngine;
using Proto;

public class MiracleUIAllienceMemberItem : MonoBehaviour
{
	/// <summary>
	/// Lets InitItem and InitItem1 call Init on first use, so the widgets are found once before any
	/// label is written.
	/// </summary>
	private bool haveInit = false;
	private UILabel nameLab = null;
	private UILabel lvLab = null;
	private UILabel occLab = null;
	private UILabel powerLab = null;
	private UILabel dutyLab = null;
	private UILabel totalContributionLab = null;
	private UILabel lastTimeLab = null;
	private UISprite selectSpr = null;
	private UISprite bgSpr = null;
	[HideInInspector]
	public GuildMemberInfo memberData = null;
	private GameObject helpBtn = null;
	/// <summary>
	/// Parent that SetTweenTarget attaches detail objects under.
	/// </summary>
	private  Transform targetParTrans=null;
	[HideInInspector]
	public UIPlayTween tween=null;
	/// <summary>
	/// Collider on the Item object; NGUI only delivers clicks to enabled colliders, so disabling it
	/// blocks selection and the tween toggle for this row.
	/// </summary>
	public  BoxCollider collder=null;

	private UISprite m_GameObj;
	public void Init()
	{
		Transform selfTransform = this.transform;
		// The Item sprite's alpha is forced back to fully opaque each time Init runs.
		m_GameObj = selfTransform.Find("Item").GetComponent<UISprite>();
		m_GameObj.alpha = 1;
		nameLab = selfTransform.Find("Item/Label_Name").GetComponent<UILabel>();
		lvLab = selfTransform.Find("Item/Label_MemberLevel").GetComponent<UILabel>();
		occLab = selfTransform.Find("Item/Label_AllianceOccupation").GetComponent<UILabel>();
		powerLab = selfTransform.Find("Item/Label_MemberCombat").GetComponent<UILabel>();
		dutyLab = selfTransform.Find("Item/Label_MemberPosition").GetComponent<UILabel>();
		totalContributionLab = selfTransform.Find("Item/Label_Contribution_Total").GetComponent<UILabel>();
		lastTimeLab = selfTransform.Find("Item/Label_Last_Login").GetComponent<UILabel>();
		// A click anywhere on the Item object goes to OnClickSelect.
		UIEventListener.Get(selfTransform.Find("Item").gameObject).onClick = OnClickSelect;
		selectSpr = selfTransform.Find("Item/UI_SelectMask").GetComponent<UISprite>();
		bgSpr = selfTransform.Find("Item/Bg").GetComponent<UISprite>();
		selectSpr.enabled = false;
		helpBtn = selfTransform.Find("Item/BtnSeekHelp").gameObject;
		UIEventListener.Get(helpBtn).onClick = OnClckHelp;
		targetParTrans = selfTransform.Find("Tween/UI_DetailsBG").transform;
		tween = selfTransform.Find("Item").GetComponent<UIPlayTween>();
		collder = tween.gameObject.GetComponent<BoxCollider>();
		// The detail target starts hidden, so each row begins collapsed.
		tween.tweenTarget.gameObject.SetActive(false);
		haveInit = true;
	}

	public void InitItem1(int index)
	{
		if (!haveInit)
		{
			Init();
		}

		// Looks the member up again by roleId in the shared list; if no record is found, nothing
		// below runs and the row keeps its old values.
		GuildMemberInfo data = Singleton<MiracleAllienceData>.Instance.AllienceMemberData.Find((GuildMemberInfo want) => { return want.roleId == this.memberData.roleId; });
		if (data != null)
		{
			memberData = data;
			nameLab.text = Singleton<ToolHelper>.Instance.ConvertByteToString(memberData.name);
			lvLab.text = Singleton<ToolHelper>.Instance.GetCurLvlShowName(memberData.level);
			powerLab.text = memberData.pkPoint.ToString();
			// Looks up the occupation's config row, then turns its nameId into localized text.
			occLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(InfoMgr<OccupationInfo>.Instance.GetInfo(memberData.occupation).nameId);

			GuildPowerInfo info = InfoMgr<GuildPowerInfo>.Instance.GetInfo(memberData.position);
			dutyLab.text =  Singleton<MiracleLanguageManager>.Instance.GetText(info.positionID);
			totalContributionLab.text = memberData.totalContribution.ToString();

			if(memberData.isOnline)
			{
				lastTimeLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(659);
				// Adds one to the shared online counter on every refresh of an online member;
				// nothing here ever lowers it.
				++Singleton<MiracleAllienceData>.Instance.OnLineMembersCount;
			}
			else
			{
				lastTimeLab.text = Singleton<ToolHelper>.Instance.ConverToLocalDateTime(memberData.lastLoginTime);
			}

			if (data.roleId == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
			{
				// The sprite name is only assigned when it differs, which skips a redundant atlas
				// lookup.
				if (!bgSpr.spriteName.Equals("UI_ListBG_Myself"))
				{
					bgSpr.spriteName = "UI_ListBG_Myself";
				}
			}
			else
			{
				if (!bgSpr.spriteName.Equals ("UI_BG_InsideFrame01")) 
				{
					bgSpr.spriteName = "UI_BG_InsideFrame01";
				}
			}

			// The help button appears only for other members whose seekHelpFlag is set; it never
			// appears on your own row.
			helpBtn.SetActive (memberData.roleId == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID ? false : (data.seekHelpFlag));
		}
	}

	public void InitItem(GuildMemberInfo data)
	{
		if (!haveInit)
		{
			Init();
		}
		memberData = data;
		nameLab.text = Singleton<ToolHelper>.Instance.ConvertByteToString(memberData.name);
		lvLab.text = Singleton<ToolHelper>.Instance.GetCurLvlShowName(memberData.level);
		powerLab.text = memberData.pkPoint.ToString();
		occLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(InfoMgr<OccupationInfo>.Instance.GetInfo(memberData.occupation).nameId);

		GuildPowerInfo info = InfoMgr<GuildPowerInfo>.Instance.GetInfo(memberData.position);
		dutyLab.text =  Singleton<MiracleLanguageManager>.Instance.GetText(info.positionID);
		totalContributionLab.text = memberData.totalContribution.ToString();

		if(memberData.isOnline)
		{
			lastTimeLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(659);
			++Singleton<MiracleAllienceData>.Instance.OnLineMembersCount;
		}
		else
		{
			lastTimeLab.text = Singleton<ToolHelper>.Instance.ConverToLocalDateTime(memberData.lastLoginTime);
		}
		helpBtn.SetActive(memberData.roleId==Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID?false:(data.seekHelpFlag));
		
		if (data.roleId == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
		{
			if (!bgSpr.spriteName.Equals("UI_ListBG_Myself"))
			{
				bgSpr.spriteName = "UI_ListBG_Myself";
			}
		}
		else
		{
            if (!bgSpr.spriteName.Equals("UI_BG_InsideFrame01"))
			{
                bgSpr.spriteName = "UI_BG_InsideFrame01";
			}
		}
		// If the details are open, the tween plays in reverse to close them before the row shows
		// new data. The direction is then set back to Toggle so the next click opens them again.
		if (tween.tweenTarget.activeInHierarchy)
		{
			tween.playDirection=AnimationOrTween.Direction.Reverse;
			this.tween.Play(true);
		}
		tween.playDirection = AnimationOrTween.Direction.Toggle;
		// Your own row cannot be clicked, because its collider is turned off.
		if (data.roleId == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
		{
			collder.enabled = false;
		}
		else
		{
			collder.enabled=true;
		}
	}

	public void OnClickSelect(GameObject go)
		{
			// Passes the member, this row's select mask and the row itself to the list controller,
			// which handles the selection.
			Singleton<MiracleAllienceData>.Instance.allienceMember.OnClickSelectAllienceMember(memberData, selectSpr, this);
		}
	public  void SetTweenTarget(GameObject go)
	{
		// Moves the object under the details background, at the parent's origin and at unit scale.
		go.transform.parent=targetParTrans;
		go.transform.localPosition=Vector3.zero;
		go.transform.localScale=Vector3.one;
	}

	public void  OnClckHelp(GameObject go)
	{
		// Checks the clicked object's name and skips your own role before asking for that member's
		// caravan help info.
		if(go.name.Equals(helpBtn.name) &&  memberData.roleId!=Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
		{
			Singleton<MiracleAllienceData>.Instance.SendCaravanHelpLookReq(memberData.roleId);
		}
	}
}
