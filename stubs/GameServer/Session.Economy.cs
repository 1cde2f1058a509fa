// Stand-in of the game's world and game servers: the shops and the mall, the player market, the auction house, the PvP
// (arena, high ladder, matchmaking and the PvP instances) and the leaderboards.
using System;
using System.Collections.Generic;
using Proto;

namespace GameServer
{
	public partial class Session
	{
		/// <summary>A normal shop's record: what the role bought there of the goods with a limit.</summary>
		[Answers(1501)]
		private void ShopNormalRecord(CmdShopNormalRecordReq req)
		{
			CmdShopNormalRecordRes res = new CmdShopNormalRecordRes();
			res.shopId = req.shopId;
			List<NormalShopItem> bought;
			if (this.State.ShopBought.TryGetValue(req.shopId, out bought))
			{
				res.item.AddRange(bought);
			}
			this.Send((ushort)Net.ProtoDef.NormalRecordRes, res);
		}
	}
}
