/*
 * Reads one talent row of 17 Int32 values, 68 bytes, assigned in declaration order, with id as the
 * key from GetKey.
 */
using UnityEngine;
using System.IO;
using System;

[Serializable]
public class TalentInfo:IInfo
{
	#region 17
	public int id;

	public int talentId;

	public int level;

	public int occ;

	public int subClass;

	public int posNum;

	public int needlvl;

	public int needpoint;

	public int neddclasspoint;

	public int beforetelantId;

	public int beforetelantLvl;

	public int aftertelantId;

	public int costpoint;

	public int itemId;

	public int itemNum;

	public int skillID;

	public int skillLv;
	#endregion

	/// <summary>
	/// Every field is a plain Int32, so the record has a fixed size, and each value starts at 4
	/// times its position in this method; for example, needpoint, the eighth value, starts at byte
	/// 28.
	/// </summary>
	public void Load (BinaryReader reader)
	{
		id = reader.ReadInt32 ();
		talentId = reader.ReadInt32 ();
		level = reader.ReadInt32 ();
		occ = reader.ReadInt32 ();
		subClass = reader.ReadInt32 ();
		posNum = reader.ReadInt32 ();
		needlvl = reader.ReadInt32 ();
		needpoint = reader.ReadInt32 ();
		neddclasspoint = reader.ReadInt32 ();
		beforetelantId = reader.ReadInt32 ();
		beforetelantLvl = reader.ReadInt32 ();
		aftertelantId = reader.ReadInt32 ();
		costpoint = reader.ReadInt32 ();
		itemId = reader.ReadInt32 ();
		itemNum = reader.ReadInt32 ();
		skillID = reader.ReadInt32 ();
		skillLv = reader.ReadInt32 ();
	}

	public int GetKey ()
	{
		return id;
	}
}
