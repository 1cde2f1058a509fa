// Stand-in of the game's world and game servers: the instances (story instances, ...): entered onto their own map, their
// fight ended when the stand-in is told (World.Instance.cs), their results and rewards, and the way back to the map the
// role came from.
using System;
using System.Collections.Generic;
using Proto;

namespace GameServer
{
	public partial class Session
	{
		// The trial tower's instances, a kind the protocol's InstanceType does not name (the client's
		// MiracleEnumType.InstanceType.ClimbTowerInstance).
		private const InstanceType ClimbTower = (InstanceType)11;

		// The ancient battlefield, another kind the protocol does not name.
		private const InstanceType Battlefield = (InstanceType)12;

		/// <summary>
		/// The role enters the instance's map from the map it is on (kept to go back to), on the first line.
		/// </summary>
		public bool EnterInstance(InstanceType kind, int infoId, uint mapId)
		{
			if (this.State.Instance != InstanceType.InstanceType_None)
			{
				Console.WriteLine(this.tag + "    (in an instance already)");
				return false;
			}
			uint from = this.MapEnter().mapId;
			int line = this.State.Line;
			float x = this.State.PosX, y = this.State.PosY;
			if (!this.EnterMap(mapId, 1))
			{
				return false;
			}
			this.State.ReturnMapId = from;
			this.State.ReturnLine = line;
			this.State.ReturnPosX = x;
			this.State.ReturnPosY = y;
			this.State.Instance = kind;
			this.State.InstanceInfoId = infoId;
			this.State.InstanceMapId = mapId;
			this.State.InstanceEnterTime = World.Now();
			this.State.CutscenePlayed = false;
			this.State.InstanceEnded = false;
			return true;
		}

		/// <summary>
		/// After the instance's map is loaded: its cutscene (the CutSenceInfo row of the map), once, then the start of the fight (and
		/// its first target).
		/// </summary>
		[AfterMapLoad]
		private void InstanceMapLoaded()
		{
			if (this.State.Instance == InstanceType.InstanceType_None || this.State.InstanceEnded)
			{
				return;
			}
			if (this.State.QuickEndAsked)
			{
				// The client's answer to the quick end is a map load report (MiracleGlobal.ChatMessages.cs sends it so).
				this.State.QuickEndAsked = false;
				this.EndStory();
				return;
			}
			if (!this.State.CutscenePlayed)
			{
				this.State.CutscenePlayed = true;
				foreach (CutSenceInfo cutscene in this.world.Table<CutSenceInfo>().Values)
				{
					if (cutscene.mapID == this.State.InstanceMapId)
					{
						CmdInstanceCutSceneNtf play = new CmdInstanceCutSceneNtf();
						play.cutSceneId = cutscene.id;
						this.Send((ushort)CmdInstance.CmdInstance_CutSceneNtf, play);
						return;
					}
				}
			}
			this.StartTarget();
			this.Send((ushort)CmdInstance.CmdInstance_StartNtf, new CmdInstanceStartNtf());
		}

		/// <summary>
		/// The first target of the event or team instance's row (type#text#count|...) at progress 0, as its fight starts: the HUDs
		/// that show the target (the copy target's, the Anabasis') show this instance's, not the one the role played before.
		/// </summary>
		private void StartTarget()
		{
			string targets = null;
			MiracleEventInfo activity;
			TeamInstanceInfo team;
			if (this.State.Instance == InstanceType.InstanceType_Activity && this.world.Table<MiracleEventInfo>().TryGetValue(this.State.InstanceInfoId, out activity))
			{
				targets = activity.target;
			}
			else if (this.State.Instance == InstanceType.InstanceType_Team && this.world.Table<TeamInstanceInfo>().TryGetValue(this.State.InstanceInfoId, out team))
			{
				targets = team.target;
			}
			string[] target = (targets ?? "").Split('|')[0].Split('#');
			int type;
			if (target.Length == 3 && int.TryParse(target[0], out type))
			{
				CmdInstanceTargetNtf start = new CmdInstanceTargetNtf();
				start.insInfoId = this.State.InstanceInfoId;
				start.target = type;
				start.process = 0;
				this.Send((ushort)CmdInstance.CmdInstance_TargetNtf, start);
			}
		}

		/// <summary>
		/// The push that the role is in its instance, as its map loads (the client counts the map an instance's by it).
		/// </summary>
		private void SendInstanceEntered()
		{
			switch (this.State.Instance)
			{
				case InstanceType.InstanceType_Story:
					CmdInstanceEnterStoryRes story = new CmdInstanceEnterStoryRes();
					story.insInfoId = this.State.InstanceInfoId;
					story.insCreateTime = (int)this.State.InstanceEnterTime;
					this.Send((ushort)CmdInstance.CmdInstance_EnterStoryRes, story);
					break;
			}
		}

		/// <summary>
		/// The fight of the role's instance is won (the stand-in's "clear" line): a story instance is told that it may end
		/// (the client then reports its map loaded, and it ends).
		/// </summary>
		public void ClearInstance()
		{
			switch (this.State.Instance)
			{
				case InstanceType.InstanceType_Story:
					this.State.QuickEndAsked = true;
					this.Send((ushort)CmdInstance.CmdInstance_QuickEndNtf, new CmdInstanceQuickEndNtf());
					break;
				case InstanceType.InstanceType_Activity:
					this.EndActivity();
					break;
				case ClimbTower:
					this.EndTowerFloor();
					break;
				case Battlefield:
					this.EndBattlefield();
					break;
				case InstanceType.InstanceType_Pandora:
					this.QuitInstance();
					break;
				case InstanceType.InstanceType_Team:
					this.EndTeamInstance();
					break;
				case KundunFight:
					this.EndKundunFight();
					break;
				default:
					this.KillWorldBoss();
					break;
			}
		}

		/// <summary>
		/// The role leaves its instance: back on the map and line it came from (revived, when it leaves dead).
		/// </summary>
		[Answers((int)CmdInstance.CmdInstance_QuitReq)]
		private void QuitInstance()
		{
			if (this.State.Instance == InstanceType.InstanceType_None)
			{
				Console.WriteLine(this.tag + "    (not in an instance)");
				return;
			}
			InstanceType kind = this.State.Instance;
			this.State.Instance = InstanceType.InstanceType_None;
			// A PvP instance or melee left during its fight: its kills and end go no more to the role.
			this.State.PvpInstance = 0;
			this.State.MeleeInstance = 0;
			this.State.PvpKills = 0;
			this.State.PvpStreak = 0;
			this.Send((ushort)CmdInstance.CmdInstance_QuitRes, new CmdInstanceQuitRes());
			if (this.State.Hp <= 0)
			{
				// A role that leaves dead comes out standing (its client stands it up only on a revival).
				this.Revived();
			}
			this.EnterMap(this.State.ReturnMapId, this.State.ReturnLine, this.State.ReturnPosX, this.State.ReturnPosY);
			if (kind == InstanceType.InstanceType_Activity)
			{
				// The event instances' records, sent again as the role leaves one (a reward it kept shows on the HUD).
				this.ActivityData();
			}
		}

		// ---- Story instances (UISingleInstance) ----

		/// <summary>The role's story records and stars, at world entry.</summary>
		[AtWorldEntry]
		private void StoryData()
		{
			CmdInstanceStoryDataNtf ntf = new CmdInstanceStoryDataNtf();
			ntf.story.AddRange(this.State.Stories.Values);
			ntf.totalstar = this.StoryStars();
			ntf.targetstarid = this.State.StoryTargetStarId;
			this.Send((ushort)CmdInstance.CmdInstance_StoryDataNtf, ntf);
		}

		/// <summary>The stars of the role's best results (a result of S is one star, SSS three).</summary>
		private uint StoryStars()
		{
			uint stars = 0;
			foreach (InstanceStory story in this.State.Stories.Values)
			{
				stars += story.bestResult > 1 ? story.bestResult - 1 : 0;
			}
			return stars;
		}

		/// <summary>The story's record, with its day's count begun again on a new day.</summary>
		private InstanceStory StoryRecord(int infoId)
		{
			InstanceStory story;
			if (!this.State.Stories.TryGetValue(infoId, out story))
			{
				story = new InstanceStory();
				story.insInfoId = infoId;
				this.State.Stories.Add(infoId, story);
			}
			if (story.lastPassTime / 86400 != World.Now() / 86400)
			{
				story.passTimes = 0;
			}
			return story;
		}

		/// <summary>A story instance entered: its map, and the enter reply.</summary>
		[Answers((int)CmdInstance.CmdInstance_EnterStoryReq)]
		private void EnterStory(CmdInstanceEnterStoryReq req)
		{
			StoryInstanceInfo info;
			if (this.world.Table<StoryInstanceInfo>().TryGetValue(req.insInfoId, out info) && this.EnterInstance(InstanceType.InstanceType_Story, info.id, (uint)info.mapId))
			{
				this.SendInstanceEntered();
			}
		}

