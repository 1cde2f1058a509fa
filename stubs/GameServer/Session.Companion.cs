// Stand-in of the game's world and game servers: the requests of the companion and look jobs (hallow, wings, pets,
// mounts, spirit, fashion and charm, transformer, magic book), answered from the role's state (RoleState.Companion.cs).
using System.Collections.Generic;
using Proto;

namespace GameServer
{
	public partial class Session
	{
		private const int Coin = (int)CurrencyType.CurrencyType_Coin;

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

		/// <summary>The role's wings: a new role has the first wing (the lowest id) of its class, at level 0.</summary>
		[AtWorldEntry]
		private void WingList()
		{
			CmdWingListNtf ntf = new CmdWingListNtf();
			lock (this.State)
			{
				if (this.State.Wings.Count == 0)
				{
					WingInfo first = null;
					foreach (WingInfo row in this.world.Table<WingInfo>().Values)
					{
						if (row.occucation == this.Role.occupation && (first == null || row.id < first.id))
						{
							first = row;
						}
					}
					if (first != null)
					{
						this.State.Wings[first.id] = 0;
					}
				}
				foreach (KeyValuePair<int, uint> wing in this.State.Wings)
				{
					ntf.wing.Add(this.WingData(wing.Key));
				}
			}
			this.Send((ushort)Net.ProtoDef.WingListNtf, ntf);
		}

		private WingData WingData(int id)
		{
			WingData data = new WingData();
			data.id = id;
			data.level = this.State.Wings[id];
			return data;
		}

		/// <summary>
		/// A wing raised one level: the materials and coin of the next level's WingEnhanceInfo row (the wing's rank) are
		/// taken from the bag; without them, or past the last row, the wing stays as it is.
		/// </summary>
		[Answers((int)CmdWing.CmdWing_EnhanceReq)]
		private void WingEnhance(CmdWingEnhanceReq req)
		{
			int id = (int)req.id;
			WingInfo info;
			uint level;
			if (!this.State.Wings.TryGetValue(id, out level) || !this.world.Table<WingInfo>().TryGetValue(id, out info))
			{
				return;
			}
			WingEnhanceInfo next = null;
			foreach (WingEnhanceInfo row in this.world.Table<WingEnhanceInfo>().Values)
			{
				if (row.rank == info.rank && row.level == level + 1)
				{
					next = row;
				}
			}
			if (next != null && this.Money(Coin) >= (ulong)next.coin && this.TakeMaterials(next.material) && (next.coin == 0 || this.ChangeMoney(Coin, -next.coin)))
			{
				this.State.Wings[id] = level + 1;
			}
			CmdWingEnhanceRes res = new CmdWingEnhanceRes();
			res.wing = this.WingData(id);
			this.Send((ushort)Net.ProtoDef.WingEnhanceRes, res);
		}

		/// <summary>The god wing's level and the value gained toward the next.</summary>
		[AtWorldEntry]
		private void GodWingList()
		{
			CmdGodWingListNtf ntf = new CmdGodWingListNtf();
			ntf.level = this.State.GodWingLevel;
			ntf.enhancevalue = this.State.GodWingValue;
			this.Send((ushort)Net.ProtoDef.GodWingListNtf, ntf);
		}

		/// <summary>
		/// The god wing raised: the next level's GodWingInfo items are taken from the bag and its EnhanceValue added; a
		/// full MaxEnhanceValue reaches that level. Without the items, or past the last row, it stays as it is.
		/// </summary>
		[Answers((int)CmdWing.CmdGodWing_EnhanceReq)]
		private void GodWingEnhance(CmdGodWingEnhanceReq req)
		{
			GodWingInfo next;
			if (this.world.Table<GodWingInfo>().TryGetValue((int)this.State.GodWingLevel + 1, out next)
				&& this.TakeMaterials(new string[] { next.itemid + "#" + next.itemnum, next.itemid2 + "#" + next.itemnum2, next.itemid3 + "#" + next.itemnum3 }))
			{
				this.State.GodWingValue += (uint)next.EnhanceValue;
				if (this.State.GodWingValue >= next.MaxEnhanceValue)
				{
					this.State.GodWingLevel++;
					this.State.GodWingValue = 0;
				}
			}
			CmdGodWingEnhanceRes res = new CmdGodWingEnhanceRes();
			res.level = this.State.GodWingLevel;
			res.enhancevalue = this.State.GodWingValue;
			this.Send((ushort)Net.ProtoDef.GodWingEnhanceRes, res);
		}

