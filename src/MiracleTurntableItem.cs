/*
 * Fills one turntable prize cell with an item's icon, quality frame, stars, count and name, adds
 * effects to it, and opens an item tooltip panel when the cell is clicked. Init lazily caches the
 * child widgets, and every public entry point calls it first. The SetData overloads fill the
 * preview cell and attach a quality highlight effect chosen from TurntableInfo. The SetResultData
 * overloads fill the result cell, show a lock and a coloured name, then start
 * CreateItemRefrshParticle, which delays by sibling order, spawns a particle and fades the cell
 * in. Effect prefabs load asynchronously and are cached in fields on first use.
 */
using UnityEngine;
using System.Collections;
using Proto;
using System.Linq;
using System.Collections.Generic;

public class MiracleTurntableItem : MonoBehaviour {
	public UISprite m_Icon;					//物品ICON
	public UILabel m_count;					//物品数量
	public GameObject m_SelectObj;			//物品选中状态特效
	public UISprite m_Quality;				//物品星级底图（装备才有，其他的为空）
	public UILabel labName;					//物品名称（装备才有其他的为空）
	/// <summary>
	/// Filled by Init from children Star01 to Star03; SetEquipStar indexes into this array, so its
	/// length caps the star count.
	/// </summary>
	public GameObject[] m_stars = new GameObject[3];
	public string path = "UI_effect/Fx_UI_baoshixiangqian/Fx_UI_baoshixiangqian";
	UISprite m_lock;

	public TweenAlpha alpha;
	/// <summary>
	/// Quality of the highlight effect currently attached (1 or 2), or 0 for none; SetData compares
	/// against it to avoid rebuilding the same effect.
	/// </summary>
	private int lastItemQuality = 0;
	private string fx_path_zhuanpan1 = "UI_effect/Fx_UI_zhuanpan/FX_UI_zhuanpan01";
	private string fx_path_zhuanpan2 = "UI_effect/Fx_UI_zhuanpan/FX_UI_zhuanpan02";

	private int infoid;
	private bool init;
	private Transform trans;
	private GameObject prb_fx_refresh = null;                    //特效预制对象
	public GameObject prb_fx_ui_zhuanpan1 = null;
	public GameObject prb_fx_ui_zhuanpan2 = null;
	public GameObject fx_ui_zhuanpanObj = null;
	public GameObject particularObj = null;					//播放特效
	public ParticleSystem[] particleSystems = new ParticleSystem[5];
	/// <summary>
	/// When true, CreateItemRefrshParticle fades the cell out instead of spawning its particle, and
	/// PlayParticularEffect does nothing; SetResultData resets it to false.
	/// </summary>
	public bool stop = false;

	/// <summary>
	/// Static, so it is shared by every cell: OnClick uses it to tell whether the tooltip panel
	/// last opened from any cell was for equipment.
	/// </summary>
	static ItemType lastType;  //上次打开的物品类型

	#region 基础组件
	public void Init()
	{
		// Guard so the child lookups run once; Awake, SetData, SetResultData and SetSelect all
		// call Init, so any of them may be the first call.
		if (init)
			return;
		init = true;
		trans = transform;
		alpha = GetComponent<TweenAlpha>();
		m_Icon = trans.Find("ICON").GetComponent<UISprite>();
		m_SelectObj = trans.Find("Bright").gameObject;
		m_Quality = trans.Find("Quality").GetComponent<UISprite>();
		m_count = trans.Find("Label_Num").GetComponent<UILabel>();
		labName = trans.FindChild("Label_Name").GetComponent<UILabel>();
		for (int i = 0; i < m_stars.Length; i++)
		{
			m_stars[i] = trans.FindChild("Star0" + (i+1)).gameObject;
		}
	}

	public void Awake()
	{
		// Preloads the refresh prefab into prb_fx_refresh so the bool overload of CreatParticle
		// can instantiate without waiting for a load.
		Init();
		//特效
		MiracleResourceManager.Instance.LoadUIAssetBundle(path
			, MiracleEnumType.TargetType.FX
			, typeof(GameObject)
			, (asset) =>
			{
				prb_fx_refresh = asset as GameObject;
			});
	}

