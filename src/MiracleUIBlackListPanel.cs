/*
 * Builds a panel listing the online hero's blacklist, one cell per entry, loading the cell prefab
 * asynchronously the first time it is needed. Awake caches the grid and empty-list label and
 * subscribes to a static refresh callback, which OnDestroy removes; Start and every invocation of
 * that callback rebuild the list. Clicking a cell highlights it and clears the previous one; its
 * more button also selects the cell and opens an interaction panel filled with that entry's data.
 */
using UnityEngine;

public class MiracleUIBlackListPanel : MonoBehaviour {
   
    private GameObject m_prefab;
    private Transform m_grid;
    private Transform myTrans;
    private UILabel noHaveChatTips;
    /// <summary>
    /// Static and shared by all instances, so invoking it from elsewhere refreshes every live panel
    /// that has subscribed.
    /// </summary>
    public static System.Action BlackListRefreshCallback;
    private MiracleUISocialFriendCell lastSelect;

    public void Awake() {
        myTrans = this.transform;
        m_grid = myTrans.FindChild("BlackList/Grid");
   
        noHaveChatTips = myTrans.FindChild("Label").GetComponent<UILabel>();
        BlackListRefreshCallback += FreshFriendList;
    }
    public void Start() {
        FreshFriendList();
    }
    public void FreshFriendList()
    {
        
        if (null == m_prefab)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("UIFriend", MiracleEnumType.TargetType.MiscUi, typeof(GameObject), asset =>
            {
                // Unity's overloaded null check stops the load callback from touching a panel
                // destroyed while the bundle loaded; if the grid is inactive, the prefab is not
                // kept and the next refresh loads it again.
                if (null != this)
                {
                    if (m_grid.gameObject.activeInHierarchy)
                    {
                        m_prefab = asset as GameObject;
                        InitBlackList();
                    }
                }

            });
        }
        else {
            
            InitBlackList();
        }
    }
   
  
    ///
    ///  初始化黑名单列表
    ///
    public void InitBlackList()
    {
        // Old cells are cleared first so repeated refreshes do not stack duplicate entries.
        Singleton<ToolHelper>.Instance. DestroyTransChilds(m_grid);

         
        for (int i = 0; i < Singleton<MiracleHero>.Instance.OnLineHeroRole.BlackList.Count; i++)
        {
            GameObject instantiete = Instantiate(m_prefab) as GameObject;
            instantiete.transform.parent = m_grid.transform;
            instantiete.transform.localScale = Vector3.one;
            instantiete.transform.localPosition = Vector3.zero;

            MiracleUISocialFriendCell itemView = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUISocialFriendCell>(instantiete);

            itemView.SetBlackListData(Singleton<MiracleHero>.Instance.OnLineHeroRole.BlackList[i]);
            // Each cell is named after its role id.
            itemView.transform.name = Singleton<MiracleHero>.Instance.OnLineHeroRole.BlackList[i].roleId.ToString();
            UIEventListener.Get(itemView.gameObject).onClick = OnItemClick;
            UIEventListener.Get(itemView.MoreBtn).onClick = OnMoreBtnClick;
        }
       
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BlackList.Count > 0)
        {
            noHaveChatTips.gameObject.SetActive(false);
        }
        else {
            noHaveChatTips.gameObject.SetActive(true);
        }
        m_grid.GetComponent<UIGrid>().Reposition();
        // Besides the immediate layout, this asks the grid to lay out again on its next update.
        m_grid.GetComponent<UIGrid>().repositionNow = true;
    }


    public void OnItemClick(GameObject go) {
        if (lastSelect != null) {
            lastSelect.ResetState();
        }
        MiracleUISocialFriendCell item = go.GetComponent<MiracleUISocialFriendCell>();
        item.SelectCell();
        lastSelect = item;
    }
    public void OnMoreBtnClick(GameObject go) {
        DebugUtil.Log("显示交互菜单");
        // The button's parent is taken as the cell root, so the cell is highlighted before the
        // menu opens.
        OnItemClick(go.transform.parent.gameObject);
        MiracleUIManager.Instance.ShowPanel<MiracleUINeuInteraction>(MiracleEnumType.UIType.UINeuInteraction, new Vector3(0, 0, 0), (interaction) =>
        {
            MiracleUISocialFriendCell ccccc = go.GetComponentInParent<MiracleUISocialFriendCell>();
            interaction.SetDataFromBlackList(ccccc.blackListData, EnterInteractionUIType.From_BlackList);
        });
    }
   
    public void OnDestroy() {
        BlackListRefreshCallback -= FreshFriendList;
    }
}
