/*
 * Reads one active pet skill row from a binary stream: integer fields, four enum fields stored as
 * Int32 and cast, and five length-prefixed UTF-8 strings, then keys the row by id. Integers and
 * strings are interleaved, so the row has no fixed size. Each read depends on every earlier one
 * having consumed exactly its bytes.
 */
using System;
using System.IO;
using UnityEngine;
using Logic;
[Serializable]
public class PetSkillInfo : IInfo
{
	public int id;			//宠物技能ID
	public int skillName;			//技能名称
	public int skillDesc;			//技能说明
	public int skillaltasDesc;			//技能替换说明
	public int skillPriority;			//技能优先级
	public int isPlus;			//技能累加类型
	public int skillType;			//技能类型
	public int isBullet;			//飞弹技能
	public BaseAttrType skillProperty;			//基础技能属性
	public int propertyRate;			//技能属性系数
	public int attackGrowth;			//技能伤害浮动
	public HitPointType attackPoint;			//伤害判定
	public int attackTarget;			//伤害作用对象
	public int attackRange;			//技能攻击范围
	public int maxTargetNum;			//技能最大目标数
	public int effectTarget;			//效果作用对象
	public int hardOnTime;			//技能吟唱时间
	public int coldTime;			//技能冷却时间
	public int isTriggerSummon;			//是否创建宠物
	public int triggerOffset;			//创建技能偏差
	public string skillAnim;			//技能动作
	public StateTransType AnimStateType;			//动作状态
	public string skillEffectId;			//技能施放特效
	public int skillEffectHeightOffset;			//技能特效偏移
	public string hitEffectLow;			//伤害特效低配
	public string hitEffect;			//伤害特效
	public string skillIcon;			//技能图标
	public int skillScore;	
	public int hitTime;	
	public PetSkillEffectType effectType;			//技能效果
	public int effectParam1;			//技能参数
	public int effectParam2;			//技能参数1
	public int effectParam3;			//技能参数2
	public int effectParam4;			//技能参数3

	public void Load (BinaryReader reader)
	{
		id = reader.ReadInt32 ();
		skillName = reader.ReadInt32 ();
		skillDesc = reader.ReadInt32 ();
		skillaltasDesc = reader.ReadInt32 ();
		skillPriority = reader.ReadInt32 ();
		isPlus = reader.ReadInt32 ();
		skillType = reader.ReadInt32 ();
		isBullet = reader.ReadInt32 ();
		// Casting an Int32 to an enum does no range check, so a number the enum does not define is
		// stored unchanged. Code that switches on skillProperty, attackPoint, AnimStateType or
		// effectType can meet values with no named member.
		skillProperty = (BaseAttrType)reader.ReadInt32 ();
		propertyRate = reader.ReadInt32 ();
		attackGrowth = reader.ReadInt32 ();
		attackPoint = (HitPointType)reader.ReadInt32 ();
		attackTarget = reader.ReadInt32 ();
		attackRange = reader.ReadInt32 ();
		maxTargetNum = reader.ReadInt32 ();
		effectTarget = reader.ReadInt32 ();
		hardOnTime = reader.ReadInt32 ();
		coldTime = reader.ReadInt32 ();
		isTriggerSummon = reader.ReadInt32 ();
		triggerOffset = reader.ReadInt32 ();
		{
			int count = reader.ReadInt32 ();
			// AnimStateType is read as a plain Int32 between skillAnim and skillEffectId, so these
			// two string reads are not adjacent in the stream.
			skillAnim = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (count));
		}
		AnimStateType =  (StateTransType)reader.ReadInt32 ();
		{
			int count = reader.ReadInt32 ();
			skillEffectId = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (count));
		}
		skillEffectHeightOffset = reader.ReadInt32 ();
		{
			int count = reader.ReadInt32 ();
			// hitEffectLow and hitEffect are separate strings read back to back, and each has its
			// own count prefix.
			hitEffectLow = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (count));
		}
		{
			int count = reader.ReadInt32 ();
			hitEffect = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (count));
		}
		{
			int count = reader.ReadInt32 ();
			skillIcon = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (count));
		}
		skillScore = reader.ReadInt32 ();
		hitTime = reader.ReadInt32 ();
		// effectType is the last enum and is followed by four parameter integers, 20 bytes in all,
		// which close the row.
		effectType = (PetSkillEffectType)reader.ReadInt32 ();
		effectParam1 = reader.ReadInt32 ();
		effectParam2 = reader.ReadInt32 ();
		effectParam3 = reader.ReadInt32 ();
		effectParam4 = reader.ReadInt32 ();
	}

	public int GetKey ()
	{
		return id;
	}
}
