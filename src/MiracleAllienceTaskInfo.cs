
/// <summary>
/// One guild task of the hero: its row of the guild task table, its ring, progress and state.
/// </summary>
public class MiracleAllienceTaskInfo
{
	public int id;
	/// <summary>
	/// 任务类别（1：建设任务）
	/// </summary>
	public int taskClass;
	/// <summary>
	/// 当前环数
	/// </summary>
	public int curRing;
	public int curProcess;
	public MiracleEnumType.TaskState state;

	/// <summary>
	/// 从公会任务表填充，并记下当前环数
	/// </summary>
	public void Data2TaskInfo(GuildTaskInfo info, int ring)
	{
		this.id = info.id;
		this.taskClass = info.taskClass;
		this.curRing = ring;
	}

	/// <summary>
	/// 进度
	/// </summary>
	public void Data2TaskInfo(int process)
	{
		this.curProcess = process;
	}

	/// <summary>
	/// 状态
	/// </summary>
	public void Data2TaskInfo(MiracleEnumType.TaskState state)
	{
		this.state = state;
	}
}