		/// <summary>Takes the materials (itemId#count each) from the bag: all of them, or none when one falls short.</summary>
		private bool TakeMaterials(string[] materials)
		{
			List<int[]> needs = new List<int[]>();
			foreach (string material in materials)
			{
				string[] parts = (material ?? "").Split('#');
				int item, count;
				if (parts.Length == 2 && int.TryParse(parts[0], out item) && int.TryParse(parts[1], out count) && item > 0)
				{
					if (this.CountItem(item) < count)
					{
						return false;
					}
					needs.Add(new int[] { item, count });
				}
			}
			foreach (int[] need in needs)
			{
				this.TakeItem(need[0], (uint)need[1]);
			}
			return true;
		}

		/// <summary>The role's mount, id 1: a new role has the first mount of the table (the lowest id), at level 1; the
		/// client lists the other types' first ranks locked.</summary>
		[AtWorldEntry]
		private void HorseList()
		{
			CmdHorseListNtf ntf = new CmdHorseListNtf();
			lock (this.State)
			{
				if (this.State.HorseInfoId == 0)
				{
					foreach (int id in this.world.Table<HorseInfo>().Keys)
					{
						if (this.State.HorseInfoId == 0 || id < this.State.HorseInfoId)
						{
							this.State.HorseInfoId = id;
						}
					}
				}
				if (this.State.HorseInfoId != 0)
				{
					ntf.horses.Add(this.HorseData());
					ntf.currHorseId = this.State.HorseCurrent ? this.State.RiddenMount : 0u;
				}
				this.AddCaughtMounts(ntf);
				if (this.State.HorseSkins.Count == 0)
				{
					int first = 0;
					foreach (int id in this.world.Table<HorseSkinInfo>().Keys)
					{
						if (first == 0 || id < first)
						{
							first = id;
						}
					}
					if (first != 0)
					{
						this.State.HorseSkins[first] = 0;
					}
				}
				foreach (KeyValuePair<int, uint> skin in this.State.HorseSkins)
				{
					HorseSkinData data = new HorseSkinData();
					data.id = skin.Key;
					data.deadLine = skin.Value;
					ntf.horseSkins.Add(data);
				}
			}
			this.Send((ushort)Horse.ProtoDef.HorseListNtf, ntf);
		}

		private HorseData HorseData()
		{
			HorseData data = new HorseData();
			data.id = 1;
			data.infoId = this.State.HorseInfoId;
			data.level = this.State.HorseLevel;
			return data;
		}

		/// <summary>
		/// The mount fed (the first or a caught one): the items are taken from the bag, each giving the experience its row names
		/// (useParamStr); the experience past a level's (HorseLevel.experience) raises it, up to the table's last level. A new level
		/// is pushed with the mount (the tab refreshes on it) before the experience.
		/// </summary>
		[Answers((int)CmdHorse.CmdHorse_UseExpItemReq)]
		private void HorseFeed(CmdHorseUseExpItemReq req)
		{
			ItemInfo item;
			int exp, infoId;
			uint level, had;
			if (!this.MountOf(req.id, out infoId, out level, out had) || req.count == 0 || !this.world.Table<ItemInfo>().TryGetValue(req.itemInfoId, out item)
				|| !int.TryParse(item.useParamStr, out exp) || !this.TakeItem(req.itemInfoId, req.count))
			{
				return;
			}
			uint was = level;
			had += (uint)exp * req.count;
			Dictionary<int, HorseLevel> levels = this.world.Table<HorseLevel>();
			int type = this.world.Table<HorseInfo>()[infoId].types;
			HorseLevel row;
			while (levels.TryGetValue(type * 10000 + (int)level, out row) && levels.ContainsKey(type * 10000 + (int)level + 1)
				&& had >= row.experience)
			{
				had -= (uint)row.experience;
				level++;
			}
			HorseData fed = this.SetMount(req.id, infoId, level, had);
			if (level != was)
			{
				CmdHorseUpdateNtf update = new CmdHorseUpdateNtf();
				update.horse = fed;
				this.Send((ushort)Horse.ProtoDef.HorseUpdateNtf, update);
			}
			CmdHorseLevelExpNtf ntf = new CmdHorseLevelExpNtf();
			ntf.id = req.id;
			ntf.exp = had;
			ntf.level = level;
			this.Send((ushort)Horse.ProtoDef.HorseLevelExpNtf, ntf);
		}

