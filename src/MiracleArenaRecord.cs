/*
 * Arena record popup: on Awake it finds its widgets and clones the hidden ArenaRecordItem template
 * 30 times under the grid, and on every enable it refills those rows from
 * MiracleArenaMessage.ArenaRecordList. Row i shows record i, so at most 30 records appear and
 * unused rows are hidden. Awake runs before the first OnEnable, so the rows exist when UpdateInfo
 * first fills them. Closing only deactivates the object, so reopening refreshes the list; the
 * clones are destroyed in OnDestroy.
 */
using Proto;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using ArenaRecord = DB.ArenaRecord;

//竞技场记录
public class MiracleArenaRecord : MonoBehaviour
{
	private GameObject go_RecordItem;

	private UIGrid grid_Record;

	private UIScrollView scroll_Record;

	public void Awake()
	{
		this.OnParseComponent();
		this.CreateItemList();
	}
	public void OnEnable()
	{
		this.UpdateInfo();
	}
	private void OnDisable()
	{
	}
	public void OnDestroy()
	{
		this.ClearItemList();
	}
	public void OnParseComponent()
	{
		this.go_RecordItem = base.transform.FindChild("Scroll View/ArenaRecordItem").gameObject;
		this.grid_Record = base.transform.FindChild("Scroll View/Grid").GetComponent<UIGrid>();
		this.scroll_Record = base.transform.FindChild("Scroll View").GetComponent<UIScrollView>();
		UIEventListener.Get(base.transform.FindChild("MainBG/ClosedBtn").gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClick_Close);
	}

	//创建记录列表
	public void CreateItemList()
	{
		this.RecordItemList.Clear();
		// The template is hidden so it never shows as a record itself.
		this.go_RecordItem.SetActive(false);
		GameObject game = null;
		for (int i = 0; i < 30; i++)
		{
            game = NGUITools.AddChild(grid_Record.gameObject, go_RecordItem);
			this.RecordItemList.Add(game);
		}
		// Asks the grid to lay out the new rows on its next update.
		this.grid_Record.repositionNow = true;
	}

    //清理记录列表
	public void ClearItemList()
	{
        RecordItemList.ForEach((x) => 
        {
            // The null check skips entries that Unity already reports as destroyed.
            if (null != x)
            {
                UnityEngine.Object.Destroy(x);
            }
        });
		
		this.RecordItemList.Clear();
	}

	public void UpdateInfo()
	{
		string text = string.Empty;
		List<ArenaRecord> arenaRecordList = Singleton<MiracleArenaMessage>.Instance.ArenaRecordList;
		GameObject gameObject = null;
		ArenaRecord current = null;
        for (int i = 0; i < RecordItemList.Count; i++)
        {
            gameObject = RecordItemList[i];
            // Rows past the end of the record list are hidden; with 12 records, rows 12 to 29 are
            // hidden.
            if (i >= arenaRecordList.Count)
            {
                gameObject.SetActive(false);
            }
            else
            {
                gameObject.SetActive(true);
                current = arenaRecordList[i];
                // The text is picked by challenge, result and rankChanged: a won challenge with a
                // rank change uses text 704 with the opponent name and rankChange, won without
                // change 1317, lost 703; otherwise the texts are 702 with rankChange, 1318 and
                // 701, and a rank change of 0 uses 1319 with the ConstData 451 value instead.
                if (current.challenge)
                {
                    if (current.result)
                    {
                        if (current.rankChanged)
                        {
                            // opponentName holds UTF-8 bytes, so it is decoded before being
                            // formatted into the text.
                            text = Singleton<MiracleLanguageManager>.Instance.GetText(704, new object[]
                            {
                               Encoding.UTF8.GetString(current.opponentName), 
                               current.rankChange
                            });
                        }
                        else
                        {
                            text = Singleton<MiracleLanguageManager>.Instance.GetText(1317, new object[]
                            {
                               Encoding.UTF8.GetString(current.opponentName)
                            });
                        }
                    }
                    else
                    {
                        text = Singleton<MiracleLanguageManager>.Instance.GetText(703, new object[]
                        {

                            Encoding.UTF8.GetString(current.opponentName)
                        });
                    }
                }
                else
                {
                    if (current.result)
                    {
                        if (current.rankChanged)
                        {
                            if (current.rankChange == 0u)
                            {
                                text = Singleton<MiracleLanguageManager>.Instance.GetText(1319, new object[]
                                {
                               Encoding.UTF8.GetString(current.opponentName), 
                               InfoMgr<ConstData>.Instance.GetInfo(451).constdata
                                });
                            }
                            else
                            {
                                text = Singleton<MiracleLanguageManager>.Instance.GetText(702, new object[]
                                {
                               Encoding.UTF8.GetString(current.opponentName), 
                               current.rankChange
                                });
                            }
                        }
                        else
                        {
                            text = Singleton<MiracleLanguageManager>.Instance.GetText(1318, new object[]
                            {
                               Encoding.UTF8.GetString(current.opponentName)
                            });
                        }
                    }
                    else
                    {
                        text = Singleton<MiracleLanguageManager>.Instance.GetText(701, new object[]
                        {

                            Encoding.UTF8.GetString(current.opponentName)
                        });
                    }
                }
                gameObject.transform.FindChild("List/Label").GetComponent<UILabel>().text = text;
                // time is read as Unix seconds and shown as year-month-day hour:minute.
                gameObject.transform.FindChild("List/Label_Time").GetComponent<UILabel>().text = new System.DateTime(1970, 1, 1, 0, 0, 0).AddSeconds((double)arenaRecordList[i].time).ToString("yyyy-MM-dd HH:mm");
            }
        }
		// After rows are shown or hidden, the scroll view goes back to its start and the grid lays
		// the rows out again.
		this.scroll_Record.ResetPosition();
		this.grid_Record.Reposition();
	}
	public void OnClick_Close(GameObject go)
	{
		base.gameObject.SetActive(false);
	}
	/// <summary>
	/// Pool of the 30 cloned rows; row i displays record i.
	/// </summary>
	private List<GameObject> RecordItemList = new List<GameObject>();

}
