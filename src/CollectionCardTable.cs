/*
 * Reads one card row as scalar integers and one length-prefixed UTF-8 icon, followed by four
 * fixed-size integer arrays, and keys it by id. Without the icon bytes a row takes 27 integers, or
 * 108 bytes; a 5-byte icon makes it 113.
 */
using System;
using System.IO;
using System.Text;

[Serializable]
public class CollectionCardTable : IInfo
{
	public int id;
	public int CardType;
	public int CardTypeName;
	public int CardName;
	public string CardIcon;
	public int CardOrder;
	public int quality;
	public int score;
	public int UpCardId;
	public int needItem;
	public int needItemCount;
	public int needConItem;
	public int needConItemCount;
	public int[] attrID;
	public int[] attrValue;
	public int[] skillId;
	public int[] skillLv;

	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		CardType = reader.ReadInt32();
		CardTypeName = reader.ReadInt32();
		CardName = reader.ReadInt32();
		int len_CardIcon = reader.ReadInt32();
		CardIcon = Encoding.UTF8.GetString(reader.ReadBytes(len_CardIcon));
		CardOrder = reader.ReadInt32();
		quality = reader.ReadInt32();
		score = reader.ReadInt32();
		UpCardId = reader.ReadInt32();
		needItem = reader.ReadInt32();
		needItemCount = reader.ReadInt32();
		needConItem = reader.ReadInt32();
		needConItemCount = reader.ReadInt32();
		// Every row holds exactly four attribute slots and three skill slots, filled in blocks:
		// all four attrID values come before any attrValue, rather than as interleaved pairs.
		attrID = new int[4];
		for (int i = 0; i < 4; i++)
		{
			attrID[i] = reader.ReadInt32();
		}
		attrValue = new int[4];
		for (int i = 0; i < 4; i++)
		{
			attrValue[i] = reader.ReadInt32();
		}
		skillId = new int[3];
		for (int i = 0; i < 3; i++)
		{
			skillId[i] = reader.ReadInt32();
		}
		skillLv = new int[3];
		for (int i = 0; i < 3; i++)
		{
			skillLv[i] = reader.ReadInt32();
		}
	}

	public int GetKey()
	{
		return id;
	}
}
