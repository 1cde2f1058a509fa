using System;
using System.IO;

[Serializable]
public class MonsterGuideGroupInfo : IInfo
{
	/// <summary>
    /// 组ID
    /// </summary>
    public int id;
	
	///<summary>
	///对应的地图ID，要求与Map表中的注释一致
	///</summary>
	public int MapID;
	
	///<summary>
	///组等级
	///</summary>
	public int CardGroupLv;
	
	///<summary>
	///召唤本级卡牌需要卡牌数量
	///</summary>
	public int NeedCardNum;
	
	///<summary>
	///召唤卡牌等级
	///</summary>
	public int NeedCardLv;
	
	///<summary>
	///属性ID
	///</summary>
	public int[] attrID;
	
	///<summary>
	///属性值
	///</summary>
	public int[] attrValue;
	
	///<summary>
	///合成奖励道具ID
	///</summary>
	public int AwardItem;
	
	///<summary>
	///合成奖励道具数量
	///</summary>
	public int AwardItemNum;
	
	/// <summary>
	/// All seventeen values are Int32, so each record is a fixed 68 bytes.
	/// </summary>
	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		MapID = reader.ReadInt32();
		CardGroupLv = reader.ReadInt32();
		NeedCardNum = reader.ReadInt32();
		NeedCardLv = reader.ReadInt32();
		// attrID and attrValue each hold exactly five Int32 values. The count is not in the file,
		// so AwardItem starts 40 bytes after NeedCardLv.
		attrID = new int[5];
		for(int i=0;i<5;i++)
		{
		    attrID[i] = reader.ReadInt32();

		}
		attrValue = new int[5];
		for(int i=0;i<5;i++)
		{
		    attrValue[i] = reader.ReadInt32();

		}
		AwardItem = reader.ReadInt32();
		AwardItemNum = reader.ReadInt32();
	}
	public int GetKey()
	{
		return id;
	}
}
