
/// <summary>
/// One task of the hero: its row of the task table, its progress and its state.
/// </summary>
public class MiracleTaskInfo
{
	public int id;
	/// <summary>
	/// 任务类别（主线、支线、日常...）
	/// </summary>
	public int taskClass;
	public int taskType;
	public int sortId;
	/// <summary>
	/// 1：接到后自动寻路
	/// </summary>
	public int autoSearch;
	/// <summary>
	/// 0：完成后自动继续下一个任务
	/// </summary>
	public int commitDir;
	public int commitDirShowChat;
	/// <summary>
	/// 解锁等级；0为不锁
	/// </summary>
	public int taskUnLockLv;
	public int curProcess;
	public int totalProcess;
	public bool isFinish;
	public MiracleEnumType.TaskState state;

	/// <summary>
	/// 从任务表填充
	/// </summary>
	public void Data2TaskInfo(TaskInfo info)
	{
		this.id = info.id;
		this.taskClass = info.taskClass;
		this.taskType = info.taskType;
		this.sortId = info.sortId;
		this.autoSearch = info.autoSearch;
		this.commitDir = info.commitDir;
		this.commitDirShowChat = info.commitDirShowChat;
		this.taskUnLockLv = info.taskUnLockLv;
		this.totalProcess = info.totalProcess;
	}

	/// <summary>
	/// 进度
	/// </summary>
	public void Data2TaskInfo(int process, bool isFinish)
	{
		this.curProcess = process;
		this.isFinish = isFinish;
	}

	/// <summary>
	/// 状态
	/// </summary>
	public void Data2TaskInfo(MiracleEnumType.TaskState state)
	{
		this.state = state;
	}

	/// <summary>
	/// 英雄等级未到任务的解锁等级时任务锁住（MiracleTaskMoveControl.IsTaskLock 的规则）
	/// </summary>
	public bool IsTaskLock()
	{
		return MiracleTaskMoveControl.Instance.IsTaskLock(this.taskUnLockLv);
	}
}
