using System;
using System.IO;

/// <summary>
/// Every field is a fixed Int32, so each record is exactly 28 bytes: seven values in the order
/// below, keyed by id.
/// </summary>
[Serializable]
public class KDBossInstanceInfo : IInfo
{
	/// <summary>
    /// boss副本ID
    /// </summary>
    public int id;

	/// <summary>
    /// 地图Id
    /// </summary>
    public int mapId;
	
	///<summary>
	///x
	///</summary>
	public int posx;
	
	///<summary>
	///y
	///</summary>
	public int posy;
	
	///<summary>
	///全员预处理时间
	///</summary>
	public int readyTime;
	
	///<summary>
	///副本预备结束后逃出地图时间
	///</summary>
	public int leaveTime;
	
	///<summary>
	///总存在时间等于剩余副本时间,结束后开启传送
	///</summary>
	public int lastTime;
	
	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		mapId = reader.ReadInt32();
		posx = reader.ReadInt32();
		posy = reader.ReadInt32();
		readyTime = reader.ReadInt32();
		leaveTime = reader.ReadInt32();
		lastTime = reader.ReadInt32();
	}
	public int GetKey()
	{
		return id;
	}
}