		/// <summary>The mount made the one the role rides (id 0, a battle preset's: none).</summary>
		[Answers((int)CmdHorse.CmdHorse_SetCurrHorseReq)]
		private void HorseSetCurrent(CmdHorseSetCurrHorseReq req)
		{
			if ((req.id > 1 && !this.State.CaughtMounts.ContainsValue(req.id)) || this.State.HorseInfoId == 0)
			{
				return;
			}
			this.State.HorseCurrent = req.id != 0;
			this.State.RiddenMount = req.id != 0 ? req.id : this.State.RiddenMount;
			CmdHorseSetCurrHorseRes res = new CmdHorseSetCurrHorseRes();
			res.id = req.id;
			this.Send((ushort)Horse.ProtoDef.SetCurrHorseRes, res);
		}

		/// <summary>A held skin ridden with (or, with id 0, the skin taken off).</summary>
		[Answers((int)CmdHorse.CmdHorse_SkinEquipReq)]
		private void HorseSkinEquip(CmdHorseSkinEquipReq req)
		{
			lock (this.State)
			{
				if (req.skinId != 0 && !this.State.HorseSkins.ContainsKey(req.skinId))
				{
					return;
				}
				this.State.HorseSkinOn = req.skinId;
			}
			CmdHorseSkinEquipRes res = new CmdHorseSkinEquipRes();
			res.skinId = req.skinId;
			this.Send((ushort)Horse.ProtoDef.HorseSkinEquipRes, res);
		}

		/// <summary>The role gets on or off the mount it rides (the roles in the world see it).</summary>
		[Answers((int)CmdHorse.CmdHorse_MountReq)]
		private void HorseMount(CmdHorseMountReq req)
		{
			if (!this.State.HorseCurrent)
			{
				return;
			}
			CmdHorseMountRes res = new CmdHorseMountRes();
			res.mount = req.mount;
			this.Send((ushort)Horse.ProtoDef.HorseMountRes, res);
			this.ShowRiding(req.mount);
		}

		/// <summary>The role's spirits: a new role has the first of the table (the lowest id) for a day.</summary>
		[AtWorldEntry]
		private void SpiritList()
		{
			CmdSpiritInfoNtf ntf = new CmdSpiritInfoNtf();
			lock (this.State)
			{
				if (this.State.Spirits.Count == 0)
				{
					int first = 0;
					foreach (int id in this.world.Table<SpiritInfo>().Keys)
					{
						if (first == 0 || id < first)
						{
							first = id;
						}
					}
					if (first != 0)
					{
						this.State.Spirits[(uint)first] = World.Now() + 86400;
					}
				}
				foreach (KeyValuePair<uint, uint> spirit in this.State.Spirits)
				{
					ntf.ids.Add(spirit.Key);
					ntf.endTime.Add(spirit.Value);
				}
				ntf.currId = this.State.SpiritOut;
			}
			this.Send((ushort)Net.ProtoDef.SpiritInfoNtf, ntf);
		}

