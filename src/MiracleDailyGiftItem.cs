/*
 * One daily gift card. Init caches its widgets, and SetData fills them from a DailyGiftInfo row.
 * Buying first checks the hero's VIP level, then shows a confirm box unless its key is in
 * twiceTipsHashSet, then sends the request. OnBuySuccessCallBack greys and disables the button.
 * ZeroLightCheck, run every second, restores the button once lastBuyDailyGiftTime is no longer the
 * same day.
 */
using UnityEngine;
using Proto;
using Logic;
using Net;
using System.Linq;

public class MiracleDailyGiftItem :MonoBehaviour
{

    public UITexture icon;
    public UISprite spr_vip;
    public UILabel lab_vip;
    public UILabel lab_ItemName;
    public UILabel lab_goldTips;
    public UILabel lab_giftTips;
    public GameObject btn_Buy;
    public UILabel lab_BuyTips;
    public GameObject particle;

    /// <summary>
    /// Set in Awake only when still null.
    /// </summary>
    public static MiracleDailyGiftItem Instance;

    private bool isInit;

    /// <summary>
    /// Holds giftType from SetData; it is used for the row lookups and as the request id.
    /// </summary>
    private int index;
    private int clinetItem;

    /// <summary>
    /// Zero makes ZeroLightCheck skip; otherwise it is compared with IsSameDay.
    /// </summary>
    public uint lastBuyDailyGiftTime;

    public bool hasBuy;


    private Transform trans;
    private string iconPath = string.Empty;

    public void Awake()
    {
        Init();
        if (Instance == null)
        {
            Instance = this;
        }
    }

    public void Start()
    {
        UIEventListener.Get(icon.gameObject).onClick = OnIconClick;
        UIEventListener.Get(btn_Buy.gameObject).onClick = OnBuyClick;

        CancelInvoke("ZeroLightCheck");
        // First check after 1 second, then once a second.
        InvokeRepeating("ZeroLightCheck", 1, 1);
        CheckCanBuyGiftParticle();
    }

    public void CheckCanBuyGiftParticle()
    {
        bool check = false;
        if (!hasBuy)
        {
            int needVipLv = 0;
            // Keeps rows whose inclusive server-level range contains the hero's ServerLevel. The
            // first one with this giftType sets the VIP need, and without a match the need stays
            // 0.
            var dicis = InfoMgr<DailyGiftInfo>.Instance.InfoDic.Values.Where(s => s.minServerLv <= Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel && s.maxServerLv >= Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel);
            foreach (var item in dicis)
            {
                if (item.giftType == index)
                {
                    needVipLv = item.vipNeedLevel;
                    break;
                }
            }
            check = Singleton<MiracleHero>.Instance.OnLineHeroRole.vip >= needVipLv;
            particle.gameObject.SetActive(check);
            return;
        }
        // A bought gift never shows the particle.
        particle.gameObject.SetActive(false);
    }

    public void Init()
    {
        // Init is also called from SetData and OnBuySuccessCallBack, so those work even before
        // Awake.
        if (isInit) return;
        isInit = true;
        trans = transform;
        icon = trans.FindChild("LOGO").GetComponent<UITexture>();
        spr_vip = trans.FindChild("BG/VIP").GetComponent<UISprite>();
        lab_vip = trans.FindChild("BG/VIP/Label").GetComponent<UILabel>();
        lab_ItemName = trans.FindChild("BG/Label_Title").GetComponent<UILabel>();
        lab_goldTips = trans.FindChild("Reward01/Label").GetComponent<UILabel>();
        lab_giftTips = trans.FindChild("Reward02/Label").GetComponent<UILabel>();
        btn_Buy = trans.FindChild("Btn_Buy").gameObject;
        particle = trans.FindChild("Btn_Buy/particle").gameObject;
        btnBoxCol = btn_Buy.GetComponent<BoxCollider>();
        btnBuySprite = btn_Buy.GetComponent<UISprite>();
        lab_BuyTips = btn_Buy.transform.GetChild(0).GetComponent<UILabel>();
    }

    public void SetData(DailyGiftInfo info)
    {
        Init();
        dailyInfo = info;
        // For example, gifPicId 3 gives "UI_DiscountDeco03".
        iconPath = "UI_DiscountDeco0" + info.gifPicId;
        GetTextureByPath(iconPath);
        lab_vip.text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(info.privilegeDescId).cn;
        lab_ItemName.text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(info.giftNameId).cn;
        lab_goldTips.text= InfoMgr<SurfaceLanInfo>.Instance.GetInfo(info.gif1DescId).cn;
        lab_giftTips.text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(info.gif2DescId).cn;
        lab_BuyTips.text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(info.gifBtnLanId).cn;
        index = info.giftType;
    }

    private DailyGiftInfo dailyInfo;

    public void GetTextureByPath(string name)
    {
        // Loading is skipped when there is no icon; the texture is applied asynchronously.
        if(icon!=null)
        MiracleResourceManager.Instance.LoadAssetBundle(name, MiracleEnumType.TargetType.CELL, typeof(Texture), (asset) =>
        {
            var textureReal = (Texture)asset;
            if (textureReal != null)
            {
                icon.mainTexture = textureReal;
                textureReal = null;
                return;
            }
            Debug.LogError("cant find npc icon in Resources/Texture " + name);
        });
    }

