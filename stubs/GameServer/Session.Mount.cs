// Stand-in of the game's world and game servers: the mount capture (the capture panel's maps and the wild mounts caught there),
// the caught mounts' levels, the riding shown to the world, the mounts' equipment (pieces activated, steps), answered from
// the role's state (RoleState.Mount.cs).
using System.Collections.Generic;
using Proto;

namespace GameServer
{
	public partial class Session
	{
		/// <summary>
		/// The capture panel's maps (CaptureMountsInfo rows): each counted wild mount the stand-in places on the map after its
		/// load (one), less those the role caught since it loaded the map it is on.
		/// </summary>
		[Answers((int)GameProto.CmdMapDragonLandInfoReq)]
		private void CaptureMaps(CmdMapDragonLandInfoReq req)
		{
			CmdMapDragonLandInfoRes res = new CmdMapDragonLandInfoRes();
			uint map = this.State.MapId != 0 ? this.State.MapId : this.world.MapId;
			foreach (CaptureMountsInfo row in this.world.Table<CaptureMountsInfo>().Values)
			{
				DragonLandInfo land = new DragonLandInfo();
				land.mapId = (uint)row.MapID;
				foreach (int npc in new int[] { row.NpcId01, row.NpcId02 })
				{
					if (npc != 0)
					{
						land.npcInfoId.Add(npc);
						land.npcNum.Add(row.MapID == map ? 1 - this.State.WildMountsCaught.FindAll(n => n == npc).Count : 1);
					}
				}
				res.infos.Add(land);
			}
			this.Send((ushort)Net.ProtoDef.DragonLandInfoRes, res);
		}

		[AfterMapLoad]
		private void WildMountsBack()
		{
			this.State.WildMountsCaught.Clear();
		}

		/// <summary>
		/// The catching of a wild mount ends (the gathering of an NpcInfo row whose HorseInfo row of rank 1 has its model):
		/// below the catches of a day (ConstData 365) the mount leaves the map and the role gets that mount (a new one when it
		/// holds none of its type), then the catches of the day. False for other gatherings.
		/// </summary>
		private bool CatchMount(CmdProgressCompleteReq req)
		{
			HorseInfo horse = null;
			NpcInfo wild = null;
			foreach (NpcInfo npc in this.world.Table<NpcInfo>().Values)
			{
				foreach (HorseInfo row in this.world.Table<HorseInfo>().Values)
				{
					if (npc.progressId == req.infoId && npc.npcType == MiracleEnumType.NpcType.HorseRide && row.rank == 1 && row.model == npc.model)
					{
						wild = npc;
						horse = row;
					}
				}
			}
			if (horse == null)
			{
				return false;
			}
			CmdProgressCompleteNtf done = new CmdProgressCompleteNtf();
			done.roleId = this.Role.roleId;
			done.infoId = req.infoId;
			done.npcId = req.npcId;
			this.Send((ushort)CmdProgress.CmdProgress_CompleteNtf, done);
			lock (this.State)
			{
				if (this.State.MountCatchDay != World.Now() / 86400)
				{
					this.State.MountCatchDay = World.Now() / 86400;
					this.State.MountCatches = 0;
				}
				if (this.State.MountCatches < uint.Parse(this.world.Table<ConstData>()[365].constdata))
				{
					this.State.MountCatches++;
					this.State.WildMountsCaught.Add(wild.id);
					CmdMapRemoveObjNtf gone = new CmdMapRemoveObjNtf();
					gone.npc.Add(req.npcId);
					this.Send((ushort)CmdMap.CmdMap_RemoveObjNtf, gone);
					if (!this.State.CaughtMounts.ContainsKey(horse.id) && horse.types * 1000 + 1 != this.State.HorseInfoId)
					{
						this.State.CaughtMounts[horse.id] = (uint)this.State.CaughtMounts.Count + 2;
						CmdHorseAddHorseNtf add = new CmdHorseAddHorseNtf();
						add.horse = CaughtMount(horse.id, this.State.CaughtMounts[horse.id]);
						this.Send((ushort)Horse.ProtoDef.AddHorseNtf, add);
					}
				}
			}
			CmdHorseCollectDayTimesNtf times = new CmdHorseCollectDayTimesNtf();
			times.collectDayTimes = this.State.MountCatches;
			times.lastCollectDayTime = World.Now();
			this.Send((ushort)Horse.ProtoDef.CollectDayTimesNtf, times);
			return true;
		}

