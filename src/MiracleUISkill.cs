/*
 * Drives the HUD skill panel. It caches one attack button and four skill buttons, each with an
 * icon, plus four lock overlays. It binds each skill button to a skill ID and cooldown, taken from
 * the online hero's skill list or from the occupation's defaults, and forwards presses and clicks
 * to the main character's skill controller. InitComponent must run before any other member,
 * because all of them index the cached lists. The button index doubles as the slot in the
 * controller's skillCastLastTime, which TriggerSkill writes and ContinueMask reads back. Update
 * drives the held normal attack and the transformer progress ring every frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MiracleUISkill :MonoBehaviour
{
	private void Awake()
	{
		InitComponent();
	}

	/// <summary>
	/// Index 0 of skillBtns and skillIcons is the common attack button, and indices 1 to 4 are
	/// UI_Skill_Btn01 to 04. skillLockObjs holds only four entries, so a skill button's lock is at
	/// its button index minus one. The init flag makes later calls return at once.
	/// </summary>
	public void InitComponent()
	{
		if (init) return;

		// Clear before adding so the lists hold only the entries found below.
		skillBtns.Clear();
		var parent = transform;
		skillBtns.Add(parent.FindChild("Skill01").gameObject);
		// Builds the names UI_Skill_Btn01 to UI_Skill_Btn04; for example, i = 0 gives
		// "UI_Skill_Btn0" + "1".
		for (int i = 0; i < 4; ++i)
		{
			skillBtns.Add(parent.FindChild("UI_Skill_Btn0" + (i+1).ToString()).gameObject);
		}

		skillIcons.Clear();
		skillIcons.Add(parent.FindChild("Skill01/commonAtkBtn").GetComponent<UISprite>());
		for (int i = 0; i < 4; ++i)
		{
			skillIcons.Add(parent.FindChild("UI_Skill_Btn0" + (i + 1).ToString() + "/spr_target").GetComponent<UISprite>());
		}

		skillLockObjs.Clear();
		for (int i = 0; i < 4; ++i)
		{
			var mygo = parent.FindChild("UI_Skill_Btn0" + (i + 1).ToString() + "/Sprite").gameObject;
			// Lock overlays start shown and stay so until RegisterSkillEvt or UpdataShow hides
			// them.
			mygo.SetActive(true);
			skillLockObjs.Add(mygo);
		}
		SkillChangeGo = parent.Find("UI_Skill_Chang").gameObject;
		UIEventListener.Get(SkillChangeGo).onClick = SkillChangeGo_Event;
		SkillChangeProgress = parent.Find("UI_Skill_Chang/Sprite_ChangBg/Sprite_ChangIcon/Sprite_ChangIconNum").GetComponent<UISprite>();
		SkillChangeEffectGo = parent.Find("UI_Skill_Chang/Sprite_ChangBg/Sprite_ChangIcon/Sprite_ChangIconNum/Skill_ChangeEffect").gameObject;
		// The ready effect stays hidden until UpdateTransformerBtn sees full anger.
		SkillChangeEffectGo.SetActive(false);
		init = true;
	}

	public void Start()
	{
		// On map 322, a button is shown only if the hero's skillList contains its bound skill ID.
		// On other maps, visibility follows the Skill_01 to Skill_04 function-push flags. The
		// attack button at index 0 is left as is in both cases.
		if (MiracleGameManager.Instance.MapInfo.ID == 322)
		{
			for (int i = 1; i < skillBtns.Count; i++)
			{
				var skillBtnInfo = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUISkillBtnInfo>(skillBtns[i]);
				if (skillBtnInfo != null)
				{
					skillBtns[i].SetActive(Singleton<MiracleHero>.Instance.OnLineHeroRole.skillList.Contains(skillBtnInfo.skillID));
				}
			}
		}
		else
		{
			skillBtns[1].SetActive(MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Skill_01));
			skillBtns[2].SetActive(MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Skill_02));
			skillBtns[3].SetActive(MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Skill_03));
			skillBtns[4].SetActive(MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Skill_04));
		}
	}

	public void OnEnable()
	{
		// Unregistering first keeps the handler from being registered twice when the panel is
		// enabled again.
		MiracleEventCenter.Instance.Unregister<MiracleSkillBindBtnEvent>(BindSkillEvt);
		MiracleEventCenter.Instance.Register<MiracleSkillBindBtnEvent>(BindSkillEvt);
		RegisterSkillEvt();
		// Restores each button's cooldown mask from the controller's last cast times, so cooldowns
		// carry on across a hide and show.
		ContinueMask();
		UpdateTransformerBtn();
	}

	public void OnDisable()
	{
		MiracleEventCenter.Instance.Unregister<MiracleSkillBindBtnEvent>(BindSkillEvt);
		// Switches off each "particle" child made by SubCreateParticle; CreateParticle turns it
		// back on later instead of making a new one.
		for (int i = 0; i < skillBtns.Count; ++i)
		{
			if (skillBtns[i].transform.Find ("particle") != null) {
				skillBtns[i].transform.Find ("particle").gameObject.SetActive (false);
			}
		}
	}

	public void BindSkillEvt(object o, MiracleSkillBindBtnEvent evt)
	{
		RegisterSkillEvt();

		// On map 322, button visibility depends on the skill list, so it is refreshed after each
		// rebind.
		if (MiracleGameManager.Instance.MapInfo.ID == 322)
		{
			UpdataShow();
		}
	}

	public void SetTransformPostion()
	{
		// Integer screen maths places the panel near the bottom-right; for example, at 1280x720 it
		// gives (540, -260, 0).
		transform.localPosition = new Vector3(Screen.width / 2 - 100, -Screen.height / 2 + 100, 0);
	}

	/// <summary>
	/// Buttons 1 to 4 fire TriggerSkill on click, while button 0 uses press and release so Update
	/// can repeat the normal attack while it is held. After that, the attack icon is set from the
	/// occupation, and skills are bound from the occupation defaults or from the hero's skillList.
	/// </summary>
	public void RegisterSkillEvt()
	{
		if (Singleton<MiracleHero>.Instance.OnLineHeroRole == null)
			return;

		var skills = Singleton<MiracleHero>.Instance.OnLineHeroRole.skills.Keys;
		for (int i = 0; i < skillBtns.Count; i++)
		{
			if (i != 0)
			{
				UIEventListener.Get(skillBtns[i]).onClick = TriggerSkill;
			}
		}
		UIEventListener.Get(skillBtns[0]).onPress = this.OnPressAttackBtn;

		OccupationInfo info = InfoMgr<OccupationInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
		if (info != null)
		{
			skillIcons[0].spriteName = info.baseSkillIcom[0];
			skillIcons[0].MarkAsChanged();
		}


		var skillList = Singleton<MiracleHero>.Instance.OnLineHeroRole.skillList;

		int groupIndex = Singleton<MiracleHero>.Instance.OnLineHeroRole.group;
		// With an empty skill list, only group 0 falls back to the occupation's skill table; other
		// groups bind nothing.
		if (Singleton<MiracleHero>.Instance.OnLineHeroRole.IsSkillListEmpty)
		{
			if (groupIndex == 0)
			{
				int radioOfBtnIndexToSkillLoacal = 1;
				if (Singleton<MiracleSkillLogic>.Instance.PrefessiontoSkillInfoListsDic.ContainsKey(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation))
				{
					List<SkillInfo> list = Singleton<MiracleSkillLogic>.Instance.PrefessiontoSkillInfoListsDic[Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation];
					//将集合进行排序。
					list.Sort((SkillInfo s1, SkillInfo s2) =>
					{
						return s1.ShowNum - s2.ShowNum;
					});
					for (int i = 0; i < list.Count; i++)
					{
						int skillId = list[i].skillId;
						// The counter starts at 1 and is post-incremented, so afterwards counter-1
						// is the icon index and counter-2 the lock index. For the first skill: it
						// binds skillBtns[1], the counter becomes 2, and the code uses icon 1 and
						// lock 0.
						BindSkillToBtn(skillBtns[radioOfBtnIndexToSkillLoacal++], skillId, list[i].coldtime);
						// The icon key is skillId*1000+1; for example, skill 205 looks up 205001.
						int mySkillStrongId = skillId * 1000 + 1;

						SkillStrongInfo skillStrongInfo = InfoMgr<SkillStrongInfo>.Instance.GetInfo(mySkillStrongId);
						if (skillStrongInfo != null)
						{
							skillIcons[radioOfBtnIndexToSkillLoacal-1].spriteName = skillStrongInfo.skillIcon;
							skillIcons[radioOfBtnIndexToSkillLoacal-1].MarkAsChanged();
						}
						// A skill unlocks once the hero's level reaches openLev.
						if (list[i].openLev <= (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
						{
							//去锁
							skillLockObjs[radioOfBtnIndexToSkillLoacal - 2].SetActive(false);
						}
						else {
							skillLockObjs[radioOfBtnIndexToSkillLoacal - 2].SetActive(true);
						}
						// Once button 4 is bound, the counter is 5 and any further entries are
						// ignored. With fewer than four entries, the remaining buttons keep their
						// earlier binding and lock state.
						if (radioOfBtnIndexToSkillLoacal == 5)//按钮只有5个（1个基础技能，4个战斗技能）
							break;
					}
				}
			}
		}
		else
		{
			// Group 0 reads skillList entries 0 to 3 and group 1 reads entries 4 to 7; any other
			// group uses 0. For example, group 1 with six entries binds entries 4 and 5 to buttons
			// 1 and 2 and skips buttons 3 and 4.
			int starti = 0;
			if (groupIndex == 0)
			{
				starti = 0;
			}
			else if (groupIndex == 1)
			{
				starti = 4;
			}

			for (int i = 0; i < 4; i++)
			{
				if (i + starti < skillList.Count)
				{

					int skillId = skillList[i + starti];
					SkillInfo info1 = InfoMgr<SkillInfo>.Instance.GetInfo(skillId);
					// A skill with no SkillInfo leaves its button's earlier binding, icon and lock
					// unchanged.
					if (info1 == null) continue;
					
					BindSkillToBtn(skillBtns[i + 1], skillId, info1.coldtime);

					int mySkillStrongId = skillId * 1000 + 1;

					SkillStrongInfo skillStrongInfo = InfoMgr<SkillStrongInfo>.Instance.GetInfo(mySkillStrongId);

					if (skillStrongInfo != null)
					{
						skillIcons[i+1].spriteName = skillStrongInfo.skillIcon;
						skillIcons[i+1].MarkAsChanged();
					}
					// In this branch the lock is hidden without any level check.
					skillLockObjs[i].SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// Stores the skill ID and turns the cooldown from milliseconds into seconds; the float cast
	/// comes before the division, so 1500 gives 1.5 rather than 1.
	/// </summary>
	public void BindSkillToBtn(GameObject go, int sid, int coldtime)
	{
		MiracleUISkillBtnInfo skillBtnInfo = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUISkillBtnInfo>(go);
		skillBtnInfo.skillID = sid;
		skillBtnInfo.totalTime = (float)coldtime / 1000;
	}

	/// <summary>
	/// isAttackBtnPressed drops repeated reports of the same state, and isPressAtkBtn is the flag
	/// Update polls. The state is recorded before the dead and mounted early returns, so a later
	/// release is still handled.
	/// </summary>
	public void OnPressAttackBtn(GameObject go, bool press)
	{
		if (this.isAttackBtnPressed != press)
		{
			this.isAttackBtnPressed = press;
			if (press)
			{
				if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroDie) return;
				if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Mount)
				{
					MiracleGameManager.Instance.OnMount(false);
					return;
				}
                // Pressing attack ends Pandora hang mode and stops the Pandora controller.
                if (MiracleGameManager.Instance.GameUI.IsPandoraHang())
                {
                    MiracleGameManager.Instance.GameUI.PandoraHang(false);
                    MiraclePandoraControlManager.Instance.StopPandora();
                }
				this.isPressAtkBtn = true;
			}
			else
			{
				this.isPressAtkBtn = false;
				if (MiracleUIManager.Instance.isMainPanel || (null != MiracleGameManager.Instance.GameUI && null != MiracleGameManager.Instance.GameUI.ImprisonedIsland))
				{
					if (MiracleTaskManager.Instance.MainMenu != null && MiracleTaskManager.Instance.MainMenu.gameObject.activeSelf)
					{
						return;
					}
					// The release plays the normal-attack effect unless the task main menu is
					// open.
					CreateParticle (true,go);
				}
			}
		}

	}

	/// <summary>
	/// Update lowers the click throttle and, while the attack button is held, calls
	/// CastNormalAttack each frame or dismounts from the horse. It returns early for a missing or
	/// dead hero, which also skips the transformer refresh.
	/// </summary>
	void Update()
	{
		// The countdown stops once the value goes negative; for example, 0.5 in 0.016 steps ends
		// near -0.012 and stays there.
		if(commonClickCD >= 0)
		{
			commonClickCD -= Time.deltaTime;
		}

		if (Singleton<MiracleHero>.Instance.OnLineHeroRole == null)
			return;
		if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroDie) return;
		if (isPressAtkBtn)
		{
			// The animator and skill controller are fetched from the game manager the first time
			// they are needed.
			if (null == anim)
			{
				anim =  MiracleGameManager.Instance.MainPlayerAnimatorController;
				skillController = MiracleGameManager.Instance.MainCharacterSkillController;
			}
			if (anim.IsHorseOn())
			{
				MiracleGameManager.Instance.MainPlayerHorseController.DownHorse();
				return;
			}

			if (null != skillController)
			{
				skillController.CastNormalAttack();
			}
		}
		UpdateTransformerInfo();
	}

	/// <summary>
	/// Checks run in a fixed order: click throttle, hero, mount, a one-second wait after Mounttime,
	/// hard state, horse, controller permission, disabled attack, skill info, silence, mana and
	/// then cooldown. The 0.5 s throttle starts before the later checks, so a rejected click still
	/// blocks the next 0.5 s.
	/// </summary>
	public void TriggerSkill(GameObject go)
	{
		if(commonClickCD > 0)
		{
			return;
		}
		commonClickCD = 0.5f;
		if (Singleton<MiracleHero>.Instance.OnLineHeroRole == null)
			return;
		if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroDie) return;

		if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Mount)
		{
			MiracleGameManager.Instance.OnMount(false);
			return;
		}

		// Clicks within one second after Mounttime, measured in realtimeSinceStartup, are ignored.
		if(Time.realtimeSinceStartup < (MiracleGameManager.Instance.Mounttime +1))
		{
			return;
		}
		if (null == anim)
		{
			anim =  MiracleGameManager.Instance.MainPlayerAnimatorController;
			skillController = MiracleGameManager.Instance.MainCharacterSkillController;
		}

		if (this.anim.IsInHardOn())
			return;

		if (anim.IsHorseOn())
		{
			MiracleGameManager.Instance.MainPlayerHorseController.DownHorse();
			return;
		}


		if (!this.skillController.isAllowCastSkill)
			return;


		if (this.anim.DisableAttack)
		{
			return;
		}


		MiracleUISkillBtnInfo skillBtnInfo = go.GetComponent<MiracleUISkillBtnInfo>();
		SkillInfo skillInfo = InfoMgr<SkillInfo>.Instance.GetInfo(skillBtnInfo.skillID);

		if (skillInfo == null)
		{
			DebugUtil.LogError("还未获得技能");
			return;
		}

		// Silence blocks only skills with skillType 1.
		if (this.anim.Silient && skillInfo.skillType == 1)
		{
			return;
		}

		float coldTime = skillInfo.coldtime / 1000f;
		// With the hero's clear flag set, the cooldown becomes zero.
		if (Singleton<MiracleHero>.Instance.OnLineHeroRole.clear)
		{
			coldTime = 0;
		}
		int instance = -1;
		// The button index picks the slot in skillCastLastTime. If the clicked object is not in
		// the list, a button with the same name is used, and the last match wins.
		instance = this.skillBtns.IndexOf(go);
		if (instance < 0)
		{
			foreach(GameObject ob in this.skillBtns)
			{
				if (ob.transform.name == go.name)
				{
					instance = this.skillBtns.IndexOf(ob);
				}
			}
		}
		float skillLastTime = this.skillController.skillCastLastTime[instance];
		if (Singleton<MiracleHero>.Instance.OnLineHeroRole.curMp < skillInfo.costMana)
		{
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90000705), true, false);
			return;
		}

		// The skill casts when the cooldown has passed or the slot was never used (0). For
		// example, with a 3 s cooldown, a cast at 10.0 and the time now 12.5, the 2.5 s gap is too
		// short and nothing casts. The effect and Pandora steps below still run in that case.
		if (Time.realtimeSinceStartup - skillLastTime >= coldTime || skillLastTime == 0f)
		{
			// The cast time is stored before CastSkill so ContinueMask can rebuild the mask later.
			this.skillController.skillCastLastTime[instance] = Time.realtimeSinceStartup;
			skillBtnInfo.CountDownTime(coldTime, skillInfo.costMana);
            this.skillController.CastSkill(skillInfo);
		}

		if (MiracleUIManager.Instance.isMainPanel || (null != MiracleGameManager.Instance.GameUI && null != MiracleGameManager.Instance.GameUI.ImprisonedIsland))
		{
			if (MiracleTaskManager.Instance.MainMenu != null && MiracleTaskManager.Instance.MainMenu.gameObject.activeSelf)
			{
				// Returning here while the main menu is open also skips the Pandora cancel below.
				return;
			}
			CreateParticle(false, go);
		}

		if (MiracleGameManager.Instance.GameUI.IsPandoraHang())
		{
			MiracleGameManager.Instance.GameUI.PandoraHang(false);
			MiraclePandoraControlManager.Instance.StopPandora();
		}
	}

	/// <summary>
	/// An existing "particle" child is turned off and on again to restart it. Otherwise the code
	/// loads Fx_UI_skill_01 for the normal attack or Fx_UI_skill_03 for a skill, and the load
	/// callback builds it under the button.
	/// </summary>
	public void CreateParticle(bool isnormalattack,GameObject go)
	{
		var Tr = go.transform.Find ("particle");
		if (Tr != null) {
			Tr.gameObject.SetActive (false);
			Tr.gameObject.SetActive (true);
			return;
		} else {

			UnityEngine.Object particle = null;
			if (isnormalattack) {
				MiracleResourceManager.Instance.LoadAssetBundle ("UI_effect/Fx_UI_skill/Fx_UI_skill_01", MiracleEnumType.TargetType.RESOURCE, typeof(GameObject), (Action<UnityEngine.Object>)delegate(UnityEngine.Object asset) {
					particle = (GameObject)asset;
					SubCreateParticle (particle, go);
				});
			}else{
				MiracleResourceManager.Instance.LoadAssetBundle ("UI_effect/Fx_UI_skill/Fx_UI_skill_03", MiracleEnumType.TargetType.RESOURCE, typeof(GameObject), (Action<UnityEngine.Object>)delegate(UnityEngine.Object asset) {
					particle = (GameObject)asset;
					SubCreateParticle (particle, go);
				});
			}

		}
	}

	public void SubCreateParticle(UnityEngine.Object particle,GameObject go)
	{
		var temgo = UnityEngine.Object.Instantiate ((particle as GameObject),Vector3.zero,Quaternion.identity) as GameObject;
		temgo.transform.parent = go.transform;
		// The name "particle" is what CreateParticle and OnDisable look up.
		temgo.transform.name = "particle";
		temgo.transform.localScale = Vector3.one;
		temgo.transform.localPosition = Vector3.zero;
		temgo.transform.localEulerAngles = Vector3.zero;
		// Layer 5 is Unity's built-in UI layer. Queue 3500 is above the standard Transparent queue
		// of 3000. Only direct children are changed, and editing sharedMaterial affects every
		// object that uses that material.
		temgo.layer = 5;
		for (int i = 0; i < temgo.transform.childCount; i++) {
			temgo.transform.GetChild (i).gameObject.layer = 5;
			if (temgo.transform.GetChild (i).GetComponent<MeshRenderer> () != null) {
				temgo.transform.GetChild (i).GetComponent<MeshRenderer> ().sharedMaterial.renderQueue = 3500;
			}
			if (temgo.transform.GetChild (i).GetComponent<ParticleSystem> () != null && temgo.transform.GetChild (i).GetComponent<ParticleSystem> ().renderer.sharedMaterial != null) {
				temgo.transform.GetChild (i).GetComponent<ParticleSystem> ().renderer.sharedMaterial.renderQueue = 3500;
			}
		}
	}

	/// <summary>
	/// Needs the player to exist. skillCastLastTime must have at least as many slots as skillBtns,
	/// using the same indices TriggerSkill writes.
	/// </summary>
	public void ContinueMask()
	{
		if (null == MiracleGameManager.Instance.m_player)
		{
			return;
		}
		if (null == skillController)
		{
			skillController = MiracleGameManager.Instance.MainCharacterSkillController;
		}
		for (int i = 0; i < skillBtns.Count; i++)
		{
			MiracleUISkillBtnInfo skillBtnInfo = skillBtns[i].GetComponent<MiracleUISkillBtnInfo>();
			if (null != skillBtnInfo)
			{
				skillBtnInfo.SetLeftTime(skillController.skillCastLastTime[i]);
			}
		}
	}

	/// <summary>
	/// Resets each button's mask collider state; it expects every button to have a
	/// MiracleUISkillBtnInfo.
	/// </summary>
	public void CloseMaskDown()
	{
		for (int i = 0; i < skillBtns.Count; i++)
		{
			MiracleUISkillBtnInfo skillBtnInfo = skillBtns[i].GetComponent<MiracleUISkillBtnInfo>();
			skillBtnInfo.ResetMaskCollderState();
		}
	}

	/// <summary>
	/// On map 322, button i is shown when skillList[i-1] has SkillInfo. Elsewhere, k = 0 refreshes
	/// all four flags, 140 to 143 refresh only buttons 1 to 4 in that order, and any other k
	/// refreshes none. All lock overlays are then hidden.
	/// </summary>
	public void UpdataShow(int k = 0)
	{
		InitComponent();
		if (MiracleGameManager.Instance.MapInfo.ID == 322)
		{
			for (int i = 1; i < skillBtns.Count; i++)
			{
				var list = Singleton<MiracleHero>.Instance.OnLineHeroRole.skillList;
				// Reads skillList entries 0 to 3, so the list needs at least four entries here.
				var skillInfo = InfoMgr<SkillInfo>.Instance.GetInfo(list[i-1]);
				skillBtns[i].SetActive(skillInfo != null);
			}
		}
		else
		{
			if (k == 0)
			{
				skillBtns[1].SetActive(MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Skill_01));
				skillBtns[2].SetActive(MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Skill_02));
				skillBtns[3].SetActive(MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Skill_03));
				skillBtns[4].SetActive(MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Skill_04));
			}
			else
			{
				if(k == 140) skillBtns[1].SetActive(MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Skill_01));
				if (k == 141) skillBtns[2].SetActive(MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Skill_02));
				if (k == 142) skillBtns[3].SetActive(MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Skill_03));
				if (k == 143) skillBtns[4].SetActive(MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Skill_04));
			}
		}
		for (int i = 1; i < skillBtns.Count; i++)
		{
			skillLockObjs[i - 1].SetActive(false);
		}
	}

	/// <summary>
	/// Hides the transformer button when the function is not pushed, when no ring or skin is
	/// equipped, or when the map forbids transforming. A map with no BigMapInfo allows it.
	/// Otherwise the ring shows the anger value; for example, 65 gives a fill of 0.65.
	/// </summary>
	public void UpdateTransformerBtn()
	{
		if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.TransformerRing))
		{
			if (SkillChangeGo.activeInHierarchy)
				SkillChangeGo.SetActive(false);
			return;
		}

		if (Singleton<MiracleTransformerMessage>.Instance.UseRingId == 0
			|| Singleton<MiracleTransformerMessage>.Instance.UseRingSkinId == 0)
		{
			if (SkillChangeGo.activeInHierarchy)
				SkillChangeGo.SetActive(false);

			return;
		}

		BigMapInfo bigMapInfo = InfoMgr<BigMapInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId);

		if (bigMapInfo != null)
		{
			if (bigMapInfo.canTransformer == 0)
			{
				if (SkillChangeGo.activeInHierarchy)
					SkillChangeGo.SetActive(false);

				return;
			}
		}
			
		// The ready effect shows only at exactly 100 anger while no transform is running.
		if (!Singleton<MiracleTransformerMessage>.Instance.m_IsServerTransformerIng && Singleton<MiracleTransformerMessage>.Instance.TransformerAngerVal == 100)
		{
			if(!SkillChangeEffectGo.activeInHierarchy)
				SkillChangeEffectGo.SetActive(true);
		}
		else
		{
			if (SkillChangeEffectGo.activeInHierarchy)
				SkillChangeEffectGo.SetActive(false);
		}
		if (!SkillChangeGo.activeInHierarchy)
			SkillChangeGo.SetActive(true);
		SkillChangeProgress.fillAmount = (float)Singleton<MiracleTransformerMessage>.Instance.TransformerAngerVal * 0.01f;
	}

	/// <summary>
	/// Acts only at full anger with no transform running. When mounted, a click only dismounts.
	/// After that it checks whether the state may switch, then hides the ready effect and sends the
	/// request.
	/// </summary>
	public void SkillChangeGo_Event(GameObject go)
	{
		if (Singleton<MiracleTransformerMessage>.Instance.TransformerAngerVal < 100
			|| Singleton<MiracleTransformerMessage>.Instance.m_IsServerTransformerIng)
			return;

		if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Mount)
		{
			MiracleGameManager.Instance.OnMount(false);
			return;
		}
		if (!Singleton<MiracleTransformerMessage>.Instance.CanSwitchTransformerState(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID))
			return;

		SkillChangeEffectGo.SetActive(false);
		Singleton<MiracleTransformerMessage>.Instance.SendTransformerReq();
	}

	/// <summary>
	/// While a transform runs, the ring shows the share of time left, floored at 0.05. For example,
	/// 6 left of a keep time of 20 gives 0.3.
	/// </summary>
	public void UpdateTransformerInfo()
	{
		Singleton<MiracleTransformerMessage>.Instance.CheckTransformerState();

		if (!Singleton<MiracleTransformerMessage>.Instance.m_IsServerTransformerIng
			|| Singleton<MiracleTransformerMessage>.Instance.m_EndServerTransformerTime < Singleton<MiracleTime>.Instance.CurServerTime)
			return;

		float diffEndTime = (float)(Singleton<MiracleTransformerMessage>.Instance.m_EndServerTransformerTime - Singleton<MiracleTime>.Instance.CurServerTime);
		float fillAmt = diffEndTime / Singleton<MiracleTransformerMessage>.Instance.m_TransformerKeepTime;
		if (fillAmt < 0.05f)
			fillAmt = 0.05f;
		SkillChangeProgress.fillAmount = fillAmt;
	}

	/// <summary>
	/// Filled in by InitComponent from the panel's child paths.
	/// </summary>
	public UISprite SkillChangeProgress;
	public GameObject SkillChangeGo;
	public GameObject SkillChangeEffectGo;

	/// <summary>
	/// Set by OnPressAttackBtn and polled by Update to repeat the normal attack.
	/// </summary>
	private bool isPressAtkBtn = false;
	private MiraclePlayerAnimatorController anim;
	private MiracleMainCharacterSkillController skillController;
	public List<GameObject> skillBtns = new List<GameObject>();
	public List<UISprite> skillIcons = new List<UISprite>();
	public List<GameObject> skillLockObjs = new List<GameObject>();

	private bool init = false;
	/// <summary>
	/// Seconds left on the shared 0.5 s skill-click throttle.
	/// </summary>
	private float commonClickCD = 0f;
	public bool m_IsHangAutoBs = true;

	/// <summary>
	/// Last press state seen by OnPressAttackBtn, used to drop repeated reports.
	/// </summary>
	private bool isAttackBtnPressed = false;
}
