/*
 * A row for one title entry in a list. Init caches the child widgets and registers the row's
 * click, so it must run before any setter. SetIndexAndId and SetClickAction must both be called
 * before clicks are reported to the handler.
 */
using System;
using UnityEngine;

public class MircaleUITitleItem : MonoBehaviour
{
    int titleId = -1;                          // 称号ID
    int titleIndex = -1;                       // 该称号所处 CreateScrollViewItem item 的Index
    System.Action<int, int> OnClickItemHandle; // 点击称号的响应函数
    UILabel titleNameLab;
    UILabel titleCdTimeLab;
    UISprite titleSelectSprite;
    UISprite titleItemClickBtn;
    UISprite titleIsWear;
    UISprite nameEffectSprite;
    /// <summary>
    /// Every setter uses these cached widgets; calling one before Init throws.
    /// </summary>
    public void Init()
    {
        Transform self = transform;
        titleNameLab = self.FindChild("Label_Name").GetComponent<UILabel>();
        nameEffectSprite = self.FindChild("Label_Name/Deco").GetComponent<UISprite>();
        titleCdTimeLab = self.FindChild("Label_Time").GetComponent<UILabel>();
        titleSelectSprite = self.FindChild("SelectMark").GetComponent<UISprite>();
        titleItemClickBtn = self.FindChild("BG").GetComponent<UISprite>();
        titleIsWear = self.FindChild("Mark").GetComponent<UISprite>();

        UIEventListener.Get(this.gameObject).onClick = ClickItem;
    }

    public UILabel NameLabel
    {
        get { return titleNameLab; }
    }
    public UISprite NameEffectSprite
    {
        get { return nameEffectSprite; }
    }


    // 设置是否是佩戴称号
    public void SetTitleIsWear(bool isWear)
    {
        titleIsWear.gameObject.SetActive(isWear);
    }

    // 设置该Item的Id 和 index
    public void SetIndexAndId(int index, int id)
    {
        titleId = id;
        titleIndex = index; 
    }
    
    // 设置背景是否可点击
    public void SetBgSpriteActive(bool bActive)
    {
        titleItemClickBtn.gameObject.SetActive(bActive);
    }

    // 设置选择标志是否可见
    public void SetSelectSpriteActive(bool bActive)
    {
        titleSelectSprite.gameObject.SetActive(bActive);
    }

    public void SetTitleName(string strName)
    {
        titleNameLab.text = strName;
    }

    public void SetCdTimeLabel(string text)
    {
        titleCdTimeLab.text = text;
    }


    public void SetClickAction(Action<int, int> del)
    {
        OnClickItemHandle = del;
    }

    /// <summary>
    /// Ignores the click until a handler is set and both values differ from -1, then reports index
    /// first and id second.
    /// </summary>
    public void ClickItem(GameObject go)
    {
        if (null != OnClickItemHandle && titleId != -1 && titleIndex != -1)
        {
            OnClickItemHandle(titleIndex, titleId);
        }
    }
}
