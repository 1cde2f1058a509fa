/*
 * Holds an action with a delay, plus a shared comparer that orders such actions by descending
 * delay.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine;

public class TimeOffsetAction
{
	public float timeOffset; //倒计时时间
	public Action action;//倒计时执行的动作

	public TimeOffsetAction(float offset,Action act)
	{
		// Milliseconds are stored as seconds, e.g. 1500 becomes 1.5.
		timeOffset = offset * 0.001f;

		action = act;
	}
}

public class TimeOffsetActionComparer : IComparer<TimeOffsetAction>
{
	public static readonly TimeOffsetActionComparer Instance = new TimeOffsetActionComparer();

	TimeOffsetActionComparer()
	{
		
	}
	
	#region IComparer implementation
	
	public int Compare (TimeOffsetAction x, TimeOffsetAction y)
	{
        // The arguments are swapped, so 2.0 sorts before 0.5.
        return y.timeOffset.CompareTo(x.timeOffset);
	}
	
	#endregion
}
