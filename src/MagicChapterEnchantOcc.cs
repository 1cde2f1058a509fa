/*
 * Reads an attribute id, used as the key, then exactly nine Int32 values into occAttrId, 40 bytes
 * per row.
 */
using System;
using System.IO;

[Serializable]
public class MagicChapterEnchantOcc : IInfo
{
	///<summary>
	///属性ID
	///</summary>
	public int attrId;
	
	///<summary>
	///道具识块对应的职业的属性加成
	///</summary>
	public int[] occAttrId;
	
	public void Load(BinaryReader reader)
	{
		attrId = reader.ReadInt32();
		occAttrId = new int[9];
		for(int i=0; i<9; i++)
		{
			occAttrId[i] = reader.ReadInt32();
		}
	}
	public int GetKey()
	{
		return attrId;
	}
}
