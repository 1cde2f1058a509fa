// Stand-in of the game's world and game servers: the territory war's battle report, asked from the report's button on
// the battle's HUD.
using System;
using System.Collections.Generic;
using Proto;

namespace GameServer
{
	public partial class Session
	{
		/// <summary>
		/// The territory war's battle so far, for the role in it: the territory, the guild ahead (the one that struck its key
		/// monster last, as the end gives it the territory), the key monsters brought down, the role's kills and score.
		/// </summary>
		[Answers((int)CmdGuildManor.CmdGuildManor_BattleInfoReq)]
		private void ManorBattleInfo()
		{
			if (this.State.Instance != TerritoryWar || this.State.InstanceEnded)
			{
				return;
			}
			CmdGuildManorBattleInfoRes res = new CmdGuildManorBattleInfoRes();
			res.infoId = this.State.InstanceInfoId;
			Guild first = null;
			foreach (Guild striker in this.world.ManorMonsterStriker.Values)
			{
				first = striker;
			}
			if (first != null)
			{
				res.firstGuildUid = first.Info.uid;
				res.firstGuildName = first.Info.name;
			}
			foreach (string key in this.world.Table<GuildManorInstanceInfo>()[this.State.InstanceInfoId].keyMon)
			{
				if (key.Length > 0)
				{
					string[] parts = key.Split('#');
					int hit;
					this.world.ManorMonsterHits.TryGetValue(int.Parse(parts[0]), out hit);
					if (hit >= int.Parse(parts[1]))
					{
						res.destroyCount++;
					}
				}
			}
			int[] score;
			if (this.world.ManorScores.TryGetValue(this.Role.roleId, out score))
			{
				res.myScore = score[0];
				res.myKillCount = score[1];
			}
			this.Send((ushort)CmdGuildManor.CmdGuildManor_BattleInfoRes, res);
		}
	}
}
