/*
 * Reads a fixed 64-byte row of sixteen Int32 values keyed by id. Three of the values are cast to
 * CoordType, AffectTargetType and DirectionType.
 */
using System;
using System.IO;
using UnityEngine;
using Logic;
[Serializable]
public class QuakeInfo : IInfo
{
	public int id;
	public CoordType coord;
	public int range;
	public AffectTargetType target;
	public int priority;
	public int totalTime;
	public int period;
	public int periodRandomNum;
	public DirectionType direction;
	public int amplitudeXAsis;
	public int amplitudeYAsis;
	public int amplitudeZAsis;
	public int amplitudeRandomNum;
	public int fadeInTime;
	public int fadeOutTime;
	public int constantC;

	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		// Enum casts do no range checking, so an undefined number is kept as it is. Because every
		// field is 4 bytes, amplitudeXAsis lands at byte 36, right after direction at byte 32.
		coord = (CoordType)reader.ReadInt32();
		range = reader.ReadInt32();
		target = (AffectTargetType)reader.ReadInt32();
		priority = reader.ReadInt32();
		totalTime = reader.ReadInt32();
		period = reader.ReadInt32();
		periodRandomNum = reader.ReadInt32();
		direction = (DirectionType)reader.ReadInt32();
		amplitudeXAsis = reader.ReadInt32();
		amplitudeYAsis = reader.ReadInt32();
		amplitudeZAsis = reader.ReadInt32();
		amplitudeRandomNum = reader.ReadInt32();
		fadeInTime = reader.ReadInt32();
		fadeOutTime = reader.ReadInt32();
		constantC = reader.ReadInt32();
	}

	public int GetKey()
	{
		return id;
	}
}