		/// <summary>A spirit sent out (or called back): only one whose time has not ended.</summary>
		[Answers((int)Net.PacketOpt.PackageType.PACKET_TYPE_PET_SPIRIT_EQUIP_ON_OFF)]
		private void SpiritOut(CmdSpiritEquipOnOffReq req)
		{
			uint end;
			CmdSpiritEquipOnOffRes res = new CmdSpiritEquipOnOffRes();
			res.lastId = this.State.SpiritOut;
			if (!req.onoff)
			{
				this.State.SpiritOut = 0;
			}
			else if (this.State.Spirits.TryGetValue(req.id, out end) && end > World.Now())
			{
				this.State.SpiritOut = req.id;
			}
			res.currIndex = this.State.SpiritOut;
			this.Send((ushort)Net.ProtoDef.SpiritEquipOnOffRes, res);
		}

		/// <summary>The transformation rings the role has activated (none for a new role).</summary>
		[AtWorldEntry]
		private void RingList()
		{
			CmdTransformersDataInfoNtf ntf = new CmdTransformersDataInfoNtf();
			lock (this.State)
			{
				foreach (KeyValuePair<uint, uint[]> ring in this.State.Rings)
				{
					TransformersRing data = new TransformersRing();
					data.ringid = ring.Key;
					data.ringlvl = ring.Value[0];
					data.ringstar = ring.Value[1];
					data.curskin = (uint)this.world.Table<TransformerInfo>()[(int)ring.Key].defaultSkinId;
					ntf.ring.Add(data);
				}
			}
			this.Send((ushort)Transformers.ProtoDef.TransformersDataInfoNtf, ntf);
		}

		/// <summary>A ring activated with its TransformerInfo items, at level 1 and star 1 in its first look.</summary>
		[Answers((int)CmdTransformers.CmdTransformers_RingActivationReq)]
		private void RingActivate(CmdTransformersRingActivationReq req)
		{
			TransformerInfo info;
			if (this.State.Rings.ContainsKey(req.ringid) || !this.world.Table<TransformerInfo>().TryGetValue((int)req.ringid, out info)
				|| !this.TakeMaterials(new string[] { info.ActiveItemId + "#" + info.ActiveItemNum }))
			{
				return;
			}
			this.State.Rings[req.ringid] = new uint[] { 1, 1 };
			CmdTransformersRingActivationRes res = new CmdTransformersRingActivationRes();
			res.ringid = req.ringid;
			res.skiinid = (uint)info.defaultSkinId;
			this.Send((ushort)Transformers.ProtoDef.TransformersRingActivationRes, res);
		}

		/// <summary>A ring raised a level with the next level's items (TransformerRingIntensifyInfo, id ringId * 1000 + level).</summary>
		[Answers((int)CmdTransformers.CmdTransformers_EnchanceReq)]
		private void RingRaise(CmdTransformersEnchanceReq req)
		{
			uint[] ring;
			TransformerRingIntensifyInfo next;
			if (!this.State.Rings.TryGetValue(req.ringid, out ring)
				|| !this.world.Table<TransformerRingIntensifyInfo>().TryGetValue((int)(req.ringid * 1000 + ring[0] + 1), out next))
			{
				return;
			}
			string[] needs = new string[next.needItemIds.Length];
			for (int i = 0; i < needs.Length; i++)
			{
				needs[i] = next.needItemIds[i] + "#" + next.needItemNums[i];
			}
			CmdTransformersEnchanceRes res = new CmdTransformersEnchanceRes();
			res.ringid = req.ringid;
			if (this.TakeMaterials(needs))
			{
				ring[0]++;
				res.result = 1;
			}
			res.lvl = ring[0];
			this.Send((ushort)Transformers.ProtoDef.TransformersEnchanceRes, res);
		}

