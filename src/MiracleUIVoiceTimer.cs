/*
 * Drives a recording countdown that drains a circular fill and rotates a pointer over a duration
 * read from config entry 153. BeginTimer starts it from RealTime. Each FixedUpdate recomputes the
 * fraction left, and the end callback fires at zero, on StopTimer or when the object is disabled.
 * OnMoveOut stops without calling the callback.
 */
using System;
using UnityEngine;

/// <summary>
/// 录音倒计时脚本
/// </summary>
public class MiracleUIVoiceTimer : MonoBehaviour
{
    public UISprite m_circle;
    public Transform m_point;

    public Action action;

    int time;
    float timer = 0f;
    bool run = false;
    float starttime;

    bool init = false;

    public void InitComponent()
    {
        if (init)
        {
            return;
        }
        init = true;
        m_circle = transform.FindChild("Circle").GetComponent<UISprite>();
        m_point = transform.FindChild("Point01");
        time = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(153).constdata);
    }

    public void Start()
    {

    }


    public void BeginTimer(Action endAction = null)
    {
        InitComponent();
        timer = time;
        starttime = RealTime.time;
        run = true;
        action = endAction;
    }

    public void OnDisable()
    {
        StopTimer();
    }

    public void OnMoveOut()
    {
        timer = 0;
        run = false;
        action = null;
    }

    public void StopTimer()
    {
        timer = 0;
        run = false;
        // The callback is cleared before it is invoked, so a BeginTimer called from inside the
        // callback keeps its new action.
        Action endAction = action;
        action = null;
        if (endAction != null)
        {
            endAction();
        }
    }
    public void FixedUpdate()
    {
        if (run)
        {
            // This is the remaining fraction. With time 10 and a start at 100, it is 0.6 at 104,
            // which gives a fill of 0.6 and a rotation of -144 degrees. From 110 on it clamps to
            // 0.
            float t = (timer + starttime - RealTime.time) / time;
            t = Mathf.Clamp01(t);
            if (t >= 0)
            {
                m_circle.fillAmount = t;
                m_point.localRotation = Quaternion.Euler(0, 0, (t - 1) * 360);

                if (t == 0)
                {
                    StopTimer();
                }
            }
        }
    }
}
