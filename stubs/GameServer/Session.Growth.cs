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
			this.TellTeamLevel();
			CmdAttrRoleLevelNtf ntf = new CmdAttrRoleLevelNtf();
			ntf.roleId = this.Role.roleId;
			ntf.level = level;
			foreach (Session session in this.world.InWorld())
			{
				session.Send((ushort)CmdAttr.CmdAttr_RoleLevelNtf, ntf);
			}
			this.State.Exp = 0;
			this.SendExp();
			this.SendPoints();
			this.SendAchievements();
			this.OfferTimeLimitGift();
		}

		/// <summary>The spent stat points (CmdAttrPkNtf), then the free ones and the honour rank (CmdAttrBaseNtf).</summary>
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
			free.attr.honor = this.State.Honor;
			free.attr.honorexp = this.State.HonorExp;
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

		/// <summary>The role's level and the experience it holds at it (at world entry too, with the role's other values: the
		/// client keeps the role's exp from this push only).</summary>
		[AtWorldEntry]
		private void SendExp()
		{
			CmdAttrLevelExpNtf exp = new CmdAttrLevelExpNtf();
			exp.level = this.Role.level;
			exp.exp = this.State.Exp;
			exp.now = World.Now();
			this.Send((ushort)CmdAttr.CmdAttr_LevelExpNtf, exp);
		}

		/// <summary>Experience given to the role (an instance's or activity's reward): its exp grows by it, the client told.</summary>
		private void GiveExp(long exp)
		{
			this.State.Exp += exp;
			this.SendExp();
		}

		/// <summary>//gm exp &lt;n&gt;: n more experience at the role's level.</summary>
		[Gm("exp")]
		private void GmExp(string param)
		{
			long exp;
			if (!long.TryParse(param, out exp) || exp <= 0)
			{
				Console.WriteLine(this.tag + "    (gm exp: an amount above 0, not \"" + param + "\")");
				return;
			}
			this.State.Exp += exp;
			this.SendExp();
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
			res.info = RoleState.NewPreset();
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
	
		/// <summary>The role's talent points and pages.</summary>
		[AtWorldEntry]
		private void SendTalents()
		{
			CmdTalentInfoNtf ntf = new CmdTalentInfoNtf();
			ntf.totalpoint = this.State.TalentPoints;
			ntf.buypoint = this.State.TalentPointsBought;
			ntf.occtalent = this.State.Talents;
			this.Send((ushort)CmdTalent.CmdTalent_InfoNtf, ntf);
		}

		/// <summary>
		/// A talent of an open page one level up (type 1) or down (2): the TalentInfo row of the role's class for the level
		/// gained (or lost) names the points (and talent stones, item 9001) it costs and its tree. Refused without free
		/// points or stones, past the last level or below the first.
		/// </summary>
		[Answers((int)CmdTalent.CmdTalent_OperateReq)]
		private void OperateTalent(CmdTalentOperateReq req)
		{
			OccupationTalent.Talent page = req.page >= 1 && req.page <= this.State.Talents.openpage ? this.State.Talents.talent[(int)req.page - 1] : null;
			TalentUnit unit = page == null ? null : page.unit.Find(u => u.talentid == req.talentid);
			uint level = unit == null ? 0 : unit.talentlvl;
			bool plus = req.type == 1;
			TalentInfo row = null;
			foreach (TalentInfo info in this.world.Table<TalentInfo>().Values)
			{
				if (info.occ == this.Role.occupation && info.talentId == req.talentid && info.level == (plus ? level + 1 : level))
				{
					row = info;
				}
			}
			uint spent = 0;
			if (page != null)
			{
				page.talentclass.ForEach(c => spent += c);
			}
			if (row == null || (plus && (row.costpoint > this.State.TalentPoints - spent || (row.itemNum > 0 && !this.TakeItem(9001, (uint)row.itemNum)))))
			{
				Console.WriteLine(this.tag + "    (no such talent level, or too few points or stones)");
				return;
			}
			if (unit == null)
			{
				unit = new TalentUnit();
				unit.talentid = req.talentid;
				page.unit.Add(unit);
			}
			unit.talentlvl = plus ? level + 1 : level - 1;
			page.talentclass[row.subClass - 1] = plus ? page.talentclass[row.subClass - 1] + (uint)row.costpoint : page.talentclass[row.subClass - 1] - (uint)row.costpoint;
			page.point = plus ? spent + (uint)row.costpoint : spent - (uint)row.costpoint;
			CmdTalentOperateRes res = new CmdTalentOperateRes();
			res.point = page.point;
			res.talentclass = (uint)row.subClass;
			res.pointclass = page.talentclass[row.subClass - 1];
			res.unit = unit;
			res.page = req.page;
			this.Send((ushort)CmdTalent.CmdTalent_OperateRes, res);
		}

		/// <summary>Every talent of the page back to level 0, its points free again.</summary>
		[Answers((int)CmdTalent.CmdTalent_ResetTalentPointReq)]
		private void ResetTalents(CmdTalentResetTalentPointReq req)
		{
			if (req.page < 1 || req.page > this.State.Talents.openpage)
			{
				return;
			}
			OccupationTalent.Talent page = this.State.Talents.talent[(int)req.page - 1];
			page.unit.Clear();
			page.point = 0;
			for (int i = 0; i < page.talentclass.Count; i++)
			{
				page.talentclass[i] = 0;
			}
			this.SendTalents();
			this.Send((ushort)CmdTalent.CmdTalent_ResetTalentPointRes, new CmdTalentResetTalentPointRes());
		}

		/// <summary>An open talent page put in use.</summary>
		[Answers((int)CmdTalent.CmdTalent_ChangePageReq)]
		private void ChangeTalentPage(CmdTalentChangePageReq req)
		{
			if (req.page < 1 || req.page > this.State.Talents.openpage)
			{
				return;
			}
			this.State.Talents.curpage = req.page;
			CmdTalentChangePageRes res = new CmdTalentChangePageRes();
			res.page = req.page;
			this.Send((ushort)CmdTalent.CmdTalent_ChangePageRes, res);
		}

		/// <summary>The next talent page opened for the diamonds its TalentUnLockInfo row names.</summary>
		[Answers((int)CmdTalent.CmdTalent_OpenPageReq)]
		private void OpenTalentPage(CmdTalentOpenPageReq req)
		{
			TalentUnLockInfo info;
			if (req.page != this.State.Talents.openpage + 1 || !this.world.Table<TalentUnLockInfo>().TryGetValue((int)req.page, out info)
				|| !this.ChangeMoney(1, -info.itemNum))
			{
				Console.WriteLine(this.tag + "    (not the next page, or too few diamonds)");
				return;
			}
			this.State.Talents.openpage = req.page;
			CmdTalentOpenPageRes res = new CmdTalentOpenPageRes();
			res.page = req.page;
			this.Send((ushort)CmdTalent.CmdTalent_OpenPageRes, res);
		}

		/// <summary>
		/// A talent point bought with experience: the TalentCostInfo row of the point's number names the price, the
		/// LevelInfo row of the role's level how many may be bought. Paid with the experience and the level seal's saved
		/// experience together, as the client counts them (the experience first). Refused past that or without them.
		/// </summary>
		[Answers((int)CmdTalent.CmdTalent_BuyTalentPointReq)]
		private void BuyTalentPoint(CmdTalentBuyTalentPointReq req)
		{
			uint number = this.State.TalentPointsBought + 1;
			TalentCostInfo cost = null;
			foreach (TalentCostInfo info in this.world.Table<TalentCostInfo>().Values)
			{
				if (number >= info.minNum && number <= info.maxNum)
				{
					cost = info;
				}
			}
			LevelInfo level;
			if (cost == null || !this.world.Table<LevelInfo>().TryGetValue((int)this.Role.level, out level) || number > level.maxTalentPoint
				|| cost.needexp > this.State.Exp + this.State.SealExp)
			{
				Console.WriteLine(this.tag + "    (no talent point to buy, or too little experience)");
				return;
			}
			long fromExp = Math.Min(cost.needexp, this.State.Exp);
			this.State.Exp -= fromExp;
			this.State.SealExp -= cost.needexp - fromExp;
			this.State.TalentPointsBought = number;
			this.State.TalentPoints++;
			CmdTalentRoleExpUpdateNtf exp = new CmdTalentRoleExpUpdateNtf();
			exp.exp = this.State.Exp;
			exp.sealexp = this.State.SealExp;
			this.Send((ushort)CmdTalent.CmdTalent_RoleExpUpdateNtf, exp);
			CmdTalentTalentPointNtf points = new CmdTalentTalentPointNtf();
			points.totalpoint = this.State.TalentPoints;
			points.buypoint = this.State.TalentPointsBought;
			this.Send((ushort)CmdTalent.CmdTalent_TalentPointNtf, points);
		}
	
		/// <summary>
		/// The next honour rank (the first: constant 204) when the role has the power and honour experience its HonorInfo row
		/// asks; every role in the world is told.
		/// </summary>
		[Answers((int)CmdAttr.CmdAttr_PromoteHonorReq)]
		private void PromoteHonor(CmdAttrPromoteHonorReq req)
		{
			Dictionary<int, HonorInfo> ranks = this.world.Table<HonorInfo>();
			HonorInfo now;
			ConstData first;
			int nextId = ranks.TryGetValue(this.State.Honor, out now) ? now.nextID
				: this.world.Table<ConstData>().TryGetValue(204, out first) ? int.Parse(first.constdata) : 0;
			HonorInfo next;
			if (!ranks.TryGetValue(nextId, out next) || next.power > 0 /* the stand-in gives the role no power */ || next.honorExp > this.State.HonorExp)
			{
				Console.WriteLine(this.tag + "    (no next honour rank, or too little power or honour)");
				return;
			}
			this.State.Honor = nextId;
			CmdAttrPromoteHonorNtf ntf = new CmdAttrPromoteHonorNtf();
			ntf.roleId = this.Role.roleId;
			ntf.honor = nextId;
			foreach (Session session in this.world.InWorld())
			{
				session.Send((ushort)CmdAttr.CmdAttr_PromoteHonorNtf, ntf);
			}
		}

		/// <summary>The titles the role holds and the one it wears; the head portraits it has and the one in use.</summary>
		[AtWorldEntry]
		private void SendTitlesAndHeads()
		{
			CmdAttrTitleDataNtf titles = new CmdAttrTitleDataNtf();
			foreach (int id in this.State.Titles)
			{
				TitleData title = new TitleData();
				title.id = id;
				titles.titles.Add(title);
			}
			titles.currId = this.State.TitleId;
			this.Send((ushort)Net.ProtoDef.TittleDataNtf, titles);
			foreach (HeadIconInfo info in this.world.Table<HeadIconInfo>().Values)
			{
				if (info.unlockType == HeadIconUnlockType.HeadIconUnlockType_Init && info.occpId.Contains(this.Role.occupation.ToString())
					&& !this.State.HeadIcons.Contains(info.id))
				{
					this.State.HeadIcons.Add(info.id);
					if (this.State.HeadIcon == 0)
					{
						this.State.HeadIcon = info.id;
					}
				}
			}
			CmdAttrHeadIconDataNtf heads = new CmdAttrHeadIconDataNtf();
			heads.currHeadIcon = this.State.HeadIcon;
			heads.headIconList.AddRange(this.State.HeadIcons);
			this.Send((ushort)CmdAttr.CmdAttr_HeadIconDataNtf, heads);
		}

		/// <summary>
		/// A head portrait unlocked: one unlocked by items takes those its HeadIconInfo row names ("itemId#count"), one
		/// unlocked by level needs that level. Refused otherwise.
		/// </summary>
		[Answers((int)CmdAttr.CmdAttr_HeadIconUnlockReq)]
		private void UnlockHead(CmdAttrHeadIconUnlockReq req)
		{
			HeadIconInfo info;
			string[] cost = this.world.Table<HeadIconInfo>().TryGetValue(req.headIcon, out info) ? info.ActiveItemArgs.Split('#') : null;
			bool paid = info != null && !this.State.HeadIcons.Contains(req.headIcon)
				&& ((info.unlockType == HeadIconUnlockType.HeadIconUnlockType_Item && cost.Length == 2 && this.TakeItem(int.Parse(cost[0]), uint.Parse(cost[1])))
					|| (info.unlockType == HeadIconUnlockType.HeadIconUnlockType_Level && this.Role.level >= uint.Parse(cost[0])));
			if (!paid)
			{
				Console.WriteLine(this.tag + "    (head portrait " + req.headIcon + " not unlocked)");
				return;
			}
			this.State.HeadIcons.Add(req.headIcon);
			CmdAttrHeadIconAddNtf ntf = new CmdAttrHeadIconAddNtf();
			ntf.newHeadIcon = req.headIcon;
			this.Send((ushort)CmdAttr.CmdAttr_HeadIconAddNtf, ntf);
		}

		/// <summary>An unlocked head portrait put in use; every role in the world is told.</summary>
		[Answers((int)CmdAttr.CmdAttr_HeadIconChangeReq)]
		private void ChangeHead(CmdAttrHeadIconChangeReq req)
		{
			if (!this.State.HeadIcons.Contains(req.headIcon))
			{
				return;
			}
			this.State.HeadIcon = req.headIcon;
			CmdAttrHeadIconChangeNtf ntf = new CmdAttrHeadIconChangeNtf();
			ntf.roleId = this.Role.roleId;
			ntf.currHeadIcon = req.headIcon;
			foreach (Session session in this.world.InWorld())
			{
				session.Send((ushort)CmdAttr.CmdAttr_HeadIconChangeNtf, ntf);
			}
		}
	
		/// <summary>
		/// The achievements: those drawn, the progress of each (an achievement of condition 1 counts the role's level), the
		/// points of each main type.
		/// </summary>
		[AtWorldEntry]
		private void SendAchievements()
		{
			CmdAchievementDataInfoNtf ntf = new CmdAchievementDataInfoNtf();
			ntf.complete_id.AddRange(this.State.AchievementsDrawn);
			foreach (AchievementInfo info in this.world.Table<AchievementInfo>().Values)
			{
				if (info.condition == 1)
				{
					AchieventmentUnit unit = new AchieventmentUnit();
					unit.type = (uint)info.id;
					unit.value = this.Role.level;
					ntf.data.Add(unit);
				}
			}
			foreach (KeyValuePair<int, int> points in this.State.AchievementPoints)
			{
				AchiventmentPoint point = new AchiventmentPoint();
				point.id = (uint)points.Key;
				point.point = (uint)points.Value;
				ntf.point.Add(point);
			}
			this.Send((ushort)Achievement.ProtoDef.AchievementDataInfoNtf, ntf);
		}

		/// <summary>
		/// An achievement's reward drawn: once, when the achievement is reached; its points count to its main type, its
		/// items ("itemId#count|...") go into the bag.
		/// </summary>
		[Answers(7502)]
		private void DrawAchievement(CmdAchievementDrawReq req)
		{
			AchievementInfo info;
			if (!this.world.Table<AchievementInfo>().TryGetValue((int)req.id, out info) || this.State.AchievementsDrawn.Contains(req.id)
				|| info.condition != 1 || this.Role.level < info.conditionNum)
			{
				Console.WriteLine(this.tag + "    (achievement " + req.id + " not reached, or drawn already)");
				return;
			}
			this.State.AchievementsDrawn.Add(req.id);
			int points;
			this.State.AchievementPoints.TryGetValue(info.mainType, out points);
			this.State.AchievementPoints[info.mainType] = points + info.addAchPoint;
			foreach (string award in info.achAward.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
			{
				string[] item = award.Split('#');
				this.GiveItem(int.Parse(item[0]), uint.Parse(item[1]));
			}
			this.SendAchievements();
		}
	
		/// <summary>
		/// The price of taking a skill (or passive skill) from one level to another: the gold coins and stones (its item)
		/// between their SkillStrongInfo rows (skillId * 1000 + level); null when a row is missing or the role's level is
		/// below the one the target level asks.
		/// </summary>
		private SkillStrongInfo[] SkillSteps(int skillId, int from, int to)
		{
			Dictionary<int, SkillStrongInfo> rows = this.world.Table<SkillStrongInfo>();
			SkillStrongInfo now, target;
			if (to <= from || !rows.TryGetValue(skillId * 1000 + from, out now) || !rows.TryGetValue(skillId * 1000 + to, out target)
				|| target.condition > this.Role.level)
			{
				return null;
			}
			return new SkillStrongInfo[] { now, target };
		}

		/// <summary>Pays for the steps (coins, then stones); false, with nothing taken, when the role has too little.</summary>
		private bool PayForSkill(SkillStrongInfo[] steps)
		{
			uint stones = (uint)(steps[1].itemcountall - steps[0].itemcountall);
			long coins = steps[1].goldall - steps[0].goldall;
			if (this.Money(3) < (ulong)coins || (stones > 0 && this.CountItem(steps[1].itemid) < stones))
			{
				return false;
			}
			this.ChangeMoney(3, -coins);
			return stones == 0 || this.TakeItem(steps[1].itemid, stones);
		}

		/// <summary>A skill of the role's class taken to the level asked (one level up from the panel's button).</summary>
		[Answers((int)CmdSkill.CmdSkill_LevelUpReq)]
		private void LevelUpSkill(CmdSkillLevelUpReq req)
		{
			int level;
			if (!this.State.SkillLevels.TryGetValue(req.skillId, out level))
			{
				level = 1;
			}
			SkillStrongInfo[] steps = this.SkillSteps(req.skillId, level, req.targetLevel);
			if (steps == null || !this.PayForSkill(steps))
			{
				Console.WriteLine(this.tag + "    (skill " + req.skillId + " not taken to level " + req.targetLevel + ")");
				return;
			}
			this.State.SkillLevels[req.skillId] = req.targetLevel;
			CmdSkillLevelUpRes res = new CmdSkillLevelUpRes();
			res.skill = new DtoSkill();
			res.skill.skillId = (uint)req.skillId;
			res.skill.skillLevel = req.targetLevel;
			this.Send((ushort)CmdSkill.CmdSkill_LevelUpRes, res);
		}

		/// <summary>A skill bar (index 1 to 4) put in use.</summary>
		[Answers((int)CmdSkill.CmdSkill_ReplaceColumnReq)]
		private void UseSkillBar(CmdSkillReplaceColumnReq req)
		{
			this.State.SkillColumn = (uint)req.index;
			this.Send((ushort)CmdSkill.CmdSkill_ReplaceColumnRes, this.catalog.MakeReply(typeof(CmdSkillReplaceColumnRes), req));
		}

		/// <summary>The passive skills of the role's class (PassiveSkillInfo rows unlocked by its class), level 1 at first.</summary>
		[AtWorldEntry]
		private void SendPassiveSkills()
		{
			if (this.State.PassiveSkills == null)
			{
				this.State.PassiveSkills = new Dictionary<int, int>();
				foreach (PassiveSkillInfo info in this.world.Table<PassiveSkillInfo>().Values)
				{
					if (info.unlockType == PassiveSkillUnlockType.PassiveSkillUnlockType_OccGrade && info.unlockParam[0] == this.Role.occupation)
					{
						this.State.PassiveSkills[info.id] = 1;
					}
				}
			}
			CmdPassiveSkillListNtf ntf = new CmdPassiveSkillListNtf();
			foreach (KeyValuePair<int, int> skill in this.State.PassiveSkills)
			{
				ntf.passiveSkill.Add(this.PassiveSkillOf(skill.Key, skill.Value));
			}
			this.Send((ushort)CmdPassiveSkill.CmdPassiveSkill_ListNtf, ntf);
		}

		private DtoPassiveSkill PassiveSkillOf(int id, int level)
		{
			PassiveSkillInfo info;
			DtoPassiveSkill skill = new DtoPassiveSkill();
			skill.passiveSkillId = id;
			skill.type = this.world.Table<PassiveSkillInfo>().TryGetValue(id, out info) ? (uint)info.type : 0;
			if (info != null && info.type == PassiveSkillType.PassiveSkillType_Shield)
			{
				// The client takes the skills of type 2 on the wire as the energy shield's.
				skill.type = 2;
			}
			skill.level = (uint)level;
			return skill;
		}

		/// <summary>A passive skill the role has taken one level up.</summary>
		[Answers((int)CmdPassiveSkill.CmdPassiveSkill_LevelUpReq)]
		private void LevelUpPassiveSkill(CmdPassiveSkillLevelUpReq req)
		{
			int level;
			SkillStrongInfo[] steps = this.State.PassiveSkills != null && this.State.PassiveSkills.TryGetValue(req.passiveSkillId, out level)
				? this.SkillSteps(req.passiveSkillId, level, level + 1) : null;
			if (steps == null || !this.PayForSkill(steps))
			{
				Console.WriteLine(this.tag + "    (passive skill " + req.passiveSkillId + " not levelled up)");
				return;
			}
			this.State.PassiveSkills[req.passiveSkillId] = steps[1].level;
			CmdPassiveSkillLevelUpRes res = new CmdPassiveSkillLevelUpRes();
			res.passiveSkill = this.PassiveSkillOf(req.passiveSkillId, steps[1].level);
			this.Send((ushort)CmdPassiveSkill.CmdPassiveSkill_LevelUpRes, res);
		}
	
		/// <summary>
		/// A base class changed into its advanced class (the first its OccupationInfo row names as a transfer), when the role
		/// has the level, the finished task and the gold coins (paid) the advanced class's row asks; every role in the world
		/// is told; the owner first gets its worn equipment under the new class (the client builds the new class's model from it),
		/// last the skills of the new class that its level opens (SkillInfo rows), as skills learned.
		/// </summary>
		[Answers((int)CmdAttr.CmdAttr_ChangeOccupationReq)]
		private void ChangeOccupation(CmdAttrChangeOccupationReq req)
		{
			Dictionary<int, OccupationInfo> classes = this.world.Table<OccupationInfo>();
			OccupationInfo now, target;
			if (!classes.TryGetValue((int)this.Role.occupation, out now) || now.baseOcc != 1 || Array.IndexOf(now.transfer, req.occupation) < 0
				|| !classes.TryGetValue(req.occupation, out target) || this.Role.level < target.needLevel
				|| (target.needTask != 0 && !this.State.FinishedTasks.Contains(target.needTask)) || !this.ChangeMoney(3, -target.needGold))
			{
				Console.WriteLine(this.tag + "    (no change into class " + req.occupation + ")");
				return;
			}
			this.Role.occupation = (uint)req.occupation;
			this.Send((ushort)CmdItem.CmdItem_BodyList, this.BodyList());
			CmdAttrChangeOccupationNtf ntf = new CmdAttrChangeOccupationNtf();
			ntf.roleId = this.Role.roleId;
			ntf.occupation = req.occupation;
			foreach (Session session in this.world.InWorld())
			{
				session.Send((ushort)CmdAttr.CmdAttr_ChangeOccupationNtf, ntf);
			}
			CmdSkillAddNtf learned = new CmdSkillAddNtf();
			foreach (SkillInfo info in this.world.Table<SkillInfo>().Values)
			{
				if (info.profession == req.occupation && info.openLev <= this.Role.level)
				{
					learned.skill.Add(new DtoSkill { skillId = (uint)info.skillId, skillLevel = 1 });
				}
			}
			this.Send((ushort)CmdSkill.CmdSkill_AddNtf, learned);
		}

		/// <summary>
		/// An advanced class one step up (CmdAttrOccupationUpgradeReq's grade, the step after the role's), when the role has
		/// the level, the finished task and the gold coins (paid) its OccupationStageInfo row asks: the owner gets its new
		/// step, every role in the world the step and the role's worn equipment (the client rebuilds its model from them).
		/// </summary>
		[Answers((int)CmdAttr.CmdAttr_OccupationUpgradeReq)]
		private void UpgradeOccupation(CmdAttrOccupationUpgradeReq req)
		{
			OccupationStageInfo stage = null;
			foreach (OccupationStageInfo row in this.world.Table<OccupationStageInfo>().Values)
			{
				stage = row.occupation == this.Role.occupation && row.stage == req.grade ? row : stage;
			}
			if (stage == null || req.grade != this.Role.grade + 1 || this.Role.level < stage.needLevel
				|| (stage.needTask != 0 && !this.State.FinishedTasks.Contains(stage.needTask)) || !this.ChangeMoney(3, -stage.needGold))
			{
				Console.WriteLine(this.tag + "    (no class step " + req.grade + ")");
				return;
			}
			this.Role.grade = req.grade;
			CmdAttrOccupationUpgradeRes res = new CmdAttrOccupationUpgradeRes();
			res.grade = req.grade;
			this.Send((ushort)CmdAttr.CmdAttr_OccupationUpgradeRes, res);
			CmdAttrOccupationUpgradeNtf ntf = new CmdAttrOccupationUpgradeNtf();
			ntf.roleId = this.Role.roleId;
			ntf.grade = req.grade;
			lock (this.State)
			{
				foreach (Item item in this.State.Body.Values)
				{
					ntf.pos.Add(item.pos);
					ntf.infoId.Add((uint)item.infoId);
				}
			}
			foreach (Session session in this.world.InWorld())
			{
				session.Send((ushort)CmdAttr.CmdAttr_OccupationUpgradeNtf, ntf);
			}
		}

		/// <summary>The energy shield's level and luck.</summary>
		[AtWorldEntry]
		private void SendShield()
		{
			CmdAttrShieldDataNtf ntf = new CmdAttrShieldDataNtf();
			ntf.shieldLevel = this.State.ShieldLevel;
			this.Send((ushort)CmdAttr.CmdAttr_ShieldDataNtf, ntf);
		}

		/// <summary>
		/// The energy shield one level up, for the items the next level's ShieldInfo row asks (taken from the bag); the
		/// passive skill that level brings is given at its level. Refused (nothing taken) without the items or at the top.
		/// </summary>
		[Answers((int)CmdAttr.CmdAttr_ShieldLevelUpReq)]
		private void LevelUpShield(CmdAttrShieldLevelUpReq req)
		{
			ShieldInfo next;
			bool has = this.world.Table<ShieldInfo>().TryGetValue((int)this.State.ShieldLevel + 1, out next);
			for (int i = 0; has && i < next.itemID.Length; i++)
			{
				has = next.itemID[i] <= 0 || this.CountItem(next.itemID[i]) >= next.itemValue[i];
			}
			if (!has)
			{
				Console.WriteLine(this.tag + "    (shield level " + (this.State.ShieldLevel + 1) + " refused)");
				return;
			}
			for (int i = 0; i < next.itemID.Length; i++)
			{
				if (next.itemID[i] > 0)
				{
					this.TakeItem(next.itemID[i], (uint)next.itemValue[i]);
				}
			}
			this.State.ShieldLevel = (uint)next.shieldLv;
			if (next.passiveSkillID > 0)
			{
				this.State.PassiveSkills[next.passiveSkillID] = next.passiveSkillLv;
				CmdPassiveSkillUpdateNtf skill = new CmdPassiveSkillUpdateNtf();
				skill.passiveSkill = this.PassiveSkillOf(next.passiveSkillID, next.passiveSkillLv);
				this.Send((ushort)CmdPassiveSkill.CmdPassiveSkill_UpdateNtf, skill);
			}
			CmdAttrShieldLevelUpRes res = new CmdAttrShieldLevelUpRes();
			res.shieldLevel = this.State.ShieldLevel;
			this.Send((ushort)CmdAttr.CmdAttr_ShieldLevelUpRes, res);
		}

		/// <summary>The rune slots (one a RuneGridInfo row; none opened yet, at level 0), first at world entry.</summary>
		[AtWorldEntry]
		private void SendRunes()
		{
			if (this.State.RuneCells.Count == 0)
			{
				foreach (RuneGridInfo grid in this.world.Table<RuneGridInfo>().Values)
				{
					this.State.RuneCells.Add(new RuneCell());
				}
			}
			CmdRuneDataNtf ntf = new CmdRuneDataNtf();
			ntf.runeCells.AddRange(this.State.RuneCells);
			this.Send((ushort)global::Rune.ProtoDef.RuneDataNtf, ntf);
		}

		/// <summary>A rune slot opened for the items its RuneGridInfo row asks, once the role has its level.</summary>
		[Answers((int)PacketId.PacketType.CMD_Rune_Activate_REQ)]
		private void ActivateRune(CmdRuneActivateReq req)
		{
			RuneGridInfo grid;
			string[] cost = this.world.Table<RuneGridInfo>().TryGetValue((int)req.cellPos + 1, out grid) ? grid.activeMaterial.Split('#') : null;
			if (cost == null || req.cellPos >= this.State.RuneCells.Count || this.State.RuneCells[(int)req.cellPos].activated
				|| this.Role.level < grid.runeGridLevel || !this.TakeItem(int.Parse(cost[0]), uint.Parse(cost[1])))
			{
				Console.WriteLine(this.tag + "    (rune slot " + req.cellPos + " not opened)");
				return;
			}
			this.State.RuneCells[(int)req.cellPos].activated = true;
			CmdRuneActivateNtf res = new CmdRuneActivateNtf();
			res.cellPos = req.cellPos;
			res.activated = true;
			this.Send((ushort)global::Rune.ProtoDef.RuneActivateRes, res);
		}

		/// <summary>
		/// The slots rise a level one at a time, in order: the first slot below the highest level reaches it, or, all level,
		/// the first one goes a level higher; for the items that level's RuneLevelUpInfo row asks.
		/// </summary>
		[Answers(8804)]
		private void EnhanceRune(CmdRuneEnhanceReq req)
		{
			List<RuneCell> cells = this.State.RuneCells;
			int top = 0;
			cells.ForEach((c) => top = Math.Max(top, c.level));
			int pos = cells.FindIndex((c) => c.level < top);
			int level = pos < 0 ? top + 1 : top;
			pos = Math.Max(pos, 0);
			RuneLevelUpInfo info;
			string[] cost = this.world.Table<RuneLevelUpInfo>().TryGetValue(level, out info) ? info.needMaterial.Split('|')[0].Split('#') : null;
			if (cells.Count == 0 || cost == null || !this.TakeItem(int.Parse(cost[0]), uint.Parse(cost[1])))
			{
				Console.WriteLine(this.tag + "    (rune slots not levelled up)");
				return;
			}
			cells[pos].level = level;
			CmdRuneEnhanceRes res = new CmdRuneEnhanceRes();
			res.cellPos = (uint)pos;
			res.cellLevel = (uint)level;
			this.Send((ushort)global::Rune.ProtoDef.RuneEnhanceRes, res);
		}

		/// <summary>
		/// The rune in that bag cell set in an opened slot (a RuneInfo row; taken from the bag, and the rune the slot held
		/// given back); the slot's rune is bound from then on.
		/// </summary>
		[Answers(8806)]
		private void EquipRune(CmdRuneEquipReq req)
		{
			Item item;
			this.State.Bag.TryGetValue(req.bagPos, out item);
			RuneCell cell = req.cellPos < this.State.RuneCells.Count ? this.State.RuneCells[(int)req.cellPos] : null;
			if (item == null || cell == null || !cell.activated || !this.world.Table<RuneInfo>().ContainsKey(item.infoId) || !this.TakeItem(item.infoId, 1))
			{
				Console.WriteLine(this.tag + "    (no rune set in slot " + req.cellPos + ")");
				return;
			}
			if (cell.runeInfoId != 0)
			{
				this.GiveItem(cell.runeInfoId, 1, true);
			}
			cell.runeInfoId = item.infoId;
			CmdRuneEquipRes res = new CmdRuneEquipRes();
			res.bagPos = req.bagPos;
			res.cellPos = req.cellPos;
			res.bind = true;
			res.runeInfoId = item.infoId;
			this.Send((ushort)global::Rune.ProtoDef.RuneEquipRes, res);
		}
	}
}
