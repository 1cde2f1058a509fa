/*
 * Caches the panel's child button, labels and sprites once, shows a time message from the server,
 * restyles the backgrounds, and closes the update panel when the button is clicked. Awake runs
 * Init before Start, so the button reference already exists when Start attaches the click handler.
 */
using UnityEngine;

public class MiracleResourceUpdate : MonoBehaviour 
{
    GameObject m_confim;
    UILabel m_beforedownLab;
    UILabel m_dowingLab;
    bool init = false;
    UISprite m_bg;
    UISprite m_btnBg;
    Transform m_parent;
	public void Awake () 
    {
        Init();
	}

    public void Start()
    {
        UIEventListener.Get(m_confim).onClick = Confirm;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        // The flag makes Init run its lookups only once, so calling it again, from Awake or
        // anywhere else, does nothing.
        if (!init)
        {
            init = true;

            m_confim = this.transform.FindChild("Btn").gameObject;
            m_beforedownLab = transform.FindChild("Label_Info01").GetComponent<UILabel>();
            m_dowingLab = transform.FindChild("Label_Info02").GetComponent<UILabel>();
            m_bg = transform.FindChild("BG").GetComponent<UISprite>();
            m_btnBg = m_confim.GetComponent<UISprite>();
            m_parent = this.transform.FindChild("Label_Tilte").transform;
        }
    }
    /// <summary>
    /// 根据服务器传入参数定制界面
    /// </summary>    
    public void ServerClose(string time)
    {
        // Only the pre-download label stays visible, and it shows language text 717 filled in with
        // the given time string.
        m_beforedownLab.gameObject.SetActive(true);
        m_dowingLab.gameObject.SetActive(false);
        m_beforedownLab.text = MiracleLanguageManager.Instance.GetText(717, time);
    }
    /// <summary>
    /// 修改界面UI风格
    /// </summary>
    /// <param name="m_bg"></param>
    /// <param name="m_btnBg"></param>
    public void RsetBGSprite(UISprite m_bg, UISprite m_btnBg)
    {
        // The parameters hide the cached fields of the same names, so the sprites that are passed
        // in get restyled, not this panel's own fields.
        m_btnBg.spriteName = "LeaderBoardList_Bright01";
        Singleton<MiracleAtlas>.Instance.GetUIAtlas("LobbyAtlas", (UIAtlas atlas) =>
        {
            // The atlas arrives in a callback, and the child-count check stops a repeated call
            // from adding a second 150 by 45 backing sprite under the title once one is there.
            if (m_parent.childCount == 0)
            {
                GameObject mediumtab = new GameObject();
                mediumtab.transform.parent = m_parent;
                mediumtab.transform.localPosition = Vector3.zero;
                mediumtab.transform.localScale = Vector3.one;
                mediumtab.layer = m_parent.gameObject.layer;

                UISprite background = Singleton<ToolHelper>.Instance.GetComponentNeed<UISprite>(mediumtab);
                background.atlas = atlas;
                background.spriteName = "UI_Lobby_ReadingTextBG";
                background.width = 150;
                background.height = 45;
                background.depth = 1;
            }
        });    
        m_bg.spriteName = "UI_BG_InsideFrame00";
    }

    /// <summary>
    /// 按钮事件
    /// </summary>
    /// <param name="go"></param>
    public void Confirm(GameObject go)
    {
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIUpdate);
    }

}
