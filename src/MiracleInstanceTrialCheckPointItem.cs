/*
 * Renders one tower-level cell: the level number in a dark and a bright label, a chapter-and-level
 * description, and lock, bright and dark visuals. Init binds the fields by child path and then
 * calls ResetData, so it has to run before any SetData or ShowData call, because those use the
 * labels without null checks. The three-argument SetData stores the level record, writes every
 * text and picks one of three visual states. The one-argument SetData only rewrites the numbers.
 * The two ShowData overloads only toggle visibility; the one-argument ShowData refuses to run
 * until a record has been stored.
 */
using Proto;

/// <summary>
/// 挑战-层级-预览item.
/// </summary>
public class MiracleInstanceTrialCheckPointItem : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// 暗数字
    /// </summary>
    public UILabel Label_Dark;

    /// <summary>
    /// 亮数字
    /// </summary>
    public UILabel UI_Bright;

    /// <summary>
    /// 层数描述
    /// </summary>
    public UILabel Label_Level;

    /// <summary>
    /// 亮图标物体
    /// </summary>
    public UISprite Sprite_Bright;

    /// <summary>
    /// 未解锁
    /// </summary>
    public UnityEngine.Transform UI_Lock;

    /// <summary>
    /// 贴图
    /// </summary>
    public UnityEngine.Transform Sprite_UI_Dark;

    /// <summary>
    /// Level record for this cell; ResetData sets it back to null, and the one-argument ShowData
    /// logs an error and returns while it is null.
    /// </summary>
    public ClimbTowerInstanceInfo climbTowerInstanceInfo;

    public void Init()
    {
        UnityEngine.Transform tm = transform;
        Label_Dark = tm.FindChild("Label_Dark").GetComponent<UILabel>();
        Label_Level = tm.FindChild("Label_Level").GetComponent<UILabel>();
        // UI_Bright and Sprite_Bright sit under Label_Dark, so deactivating Label_Dark also hides
        // the bright number and icon, whatever their own active flags are.
        UI_Bright = tm.FindChild("Label_Dark/UI_Bright/Label").GetComponent<UILabel>();
        Sprite_Bright = tm.FindChild("Label_Dark/UI_Bright").GetComponent<UISprite>();
        // Sprite_UI_Dark and UI_Lock are not dereferenced here, so a prefab without them leaves
        // them null; every later use of these two checks for that first.
        Sprite_UI_Dark = tm.FindChild("Label_Dark/UI_Dark");
        UI_Lock = tm.FindChild("UI_Lock");
        // Starts the cell with every visual hidden, both number texts empty and no record stored.
        ResetData();
    }

    /// <summary>
    /// 设置完整信息，部分显示关卡结束时使用，其他时间不能用。
    /// </summary>
    /// <param name="climbTowerInstanceInfo"></param>
    /// <param name="isCur"></param>
    /// <param name="isLock"></param>
    public void SetData(ClimbTowerInstanceInfo climbTowerInstanceInfo, bool isCur, bool isLock = false)
    {
        this.climbTowerInstanceInfo = climbTowerInstanceInfo;
        UI_Bright.text = climbTowerInstanceInfo.level.ToString();
        Label_Dark.text = climbTowerInstanceInfo.level.ToString();
        // Text 724 is formatted with the chapter and the level, in that order.
        Label_Level.text = Singleton<MiracleLanguageManager>.Instance.GetText(724, climbTowerInstanceInfo.chapter,climbTowerInstanceInfo.level);
        // isCur is tested first, so when isCur and isLock are both true the cell shows as current
        // and not as locked.
        if (isCur)
        {
            if (UI_Lock)
            {
                UI_Lock.gameObject.SetActive(false);
            }
            Label_Dark.gameObject.SetActive(true);
            Sprite_Bright.gameObject.SetActive(true);
            if (Sprite_UI_Dark != null)
            {
                Sprite_UI_Dark.gameObject.SetActive(true);
            }
        }
        else if (isLock)
        {
            // Locked state hides everything except the lock, including the dark and bright
            // numbers, because they are children of Label_Dark.
            if (UI_Lock)
            {
                UI_Lock.gameObject.SetActive(true);
            }
            Label_Dark.gameObject.SetActive(false);
            Sprite_Bright.gameObject.SetActive(false);
            if (Sprite_UI_Dark != null)
            {
                Sprite_UI_Dark.gameObject.SetActive(false);
            }
        }
        else
        {
            // Neither current nor locked: the dark number and the dark image show, and the bright
            // icon stays off.
            if (UI_Lock)
            {
                UI_Lock.gameObject.SetActive(false);
            }
            Label_Dark.gameObject.SetActive(true);
            Sprite_Bright.gameObject.SetActive(false);
            if (Sprite_UI_Dark != null)
            {
                Sprite_UI_Dark.gameObject.SetActive(true);
            }
        }
    }
    /// <summary>
    /// 设置初略数据,部分显示最高纪录层
    /// </summary>
    /// <param name="climbTowerInstanceInfo"></param>
    public void SetData(ClimbTowerInstanceInfo climbTowerInstanceInfo)
    {
        // Only the two number texts change; Label_Level and all visibility are left as they were,
        // so a ResetData or ShowData call must set the display state.
        this.climbTowerInstanceInfo = climbTowerInstanceInfo;
        UI_Bright.text = climbTowerInstanceInfo.level.ToString();
        Label_Dark.text = climbTowerInstanceInfo.level.ToString();
    }

    /// <summary>
    /// 重置
    /// </summary>
    public void ResetData() 
    {
        // Hides each visual and clears the texts; the Sprite_UI_Dark and UI_Lock checks cover
        // prefabs that lack those children.
        Sprite_Bright.gameObject.SetActive(false);
        Label_Dark.gameObject.SetActive(false);
        if (Sprite_UI_Dark != null)
        {
            Sprite_UI_Dark.gameObject.SetActive(false);
        }
        if (UI_Lock)
        {
            UI_Lock.gameObject.SetActive(false);
        }
        climbTowerInstanceInfo = null;
        UI_Bright.text = "";
        Label_Dark.text = "";
    }

    /// <summary>
    /// 初始化显示这个
    /// </summary>
    /// <param name="isSelect"></param>
    public void ShowData(bool isSelect = false)
    {
        if (climbTowerInstanceInfo == null)
        {
            DebugUtil.LogError("空数据：ClimbTowerInstanceInfo");
            return;
        }
        // Only Label_Dark's own text is blanked here; UI_Bright keeps the number that SetData
        // wrote.
        Label_Dark.text = "";
        if (UI_Lock)
        {
            UI_Lock.gameObject.SetActive(false);
        }
        Label_Dark.gameObject.SetActive(true);
        // With the default isSelect of false, only the dark number shows; passing true also shows
        // the bright icon.
        Sprite_Bright.gameObject.SetActive(isSelect);
    }

    /// <summary>
    /// 关卡结束时显示使用
    /// </summary>
    /// <param name="isCur"></param>
    /// <param name="isLock"></param>
    public void ShowData(bool isCur, bool isLock)
    {
        // Unlike the other overload, this one does not check for a stored record, and it keeps
        // Label_Dark visible even when isLock is true.
        Label_Dark.text = "";
        if (UI_Lock)
        {
            UI_Lock.gameObject.SetActive(isLock);
        }
        Label_Dark.gameObject.SetActive(true);
        Sprite_Bright.gameObject.SetActive(isCur);
    }
}
