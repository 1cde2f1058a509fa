// Stand-in of the game's world and game servers: the role's growth (level, attributes, skills, talents, titles, runes, shield).
using System;
using Proto;

namespace GameServer
{
	public partial class Session
	{
		/// <summary>
		/// Sets the role's level and tells every role in the world (CmdAttrRoleLevelNtf: the owner's client takes it as its own
		/// level-up, the others' as another player's), then the owner the exp it has at the new level (none yet).
		/// </summary>
		public void SetLevel(uint level)
		{
			this.Role.level = level;
			CmdAttrRoleLevelNtf ntf = new CmdAttrRoleLevelNtf();
			ntf.roleId = this.Role.roleId;
			ntf.level = level;
			foreach (Session session in this.world.InWorld())
			{
				session.Send((ushort)CmdAttr.CmdAttr_RoleLevelNtf, ntf);
			}
			CmdAttrLevelExpNtf exp = new CmdAttrLevelExpNtf();
			exp.level = level;
			exp.exp = 0;
			exp.now = World.Now();
			this.Send((ushort)CmdAttr.CmdAttr_LevelExpNtf, exp);
		}

		/// <summary>//gm level &lt;n&gt;: the role's level becomes n (1 or more).</summary>
		[Gm("level")]
		private void GmLevel(string param)
		{
			uint level;
			if (!uint.TryParse(param, out level) || level == 0)
			{
				Console.WriteLine(this.tag + "    (gm level: a level of 1 or more, not \"" + param + "\")");
				return;
			}
			this.SetLevel(level);
		}
	}
}
