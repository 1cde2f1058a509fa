/*
 * Hosts the quiz entry on the party screen: an open button, the quiz dialog and a countdown tip.
 * ShowMenu runs Init lazily and hides the dialog. It shows the open button only while the player's
 * progress is behind the current question count and the other button allows it, then starts the
 * pre-quiz countdown. Opening the dialog builds question and answer texts from table data; for an
 * already answered question it shows the stored result read-only. A single repeating UpdateTime
 * drives both countdowns, and each start cancels the previous schedule first.
 */
using UnityEngine;
using System.Collections.Generic;
using Proto;
public class MiracleUIQustionAnswerControl : MonoBehaviour
{

    public MiracleUIQustionAnswer anserObj;
    GameObject openAansBtn;
    GameObject timeTipsObj;
    UILabel timeLab;
    /// <summary>
    /// Seconds left, shared by the pre-quiz countdown and the per-question countdown.
    /// </summary>
    uint quesLastTime;

    /// <summary>
    /// Offset from the party start time to the quiz start, parsed in Init from a constant table
    /// entry; the parse throws if that entry is not numeric.
    /// </summary>
    uint qustStartTime;
    bool haveInit;
    public void Init()
    {
        haveInit = true;
        Transform trans = transform;
        anserObj = trans.Find("AnserObj").GetComponent<MiracleUIQustionAnswer>();

        anserObj.Init();


        openAansBtn = trans.Find("UI_AllianceTestBtn").gameObject;
        UIEventListener.Get(openAansBtn).onClick = OnClickOpenAnser;

        timeTipsObj = trans.Find("TimeTipsObj").gameObject;
        timeLab = trans.Find("TimeTipsObj/Label").gameObject.GetComponent<UILabel>();

        qustStartTime = uint.Parse(InfoMgr<ConstData>.Instance.GetInfo(190).constdata);
         
    }


    public bool CanShowAnserBtn
    {
        // True when there is no game UI, no DrankControl, or its open button is inactive; the quiz
        // button is shown only while that other button is hidden.
        get { return null == MiracleGameManager.Instance.GameUI || null == MiracleGameManager.Instance.GameUI.DrankControl || !MiracleGameManager.Instance.GameUI.DrankControl.openDrankBtn.activeSelf; }
    }

    public void ShowMenu()
    {
        if (!haveInit)
        {
            Init();
        }
        ControlGameObjectShow(anserObj.gameObject, false);
        // Progress below the current question count means the current question is still
        // unanswered.
        if (Singleton<MiracleAllienceData>.Instance.myQuizProgress < Singleton<MiracleAllienceData>.Instance.curQustionCount)
        {
            DebugUtil.Log(Singleton<MiracleAllienceData>.Instance.myQuizProgress + " 可以继续答题 " + Singleton<MiracleAllienceData>.Instance.curQustionCount);
            ControlGameObjectShow(openAansBtn, CanShowAnserBtn);
        }
        else
        {
            ControlGameObjectShow(openAansBtn, false);
        }
        UpdateAnserTime();
    }

    public void ShowAnserBtn()
    {
        ControlGameObjectShow(openAansBtn, CanShowAnserBtn);
    }

    public void UpdateAnserTime()
    {
        bool showTime = false;
        if(Singleton<MiracleAllienceData>.Instance.GetPartyState() == GuildPartyState.GuildPartyState_Open
           && Singleton<MiracleAllienceData>.Instance.GetPartyState() != GuildPartyState.GuildPartyState_QuizStart)
        {
            DebugUtil.Log("cur time " + Singleton<ToolHelper>.Instance.ConverToLocalTime(Singleton<MiracleTime>.Instance.CurServerTime)+" start time "+ Singleton<ToolHelper>.Instance.ConverToLocalTime(Singleton<MiracleAllienceData>.Instance.AlliencePartyData.startTime+qustStartTime));
           // Example: party start 1000, offset 300, now 1250 gives 1000+300-1250+1 = 51.
           // UpdateTime's immediate first tick consumes the extra second, so 50 is shown.
           if(Singleton<MiracleTime>.Instance.CurServerTime <= Singleton<MiracleAllienceData>.Instance.AlliencePartyData.startTime + qustStartTime)
            {
                quesLastTime =(uint) (qustStartTime +Singleton<MiracleAllienceData>.Instance.AlliencePartyData.startTime - Singleton<MiracleTime>.Instance.CurServerTime + 1);
            showTime = true;
            }
        }
        ControlGameObjectShow(timeTipsObj, showTime);
        if (showTime)
        {
            DebugUtil.Log("答题开始倒计时 lastTime "+quesLastTime);
            StopTimeUpdateTime();
            // A start delay of 0 makes the first tick run at once, so the label is filled without
            // waiting a second.
            InvokeRepeating("UpdateTime", 0, 1);
        }
    }

    void ControlGameObjectShow(GameObject go,bool isShow)
    {
        // Calls SetActive only when the state actually changes.
        if (go.activeInHierarchy != isShow)
        {
            go.SetActive(isShow);
        }
    }


