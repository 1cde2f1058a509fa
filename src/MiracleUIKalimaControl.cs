/*
 * Drives a two-card panel for the Kalima and castle instances. Init looks up child widgets by
 * fixed paths once, and ShowMenu calls it on first use, then fills both reward cards and writes
 * status, lock and count labels from KalimaTempleData. Clicking a card header plays a horizontal
 * scale tween that opens or closes the matching reward card, and each card remembers which way it
 * goes next. The public state field is written during ShowMenu, so other code reading it sees the
 * castle's activity state from the last time the panel was shown.
 */
using UnityEngine;
using System;
using System.Collections.Generic;using Proto;

public class MiracleUIKalimaControl : MonoBehaviour {

    bool hasInit = false;
    /// <summary>
    /// Tweens for the reward cards under ListInstance/2 and ListInstance/5, indexed the same way as
    /// rewardItem and cardShow.
    /// </summary>
    TweenScale[] scale = new TweenScale[2];
    public MiracleUIKalimaItem[] rewardItem = new MiracleUIKalimaItem[2];
    /// <summary>
    /// 当前页面索引
    /// </summary>
    int curPage = -1;
    /// <summary>
    /// Direction used for the clicked card. Each card keeps its own next direction in cardShow.
    /// </summary>
    bool isShow = true;
    /// <summary>
    /// Next direction per card: true means the next click expands it, and each accepted click flips
    /// the entry.
    /// </summary>
    bool[] cardShow = { true, true };
    GameObject sm_LockObk, klm_LockObk;
    UILabel sm_TimeLab, sm_CountLab;
    UILabel klm_CountLab, klm_TimeLab;

    /// <summary>
    /// Written by reference in ShowMenu through GetActiveTimeInfo, and left at its previous value
    /// when the player cannot enter the temple.
    /// </summary>
    [HideInInspector]
    public MiracleDailyActiveData.ActiveState state = MiracleDailyActiveData.ActiveState.OnGoing;

    /// <summary>
    /// Must run before ShowMenu or a click handler uses the cached widgets. Paths 1 and 4 are the
    /// clickable card headers, and 2 and 5 are the reward cards they open.
    /// </summary>
    public void Init()
    {
        Transform trans = this.transform;

        rewardItem[0] = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIKalimaItem>(trans.Find("ListInstance/2").gameObject);

        rewardItem[1] = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIKalimaItem>(trans.Find("ListInstance/5").gameObject);

        scale[0] = Singleton<ToolHelper>.Instance.GetComponentNeed<TweenScale>(trans.Find("ListInstance/2").gameObject);
        // Collapses the card to zero width and stops its tween, so the first click starts from the
        // closed pose that SetTweenScaleMove expects.
        scale[0].transform.localScale = new Vector3(0, 1, 1);
        scale[0].enabled = false;

        scale[1] = Singleton<ToolHelper>.Instance.GetComponentNeed<TweenScale>(trans.Find("ListInstance/5").gameObject);
        scale[1].transform.localScale = new Vector3(0, 1, 1);
        scale[1].enabled = false;

        UIEventListener.Get(trans.Find("ListInstance/1").gameObject).onClick = OnClickOpenItem;
        UIEventListener.Get(trans.Find("ListInstance/4").gameObject).onClick = OnClickOpenItem;
        UIEventListener.Get(trans.Find("bg/BtnClose").gameObject).onClick = OnClickClose;

        sm_TimeLab = trans.Find("ListInstance/4/Lab_Mark").GetComponent<UILabel>();
        sm_CountLab = trans.Find("ListInstance/4/Lab_Tips").GetComponent<UILabel>();

        klm_TimeLab = trans.Find("ListInstance/1/Lab_Mark").GetComponent<UILabel>();
        klm_CountLab = trans.Find("ListInstance/1/Lab_Tips").GetComponent<UILabel>();

        sm_LockObk = trans.Find("ListInstance/4/Lab_Mark/Sprite").gameObject;
        klm_LockObk = trans.Find("ListInstance/1/Lab_Mark/Sprite").gameObject;

        hasInit = true;
    }

