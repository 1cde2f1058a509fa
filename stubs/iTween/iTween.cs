// Stand-in of iTween (tweening plug-in): a component on the target that moves, scales or rotates its transform, or tweens a value, over frames and calls back by method name.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	/// <summary>
	/// Only these six ease curves exist here, while iTween's own list is much longer. Any other
	/// name given as a string fails the parse in Setup and falls back to easeOutExpo.
	/// </summary>
	public enum EaseType
	{
		easeOutQuart,
		easeOutSine,
		easeOutExpo,
		easeInOutExpo,
		easeInOutBounce,
		linear
	}

	private enum TweenType
	{
		Move,
		MoveAdd,
		Scale,
		Rotate,
		Value
	}

	private TweenType type;
	private Hashtable args;
	private string tweenName;
	private float time;
	private float delay;
	private EaseType easeType;
	private bool isLocal;
	private Space space;

	private bool started;
	private bool stopped;
	private float runningTime;

	private Vector3 fromVector;
	private Vector3 toVector;
	private Vector3 appliedAdd;
	private float fromValue;
	private float toValue;
	private List<Vector3> path;
	private bool orientToPath;

	/// <summary>
	/// Builds the argument table from name/value pairs.
	/// </summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(args.Length / 2);
		// A last name without a value is dropped silently. iTween instead logs an error and
		// returns null for an odd number of arguments.
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, args, TweenType.Move);
	}

	public static void MoveAdd(GameObject target, Hashtable args)
	{
		Launch(target, args, TweenType.MoveAdd);
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, args, TweenType.Scale);
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		Launch(target, args, TweenType.Rotate);
	}

	public static void ValueTo(GameObject target, Hashtable args)
	{
		Launch(target, args, TweenType.Value);
	}

	/// <summary>
	/// Stops every tween on the target; none of them calls its oncomplete.
	/// </summary>
	public static void Stop(GameObject target)
	{
		if (target == null)
		{
			return;
		}
		foreach (iTween tween in target.GetComponents<iTween>())
		{
			tween.Dispose();
		}
	}

	/// <summary>
	/// Stops the tweens on the target that were given this "name".
	/// </summary>
	public static void StopByName(GameObject target, string name)
	{
		if (target == null)
		{
			return;
		}
		foreach (iTween tween in target.GetComponents<iTween>())
		{
			if (tween.tweenName == name)
			{
				tween.Dispose();
			}
		}
	}

	private static void Launch(GameObject target, Hashtable args, TweenType type)
	{
		if (target == null || args == null)
		{
			return;
		}
		// Argument names are read without regard to case ("easetype", "easeType", "EaseType").
		Hashtable clean = new Hashtable();
		foreach (DictionaryEntry entry in args)
		{
			string key = entry.Key as string;
			clean[key != null ? key.ToLowerInvariant() : entry.Key] = entry.Value;
		}
		iTween tween = target.AddComponent<iTween>();
		tween.Setup(type, clean);
	}

	private void Setup(TweenType type, Hashtable args)
	{
		this.type = type;
		this.args = args;
		this.tweenName = args["name"] as string;
		this.time = args.ContainsKey("time") ? ToFloat(args["time"]) : 1f;
		this.delay = args.ContainsKey("delay") ? ToFloat(args["delay"]) : 0f;
		this.isLocal = args.ContainsKey("islocal") && (bool)args["islocal"];
		this.space = args.ContainsKey("space") ? (Space)args["space"] : Space.Self;
		this.easeType = EaseType.easeOutExpo;
		object ease = args["easetype"];
		if (ease is EaseType)
		{
			this.easeType = (EaseType)ease;
		}
		else if (ease is string)
		{
			EaseType parsed;
			if (Enum.TryParse<EaseType>((string)ease, true, out parsed))
			{
				this.easeType = parsed;
			}
		}
	}

	private void Update()
	{
		if (stopped || args == null)
		{
			return;
		}
		if (!started)
		{
			delay -= Time.deltaTime;
			if (delay > 0f)
			{
				return;
			}
			TweenStart();
			if (stopped)
			{
				return;
			}
		}
		runningTime += Time.deltaTime;
		if (time > 0f && runningTime < time)
		{
			Apply(runningTime / time);
		}
		else
		{
			Apply(1f);
			Complete();
		}
	}

	/// <summary>
	/// Reads the start values when the tween begins (after its delay) and stops an older tween of
	/// the same kind on this object, so the newer one wins.
	/// </summary>
	private void TweenStart()
	{
		started = true;
		foreach (iTween other in GetComponents<iTween>())
		{
			if (other != this && other.started && !other.stopped && SameKind(other.type, type))
			{
				other.Dispose();
			}
		}
		Transform trans = transform;
		switch (type)
		{
			case TweenType.Move:
				if (args.ContainsKey("path"))
				{
					StartPath(trans);
					break;
				}
				fromVector = isLocal ? trans.localPosition : trans.position;
				toVector = EndVector(fromVector, "position", t => isLocal ? t.localPosition : t.position);
				break;
			case TweenType.MoveAdd:
				fromVector = Vector3.zero;
				toVector = EndVector(Vector3.zero, "amount", null);
				appliedAdd = Vector3.zero;
				break;
			case TweenType.Scale:
				fromVector = trans.localScale;
				toVector = EndVector(fromVector, "scale", t => t.localScale);
				break;
			case TweenType.Rotate:
				fromVector = isLocal ? trans.localEulerAngles : trans.eulerAngles;
				toVector = EndVector(fromVector, "rotation", t => isLocal ? t.localEulerAngles : t.eulerAngles);
				break;
			case TweenType.Value:
				// Only numbers tween here, since from and to go through Convert.ToSingle. iTween's
				// ValueTo also takes Vector2, Vector3, Color and Rect values.
				fromValue = ToFloat(args["from"]);
				toValue = ToFloat(args["to"]);
				break;
		}
	}

	private static bool SameKind(TweenType a, TweenType b)
	{
		bool aMove = a == TweenType.Move || a == TweenType.MoveAdd;
		bool bMove = b == TweenType.Move || b == TweenType.MoveAdd;
		return a == b || (aMove && bMove);
	}

	/// <summary>
	/// The end is the named vector (or the named transform's value), with "x", "y", "z" replacing
	/// single axes.
	/// </summary>
	private Vector3 EndVector(Vector3 start, string key, Func<Transform, Vector3> fromTransform)
	{
		Vector3 end = start;
		object value = args[key];
		if (value is Vector3)
		{
			end = (Vector3)value;
		}
		else if (value is Transform && fromTransform != null)
		{
			end = fromTransform((Transform)value);
		}
		if (args.ContainsKey("x"))
		{
			end.x = ToFloat(args["x"]);
		}
		if (args.ContainsKey("y"))
		{
			end.y = ToFloat(args["y"]);
		}
		if (args.ContainsKey("z"))
		{
			end.z = ToFloat(args["z"]);
		}
		return end;
	}

	private void StartPath(Transform trans)
	{
		path = new List<Vector3>();
		object points = args["path"];
		if (points is IEnumerable<Vector3>)
		{
			path.AddRange((IEnumerable<Vector3>)points);
		}
		else if (points is IEnumerable<Transform>)
		{
			foreach (Transform point in (IEnumerable<Transform>)points)
			{
				path.Add(point.position);
			}
		}
		// movetopath is off unless it is set to true. iTween's default is on, which starts the
		// path from the object's current position.
		if (args.ContainsKey("movetopath") && (bool)args["movetopath"])
		{
			path.Insert(0, trans.position);
		}
		orientToPath = args.ContainsKey("orienttopath") && (bool)args["orienttopath"];
		// speed becomes a time only for paths here. iTween also turns speed into a time for a
		// plain MoveTo from its distance. Without a path, this stub ignores speed and uses the
		// default time of one second.
		if (args.ContainsKey("speed") && !args.ContainsKey("time"))
		{
			float speed = ToFloat(args["speed"]);
			time = speed > 0f ? PathLength() / speed : 0f;
		}
	}

	private float PathLength()
	{
		float length = 0f;
		for (int i = 1; i < path.Count; i++)
		{
			length += Vector3.Distance(path[i - 1], path[i]);
		}
		return length;
	}

	private void Apply(float percentage)
	{
		float eased = Ease(easeType, percentage);
		Transform trans = transform;
		switch (type)
		{
			case TweenType.Move:
				if (path != null)
				{
					ApplyPath(trans, eased);
				}
				else if (isLocal)
				{
					trans.localPosition = Vector3.LerpUnclamped(fromVector, toVector, eased);
				}
				else
				{
					trans.position = Vector3.LerpUnclamped(fromVector, toVector, eased);
				}
				break;
			case TweenType.MoveAdd:
				Vector3 now = Vector3.LerpUnclamped(fromVector, toVector, eased);
				Vector3 step = now - appliedAdd;
				appliedAdd = now;
				trans.position += space == Space.World ? step : trans.rotation * step;
				break;
			case TweenType.Scale:
				trans.localScale = Vector3.LerpUnclamped(fromVector, toVector, eased);
				break;
			case TweenType.Rotate:
				Vector3 euler = new Vector3(Clerp(fromVector.x, toVector.x, eased), Clerp(fromVector.y, toVector.y, eased), Clerp(fromVector.z, toVector.z, eased));
				if (isLocal)
				{
					trans.localEulerAngles = euler;
				}
				else
				{
					trans.eulerAngles = euler;
				}
				break;
			case TweenType.Value:
				CallBack("onupdate", "onupdatetarget", Mathf.LerpUnclamped(fromValue, toValue, eased));
				return;
		}
		if (args.ContainsKey("onupdate"))
		{
			CallBack("onupdate", "onupdatetarget", args["onupdateparams"]);
		}
	}

	private void ApplyPath(Transform trans, float eased)
	{
		if (path.Count == 0)
		{
			return;
		}
		if (path.Count == 1)
		{
			trans.position = path[0];
			return;
		}
		// The path is followed along straight segments by length. iTween runs a path along a
		// curved spline through the points, so positions between the points differ from iTween's.
		float target = PathLength() * Mathf.Clamp01(eased);
		for (int i = 1; i < path.Count; i++)
		{
			float segment = Vector3.Distance(path[i - 1], path[i]);
			if (target <= segment || i == path.Count - 1)
			{
				Vector3 position = segment > 0f ? Vector3.Lerp(path[i - 1], path[i], target / segment) : path[i];
				Vector3 direction = path[i] - path[i - 1];
				trans.position = position;
				if (orientToPath && direction != Vector3.zero)
				{
					trans.rotation = Quaternion.LookRotation(direction);
				}
				return;
			}
			target -= segment;
		}
	}

	private void Complete()
	{
		Dispose();
		CallBack("oncomplete", "oncompletetarget", args["oncompleteparams"]);
	}

	/// <summary>
	/// Sends the named method to the given target, or to this object, with the given value.
	/// </summary>
	private void CallBack(string methodKey, string targetKey, object value)
	{
		string method = args[methodKey] as string;
		if (string.IsNullOrEmpty(method))
		{
			return;
		}
		GameObject receiver = args[targetKey] as GameObject;
		if (receiver == null)
		{
			receiver = gameObject;
		}
		if (receiver != null)
		{
			receiver.SendMessage(method, value, SendMessageOptions.DontRequireReceiver);
		}
	}

	private void Dispose()
	{
		if (stopped)
		{
			return;
		}
		stopped = true;
		Destroy(this);
	}

	private static float ToFloat(object value)
	{
		return value == null ? 0f : Convert.ToSingle(value);
	}

	/// <summary>
	/// Interpolates an angle in degrees the short way round.
	/// </summary>
	private static float Clerp(float start, float end, float value)
	{
		float diff = Mathf.Repeat(end - start + 180f, 360f) - 180f;
		return start + diff * value;
	}

	/// <summary>
	/// Eased progress for a linear progress t in [0, 1].
	/// </summary>
	private static float Ease(EaseType ease, float t)
	{
		switch (ease)
		{
			case EaseType.linear:
				return t;
			case EaseType.easeOutQuart:
				t -= 1f;
				return 1f - t * t * t * t;
			case EaseType.easeOutSine:
				return Mathf.Sin(t * Mathf.PI * 0.5f);
			case EaseType.easeOutExpo:
				return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
			case EaseType.easeInOutExpo:
				if (t <= 0f || t >= 1f)
				{
					return t <= 0f ? 0f : 1f;
				}
				return t < 0.5f ? 0.5f * Mathf.Pow(2f, 20f * t - 10f) : 1f - 0.5f * Mathf.Pow(2f, -20f * t + 10f);
			case EaseType.easeInOutBounce:
				return t < 0.5f ? (1f - BounceOut(1f - 2f * t)) * 0.5f : BounceOut(2f * t - 1f) * 0.5f + 0.5f;
		}
		return t;
	}

	private static float BounceOut(float t)
	{
		if (t < 1f / 2.75f)
		{
			return 7.5625f * t * t;
		}
		if (t < 2f / 2.75f)
		{
			t -= 1.5f / 2.75f;
			return 7.5625f * t * t + 0.75f;
		}
		if (t < 2.5f / 2.75f)
		{
			t -= 2.25f / 2.75f;
			return 7.5625f * t * t + 0.9375f;
		}
		t -= 2.625f / 2.75f;
		return 7.5625f * t * t + 0.984375f;
	}
}
