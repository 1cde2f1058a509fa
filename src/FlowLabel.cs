/*
 * Shows up to three floating text messages that wait, then slide upward and are recycled. Add
 * loads the background prefab once and passes the message to SubAdd, which trims the stack, takes
 * an entry from Create and sorts the list by movement start. FixedUpdate moves queued announcement
 * flows in at most once per second. Update moves each entry along a two-key curve, stacks the
 * entries vertically and sends finished ones through Delete into a reuse pool.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FlowLabel : MonoBehaviour
{
	public class Entry
	{
		public float time;
		public float stay;
		public float offset;
		public MiracleGMTips label;
		public UISprite sprite;

		/// <summary>
		/// Time when the entry starts moving: a creation time of 10 with a stay of 3 gives 13.
		/// </summary>
		public float movementStart
		{
			get
			{
				return time + stay;
			}
		}
	}

	List<Entry> mList = new List<Entry>();
	/// <summary>
	/// Entries removed from mList keep their hidden label objects here, so Create can reuse them
	/// instead of instantiating.
	/// </summary>
	List<Entry> mUnused = new List<Entry>();

	/// <summary>
	/// Sorts by ascending movement start, so mList[0] is the entry that starts moving first.
	/// </summary>
	static public int Comparison(Entry a, Entry b)
	{
		if (a.movementStart < b.movementStart) return -1;
		if (a.movementStart > b.movementStart) return 1;
		return 0;
	}

	AnimationCurve offsetCurve;


	float offsetEnd;

	/// <summary>
	/// Initialize animation curve.
	/// 初始化动画的曲线
	/// </summary>
	public void Init()
	{
		// Initialize animation curve
		if (init)
			return;
		init = true;
		// Offset rises from 0 at time 0 to the value of ConstData entry 64. The key time is entry
		// 63 divided by 1000 in integer arithmetic, so 2500 gives 2 seconds.
		offsetCurve = new AnimationCurve(
			new Keyframe(0f, 0f),
			new Keyframe(int.Parse(InfoMgr<ConstData>.Instance.GetInfo(63).constdata) / 1000, int.Parse(InfoMgr<ConstData>.Instance.GetInfo(64).constdata))
			);
		
		Keyframe[] keys = offsetCurve.keys;
		offsetEnd = offsetCurve.keys[keys.Length - 1].time;
	}
	/// <summary>
	/// 是否有文字内容
	/// </summary>
	public bool isVisible { get { return mList.Count > 0; } }

	/// <summary>
	/// Create a new entry.
	/// 新的一个消息内容
	/// </summary>
	public Entry Create()
	{
		Entry ent;

		if (mUnused.Count > 0)
		{
			// A reused entry is popped from the end of the pool and gets a fresh time, depth and
			// zero offset. Its stay is left for SubAdd to set.
			ent = mUnused[mUnused.Count - 1];
			mUnused.RemoveAt(mUnused.Count - 1);
			ent.time = Time.realtimeSinceStartup;
			ent.sprite.depth = NGUITools.CalculateNextDepth(this.gameObject);
			NGUITools.SetActive(ent.label.gameObject, true);
			ent.offset = 0f;
			mList.Add(ent);
			return ent;
		}
		
		ent = new Entry();
		ent.time = Time.realtimeSinceStartup;
		GameObject pre = MiracleResourceManager.Instance.Instantiate(sprite, "UI_FloatMessage_Frame");
		MiracleGMTips label = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleGMTips>(pre);
		label.transform.parent = this.transform.FindChild("Tips");
		label.transform.localScale = Vector3.one;
		label.transform.localPosition = Vector3.zero;
		ent.label = label;
		ent.label.name = counter.ToString();
		ent.sprite = ent.label.GetComponent<UISprite>();
		ent.sprite.cachedTransform.localScale = new Vector3(1, 1, 1);
		mList.Add(ent);
		counter++;
		return ent;
	}

	/// <summary>
	/// Delete the specified index.
	/// 删除
	/// </summary>
	public void Delete(Entry ent)
	{
		mList.Remove(ent);
		mUnused.Add(ent);
		NGUITools.SetActive(ent.label.gameObject, false);
	}

	/// <summary>
	/// Delete all entries.
	/// </summary>
	public void DeleteAllEntry()
	{
		while (mList.Count > 0)
		{
			Delete(mList[0]);
		}
	}

	/// <summary>
	/// Show the next message.
	/// 显示下一个内容
	/// </summary>
	public void ShowNext()
	{
		if (MiracleUIAmouncement.Instance.flows.Count > 1)
		{
			Flow flow = MiracleUIAmouncement.Instance.flows[MiracleUIAmouncement.Instance.flows.Count - 1];
			MiracleUIAmouncement.Instance.flows.Remove(flow);
			this.Add(flow.text, flow.stay,flow.havIcon);
		}
		else
			MiracleUIAmouncement.Instance.flows.Clear();
	}
	/// <summary>
	/// Add a new message text.
	/// 添加文字内容
	/// </summary>
	/// <param name="text">Text.</param>
	/// <param name="stayDuration">Stay duration.</param>
	public void Add(string text, float stayDuration,bool isHaveIcon = false)
	{
		if (!enabled)
			return;
		// The prefab loads asynchronously, so SubAdd runs in the callback and the message appears
		// only after loading finishes.
		if (null == sprite) //为空，则加载文字背景
		{
            
            MiracleResourceManager.Instance.LoadUIAssetBundle("UI_FloatMessage_Frame", MiracleEnumType.TargetType.UI, typeof(GameObject),
                delegate (UnityEngine.Object asset)
                {
                    sprite = asset as GameObject;
                    SubAdd(isHaveIcon, text, stayDuration);
                });
		}
		else
			SubAdd(isHaveIcon, text, stayDuration);
	}
	public void SubAdd(bool isHaveIcon, string text, float stayDuration)
    {
		// The list is kept sorted, so mList[0] is the oldest entry and is dropped to keep at most
		// three.
		if (mList.Count >= 3)
			Delete(mList[0]);
        Init(); //初始化动画控制
        Entry ent = Create();
        ent.label.isHaveIcon = isHaveIcon;
        ent.label.text = text;
        ent.stay = stayDuration;
        // The sort runs after stay is set, because the order depends on it.
        mList.Sort(Comparison);  //排序
    }

	public void OnDisable()
	{
		// Walks backwards so that RemoveAt skips nothing. Entries whose label is gone are dropped,
		// and the rest are hidden until Update enables them again.
		int i = mList.Count;

		while (i > 0)
		{
			Entry ent = mList[--i];

			if (ent.label != null)
			{
				ent.sprite.enabled = false;
			}
			else
			{
				mList.RemoveAt(i);
			}
		}
	}
	float lasttime = 0;
	public void FixedUpdate()
	{
		if (MiracleUIAmouncement.Instance.flows.Count == 0)
			return;
		if (RealTime.time - lasttime > 1)
		{
			lasttime = RealTime.time;
			ShowNext();
		}
	}

	/// <summary>
	/// Animate the entries.
	/// 动画
	/// </summary>
	public void Update()
	{
		if (mList.Count == 0) return;
		float currecntTime = RealTime.time;
		int i = mList.Count;
		
		while (i > 0)
		{
			Entry ent = mList[--i];
			// ts stays negative during the stay time. Once ts exceeds offsetEnd plus ConstData
			// entry 65 read as milliseconds, the entry is deleted, e.g. 2 and 500 give 2.5
			// seconds.
			float ts = currecntTime - ent.movementStart;
			ent.offset = offsetCurve.Evaluate(ts);
			//到达终点，移除
			if (ts > offsetEnd + int.Parse(InfoMgr<ConstData>.Instance.GetInfo(65).constdata) * 0.001f)
			{
				Delete(ent);
			}
			
			else if (!ent.sprite.enabled)
				ent.sprite.enabled = true;
		}
		
		float offset = 0f;
		i = mList.Count;
		
		// From the last entry to the first, each entry is placed at the larger of the running
		// height and its own offset, and the running height then grows by its rounded height. With
		// heights of 40, the last entry sits at 0 and the one before it at 40, or at 60 if its
		// offset is already 60.
		while (i > 0)
		{
			Entry ent = mList[--i];
			offset = Mathf.Max(offset, ent.offset);
			ent.sprite.cachedTransform.localPosition = new Vector3(0f, offset, 0f);
			offset += Mathf.Round(ent.sprite.height);
		}
	}
    private int counter;
    private GameObject sprite;
    private bool init;
}
