/*
 * Reads one login-gift row: an Int32 ID used as key, then a reward list stored as an Int32 byte
 * count and that many UTF-8 bytes.
 */
using System.IO;
using System.Text;

public class LoginGiftInfo : IInfo
{
	///<summary>
	///ID
	///</summary>
	public int ID;
	
	///<summary>
	///签到礼品
	///</summary>
	public string rewardList;
	
	public void Load(BinaryReader reader)
	{
		ID = reader.ReadInt32();
		
		int len_rewardList = reader.ReadInt32();
		rewardList = Encoding.UTF8.GetString(reader.ReadBytes(len_rewardList));
	}
	public int GetKey()
	{
		return ID;
	}
}
