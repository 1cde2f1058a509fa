// Stand-in of the game's world and game servers: the magic book's chapters (the chapter bag, the chapters put in its pages),
// answered from the role's state (RoleState.MagicBook.cs).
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
			}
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
	}
}
