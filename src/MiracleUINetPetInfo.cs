/*
 * Sets the name label of a networked pet. InitRoleInfo looks up the child components once, then
 * writes the name wrapped in the given color prefix.
 */
using UnityEngine;

/// <summary>   
/// 宠物名称 UI变化    
/// </summary>
public class MiracleUINetPetInfo : MonoBehaviour
{
    public UILabel nameLab;
    UISprite colorSpr;
    bool init;

    void InitComponent()
    {
        if (init)
        {
            return;
        }

        // Set before the lookups so later calls skip them; the Color sprite is found but kept
        // hidden.
        init = true;

        Transform childTrans = transform;
        nameLab = childTrans.FindChild("Name").GetComponent<UILabel>();
        colorSpr = childTrans.FindChild("Color").GetComponent<UISprite>();
        colorSpr.enabled = false;
    }

    /// <summary>
    /// 初始化玩家信息
    /// </summary>
    /// <param name="name"> 名字</param>
    /// <param name="color"> 颜色</param>
    public void InitRoleInfo(string name, string color)
    {
        InitComponent();
        // The color is expected as an NGUI color tag such as "[ff0000]", which the "[-]" after the
        // name closes.
        nameLab.text = color + name + " [-]";
    }
}
