// Stand-in of NGUI: EventDelegate, a callback to a method (a delegate, or a target and a method name with parameters).
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

[Serializable]
public class EventDelegate
{
	public delegate void Callback ();

	/// <summary>
	/// A value handed to the method: fixed, or read from a field or property of an object when the call is made.
	/// </summary>

	[Serializable]
	public class Parameter
	{
		public UnityEngine.Object obj;
		public string field;

		object mValue;

		public Parameter () { }
		public Parameter (UnityEngine.Object obj, string field) { this.obj = obj; this.field = field; }
		public Parameter (object val) { mValue = val; }

		public object value
		{
			get
			{
				if (mValue != null) return mValue;
				if (obj != null && !string.IsNullOrEmpty(this.field))
				{
					Type t = obj.GetType();
					BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
					PropertyInfo p = t.GetProperty(this.field, flags);
					if (p != null) return p.GetValue(obj, null);
					FieldInfo f = t.GetField(this.field, flags);
					if (f != null) return f.GetValue(obj);
				}
				return obj;
			}
			set
			{
				mValue = value;
			}
		}
	}

	[SerializeField] MonoBehaviour mTarget;
	[SerializeField] string mMethodName;
	Parameter[] mParameters;
	Callback mCachedCallback;
	MethodInfo mMethod;

	/// <summary>
	/// Whether the delegate is taken out of its list once it has been executed.
	/// </summary>

	public bool oneShot = false;

	public EventDelegate () { }
	public EventDelegate (Callback call) { Set(call); }
	public EventDelegate (MonoBehaviour target, string methodName) { Set(target, methodName); }

	/// <summary>
	/// One slot per parameter of the target method, to be filled by the caller before the delegate runs.
	/// </summary>

	public Parameter[] parameters { get { return mParameters; } }

	public bool isValid { get { return mCachedCallback != null || (mTarget != null && !string.IsNullOrEmpty(mMethodName)); } }

	void Set (Callback call)
	{
		mCachedCallback = call;
		mTarget = null;
		mMethodName = null;
		mMethod = null;
		mParameters = null;
		if (call != null)
		{
			mTarget = call.Target as MonoBehaviour;
			mMethodName = call.Method.Name;
		}
	}

	public void Set (MonoBehaviour target, string methodName)
	{
		mCachedCallback = null;
		mTarget = target;
		mMethodName = methodName;
		mMethod = null;
		mParameters = null;
		if (target == null || string.IsNullOrEmpty(methodName)) return;

		for (Type t = target.GetType(); t != null && mMethod == null; t = t.BaseType)
			mMethod = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);

		if (mMethod == null) return;
		ParameterInfo[] info = mMethod.GetParameters();
		mParameters = new Parameter[info.Length];
		for (int i = 0; i < info.Length; ++i) mParameters[i] = new Parameter();
	}

	/// <summary>
	/// Calls the delegate. Returns false when there is nothing to call.
	/// </summary>

	public bool Execute ()
	{
		if (mCachedCallback != null)
		{
			mCachedCallback();
			return true;
		}
		// A copy (Instantiate) keeps only the target and the method's name.
		if (mMethod == null && mTarget != null) Set(mTarget, mMethodName);
		if (mMethod == null || mTarget == null) return false;

		object[] args = null;
		if (mParameters != null && mParameters.Length > 0)
		{
			args = new object[mParameters.Length];
			for (int i = 0; i < mParameters.Length; ++i)
				args[i] = mParameters[i] != null ? mParameters[i].value : null;
		}
		try
		{
			mMethod.Invoke(mTarget, args);
		}
		catch (TargetInvocationException e)
		{
			ExceptionDispatchInfo.Capture(e.InnerException).Throw();
		}
		return true;
	}

	public override bool Equals (object obj)
	{
		if (obj == null) return !isValid;
		if (obj is Callback)
		{
			Callback callback = (Callback)obj;
			if (mCachedCallback != null) return mCachedCallback.Equals(callback);
			return mTarget == (callback.Target as MonoBehaviour) && mMethodName == callback.Method.Name;
		}
		EventDelegate del = obj as EventDelegate;
		if (del == null) return false;
		if (mCachedCallback != null || del.mCachedCallback != null) return Equals(mCachedCallback, del.mCachedCallback);
		return mTarget == del.mTarget && mMethodName == del.mMethodName;
	}

	public override int GetHashCode () { return mMethodName != null ? mMethodName.GetHashCode() : 0; }

	/// <summary>
	/// Runs every delegate of the list in order; one-shot delegates leave the list once run.
	/// </summary>

	static public void Execute (List<EventDelegate> list)
	{
		if (list == null) return;
		for (int i = 0; i < list.Count; )
		{
			EventDelegate del = list[i];
			if (del != null)
			{
				del.Execute();
				if (i >= list.Count) break;
				if (list[i] != del) continue;
				if (del.oneShot)
				{
					list.RemoveAt(i);
					continue;
				}
			}
			++i;
		}
	}

	static public bool IsValid (List<EventDelegate> list)
	{
		if (list == null) return false;
		for (int i = 0; i < list.Count; ++i)
			if (list[i] != null && list[i].isValid) return true;
		return false;
	}

	/// <summary>
	/// Replaces the whole list with the one callback.
	/// </summary>

	static public EventDelegate Set (List<EventDelegate> list, Callback callback)
	{
		if (list == null) return null;
		EventDelegate del = new EventDelegate(callback);
		list.Clear();
		list.Add(del);
		return del;
	}

	static public void Set (List<EventDelegate> list, EventDelegate del)
	{
		if (list == null) return;
		list.Clear();
		list.Add(del);
	}

	static public EventDelegate Add (List<EventDelegate> list, Callback callback) { return Add(list, callback, false); }

	/// <summary>
	/// Appends the callback unless the list already holds it.
	/// </summary>

	static public EventDelegate Add (List<EventDelegate> list, Callback callback, bool oneShot)
	{
		if (list == null) return null;
		for (int i = 0; i < list.Count; ++i)
		{
			EventDelegate del = list[i];
			if (del != null && del.Equals(callback)) return del;
		}
		EventDelegate ed = new EventDelegate(callback);
		ed.oneShot = oneShot;
		list.Add(ed);
		return ed;
	}

	static public void Add (List<EventDelegate> list, EventDelegate ev) { Add(list, ev, ev.oneShot); }

	static public void Add (List<EventDelegate> list, EventDelegate ev, bool oneShot)
	{
		if (list == null) return;
		for (int i = 0; i < list.Count; ++i)
		{
			EventDelegate del = list[i];
			if (del != null && del.Equals(ev)) return;
		}
		ev.oneShot = oneShot;
		list.Add(ev);
	}

	static public bool Remove (List<EventDelegate> list, Callback callback)
	{
		if (list == null) return false;
		for (int i = 0; i < list.Count; ++i)
		{
			EventDelegate del = list[i];
			if (del != null && del.Equals(callback))
			{
				list.RemoveAt(i);
				return true;
			}
		}
		return false;
	}

	static public bool Remove (List<EventDelegate> list, EventDelegate ev)
	{
		if (list == null) return false;
		for (int i = 0; i < list.Count; ++i)
		{
			EventDelegate del = list[i];
			if (del != null && del.Equals(ev))
			{
				list.RemoveAt(i);
				return true;
			}
		}
		return false;
	}
}
