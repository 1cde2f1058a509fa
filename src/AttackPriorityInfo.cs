/*
 * Reads eleven 32-bit integers from a binary stream, in the same order as the fields, and keys the
 * record by id.
 */
using System;
using System.IO;
using System.Text;

[Serializable]
public class AttackPriorityInfo : IInfo
{
	public int id;
	public int selectedBoss;
	public int Boss;
	public int selectedNetPlayer;
	public int NetPlayer;
	public int selectedElite;
	public int Elite;
	public int selectedMercenary;
	public int mercenary;
	public int selectedMonster;
	public int monster;

	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		// Each selected value comes just before its paired value in the stream, so the pairs must
		// stay in this order.
		selectedBoss = reader.ReadInt32();
		Boss = reader.ReadInt32();
		selectedNetPlayer = reader.ReadInt32();
		NetPlayer = reader.ReadInt32();
		selectedElite = reader.ReadInt32();
		Elite = reader.ReadInt32();
		selectedMercenary = reader.ReadInt32();
		mercenary = reader.ReadInt32();
		selectedMonster = reader.ReadInt32();
		monster = reader.ReadInt32();
	}

	public int GetKey()
	{
		return id;
	}
}
