using System;
using System.IO;

[Serializable]
public class MiniMapInfo : IInfo
{
	///<summary>
	///ID
	///</summary>
	public int ID;
	
	///<summary>
	///保存该小地图的主地图ID
	///</summary>
	public int MainMapID;
	
	///<summary>
	///NPCId
	///</summary>
	public int NPCID;
	
	///<summary>
	///NPCType
	///</summary>
	public int NPCType;
	
	///<summary>
	///地图位置坐标
	///</summary>
	public int[] Pos;
	
	///<summary>
	///箭头旋转显示
	///</summary>
	public int showfly;
	
	///<summary>
	///名字显示
	///</summary>
	public int showName;
	
	///<summary>
	///坐标地图X值(50倍修正）
	///</summary>
	public int posX;
	
	///<summary>
	///坐标地图Y值(50倍修正）
	///</summary>
	public int posY;
	
	///<summary>
	///自由传送方式
	///</summary>
	public int transFree;
	
	///<summary>
	///VIP1-VIP4的坐标X
	///</summary>
	public int[] PosXStr;
	
	///<summary>
	///VIP1-VIP4的坐标Y
	///</summary>
	public int[] PosYStr;
	
	public void Load(BinaryReader reader)
	{
		ID = reader.ReadInt32();
		MainMapID = reader.ReadInt32();
		NPCID = reader.ReadInt32();
		NPCType = reader.ReadInt32();
		// Pos holds two Int32 values read straight after NPCType; the count is fixed here.
		Pos = new int[2];
		for(int i=0;i<2;i++)
		{
		    Pos[i] = reader.ReadInt32();

		}
		showfly = reader.ReadInt32();
		showName = reader.ReadInt32();
		posX = reader.ReadInt32();
		posY = reader.ReadInt32();
		transFree = reader.ReadInt32();
		// PosXStr and PosYStr are read as four Int32 values each, not strings, and all eight come
		// after transFree and end the record.
		PosXStr = new int[4];
		for(int i=0;i<4;i++)
		{
		    PosXStr[i] = reader.ReadInt32();

		}
		PosYStr = new int[4];
		for(int i=0;i<4;i++)
		{
		    PosYStr[i] = reader.ReadInt32();

		}
	}
	public int GetKey()
	{
		return ID;
	}
}
