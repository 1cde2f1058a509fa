// Stand-in of the game's world and game servers: the pet groups of the combination panel, a pet's new name, its
// qualification refined, its steps, the pets' breakthrough and the bites of the pet out, answered from the role's
// state (RoleState.Pet.cs).
using System;
using Proto;

namespace GameServer
{
	public partial class Session
	{
		/// <summary>A group set: the held pets of the request, in its order (the first the one out, 0 for none); in the
		/// group in use its first is the one out.</summary>
		[Answers((int)CmdPet.CmdPet_SetGroupNewReq)]
		private void PetGroupSet(CmdPetSetGroupNewReq req)
		{
			if (req.groupIndex >= this.State.PetGroups.Length || req.petInfoIds.Count == 0)
			{
				return;
			}
			CmdPetSetGroupNewRes res = new CmdPetSetGroupNewRes();
			res.groupIndex = req.groupIndex;
			for (int i = 0; i < req.petInfoIds.Count; i++)
			{
				uint id = req.petInfoIds[i];
				bool held = this.State.Pets.ContainsKey(id) && !res.petInfoIds.Contains(id);
				if (i == 0 || held)
				{
					res.petInfoIds.Add(held ? id : 0);
				}
			}
			this.State.PetGroups[req.groupIndex] = new System.Collections.Generic.List<uint>(res.petInfoIds);
			if (req.groupIndex == this.State.PetGroup)
			{
				this.State.PetOut = res.petInfoIds[0];
			}
			this.Send((ushort)global::MiracleProtoMessage.V_CmdPetSetGroupNewRes, res);
		}

		/// <summary>A held pet named: the name kept with the pet (sent again at world entry) and answered.</summary>
		[Answers((int)CmdPet.CmdPet_ChangeNameReq)]
		private void PetRename(CmdPetChangeNameReq req)
		{
			PetData pet;
			if (!this.State.Pets.TryGetValue(req.id, out pet))
			{
				return;
			}
			pet.name = req.name;
			CmdPetChangeNameRes res = new CmdPetChangeNameRes();
			res.id = req.id;
			res.name = req.name;
			this.Send((ushort)CmdPet.CmdPet_ChangeNameRes, res);
		}

		/// <summary>
		/// A held pet's qualification refined for the reset stones its PetInfo row names: each rate a fifth of its most (the
		/// row's str, dex, phy, inte) higher, up to it; kept until it is taken or dropped.
		/// </summary>
		[Answers((int)CmdPet.CmdPet_RefinePetReq)]
		private void PetRefine(CmdPetRefinePetReq req)
		{
			PetData pet;
			PetInfo info;
			if (!this.State.Pets.TryGetValue(req.petId, out pet) || !this.world.Table<PetInfo>().TryGetValue((int)req.petId, out info)
				|| !this.TakeMaterials(new string[] { info.resetItemId + "#" + info.resetItemNum }))
			{
				return;
			}
			PetPotential now = pet.currPotential;
			PetPotential next = new PetPotential();
			next.color = now.color;
			next.growRate = now.growRate;
			next.skills.AddRange(now.skills);
			next.streRate = Math.Min((uint)info.str, now.streRate + (uint)Math.Max(1, info.str / 5));
			next.dextRate = Math.Min((uint)info.dex, now.dextRate + (uint)Math.Max(1, info.dex / 5));
			next.consRate = Math.Min((uint)info.phy, now.consRate + (uint)Math.Max(1, info.phy / 5));
			next.inteRate = Math.Min((uint)info.inte, now.inteRate + (uint)Math.Max(1, info.inte / 5));
			this.State.PetRefines[req.petId] = next;
			CmdPetRefinePetRes res = new CmdPetRefinePetRes();
			res.petId = req.petId;
			res.refinePotential = next;
			res.power = pet.power + next.streRate + next.dextRate + next.consRate + next.inteRate - now.streRate - now.dextRate - now.consRate - now.inteRate;
			this.Send((ushort)CmdPet.CmdPet_RefinePetRes, res);
		}

		/// <summary>A held pet's next step (of five), for the contracts its PetInfo row's StepItemNum names; the pet answered.</summary>
		[Answers((int)CmdPet.CmdPet_StepUpReq)]
		private void PetStepUp(CmdPetStepUpReq req)
		{
			PetData pet;
			PetInfo info;
			if (!this.State.Pets.TryGetValue(req.petInfoId, out pet) || !this.world.Table<PetInfo>().TryGetValue((int)req.petInfoId, out info)
				|| pet.step >= info.StepItemNum.Length || !this.TakeMaterials(new string[] { info.activeItemId + "#" + info.StepItemNum[pet.step] }))
			{
				return;
			}
			pet.step++;
			CmdPetStepUpRes res = new CmdPetStepUpRes();
			res.pet = pet;
			this.Send((ushort)CmdPet.CmdPet_StepUpRes, res);
		}

