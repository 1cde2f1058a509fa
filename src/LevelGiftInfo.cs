/*
 * Reads one level-gift row: an Int32 level, which is also the key, then a reward string stored as
 * a byte count plus UTF-8 bytes.
 */
using System;
using System.IO;
using System.Text;

[Serializable]
public class LevelGiftInfo : IInfo
{
	/// <summary>
    /// key
    /// </summary>
    public int level;
	
	///<summary>
	///等级情报领取礼物内容
	///</summary>
	public string reward;
	
	public void Load(BinaryReader reader)
	{
		level = reader.ReadInt32();
		
		int len_reward = reader.ReadInt32();
		reward = Encoding.UTF8.GetString(reader.ReadBytes(len_reward));

	}
	public int GetKey()
	{
		return level;
	}
}
