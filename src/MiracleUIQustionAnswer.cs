/*
 * Drives one alliance quiz dialog with four answer buttons and a push-to-talk voice button. Init
 * must run first: it finds every child widget and wires clicks, presses and drags. The controller
 * calls OpenAnsterBox to show a question. A click on an answer disables the buttons and sends the
 * choice, and ShowResult then marks the correct answer and the verdict. Recording starts once a
 * press has opened the timer panel. It stops on release, on an upward drag that sets cancel, or
 * when the timer runs out.
 */
using Proto;
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;
public class MiracleUIQustionAnswer : MonoBehaviour
{
    UILabel correctTimesLab;
    UILabel costTimeLab;
    UILabel quesionLab;


    List<UILabel> answerLabList;
    List<BoxCollider> anserCollderList;
    List<GameObject> anserRightTipsList;
    List<GameObject> anserRightBgList;
    GameObject lastClickSpr;



    UISprite resultSpr;
    /// <summary>
    /// Holds the 1-based number of the correct answer as passed to OpenAnsterBox; ShowResult
    /// subtracts one to index the tip list.
    /// </summary>
    int rightAnswerIndex=1;
    public int pos=-1;

    UILabel getExpLab;
    #region voice
    GameObject Mic_allianceBtn;
    GameObject ui_point;
    GameObject ui_line;
    /// <summary>
    /// Passed to the record-stop call. Only an upward drag sets it, and it is reset to false when a
    /// new recording begins.
    /// </summary>
    bool cancel;
    float interval;

    /// <summary>
    /// Mirrors the voice button's press state. The timer panel's asynchronous callback checks it,
    /// so a press released before the panel loads starts no recording.
    /// </summary>
    bool isPress;
    #endregion
    public void Init()
    {
        Transform trans = transform;
        UIEventListener.Get(trans.Find("Background/BG/Btn_Close").gameObject).onClick = OnClickClose;

        resultSpr = trans.Find("Background/UI_ResultMark").GetComponent<UISprite>();
        answerLabList = new List<UILabel>();
        anserCollderList = new List<BoxCollider>();
        anserRightTipsList = new List<GameObject>();
        anserRightBgList = new List<GameObject>();
        // Children named 1 to 4 are the answer buttons, so list index i-1 belongs to child i.
        // OnClickSelectThis parses that name back into the answer number.
        for (int i = 1; i < 5; i++)
        {
            UILabel l = trans.Find(i.ToString() + "/Label_Answer").GetComponent<UILabel>();
            anserCollderList.Add(l.transform.parent.gameObject.GetComponent<BoxCollider>());

            UIEventListener.Get(l.transform.parent.gameObject).onClick = OnClickSelectThis;
            answerLabList.Add(l);
            anserRightTipsList.Add(l.transform.parent.transform.Find("UI_ResultMark").gameObject);

            anserRightBgList.Add(l.transform.parent.transform.Find("PresstMark").gameObject);

        }

        correctTimesLab = trans.Find("Background/Label_Accurate/Label").GetComponent<UILabel>();
        quesionLab = trans.Find("Background/Label_Question").GetComponent<UILabel>();
        costTimeLab = trans.Find("Background/Label_Times/Label").GetComponent<UILabel>();

        getExpLab = trans.Find("Background/Label_Exp/Label_Num").GetComponent<UILabel>();

        ControlShowRightTips(false);
        Mic_allianceBtn = trans.Find("VoiceBtn").gameObject;
        ui_point = trans.Find("UI_PlayTips/UI_Point").gameObject;
        ui_line = trans.Find("UI_PlayTips/UI_Line").gameObject;
        UIEventListener.Get(Mic_allianceBtn).onPress = this.Talk;
        UIEventListener.Get(Mic_allianceBtn).onDrag = CancelTalk;
        UIEventListener.Get(trans.Find("UI_PlayTips").gameObject).onClick = OnClickPlayVoice;
    }

    public void OnClickPlayVoice(GameObject go)
    {
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
        {
            // Flips the stored auto-play setting and then redraws the switch to match it.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.EnableAllienceVoiceAutoPlay = !Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.EnableAllienceVoiceAutoPlay;
            UpdatePlayerVoice();
        }
    }