    /// <summary>
    /// 显示界面
    /// </summary>
    public void ShowMenu()
    {
        if(!hasInit)
        {
            Init();
        }

        // The Kalima instance goes on card 2 and the castle on card 5, matching headers 1 and 4
        // that toggle them.
        rewardItem[0].SetItem((int)Proto.SceneState.SceneState_INSTANCE_KALIMA);
        rewardItem[1].SetItem((int)Proto.SceneState.SceneState_INSTANCE_CASTLE);

        //卡利玛统计信息
        int[] C_KaLiMaInfo = Singleton<KalimaTempleData>.Instance.MyKillCountStr();

        klm_CountLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(6107, C_KaLiMaInfo[0], Singleton<KalimaTempleData>.Instance.TotalCountStr[0]);

        bool flag = true;
        // Reaching the total, for example 3 of 3, counts as no runs left, and this branch takes
        // priority over the open-time check.
        if (C_KaLiMaInfo[0] >= Singleton<KalimaTempleData>.Instance.TotalCountStr[0])
        {
            klm_TimeLab.color = Color.red;
            klm_TimeLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(819);
            flag = true;
        }
        else
        {
            bool isOpen = Singleton<KalimaTempleData>.Instance.IsKaLiMaOpen();
            if (isOpen)
            {
                klm_TimeLab.color = Color.green;
                klm_TimeLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(82);
                flag = false;
            }
            else
            {
                klm_TimeLab.color = Color.red;
                //时间差
                int[] timeArray = Singleton<KalimaTempleData>.Instance.KaLiMaTimeStr;
                // Index 2 is compared with indices 0 and 1 as a lower and upper bound; if it lies
                // between them, the label text is not set here. The bounds are formatted as hours
                // and minutes: 37800 becomes 10:30 and 36300 becomes 10:05, with minutes below 10
                // zero-padded.
                if (timeArray[2] < timeArray[0])
                {
                    string min1 = "";
                    int tmp = timeArray[0] % 3600 / 60;
                    if (tmp < 10)
                        min1 = (timeArray[0] / 3600).ToString() + ":" + "0" + tmp.ToString();
                    else
                        min1 = (timeArray[0] / 3600).ToString() + ":" + tmp.ToString();
                    string min2 = "";
                    tmp = timeArray[1] % 3600 / 60;
                    if (tmp < 10)
                        min2 = (timeArray[1] / 3600).ToString() + ":" + "0" + tmp.ToString();
                    else
                        min2 = (timeArray[1] / 3600).ToString() + ":" + tmp.ToString();
                    klm_TimeLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(6111, min1, min2);
                }
                else if (timeArray[2] > timeArray[1])
                {
                    klm_TimeLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(6112);
                }
            }
        }

        // The lock sprite stays visible unless the Kalima is open and runs remain.
        klm_LockObk.SetActive(flag);

        // The castle label starts red and locked. Only the ongoing case with a nonzero first boss
        // value turns it green and unlocks it.
        sm_TimeLab.color = Color.red;
        sm_LockObk.SetActive(true);
        //卡利玛统计信息

        //城堡统计信息
        //先判断VIP
        if (Singleton<KalimaTempleData>.Instance.canEnterTemple)
        {
            uint tmpTime = 0;
            string openTime = Singleton<KalimaTempleData>.Instance.GetActiveTimeInfo(ref state, ref tmpTime);
            switch (state)
            {
                case MiracleDailyActiveData.ActiveState.OnGoing:
                    if (Singleton<KalimaTempleData>.Instance.TempleBossData[0] == 0)
                    {
                        sm_TimeLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(6216);
                    }
                    else
                    {
                        sm_TimeLab.color = Color.green;
                        sm_TimeLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(82);
                        sm_LockObk.SetActive(false);
                    }
                    break;
                case MiracleDailyActiveData.ActiveState.UnStart:
                    // openTime is expected to hold two parts joined by '#', shown as the start and
                    // end of the window.
                    sm_TimeLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(6111, openTime.Split('#')[0], openTime.Split('#')[1]);
                    break;
                case MiracleDailyActiveData.ActiveState.HaveFinish:
                    sm_TimeLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(6112);
                    break;
                case MiracleDailyActiveData.ActiveState.TimesOut:
                    sm_TimeLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(819);
                    break;
            }
        }
        else
        {
            // Without temple access, the label shows a level parsed from constant entry 430
            // instead of a time.
            int lv = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(430).constdata);
            sm_TimeLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(560001003, lv.ToString());
        }
        // Uses the second kill-count entry against the second total, whichever branch ran above.
        sm_CountLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(6105
            , C_KaLiMaInfo[1], Singleton<KalimaTempleData>.Instance.TotalCountStr[1]);

        //城堡统计信息
    }

    /// <summary>
    /// 设置单项移动
    /// </summary>
    /// <param name="scale"></param>
    /// <param name="isShow"></param>
    public void SetTweenScaleMove(TweenScale scale, bool isShow)
    {
        // Rewinds before setting from and to, so each click plays from its start. Expanding goes
        // from zero width to full and collapsing does the reverse, both over 0.2 seconds.
        scale.ResetToBeginning();
        if (isShow)
        {
            scale.from = new Vector3(0, 1, 1);
            scale.to = Vector3.one;
        }
        else
        {
            scale.from = Vector3.one;
            scale.to = new Vector3(0, 1, 1);
        }
        scale.duration = 0.2f;
        scale.PlayForward();
    }
    float lastClickTime = 0;
    public void OnClickOpenItem(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();

        // Clicks within 0.3 seconds of the last accepted one are ignored, although the item box
        // has already been closed.
        if (Time.realtimeSinceStartup - lastClickTime < 0.3f)
            return;

        lastClickTime = Time.realtimeSinceStartup;
        // A header named "1" selects card index 0, and any other name, such as "4", selects index
        // 1.
        curPage = Int32.Parse(go.name);
        int idx = curPage == 1 ? 0 : 1;
        isShow = cardShow[idx];
        SetTweenScaleMove(scale[idx], isShow);
        // After this flip, isShow and cardShow hold the direction for the next click, not the one
        // just played.
        isShow = !isShow;
        cardShow[idx] = isShow;
    }
    public void OnClickClose(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIKalimaTemple);
    }
}
