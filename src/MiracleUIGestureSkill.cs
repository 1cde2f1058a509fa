/*
 * Drives the four gesture skill buttons of the main character's HUD. The button, icon and lock
 * lists are filled once from child objects, and the same index in each refers to the same button.
 * RegisterSkillEvt binds skill ids and cooldowns to the buttons from the online hero's data, and
 * runs on enable and again whenever a MiracleSkillBindBtnEvent arrives. A click goes through
 * TriggerSkill, which checks death, mount, hard and horse states, target range, mana and cooldown
 * before asking the skill controller to cast. Cooldown start times live in the skill controller's
 * skillCastLastTime array, so ContinueMask can restore the masks after the panel is shown again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MiracleUIGestureSkill : MonoBehaviour
{
	/// <summary>
	/// Filled on the first skill press together with skillController; TriggerSkill uses a null anim
	/// as the sign that both still have to be fetched from MiracleGameManager.
	/// </summary>
	private MiraclePlayerAnimatorController anim;
	public List<UISprite> skillIcons = new List<UISprite>();
	public List<GameObject> skillBtns = new List<GameObject>();
	public List<GameObject> skillLockObjs = new List<GameObject>();
	private MiracleMainCharacterSkillController skillController;
	/// <summary>
	/// Keeps InitComponent to a single run even though both Awake and UpdataShow may call it.
	/// </summary>
	private bool init;

	/// <summary>
	/// Rebuilds the three lists from the children UI_Gesture_Skill_Btn01 to Btn04, so any entries
	/// set in the inspector are replaced. RegisterSkillEvt and TriggerSkill rely on index j meaning
	/// the same button in every list.
	/// </summary>
	public void InitComponent()
	{
		if (!init)
		{
			this.init = true;
			this.skillIcons.Clear();
			Transform transform = base.transform;
			for (int i = 1; i < 5; i++)
			{
				this.skillIcons.Add(transform.FindChild("UI_Gesture_Skill_Btn0" + i.ToString() + "/spr_target").GetComponent<UISprite>());
			}
			this.skillBtns.Clear();
			for (int j = 1; j < 5; j++)
			{
				this.skillBtns.Add(transform.FindChild("UI_Gesture_Skill_Btn0" + j.ToString()).gameObject);
			}
			this.skillLockObjs.Clear();
			for (int k = 1; k < 5; k++)
			{
				this.skillLockObjs.Add(transform.FindChild("UI_Gesture_Skill_Btn0" + k.ToString() + "/Sprite").gameObject);
			}
		}
	}

	private void Awake()
	{
		this.InitComponent();
	}

	/// <summary>
	/// Button i is visible only when function id 100 + i + 1 is pushed, so the four buttons follow
	/// ids 101 to 104.
	/// </summary>
	public void Start()
	{
		for (int i = 0; i < this.skillBtns.Count; i++)
		{
			this.skillBtns[i].SetActive(MiracleFunctionPushManager.Instance.IsFuncPush(100 + (i + 1)));
		}
	}

	public void OnEnable()
	{
		// The same delegate is removed before it is added, so repeated enables do not stack the
		// handler as long as the event center matches equal delegates.
		MiracleEventCenter.Instance.Unregister<MiracleSkillBindBtnEvent>(new MiracleEventCenter.EventHandler<MiracleSkillBindBtnEvent>(this.BindSkillEvt<MiracleSkillBindBtnEvent>));
		MiracleEventCenter.Instance.Register<MiracleSkillBindBtnEvent>(new MiracleEventCenter.EventHandler<MiracleSkillBindBtnEvent>(this.BindSkillEvt<MiracleSkillBindBtnEvent>));
		this.RegisterSkillEvt();
		// Restores the cooldown masks from the shared cast times, because the buttons may have
		// been hidden while a cooldown ran.
		this.ContinueMask();
	}

	public void OnDisable()
	{
		// Only the bind event is dropped here; the click delegates set in RegisterSkillEvt stay on
		// the buttons.
		MiracleEventCenter.Instance.Unregister<MiracleSkillBindBtnEvent>(new MiracleEventCenter.EventHandler<MiracleSkillBindBtnEvent>(this.BindSkillEvt<MiracleSkillBindBtnEvent>));
	}

	/// <summary>
	/// The event payload is ignored, and any bind event rebinds all four buttons from the hero's
	/// current data.
	/// </summary>
	private void BindSkillEvt<MiracleSkillBindBtnEvent>(object o, MiracleSkillBindBtnEvent evt)
	{
		this.RegisterSkillEvt();
	}

	public void RegisterSkillEvt()
	{
		// With no skills at all the method does nothing, and the buttons keep whatever binding
		// they had before.
		if (Singleton<MiracleHero>.Instance.OnLineHeroRole.skills.Count != 0)
		{
			Gesture.Instance.uiGestureSkill = this;
			for (int i = 0; i < this.skillBtns.Count; i++)
			{
				UIEventListener.Get(this.skillBtns[i]).onClick = new UIEventListener.VoidDelegate(this.TriggerSkill);
				// Gesture.Instance receives this component and the button objects under the same
				// indices used here.
				Gesture.Instance.skillBtnObjs[i] = this.skillBtns[i];
			}
			List<int> skillList = Singleton<MiracleHero>.Instance.OnLineHeroRole.skillList;
			int group = Singleton<MiracleHero>.Instance.OnLineHeroRole.group;
			if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.IsSkillListEmpty)
			{
				// Group 1 reads skillList entries 4 to 7 and group 0 reads entries 0 to 3. For
				// example, group 1 with a six-entry list binds entries 4 and 5 to buttons 0 and 1
				// and leaves buttons 2 and 3 untouched.
				int offset = 0;
				if (group == 0)
				{
					offset = 0;
				}
				else if (group == 1)
				{
					offset = 4;
				}
				for (int j = 0; j < 4; j++)
				{
					if ((j + offset) < skillList.Count)
					{
						int id = skillList[j + offset];
						SkillInfo info = InfoMgr<SkillInfo>.Instance.GetInfo(id);
						if (info != null)
						{
							this.BindSkillToBtn(this.skillBtns[j], id, info.coldtime);
							// Icons come from the SkillStrongInfo entry at skill id times 0x3e8
							// plus one, so skill 12 looks up 12001.
							int skillId = id * 0x3e8;
							SkillStrongInfo strongInfo = InfoMgr<SkillStrongInfo>.Instance.GetInfo(skillId + 1);
							if (strongInfo != null)
							{
								this.skillIcons[j].spriteName = strongInfo.skillIcon;
								this.skillIcons[j].MarkAsChanged();
							}
							if (info != null)
							{
								// The lock overlay is hidden once the hero's level reaches the
								// skill's openLev.
								if (info.openLev <= Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
								{
									this.skillLockObjs[j].SetActive(false);
								}
								else
								{
									this.skillLockObjs[j].SetActive(true);
								}
							}
						}
					}
				}
			}
			else if (group == 0)
			{
				// With an empty skill list, only group 0 falls back to the occupation's default
				// skills, filled into buttons in list order.
				int btnIndex = 0;
				if (Singleton<MiracleSkillLogic>.Instance.PrefessiontoSkillInfoListsDic.ContainsKey(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation))
				{
					List<SkillInfo> list = Singleton<MiracleSkillLogic>.Instance.PrefessiontoSkillInfoListsDic[Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation];
					for (int k = 0; k < list.Count; k++)
					{
						int skillId = list[k].skillId;
						this.BindSkillToBtn(this.skillBtns[btnIndex++], skillId, list[k].coldtime);
						int strongId = skillId * 0x3e8;
						SkillStrongInfo strongInfo = InfoMgr<SkillStrongInfo>.Instance.GetInfo(strongId + 1);
						if (strongInfo != null)
						{
							this.skillIcons[btnIndex - 1].spriteName = strongInfo.skillIcon;
							this.skillIcons[btnIndex - 1].MarkAsChanged();
						}
						if (list[k].openLev <= Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
						{
							this.skillLockObjs[btnIndex - 1].SetActive(false);
						}
						else
						{
							this.skillLockObjs[btnIndex - 1].SetActive(true);
						}
						// Stops after the fourth button, so any further default skills are not
						// bound.
						if (btnIndex == 4)
						{
							break;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// The config cooldown is in milliseconds and is stored in seconds, so 2500 becomes 2.5.
	/// </summary>
	public void BindSkillToBtn(GameObject go, int sid, int coldtime)
	{
		MiracleUISkillBtnInfo component = go.GetComponent<MiracleUISkillBtnInfo>();
		component.skillID = sid;
		component.totalTime = ((float)coldtime) / 1000f;
	}

	/// <summary>
	/// A dead hero ignores the press. A mounted hero only dismounts and casts nothing on this
	/// press.
	/// </summary>
	public void TriggerSkill(GameObject go)
	{
		if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroDie)
		{
			if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Mount)
			{
				MiracleGameManager.Instance.OnMount(false);
			}
			else
			{
				if (this.anim == null)
				{
					this.anim = MiracleGameManager.Instance.MainPlayerAnimatorController;
					this.skillController = MiracleGameManager.Instance.MainCharacterSkillController;
				}
				if (this.skillController.isAllowCastSkill && !this.anim.DisableAttack)
				{
					// During a hard state the press is kept only when the current skill's
					// animStateType lies between 0x1f and 0x23. In that case the controller's
					// callback retries this same button later; otherwise the press is dropped.
					if (this.anim.IsInHardOn())
					{
						SkillInfo currentSkillInfo = this.anim.GetCurrentSkillInfo();
						if ((currentSkillInfo != null) && (((int)currentSkillInfo.animStateType >= 0x1f) && ((int)currentSkillInfo.animStateType <= 0x23)))
						{
							MiracleMainCharacterSkillController skillController = this.skillController;
							skillController.skillCallBack = () => this.TriggerSkill(go);
						}
					}
					else if (this.anim.IsHorseOn())
					{
						// Riding a horse makes the press dismount instead of casting.
						MiracleGameManager.Instance.MainPlayerHorseController.DownHorse();
					}
					else
					{
						MiracleUISkillBtnInfo component = go.GetComponent<MiracleUISkillBtnInfo>();
						SkillInfo info = InfoMgr<SkillInfo>.Instance.GetInfo(component.skillID);
						if (info == null)
						{
							DebugUtil.LogError("还未获得技能");
						}
						else if (!this.anim.Silient || (info.skillType != 1))
						{
							// Reached only when the hero is not silenced or the skill's type is
							// not 1. With no current target, the nearest valid one for this skill
							// is picked.
							if (this.skillController.Target == null)
							{
								this.skillController.Target = this.skillController.GetTheNearestAttackTarget(info);
							}
							if (this.skillController.Target != null)
							{
								// Pressing a skill turns a yellow selection into a red one.
								if (this.skillController.TargetType == SelectTargetType.Target_Yellow)
								{
									this.skillController.TargetType = SelectTargetType.Target_Red;
								}
								Vector2 playerPos = new Vector2(MiracleGameManager.Instance.m_player.position.x, MiracleGameManager.Instance.m_player.position.z);
								Vector2 targetPos = new Vector2(this.skillController.Target.targetTrans.transform.position.x, this.skillController.Target.targetTrans.transform.position.z);
								// autoSkillDistance is scaled by 0.0001, so 30000 means 3 units on
								// the ground plane. If the target is farther away, the skill is
								// stored as curSkill and the move controller walks toward it, and
								// no cast happens now.
								if (Vector2.Distance(playerPos, targetPos) > (((float)info.autoSkillDistance) * 0.0001f))
								{
									this.skillController.curSkill = info;
									if (this.skillController.moveController != null)
									{
										this.skillController.moveController.SetTargetPos(this.skillController.Target);
									}
									return;
								}
							}
							// A hero flagged clear has no cooldown for this check.
							float time = ((float)info.coldtime) / 1000f;
							if (Singleton<MiracleHero>.Instance.OnLineHeroRole.clear)
							{
								time = 0f;
							}
							// Cast times are stored from slot 1 on, so button i uses
							// skillCastLastTime[i + 1].
							int index = this.skillBtns.IndexOf(go);
							float lastCastTime = this.skillController.skillCastLastTime[index + 1];
							if (Singleton<MiracleHero>.Instance.OnLineHeroRole.curMp >= info.costMana)
							{
								// Casts when the cooldown has passed. With 3 s of cooldown and a
								// last cast at 10.0, a press at 12.5 is refused and a press at
								// 13.0 succeeds. Mana is checked above but not deducted here.
								if ((Time.realtimeSinceStartup - lastCastTime) >= time)
								{
									this.skillController.skillCastLastTime[index + 1] = Time.realtimeSinceStartup;
									component.CountDownTime(time, info.costMana);
									this.skillController.CastSkill(info);
								}
								else if (lastCastTime == 0f)
								{
									// A slot that has never been cast also allows the cast,
									// whatever the elapsed time.
									this.skillController.skillCastLastTime[index + 1] = Time.realtimeSinceStartup;
									component.CountDownTime(time, info.costMana);
									this.skillController.CastSkill(info);
								}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Needs the player to exist. Each button's mask is rebuilt from its stored cast time, so a
	/// running cooldown carries across a disable and re-enable.
	/// </summary>
	public void ContinueMask()
	{
		if (null != MiracleGameManager.Instance.m_player)
		{
			if (null == this.skillController)
			{
				this.skillController = MiracleGameManager.Instance.MainCharacterSkillController;
			}
			for (int i = 0; i < this.skillBtns.Count; i++)
			{
				MiracleUISkillBtnInfo component = this.skillBtns[i].GetComponent<MiracleUISkillBtnInfo>();
				component.SetLeftTime(this.skillController.skillCastLastTime[i + 1]);
			}
		}
	}

	/// <summary>
	/// Resets the mask collider state on all four buttons.
	/// </summary>
	public void CloseMaskDown()
	{
		for (int i = 0; i < this.skillBtns.Count; i++)
		{
			MiracleUISkillBtnInfo component = this.skillBtns[i].GetComponent<MiracleUISkillBtnInfo>();
			component.ResetMaskCollderState();
		}
	}

	/// <summary>
	/// k = 0 refreshes every button, and any other k refreshes button k - 1 against function id 100
	/// + k; for example k = 2 updates button 1 using id 102. Lock overlays are hidden in both
	/// cases.
	/// </summary>
	public void UpdataShow(int k = 0)
	{
		if (!this.init)
		{
			this.InitComponent();
		}
		if (k == 0)
		{
			for (int i = 0; i < this.skillBtns.Count; i++)
			{
				this.skillBtns[i].SetActive(MiracleFunctionPushManager.Instance.IsFuncPush(100 + (i + 1)));
				this.skillLockObjs[i].SetActive(false);
			}
		}
		else
		{
			this.skillBtns[k - 1].SetActive(MiracleFunctionPushManager.Instance.IsFuncPush(100 + k));
			this.skillLockObjs[k - 1].SetActive(false);
		}
	}
}