    public void UpdatePlayerVoice()
    {
        // Reads the hero role with no null check, so an online hero must exist. When auto-play is
        // on, the knob sits at x=20 with the line shown; when off, it sits at x=-20 with the line
        // hidden.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.EnableAllienceVoiceAutoPlay)
        {
            ui_point.transform.localPosition = new Vector3(20, 0, 0);
            ui_line.SetActive(true);
        }
        else
        {
            ui_point.transform.localPosition = new Vector3(-20, 0, 0);
            ui_line.SetActive(false);
        }
    }

    void CancelTalk(GameObject go, Vector2 delta)
    {
        // Only a drag more than 3 units upward while still pressed cancels the recording. The
        // release that follows still reaches Talk and calls ForceRecordStop again, with cancel
        // still true.
        if (isPress && delta.y > 3)
        {
            cancel = true;
            isPress = false;
            ForceRecordStop();
        }
    }

    public void Talk(GameObject go, bool press)
    {
        isPress = press;
        if (press)
        {
            if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5027),true, false);
                return;
            }
            MiracleChatButton.Instance.pos = 128;
            // Music stays muted for the whole recording; ForceRecordStop unmutes it.
            MiracleAudioManager.Instance.MuteMusic(true);
            ShowCountTimer();
        }
        else
        {
            ForceRecordStop();
        }
    }



    public void ShowCountTimer()
    {
        // Creates the voice folder before the recorder is asked to write into it.
        if (!System.IO.Directory.Exists(FileHelper.Instance.savepath_voice))
        {
            System.IO.Directory.CreateDirectory(FileHelper.Instance.savepath_voice);
        }

        
        MiracleUIManager.Instance.ShowPanel<MiracleUIVoiceTimer>(MiracleEnumType.UIType.UIVoiceInputTips, Vector3.zero,
        (timer) =>
        {
            // The panel loads asynchronously, so the press may already be over by now; in that
            // case the panel is hidden and nothing is recorded.
            if (isPress)
            {
                cancel = false;
                interval = Time.realtimeSinceStartup;
                // When the timer runs out it calls ForceRecordStop, which ends the recording the
                // same way a release does.
                timer.BeginTimer(ForceRecordStop);
                // The name comes from DateTime.ToFileTime, a count of 100-nanosecond ticks, so
                // each press gets its own .amr file.
                string filePath = string.Format("{0}{1}.amr", FileHelper.Instance.savepath_voice, (DateTime.Now.ToFileTime()));
                Singleton<MiracleUISocialVoiceUtil>.Instance.YunVa_RecordStart(filePath);
            }
            else
            {
                HideCountTimer();
            }
        });
    }

    public void HideCountTimer()
    {
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIVoiceInputTips);
    }

    public void ForceRecordStop()
    {
        HideCountTimer();
        MiracleAudioManager.Instance.MuteMusic(false);
        // The cancel flag tells the recorder whether to discard the take instead of keeping it.
        Singleton<MiracleUISocialVoiceUtil>.Instance.YunVa_RecordStop(cancel);
    }


    
    public void OpenAnsterBox(string questionMsg, List<string> answerLis, int correctCount, int totalCount, int rightAnser,bool enableSelect=true)
    {
        UpdatePlayerVoice();//update voice btn
        // Formats the heading from the current question number, the total and the question text.
        quesionLab.text =Singleton<MiracleLanguageManager>.Instance.GetText(5279,new object[]{ Singleton<MiracleAllienceData>.Instance.curQustionCount.ToString(), totalCount.ToString(), questionMsg });
        getExpLab.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.expItemId, Singleton<MiracleAllienceData>.Instance.myQuizTotalExp);

        // Rewrites only as many labels as there are answers; answerLis may hold at most four
        // entries, and any unused labels keep their earlier text.
        for (int i = 0; i < answerLis.Count; i++)
        {
            answerLabList[i].text = answerLis[i];
        }
        rightAnswerIndex = rightAnser;

        if (resultSpr.enabled)
        {
            resultSpr.enabled = false;
        }

        // With enableSelect false, the question was already answered: the buttons stay off and the
        // earlier marks are not cleared, so ShowResult can redraw over them.
        EnableAnserBtnCollder(enableSelect);

        UpdateCostTime(correctCount,totalCount);
        if (enableSelect)
        {
            ControlShowRightTips(false);
            HidenSelectBgSpr();
        }

    }

    /// <summary>
    /// Shows correctCount/totalCount, for example 3/10. The label's parent row is hidden when
    /// totalCount is 0 or less.
    /// </summary>
    public void UpdateCostTime(int correctCount,int totalCount)
    {
        if (totalCount > 0)
        {
            if (!correctTimesLab.transform.parent.gameObject.activeInHierarchy)
            {
                correctTimesLab.transform.parent.gameObject.SetActive(true);
            }

            correctTimesLab.text = correctCount.ToString()+"/"+totalCount.ToString();
        }
        else
        {
            if (correctTimesLab.transform.parent.gameObject.activeInHierarchy)
            {
                correctTimesLab.transform.parent.gameObject.SetActive(false);
            }
        }
    }

    public void EnableAnserBtnCollder(bool enable)
    {
        for (int i = 0; i < anserCollderList.Count; i++)
        {
            anserCollderList[i].enabled = enable;
        }
    }

    public void ShowResult(bool isCorrect, int correctCount, int totalCount,bool needReset=true)
    {
            if (!resultSpr.enabled)
            {
                resultSpr.enabled = true;
            }
            resultSpr.spriteName = isCorrect ? "UI_CheckMark01_" : "UI_CheckMark02_";

            UpdateCostTime(correctCount, totalCount);

            // Shows only the correct answer's mark; the player's own pick keeps the press
            // highlight set in OnClickSelectThis.
            ControlShowRightTips(rightAnswerIndex - 1, true);
    }

    public void ControlShowRightTips(bool isSHow)
    {
        for (int i = 0; i < anserRightTipsList.Count; i++)
        {
            // The background highlight follows the tip and is toggled only when the tip's state
            // differs from the request.
            if (anserRightTipsList[i].activeInHierarchy != isSHow)
            {
                anserRightTipsList[i].SetActive(isSHow);
                anserRightBgList[i].SetActive(isSHow);
            }
        }
    }

    public void ControlShowRightTips(int anserIndex,bool isSHow)
    {
        DebugUtil.Log("show right index " +anserIndex+" isshow "+isSHow);
        // Takes a 0-based index: a rightAnswerIndex of 1 addresses entry 0.
        if (anserRightTipsList[anserIndex].activeInHierarchy != isSHow)
        {
            anserRightTipsList[anserIndex].SetActive(isSHow);
        }
    }

    public void OnClickClose(GameObject go)
    {
        gameObject.SetActive(false);
        // After hiding, asks the answer control to decide again whether the open button may show.
        Singleton<MiracleAllienceData>.Instance.alliencenAnswerControl.ShowAnserBtn();

    }

    public void OnClickSelectThis(GameObject go)
    {
        // Turns the buttons off at once so a second click cannot send a second answer before
        // OpenAnsterBox enables them again.
        EnableAnserBtnCollder(false);
        // go.name is "1" to "4" as laid out in Init, so the index sent is 1-based.
        int selectIndex = int.Parse(go.name);
        DebugUtil.Log("OnClickSelectThis " + selectIndex);
        Singleton<MiracleAllienceData>.Instance.SendQustionMsg(selectIndex);

        // Remembered so HidenSelectBgSpr can clear this highlight when the next question opens.
        lastClickSpr = go.transform.Find("PresstMark").gameObject;
        lastClickSpr.SetActive(true);
    }

    public void HidenSelectBgSpr()
    {
        if (null != lastClickSpr)
        {
            lastClickSpr.SetActive(false);
        }
    }

    public void UpdateTimeLab(uint time)
    {
        // Shows the remaining time as raw seconds, with no minute formatting.
        costTimeLab.text = time.ToString();
    }



   

}
