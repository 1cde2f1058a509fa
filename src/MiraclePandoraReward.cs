/*
 * A reward panel that spins a highlight across the reward items and stops it on endPos.
 * CreateItemPre loads the row prefab once, then CreateItem builds one row per reward, starts
 * NormalAnim at a fixed rate and a 5-second auto-confirm. ComFireBtnClick, fired by the button,
 * the timeout, refocus or OnBack, disables the button and starts the slowing sequence from
 * StopStartAnim. SlowSpeedAnimContinue plays it, forces endPos selected, sends the take-award
 * request and closes the panel. Timing comes from const 165 split on '#'.
 */
using System.Collections;
using System.Collections.Generic;
using Proto;
using UnityEngine;

public class MiraclePandoraReward : MonoBehaviour
{
	public List<MiraclePandoraRewardItem> ItemLists = new List<MiraclePandoraRewardItem>();

	private UIScrollView m_ScrollView;

	private UIGrid m_Grid;

	private GameObject m_ComfireBtn;

	private BoxCollider boxcollider;

	private UISprite btnSprite;

	public GameObject itemPre;

	/// <summary>
	/// Index in ItemLists where the spin must stop; it has to be smaller than the number of
	/// rewards.
	/// </summary>
	public int endPos;

	private bool isMoveOut;

	/// <summary>
	/// A spin shorter than this many steps gets 15 extra steps.
	/// </summary>
	private int minDistance;

	/// <summary>
	/// Milliseconds per step at full speed.
	/// </summary>
	private float pretime;

	private int Distance;

	/// <summary>
	/// Next row NormalAnim will highlight; ComFireBtnClick resets it to the currently highlighted
	/// row.
	/// </summary>
	private int index;

	/// <summary>
	/// Set just before the award request, so losing and regaining focus afterwards does not restart
	/// the stop sequence.
	/// </summary>
	private bool awardSent;

	public void Awake()
	{
		Init();
	}

	public void Init()
	{
		Transform transform = base.transform;
		m_ScrollView = transform.Find("ScrollView").GetComponent<UIScrollView>();
		m_Grid = transform.Find("ScrollView/Grid").GetComponent<UIGrid>();
		m_ComfireBtn = transform.Find("PandoraRewardNode/Btn_Determine").gameObject;
		boxcollider = m_ComfireBtn.GetComponent<BoxCollider>();
		btnSprite = m_ComfireBtn.GetComponent<UISprite>();
	}

	public void Start()
	{
		StartFun();
	}

	public void StartFun()
	{
		UIEventListener.Get(m_ComfireBtn).onClick = ComFireBtnClick;
		minDistance = GetData(0);
		pretime = GetData(1);
	}

	public void OnDisable()
	{
		OnMoveOut();
	}

	/// <summary>
	/// Stops all spinning, clears the special-start flag and shows use tips for bag items whose
	/// ItemInfo has type 6 and useType 19.
	/// </summary>
	public void OnMoveOut()
	{
		isMoveOut = true;
		StopAllCoroutines();
		CancelInvoke("NormalAnim");
		MiraclePandoraControlManager.Instance.PnadoraSpecialStartFind = false;
		if (Singleton<MiracleHero>.Instance.OnLineHeroRole == null)
		{
			return;
		}
		foreach (MiracleItemInfo value in Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.Values)
		{
			ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(value.infoId);
			if (info.type == 6 && info.useType == 19)
			{
				MiracleGlobal.Instance.ShowNewItemUseTips(value, 1u);
			}
		}
	}

	public void OnBack()
	{
		// Only a panel that was moved out resumes, by going straight to the stop sequence.
		if (isMoveOut)
		{
			isMoveOut = false;
			ComFireBtnClick(null);
		}
	}

	public void CreateItemPre(List<PandoraSpecialItems> items)
	{
		awardSent = false;
		boxcollider.enabled = true;
		btnSprite.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(btnSprite.atlas);
		// The prefab is cached in itemPre after the first asynchronous load, so later calls build
		// the rows immediately.
		if (itemPre == null)
		{
			System.Action<Object> onLoaded = delegate(Object asset)
			{
				itemPre = (GameObject)asset;
				CreateItem(items);
			};
			MiracleResourceManager.Instance.LoadUIAssetBundle("PandoraRewardItem", (MiracleEnumType.TargetType)12, typeof(GameObject), onLoaded);
		}
		else
		{
			CreateItem(items);
		}
	}

