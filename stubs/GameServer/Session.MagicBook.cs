// Stand-in of the game's world and game servers: the magic book's chapters (the chapter bag, the chapters put in its pages,
// taken out, raised, broken up for elements, the bag sorted, a page enchanted), answered from the role's state (RoleState.MagicBook.cs).
using System.Collections.Generic;
using Proto;

namespace GameServer
{
	public partial class Session
	{
		/// <summary>The chapter bag: a new role's holds one of each chapter of the table at its first level (MagicChapterInfo).</summary>
		[AtWorldEntry]
		private void ChapterBag()
		{
			CmdMagicBookChapterBagNtf ntf = new CmdMagicBookChapterBagNtf();
			lock (this.State)
			{
				if (!this.State.ChapterBagGiven)
				{
					this.State.ChapterBagGiven = true;
					foreach (int id in this.world.Table<MagicChapterInfo>().Keys)
					{
						if (id % 100 == 1)
						{
							this.State.ChapterBag[(uint)this.State.ChapterBag.Count] = id;
						}
					}
				}
				foreach (KeyValuePair<uint, int> chapter in this.State.ChapterBag)
				{
					ntf.chapterbag.Add(BagChapter(chapter.Key, chapter.Value, 1));
				}
			}
			this.Send((ushort)global::MagicBook.ProtoDef.MagicBookChapterBagNtf, ntf);
		}

		private static ChapterItemBag BagChapter(uint pos, int infoId, uint count)
		{
			ChapterItemBag item = new ChapterItemBag();
			item.pos = pos;
			item.infoId = infoId;
			item.count = count;
			return item;
		}

		/// <summary>The book's five pages with their chapters (0: none), in the magic book's world entry push.</summary>
		private void AddBookChapters(CmdMagicBookInfoNtf ntf)
		{
			for (uint page = 1; page <= 5; page++)
			{
				uint chapter;
				CmdMagicBookChapterUnit unit = new CmdMagicBookChapterUnit();
				unit.pos = page;
				unit.chapterid = this.State.BookChapters.TryGetValue(page, out chapter) ? chapter : 0;
				ntf.info.Add(unit);
				ntf.enchant.Add(this.PageEnchant(page, this.State.PageEnchants));
			}
		}

		/// <summary>A page's enchanted attribute values (a page never enchanted: 0 for each attribute the book's level names for it).</summary>
		private ChapterEnchantUnit PageEnchant(uint page, Dictionary<uint, List<uint>> values)
		{
			ChapterEnchantUnit unit = new ChapterEnchantUnit();
			unit.pos = page;
			List<uint> list;
			MagicBookLevelInfo book;
			if (values.TryGetValue(page, out list))
			{
				unit.vaule.AddRange(list);
			}
			else if (this.world.Table<MagicBookLevelInfo>().TryGetValue((int)System.Math.Max(1, this.State.MagicBookLevel), out book)
				&& !string.IsNullOrEmpty(book.EnchantAttrId[page - 1]))
			{
				unit.vaule.AddRange(new uint[book.EnchantAttrId[page - 1].Split('#').Length]);
			}
			return unit;
		}

		/// <summary>
		/// A page with a chapter enchanted with one of the stones of MagicChapterEnchantConsume row 1 (the request's type, 1-3):
		/// each attribute the book's level names for the page (MagicBookLevelInfo EnchantAttrId/EnchantAttrVaule) a tenth of its
		/// most per the stone's type higher than kept, up to it; answered, kept only when saved.
		/// </summary>
		[Answers((int)CMD.CMD_MAGICBOOK_CHAPTERENCHANT_REQ)]
		private void PageEnchantRoll(CmdMagicBookChapterEnchantReq req)
		{
			MagicChapterEnchantConsume stones;
			MagicBookLevelInfo book;
			if (!this.State.BookChapters.ContainsKey(req.pos) || req.pos < 1 || req.pos > 5 || req.type < 1 || req.type > 3
				|| !this.world.Table<MagicChapterEnchantConsume>().TryGetValue(1, out stones)
				|| !this.world.Table<MagicBookLevelInfo>().TryGetValue((int)System.Math.Max(1, this.State.MagicBookLevel), out book)
				|| !this.TakeMaterials(new string[] { stones.itemId[req.type - 1] + "#" + stones.itemNum[req.type - 1] }))
			{
				return;
			}
			string[] most = (book.EnchantAttrVaule[req.pos - 1] ?? "").Split('#');
			List<uint> kept;
			this.State.PageEnchants.TryGetValue(req.pos, out kept);
			List<uint> roll = new List<uint>();
			for (int i = 0; i < most.Length; i++)
			{
				uint max;
				uint.TryParse(most[i], out max);
				uint now = kept != null && i < kept.Count ? kept[i] : 0;
				roll.Add(System.Math.Min(max, now + max * req.type / 10));
			}
			this.State.PageEnchantRolls[req.pos] = roll;
			CmdMagicBookChapterEnchantRes res = new CmdMagicBookChapterEnchantRes();
			res.enchant = this.PageEnchant(req.pos, this.State.PageEnchantRolls);
			this.Send((ushort)global::MagicBook.ProtoDef.MagicBookChapterEnhanceBagRes, res);
		}

