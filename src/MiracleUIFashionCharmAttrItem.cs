/*
 * Shows one attribute row of the charm panel as name, current value and next value. A background
 * highlight appears only when the two values differ. SetData takes strings that are already
 * formatted. SetDataPer takes raw integers and shows them as percentages.
 */
using System;
using UnityEngine;


/// <summary>
/// 时装学分总属性
/// </summary>
public class MiracleUIFashionCharmAttrItem : MonoBehaviour
{
    #region 属性
    private bool isInit = false;

    private UILabel oneLabel;
    private UILabel twoLabel;

    private GameObject bg;

    private UILabel attr;

    #endregion

    #region 函数
    //awake
    public void Awake()
    {
        InitCompoment();

    }

    //组件
    public void InitCompoment()
    {
        if (isInit)
        {
            return;
        }


        Transform window = this.transform;


        oneLabel = window.FindChild("NUM").GetComponent<UILabel>();
        twoLabel = window.FindChild("UpNUM").GetComponent<UILabel>();

        bg = window.FindChild("bg01").gameObject;

        attr = window.GetComponent<UILabel>();
    }

    /// <summary>
    /// The background appears only when the two strings differ, which marks a row that changes at
    /// the next tier.
    /// </summary>
    public void SetData(string att, string one, string two)
    {
        if (one.Equals(two))
        {
            bg.gameObject.SetActive(false);
        }else
        {
            bg.gameObject.SetActive(true);
        }

        oneLabel.text = one;
        twoLabel.text = two;      
        attr.text = att;
    }

    public void SetDataPer(string att, int one, int two)
    {
        if (one == two)
        {
            bg.gameObject.SetActive(false);
        }
        else
        {
            bg.gameObject.SetActive(true);
        }
        // Raw values are hundredths of a percent, e.g. 250 becomes "2.5%".
        var s = (float)one / 100;
        var s1 = (float)two / 100;
        oneLabel.text = s.ToString() + "%";
        twoLabel.text = s1.ToString() + "%";
        attr.text = att;
    }
    #endregion
}
