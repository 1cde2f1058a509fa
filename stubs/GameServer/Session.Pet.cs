// Stand-in of the game's world and game servers: the pet groups of the combination panel and a pet's new name (J20),
// answered from the role's state (RoleState.Pet.cs).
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
	}
}
