// Stand-in of the game's world and game servers: the server activities beyond the exchange and the level race that it
// announces (its own data, made up for this project): the other open-server rank races, the Monster Nian and the recall
// gift; and their answers.
using System;
using System.Collections.Generic;
using System.Text;
using Proto;

namespace GameServer
{
	public partial class Session
	{
		/// <summary>The ids of the activities below.</summary>
		private const uint NianActivity = 12;

		/// <summary>
		/// The other open-server rank races (enhance, gem, pet, wing and recharge: the first three get five potions at the week's
		/// end), the Monster Nian (one at the first map's centre: two enhance stones for taking part, five for the kill, ten down
		/// to one for the ten who strike it most) and the
		/// recall gift (a returning role of level 10 gets three potions), each like the activities before them.
		/// </summary>
		private static void ServerActivities(List<ActivityComment> acts, Func<uint, uint, uint, string, string, ActivityComment> act)
		{
			string[] races = { "Enhance Race", "Gem Race", "Pet Race", "Wing Race", "Recharge Race" };
			for (uint i = 0; i < races.Length; i++)
			{
				ActivityComment race = act(7 + i, (uint)ActivityType.ActivityType_EquipEnhanceRank + i, 0, races[i], "The highest of the server at the week's end win.");
				race.footUpTime = race.end - 86400;
				ActivityItems row = new ActivityItems();
				row.type = race.actTemplate;
				List<ActivityItem> award = null;
				switch (i)
				{
					case 0: row.equipEnhanceRankEntry = new EquipEnhanceRankEntry(); row.equipEnhanceRankEntry.minRank = 1; row.equipEnhanceRankEntry.maxRank = 3; award = row.equipEnhanceRankEntry.awardItems; break;
					case 1: row.equipGemRankEntry = new EquipGemRankEntry(); row.equipGemRankEntry.minRank = 1; row.equipGemRankEntry.maxRank = 3; award = row.equipGemRankEntry.awardItems; break;
					case 2: row.petScoreRankEntry = new PetScoreRankEntry(); row.petScoreRankEntry.minRank = 1; row.petScoreRankEntry.maxRank = 3; award = row.petScoreRankEntry.awardItems; break;
					case 3: row.wingScoreRankEntry = new WingScoreRankEntry(); row.wingScoreRankEntry.minRank = 1; row.wingScoreRankEntry.maxRank = 3; award = row.wingScoreRankEntry.awardItems; break;
					default: row.worldChargeRankEntry = new WorldChargeRankEntry(); row.worldChargeRankEntry.minRank = 1; row.worldChargeRankEntry.maxRank = 3; award = row.worldChargeRankEntry.awardItems; break;
				}
				award.Add(ActItem(1001, 5));
				race.actItems.Add(row);
			}

			ActivityComment nian = act(NianActivity, (uint)ActivityType.ActivityType_MonsterNian, 0, "Monster Nian", "Drive the Monster Nian away from the meadow.");
			ActivityItems nianRow = new ActivityItems();
			nianRow.type = nian.actTemplate;
			nianRow.monsterNianEntry = new MonsterNianEntry();
			nianRow.monsterNianEntry.fightBegin = nian.begin;
			nianRow.monsterNianEntry.fightEnd = nian.end;
			MonsterNianItem monster = new MonsterNianItem();
			monster.mapId = 101;
			monster.posX = 640;
			monster.posY = 640;
			monster.attendAward = new Award_Nian();
			monster.attendAward.items.Add(ActItem(2001, 2));
			monster.killAward = new Award_Nian();
			monster.killAward.items.Add(ActItem(2001, 5));
			for (uint rank = 1; rank <= 10; rank++)
			{
				Award_Nian award = new Award_Nian();
				award.items.Add(ActItem(2001, 11 - rank));
				monster.rankAward.Add(award);
			}
			nianRow.monsterNianEntry.nianItem.Add(monster);
			nian.actItems.Add(nianRow);

			ActivityComment recall = act(13, (uint)ActivityType.ActivityType_Reflux, 0, "Welcome Back", "Roles back after a week away get a gift.");
			ActivityItems recallRow = new ActivityItems();
			recallRow.type = recall.actTemplate;
			recallRow.refluxEntry = new RefluxEntry();
			recallRow.refluxEntry.condition = 10;
			recallRow.refluxEntry.needNum = 1;
			recallRow.refluxEntry.awardItems.Add(ActItem(1001, 3));
			recall.actItems.Add(recallRow);
		}

