/*
 * Decides whether a game function is open from its FunctionPushInfo row: a level minimum and an
 * optional task that must be completed. It also builds the text shown while the function is locked
 * and returns how a locked button is handled. GetCondition calls IsFuncPush first, so text exists
 * only for a function that is still locked. The uint and enum overloads only cast to int and
 * forward the call. Both guide hooks publish MiracleFunctionPushEvt when a step id appears in any
 * row's guideid list.
 */
using System.Collections.Generic;

/// <summary>
/// 功能开放（功能推送）：a function of the game opens for the hero when he reaches the level of
/// its row in the function-push table (FunctionPushInfo) and has completed the row's task. Ids are
/// the rows' ids; MiracleEnumType.FunctionPushType names them.
/// </summary>
public class MiracleFunctionPushManager : Singleton<MiracleFunctionPushManager>
{
	/// <summary>
	/// 功能条件的文字：{0} 等级，{1} 功能名
	/// </summary>
	public const int LevelConditionTextId = 90001001;
	/// <summary>
	/// 功能条件的文字：{0} 任务名，{1} 功能名
	/// </summary>
	public const int TaskConditionTextId = 90001002;

	/// <summary>
	/// 关闭功能推送：所有功能都视为已开放
	/// </summary>
	public bool ClosePush = false;

	/// <summary>
	/// 功能是否已开放：没有在线英雄时都未开放；表中没有这一行的功能不受限；否则英雄等级达到该行的等级，且该行的任务（非0时）已完成
	/// </summary>
	public bool IsFuncPush(int id)
	{
		// This is checked before the hero, so ClosePush opens everything even when no hero is
		// online.
		if (this.ClosePush)
		{
			return true;
		}
		MiracleHeroRole hero = Singleton<MiracleHero>.Instance.OnLineHeroRole;
		if (hero == null)
		{
			return false;
		}
		FunctionPushInfo info = InfoMgr<FunctionPushInfo>.Instance.GetInfo(id);
		if (info == null)
		{
			return true;
		}
		if (hero.level < info.level)
		{
			return false;
		}
		// A task of 0 means no task is needed. For a row with level 20 and task 5001, a level-25
		// hero who has not completed 5001 still gets false.
		if (info.task != 0 && !hero.HeroTask.completeTasks.Contains(info.task))
		{
			return false;
		}
		return true;
	}

	public bool IsFuncPush(uint id)
	{
		return this.IsFuncPush((int)id);
	}

	public bool IsFuncPush(MiracleEnumType.FunctionPushType type)
	{
		return this.IsFuncPush((int)type);
	}

	/// <summary>
	/// 功能未开放时的提示：还差的等级，或还没完成的任务；已开放（或表中没有）时为空
	/// </summary>
	public string GetCondition(int id)
	{
		FunctionPushInfo info = InfoMgr<FunctionPushInfo>.Instance.GetInfo(id);
		// A missing row is already open by IsFuncPush, so both cases give an empty string.
		if (info == null || this.IsFuncPush(id))
		{
			return string.Empty;
		}
		string funcName = Singleton<MiracleLanguageManager>.Instance.GetText(info.funcNameId);
		MiracleHeroRole hero = Singleton<MiracleHero>.Instance.OnLineHeroRole;
		// A missing hero falls into the level text. For a row with level 30 and a level-25 hero,
		// the text shows level 30's display name and the function name.
		if (hero == null || hero.level < info.level)
		{
			return Singleton<MiracleLanguageManager>.Instance.GetText(LevelConditionTextId, Singleton<ToolHelper>.Instance.GetCurLvlShowName(info.level), funcName);
		}
		TaskInfo task = InfoMgr<TaskInfo>.Instance.GetInfo(info.task);
		// If the task row is missing, the raw task id is shown instead of a name.
		string taskName = task != null ? Singleton<MiracleLanguageManager>.Instance.GetText(task.name) : info.task.ToString();
		return Singleton<MiracleLanguageManager>.Instance.GetText(TaskConditionTextId, taskName, funcName);
	}

	public string GetCondition(uint id)
	{
		return this.GetCondition((int)id);
	}

	public string GetCondition(MiracleEnumType.FunctionPushType type)
	{
		return this.GetCondition((int)type);
	}

	/// <summary>
	/// 功能未开放时按钮的处理方式（表中没有这一行时不处理）
	/// </summary>
	public ButtonDealType GetDealType(int id)
	{
		FunctionPushInfo info = InfoMgr<FunctionPushInfo>.Instance.GetInfo(id);
		if (info == null)
		{
			return ButtonDealType.ButtonDealType_None;
		}
		return info.dealType;
	}

	/// <summary>
	/// 新手引导的一步就要展示：若它是某功能的开放引导（表中 guideid，以'#'分隔），先通知功能按钮刷新，引导才指得到按钮
	/// </summary>
	public void GuideShowBefore(int stepId)
	{
		if (this.IsFunctionGuideStep(stepId))
		{
			MiracleEventCenter.Instance.Publish<MiracleFunctionPushEvt>(null, new MiracleFunctionPushEvt());
		}
	}

	/// <summary>
	/// 新手引导的一步已展示（或被中止）：若它是某功能的开放引导，通知功能按钮刷新
	/// </summary>
	public void GuideShow(int stepId)
	{
		if (this.IsFunctionGuideStep(stepId))
		{
			MiracleEventCenter.Instance.Publish<MiracleFunctionPushEvt>(null, new MiracleFunctionPushEvt());
		}
	}

	private bool IsFunctionGuideStep(int stepId)
	{
		string step = stepId.ToString();
		foreach (KeyValuePair<int, FunctionPushInfo> kvp in InfoMgr<FunctionPushInfo>.Instance.InfoDic)
		{
			// This scans every row on each call and matches whole entries, so with "101#102" step
			// 102 matches but step 10 does not.
			if (!string.IsNullOrEmpty(kvp.Value.guideid) && System.Array.IndexOf(kvp.Value.guideid.Split('#'), step) >= 0)
			{
				return true;
			}
		}
		return false;
	}
}
