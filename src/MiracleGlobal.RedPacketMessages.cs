/*
 * Applies server replies and notifications to client state and UI for guild manor battles,
 * cross-server hand-off, the hallow, achievements, the monster pokedex and collection cards, and
 * guild red packets. Each handler wraps msg.data in a MemoryStream and deserializes one
 * protobuf-net message type. It then writes the fields into shared singletons such as
 * MiracleAllienceData, MiracleHero's online role and MiracleMonsterAltasMessage. Finally it
 * refreshes whichever panel is open or publishes an event through MiracleEventCenter. For red
 * packets, RedPacketDataRes installs the packet and record lists, and the add, delete, state and
 * give-out handlers then change those same list objects in place.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using Net;
using Newtonsoft.Json;
using ProtoBuf;

public partial class MiracleGlobal : MonoBehaviour
{
	/// <summary>
	/// 公会统治战结束通知
	/// </summary>
	/// <param name="msg"></param>
	void AllenceManorEndNtf( NetMsg msg )
	{
		// The using block disposes the stream when the handler returns; the deserialized message
		// is a separate object, so the panel callback below can still read res.result after
		// disposal.
		using (MemoryStream memory = new MemoryStream(msg.data))
		{
			Proto.CmdGuildManorInstanceEndNtf res =  Serializer.Deserialize<Proto.CmdGuildManorInstanceEndNtf>( memory );
			GuildManorInstanceInfo info = InfoMgr<GuildManorInstanceInfo>.Instance.GetInfo(res.infoId);

			string[] keyMonName = new string[res.keyMons.Count];
			string[] keyMonOwner = new string[res.keyMons.Count];
			// This array always has two slots, filled below: index 0 is the score and index 1 is
			// the kill count, the order ShowMenu receives them in.
			string[] myScore = new string[2];
			int[] rewardId = new int[res.prizeItems.Count];
			int[] rewardCount = new int[res.prizeItems.Count];

			// Guild names arrive as byte data and are turned into text through ToolHelper before
			// display.
			string winerName = Singleton<ToolHelper>.Instance.ConvertByteToString(res.winnerGuildName);
			for( int i = 0; i < res.keyMons.Count; i++ )
			{
				// The monster's display name comes from its MonsterInfo nameLanID through the
				// language manager. keyMonName[i] and keyMonOwner[i] stay paired by index, so with
				// two key monsters, index 1 of both arrays describes the second one.
				keyMonName[i] = Singleton<MiracleLanguageManager>.Instance.GetText(
					InfoMgr<MonsterInfo>.Instance.GetInfo( res.keyMons[i].infoId ).nameLanID );
				keyMonOwner[i] = Singleton<ToolHelper>.Instance.ConvertByteToString(res.keyMons[i].guildName);
			}

			myScore[0] =  res.myScore.ToString();
			myScore[1] = res.myKillCount.ToString();

			// rewardId and rewardCount are parallel arrays: rewardId[i] is shown with quantity
			// rewardCount[i].
			for( int i = 0; i < res.prizeItems.Count; i++ )
			{
				rewardId[i]=   res.prizeItems[i].itemId;
				rewardCount[i] = res.prizeItems[i].num;
			}
			// ShowMenu runs in the callback once the panel control exists. Only result == 1 counts
			// as a win; any other value, such as 0 or 2, is passed as false.
			MiracleUIManager.Instance.ShowPanel<MiracleUIAllenceFightingResultControl>( MiracleEnumType.UIType.UIAllianceTerritoryResult,Vector3.zero,
				 result => {
				result.ShowMenu(res.result==1,winerName,keyMonName,keyMonOwner,myScore,rewardId,rewardCount);

				       } );
			// The manor time request is sent right after the result panel is requested, whether or
			// not the panel callback has run yet.
			Singleton<MiracleAllienceData>.Instance.SendAllenceManorTimeReq();
		}
	}
	void AllenceManorBattleInfoRes( NetMsg msg )
	{
		using (MemoryStream memory = new MemoryStream(msg.data))
		{
			Proto.CmdGuildManorBattleInfoRes res =  Serializer.Deserialize<Proto.CmdGuildManorBattleInfoRes>( memory );
			Singleton<MiracleAllienceData>.Instance.m_firstGuildName = res.firstGuildName;
			Singleton<MiracleAllienceData>.Instance.m_destroyCount = res.destroyCount;
			Singleton<MiracleAllienceData>.Instance.m_myKillCount = res.myKillCount;
			Singleton<MiracleAllienceData>.Instance.m_myScore = res.myScore;
			// All four battle fields are written before OpenManorBattle(true) is called, so
			// anything that call reads from them sees this response's values.
			Singleton<MiracleAllienceData>.Instance.OpenManorBattle( true );
		}
	}

	/// <summary>
	/// 小怪击杀数
	/// </summary>
	/// <param name="msg"></param>
	void AllenceManorKillCount( NetMsg msg )
	{
		using (MemoryStream memory = new MemoryStream(msg.data))
		{
			Proto.CmdGuildManorComKillCountNtf ntf =  Serializer.Deserialize<Proto.CmdGuildManorComKillCountNtf>( memory );
			// The count is stored even when no report UI exists, so the data singleton holds it
			// for later.
			Singleton<MiracleAllienceData>.Instance.m_ComKillCount = ntf.comKillCount;
			if (null !=  MiracleGameManager.Instance.GameUI.AllienceFightingReport)
				{
					// Zero hides the counter, and any other count shows it.
					if (ntf.comKillCount == 0)
						MiracleGameManager.Instance.GameUI.AllienceFightingReport.HidenKillCount(  );
					else
						MiracleGameManager.Instance.GameUI.AllienceFightingReport.ShowkillCount(ntf.comKillCount);
				}
		}
	}

	void AllenceManorBattleRealTimeRes( NetMsg msg )
	{
		using (MemoryStream memory = new MemoryStream(msg.data))
		{
			Proto.CmdGuildManorBattleRealTimeRes ntf =  Serializer.Deserialize<Proto.CmdGuildManorBattleRealTimeRes>( memory );
			DebugUtil.Log("myScore "+ntf.myScore.ToString());
			// If the map panel is active and a reference to it is held, it is updated in place.
			// Otherwise the panel is opened and its reference is stored, so the first message
			// opens the map and later ones take the update branch.
			if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIAllianceTerritoryMap) &&
			    null != Singleton<MiracleAllienceData>.Instance.allienceFightingMap )
			{
				Singleton<MiracleAllienceData>.Instance.allienceFightingMap.UpdateDataInfo(ntf.keyMons);
			}
			else
			{
				MiracleUIManager.Instance.ShowPanel<MiracleUIAllienceFightingMiniMap>(MiracleEnumType.UIType.UIAllianceTerritoryMap,Vector3.zero,
					map =>
				                                                                      {
								// The reference is stored before ShowMenu so that the next message
								// can find the map through allienceFightingMap.
								Singleton<MiracleAllienceData>.Instance.allienceFightingMap = map;
								map.ShowMenu(ntf.keyMons);
				});
			}
		}
	}

	/// <summary>
	/// 宣战是否成功的ntf
	/// </summary>
	/// <param name="msg"></param>
	void AllenceManorDeclareWarNoteNtf( NetMsg msg )
	{
		using (MemoryStream memory = new MemoryStream(msg.data))
		{
			Proto.CmdGuildManorDeclareWarNoteNtf ntf =  Serializer.Deserialize<Proto.CmdGuildManorDeclareWarNoteNtf>( memory );
			// Receiving this notice sets the tip flag to true; nothing in this file clears it.
			Singleton<MiracleAllienceData>.Instance.m_DeclearNoteTips = true;
		}
	}
	/// <summary>
	/// 请求城战时间返回
	/// </summary>
	/// <param name="msg"></param>
	void AllenceManorOpenTimeInfoRes( NetMsg msg )
	{
		using (MemoryStream memory = new MemoryStream(msg.data))
		{
			Proto.CmdGuildManorOpenTimeInfoRes res =  Serializer.Deserialize<Proto.CmdGuildManorOpenTimeInfoRes>( memory );
			Singleton<MiracleAllienceData>.Instance.ServerOpenDay =  res.serverOpenDay;
			Singleton<MiracleAllienceData>.Instance.ManorOpenDay = res.openDay;
			// Records the server time at which the open-day data was received, next to the two day
			// values.
			Singleton<MiracleAllienceData>.Instance.Manor_LastCheckTime = Singleton<MiracleTime>.Instance.CurServerTime;
			// ManorOpenUnlock is logged after ServerOpenDay and ManorOpenDay have been assigned,
			// so the log reflects this response.
			DebugUtil.Log(" openUnlock "+Singleton<MiracleAllienceData>.Instance.ManorOpenUnlock.ToString()+" openDay "
			              +res.openDay.ToString()+" serverOpenDay "+res.serverOpenDay.ToString());
		    // SplitWeek runs only when both the game UI and its event tips object exist; otherwise
		    // only the data is updated.
		    if (MiracleGameManager.Instance.GameUI!=null&& MiracleGameManager.Instance.GameUI.m_EventTips!=null)
		    {
				MiracleGameManager.Instance.GameUI.m_EventTips.SplitWeek();
		    }
		}

	}

	/// <summary>
	/// 所有公会有关信息
	/// </summary>
	/// <param name="msg"></param>
	void AllenceManorDetailInfoRes( NetMsg msg )
	{
		using (MemoryStream memory = new MemoryStream(msg.data))
		{
			Proto.CmdGuildManorDetailInfoRes res =  Serializer.Deserialize<Proto.CmdGuildManorDetailInfoRes>( memory );
			// Without an open activity control the whole response is dropped; none of it is
			// stored.
			if (null!= Singleton<MiracleAllienceData>.Instance.allienceActivity)
			{
				// declearGuild is a flat list with two entries per guild, name then power, while
				// guildId has one entry per guild. For two declaring guilds it holds [nameA,
				// powerA, nameB, powerB], so guild i's name is at 2i and its power at 2i+1.
				List < string > declearGuild = new List<string>();
				List<ulong> guildId = new List<ulong>();
				for (int i = 0; i < res.declareList.Count; i++)
				{
					declearGuild.Add(Singleton<ToolHelper>.Instance.ConvertByteToString(
						res.declareList[i].guildName));
					declearGuild.Add(res.declareList[i].power.ToString());
										guildId.Add(res.declareList[i].guildUid);
				}
				// infos has a fixed order: guild uid, guild name, rank, declare count, world rank,
				// at indices 0 to 4.
				List<string > infos = new List<string>();
				infos.Add(res.guildUid.ToString());
				infos.Add(Singleton<ToolHelper>.Instance.ConvertByteToString(res.guildName));
                infos.Add(res.myGuildRankNum.ToString());
                infos.Add(res.declareGuildCount.ToString());
                infos.Add(res.myGuildWorldRankNum.ToString());
				Singleton<MiracleAllienceData>.Instance.allienceActivity.fingtingControl.OpenDeclearWarObj(res.infoId,declearGuild,infos, guildId);
			}

		}
	}

	/// <summary>
	/// 跨服连接信息下发
	/// </summary>
	/// <param name="msg"></param>
	void ChaosClientAddrNtf(NetMsg msg)
	{
		using (MemoryStream ms = new MemoryStream(msg.data))
		{
			Proto.CmdChaosClientAddrNtf res = Serializer.Deserialize<Proto.CmdChaosClientAddrNtf>(ms);
			// The whole message is handed to the cross-server manager, which does the address
			// handling.
			Singleton<MiracleCrossServerManager>.Instance.ReceiveCmdChaosClientAddrNtf(res);
		}
	}

	/// <summary>
	/// 跨服游戏结束，返回绑定角色的原服。
	/// </summary>
	/// <param name="msg"></param>
	void ChaosClientReturnGSNtf(NetMsg msg)
	{
		using (MemoryStream ms = new MemoryStream(msg.data))
		{
			// The return-to-home-server message is passed unchanged to the cross-server manager.
			Proto.CmdChaosClientReturnGSNtf res = Serializer.Deserialize<Proto.CmdChaosClientReturnGSNtf>(ms);
			Singleton<MiracleCrossServerManager>.Instance.ReceiveCmdChaosClientReturnGSNtf(res);
		}
	}

	/// <summary>
	/// This notification sets the hallow level and exp only; unlike HolyVesselDataRes, it publishes
	/// no events and refreshes no UI.
	/// </summary>
	void HolyVesselDataNtf(NetMsg msg)
	{
		using(MemoryStream ms = new MemoryStream(msg.data))
		{
			Proto.CmdHolyVesselDataNtf ntf = Serializer.Deserialize<Proto.CmdHolyVesselDataNtf>(ms);
			Singleton<MiracleHero>.Instance.OnLineHeroRole.HallowLevel = ntf.level;
			Singleton<MiracleHero>.Instance.OnLineHeroRole.HallowExp = ntf.exp;
		}
	}

	void HolyVesselDataRes(NetMsg msg)
	{
		using(MemoryStream ms = new MemoryStream(msg.data))
		{
			Proto.CmdHolyVesselDataRes res = Serializer.Deserialize<Proto.CmdHolyVesselDataRes>(ms);
			if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HallowLevel == 0)
			{
				Singleton<MiracleHero>.Instance.OnLineHeroRole.HallowLevel = res.level;
				Singleton<MiracleHero>.Instance.OnLineHeroRole.HallowExp = res.exp;
			}
			else
			{
				Singleton<MiracleHero>.Instance.OnLineHeroRole.HallowLevel = res.level;
				Singleton<MiracleHero>.Instance.OnLineHeroRole.HallowExp = res.exp;
			}
			// The update event is published before the get event, after level and exp are already
			// assigned.
			MiracleEventCenter.Instance.Publish<MiracleHallowInfoUpdataEvt>(null, new MiracleHallowInfoUpdataEvt());
			MiracleEventCenter.Instance.Publish<MiracleHallowInfoGetEvt>(null, new MiracleHallowInfoGetEvt());

			//红点
			if (MiracleGameManager.Instance.GameUI!=null)
			{
				// Red-dot state is refreshed only when the game UI exists.
				MiracleGameManager.Instance.GameUI.UpdateHallowPointState();
			}
			// Marks that hallow data has been received at least once.
			ExpFlowManager.Instance.HasGetHawllow = true;
		}
	}

	void HolyVesselSwallowRes(NetMsg msg)
	{
		using(MemoryStream ms = new MemoryStream(msg.data))
		{
			Proto.CmdHolyVesselSwallowRes res = Serializer.Deserialize<Proto.CmdHolyVesselSwallowRes>(ms);
			// Level and exp are assigned before the events are published, so listeners read the
			// new values.
			Singleton<MiracleHero>.Instance.OnLineHeroRole.HallowLevel = res.level;
			Singleton<MiracleHero>.Instance.OnLineHeroRole.HallowExp = res.exp;
			MiracleEventCenter.Instance.Publish<MiracleHallowInfoUpdataEvt>(null, new MiracleHallowInfoUpdataEvt());
			// The success event follows the general update event.
			MiracleEventCenter.Instance.Publish<MiracleHallowSucEvt>(null, new MiracleHallowSucEvt());
			//红点
			if (MiracleGameManager.Instance.GameUI != null)
			{
				MiracleGameManager.Instance.GameUI.UpdateHallowPointState();
			}
		}
	}

	void AchievementDataInfoNtf(NetMsg msg)
	{
		using (MemoryStream ms = new MemoryStream(msg.data))
		{
			Proto.CmdAchievementDataInfoNtf res = Serializer.Deserialize<Proto.CmdAchievementDataInfoNtf>(ms);
			// The completed-achievement id is replaced outright by the server value.
			Singleton<MiracleHero>.Instance.OnLineHeroRole.AchieventmentCompleteID = res.complete_id;
            // Each unit is an upsert keyed by type: an existing key is overwritten and a new one
            // is added. Keys missing from the message keep their old values. Type and value are
            // cast to int.
            foreach (Proto.AchieventmentUnit item in res.data)
            {
				if (Singleton<MiracleHero>.Instance.OnLineHeroRole.AchieventmentUnitDic.ContainsKey((int)item.type))
                {
					Singleton<MiracleHero>.Instance.OnLineHeroRole.AchieventmentUnitDic[(int)item.type] = (int)item.value;
                }
                else
                {
					Singleton<MiracleHero>.Instance.OnLineHeroRole.AchieventmentUnitDic.Add((int)item.type, (int)item.value);
                }
            }
            // Points are merged the same way, keyed by achievement point id.
            foreach (Proto.AchiventmentPoint item in res.point)
            {
				if (Singleton<MiracleHero>.Instance.OnLineHeroRole.AchiventmentPointDic.ContainsKey((int)item.id))
				{
					Singleton<MiracleHero>.Instance.OnLineHeroRole.AchiventmentPointDic[(int)item.id] = (int)item.point;
				}
				else
				{
					Singleton<MiracleHero>.Instance.OnLineHeroRole.AchiventmentPointDic.Add((int)item.id, (int)item.point);
				}
            }
			// Tips are refreshed only when the player info panel currently exists.
			MiracleUIPlayerInfo UIPlayerInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo);
			if (UIPlayerInfo != null)
			{
				MiracleUIRoleDataInfo _RoleData = UIPlayerInfo.m_RoleData;
				_RoleData.SetAchTips();
			}
			// The event is published whether or not the panel was open.
			MiracleEventCenter.Instance.Publish<MiracleAchRewardGetEvt>(null,new MiracleAchRewardGetEvt());
		}
	}

	void AchieventProcessNtf(NetMsg msg)
	{
		using (MemoryStream ms = new MemoryStream(msg.data))
		{
			Proto.CmdAchieventProcessNtf res = Serializer.Deserialize<Proto.CmdAchieventProcessNtf>(ms);
			// Progress units are merged into the same dictionary that AchievementDataInfoNtf
			// fills, overwriting by type.
			foreach (Proto.AchieventProcessUnit item in res.unit)
			{
				if (Singleton<MiracleHero>.Instance.OnLineHeroRole.AchieventmentUnitDic.ContainsKey((int)item.type))
				{
					Singleton<MiracleHero>.Instance.OnLineHeroRole.AchieventmentUnitDic[(int)item.type] = (int)item.value;
				}
				else
				{
					Singleton<MiracleHero>.Instance.OnLineHeroRole.AchieventmentUnitDic.Add((int)item.type, (int)item.value);
				}
				// A nonzero reach is an AchievementInfo id just completed; it is queued in
				// showAchList and its popup is opened. Zero means nothing was reached.
				if (item.reach != 0)
				{
					AchievementInfo achievementInfo = InfoMgr<AchievementInfo>.Instance.GetInfo((int)item.reach);
					Singleton<MiracleData>.Instance.showAchList.Add(achievementInfo);
					MiracleUIManager.Instance.OpenShowUINeuAch(achievementInfo);
				}
				// The panel refresh and event publish sit inside the loop, so a message with three
				// units refreshes and publishes three times.
				MiracleUIPlayerInfo UIPlayerInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo);
				if (UIPlayerInfo != null)
				{
					MiracleUIRoleDataInfo _RoleData = UIPlayerInfo.m_RoleData;
					_RoleData.SetAchTips();
				}
				MiracleEventCenter.Instance.Publish<MiracleAchRewardGetEvt>(null, new MiracleAchRewardGetEvt());
			}
		}
	}

	void MonsterPokedexDataInfoNtf(NetMsg msg)
	{
		using (MemoryStream ms = new MemoryStream(msg.data))
		{
			Proto.CmdMonsterPokedexDataInfoNtf res = Serializer.Deserialize<Proto.CmdMonsterPokedexDataInfoNtf>(ms);

			// Monster card data, map data and collection card data are updated in that order
			// before a single refresh event.
			Singleton<MiracleMonsterAltasMessage>.Instance.UpdateMonsterMapInfoList(res.monsterata);
			Singleton<MiracleMonsterAltasMessage>.Instance.UpdateMapDataInfoList(res.mapdata);
			Singleton<MiracleMonsterAltasMessage>.Instance.UpdateCollectionCardInfo(res.collectioncard);

			MiracleEventCenter.Instance.Publish<MiracleRefreshMonsterAltasEvt>(null, new MiracleRefreshMonsterAltasEvt());
		}
	}

	void MonsterPokedexLevelUpRes(NetMsg msg)
	{
		using (MemoryStream ms = new MemoryStream(msg.data))
		{
			Proto.CmdMonsterPokedexLevelUpRes res = Serializer.Deserialize<Proto.CmdMonsterPokedexLevelUpRes>(ms);

			// UpdateMonsterMapInfo returns the map id of the upgraded card, which is then used to
			// refresh that map's data.
			int mapId = Singleton<MiracleMonsterAltasMessage>.Instance.UpdateMonsterMapInfo(res.monstercardId, res.killnum, res.level);
			Singleton<MiracleMonsterAltasMessage>.Instance.UpdateMapDataInfo(mapId);
			// Refresh type 1 is sent when the new level is 1 and type 2 for any other level, e.g.
			// level 3 gives 2.
			MiracleEventCenter.Instance.Publish<MiracleRefreshMonsterAltasEvt>(null, new MiracleRefreshMonsterAltasEvt()
			{
				m_CardRefreshType = (res.level == 1) ? 1 : 2
			});
			// The argument 1 selects the monster card red point.
			MiracleGameManager.Instance.GameUI.UpdateMonsterAltasPointState(1);        //怪物卡片有可升的级，显示红点
		}
	}

	void MonsterPokedexSoulExchangeRes(NetMsg msg)
	{
		using (MemoryStream ms = new MemoryStream(msg.data))
		{
			Proto.CmdMonsterPokedexSoulExchangeRes res = Serializer.Deserialize<Proto.CmdMonsterPokedexSoulExchangeRes>(ms);
		}
	}

	void MonsterPokedexKillNumNtf(NetMsg msg)
	{
		using (MemoryStream ms = new MemoryStream(msg.data))
		{
			Proto.CmdMonsterPokedexKillNumNtf res = Serializer.Deserialize<Proto.CmdMonsterPokedexKillNumNtf>(ms);
			// Only a non-null message updates the kill count and publishes the refresh.
			if (res != null)
			{
				Singleton<MiracleMonsterAltasMessage>.Instance.UpdateCardKillNum(res.monstercardId, res.killnum);
				MiracleEventCenter.Instance.Publish<MiracleRefreshMonsterAltasEvt>(null, new MiracleRefreshMonsterAltasEvt());

				// The red point is updated only when both the game manager and its UI exist.
				if (MiracleGameManager.Instance != null && MiracleGameManager.Instance.GameUI != null)
				{
					MiracleGameManager.Instance.GameUI.UpdateMonsterAltasPointState(1);        //怪物卡片有可升的级，显示红点
				}
			}
		}
	}

	void CollectionCardLevelUpRes(NetMsg msg)
	{
		using (MemoryStream ms = new MemoryStream(msg.data))
		{
			Proto.CmdCollectionCardLevelUpRes res = Serializer.Deserialize<Proto.CmdCollectionCardLevelUpRes>(ms);

			// The new card id is cast to int before the update, which receives both the old and
			// new ids.
			Singleton<MiracleMonsterAltasMessage>.Instance.UpdateCollectionCardLevelUp(res.OldCollectioncardId, (int)res.CollectioncardId);
			MiracleEventCenter.Instance.Publish<MiracleRefreshCollectionCardEvt>(null, new MiracleRefreshCollectionCardEvt()
			{
				m_CardRefreshType = (res.CollectioncardId == res.OldCollectioncardId) ? 1 : 2
			});
			// Argument 3 selects the collection card red point, unlike the 1 used for monster
			// cards.
			MiracleGameManager.Instance.GameUI.UpdateMonsterAltasPointState(3);      
		}
	}

	//7702 数据请求返回
	void RedPacketDataRes(NetMsg msg)
	{
		using (MemoryStream ms = new MemoryStream(msg.data))
		{
			Proto.CmdRedPacketDataRes res = Serializer.Deserialize<Proto.CmdRedPacketDataRes>(ms);
			DebugUtil.Log("7702 数据请求返回 " + res.redPackets.Count + " = " + res.records.Count);
			// The message's own list objects are assigned, so later notifications change these
			// same lists.
			Singleton<MiracleAllienceData>.Instance.RedPacketList = res.redPackets;
			Singleton<MiracleAllienceData>.Instance.RedPacketRecordList = res.records;

			//按time降序
			Singleton<MiracleAllienceData>.Instance.RedPacketRecordList.Sort(
			   delegate(Proto.RedPacketRecord a, Proto.RedPacketRecord b)
			   {
				   // Comparing b to a gives descending time: records with times 5 and 9 end up as
				   // 9 first, then 5.
				   return b.time.CompareTo(a.time);
			   }
			);

			// The refresh runs only when the info panel is enabled and a member control is held.
			if (MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UINewAlliance_Info) && null !=
				Singleton<MiracleAllienceData>.Instance.allienceMember)        //查看红包
			{
				Singleton<MiracleAllienceData>.Instance.allienceMember.OpenAllienceRedPacketInfo();
			}
		}
	}

	//7704 红包添加通知
	void RedPacketListAddNtf(NetMsg msg)
	{
		using (MemoryStream ms = new MemoryStream(msg.data))
		{
			Proto.CmdRedPacketListAddNtf res = Serializer.Deserialize<Proto.CmdRedPacketListAddNtf>(ms);
			DebugUtil.Log("7704 红包添加通知 " + res.packet.infoId);
			// The new packet is appended at the end of the list.
			Singleton<MiracleAllienceData>.Instance.RedPacketList.Add(res.packet);

			if (MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UINewAlliance_Member) && null !=
					Singleton<MiracleAllienceData>.Instance.allienceMember)        //查看红包
			{
				// The member item list is rebuilt only while the member panel is enabled.
				Singleton<MiracleAllienceData>.Instance.allienceMember.SubInitRedPacketItemList(true);
			}
		}
	}

	//7705 红包删除通知
	void RedPacketListDelNtf(NetMsg msg)
	{
		using (MemoryStream ms = new MemoryStream(msg.data))
		{
			Proto.CmdRedPacketListDelNtf res = Serializer.Deserialize<Proto.CmdRedPacketListDelNtf>(ms);
			DebugUtil.Log("7705 红包删除通知 " + res.uid);
			// Every packet and every record with this uid is removed; if none match, both lists
			// stay unchanged.
			Singleton<MiracleAllienceData>.Instance.RedPacketList.RemoveAll((Proto.SmpRedPacket del) =>
			{
				return del.uid == res.uid;
			});
			Singleton<MiracleAllienceData>.Instance.RedPacketRecordList.RemoveAll((Proto.RedPacketRecord del) =>
			{
				return del.uid == res.uid;
			});
			if (MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UINewAlliance_Member) && null !=
					Singleton<MiracleAllienceData>.Instance.allienceMember)        //查看红包
			{
				// The removed uid is passed so the member panel can update its item list.
				Singleton<MiracleAllienceData>.Instance.allienceMember.SubInitRedPacketItemList(res.uid);
			}
		}
	}

	//7706 红包记录添加通知
	void RedPacketRecordAddNtf(NetMsg msg)
	{
		using (MemoryStream ms = new MemoryStream(msg.data))
		{
			Proto.CmdRedPacketRecordAddNtf res = Serializer.Deserialize<Proto.CmdRedPacketRecordAddNtf>(ms);
			DebugUtil.Log("7706 红包记录添加通知 " + res.record.uid);
			// The record is added, then the list is sorted newest first, then trimmed, so the trim
			// removes the oldest record.
			Singleton<MiracleAllienceData>.Instance.RedPacketRecordList.Add(res.record);

			//按time降序
			Singleton<MiracleAllienceData>.Instance.RedPacketRecordList.Sort(
				delegate(Proto.RedPacketRecord a, Proto.RedPacketRecord b)
				{
					return b.time.CompareTo(a.time);
				}
			);

			//超出记录上限移除最后一项
			if (Singleton<MiracleAllienceData>.Instance.RedPacketRecordMaxCount == 0)
			{
				Singleton<MiracleAllienceData>.Instance.RedPacketRecordMaxCount = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(409).constdata);
			}
			// At most one record is removed per call. With a maximum of 50 and 51 records after
			// the add, the oldest is dropped and 50 remain.
			if (Singleton<MiracleAllienceData>.Instance.RedPacketRecordList.Count > Singleton<MiracleAllienceData>.Instance.RedPacketRecordMaxCount)
			{
				DebugUtil.Log("record is full remove the last");
				Singleton<MiracleAllienceData>.Instance.RedPacketRecordList.Remove(
					Singleton<MiracleAllienceData>.Instance.RedPacketRecordList[
						Singleton<MiracleAllienceData>.Instance.RedPacketRecordList.Count - 1]);
			}

			if (MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UINewAlliance_Member) && null !=
					Singleton<MiracleAllienceData>.Instance.allienceMember)        //查看红包
			{
				// The record list panel is refreshed only while the member panel is enabled.
				Singleton<MiracleAllienceData>.Instance.allienceMember.SubInitRedPacketRecordList(true);
			}
		}
	}

	//7707 红包状态更新通知
	void RedPacketStateUpdateNtf(NetMsg msg)
	{
		using (MemoryStream ms = new MemoryStream(msg.data))
		{
			Proto.CmdRedPacketStateUpdateNtf res = Serializer.Deserialize<Proto.CmdRedPacketStateUpdateNtf>(ms);
			DebugUtil.Log("7707 红包状态更新通知 " + res.state);
			// Only the first packet with a matching uid gets the new state.
			Singleton<MiracleAllienceData>.Instance.RedPacketList.Find((Proto.SmpRedPacket del) =>
			{
				return del.uid == res.uid;
			}).state = res.state;
		}
	}

	//7709 红包数量通知 
	void RedPacketCountNtf(NetMsg msg)
	{
		using (MemoryStream ms = new MemoryStream(msg.data))
		{
			Proto.CmdRedPacketCountNtf res = Serializer.Deserialize<Proto.CmdRedPacketCountNtf>(ms);
			// Both counts are stored as received, including zero.
			Singleton<MiracleAllienceData>.Instance.RedPacket_NotGiveOutCount = res.notGiveOutCount;
			Singleton<MiracleAllienceData>.Instance.RedPacket_NotOpenCount = res.notOpenCount;
			// The tip flag is set to true only when either count is positive; this handler never
			// sets it back to false.
			if (res.notGiveOutCount > 0 || res.notOpenCount > 0)
			{
				Singleton<MiracleAllienceData>.Instance.IsHaveRedPacketTips = true;
			}

			// The member panel is checked first; the info panel is refreshed only when the member
			// panel is not enabled.
			if (MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UINewAlliance_Member) && null !=
					Singleton<MiracleAllienceData>.Instance.allienceMember)        //查看红包
			{
				Singleton<MiracleAllienceData>.Instance.allienceMember.UpdateApplyTips();
			}
			else if (MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UINewAlliance_Info) && null !=
					Singleton<MiracleAllienceData>.Instance.allienceInfo)        //查看红包
			{
				Singleton<MiracleAllienceData>.Instance.allienceInfo.UpdateShowHaveMemberTips();
			}
			// The event is published with a null payload after any panel refresh.
			MiracleEventCenter.Instance.Publish<MiracleAllenceGetGift>(null, null);
		}
	}

	//7713 红包发放通知 公会红包提示
	void RedPacketGiveOutNtf(NetMsg msg)
	{
		using (MemoryStream ms = new MemoryStream(msg.data))
		{
			Proto.CmdRedPacketGiveOutNtf res = Serializer.Deserialize<Proto.CmdRedPacketGiveOutNtf>(ms);
			DebugUtil.Log("7713 红包发放通知 界面上显示来红包了 " + res.uid + " myOpenCount " + res.myOpenCount);
			// The uid and open count are stored before the map tips are shown, so they are
			// available to the map UI.
			Singleton<MiracleAllienceData>.Instance.RedPacket_Uid = res.uid;
			Singleton<MiracleAllienceData>.Instance.RedPacket_OpenTimes = res.myOpenCount;
			// Each level of the chain is null-checked, so tips appear only when the map UI exists.
			if (null != MiracleGameManager.Instance &&
				null != MiracleGameManager.Instance.GameUI &&
				null != MiracleGameManager.Instance.GameUI.m_UIMap)
			{
				MiracleGameManager.Instance.GameUI.m_UIMap.ShowRedPacketTips();
			}
		}
	}

	//7712 红包发放返回
	void RedPacketGiveOutRes(NetMsg msg)
	{
		using (MemoryStream ms = new MemoryStream(msg.data))
		{
			Proto.CmdRedPacketGiveOutRes res = Serializer.Deserialize<Proto.CmdRedPacketGiveOutRes>(ms);
			DebugUtil.Log("7712 红包发放返回 " + res.uid + " state " + res.state);
			// The state is written onto the first packet in RedPacketList whose uid matches.
			Singleton<MiracleAllienceData>.Instance.RedPacketList.Find((Proto.SmpRedPacket del) =>
			{
				return del.uid == res.uid;
			}).state = res.state;
			if (MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UINewAlliance_Member) && null !=
					Singleton<MiracleAllienceData>.Instance.allienceMember)        //查看红包
			{
				// The same packet is looked up again and passed as an object, not a uid, to
				// refresh its list item.
				Singleton<MiracleAllienceData>.Instance.allienceMember.SubInitRedPacketItemList(
						Singleton<MiracleAllienceData>.Instance.RedPacketList.Find((Proto.SmpRedPacket del) =>
				{
					return del.uid == res.uid;
				}));
			}

			// The tip text with language id 6368 is shown whether or not the member panel is open.
			MiracleUIManager.Instance.OpenErrorTips( Singleton<MiracleLanguageManager>.Instance.GetText(6368), true, false);
		}

	}

	//7715 红包查看返回
	void RedPacketLookUpRes(NetMsg msg)
	{
		using (MemoryStream ms = new MemoryStream(msg.data))
		{
			Proto.CmdRedPacketLookUpRes res = Serializer.Deserialize<Proto.CmdRedPacketLookUpRes>(ms);
			DebugUtil.Log("7715 红包查看返回 opened " + res.opened + " myOpenCount " + res.packet.myOpenCount);
			// The open count comes from the returned packet, replacing any value set by
			// RedPacketGiveOutNtf.
			Singleton<MiracleAllienceData>.Instance.RedPacket_OpenTimes = res.packet.myOpenCount;
			// The uid is added to the viewed list each time a look-up reply arrives.
			Singleton<MiracleAllienceData>.Instance.RedPacketHaveCheckList.Add(res.packet.uid);
			if (MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UINewAlliance_Member) && null !=
					Singleton<MiracleAllienceData>.Instance.allienceMember)        //查看红包
			{
				// The packet is shown with its opened flag first, then the record item for the
				// same uid is updated.
				Singleton<MiracleAllienceData>.Instance.allienceMember.redPacketControl.ShowRedPacket(res.packet, res.opened);
				Singleton<MiracleAllienceData>.Instance.allienceMember.UpdateRedPacketRecordItem(res.packet.uid);
			}
		}
	}
}