    public void OpenQustionAnswerBox(string questionMsg, List<string> answerLis, int correctCount, int totalCount, int rightAnser, bool enableSelect = true)
    {
        // Any open voice-input panel is closed before the dialog appears.
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIVoiceInputTips))
        {
            MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIVoiceInputTips);
        }
        ControlGameObjectShow(anserObj.gameObject, true);
        ControlGameObjectShow(openAansBtn.gameObject, false);
        anserObj.OpenAnsterBox(questionMsg, answerLis, correctCount, totalCount, rightAnser, enableSelect);
        StartTimeUpdateTime();
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UI_Chat))
        {
            MiracleChatPanel.Instance.CloseChat(null);
        }
    }

    public void ShowQustionAnswerResult(bool isCorrect, int correctCount, int totalCount, bool needReset = true)
    {
        ControlGameObjectShow(anserObj.gameObject, true);
        ControlGameObjectShow(openAansBtn.gameObject, false);
        anserObj.ShowResult(isCorrect, correctCount, totalCount, needReset);
    }
    public void OnClickOpenAnser(GameObject go = null)
    {
        // Answering is allowed only while progress is behind the current question count; otherwise
        // the dialog opens read-only.
        bool enableSelect = Singleton<MiracleAllienceData>.Instance.myQuizProgress < Singleton<MiracleAllienceData>.Instance.curQustionCount;
        DebugUtil.Log("cur count " + Singleton<MiracleAllienceData>.Instance.myQuizProgress+ " total count "+ Singleton<MiracleAllienceData>.Instance.curQustionCount+ " 可以继续选择答题 " + enableSelect);

        GuildPartyQuizInfo data = InfoMgr<GuildPartyQuizInfo>.Instance.GetInfo(Singleton<MiracleAllienceData>.Instance.curQustionID);
        List<string> ansLis = new List<string>();
        for (int i = 0; i < data.answers.Length; i++)
        {
            // Each answer entry is a text id that is turned into a localized string.
            ansLis.Add(Singleton<MiracleLanguageManager>.Instance.GetText(data.answers[i]));
        }
        // data.result is passed on as the 1-based number of the correct answer.
        OpenQustionAnswerBox(Singleton<MiracleLanguageManager>.Instance.GetText(data.questionID), ansLis, Singleton<MiracleAllienceData>.Instance.curQustionCorrectTimes, Singleton<MiracleAllienceData>.Instance.PartyQustionMaxTime, data.result, enableSelect);
        if (!enableSelect)
        {
            // Shows the player's last outcome with needReset false over the read-only dialog.
            ShowQustionAnswerResult(Singleton<MiracleAllienceData>.Instance.myLastQuizOk, Singleton<MiracleAllienceData>.Instance.curQustionCorrectTimes, Singleton<MiracleAllienceData>.Instance.PartyQustionMaxTime,false);
        }


        StartTimeUpdateTime();
    }


    public void StartTimeUpdateTime()
    {
        StopTimeUpdateTime();
        // Example: remainQuizeTime 20, remainQuizeTime1 1000 and server time 1005 give serverTime
        // 1005-1001 = 4 and quesLastTime 21-4 = 17, so the first tick shows 16. If serverTime is
        // not smaller than quesLastTime, the full time is kept.
        quesLastTime = Singleton<MiracleAllienceData>.Instance.remainQuizeTime+1;

        uint serverTime = 0;
        if (Singleton<MiracleTime>.Instance.CurServerTime >= Singleton<MiracleAllienceData>.Instance.remainQuizeTime1+1)
        {
            serverTime = Singleton<MiracleTime>.Instance.CurServerTime - (Singleton<MiracleAllienceData>.Instance.remainQuizeTime1+1);
        }

        if (quesLastTime > serverTime)
        {
            quesLastTime -= serverTime;
        }
        
        InvokeRepeating("UpdateTime", 0, 1);
    }

    void StopTimeUpdateTime()
    {
        if (IsInvoking("UpdateTime"))
        {
            CancelInvoke("UpdateTime");
        }
    }

    public void UpdateTime()
    {
        // quesLastTime is a uint, so this check stops it wrapping around below zero; once at 0 it
        // stays 0.
        if (quesLastTime != 0)
        {
            quesLastTime--;
        }
        if (anserObj.gameObject.activeInHierarchy)
        {
            anserObj.UpdateTimeLab(quesLastTime);
        }
        if (quesLastTime == 0)
        {
            // At zero the repeat is cancelled and the pre-quiz tip is hidden.
            StopTimeUpdateTime();
            //hide
            ControlGameObjectShow(timeTipsObj, false);
        }

        if (timeTipsObj.gameObject.activeInHierarchy)
        {
            // Formats minutes and zero-padded seconds, for example 125 becomes "2:05".
            uint sSec = quesLastTime % 60;
            string ssStr = sSec < 10 ? "0" + sSec.ToString() : sSec.ToString();
            timeLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(1074, new object[] { (quesLastTime / 60).ToString() + ":" + ssStr});
        }
    }


}
