/*
 * Controls one row in the enemy list. Awake caches its widgets once, and SetData fills them from
 * an EnemyData. Offline enemies are shown in gray, and new enemies show a marker. Clicking the
 * head icon opens the interaction panel for the enemy stored in the row.
 */
using UnityEngine;
using Proto;
using ProtoBuf;
using Net;

public class MiracleUISocialEnemyItem : MonoBehaviour
{

    private UISprite m_HeadIcon;
    private UILabel m_level;
    private UILabel m_name;

    private UILabel m_alience;
    private UILabel m_hatred;
    private GameObject m_newTips;

    public GameObject m_btnRevenge;

    public GameObject m_btnDelete;

    private Transform myTrans;

    public EnemyData _EnemyData = new EnemyData();

    bool isInit = false;
    public void Awake()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        myTrans = transform;
        m_HeadIcon = myTrans.FindChild("UI_Headshow_Icon").GetComponent<UISprite>();
        m_level = myTrans.FindChild("Label_Lv").GetComponent<UILabel>();
        m_name = myTrans.FindChild("Label_Name").GetComponent<UILabel>();

        m_alience = myTrans.FindChild("Label_Alliance").GetComponent<UILabel>();
        m_hatred = myTrans.FindChild("Label_Hatred").GetComponent<UILabel>();
        m_btnRevenge = myTrans.FindChild("Btn_Revenge").gameObject;

        m_btnDelete = myTrans.FindChild("Btn_Delete").gameObject;
        m_newTips = myTrans.FindChild("NewTips").gameObject;
    }

    public void Start()
    {
        UIEventListener.Get(m_HeadIcon.gameObject).onClick = OnHeadICONClick;
    }

    public void OnHeadICONClick(GameObject go = null)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleUINeuInteraction>(
            MiracleEnumType.UIType.UINeuInteraction,
            new Vector3(0, 0, 0),
            (interaction) =>
            {
                // The callback reads _EnemyData when the panel is ready, so it uses whatever
                // SetData stored last.
                interaction.SetDataFromEnemy(_EnemyData, EnterInteractionUIType.From_Enemy);
            });
    }

    public void SetData(EnemyData enemyData)
    {

        this.transform.name = enemyData.roleId.ToString();
        _EnemyData = enemyData;
        m_HeadIcon.spriteName = Singleton<ToolHelper>.Instance.GetHeadCicleIconNameByHeadIconID(enemyData.headIcon);
        m_name.text = Singleton<ToolHelper>.Instance.ConvertByteToString(_EnemyData.name);
        // Only online == 0 counts as offline. Both branches set the atlas and name color, so
        // reusing a row for another enemy also restores its look.
        if (enemyData.online == 0)
        {
            m_HeadIcon.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(m_HeadIcon.atlas);
            m_name.color = Singleton<ToolHelper>.Instance.GetGrayLabelColor();
        }
        else
        {
            m_HeadIcon.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(m_HeadIcon.atlas);
            m_name.color = Color.white;
        }
        // The new-enemy marker shows only when isnew is exactly 1.
        if (1 == _EnemyData.isnew)
        {
            m_newTips.SetActive(true);
        }
        else
        {
            m_newTips.SetActive(false);
        }

        // The level is formatted by GetCurLvlShowName rather than shown as a raw number.
        m_level.text = Singleton<ToolHelper>.Instance.GetCurLvlShowName((int)_EnemyData.level);
        m_alience.text = Singleton<ToolHelper>.Instance.ConvertByteToString(_EnemyData.guildName);
        m_hatred.text = _EnemyData.EnemyValue.ToString();
    }


}
