/*
 * Draws the overhead display for one character: floating damage text that rises and fades, plus
 * persistent name, title, honor and health or shield bars. Floating text goes from Add to SubAdd
 * to Create, which takes a pooled Entry or instantiates the label prefab. Update then drives every
 * live Entry each frame from the one shared curve set chosen by InitAnimat, and returns expired
 * entries to the pool through Delete. Persistent widgets live in m_stable, one Stable per
 * StableType, created under grid on first use and updated in place afterwards. Init must run
 * before the create methods, and several of them call it themselves; damage and health changes
 * arrive through coroutines that wait a delay first, while hide timers use Invoke by method name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Proto;
public class HUDText : MonoBehaviour
{
    /// <summary>
    /// Honor badge shown beside the name label; AddHonorText creates it on first use and parents it
    /// to the name label, so it moves with the name.
    /// </summary>
    protected UISprite m_honorBackGround;
    protected UILabel m_honorLabel;
    /// <summary>
    /// When false, SubAddText will not reactivate an inactive grid; it does not hide a grid that is
    /// already active.
    /// </summary>
    private bool needShow = true;
    public bool NeedShow { set { needShow = value; } }

    #region UI

    /// <summary>
    /// Only written by OnValidate from a dynamic font; the floating text sizes come from bloodSize
    /// instead.
    /// </summary>
    [HideInInspector]
    public int fontSize = 20;
    
    /// <summary>
    /// Base size for floating text; SubAdd derives every label size from it, e.g. 30 gives 24 for
    /// gray, 18 for dot, 20 for exp and 30 for the rest.
    /// </summary>
    [HideInInspector]
    public int bloodSize = 30;
    
    /// <summary>
    /// Legacy font slot read by OnEnable, which moves it into bitmapFont or into the dynamic style
    /// and then clears it.
    /// </summary>
    [SerializeField]
    [HideInInspector]
    private UIFont font;
    
    /// <summary>
    /// Parent of the persistent name, title and bar widgets; when not assigned, Init looks up the
    /// child named Grid, and its UITable is asked to lay out again after changes.
    /// </summary>
    [HideInInspector]
    public GameObject grid;
    private UITable gridScript;
    /// <summary>
    /// Font copied onto each floating label as it is set up; Add swaps it whenever the damage font
    /// type changes, so it holds the font of the latest Add.
    /// </summary>
    public UIFont bitmapFont;
    
    [HideInInspector]
    public Color gradientTop = Color.white;
    
    [HideInInspector]
    public Color gradienBottom = new Color(0.7f, 0.7f, 0.7f);
    
    /// <summary>
    /// These style values are copied onto labels only when Create or CreateUILabel instantiates
    /// them, so later changes affect only labels made afterwards, not pooled ones.
    /// </summary>
    public FontStyle fontStyle = FontStyle.Normal;
    public bool applyGradient = false;
    public Color effectColor = Color.black;
    
    [HideInInspector]
    public UILabel.Effect effect = UILabel.Effect.None;

    /// <summary>
    /// The single curve set Update uses for every live floating entry, so switching it also changes
    /// how entries already on screen move and fade.
    /// </summary>
    private HUDRoot.DemageFontCurve CurDameageCurve;
    /// <summary>
    /// Remembers which curve set is in CurDameageCurve so InitAnimat can skip reassigning; Init
    /// sets it to None so the first InitAnimat call always assigns.
    /// </summary>
    private HUDRoot.DemageFontCurveType CurDameageCurveType;

    #endregion

    #region logic

    /// <summary>
    /// Entries currently animating, kept sorted by movementStart after each SubAdd.
    /// </summary>
    List<Entry> mList = new List<Entry>();
    /// <summary>
    /// Pool of finished entries with inactive labels; Create takes from the end, Delete appends to
    /// the end and trims from the front.
    /// </summary>
    List<Entry> mUnused = new List<Entry>();
    /// <summary>
    /// One Stable per widget kind; Dictionary.Add throws on a duplicate key, so every creation path
    /// checks ContainsKey first.
    /// </summary>
    private Dictionary<MiracleEnumType.StableType, Stable> m_stable = new Dictionary<MiracleEnumType.StableType, Stable>(new FastEnumIntEqualityComparer<MiracleEnumType.StableType>());

    /// <summary>
    /// Seconds after an entry's time stamp at which a pooled entry is destroyed; the stamp is set
    /// when the entry is created or reused, not when it enters the pool.
    /// </summary>
    int interval = 600;
    /// <summary>
    /// Used only to give new floating labels increasing numeric names.
    /// </summary>
    int counter = 0;
    float lastCullTime = 0f;
    int keepCount = 0;
    /// <summary>
    /// Seconds after movementStart at which Update retires an entry, e.g. an entry with stay 0
    /// created at 10.0 is retired on the first frame after 11.05.
    /// </summary>
    float totalEnd = 1.05f;
	/// <summary>
	/// Runs Init when Unity creates the component; Init's guard turns later calls into no-ops.
	/// </summary>
	public void Awake() { Init(); }
    /// <summary>
    /// Label prefab loaded from the asset bundle; every floating and persistent label is
    /// instantiated from it, so Add and AddText load it before creating anything.
    /// </summary>
    private UnityEngine.Object GMTipsLabelObj;
    /// <summary>
    /// Sprite template for the title and honor backgrounds, loaded by AddText.
    /// </summary>
    private UISprite titleBackGround;
    
    float time = 0f;
    /// <summary>
    /// Running offsets Update uses to stack entries within one frame; reset at the start of every
    /// Update.
    /// </summary>
    float offYset = 0f;
    float offXset = 0f;
    /// <summary>
    /// Base height added to every entry's curve height; SetOffYSet lowers it by a monster's
    /// configured offset.
    /// </summary>
    public float OffYset = 0f;
    /// <summary>
    /// Id last passed to SetOffYSet, so repeating the same id does not subtract again.
    /// </summary>
    private int m_id;
    bool isInit = false;
    /// <summary>
    /// Add changes fonts only when the requested type differs from this value.
    /// </summary>
    HUDRoot.DemageFontType curFontType = HUDRoot.DemageFontType.dymaic;

    private Transform m_selfTrans;
    private bool mUseDynamicFont;

    /// <summary>
    /// Cached transform; the getter fills the cache on first access.
    /// </summary>
    public Transform SelfTrans
    {
        get
        {
            if (m_selfTrans == null)
            {
                m_selfTrans = transform;
            }
            return m_selfTrans;
        }
        private set
        {
            m_selfTrans = value;
        }
    }

    ///初始化设置
    public void Init()
    {
        //完成初始化则直接返回
        if (isInit)
        {
            return;
        }

        // Caches the transform before the grid lookup, which searches its children.
        SelfTrans = transform;

        // A grid assigned in the inspector takes precedence over the child lookup.
        if (null == grid)
        {
            grid = SelfTrans.FindChild("Grid").gameObject;
        }
        if(grid != null)
        {
            // Adds the sorting helper to the grid and keeps its UITable so later updates can ask
            // for a relayout; with no UITable, gridScript stays null and most relayout requests
            // are skipped.
            Singleton<ToolHelper>.Instance.AddComponent<HUDSortCompare>(grid);
        
            gridScript = grid.GetComponent<UITable>();
        }
        
        // Marks no curve as current so the InitAnimat call below really assigns the normal attack
        // curve.
        CurDameageCurveType = HUDRoot.DemageFontCurveType.None;
        CurDameageCurve = HUDRoot.Instance.AttackNormalCurve1;
        InitAnimat(HUDRoot.DemageFontCurveType.AttackNormalCurve);



        // Configured delay for hiding a dead target's bars and name, stored in thousandths of a
        // second and converted to seconds here, e.g. 2500 becomes 2.5; without the entry the field
        // keeps its default of 3 seconds.
        ConstData cd = InfoMgr<ConstData>.Instance.GetInfo(237);
        if (cd != null)
        {
            bloodHideTime = float.Parse (cd.constdata) * 0.001f;
        }
        // Re-reads the damage-number setting on every scene change and once right now; OnDestroy
        // removes this handler.
        MiracleGameManager.Instance.sceneChangedCallBack += SceneChanged;
        SceneChanged();
        isInit = true;
    }
    /// <summary>
    /// Falls back to the shared font on HUDRoot when neither the inspector nor OnEnable supplied a
    /// bitmap font.
    /// </summary>
    public void Start() { if (null == bitmapFont) bitmapFont = HUDRoot.Instance.bitmapFont; }
    public void SetOffYSet(int id)
    {
        // Each new id subtracts that monster's offset from OffYset, so offsets build up across id
        // changes; calling again with the same id does nothing.
        if (m_id != id)
        {
            m_id = id;
            MonsterInfo mon = InfoMgr<MonsterInfo>.Instance.GetInfo(id);
            OffYset -= mon.offYSet;
        }
    }
    public void SceneChanged()
    {
        // Without map info the previous setting is kept.
        if (MiracleGameManager.Instance.MapInfo == null)
        {
            return;
        }
        // A map value of 0 turns damage numbers off and any other value turns them on; LeakHUDHp
        // then takes its branch that mostly leaves the amounts out.
        showDmgValue = !(MiracleGameManager.Instance.MapInfo.isShowDamageNumber == 0);
    }
    public Entry Create()
    {
        Entry ent;

        // Reuses the most recently pooled entry: its time stamp and draw depth are refreshed and
        // offsets cleared, but its label stays inactive until Update switches it on, and it keeps
        // the style it was created with.
        if (mUnused.Count > 0)
        {
            ent = mUnused[mUnused.Count - 1];
            mUnused.RemoveAt(mUnused.Count - 1);
            ent.time = Time.realtimeSinceStartup;
            ent.label.depth = NGUITools.CalculateNextDepth(gameObject);
            ent.offYset = 0;
            ent.offXset = 0;
            mList.Add(ent);
            return ent;
        }



        // No pooled entry, so the label prefab, which must already be loaded, is instantiated and
        // given the current style.
        Entry e = new Entry();
        e.time = Time.realtimeSinceStartup;
        e.label = ((GameObject)Instantiate(GMTipsLabelObj)).GetComponent<UILabel>();
        e.label.transform.parent = this.transform;
        e.label.transform.position = Vector3.zero;
        e.label.name = counter.ToString();
        e.label.fontStyle = fontStyle;
        e.label.applyGradient = applyGradient;
        e.label.gradientTop = gradientTop;
        e.label.gradientBottom = gradienBottom;
        e.label.effectStyle = effect;
        e.label.effectColor = effectColor;
        e.label.pivot = UIWidget.Pivot.Center;
        e.label.alignment = NGUIText.Alignment.Center;
        e.label.overflowMethod = UILabel.Overflow.ResizeFreely;
        // Starts almost invisible; Update replaces the scale from the curve on the next frame.
        e.label.cachedTransform.localScale = new Vector3(0.001f, 0.001f, 0.001f);
        mList.Add(e);
        ++counter;
        
        return e;
    }

    /// <summary>
    /// True while any floating entry is animating; persistent widgets do not count.
    /// </summary>
    public bool isVisible { get { return (mList.Count != 0); } }

    public void Delete(Entry ent)
    {
        // Moves the entry from the live list to the pool and hides its label; the label object is
        // kept for reuse.
        mList.Remove(ent);
        mUnused.Add(ent);
        NGUITools.SetActive(ent.label.gameObject, false);
        ent.label.cachedTransform.localPosition = Vector3.zero;

        // Trims the front of the pool while entries there are older than interval, stopping at the
        // first younger one; e.g. with interval 600, an entry stamped at 100 is destroyed by a
        // Delete after time 700.
        while (mUnused.Count > 0 && (Time.realtimeSinceStartup - mUnused[0].time) > interval)
        {
            mUnused[0].Delete();
            mUnused.RemoveAt(0);
        }
    }

    public UISprite CreateUIsprite(Transform parent, string name)
    {
        // Clones the title background template that AddText loads and leaves the copy inactive
        // until a caller shows it.
        UISprite temp = GameObject.Instantiate(titleBackGround) as UISprite;
        temp.transform.parent = parent;
        temp.transform.localPosition = Vector3.zero;
        temp.transform.localScale = Vector3.one;
        temp.name = name;
        temp.type = UIBasicSprite.Type.Sliced;
        temp.gameObject.SetActive(false);
        return temp;
    }

    public UILabel CreateUILabel(Transform parent, string name, bool isHaveOutLine)
    {
       // Builds a persistent label from the prefab at unit scale, unlike the tiny starting scale
       // of floating labels; the outline flag decides its final effect and replaces the inspector
       // effect set just above.
       UILabel temp = (GameObject.Instantiate(GMTipsLabelObj) as GameObject).GetComponent<UILabel>();
        temp.transform.parent = parent;
        temp.transform.localPosition = Vector3.zero;
        temp.transform.localScale = Vector3.one;
        temp.name = name;
        temp.pivot = UIWidget.Pivot.Center;
        temp.fontStyle = fontStyle;
        temp.applyGradient = applyGradient;
        temp.gradientTop = gradientTop;
        temp.gradientBottom = gradienBottom;
        temp.effectStyle = effect;
        temp.effectColor = effectColor;
        temp.alignment = NGUIText.Alignment.Center;
        temp.overflowMethod = UILabel.Overflow.ResizeFreely;
        if (isHaveOutLine)
        {
            temp.effectStyle = UILabel.Effect.Outline;
        }
        else
        {
            temp.effectStyle = UILabel.Effect.None;
        }
        return temp;
    }

    public Stable CreateText(MiracleEnumType.StableType s, bool isHaveOutLine)
    {
        // Init makes sure grid exists before it is used as the parent; the background sprite is a
        // child of the name label so it follows the label.
        Init();
        Stable stab = new Stable();
        stab.namelable = CreateUILabel(grid.transform, s.ToString(), isHaveOutLine);

        stab.backgroundSprite = CreateUIsprite(stab.namelable.transform, s.ToString() + "BG");
        // Throws if a widget of this kind already exists; SubAddText checks first.
        m_stable.Add(s, stab);
        return stab;
    }

	//创建血条
	public Stable CreateSlider(MiracleEnumType.StableType s, MiracleEnumType.TargetType t)
	{
        // Prefab choice: the role bar by default, the monster bar for monster targets, and the
        // energy shield bar for the shield kind whatever the target.
        Init();
        
        GameObject hudObj = HUDRoot.Instance.hudRoleblood.gameObject;
        
        if (t == MiracleEnumType.TargetType.MONSTER)
        {
            hudObj = HUDRoot.Instance.hudMonsterblood.gameObject;
        }
        if (s == MiracleEnumType.StableType.ENERGYSHIELD)
        {
            hudObj = HUDRoot.Instance.hudRoleEnergyShield.gameObject;
        }
	    Stable stab = new Stable();
        // Placing the bar under grid lets the table lay it out together with the labels.
        GameObject go = NGUITools.AddChild(grid, hudObj);
        stab.bloodslider = go.GetComponent<UISlider>();
		m_stable.Add(s, stab);
		return stab;
	}

    public void Add(string obj, Color c, float stayDuration, HUDRoot.DemageFontType fontType, ulong roleID = 0)
    {
        // Entry point for floating text: picks the font for the type, picks the animation curve,
        // then creates the label, loading the prefab first if needed; a disabled component shows
        // nothing.
        if (!enabled) return;

        ///锁定字符类型进行调用
        if (curFontType != fontType)
        {
            switch (fontType)
            {
                case HUDRoot.DemageFontType.gray:
                    {
                       bitmapFont = HUDRoot.Instance.grayFont;
                       mUseDynamicFont = false;
                       break;
                    }
                case HUDRoot.DemageFontType.red:
                    {
                       bitmapFont = HUDRoot.Instance.redFont;
                       mUseDynamicFont = false;
                       break;
                    }
                case HUDRoot.DemageFontType.blue:
                    {
                        bitmapFont = HUDRoot.Instance.blueFont;
                        mUseDynamicFont = false;
                        break;
                    }
                case HUDRoot.DemageFontType.green:
                   {
                        bitmapFont = HUDRoot.Instance.greenFont;
                        mUseDynamicFont = false;
                        break;
                    }
                case HUDRoot.DemageFontType.yellow:
                   {
                        bitmapFont = HUDRoot.Instance.yellowFont;
                        mUseDynamicFont = false;
                        break;
                    }
                case HUDRoot.DemageFontType.yellowLight:
                   {
                        bitmapFont = HUDRoot.Instance.yellowLightFont;
                        mUseDynamicFont = false;
                        break;
                    }
                case HUDRoot.DemageFontType.xiXue:
                   {
                        bitmapFont = HUDRoot.Instance.xiXueFont;
                        mUseDynamicFont = false;
                        break;
                    }
                case HUDRoot.DemageFontType.fanShang:
                   {
                        bitmapFont = HUDRoot.Instance.fanShangFont;
                        mUseDynamicFont = false;
                        break;
                    }
                case HUDRoot.DemageFontType.pet:
                {
                        bitmapFont = HUDRoot.Instance.petFont;
                        mUseDynamicFont = false;
                        break;
                    }
                case HUDRoot.DemageFontType.dot:
                {
                        bitmapFont = HUDRoot.Instance.dotFont;
                        mUseDynamicFont = false;
                        break;
                    }
                case HUDRoot.DemageFontType.exp:
                    {
                        bitmapFont = HUDRoot.Instance.expFont;
                        mUseDynamicFont = false;
                        break;
                    }
                case HUDRoot.DemageFontType.energyShield:
                    {
                        bitmapFont = HUDRoot.Instance.energyShieldFont;
                        mUseDynamicFont = false;
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
            // Recorded even for types without a font case, so the next call with the same type
            // skips the switch.
            curFontType = fontType;
        }

        #region 动画反射器

        //受击动画较准
        if (roleID == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
        {
            if (curFontType == HUDRoot.DemageFontType.gray)
            {
                InitAnimat(HUDRoot.DemageFontCurveType.AttackNormalCurve);
            }
            else if (curFontType == HUDRoot.DemageFontType.exp)
            {
                InitAnimat(HUDRoot.DemageFontCurveType.ExpCurve);
            }
            else if (curFontType == HUDRoot.DemageFontType.energyShield)
            {
                InitAnimat(HUDRoot.DemageFontCurveType.EnergyShieldCurve);
            }
            else
            {
                InitAnimat(HUDRoot.DemageFontCurveType.AttackSpecialCurve);
            }
           
			
        }
        else
        {
            if (curFontType == HUDRoot.DemageFontType.red)
            {
                InitAnimat(HUDRoot.DemageFontCurveType.BeAttackNormalCurve);
            }
            else if (curFontType == HUDRoot.DemageFontType.energyShield)
            {
                InitAnimat(HUDRoot.DemageFontCurveType.EnergyShieldCurve);
            }
            else
            {
                InitAnimat(HUDRoot.DemageFontCurveType.BeAttackSpecialCurve);
            }
			
        }

        #endregion

        // On first use the label prefab loads asynchronously and the entry is made in the
        // callback; SubAdd reads the shared font fields when it runs, so an Add made before the
        // load ends changes the font used here, and each such call starts its own load request.
        if (GMTipsLabelObj == null)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("GMTipsLabel", (MiracleEnumType.TargetType)12, typeof(GameObject), delegate(UnityEngine.Object asset)
                                        {
                                            GMTipsLabelObj = asset;
                                            SubAdd(stayDuration, c, obj);
                                        }
                );
        }
        else
        {
            SubAdd(stayDuration, c, obj);
        }
        
    }
    public void SubAdd(float stayDuration, Color c, string obj)
    {
        

        // Takes a pooled or new label, styles it for the current font type, and sorts the live
        // list again.
        Entry ent = Create();

        ent.stay = stayDuration;

        ent.label.color = c;

        // The bitmap font is copied onto each label, and trueTypeFont is cleared so the label
        // renders with that font.
        ent.label.bitmapFont = bitmapFont;

        ent.fontType = curFontType;

        ent.label.trueTypeFont = null;
        // Sizes come from bloodSize per type; the checks before the assignments avoid setting the
        // same size again.
        if (ent.fontType == HUDRoot.DemageFontType.gray)
        {
            if (ent.label.fontSize != (bloodSize - 6))
            {
                ent.label.fontSize = bloodSize - 6;
            }
        }
        else if (ent.fontType == HUDRoot.DemageFontType.dot)
        {
            ent.label.fontSize = bloodSize - 12;
        }
        else if (ent.fontType == HUDRoot.DemageFontType.exp)
        {
            ent.label.fontSize = bloodSize - 10;
        }
        else
        {
            if (ent.label.fontSize != bloodSize)
            {
                ent.label.fontSize = bloodSize;
            }
           
        }
        
        ent.label.text = obj;

        // Keeps entries ordered by movementStart, oldest first; Update walks the list from the
        // end, so the newest entry is placed first.
        mList.Sort(Comparison);
    }
    /// <summary>
    /// TitleColor tints the title background when ShowTitle is set; when HeroHonorInfo is not null,
    /// SubAddText adds the honor badge beside the name.
    /// </summary>
    public Color TitleColor { get; set; }
    public bool ShowTitle { get; set; }
    public HonorInfo HeroHonorInfo { get; set; }
    /// <summary>
    /// Entry point for persistent text, which needs both the label prefab and the title background
    /// template; if either is missing, the label prefab is loaded again, then the background is
    /// loaded if still missing, and SubAddText runs in the last callback.
    /// </summary>
    public void AddText(string text, Color c, Color strokeColor, MiracleEnumType.StableType s, bool visiable = true, bool stroke = false, bool ishaveOutline = false, int layer = 0)
    {
        
        if (GMTipsLabelObj == null || titleBackGround == null)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("GMTipsLabel", (MiracleEnumType.TargetType)12, typeof(GameObject), delegate(UnityEngine.Object asset)
            {
                GMTipsLabelObj = asset;
                if (titleBackGround != null)
                {
                    SubAddText(s, ishaveOutline, text, c, stroke, strokeColor, visiable, layer);
                    return;
                }
                if (titleBackGround == null)
                {
                    MiracleResourceManager.Instance.LoadUIAssetBundle("TitleBackGround", (MiracleEnumType.TargetType)12, typeof(GameObject), delegate(UnityEngine.Object asset1)
                    {
                        titleBackGround = (asset1 as GameObject).GetComponent<UISprite>();
                        SubAddText(s, ishaveOutline, text, c, stroke, strokeColor, visiable, layer);
                    });
                }  
            });
        }
        else
        {
            SubAddText(s, ishaveOutline, text, c, stroke, strokeColor, visiable, layer);
        }
    }


    public void AddHonorText(UILabel nameLabel)
    {
        // Init makes sure the grid exists; the badge label and its background are made once and
        // then only refreshed.
        Init();
       
        if (m_honorLabel == null)
        {
            m_honorLabel = CreateUILabel(nameLabel.transform, "honorLabel", true);
        }

        if (m_honorBackGround == null)
        {
            m_honorBackGround = CreateUIsprite(m_honorLabel.transform, "honorBackGround");
        }

        // HeroHonorInfo must be set here; SubAddText checks it before calling.
        m_honorLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(HeroHonorInfo.nameDesID);
       
        // Colors are stored as three 0 to 255 components separated by '|', e.g. "255|128|0" gives
        // (1, 0.502, 0); the first two go on the label as text and outline color, the third tints
        // the background while its alpha is kept.
        string[] colorStr = HeroHonorInfo.nameColor.Split('|');
       
		Color RedColor = new Color(float.Parse (colorStr [0]) / 255f, float.Parse (colorStr [1]) / 255f, float.Parse (colorStr [2]) / 255f);
        
        m_honorLabel.color = RedColor;
        
        m_honorLabel.effectStyle = UILabel.Effect.Outline8;

        colorStr = HeroHonorInfo.nameOutLineColor.Split('|');

        RedColor = new Color(float.Parse(colorStr[0]) / 255f, float.Parse(colorStr[1]) / 255f, float.Parse(colorStr[2]) / 255f);
        
        m_honorLabel.effectColor = RedColor;

        colorStr = HeroHonorInfo.fxColor.Split('|');

        m_honorBackGround.color = new Color(float.Parse(colorStr[0]) / 255f, float.Parse(colorStr[1]) / 255f, float.Parse(colorStr[2]) / 255f, m_honorBackGround.color.a);

        // The background matches the label width and is 10 units taller than the label.
        m_honorBackGround.width = m_honorLabel.width;

        m_honorBackGround.height = m_honorLabel.height + 10;

        // Places the badge left of centre, e.g. name width 100 and badge width 60 give a total of
        // 160 and a position of -(80 + 30) * 0.5 = -55.
        int totalWidth = nameLabel.width + m_honorLabel.width;         

        float tempPosition = -(totalWidth * 0.5f + m_honorLabel.width * 0.5f) * 0.5f;

        m_honorLabel.transform.localPosition = new Vector3(tempPosition, 0f, 0f);

        m_honorLabel.depth = nameLabel.depth;
        
        m_honorLabel.gameObject.SetActive(true);

        m_honorBackGround.gameObject.SetActive(true);

        // Pads the name with leading spaces until it is at least 1.5 times its starting width,
        // which makes room on its left for the badge, e.g. width 100 grows to 150 or more; the do
        // loop always adds at least one space.
        float tempCount = nameLabel.width + nameLabel.width * 0.5f;

        do
        {
            nameLabel.text = " " + nameLabel.text;

        }
        while (nameLabel.width < tempCount);
    }

    /// <summary>
    /// Creates the widget on first use and tags it with a HUDType holding its kind, then applies
    /// text, depth, color and parent on every call.
    /// </summary>
    public void SubAddText(MiracleEnumType.StableType s, bool ishaveOutline, string text, Color c, bool stroke, Color strokeColor, bool visiable, int layer = 0)
    {
        Stable stab;
        if (m_stable.ContainsKey(s))
        {
            stab = m_stable[s];
        }
        else
        {
            stab = CreateText(s, ishaveOutline);
            if (stab != null)
            {
                HUDType type = stab.namelable.gameObject.AddComponent<HUDType>();
                type.stableType = s;
            }
        }
        
        if(stab!= null)
        {
            stab.namelable.text = text;
            stab.namelable.depth = layer;
            stab.namelable.color = c;
            stab.namelable.transform.parent = grid.transform;
            // Outline is set only when stroke is true; otherwise the label keeps the effect it was
            // created with. Titles get the eight-direction outline and other kinds the plain one.
            if (stroke)
            {
                stab.namelable.effectColor = strokeColor;
                if (MiracleEnumType.StableType.TITLE == s)
                {
                    stab.namelable.effectStyle = UILabel.Effect.Outline8;
                }
                else
                {
                    stab.namelable.effectStyle = UILabel.Effect.Outline;
                }
                
            }
            stab.namelable.gameObject.SetActive(visiable);
        }
        
        // The title background shows only for a visible title with ShowTitle on; it takes
        // TitleColor but keeps its current alpha and is sized from the label. Every other call
        // hides this widget's background.
        if (visiable && s == MiracleEnumType.StableType.TITLE && ShowTitle)
        {
            float curAlpha = stab.backgroundSprite.alpha;

            stab.backgroundSprite.color = TitleColor;

            stab.backgroundSprite.alpha = curAlpha;

            stab.backgroundSprite.width = stab.namelable.width;
            
            stab.backgroundSprite.height = stab.namelable.height + 10;
            
            stab.backgroundSprite.transform.localPosition = new Vector3(0, 1.7f, 0);
            
            stab.backgroundSprite.gameObject.SetActive(ShowTitle);
        }
        else
        {
            stab.backgroundSprite.gameObject.SetActive(false);
        }

        // The honor badge follows the visible name only; it is hidden when HeroHonorInfo is
        // cleared, but left as it is for hidden names or other kinds.
        if (visiable && s == MiracleEnumType.StableType.NAME && HeroHonorInfo != null)
        {
            AddHonorText(stab.namelable);
        }
        else
        {
            if (HeroHonorInfo == null)
            {
                if (m_honorBackGround != null && m_honorBackGround.gameObject.activeSelf)
                {
                    m_honorBackGround.gameObject.SetActive(false);
                }

                if (m_honorLabel != null && m_honorLabel.gameObject.activeSelf)
                {
                    m_honorLabel.gameObject.SetActive(false);
                }
            }
        }

        // The grid may have been hidden by SetChildFalseForce; it is reactivated only while
        // needShow is true.
        if (!grid.activeSelf && needShow)
        {
            grid.SetActive(true);
        }

        // Asks the UITable to lay the rows out again on its next update.
        if (gridScript != null)
        {
            gridScript.repositionNow = true;
        }
    }
    

    /// <summary>
    /// Colors the name and health bar by owner type; each case reads a ConstData entry whose text
    /// splits on '|', with the second part holding comma-separated 0 to 255 components, e.g.
    /// "a|200,100,50" gives about (0.78, 0.39, 0.20). Types with no case keep the red defaults.
    /// </summary>
    public void SetNameHudColor(MiracleEnumType.UIMercenaryOwnerType type)
    {
        if (!enabled) return;

        string bTex = "UI_MonsterHP02";

        Color boldTemp = Color.red;

        Color nameTemp = new Color(0.79f, 0.17f, 0.11f);

        switch (type)
        {

            case MiracleEnumType.UIMercenaryOwnerType.My:

                string[] tempstr = InfoMgr<ConstData>.Instance.GetInfo(104).constdata.Split('|');

                boldTemp = new Color(0.49803922f, 1f, 0);

                string[] subStr = tempstr[1].Split(',');

                nameTemp = new Color(float.Parse(subStr[0]) / 255f, float.Parse(subStr[1]) / 255f, float.Parse(subStr[2]) / 255f);

                break;

            case MiracleEnumType.UIMercenaryOwnerType.MyTeamOrGuild:

                tempstr = InfoMgr<ConstData>.Instance.GetInfo(105).constdata.Split('|');

                boldTemp = new Color(0.36078432f, 0.6745098f, 0.93333334f);

                subStr = tempstr[1].Split(',');

                nameTemp = new Color(float.Parse(subStr[0]) / 255f, float.Parse(subStr[1]) / 255f, float.Parse(subStr[2]) / 255f);

                break;

            case MiracleEnumType.UIMercenaryOwnerType.Others:

                tempstr = InfoMgr<ConstData>.Instance.GetInfo(106).constdata.Split('|');

                boldTemp = Color.red;

                subStr = tempstr[1].Split(',');

                nameTemp = new Color(float.Parse(subStr[0]) / 255f, float.Parse(subStr[1]) / 255f, float.Parse(subStr[2]) / 255f);

                break;
        }
        {
            // Applied only to widgets that already exist; the blood bar also gets its foreground
            // sprite replaced.
            if (m_stable.ContainsKey(MiracleEnumType.StableType.NAME))
            {
                Stable tempStable = m_stable[MiracleEnumType.StableType.NAME];

                tempStable.namelable.color = nameTemp;
            }

            if (m_stable.ContainsKey(MiracleEnumType.StableType.BLOOD))
            {
                Stable tempStable = m_stable[MiracleEnumType.StableType.BLOOD];

                UISprite tempSprite = tempStable.bloodslider.foregroundWidget.GetComponent<UISprite>();

                tempSprite.spriteName = bTex;

                tempSprite.color = boldTemp;
            }
        }
    }

    /// <summary>
    /// Creates the bar on the first call, then sets its color, fill and visibility, which defaults
    /// to hidden; the HUDType tag is applied through ToolHelper on every call.
    /// </summary>
    public void AddBlood(float slider, Color c, MiracleEnumType.StableType s, MiracleEnumType.TargetType t, bool visiable = false)
    {
        if (!enabled) return;
        Stable stab;

        if (m_stable.ContainsKey(s))
        {
            stab = m_stable[s];
        }
        else
        {
            stab = CreateSlider(s, t);
        }

        if (stab != null)
        {
            stab.bloodslider.foregroundWidget.color = c;

            stab.bloodslider.value = slider;

            NGUITools.SetActive(stab.bloodslider.gameObject, visiable);

            if (stab != null)
            {
                HUDType type = Singleton<ToolHelper>.Instance.AddComponent<HUDType>(stab.bloodslider.gameObject);
                
                type.stableType = s;
            }
        }

        if (gridScript != null)
        {
            gridScript.repositionNow = true;
        }
    }


    /// <summary>
    /// This function is called by Unity when you add a new component. Bitmap fonts are used by default.
    /// </summary>
    public void OnEnable()
    {
        // Auto-upgrade from 3.0.2 and earlier
        if (font != null)
        {
            // A dynamic legacy font contributes only its style, while a bitmap one fills
            // bitmapFont if that is empty; clearing the slot afterwards means this runs once per
            // assignment.
            if (font.isDynamic)
            {
                fontStyle = font.dynamicFontStyle;
                mUseDynamicFont = true;
            }
            else if (bitmapFont == null)
            {
                bitmapFont = font;
                mUseDynamicFont = false;
            }
            font = null;
        }
    }



    /// <summary>
    /// This function is called when the script is loaded or a value is changed in the inspector (Called in the editor only).
    /// </summary>
    public void OnValidate()
    {
        // Editor-time sync: a dynamic bitmapFont supplies style and size, a bitmap one clears the
        // dynamic flag, and no font at all sets it.
        UIFont fnt = bitmapFont;

        if (fnt != null)
        {
            if (fnt.isDynamic)
            {
                fontStyle = fnt.dynamicFontStyle;
                fontSize = fnt.defaultSize;
                mUseDynamicFont = true;
            }
            else
            {
                bitmapFont = fnt;
                mUseDynamicFont = false;
            }
        }
        else
        {
            mUseDynamicFont = true;
        }
    }

    public void OnDisable()
    {
    }

    //强制设置label和血条全部隐藏
    public void SetChildFalseForce()
    {
        // Disables labels instead of deactivating them, so Update turns live ones back on at its
        // next pass unless they expire first; entries whose label was destroyed count as null and
        // are dropped. Both lists are walked backward so removals skip nothing.
        int count2 = mList.Count;

        while (count2 > 0)
        {
            Entry item = mList[--count2];
            if (item.label != null)
            {
                item.label.enabled = false;
            }
            else
            {
                mList.RemoveAt(count2);
            }
        }

        int count = mUnused.Count;

        while (count > 0)
        {
            Entry item = mUnused[--count];
            if (item.label != null)
            {
                item.label.enabled = false;
            }
            else
            {
                mUnused.RemoveAt(count);
            }
        }


        // Hiding the grid hides every persistent widget at once.
        if (grid != null && grid.activeSelf)
        {
            grid.SetActive(false);
        }
    }

    /// <summary>
    /// Switches the shared curve set; each case assigns only when the type differs, and types with
    /// no case, such as None, leave the curve unchanged.
    /// </summary>
    public void InitAnimat(HUDRoot.DemageFontCurveType type)
    {
        switch (type)
        {
            case HUDRoot.DemageFontCurveType.AttackNormalCurve:

                if (CurDameageCurveType != type)
                {
                    CurDameageCurveType = type;
                    CurDameageCurve = HUDRoot.Instance.AttackNormalCurve1;
                }
                break;
            case HUDRoot.DemageFontCurveType.AttackSpecialCurve:

                if (CurDameageCurveType != type)
                {
                    CurDameageCurveType = type;
                    CurDameageCurve = HUDRoot.Instance.AttackSpecialCurve1;
                }
                break;
            case HUDRoot.DemageFontCurveType.BeAttackNormalCurve:

                if (CurDameageCurveType != type)
                {
                    CurDameageCurveType = type;
                    CurDameageCurve = HUDRoot.Instance.BeAttackNormalCurve1;
                }
                break;
            case HUDRoot.DemageFontCurveType.BeAttackSpecialCurve:

                if (CurDameageCurveType != type)
                {
                    CurDameageCurveType = type;
                    CurDameageCurve = HUDRoot.Instance.BeAttackSpecialCurve1;
                }
                break;
            case HUDRoot.DemageFontCurveType.ExpCurve:
                if (CurDameageCurveType != type)
                {
                    CurDameageCurveType = type;
                    CurDameageCurve = HUDRoot.Instance.ExpCurve;
                }
                break;
            case HUDRoot.DemageFontCurveType.EnergyShieldCurve:

                if (CurDameageCurveType != type)
                {
                    CurDameageCurveType = type;
                    CurDameageCurve = HUDRoot.Instance.EnergyShieldCurve1;
                }
                break;
        }
    }

    /// <summary>
    /// Each frame moves, fades and scales every live entry, retires expired ones to the pool, and
    /// stacks the rest so later-placed entries sit no lower than earlier ones.
    /// </summary>
    public void Update()                                                                                                                                                                                                                                                                                                                                                                                                                                     
    {
        time = RealTime.time;

        offYset = OffYset;

        offXset = 0f;

        int count = mList.Count;

        // Walks from the end so Delete can remove the current entry without skipping any.
        while (count > 0)
        {
            Entry item = mList[--count];

            // Pooled entries come back inactive and are switched on here on their first frame.
            if (false == item.label.gameObject.activeSelf)
            {
                NGUITools.SetActive(item.label.gameObject, true);
            }

            // Position and alpha follow time since movementStart, while scale follows time since
            // creation; with stay 0 the two are equal.
            float elapsed = time - item.movementStart;

            item.offYset = CurDameageCurve.OffSetY.Evaluate(elapsed) + OffYset;
            
            item.offXset = CurDameageCurve.OffSetX.Evaluate(elapsed);
            
            item.label.alpha = CurDameageCurve.Alpha.Evaluate(elapsed);

            float scale = 0.001f;

            scale = CurDameageCurve.Sacle.Evaluate(time - item.time);

            // Clamps scale to 0.001 so a curve that reaches zero or below never gives a zero or
            // flipped scale.
            if (scale < 0.001f)
            {
                scale = 0.001f;
            }

            item.label.cachedTransform.localScale = new Vector3(scale, scale, scale);
            
            // Expired entries go back to the pool, but this pass still positions them; their
            // labels are already hidden.
            if (elapsed > totalEnd)
            {
                Delete(item);
            }
            else if (item.label.enabled == false)
            {
                item.label.enabled = true;
            }

            // Stacking: each entry sits at the larger of the running offset and its own curve
            // offset, then the running offset grows by the rounded scale, e.g. running y 20 and
            // curve y 15 place it at 20, and scale 1.2 moves the next start to 21.
            offYset = Mathf.Max(offYset, item.offYset);

            offXset = Mathf.Max(offXset, item.offXset);



            item.label.cachedTransform.localPosition = new Vector3(offXset, offYset, 0f);
            
            offYset += Mathf.Round(item.label.cachedTransform.localScale.y);

            offXset += Mathf.Round(item.label.cachedTransform.localScale.x);
        }
    }

	/// <summary>
	/// Debug dump of a curve set: logs every keyframe of its four curves as error messages, one
	/// message per curve, with time, value, tangents and tangent mode.
	/// </summary>
	public void ShowDemageFontCurve(HUDRoot.DemageFontCurve cure, string name = null)
	{
		Debug.LogError ("cure name : \t " + name);
		Keyframe[] ks;
		StringJoinner joiner;
		
		ks = cure.OffSetY.keys;
		joiner = new StringJoinner ();
		for (int i= 0; i < ks.Length; i++) 
		{
			joiner += "m_Time:";
			joiner += ks [i].time;
			joiner += "\t";
			joiner += "m_Value:";
			joiner += ks [i].value;
			joiner += "\t";
			joiner += "m_InTangent:";
			joiner += ks [i].inTangent;
			joiner += "\t";
			joiner += "m_OutTangent:";
			joiner += ks [i].outTangent;
			joiner += "\t";
			joiner += "m_TangentMode:";
			joiner += ks [i].tangentMode;
			joiner += "\n";
		}
		Debug.LogError ("OffSetY : \n " + joiner.ToString ());
		
		ks = cure.OffSetX.keys;
		joiner = new StringJoinner ();
		for (int i= 0; i < ks.Length; i++) 
		{
			joiner += "m_Time:";
			joiner += ks [i].time;
			joiner += "\t";
			joiner += "m_Value:";
			joiner += ks [i].value;
			joiner += "\t";
			joiner += "m_InTangent:";
			joiner += ks [i].inTangent;
			joiner += "\t";
			joiner += "m_OutTangent:";
			joiner += ks [i].outTangent;
			joiner += "\t";
			joiner += "m_TangentMode:";
			joiner += ks [i].tangentMode;
			joiner += "\n";
		}
		Debug.LogError ("OffSetX : \n " + joiner.ToString ());

		ks = cure.Alpha.keys;
		joiner = new StringJoinner ();
		for (int i= 0; i < ks.Length; i++) 
		{
			joiner += "m_Time:";
			joiner += ks [i].time;
			joiner += "\t";
			joiner += "m_Value:";
			joiner += ks [i].value;
			joiner += "\t";
			joiner += "m_InTangent:";
			joiner += ks [i].inTangent;
			joiner += "\t";
			joiner += "m_OutTangent:";
			joiner += ks [i].outTangent;
			joiner += "\t";
			joiner += "m_TangentMode:";
			joiner += ks [i].tangentMode;
			joiner += "\n";
		}
		Debug.LogError ("Alpha : \n " + joiner.ToString ());
		ks = cure.Sacle.keys;
		joiner = new StringJoinner ();
		for (int i= 0; i < ks.Length; i++) 
		{
			joiner += "m_Time:";
			joiner += ks [i].time;
			joiner += "\t";
			joiner += "m_Value:";
			joiner += ks [i].value;
			joiner += "\t";
			joiner += "m_InTangent:";
			joiner += ks [i].inTangent;
			joiner += "\t";
			joiner += "m_OutTangent:";
			joiner += ks [i].outTangent;
			joiner += "\t";
			joiner += "m_TangentMode:";
			joiner += ks [i].tangentMode;
			joiner += "\n";
		}
		Debug.LogError ("Sacle : \n " + joiner.ToString ());
	}

    //伤害数字事件
    public void UILeakHUDHp(uint hp, float delay, MiracleEnumType.TargetType type, SkillDmgType dtype, ulong roleId, bool isPetDamage = false, uint shieldDmg = 0)
    {
		// When a test flag is set on HUDRoot, the matching curve set is overwritten with the
		// separately editable curves and dumped to the log on every hit, so curve edits take
		// effect at once.
		if (HUDRoot.Instance.IsTestAttackNormalCurve) 
		{
			HUDRoot.Instance.AttackNormalCurve1.OffSetY = HUDRoot.Instance.AttackNormalCurve1_OffSetY;
			
			HUDRoot.Instance.AttackNormalCurve1.OffSetX = HUDRoot.Instance.AttackNormalCurve1_OffSetX;
			
			HUDRoot.Instance.AttackNormalCurve1.Alpha = HUDRoot.Instance.AttackNormalCurve1_Alpha;
			
			HUDRoot.Instance.AttackNormalCurve1.Sacle = HUDRoot.Instance.AttackNormalCurve1_Sacle;
			
			ShowDemageFontCurve (HUDRoot.Instance.AttackNormalCurve1, "AttackNormalCurve1");
		}
		if (HUDRoot.Instance.IsTestAttackSpecialCurve) 
		{
			HUDRoot.Instance.AttackSpecialCurve1.OffSetY = HUDRoot.Instance.AttackSpecialCurve1_OffSetY;
			
			HUDRoot.Instance.AttackSpecialCurve1.OffSetX = HUDRoot.Instance.AttackSpecialCurve1_OffSetX;
			
			HUDRoot.Instance.AttackSpecialCurve1.Alpha = HUDRoot.Instance.AttackSpecialCurve1_Alpha;
			
			HUDRoot.Instance.AttackSpecialCurve1.Sacle = HUDRoot.Instance.AttackSpecialCurve1_Sacle;


			ShowDemageFontCurve (HUDRoot.Instance.AttackSpecialCurve1, "AttackSpecialCurve1");
		}
		if (HUDRoot.Instance.IsTestBeAttackNormalCurve) 
		{
			HUDRoot.Instance.BeAttackNormalCurve1.OffSetY = HUDRoot.Instance.BeAttackNormalCurve1_OffSetY;
			
			HUDRoot.Instance.BeAttackNormalCurve1.OffSetX = HUDRoot.Instance.BeAttackNormalCurve1_OffSetX;
			
			HUDRoot.Instance.BeAttackNormalCurve1.Alpha = HUDRoot.Instance.BeAttackNormalCurve1_Alpha;
			
			HUDRoot.Instance.BeAttackNormalCurve1.Sacle = HUDRoot.Instance.BeAttackNormalCurve1_Sacle;


			ShowDemageFontCurve (HUDRoot.Instance.BeAttackNormalCurve1, "BeAttackNormalCurve1");
		}
		if (HUDRoot.Instance.IsTestBeAttackSpecialCurve) 
		{
			HUDRoot.Instance.BeAttackSpecialCurve1.OffSetY = HUDRoot.Instance.BeAttackSpecialCurve1_OffSetY;
			
			HUDRoot.Instance.BeAttackSpecialCurve1.OffSetX = HUDRoot.Instance.BeAttackSpecialCurve1_OffSetX;
			
			HUDRoot.Instance.BeAttackSpecialCurve1.Alpha = HUDRoot.Instance.BeAttackSpecialCurve1_Alpha;
			
			HUDRoot.Instance.BeAttackSpecialCurve1.Sacle = HUDRoot.Instance.BeAttackSpecialCurve1_Sacle;

			ShowDemageFontCurve (HUDRoot.Instance.BeAttackSpecialCurve1, "BeAttackSpecialCurve1");
		}
		if (HUDRoot.Instance.IsTestEnergyShieldCurve) 
		{
			HUDRoot.Instance.EnergyShieldCurve1.OffSetY = HUDRoot.Instance.EnergyShieldCurve1_OffSetY;
			
			HUDRoot.Instance.EnergyShieldCurve1.OffSetX = HUDRoot.Instance.EnergyShieldCurve1_OffSetX;
			
			HUDRoot.Instance.EnergyShieldCurve1.Alpha = HUDRoot.Instance.EnergyShieldCurve1_Alpha;
			
			HUDRoot.Instance.EnergyShieldCurve1.Sacle = HUDRoot.Instance.EnergyShieldCurve1_Sacle;
			
			
			ShowDemageFontCurve (HUDRoot.Instance.EnergyShieldCurve1, "EnergyShieldCurve1");
		}
        // Damage numbers are skipped while the grid is inactive in the hierarchy; otherwise the
        // coroutine waits delay seconds before showing anything.
        if (this.grid.activeInHierarchy)
        {
            StartCoroutine(LeakHUDHp(hp, delay, type, dtype, roleId, isPetDamage, shieldDmg));
        }
    }

    public IEnumerator LeakHUDHp(uint hp, float delay, MiracleEnumType.TargetType type, SkillDmgType dtype, ulong roleId, bool isPetDamage = false, uint shieldDmg = 0)
    {
        yield return new WaitForSeconds(delay);

        // For monster targets whose id is not the hero's, the id is matched against bullets, then
        // summons, then monsters: a bullet or summon the hero does not own shows nothing, and an
        // id in none of the three shows nothing either.
        if(type == MiracleEnumType.TargetType.MONSTER && roleId != Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
        {
            if (Singleton<MiracleData>.Instance.bullets.ContainsKey((uint)roleId))
            {
                MiracleBullet bullet = Singleton<MiracleData>.Instance.bullets[(uint)roleId];
                if (bullet.ownId != Singleton<MiracleHero>.Instance.onLineRoleID)
                {
                    yield break;
                }
            }
            else if (Singleton<MiracleData>.Instance.summons.ContainsKey((uint)roleId))
            {
                MiracleSummon summon = Singleton<MiracleData>.Instance.summons[(uint)roleId];
                if (summon.ownId != Singleton<MiracleHero>.Instance.onLineRoleID)
                {
                    yield break;
                }
            }
            else if (!Singleton<MiracleData>.Instance.monsters.ContainsKey((uint)roleId))
            {
                yield break;
            }
        }

        // Pet damage comes before the damage type, then misses, then the remaining types, whose
        // text depends on whether the map shows damage numbers.
        if (isPetDamage)
        {
            Add(hp.ToString(), Color.white, 0f, HUDRoot.DemageFontType.pet);
        }
        else if (SkillDmgType.SkillDmgType_Miss == dtype)
        {
            // Miss markers are gray for monsters and for the hero, blue for other roles; other
            // target types show nothing.
            if (type == MiracleEnumType.TargetType.MONSTER)
            {
                Add("m ", Color.white, 0f, HUDRoot.DemageFontType.gray);
            }
            else if (type == MiracleEnumType.TargetType.ROLE)
            {
                if (roleId == Singleton<MiracleHero>.Instance.onLineRoleID)
                {
                    Add("m ", Color.white, 0f, HUDRoot.DemageFontType.gray);
                }
                else
                {
                    Add("mb ", Color.white, 0f, HUDRoot.DemageFontType.blue);
                }
            }
        }
        else
        {
            if (showDmgValue)
            {
                // Shield damage takes precedence over every damage type; only some branches pass
                // roleId on to Add, which affects the curve chosen there.
                if (shieldDmg != 0)
                {
                    Add("xs " + shieldDmg.ToString(), Color.white, 0f, HUDRoot.DemageFontType.energyShield);
                }
                else if (SkillDmgType.SkillDmgType_Ignore == dtype)
                {
                    Add("ws " + hp.ToString(), Color.white, 0f, HUDRoot.DemageFontType.yellow, roleId);
                }
                else if (SkillDmgType.SkillDmgType_Lucky == dtype)
                {
                    Add("xy " + hp.ToString(), Color.white, 0f, HUDRoot.DemageFontType.blue, roleId);
                }
                else if (SkillDmgType.SkillDmgType_Excellent == dtype)
                {
                    Add("zy " + hp.ToString(), Color.white, 0f, HUDRoot.DemageFontType.green, roleId);
                }
                else if (SkillDmgType.SkillDmgType_Critical == dtype)
                {
                    Add("zm " + hp.ToString(), Color.white, 0f, HUDRoot.DemageFontType.yellowLight, roleId);
                }
                else if (SkillDmgType.SkillDmgType_Blood == dtype)
                {
                    Add("xx " + hp.ToString(), Color.white, 0f, HUDRoot.DemageFontType.xiXue);
                }
                else if (SkillDmgType.SkillDmgType_IgnoreResist == dtype)
                {
                    Add("ignore " + hp.ToString(), Color.white, 0f, HUDRoot.DemageFontType.red);
                }
                else if (SkillDmgType.SkillDmgType_Reflect == dtype)
                {
                    if (type == MiracleEnumType.TargetType.MONSTER)
                    {
                        Add("fs " + hp.ToString(), Color.white, 0f, HUDRoot.DemageFontType.fanShang);
                    }
                    else if (type == MiracleEnumType.TargetType.ROLE)
                    {
                        if (roleId == Singleton<MiracleHero>.Instance.onLineRoleID)
                        {
                            Add("fs " + hp.ToString(), Color.white, 0f, HUDRoot.DemageFontType.fanShang);

                        }
                        else
                        {
                            Add("fs " + hp.ToString(), Color.white, 0f, HUDRoot.DemageFontType.fanShang);
                        }
                    }
                }
                else
                {
                    // Plain hits are gray when the id is the hero's or belongs to a summon or
                    // bullet the hero owns, and red for other roles.
                    if (type == MiracleEnumType.TargetType.MONSTER)
                    {
                        Add(hp.ToString(), Color.white, 0f, HUDRoot.DemageFontType.gray);
                    }
                    else if (type == MiracleEnumType.TargetType.ROLE)
                    {
                        if (roleId == Singleton<MiracleHero>.Instance.onLineRoleID)
                        {
                            Add(hp.ToString(), Color.white, 0f, HUDRoot.DemageFontType.gray);
                        }
                        else
                        {
                            if (Singleton<MiracleData>.Instance.summons.ContainsKey((uint)roleId))
                            {
                                MiracleSummon summon = Singleton<MiracleData>.Instance.summons[(uint)roleId];
                                if (summon.ownId == Singleton<MiracleHero>.Instance.onLineRoleID)
                                {
                                    Add(hp.ToString(), Color.white, 0f, HUDRoot.DemageFontType.gray);
                                }
                                else
                                {
                                    Add(hp.ToString(), Color.white, 0f, HUDRoot.DemageFontType.red);
                                }

                            }
                            else if (Singleton<MiracleData>.Instance.bullets.ContainsKey((uint)roleId))
                            {
                                MiracleBullet bullet = Singleton<MiracleData>.Instance.bullets[(uint)roleId];
                                if (bullet.ownId == Singleton<MiracleHero>.Instance.onLineRoleID)
                                {
                                    Add(hp.ToString(), Color.white, 0f, HUDRoot.DemageFontType.gray);
                                }
                                else
                                {
                                    Add(hp.ToString(), Color.white, 0f, HUDRoot.DemageFontType.red);
                                }
                            }
                            else
                            {
                                Add(hp.ToString(), Color.white, 0f, HUDRoot.DemageFontType.red);

                            }
                        }
                    }
                }
            }
            else
            {
                // With numbers off, most branches show only the marker text, and plain hits show a
                // fixed marker.
                if (SkillDmgType.SkillDmgType_Ignore == dtype)
                {
                    Add("ws", Color.white, 0f, HUDRoot.DemageFontType.yellow, roleId);
                }
                else if (SkillDmgType.SkillDmgType_Lucky == dtype)
                {

                    Add("xy", Color.white, 0f, HUDRoot.DemageFontType.blue, roleId);
                }
                else if (SkillDmgType.SkillDmgType_Excellent == dtype)
                {

                    Add("zy", Color.white, 0f, HUDRoot.DemageFontType.green, roleId);
                }
                else if (SkillDmgType.SkillDmgType_Critical == dtype)
                {

                    Add("zm", Color.white, 0f, HUDRoot.DemageFontType.yellowLight, roleId);
                }
                else if (SkillDmgType.SkillDmgType_Blood == dtype)
                {

                    Add("xx", Color.white, 0f, HUDRoot.DemageFontType.xiXue);
                }
                else if (SkillDmgType.SkillDmgType_Reflect == dtype)
                {

                    if (type == MiracleEnumType.TargetType.MONSTER)
                    {
                        Add("fs", Color.white, 0f, HUDRoot.DemageFontType.fanShang);
                    }
                    else if (type == MiracleEnumType.TargetType.ROLE)
                    {
                        if (roleId == Singleton<MiracleHero>.Instance.onLineRoleID)
                        {
                            Add("fs", Color.white, 0f, HUDRoot.DemageFontType.fanShang);

                        }
                        else
                        {
                            Add(hp.ToString(), Color.white, 0f, HUDRoot.DemageFontType.red);
                        }

                    }
                }
                else
                {
                    if (type == MiracleEnumType.TargetType.MONSTER)
                    {
                        Add("h", Color.white, 0f, HUDRoot.DemageFontType.gray);

                    }
                    else if (type == MiracleEnumType.TargetType.ROLE)
                    {
                        if (roleId == Singleton<MiracleHero>.Instance.onLineRoleID)
                        {
                            Add("h", Color.white, 0f, HUDRoot.DemageFontType.gray);
                        }
                        else
                        {
                            if (Singleton<MiracleData>.Instance.summons.ContainsKey((uint)roleId))
                            {
                                MiracleSummon summon = Singleton<MiracleData>.Instance.summons[(uint)roleId];
                                if (summon.ownId == Singleton<MiracleHero>.Instance.onLineRoleID)
                                {
                                    Add("h", Color.white, 0f, HUDRoot.DemageFontType.gray);

                                }
                                else
                                {
                                    Add("h", Color.white, 0f, HUDRoot.DemageFontType.red);
                                }

                            }
                            else if (Singleton<MiracleData>.Instance.bullets.ContainsKey((uint)roleId))
                            {
                                MiracleBullet bullet = Singleton<MiracleData>.Instance.bullets[(uint)roleId];
                                if (bullet.ownId == Singleton<MiracleHero>.Instance.onLineRoleID)
                                {
                                    Add("h", Color.white, 0f, HUDRoot.DemageFontType.gray);

                                }
                                else
                                {
                                    Add("h", Color.white, 0f, HUDRoot.DemageFontType.red);

                                }
                            }
                            else
                            {
                                Add("h", Color.white, 0f, HUDRoot.DemageFontType.red);

                            }
                        }
                    }
                }
            }
        }
    }

    public void UIUpdateHpSlider(MiracleNetRole netRole, MiracleMonster monster, float delay, float value, bool isMonster, int showBloodType, float dmg = 0, bool isdmg = false)
    {
        // Coroutine wrappers; the work happens after the delay inside UpdateHpSlider and ShowName.
        StartCoroutine(UpdateHpSlider(netRole, monster, delay, value, isMonster, showBloodType, dmg, isdmg));
    }

    public void UIShowMonsterName(float delay, bool isMonster, int showNameType)
    {
        StartCoroutine(ShowName(delay, isMonster, showNameType));
    }
    
    /// <summary>
    /// Shows the name label and enables its background only for non-monsters; monster names with
    /// showNameType 0 hide 3 seconds after the latest call, because any pending hide is cancelled
    /// first.
    /// </summary>
    public IEnumerator ShowName(float delay, bool isMonster, int showNameType)
    {
        yield return new WaitForSeconds(delay);

        if (m_stable.ContainsKey(MiracleEnumType.StableType.NAME))
        {
            Stable nameStable = m_stable[MiracleEnumType.StableType.NAME];
            if (nameStable != null)
            {
                NGUITools.SetActive(nameStable.namelable.gameObject, true);
                nameStable.backgroundSprite.enabled = !isMonster;
            }

            if (isMonster && showNameType == 0)
            {
                this.CancelInvoke("HideHudName");

                this.Invoke("HideHudName", 3.0f);
            }
        }
    }
    
    /// <summary>
    /// Invoked by name from ShowName and UpdateHpSlider, so renaming it silently breaks those
    /// timers.
    /// </summary>
    public void HideHudName()
    {
        if (m_stable.ContainsKey(MiracleEnumType.StableType.NAME))
        {
            Stable nameStable = m_stable[MiracleEnumType.StableType.NAME];
            if (nameStable != null)
            {
                NGUITools.SetActive(nameStable.namelable.gameObject, false);
            }
        }
    }

    /// <summary>
    /// False when no blood bar has been created.
    /// </summary>
    public bool GetBloodActive()
    {
        Stable pStable = null;
        bool ret = false;
        if (m_stable.TryGetValue(MiracleEnumType.StableType.BLOOD, out pStable))
        {
            ret = pStable.bloodslider.gameObject.activeSelf;
        }
        return ret;
    }

    //更改血条
    public IEnumerator UpdateHpSlider(MiracleNetRole netRole, MiracleMonster monster, float delay, float value, bool isMonster, int showBloodType, float dmg, bool isdmg = false)
    {
        // Does nothing until a blood bar exists; cancelling the pending hide first makes each
        // update restart the hide timer.
        yield return new WaitForSeconds (delay);
        Stable bStable = null;
        //update blood
        if(m_stable.TryGetValue(MiracleEnumType.StableType.BLOOD, out bStable))
        {
            Stable shieldStable = null;
            m_stable.TryGetValue(MiracleEnumType.StableType.ENERGYSHIELD, out shieldStable);
            this.CancelInvoke("HideBloodSlider");
            // The target counts as alive if either the role or the monster has hp; shield bars
            // update only when the relevant max shield is positive, as current over max, e.g. 30
            // of 120 gives 0.25.
            if ((netRole != null && netRole.CurHp > 0) || (monster != null && monster.CurHp > 0))
            {
                if (shieldStable != null)
                {
                    if (netRole != null && netRole.MaxShield > 0)
                    {
                        if (!shieldStable.bloodslider.gameObject.activeSelf)
                        {
                            NGUITools.SetActive(shieldStable.bloodslider.gameObject, true);
                        }
                        shieldStable.bloodslider.value = ((float)netRole.CurShield) / ((float)netRole.MaxShield);
                    }
                    else if (monster != null && monster.MaxShield > 0)
                    {
                        if (!shieldStable.bloodslider.gameObject.activeSelf)
                        {
                            NGUITools.SetActive(shieldStable.bloodslider.gameObject, true);
                        }
                        shieldStable.bloodslider.value = ((float)monster.CurShield) / ((float)monster.MaxShield);
                    }
                }

                if (!bStable.bloodslider.gameObject.activeSelf)
                {
                    NGUITools.SetActive(bStable.bloodslider.gameObject, true);
                    // A bar that has just appeared changes the table layout, so a relayout is
                    // requested.
                    gridScript.repositionNow = true;
                }

                // Damage updates step the bar down by dmg while it stays at or above the target,
                // e.g. bar 0.8, dmg 0.1, value 0.6 gives 0.7; otherwise the bar snaps to value,
                // for monsters only when that lowers it, e.g. 0.65 with dmg 0.1 and value 0.6
                // becomes 0.6.
                if (isdmg)
                {
                    if (bStable.bloodslider.value - dmg >= value)
                    {
                        bStable.bloodslider.value -= dmg;
                    }
                    else
                    {
                        if (isMonster && bStable.bloodslider.value > value)
                        {
                            bStable.bloodslider.value = value;
                        }
                        else if (!isMonster)
                        {
                            bStable.bloodslider.value = value;
                        }
                    }
                }
                else
                {
                    if (isMonster)
                    {
                        if (value != bStable.bloodslider.value)
                        {
                            bStable.bloodslider.value = value;
                        }
                    }
                    else
                    {
                        bStable.bloodslider.value = value;
                    }
                }
                
                // showBloodType 0 hides the bars 3 seconds after the last update; other values
                // keep them up.
                if (showBloodType == 0)
                {
                    this.Invoke("HideBloodSlider", 3f);
                }
            }
            else
            {
                // Dead target: bars drop to empty and hide after bloodHideTime, and a monster's
                // name hides after the same delay.
                if(shieldStable != null)
                {
                    shieldStable.bloodslider.value = 0f;
                }

                bStable.bloodslider.value = 0f;

                this.Invoke("HideBloodSlider", bloodHideTime);

                if (isMonster)
                {
                    this.CancelInvoke("HideHudName");

                    this.Invoke("HideHudName", bloodHideTime);
                }
            }
        }
    }



    //隐藏
    public void HideBloodSlider()
    {
        // Hides the shield and blood bars if shown and asks for a relayout after each change; it
        // is invoked by name, so the name must stay the same.
        Stable pStable = null;
        if (m_stable.TryGetValue(MiracleEnumType.StableType.ENERGYSHIELD, out pStable))
        {
            if (pStable != null)
            {
                if (pStable.bloodslider.gameObject != null)
                {
                    if (pStable.bloodslider.gameObject.activeSelf)
                    {
                        NGUITools.SetActive(pStable.bloodslider.gameObject, false);
                        gridScript.repositionNow = true;
                    }
                }
            }
        }

        if (m_stable.TryGetValue(MiracleEnumType.StableType.BLOOD, out pStable))
        {
            if (pStable != null)
            {
                if (pStable.bloodslider.gameObject != null)
                {
                    if (pStable.bloodslider.gameObject.activeSelf)
                    {
                        NGUITools.SetActive(pStable.bloodslider.gameObject, false);
                        gridScript.repositionNow = true;
                    }
                }
            }
        }
    }

    public void OnDestroy()
    {
        // Removes the scene-change handler added in Init; skipped when the manager instance is
        // null.
        if (MiracleGameManager.Instance != null)
        {
            MiracleGameManager.Instance.sceneChangedCallBack -= SceneChanged;
        }
    }

    /// <summary>
    /// Orders entries by movementStart, ascending; equal times compare equal, and List.Sort is not
    /// stable, so their relative order may change.
    /// </summary>
    public static int Comparison(Entry a, Entry b)
    {
        if (a.movementStart < b.movementStart) 
        {
            return -1;
        }
        else if (a.movementStart > b.movementStart) 
        {
            return 1;
        } 
        return 0;
    }

    /// <summary>
    /// One floating text item: time is when it was created or reused, stay delays the start of its
    /// movement, and the offsets hold the latest curve values.
    /// </summary>
    public class Entry
    {
        public float time;
        public float stay;
        public float movementStart { get { return time + stay; } }
        public float offYset;
        public float offXset;
        public UILabel label;
        public HUDRoot.DemageFontType fontType;

        /// <summary>
        /// Destroys the label object; used when the pool trims old entries, after which the entry
        /// is no longer in either list.
        /// </summary>
        public void Delete()
        {
            if (null != label)
            {
                NGUITools.Destroy(label.gameObject);
            }
        }
    }

    /// <summary>
    /// Persistent widget holder: text kinds fill namelable and backgroundSprite, bar kinds fill
    /// only bloodslider.
    /// </summary>
    public class Stable
    {
        public UILabel namelable;
        public UISlider bloodslider;
        public UISprite backgroundSprite;
    }
    
    /// <summary>
    /// Delay before hiding a dead target's bars and name; Init replaces it from config when the
    /// entry exists.
    /// </summary>
    float bloodHideTime = 3f;

    bool showMonsterNameAndBlood = true;

    /// <summary>
    /// Set from the current map in SceneChanged; false sends LeakHUDHp down its branch that mostly
    /// shows markers only.
    /// </summary>
    bool showDmgValue = true;
    #endregion
}
