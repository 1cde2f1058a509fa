using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Goal tip of the HUD (rbottom/Skill/1900_FunctionUnlockTips): the next aim guide not yet finished
/// (lowest level first) with its level, and a description box with its award. Once the hero has the
/// guide's level the box's button asks for the award (CmdNewGuideFinishAimGuideReq); the reply shows
/// the prize items (GetReward) and moves on to the next guide. isgetreward is false while an award
/// is being handed out, canclick while a request is away.
/// </summary>
public class MiracleAimGuideManager : MonoBehaviour
{
    public AimGuideInfo currentAimGuideInfo = null;
    public bool isgetreward = true;
    public bool canclick = true;
    public bool isactive = false;
    public int AimCompleteid = 0;

    private HashSet<uint> m_finished = new HashSet<uint>();
    private UILabel m_levelLab;
    private GameObject m_desc;
    private UILabel m_descLab;
    private GameObject m_getBtn;
    private MiracleItemInfoComponent[] m_prizes;
    private bool init = false;

    public void Init()
    {
        if (init)
            return;
        init = true;
        Transform t = transform;
        m_levelLab = t.FindChild("Label_Level").GetComponent<UILabel>();
        m_desc = t.FindChild("Desc").gameObject;
        m_descLab = t.FindChild("Desc/Label").GetComponent<UILabel>();
        m_getBtn = t.FindChild("Desc/Btn_Get").gameObject;
        m_prizes = new MiracleItemInfoComponent[4];
        for (int i = 0; i < m_prizes.Length; i++)
        {
            m_prizes[i] = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleItemInfoComponent>(t.FindChild("Desc/Rewards/Item" + i).gameObject);
            m_prizes[i].gameObject.SetActive(false);
        }
        m_desc.SetActive(false);
        UIEventListener.Get(gameObject).onClick = OnClickTip;
        UIEventListener.Get(m_getBtn).onClick = OnClickGet;
    }

    public void Awake()
    {
        Init();
    }

    public void GetFinishedList(List<uint> list)
    {
        m_finished.Clear();
        for (int i = 0; i < list.Count; i++)
        {
            m_finished.Add(list[i]);
        }
    }

    /// <summary>
    /// Shows the first unfinished guide after the last finished one (lastId 0: from the start).
    /// </summary>
    public void SetData(int lastId)
    {
        Init();
        if (lastId != 0)
        {
            m_finished.Add((uint)lastId);
        }
        List<AimGuideInfo> infos = new List<AimGuideInfo>(InfoMgr<AimGuideInfo>.Instance.InfoDic.Values);
        infos.Sort((a, b) => a.level != b.level ? a.level.CompareTo(b.level) : a.guideID.CompareTo(b.guideID));
        currentAimGuideInfo = infos.Find(x => !m_finished.Contains((uint)x.guideID));
        isactive = null != currentAimGuideInfo;
        gameObject.SetActive(isactive && !Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory);
        if (!isactive)
            return;
        m_levelLab.text = "Lv." + currentAimGuideInfo.level;
        m_descLab.text = currentAimGuideInfo.AimAward;
    }

    void OnClickTip(GameObject go)
    {
        if (m_desc.activeSelf)
        {
            CloseDesc();
        }
        else
        {
            OpenTipBox();
        }
    }

    public void OpenTipBox()
    {
        Init();
        if (null == currentAimGuideInfo)
            return;
        m_desc.SetActive(true);
        m_getBtn.SetActive(Singleton<MiracleHero>.Instance.OnLineHeroRole.level >= currentAimGuideInfo.level);
    }

    public void CloseDesc()
    {
        Init();
        m_desc.SetActive(false);
        for (int i = 0; i < m_prizes.Length; i++)
        {
            m_prizes[i].gameObject.SetActive(false);
        }
    }

    void OnClickGet(GameObject go)
    {
        if (!canclick || null == currentAimGuideInfo || Singleton<MiracleHero>.Instance.OnLineHeroRole.level < currentAimGuideInfo.level)
            return;
        canclick = false;
        Proto.CmdNewGuideFinishAimGuideReq req = new Proto.CmdNewGuideFinishAimGuideReq();
        req.aimGuideId = (uint)currentAimGuideInfo.guideID;
        byte[] data = BaseMessage.Instance.GetData(req, (ushort)Proto.CmdNewGuide.CmdNewGuide_FinishAimGuideReq);
        Net.NetClient.Instance.SendData(data, true);
    }

    /// <summary>
    /// The award of guide id arrived: its items show in the box, and the next guide takes its place.
    /// </summary>
    public void GetReward(List<Proto.GuideItemInfo> prizes, int id)
    {
        Init();
        m_desc.SetActive(true);
        m_getBtn.SetActive(false);
        for (int i = 0; i < m_prizes.Length; i++)
        {
            if (i < prizes.Count)
            {
                m_prizes[i].gameObject.SetActive(true);
                m_prizes[i].SetDataItem((int)prizes[i].itemId, prizes[i].itemAmount, true);
            }
            else
            {
                m_prizes[i].gameObject.SetActive(false);
            }
        }
        isgetreward = true;
        canclick = true;
        SetData(id);
    }
}
