// Stand-in of the game's world and game servers: the bounty and branch tasks, and the settings the server keeps.
using System.Collections.Generic;
using Proto;

namespace GameServer
{
	public partial class Session
	{
		/// <summary>The settings' push page saved: the event reminders kept on, sent back as they are.</summary>
		[Answers((int)Setting.ProtoDef.SettingMsgPushSaveRes - 1)]
		private void SaveMsgPush(CmdSettingMsgPushSaveReq req)
		{
			this.State.MsgPush.Clear();
			CmdSettingMsgPushSaveRes res = new CmdSettingMsgPushSaveRes();
			foreach (SettingMsgPush push in req.msgPush)
			{
				this.State.MsgPush.Add(push.id);
				res.msgPush.Add(push);
			}
			this.Send((ushort)Setting.ProtoDef.SettingMsgPushSaveRes, res);
		}

		/// <summary>At world entry: the settings the server keeps, the event reminders and the hang page's offline switches.</summary>
		[AtWorldEntry]
		private void SendSettings()
		{
			CmdSettingDataNtf ntf = new CmdSettingDataNtf();
			foreach (int id in this.State.MsgPush)
			{
				SettingMsgPush push = new SettingMsgPush();
				push.id = id;
				ntf.msgPush.Add(push);
			}
			ntf.offExp = new SettingOffExp();
			ntf.offExp.recvMsgFlag = this.State.RecvMsg;
			ntf.offExp.noDisturbFlag = this.State.NoDisturb;
			this.Send((ushort)Setting.ProtoDef.SettingDataNtf, ntf);
		}

		/// <summary>A task of the role as the client keeps it: a talk (taskType 12) is done as soon as it is held.</summary>
		private static OneTask HeldTask(TaskInfo info, bool held)
		{
			OneTask one = new OneTask();
			one.infoId = info.id;
			one.total_process = info.totalProcess;
			one.process = held && info.taskType == (int)MiracleEnumType.TaskType.Talking ? info.totalProcess : 0;
			return one;
		}

		/// <summary>The bounties offered (the first five of class 2 dealt once) and the branch task the role holds (its first of class 3).</summary>
		private void DealSideTasks()
		{
			Dictionary<int, TaskInfo> tasks = this.world.Table<TaskInfo>();
			if (this.State.Bounties.Count == 0)
			{
				foreach (TaskInfo info in tasks.Values)
				{
					if (info.taskClass == (int)MiracleEnumType.TaskClassEnum.Bounty && this.State.Bounties.Count < 5)
					{
						this.State.Bounties.Add(info.id);
					}
				}
			}
			if (this.State.BranchTask == 0)
			{
				this.State.BranchTask = -1;
				foreach (TaskInfo info in tasks.Values)
				{
					if (info.taskClass == (int)MiracleEnumType.TaskClassEnum.BranchTask && info.preTask == 0)
					{
						this.State.BranchTask = info.id;
						break;
					}
				}
			}
		}

		/// <summary>The role's tasks (1320) get its bounties (the accepted one, the day's count) and its branch task.</summary>
		private void AddSideTasks(RoleTasks tasks)
		{
			this.DealSideTasks();
			Dictionary<int, TaskInfo> infos = this.world.Table<TaskInfo>();
			foreach (int id in this.State.Bounties)
			{
				OneTask bounty = HeldTask(infos[id], id == this.State.BountyAccepted);
				bounty.is_finished = this.State.BountiesDone.Contains(id);
				tasks.rewardTasks.Add(bounty);
			}
			tasks.activeRewardTaskId = this.State.BountyAccepted;
			tasks.rewardDayTime = World.Now();
			tasks.rewardDayTimes = (uint)this.State.BountiesOfDay;
			TaskInfo branch;
			if (infos.TryGetValue(this.State.BranchTask, out branch))
			{
				tasks.normalTasks.Add(HeldTask(branch, true));
			}
		}

		/// <summary>A refresh of the bounties (1324) carries the offer as it is and the accepted one.</summary>
		private void OfferBounties(CmdTaskRefreshRewardTasksNtf ntf)
		{
			RoleTasks tasks = new RoleTasks();
			this.AddSideTasks(tasks);
			ntf.rewardTasks.AddRange(tasks.rewardTasks);
			ntf.accepted_reward_task_id = this.State.BountyAccepted;
		}

		/// <summary>A bounty accepted on the task window's Bounty page: one of those offered and not done, while none is accepted (1322).</summary>
		[Answers((int)CmdTask.CmdTask_AcceptTaskReq)]
		private void AcceptTask(AcceptTaskReq req)
		{
			TaskInfo info;
			if (this.State.BountyAccepted != 0 || !this.State.Bounties.Contains(req.infoId) || this.State.BountiesDone.Contains(req.infoId) || !this.world.Table<TaskInfo>().TryGetValue(req.infoId, out info))
			{
				this.Refuse((int)CmdTask.CmdTask_AcceptTaskReq);
				return;
			}
			this.State.BountyAccepted = info.id;
			NewTaskAcceptNtf accept = new NewTaskAcceptNtf();
			accept.all_tasks.Add(HeldTask(info, true));
			this.Send((ushort)CmdTask.CmdTask_AcceptNewTasksNtf, accept);
		}

