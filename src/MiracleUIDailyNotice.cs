/*
 * Builds and refreshes a daily activity timetable whose rows are the DailyActiveNoticeInfo entries
 * with the server level inside their world-level range; each row shows one activity name per
 * weekday and the list scrolls to the first activity not yet over today. ShowMenu clones row
 * objects only while its cached list is empty, then fills them through UpdateInfo and each row's
 * MiracleUIDailyNoticeItem labels. A name label carries its activity id in its object name, which
 * OnClickOpen parses to work out a status and text for the detail view. OnClickClose resets the
 * scroll state and hides the panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MiracleUIDailyNotice : MonoBehaviour
{
    private GameObject[] parentObjStr;
    /// <summary>
    /// One highlight object per weekday header, slot 0 for day 1.
    /// </summary>
    private GameObject[] selectStr = new GameObject[7];
    private UIGrid grid;
    private UIPanel panel;

	/// <summary>
	/// Holds the filtered rows and also acts as the setup flag: if no entry passes the filter it
	/// stays empty and setup repeats on every call.
	/// </summary>
	private List<DailyActiveNoticeInfo> list = new List<DailyActiveNoticeInfo>();
	public void ShowMenu()
	{
		// This first pass fills the list only to size the row array; the list is cleared and
		// rebuilt below.
		if (list.Count == 0)
		{
		    foreach (var item in InfoMgr<DailyActiveNoticeInfo>.Instance.InfoDic)
		    {
				if(Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel >= item.Value.worldLvMin
					&& Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel <= item.Value.worldLvMax)
				{
					list.Add(item.Value);
				}
		    }

			parentObjStr = new GameObject[list.Count];
			GameObject first = transform.Find("Event/List/Grid/0").gameObject;
			if (list.Count > 0)
				parentObjStr[0] = first;
			for (int i = 1; i < list.Count; i++)
			{
				GameObject temp = GameObject.Instantiate(first) as GameObject;
				temp.name = i.ToString();
				temp.transform.parent = first.transform.parent;
				temp.transform.localScale = Vector3.one;
				// Row i is placed at y = i*93 (row 3 at 279); clones with odd index enable their
				// Frame child.
				temp.transform.localPosition = new Vector3(0, i * 93);
				parentObjStr[i] = temp;
				if (i % 2 == 1)
					temp.transform.Find("Frame").gameObject.SetActive(true);
			}

			grid = first.transform.parent.GetComponent<UIGrid>();
			panel = grid.transform.parent.GetComponent<UIPanel>();

			// Header objects "1" to "7" map to slots 0 to 6.
			for (int i = 1; i < 8 ; i++)
			{
				selectStr[i-1] = transform.Find("Event/ListTitle/"+i.ToString()+"/Selected").gameObject;
			}
			
			UIEventListener.Get(transform.Find("Backgroud/BtnClose").gameObject).onClick = OnClickClose;
		}
		list.Clear();

		System.DateTime now = Singleton<MiracleTime>.Instance.GetServerDateTime();
		// Seconds since midnight: 14:30:05 gives 52205.
		int nowDay = now.Hour * 3600 + now.Minute * 60 + now.Second;
		int openTime = 0;
		bool allTimeOut = true;
	    foreach (var item in InfoMgr<DailyActiveNoticeInfo>.Instance.InfoDic)
	    {
			if(Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel >= item.Value.worldLvMin
				&& Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel <= item.Value.worldLvMax)
			{
				list.Add(item.Value);
				// openTime records the index of the first row whose openDate + lastTime is still
				// ahead of now; if none qualifies, allTimeOut stays true.
				if(allTimeOut
					&& nowDay < item.Value.openDate + item.Value.lastTime)
				{
					allTimeOut = false;
					openTime = list.Count-1;
				}
			}
	    }
		// Min keeps the loop inside both the rows built on the first call and the current filtered
		// list, which can differ in size.
		for (int i = 0; i < Math.Min(parentObjStr.Length, list.Count); i++)
        {
            // Rows before the first open one, or every row once all have ended, are drawn as timed
            // out.
            UpdateInfo(parentObjStr[i].transform, list[i], allTimeOut || i < openTime);
		}

		int curDay = Singleton<MiracleTime>.Instance.CurDayOfWeek;
		for (int i = 0; i < selectStr.Length; i++)
		{
			bool isActive = curDay == i + 1;
			if (selectStr[i].activeSelf != isActive)
				selectStr[i].SetActive(isActive);
		}
		// Keeps five rows in view: with 12 rows and openTime 9 only 3 remain, so openTime becomes
		// 7; with fewer than five rows the value turns negative.
		if(list.Count-openTime<5 || allTimeOut)
			openTime = list.Count - 5;
		// Each row step moves the grid 90 units from a base of 156: openTime 7 gives y = 786.
		grid.transform.localPosition = new Vector3(0, 156 + 90 * openTime);

        panel.enabled = true;
		gameObject.SetActive(true);
	}

    public void UpdateInfo(Transform parentTrans, DailyActiveNoticeInfo info, bool isTimeout)
    {
		int curDay = Singleton<MiracleTime>.Instance.CurDayOfWeek;

        MiracleUIDailyNoticeItem item = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIDailyNoticeItem>(parentTrans.gameObject);
        item.InitItem();

        // openDay holds one activity id per weekday, read against the seven labels in labStr.
        for (int i = 0; i < info.openDay.Length; i++)
        {
            UILabel typeLab = item.labStr[i];
            DailyActiveDataInfo dataInfo = InfoMgr<DailyActiveDataInfo>.Instance.GetInfo(info.openDay[i]);
            if (dataInfo != null)
            {
                // The label's name carries the activity id that OnClickOpen parses back; "0" marks
                // an empty slot.
                typeLab.name = dataInfo.ID.ToString();
                typeLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(dataInfo.nameid);
            }
            else
            {
                typeLab.name = "0";
                typeLab.text = string.Empty;
            }
            typeLab.color = isTimeout ? Color.gray : Color.white;

            // The handler is attached only when no listener component exists yet on the label.
            if (null == typeLab.gameObject.GetComponent<UIEventListener>())
            {
                UIEventListener.Get(typeLab.gameObject).onClick = OnClickOpen;
            }

			// Today's column fills the Time label from openDate seconds: 34200 gives "9:30";
			// minutes are zero-padded, hours are not.
			if (curDay == i + 1)
			{
				typeLab = parentTrans.transform.Find("Time").GetComponent<UILabel>();
				int min = info.openDate % 3600 / 60;
				typeLab.text = string.Format("{0}:{1}", info.openDate / 3600, (min >= 10 ? min.ToString() : "0" + min.ToString()));
			}
        }
    }

    public void OnClickOpen(GameObject go)
    {
        // Reads the id that UpdateInfo stored in the label's name.
        int id = int.Parse(go.name);
        DailyActiveDataInfo info = InfoMgr<DailyActiveDataInfo>.Instance.GetInfo(id);
        if (info == null)
        {
            return;
        }
        string rewardDetail = "0/0";
        MiracleDailyActiveData.ActiveState state;
        DailyActiveRewardInfo rewardInfo = Singleton<MiracleDailyActiveData>.Instance.GetRewardInfoBy_DataInfo(info);
        // Score text is taken times × singlescore over singlescore × maxtimes: 2 takes at 10 with
        // max 5 gives "20/50"; without reward info or with zero singlescore it stays "0/0".
        if  (rewardInfo != null && rewardInfo.singlescore != 0)
        {
            rewardDetail = (Singleton<MiracleDailyActiveData>.Instance.GetActiveHaveTakeTimes((uint)rewardInfo.ID) * rewardInfo.singlescore) + "/" + (rewardInfo.singlescore * rewardInfo.maxtimes);
        }

        int status = 1; // 1,活动已结束  2,活动已完成 3黑色结束时间 4，非活动区域不变色
        string time = string.Empty;
        // classtype 1 uses a fixed text by timeID and keeps status 1; other types take their
        // status from the active state.
        if (info.classtype == 1)
        {
			time = Singleton<MiracleLanguageManager>.Instance.GetText(info.timeID);
        }
        else
        {
            string time1;
            uint timeTemp = 0;
            uint needTime = 0;
            time1 = Singleton<MiracleDailyActiveData>.Instance.GetActiveTimeInfo(info, ref timeTemp, ref needTime);
            // The state arrives as a number through timeTemp and is cast to ActiveState.
            state = (MiracleDailyActiveData.ActiveState)timeTemp;
            switch (state)
            {
                case MiracleDailyActiveData.ActiveState.OnGoing:
                    time = Singleton<MiracleLanguageManager>.Instance.GetText(818);		// 未参与
                    status = 4; break;
                case MiracleDailyActiveData.ActiveState.UnStart:
                    time = Singleton<MiracleLanguageManager>.Instance.GetText(821, time1);		// 未开始
                    status = 3; break;
                case MiracleDailyActiveData.ActiveState.HaveFinish:
                    time = Singleton<MiracleLanguageManager>.Instance.GetText(820);		// 已完成
                    status = 2; break;
                case MiracleDailyActiveData.ActiveState.TimesOut:
                    time = Singleton<MiracleLanguageManager>.Instance.GetText(819);		// 活动已结束
                    status = 1;
                    break;
            }
        }

        Singleton<MiracleDailyActiveData>.Instance.DailyManager.OnClickOpenActiveDetailInfo(info, null, rewardDetail, time, status);    
    }

    public void OnClickClose(GameObject go = null)
    {
        if (panel != null)
        {
            // Clip offset, position and spring target are all reset to x = -46 so the list reopens
            // at its start.
            panel.clipOffset = Vector2.zero;
            panel.transform.localPosition = new Vector3(-46F, 0f, 0f);
            panel.enabled = false;
            SpringPanel mSpringPanel = panel.GetComponent<SpringPanel>();
            if (mSpringPanel != null)
            {
                mSpringPanel.target = new Vector3(-46F, 0f, 0F);
            }
        }
        gameObject.SetActive(false);
        // Reward particles are restored only when the activity detail view is not showing.
        if (!Singleton<MiracleDailyActiveData>.Instance.DailyManager.activeDetailObj.activeSelf)
        {
            Singleton<MiracleDailyActiveData>.Instance.DailyManager.ControlRewardParticleItems(true);
        }
    }
}
