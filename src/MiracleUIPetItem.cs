using UnityEngine;

/// <summary>
/// One pet in the pet lists (pet panel, qualification and combination pages): icon, name, level,
/// star sprite, the on-battle and assist marks, a red-dot tip and the selection toggle. An owned pet
/// is AlreadyActive; one not owned is CanActive when the bag holds the items that activate it,
/// else DisActive.
/// </summary>
public class MiracleUIPetItem : MonoBehaviour
{
    public enum ActiveState
    {
        DisActive,
        CanActive,
        AlreadyActive,
    }

    public UISprite m_icon;
    public UILabel m_nameLab;
    public UILabel m_levelLab;
    public UISprite SpriteStars;
    public GameObject onBattleObj;
    public UISprite spr_Assist;
    public GameObject Tips;
    public GameObject m_lockObj;
    public GameObject m_selectObj;
    public UIToggle petItemToggle;

    public int petInfoid;
    public Proto.PetData currpetdata;
    public ActiveState activeState = ActiveState.DisActive;

    private bool init = false;

    public void InitCompnent()
    {
        if (init)
            return;
        init = true;

        Transform t = this.transform;
        m_icon = t.FindChild("Icon").GetComponent<UISprite>();
        m_nameLab = t.FindChild("Name").GetComponent<UILabel>();
        m_levelLab = t.FindChild("Level").GetComponent<UILabel>();
        SpriteStars = t.FindChild("Stars").GetComponent<UISprite>();
        onBattleObj = t.FindChild("OnBattle").gameObject;
        spr_Assist = t.FindChild("Assist").GetComponent<UISprite>();
        Tips = t.FindChild("Tips").gameObject;
        m_lockObj = t.FindChild("Lock").gameObject;
        m_selectObj = t.FindChild("Select").gameObject;
        petItemToggle = Singleton<ToolHelper>.Instance.GetComponentNeed<UIToggle>(this.gameObject);
        // The toggle draws its state with the selection mark.
        if (null == petItemToggle.activeSprite)
        {
            petItemToggle.activeSprite = m_selectObj.GetComponent<UISprite>();
        }
    }

    public void Awake()
    {
        InitCompnent();
    }

    /// <summary>
    /// Shows an owned pet.
    /// </summary>
    public void SetPetListItem(Proto.PetData data)
    {
        InitCompnent();
        currpetdata = data;
        petInfoid = (int)data.infoId;
        activeState = ActiveState.AlreadyActive;
        PetInfo info = InfoMgr<PetInfo>.Instance.GetInfo(petInfoid);
        if (null != info)
        {
            m_icon.spriteName = info.icon;
        }
        string name = Singleton<ToolHelper>.Instance.ConvertByteToString(data.name);
        m_nameLab.text = string.IsNullOrEmpty(name) ? Singleton<ToolHelper>.Instance.GetPetName(data.infoId) : name;
        m_levelLab.gameObject.SetActive(true);
        m_levelLab.text = "Lv." + data.level;
        m_lockObj.SetActive(false);
        Tips.SetActive(false);
    }

    /// <summary>
    /// Shows a pet not owned yet, from its table row.
    /// </summary>
    public void SetPetInfoItem(PetInfo info)
    {
        InitCompnent();
        currpetdata = null;
        petInfoid = info.id;
        bool canActive = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(info.activeItemId) >= info.activeItemnNum;
        activeState = canActive ? ActiveState.CanActive : ActiveState.DisActive;
        m_icon.spriteName = info.icon;
        m_nameLab.text = Singleton<ToolHelper>.Instance.GetPetName((uint)info.id);
        m_levelLab.gameObject.SetActive(false);
        SpriteStars.spriteName = "";
        onBattleObj.SetActive(false);
        spr_Assist.gameObject.SetActive(false);
        m_lockObj.SetActive(true);
        Tips.SetActive(canActive);
    }

    public void SetSelectStatue(bool select)
    {
        InitCompnent();
        m_selectObj.SetActive(select);
    }
}