		/// <summary>A ring's rising star with the next star's items (TransformerRingUpStarInfo, id ringId * 1000 + star).</summary>
		[Answers((int)CmdTransformers.CmdTransformers_RingStarReq)]
		private void RingStar(CmdTransformersRingStarReq req)
		{
			uint[] ring;
			TransformerRingUpStarInfo next;
			if (!this.State.Rings.TryGetValue(req.ringid, out ring)
				|| !this.world.Table<TransformerRingUpStarInfo>().TryGetValue((int)(req.ringid * 1000 + ring[1] + 1), out next)
				|| !this.TakeMaterials(new string[] { next.needItemIds + "#" + next.needItemNums }))
			{
				return;
			}
			ring[1]++;
			CmdTransformersRingStarRes res = new CmdTransformersRingStarRes();
			res.ringid = req.ringid;
			res.ringstar = ring[1];
			this.Send((ushort)Transformers.ProtoDef.TransformersRingStarRes, res);
		}

		/// <summary>The magic book's level (a new role's book is at level 1), with no chapters.</summary>
		[AtWorldEntry]
		private void MagicBookInfo()
		{
			CmdMagicBookInfoNtf ntf = new CmdMagicBookInfoNtf();
			ntf.lvl = this.State.MagicBookLevel;
			this.AddBookChapters(ntf);
			this.Send((ushort)global::MagicBook.ProtoDef.MagicBookInfoNtf, ntf);
		}

		/// <summary>The magic book raised a level with the next level's MagicBookLevelInfo items; none past the last row.</summary>
		[Answers((int)CMD.CMD_MAGICBOOK_LEVELUP_REQ)]
		private void MagicBookRaise(CmdMagicBookLevelUpReq req)
		{
			MagicBookLevelInfo next;
			CmdMagicBookLevelUpRes res = new CmdMagicBookLevelUpRes();
			if (this.world.Table<MagicBookLevelInfo>().TryGetValue((int)this.State.MagicBookLevel + 1, out next))
			{
				string[] needs = new string[next.itemID.Length];
				for (int i = 0; i < needs.Length; i++)
				{
					needs[i] = next.itemID[i] + "#" + next.itemNum[i];
				}
				if (this.TakeMaterials(needs))
				{
					this.State.MagicBookLevel++;
					res.result = 1;
				}
			}
			res.lvl = this.State.MagicBookLevel;
			this.Send((ushort)global::MagicBook.ProtoDef.MagicBookLevelUpRes, res);
		}

		/// <summary>The role's pets: a new role has the first of the table (the lowest id), at level 1; the three groups, the one out
		/// (0: none) heading the group in use; the breakthrough's totals.</summary>
		[AtWorldEntry]
		private void PetList()
		{
			CmdPetDataNtf ntf = new CmdPetDataNtf();
			lock (this.State)
			{
				if (this.State.Pets.Count == 0)
				{
					int first = 0;
					foreach (int id in this.world.Table<PetInfo>().Keys)
					{
						if (first == 0 || id < first)
						{
							first = id;
						}
					}
					if (first != 0)
					{
						this.State.Pets[(uint)first] = this.NewPet((uint)first);
					}
				}
				foreach (PetData pet in this.State.Pets.Values)
				{
					ntf.pets.Add(pet);
				}
				ntf.petGroup1.AddRange(this.State.PetGroups[0]);
				ntf.petGroup2.AddRange(this.State.PetGroups[1]);
				ntf.petGroup3.AddRange(this.State.PetGroups[2]);
				ntf.currGroup = this.State.PetGroup;
				ntf.currPetId = this.State.PetOut;
				ntf.totalScore = (uint)this.PetTotalScore();
				ntf.totalStep = this.State.PetTotalStep;
				ntf.totalLevel = this.State.PetTotalLevel;
			}
			this.Send((ushort)Net.ProtoDef.PetDataNtf, ntf);
		}

		private PetData NewPet(uint infoId)
		{
			PetInfo info = this.world.Table<PetInfo>()[(int)infoId];
			PetData pet = new PetData();
			pet.id = infoId;
			pet.infoId = infoId;
			pet.level = 1;
			pet.stre = (uint)info.str;
			pet.dext = (uint)info.dex;
			pet.cons = (uint)info.phy;
			pet.inte = (uint)info.inte;
			pet.power = (uint)(info.str + info.dex + info.phy + info.inte);
			pet.currPotential = new PetPotential();
			pet.currPotential.color = 1;
			return pet;
		}