		private static ActivityItem ActItem(uint id, uint num)
		{
			ActivityItem i = new ActivityItem();
			i.itemId = id;
			i.itemNum = num;
			return i;
		}

		/// <summary>A role's value in a rank race: its level in the level race; the stand-in keeps no score of the others.</summary>
		private static uint RaceValue(uint actId, RoleBase role)
		{
			ActivityComment act = Activities().Find((a) => a.id == actId);
			return act != null && act.actTemplate == (uint)ActivityType.ActivityType_LevelRank ? role.level : 0;
		}

		/// <summary>
		/// The Monster Nian's state: its first award (index from 1) is the one on offer, the Nian not killed, nothing taken
		/// (the stand-in places no Nian on the map).
		/// </summary>
		[Answers(6519)]
		private void NianRewardInfo(CmdActivityGetMonsterYearRewardInfoReq req)
		{
			CmdActivityGetMonsterYearRewardInfoRes res = new CmdActivityGetMonsterYearRewardInfoRes();
			res.index = 1;
			this.Send(6520, res);
		}

		/// <summary>
		/// A discount shop row bought (req.num of it, at least one): its price in its currency taken and its item given, up
		/// to its most a role may buy; the row's new count comes back (6504). Too little of the currency or too many: the
		/// activity error, nothing taken. False when the row is no discount shop row.
		/// </summary>
		private bool BuySaleRow(CmdActivityTakeAwardReq req)
		{
			ActivityComment act = Activities().Find((a) => a.id == req.actId);
			SaleStoreEntry sale = act != null && req.index < act.actItems.Count ? act.actItems[(int)req.index].saleStoreEntry : null;
			if (sale == null)
			{
				return false;
			}
			uint num = Math.Max(req.num, 1u), bought = 0;
			lock (this.State)
			{
				Dictionary<uint, uint> taken;
				if (this.State.ActivityTaken.TryGetValue(req.actId, out taken))
				{
					taken.TryGetValue(req.index, out bought);
				}
			}
			if (bought + num > sale.maxNum || !this.ChangeMoney((int)sale.costItemId, -(long)(sale.currPrice * num)))
			{
				this.Refuse((int)ErrorActivity.ErrorActivity_NotHasItem);
				return true;
			}
			this.GiveItem((int)sale.item.itemId, sale.item.itemNum * num);
			lock (this.State)
			{
				if (!this.State.ActivityTaken.ContainsKey(req.actId))
				{
					this.State.ActivityTaken[req.actId] = new Dictionary<uint, uint>();
				}
				this.State.ActivityTaken[req.actId][req.index] = bought + num;
			}
			CmdActivityRoleActivityItemDataNtf ntf = new CmdActivityRoleActivityItemDataNtf();
			ntf.actId = req.actId;
			RoleActivityItemsData row = new RoleActivityItemsData();
			row.type = (uint)ActivityType.ActivityType_SaleStore;
			row.saleStoreEntry = new SaleStoreData();
			row.saleStoreEntry.index = req.index;
			row.saleStoreEntry.maxNum = bought + num;
			ntf.itemData.Add(row);
			this.Send((ushort)CmdActivity.CmdActivity_RoleActivityItemDataNtf, ntf);
			return true;
		}

		/// <summary>The Monster Nian's damage ranking: nobody has struck it.</summary>
		[Answers(6517)]
		private void NianRanking(CmdActivityGetMonsterYearInfoReq req)
		{
			CmdActivityGetMonsterYearInfoRes res = new CmdActivityGetMonsterYearInfoRes();
			res.actId = req.actId;
			this.Send(6518, res);
		}

		/// <summary>The Monster Nian's award: only for a role that fought it, which none has here; refused.</summary>
		[Answers(6515)]
		private void NianAward(CmdActivityGetMonsterYearAwardReq req)
		{
			this.Refuse((int)ErrorActivity.ErrorActivity_NotHasItem);
		}

		/// <summary>The roles this role called back (the recall gift's page): none.</summary>
		[Answers(6522)]
		private void RecallData(CmdActivityRefluxDataReq req)
		{
			this.Send(6523, new CmdActivityRefluxDataRes());
		}
	}
}
