using System;
using System.IO;
using System.Text;

/// <summary>
/// One row of the item table. Load must read fields in exactly the order the file stores them;
/// there are no field tags, so a skipped or reordered read shifts every later field.
/// </summary>
[Serializable]
public class ItemInfo : IInfo
{
	/// <summary>
    /// 道具id
    /// </summary>
    public int itemId;
	
	///<summary>
	///道具显示名称
	///</summary>
	public int nameID;
	
	///<summary>
	///玩家职业
	///</summary>
	public string occCanUse;
	
	///<summary>
	///计费代码
	///</summary>
	public int dimondCharge;
	
	///<summary>
	///物品每格上限
	///</summary>
	public int maxCount;
	
	///<summary>
	///物品类型
	///</summary>
	public int type;
	
	///<summary>
	///物品能否使用
	///</summary>
	public int canUse;
	
	///<summary>
	///是否可出售
	///</summary>
	public int canSell;
	
	///<summary>
	///出售价格
	///</summary>
	public int sellprice;
	
	///<summary>
	///使用方式
	///</summary>
	public int useType;
	
	///<summary>
	///直接出售方式
	///</summary>
	public int linkType;
	
	///<summary>
	///图集类型
	///</summary>
	public int atlasType;
	
	///<summary>
	///功能打开ID
	///</summary>
	public int indirectUseType;
	
	///<summary>
	///传给服务器的参数
	///</summary>
	public int useTip;
	
	///<summary>
	///使用参数
	///</summary>
	public string useParamStr;
	
	///<summary>
	///物品模型
	///</summary>
	public string model;
	
	///<summary>
	///物品图标
	///</summary>
	public string icon;
	
	///<summary>
	///文本描述ID
	///</summary>
	public int des;
	
	///<summary>
	///名称颜色
	///</summary>
	public int color;
	
	///<summary>
	///物品星级数量
	///</summary>
	public int starNum;
	
	///<summary>
	///使用等级限制
	///</summary>
	public int useLevel;
	
	///<summary>
	///仓库折扣入口
	///</summary>
	public int shopLink;
	
	///<summary>
	///获取资源折扣参数
	///</summary>
	public string shopLinkSource;
	
	///<summary>
	///RewardGetEffect状态参数
	///</summary>
	public int modelparam;
	
	///<summary>
	///RewardGetEffect状态参数
	///</summary>
	public int modelrotation;
	
	///<summary>
	///RewardGetEffect状态参数
	///</summary>
	public int modelstate;
	
	///<summary>
	///是否能批量使用
	///</summary>
	public int canUseMore;
	
	///<summary>
	///选中滴金币
	///</summary>
	public int selltype;
	
	///<summary>
	///飞行动画
	///</summary>
	public int rotatez;
	
	///<summary>
	///飞行动画pos
	///</summary>
	public int posy;
	
	///<summary>
	///飞行动画scale
	///</summary>
	public int scacle;
	
	///<summary>
	///物品特效的音效ID
	///</summary>
	public int audioId;
	
	///<summary>
	///飞行动画昵称偏移
	///</summary>
	public int nameOffsetY;
	
	///<summary>
	///功能是否开放检查
	///</summary>
	public string funcLimitId;

	///<summary>
	///金币飞行位置
	///</summary>
	public int flyPos;
	
	///<summary>
	///金币飞行时间
	///</summary>
	public int flyTime;
	
	///<summary>
	///金币和物品飞行时的大小
	///</summary>
	public int flyScale;
	
	///<summary>
	///私房任务物品获取(与searchid是与此表中同一个值)
	///</summary>
	public int hallowEXP;
	
	///<summary>
	///物品分类id
	///</summary>
	public int sortId;
	
	///<summary>
	///派斯属性种类Id
	///</summary>
	public int attrId;
	
	///<summary>
	///派斯属性种类对应的值
	///</summary>
	public int attrval;
	
