// Stand-in of the game's world and game servers: the requests of the companion and look jobs (hallow, wings, pets,
// mounts, spirit, fashion, transformer, magic book), answered from the role's state (RoleState.Companion.cs).
using System.Collections.Generic;
using Proto;

namespace GameServer
{
	public partial class Session
	{
		/// <summary>The hallow's level and experience.</summary>
		[Answers((int)CmdHolyVessel.CmdHolyVessel_DataReq)]
		private void HallowData(CmdHolyVesselDataReq req)
		{
			CmdHolyVesselDataRes res = new CmdHolyVesselDataRes();
			res.level = this.State.HallowLevel;
			res.exp = this.State.HallowExp;
			this.Send((ushort)Net.ProtoDef.HolyVessel_DataRes, res);
		}

		/// <summary>
		/// The hallow fed with items: each taken from the bag gives the experience its row names (useParamStr); the
		/// experience past a level's (HolyVesselAttrInfo.EveryLvlExp) raises it, up to the table's last level.
		/// </summary>
		[Answers((int)CmdHolyVessel.CmdHolyVessel_SwallowReq)]
		private void HallowSwallow(CmdHolyVesselSwallowReq req)
		{
			Dictionary<int, ItemInfo> items = this.world.Table<ItemInfo>();
			Dictionary<int, HolyVesselAttrInfo> levels = this.world.Table<HolyVesselAttrInfo>();
			foreach (SwallowInfo swallow in req.swallows)
			{
				ItemInfo item;
				int exp;
				if (swallow.count > 0 && items.TryGetValue(swallow.itemId, out item) && int.TryParse(item.useParamStr, out exp)
					&& this.TakeItem(swallow.itemId, (uint)swallow.count))
				{
					this.State.HallowExp += exp * swallow.count;
				}
			}
			HolyVesselAttrInfo next;
			while (levels.TryGetValue(this.State.HallowLevel + 1, out next) && this.State.HallowExp >= next.EveryLvlExp)
			{
				this.State.HallowExp -= next.EveryLvlExp;
				this.State.HallowLevel++;
			}
			CmdHolyVesselSwallowRes res = new CmdHolyVesselSwallowRes();
			res.level = this.State.HallowLevel;
			res.exp = this.State.HallowExp;
			this.Send((ushort)Net.ProtoDef.HolyVessel_SwallowRes, res);
		}
	}
}
