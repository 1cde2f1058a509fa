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
		private static readonly int[,] StartingBag = { { 1001, 5 }, { 2001, 20 }, { 100401, 1 } };

		/// <summary>What a new role finds in its temporary bag: item table id and count.</summary>
		private static readonly int[,] StartingTempBag = { { 2002, 1 } };

		/// <summary>What a new role wears: item table id and body position (BodyPosition).</summary>
		private static readonly int[,] StartingBody = { { 100801, (int)BodyPosition.BodyPosition_Boot } };

		/// <summary>The currencies by CurrencyType and the names the GM command money takes for them.</summary>
		private static readonly Dictionary<string, int> CurrencyNames = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase)
		{
			{ "ticket", 1 }, { "cyanite", 2 }, { "coin", 3 }, { "star", 4 }, { "crystal", 5 }, { "element", 12 },
		};

		/// <summary>
		/// The worn equipment, with the state of each body position (CmdItemBodyList, sent at world entry); a new role first
		/// puts on what it starts in.
		/// </summary>
		private CmdItemBodyList BodyList()
		{
			CmdItemBodyList list = new CmdItemBodyList();
			lock (this.State)
			{
				if (!this.State.StartingBodyGiven)
				{
					this.State.StartingBodyGiven = true;
					for (int i = 0; i < StartingBody.GetLength(0); i++)
					{
						Item item = this.Become(new Item(), StartingBody[i, 0]);
						item.pos = (uint)StartingBody[i, 1];
						item.itemId = this.Role.roleId << 32 | ++this.State.LastItemId;
						item.count = 1;
						this.State.Body[item.pos] = item;
					}
				}
				for (uint pos = 0; pos <= (uint)BodyPosition.BodyPosition_Boot; pos++)
				{
					list.bodyPosData.Add(this.BodyData(pos));
				}
				list.occEquip1 = new BodyEquipData();
				list.occEquip1.occupation = this.Role.occupation;
				list.occEquip1.items.AddRange(this.State.Body.Values);
				// The client reads both occupations' sets; a role of one occupation has no second one.
				list.occEquip2 = new BodyEquipData();
			}
			return list;
		}

		/// <summary>The strengthening of the body position (its enhance, append and step levels, its gems).</summary>
		private BodyPositionData BodyData(uint pos)
		{
			return Entry(this.State.BodyData, pos, () => new BodyPositionData { bodyPos = pos });
		}

		/// <summary>The map's entry for the key, made (and kept) when it has none.</summary>
		private static TValue Entry<TKey, TValue>(IDictionary<TKey, TValue> map, TKey key, Func<TValue> make)
		{
			TValue value;
			if (!map.TryGetValue(key, out value))
			{
				value = make();
				map.Add(key, value);
			}
			return value;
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
			CmdDepotNumNtf depot = new CmdDepotNumNtf();
			depot.pageNum = this.State.DepotPages;
			this.Send((ushort)CmdItem.CmdDepot_NumNtf, depot);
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
					item.price = info != null ? (uint)info.sellprice : 0;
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

		/// <summary>A reply that carries nothing but its id (the client reads no fields of it).</summary>
		[ProtoBuf.ProtoContract]
		private class EmptyReply
		{
		}

		/// <summary>The bag's item at the cell, when it is the one with that id.</summary>
		private Item BagItem(uint pos, ulong itemId)
		{
			Item item;
			return this.State.Bag.TryGetValue(pos, out item) && item.itemId == itemId ? item : null;
		}

		/// <summary>Takes count from the stack (the whole cell when it empties); the changed cell.</summary>
		private static Item TakeFrom(SortedDictionary<uint, Item> cells, Item item, uint count)
		{
			Item changed = ProtoBuf.Serializer.DeepClone(item);
			changed.count = item.count - Math.Min(count, item.count);
			if (changed.count == 0)
			{
				cells.Remove(item.pos);
			}
			else
			{
				item.count = changed.count;
			}
			return changed;
		}

		/// <summary>The first cell below size that holds nothing.</summary>
		private static uint FreeCell(SortedDictionary<uint, Item> cells, uint size)
		{
			uint pos = 0;
			while (pos < size && cells.ContainsKey(pos))
			{
				pos++;
			}
			return pos;
		}

		/// <summary>An item used from the bag: one (or count) taken, and the use answered.</summary>
		[Answers((int)CmdItem.CmdItem_UseReq)]
		private void UseItem(CmdItemUseReq req)
		{
			Item changed;
			lock (this.State)
			{
				Item item = this.BagItem(req.pos, req.itemId);
				if (item == null)
				{
					Console.WriteLine(this.tag + "    (no item " + req.itemId + " in cell " + req.pos + ")");
					return;
				}
				changed = TakeFrom(this.State.Bag, item, Math.Max(req.count, 1));
			}
			this.SendItems(new List<Item> { changed }, false);
			CmdItemUseRes res = new CmdItemUseRes();
			res.itemId = changed.itemId;
			res.infoId = changed.infoId;
			this.Send((ushort)CmdItem.CmdItem_UseRes, res);
		}

		/// <summary>Items sold to the shop: taken from the bag, paid in coin at the item's price.</summary>
		[Answers((int)CmdItem.CmdItem_SellReq)]
		private void SellItem(CmdItemSellReq req)
		{
			Item changed;
			lock (this.State)
			{
				Item item = this.BagItem(req.pos, req.itemId);
				if (item == null)
				{
					Console.WriteLine(this.tag + "    (no item " + req.itemId + " in cell " + req.pos + ")");
					return;
				}
				uint count = Math.Min(Math.Max(req.count, 1), item.count);
				changed = TakeFrom(this.State.Bag, item, count);
				this.State.Money[3] = this.Money(3) + (ulong)item.price * count;
			}
			this.SendItems(new List<Item> { changed }, false);
			this.SendMoney(3, true);
			this.Send((ushort)CmdItem.CmdItem_SellRes, new EmptyReply());
		}

		/// <summary>Items recycled from the bag: taken, paid in coin at their price.</summary>
		[Answers((int)CmdItem.CmdItem_EquipRecoverReq)]
		private void RecoverItems(CmdItemEquipRecoverReq req)
		{
			List<Item> changed = new List<Item>();
			ulong coin = 0;
			lock (this.State)
			{
				for (int i = 0; i < req.poses.Count && i < req.itemIds.Count; i++)
				{
					Item item = this.BagItem(req.poses[i], req.itemIds[i]);
					if (item != null)
					{
						coin += (ulong)item.price * item.count;
						changed.Add(TakeFrom(this.State.Bag, item, item.count));
					}
				}
				this.State.Money[3] = this.Money(3) + coin;
			}
			this.SendItems(changed, false);
			this.SendMoney(3, true);
			this.Send((ushort)CmdItem.CmdItem_EquipRecoverRes, new EmptyReply());
		}

		/// <summary>
		/// The bag sorted: its items moved to the first cells in the order of the item table's kinds (sortId), then ids;
		/// the answer names each item's old cell in its new order.
		/// </summary>
		[Answers((int)CmdItem.CmdItem_SortReq)]
		private void SortBag(CmdItemSortReq req)
		{
			CmdItemSortRes res = new CmdItemSortRes();
			lock (this.State)
			{
				Dictionary<int, ItemInfo> table = this.world.Table<ItemInfo>();
				List<Item> items = new List<Item>(this.State.Bag.Values);
				Func<Item, int> kind = (i) => table.ContainsKey(i.infoId) ? table[i.infoId].sortId : int.MaxValue;
				items.Sort((a, b) => kind(a) != kind(b) ? kind(a).CompareTo(kind(b)) : a.infoId != b.infoId ? a.infoId.CompareTo(b.infoId) : a.pos.CompareTo(b.pos));
				this.State.Bag.Clear();
				for (int i = 0; i < items.Count; i++)
				{
					res.oldPos.Add(items[i].pos);
					res.num.Add(items[i].count);
					res.itemId.Add(items[i].itemId);
					items[i].pos = (uint)i;
					this.State.Bag.Add((uint)i, items[i]);
				}
			}
			this.Send((ushort)CmdItem.CmdItem_SortRes, res);
		}

		/// <summary>The bag expanded by the next row of the unlock table (ItemBagUnlockInfo), paid in cyanite.</summary>
		[Answers((int)CmdItem.CmdItem_AddItemBagSizeReq)]
		private void ExpandBag(CmdItemAddItemBagSizeReq req)
		{
			ItemBagUnlockInfo unlock;
			lock (this.State)
			{
				if (!this.world.Table<ItemBagUnlockInfo>().TryGetValue((int)this.State.BagExpands + 1, out unlock)
					|| this.State.BagSize >= this.State.MaxBagSize || !this.ChangeMoney(2, -unlock.price))
				{
					Console.WriteLine(this.tag + "    (the bag cannot be expanded)");
					return;
				}
				this.State.BagExpands++;
				this.State.BagSize = Math.Min(this.State.MaxBagSize, this.State.BagSize + 5);
			}
			CmdItemAddItemBagSizeNtf ntf = new CmdItemAddItemBagSizeNtf();
			ntf.addBagSizeCount = this.State.BagExpands;
			ntf.currSize = this.State.BagSize;
			this.Send((ushort)CmdItem.CmdItem_AddItemBagSizeNtf, ntf);
		}

		/// <summary>The warehouse page's cells.</summary>
		private SortedDictionary<uint, Item> DepotPage(uint page)
		{
			return Entry(this.State.Depot, page, () => new SortedDictionary<uint, Item>());
		}

		[Answers((int)CmdItem.CmdDepot_ItemListReq)]
		private void DepotList(CmdDepotItemListReq req)
		{
			CmdDepotItemListRes res = new CmdDepotItemListRes();
			lock (this.State)
			{
				res.page = req.page;
				res.items.AddRange(this.DepotPage(req.page).Values);
			}
			this.Send((ushort)CmdItem.CmdDepot_ItemListRes, res);
		}

		/// <summary>A bag item stored into the first free cell of the warehouse page.</summary>
		[Answers((int)CmdItem.CmdDepot_ItemInReq)]
		private void DepotIn(CmdDepotItemInReq req)
		{
			Item changed;
			Item stored;
			lock (this.State)
			{
				Item item = this.BagItem(req.bagPos, req.itemId);
				SortedDictionary<uint, Item> page = this.DepotPage(req.page);
				uint cell = FreeCell(page, 25);
				if (item == null || req.page >= this.State.DepotPages || cell >= 25)
				{
					Console.WriteLine(this.tag + "    (item " + req.itemId + " cannot be stored on page " + req.page + ")");
					return;
				}
				uint count = req.itemNum == 0 ? item.count : Math.Min(req.itemNum, item.count);
				changed = TakeFrom(this.State.Bag, item, count);
				stored = ProtoBuf.Serializer.DeepClone(item);
				stored.count = count;
				stored.pos = cell;
				page.Add(cell, stored);
			}
			this.SendItems(new List<Item> { changed }, false);
			CmdDepotItemUpdateNtf ntf = new CmdDepotItemUpdateNtf();
			ntf.item.Add(stored);
			this.Send((ushort)CmdItem.CmdDepot_ItemUpdateNtf, ntf);
			this.Send((ushort)CmdItem.CmdDepot_ItemInRes, new EmptyReply());
		}

		/// <summary>A warehouse item taken out into the first free cell of the bag.</summary>
		[Answers((int)CmdItem.CmdDepot_ItemOutReq)]
		private void DepotOut(CmdDepotItemOutReq req)
		{
			Item moved;
			lock (this.State)
			{
				SortedDictionary<uint, Item> page = this.DepotPage(req.page);
				Item item;
				uint cell = FreeCell(this.State.Bag, this.State.BagSize);
				if (!page.TryGetValue(req.depotPos, out item) || item.itemId != req.itemId || cell >= this.State.BagSize)
				{
					Console.WriteLine(this.tag + "    (item " + req.itemId + " cannot be taken out of page " + req.page + ")");
					return;
				}
				page.Remove(req.depotPos);
				moved = item;
				moved.pos = cell;
				this.State.Bag.Add(cell, moved);
			}
			this.SendItems(new List<Item> { moved }, false);
			CmdDepotItemOutRes res = new CmdDepotItemOutRes();
			res.depotPos = (int)req.depotPos;
			this.Send((ushort)CmdItem.CmdDepot_ItemOutRes, res);
		}

		/// <summary>The warehouse sorted: each page's items moved to its first cells, by item id.</summary>
		[Answers((int)CmdItem.CmdDepot_SortReq)]
		private void DepotSort(CmdDepotSortReq req)
		{
			CmdDepotSortRes res = new CmdDepotSortRes();
			lock (this.State)
			{
				foreach (KeyValuePair<uint, SortedDictionary<uint, Item>> page in this.State.Depot)
				{
					List<Item> items = new List<Item>(page.Value.Values);
					items.Sort((a, b) => a.infoId != b.infoId ? a.infoId.CompareTo(b.infoId) : a.pos.CompareTo(b.pos));
					page.Value.Clear();
					CmdDepotSortRes.All all = new CmdDepotSortRes.All();
					all.page = page.Key;
					for (int i = 0; i < items.Count; i++)
					{
						items[i].pos = (uint)i;
						page.Value.Add((uint)i, items[i]);
					}
					all.items.AddRange(items);
					res.all.Add(all);
				}
			}
			this.Send((ushort)CmdItem.CmdDepot_SortRes, res);
		}

		/// <summary>The next warehouse page opened, paid in tickets at the unlock table's price (ItemBagUnlockInfo.warePrice).</summary>
		[Answers((int)CmdItem.CmdDepot_UnlockReq)]
		private void DepotUnlock(CmdDepotUnlockReq req)
		{
			ItemBagUnlockInfo unlock;
			lock (this.State)
			{
				if (!this.world.Table<ItemBagUnlockInfo>().TryGetValue((int)this.State.DepotPages, out unlock) || this.State.DepotPages >= 6
					|| !this.ChangeMoney(1, -unlock.warePrice))
				{
					Console.WriteLine(this.tag + "    (no warehouse page to open)");
					return;
				}
				this.State.DepotPages++;
			}
			CmdDepotNumNtf ntf = new CmdDepotNumNtf();
			ntf.pageNum = this.State.DepotPages;
			this.Send((ushort)CmdItem.CmdDepot_NumNtf, ntf);
		}

		/// <summary>
		/// A bag item put on at the body position; what was worn there goes into its bag cell, or, asked to be recycled
		/// (autoRecover, the white piece's prompt 1077), is recycled for its price in coin. The cell's update empties it
		/// first (count 0), so that the client, whose worn piece is the cell's object, takes the old piece as a new object.
		/// </summary>
		[Answers((int)CmdItem.CmdItem_Equip)]
		private void Equip(CmdItemEquip req)
		{
			Item item;
			Item cell;
			List<Item> cells = new List<Item>();
			ulong recycled = 0;
			lock (this.State)
			{
				if (!this.State.Bag.TryGetValue(req.bagPos, out item) || req.occ != this.Role.occupation)
				{
					Console.WriteLine(this.tag + "    (nothing to wear in cell " + req.bagPos + ")");
					return;
				}
				this.State.Bag.Remove(req.bagPos);
				Item worn;
				cell = ProtoBuf.Serializer.DeepClone(item);
				cell.count = 0;
				cells.Add(cell);
				if (this.State.Body.TryGetValue(req.bodyPos, out worn) && req.autoRecover)
				{
					recycled = (ulong)worn.price * Math.Max(worn.count, 1);
					this.State.Money[3] = this.Money(3) + recycled;
				}
				else if (worn != null)
				{
					worn.pos = req.bagPos;
					this.State.Bag.Add(req.bagPos, worn);
					cells.Add(worn);
				}
				item.pos = req.bodyPos;
				this.State.Body[req.bodyPos] = item;
			}
			CmdItemEquipRes res = new CmdItemEquipRes();
			res.bagPos = req.bagPos;
			res.bind = item.bound;
			res.occ = (int)req.occ;
			res.bodyPos = req.bodyPos;
			this.Send((ushort)CmdItem.CmdItem_EquipRes, res);
			this.SendItems(cells, false);
			if (recycled > 0)
			{
				this.SendMoney(3, true);
			}
		}

		/// <summary>The item worn at the body position taken off into the first free bag cell.</summary>
		[Answers((int)CmdItem.CmdItem_UnEquip)]
		private void UnEquip(CmdItemUnEquip req)
		{
			Item item;
			lock (this.State)
			{
				uint cell = FreeCell(this.State.Bag, this.State.BagSize);
				if (!this.State.Body.TryGetValue(req.pos, out item) || cell >= this.State.BagSize)
				{
					Console.WriteLine(this.tag + "    (nothing worn at " + req.pos + ", or no room in the bag)");
					return;
				}
				this.State.Body.Remove(req.pos);
				item.pos = cell;
				this.State.Bag.Add(cell, item);
			}
			this.SendItems(new List<Item> { item }, false);
			CmdItemUnEquipRes res = new CmdItemUnEquipRes();
			res.occ = (int)req.occ;
			res.pos = req.pos;
			this.Send((ushort)CmdItem.CmdItem_UnEquipRes, res);
		}

		/// <summary>The temporary bag; a new role first gets its starting one.</summary>
		private List<TempItemBag> TempBag()
		{
			if (!this.State.StartingTempBagGiven)
			{
				this.State.StartingTempBagGiven = true;
				for (int i = 0; i < StartingTempBag.GetLength(0); i++)
				{
					this.State.TempBag.Add(new TempItemBag { infoId = StartingTempBag[i, 0], count = (uint)StartingTempBag[i, 1], pos = (uint)i });
				}
			}
			return this.State.TempBag;
		}

		/// <summary>The temporary bag listed (the lotto's warehouse asks for it when it opens).</summary>
		[Answers((int)CmdItem.CmdItem_TempBagListReq)]
		private void TempBagList(CmdItemTempBagListReq req)
		{
			CmdItemTempBagListRes res = new CmdItemTempBagListRes();
			lock (this.State)
			{
				res.TempBag.AddRange(this.TempBag());
			}
			this.Send((ushort)CmdItem.CmdItem_TempBagListRes, res);
		}

		/// <summary>
		/// Temporary bag items moved into the bag (those that fit, on their stacks or in free cells); what is left moves up
		/// to the first cells and is pushed (CmdItemTempBagNtf).
		/// </summary>
		private void FetchTempItems(Predicate<TempItemBag> which)
		{
			List<TempItemBag> fetched;
			lock (this.State)
			{
				fetched = this.TempBag().FindAll(which);
			}
			foreach (TempItemBag item in fetched)
			{
				if (this.GiveItem(item.infoId, item.count, item.bound))
				{
					lock (this.State)
					{
						this.State.TempBag.Remove(item);
					}
				}
			}
			CmdItemTempBagNtf ntf = new CmdItemTempBagNtf();
			lock (this.State)
			{
				for (int i = 0; i < this.State.TempBag.Count; i++)
				{
					this.State.TempBag[i].pos = (uint)i;
				}
				ntf.TempBag.AddRange(this.State.TempBag);
			}
			this.Send((ushort)CmdItem.CmdItem_TempBagNtf, ntf);
		}

		/// <summary>Every temporary bag item that fits taken into the bag.</summary>
		[Answers((int)CmdItem.CmdItem_TempBagBatchItemReq)]
		private void TempBagFetchAll(CmdItemTempBagBatchItemReq req)
		{
			this.FetchTempItems((i) => true);
			this.Send((ushort)CmdItem.CmdItem_TempBagBatchItemRes, new EmptyReply());
		}

		/// <summary>The temporary bag's item at the cell taken into the bag.</summary>
		[Answers((int)CmdItem.CmdItem_TempBagSingleItemReq)]
		private void TempBagFetch(CmdItemTempBagSingleItemReq req)
		{
			this.FetchTempItems((i) => i.pos == (uint)req.pos && i.infoId == req.infoId);
			this.Send((ushort)CmdItem.CmdItem_TempBagSingleItemRes, new EmptyReply());
		}

		/// <summary>The temporary bag sorted by item id.</summary>
		[Answers((int)CmdItem.CmdItem_TempBagSortItemReq)]
		private void TempBagSort(CmdItemTempBagSortItemReq req)
		{
			CmdItemTempBagSortItemRes res = new CmdItemTempBagSortItemRes();
			lock (this.State)
			{
				List<TempItemBag> bag = this.TempBag();
				bag.Sort((a, b) => a.infoId.CompareTo(b.infoId));
				for (int i = 0; i < bag.Count; i++)
				{
					bag[i].pos = (uint)i;
				}
				res.TempBag.AddRange(bag);
			}
			this.Send((ushort)CmdItem.CmdItem_TempBagSortItemRes, res);
		}

		/// <summary>
		/// A synthesis (ItemCompoundInfo): the materials and coin of each time taken, and the product given each time; nothing
		/// is made when the bag holds too few materials or the role too little coin.
		/// </summary>
		[Answers((int)CmdCompose.CmdCompose_ComposeReq)]
		private void Compose(CmdComposeComposeReq req)
		{
			ItemCompoundInfo recipe;
			CmdComposeComposeRes res = new CmdComposeComposeRes();
			uint times = (uint)Math.Max(req.times, 1);
			res.times = times;
			int product;
			if (this.world.Table<ItemCompoundInfo>().TryGetValue((int)req.infoId, out recipe) && int.TryParse(recipe.succItem.Split('#')[0], out product))
			{
				int[,] needs = { { recipe.item1Id, recipe.item1Num }, { recipe.item2Id, recipe.item2Num }, { recipe.item3Id, recipe.item3Num } };
				bool enough = this.Money(3) >= (ulong)recipe.coinCost * times;
				for (int i = 0; i < 3; i++)
				{
					enough &= needs[i, 0] == 0 || this.CountItem(needs[i, 0]) >= (uint)needs[i, 1] * times;
				}
				if (enough && this.GiveItem(product, times))
				{
					for (int i = 0; i < 3; i++)
					{
						if (needs[i, 0] != 0)
						{
							this.TakeItem(needs[i, 0], (uint)needs[i, 1] * times);
						}
					}
					this.ChangeMoney(3, -(long)recipe.coinCost * times);
					ComposeItem made = new ComposeItem();
					made.infoId = product;
					made.count = times;
					res.items.Add(made);
					res.succTimes = times;
					res.result = true;
				}
			}
			this.Send((ushort)CmdCompose.CmdCompose_ComposeRes, res);
		}

		/// <summary>The atlas card of the role (level 0, no kills, until it has one).</summary>
		private MonsterDataInfo AtlasCard(uint cardId)
		{
			return Entry(this.State.AtlasCards, cardId, () => new MonsterDataInfo { monstercardId = cardId });
		}

		/// <summary>The monster atlas at world entry: each card of the atlas's table with the role's level and kills, by map.</summary>
		[AtWorldEntry]
		private void SendAtlas()
		{
			CmdMonsterPokedexDataInfoNtf ntf = new CmdMonsterPokedexDataInfoNtf();
			lock (this.State)
			{
				foreach (MonsterGuideInfo info in this.world.Table<MonsterGuideInfo>().Values)
				{
					MonsterMapInfo map = ntf.monsterata.Find((m) => m.mapid == (uint)info.MapID);
					if (map == null)
					{
						map = new MonsterMapInfo();
						map.mapid = (uint)info.MapID;
						ntf.monsterata.Add(map);
						MapDataInfo level = new MapDataInfo();
						level.mapId = map.mapid;
						ntf.mapdata.Add(level);
					}
					map.monsterata.Add(ProtoBuf.Serializer.DeepClone(this.AtlasCard((uint)info.id)));
				}
				foreach (uint card in this.State.CollectionCards.Values)
				{
					ntf.collectioncard.Add(new CollectionCardInfo { cardid = card });
				}
			}
			this.Send((ushort)MonsterPokedex.ProtoDef.MonsterPokedexDataInfoNtf, ntf);
		}

		/// <summary>
		/// An atlas card activated or raised a level, when the role has the kills the next level of the table
		/// (MonsterGuideLvInfo, card * 100 + level) needs; the answer carries the card's level either way.
		/// </summary>
		[Answers((int)CmdEnum.MM_MonsterPokedexLevelUpReq)]
		private void AtlasCardUp(CmdMonsterPokedexLevelUpReq req)
		{
			CmdMonsterPokedexLevelUpRes res = new CmdMonsterPokedexLevelUpRes();
			lock (this.State)
			{
				MonsterDataInfo card = this.AtlasCard(req.monstercardId);
				MonsterGuideLvInfo next;
				if (this.world.Table<MonsterGuideLvInfo>().TryGetValue((int)(req.monstercardId * 100 + card.level + 1), out next) && card.killnum >= next.NeedNum)
				{
					card.level++;
				}
				res.monstercardId = card.monstercardId;
				res.killnum = card.killnum;
				res.level = card.level;
			}
			this.Send((ushort)MonsterPokedex.ProtoDef.MonsterPokedexLevelUpRes, res);
		}

		/// <summary>
		/// A collection card activated (the first step of a card the role lacks) or raised to its next step (the row's
		/// UpCardId), for the material that the step's row (CollectionCardTable) names; the answer carries the card's step
		/// before and after, the same when nothing changed.
		/// </summary>
		[Answers((int)CmdEnum.MM_CollectionCardLevelUpReq)]
		private void CollectionCardUp(CmdCollectionCardLevelUpReq req)
		{
			Dictionary<int, CollectionCardTable> table = this.world.Table<CollectionCardTable>();
			CmdCollectionCardLevelUpRes res = new CmdCollectionCardLevelUpRes();
			CollectionCardTable card;
			uint held;
			bool owned;
			lock (this.State)
			{
				owned = this.State.CollectionCards.TryGetValue(req.CollectioncardId / 100, out held);
			}
			res.OldCollectioncardId = owned ? held : req.CollectioncardId;
			res.CollectioncardId = res.OldCollectioncardId;
			CollectionCardTable next = null;
			if (table.TryGetValue((int)res.OldCollectioncardId, out card))
			{
				next = !owned ? (card.quality == 1 ? card : null) : table.TryGetValue(card.UpCardId, out next) ? next : null;
			}
			if (next != null && this.TakeItem(next.needItem, (uint)next.needItemCount))
			{
				lock (this.State)
				{
					this.State.CollectionCards[(uint)next.id / 100] = (uint)next.id;
				}
				res.CollectioncardId = (uint)next.id;
			}
			this.Send((ushort)MonsterPokedex.ProtoDef.CollectionCardLevelUpRes, res);
		}

		/// <summary>The role's god equipment collection (empty until something is put in).</summary>
		private DB.GodEquip GodEquip(int id)
		{
			return Entry(this.State.GodEquips, id, () => new DB.GodEquip());
		}

		/// <summary>The stars of a collection's pieces.</summary>
		private static uint Stars(DB.GodEquip equip)
		{
			uint stars = 0;
			foreach (GodEquipItem item in equip.equipItems)
			{
				stars += (uint)item.star;
			}
			return stars;
		}

		/// <summary>Each god equipment collection of the table, with the stars of the role's pieces in it.</summary>
		[Answers((int)CmdGodEquip.CmdGodEquip_StatusReq)]
		private void GodEquipStatus(CmdGodEquipStatusReq req)
		{
			CmdGodEquipStatusRes res = new CmdGodEquipStatusRes();
			lock (this.State)
			{
				foreach (GodEquipInfo info in this.world.Table<GodEquipInfo>().Values)
				{
					GodEquipStatus status = new GodEquipStatus();
					status.id = info.id;
					status.starCount = Stars(this.GodEquip(info.id));
					res.statusList.Add(status);
				}
			}
			this.Send((ushort)CmdGodEquip.CmdGodEquip_StatusRes, res);
		}

		/// <summary>A god equipment collection shown: its pieces and attributes.</summary>
		[Answers((int)CmdGodEquip.CmdGodEquip_DataReq)]
		private void GodEquipData(CmdGodEquipDataReq req)
		{
			CmdGodEquipDataRes res = new CmdGodEquipDataRes();
			lock (this.State)
			{
				res.id = req.id;
				res.godEquip = ProtoBuf.Serializer.DeepClone(this.GodEquip(req.id));
			}
			this.Send((ushort)CmdGodEquip.CmdGodEquip_DataRes, res);
		}

		/// <summary>A bag equipment put into a god equipment collection's place (a piece there before goes back to the bag).</summary>
		[Answers((int)CmdGodEquip.CmdGodEquip_PutReq)]
		private void GodEquipPut(CmdGodEquipPutReq req)
		{
			CmdGodEquipPutRes res = new CmdGodEquipPutRes();
			Item taken;
			lock (this.State)
			{
				Item item;
				if (!this.State.Bag.TryGetValue((uint)req.itemPos, out item) || !this.world.Table<GodEquipInfo>().ContainsKey(req.id))
				{
					Console.WriteLine(this.tag + "    (nothing to put in from cell " + req.itemPos + ")");
					return;
				}
				DB.GodEquip equip = this.GodEquip(req.id);
				equip.equipItems.RemoveAll((i) => i.pos == req.dstPos);
				GodEquipItem piece = new GodEquipItem();
				piece.pos = req.dstPos;
				piece.confId = (uint)item.infoId;
				piece.star = 1;
				equip.equipItems.Add(piece);
				taken = TakeFrom(this.State.Bag, item, item.count);
				res.id = req.id;
				res.equipItem.AddRange(equip.equipItems);
				res.starCount = Stars(equip);
			}
			this.SendItems(new List<Item> { taken }, false);
			this.Send((ushort)CmdGodEquip.CmdGodEquip_PutRes, res);
		}

		/// <summary>
		/// Every bag equipment that fits a god equipment collection (GodEquipInfo: its tier as the equipment's level, colour
		/// above 5) put into the collection's empty place of its body position (EquipBaseInfo.modelpos).
		/// </summary>
		[Answers((int)CmdGodEquip.CmdGodEquip_OneBottonPutReq)]
		private void GodEquipPutAll(CmdGodEquipOneBottonPutReq req)
		{
			CmdGodEquipOneBottonPutRes res = new CmdGodEquipOneBottonPutRes();
			List<Item> taken = new List<Item>();
			lock (this.State)
			{
				GodEquipInfo info;
				if (!this.world.Table<GodEquipInfo>().TryGetValue(req.id, out info))
				{
					Console.WriteLine(this.tag + "    (no god equipment " + req.id + ")");
					return;
				}
				DB.GodEquip equip = this.GodEquip(req.id);
				foreach (Item item in new List<Item>(this.State.Bag.Values))
				{
					EquipBaseInfo piece;
					ItemInfo kind;
					if (this.world.Table<EquipBaseInfo>().TryGetValue(item.infoId, out piece) && piece.equplev == info.id % 100
						&& this.world.Table<ItemInfo>().TryGetValue(item.infoId, out kind) && kind.color > 5
						&& !equip.equipItems.Exists((i) => i.pos == piece.modelpos))
					{
						equip.equipItems.Add(new GodEquipItem { pos = piece.modelpos, confId = (uint)item.infoId, star = 1 });
						taken.Add(TakeFrom(this.State.Bag, item, item.count));
					}
				}
				res.id = req.id;
				res.equipItems.AddRange(equip.equipItems);
				res.starCount = Stars(equip);
			}
			this.SendItems(taken, false);
			this.Send((ushort)CmdGodEquip.CmdGodEquip_OneBottonPutRes, res);
		}

		/// <summary>
		/// The attributes of the god equipment collection activated (GodEquipActiveAttrInfo), for the material
		/// its table row names (activeStuff, "item#count"); nothing when the bag holds too little of it.
		/// </summary>
		[Answers((int)CmdGodEquip.CmdGodEquip_ActAttrReq)]
		private void GodEquipActivate(CmdGodEquipActivateAttrReq req)
		{
			GodEquipInfo info;
			string[] stuff;
			int item;
			uint count;
			if (!this.world.Table<GodEquipInfo>().TryGetValue(req.id, out info) || (stuff = info.activeStuff.Split('#')).Length < 2
				|| !int.TryParse(stuff[0], out item) || !uint.TryParse(stuff[1], out count) || !this.TakeItem(item, count))
			{
				Console.WriteLine(this.tag + "    (god equipment " + req.id + " cannot be activated)");
				return;
			}
			CmdGodEquipActAttrUpdateNtf ntf = new CmdGodEquipActAttrUpdateNtf();
			lock (this.State)
			{
				DB.GodEquip equip = this.GodEquip(info.id);
				equip.actAttrs.Clear();
				foreach (GodEquipActiveAttrInfo attr in this.world.Table<GodEquipActiveAttrInfo>().Values)
				{
					GodEquipActivateAttr active = new GodEquipActivateAttr();
					active.attrId = attr.id;
					active.attrVal = attr.minNormalStrengh;
					active.score = active.attrVal;
					equip.actAttrs.Add(active);
				}
				ntf.actAttrs.AddRange(equip.actAttrs);
				ntf.actAttrMaxCount = 3;
			}
			this.Send((ushort)CmdGodEquip.CmdGodEquip_ActAttrUpdateNtf, ntf);
		}

		private static readonly Random refineDice = new Random();

		/// <summary>
		/// A refine of the activated attributes (type 0 normal, 1 advanced): its material (normal/advancedStrenghStuff) and
		/// that of the locked ones (lockOne/Two/ThiredNeedStuff) taken; each unlocked attribute drawn again (GodEquipActiveAttrInfo
		/// by attrWeight, its value in the type's range), kept aside until confirmed.
		/// </summary>
		[Answers((int)CmdGodEquip.CmdGodEquip_RefineReq)]
		private void GodEquipRefine(CmdGodEquipRefineReq req)
		{
			GodEquipInfo info;
			DB.GodEquip equip;
			lock (this.State)
			{
				equip = this.world.Table<GodEquipInfo>().TryGetValue(req.id, out info) ? this.GodEquip(req.id) : null;
			}
			if (equip == null || equip.actAttrs.Count == 0)
			{
				return;
			}
			int locked = equip.actAttrs.FindAll((a) => a.type == 1).Count;
			string stuff = (req.type == 1 ? info.advancedStrenghStuff : info.normalStrenghStuff) + "|"
				+ (locked == 1 ? info.lockOneNeedStuff : locked == 2 ? info.lockTwoNeedStuff : locked == 3 ? info.lockThiredNeedStuff : "");
			Dictionary<int, uint> need = new Dictionary<int, uint>();
			foreach (string part in stuff.Split('|'))
			{
				string[] pair = part.Split('#');
				int item;
				uint count;
				if (pair.Length == 2 && int.TryParse(pair[0], out item) && uint.TryParse(pair[1], out count))
				{
					need[item] = (need.ContainsKey(item) ? need[item] : 0) + count;
				}
			}
			foreach (KeyValuePair<int, uint> item in need)
			{
				if (this.CountItem(item.Key) < item.Value)
				{
					Console.WriteLine(this.tag + "    (too little material to refine)");
					return;
				}
			}
			foreach (KeyValuePair<int, uint> item in need)
			{
				this.TakeItem(item.Key, item.Value);
			}
			List<GodEquipActiveAttrInfo> rows = new List<GodEquipActiveAttrInfo>(this.world.Table<GodEquipActiveAttrInfo>().Values);
			int weights = 0;
			rows.ForEach((r) => weights += r.attrWeight);
			CmdGodEquipRefineRes res = new CmdGodEquipRefineRes();
			lock (this.State)
			{
				equip.backupAttrs.Clear();
				foreach (GodEquipActivateAttr now in equip.actAttrs)
				{
					GodEquipActivateAttr next = ProtoBuf.Serializer.DeepClone(now);
					if (now.type != 1)
					{
						int roll = refineDice.Next(Math.Max(weights, 1));
						GodEquipActiveAttrInfo row = rows.Find((r) => (roll -= r.attrWeight) < 0) ?? rows[0];
						next.attrId = row.id;
						next.attrVal = req.type == 1 ? refineDice.Next(row.minAdvancedStrengh, row.maxAdvancedStrengh + 1) : refineDice.Next(row.minNormalStrengh, row.maxNormalStrengh + 1);
						next.score = next.attrVal;
					}
					equip.backupAttrs.Add(next);
				}
				res.backupAttrs.AddRange(equip.backupAttrs);
			}
			this.Send((ushort)CmdGodEquip.CmdGodEquip_RefineRes, res);
		}

		/// <summary>The refined attributes kept: they replace the activated ones.</summary>
		[Answers((int)CmdGodEquip.CmdGodEquip_RefineConfirmReq)]
		private void GodEquipRefineConfirm(CmdGodEquipRefineConfirmReq req)
		{
			CmdGodEquipRefineConfirmRes res = new CmdGodEquipRefineConfirmRes();
			lock (this.State)
			{
				DB.GodEquip equip = this.GodEquip(req.id);
				if (equip.backupAttrs.Count == 0)
				{
					return;
				}
				equip.actAttrs.Clear();
				equip.actAttrs.AddRange(equip.backupAttrs);
				equip.backupAttrs.Clear();
				res.actAttrs.AddRange(equip.actAttrs);
			}
			this.Send((ushort)CmdGodEquip.CmdGodEquip_RefineConfirmRes, res);
		}

		/// <summary>An activated attribute locked (type 1) or unlocked (0): a refine leaves a locked one as it is.</summary>
		[Answers((int)CmdGodEquip.CmdGodEquip_ChangeLockAttrReq)]
		private void GodEquipLock(CmdGodEquipChangeLockAttrReq req)
		{
			lock (this.State)
			{
				DB.GodEquip equip = this.GodEquip(req.id);
				if (req.pos >= equip.actAttrs.Count)
				{
					return;
				}
				equip.actAttrs[(int)req.pos].type = (int)req.type;
			}
			CmdGodEquipChangeLockAttrRes res = new CmdGodEquipChangeLockAttrRes();
			res.pos = (int)req.pos;
			res.type = req.type;
			this.Send((ushort)CmdGodEquip.CmdGodEquip_ChangeLockAttrRes, res);
		}

		/// <summary>
		/// Takes the materials and coin of the table row (EnhanceInfo), with tickets the missing materials paid in diamonds (their
		/// sum in ticket); false, and nothing taken, when the role has too little.
		/// </summary>
		private bool PayEnhance(EnhanceInfo info, bool useTicket, ref uint ticket)
		{
			if (info == null || this.Money(3) < (ulong)info.coin)
			{
				return false;
			}
			uint[] taken = new uint[3];
			for (int i = 0; i < 3; i++)
			{
				if (info.materialId[i] == 0)
				{
					continue;
				}
				taken[i] = Math.Min(this.CountItem(info.materialId[i]), (uint)info.materialNum[i]);
				if (taken[i] < (uint)info.materialNum[i])
				{
					// With tickets the missing pieces are bought at the item's diamond charge (per 10000, as the gem compound counts it).
					ItemInfo item;
					if (!useTicket || !this.world.Table<ItemInfo>().TryGetValue(info.materialId[i], out item))
					{
						return false;
					}
					ticket += (uint)Math.Ceiling(((uint)info.materialNum[i] - taken[i]) * (long)item.dimondCharge / 10000.0);
				}
			}
			if (this.Money(1) < ticket)
			{
				return false;
			}
			for (int i = 0; i < 3; i++)
			{
				if (taken[i] != 0)
				{
					this.TakeItem(info.materialId[i], taken[i]);
				}
			}
			this.ChangeMoney(3, -info.coin);
			if (ticket != 0)
			{
				this.ChangeMoney(1, -(long)ticket);
			}
			return true;
		}

		/// <summary>
		/// A worn piece's next star (EnhanceInfo, enhance level * 10 + star), for its materials and coin; the answer carries the
		/// position's enhance level and stars (ret 1: nothing was raised).
		/// </summary>
		[Answers((int)CmdEnhance.CmdEnhance_EnhanceReq)]
		private void Enhance(CmdEnhanceEnhanceReq req)
		{
			CmdEnhanceEnhanceRes res = new CmdEnhanceEnhanceRes();
			lock (this.State)
			{
				BodyPositionData data = this.BodyData(req.pos);
				Dictionary<int, EnhanceInfo> table = this.world.Table<EnhanceInfo>();
				EnhanceInfo next;
				if (!table.TryGetValue((int)(data.enhancelvl * 10 + data.enhanceStep + 1), out next))
				{
					table.TryGetValue((int)(data.enhancelvl + 1) * 10, out next);
				}
				uint ticket = 0;
				res.ret = this.State.Body.ContainsKey(req.pos) && this.PayEnhance(next, req.useTicket, ref ticket) ? 0u : 1u;
				if (res.ret != 0 && req.useTicket)
				{
					// Too few diamonds for the missing pieces: the error, no star tried (an auto run stops).
					this.Refuse((int)ErrorAttr.ErrorAttr_TicketNotEnough);
					return;
				}
				if (res.ret == 0)
				{
					data.enhanceStep++;
				}
				res.pos = req.pos;
				res.enhancelvel = data.enhancelvl;
				res.enhanceStep = data.enhanceStep;
				res.luckyValue = data.enhanceLucky;
				res.costTicket = ticket;
			}
			this.Send((ushort)CmdEnhance.CmdEnhance_EnhanceRes, res);
		}

		/// <summary>
		/// A worn piece whose five stars are full goes up an enhance level, its stars from none again; the answer carries the
		/// position's enhance level and stars (unchanged when its stars are not full).
		/// </summary>
		[Answers((int)CmdEnhance.CmdEnhance_EnhanceLeveUpReq)]
		private void EnhanceLevelUp(CmdEnhanceEnhanceLeveUpReq req)
		{
			CmdEnhanceEnhanceLeveUpRes res = new CmdEnhanceEnhanceLeveUpRes();
			lock (this.State)
			{
				BodyPositionData data = this.BodyData(req.pos);
				if (this.State.Body.ContainsKey(req.pos) && data.enhanceStep >= 5)
				{
					data.enhancelvl++;
					data.enhanceStep = 0;
				}
				res.pos = req.pos;
				res.enhancelvel = data.enhancelvl;
				res.enhanceStep = data.enhanceStep;
				res.enhanceLucky = data.enhanceLucky;
			}
			this.Send((ushort)CmdEnhance.CmdEnhance_EnhanceLeveUpRes, res);
		}

		/// <summary>
		/// A worn piece's next append level (AppendInfo, the level it reaches), for its material and coin; the answer carries the
		/// position's append level (ret 1: nothing was raised).
		/// </summary>
		[Answers((int)CmdEnhance.CmdEnhance_PowerOnReq)]
		private void Append(CmdEnhancePowerOnReq req)
		{
			CmdEnhancePowerOnRes res = new CmdEnhancePowerOnRes();
			lock (this.State)
			{
				BodyPositionData data = this.BodyData(req.pos);
				AppendInfo next;
				res.ret = 1;
				if (this.State.Body.ContainsKey(req.pos) && this.world.Table<AppendInfo>().TryGetValue((int)data.powerOnlvl + 1, out next)
					&& this.Money(3) >= next.coin && this.TakeItem(next.id, (uint)next.num))
				{
					this.ChangeMoney(3, -(long)next.coin);
					data.powerOnlvl++;
					res.ret = 0;
				}
				res.pos = req.pos;
				res.powerOnLvl = data.powerOnlvl;
			}
			this.Send((ushort)CmdEnhance.CmdEnhance_PowerOnRes, res);
		}

		/// <summary>
		/// A bag equipment stepped up (EquipBaseInfo.stepUpId) for the two bag pieces the request names and the coin of its level
		/// (EquipRefineInfo.stepUpCostCoin): the pieces taken and the stepped-up equipment put in its cell; nothing changes when
		/// a piece is missing or the coin is too little.
		/// </summary>
		[Answers((int)CmdEnhance.CmdEnhance_StepUpReq)]
		private void StepUp(CmdEnhanceStepUpReq req)
		{
			List<Item> changed = new List<Item>();
			CmdEnhanceStepUpRes res = new CmdEnhanceStepUpRes();
			lock (this.State)
			{
				Item item = this.BagItem(req.pos, req.itemId);
				Item cost1 = this.BagItem(req.costPos1, req.costItemId1);
				Item cost2 = this.BagItem(req.costPos2, req.costItemId2);
				EquipBaseInfo equip;
				EquipRefineInfo refine;
				if (item == null || cost1 == null || cost2 == null || cost1 == cost2 || cost1 == item || cost2 == item
					|| !this.world.Table<EquipBaseInfo>().TryGetValue(item.infoId, out equip) || equip.stepUpId == 0
					|| !this.world.Table<EquipRefineInfo>().TryGetValue(equip.equplev, out refine) || !this.ChangeMoney(3, -refine.stepUpCostCoin))
				{
					Console.WriteLine(this.tag + "    (item " + req.itemId + " cannot be stepped up)");
					return;
				}
				changed.Add(TakeFrom(this.State.Bag, cost1, 1));
				changed.Add(TakeFrom(this.State.Bag, cost2, 1));
				changed.Add(this.Become(item, equip.stepUpId));
				res.pos = item.pos;
				res.itemId = item.itemId;
			}
			this.SendItems(changed, false);
			this.Send((ushort)CmdEnhance.CmdEnhance_StepUpRes, res);
		}

		/// <summary>The item made into another (item table id), with that one's sell price; the item.</summary>
		private Item Become(Item item, int infoId)
		{
			ItemInfo info;
			item.infoId = infoId;
			item.price = this.world.Table<ItemInfo>().TryGetValue(infoId, out info) ? (uint)info.sellprice : 0;
			return item;
		}

		/// <summary>
		/// A bag angel equipment advanced (AngleEquipInfo.stepUpId) for its count of Angel Stones (item 114, the one the
		/// client counts); nothing changes when the stones are too few.
		/// </summary>
		[Answers((int)CmdEnhance.CmdEnhance_ArchangelAdvanceReq)]
		private void ArchangelAdvance(CmdArchangelAdvanceReq req)
		{
			Item item;
			lock (this.State)
			{
				item = this.BagItem(req.pos, req.itemId);
				AngleEquipInfo angel;
				if (item == null || !this.world.Table<AngleEquipInfo>().TryGetValue(item.infoId, out angel) || angel.stepUpId == 0
					|| !this.TakeItem(114, (uint)angel.strItemCount[0]))
				{
					Console.WriteLine(this.tag + "    (item " + req.itemId + " cannot be advanced)");
					return;
				}
				this.Become(item, angel.stepUpId);
			}
			this.SendItems(new List<Item> { item }, false);
			this.Send((ushort)CmdEnhance.CmdEnhance_ArchangelAdvanceRes, new CmdArchangelAdvanceRes());
		}

		/// <summary>
		/// A bag rune stepped up (RuneInfo.stepUpId) for the two other bag runes the request names, each one of its
		/// RuneInfo.stepUpCostId: the two taken and the rune made the new one; nothing changes when one is missing.
		/// </summary>
		[Answers((int)CmdRune.CmdRune_StepUpReq)]
		private void RuneStepUp(CmdRuneStepUpReq req)
		{
			List<Item> changed = new List<Item>();
			lock (this.State)
			{
				Item item = this.BagItem(req.pos, req.itemId);
				Item cost1 = this.BagItem(req.costPos1, req.costItemId1);
				Item cost2 = this.BagItem(req.costPos2, req.costItemId2);
				RuneInfo rune;
				if (item == null || cost1 == null || cost2 == null || cost1 == cost2 || cost1 == item || cost2 == item
					|| !this.world.Table<RuneInfo>().TryGetValue(item.infoId, out rune) || rune.stepUpId == 0
					|| Array.IndexOf(rune.stepUpCostId.Split('#'), cost1.infoId.ToString()) < 0
					|| Array.IndexOf(rune.stepUpCostId.Split('#'), cost2.infoId.ToString()) < 0)
				{
					Console.WriteLine(this.tag + "    (rune " + req.itemId + " cannot be stepped up)");
					return;
				}
				changed.Add(TakeFrom(this.State.Bag, cost1, 1));
				changed.Add(TakeFrom(this.State.Bag, cost2, 1));
				changed.Add(this.Become(item, rune.stepUpId));
			}
			this.SendItems(changed, false);
			this.Send((ushort)CmdRune.CmdRune_StepUpRes, new CmdRuneStepUpRes());
		}

		/// <summary>
		/// A bag gem inlaid in the worn piece at the body position: taken from its cell and added to the position's gems; the
		/// answer carries the position's gems. Nothing changes when the cell does not hold the gem or nothing is worn there.
		/// </summary>
		[Answers((int)CmdItem.CmdItem_GemEquipReq)]
		private void GemEquip(CmdItemGemEquipReq req)
		{
			Item changed;
			CmdItemGemEquipRes res = new CmdItemGemEquipRes();
			lock (this.State)
			{
				Item gem = this.BagItem(req.bagPos, req.itemId);
				if (gem == null || !this.State.Body.ContainsKey(req.bodyPos))
				{
					Console.WriteLine(this.tag + "    (no gem in cell " + req.bagPos + " or nothing worn at " + req.bodyPos + ")");
					return;
				}
				BodyPositionData data = this.BodyData(req.bodyPos);
				data.gemInfoId.Add((uint)gem.infoId);
				changed = TakeFrom(this.State.Bag, gem, 1);
				res.bodyPos = req.bodyPos;
				res.itemInfoId.AddRange(data.gemInfoId);
			}
			this.SendItems(new List<Item> { changed }, false);
			this.Send((ushort)CmdItem.CmdItem_GemEquipRes, res);
		}

		/// <summary>
		/// A gem (item table id) taken off the worn piece at the body position back into the bag; the answer carries the
		/// position's gems. Nothing changes when the position holds no such gem or the bag has no room.
		/// </summary>
		[Answers((int)CmdItem.CmdItem_GemUnEquipReq)]
		private void GemUnEquip(CmdItemGemUnEquipReq req)
		{
			CmdItemGemUnEquipRes res = new CmdItemGemUnEquipRes();
			lock (this.State)
			{
				BodyPositionData data = this.BodyData(req.bodyPos);
				if (!data.gemInfoId.Contains(req.gemInfoId) || !this.GiveItem((int)req.gemInfoId, 1))
				{
					Console.WriteLine(this.tag + "    (gem " + req.gemInfoId + " not taken off " + req.bodyPos + ")");
					return;
				}
				data.gemInfoId.Remove(req.gemInfoId);
				res.bodyPos = req.bodyPos;
				res.itemInfoId.AddRange(data.gemInfoId);
			}
			this.Send((ushort)CmdItem.CmdItem_GemUnEquipRes, res);
		}

		/// <summary>
		/// num gems of the target (item table id) merged from three of the level below each (the gem id before it), for the
		/// merge cost of that gem (GemCostInfo); the empty answer comes first. Nothing changes when the bag holds too few gems
		/// or the currency is too little.
		/// </summary>
		[Answers((int)CmdItem.CmdItem_GemMergeReq)]
		private void GemMerge(CmdItemGemMergeReq req)
		{
			int from = (int)req.targetItemId - 1;
			GemCostInfo cost;
			if (!this.world.Table<GemCostInfo>().TryGetValue(from, out cost))
			{
				cost = new GemCostInfo();
			}
			long price = (long)cost.mergeCostNum * req.num;
			if (req.num == 0 || this.CountItem(from) < req.num * 3 || (price > 0 && this.Money(cost.mergeCostId) < (ulong)price))
			{
				Console.WriteLine(this.tag + "    (too few gems " + from + " or too little currency)");
				return;
			}
			// The answer comes before the bag's changes: the compound window waits for those after it.
			this.Send((ushort)CmdItem.CmdItem_GemMergeRes, new EmptyReply());
			this.TakeItem(from, req.num * 3);
			if (price > 0)
			{
				this.ChangeMoney(cost.mergeCostId, -price);
			}
			this.GiveItem((int)req.targetItemId, req.num);
		}

		/// <summary>
		/// A re-attribute of the worn piece at the position for one of the stone the request names and, with attributes
		/// locked (lockAttrs, attribute ids), the lock's cost that the page shows (EquipBaseInfo.lockReValueCost, "0#item#count",
		/// its first entry for one lock, its second for two): the piece's waiting attributes are its locked ones as they are
		/// and, for each other one (one for a piece without), the next row of ReAttrDesExInfo (its level its place among the
		/// rows of its attribute), pushed with the piece (CmdItemBodyEquipNtf). Nothing changes when nothing is worn there or
		/// the bag holds too few stones.
		/// </summary>
		[Answers((int)CmdItem.CmdItem_UseReGemReq)]
		private void ReAttr(CmdItemUseReGemReq req)
		{
			Item worn;
			EquipBaseInfo equip;
			lock (this.State)
			{
				List<ReAttrDesExInfo> rows = new List<ReAttrDesExInfo>(this.world.Table<ReAttrDesExInfo>().Values);
				rows.Sort((a, b) => a.id.CompareTo(b.id));
				List<string> cost = new List<string> { req.reGemId + "#1" };
				if (req.lockAttrs.Count > 0 && this.State.Body.TryGetValue(req.pos, out worn) && this.world.Table<EquipBaseInfo>().TryGetValue(worn.infoId, out equip))
				{
					string[] costs = (equip.lockReValueCost ?? "").Split('|');
					string lockCost = costs[Math.Min(req.lockAttrs.Count, costs.Length) - 1];
					cost.Add(lockCost.Substring(lockCost.IndexOf('#') + 1));
				}
				if (!this.State.Body.TryGetValue(req.pos, out worn) || rows.Count == 0 || !this.TakeMaterials(cost.ToArray()))
				{
					Console.WriteLine(this.tag + "    (nothing worn at " + req.pos + " or too few stones: " + string.Join(", ", cost) + ")");
					return;
				}
				List<ItemAttr> rolled = new List<ItemAttr>();
				foreach (ItemAttr attr in worn.reAttr.Count > 0 ? worn.reAttr : new List<ItemAttr> { null })
				{
					if (attr != null && req.lockAttrs.Contains(attr.attrId))
					{
						rolled.Add(ProtoBuf.Serializer.DeepClone(attr));
						continue;
					}
					ReAttrDesExInfo row = rows[(int)(this.State.ReAttrRolls++ % rows.Count)];
					rolled.Add(new ItemAttr { attrId = (uint)row.attrId, attrValue = (uint)row.attrValue, attrLevle = (uint)rows.FindAll((r) => r.attrId == row.attrId).IndexOf(row) });
				}
				worn.reAttrCache.Clear();
				worn.reAttrCache.AddRange(rolled);
			}
			this.SendWorn(req.pos, worn);
		}

		/// <summary>The worn piece's waiting attributes taken for its own, pushed with the piece; nothing when none wait.</summary>
		[Answers((int)CmdItem.CmdItem_ReAttrConfirmReq)]
		private void ReAttrConfirm(CmdItemReAttrConfirmReq req)
		{
			Item worn;
			lock (this.State)
			{
				if (!this.State.Body.TryGetValue(req.pos, out worn) || worn.reAttrCache.Count == 0)
				{
					return;
				}
				worn.reAttr.Clear();
				worn.reAttr.AddRange(worn.reAttrCache);
				worn.reAttrCache.Clear();
			}
			this.SendWorn(req.pos, worn);
		}

		/// <summary>Pushes the worn piece at the body position (CmdItemBodyEquipNtf).</summary>
		private void SendWorn(uint pos, Item worn)
		{
			CmdItemBodyEquipNtf ntf = new CmdItemBodyEquipNtf();
			ntf.items = worn;
			ntf.occupation = (uint)this.Role.occupation;
			ntf.pos = pos;
			this.Send((ushort)Net.ProtoDef.ItemBodyEquipNtfMsg, ntf);
		}

		/// <summary>
		/// The worn piece at the body position enchanted at the level asked (EnchantInfo of the position and the role's
		/// occupation) for that level's cost, until its lastTime has passed; the answer carries the level and the end. Nothing
		/// changes when nothing is worn there or the bag holds too little.
		/// </summary>
		[Answers((int)CmdItem.CmdItem_EquipEnchanceReq)]
		private void Enchant(CmdItemEquipEnchanceReq req)
		{
			EnchantInfo info = null;
			foreach (EnchantInfo row in this.world.Table<EnchantInfo>().Values)
			{
				if (row.equipPos == req.bodyPos && row.occId == this.Role.occupation)
				{
					info = row;
				}
			}
			string[] cost = info != null && req.lvl >= 1 && req.lvl <= info.cost.Length ? info.cost[req.lvl - 1].Split('#') : null;
			CmdItemEquipEnchanceRes res = new CmdItemEquipEnchanceRes();
			lock (this.State)
			{
				if (cost == null || cost.Length < 2 || !this.State.Body.ContainsKey(req.bodyPos) || !this.TakeItem(int.Parse(cost[0]), uint.Parse(cost[1])))
				{
					Console.WriteLine(this.tag + "    (no enchant " + req.lvl + " at " + req.bodyPos + " or too little)");
					return;
				}
				BodyPositionData data = this.BodyData(req.bodyPos);
				data.attrlvl = req.lvl;
				data.endtime = World.Now() + (uint)info.lastTime;
				res.bodyPos = req.bodyPos;
				res.lvl = data.attrlvl;
				res.endtime = data.endtime;
			}
			this.Send((ushort)CmdItem.CmdItem_EquipEnchanceRes, res);
		}

		/// <summary>
		/// The worn piece at the position identified for the materials of its EquipBaseInfo.identityMaterial ("item#count|..."):
		/// it waits with the first suit of its canGetSuitAttr ("suit#...|...") that it does not have; the answer carries that
		/// suit. Nothing changes when nothing is worn there, it takes no suit or the bag holds too little.
		/// </summary>
		[Answers((int)CmdItem.CmdItem_IdentifySuitItemReq)]
		private void IdentifySuit(CmdItemIdentifySuitItemReq req)
		{
			Item worn;
			EquipBaseInfo equip = null;
			lock (this.State)
			{
				if (!this.State.Body.TryGetValue(req.pos, out worn) || !this.world.Table<EquipBaseInfo>().TryGetValue(worn.infoId, out equip)
					|| string.IsNullOrEmpty(equip.canGetSuitAttr) || string.IsNullOrEmpty(equip.identityMaterial))
				{
					Console.WriteLine(this.tag + "    (nothing to identify at " + req.pos + ")");
					return;
				}
			}
			string[] materials = equip.identityMaterial.Split('|');
			if (!Array.TrueForAll(materials, (m) => this.CountItem(int.Parse(m.Split('#')[0])) >= uint.Parse(m.Split('#')[1])))
			{
				Console.WriteLine(this.tag + "    (too few materials to identify)");
				return;
			}
			foreach (string m in materials)
			{
				this.TakeItem(int.Parse(m.Split('#')[0]), uint.Parse(m.Split('#')[1]));
			}
			string[] suits = equip.canGetSuitAttr.Split('|');
			CmdItemIdentifySuitItemRes res = new CmdItemIdentifySuitItemRes();
			lock (this.State)
			{
				string suit = Array.Find(suits, (x) => uint.Parse(x.Split('#')[0]) != worn.suitid) ?? suits[0];
				worn.savesuitid = uint.Parse(suit.Split('#')[0]);
				res.pos = req.pos;
				res.suitid = worn.savesuitid;
			}
			this.Send((ushort)CmdItem.CmdItem_IdentifySuitItemRes, res);
		}

		/// <summary>The worn piece's waiting suit taken for its own; the answer carries it. Nothing when none waits.</summary>
		[Answers((int)CmdItem.CmdItem_ReplaceSuitItemReq)]
		private void ReplaceSuit(CmdItemReplaceSuitItemReq req)
		{
			Item worn;
			CmdItemReplaceSuitItemRes res = new CmdItemReplaceSuitItemRes();
			lock (this.State)
			{
				if (!this.State.Body.TryGetValue(req.pos, out worn) || worn.savesuitid == 0)
				{
					return;
				}
				worn.suitid = worn.savesuitid;
				worn.savesuitid = 0;
				res.pos = req.pos;
				res.suitid = worn.suitid;
			}
			this.Send((ushort)CmdItem.CmdItem_ReplaceSuitItemRes, res);
		}
	}
}