		/// <summary>The refined qualification taken (use 1) for the pet's own, or dropped.</summary>
		[Answers((int)CmdPet.CmdPet_ApplyRefineReq)]
		private void PetRefineApply(CmdPetApplyRefineReq req)
		{
			PetData pet;
			PetPotential next;
			if (!this.State.Pets.TryGetValue(req.petId, out pet) || !this.State.PetRefines.TryGetValue(req.petId, out next))
			{
				return;
			}
			this.State.PetRefines.Remove(req.petId);
			CmdPetApplyRefineRes res = new CmdPetApplyRefineRes();
			res.petId = req.petId;
			res.use = req.use;
			if (req.use == 1)
			{
				pet.power += next.streRate + next.dextRate + next.consRate + next.inteRate - pet.currPotential.streRate - pet.currPotential.dextRate - pet.currPotential.consRate - pet.currPotential.inteRate;
				pet.currPotential = next;
			}
			res.stre = pet.stre;
			res.dext = pet.dext;
			res.cons = pet.cons;
			res.inte = pet.inte;
			res.currPotential = pet.currPotential;
			this.Send((ushort)CmdPet.CmdPet_ApplyRefineRes, res);
		}

		/// <summary>Another group put in use: its first is the one out.</summary>
		[Answers((int)CmdPet.CmdPet_ChangeGroupReq)]
		private void PetGroupChange(CmdPetChangeGroupReq req)
		{
			if (req.groupIndex >= this.State.PetGroups.Length)
			{
				return;
			}
			this.State.PetGroup = req.groupIndex;
			this.State.PetOut = this.State.PetGroups[req.groupIndex][0];
			CmdPetChangeGroupRes res = new CmdPetChangeGroupRes();
			res.groupIndex = req.groupIndex;
			this.Send((ushort)Net.ProtoDef.ChangePetGroupRes, res);
		}

		/// <summary>The pets' breakthrough: the next level (after level 10 the next stage's first) taken when the pets' total
		/// score (the held pets' power) reaches the score of its PetTotalInfo row (stage * 100 + level); the totals answered.</summary>
		[Answers((int)CmdPet.CmdPet_TotalStepUpReq)]
		private void PetBreakThrough(CmdPetTotalStepUpReq req)
		{
			uint step = this.State.PetTotalLevel == 10 ? this.State.PetTotalStep + 1 : this.State.PetTotalStep;
			uint level = this.State.PetTotalLevel == 10 ? 1 : this.State.PetTotalLevel + 1;
			PetTotalInfo next;
			if (!this.world.Table<PetTotalInfo>().TryGetValue((int)(step * 100 + level), out next) || this.PetTotalScore() < next.score)
			{
				return;
			}
			this.State.PetTotalStep = step;
			this.State.PetTotalLevel = level;
			CmdPetTotalScoreNtf ntf = new CmdPetTotalScoreNtf();
			ntf.totalScore = (uint)this.PetTotalScore();
			ntf.totalStep = step;
			ntf.totalLevel = level;
			this.Send((ushort)Net.ProtoDef.PetTotalScoreNtf, ntf);
		}

		/// <summary>The pets' total score: the held pets' power.</summary>
		private long PetTotalScore()
		{
			long score = 0;
			foreach (PetData pet in this.State.Pets.Values)
			{
				score += pet.power;
			}
			return score;
		}

		/// <summary>The pet out (or 0) heads the group in use in the place of the one before, leaving its place among the
		/// assists.</summary>
		private void PetOutHeadsGroup()
		{
			System.Collections.Generic.List<uint> group = this.State.PetGroups[this.State.PetGroup];
			for (int i = group.Count - 1; i > 0; i--)
			{
				if (group[i] == this.State.PetOut)
				{
					group.RemoveAt(i);
				}
			}
			group[0] = this.State.PetOut;
		}

		/// <summary>
		/// The pet out bites: each monster of the role's map among its targets is struck as by the hero's base attack (an
		/// eighth of its max HP, Strike) and dies as under the hero's hit (SendKills); the notice carries the owner, each
		/// target's damage and its HP left. Nothing when no target stands on the map.
		/// </summary>
		[Answers((int)CmdPet.CmdPet_FightReq)]
		private void PetFight(CmdPetFightReq req)
		{
			CmdPetFightNtf ntf = new CmdPetFightNtf();
			ntf.owenerId = this.Role.roleId;
			ntf.skillId = req.skillId;
			CmdMapRemoveObjNtf dead = new CmdMapRemoveObjNtf();
			CmdMapAddObjNtf loot = new CmdMapAddObjNtf();
			loot.newCreate = true;
			System.Collections.Generic.List<MapMonster> killed = new System.Collections.Generic.List<MapMonster>();
			lock (this.State)
			{
				foreach (PetSkillTarget target in req.target)
				{
					MapMonster monster;
					if (target.targetType != 2 || !this.State.Monsters.TryGetValue((uint)target.targetId, out monster))
					{
						continue;
					}
					PetSkillTargetEffect on = new PetSkillTargetEffect();
					on.phyEffect = new PetSkillPhyEffect();
					on.phyEffect.dmg = this.Strike(monster, BaseAttackShare, dead, loot, killed);
					on.target = new PetSkillTarget();
					on.target.targetType = target.targetType;
					on.target.targetId = target.targetId;
					on.target.curHp = monster.currhp;
					ntf.targetEffect.Add(on);
				}
			}
			if (ntf.targetEffect.Count == 0)
			{
				return;
			}
			this.Send((ushort)CmdPet.CmdPet_FightNtf, ntf);
			this.SendKills(dead, loot, killed);
		}
	}
}
