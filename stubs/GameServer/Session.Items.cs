// Stand-in of the game's world and game servers: the role's items and currencies: the bag and the worn equipment sent at
// world entry, items given and taken, currencies changed, with the pushes the client handles, and the GM commands additem
// and money.
using System;
using System.Collections.Generic;
using Proto;

namespace GameServer
{
	public partial class Session
	{
		/// <summary>The items a new role finds in its bag: item table id and count.</summary>
		private static readonly int[,] StartingBag = { { 1001, 5 }, { 2001, 20 } };

		/// <summary>The currencies by CurrencyType and the names the GM command money takes for them.</summary>
		private static readonly Dictionary<string, int> CurrencyNames = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase)
		{
			{ "ticket", 1 }, { "cyanite", 2 }, { "coin", 3 }, { "star", 4 }, { "crystal", 5 }, { "element", 12 },
		};

		/// <summary>
		/// The worn equipment, with the state of each body position (CmdItemBodyList, sent at world entry).
		/// </summary>
		private CmdItemBodyList BodyList()
		{
			CmdItemBodyList list = new CmdItemBodyList();
			lock (this.State)
			{
				for (uint pos = 0; pos <= (uint)BodyPosition.BodyPosition_Boot; pos++)
				{
					BodyPositionData data = new BodyPositionData();
					data.bodyPos = pos;
					list.bodyPosData.Add(data);
				}
				list.occEquip1 = new BodyEquipData();
				list.occEquip1.occupation = this.Role.occupation;
				list.occEquip1.items.AddRange(this.State.Body.Values);
				// The client reads both occupations' sets; a role of one occupation has no second one.
				list.occEquip2 = new BodyEquipData();
			}
			return list;
		}

		/// <summary>
		/// The bag (302, with its size) and the currencies, at world entry; a new role first gets its starting bag.
		/// </summary>
		[AtWorldEntry]
		private void SendBag()
		{
			CmdItemListRes bag = new CmdItemListRes();
			lock (this.State)
			{
				if (!this.State.StartingBagGiven)
				{
					this.State.StartingBagGiven = true;
					for (int i = 0; i < StartingBag.GetLength(0); i++)
					{
						this.Store(this.State.Bag, this.State.BagSize, StartingBag[i, 0], (uint)StartingBag[i, 1], false);
					}
				}
				bag.bagSize = this.State.BagSize;
				bag.maxBagSize = this.State.MaxBagSize;
				bag.addBagSizeCount = this.State.BagExpands;
				bag.item.AddRange(this.State.Bag.Values);
			}
			this.Send((ushort)CmdItem.CmdItem_ListRes, bag);
			foreach (int currency in CurrencyNames.Values)
			{
				this.SendMoney(currency, false);
			}
		}

		/// <summary>
		/// Puts count of the item into the cells: onto its stacks first (up to the item table's maxCount), then into the
		/// first free cells below size. Nothing is stored when it does not fit. Returns the cells that changed, or null.
		/// </summary>
		private List<Item> Store(SortedDictionary<uint, Item> cells, uint size, int infoId, uint count, bool bound)
		{
			ItemInfo info;
			int max = this.world.Table<ItemInfo>().TryGetValue(infoId, out info) && info.maxCount > 1 ? info.maxCount : 1;
			uint room = 0;
			foreach (Item item in cells.Values)
			{
				if (item.infoId == infoId && item.bound == bound && item.count < max)
				{
					room += (uint)max - item.count;
				}
			}
			for (uint pos = 0; pos < size; pos++)
			{
				if (!cells.ContainsKey(pos))
				{
					room += (uint)max;
				}
			}
			if (room < count)
			{
				return null;
			}
			List<Item> changed = new List<Item>();
			foreach (Item item in cells.Values)
			{
				if (count > 0 && item.infoId == infoId && item.bound == bound && item.count < max)
				{
					uint add = Math.Min(count, (uint)max - item.count);
					item.count += add;
					count -= add;
					changed.Add(item);
				}
			}
			for (uint pos = 0; count > 0 && pos < size; pos++)
			{
				if (!cells.ContainsKey(pos))
				{
					Item item = new Item();
					item.pos = pos;
					item.itemId = this.Role.roleId << 32 | ++this.State.LastItemId;
					item.infoId = infoId;
					item.count = Math.Min(count, (uint)max);
					item.bound = bound;
					count -= item.count;
					cells.Add(pos, item);
					changed.Add(item);
				}
			}
			return changed;
		}

		/// <summary>
		/// Gives the role count of the item (a new stack or more on its stacks) and pushes the changed bag cells
		/// (CmdItemUpdateNtf, as a gain). False, and nothing given, when the bag has no room for them.
		/// </summary>
		public bool GiveItem(int infoId, uint count, bool bound = false)
		{
			List<Item> changed;
			lock (this.State)
			{
				changed = this.Store(this.State.Bag, this.State.BagSize, infoId, count, bound);
			}
			if (changed == null)
			{
				return false;
			}
			this.SendItems(changed, true);
			return true;
		}

		/// <summary>How many of the item the bag holds.</summary>
		public uint CountItem(int infoId)
		{
			uint count = 0;
			lock (this.State)
			{
				foreach (Item item in this.State.Bag.Values)
				{
					if (item.infoId == infoId)
					{
						count += item.count;
					}
				}
			}
			return count;
		}

