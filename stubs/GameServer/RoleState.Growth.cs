// Stand-in of the game's world and game servers: what it keeps of a role's growth.
namespace GameServer
{
	public partial class RoleState
	{
		// Stat points: those spent on strength, agility, stamina and intellect, and those still free (each level reached
		// adds its LevelInfo.rewardPoint); whether the client spends them by itself.
		public uint Stre;
		public uint Dext;
		public uint Cons;
		public uint Inte;
		public uint Point;
		public uint AutoAssign;

		// The skill bar (1 to 4) and the talent page in use.
		public uint SkillColumn = 1;
		public uint TalentPage = 1;

		// The battle setups (presets) the role has opened, in order, with their names and what each holds.
		public readonly System.Collections.Generic.List<Proto.CmdAttrConfigureInfo> Presets = NewPresets(2);

		private static System.Collections.Generic.List<Proto.CmdAttrConfigureInfo> NewPresets(int count)
		{
			System.Collections.Generic.List<Proto.CmdAttrConfigureInfo> list = new System.Collections.Generic.List<Proto.CmdAttrConfigureInfo>();
			for (int i = 0; i < count; i++)
			{
				list.Add(new Proto.CmdAttrConfigureInfo());
			}
			return list;
		}
	}
}
