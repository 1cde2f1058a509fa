// Stand-in of the game's world and game servers: the dragon crusade's bosses on their map.
using System;
using System.Collections.Generic;
using Proto;

namespace GameServer
{
	public partial class Session
	{
		/// <summary>The map the dragon crusade's bosses stand on (the client's Go walks the role there).</summary>
		private const uint GuildBossMapId = 150;

		/// <summary>
		/// While the dragon crusade is open (the stand-in's "guildboss" line), its bosses (GuildBossInfo bossId, a MonsterInfo row) at
		/// full health on the map the role loaded, where they stand (ResourceRefreshInfo posx/posy, in ten-thousandths).
		/// </summary>
		[AfterMapLoad]
		private void ShowGuildBossesOnMap()
		{
			if (this.MapEnter().mapId != GuildBossMapId || this.world.GuildBossOpenSince == 0)
			{
				return;
			}
			CmdMapAddObjNtf add = new CmdMapAddObjNtf();
			foreach (GuildBossInfo info in this.world.Table<GuildBossInfo>().Values)
			{
				MonsterInfo monster;
				ResourceRefreshInfo place;
				if (!this.world.Table<MonsterInfo>().TryGetValue(info.bossId, out monster) || !this.world.Table<ResourceRefreshInfo>().TryGetValue(info.bossId, out place))
				{
					continue;
				}
				add.monster.Add(BossAt(info.bossId, monster, place.posx, place.posy));
			}
			if (add.monster.Count > 0)
			{
				this.Send((ushort)CmdMap.CmdMap_AddObjNtf, add);
			}
		}
	}
}