		/// <summary>A pet activated with the items its PetInfo row names, at level 1.</summary>
		[Answers((int)CmdPet.CmdPet_ActiveReq)]
		private void PetActivate(CmdPetActiveReq req)
		{
			PetInfo info;
			if (this.State.Pets.ContainsKey(req.petInfoId) || !this.world.Table<PetInfo>().TryGetValue((int)req.petInfoId, out info)
				|| !this.TakeMaterials(new string[] { info.activeItemId + "#" + info.activeItemnNum }))
			{
				return;
			}
			CmdPetAddPetNtf ntf = new CmdPetAddPetNtf();
			ntf.pet = this.State.Pets[req.petInfoId] = this.NewPet(req.petInfoId);
			ntf.newGet = true;
			this.Send((ushort)Net.ProtoDef.PetAddNtf, ntf);
		}

		/// <summary>A held pet sent out to fight, or called back to rest when it is the one out.</summary>
		[Answers((int)CmdPet.CmdPet_SetCurrentPetReq)]
		private void PetOut(CmdPetSetCurrentPetReq req)
		{
			if (!this.State.Pets.ContainsKey(req.infoId))
			{
				return;
			}
			this.State.PetOut = this.State.PetOut == req.infoId ? 0 : req.infoId;
			this.PetOutHeadsGroup();
			CmdPetCurrentPetNtf ntf = new CmdPetCurrentPetNtf();
			ntf.roleId = this.Role.roleId;
			ntf.infoId = req.infoId;
			ntf.currPet = this.State.PetOut;
			this.Send((ushort)Net.ProtoDef.PetCurrentPetNtf, ntf);
		}

		/// <summary>
		/// A pet fed: the items are taken from the bag, each giving the experience its row names (useParamStr); the
		/// experience of the pet's next level (PetLevelUpNewInfo) raises it, up to the role's level.
		/// </summary>
		[Answers((int)CmdPet.CmdPet_UseExpItemReq)]
		private void PetFeed(CmdPetUseExpItemReq req)
		{
			PetData pet;
			ItemInfo item;
			int exp;
			if (req.count == 0 || !this.State.Pets.TryGetValue(req.petId, out pet) || !this.world.Table<ItemInfo>().TryGetValue((int)req.itemId, out item)
				|| !int.TryParse(item.useParamStr, out exp) || !this.TakeItem((int)req.itemId, req.count))
			{
				return;
			}
			pet.exp += (ulong)exp * req.count;
			PetLevelUpNewInfo next;
			while (pet.level < this.Role.level && (next = this.PetLevel(pet.infoId, pet.level + 1)) != null && pet.exp >= (ulong)next.exp)
			{
				pet.exp -= (ulong)next.exp;
				pet.level++;
			}
			CmdPetUpdateLevelNtf ntf = new CmdPetUpdateLevelNtf();
			ntf.id = pet.infoId;
			ntf.exp = pet.exp;
			ntf.level = pet.level;
			this.Send((ushort)Net.ProtoDef.PetUpdateLevelNtf, ntf);
		}

		private PetLevelUpNewInfo PetLevel(uint petId, uint level)
		{
			foreach (PetLevelUpNewInfo row in this.world.Table<PetLevelUpNewInfo>().Values)
			{
				if (row.petId == petId && row.level == level)
				{
					return row;
				}
			}
			return null;
		}

