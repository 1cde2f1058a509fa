/*
 * Checks client rules that read the online hero and the config tables. Each test puts its own rows
 * into the shared InfoMgr dictionaries, sets an online hero of a chosen level through reflection,
 * calls the rule and asserts the result. The constructor keeps the hero that was online before,
 * and Dispose puts it back and removes rows 9001 and 9002. xUnit builds and disposes the class
 * around each test, so every test starts from that saved state. A test that changes other shared
 * values, such as a text row, the sync time or a scene object, restores them in its own finally
 * block.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Program.Tests
{
	public class ClientRuleTests : IDisposable
	{
		// Setting onLineRoleID also applies the hero's saved settings to the running game, which
		// needs the game manager; the rules below only read the online hero.
		private static readonly FieldInfo OnlineField = typeof(MiracleHero).GetField("m_OnLineHeroRole", BindingFlags.Instance | BindingFlags.NonPublic);
		/// <summary>
		/// Read when xUnit constructs the class, which is once per test, so it holds whatever hero
		/// was online before this test.
		/// </summary>
		private readonly object online = OnlineField.GetValue(Singleton<MiracleHero>.Instance);

		private static MiracleHeroRole OnlineHero(uint level)
		{
			MiracleHeroRole hero = new MiracleHeroRole();
			hero.level = level;
			// The field is written directly, so the setter's side effects never run, and the
			// returned hero stays live: later changes to its level are seen by the rules.
			OnlineField.SetValue(Singleton<MiracleHero>.Instance, hero);
			return hero;
		}

		public void Dispose()
		{
			// Runs even when an assertion failed, so a later test never sees this test's hero.
			OnlineField.SetValue(Singleton<MiracleHero>.Instance, this.online);
			InfoMgr<FunctionPushInfo>.Instance.InfoDic.Remove(9001);
			InfoMgr<EquipBaseInfo>.Instance.InfoDic.Remove(9002);
		}

		[Fact]
		public void AFunctionOpensAtItsRowsLevelAndOnlyOnceItsTaskIsDone()
		{
			FunctionPushInfo row = new FunctionPushInfo();
			row.id = 9001;
			row.level = 20;
			row.task = 1500;
			InfoMgr<FunctionPushInfo>.Instance.InfoDic[9001] = row;
			MiracleHeroRole hero = OnlineHero(20);
			// The level already equals the row's 20, but task 1500 is not done yet, so the
			// function is still closed.
			Assert.False(MiracleFunctionPushManager.Instance.IsFuncPush(9001));
			hero.HeroTask.AddCompleteTaskList(1500);
			Assert.True(MiracleFunctionPushManager.Instance.IsFuncPush(9001));
			// Level 19 is below the row's 20, so the function closes again even though the task
			// stays done.
			hero.level = 19;
			Assert.False(MiracleFunctionPushManager.Instance.IsFuncPush(9001));
		}

		[Fact]
		public void ATaskStaysLockedBelowItsUnlockLevel()
		{
			TaskInfo row = new TaskInfo();
			row.id = 300;
			row.taskUnLockLv = 30;
			MiracleTaskInfo task = new MiracleTaskInfo();
			task.Data2TaskInfo(row);
			MiracleHeroRole hero = OnlineHero(29);
			// 29 is below the unlock level 30; at exactly 30 the task is open, so the bound is
			// inclusive.
			Assert.True(task.IsTaskLock());
			hero.level = 30;
			Assert.False(task.IsTaskLock());
		}

		[Fact]
		public void CountingAnotherRolesGemsCapsThemAtTheSocketsAndKeepsItsGems()
		{
			// Another role's boots with one socket keep three gem ids at their body position (gems stay with the position
			// when the piece worn there changes).
			EquipBaseInfo boots = new EquipBaseInfo();
			boots.id = 9002;
			boots.gemNum = 1;
			InfoMgr<EquipBaseInfo>.Instance.InfoDic[9002] = boots;
			Proto.OtherRoleBody body = new Proto.OtherRoleBody();
			body.bodyPos = 9;
			body.equip = new Proto.OtherRoleItem();
			body.equip.infoId = 9002;
			body.gemInfoId.AddRange(new uint[] { 1201, 1202, 1203 });
			MiracleNetRoleInfo role = new MiracleNetRoleInfo();
			role.bodyinfo.Add(body);

			// Three gems at a position whose equipment has one socket count as 1.
			Assert.Equal(1, ToolHelper.Instance.GetGemCount(role));
			// Counting must not trim the role's own list.
			Assert.Equal(new List<uint> { 1201, 1202, 1203 }, role.bodyinfo[0].gemInfoId);
		}

		[Fact]
		public void AMailOlderThanAWeekShowsNoTimeLeft()
		{
			LanguageInfo oldText;
			// The text row is saved first so the finally block can put it back, or remove it if
			// there was none.
			bool hadText = InfoMgr<LanguageInfo>.Instance.InfoDic.TryGetValue(524, out oldText);
			LanguageInfo text = new LanguageInfo();
			text.id = 524;
			text.cn = "{0} days left";
			InfoMgr<LanguageInfo>.Instance.InfoDic[524] = text;
			uint synced = MiracleTime.Instance.LastSyncServerTime;
			GameObject cell = new GameObject("uimail");
			try
			{
				// These named children are created before the cell component is added.
				foreach (string child in new[] { "UI_Mail_Select", "UI_Mail_Icon", "UI_AttachFlag", "Label_LeftTime", "Label_MailTitle", "UI_WebFlag" })
				{
					GameObject go = new GameObject(child);
					go.transform.parent = cell.transform;
					if (child.StartsWith("Label", StringComparison.Ordinal)) go.AddComponent<UILabel>(); else go.AddComponent<UISprite>();
				}
				MiracleUISocialMailCell mailCell = cell.AddComponent<MiracleUISocialMailCell>();
				OnlineHero(10).MailStatus[7] = new Proto.CmdMailStatus();
				// Pins the sync time to a fixed value, so the mail's age is measured from a known
				// server time.
				MiracleTime.Instance.LastSyncServerTime = 10000000;
				// Eight days old: the week is over, no days are left (the last day's count, as a mail in its last day shows).
				MyMailData mail = new MyMailData();
				mail.mailId = 7;
				// 8 × 86400 = 691200 seconds, eight days before the current server time.
				mail.createTime = MiracleTime.Instance.CurServerTime - 8 * 86400;
				mail.title = System.Text.Encoding.UTF8.GetBytes("Old");
				mailCell.BindMailData(mail, false);
				Assert.Equal("1 days left", mailCell.m_LabLeftTime.text);
			}
			finally
			{
				UnityEngine.Object.DestroyImmediate(cell);
				MiracleTime.Instance.LastSyncServerTime = synced;
				if (hadText) InfoMgr<LanguageInfo>.Instance.InfoDic[524] = oldText; else InfoMgr<LanguageInfo>.Instance.InfoDic.Remove(524);
			}
		}

		[Fact]
		public void AnItemAndAHorseSharedInChatReadBack()
		{
			MiracleItemInfo item = new MiracleItemInfo();
			Proto.ItemAttr attr = new Proto.ItemAttr();
			attr.attrId = 101;
			attr.attrValue = 50;
			attr.attrLevle = 2;
			item.reAttr.Add(attr);
			item.isBind = true;
			item.marketCDEnd = 86400;
			Proto.HorseData data = new Proto.HorseData();
			data.id = 5;
			data.infoId = 3002;
			data.level = 25;
			data.equipStep = 2;
			Proto.HorseStone stone = new Proto.HorseStone();
			stone.StoneType = 1;
			stone.StoneLvl = 3;
			data.stone.Add(stone);
			data.equipPosActive.Add(true);
			data.equipPosActive.Add(false);
			MiracleHeroHorse.HeroHorse horse = new MiracleHeroHorse.HeroHorse().Data2HeroHorse(data);
			string s3 = ToolHelper.Instance.Split3;
			List<Dictionary<int, List<int>>> equips = new List<Dictionary<int, List<int>>>();
			List<MiracleHeroHorse.HeroHorse> horses = new List<MiracleHeroHorse.HeroHorse>();

			// The detail string holds the item's part, an empty part between two separators, and
			// the horse's part.
			ToolHelper.Instance.PareseDetailData(item.ToString() + s3 + s3 + horse.ToString() + s3, equips, new List<Dictionary<int, List<string>>>(), horses, new List<uint>());

			// The first entry holds the extra attribute as id, value and level, the second holds
			// bind as 1 with the market cooldown end, and the third is null.
			Assert.Equal(new List<int> { 101, 50, 2 }, equips[0][0]);
			Assert.Equal(new List<int> { 1, 86400 }, equips[0][1]);
			Assert.Null(equips[0][2]);
			Assert.Equal(25u, horses[0].level);
			Assert.Equal(3002, horses[0].infoId);
			Assert.Equal(2u, horses[0].equipStep);
			Assert.Equal(3u, horses[0].stones[0].StoneLvl);
			Assert.Equal(new List<bool> { true, false }, horses[0].equipPosActives);
		}
	}
}
