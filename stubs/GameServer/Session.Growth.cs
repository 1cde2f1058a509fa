// Stand-in of the game's world and game servers: the role's growth (level, attributes, skills, talents, titles, runes, shield).
using System;
using System.Collections.Generic;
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
			foreach (LevelInfo info in this.world.Table<LevelInfo>().Values)
			{
				if (info.id > this.Role.level && info.id <= level)
				{
					this.State.Point += (uint)info.rewardPoint;
				}
			}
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
			this.SendPoints();
		}

		/// <summary>The spent stat points (CmdAttrPkNtf), then the free ones (CmdAttrBaseNtf).</summary>
		[AtWorldEntry]
		private void SendPoints()
		{
			CmdAttrPkNtf pk = new CmdAttrPkNtf();
			pk.attr = new DtoPkAttr();
			pk.attr.stre = this.State.Stre;
			pk.attr.dext = this.State.Dext;
			pk.attr.cons = this.State.Cons;
			pk.attr.inte = this.State.Inte;
			this.Send((ushort)CmdAttr.CmdAttr_PkAttrNtf, pk);
			CmdAttrBaseNtf free = new CmdAttrBaseNtf();
			free.attr = new DtoBaseAttr();
			free.attr.point = this.State.Point;
			free.attr.isAutoAssign = this.State.AutoAssign;
			this.Send((ushort)CmdAttr.CmdAttr_BaseAttrNtf, free);
		}

		/// <summary>Free stat points spent on the four stats (the pushes carry the result; the client reads no reply); more than
		/// the role has are refused.</summary>
		[Answers((int)CmdAttr.CmdAttr_AllocPointReq)]
		private void AllocPoint(CmdAttrAllocPointReq req)
		{
			uint spent = req.stre + req.dext + req.cons + req.inte;
			if (spent > this.State.Point)
			{
				Console.WriteLine(this.tag + "    (" + spent + " points asked, " + this.State.Point + " free: refused)");
				return;
			}
			this.State.Stre += req.stre;
			this.State.Dext += req.dext;
			this.State.Cons += req.cons;
			this.State.Inte += req.inte;
			this.State.Point -= spent;
			this.SendPoints();
		}

		/// <summary>The client spends the free points by itself (isOpen 1) or not.</summary>
		[Answers((int)CmdAttr.CmdAttr_AutoAssignPointsReq)]
		private void AutoAssignPoints(CmdAttrAutoAssignPointsReq req)
		{
			this.State.AutoAssign = req.isOpen;
			CmdAttrAutoAssignPointsRes res = new CmdAttrAutoAssignPointsRes();
			res.isOpen = req.isOpen;
			this.Send((ushort)CmdAttr.CmdAttr_AutoAssignPointsRes, res);
		}

		/// <summary>Every spent stat point is free again.</summary>
		[Answers((int)CmdAttr.CmdAttr_ResetPointReq)]
		private void ResetPoint(CmdAttrResetPointReq req)
		{
			this.State.Point += this.State.Stre + this.State.Dext + this.State.Cons + this.State.Inte;
			this.State.Stre = this.State.Dext = this.State.Cons = this.State.Inte = 0;
			this.SendPoints();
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
	
		/// <summary>The battle setups the role has opened.</summary>
		[AtWorldEntry]
		private void SendPresets()
		{
			CmdAttrBattleConfigureNtf ntf = new CmdAttrBattleConfigureNtf();
			ntf.open = (uint)this.State.Presets.Count;
			ntf.info.AddRange(this.State.Presets);
			this.Send((ushort)Net.ProtoDef.BattleConfigureNtf, ntf);
		}

		/// <summary>A battle setup (index from 1) renamed.</summary>
		[Answers((int)_Ci.CMD_ATTR_BATTLECONFIGURE_CHANGENAME_REQ)]
		private void RenamePreset(CmdAttrBattleConfigureChangeNameReq req)
		{
			CmdAttrConfigureInfo preset = this.Preset(req.index);
			if (preset == null)
			{
				return;
			}
			preset.name = req.name;
			CmdAttrBattleConfigureChangeNameRes res = new CmdAttrBattleConfigureChangeNameRes();
			res.index = req.index;
			res.name = req.name;
			this.Send((ushort)Net.ProtoDef.BattleConfigureChangeNameRes, res);
		}

		/// <summary>The role's present skill bar and talent page stored into a battle setup (index from 1).</summary>
		[Answers((int)_Ci.CMD_ATTR_BATTLECONFIGURE_REPLACE_REQ)]
		private void StorePreset(CmdAttrBattleConfigureReplaceReq req)
		{
			CmdAttrConfigureInfo preset = this.Preset(req.index);
			if (preset == null)
			{
				return;
			}
			preset.skillgroup = this.State.SkillColumn;
			preset.talentpage = this.State.TalentPage;
			CmdAttrBattleConfigureReplaceRes res = new CmdAttrBattleConfigureReplaceRes();
			res.index = req.index;
			res.info = preset;
			this.Send((ushort)Net.ProtoDef.BattleConfigureReplaceRes, res);
		}

		/// <summary>
		/// One more battle setup, for the price constant 487 names for the next one ("type#amount|...", type 1 diamonds,
		/// 2 crystals); refused when the role has less.
		/// </summary>
		[Answers((int)_Ci.CMD_ATTR_BATTLECONFIGURE_BUY_REQ)]
		private void BuyPreset(CmdAttrBattleConfigureBuyReq req)
		{
			ConstData prices;
			string[] price = this.State.Presets.Count < 5 && this.world.Table<ConstData>().TryGetValue(487, out prices)
				? prices.constdata.Split('|')[this.State.Presets.Count].Split('#') : null;
			if (price == null || !this.ChangeMoney(int.Parse(price[0]), -long.Parse(price[1])))
			{
				Console.WriteLine(this.tag + "    (no battle setup to buy, or too little to pay for it)");
				return;
			}
			CmdAttrBattleConfigureBuyRes res = new CmdAttrBattleConfigureBuyRes();
			res.info = new CmdAttrConfigureInfo();
			this.State.Presets.Add(res.info);
			res.index = (uint)this.State.Presets.Count;
			this.Send((ushort)Net.ProtoDef.BattleConfigureBuyRes, res);
		}

		private CmdAttrConfigureInfo Preset(uint index)
		{
			return index >= 1 && index <= this.State.Presets.Count ? this.State.Presets[(int)index - 1] : null;
		}

		/// <summary>
		/// Diamonds (exchangeType 1) or crystals (2) changed into coins (needType 3) or crystals, at the rates constants 24
		/// (crystals a diamond) and 25 (coins a crystal) give; refused when the role has too few.
		/// </summary>
		[Answers((int)CmdAttr.CmdAttr_QuickExchangeReq)]
		private void QuickExchange(CmdAttrQuickExchangeReq req)
		{
			Dictionary<int, ConstData> constants = this.world.Table<ConstData>();
			long gain = req.exchangeNum;
			if (req.exchangeType == 1)
			{
				gain *= long.Parse(constants[24].constdata);
			}
			if (req.needType == 3)
			{
				gain *= long.Parse(constants[25].constdata);
			}
			if (req.exchangeType == req.needType || !this.ChangeMoney((int)req.exchangeType, -req.exchangeNum))
			{
				Console.WriteLine(this.tag + "    (too little to exchange)");
				return;
			}
			this.ChangeMoney(req.needType == 3 ? 3 : 2, gain);
			this.Send((ushort)CmdAttr.CmdAttr_QuickExchangeRes, new CmdAttrQuickExchangeRes());
		}
	}
}
