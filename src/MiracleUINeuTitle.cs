/*
 * Shows a timed banner with either the map name after a map change or an achievement title. Each
 * OnEnable restarts the timers and schedules StartToDispear after m_ShowTime; the iTween fade from
 * alpha 1 to 0 ends in DispearComplete, which asks the UI manager to close the banner. Once
 * m_canClickTime seconds have passed, a mouse press seen in Update closes it early through
 * ShowNext. Achievement banners ignore that press; clicking their label runs AchClick, which opens
 * the achievement panel.
 */
using UnityEngine;

/// <summary>   
/// 中立区的 地图切换时 显示的 标题    
/// </summary>
public class MiracleUINeuTitle : MonoBehaviour
{
    /// <summary>
    /// Init overwrites this from a constant; 2.5 seconds applies only if Init has not run.
    /// </summary>
    float m_ShowTime = 2.5f;
    float m_DispearTime = 1f;
    /// <summary>
    /// Seconds of unscaled time before a press may close the banner.
    /// </summary>
    float m_canClickTime = 2f;

    GameObject bg;
    GameObject flue;

    [HideInInspector]
    public UILabel mapNameLab;
    UIPanel m_panel;
    UILabel titleLab;
    public bool isAchTitle = false; //是否是成就类型的称号

    bool isInit = false;
    bool canClick = false;
    float startTime = 0;
    bool isShowNext = false;
    AchievementInfo achinfo;

    /// <summary>
    /// 操作的初始化
    /// </summary>
    public void Init()
    {
        if (isInit)
        {
            return;
        }
        Transform childTrans = transform;
        if (null == this.bg)
        {
            this.bg = childTrans.Find("parent/BG").gameObject;
        }
        if (null == this.flue)
        {
            this.flue = childTrans.Find("parent/Flue").gameObject;
        }
        if (null == this.mapNameLab)
        {
            this.mapNameLab = childTrans.Find("parent/Label/Label_Title").GetComponent<UILabel>();
        }
        titleLab = childTrans.Find("parent/Label").GetComponent<UILabel>();
        if (null == this.m_panel)
        {
            this.m_panel = GetComponent<UIPanel>();
        }

        mapNameLab.text = "";

        isInit = true;
        // The constant is in milliseconds, so 3000 becomes 3 seconds; float.Parse throws on a
        // non-numeric value.
        m_ShowTime = float.Parse(InfoMgr<ConstData>.Instance.GetInfo((int)Proto.CONST_ENUMS.SpecialConst_WorldMapNotice).constdata) / 1000;
        UIEventListener.Get(titleLab.gameObject).onClick = AchClick;
    }

    /// <summary>
    /// Awake runs before the first OnEnable, so m_panel is ready when OnEnable resets the alpha.
    /// </summary>
    void Awake()
    {
        Init();
    }

    public void Update()
    {
        if (!canClick)
        {
            // realtimeSinceStartup ignores Time.timeScale, so this delay runs even while game time
            // is scaled or paused.
            if (Time.realtimeSinceStartup - startTime > m_canClickTime)
            {
                canClick = true;
            }
        }
        // isShowNext limits this to one ShowNext per showing, and OnEnable clears it again.
        if (canClick && Input.GetMouseButtonDown(0) && !isShowNext && !isAchTitle)
        {
            ShowNext();
        }
    }