		/// <summary>A page's last enchant kept as its attribute values.</summary>
		[Answers((int)CMD.CMD_MAGICBOOK_CHAPTERSAVEATTR_REQ)]
		private void PageEnchantKeep(CmdMagicBookChapterSaveAttrReq req)
		{
			List<uint> roll;
			if (!this.State.PageEnchantRolls.TryGetValue(req.pos, out roll))
			{
				return;
			}
			this.State.PageEnchantRolls.Remove(req.pos);
			this.State.PageEnchants[req.pos] = roll;
			CmdMagicBookChapterSaveAttrRes res = new CmdMagicBookChapterSaveAttrRes();
			res.enchant = this.PageEnchant(req.pos, this.State.PageEnchants);
			this.Send((ushort)global::MagicBook.ProtoDef.MagicBookChapterSaveAttrBagRes, res);
		}

		/// <summary>
		/// A chapter of the bag put in an empty page of the book: when its MagicChapterEquipInfo row takes it on that page for
		/// the role's class and the book's level reaches its MagicChapterInfo row's, it leaves the bag (its place is pushed
		/// empty). Otherwise nothing changes and no answer is sent.
		/// </summary>
		[Answers((int)CMD.CMD_MAGICBOOK_INLAYCHAPTER_REQ)]
		private void InlayChapter(CmdMagicBookInlayChapterReq req)
		{
			int held;
			MagicChapterInfo chapter;
			bool fits = false;
			foreach (MagicChapterEquipInfo row in this.world.Table<MagicChapterEquipInfo>().Values)
			{
				fits |= row.post == req.bodypos && System.Array.IndexOf(row.level.Split('#'), this.Role.occupation.ToString()) >= 0
					&& System.Array.IndexOf(row.chapterId.Split('#'), (req.infoId / 100).ToString()) >= 0;
			}
			lock (this.State)
			{
				if (!fits || this.State.BookChapters.ContainsKey(req.bodypos) || !this.State.ChapterBag.TryGetValue(req.bagpos, out held)
					|| held != req.infoId || !this.world.Table<MagicChapterInfo>().TryGetValue(held, out chapter)
					|| chapter.MagicBookLvl > this.State.MagicBookLevel)
				{
					return;
				}
				this.State.ChapterBag.Remove(req.bagpos);
				this.State.BookChapters[req.bodypos] = req.infoId;
			}
			CmdMagicBookInlayChapterRes res = new CmdMagicBookInlayChapterRes();
			res.infoId = req.infoId;
			res.bodypos = req.bodypos;
			this.Send((ushort)global::MagicBook.ProtoDef.MagicBookInlayChapterRes, res);
			CmdMagicBooChapterBagUpdateNtf bag = new CmdMagicBooChapterBagUpdateNtf();
			bag.chapterbag.Add(BagChapter(req.bagpos, (int)req.infoId, 0));
			this.Send((ushort)global::MagicBook.ProtoDef.MagicBookChapterBagUpdataNtf, bag);
		}

		/// <summary>
		/// The chapter of a page taken out, back into the bag's first free place (pushed with it); nothing when the page does
		/// not hold that chapter.
		/// </summary>
		[Answers((int)CMD.CMD_MAGICBOOK_UNLOADCHAPTER_REQ)]
		private void UnloadChapter(CmdMagicBookUnloadChapterReq req)
		{
			uint chapter, pos = 0;
			lock (this.State)
			{
				if (!this.State.BookChapters.TryGetValue(req.bodyPos, out chapter) || chapter != req.infoId)
				{
					return;
				}
				while (this.State.ChapterBag.ContainsKey(pos))
				{
					pos++;
				}
				this.State.BookChapters.Remove(req.bodyPos);
				this.State.ChapterBag[pos] = (int)chapter;
			}
			CmdMagicBookUnloadChapterRes res = new CmdMagicBookUnloadChapterRes();
			res.infoId = chapter;
			res.bodyPos = req.bodyPos;
			this.Send((ushort)global::MagicBook.ProtoDef.MagicBookUnloadChapterRes, res);
			CmdMagicBooChapterBagUpdateNtf bag = new CmdMagicBooChapterBagUpdateNtf();
			bag.chapterbag.Add(BagChapter(pos, (int)chapter, 1));
			this.Send((ushort)global::MagicBook.ProtoDef.MagicBookChapterBagUpdataNtf, bag);
		}