		private HorseData CaughtMount(int infoId, uint id)
		{
			uint level;
			HorseData data = new HorseData();
			data.id = id;
			data.infoId = infoId;
			data.level = this.State.CaughtMountLevels.TryGetValue(id, out level) ? level : 1;
			return this.Equipped(data);
		}

		/// <summary>The role's mount of that id (1: its first, the others caught): its HorseInfo row, level and experience.</summary>
		private bool MountOf(uint id, out int infoId, out uint level, out uint exp)
		{
			infoId = id == 1 ? this.State.HorseInfoId : 0;
			foreach (KeyValuePair<int, uint> mount in this.State.CaughtMounts)
			{
				infoId = mount.Value == id ? mount.Key : infoId;
			}
			level = id == 1 ? this.State.HorseLevel : this.CaughtMount(infoId, id).level;
			this.State.CaughtMountExp.TryGetValue(id, out exp);
			exp = id == 1 ? this.State.HorseExp : exp;
			return infoId != 0;
		}

		/// <summary>The mount of that id at its new level and experience, as the mount list shows it.</summary>
		private HorseData SetMount(uint id, int infoId, uint level, uint exp)
		{
			if (id == 1)
			{
				this.State.HorseLevel = level;
				this.State.HorseExp = exp;
				return this.Equipped(this.HorseData());
			}
			this.State.CaughtMountLevels[id] = level;
			this.State.CaughtMountExp[id] = exp;
			return this.CaughtMount(infoId, id);
		}

		/// <summary>The mounts caught and the catches of the day, in the mount list of the world entry.</summary>
		private void AddCaughtMounts(CmdHorseListNtf ntf)
		{
			ntf.horses.ForEach(h => this.Equipped(h));
			foreach (KeyValuePair<int, uint> mount in this.State.CaughtMounts)
			{
				ntf.horses.Add(CaughtMount(mount.Key, mount.Value));
			}
			ntf.collectDayTimes = this.State.MountCatchDay == World.Now() / 86400 ? this.State.MountCatches : 0;
		}

		/// <summary>The role on the mount it rides (with its skin), or off it: every role in the world sees it.</summary>
		private void ShowRiding(bool mount)
		{
			int infoId;
			uint level, exp;
			CmdMapHorseChangeNtf ntf = new CmdMapHorseChangeNtf();
			ntf.roleId = this.Role.roleId;
			if (mount && this.MountOf(this.State.RiddenMount, out infoId, out level, out exp))
			{
				ntf.horseInfoId = infoId;
				ntf.skinId = this.State.HorseSkinOn;
			}
			foreach (Session s in this.world.InWorld())
			{
				s.Send((ushort)Net.ProtoDef.HorseChangeNtf, ntf);
			}
		}

		/// <summary>The mount's equipment: its step (from 1) and which of its three pieces of that step are activated.</summary>
		private HorseData Equipped(HorseData data)
		{
			uint step, on;
			data.equipStep = this.State.MountEquipSteps.TryGetValue(data.id, out step) ? step : 1;
			this.State.MountEquipOn.TryGetValue(data.id, out on);
			data.equipPosActive.Clear();
			for (int pos = 0; pos < 3; pos++)
			{
				data.equipPosActive.Add((on & (1u << pos)) != 0);
			}
			return data;
		}

		private HorseData MountData(uint id, int infoId)
		{
			return id == 1 ? this.Equipped(this.HorseData()) : this.CaughtMount(infoId, id);
		}

