using System;
using System.Collections.Generic;
using System.Text;
using Proto;

/// <summary>
/// One item of the hero's bags, body, depot or of a shown reward: the server's Proto.Item, or an
/// equipment row of the tables, with the attributes the item boxes show.
/// </summary>
public class MiracleItemInfo
{
	/// <summary>
	/// 格子位置（背包格子或身体部位）
	/// </summary>
	public uint pos;
	/// <summary>
	/// 物品唯一ID
	/// </summary>
	public ulong itemId;
	/// <summary>
	/// 物品表ID
	/// </summary>
	public int infoId;
	/// <summary>
	/// 数量
	/// </summary>
	public uint count;
	/// <summary>
	/// 是否绑定
	/// </summary>
	public bool isBind;
	/// <summary>
	/// 价格
	/// </summary>
	public uint price;
	/// <summary>
	/// 交易冷却结束时间（服务器秒）
	/// </summary>
	public uint marketCDEnd;
	/// <summary>
	/// 评分
	/// </summary>
	public uint score;
	/// <summary>
	/// 排序ID（物品表的sortId）
	/// </summary>
	public int sortId;
	/// <summary>
	/// 套装ID
	/// </summary>
	public uint suitId;
	/// <summary>
	/// 保存的套装ID
	/// </summary>
	public uint savesuitid;
	/// <summary>
	/// 洗练属性
	/// </summary>
	public List<ItemAttr> reAttr = new List<ItemAttr>();
	/// <summary>
	/// 洗练后尚未确认的属性
	/// </summary>
	public List<ItemAttr> cacheReattr = new List<ItemAttr>();
	/// <summary>
	/// 基础属性：属性类型 -> 值
	/// </summary>
	public Dictionary<uint, uint> baseAttrs = new Dictionary<uint, uint>();
	/// <summary>
	/// 卓越属性：属性类型 -> 值
	/// </summary>
	public Dictionary<uint, uint> extAttrs = new Dictionary<uint, uint>();
	/// <summary>
	/// 幸运属性：属性类型 -> 值
	/// </summary>
	public Dictionary<uint, uint> luckAttrs = new Dictionary<uint, uint>();
	/// <summary>
	/// 附加数据（时装的换装数据）
	/// </summary>
	public object data;

	/// <summary>
	/// 物品表中的这一行
	/// </summary>
	public ItemInfo itemInfo
	{
		get
		{
			return InfoMgr<ItemInfo>.Instance.GetInfo(this.infoId);
		}
	}

	/// <summary>
	/// 由服务器的物品数据填充，返回自身
	/// </summary>
	public MiracleItemInfo Data2ItemData(Item item)
	{
		this.pos = item.pos;
		this.itemId = item.itemId;
		this.infoId = item.infoId;
		this.count = item.count;
		this.isBind = item.bound;
		this.price = item.price;
		this.marketCDEnd = item.marketCDEnd;
		this.score = item.score;
		this.suitId = item.suitid;
		this.savesuitid = item.savesuitid;
		this.reAttr = item.reAttr;
		this.cacheReattr = item.reAttrCache;
		ItemInfo info = this.itemInfo;
		this.sortId = info != null ? info.sortId : 0;
		this.UpdateItemAttr();
		return this;
	}

	/// <summary>
	/// 由装备表的一行填充（未获得的装备的展示），返回自身
	/// </summary>
	public MiracleItemInfo Data2ItemData(EquipBaseInfo equip)
	{
		this.infoId = equip.id;
		this.count = 1;
		this.score = (uint)equip.score;
		ItemInfo info = this.itemInfo;
		this.sortId = info != null ? info.sortId : 0;
		this.UpdateItemAttr();
		return this;
	}

	/// <summary>
	/// 按装备表和英雄当前等级重新计算基础、卓越和幸运属性；不是装备的物品三者皆空
	/// </summary>
	public void UpdateItemAttr()
	{
		this.baseAttrs = new Dictionary<uint, uint>();
		this.extAttrs = new Dictionary<uint, uint>();
		this.luckAttrs = new Dictionary<uint, uint>();
		EquipBaseInfo equip = InfoMgr<EquipBaseInfo>.Instance.GetInfo(this.infoId);
		if (equip == null)
		{
			return;
		}
		this.baseAttrs = Singleton<ToolHelper>.Instance.GetEquipBaseAttr(equip);
		ItemInfo info = this.itemInfo;
		// Attribute rows are keyed by equip position * 100 + quality colour, as the item boxes read them.
		EquipAttrInfo attrInfo = InfoMgr<EquipAttrInfo>.Instance.GetInfo(equip.position * 100 + (info != null ? info.color : 0));
		if (attrInfo != null)
		{
			uint level = Singleton<MiracleHero>.Instance.OnLineHeroRole != null ? Singleton<MiracleHero>.Instance.OnLineHeroRole.level : 1;
			this.extAttrs = Singleton<ToolHelper>.Instance.GetEquipExtAttr(attrInfo, level);
			this.luckAttrs = Singleton<ToolHelper>.Instance.GetEquipLucklyAttr(attrInfo);
		}
	}

	/// <summary>
	/// 聊天中分享装备的数据，ToolHelper.PareseDetailData 读回：三段以'&amp;'分隔，段内以'|'分隔：
	/// 洗练属性（属性ID|值|等级 ...）&amp;绑定|交易冷却&amp;套装ID|身上该套装的件数；空段表示没有
	/// </summary>
	public override string ToString()
	{
		StringBuilder sb = new StringBuilder();
		if (this.reAttr != null)
		{
			for (int i = 0; i < this.reAttr.Count; i++)
			{
				ItemAttr attr = this.reAttr[i];
				sb.Append(attr.attrId).Append('|').Append(attr.attrValue).Append('|').Append(attr.attrLevle).Append('|');
			}
		}
		sb.Append('&');
		sb.Append(this.isBind ? 1 : 0).Append('|').Append(this.marketCDEnd);
		sb.Append('&');
		if (this.suitId != 0)
		{
			int num = 0;
			if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
			{
				Dictionary<uint, MiracleItemInfo> equipped = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
				if (equipped != null)
				{
					foreach (KeyValuePair<uint, MiracleItemInfo> kvp in equipped)
					{
						if (kvp.Value.suitId == this.suitId)
						{
							num++;
						}
					}
				}
			}
			sb.Append(this.suitId).Append('|').Append(num);
		}
		return sb.ToString();
	}
}