		/// <summary>The task's exp, its coin and the items of the role's class; the task is finished.</summary>
		private void GiveTaskAward(TaskInfo task)
		{
			if (task.expAward > 0)
			{
				this.State.Exp += task.expAward;
				this.SendExp();
			}
			this.ChangeMoney((int)CurrencyType.CurrencyType_Coin, task.coinAward);
			int[] items = this.Role.occupation <= 3 ? task.swordmanAward : this.Role.occupation <= 6 ? task.archerAward : task.wizardAward;
			int[] counts = this.Role.occupation <= 3 ? task.swordmanAwardCount : this.Role.occupation <= 6 ? task.archerAwardCount : task.wizardAwardCount;
			for (int i = 0; i < items.Length; i++)
			{
				if (items[i] > 0)
				{
					this.GiveItem(items[i], (uint)counts[i]);
				}
			}
			this.State.FinishedTasks.Add(task.id);
		}

		/// <summary>
		/// A bounty or branch task handed in (true; false: not one of them): the accepted bounty, or the branch task held, gives
		/// its award and is finished (1313); a bounty is done (its mark on the offer) and counts for the day (1327), a branch task's next is
		/// taken (1322).
		/// </summary>
		private bool CommitSideTask(CommitTaskReq req)
		{
			TaskInfo task;
			if (req.infoId != this.State.BountyAccepted && req.infoId != this.State.BranchTask || !this.world.Table<TaskInfo>().TryGetValue(req.infoId, out task))
			{
				return false;
			}
			this.GiveTaskAward(task);
			TaskRemovedNtf done = new TaskRemovedNtf();
			done.infoIds.Add(task.id);
			this.Send((ushort)CmdTask.CmdTask_CommitTaskSucRes, done);
			if (task.id == this.State.BountyAccepted)
			{
				this.State.BountyAccepted = 0;
				this.State.BountiesDone.Add(task.id);
				CmdTaskUpdateRewardDayTimesNtf day = new CmdTaskUpdateRewardDayTimesNtf();
				day.rewardDayTime = World.Now();
				day.rewardDayTimes = (uint)this.State.BountiesOfDay;
				this.Send((ushort)CmdTask.CmdTask_UpdateRewardDayTimesNtf, day);
				return true;
			}
			TaskInfo next;
			this.State.BranchTask = this.world.Table<TaskInfo>().TryGetValue(task.nextTask, out next) ? next.id : -1;
			if (next != null)
			{
				NewTaskAcceptNtf accept = new NewTaskAcceptNtf();
				accept.all_tasks.Add(HeldTask(next, true));
				this.Send((ushort)CmdTask.CmdTask_AcceptNewTasksNtf, accept);
			}
			return true;
		}

		/// <summary>
		/// The bounties left of the day finished at once (1333), for ConstData 406's diamonds each (the day's bounties are ConstData
		/// 431): the accepted one is finished (1313), those offered are done and the day's count is full (1327); short of
		/// diamonds, or none left, the error and nothing else.
		/// </summary>
		[Answers((int)CmdTask.CmdTask_OneKeyFinishRewardReq)]
		private void FinishAllBounties(CmdTaskOneKeyFinishRewardReq req)
		{
			Dictionary<int, ConstData> constants = this.world.Table<ConstData>();
			int total = int.Parse(constants[431].constdata);
			int left = total - this.State.BountiesOfDay;
			if (left <= 0 || !this.ChangeMoney((int)CurrencyType.CurrencyType_Ticket, -left * long.Parse(constants[406].constdata.Split('#')[1])))
			{
				this.Refuse((int)ErrorAttr.ErrorAttr_TicketNotEnough);
				return;
			}
			if (this.State.BountyAccepted != 0)
			{
				TaskRemovedNtf done = new TaskRemovedNtf();
				done.infoIds.Add(this.State.BountyAccepted);
				this.Send((ushort)CmdTask.CmdTask_CommitTaskSucRes, done);
				this.State.BountyAccepted = 0;
			}
			this.State.BountiesDone.UnionWith(this.State.Bounties);
			this.State.BountiesBought = total - this.State.BountiesDone.Count;
			CmdTaskUpdateRewardDayTimesNtf day = new CmdTaskUpdateRewardDayTimesNtf();
			day.rewardDayTime = World.Now();
			day.rewardDayTimes = (uint)total;
			this.Send((ushort)CmdTask.CmdTask_UpdateRewardDayTimesNtf, day);
			this.Send((ushort)CmdTask.CmdTask_OneKeyFinishRewardRes, new CmdTaskOneKeyFinishRewardRes());
		}
	}
}
