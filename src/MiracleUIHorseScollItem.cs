/*
 * Drives one entry of a horse scroll list. SetHorseInfo stores the horse, fills level, star
 * sprite, icon and quality background, then refreshes the battle flag and locked look through
 * UpdateWarFlag and SetWidgetState. Holding a press for one second opens a detail box for
 * horseData through Invoke, and releasing the press closes it. SetSelect and SetPointState do not
 * call Init themselves, so the entry must have been set up before they are used.
 */
using UnityEngine;
/// <summary>
/// 坐骑scoll显示
/// </summary>
public class MiracleUIHorseScollItem : MonoBehaviour
{
    /// <summary>
    /// 坐骑icon
    /// </summary>
    private UISprite m_icon;
    /// <summary>
    /// 当前参战
    /// </summary>
    private GameObject m_warFlag;
    /// <summary>
    /// 坐骑星级
    /// </summary>
    private UISprite m_star;
    /// <summary>
    /// 坐骑等级显示
    /// </summary>
    private UILabel m_level;
    /// <summary>
    /// 坐骑被锁定
    /// </summary>
    private GameObject m_lock;
    /// <summary>
    /// 坐骑选中
    /// </summary>
    private GameObject m_select;
    /// <summary>
    /// 等级背景
    /// </summary>
    private GameObject m_levBg;
    private bool init;
    /// <summary>
    /// icon背景静态颜色代表品质
    /// </summary>
    private UISprite m_color;
    private GameObject m_point;
    /// <summary>
    /// The horse this entry shows. ShowDetail and UpdateWarFlag read it, so SetHorseInfo must set
    /// it before either runs.
    /// </summary>
    public MiracleHeroHorse.HeroHorse horseData;

    public void Init()
    {
        if (init)
        {
            return;
        }
        init = true;
        Transform trans = this.transform;
        m_icon = trans.FindChild("Icon").GetComponent<UISprite>();
        m_warFlag = trans.FindChild("Sprite").gameObject;
        m_star = trans.FindChild("Spr_Stars").GetComponent<UISprite>();
        m_color = trans.FindChild("qulity").GetComponent<UISprite>();
        m_level = trans.FindChild("Level").GetComponent<UILabel>();
        m_lock = trans.FindChild("mask").gameObject;
        m_select = trans.FindChild("Select").gameObject;
        m_levBg = trans.FindChild("Spr_LvBG").gameObject;
        m_point = trans.FindChild("point").gameObject;
    }

    /// <summary>
    /// Records whether the press is still held, so a delayed ShowDetail that fires after release
    /// does nothing.
    /// </summary>
    bool ispress;
    public void OnPress(bool isPress)
    {
        ispress = isPress;
        // Cancelling first stops an earlier press's timer, so each new press restarts the
        // one-second wait.
        CancelInvoke("ShowDetail");
        if (isPress)
        {
            Invoke("ShowDetail", 1f);
        }
        else
        {
            MiracleUIManager.Instance.CloseItemBox();
        }
    }
    public void ShowDetail()
    {
        if (ispress)
        {
            MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero,
                (MiracleUIItemBoxInfo m_BoxInfo) =>
                {
                    // The horse detail is placed at (290, 30) inside the box.
                    m_BoxInfo.m_mountBox.ShowTableHorseDetail(horseData.infoId, new Vector3(290, 30), true);
                });
        }
    }


    public void SetPointState(bool flag)
    {
        if (m_point.activeSelf != flag)
            m_point.SetActive(flag);
    }
    /// <summary>
    /// 设置选着状态
    /// </summary>
    /// <param name="isSelect"></param>
    public void SetSelect(bool isSelect)
    {
        if (m_select.activeSelf != isSelect)
            m_select.SetActive(isSelect);
    }

    /// <summary>
    /// 设置坐骑数据
    /// </summary>
    /// <param name="heroHorse"></param>
    public void SetHorseInfo(MiracleHeroHorse.HeroHorse heroHorse,System.Action action)
    {
        Init();
        horseData = heroHorse;
        HorseInfo horseInfo = InfoMgr<HorseInfo>.Instance.GetInfo(heroHorse.infoId);
        m_level.text = heroHorse.level.ToString();
        // Star sprites use a two-digit suffix: star 7 gives Mounts_Star07, and star 12 gives
        // Mounts_Star12.
        if (heroHorse.star < 10)
        {
            m_star.spriteName = "Mounts_Star0" + heroHorse.star;
        }
        else
        {
            m_star.spriteName = "Mounts_Star" + heroHorse.star;
        }
        m_icon.spriteName = horseInfo.icon;
        Singleton<ToolHelper>.Instance.SetItemStaticQulity(horseInfo.color, m_color);
        //更新坐骑信息用来判断是否是参战状态
        UpdateWarFlag();
        // The optional callback runs only after every widget is filled.
        if (action != null) { action(); }
    }

    /// <summary>
    /// A locked horse never shows the battle flag. An unlocked horse shows it only when its id
    /// equals the online hero's current horse id.
    /// </summary>
    public void UpdateWarFlag()
    {
        //没有解锁的直接设置状态
        if (horseData.islock)
        {
            if (m_warFlag.activeSelf)
            {
                m_warFlag.SetActive(false);
            }
            SetWidgetState(false);
        }
        else
        {
            SetWidgetState(true);

            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.CurrHorseId == horseData.id)
            {
                if (!m_warFlag.activeSelf)
                {
                    m_warFlag.SetActive(true);
                }
            }
            else
            {
                if (m_warFlag.activeSelf)
                {
                    m_warFlag.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// true restores the normal atlas and shows the level, its background and the stars while
    /// hiding the lock mask. false swaps to the gray atlas, hides those widgets and shows the mask.
    /// </summary>
    public void SetWidgetState(bool state)
    {
        if (state)
        {
            m_icon.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(m_icon.atlas);
        }
        else
        {
            m_icon.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(m_icon.atlas);
        }

        if (m_levBg.gameObject.activeSelf != state)
        {
            m_levBg.gameObject.SetActive(state);
        }
        if (m_level.gameObject.activeSelf != state)
        {
            m_level.gameObject.SetActive(state);
        }
        if (m_star.gameObject.activeSelf != state)
        {
            m_star.gameObject.SetActive(state);
        }
        // The lock mask is the inverse of state, so it is toggled only while it still equals
        // state.
        if (m_lock.activeSelf == state)
        {
            m_lock.SetActive(!state);
        }
    }
}
