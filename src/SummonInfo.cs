/*
 * Fills a summon row from a binary stream in field order and returns id as its key. Int32 values,
 * two enum values and four length-prefixed UTF-8 strings (beforeEffect, triggerEffect, hurtEffect,
 * audioId) are interleaved, so each string's length must be read correctly for every later field
 * to land in place.
 */
using UnityEngine;
using System.IO;
using System;
using System.Text;

//技能召唤物预警表管理
[Serializable]
public class SummonInfo:IInfo
{
	#region 7
	public int id;

	public int skillId;

	public SummonShapeType shape;

	public SummonStrikeType strikeType;

	public int firstHurtTime;

	public int interval;

	public string beforeEffect;

	public string triggerEffect;

	public string hurtEffect;

	public int isOtherCanSee;

	public int scaleLength;

	public int scaleWidth;

	public int length;

	public int width;

	public int ownertype;

	public string audioId;

	public int destroyTime;

	#endregion

	public void Load (BinaryReader reader)
	{
		id = reader.ReadInt32 ();
		skillId = reader.ReadInt32 ();
		// The cast accepts any Int32, so a number that no SummonShapeType member names is stored
		// unchanged rather than rejected; the same holds for strikeType on the next line.
		shape = (SummonShapeType)reader.ReadInt32 ();
		strikeType = (SummonStrikeType)reader.ReadInt32 ();
		firstHurtTime = reader.ReadInt32 ();
		interval = reader.ReadInt32 ();
		// Each string is an Int32 byte count followed by UTF-8 bytes; a count of 0 gives an empty
		// string, and a negative count makes ReadBytes throw.
		int beforeEffectLength = reader.ReadInt32 ();
		beforeEffect = Encoding.UTF8.GetString (reader.ReadBytes (beforeEffectLength));
		int triggerEffectLength = reader.ReadInt32 ();
		triggerEffect = Encoding.UTF8.GetString (reader.ReadBytes (triggerEffectLength));
		int hurtEffectLength = reader.ReadInt32 ();
		hurtEffect = Encoding.UTF8.GetString (reader.ReadBytes (hurtEffectLength));
		isOtherCanSee = reader.ReadInt32 ();
		scaleLength = reader.ReadInt32 ();
		scaleWidth = reader.ReadInt32 ();
		length = reader.ReadInt32 ();
		width = reader.ReadInt32 ();
		ownertype = reader.ReadInt32 ();
		int audioLength = reader.ReadInt32 ();
		audioId = Encoding.UTF8.GetString (reader.ReadBytes (audioLength));
		destroyTime = reader.ReadInt32 ();
	}

	public int GetKey ()
	{
		return id;
	}
}