    public void OnBuyClick(GameObject go)
    {
        // Unlike CheckCanBuyGiftParticle, this scan has no server-level filter, so the first row
        // with this giftType in dictionary order sets the need.
        var dicis = InfoMgr<DailyGiftInfo>.Instance.InfoDic;
        int needVipLv = 0;
        foreach (var item in dicis)
        {
            if (index == item.Value.giftType)
            {
                needVipLv = item.Value.vipNeedLevel;
                break;
            }
        }
        DebugUtil.Log("MinVipLevel:" + needVipLv);
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.vip < needVipLv)
        {
            // The language text is formatted with the required VIP level.
            MiracleUIManager.Instance.OpenErrorTips(string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(5365).cn, needVipLv), true, false);
            return;
        }
        ShowProBox();
    }

    public void ShowProBox()
    {
        // When the set already holds this key, the request is sent straight away. The same key is
        // passed to ShowBox.
        if (!Singleton<MiracleData>.Instance.twiceTipsHashSet.Contains("MiracleDailyGiftItem"))
        {
            MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.ConfirmBox, Vector3.zero, (box) =>
            {
                string str = InfoMgr<LanguageInfo>.Instance.GetInfo(5903).cn;
                box.ShowBox(string.Format(str, dailyInfo.needTicketNum, InfoMgr<SurfaceLanInfo>.Instance.GetInfo(dailyInfo.giftNameId).cn), () =>
                     {
                         SendVipBuyCmd();
                     }, null, false, "MiracleDailyGiftItem");
            });
        }
        else
        {
            SendVipBuyCmd();
        }
    }

    public void OnIconClick(GameObject go)
    {
        ShowGiftTips(index);
    }

    public BoxCollider btnBoxCol;
    public UISprite btnBuySprite;
    public void OnBuySuccessCallBack()
    {
        Init();
        // The grey atlas and the disabled collider block further clicks until ResetState.
        btnBuySprite.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(btnBuySprite.atlas);
        btnBoxCol.enabled = false;
        hasBuy = true;
        CheckCanBuyGiftParticle();
    }

    public void ZeroLightCheck()
    {
        var time = Singleton<MiracleTime>.Instance.GetServerDateTime();
        // When the stored time falls on another day, the card is reset and restamped with the
        // current server time.
        if (lastBuyDailyGiftTime != 0)
        {
            var b = Singleton<MiracleTime>.Instance.IsSameDay(lastBuyDailyGiftTime);
            if(b)
            {
                return;
            }
            ResetState();
            lastBuyDailyGiftTime = Singleton<MiracleTime>.Instance.CurServerTime; //更新上次时间
        }
    }

    public void ResetState()
    {
        btnBuySprite.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(btnBuySprite.atlas);
        btnBoxCol.enabled = true;
        hasBuy = false;
        CheckCanBuyGiftParticle();
    }

    public void ShowGiftTips(int index)
    {
        DailyGiftInfo dailyInfo = null;
        // Same inclusive server-level filter as CheckCanBuyGiftParticle.
        var dicis = InfoMgr<DailyGiftInfo>.Instance.InfoDic.Where(s => s.Value.minServerLv <= Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel && s.Value.maxServerLv >= Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel);
        foreach (var item in dicis)
        {
            if (item.Value.giftType == index)
            {
                dailyInfo = item.Value;
                break;
            }
        }
        DebugUtil.Log("<color=yellow>" + dailyInfo.id + " " + InfoMgr<SurfaceLanInfo>.Instance.GetInfo(dailyInfo.privilegeDescId).cn + " " + InfoMgr<SurfaceLanInfo>.Instance.GetInfo(dailyInfo.giftNameId).cn + " " + InfoMgr<SurfaceLanInfo>.Instance.GetInfo(dailyInfo.gif2DescId).cn + " " + InfoMgr<SurfaceLanInfo>.Instance.GetInfo(dailyInfo.gifBtnLanId).cn + " " + dailyInfo.rewardItems + "</color>");
        // The clientItems id is the item shown in the detail popup.
        clinetItem = dailyInfo.clientItems;
        SetUIData();
        return;
    }

    public void SetUIData()
    {
        // A zero id is logged, and no popup opens.
        if (clinetItem == 0)
        {
            DebugUtil.Log("每日礼包奖励道具id不合法,请检查表格数据");
            return;
        }
        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(clinetItem);
        ShowItemDetails(itemInfo);
    }

    public void ShowItemDetails(ItemInfo itemInfo)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, m_BoxInfo =>
        {
            m_BoxInfo.consumInfoBox.ShowBagConsumInfo(itemInfo, Vector3.zero);
        });
    }


    /// <summary>
    /// Closes an open item info panel so it does not outlive the card.
    /// </summary>
    public void OnDisable()
    {
        var item = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
        if (null != item)
        {
            item.Close();
        }
    }

    /************************************[协议发送]******************************/

    public void SendVipBuyCmd()
    {
        // Sends only when lastBuyDailyGiftTime is the same day and the gift is not yet bought. The
        // payload id is index, under message id 6408.
        if (Singleton<MiracleTime>.Instance.IsSameDay(lastBuyDailyGiftTime) && !hasBuy)
        {
            CmdVipBuyDailyGiftReq requst = new CmdVipBuyDailyGiftReq();
            requst.id = index;
            byte[] bytes = BaseMessage.Instance.GetData<CmdVipBuyDailyGiftReq>(requst, 6408);
            NetClient.Instance.SendData(bytes);
        }
    }
}
