/*
 * Drives one skill slot in a list. InitComponent finds the child widgets once. The owner then sets
 * the slot's index and id, a click callback, and the icon, name, level and open states. Clicking
 * the icon passes the stored index and id to that callback. The setters use the fields
 * InitComponent fills, so it must run before any of them.
 */
using UnityEngine;
using System;

public class MiracleEnergyShieldSkillItem : MonoBehaviour
{
    /// <summary>
    /// Both stay -1 until SetIndexAndId is called, so a click before that reports -1, -1.
    /// </summary>
    int m_index = -1;
    int m_id = -1;
    Action<int, int> ClickItemHandle;//index id
    UISprite itemIcon;
    UILabel itemNameLabel;
    GameObject selectObj;
    UILabel levLabel;
    GameObject isOpenMarkObj;
    GameObject skillLvFrame;

    private bool isInit = false;//是否已经初始化控件
    /// <summary>
    /// Returns at once after the first complete run, so repeated calls neither search the children
    /// again nor rebind the click.
    /// </summary>
    public void InitComponent()
    {
        if (isInit)
            return;

        // init component
        Transform t = this.transform;
        itemIcon = t.FindChild("Skill_Icon").GetComponent<UISprite>();
        itemNameLabel = t.FindChild("Label").GetComponent<UILabel>();
        levLabel = t.FindChild("Skill_LvFrame/Label").GetComponent<UILabel>();
        selectObj = t.FindChild("Skill_Selecet").gameObject;
        isOpenMarkObj = t.FindChild("Skill_MarkFrame/Skill_Mark").gameObject;
        skillLvFrame = t.FindChild("Skill_LvFrame").gameObject;


        //绑定事件
        UIEventListener.Get(itemIcon.gameObject).onClick = ClickItem;
        isInit = true;
    }



    public void SetIndexAndId(int index, int id)
    {
        m_index = index;
        m_id = id;
    }

    public void SetClickCall(Action<int, int> cal)
    {
        ClickItemHandle = cal;
    }

    public void SetIcon(String iconName)
    {
        itemIcon.spriteName = iconName;
    }

    public void SetLevLabel(string lv)
    {
        // A null or empty level hides the whole level frame and leaves the label's old text in
        // place.
        if (string.IsNullOrEmpty(lv))
        {
            if (skillLvFrame.activeSelf)
                skillLvFrame.SetActive(false);
        }
        else
        {
            levLabel.text = lv;
            if (!skillLvFrame.activeSelf)
                skillLvFrame.SetActive(true);

        }
    }
    public void SetItemNameLabel(string name)
    {
        itemNameLabel.text = name;
    }

    public void SetSelectActive(bool bActive)
    {
        if (selectObj.activeSelf != bActive)
            selectObj.SetActive(bActive);
    }

    public void SetIsOpen(bool isOpen)
    {
        if (isOpenMarkObj.activeSelf != isOpen)
            isOpenMarkObj.SetActive(isOpen);

        // The atlas is replaced in both directions, normal when open and gray when closed, so the
        // same slot can switch back and forth.
        if (isOpen)
        {
            itemIcon.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(itemIcon.atlas);
        }
        else
        {
            itemIcon.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(itemIcon.atlas);
        }
    }
    /// <summary>
    /// Does nothing when no callback has been set.
    /// </summary>
    public void ClickItem(GameObject go)
    {
        if (ClickItemHandle != null)
            ClickItemHandle(m_index, m_id);
    }
}
