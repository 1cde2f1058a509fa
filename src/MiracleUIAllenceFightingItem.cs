/*
 * Drives one selectable manor entry in a list. Init caches the child widgets, labels the entry
 * with the owning guild's name or a fallback text, hooks the click and clears the highlight.
 * UpdateStateSpr and UpdateSelectState can be called again later to refresh the fight marker and
 * the highlight. A click highlights the entry and requests the manor's details.
 */
using UnityEngine;

public class MiracleUIAllenceFightingItem : MonoBehaviour
{
	public int ItemID = 0;          //驻地id

    private UILabel m_OwnerLab;
    public UISprite m_SelectBgSpr;
    private UISprite m_StateSpr;

	// 初始化该btn 的一些属性
	public void Init(int itemId)
	{
        ItemID = itemId;
        // Children are looked up only on the first call, with m_OwnerLab standing for all three,
        // so later Init calls reuse the cached references.
        if (null == m_OwnerLab)
        {
            m_OwnerLab = transform.Find("Label").GetComponent<UILabel>();
            m_SelectBgSpr = transform.Find("Bg").GetComponent<UISprite>();
            m_StateSpr = transform.Find("State").GetComponent<UISprite>();
        }

        // A guildUid above zero means the manor has an owner; otherwise text 1141 is shown.
        if (Singleton<MiracleAllienceData>.Instance.GetGuildManor_ByID(ItemID).guildUid > 0)
        {
            m_OwnerLab.text = Singleton<ToolHelper>.Instance.ConvertByteToString(Singleton<MiracleAllienceData>.Instance.GetGuildManor_ByID(ItemID).guildName);
        }
        else
        {
            m_OwnerLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(1141);
        }

        UIEventListener.Get(gameObject).onClick = OnClickSelect;
        UpdateSelectState(false);
        UpdateStateSpr();
	}

    // 更新驻地的状态
    public void UpdateStateSpr()
    {
        if (Singleton<MiracleAllienceData>.Instance.IsShowFightingState &&
            (Singleton<MiracleAllienceData>.Instance.manor_HoldManorId == ItemID
            || Singleton<MiracleAllienceData>.Instance.manor_DeclareManorId == ItemID))
        {
            if (!m_StateSpr.gameObject.activeSelf)
            {
                m_StateSpr.gameObject.SetActive(true);
            }
            // Red when IsCanManorEnter reports the manor can be entered, blue otherwise.
            m_StateSpr.color = Singleton<MiracleAllienceData>.Instance.IsCanManorEnter() ?  Color.red : Color.blue;
        }
        else
        {
            if (m_StateSpr.gameObject.activeSelf)
            {
                m_StateSpr.gameObject.SetActive(false);
            }
        }
    }

    public void UpdateSelectState(bool isSelect)
    {
        if (m_SelectBgSpr.gameObject.activeSelf != isSelect)
        {
            m_SelectBgSpr.gameObject.SetActive(isSelect);
        }
    }

    public void OnClickSelect(GameObject go)
    {		
        UpdateSelectState(true);
        // The manor id is parsed from the clicked object's name, not taken from ItemID, so the
        // object must be named with a numeric id.
        Singleton<MiracleAllienceData>.Instance.SendAllenceManor_DetailInfoRes(int.Parse(go.name));
    }
}
