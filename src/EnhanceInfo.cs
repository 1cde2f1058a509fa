/*
 * Reads an enhancement row keyed by level and made only of little-endian Int32s. The stream holds
 * level, addRate and succRate, three materialId values, three materialNum values, and twenty-one
 * scalars from protectId to shoot.
 */
using System;
using System.IO;

[Serializable]
public class EnhanceInfo : IInfo
{
	public int	level;
	public int	addRate;
	public int	succRate;
	public int[]	materialId;
	public int[]	materialNum;
	public int	protectId;
	public int	protectNum;
	public int	coin;
	public int	down;
	public int	lifeup;
	public int	minattk;
	public int	maxattk;
	public int	phydef;
	public int	magdef;
	public int hitrate;
	public int dodgerate;
	public int head;
	public int neck;
	public int armor;
	public int leftWeapon;
	public int rightWeapon;
	public int hand;
	public int leftRing;
	public int rightRing;
	public int leg;
	public int shoot;

	/// <summary>
	/// The row is 30 Int32s, or 120 bytes: 3 leading values, 6 in the material arrays and 21 after
	/// them. A new field needs its read inserted at the writer's matching position.
	/// </summary>
	public void Load(BinaryReader reader)
	{
		level = reader.ReadInt32();
		addRate = reader.ReadInt32();
		succRate = reader.ReadInt32();
		materialId = new int[3];
		for(int i = 0;i < 3; i++)
		{
			materialId[i] = reader.ReadInt32();
		}
		// materialNum[i] pairs with materialId[i] by index, because the counts follow all three
		// ids in the stream.
		materialNum = new int[3];
		for(int i = 0;i < 3; i++)
		{
			materialNum[i] = reader.ReadInt32();
		}
		protectId = reader.ReadInt32();
		protectNum = reader.ReadInt32();
		coin = reader.ReadInt32();
		down = reader.ReadInt32();
		lifeup = reader.ReadInt32();
		minattk = reader.ReadInt32();
		maxattk = reader.ReadInt32();
		phydef = reader.ReadInt32();
		magdef = reader.ReadInt32();
		hitrate = reader.ReadInt32();
		dodgerate = reader.ReadInt32();
		head = reader.ReadInt32();
		neck = reader.ReadInt32();
		armor = reader.ReadInt32();
		leftWeapon = reader.ReadInt32();
		rightWeapon = reader.ReadInt32();
		hand = reader.ReadInt32();
		leftRing = reader.ReadInt32();
		rightRing = reader.ReadInt32();
		leg = reader.ReadInt32();
		shoot = reader.ReadInt32();
	}

	public int GetKey()
	{
		return level;
	}
}