	//设置抽奖商品数据,showParticle为true 表示需要刷新动态特效
	public void SetData(TurntableItems item, bool showParticle=false)
	{
		Init();
		// infoid is set before the ItemInfo lookup, so even an unknown item id is what OnClick
		// later uses.
		this.infoid = (int)item.itemId;
		if (showParticle)
		{
			// Started by name so that StopCoroutine("CreateItemRefrshParticle") in SetResultData
			// and StopParticularEffect can stop it; Unity only stops string-started coroutines by
			// that string.
			StartCoroutine("CreateItemRefrshParticle");
		}

		ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo((int)item.itemId);
		if (itemInfo == null)
			return;
        SetEquipStar(itemInfo.starNum);
		Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(itemInfo, m_Icon);
		if (m_Icon.transform.FindChild("UI_PetLock") != null)
		{
			m_Icon.transform.FindChild("UI_PetLock").gameObject.SetActive(itemInfo.atlasType == (int)ItemAtlasType.EctypeIcon ? true : false);
		}
        //替换边框
        m_Icon.spriteName = itemInfo.icon;
        Singleton<ToolHelper>.Instance.SetItemStaticQulity(itemInfo.color, m_Quality);
		m_Icon.MarkAsChanged();
        m_Icon.MakePixelPerfect();
        // A count of exactly 1 shows no number; any other count is formatted by ComMaxCoinExp
        // together with the coin item id.
        m_count.text = item.count == 1 ? "" : Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.coinItemId, item.count);
		labName.text = "";
        Dictionary<int, TurntableInfo> dic = InfoMgr<TurntableInfo>.Instance.InfoDic;
        if (dic.Count == 0) { return; }
        List<TurntableInfo> dicList = dic.Values.ToList<TurntableInfo>();
        string path1 = string.Empty;
        // Finds the first TurntableInfo row whose itemId matches; with no matching row the
        // existing highlight effect and lastItemQuality are left as they are.
        TurntableInfo turntableInfo = dicList.Where(s => s.itemId == infoid).FirstOrDefault();
        if (turntableInfo != null)
        {
            // Same quality as the effect already attached keeps it, e.g. two quality-2 items in a
            // row reuse one zhuanpan02 effect.
            if (lastItemQuality == turntableInfo.quality) { return; }
            if (fx_ui_zhuanpanObj != null) { Destroy(fx_ui_zhuanpanObj); }
            if (1 == turntableInfo.quality)
            {
                path1 = fx_path_zhuanpan1;
            }
            else if (2 == turntableInfo.quality)
            {
                path1 = fx_path_zhuanpan2;
            }
            else
            {
                // Any quality other than 1 or 2 leaves the cell without a highlight: the old
                // effect was destroyed just above and the marker resets to 0.
                path1 = "";
                lastItemQuality = 0;
                return;
            }
            // The effect may appear later than this call, because CreateNotableFxEfect can wait
            // for an asset load, but lastItemQuality is updated right away.
            CreateNotableFxEfect(path1, transform, Vector3.zero);
            lastItemQuality = turntableInfo.quality;
        }
	}

	//创建转盘特效
    public void CreateNotableFxEfect(string fxPath, Transform parent, Vector3 localPos)
    {
        // Paths are matched against the two known fields; any other path creates nothing. Each
        // prefab is loaded once, then reused from its field.
        if (fxPath == fx_path_zhuanpan1)
        {
            if (null == prb_fx_ui_zhuanpan1)
            {
                MiracleResourceManager.Instance.LoadAssetBundle(fxPath, MiracleEnumType.TargetType.FX, typeof(GameObject), (asset) =>
                {
                    prb_fx_ui_zhuanpan1 = asset as GameObject;
                    CreateQualityParticular(prb_fx_ui_zhuanpan1, parent, localPos);
                });
            }
            else
            {
                CreateQualityParticular(prb_fx_ui_zhuanpan1, parent, localPos);
            }

        }
        else if (fxPath == fx_path_zhuanpan2)
        {
            if (null == prb_fx_ui_zhuanpan2)
            {
                MiracleResourceManager.Instance.LoadAssetBundle(fxPath, MiracleEnumType.TargetType.FX, typeof(GameObject), (asset) =>
                {
                    prb_fx_ui_zhuanpan2 = asset as GameObject;
                    CreateQualityParticular(prb_fx_ui_zhuanpan2, parent, localPos);
                });
            }
            else
            {
                CreateQualityParticular(prb_fx_ui_zhuanpan2, parent, localPos);
            }
        }
    }

    //创建转盘特效
    public void CreateQualityParticular(GameObject prb_fx, Transform parent, Vector3 localPos)
    {
        if (parent != null)
        {
            // The spawn position is overwritten by localPosition once the object is parented, so
            // only the local offset matters.
            fx_ui_zhuanpanObj = Instantiate(prb_fx, new Vector3(0, 5000, 0), Quaternion.identity) as GameObject;
            fx_ui_zhuanpanObj.transform.parent = parent;
            fx_ui_zhuanpanObj.transform.localScale = Vector3.one;
            fx_ui_zhuanpanObj.transform.localPosition = localPos;
            fx_ui_zhuanpanObj.layer = (int)MiracleEnumType.LayerType.UI;
            // Only direct children are moved to the UI layer; deeper descendants keep their own
            // layer.
            for (int i = 0; i < fx_ui_zhuanpanObj.transform.childCount; i++)
            {
                fx_ui_zhuanpanObj.transform.GetChild(i).gameObject.layer = (int)MiracleEnumType.LayerType.UI;
            }
            Renderer[] renders = fx_ui_zhuanpanObj.transform.GetComponentsInChildren<Renderer>();
            if (renders != null && renders.Length > 0)
            {
                for (var h = 0; h < renders.Length; h++)
                {
                    if (renders[h].sharedMaterial != null)
                    {
                        // Setting renderQueue on sharedMaterial changes it for every renderer
                        // using that material. The queue 3500 here sits below the 3700 and 3800
                        // used by the particle effects, so those draw after this highlight.
                        renders[h].sharedMaterial.renderQueue = 3500;
                    }
                }
            }
        }
    }


	/// <summary>
	/// 设置星级格数
	/// </summary>
    public void SetEquipStar(int num)
    {
        // Hides all stars, then shows the first num. num must be from 0 to m_stars.Length, e.g. 2
        // lights Star01 and Star02; a higher value would index past the array.
        for (int i = 0; i < m_stars.Length; i++)
        {
            m_stars[i].SetActive(false);
        }
        for (int i = 0; i < num; i++)
        {
            m_stars[i].SetActive(true);
        }
    } 

	/// <summary>
	/// 设置抽奖结果数据
	/// </summary>
	/// <param name="turntableItems"></param>
	public void SetResultData(TurntableItems turntableItems)
	{
		Init();
		// Stops any pending staggered fade-in from SetData before restarting it at the end of this
		// method with fresh data.
		StopCoroutine("CreateItemRefrshParticle");
		StopParticularEffect();
		infoid = (int)turntableItems.itemId;

		ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(infoid);
		if (itemInfo == null)
			return;
		Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(itemInfo, m_Icon);
		if (m_Icon.transform.FindChild("UI_PetLock") != null)
		{
			m_Icon.transform.FindChild("UI_PetLock").gameObject.SetActive(itemInfo.atlasType == (int)ItemAtlasType.EctypeIcon ? true : false);
		}
		m_Icon.spriteName = itemInfo.icon;

		Singleton<ToolHelper>.Instance.SetItemStaticQulity(itemInfo.color, m_Quality);

        SetEquipStar(itemInfo.starNum);

		m_Icon.MarkAsChanged();
		m_Icon.MakePixelPerfect();

		// The lock sprite is looked up on every call rather than in Init, so a child named "lock"
		// must exist whenever this runs.
		m_lock = trans.FindChild("lock").GetComponent<UISprite>();
		ItemInfo item = InfoMgr<ItemInfo>.Instance.GetInfo((int)turntableItems.itemId);
		// Item id 3 never shows the lock; other items show it only when bound equals 1.
		if (3 == infoid)
		{
			m_lock.gameObject.SetActive(false);
		}
		else
		{
			m_lock.gameObject.SetActive(turntableItems.bound == 1);
        }

		m_count.text = turntableItems.count == 1 ? "" : Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.coinItemId, turntableItems.count);
        // The name is wrapped in the colour code for the item's colour, and the trailing "[-]"
        // closes that NGUI colour tag.
        labName.text =  Singleton<ToolHelper>.Instance.GetHexColor(itemInfo.color) + Singleton<MiracleLanguageManager>.Instance.GetText(itemInfo.nameID) + "[-]";
		stop = false;
		StartCoroutine("CreateItemRefrshParticle");
	}

	/// <summary>
	/// 创建动态特效
	/// </summary>
	public IEnumerator CreateItemRefrshParticle()
	{
		// The sibling index staggers cells in the same parent: e.g. the fourth child (index 3)
		// waits 0.75 s before its particle and fade-in.
		int index = this.transform.GetSiblingIndex();
		if (stop)
		{
			alpha.PlayReverse();
		}
		else
		{
			yield return new WaitForSeconds(index * 0.25f);
			// stop is checked again after the wait, so setting it during the delay cancels that
			// cell's particle and fade-in.
			if (!stop)
			{
				CreateItemParticle(transform);
				alpha.duration = 1;
				alpha.PlayForward();
			}
		}
	}
	
	//播放粒子特效
	public void PlayParticularEffect()
	{
		if (stop)
			return;
		if (particleSystems.Length > 0)
		{
			for (int j = 0; j < particleSystems.Length; j++)
			{
				// Stop followed by Play restarts each system from the start instead of continuing
				// a running one.
				particleSystems[j].Stop();
				particleSystems[j].Play();
			}
		}
	}

	/// <summary>
	/// 停止播放粒子
	/// </summary>
	public void StopParticularEffect()
	{
		StopCoroutine("CreateItemRefrshParticle");
		// particleSystems is only replaced by CreateParticular, so this stops the systems of the
		// last effect built that way.
		if (particularObj == null)
			return;
		if (particleSystems.Length > 0)
		{
			for (int j = 0; j < particleSystems.Length; j++)
			{
				particleSystems[j].Stop();	
			}
		}
	}

	/// <summary>
	/// 创建特效
	/// </summary>
	public void CreatParticle(string path, Transform parent, Vector3 localPos, bool needDelayDestory = true)
	{
		// Uses the prefab preloaded in Awake when it has arrived, otherwise loads it and then
		// builds the effect in the callback.
		if (null == prb_fx_refresh)
		{
			MiracleResourceManager.Instance.LoadAssetBundle(path, MiracleEnumType.TargetType.FX, typeof(GameObject), (asset) =>
			{
				prb_fx_refresh = asset as GameObject;
				CreateParticular(prb_fx_refresh, parent, localPos, needDelayDestory);
			});
		}
		else
		{
			CreateParticular(prb_fx_refresh, parent, localPos, needDelayDestory);
		}
	}

	public void CreateParticular(GameObject prb_fx,Transform parent, Vector3 localPos, bool needDelayDestory = true,float delyDestoryTime = 1.0f)
	{
		GameObject fx = Instantiate(prb_fx, Vector3.zero, Quaternion.identity) as GameObject;
		fx.transform.parent = parent;
		fx.transform.localScale = Vector3.one;
		fx.transform.localPosition = localPos;
		particularObj = fx;
		// Records the new effect's particle systems so that PlayParticularEffect and
		// StopParticularEffect act on this instance.
		particleSystems = particularObj.GetComponentsInChildren<ParticleSystem>();
		fx.name = "Particle";
		fx.layer = (int)MiracleEnumType.LayerType.UI;
		for (int i = 0; i < fx.transform.childCount; i++)
		{
			fx.transform.GetChild(i).gameObject.layer = (int)MiracleEnumType.LayerType.UI;
		}
		Renderer[] renders = fx.transform.GetComponentsInChildren<Renderer>();
		if (renders != null && renders.Length > 0)
		{
			for (var h = 0; h < renders.Length; h++)
			{
				if(renders[h].sharedMaterial != null)
				{
					// Queue 3800 is the highest in this class, so these effects draw after both
					// the 3700 particles and the 3500 highlight.
					renders[h].sharedMaterial.renderQueue = 3800;
				}
			}
		}
		// By default a MiracleEffectDestroyTime with a 1 second destroyTime is added; pass false
		// to keep the effect.
		if (needDelayDestory)
		{
			MiracleEffectDestroyTime timeCtrl = fx.AddComponent<MiracleEffectDestroyTime>();
			if (timeCtrl != null)
			{
				timeCtrl.destroyTime = delyDestoryTime;
			}
		}
	}

	#endregion

	#region 鼠标事件
	//点击时根据物品类型显示Tips
	public void OnClick()
	{
		// An id of 0 means the cell holds no item, so a click just closes any open tooltip.
		if (infoid == 0)
		{
			Close();
			return;
		}
		ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(infoid);
		if (itemInfo != null)
		{
			switch ((ItemType)itemInfo.type)
			{
				case ItemType.ItemType_Equip:
					// Equipment and other items use different boxes and offsets of the same panel,
					// so switching between the two kinds closes the open panel first. Two
					// equipment clicks in a row reopen it without closing.
					if (lastType != ItemType.ItemType_Equip)
					{
						Close();
					}
					ShowSpecialItem(itemInfo);
					break;
				case ItemType.ItemType_Material:
				case ItemType.ItemType_Consume:
				case ItemType.ItemType_Currency:
                case ItemType.ItemType_PetSkillBook:
				case ItemType.ItemType_Pandora:
                case ItemType.ItemType_Gem:
					if (lastType == ItemType.ItemType_Equip)
					{
						Close();
					}
                    ShowItemDetails(itemInfo);
					break;
				default:
					if (lastType == ItemType.ItemType_Equip)
					{
						Close();
					}
                    ShowItemDetails(itemInfo);
					break;
			}
			// Recorded only when the item info exists, so a click on an unknown id leaves lastType
			// unchanged.
			lastType = (ItemType)itemInfo.type;
		}
	}

	//装备类型的Tips
	public void ShowSpecialItem(ItemInfo info)
	{
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, new Vector3(-400, 0, 0), (m_BoxInfo) =>
        {
            MiracleItemInfo tips = new MiracleItemInfo();
            tips.infoId = info.itemId;
            EquipBaseInfo equipBaseInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(tips.infoId);
            if (equipBaseInfo != null)
            {
                //必出品质的装备，默认显示最高品质的属性                
                EquipAttrInfo equipAttrInfo = InfoMgr<EquipAttrInfo>.Instance.GetInfo(equipBaseInfo.position * 100 + info.color);
                tips.baseAttrs = Singleton<ToolHelper>.Instance.GetEquipBaseAttr(equipBaseInfo);
                if (equipAttrInfo != null)
                {
                    tips.extAttrs = Singleton<ToolHelper>.Instance.GetEquipExtAttr(equipAttrInfo, Singleton<MiracleHero>.Instance.OnLineHeroRole.level);
                    tips.luckAttrs = Singleton<ToolHelper>.Instance.GetEquipLucklyAttr(equipAttrInfo);
                }
            }
            // The score is set only when the equipment base row exists; otherwise the tips object
            // keeps its default score.
            if (equipBaseInfo != null)
                tips.score = (uint)equipBaseInfo.score;
            m_BoxInfo.equipItemBox.ShowStoreEquipInfo(Singleton<MiracleHero>.Instance.showOccupation, tips);
        });
	}

	//普通类型物品的Tips
	public void ShowItemDetails(ItemInfo itemInfo)
	{
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, new Vector3(-100, 0, 0), (m_BoxInfo) =>
        {
            // The panel opens at x = -100 and the consumable box inside it is offset by a further
            // 250.
            m_BoxInfo.consumInfoBox.ShowBagConsumInfo(itemInfo, new Vector3(250, 0, 0));
        });
	}

	public void CloseItemDetial(GameObject go = null)
	{
		// Closes the item info panel only when it is active and its root is found; otherwise
		// nothing happens.
		if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
		{
            MiracleUIItemBoxInfo UIRoot = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
			if (null != UIRoot)
			{
				UIRoot.Close();
			}
		}
	}
	#endregion

	public void Close()
	{
		CloseItemDetial();
	}

	/// <summary>
	/// 设置选中状态
	/// </summary>
	public void SetSelect(bool isshow)
	{
		// Returns early if the GameObject is gone, then makes sure Init has cached m_SelectObj
		// before toggling it.
		if (gameObject == null)
			return;
		Init();
		m_SelectObj.SetActive(isshow);
	}

	public bool IsSelect()
	{
		// Relies on m_SelectObj being set, either by Init or in the inspector.
		return m_SelectObj.activeSelf;
	}




	//--------------------------------原创建方法-------------------
	public void CreateItemParticle(Transform parent)
	{
		// Goes through the float overload, which caches its prefab in particle, not
		// prb_fx_refresh, so the prefab preloaded in Awake is not reused here.
		CreatParticle("UI_effect/Fx_UI_baoshixiangqian/Fx_UI_baoshixiangqian", parent, Vector3.zero, 1.0f);
	}
	private GameObject particle = null;
	public void CreatParticle(string path, Transform parent, Vector3 localPos,float delyDestoryTime, bool needDelayDestory = true)
	{
		if (null == particle)
		{
			MiracleResourceManager.Instance.LoadAssetBundle(path, MiracleEnumType.TargetType.FX, typeof(GameObject), (asset) =>
				{
					particle = asset as GameObject;
					// If the load yields no GameObject, no effect is created and particle stays
					// null, so the next call will try loading again.
					if (particle != null)
					{
						CreateParticle(parent, localPos, needDelayDestory, delyDestoryTime);
					}
				});
		}
		else
		{
			CreateParticle(parent, localPos, needDelayDestory, delyDestoryTime);
		}
	}

	public void CreateParticle(Transform parent, Vector3 pos, bool needDestroy,float delyDestoryTime)
	{
		// Unlike CreateParticular, this does not update particularObj or particleSystems, so Play
		// and StopParticularEffect do not reach this effect.
		GameObject fx = Instantiate(particle, Vector3.zero, Quaternion.identity) as GameObject;
		fx.transform.parent = parent;
		fx.transform.localScale = Vector3.one;
		fx.transform.localPosition = pos;
		fx.name = "Particle";
		fx.layer = (int)MiracleEnumType.LayerType.UI;
		for (int i = 0; i < fx.transform.childCount; i++)
		{
			fx.transform.GetChild(i).gameObject.layer = (int)MiracleEnumType.LayerType.UI;
		}
		Renderer[] renders = fx.transform.GetComponentsInChildren<Renderer>();
		if (renders != null && renders.Length > 0)
		{
			for (var h = 0; h < renders.Length; h++)
			{
				if (renders[h].sharedMaterial != null)
				{
					// Queue 3700 places these particles between the 3500 highlight and the 3800
					// refresh effect in draw order.
					renders[h].sharedMaterial.renderQueue = 3700;
				}
			}
		}
		if (needDestroy)
		{
			MiracleEffectDestroyTime timeCtrl = fx.AddComponent<MiracleEffectDestroyTime>();
			if (timeCtrl != null)
			{
				timeCtrl.destroyTime = delyDestoryTime;
			}
		}
	}

    //set lucky round data
    public void SetData(MiracleUILuckyRoundData.MyLuckRoundDataInfo dataInfo, bool showParticle = false)
    {
        Init();

        // Same flow as the TurntableItems overload, but the id and count come from dataInfo.item,
        // and the count field is itemNum.
        infoid = (int)dataInfo.item.itemId;
        if (showParticle)
        {
            StartCoroutine("CreateItemRefrshParticle");
        }

        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo((int)dataInfo.item.itemId);
        if (itemInfo == null)
            return;
        SetEquipStar(itemInfo.starNum);

        Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(itemInfo, m_Icon);
        if (m_Icon.transform.FindChild("UI_PetLock") != null)
        {
            m_Icon.transform.FindChild("UI_PetLock").gameObject.SetActive(itemInfo.atlasType == (int)ItemAtlasType.EctypeIcon ? true : false);
        }

        //替换边框
        m_Icon.spriteName = itemInfo.icon;

        Singleton<ToolHelper>.Instance.SetItemStaticQulity(itemInfo.color, m_Quality);


        m_count.text = dataInfo.item.itemNum == 1 ? "" : Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.coinItemId, dataInfo.item.itemNum);
        labName.text = "";

        Dictionary<int, TurntableInfo> dic = InfoMgr<TurntableInfo>.Instance.InfoDic;
        if (dic.Count == 0) { return; }
        List<TurntableInfo> dicList = dic.Values.ToList<TurntableInfo>();
        string path1 = string.Empty;
        TurntableInfo turntableInfo = dicList.Where(s => s.itemId == infoid).FirstOrDefault();
        if (turntableInfo != null)
        {
            // Shares lastItemQuality with the other SetData overload, so the two can reuse or
            // replace each other's highlight effect.
            if (lastItemQuality == turntableInfo.quality) { return; }
            if (fx_ui_zhuanpanObj != null) { Destroy(fx_ui_zhuanpanObj); }
            if (1 == turntableInfo.quality)
            {
                path1 = fx_path_zhuanpan1;
            }
            else if (2 == turntableInfo.quality)
            {
                path1 = fx_path_zhuanpan2;
            }
            else
            {
                path1 = "";
                lastItemQuality = 0;
                return;
            }
            CreateNotableFxEfect(path1, transform, Vector3.zero);
            lastItemQuality = turntableInfo.quality;
        }
    }

    //set result 
    public void SetResultData(ActivityTurntableItem turntableItems)
    {
        Init();
        StopCoroutine("CreateItemRefrshParticle");
        StopParticularEffect();
        infoid = (int)turntableItems.itemId;

        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(infoid);
        if (itemInfo == null)
            return;
        Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(itemInfo, m_Icon);
        if (m_Icon.transform.FindChild("UI_PetLock") != null)
        {
            m_Icon.transform.FindChild("UI_PetLock").gameObject.SetActive(itemInfo.atlasType == (int)ItemAtlasType.EctypeIcon ? true : false);
        }
        m_Icon.spriteName = itemInfo.icon;

        Singleton<ToolHelper>.Instance.SetItemStaticQulity(itemInfo.color, m_Quality);

        SetEquipStar(itemInfo.starNum);

        m_Icon.MarkAsChanged();
        m_Icon.MakePixelPerfect();

        m_lock = trans.FindChild("lock").GetComponent<UISprite>();
        ItemInfo item = InfoMgr<ItemInfo>.Instance.GetInfo((int)turntableItems.itemId);
        // Same lock rule as the other result overload, but it reads the bind field instead of
        // bound.
        if (3 == infoid)
        {
            m_lock.gameObject.SetActive(false);
        }
        else
        {
            m_lock.gameObject.SetActive(turntableItems.bind == 1);
        }

        m_count.text = turntableItems.itemNum == 1 ? "" : Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.coinItemId, turntableItems.itemNum);
        labName.text = Singleton<ToolHelper>.Instance.GetHexColor(itemInfo.color) + Singleton<MiracleLanguageManager>.Instance.GetText(itemInfo.nameID) + "[-]";
        stop = false;
        // Restarted by name so that a later SetResultData or StopParticularEffect can stop it with
        // StopCoroutine.
        StartCoroutine("CreateItemRefrshParticle");
    }
}
