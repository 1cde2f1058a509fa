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

		// The honour rank (HonorInfo id, 0 none yet) and the honour experience; the titles held and the one worn; the head
		// portraits unlocked and the one in use.
		public int Honor;
		public int HonorExp;
		public readonly System.Collections.Generic.List<int> Titles = new System.Collections.Generic.List<int> { 1 };
		public int TitleId = 1;
		public readonly System.Collections.Generic.List<int> HeadIcons = new System.Collections.Generic.List<int>();
		public int HeadIcon;

		// The achievements whose reward the role has drawn, and the achievement points of each main type.
		public readonly System.Collections.Generic.List<uint> AchievementsDrawn = new System.Collections.Generic.List<uint>();
		public readonly System.Collections.Generic.Dictionary<int, int> AchievementPoints = new System.Collections.Generic.Dictionary<int, int>();

		// The energy shield's level (ShieldInfo).
		public uint ShieldLevel;

		// The rune slots (RuneGridInfo, in order): opened or not, their level and the rune set in each.
		public readonly System.Collections.Generic.List<Proto.RuneCell> RuneCells = new System.Collections.Generic.List<Proto.RuneCell>();

		// The experience the role holds at its level.
		public long Exp;

		// The skill bar (1 to 4) in use; the levels of the skills (the class's skills not listed are at level 1) and of
		// the passive skills the role has.
		public uint SkillColumn = 1;
		public readonly System.Collections.Generic.Dictionary<int, int> SkillLevels = new System.Collections.Generic.Dictionary<int, int>();
		public System.Collections.Generic.Dictionary<int, int> PassiveSkills;

		// Talent points (all the role has, and those bought with experience) and the four talent pages: the first open
		// and in use, three trees each (the points spent in each) and the talents' levels.
		public uint TalentPoints;
		public uint TalentPointsBought;
		public readonly Proto.OccupationTalent Talents = NewTalents();

		public uint TalentPage
		{
			get { return this.Talents.curpage; }
		}

		private static Proto.OccupationTalent NewTalents()
		{
			Proto.OccupationTalent talents = new Proto.OccupationTalent();
			talents.openpage = 1;
			talents.curpage = 1;
			for (int i = 0; i < 4; i++)
			{
				Proto.OccupationTalent.Talent page = new Proto.OccupationTalent.Talent();
				page.talentclass.AddRange(new uint[] { 0, 0, 0 });
				talents.talent.Add(page);
			}
			return talents;
		}

		// The battle setups (presets) the role has opened, in order, with their names and what each holds.
		public readonly System.Collections.Generic.List<Proto.CmdAttrConfigureInfo> Presets = NewPresets(2);

		private static System.Collections.Generic.List<Proto.CmdAttrConfigureInfo> NewPresets(int count)
		{
			System.Collections.Generic.List<Proto.CmdAttrConfigureInfo> list = new System.Collections.Generic.List<Proto.CmdAttrConfigureInfo>();
			for (int i = 0; i < count; i++)
			{
				list.Add(NewPreset());
			}
			return list;
		}

		// A new setup holds what a new role has: the first skill bar and talent page (the client reads bar 0 as none and fails).
		public static Proto.CmdAttrConfigureInfo NewPreset()
		{
			Proto.CmdAttrConfigureInfo preset = new Proto.CmdAttrConfigureInfo();
			preset.skillgroup = 1;
			preset.talentpage = 1;
			return preset;
		}
	}
}
