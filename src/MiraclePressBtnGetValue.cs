/*
 * Drives a minus/plus pair of child buttons that step an integer between a minimum and maximum and
 * report each change through ReturnValue. Init(min, max, ...) finds and wires the buttons, so call
 * it before anything else. A click moves the value by one, and holding a button sets start so
 * FixedUpdate keeps adding a step read from curve. Every change passes through
 * ControlAddReduceState, which clamps the value and greys out the button at its limit before the
 * callback sees it.
 */
using UnityEngine;

public class MiraclePressBtnGetValue :MonoBehaviour {

    GameObject reduceBtn;
    GameObject addBtn;

    #region leijia
    int curNo;
    int maxNo;
    int minNo;
    int addStep;
    #endregion

    #region press acceletation
    /// <summary>
    /// Maps seconds held to step size. With the default keys the step starts at 0 and reaches 40
    /// after three seconds, so a long hold speeds up.
    /// </summary>
    public AnimationCurve curve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(3, 40));
    bool isAdd = true;
    //used for control 
    bool start;
    float curTime;

    #endregion
    /// <summary>
    /// 回传数值委托
    /// </summary>
    public System.Action<int> ReturnValue;

    /// <summary>
    /// 是否初始化过
    /// </summary>
    private bool haveInit = false;

    /// <summary>
    /// Looks up the UI_Less and UI_Increase children and hooks press and click on each. A missing
    /// child throws here.
    /// </summary>
    void Init()
    {
        reduceBtn = transform.Find("UI_Less").gameObject;
        addBtn = transform.Find("UI_Increase").gameObject;
        UIEventListener.Get(addBtn).onPress = PressAdd;
        UIEventListener.Get(reduceBtn).onPress = PressReduce;
        UIEventListener.Get(addBtn).onClick = ClickAdd;
        UIEventListener.Get(reduceBtn).onClick = ClickReduce;
    }

    /// <summary>
    /// 设置默认量
    /// </summary>
    public void SetDefault()
    {
        //如果没有初始化过，调用一次初始化逻辑代码
        if (haveInit == false)
        {
            Init();
            haveInit = true;
        }
        // Greys out and disables both buttons without touching the value or the bounds.
        ControlAddBtnState(false);
        ControlReduceBtnState(false);
    }

    #region click btn event
    public void ClickAdd(GameObject go)
    {
        // Clearing start stops any hold repeat, so the click adds exactly one on top of steps
        // already made while held.
        start = false;
        curNo++;
        ControlValueSize();
    }

    public void ClickReduce(GameObject go)
    {
        start = false;
        curNo--;
        ControlValueSize();
    }
    #endregion

    #region control value
    public void ControlValueSize()
    {
        ControlAddReduceState();
        if (ReturnValue != null)
        {
            ReturnValue(curNo);
        }
    }

    public void ControlAddReduceState()
    {
        // When the range is a single value there is nowhere to step, so both buttons are disabled.
        if (minNo == maxNo && curNo==minNo && curNo==maxNo)
        {
            ControlAddBtnState(false);
            ControlReduceBtnState(false);
            return;
        }

        // Out-of-range values are clamped and stop the hold repeat. For example, with max 10 a
        // click from 10 gives 11, which is reset here to 10 with plus disabled, so ReturnValue
        // receives 10.
        if (curNo > maxNo)
        {
            start = false;
            curNo = maxNo;
            ControlAddBtnState(false);
            ControlReduceBtnState(true);
        }
        else if (curNo<minNo)
        {
            start = false;
            curNo = minNo;
            ControlAddBtnState(true);
            ControlReduceBtnState(false);
        }
        else
        {
            if (curNo == maxNo)
            {
                ControlAddBtnState(false);
                ControlReduceBtnState(true);
            }
            else if (curNo == minNo)
            {
                ControlAddBtnState(true);
                ControlReduceBtnState(false);
            }
            else
            {
                ControlAddBtnState(true);
                ControlReduceBtnState(true);
            }
        }
    }

    public void ControlAddBtnState(bool isShow)
    {
        if (isShow)
        {
            // The sprite colour shows the state, and the BoxCollider is switched off when the
            // button is greyed.
            addBtn.GetComponent<UISprite>().color = Color.white;
            addBtn.GetComponent<BoxCollider>().enabled = true;
        }
        else
        {
            addBtn.GetComponent<UISprite>().color = Color.gray;
            addBtn.GetComponent<BoxCollider>().enabled = false;
        }
    }
    public void ControlReduceBtnState(bool isShow)
    {
        if (isShow)
        {
            reduceBtn.GetComponent<UISprite>().color = Color.white;
            reduceBtn.GetComponent<BoxCollider>().enabled = true;
        }
        else
        {
            reduceBtn.GetComponent<UISprite>().color = Color.gray;
            reduceBtn.GetComponent<BoxCollider>().enabled = false;
        }
    }
    #endregion

    #region press button event
    public void PressReduce(GameObject go, bool press)
    {
        start = press;
        isAdd = false;
        curTime = Time.realtimeSinceStartup;
    }

    public void PressAdd(GameObject go, bool press)
    {
        start = press;
        isAdd = true;
        curTime = Time.realtimeSinceStartup;
    }
    #endregion

    #region external function
    public void Init(int min, int max, System.Action<int> returnValue = null)
    {
        //如果没有初始化过，调用一次初始化逻辑代码
        if (haveInit == false)
        {
            Init();
            haveInit = true;
        }

        maxNo = max;
        minNo = min;
        curNo = min;
        ReturnValue = returnValue;
        ControlAddReduceState();
    }

    public void Init(int cur)
    {
        // Sets the value directly and refreshes clamping and buttons, but does not call
        // ReturnValue.
        curNo = cur;
        ControlAddReduceState();
    }
    #endregion

    #region 持续
    public void FixedUpdate()
    {
        // Runs only on fixed steps that fall on a frame count divisible by five while a button is
        // held.
        if (Time.frameCount % 5 == 0 && start)
        {
            float curSpan = Time.realtimeSinceStartup - curTime;
            // Right after a press the span is near zero, so the rounded step is 0 until the curve
            // rises.
            int value = Mathf.RoundToInt(curve.Evaluate(curSpan));
            if (isAdd)
            {
                addStep = value;
            }
            else
            {
                addStep = -value;
            }

            curNo = curNo + addStep;
            ControlValueSize();
        }
    }
    #endregion
}
