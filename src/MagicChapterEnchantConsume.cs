using System;
using System.IO;

[Serializable]
public class MagicChapterEnchantConsume : IInfo
{
	/// <summary>
    /// 极品分数段ID
    /// </summary>
    public int id;
	
	///<summary>
	///极品下限分数（含下限）
	///</summary>
	public int MinScore;
	
	///<summary>
	///极品上限分数（不含上限）
	///</summary>
	public int MaxScore;
	
	///<summary>
	///消耗道具ID
	///</summary>
	public int[] itemId;
	
	///<summary>
	///消耗道具数量
	///</summary>
	public int[] itemNum;
	
	/// <summary>
	/// With an inclusive lower bound and an exclusive upper bound, a score of 100 falls in a band
	/// of 100 to 200, not one of 0 to 100.
	/// </summary>
	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		MinScore = reader.ReadInt32();
		MaxScore = reader.ReadInt32();
		itemId = new int[3];
		for(int i=0;i<3;i++)
		{
		    itemId[i] = reader.ReadInt32();

		}
		itemNum = new int[3];
		for(int i=0;i<3;i++)
		{
		    itemNum[i] = reader.ReadInt32();

		}
	}
	public int GetKey()
	{
		return id;
	}
}
