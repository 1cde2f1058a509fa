/*
 * Shows kill-monster experience in a label while enabled. It polls the shared MiracleBuffMessage
 * singleton every onlineRecordExpRote seconds and rewrites the text only when the value read
 * changes.
 */
using UnityEngine;
using System;

public class MiracleUIExpDetailKillMonster : MonoBehaviour {
    public UILabel killMonster;
    public UISprite sprite_bg;

    public UInt64 lastonlineCurKillMonsterExp;
    public int onlineRecordExpRote = 3;
    public bool isShow = false;
	// Use this for initialization
    public void Awake()
    {
        Init();
    }
    public void Init()
    {
        Transform trans = transform;
        sprite_bg = trans.GetComponent<UISprite>();
        killMonster = trans.FindChild("Label").GetComponent<UILabel>();
        
        
    }
	public void OnEnable () 
    {
     
        // UInt64.MaxValue marks "nothing shown yet", so the first UpdateTimer after enabling
        // differs from any ordinary reading and writes the label.
        lastonlineCurKillMonsterExp = UInt64.MaxValue;
        MiracleBuffMessage.Instance.ClearOnlineExp();
        // The direct call fills the label in this frame. The repeating call starting at delay 0
        // then finds no change unless the value moved.
        UpdateTimer();
        // The period is in seconds (3 by default). OnDisable cancels it, so re-enabling never
        // stacks two repetitions.
        InvokeRepeating("UpdateTimer", 0, onlineRecordExpRote);
	}

    public void OnDisable()
    {
        CancelInvoke("UpdateTimer");
    }

	
	public void UpdateTimer () 
    {
        MiracleBuffMessage.Instance.CheckOnlineHangUpTimeOut();
        // A nonzero onlineLastKillMonsterExp takes priority; onlineCurKillMonsterExp is shown only
        // when it is 0.
        UInt64 curKillMonsterExp = MiracleBuffMessage.Instance.onlineLastKillMonsterExp == 0 ? MiracleBuffMessage.Instance.onlineCurKillMonsterExp : MiracleBuffMessage.Instance.onlineLastKillMonsterExp;
        if (lastonlineCurKillMonsterExp != curKillMonsterExp)
        {
            killMonster.text = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(888).cn,
                                              Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.expItemId, curKillMonsterExp));
            lastonlineCurKillMonsterExp = curKillMonsterExp;
        }
	}
}