		/// <summary>
		/// The quick end of a won story instance: the result (SSS, in the time it took, no deaths), its first or repeat
		/// rewards given, the record updated; the role goes back when the result has counted down (exitTime).
		/// </summary>
		private void EndStory()
		{
			StoryInstanceInfo info;
			if (this.State.Instance != InstanceType.InstanceType_Story || this.State.InstanceEnded
				|| !this.world.Table<StoryInstanceInfo>().TryGetValue(this.State.InstanceInfoId, out info))
			{
				return;
			}
			this.State.InstanceEnded = true;
			this.LeaveEnded(InstanceType.InstanceType_Story, info.id, info.exitTime);
			InstanceStory story = this.StoryRecord(info.id);
			bool first = story.lastPassTime == 0;
			CmdInstanceEndStoryNtf end = new CmdInstanceEndStoryNtf();
			end.insInfoId = info.id;
			end.passResult = (uint)StoryInstancePassResult.StoryInstancePassResult_SSS;
			end.passTime = World.Now() - this.State.InstanceEnterTime;
			end.killedTimes = 0;
			end.coin = (uint)(first ? info.firstCion : info.awardCoin);
			end.exp = (uint)(first ? info.firstExp : info.awardExp);
			end.leftTime = (uint)info.exitTime;
			end.reward.AddRange(this.StoryRewards(info));
			story.bestResult = end.passResult;
			story.passTimes++;
			story.lastPassTime = World.Now();
			end.totalstar = this.StoryStars();
			this.ChangeMoney(3, end.coin);
			this.GiveExp(end.exp);
			this.Send((ushort)CmdInstance.CmdInstance_StoryEndNtf, end);
			this.SendStory(story);
		}

		/// <summary>The story's reward items (rewardId: item#count, '|'), given to the role.</summary>
		private List<StoryAwardItem> StoryRewards(StoryInstanceInfo info)
		{
			List<StoryAwardItem> items = new List<StoryAwardItem>();
			foreach (string part in (info.rewardId ?? "").Split('|'))
			{
				string[] pair = part.Split('#');
				int itemId;
				uint count;
				if (pair.Length == 2 && int.TryParse(pair[0], out itemId) && uint.TryParse(pair[1], out count) && this.GiveItem(itemId, count))
				{
					StoryAwardItem item = new StoryAwardItem();
					item.itemId = itemId;
					item.num = count;
					items.Add(item);
				}
			}
			return items;
		}

		private void SendStory(InstanceStory story)
		{
			CmdInstanceStoryDataUpdateNtf update = new CmdInstanceStoryDataUpdateNtf();
			update.story = story;
			this.Send((ushort)CmdInstance.CmdInstance_StoryDataUpdateNtf, update);
		}

		/// <summary>
		/// A sweep of a story cleared with SSS that has a count left today: its repeat rewards, one more count.
		/// </summary>
		private bool SweepStory(StoryInstanceInfo info, List<StoryAwardItem> items, out uint coin)
		{
			coin = 0;
			InstanceStory story = this.StoryRecord(info.id);
			if (story.bestResult != (uint)StoryInstancePassResult.StoryInstancePassResult_SSS || story.passTimes >= info.dayTimes)
			{
				return false;
			}
			story.passTimes++;
			story.lastPassTime = World.Now();
			coin = (uint)info.awardCoin;
			this.ChangeMoney(3, coin);
			this.GiveExp(info.awardExp);
			items.AddRange(this.StoryRewards(info));
			this.SendStory(story);
			return true;
		}

		[Answers((int)CmdInstance.CmdInstance_StorySweepReq)]
		private void SweepStory(CmdInstanceStorySweepReq req)
		{
			StoryInstanceInfo info;
			uint coin;
			if (!this.world.Table<StoryInstanceInfo>().TryGetValue(req.insInfoId, out info) || !this.SweepStory(info, new List<StoryAwardItem>(), out coin))
			{
				return;
			}
			CmdInstanceStorySweepRes res = new CmdInstanceStorySweepRes();
			res.insInfoId = info.id;
			res.coin = coin;
			res.exp = (uint)info.awardExp;
			this.Send((ushort)CmdInstance.CmdInstance_StorySweepRes, res);
		}

		/// <summary>The one-button sweep: every story that may be swept, once.</summary>
		[Answers((int)CmdInstance.CmdInstance_OneButtonSweepReq)]
		private void SweepAllStories()
		{
			CmdInstanceOneButtonSweepRes res = new CmdInstanceOneButtonSweepRes();
			foreach (StoryInstanceInfo info in this.world.Table<StoryInstanceInfo>().Values)
			{
				uint coin;
				this.SweepStory(info, res.item, out coin);
			}
			this.Send((ushort)CmdInstance.CmdInstance_OneButtonSweepRes, res);
		}

		/// <summary>The star reward of the role's tier (StoryStarInfo), once it has the stars: given, and the next tier.</summary>
		[Answers((int)CmdInstance.CmdInstance_DrawInstanceStarReq)]
		private void DrawStarReward()
		{
			StoryStarInfo tier;
			if (!this.world.Table<StoryStarInfo>().TryGetValue((int)this.State.StoryTargetStarId, out tier) || this.StoryStars() < tier.targetStar)
			{
				Console.WriteLine(this.tag + "    (not stars enough)");
				return;
			}
			foreach (string part in (tier.reward ?? "").Split('|'))
			{
				string[] pair = part.Split('#');
				int itemId;
				uint count;
				if (pair.Length == 2 && int.TryParse(pair[0], out itemId) && uint.TryParse(pair[1], out count))
				{
					this.GiveItem(itemId, count);
				}
			}
			this.State.StoryTargetStarId++;
			CmdInstanceDrawInstanceStarRes res = new CmdInstanceDrawInstanceStarRes();
			res.targetstarid = this.State.StoryTargetStarId;
			this.Send((ushort)CmdInstance.CmdInstance_DrawInstanceStarRes, res);
		}
	
		// ---- Event instances (MiracleEventInfo) ----

		/// <summary>The role's event instance records, at world entry.</summary>
		[AtWorldEntry]
		private void ActivityData()
		{
			CmdActivityInstanceDataNtf ntf = new CmdActivityInstanceDataNtf();
			ntf.activity.AddRange(this.State.Activities.Values);
			lock (this.world)
			{
				ntf.serverlayer = this.world.TrainServerLayer;
			}
			this.Send((ushort)CmdActivityInstance.CmdActivityInstance_DataNtf, ntf);
		}

		/// <summary>
		/// The endless trial's (eventid 5) best layers, the server's (of any role) and the role's (its record's maxlayer), which
		/// its entry panel shows: at world entry and after a run.
		/// </summary>
		[AtWorldEntry]
		private void TrainLayers()
		{
			CmdActivityInstanceTrainInstanceServerLayerNtf server = new CmdActivityInstanceTrainInstanceServerLayerNtf();
			lock (this.world)
			{
				server.serverlayer = this.world.TrainServerLayer;
			}
			this.Send((ushort)Net.ProtoDef.ActivityInstanceTrainInstanceServerLayerNtf, server);
			foreach (MiracleEventInfo info in this.world.Table<MiracleEventInfo>().Values)
			{
				if (info.eventid == 5)
				{
					ActivityInstance record;
					CmdActivityInstanceTrainInstanceMaxLayerNtf mine = new CmdActivityInstanceTrainInstanceMaxLayerNtf();
					mine.infoId = (uint)info.id;
					mine.maxlayer = this.State.Activities.TryGetValue(info.id, out record) ? record.maxlayer : 0;
					this.Send((ushort)Net.ProtoDef.ActivityInstanceTrainInstanceMaxLayerNtf, mine);
				}
			}
		}

		/// <summary>The event instance's record, with its day's count begun again on a new day.</summary>
		private ActivityInstance ActivityRecord(int infoId)
		{
			ActivityInstance record;
			if (!this.State.Activities.TryGetValue(infoId, out record))
			{
				record = new ActivityInstance();
				record.insInfoId = infoId;
				this.State.Activities.Add(infoId, record);
			}
			if (record.lastPassTime / 86400 != World.Now() / 86400)
			{
				record.passTimes = 0;
			}
			return record;
		}

		/// <summary>
		/// An event instance entered: its ticket (when it needs one) taken, one more count of the day, its map and the enter
		/// reply; refused while the count of the day is used (the error the client tips: no entries left for today).
		/// </summary>
		[Answers((int)CmdActivityInstance.CmdActivityInstance_EnterReq)]
		private void EnterActivity(CmdActivityInstanceEnterReq req)
		{
			this.State.TrainLayer = (uint)Math.Max(1, req.layer);
			this.State.TrainCoinSpent = 0;
			this.State.TrainBought.Clear();
			this.EnterActivity(req.insInfoId);
		}

