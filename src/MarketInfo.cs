using System;
using System.IO;

[Serializable]
public class MarketInfo : IInfo
{
	///<summary>
	///商品ID
	///</summary>
	public int id;
	
	///<summary>
	///分类
	///</summary>
	public int mainClass;
	
	///<summary>
	///分类子类
	///</summary>
	public int subClass;
	
	///<summary>
	///搜索参数
	///</summary>
	public int[] pararm;
	
	///<summary>
	///商品类型
	///</summary>
	public int marketType;
	
	///<summary>
	///商品的ID
	///</summary>
	public int marketInfoId;
	
	///<summary>
	///道具ID
	///</summary>
	public int itemId;
	
	///<summary>
	///宠物ID
	///</summary>
	public int petId;
	
	///<summary>
	///出售最小价格
	///</summary>
	public int minPrice;
	
	///<summary>
	///出售最大价格
	///</summary>
	public int maxPrice;
	
	///<summary>
	///默认寄售价格
	///</summary>
	public int priceInit;
	
	///<summary>
	///拍卖免费价格
	///</summary>
	public int freePrice;
	
	///<summary>
	///上架翻盘系数
	///</summary>
	public int flipOver;
	
	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		mainClass = reader.ReadInt32();
		subClass = reader.ReadInt32();
		// The three pararm values come right after subClass with no count in the file, so the
		// array size decides where marketType starts.
		pararm = new int[3];
		for(int i=0;i<3;i++)
		{
		    pararm[i] = reader.ReadInt32();

		}
		marketType = reader.ReadInt32();
		marketInfoId = reader.ReadInt32();
		itemId = reader.ReadInt32();
		petId = reader.ReadInt32();
		// The prices are taken as stored. Nothing here checks that minPrice does not exceed
		// maxPrice or that priceInit lies between them.
		minPrice = reader.ReadInt32();
		maxPrice = reader.ReadInt32();
		priceInit = reader.ReadInt32();
		freePrice = reader.ReadInt32();
		flipOver = reader.ReadInt32();
	}
	public int GetKey()
	{
		return id;
	}
}
