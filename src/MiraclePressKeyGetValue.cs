/*
 * Runs a numeric keypad popup that builds an integer from digit presses, caps it at a maximum and
 * reports it through ReturnValue after each key. Init(cur, max, ...) wires the ten digit buttons,
 * Back, OK and the background on first use. It then loads the starting value and shows the box.
 * The text in builder is the single state, and Num both reads it and rewrites it in normalised
 * form.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public class MiraclePressKeyGetValue : MonoBehaviour {
    List<GameObject> btnNum = new List<GameObject>();
    StringBuilder builder = new StringBuilder();

    /// <summary>
    /// 回调
    /// </summary>
    private System.Action<int> ReturnValue;

    private System.Action callBack;

    /// <summary>
    /// 最大量
    /// </summary>
    private int maxCount;
    private bool haveInit = false;

    private bool IsFirstBit;
    /// <summary>
    /// 获得输入数字
    /// </summary>
    private int Num
    {
        get
        {
            // Empty text, or text that fails to parse such as a number beyond int range, leaves
            // parsed at 0, which becomes 1. The reported value is never 0, and reading it rewrites
            // builder, so "05" becomes "5".
            int parsed = 1;
            int.TryParse(builder.ToString(), out parsed);
            parsed = (parsed == 0) ? 1 : parsed;
            builder.Remove(0, builder.Length);
            builder.Append(parsed);
            return parsed;
        }
    }

    #region 打开释放盒子
    /// <summary>
    /// 打开盒子
    /// </summary>
    public void OpenBox()
    {
        gameObject.SetActive(true);
    }

    /// <summary>
    /// 隐藏盒子
    /// </summary>
    /// <param name="go"></param>
    public void HidenBox(GameObject go = null)
    {
        // The OK callback runs at most once per Init, whether the box closes from OK or from a tap
        // on the background.
        if (callBack != null)
        {
            callBack();
            callBack = null; 
        }
        gameObject.SetActive(false);
    }
    #endregion

    /// <summary>
    /// 外部使用 设置初始
    /// </summary>
    /// <param name="cur"></param>
    public void Init(int cur,int max, System.Action<int> returnValue = null, System.Action okCallBack = null)
    {
        //如果没有初始化过，调用一次初始化逻辑代码
        if (haveInit == false)
        {
            for (int i = 0; i < 10; i++)
            {
                // List order matches the digit, so NumInput uses the clicked button's index as the
                // digit.
                GameObject go = transform.Find("UI_Btn_Num" + i).gameObject;
                UIEventListener.Get(go).onClick = NumInput;
                btnNum.Add(go);
            }
            UIEventListener.Get(transform.Find("Bg").gameObject).onClick = HidenBox;
            UIEventListener.Get(transform.Find("UI_Btn_Back").gameObject).onClick = Delete;
            UIEventListener.Get(transform.Find("UI_Btn_OK").gameObject).onClick = HidenBox;
            haveInit = true;
        }
        builder = new StringBuilder(cur.ToString());
        maxCount = max;
        OpenBox();
        ReturnValue = returnValue;
        callBack = okCallBack;
        // Makes the first digit replace the starting value rather than append to it.
        IsFirstBit = true;
    }

    /// <summary>
    /// 预留接口
    /// </summary>
    /// <param name="cur"></param>
    public void Init(int cur)
    {
        // Replaces only the text. The first-digit flag, bound and callbacks keep their previous
        // values.
        builder = new StringBuilder(cur.ToString());
    }

    #region 按键监听
    /// <summary>
    /// 数字输入
    /// </summary>
    /// <param name="go"></param>
    public void NumInput(GameObject go)
    {
        int digit = btnNum.IndexOf(go);
        if (IsFirstBit)
        {
            builder.Remove(0, builder.Length);
            IsFirstBit = false;
        }
        builder.Append(digit);
        // For example, with max 20 and start 5, pressing 3 gives 3, then 7 gives 37, which is cut
        // back to 20.
        if (Num > maxCount)
        {
            builder.Remove(0, builder.Length);
            builder.Append(maxCount.ToString());
        }
        if (ReturnValue != null)
        {
            ReturnValue(Num);
        }
    }

    /// <summary>
    /// 删除输入数字
    /// </summary>
    /// <param name="go"></param>
    public void Delete(GameObject go)
    {
        //不为空删除字符串
        if (builder.Length > 1)
        {
            // Drops the last digit, so 12 becomes 1.
            builder.Remove(builder.Length - 1, 1);
        }
        else
        {//改为1
            builder.Remove(0, builder.Length);
            builder.Append(1);
            //删除到只剩一位时，下次输入先清空
            IsFirstBit = true;
        }

        if (ReturnValue != null)
        {
            ReturnValue(Num);
        }
    }
    #endregion
}