		/// <summary>
		/// Takes count of the item from the bag, last stacks first, and pushes the changed cells (an emptied cell with
		/// count 0). False, and nothing taken, when the bag holds fewer.
		/// </summary>
		public bool TakeItem(int infoId, uint count)
		{
			if (this.CountItem(infoId) < count)
			{
				return false;
			}
			List<Item> changed = new List<Item>();
			lock (this.State)
			{
				List<Item> stacks = new List<Item>(this.State.Bag.Values).FindAll((i) => i.infoId == infoId);
				for (int i = stacks.Count - 1; i >= 0 && count > 0; i--)
				{
					uint take = Math.Min(count, stacks[i].count);
					stacks[i].count -= take;
					count -= take;
					if (stacks[i].count == 0)
					{
						this.State.Bag.Remove(stacks[i].pos);
					}
					changed.Add(stacks[i]);
				}
			}
			this.SendItems(changed, false);
			return true;
		}

		/// <summary>Pushes bag cells that changed (CmdItemUpdateNtf); a gain shows its tip.</summary>
		public void SendItems(List<Item> items, bool gain)
		{
			CmdItemUpdateNtf ntf = new CmdItemUpdateNtf();
			ntf.item.AddRange(items);
			ntf.newGet = gain;
			this.Send((ushort)CmdItem.CmdItem_UpdateNtf, ntf);
		}

		/// <summary>The role's amount of the currency (CurrencyType).</summary>
		public ulong Money(int currency)
		{
			lock (this.State)
			{
				ulong amount;
				return this.State.Money.TryGetValue(currency, out amount) ? amount : 0;
			}
		}

		/// <summary>
		/// Adds amount (less when negative) to the role's currency (CurrencyType) and pushes the new amount, with its
		/// tip. False, and nothing changed, when the role has less than it would take or the currency is unknown.
		/// </summary>
		public bool ChangeMoney(int currency, long amount)
		{
			if (!CurrencyNames.ContainsValue(currency))
			{
				return false;
			}
			lock (this.State)
			{
				ulong now = this.Money(currency);
				if (amount < 0 && now < (ulong)-amount)
				{
					return false;
				}
				this.State.Money[currency] = (ulong)((long)now + amount);
			}
			this.SendMoney(currency, true);
			return true;
		}

		/// <summary>The push that carries the currency's amount (coin, ticket and cyanite share one).</summary>
		private void SendMoney(int currency, bool tip)
		{
			uint amount = (uint)Math.Min(this.Money(currency), uint.MaxValue);
			switch (currency)
			{
				case 4:
					CmdAttrStarNtf star = new CmdAttrStarNtf();
					star.star = amount;
					star.ntf = tip;
					this.Send((ushort)Net.ProtoDef.StarNtf, star);
					break;
				case 5:
					CmdAttrMagCrystalNtf crystal = new CmdAttrMagCrystalNtf();
					crystal.magCrystal = amount;
					this.Send((ushort)Net.ProtoDef.MagCrystalNtf, crystal);
					break;
				case 12:
					CmdAttrElementNtf element = new CmdAttrElementNtf();
					element.element = amount;
					element.ntf = tip;
					this.Send((ushort)Net.ProtoDef.ElementNtf, element);
					break;
				default:
					CmdAttrCoinNtf coin = new CmdAttrCoinNtf();
					if (currency == 1)
					{
						coin.ticket = amount;
					}
					else if (currency == 2)
					{
						coin.cyanite = amount;
					}
					else
					{
						coin.coin = amount;
					}
					coin.ntf = tip;
					this.Send((ushort)Net.ProtoDef.CoinNtf, coin);
					break;
			}
		}

		/// <summary>//gm additem &lt;itemId&gt; &lt;count&gt;: the item (item table id) into the bag.</summary>
		[Gm("additem")]
		private void GmAddItem(string param)
		{
			string[] parts = param.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			int infoId;
			uint count = 1;
			if (parts.Length == 0 || !int.TryParse(parts[0], out infoId) || (parts.Length > 1 && !uint.TryParse(parts[1], out count)) || count == 0)
			{
				Console.WriteLine(this.tag + "    (usage: additem <itemId> <count>)");
				return;
			}
			if (!this.GiveItem(infoId, count))
			{
				Console.WriteLine(this.tag + "    (the bag has no room for " + count + " of " + infoId + ")");
			}
		}

		/// <summary>//gm money &lt;currency&gt; &lt;amount&gt;: the amount (negative takes) added to the currency (its
		/// CurrencyType number or ticket, cyanite, coin, star, crystal, element).</summary>
		[Gm("money")]
		private void GmMoney(string param)
		{
			string[] parts = param.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			int currency;
			long amount;
			if (parts.Length != 2 || !(CurrencyNames.TryGetValue(parts[0], out currency) || int.TryParse(parts[0], out currency))
				|| !long.TryParse(parts[1], out amount))
			{
				Console.WriteLine(this.tag + "    (usage: money <ticket|cyanite|coin|star|crystal|element> <amount>)");
				return;
			}
			if (!this.ChangeMoney(currency, amount))
			{
				Console.WriteLine(this.tag + "    (no currency " + parts[0] + ", or less than " + (-amount) + " of it)");
			}
		}
	}
}
