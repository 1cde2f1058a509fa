using System;
using System.Collections.Generic;
using System.Text;
using Proto;

/// <summary>
/// The hero's horses: one entry per horse type (owned, or shown locked from the horse table),
/// the horse being ridden, and the daily capture count.
/// </summary>
public class MiracleHeroHorse
{
	/// <summary>
	/// One horse: the server's HorseData, or a rank-1 row of the horse table for a type not owned
	/// yet (islock).
	/// </summary>
	public class HeroHorse : IComparable<HeroHorse>
	{
		public uint id;
		/// <summary>
		/// 马表ID：类型 * 1000 + 阶
		/// </summary>
		public int infoId;
		/// <summary>
		/// 马的类型（马表的types）
		/// </summary>
		public int horseType;
		public uint level;
		public uint exp;
		/// <summary>
		/// 星级（马表的rank）
		/// </summary>
		public int star;
		/// <summary>
		/// 品质颜色
		/// </summary>
		public int color;
		public int sortId;
		/// <summary>
		/// 装备阶数
		/// </summary>
		public uint equipStep;
		/// <summary>
		/// 每个装备位是否已激活
		/// </summary>
		public List<bool> equipPosActives = new List<bool>();
		public List<HorseStone> stones = new List<HorseStone>();
		/// <summary>
		/// 未拥有（只是马表中的一行）
		/// </summary>
		public bool islock;
		/// <summary>
		/// 评分
		/// </summary>
		public uint score;
		/// <summary>
		/// 分享时的交易物品ID
		/// </summary>
		public ulong ShareId;

		public HeroHorse Data2HeroHorse(HorseData data)
		{
			this.id = data.id;
			this.infoId = data.infoId;
			this.level = data.level;
			this.equipStep = data.equipStep;
			this.equipPosActives = new List<bool>(data.equipPosActive);
			this.stones = new List<HorseStone>(data.stone);
			this.islock = false;
			this.SetInfo(InfoMgr<HorseInfo>.Instance.GetInfo(this.infoId));
			this.CalScore();
			return this;
		}

		public HeroHorse Data2HeroHorse(HorseInfo info)
		{
			this.id = 0;
			this.infoId = info.id;
			this.level = 1;
			this.islock = true;
			this.SetInfo(info);
			this.CalScore();
			return this;
		}

		private void SetInfo(HorseInfo info)
		{
			if (info == null)
			{
				return;
			}
			this.horseType = info.types;
			this.star = info.rank;
			this.color = info.color;
			this.sortId = info.sortId;
		}

		/// <summary>
		/// 评分：马表本阶的评分 + 马等级表（类型 * 10000 + 等级）的评分 + 每块马石的评分 * 等级 + 当前装备阶的评分
		/// </summary>
		public void CalScore()
		{
			int value = 0;
			HorseInfo info = InfoMgr<HorseInfo>.Instance.GetInfo(this.infoId);
			if (info != null)
			{
				value += info.score;
				HorseLevel levelInfo = InfoMgr<HorseLevel>.Instance.GetInfo(info.types * 10000 + (int)this.level);
				if (levelInfo != null)
				{
					value += levelInfo.score;
				}
				for (int i = 0; i < this.stones.Count; i++)
				{
					// The stone row id is StoneType * 1000 + horse rank.
					HorseStoneInfo stoneInfo = InfoMgr<HorseStoneInfo>.Instance.GetInfo((int)this.stones[i].StoneType * 1000 + info.rank);
					if (stoneInfo != null)
					{
						value += stoneInfo.score * (int)this.stones[i].StoneLvl;
					}
				}
				foreach (KeyValuePair<int, HorseEquipStepUp> kvp in InfoMgr<HorseEquipStepUp>.Instance.InfoDic)
				{
					if (kvp.Value.horseType == this.horseType && kvp.Value.equipOrder == this.equipStep)
					{
						value += kvp.Value.score;
						break;
					}
				}
			}
			this.score = (uint)value;
		}

		/// <summary>
		/// 聊天中分享马的数据，ToolHelper.PareseDetailData 读回：等级-马表ID-装备阶&amp;石类型-石等级|...&amp;装备位激活|...
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(this.level).Append('-').Append(this.infoId).Append('-').Append(this.equipStep);
			sb.Append('&');
			for (int i = 0; i < this.stones.Count; i++)
			{
				if (i > 0)
				{
					sb.Append('|');
				}
				sb.Append(this.stones[i].StoneType).Append('-').Append(this.stones[i].StoneLvl);
			}
			sb.Append('&');
			for (int i = 0; i < this.equipPosActives.Count; i++)
			{
				if (i > 0)
				{
					sb.Append('|');
				}
				sb.Append(this.equipPosActives[i]);
			}
			return sb.ToString();
		}

		/// <summary>
		/// HorseList.Sort() 按 sortId 从小到大
		/// </summary>
		public int CompareTo(HeroHorse other)
		{
			return this.sortId.CompareTo(other.sortId);
		}
	}

	/// <summary>
	/// 所有马（每个类型一匹）
	/// </summary>
	public List<HeroHorse> HorseList = new List<HeroHorse>();
	/// <summary>
	/// 当前骑乘的马；没有时为null
	/// </summary>
	public HeroHorse m_HeroHorse;
	/// <summary>
	/// 今日捕获次数
	/// </summary>
	public uint CollectDayTimes;
	/// <summary>
	/// 上次捕获的日期
	/// </summary>
	public uint LastCollectDayTime;

	/// <summary>
	/// 马装备的红点：已拥有的马有未激活的装备位，且本阶该位的装备的星级、等级要求都满足、材料足够
	/// </summary>
	public bool IsShowHorseEquipPoint(HeroHorse horse)
	{
		if (horse == null || horse.islock)
		{
			return false;
		}
		for (int pIndex = 0; pIndex < horse.equipPosActives.Count; pIndex++)
		{
			if (horse.equipPosActives[pIndex])
			{
				continue;
			}
			foreach (KeyValuePair<int, HorseEquipInfo> kvp in InfoMgr<HorseEquipInfo>.Instance.InfoDic)
			{
				HorseEquipInfo item = kvp.Value;
				if (item.horseType != horse.horseType || item.horseEquipType != pIndex || item.equipOrder != horse.equipStep)
				{
					continue;
				}
				if (horse.star < item.horseStar || horse.level < item.horseLevel)
				{
					break;
				}
				bool enough = true;
				for (int i = 0; i < item.costItemID.Length; i++)
				{
					if (item.costItemID[i] != 0 && Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(item.costItemID[i]) < item.costItemNum[i])
					{
						enough = false;
						break;
					}
				}
				if (enough)
				{
					return true;
				}
				break;
			}
		}
		return false;
	}
}