		/// <summary>
		/// The endless trial's store (EndlessTrialShopInfo): a good bought in the trial with its coin, while the role has its cost
		/// and has not bought it its times yet: the coin is spent, the reply names it and the trial's data follows with the coin
		/// left and the goods bought; else refused (ErrorActivityInstance_TrainShopScoreNOtEnough, _TrainShopNotCanBuy).
		/// </summary>
		[Answers((int)CmdActivityInstance.CmdActivityInstance_TrainShopBuyItemReq)]
		private void TrainShopBuy(CmdActivityInstanceTrainShopBuyItemReq req)
		{
			EndlessTrialShopInfo good;
			if (!this.world.Table<EndlessTrialShopInfo>().TryGetValue(req.id, out good))
			{
				this.Refuse((int)ErrorActivityInstance.ErrorActivityInstance_TrainShopIdError);
				return;
			}
			uint bought;
			this.State.TrainBought.TryGetValue(good.id, out bought);
			if (bought >= good.timesLimit)
			{
				this.Refuse((int)ErrorActivityInstance.ErrorActivityInstance_TrainShopNotCanBuy);
				return;
			}
			if (this.TrainCoin() < good.cost)
			{
				this.Refuse((int)ErrorActivityInstance.ErrorActivityInstance_TrainShopScoreNOtEnough);
				return;
			}
			this.State.TrainCoinSpent += (uint)good.cost;
			this.State.TrainBought[good.id] = bought + 1;
			CmdActivityInstanceTrainShopBuyItemRes res = new CmdActivityInstanceTrainShopBuyItemRes();
			res.id = good.id;
			this.Send((ushort)Net.ProtoDef.ActivityInstanceTrainShopBuyItemRes, res);
			this.TrainData();
		}

		/// <summary>The endless trial's coin the role has: its score (once its fight is won) less what it spent in the store.</summary>
		private uint TrainCoin()
		{
			MiracleEventInfo info;
			if (this.State.Instance != InstanceType.InstanceType_Activity || !this.world.Table<MiracleEventInfo>().TryGetValue(this.State.InstanceInfoId, out info)
				|| info.eventid != 5)
			{
				return 0;
			}
			uint earned = this.State.InstanceEnded ? (uint)info.scoremax : 0;
			return earned > this.State.TrainCoinSpent ? earned - this.State.TrainCoinSpent : 0;
		}

		/// <summary>
		/// The endless trial's (eventid 5) layer, trial coin (its score) and monsters alive of those placed, for its HUD: once
		/// its map is loaded, and after its waves and score.
		/// </summary>
		[AfterMapLoad]
		private void TrainData()
		{
			MiracleEventInfo info;
			if (this.State.Instance != InstanceType.InstanceType_Activity || !this.world.Table<MiracleEventInfo>().TryGetValue(this.State.InstanceInfoId, out info)
				|| info.eventid != 5)
			{
				return;
			}
			CmdActivityInstanceTrainInstanceDataNtf ntf = new CmdActivityInstanceTrainInstanceDataNtf();
			ntf.infoId = (uint)info.id;
			ntf.layer = this.State.TrainLayer;
			ntf.maxmonsternum = (uint)this.State.Monsters.Count;
			ntf.monsternum = this.State.InstanceEnded ? 0 : ntf.maxmonsternum;
			if (this.State.InstanceEnded)
			{
				ntf.layer += (uint)Math.Max(0, this.ActivityRecord(info.id).wave - 1);
			}
			ntf.trainscore = this.TrainCoin();
			foreach (KeyValuePair<int, uint> bought in this.State.TrainBought)
			{
				ActivityTrainShopInfo shop = new ActivityTrainShopInfo();
				shop.itemid = (uint)bought.Key;
				shop.count = bought.Value;
				ntf.shopinfo.Add(shop);
			}
			this.Send((ushort)Net.ProtoDef.ActivityInstanceTrainInstanceDataNtf, ntf);
		}

		/// <summary>The event instance entered (asked for, or matched: World.Instance.cs).</summary>
		public void EnterActivity(int infoId)
		{
			MiracleEventInfo info;
			if (!this.world.Table<MiracleEventInfo>().TryGetValue(infoId, out info))
			{
				return;
			}
			ActivityInstance record = this.ActivityRecord(info.id);
			if (record.passTimes >= info.times)
			{
				this.Refuse((int)ErrorActivityInstance.ErrorActivityInstance_CheckDayTimesFailed);
				return;
			}
			if (info.ticket != 0 && !this.TakeItem(info.ticket, 1))
			{
				Console.WriteLine(this.tag + "    (no ticket left)");
				return;
			}
			if (!this.EnterInstance(InstanceType.InstanceType_Activity, info.id, (uint)info.mapId))
			{
				return;
			}
			record.passTimes++;
			record.lastPassTime = World.Now();
			CmdActivityInstanceEnterRes res = new CmdActivityInstanceEnterRes();
			res.activity = record;
			res.createTime = this.State.InstanceEnterTime;
			this.Send((ushort)CmdActivityInstance.CmdActivityInstance_EnterRes, res);
			this.ActivityDone(activity => (activity.type == 2 || activity.type == 10) && activity.typeID == info.id);
		}

		/// <summary>
		/// The fight of an event instance won: each target (kills#text#count, waves#text#count) reached, the last wave,
		/// the best score, then the end with its rewards; a reward the instance keeps (isHaveReward) waits to be taken.
		/// </summary>
		private void EndActivity()
		{
			MiracleEventInfo info;
			if (this.State.InstanceEnded || !this.world.Table<MiracleEventInfo>().TryGetValue(this.State.InstanceInfoId, out info))
			{
				return;
			}
			this.State.InstanceEnded = true;
			this.LeaveEnded(InstanceType.InstanceType_Activity, info.id, info.quitTime);
			int wave = 0;
			foreach (string part in (info.target ?? "").Split('|'))
			{
				string[] target = part.Split('#');
				int type, count;
				if (target.Length == 3 && int.TryParse(target[0], out type) && int.TryParse(target[2], out count))
				{
					CmdInstanceTargetNtf reached = new CmdInstanceTargetNtf();
					reached.insInfoId = info.id;
					reached.target = type;
					reached.process = count;
					this.Send((ushort)CmdInstance.CmdInstance_TargetNtf, reached);
					wave = type == 2 ? count : wave;
				}
			}
			CmdActivityInstanceWaveNtf waves = new CmdActivityInstanceWaveNtf();
			waves.wave = wave;
			this.Send((ushort)CmdActivityInstance.CmdActivityInstance_WaveNtf, waves);
			CmdActivityInstanceScoreNtf score = new CmdActivityInstanceScoreNtf();
			score.infoId = info.id;
			score.score = info.scoremax;
			this.Send((ushort)CmdActivityInstance.CmdActivityInstance_ScoreNtf, score);
			if (info.eventid == 3)
			{
				// The chaos castle's best score, and its ranking of the roles in it.
				CmdActivityInstanceMaxScoreNtf best = new CmdActivityInstanceMaxScoreNtf();
				best.maxScore = info.scoremax;
				this.Send((ushort)CmdActivityInstance.CmdActivityInstance_MaxScoreNtf, best);
				this.Send((ushort)CmdActivityInstance.CmdActivityInstance_RoleInfoNtf, this.CastleRanking(info));
			}

			ActivityInstance record = this.ActivityRecord(info.id);
			record.lastScore = info.scoremax;
			record.wave = wave;
			this.TrainData();
			if (info.eventid == 5)
			{
				// The endless trial's layer reached (as TrainData counts it): the role's best and the server's.
				uint layer = this.State.TrainLayer + (uint)Math.Max(0, wave - 1);
				record.maxlayer = Math.Max(record.maxlayer, layer);
				lock (this.world)
				{
					this.world.TrainServerLayer = Math.Max(this.world.TrainServerLayer, layer);
				}
				this.TrainLayers();
			}
			CmdActivityInstanceEndNtf end = new CmdActivityInstanceEndNtf();
			end.infoId = info.id;
			end.score = info.scoremax;
			end.wave = wave;
			end.winflag = 1;
			int exp, coin;
			end.panelShowItem.AddRange(this.ActivityReward(info, record, out exp, out coin));
			end.pannelShowCoin = coin;
			end.pannelShowExp = exp;
			end.pannelShowStar = info.scoremax;
			// A kept reward holds no items (rewarditem) of its own: the compensation row adds the row's reward itself.
			if (info.isHaveReward == 1)
			{
				record.reward = true;
			}
			else
			{
				this.GiveActivityReward(info, record);
			}
			this.Send((ushort)CmdActivityInstance.CmdActivityInstance_EndNtf, end);
		}

		/// <summary>The chaos castle's ranking of the roles in it, in their order (the role alone in its castle, at the best score).</summary>
		private CmdActivityInstanceRoleInfoNtf CastleRanking(MiracleEventInfo info)
		{
			CmdActivityInstanceRoleInfoNtf roles = new CmdActivityInstanceRoleInfoNtf();
			ActivityRoleInfo role = new ActivityRoleInfo();
			role.roleId = this.Role.roleId;
			role.roleName = this.Role.name;
			role.occupation = this.Role.occupation;
			role.score = (uint)info.scoremax;
			role.scoreTime = World.Now();
			roles.info.Add(role);
			return roles;
		}

