using System;
using System.IO;

[Serializable]
public class MapTransportInfo : IInfo
{
	/// <summary>
    /// id
    /// </summary>
    public int id;
	
	///<summary>
	///传送门地图Id
	///</summary>
	public int mapId;
	
	///<summary>
	///X坐标
	///</summary>
	public int posX;
	
	///<summary>
	///Y坐标
	///</summary>
	public int posY;
	
	///<summary>
	///传送门方向
	///</summary>
	public int dir;
	
	/// <summary>
	/// Five Int32 fields, 20 bytes per record, with posX, posY and dir read in that order.
	/// </summary>
	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		mapId = reader.ReadInt32();
		posX = reader.ReadInt32();
		posY = reader.ReadInt32();
		dir = reader.ReadInt32();
	}
	public int GetKey()
	{
		return id;
	}
}
