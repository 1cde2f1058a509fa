/*
 * Holds one hunting-point row's labels, map id and position. On click it passes the map id and
 * position to UIOnlinePracticePanel and ExpFlowManager, and moves the selection marker (child 3)
 * using OnLineControler.lastSelectObj.
 */
using UnityEngine;

public class OnlineMonsterPointItem : MonoBehaviour
{
	public Transform selectFlag;
	
	public int monsterMapid;
	public string monsterPos;
	public string dropItem;
	
	private bool isInit = false;
	private Transform trans;
	
	public void Awake()
	{
		Init();
	}

	public void Init()
	{
		if(isInit)
		{
			return;
		}
		isInit = true;
		trans = transform;
		selectFlag = trans.FindChild("select");
		// A click on the row itself calls OnThisClick.
		UIEventListener.Get(gameObject).onClick = OnThisClick;
	}


	public void SetData(string name,string level,string exp,string monPos,int mapid,bool select = false)
	{
		Init();
		
		trans.GetChild(0).GetComponent<UILabel>().text = name;
		trans.GetChild(1).GetComponent<UILabel>().text = level;
		trans.GetChild(2).GetComponent<UILabel>().text = exp;
		monsterMapid = mapid;
		monsterPos = monPos;
	}

	public void OnThisClick(GameObject go)
	{
		DebugUtil.Log(string.Format("<color=yellow>怪物位置:{0}</color>",monsterPos));
		UIOnlinePracticePanel.Instance.monsterMapId = monsterMapid;//monsterMap输入
        UIOnlinePracticePanel.Instance.targetPosition = monsterPos;

        ExpFlowManager.Instance.monsterMapId = monsterMapid;//monsterMap输入
        ExpFlowManager.Instance.targetPosition = monsterPos;

		if(OnLineControler.lastSelectObj != null)
		{
			// Rows are compared by name; clicking the selected row again updates the targets but
			// leaves the markers alone.
			if(OnLineControler.lastSelectObj.name == go.name)
			{
				return;
			}
			else
			{
				OnLineControler.lastSelectObj.transform.GetChild(3).gameObject.SetActive(false);
			}
		}
		
		go.transform.GetChild(3).gameObject.SetActive(true);
		
		OnLineControler.lastSelectObj = go;
	
	}
	
	
	
}
