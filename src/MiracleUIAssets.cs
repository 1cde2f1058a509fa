/*
 * Shows the online hero role's coin, cyanite and ticket counts in three labels, each with a plus
 * button that opens a top-up panel. InitComponet builds the view lazily, and SetShowData calls it
 * before writing the labels, so the first data event also sets up the buttons. OnEnable subscribes
 * SetShowData to MiracleRoleTransInfoUpdata and OnDisable removes it, so the labels change only
 * while the object is active and only when that event fires. Each plus handler first closes the
 * panels that could overlap before it shows its own.
 */
using UnityEngine;
using Proto;

/// <summary>
/// 金钱铜钱钻石输入界面
/// </summary>
public class MiracleUIAssets : MonoBehaviour {

    /// <summary>
    /// Only the first instance to wake sets this; later instances leave it pointing at the first,
    /// and nothing here clears it.
    /// </summary>
    public static MiracleUIAssets Instance;
    private UILabel       m_GoldLab; //铜钱
    private GameObject    m_GoldPlusBtn;//添加铜钱按钮
    private UILabel       m_CyaniteLab;//晶石
    private GameObject    m_CyanitePlusBtn;//添加晶石按钮
    private UILabel       m_DiamondLab;//钻石
    private GameObject    m_DiamondPlusBtn;//添加钻石按钮
    private GameObject[]  effStr = new GameObject[3];
    private bool          isOpen = false;
    public bool IsOpen
    {
        get { return isOpen; }
        private set { isOpen = value; }
    }
    /// <summary>
    /// Set before the lookups run, so a second call to InitComponet returns at once and no click
    /// handler is bound twice.
    /// </summary>
    private bool          isInit = false;
    private Transform     my_trans;
    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

   
    /// <summary>
    /// Finds the value labels and plus buttons under RePostionRoot and adds a shine effect to each
    /// currency icon: gold and crystal use effect id 66, diamond uses 65. It then moves those
    /// effects onto layer 5 and binds the buttons.
    /// </summary>
    public void InitComponet()
    {
        if (isInit)
            return;
        isInit = true;
        my_trans = transform;
        m_GoldLab = my_trans.Find("RePostionRoot/GoldBG/Label_Value").GetComponent<UILabel>();
        m_GoldPlusBtn = my_trans.Find("RePostionRoot/GoldBG/PlusBtn").gameObject;
        m_CyaniteLab = my_trans.Find("RePostionRoot/CrystalBG/Label_Value").GetComponent<UILabel>();
        m_CyanitePlusBtn = my_trans.Find("RePostionRoot/CrystalBG/PlusBtn").gameObject;
        m_DiamondLab = my_trans.Find("RePostionRoot/DiamondBG/Label_Value").GetComponent<UILabel>();
        m_DiamondPlusBtn = my_trans.Find("RePostionRoot/DiamondBG/PlusBtn").gameObject;
        GameObject goldShine = my_trans.Find("RePostionRoot/GoldBG/UI_Icon/Fx_UI_shine1").gameObject;
        GameObject cyaniteShine = my_trans.Find("RePostionRoot/CrystalBG/UI_Icon/Fx_UI_shine").gameObject;
        GameObject diamondShine = my_trans.Find("RePostionRoot/DiamondBG/UI_Icon/Fx_UI_shine").gameObject;
        Singleton<ToolHelper>.Instance.AddUIEffect(66, goldShine.transform, 3200, null);
        Singleton<ToolHelper>.Instance.AddUIEffect(66, cyaniteShine.transform, 3200, null);
        Singleton<ToolHelper>.Instance.AddUIEffect(65, diamondShine.transform, 3200, null);

        SetLayer(goldShine);
        SetLayer(cyaniteShine);
        SetLayer(diamondShine);

        UIEventListener.Get(m_GoldPlusBtn).onClick = AddGold;
        UIEventListener.Get(m_CyanitePlusBtn).onClick = AddCyanite;
        UIEventListener.Get(m_DiamondPlusBtn).onClick = OpenRecharge;

       
    }