	public void OnApplicationFocus(bool focus)
	{
		// Losing focus halts the spin; regaining it skips to the stop sequence instead of resuming
		// the spin.
		if (awardSent || !MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIPandoraReward))
		{
			return;
		}
		if (!focus)
		{
			StopAllCoroutines();
			CancelInvoke("NormalAnim");
		}
		else
		{
			ComFireBtnClick(null);
		}
	}

	public void CreateItem(List<PandoraSpecialItems> items)
	{
		// Old rows are destroyed first so repeated calls do not stack rows.
		NGUITools.DestroyChildren(m_Grid.transform);
		ItemLists.Clear();
		for (int i = 0; i < items.Count; i++)
		{
			GameObject itemObject = (GameObject)Object.Instantiate(itemPre, Vector3.zero, Quaternion.identity);
			itemObject.transform.parent = m_Grid.transform;
			itemObject.transform.localPosition = Vector3.zero;
			itemObject.transform.localScale = Vector3.one;
			MiraclePandoraRewardItem componentNeed = Singleton<ToolHelper>.Instance.GetComponentNeed<MiraclePandoraRewardItem>(itemObject);
			componentNeed.SetData(items[i]);
			ItemLists.Add(componentNeed);
		}
		m_Grid.Reposition();
		m_ScrollView.ResetPosition();
		// Covers CreateItem running before Start has read the timing values.
		if (minDistance <= 0)
		{
			minDistance = GetData(0);
		}
		if (pretime <= 0f)
		{
			pretime = GetData(1);
		}
		StartAnim();
		StartCoroutine(Wait());
	}

	public IEnumerator Wait()
	{
		yield return new WaitForSeconds(5f);
		// A disabled collider means ComFireBtnClick already ran, so the timeout does not start a
		// second stop sequence.
		if (boxcollider.enabled)
		{
			ComFireBtnClick(null);
		}
	}

	public void ComFireBtnClick(GameObject go)
	{
		boxcollider.enabled = false;
		btnSprite.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(btnSprite.atlas);
		CancelInvoke("NormalAnim");
		for (int i = 0; i < ItemLists.Count; i++)
		{
			if (ItemLists[i].IsSelect())
			{
				index = i;
				break;
			}
		}
		StopStartAnim(endPos);
	}

	public int GetData(int i)
	{
		// Const 165 holds '#'-separated integers: field 0 is the minimum steps, 1 the step
		// interval in ms, 2 the close delay in ms; a missing or non-numeric field throws.
		string constdata = InfoMgr<ConstData>.Instance.GetInfo(165).constdata;
		string[] fields = constdata.Split('#');
		return int.Parse(fields[i]);
	}

	public void StartAnim()
	{
		index = 0;
		// The interval is in seconds; for example, pretime 100 steps every 0.1 s.
		InvokeRepeating("NormalAnim", 0f, pretime / 1000f);
	}

	public void StopStartAnim(int aimindex)
	{
		int steps = 0;
		// Forward distance with wrap-around; with 8 rows, index 6 and aim 2 gives 8-6+2 = 4, and
		// index 2 with aim 5 gives 3.
		steps = ((aimindex < index) ? (ItemLists.Count - index + aimindex) : (aimindex - index));
		// For example, with minDistance 10 a 4-step distance becomes 19.
		Distance = ((steps < minDistance) ? (15 + steps) : steps);
		float startSpeed = 1000f / pretime;
		// Uniform deceleration that brings the speed, in rows per second, to zero after Distance
		// rows: a = -v²/(2D); pretime 100 and Distance 20 give v = 10 and a = -2.5.
		float acceleration = (0f - startSpeed) * startSpeed / (float)(2 * Distance);
		List<float> delays = new List<float>();
		delays.Add(pretime / 1000f);
		float speed = startSpeed;
		for (int i = 1; i < Distance; i++)
		{
			// Solves v·t + a·t²/2 = 1 (one row) for t; with v = 10 and a = -2.5, t ≈ 0.101 s.
			// Since v² stays above zero for fewer than Distance steps, the root stays real.
			float delay = (0f - 2f * speed + Mathf.Sqrt(4f * speed * speed + 8f * acceleration)) / (2f * acceleration);
			speed += acceleration * delay;
			delays.Add(delay);
		}
		StartCoroutine(SlowSpeedAnimContinue(delays));
	}

	public IEnumerator SlowSpeedAnimContinue(List<float> timelists)
	{
		int i = 0;
		while (i < timelists.Count)
		{
			yield return new WaitForSeconds(timelists[i]);
			NormalAnim();
			i++;
		}
		// If rounding left another row highlighted, one more last delay passes, then that row is
		// cleared and endPos is selected directly.
		if (!ItemLists[endPos].IsSelect())
		{
			yield return new WaitForSeconds(timelists[timelists.Count - 1]);
			for (int j = 0; j < ItemLists.Count; j++)
			{
				if (ItemLists[j].IsSelect())
				{
					ItemLists[j].SetSelect(false);
					break;
				}
			}
			ItemLists[endPos].SetSelect(true);
		}
		awardSent = true;
		SendGetPandroTakeAward();
		// Field 2 of const 165 is the close delay in milliseconds.
		yield return new WaitForSeconds((float)GetData(2) / 1000f);
		MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIPandoraReward);
	}

	public void SendGetPandroTakeAward()
	{
		CmdPandoraTakeAwardReq msg = new CmdPandoraTakeAwardReq();
		byte[] data = Message<PandoraTakeRewardMessage>.Instance.GetData(msg);
		Net.NetClient.Instance.SendData(data);
	}

	public void NormalAnim()
	{
		// Moves the highlight one row forward, wrapping from the last row to row 0.
		if (ItemLists.Count <= 0 || index < 0)
		{
			return;
		}
		if (index == 0)
		{
			ItemLists[ItemLists.Count - 1].SetSelect(false);
			ItemLists[index].SetSelect(true);
		}
		else
		{
			ItemLists[index - 1].SetSelect(false);
			ItemLists[index].SetSelect(true);
		}
		if (index == ItemLists.Count - 1)
		{
			index = 0;
		}
		else
		{
			index++;
		}
	}
}