    /// <summary>
    /// 成就 进入游戏时的title 点击弹出成就二级面板
    /// </summary>
    /// <param name="go"></param>
    public void AchClick(GameObject go)
    {
        // Only achievement banners react, and only once the hero has entered the game.
        if (this.isAchTitle && IsEnterGame())
        {
            // 已经打开 要先关闭  然后再点击open
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIAchievement))
            {
                MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIAchievement);
            }
            if (null != MiracleTaskMoveControl.Instance.npcDialogueManager && MiracleTaskMoveControl.Instance.npcDialogueManager.NpcDialogueIsShow())
            {
                MiracleTaskMoveControl.Instance.npcDialogueManager.HidenNPCDialogueObj(true);
            }
            if(MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Achievement))
            {
                MiracleUIManager.Instance.ShowPanel<MiracleUIAchievement>(MiracleEnumType.UIType.UIAchievement, Vector3.zero
                    , (achview) =>
                    {
                        achview.CreateLeftBtn(achinfo);
                    }
                );
            }
            else
            {
                ButtonDealType deal = MiracleFunctionPushManager.Instance.GetDealType(70);
                // Of these deal types, only Tips gives feedback, showing the unlock condition.
                switch (deal)
                {
                    case ButtonDealType.ButtonDealType_None:
                        break;
                    case ButtonDealType.ButtonDealType_Tips:
                        MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.Achievement), true, false);
                        break;
                    case ButtonDealType.ButtonDealType_Show:
                        break;
                    case ButtonDealType.ButtonDealType_Gray:
                        break;
                    default:
                        break;
                }
            }
        }
    }

    bool IsEnterGame()
    {
        bool isEnter = false;
        isEnter = (null != Singleton<MiracleHero>.Instance.OnLineHeroRole) && (Singleton<MiracleHero>.Instance.OnLineHeroRole.isEnterGame);
        return isEnter;
    }

    public void OnEnable()
    {
        canClick = false;
        isShowNext = false;
        startTime = Time.realtimeSinceStartup;

        // Stopping tweens and the pending timer keeps a fade or close left from the previous
        // showing from cutting this one short.
        iTween.Stop(gameObject);
        if (IsInvoking("StartToDispear"))
        {
            CancelInvoke("StartToDispear");
        }
        Invoke("StartToDispear", m_ShowTime);

        if (m_panel.alpha != 1)
        {
            m_panel.alpha = 1;
        }
    }

    /// <summary>
    /// 地图切换时 设置 地图名称
    /// </summary>
    /// <param name="mapName"> 地图名称</param>
    public void SetMapName(string mapName)
    {
        Init();
        mapNameLab.text = mapName;
        // Clearing the flag lets a mouse press close a map-name banner again.
        isAchTitle = false;
    }

    /// <summary>
    /// 获得成就时 称号更新
    /// </summary>
    /// <param name="ach"> 成就信息</param>
    public void SetAchTips(AchievementInfo ach)
    {
        Init();
        achinfo = ach;
        titleLab.text = MiracleLanguageManager.Instance.GetText(6349);
        mapNameLab.color = new Color(0.8f, 0.16f, 0.85f, 1);
        mapNameLab.text = "【" + MiracleLanguageManager.Instance.GetText(ach.achName) + "】";
        isAchTitle = true;
    }

    /// <summary>
    /// 设置文字颜色和外发光颜色
    /// </summary>
    /// <param name="color">文字颜色</param>
    /// <param name="effectColor">外发光颜色</param>
    public void SetLabelColor(Color color, Color effectColor)
    {
        // Relies on Init having set titleLab, which Awake does.
        titleLab.text = MiracleLanguageManager.Instance.GetText(6355);
        mapNameLab.color = color;
        mapNameLab.effectColor = effectColor;
        isAchTitle = false;
    }

    /// <summary>
    /// 开始消失
    /// </summary>
    public void StartToDispear()
    {
        // iTween calls GetAplhaValue by name with each value between 1 and 0, then calls
        // DispearComplete on this object at the end.
        iTween.ValueTo(gameObject, iTween.Hash("from", 1, "to", 0, "time", m_DispearTime, "onupdate", "GetAplhaValue",
                    "oncomplete", "DispearComplete", "oncompletetarget", gameObject));
    }

    public void GetAplhaValue(float value)
    {
        m_panel.alpha = value;
    }

    public void DispearComplete()
    {
        canClick = false;
        MiracleUIManager.Instance.CloseUINeuTitle();
    }

    public void ShowNext()
    {
        isShowNext = true;
        // When canClick is still false, only the flag is set and the fade is left to close the
        // banner.
        if (canClick)
        {
            MiracleUIManager.Instance.CloseUINeuTitle();
        }
    }
}
