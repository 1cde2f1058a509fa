/*
 * Shows one row of the atlas list: a pet's name, its battle level and its icon. SetData binds the
 * row to a pet and to the owning atlas panel, and a click reports the row back to that panel's
 * Select, which moves the selection mark with SetSpritName.
 */
using UnityEngine;

public class MiracleUIPetaltasItem : MonoBehaviour {
    private UISprite m_Icon;
    private UILabel m_Name;
    private UILabel m_Level;
    private UISprite m_BG;
    private MiracleUIPetaltas m_Petaltas;
    private PetInfo m_PetInfo;
    private GameObject m_Selectobj;
    public void Awake()
    {

        Transform curTF = transform;
       m_BG = curTF.GetComponent<UISprite>();
       
       m_Icon = curTF.Find("UI_PetHeadShowICON").GetComponent<UISprite>();
       m_Name = curTF.Find("Label_Name").GetComponent<UILabel>();
       m_Level = curTF.Find("UI_LevelBG/Label_Level").GetComponent<UILabel>();

       m_Selectobj = curTF.Find("UI_SelectMark").gameObject;

       UIEventListener.Get(gameObject).onClick = SelectItem;

       // The mark stays hidden until the panel selects this row.
       m_Selectobj.SetActive(false);
      
    }

    public void SetData(PetInfo info, MiracleUIPetaltas petaltas)
    {
        m_Petaltas = petaltas;
        m_PetInfo = info;
        m_Name.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.nameId);
        m_Level.text = info.battleLevel.ToString();
        // The level shows the shortage color when it is higher than the hero's level, and white
        // otherwise.
        if (info.battleLevel > Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
        {
            m_Level.color = Singleton<ToolHelper>.Instance.unEnoughColor;
        }
        else
        {
            m_Level.color = Color.white;
        }
        m_Icon.spriteName = info.icon;
    }

    public void SelectItem(GameObject go)
    {
        // Rows that SetData has not bound ignore clicks; the panel also calls this directly with
        // null.
        if (m_Petaltas!=null&&m_PetInfo!=null)
        {
            m_Petaltas.Select(m_PetInfo, this);
        }
    }

    public void SetSpritName(bool isselect)
    {
        m_Selectobj.SetActive(isselect);
    }
}