    /// <summary>
    /// Changes the object and its direct children only; grandchildren keep their layer. Each
    /// child's MeshRenderer or particle renderer gets render queue 3500 on its shared material,
    /// which affects every object that uses that material.
    /// </summary>
    void SetLayer(GameObject ga)
    {
        ga.layer = 5;
        for (int i = 0; i < ga.transform.childCount; i++)
        {
            ga.transform.GetChild(i).gameObject.layer = 5;
            if (ga.transform.GetChild(i).GetComponent<MeshRenderer>() != null)
            {
                ga.transform.GetChild(i).GetComponent<MeshRenderer>().sharedMaterial.renderQueue = 3500;
            }
            if (ga.transform.GetChild(i).GetComponent<ParticleSystem>() != null && ga.transform.GetChild(i).GetComponent<ParticleSystem>().renderer.sharedMaterial != null)
            {
                ga.transform.GetChild(i).GetComponent<ParticleSystem>().renderer.sharedMaterial.renderQueue = 3500;
            }
        }
    }
    /// <summary>
    /// After the exchange panel appears, its callback selects menu 3.
    /// </summary>
    public void AddGold(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIPromptBox);
        MiracleUIManager.Instance.ShowPanel<MiracleUIBagCurrencyExchange>(MiracleEnumType.UIType.UICurrencyExchange, Vector3.zero, (target) =>
            {
                target.ShowMenu(3);
            });
    }

    public void AddCyanite(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UICurrencyExchange);
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIPromptBox);
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIPreview);
        // With isAppleTest set, the panels above are still closed but nothing opens in their
        // place.
        if (!Singleton<MiracleHero>.Instance.isAppleTest)
        {
            MiracleUIManager.Instance.ShowPanel<MiracleUIPreference>(MiracleEnumType.UIType.UIPreference, Vector3.zero, (target) =>
            {
                target.ShowDefault(4u);
                target.GetRechargeGiftClick();
            });
        }
    }

    public void OpenRecharge(GameObject go)
    {
        // Wing info is closed only when it is enabled; the other panels are closed
        // unconditionally.
        if (MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UIWingInfo))
            MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIWingInfo);
        MiracleUIManager.Instance.CloseItemBox();
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UICurrencyExchange);
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UICurrencyFill);
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIPromptBox);

        MiracleUIManager.Instance.ShowPanel<MiracleShopManager>(MiracleEnumType.UIType.UITreasureMall, Vector3.zero, (shopmanger) =>
        {
            shopmanger.ShowMainMail(3);
            // The recharge part is re-layered from the mall's UIPanel depth; if either is missing,
            // no depth change is made.
            if (shopmanger.m_recharge)
            {
                UIPanel uipanel = shopmanger.GetComponent<UIPanel>();
                if (null != uipanel)
                    shopmanger.m_recharge.ChangeDepth(uipanel.depth, 3150);
            }
        });

    }

    public void OnEnable()
    {
        IsOpen = true;
        // Drops any earlier registration of SetShowData before adding it again.
        MiracleEventCenter.Instance.Unregister<MiracleRoleTransInfoUpdata>(SetShowData);
        MiracleEventCenter.Instance.Register<MiracleRoleTransInfoUpdata>(SetShowData);
    }

    public void OnDisable()
    {
        IsOpen = false;
        MiracleEventCenter.Instance.Unregister<MiracleRoleTransInfoUpdata>(SetShowData);
    }

    public void SetShowData(object o, MiracleRoleTransInfoUpdata evt)
    {
        // With no online hero role the event is ignored and the labels keep their old text.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
        {
            InitComponet();
            this.m_GoldLab.text = CoinCount(Singleton<MiracleHero>.Instance.OnLineHeroRole.coin);
            this.m_CyaniteLab.text = CoinCount(Singleton<MiracleHero>.Instance.OnLineHeroRole.cyanite);
            this.m_DiamondLab.text = CoinCount(Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket);
        }
    }

    /// <summary>
    /// my_trans is assigned only in InitComponet, so this does nothing before the first init; it
    /// also skips SetActive when the state already matches.
    /// </summary>
    public void SetActive(bool act)
    {
        if (null != my_trans && my_trans.gameObject.activeSelf != act)
            my_trans.gameObject.SetActive(act);
    }

    /// <summary>
    /// Plain decimal text with no grouping, e.g. 1234567 becomes "1234567"; the ulong overload does
    /// the same.
    /// </summary>
    public string CoinCount(uint count)
    {
        return count.ToString();
    }

    public string CoinCount(ulong count)
    {
        return count.ToString();
    }
}
