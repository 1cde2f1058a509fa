/*
 * Reads one buff table row from a BinaryReader as integers and length-prefixed UTF-8 strings in a
 * fixed order, with the row keyed by its id through GetKey.
 */
using System;
using System.IO;
using System.Text;

[Serializable]
public class BuffInfo : IInfo
{
	public int id;
	public int stateGroup;
	public BuffEffectType buffEffectType;
	public int param1;
	public int param2;
	public int intervalTime;
	public int dotNumberType;
	public int isShow;
	public string effect;
	public string effectLow;
	public int isEffectRotate;
	public string shaderEffect;

	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		stateGroup = reader.ReadInt32();
		// Any 32-bit value is cast to BuffEffectType, including one the enum does not name; no
		// range check happens here.
		buffEffectType = (BuffEffectType)reader.ReadInt32();
		param1 = reader.ReadInt32();
		param2 = reader.ReadInt32();
		intervalTime = reader.ReadInt32();
		dotNumberType = reader.ReadInt32();
		isShow = reader.ReadInt32();
		// The prefix counts UTF-8 bytes, not characters, and a prefix of 0 yields an empty string.
		int len_effect = reader.ReadInt32();
		effect = Encoding.UTF8.GetString(reader.ReadBytes(len_effect));
		int len_effectLow = reader.ReadInt32();
		effectLow = Encoding.UTF8.GetString(reader.ReadBytes(len_effectLow));
		isEffectRotate = reader.ReadInt32();
		int len_shaderEffect = reader.ReadInt32();
		shaderEffect = Encoding.UTF8.GetString(reader.ReadBytes(len_shaderEffect));
	}

	public int GetKey()
	{
		return id;
	}
}
