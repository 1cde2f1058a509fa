using System;
using System.IO;
using System.Text;

[Serializable]
public class LuoLanRewardInfo : IInfo
{
	///<summary>
	///序号
	///</summary>
	public int id;
	
	///<summary>
	///名次
	///</summary>
	public int desId;

    /// <summary>
    /// 奖励
    /// </summary>
    public string reward;

    /// <summary>
    /// 服务器等级下限
    /// </summary>
    public int minServerLv;

    /// <summary>
    /// 服务器等级上限
    /// </summary>
    public int maxServerLv;
	
	/// <summary>
	/// The reward string sits between desId and the server-level bounds, so minServerLv and
	/// maxServerLv are read only after its bytes.
	/// </summary>
	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		desId = reader.ReadInt32();

		int len_reward = reader.ReadInt32();
		reward = Encoding.UTF8.GetString(reader.ReadBytes(len_reward));

		minServerLv = reader.ReadInt32();
		maxServerLv = reader.ReadInt32();
	}
	public int GetKey()
	{
		return id;
	}
}