		/// <summary>
		/// A piece of the mount's equipment activated: the HorseEquipInfo row of the mount's type, step and slot, when the
		/// mount has its star and level, for its costs (a currency below id 12, else items). The mount, then the answer.
		/// </summary>
		[Answers((int)CmdHorse.CmdHorse_EquipPosActiveReq)]
		private void MountEquipActivate(CmdHorseEquipPosActiveReq req)
		{
			int infoId;
			uint level, exp;
			if (!this.MountOf(req.horseId, out infoId, out level, out exp) || req.equipPos > 2)
			{
				return;
			}
			HorseInfo horse = this.world.Table<HorseInfo>()[infoId];
			HorseData data = this.MountData(req.horseId, infoId);
			foreach (HorseEquipInfo row in this.world.Table<HorseEquipInfo>().Values)
			{
				if (row.horseType == horse.types && row.equipOrder == data.equipStep && row.horseEquipType == req.equipPos
					&& !data.equipPosActive[(int)req.equipPos] && horse.rank >= row.horseStar && level >= row.horseLevel
					&& this.PayEquip(row.costItemID, row.costItemNum))
				{
					this.State.MountEquipOn[req.horseId] = this.State.MountEquipOn.GetValueOrDefault(req.horseId) | 1u << (int)req.equipPos;
					this.MountEquipChanged(req.horseId, infoId, (ushort)Horse.ProtoDef.EquipPosActiveResNtf, new CmdHorseEquipPosActiveRes { horseId = req.horseId });
					return;
				}
			}
		}

		/// <summary>
		/// The mount's equipment stepped up, its three pieces activated: to the next HorseEquipStepUp row of its type, when
		/// the mount has its star and level, for its costs; the pieces of the new step are not activated yet.
		/// </summary>
		[Answers((int)CmdHorse.CmdHorse_EquipStepUpReq)]
		private void MountEquipStepUp(CmdHorseEquipStepUpReq req)
		{
			int infoId;
			uint level, exp;
			if (!this.MountOf(req.horseId, out infoId, out level, out exp))
			{
				return;
			}
			HorseInfo horse = this.world.Table<HorseInfo>()[infoId];
			HorseData data = this.MountData(req.horseId, infoId);
			foreach (HorseEquipStepUp row in this.world.Table<HorseEquipStepUp>().Values)
			{
				if (row.horseType == horse.types && row.equipOrder == data.equipStep + 1 && !data.equipPosActive.Contains(false)
					&& horse.rank >= row.horseStar && level >= row.horseLevel && this.PayEquip(row.costItemID, row.costItemNum))
				{
					this.State.MountEquipSteps[req.horseId] = data.equipStep + 1;
					this.State.MountEquipOn[req.horseId] = 0;
					this.MountEquipChanged(req.horseId, infoId, (ushort)Horse.ProtoDef.EquipStepUpResNtf, new CmdHorseEquipStepUpRes { horseId = req.horseId });
					return;
				}
			}
		}

		/// <summary>The mount with its new equipment (the tab reads it), then the answer that refreshes the tab.</summary>
		private void MountEquipChanged(uint id, int infoId, ushort answerId, object answer)
		{
			CmdHorseUpdateNtf update = new CmdHorseUpdateNtf();
			update.horse = this.MountData(id, infoId);
			this.Send((ushort)Horse.ProtoDef.HorseUpdateNtf, update);
			this.Send(answerId, answer);
		}

		/// <summary>Takes the costs (ids below 12: currencies, the others items): all of them, or none when one falls short.</summary>
		private bool PayEquip(int[] ids, int[] nums)
		{
			for (int i = 0; i < ids.Length; i++)
			{
				if (ids[i] > 0 && nums[i] > 0 && (ids[i] < 12 ? this.Money(ids[i]) : this.CountItem(ids[i])) < (ulong)nums[i])
				{
					return false;
				}
			}
			for (int i = 0; i < ids.Length; i++)
			{
				if (ids[i] > 0 && nums[i] > 0 && !(ids[i] < 12 ? this.ChangeMoney(ids[i], -nums[i]) : this.TakeItem(ids[i], (uint)nums[i])))
				{
					return false;
				}
			}
			return true;
		}
	}
}