		/// <summary>The fashions held, the charm (the sum of the held fashions' activityAttr) and the one worn: a new role
		/// holds the first fashion of the table (the lowest id) for ever.</summary>
		[AtWorldEntry]
		private void FashionList()
		{
			CmdFashionFashionListNtf ntf = new CmdFashionFashionListNtf();
			lock (this.State)
			{
				if (this.State.Fashions.Count == 0)
				{
					int first = 0;
					foreach (int id in this.world.Table<FashionDress>().Keys)
					{
						if (first == 0 || id < first)
						{
							first = id;
						}
					}
					if (first != 0)
					{
						this.State.Fashions[(uint)this.world.Table<FashionDress>()[first].faionDressId] = (uint)first;
					}
				}
				foreach (KeyValuePair<uint, uint> fashion in this.State.Fashions)
				{
					ntf.items.Add(this.FashionItem(fashion.Key));
				}
				ntf.charmValue = this.Charm();
				ntf.charmId = this.State.CharmId;
				ntf.equipid = this.State.FashionOn;
			}
			this.Send((ushort)Fashion.ProtoDef.FashionListNtf, ntf);
		}

		private FashionItem FashionItem(uint fashionId)
		{
			FashionItem item = new FashionItem();
			item.fashionid = fashionId;
			item.cfgId = this.State.Fashions[fashionId];
			return item;
		}

		private uint Charm()
		{
			uint charm = 0;
			foreach (uint cfgId in this.State.Fashions.Values)
			{
				charm += (uint)this.world.Table<FashionDress>()[(int)cfgId].activityAttr;
			}
			return charm;
		}

		/// <summary>A held fashion put on (or, with id 0, the one worn taken off).</summary>
		[Answers((int)CmdFashion.CmdFashion_EquipReq)]
		private void FashionWear(CmdFashionEquipReq req)
		{
			if (req.fashionId != 0 && !this.State.Fashions.ContainsKey(req.fashionId))
			{
				return;
			}
			this.State.FashionOn = req.fashionId;
			CmdFashionEquipRes res = new CmdFashionEquipRes();
			res.fashionId = req.fashionId;
			this.Send((ushort)Fashion.ProtoDef.CmdFashionEquipRes, res);
		}

		/// <summary>A fashion activated with the items of its FashionDress row (argv, itemId#count|...): held for ever,
		/// its charm added.</summary>
		[Answers((int)CmdFashion.CmdFashion_ActiveReq)]
		private void FashionActivate(CmdFashionActiveReq req)
		{
			FashionDress row;
			if (!this.world.Table<FashionDress>().TryGetValue((int)req.id, out row) || this.State.Fashions.ContainsKey((uint)row.faionDressId)
				|| !this.TakeMaterials((row.argv ?? "").Split('|')))
			{
				return;
			}
			this.State.Fashions[(uint)row.faionDressId] = req.id;
			CmdFashionFashionUpdateNtf ntf = new CmdFashionFashionUpdateNtf();
			ntf.actType = (uint)FashionType.FashionType_Add;
			ntf.item = this.FashionItem((uint)row.faionDressId);
			this.Send((ushort)Fashion.ProtoDef.FashionUpdateNtf, ntf);
			CmdFashionCharmValueNtf charm = new CmdFashionCharmValueNtf();
			charm.value = this.Charm();
			charm.nowId = this.State.CharmId;
			this.Send((ushort)Fashion.ProtoDef.CmdFashionCharmValueNtf, charm);
			CmdFashionActiveRes res = new CmdFashionActiveRes();
			res.id = req.id;
			this.Send((ushort)Fashion.ProtoDef.CmdFashionActiveRes, res);
		}

		/// <summary>The charm raised a rank: the next FashionDressCharm row's charm reached and its items (upgradeNeed)
		/// taken from the bag.</summary>
		[Answers((int)CmdFashion.CmdFashion_CharmLvlUpReq)]
		private void CharmRaise(CmdFashionCharmLvlUpReq req)
		{
			FashionDressCharm next;
			if (this.world.Table<FashionDressCharm>().TryGetValue((int)this.State.CharmId + 1, out next) && this.Charm() >= next.upgradeNeedCharm
				&& this.TakeMaterials((next.upgradeNeed ?? "").Split('|')))
			{
				this.State.CharmId++;
			}
			CmdFashionCharmLvlUpRes res = new CmdFashionCharmLvlUpRes();
			res.nowCharmId = this.State.CharmId;
			this.Send((ushort)Fashion.ProtoDef.CmdFashionCharmLvlUpRes, res);
		}
	}
}