	///<summary>
	///是否显示详细信息，0-不显示，1-显示
	///</summary>
	public int showDetail;
	
	///<summary>
	///精钢火玉带来的魔钢法杖价格
	///</summary>
	public int magCyanitePrice;
	
	///<summary>
	///红点类型
	///</summary>
	public string itemRedPointType;

	///<summary>
	///部位（单独挂在骨骼上的饰品所在的身体部位）
	///</summary>
	public int data0;

	
	/// <summary>
	/// Each string is a 4-byte length followed by that many UTF-8 bytes. The length counts bytes,
	/// not characters, so a three-character Chinese name has a prefix of 9. A prefix of 0 gives an
	/// empty string.
	/// </summary>
	public void Load(BinaryReader reader)
	{
		itemId = reader.ReadInt32();
		nameID = reader.ReadInt32();
		
		// A negative length makes ReadBytes throw. A length past the end of the stream returns
		// only the bytes left, and the next ReadInt32 then throws EndOfStreamException. Invalid
		// UTF-8 is replaced rather than rejected.
		int len_occCanUse = reader.ReadInt32();
		occCanUse = Encoding.UTF8.GetString(reader.ReadBytes(len_occCanUse));

		dimondCharge = reader.ReadInt32();
		maxCount = reader.ReadInt32();
		type = reader.ReadInt32();
		canUse = reader.ReadInt32();
		canSell = reader.ReadInt32();
		sellprice = reader.ReadInt32();
		useType = reader.ReadInt32();
		linkType = reader.ReadInt32();
		atlasType = reader.ReadInt32();
		indirectUseType = reader.ReadInt32();
		useTip = reader.ReadInt32();
		
		// useParamStr, model and icon are three strings in a row; each prefix is read right before
		// its own bytes.
		int len_useParamStr = reader.ReadInt32();
		useParamStr = Encoding.UTF8.GetString(reader.ReadBytes(len_useParamStr));

		int len_model = reader.ReadInt32();
		model = Encoding.UTF8.GetString(reader.ReadBytes(len_model));

		int len_icon = reader.ReadInt32();
		icon = Encoding.UTF8.GetString(reader.ReadBytes(len_icon));

		des = reader.ReadInt32();
		color = reader.ReadInt32();
		starNum = reader.ReadInt32();
		useLevel = reader.ReadInt32();
		shopLink = reader.ReadInt32();
		
		int len_shopLinkSource = reader.ReadInt32();
		shopLinkSource = Encoding.UTF8.GetString(reader.ReadBytes(len_shopLinkSource));

		modelparam = reader.ReadInt32();
		modelrotation = reader.ReadInt32();
		modelstate = reader.ReadInt32();
		canUseMore = reader.ReadInt32();
		selltype = reader.ReadInt32();
		rotatez = reader.ReadInt32();
		posy = reader.ReadInt32();
		scacle = reader.ReadInt32();
		audioId = reader.ReadInt32();
		nameOffsetY = reader.ReadInt32();
		
		int len_funcLimitId = reader.ReadInt32();
		funcLimitId = Encoding.UTF8.GetString(reader.ReadBytes(len_funcLimitId));

		flyPos = reader.ReadInt32();
		flyTime = reader.ReadInt32();
		flyScale = reader.ReadInt32();
		hallowEXP = reader.ReadInt32();
		sortId = reader.ReadInt32();
		attrId = reader.ReadInt32();
		attrval = reader.ReadInt32();
		showDetail = reader.ReadInt32();
		magCyanitePrice = reader.ReadInt32();
		
		int len_itemRedPointType = reader.ReadInt32();
		itemRedPointType = Encoding.UTF8.GetString(reader.ReadBytes(len_itemRedPointType));
		data0 = reader.ReadInt32();

	}
	/// <summary>
	/// The item table is keyed by itemId, the first field read.
	/// </summary>
	public int GetKey()
	{
		return itemId;
	}
}