		/// <summary>
		/// An event instance's reward as the client reckons it (MiracleUICompensationItem.SetData, the same for the result):
		/// the row's exp, a share of the level's LevelInfo expStandard (by the evaluation's RankRatio where the row has
		/// hasRankResult), and its coin (twice with the VIP double), each with its score's part (the score up to scoremax);
		/// the items: the row's normal reward, or its boss reward for the first in damage. The chaos castle's adds the reward
		/// its ranking shows for the role's place (MiracleUIChaosCastleRankingItem: the first SettlementRewardInfo row whose
		/// ranks hold it): its coin to the coin, its items to the items (one entry an item: the result keys them by id).
		/// </summary>
		private List<ActivityRewardItem> ActivityReward(MiracleEventInfo info, ActivityInstance record, out int exp, out int coin)
		{
			float expBonus = 10000f, goldBonus = 10000f;
			RankRatio rank;
			if (info.hasRankResult != 0 && this.world.Table<RankRatio>().TryGetValue(record.evaluation, out rank))
			{
				expBonus = rank.expRadio;
				goldBonus = rank.goldRadio;
			}
			LevelInfo level;
			long expParam = this.world.Table<LevelInfo>().TryGetValue((int)this.Role.level, out level) ? level.expStandard : 0;
			int ratio = record.vipDouble ? 2 : 1;
			int score = Math.Min(record.lastScore, info.scoremax);
			exp = (int)(info.exp * 0.0001f * expParam * expBonus / 10000) + (int)(info.scoreexp * score * 0.0001f * expParam);
			coin = (int)(info.coin * goldBonus / 10000f * ratio) + info.scorecoin * score;
			bool first = record.dmg != 0 && record.dmgRank == 1;
			ActivityRewardItem item = new ActivityRewardItem();
			item.infoId = first ? info.bossRewardId : info.noramlRewardId;
			item.count = (uint)((first ? info.bossRewardNum : info.noramlRewardNum) * ratio);
			List<ActivityRewardItem> items = new List<ActivityRewardItem>();
			if (item.infoId != 0)
			{
				items.Add(item);
			}
			if (info.eventid == 3)
			{
				int place = this.CastleRanking(info).info.FindIndex(r => r.roleId == this.Role.roleId) + 1;
				foreach (SettlementRewardInfo row in this.world.Table<SettlementRewardInfo>().Values)
				{
					if (row.lowerlimit <= place && row.upperlimit >= place)
					{
						foreach (string part in (row.DropItem ?? "").Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
						{
							string[] pair = part.Split('#');
							int id = int.Parse(pair[0]);
							uint count = uint.Parse(pair[1]);
							ActivityRewardItem same = items.Find(x => x.infoId == id);
							if (id == (int)CurrencyType.CurrencyType_Coin)
							{
								coin += (int)count;
							}
							else if (same != null)
							{
								same.count += count;
							}
							else
							{
								items.Add(new ActivityRewardItem { infoId = id, count = count });
							}
						}
						break;
					}
				}
			}
			return items;
		}

		/// <summary>The reward of the event instance's end given (as ActivityReward reckons it at the role's level).</summary>
		private void GiveActivityReward(MiracleEventInfo info, ActivityInstance record)
		{
			int exp, coin;
			List<ActivityRewardItem> items = this.ActivityReward(info, record, out exp, out coin);
			if (exp > 0)
			{
				this.GiveExp(exp);
			}
			this.ChangeMoney(3, coin);
			foreach (ActivityRewardItem item in items)
			{
				this.GiveItem(item.infoId, item.count);
			}
		}

		/// <summary>The reward an event instance kept, taken (the compensation of unclaimed rewards).</summary>
		[Answers((int)CmdActivityInstance.CmdActivityInstance_RewardReq)]
		private void TakeActivityReward(CmdActivityInstanceRewardReq req)
		{
			MiracleEventInfo info;
			ActivityInstance record;
			if (!this.world.Table<MiracleEventInfo>().TryGetValue(req.infoId, out info) || !this.State.Activities.TryGetValue(req.infoId, out record) || !record.reward)
			{
				Console.WriteLine(this.tag + "    (no reward to take)");
				return;
			}
			this.GiveActivityReward(info, record);
			record.reward = false;
			CmdActivityInstanceRewardRes res = new CmdActivityInstanceRewardRes();
			res.infoId = info.id;
			res.reward = false;
			this.Send((ushort)CmdActivityInstance.CmdActivityInstance_RewardRes, res);
		}
	
		// ---- World bosses (the daily hub's boss page) ----

		/// <summary>Each world boss of the WorldBossInfo table: alive, or killed with its killer; its rewards (WorldBossPrizeInfo).</summary>
		[Answers((int)CmdWorldBoss.CmdWorldBoss_StatusReq)]
		private void WorldBossStatus()
		{
			CmdWorldBossStatusRes res = new CmdWorldBossStatusRes();
			foreach (WorldBossInfo info in this.world.Table<WorldBossInfo>().Values)
			{
				WorldBossData boss;
				lock (this.world.KilledBosses)
				{
					if (!this.world.KilledBosses.TryGetValue(info.monsterId, out boss))
					{
						boss = new WorldBossData();
						boss.infoId = info.monsterId;
						boss.alive = true;
						boss.prizeId = info.monsterId;
					}
				}
				res.worldBoss.Add(boss);
			}
			this.Send((ushort)CmdWorldBoss.CmdWorldBoss_StatusRes, res);
		}

		/// <summary>The damage dealt to the boss in its last fight, by role.</summary>
		[Answers((int)CmdWorldBoss.CmdWorldBoss_LastDmgRankReq)]
		private void WorldBossRank(CmdWorldBossLastDmgRankReq req)
		{
			CmdWorldBossLastDmgRankRes res = new CmdWorldBossLastDmgRankRes();
			res.infoId = req.infoId;
			lock (this.world.KilledBosses)
			{
				List<WorldBossLastDmgRankEntry> rank;
				if (this.world.BossRanks.TryGetValue(req.infoId, out rank))
				{
					res.dmgRankList.AddRange(rank);
				}
			}
			this.Send((ushort)CmdWorldBoss.CmdWorldBoss_LastDmgRankRes, res);
		}

		/// <summary>A world boss alive on the map the role loaded, where it stands (WorldBossInfo posx/posy, in ten-thousandths).</summary>
		[AfterMapLoad]
		private void WorldBossOnMap()
		{
			uint map = this.MapEnter().mapId;
			CmdMapAddObjNtf add = new CmdMapAddObjNtf();
			foreach (WorldBossInfo info in this.world.Table<WorldBossInfo>().Values)
			{
				MonsterInfo monster;
				lock (this.world.KilledBosses)
				{
					if (info.mapId != map || this.world.KilledBosses.ContainsKey(info.monsterId) || !this.world.Table<MonsterInfo>().TryGetValue(info.monsterId, out monster))
					{
						continue;
					}
				}
				add.monster.Add(BossAt(info.monsterId, monster, info.posx, info.posy));
			}
			if (add.monster.Count > 0)
			{
				this.Send((ushort)CmdMap.CmdMap_AddObjNtf, add);
			}
		}

		/// <summary>A boss (its MonsterInfo row) at full health where it stands (posx/posy in ten-thousandths).</summary>
		private static MapMonster BossAt(int monsterId, MonsterInfo monster, int posx, int posy)
		{
			MapMonster boss = new MapMonster();
			boss.monsterId = (uint)monsterId;
			boss.confId = (uint)monsterId;
			boss.level = monster.level;
			boss.camp = 1;
			boss.currhp = (uint)monster.maxHp;
			boss.maxHp = (uint)monster.maxHp;
			boss.posX = posx / 10000f;
			boss.posY = posy / 10000f;
			return boss;
		}

		/// <summary>The chests of the world bosses the role fought, at world entry.</summary>
		[AtWorldEntry]
		private void WorldBossPrizes()
		{
			CmdWorldBossBottomPrizeListNtf ntf = new CmdWorldBossBottomPrizeListNtf();
			ntf.prizeList.AddRange(this.State.BossPrizes.Values);
			this.Send((ushort)CmdWorldBoss.CmdWorldBoss_BottomPrizeListNtf, ntf);
		}

		/// <summary>
		/// The world boss alive on the role's map is killed by the role (the stand-in's clear line): its killer, the role's damage
		/// in its rank, and its chest opened to the role.
		/// </summary>
		private void KillWorldBoss()
		{
			uint map = this.MapEnter().mapId;
			foreach (WorldBossInfo info in this.world.Table<WorldBossInfo>().Values)
			{
				MonsterInfo monster;
				WorldBossPrizeInfo prize;
				if (info.mapId != map || !this.world.Table<MonsterInfo>().TryGetValue(info.monsterId, out monster))
				{
					continue;
				}
				lock (this.world.KilledBosses)
				{
					if (this.world.KilledBosses.ContainsKey(info.monsterId))
					{
						continue;
					}
					WorldBossData boss = new WorldBossData();
					boss.infoId = info.monsterId;
					boss.alive = false;
					boss.prizeId = info.monsterId;
					boss.killerName = this.Role.name;
					boss.killerLevel = (int)this.Role.level;
					this.world.KilledBosses.Add(info.monsterId, boss);
					WorldBossLastDmgRankEntry entry = new WorldBossLastDmgRankEntry();
					entry.roleId = this.Role.roleId;
					entry.roleName = this.Role.name;
					entry.occupation = this.Role.occupation;
					entry.level = this.Role.level;
					entry.dmg = (ulong)monster.maxHp;
					this.world.BossRanks[info.monsterId] = new List<WorldBossLastDmgRankEntry> { entry };
				}
				Console.WriteLine(this.tag + "    (world boss " + info.monsterId + " killed)");
				CmdMapRemoveObjNtf removed = new CmdMapRemoveObjNtf();
				MapMonsterHandle handle = new MapMonsterHandle();
				handle.monsterId = (uint)info.monsterId;
				removed.monsterHandle.Add(handle);
				foreach (Session other in this.world.InWorld())
				{
					if (other.MapEnter().mapId == map)
					{
						other.Send((ushort)CmdMap.CmdMap_RemoveObjNtf, removed);
					}
				}
				if (this.world.Table<WorldBossPrizeInfo>().TryGetValue(info.monsterId, out prize) && prize.bottomPrize != 0)
				{
					WorldBossBottomPrize chest = new WorldBossBottomPrize();
					chest.bossId = info.monsterId;
					chest.bottomPrizeId = prize.bottomPrize;
					this.State.BossPrizes[info.monsterId] = chest;
					CmdWorldBossBottomPrizeUpdateNtf update = new CmdWorldBossBottomPrizeUpdateNtf();
					update.prize = chest;
					this.Send((ushort)CmdWorldBoss.CmdWorldBoss_BottomPrizeUpdateNtf, update);
				}
				return;
			}
			Console.WriteLine(this.tag + "    (not in an instance, no world boss alive here)");
		}

		/// <summary>The chest of a world boss the role fought, taken once a day: its item given.</summary>
		[Answers((int)CmdWorldBoss.CmdWorldBoss_GetBottomPrizeReq)]
		private void TakeWorldBossChest(CmdWorldBossGetBottomPrizeReq req)
		{
			WorldBossBottomPrize chest;
			if (!this.State.BossPrizes.TryGetValue(req.infoId, out chest) || chest.bottomPrizeId == 0 || chest.lastGainPrizeTime / 86400 == World.Now() / 86400
				|| !this.GiveItem(chest.bottomPrizeId, 1))
			{
				Console.WriteLine(this.tag + "    (no chest to take)");
				return;
			}
			chest.lastGainPrizeTime = World.Now();
			CmdWorldBossGetBottomPrizeRes res = new CmdWorldBossGetBottomPrizeRes();
			res.infoId = req.infoId;
			WorldBossItemInfo item = new WorldBossItemInfo();
			item.infoId = chest.bottomPrizeId;
			item.count = 1;
			res.prizeItems.Add(item);
			this.Send((ushort)CmdWorldBoss.CmdWorldBoss_GetBottomPrizeRes, res);
			CmdWorldBossBottomPrizeUpdateNtf update = new CmdWorldBossBottomPrizeUpdateNtf();
			update.prize = chest;
			this.Send((ushort)CmdWorldBoss.CmdWorldBoss_BottomPrizeUpdateNtf, update);
		}
	
		// ---- The trial tower (UIClimbTowerInstance) ----

		private ClimbTowerModeData TowerModeData()
		{
			ClimbTowerModeData mode = new ClimbTowerModeData();
			mode.curMode = this.State.TowerMode;
			mode.curTollGate = this.State.TowerGate;
			mode.lastPassedMode = this.State.TowerBestMode;
			mode.nextDailyPrizeTime = this.State.TowerPrizeTime;
			return mode;
		}

		/// <summary>The floor the role climbs next and the server's record, at world entry.</summary>
		[AtWorldEntry]
		private void TowerData()
		{
			CmdClimbTowerInstanceDataNtf ntf = new CmdClimbTowerInstanceDataNtf();
			ntf.modeData = this.TowerModeData();
			ntf.sweepData = new ClimbTowerSweepData();
			CmdClimbTowerInstanceRecordUpdateNtf record = this.TowerServerRecord();
			ntf.modeRecord = record.modeRecord;
			ntf.tollGateRecord = record.tollGateRecord;
			this.Send((ushort)CmdClimbTowerInstance.CmdClimbTowerInstance_DataNtf, ntf);
		}

		/// <summary>The tower's server record: the best floor of all the stand-in's roles.</summary>
		private CmdClimbTowerInstanceRecordUpdateNtf TowerServerRecord()
		{
			CmdClimbTowerInstanceRecordUpdateNtf record = new CmdClimbTowerInstanceRecordUpdateNtf();
			foreach (RoleBase role in this.world.AllRoles())
			{
				RoleState state = this.world.StateOf(role);
				if (state.TowerBestMode * 1000 + state.TowerBestGate > record.modeRecord * 1000 + record.tollGateRecord)
				{
					record.modeRecord = state.TowerBestMode;
					record.tollGateRecord = state.TowerBestGate;
				}
			}
			return record;
		}

		/// <summary>The tower's floor (ClimbTowerInstanceInfo) of the chapter and level.</summary>
		private ClimbTowerInstanceInfo TowerFloor(uint mode, uint gate)
		{
			foreach (ClimbTowerInstanceInfo info in this.world.Table<ClimbTowerInstanceInfo>().Values)
			{
				if (info.chapter == mode && info.level == gate)
				{
					return info;
				}
			}
			return null;
		}

		/// <summary>
		/// The floor the role climbs next entered: its map and the enter reply; from a floor won (the win's Next), the way back
		/// stays the one from before the tower.
		/// </summary>
		[Answers((int)CmdClimbTowerInstance.CmdClimbTowerInstance_EnterReq)]
		private void EnterTower()
		{
			ClimbTowerInstanceInfo info = this.TowerFloor(this.State.TowerMode, this.State.TowerGate);
			bool climbing = this.State.Instance == ClimbTower && this.State.InstanceEnded;
			uint returnMap = this.State.ReturnMapId;
			int returnLine = this.State.ReturnLine;
			float returnX = this.State.ReturnPosX, returnY = this.State.ReturnPosY;
			if (climbing)
			{
				this.State.Instance = InstanceType.InstanceType_None;
			}
			if (info == null || this.Role.level < info.needLevel || !this.EnterInstance(ClimbTower, info.id, (uint)info.mapId))
			{
				this.State.Instance = climbing ? ClimbTower : this.State.Instance;
				Console.WriteLine(this.tag + "    (no floor to climb)");
				return;
			}
			if (climbing)
			{
				this.State.ReturnMapId = returnMap;
				this.State.ReturnLine = returnLine;
				this.State.ReturnPosX = returnX;
				this.State.ReturnPosY = returnY;
			}
			CmdClimbTowerInstanceEnterRes res = new CmdClimbTowerInstanceEnterRes();
			res.insInfoId = info.id;
			this.Send((ushort)CmdClimbTowerInstance.CmdClimbTowerInstance_EnterRes, res);
		}

		/// <summary>
		/// The floor's fight won: its first rewards given, the next floor (of the chapter, else the next chapter's first) to
		/// climb, the end with the rewards, the role's floor, and the server's record (the best of all roles) to every role in
		/// the world.
		/// </summary>
		private void EndTowerFloor()
		{
			ClimbTowerInstanceInfo info;
			if (this.State.InstanceEnded || !this.world.Table<ClimbTowerInstanceInfo>().TryGetValue(this.State.InstanceInfoId, out info))
			{
				return;
			}
			this.State.InstanceEnded = true;
			CmdClimbTowerInstanceEndNtf end = new CmdClimbTowerInstanceEndNtf();
			end.insInfoId = info.id;
			end.result = true;
			end.coin = (uint)info.firstCoin;
			end.exp = (uint)info.firstExp;
			this.ChangeMoney(3, info.firstCoin);
			this.GiveExp(info.firstExp);
			foreach (string part in (info.firstRewardList ?? "").Split('|'))
			{
				string[] pair = part.Split('#');
				int itemId;
				uint count;
				if (pair.Length == 2 && int.TryParse(pair[0], out itemId) && uint.TryParse(pair[1], out count) && this.GiveItem(itemId, count))
				{
					ClimbTowerAwardItem item = new ClimbTowerAwardItem();
					item.itemId = itemId;
					item.num = count;
					end.awardItems.Add(item);
				}
			}
			this.State.TowerBestMode = (uint)info.chapter;
			this.State.TowerBestGate = (uint)info.level;
			ClimbTowerInstanceInfo next = this.TowerFloor((uint)info.chapter, (uint)info.level + 1) ?? this.TowerFloor((uint)info.chapter + 1, 1);
			this.State.TowerMode = next != null ? (uint)next.chapter : (uint)info.chapter + 1;
			this.State.TowerGate = next != null ? (uint)next.level : 1;
			end.nextInsInfoId = next != null ? (uint)next.id : 0;
			this.Send((ushort)CmdClimbTowerInstance.CmdClimbTowerInstance_EndNtf, end);
			CmdClimbTowerInstanceModeDataUpdateNtf mode = new CmdClimbTowerInstanceModeDataUpdateNtf();
			mode.modeData = this.TowerModeData();
			this.Send((ushort)CmdClimbTowerInstance.CmdClimbTowerInstance_ModeDataUpdateNtf, mode);
			CmdClimbTowerInstanceRecordUpdateNtf record = this.TowerServerRecord();
			foreach (Session session in this.world.InWorld())
			{
				session.Send((ushort)CmdClimbTowerInstance.CmdClimbTowerInstance_RecordUpdateNtf, record);
			}
		}

		/// <summary>
		/// The daily prize of the highest chapter cleared (ClimbTowerRewardInfo), while due: its items into the bag, the reply, and
		/// the mode data with the prize due again at the next day's start.
		/// </summary>
		[Answers((int)CmdClimbTowerInstance.CmdClimbTowerInstance_GetDailyPrizeReq)]
		private void TowerDailyPrize()
		{
			ClimbTowerRewardInfo info;
			if (this.State.TowerMode < 2 || World.Now() < this.State.TowerPrizeTime
				|| !this.world.Table<ClimbTowerRewardInfo>().TryGetValue((int)this.State.TowerMode - 1, out info))
			{
				Console.WriteLine(this.tag + "    (no daily prize due)");
				return;
			}
			this.State.TowerPrizeTime = (World.Now() / 86400 + 1) * 86400;
			CmdClimbTowerInstanceGetDailyPrizeRes res = new CmdClimbTowerInstanceGetDailyPrizeRes();
			foreach (string part in info.Reward.Split('|'))
			{
				string[] pair = part.Split('#');
				ClimbTowerAwardItem item = new ClimbTowerAwardItem();
				item.itemId = int.Parse(pair[0]);
				item.num = uint.Parse(pair[1]);
				if (this.GiveItem(item.itemId, item.num))
				{
					res.prizeItems.Add(item);
				}
			}
			this.Send((ushort)CmdClimbTowerInstance.CmdClimbTowerInstance_GetDailyPrizeRes, res);
			CmdClimbTowerInstanceModeDataUpdateNtf mode = new CmdClimbTowerInstanceModeDataUpdateNtf();
			mode.modeData = this.TowerModeData();
			this.Send((ushort)CmdClimbTowerInstance.CmdClimbTowerInstance_ModeDataUpdateNtf, mode);
		}

		// ---- The ancient battlefield (AncientBattleInfo) ----

		/// <summary>The seconds of the battlefield left to the role today (the day's time of its row on a new day).</summary>
		private uint BattlefieldLeft(AncientBattleInfo info)
		{
			if (this.State.BattlefieldDay != World.Now() / 86400)
			{
				this.State.BattlefieldDay = World.Now() / 86400;
				this.State.BattlefieldLeft = (uint)info.dayTime;
			}
			return this.State.BattlefieldLeft;
		}

		/// <summary>The battlefield of the role's level entered while it has time left today: its map and the enter reply.</summary>
		[Answers((int)CmdBattleInstance.CmdBattleInstance_EnterReq)]
		private void EnterBattlefield(CmdBattleInstanceEnterReq req)
		{
			AncientBattleInfo info;
			if (!this.world.Table<AncientBattleInfo>().TryGetValue(req.infoId, out info) || this.Role.level < info.minLv || this.Role.level > info.maxLv
				|| this.BattlefieldLeft(info) == 0 || !this.EnterInstance(Battlefield, info.id, (uint)info.mapId))
			{
				Console.WriteLine(this.tag + "    (no battlefield to enter)");
				return;
			}
			CmdBattleInstanceEnterRes res = new CmdBattleInstanceEnterRes();
			res.infoId = info.id;
			res.insLeftTime = this.State.BattlefieldLeft;
			res.roleLeftTime = this.State.BattlefieldLeft;
			this.Send((ushort)CmdBattleInstance.CmdBattleInstance_EnterRes, res);
		}

		/// <summary>The role's time of the battlefield used up (the stand-in's clear line): its time of the day, and the way back.</summary>
		private void EndBattlefield()
		{
			this.State.BattlefieldLeft = 0;
			CmdBattleInstanceDataNtf data = new CmdBattleInstanceDataNtf();
			data.leftTime = 0;
			data.time = World.Now();
			this.Send((ushort)CmdBattleInstance.CmdBattleInstance_DataNtf, data);
			this.QuitInstance();
		}

		// ---- Pandora's treasure digging (UIPandoraReward) ----

		/// <summary>
		/// A treasure wand used from the bag: it is taken, and the wheel of its prizes (its ItemInfo useParamStr,
		/// item#count, '|') stops on the role's next prize in turn, kept until it is taken.
		/// </summary>
		[Answers((int)CmdPandora.CmdPandora_SpecialStartReq)]
		private void DigTreasure(CmdPandoraSpecialStartReq req)
		{
			Item wand;
			ItemInfo info;
			lock (this.State)
			{
				this.State.Bag.TryGetValue(req.bagPos, out wand);
			}
			if (wand == null || !this.world.Table<ItemInfo>().TryGetValue(wand.infoId, out info) || info.useType != 19)
			{
				Console.WriteLine(this.tag + "    (no treasure wand there)");
				return;
			}
			CmdPandoraSpecialStartRes res = new CmdPandoraSpecialStartRes();
			foreach (string part in (info.useParamStr ?? "").Split('|'))
			{
				string[] pair = part.Split('#');
				uint itemId, count;
				if (pair.Length == 2 && uint.TryParse(pair[0], out itemId) && uint.TryParse(pair[1], out count))
				{
					PandoraSpecialItems prize = new PandoraSpecialItems();
					prize.type = 1;
					prize.itemId = itemId;
					prize.count = count;
					res.items.Add(prize);
				}
			}
			if (res.items.Count == 0 || !this.TakeItem(wand.infoId, 1))
			{
				return;
			}
			res.randRet = this.State.TreasureDigs++ % (uint)res.items.Count;
			this.State.TreasurePrize = res.items[(int)res.randRet];
			this.Send((ushort)CmdPandora.CmdPandora_SpecialStartRes, res);
		}

		/// <summary>The prize the wheel stopped on, given.</summary>
		[Answers((int)CmdPandora.CmdPandora_TakeAwardReq)]
		private void TakeTreasure()
		{
			PandoraSpecialItems prize = this.State.TreasurePrize;
			this.State.TreasurePrize = null;
			if (prize == null || !this.GiveItem((int)prize.itemId, prize.count))
			{
				Console.WriteLine(this.tag + "    (no prize to take)");
			}
		}

		// ---- Pandora's secret area (UIPandoraPlace) ----

		// The secret area's map, and the spot beside the role's start (in the map's units, twenty to a cell) where a Pandora
		// wand leads it.
		private const uint PandoraMap = 209;
		private const float PandoraSpotX = 66 * 20, PandoraSpotY = 64 * 20;

		/// <summary>A Pandora wand used from the bag: it is taken, and the spot on the role's map where it leads.</summary>
		[Answers((int)CmdPandora.CmdPandora_NormalUseReq)]
		private void UsePandoraWand(CmdPandoraNormalUseReq req)
		{
			Item wand;
			ItemInfo info;
			lock (this.State)
			{
				this.State.Bag.TryGetValue(req.bagPos, out wand);
			}
			if (wand == null || !this.world.Table<ItemInfo>().TryGetValue(wand.infoId, out info) || info.useType != 18 || !this.TakeItem(wand.infoId, 1))
			{
				Console.WriteLine(this.tag + "    (no Pandora wand there)");
				return;
			}
			this.State.PandoraLed = true;
			CmdPandoraNormalUseRes res = new CmdPandoraNormalUseRes();
			res.mapId = (int)this.MapEnter().mapId;
			res.posX = PandoraSpotX;
			res.posY = PandoraSpotY;
			this.Send((ushort)CmdPandora.CmdPandora_NormalUseRes, res);
		}

		/// <summary>The role dug where the wand led it: the box opens on the secret area, which the role enters first.</summary>
		[Answers((int)CmdPandora.CmdPandora_NormalStartReq)]
		private void OpenPandoraBox()
		{
			if (!this.State.PandoraLed)
			{
				Console.WriteLine(this.tag + "    (no wand led here)");
				return;
			}
			this.State.PandoraLed = false;
			this.Send((ushort)CmdPandora.CmdPandora_NormalStartRes, new CmdPandoraNormalStartRes());
			CmdPandoraInstanceEnterNtf enter = new CmdPandoraInstanceEnterNtf();
			enter.instanceId = PandoraMap;
			this.Send((ushort)CmdPandora.CmdPandora_InstanceEnterNtf, enter);
		}

		/// <summary>The secret area started by the role in it: its map.</summary>
		[Answers((int)CmdInstance.CmdInstance_ForceStartReq)]
		private void StartPandora()
		{
			if (!this.EnterInstance(InstanceType.InstanceType_Pandora, (int)PandoraMap, PandoraMap))
			{
				Console.WriteLine(this.tag + "    (no secret area to start)");
			}
		}

		// ---- Team instances (TeamInstanceInfo, entered by the team's leader) ----

		/// <summary>The role's entries of the team instances of the activity today (begun again on a new day).</summary>
		private TeamInstanceDayTime TeamTimes(TeamInstanceInfo info)
		{
			TeamInstanceDayTime times;
			if (!this.State.TeamTimes.TryGetValue(info.activeId, out times))
			{
				times = new TeamInstanceDayTime();
				times.activityId = info.activeId;
				this.State.TeamTimes.Add(info.activeId, times);
			}
			if (times.lastTime / 86400 != World.Now() / 86400)
			{
				times.times = 0;
				times.killCount = 0;
			}
			return times;
		}

		/// <summary>
		/// The bosses of a team instance (the Kalima temple) left to the role today and their number (killMonsterNum), as the
		/// client reads them from the instance's info push.
		/// </summary>
		[Answers((int)CmdTeamInstance.CmdTeamInstance_BossCountReq)]
		private void TeamBossCount(CmdTeamInstanceBossCountReq req)
		{
			TeamInstanceInfo info;
			if (!this.world.Table<TeamInstanceInfo>().TryGetValue(req.infoId, out info))
			{
				return;
			}
			CmdTeamInstanceInfoUpdateNtf ntf = new CmdTeamInstanceInfoUpdateNtf();
			ntf.insInfoId = info.id;
			ntf.totalBossCount = info.killMonsterNum;
			ntf.remainBossCount = Math.Max(0, info.killMonsterNum - this.TeamTimes(info).killCount);
			this.Send((ushort)CmdTeamInstance.CmdTeamInstance_InfoUpdateNtf, ntf);
		}

		/// <summary>
		/// The runs of a team instance (the team's target) left today to each member of the role's team in the world (the
		/// row's times less its entries today), and its bosses slain today, for the team page's member rows.
		/// </summary>
		[Answers((int)CmdTeamInstance.CmdTeam_InstanceDayTimesReq)]
		private void TeamDayTimes(CmdTeamInstanceDayTimesReq req)
		{
			CmdTeamInstanceDayTimesRes res = new CmdTeamInstanceDayTimesRes();
			res.target = req.target;
			res.team_members.AddRange(this.TeamDayTimesOf(req.target));
			this.Send((ushort)CmdTeamInstance.CmdTeam_InstanceDayTimesRes, res);
		}

		/// <summary>The same runs left, pushed to each member of the team when its target changes or a role joins it.</summary>
		private void TellTeamDayTimes(uint target)
		{
			CmdTeamInstanceDayTimesNtf ntf = new CmdTeamInstanceDayTimesNtf();
			ntf.target = target;
			ntf.team_members.AddRange(this.TeamDayTimesOf(target));
			this.TellMembers(this.State.Team ?? new List<ulong> { this.Role.roleId }, (ushort)CmdTeamInstance.CmdTeam_InstanceDayTimesNtf, ntf);
		}

		private List<Member> TeamDayTimesOf(uint target)
		{
			TeamInstanceInfo info;
			List<ulong> team = this.State.Team ?? new List<ulong> { this.Role.roleId };
			List<Member> rows = new List<Member>();
			if (this.world.Table<TeamInstanceInfo>().TryGetValue((int)target, out info))
			{
				foreach (Session member in this.world.InWorld().FindAll((s) => team.Contains(s.Role.roleId)))
				{
					TeamInstanceDayTime times = member.TeamTimes(info);
					Member row = new Member();
					row.roleid = member.Role.roleId;
					row.times = (uint)Math.Max(0, info.times - times.times);
					row.killcount = (uint)times.killCount;
					rows.Add(row);
				}
			}
			return rows;
		}

		/// <summary>
		/// A team instance entered by the team's leader: each member in the world with entries left today enters it (its map
		/// and the enter push). The guild mates it hired (roleid) go in with it: each must be a member of its guild not resting
		/// and within its hires left today (ConstData 543); each hire is counted (the push of its hires) and the mate rests
		/// ConstData 544 seconds. A leader whose runs of the day are used gets the day-times error (3410: its tip, its go-in
		/// cleared), and none goes in.
		/// </summary>
		[Answers((int)CmdTeamInstance.CmdTeamInstance_EnterReq)]
		private void EnterTeamInstance(CmdTeamInstanceEnterReq req)
		{
			TeamInstanceInfo info;
			List<ulong> team = this.State.Team ?? new List<ulong> { this.Role.roleId };
			Guild guild = this.MyGuild;
			List<RoleBase> hired = req.roleid.ConvertAll((id) => this.world.RoleById(id)).FindAll((r) => r != null && guild != null && guild.Member(r.roleId) != null && this.world.StateOf(r).HiredUntil <= World.Now());
			if (!this.world.Table<TeamInstanceInfo>().TryGetValue(req.infoId, out info))
			{
				return;
			}
			if (this.TeamTimes(info).times >= info.times)
			{
				Console.WriteLine(this.tag + "    (no runs of the team instance left today)");
				this.Refuse(3410);
				return;
			}
			if (hired.Count < req.roleid.Count || this.HiresToday() + hired.Count > uint.Parse(this.world.Table<ConstData>()[543].constdata))
			{
				Console.WriteLine(this.tag + "    (a guild mate that cannot be hired)");
				return;
			}
			foreach (RoleBase mate in hired)
			{
				this.State.Hires++;
				this.world.StateOf(mate).HiredUntil = World.Now() + uint.Parse(this.world.Table<ConstData>()[544].constdata);
			}
			if (hired.Count > 0)
			{
				this.TellHires();
			}
			foreach (Session member in this.world.InWorld().FindAll((s) => team.Contains(s.Role.roleId)))
			{
				member.EnterTeamInstance(info);
			}
		}

		/// <summary>
		/// The guild mates the role may hire for a team instance: the other members of its guild, each with the seconds it still
		/// rests after its last hire.
		/// </summary>
		[Answers((int)CmdTeamInstance.CmdTeamInstance_MercenaryDataReq)]
		private void GuildMates(CmdTeamInstanceMercenaryDataReq req)
		{
			CmdTeamInstanceMercenaryDataRes res = new CmdTeamInstanceMercenaryDataRes();
			Guild guild = this.MyGuild;
			foreach (GuildMemberInfo member in guild == null ? new List<GuildMemberInfo>() : guild.Members)
			{
				RoleBase role = this.world.RoleById(member.roleId);
				if (role != null && role.roleId != this.Role.roleId)
				{
					MercenaryData mate = new MercenaryData();
					mate.roleid = role.roleId;
					mate.name = role.name;
					mate.level = (int)role.level;
					mate.occupation = (int)role.occupation;
					mate.power = (int)role.power;
					mate.behelptime = Math.Max(this.world.StateOf(role).HiredUntil, World.Now()) - World.Now();
					res.mercenary.Add(mate);
				}
			}
			this.Send((ushort)CmdTeamInstance.CmdTeamInstance_MercenaryDataRes, res);
		}

		/// <summary>The guild mates the role has hired today, and when that count starts again: at world entry and after a hire.</summary>
		[AtWorldEntry]
		private void TellHires()
		{
			CmdTeamInstanceMercenaryDataNtf ntf = new CmdTeamInstanceMercenaryDataNtf();
			ntf.helptimes = this.HiresToday();
			ntf.helpfreshtime = (World.Now() / 86400 + 1) * 86400;
			this.Send((ushort)CmdTeamInstance.CmdTeamInstance_MercenaryDataNtf, ntf);
		}

		private uint HiresToday()
		{
			if (this.State.HiresDay != World.Now() / 86400)
			{
				this.State.HiresDay = World.Now() / 86400;
				this.State.Hires = 0;
			}
			return this.State.Hires;
		}

		private void EnterTeamInstance(TeamInstanceInfo info)
		{
			TeamInstanceDayTime times = this.TeamTimes(info);
			if (times.times >= info.times || !this.EnterInstance(InstanceType.InstanceType_Team, info.id, (uint)info.mapId))
			{
				Console.WriteLine(this.tag + "    (no team instance to enter)");
				return;
			}
			times.times++;
			times.lastTime = World.Now();
			CmdTeamInstanceEnterNtf ntf = new CmdTeamInstanceEnterNtf();
			ntf.insInfoId = info.id;
			ntf.createTime = this.State.InstanceEnterTime;
			ntf.dayTimes = times;
			ntf.initJoinMemCount = 1;
			this.Send((ushort)CmdTeamInstance.CmdTeamInstance_EnterNtf, ntf);
		}

		/// <summary>
		/// The team instance's fight won: each target (type#text#count) reached, its bosses of the day slain (dailyKillCount), its
		/// coin and experience, its fixed reward (the item rewardId) given, and the cards to draw from (clientReward: item ids,
		/// '#'); an instance with its own HUD (targetType 1) has its last step's result there instead.
		/// </summary>
		private void EndTeamInstance()
		{
			TeamInstanceInfo info;
			if (this.State.InstanceEnded || !this.world.Table<TeamInstanceInfo>().TryGetValue(this.State.InstanceInfoId, out info))
			{
				return;
			}
			this.State.InstanceEnded = true;
			this.LeaveEnded(InstanceType.InstanceType_Team, info.id, info.quitTime);
			foreach (string part in (info.target ?? "").Split('|'))
			{
				string[] target = part.Split('#');
				int type, goal;
				if (target.Length == 3 && int.TryParse(target[0], out type) && int.TryParse(target[2], out goal))
				{
					CmdInstanceTargetNtf reached = new CmdInstanceTargetNtf();
					reached.insInfoId = info.id;
					reached.target = type;
					reached.process = goal;
					this.Send((ushort)CmdInstance.CmdInstance_TargetNtf, reached);
				}
			}
			if (info.dailyKillCount > 0)
			{
				// Its bosses (Kalima's) slain: the role's kills of the day, on its HUD.
				TeamInstanceDayTime times = this.TeamTimes(info);
				times.killCount = info.dailyKillCount;
				times.lastTime = World.Now();
				CmdTeamInstanceInfoUpdateNtf kills = new CmdTeamInstanceInfoUpdateNtf();
				kills.insInfoId = info.id;
				kills.killCount = info.dailyKillCount;
				this.Send((ushort)CmdTeamInstance.CmdTeamInstance_InfoUpdateNtf, kills);
			}
			List<TeamInstanceItem> fixedItems = new List<TeamInstanceItem>();
			this.ChangeMoney(3, info.coin);
			this.GiveExp(info.exp);
			if (info.rewardId != 0 && this.GiveItem(info.rewardId, 1))
			{
				TeamInstanceItem item = new TeamInstanceItem();
				item.infoId = info.rewardId;
				item.count = 1;
				fixedItems.Add(item);
			}
			if (info.targetType == 1)
			{
				// An instance with its own HUD (the Anabasis): its last step won, its result on that HUD.
				CmdTeamInstanceStepEndNtf step = new CmdTeamInstanceStepEndNtf();
				step.insInfoId = info.id;
				step.result = true;
				step.hasNext = false;
				step.coin = (uint)info.coin;
				step.exp = (uint)info.exp;
				step.items.AddRange(fixedItems);
				this.Send((ushort)CmdTeamInstance.CmdTeamInstance_StepEndNtf, step);
				return;
			}
			CmdTeamInstanceEndNtf end = new CmdTeamInstanceEndNtf();
			end.insInfoId = info.id;
			end.pass = true;
			end.passResult = (int)StoryInstancePassResult.StoryInstancePassResult_SSS;
			end.passTime = World.Now() - this.State.InstanceEnterTime;
			end.coin = (uint)info.coin;
			end.exp = (uint)info.exp;
			end.fixedItem.AddRange(fixedItems);
			int itemId;
			this.State.TeamCards.Clear();
			string[] cards = (info.clientReward ?? "").Split('#');
			// The drawn card and three decoys (MiracleUIDrawCard.SetUICard reads four), in turn from the row's cards.
			for (int i = 0; i < 4; i++)
			{
				if (int.TryParse(cards[i % cards.Length], out itemId))
				{
					end.itemInfoId.Add(itemId);
					this.State.TeamCards.Add(itemId);
				}
			}
			this.Send((ushort)CmdTeamInstance.CmdTeamInstance_EndNtf, end);
		}

		/// <summary>A card drawn after a team instance: the first of its cards given, once.</summary>
		[Answers((int)CmdTeamInstance.CmdTeamInstance_RandRewardReq)]
		private void DrawTeamCard(CmdTeamInstanceRandRewardReq req)
		{
			if (this.State.TeamCards.Count == 0 || !this.GiveItem(this.State.TeamCards[0], 1))
			{
				Console.WriteLine(this.tag + "    (no card to draw)");
				return;
			}
			this.State.TeamCards.Clear();
			this.Send((ushort)CmdTeamInstance.CmdTeamInstance_RandRewardRes, new CmdTeamInstanceRandRewardRes());
		}

		// ---- The Kundun boss (UIKunDum, the daily hub's second page) ----

		// The Kundun boss' fight, a kind the protocol does not name (the client's MiracleEnumType.InstanceType.KDBossInstance).
		private const InstanceType KundunFight = (InstanceType)14;

		/// <summary>The role's rank entry in the Kundun boss' ranking (first, once it has a score).</summary>
		private CmdRankRole KundunRank()
		{
			CmdRankRole rank = new CmdRankRole();
			rank.roleId = this.Role.roleId;
			rank.roleName = this.Role.name;
			rank.occ = this.Role.occupation;
			rank.score = this.State.KundunScore;
			rank.rank = 1;
			return rank;
		}

		/// <summary>
		/// The Kundun boss: since when it stands (the role's first look at it), the role's score, rank and the time its next
		/// challenge waits for, the ranking, its own three channel lines (none yet).
		/// </summary>
		[Answers((int)CmdKDBoss.CmdKDBoss_InfoReq)]
		private void KundunInfo()
		{
			if (this.State.KundunSince == 0)
			{
				this.State.KundunSince = World.Now();
			}
			CmdKDBossInfoRes res = new CmdKDBossInfoRes();
			res.bossCreateTime = this.State.KundunSince;
			res.myScore = this.State.KundunScore;
			res.myRank = this.State.KundunScore > 0 ? 1u : 0u;
			res.attackBossCdEnd = this.State.KundunCdEnd;
			if (this.State.KundunScore > 0)
			{
				res.rankRoles.Add(this.KundunRank());
			}
			for (int i = 0; i < 3; i++)
			{
				res.selfChannel.Add(new AttackInfo());
			}
			this.Send((ushort)CmdKDBoss.CmdKDBoss_InfoRes, res);
		}

		/// <summary>The ranking asked for again while the panel is open (personal: the role once it has a score).</summary>
		[Answers((int)CmdKDBoss.CmdKDBoss_RankInfoReq)]
		private void KundunRanking(CmdKDBossRankInfoReq req)
		{
			CmdKDBossRankInfoRes res = new CmdKDBossRankInfoRes();
			res.type = req.type;
			res.myrank = this.State.KundunScore > 0 ? 1u : 0u;
			if (req.type == 1 && this.State.KundunScore > 0)
			{
				res.rankRoles.Add(this.KundunRank());
			}
			this.Send((ushort)CmdKDBoss.CmdKDBoss_RankInfoRes, res);
		}

		/// <summary>
		/// The boss challenged (roleId 0): the role enters its fight (KDBossInstanceInfo 1, its map), the next challenge
		/// waits a minute; one more attendance of the day.
		/// </summary>
		[Answers((int)CmdKDBoss.CmdKDBoss_AttackReq)]
		private void ChallengeKundun(CmdKDBossAttackReq req)
		{
			KDBossInstanceInfo info;
			if (req.roleId != 0 || this.State.KundunCdEnd >= World.Now() || !this.world.Table<KDBossInstanceInfo>().TryGetValue(1, out info)
				|| !this.EnterInstance(KundunFight, info.id, (uint)info.mapId))
			{
				Console.WriteLine(this.tag + "    (no boss to challenge)");
				return;
			}
			this.State.KundunCdEnd = World.Now() + 60;
			CmdKDBossAttackRes res = new CmdKDBossAttackRes();
			res.type = 1;
			res.attackCdEnd = this.State.KundunCdEnd;
			res.createTime = this.State.InstanceEnterTime;
			this.Send((ushort)CmdKDBoss.CmdKDBoss_AttackRes, res);
		}

		/// <summary>
		/// The boss' fight over (the stand-in's clear line): the score it won (100), told in the fight, which the role then
		/// leaves.
		/// </summary>
		private void EndKundunFight()
		{
			if (this.State.InstanceEnded)
			{
				return;
			}
			this.State.InstanceEnded = true;
			this.State.KundunScore += 100;
			CmdKDBossAttackEndNtf end = new CmdKDBossAttackEndNtf();
			end.ret = 1;
			end.score = this.State.KundunScore;
			end.rank = 1;
			end.leftTime = 60;
			this.Send((ushort)CmdKDBoss.CmdKDBoss_AttackEndNtf, end);
		}

		/// <summary>The Kundun boss' time over (the stand-in's "kundun end" line): the role's rank, score and award (an item 1001).</summary>
		public void EndKundun()
		{
			if (this.State.KundunScore == 0)
			{
				return;
			}
			CmdKDBossEndNtf end = new CmdKDBossEndNtf();
			end.rank = 1;
			end.score = this.State.KundunScore;
			end.roles.Add(this.KundunRank());
			CmdKDBossAwardItem award = new CmdKDBossAwardItem();
			award.itemId = 1001;
			award.itemNum = 1;
			end.myAward.Add(award);
			this.State.KundunScore = 0;
			this.State.KundunSince = 0;
			this.State.KundunAward = true;
			this.Send((ushort)CmdKDBoss.CmdKDBoss_EndNtf, end);
		}

		/// <summary>The award of the Kundun boss' time taken, once.</summary>
		[Answers((int)CmdKDBoss.CmdKDBoss_TakeAwardReq)]
		private void TakeKundunAward()
		{
			if (!this.State.KundunAward || !this.GiveItem(1001, 1))
			{
				Console.WriteLine(this.tag + "    (no award to take)");
				return;
			}
			this.State.KundunAward = false;
			this.Send((ushort)CmdKDBoss.CmdKDBoss_TakeAwardRes, new CmdKDBossTakeAwardRes());
		}
	}
}
