/*
 * Shows queued text announcements one at a time in a bottom strip, sliding each into place and
 * fading the background once the queue runs dry. AddTips enqueues the text, and StartMove begins a
 * cycle only when the background alpha is exactly the hidden value, so alpha also serves as the
 * idle flag. Each cycle runs MoveTextMsgOut, which dequeues into the label and restarts the slide
 * tween. The tween's finish callback ShowNextTextMsg then schedules either the next text after
 * amounceTime1 or SetPositionHiden after amounceTime2. SetPositionHiden returns to idle and
 * restarts if text arrived in the meantime.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 屏幕底部的公告
/// </summary>
public class MiracleUIAmounceBottom : MonoBehaviour
{
    public static MiracleUIAmounceBottom Instance;
    Vector3 hidenPos = new Vector3(0, +20);
    Vector3 showPos = new Vector3(0, -20);

    float hidenAplha = 0;
    /// <summary>
    /// Both hold times are filled in Awake from config values in milliseconds.
    /// </summary>
    float showAlpha = 1,
    //往上移动动画保持时间
        amounceTime1,
    //显示动画的保持时间
        amounceTime2;

    UIPanel m_BgPanel;
    UILabel m_TextLab;
    Transform m_parent;

    Queue<string> textQueue = new Queue<string>();

    TweenPosition showTween;

    TweenAlpha tweenAlpha;

    public void Awake()
    {
        Instance = this;

        // Config values are in milliseconds, so dividing by 1000f gives seconds: 2500 becomes 2.5.
        // int.Parse throws if a value is not an integer.
        amounceTime1 = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(425).constdata) / 1000f;
        amounceTime2 = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(426).constdata) / 1000f;
        m_BgPanel = transform.Find("DragPanle").GetComponent<UIPanel>();
        m_parent = transform.Find("DragPanle/Trans").transform;
        m_TextLab = transform.Find("DragPanle/Trans/Label").GetComponent<UILabel>();
        //show 动画
        showTween = Singleton<ToolHelper>.Instance.GetComponentNeed<TweenPosition>(m_parent.gameObject);
        // Every finished slide-in calls ShowNextTextMsg, which drives the rest of the cycle.
        showTween.SetOnFinished(ShowNextTextMsg);
        showTween.from = showPos;
        showTween.to = Vector3.zero;
        showTween.duration = 0.5f;
        //prepare
        showTween.enabled = false;
        //背景动画
        tweenAlpha = Singleton<ToolHelper>.Instance.GetComponentNeed<TweenAlpha>(m_BgPanel.gameObject);
        tweenAlpha.from = showAlpha;
        // The fade stops at 0.1 rather than 0, so StartMove still sees the strip as busy until
        // SetPositionHiden sets alpha to exactly 0.
        tweenAlpha.to = hidenAplha + 0.1f;
        tweenAlpha.duration = amounceTime2 - 1.2f;
        tweenAlpha.delay = 1f;
        tweenAlpha.enabled = false;

        // Starts idle with alpha 0 so the first AddTips can open a cycle.
        SetPositionHiden();
    }
    List<int> idList = new List<int>
        {
            300020,300030,300040,300050,300060,300070,300080,300090,300100,300110,300120,300130,300140,300150,300160,300170,300180,300190,300200,300210,300220,
            300230,300240,300250,300260,300270,300280,300290,300300,300310,300320,300330,300340,300350,300360,300370,300380,300390,300400,300410,300420,
            300430,300440,300450,300460,300470,300480,300490,300500,300510,300520,300530,300540,300550,300560,300570,300580,300590,300600,300610,300620,
            300630,300640,300650
        };

    public void Test1()
    {
        // Integer Range excludes the upper bound, giving 1 to 4. Three texts are queued one time
        // in four and one text otherwise.
        int a = UnityEngine.Random.Range(1, 5);
        if (a == 3)
        {
            for (int i = 0; i < 3; i++)
            {
                string str = Singleton<MiracleLanguageManager>.Instance.GetText(idList[UnityEngine.Random.Range(0, idList.Count)]);
                AddTips(str);
            }
        }
        else
        {
            string str = Singleton<MiracleLanguageManager>.Instance.GetText(idList[UnityEngine.Random.Range(0, idList.Count)]);
            AddTips(str);
        }
    }

    public void OnDestroy()
    {
        if (IsInvoking("SetPositionHiden"))
        {
            CancelInvoke("SetPositionHiden");
        }
        if (IsInvoking("MoveTextMsg"))
        {
            CancelInvoke("MoveTextMsg");
        }

        textQueue.Clear();

        Instance = null;
    }

    /// <summary>
    /// 添加数据
    /// </summary>
    /// <param name="text"></param>
    public void AddTips(string text)
    {
        textQueue.Enqueue(text);
        // While a cycle is running the alpha is no longer the hidden value, so this call only
        // leaves the text queued for ShowNextTextMsg to pick up.
        StartMove();
    }

    /// <summary>
    /// 开启移动
    /// </summary>
    public void StartMove()
    {
        if (m_BgPanel.alpha == hidenAplha)
        {
            m_BgPanel.alpha = showAlpha;
            MoveTextMsgOut();
        }
    }

    /// <summary>
    /// 展示文本
    /// </summary>
    public void ShowText()
    {
        if (textQueue.Count > 0)
        {
            string text = textQueue.Dequeue();
            m_TextLab.text = text;
            m_BgPanel.alpha = showAlpha;
        }
        else
        {
            DebugUtil.LogError("error no msg");
            SetPositionHiden();
        }
    }
    //文本展示到位
    public void ShowNextTextMsg()
    {
        if (textQueue.Count == 0)
        {
            if (IsInvoking("SetPositionHiden"))
            {
                CancelInvoke("SetPositionHiden");
            }
            // Any earlier pending hide is cancelled first so only one reset runs, amounceTime2
            // after the last text arrived in place.
            Invoke("SetPositionHiden", amounceTime2);
            //文本播放完毕
            tweenAlpha.ResetToBeginning();
            tweenAlpha.PlayForward();
        }
        else
        {
            if (IsInvoking("MoveTextMsgOut"))
            {
                CancelInvoke("MoveTextMsgOut");
            }
            //若之前已有延时移动则取消
            Invoke("MoveTextMsgOut", amounceTime1);
        }
    }

    //移出上一个文本
    public void MoveTextMsgOut()
    {
        //展示文本
        ShowText();
        // Jumping to showPos (y = -20) before playing puts the text at the tween's start, from
        // which it slides up to zero over 0.5 seconds.
        m_parent.localPosition = showPos;
        //移入后一个文本
        MoveTextMsgIn();
    }

    //移入这个文本
    public void MoveTextMsgIn()
    {
        showTween.ResetToBeginning();
        showTween.PlayForward();
    }

    //还原到隐藏状态激活状态
    public void SetPositionHiden()
    {
        m_TextLab.text = string.Empty;
        m_BgPanel.alpha = hidenAplha;
        // Texts queued after the last slide finished are not lost, because they start a fresh
        // cycle here.
        if (textQueue.Count > 0)
        {
            StartMove();
        }
    }
}
