using System;
using System.IO;
using System.Text;

[Serializable]
public class LuoLanInstanceInfo : IInfo
{
	/// <summary>
    /// 序号
    /// </summary>
    public int id;
	
	///<summary>
	///开启时间
	///</summary>
	public string openTime;
	
	///<summary>
	///准备时间(MS)
	///</summary>
	public int preTime;
	
	///<summary>
	///进行时间(MS)
	///</summary>
	public int lastTime;
	
	///<summary>
	///最大持续时间(MS)
	///</summary>
	public int quitTime;
	
	/// <summary>
	/// openTime is text. The three durations after it are milliseconds, so 30000 is thirty seconds.
	/// </summary>
	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		
		int len_openTime = reader.ReadInt32();
		openTime = Encoding.UTF8.GetString(reader.ReadBytes(len_openTime));

		preTime = reader.ReadInt32();
		lastTime = reader.ReadInt32();
		quitTime = reader.ReadInt32();
	}
	public int GetKey()
	{
		return id;
	}
}
