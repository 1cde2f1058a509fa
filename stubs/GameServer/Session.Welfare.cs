// Stand-in of the game's world and game servers: the welfare's days of a role, moved on by the `nextday` line (its
// next-day reward and its make-up sign-ins).
using System;
using Proto;

namespace GameServer
{
	public partial class Session
	{
		/// <summary>
		/// The role's next day: its first day (its creation) goes a day back, as if it had been created the day before.
		/// The client gets its new creation time (CmdAttrBaseNtf), the next-day reward's state (due from the day after
		/// the first) and the make-up sign-ins (CmdSignExtraNtf): one for each day of the month after the first day and
		/// before today that the role did not sign in for.
		/// </summary>
		public void NextDay()
		{
			RoleState state = this.State;
			this.Role.roleCreateTime -= 86400;
			CmdAttrBaseNtf attr = new CmdAttrBaseNtf();
			attr.attr = new DtoBaseAttr();
			attr.attr.level = this.Role.level;
			attr.attr.createTime = this.Role.roleCreateTime;
			attr.attr.isAutoAssign = state.AutoAssign;
			this.Send((ushort)CmdAttr.CmdAttr_BaseAttrNtf, attr);
			this.SendNextDayReward();

			uint today = World.Now() / 86400;
			uint from = Math.Max(this.Role.roleCreateTime / 86400 + 1, today - (uint)DateTime.UtcNow.Day + 1);
			uint missed = today > from ? today - from : 0;
			uint signedBefore = state.SignTimes - (state.SignTime / 86400 == today ? 1u : 0u);
			state.SignExtraTimes = missed > signedBefore ? missed - signedBefore : 0;
			CmdSignExtraNtf extra = new CmdSignExtraNtf();
			extra.extraTimes = state.SignExtraTimes;
			this.Send((ushort)Net.ProtoDef.SignExtraNtf, extra);
		}
	}
}
