/*
 * Shows the remaining online-practice time and the accumulated experience, refreshing once a
 * minute while enabled. InitComponment looks up the labels under the background child, runs only
 * once because of a flag, and is called before any text is written. OnEnable starts a repeating
 * UpdateTimer that pulls values from the hero role, and OnDisable stops it.
 */
using System;
using UnityEngine;

public class UIOnlinePractice : MonoBehaviour {
    public UILabel LeftTime;
    public UILabel LeftExp;
    private bool isInit;
    public Transform background;
    private bool haveInit;
    public static UIOnlinePractice Instance;
    private TimeSpan ts;
    private Transform trans;

    public void InitComponment() {
        if (isInit) {
            return;
        }
        isInit = true;

        trans = transform;
        background = trans.FindChild("background");
        LeftTime = background.FindChild("labLeftTime/LeftTime").GetComponent<UILabel>();
        LeftExp = background.FindChild("labLeftExp/LeftExp").GetComponent<UILabel>();
    }
    public void Awake() {
        if (Instance == null) {
            Instance = this;
        }
        InitComponment();
    }
    public void OnEnable() {
        InitComponment();
        // The first refresh runs immediately, then every 60 seconds.
        InvokeRepeating("UpdateTimer", 0, 60);
    }
    public void ShowPanle(bool OpenFirst = false) {
    }
    public void RefreshUIData() {
        ShowExpAndTime(Singleton<MiracleHero>.Instance.OnLineHeroRole.curTotalPrizeTime, Singleton<MiracleHero>.Instance.OnLineHeroRole.curPrizeExp);
    }

    public void UpdateTimer() {
        RefreshUIData();
    }

    public void ShowExpAndTime(uint time, ulong exp) {
        InitComponment();
        // Remaining seconds are the end time minus the server time. For example, 5400 shows 1 hour
        // 30 minutes through language entry 805; whole days are not part of Hours.
        ts = new TimeSpan(0, 0, (int)(Singleton<MiracleHero>.Instance.OnLineHeroRole.curPrizeEndTime - Singleton<MiracleTime>.Instance.CurServerTime));
        // A zero or past end time shows "0".
        if (ts.Ticks <= 0) {
            LeftTime.text = "0";
        } else {
            LeftTime.text = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(805).cn, ts.Hours, ts.Minutes);
        }
        LeftExp.text = exp.ToString();
    }

    public void OnBtnPracticeClick(GameObject go) {
        // Opens the practice panel and calls ShowPanle(true) once it is shown.
        MiracleUIManager.Instance.ShowPanel<UIOnlinePracticePanel>(MiracleEnumType.UIType.UIOnlinePracticePanel,
                        Vector3.zero, practice => {
                            practice.ShowPanle(true);
                        });
    }
    public void OnDisable() {
        CancelInvoke("UpdateTimer");
    }

    public void OnDestroy() {
        if (Instance == this) {
            Instance = null;
        }
    }
}
