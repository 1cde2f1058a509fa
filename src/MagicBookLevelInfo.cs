/*
 * Reads one magic-book level row from a binary stream in a fixed field order, keyed by level.
 * Scalars are Int32, and strings are an Int32 byte count followed by that many UTF-8 bytes. Array
 * sizes are fixed here rather than stored in the stream, so they must match how the data was
 * written.
 */
using System;
using System.IO;
using System.Text;

[Serializable]
public class MagicBookLevelInfo : IInfo
{
	/// <summary>
    /// 等级
    /// </summary>
    public int level;
	
	///<summary>
	///名字ID
	///</summary>
	public int nameId;
	
	///<summary>
	///图标
	///</summary>
	public string icon;
	
	///<summary>
	///本级最大强化等级
	///</summary>
	public int MaxLvl;
	
	///<summary>
	///评分系数
	///</summary>
	public int power;
	
	///<summary>
	///道具Id
	///</summary>
	public int[] itemID;
	
	///<summary>
	///数量
	///</summary>
	public int[] itemNum;
	
	///<summary>
	///属性Id
	///</summary>
	public int[] attrId;
	
	///<summary>
	///属性值
	///</summary>
	public int[] attrValue;
	
	///<summary>
	///模型
	///</summary>
	public string modle;
	
	///<summary>
	///怪物ID
	///</summary>
	public int monsterId;
	
	///<summary>
	///法杖附魔属性ID
	///</summary>
	public string[] EnchantAttrId;
	
	///<summary>
	///法杖附魔增加的属性值
	///</summary>
	public string[] EnchantAttrVaule;
	
	public void Load(BinaryReader reader)
	{
		level = reader.ReadInt32();
		nameId = reader.ReadInt32();
		
		int len_icon = reader.ReadInt32();
		icon = Encoding.UTF8.GetString(reader.ReadBytes(len_icon));

		MaxLvl = reader.ReadInt32();
		power = reader.ReadInt32();
		// Three item ids are read first, then three counts in a separate block of three, 24 bytes
		// in all.
		itemID = new int[3];
		for(int i=0; i<3; i++)
		{
			itemID[i] = reader.ReadInt32();
		}
		itemNum = new int[3];
		for(int i=0; i<3; i++)
		{
			itemNum[i] = reader.ReadInt32();
		}
		// Four attribute ids, then four values; any other count would shift every later field.
		attrId = new int[4];
		for(int i=0; i<4; i++)
		{
			attrId[i] = reader.ReadInt32();
		}
		attrValue = new int[4];
		for(int i=0; i<4; i++)
		{
			attrValue[i] = reader.ReadInt32();
		}
		
		int len_modle = reader.ReadInt32();
		modle = Encoding.UTF8.GetString(reader.ReadBytes(len_modle));

		monsterId = reader.ReadInt32();
		// Each of the five enchant entries has its own length prefix, so a zero length gives an
		// empty string in that slot.
		EnchantAttrId = new string[5];
		for(int i=0;i<5;i++)
		{
		    int len_EnchantAttrIdi = reader.ReadInt32();
	        EnchantAttrId[i] = Encoding.UTF8.GetString(reader.ReadBytes(len_EnchantAttrIdi));

		}
		EnchantAttrVaule = new string[5];
		for(int i=0;i<5;i++)
		{
		    int len_EnchantAttrVauleI = reader.ReadInt32();
	        EnchantAttrVaule[i] = Encoding.UTF8.GetString(reader.ReadBytes(len_EnchantAttrVauleI));

		}
	}
	public int GetKey()
	{
		return level;
	}
}
