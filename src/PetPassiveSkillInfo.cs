/*
 * Reads one passive pet skill row of 24 Int32 values, one length-prefixed UTF-8 string and a final
 * Int32, in that order, and keys it by id. The three effect groups are stored one after another,
 * each as a type followed by its four parameters.
 */
using UnityEngine;
using System;
using System.IO;

[System.Serializable]
public class PetPassiveSkillInfo : IInfo 
{
	public int id;			//技能id
	public int skillName;			//技能名称
	public int skillDesc;			//技能描述
	public int skillPriority;			//技能优先级
	public int triggerType;			//触发类型
	public int triggerParam1;			//触发参数
	public int triggerParam2;			//触发参数
	public int triggerParam3;			//触发参数
	public int effectTarget;			//效果作用对象
	public int effectType1;			//技能效果
	public int effectParam11;			//技能参数
	public int effectParam12;			//技能参数
	public int effectParam13;			//技能参数
	public int effectParam14;			//技能参数
	public int effectType2;			//技能效果
	public int effectParam21;			//技能参数
	public int effectParam22;			//技能参数
	public int effectParam23;			//技能参数
	public int effectParam24;			//技能参数
	public int effectType3;			//技能效果
	public int effectParam31;			//技能参数
	public int effectParam32;			//技能参数
	public int effectParam33;			//技能参数
	public int effectParam34;			//技能参数
	public string skillIcon;			//技能图标
	public int skillType;			//技能类型

	public void Load (BinaryReader reader)
	{
		id = reader.ReadInt32 ();
		skillName = reader.ReadInt32 ();
		skillDesc = reader.ReadInt32 ();
		skillPriority = reader.ReadInt32 ();
		triggerType = reader.ReadInt32 ();
		triggerParam1 = reader.ReadInt32 ();
		triggerParam2 = reader.ReadInt32 ();
		triggerParam3 = reader.ReadInt32 ();
		effectTarget = reader.ReadInt32 ();
		// Each group is read whole, type first and then parameters 1 to 4, so effectParam12 is the
		// second parameter of group 1. Since every earlier field takes 4 bytes, effectType1 sits
		// at byte offset 36 of the row.
		effectType1 = reader.ReadInt32 ();
		effectParam11 = reader.ReadInt32 ();
		effectParam12 = reader.ReadInt32 ();
		effectParam13 = reader.ReadInt32 ();
		effectParam14 = reader.ReadInt32 ();
		effectType2 = reader.ReadInt32 ();
		effectParam21 = reader.ReadInt32 ();
		effectParam22 = reader.ReadInt32 ();
		effectParam23 = reader.ReadInt32 ();
		effectParam24 = reader.ReadInt32 ();
		effectType3 = reader.ReadInt32 ();
		effectParam31 = reader.ReadInt32 ();
		effectParam32 = reader.ReadInt32 ();
		effectParam33 = reader.ReadInt32 ();
		effectParam34 = reader.ReadInt32 ();
		{
			// The icon's count prefix sits at byte offset 96, after the 24 integers. skillType
			// follows the icon bytes, so its offset depends on the icon's length.
			int count = reader.ReadInt32 ();
			skillIcon = System.Text.Encoding.UTF8.GetString (reader.ReadBytes (count));
		}
		skillType = reader.ReadInt32 ();
	}

	public int GetKey ()
	{
		return id;
	}
}
