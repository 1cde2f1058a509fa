/*
 * Moves a pooled skill effect toward a tracked transform or straight along a fixed direction, then
 * fires one pending hit callback and hands itself back to MiracleSpawnerParticle. The SetTarget
 * overload picks the mode: four arguments home on a target, two arguments fly forward for a set
 * lifetime. Callers assign the callbacks and their notifications as public fields; Update fires
 * them once and clears them, or drops them unfired when the target is lost. When PetSkillTarget is
 * set, the target transform is looked up again from the role or monster tables.
 */
using Proto;
using System;
using UnityEngine;

public class MiracleParticleMoveController : MonoBehaviour
{
	private Transform myTrans;

	private Transform targetTrans;

	private Vector3 forward;

	private Vector3 startPos;

	private bool hasTarget;

	private float speed;

	private float startTime;

	private float offset = 0f;

	/// <summary>
	/// Base hit radius, widened by the effect's own length.
	/// </summary>
	private float dis = 0.1f;

	public Action<CmdSkillFightNtf> effectHitCallBack;

	public CmdSkillFightNtf ntf;

	public Action<CmdPetFightNtf> petEffectHitCallBack;

	public CmdPetFightNtf petNtf;

	private SkillEffectInfo skilleffect;

	private float lastCastTime;

	public PetSkillTarget PetSkillTarget;

	private void Awake()
	{
		this.myTrans = base.transform;
	}

	public void SetTarget(SkillEffectInfo skilleffect, Transform source, Transform target, float yOffset = 0f)
	{
		if (skilleffect != null)
		{
			this.skilleffect = skilleffect;
			this.targetTrans = target;
			this.hasTarget = true;
			// Fly speed is stored in ten-thousandths, so 50000 gives 5 units per second.
			this.speed = (float)skilleffect.effectFlySpeed * 0.0001f;
			this.startTime = Time.time;
			// The effect starts ahead of the source, pushed along its forward by effectEmitOffset
			// in ten-thousandths.
			this.startPos = source.position + source.forward * (float)skilleffect.effectEmitOffset * 0.0001f;
			this.myTrans.position = this.startPos;
			this.offset = yOffset;
		}
	}

	public void SetTarget(SkillEffectInfo skilleffect, Transform source)
	{
		if (skilleffect != null)
		{
			this.skilleffect = skilleffect;
			this.forward = source.forward;
			this.hasTarget = false;
			this.speed = (float)skilleffect.effectFlySpeed * 0.0001f;
			this.startTime = Time.time;
			this.startPos = source.position + source.forward * (float)skilleffect.effectEmitOffset * 0.0001f;
			this.myTrans.position = this.startPos;
		}
	}

	private void Update()
	{
		if (this.hasTarget)
		{
			// The target is gone, so pending callbacks are dropped unfired and the effect is
			// despawned at once.
			if (this.targetTrans == null)
			{
				this.effectHitCallBack = null;
				this.ntf = null;
				this.petEffectHitCallBack = null;
				this.petNtf = null;
				MiracleSpawnerParticle.instance.Despawner(this.myTrans, 0f);
				return;
			}
			// The aim point is raised by the yOffset given to SetTarget.
			Vector3 vector = this.targetTrans.position + new Vector3(0f, this.offset, 0f);
			Vector3 normalized = (vector - this.myTrans.position).normalized;
			this.myTrans.position += normalized * this.speed * Time.deltaTime;
			if (this.skilleffect.effectIsAutoRotate != 0 && normalized != Vector3.zero)
			{
				this.myTrans.forward = normalized;
			}
			// Hit radius example: effectLength 5000 gives 0.1 + 0.5 = 0.6. With effectIsHitEnd
			// zero, the effect keeps following the target.
			if (Vector3.Distance(this.myTrans.position, vector) < this.dis + (float)this.skilleffect.effectLength * 0.0001f && this.skilleffect.effectIsHitEnd != 0)
			{
				// At most one callback fires, and the skill callback is checked before the pet
				// one.
				if (this.effectHitCallBack != null)
				{
					this.effectHitCallBack(this.ntf);
					this.effectHitCallBack = null;
					this.ntf = null;
				}
				else if (this.petEffectHitCallBack != null)
				{
					this.petEffectHitCallBack(this.petNtf);
					this.petEffectHitCallBack = null;
					this.petNtf = null;
				}
				MiracleSpawnerParticle.instance.Despawner(this.myTrans, 0.1f);
			}
			if (this.PetSkillTarget != null)
			{
				// The lookup runs at most once per 0.5 seconds of real time.
				if (Time.realtimeSinceStartup - this.lastCastTime < 0.5f)
				{
					return;
				}
				this.lastCastTime = Time.realtimeSinceStartup;
				// Type 1 resolves a role, either the local player or an entry in rolesModel; type
				// 2 resolves a monster by uint id. If no table entry is found, the previous
				// transform is kept.
				if (this.PetSkillTarget.targetType == 1u)
				{
					if (this.PetSkillTarget.targetId == Singleton<MiracleHero>.Instance.onLineRoleID)
					{
						this.targetTrans = MiracleGameManager.Instance.m_player;
					}
					else if (Singleton<MiracleData>.Instance.rolesModel.ContainsKey(this.PetSkillTarget.targetId))
					{
						this.targetTrans = Singleton<MiracleData>.Instance.rolesModel[this.PetSkillTarget.targetId];
					}
				}
				else if (this.PetSkillTarget.targetType == 2u && Singleton<MiracleData>.Instance.monstersModel.ContainsKey((uint)this.PetSkillTarget.targetId))
				{
					this.targetTrans = Singleton<MiracleData>.Instance.monstersModel[(uint)this.PetSkillTarget.targetId];
				}
				if (this.targetTrans == null)
				{
					this.effectHitCallBack = null;
					this.ntf = null;
					this.petEffectHitCallBack = null;
					this.petNtf = null;
					MiracleSpawnerParticle.instance.Despawner(this.myTrans, 0f);
					return;
				}
			}
		}
		else
		{
			float num = Time.time - this.startTime;
			this.myTrans.position += this.forward * this.speed * Time.deltaTime;
			// effectLastTime is in milliseconds, so 1500 ends the flight after 1.5 seconds.
			if (num >= (float)this.skilleffect.effectLastTime * 0.001f)
			{
				if (this.effectHitCallBack != null)
				{
					this.effectHitCallBack(this.ntf);
					this.effectHitCallBack = null;
					this.ntf = null;
				}
				else if (this.petEffectHitCallBack != null)
				{
					this.petEffectHitCallBack(this.petNtf);
					this.petEffectHitCallBack = null;
					this.petNtf = null;
				}
				MiracleSpawnerParticle.instance.Despawner(this.myTrans, 0.1f);
			}
		}
	}
}