		/// <summary>
		/// The chapter of a page raised a level: the next level's MagicChapterInfo row (the chapter's id plus one) takes its
		/// elements (ItemNum) and a book at its level. Otherwise nothing changes and no answer is sent.
		/// </summary>
		[Answers((int)CMD.CMD_MAGICBOOK_CHAPTERLEVELUP_REQ)]
		private void RaiseChapter(CmdMagicBookChapterLevelUpReq req)
		{
			uint chapter;
			MagicChapterInfo next;
			lock (this.State)
			{
				if (!this.State.BookChapters.TryGetValue(req.bodyPos, out chapter) || chapter != req.infoId
					|| !this.world.Table<MagicChapterInfo>().TryGetValue((int)chapter + 1, out next)
					|| next.MagicBookLvl > this.State.MagicBookLevel || !this.ChangeMoney(Elements, -next.ItemNum))
				{
					return;
				}
				this.State.BookChapters[req.bodyPos] = chapter + 1;
			}
			CmdMagicBookChapterLevelUpRes res = new CmdMagicBookChapterLevelUpRes();
			res.infoId = chapter + 1;
			res.bodyPos = req.bodyPos;
			this.Send((ushort)global::MagicBook.ProtoDef.MagicBookChapterLevelUpRes, res);
		}

		// The currency that chapters are raised with and broken up for (CurrencyType element).
		private const int Elements = 12;

		/// <summary>
		/// The chapters picked in the bag broken up: each held one leaves the bag (its place pushed empty) for the elements its
		/// MagicChapterInfo row gives (DecomposingItemNum).
		/// </summary>
		[Answers((int)CMD.CMD_MAGICBOOK_CHAPTERDECOMPOSE_REQ)]
		private void BreakChapters(CmdMagicBookChapterDecomposeReq req)
		{
			long elements = 0;
			CmdMagicBooChapterBagUpdateNtf bag = new CmdMagicBooChapterBagUpdateNtf();
			lock (this.State)
			{
				foreach (ChapterItem picked in req.info)
				{
					int held;
					MagicChapterInfo chapter;
					if (this.State.ChapterBag.TryGetValue(picked.Pos, out held) && held == picked.infoId
						&& this.world.Table<MagicChapterInfo>().TryGetValue(held, out chapter))
					{
						this.State.ChapterBag.Remove(picked.Pos);
						elements += chapter.DecomposingItemNum;
						bag.chapterbag.Add(BagChapter(picked.Pos, held, 0));
					}
				}
			}
			this.Send((ushort)global::MagicBook.ProtoDef.MagicBookChapterDecomposeRes, new CmdMagicBookChapterDecomposeRes());
			if (bag.chapterbag.Count > 0)
			{
				this.ChangeMoney(Elements, elements);
				this.Send((ushort)global::MagicBook.ProtoDef.MagicBookChapterBagUpdataNtf, bag);
			}
		}

		/// <summary>
		/// The chapter bag sorted: its chapters from the first place on, in their items' order (ItemInfo sortId, then id); the
		/// places left free are sent empty.
		/// </summary>
		[Answers((int)CMD.CMD_MAGICBOOK_SORTCHAPTERBAG_REQ)]
		private void SortChapterBag(CmdMagicBookSortChapterBagReq req)
		{
			CmdMagicBookSortChapterBagRes res = new CmdMagicBookSortChapterBagRes();
			lock (this.State)
			{
				Dictionary<int, ItemInfo> items = this.world.Table<ItemInfo>();
				List<int> held = new List<int>(this.State.ChapterBag.Values);
				held.Sort((a, b) => a == b ? 0 : items[a].sortId != items[b].sortId ? items[a].sortId.CompareTo(items[b].sortId) : a.CompareTo(b));
				uint end = 0;
				foreach (uint pos in this.State.ChapterBag.Keys)
				{
					end = pos + 1;
				}
				this.State.ChapterBag.Clear();
				for (uint pos = 0; pos < end; pos++)
				{
					if (pos < held.Count)
					{
						this.State.ChapterBag[pos] = held[(int)pos];
					}
					res.chapterbag.Add(BagChapter(pos, pos < held.Count ? held[(int)pos] : 0, pos < held.Count ? 1u : 0u));
				}
			}
			this.Send((ushort)global::MagicBook.ProtoDef.MagicBookSortChapterBagRes, res);
		}
	}
}
