using UnityEngine;
using Proto;

/// <summary>
/// 炼炉装备基础属性
/// </summary>
public class MiracleUIRefineBaseAttr : MonoBehaviour 
{
    public UILabel[] labs;
    /// <summary>
    /// Inverted flag: true means the labels are not looked up yet. InitComponent clears it so the
    /// lookup runs only once.
    /// </summary>
    private bool isInit = true;
    public void Awake()
    {
        InitComponent();
    }
    public void InitComponent() 
    {
        if (!isInit)
            return;
        isInit = false;
        labs = new UILabel[2];
        Transform trans = transform;
        labs[0] = trans.FindChild("LabelTitle").GetComponent<UILabel>();
        labs[1] = trans.FindChild("LabelValue").GetComponent<UILabel>();
    }
    /// <summary>
    /// 强化池经验转换
    /// </summary>
    public void SetValue(string title, string val, Color color)
    {
        InitComponent();
        labs[0].text = title;
        int levelOrStar = 0;
        //如果val能转换为InT 则代表是强化等级，则要进行特殊处理下
        if (int.TryParse(val, out levelOrStar))
        {
            // A value that parses as an int is taken as a level and shown through text 6 with its
            // display name, e.g. "12". Anything else, e.g. "35%", is shown as given.
            labs[1].text = Singleton<MiracleLanguageManager>.Instance.GetText(6, Singleton<ToolHelper>.Instance.GetCurLvlShowName(levelOrStar));
        }
        else
        {
            labs[1].text = val;
        }
        labs[1].color = color;
    }
    /// <summary>
    /// 属性 数值
    /// </summary>
    public void SetValue(string title, string val) 
    {
        // This overload never touches the value label's color, so the color from an earlier call
        // stays.
        InitComponent();
        labs[0].text = title;
        labs[1].text = val;
    }
}
