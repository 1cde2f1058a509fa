/*
 * Drives a sixteen-slot lottery wheel panel. Awake runs Init once to find child widgets and build
 * the slot and reward lists, and Start then wires the buttons, registers the three network reply
 * handlers and reads the animation timing from the constant table. The refresh, single-draw and
 * ten-draw buttons share a one-second click cooldown, compare the player's tickets with costs from
 * the constant table, may show a confirmation box, and send protobuf requests. A one-item draw
 * reply slows a stepping highlight down until it stops on the slot index the server returned, then
 * flies the item toward the bag; a multi-item reply is shuffled and shown in the reward grid
 * instead. The fields items, endPos and index carry draw state between the reply handler and the
 * animation code, and two static actions let other code refresh the ticket label and unlock the
 * Get button.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Proto;
using Net;
using System.IO;
using ProtoBuf;
using WellFired;

/// <summary>
/// 奇迹海滩转盘
/// </summary>
public class MiracleTurntable : MonoBehaviour {
    /// <summary>
    /// Set by OnEnable only while it is null, and cleared by OnDisable, so it refers to this panel
    /// only while the panel is enabled.
    /// </summary>
    public static MiracleTurntable m_Instance;

    public GameObject m_Refresh;//刷新按钮
    public BoxCollider b_Refresh;
    public GameObject m_Single;//单抽按钮
    public UILabel lab_SingleTxt;
    public BoxCollider b_Single;    
    public GameObject m_Ten;//十抽按钮
    public UILabel lab_discount;
    public BoxCollider b_Ten;

    /// <summary>
    /// Init fills this with the ring slots in the order Item01 to Item16, and slot index values
    /// from the server are used directly as positions in it.
    /// </summary>
    public List<MiracleTurntableItem> ItemLists = new List<MiracleTurntableItem>();
    public Transform m_parent;
    public UIGrid m_grid;

    public GameObject m_btnPlus;
    public UILabel lab_ticket;

    public Transform Reward;
    /// <summary>
    /// Grid under Reward/ItemList; Init gives each of its children one reward item, and
    /// SetTenRewardItemData fills that many children.
    /// </summary>
    Transform ItemList;
    private List<MIracleTurntableRewardItem> RewardsList = new List<MIracleTurntableRewardItem>();

    public GameObject m_BtnGet;
    public GameObject m_BtnTips;
    private GameObject m_TipsInfo;
    public GameObject tipsBg;
    private UILabel lab_tips;


    Transform trans;

    /// <summary>
    /// Items from the latest draw reply; the slowdown animation and the fly-to-bag step read it
    /// after the spin ends.
    /// </summary>
    private List<Proto.TurntableItems> items = new List<Proto.TurntableItems>();

    private bool isInit;
    /// <summary>
    /// Minimum number of steps a spin must take before it stops; read from constant 165, field 0.
    /// </summary>
    private int minDistance;
    /// <summary>
    /// Milliseconds per highlight step at full speed; read from constant 165, field 1, and divided
    /// by 1000 wherever a time in seconds is needed.
    /// </summary>
    private float pretime;
    /// <summary>
    /// Step count of the current slowdown, worked out by StopStartAnim.
    /// </summary>
    private int Distance;
    /// <summary>
    /// Position of the next slot NormalAnim will light.
    /// </summary>
    private int index;

    /// <summary>
    /// Assigned in Start and set back to null in OnDestroy, so callers must check for null before
    /// invoking it.
    /// </summary>
    public static System.Action OnTicketsChanged = null;
    public static System.Action<bool> OnTenItemShowOK = null;
    public void Awake()
    {
        Init();
    }
    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        // The guard stops repeated calls from adding a second set of slots, reward items and
        // TweenAlpha components to the lists.
        if (isInit)
        {
            return;
        }
        isInit = true;

        trans = this.transform;
        m_Refresh = trans.Find("BtnGroup/Btn_Refresh").gameObject;
        b_Refresh = m_Refresh.GetComponent<BoxCollider>();

        m_Single = trans.Find("BtnGroup/Btn_Single").gameObject;
        lab_SingleTxt = m_Single.transform.GetChild(0).GetComponent<UILabel>();
        b_Single = m_Single.GetComponent<BoxCollider>();

        m_Ten = trans.Find("BtnGroup/Btn_Ten").gameObject;
        lab_discount = trans.Find("BtnGroup/Btn_Ten/DiscountCorner/Label").GetComponent<UILabel>();
        lab_discount.text = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(1091).cn,9);
        m_parent = trans.FindChild("Panel/Parent");
        m_grid = m_parent.GetComponent<UIGrid>();
        lab_ticket = trans.FindChild("Texture_Title/DiamondFrame/Label").GetComponent<UILabel>();
        m_btnPlus = trans.FindChild("Texture_Title/DiamondFrame/UI_Plus").gameObject;
        b_Ten  = m_Ten.GetComponent<BoxCollider>();

        m_BtnTips = trans.FindChild("TipsBtn").gameObject;
        m_TipsInfo = trans.FindChild("TipsBtn/TipsInfo").gameObject;
        tipsBg = trans.FindChild("TipsBtn/TipsInfo/BG").gameObject;
        lab_tips = trans.FindChild("TipsBtn/TipsInfo/Label").GetComponent<UILabel>();

        UIEventListener.Get(m_BtnTips).onClick = OnTipsClick;
        UIEventListener.Get(tipsBg).onClick = OnTipsBgClick;

        UIEventListener.Get(trans.FindChild("Texture_BG").gameObject).onClick = CloseItem;

        // Builds zero-padded names: i = 7 gives "Item07" and i = 12 gives "Item12".
        for (int i = 1; i <= 16; i++)
        {
            GameObject o = trans.FindChild("LottoRing/Item" + (i < 10 ? "0" + i : "" + i)).gameObject;
            MiracleTurntableItem one = ToolHelper.Instance.GetComponentNeed<MiracleTurntableItem>(o);
            // Gives each slot a collider so the slot can receive clicks.
            NGUITools.AddWidgetCollider(o,true);
            ItemLists.Add(one);
        }

        Reward = trans.FindChild("Reward");
        ItemList = Reward.FindChild("ItemList/Grid");

        // Each reward child gets a TweenAlpha that fades in from 0 over 0.5 s, and it starts
        // hidden until SetTenRewardItemData fills it.
        for (int i = 0; i <= ItemList.childCount - 1; i++)
        {
            MIracleTurntableRewardItem one = ItemList.GetChild(i).gameObject.AddComponent<MIracleTurntableRewardItem>();
            TweenAlpha tween = one.gameObject.AddComponent<TweenAlpha>();
            tween.from = 0f;
            tween.duration = 0.5f;
            one.SetActiveState(false);
            RewardsList.Add(one);
        } 

        m_BtnGet = Reward.FindChild("Btn_Get").gameObject;
        UIEventListener.Get(m_BtnGet).onClick = OnItemGetClick;
        UIEventListener.Get(Reward.FindChild("Shelter").gameObject).onClick = OnBgClick;

        // Constant-table entries are '#'-separated strings, and field [1] of entries 301 and 303
        // is the same cost value that the single-draw and refresh checks compare against.
        lab_tips.text = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(5410).cn, GetConstData(300).ToString(), GetData(301)[1], GetData(303)[1]);
    }

    
    /// <summary>
    /// Start runs after Awake, so every widget looked up in Init already exists when the listeners
    /// are attached.
    /// </summary>
    public void Start()
    {
        //注册按钮监听
        UIEventListener.Get(m_Refresh).onClick = Refresh;      
        UIEventListener.Get(m_Single).onClick = BtnSingleStart;      
        UIEventListener.Get(m_Ten).onClick = BtnTenStart;      
        UIEventListener.Get(m_btnPlus).onClick = OpenCharge;

        //消息监听
        EventDispatcher.Instance.AddEventListener((int)Net.GTMid.CmdTurntable_DrawRes, OnCmdTurntable_DrawRes);
        EventDispatcher.Instance.AddEventListener((int)Net.GTMid.CmdTurntableRefreshRes, OnCmdTurntableRefreshRes);
        EventDispatcher.Instance.AddEventListener((int)Net.GTMid.CmdTurntableDrawRecordRes, OnTurntableDrawRecordRes);
        OnTicketsChanged = RefreshTicketNum;
        OnTenItemShowOK = SetBtnGetStatueProtected;
        ChangeBtnSingleTxtState();
        SetData();
        // Both timings come from constant 165, which must hold at least two fields; int.Parse and
        // float.Parse throw if a field is not numeric.
        minDistance = int.Parse(GetData(165)[0]);
        pretime = float.Parse(GetData(165)[1]);
    }


    /// <summary>
    /// Buttons locked for a spin are unlocked again if the panel was hidden before the spin
    /// finished, and leftover fly items under m_parent are destroyed.
    /// </summary>
    public void OnEnable() {
        if (m_Instance == null) {
            m_Instance = this;
        }
        lab_ticket.text = MiracleHero.Instance.OnLineHeroRole.ticket.ToString();
        if (b_Single.enabled == false || b_Refresh.enabled == false || b_Ten.enabled == false)
        {
            SetBoxColider(true);
        }
        if (m_parent.transform.childCount > 0) {
            ToolHelper.Instance.DestroyTransChilds(m_parent);
        }
    }
    public void OnDisable()
    {
        // The loop clears any lit slot so the panel does not reopen with a stale highlight; it
        // assumes Init has already added all 16 slots.
        for (int i = 0; i < 16; i++)
        {
            if (ItemLists[i].IsSelect())
            {
                ItemLists[i].SetSelect(false);
            }
        }
        m_Instance = null;
    }

    public void SetData()
    {
        // Assumes the stored list has no more entries than ItemLists; a longer list would index
        // past the last slot.
        for (int i = 0; i < MiracleHero.Instance.OnLineHeroRole.TurntableItems.Count; i++)
        {
            ItemLists[i].SetData(MiracleHero.Instance.OnLineHeroRole.TurntableItems[i],false);
        }
    }

    /// <summary>
    /// One stamp shared by all three buttons, so a click on any of them blocks the others for one
    /// second. For example, Refresh at 10.0 s blocks Single at 10.4 s, but Single at 11.1 s goes
    /// through. The stamp is set before the ticket check, so a click rejected for lack of tickets
    /// still starts the cooldown.
    /// </summary>
    float timeStamp = 0;
    /// <summary>
    /// 刷新
    /// </summary>
    public void Refresh(GameObject go)
    {
        if (Time.realtimeSinceStartup - timeStamp < 1f)
        {
            return;
        }
        timeStamp = Time.realtimeSinceStartup;

        CloseItem(go);
        // Refresh cost is field [1] of constant 303; int.Parse throws if that field is not a
        // number.
        if ((long)MiracleHero.Instance.OnLineHeroRole.ticket < int.Parse(GetData(303)[1]))
        {
            PropConfirmBox();
            return;
        }

        // If the key is already in the set, no box is shown; otherwise the box is shown and
        // receives the same key, and the request is sent only from the confirm callback.
        if (!MiracleData.Instance.twiceTipsHashSet.Contains("MiracleTurntableRefresh"))
        {
                MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIConfirmBox, Vector3.zero,
                box =>
                {
                    string content = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(5508).cn, GetData(303)[1]);
                    box.ShowBox(content,
                        () => {
                            TurntableRefreshReq();
                            // The buttons are locked and grayed, then AutoResetState unlocks them
                            // after 0.6 s whether or not a reply has arrived.
                            SetBoxColider(false);
                            StartCoroutine(AutoResetState());
                        }, null, true, "MiracleTurntableRefresh", false, 0, "", "", "", NGUIText.Alignment.Center, true);
                });

            return;
        }
        TurntableRefreshReq();
        SetBoxColider(false);
        StartCoroutine(AutoResetState());
    }

    /// <summary>
    /// 单抽按钮按钮
    /// </summary>
    public void BtnSingleStart(GameObject go)
    {
        if (Time.realtimeSinceStartup - timeStamp < 1f)
        {
            return;
        }
        timeStamp = Time.realtimeSinceStartup;

        CloseItem(go);
        // A free draw skips both the ticket check and the confirmation box.
        if (MiracleHero.Instance.OnLineHeroRole.freeTimes > 0)
        {
            TurntableDrawReq(1);
            return;
        }
        if ((long)MiracleHero.Instance.OnLineHeroRole.ticket < int.Parse(GetData(301)[1]))
        {
            PropConfirmBox();
            return;
        }
        // Single paid draw: text 5420, cost from constant 301, one draw.
        PropTenGetConfirmBox(5420, 301, 1);
    }
    /// <summary>
    /// 十抽按钮
    /// </summary>
    public void BtnTenStart(GameObject go)
    {
        if (Time.realtimeSinceStartup - timeStamp < 1f)
        {
            return;
        }
        timeStamp = Time.realtimeSinceStartup;

        CloseItem(go);
        if ((long)MiracleHero.Instance.OnLineHeroRole.ticket < int.Parse(GetData(302)[1]))
        {
            PropConfirmBox();
            return;
        }
        // Ten-draw: text 5421, cost from constant 302, ten draws.
        PropTenGetConfirmBox(5421, 302,10);
        // Grays and disables the reward panel's Get button; it becomes active again only when
        // OnTenItemShowOK is invoked with true.
        SetBtnGetStatueProtected(false);
    }
    public void PropConfirmBox()
    {
        // When tickets are short, the player is offered the shop; once "MiracleTurntable" is in
        // the set, the shop opens directly without asking.
        if (!MiracleData.Instance.twiceTipsHashSet.Contains("MiracleTurntable"))
        {
            MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIConfirmBox, Vector3.zero,
            box =>
            {
                string content = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(626).cn);
                box.ShowBox(content,
                    () => {
                        OpenCharge(null);
                    }, null, false, "MiracleTurntable", false, 0, "", "", "", NGUIText.Alignment.Center, true);
            });

            return;
        }
        OpenCharge(null);
    }

    public void PropTenGetConfirmBox(int lanId = 5421, int constDataId = 301, uint index = 1)
    {
        // The skip key depends on the draw count, "MiracleTurntable_Ten1" or
        // "MiracleTurntable_Ten10", so single and ten draws each keep their own skip choice.
        if (!MiracleData.Instance.twiceTipsHashSet.Contains("MiracleTurntable_Ten" + index))
        {
            MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIConfirmBox, Vector3.zero,
            box =>
            {
                string content = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(lanId).cn, GetData(constDataId)[1]);
                box.ShowBox(content,
                    () => {
                        TurntableDrawReq(index);
                    }, null, true, "MiracleTurntable_Ten" + index, false, 0, "", "", "", NGUIText.Alignment.Center, true);
            });
            return;
        }
        TurntableDrawReq(index);
    }
    /// <summary>
    /// Closes any open item popup before opening the mall on page 3.
    /// </summary>
    public void OpenCharge(GameObject go=null)
    {
        CloseItem(null);
        MiracleUIManager.Instance.ShowPanel<MiracleShopManager>(MiracleEnumType.UIType.UITreasureMall, Vector3.zero,
            shopmanger => {
                shopmanger.ShowMainMail(3);
            });
    }

    /// <summary>
    /// Sets the enabled state of all three button colliders together and swaps each button's atlas
    /// to gray or back to normal to match.
    /// </summary>
    public void SetBoxColider(bool flag=true)
    {
        b_Refresh.enabled = flag;
        b_Single.enabled = flag;
        b_Ten.enabled = flag;
        if (!flag)
        {
            m_Refresh.GetComponent<UISprite>().atlas=ToolHelper.Instance.ReplaceAtlasGray(m_Refresh.GetComponent<UISprite>().atlas);
            m_Single.GetComponent<UISprite>().atlas = ToolHelper.Instance.ReplaceAtlasGray(m_Single.GetComponent<UISprite>().atlas);
            m_Ten.GetComponent<UISprite>().atlas = ToolHelper.Instance.ReplaceAtlasGray(m_Ten.GetComponent<UISprite>().atlas);
        }
        else
        {
            m_Refresh.GetComponent<UISprite>().atlas = ToolHelper.Instance.ReplaceAtlasNormal(m_Refresh.GetComponent<UISprite>().atlas);
            m_Single.GetComponent<UISprite>().atlas = ToolHelper.Instance.ReplaceAtlasNormal(m_Single.GetComponent<UISprite>().atlas);
            m_Ten.GetComponent<UISprite>().atlas = ToolHelper.Instance.ReplaceAtlasNormal(m_Ten.GetComponent<UISprite>().atlas);
        }
    }
    //自动重置按钮
    public IEnumerator AutoResetState()
    {
        yield return new WaitForSeconds(0.6f);
        SetBoxColider(true);
    }


   /// <summary>
   /// 修改按钮文本内容
   /// </summary>
    public void ChangeBtnSingleTxtState()
    {
        // With free draws left, the label is formatted with the remaining count and 1; otherwise
        // it shows text 5417.
        if (MiracleHero.Instance.OnLineHeroRole.freeTimes > 0)
        {
            lab_SingleTxt.text = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(5415).cn, MiracleHero.Instance.OnLineHeroRole.freeTimes, 1);
            return;
        }
        lab_SingleTxt.text = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(5417).cn);
    }

    /// <summary>
    /// 获取常量表信息
    /// </summary>
    /// <param name="i"></param>
    /// <returns></returns>
    public  string[] GetData(int i)
    {
        // Splits the entry on '#', so "a#b" becomes ["a","b"]; callers read [0] and [1], so those
        // entries need at least two fields.
        string cost = InfoMgr<ConstData>.Instance.GetInfo(i).constdata;
        string[] strs = cost.Split('#');
        return strs;
    }
    public  int GetConstData(int index)
    {
        // Expects the whole entry to be one integer, and int.Parse throws otherwise.
        string keystr = InfoMgr<ConstData>.Instance.GetInfo(index).constdata;
        return int.Parse(keystr);
    }

    public void StartAnim()
    {
        //每次抽奖都是从index=0开始
        index = 0;
        // Steps at once and then every pretime/1000 seconds; for example, pretime 50 steps every
        // 0.05 s, until CancelInvoke in the draw reply stops it.
        InvokeRepeating("NormalAnim", 0, pretime / 1000);
    }

    public void StopStartAnim(int aimindex)
    {
        // Counts the steps forward from the next slot to the target, going round past the end of
        // the ring. With 16 slots, index 14 and aimindex 3 give 16 - 14 + 3 = 5.
        int currentIndex = 0;
        if (aimindex >= index)
        {
            currentIndex = aimindex - index;
        }
        else
        {
            currentIndex = ItemLists.Count - index + aimindex;
        }
        // A spin shorter than minDistance gets one more full lap; with minDistance 8, the 5 steps
        // above become 16 + 5 = 21.
        if (currentIndex < minDistance)
        {
            Distance = ItemLists.Count + currentIndex;

        }
        else
        {
            Distance = currentIndex;

        }

        // The start speed vt is in slots per second, and the constant deceleration at =
        // -vt²/(2·Distance) brings the speed to zero after Distance slots. For example, pretime 50
        // and Distance 20 give vt = 20 and at = -10.
        float vt = 1000 / pretime;
        float at = -vt * vt / (2 * Distance);

        List<float> Timelists = new List<float>();
        // The first step keeps full speed, so the switch from the looping animation is seamless.
        Timelists.Add(pretime / 1000);

        float InitV = vt;
        for (int i = 1; i < Distance; i++)
        {
            // Solves 1 = v·t + ½·a·t² for the time of the next one-slot move. With v = 20 and a =
            // -10, sqrt(1600 - 80) ≈ 38.99, so t ≈ (-40 + 38.99)/(-20) ≈ 0.0506 s, and v falls to
            // about 19.49.
            float finaltime = (-2 * InitV + Mathf.Sqrt(4 * InitV * InitV + 8 * at)) / (2 * at);
            InitV = InitV + at * finaltime;
            Timelists.Add(finaltime);
        }
        StartCoroutine(SlowSpeedAnimContinue(Timelists));
    }

    /// <summary>
    /// 减速动画
    /// </summary>
    /// <param name="timelists"></param>
    /// <returns></returns>
    public IEnumerator SlowSpeedAnimContinue(List<float> timelists)
    {
        // NormalAnim runs once per interval, Distance times, lighting slots index through index +
        // Distance - 1, which is one short of the target; in the example, slots 14, 15, 0, 1, 2
        // for target 3.
        for (int i = 0; i < timelists.Count; i++)
        {
            yield return new WaitForSeconds(timelists[i]);
            NormalAnim();
        }

        // If the target is still not lit, waits one more of the slowest intervals and moves the
        // highlight straight to endPos.
        if (!ItemLists[endPos].IsSelect())
        {
            yield return new WaitForSeconds(timelists[timelists.Count - 1]);

            for (int i = 0; i < ItemLists.Count; i++)
            {
                if (ItemLists[i].IsSelect())
                {
                    ItemLists[i].SetSelect(false);
                    break;
                }
            }
            ItemLists[endPos].SetSelect(true);
        }

        // The buttons locked by the draw reply are unlocked only here, once the wheel has stopped.
        SetBoxColider(true);
        List<FlyItem> list = new List<FlyItem>();
        FlyItemOnUI(ref list, items);
        yield return new WaitForEndOfFrame();
        // Only a single draw flies the item from (0, 200, 0); multi-draw results go through the
        // reward grid instead.
        if (items.Count == 1)
        {
            //一抽的时候开启
            OpenSysItem(list, new Vector3(0, 200, 0));
        }

    }
    /// <summary>
    /// Set by the draw reply to the index of its last item; read by the slowdown and by
    /// ResetLastSelectFream.
    /// </summary>
    public int endPos = 0;
    public void NormalAnim()
    {
        // An empty ring or a negative index makes the call do nothing.
        if (ItemLists.Count <= 0 || index < 0)
        {
            return;
        }
        // Lights the current slot and clears the one before it, wrapping round: at index 0 the
        // slot cleared is the last one.
        if (index == 0)
        {
            ItemLists[ItemLists.Count - 1].SetSelect(false);
            ItemLists[index].SetSelect(true);
        }
        else
        {
            ItemLists[index - 1].SetSelect(false);
            ItemLists[index].SetSelect(true);
        }

        // With 16 slots, index 15 lights slot 15 and then wraps index to 0.
        if (index == ItemLists.Count - 1)
        {
            index = 0;
            return;
        }
        index++;
    }

    public void CreatParticle(string path, Transform parent, Vector3 localPos, float delyDestoryTime, bool needDelayDestory = true, GameObject refObj = null)
    {
        // The asset loads asynchronously, so the particle object appears in the callback after
        // this method has returned.
        MiracleResourceManager.Instance.LoadUIAssetBundle(path, MiracleEnumType.TargetType.UI, typeof(GameObject), asset =>
        {
            GameObject obj = asset as GameObject;
            if (obj != null)
            {
                GameObject o = (GameObject)Instantiate(obj, Vector3.zero, Quaternion.identity);
                o.transform.parent = parent;
                o.transform.localScale = Vector3.one;
                o.transform.localPosition = localPos;
                o.name = "Particle";
                // Layer 5 is Unity's built-in UI layer; it is set on the root and its direct
                // children only, not on deeper descendants.
                o.layer = 5;
                for (int i = 0; i < o.transform.childCount; i++)
                {
                    o.transform.GetChild(i).gameObject.layer = 5;
                }
                Renderer[] renders = o.transform.GetComponentsInChildren<Renderer>();
                if (renders != null && renders.Length > 0)
                {
                    for (int i = 0; i < renders.Length; i++)
                    {
                        if (renders[i].sharedMaterial != null)
                        {
                            // Changing sharedMaterial changes the material asset itself, so every
                            // renderer using it gets render queue 3500.
                            renders[i].sharedMaterial.renderQueue = 3500;
                        }
                    }
                }
                if (needDelayDestory)
                {
                    // With needDelayDestory, MiracleEffectDestroyTime receives delyDestoryTime as
                    // its destroy time.
                    MiracleEffectDestroyTime meffect = o.AddComponent<MiracleEffectDestroyTime>();
                    if (meffect != null)
                    {
                        meffect.destroyTime = delyDestoryTime;
                    }
                }
                refObj = o;
            }
        });
    }

    //抽奖相关功能
    /// <summary>
    /// 抽奖信息请求
    /// </summary>
    public void TurntableInfoReq()
    {
        CmdTurntableInfoReq cmd = new CmdTurntableInfoReq();
        byte[] bytes = BaseMessage.Instance.GetData<CmdTurntableInfoReq>(cmd, (int)Net.GTMid.CmdTurntableInfoReq);
        NetClient.Instance.SendData(bytes);
    }

    /// <summary>
    /// 抽奖请求
    /// </summary>
    /// <param name="times"></param>
    public void TurntableDrawReq(uint times)
    {
        CmdTurntableDrawReq cmd = new CmdTurntableDrawReq();
        // times is 1 for a single draw and 10 for a ten-draw, as sent by the button handlers.
        cmd.times = times;
        byte[] bytes = BaseMessage.Instance.GetData<CmdTurntableDrawReq>(cmd, (int)Net.GTMid.CmdTurntableDrawReq);
        NetClient.Instance.SendData(bytes);
    }

    /// <summary>
    /// 抽奖回复
    /// </summary>
    /// <param name="msg"></param>
    public void OnCmdTurntable_DrawRes(NetMsg msg)
    {
        using (MemoryStream memoryStream = new MemoryStream(msg.data))
        {
            CmdTurntableDrawRes cmd = ProtoBuf.Serializer.Deserialize<CmdTurntableDrawRes>(memoryStream);
            // The free-draw count from the server replaces the local one before the label is
            // updated.
            MiracleHero.Instance.OnLineHeroRole.freeTimes = (int)cmd.FreeTimes;
            items.Clear();

            Debug.Log(string.Format("<color=red>抽奖信息回复：{0} freeTimes:{1} ExtraReward:{2}  Count:{3}</color>", cmd.items.Count, cmd.FreeTimes, cmd.ExtraReward, cmd.items.Count));

            for (int i = 0; i < cmd.items.Count; i++)
            {
                items.Add(cmd.items[i]);
                // Each item overwrites endPos, so the slot the wheel stops on is the index of the
                // last item.
                endPos = (int)cmd.items[i].index;
            }

            if (cmd.items.Count == 1)
            {
                ChangeBtnSingleTxtState();
                // Stops the looping step before starting the slowdown; both would otherwise move
                // the highlight at once.
                CancelInvoke("NormalAnim");
                StopStartAnim(endPos);
                // The buttons stay locked until SlowSpeedAnimContinue finishes.
                SetBoxColider(false);
            }
            else
            {
                // Shuffled before display; the ring does not spin for multi-item results.
                ArrayRandom(ref items);
                SetTenRewardItemData(items);
            }

            // This reply does not set the ticket value; the label shows whatever OnLineHeroRole
            // already holds.
            lab_ticket.text = MiracleHero.Instance.OnLineHeroRole.ticket.ToString();
        }
    }

    /// <summary>
    /// 请求刷新
    /// </summary>
    public void TurntableRefreshReq()
    {
        CmdTurntableRefreshReq cmd = new CmdTurntableRefreshReq();
        byte[] bytes = BaseMessage.Instance.GetData<CmdTurntableRefreshReq>(cmd, (int)Net.GTMid.CmdTurntableRefreshReq);
        NetClient.Instance.SendData(bytes);
    }

    /// <summary>
    /// 刷新回复
    /// </summary>
    /// <param name="msg"></param>
    public void OnCmdTurntableRefreshRes(NetMsg msg)
    {
        using (MemoryStream memoryStream = new MemoryStream(msg.data))
        {
            CmdTurntableRefreshRes cmd = ProtoBuf.Serializer.Deserialize<CmdTurntableRefreshRes>(memoryStream);
            // The stored prize list is replaced with the server's, then each slot is refreshed
            // with the true flag.
            MiracleHero.Instance.OnLineHeroRole.TurntableItems.Clear();
            MiracleHero.Instance.OnLineHeroRole.TurntableItems.AddRange(cmd.items);

            for (int i = 0; i < cmd.items.Count; i++)
            {
                ItemLists[i].SetData(cmd.items[i],true);
            }
            lab_ticket.text = MiracleHero.Instance.OnLineHeroRole.ticket.ToString();
        }
        // Clears the highlight left from the last draw, since the slot contents have changed.
        ResetLastSelectFream();
    }

    /// <summary>
    /// 请求抽奖记录
    /// </summary>
    public void TurntableDrawRecordReq()
    {
        DebugUtil.Log("请求抽奖记录");
        CmdTurntableDrawRecordReq cmd = new CmdTurntableDrawRecordReq();
        byte[] bytes = BaseMessage.Instance.GetData<CmdTurntableDrawRecordReq>(cmd, (int)Net.GTMid.CmdTurntableDrawRecordReq);
        NetClient.Instance.SendData(bytes);
    }

    /// <summary>
    ///  抽奖记录回复
    /// </summary>
    /// <param name="msg"></param>
    public void OnTurntableDrawRecordRes(NetMsg msg)
    {
        using (MemoryStream memoryStream = new MemoryStream(msg.data))
        {
            // The records are only written to the log; nothing in the panel shows them.
            CmdTurntableDrawRecordRes cmd = ProtoBuf.Serializer.Deserialize<CmdTurntableDrawRecordRes>(memoryStream);

            Debug.Log("Count：" + cmd.Data.Count);
            foreach (var v in cmd.Data)
            {
                Debug.Log(string.Format("<color=red>RoleName:{0} itemid：{1} num:{2} time：{3}</color>", ToolHelper.Instance.ConvertByteToString(v.RoleName), v.ItemId, v.ItemNum, ToolHelper.Instance.ConverToLocalDateTime(v.time)));
            }
        }
    }

    /// <summary>
    /// 请求临时背包列表
    /// </summary>
    public void TurntableTempBagListReq()
    {
        CmdItemTempBagListReq cmd = new CmdItemTempBagListReq();
        // Built with the Message<TurntableTempBagListMessage> helper instead of BaseMessage.
        byte[] bytes = Message<TurntableTempBagListMessage>.Instance.GetData(cmd);
        NetClient.Instance.SendData(bytes);
    }

    //抽奖数据打乱
    public void ArrayRandom(ref List<TurntableItems> items)
    {
        // Swaps each position with a random one chosen from the whole list; Random.Range with int
        // bounds excludes the maximum, so t always stays in range. An empty list is left as it is.
        int t = 0;
        for (int i = 0; i < items.Count; i++)
        {
            t = UnityEngine.Random.Range(0, items.Count);
            if (t != i)
            {
                TurntableItems temp = items[i];
                items[i] = items[t];
                items[t] = temp;
            }
        }
    }
    /// <summary>
    /// 转盘物品飞行到背包的数据转换
    /// </summary>
    /// <param name="list"></param>
    /// <param name="items"></param>
    public void FlyItemOnUI(ref List<FlyItem> list, List<Proto.TurntableItems> items)
    {
        // Items with no ItemInfo entry are skipped, so the result may be shorter than items.
        for (int i = 0; i < items.Count; i++)
        {
            ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo((int)items[i].itemId);
            if (info != null)
            {
                FlyItem flyitem = new FlyItem((int)items[i].count, info.icon, info.color, info.flyPos, info.atlasType, info.itemId);
                list.Add(flyitem);
            }
        }
    }

    /// <summary>
    /// Prefab loaded once by OpenSysItem and reused; CreateFlyItem needs it to be set.
    /// </summary>
    GameObject m_itemasset;
    /// <summary>
    /// 生成飞行物品和抽奖结束物品缩小飞行
    /// </summary>
    /// <param name="flyitem"></param>
    /// <param name="startPos"></param>
    public void CreateFlyItem(FlyItem flyitem, Vector3 startPos)
    {
        // Fails if m_itemasset has not been loaded yet; OpenSysItem calls this only once the
        // prefab is present.
        GameObject obj = (GameObject)Instantiate(m_itemasset);
        obj.transform.parent = m_parent;
        // Moves the shared parent itself to startPos, so every item starts at the same place at
        // scale zero.
        m_parent.transform.localPosition = startPos;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.zero;
        obj.transform.localRotation = Quaternion.identity;
        MiracleUIFlyItem uiflyitem = ToolHelper.Instance.AddComponent<MiracleUIFlyItem>(obj);
        uiflyitem.SetFlyItemInfo(flyitem);
        MiracleUIItemFly itemfly = ToolHelper.Instance.AddComponent<MiracleUIItemFly>(obj);
        // Sends the item toward the target position from its item data.
        itemfly.Begin(flyitem.pos);
    }


    public void OpenSysItem(List<FlyItem> items,Vector3 startPos)
    {
        // The first call loads the prefab and spawns items in the load callback; later calls spawn
        // them at once. Either way the grid is laid out again after spawning.
        if (null == m_itemasset)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("UIItemGetInBag", MiracleEnumType.TargetType.UI, typeof(GameObject), asset =>
            {
                m_itemasset = asset as GameObject;
                for (int i = 0; i < items.Count; i++)
                {
                    CreateFlyItem(items[i], startPos);
                }
                m_grid.Reposition();
            });
        }
        else
        {
            for (int i = 0; i < items.Count; i++)
            {
                CreateFlyItem(items[i],startPos);
            }
            m_grid.Reposition();
        }
    }

    /// <summary>
    /// 刷新抽奖内容
    /// </summary>
    public void RefreshTurntableData()
    {
        // Same slot fill as SetData, plus the single-draw label update.
        for (int i = 0; i < MiracleHero.Instance.OnLineHeroRole.TurntableItems.Count; i++)
        {
            ItemLists[i].SetData(MiracleHero.Instance.OnLineHeroRole.TurntableItems[i],false);
        }
        ChangeBtnSingleTxtState();
    }

    /// <summary>
    /// 刷新点券数量
    /// </summary>
    public void RefreshTicketNum()
    {
        // The label is found on demand because OnTicketsChanged can call this from elsewhere.
        if (null == lab_ticket)
        {
            lab_ticket = this.transform.FindChild("Texture_Title/DiamondFrame/Label").GetComponent<UILabel>();
        }
        lab_ticket.text = MiracleHero.Instance.OnLineHeroRole.ticket.ToString();
    }

    public void CloseItem(GameObject go)
    {
        // Closes the item info popup if it is open and hides its close background, so other
        // actions do not leave it on screen.
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
        {
            MiracleUIItemBoxInfo miitemboxinfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
            if (null != miitemboxinfo)
            {
                miitemboxinfo.Close(null);
                miitemboxinfo.SetCloseBGActive(false);
            }
        }
    }

    public void SetTenRewardItemData(List<Proto.TurntableItems> TurntableItems)
    {
        // Fills one reward per grid child, so the list must have at least as many entries as the
        // grid has children.
        Reward.gameObject.SetActive(true);
        ItemInfo info = null;
        for (int i = 0; i <= ItemList.childCount - 1; i++)
        {
            info = InfoMgr<ItemInfo>.Instance.GetInfo((int)TurntableItems[i].itemId);
            if (info != null)
            {
                // Stagger delay in seconds: if constant 304 held 100, item 3 would wait 0.3 s.
                RewardsList[i].ItemDelayTime = i * GetConstData(304) / 1000f;
                RewardsList[i].SetData(info, (int)TurntableItems[i].count);
            }
        }
    }

    public void OnItemGetClick(GameObject go)
    {
        // Resets every reward item before the panel is hidden, so the next ten-draw starts clean.
        for (int i = 0; i < RewardsList.Count; i++)
            RewardsList[i].SetItemStaue(false);

        CloseItem(go);
        Reward.gameObject.SetActive(false);
    }

    /// <summary>
    /// true enables the Get button's collider and restores its normal atlas; false disables the
    /// collider and grays the atlas.
    /// </summary>
    public void SetBtnGetStatueProtected(bool normal)
    {
        if (normal)
        {
            m_BtnGet.GetComponent<BoxCollider>().enabled = true;
            m_BtnGet.GetComponent<UISprite>().atlas = ToolHelper.Instance.ReplaceAtlasNormal(m_BtnGet.GetComponent<UISprite>().atlas);
            return;
        }
        m_BtnGet.GetComponent<BoxCollider>().enabled = false;
        m_BtnGet.GetComponent<UISprite>().atlas = ToolHelper.Instance.ReplaceAtlasGray(m_BtnGet.GetComponent<UISprite>().atlas);
    }

    public void OnBgClick(GameObject go)
    {
        // Only a click on the object named "Shelter" closes the popup.
        if (go.name.Equals("Shelter", System.StringComparison.Ordinal))
        {
            CloseItem(go);
        }
    }

    public void OnDestroy()
    {
        // Removes the same three handlers Start registered, and nulls the static actions so
        // nothing calls into a destroyed panel.
        EventDispatcher.Instance.RemoveEventListener((int)Net.GTMid.CmdTurntable_DrawRes, OnCmdTurntable_DrawRes);
        EventDispatcher.Instance.RemoveEventListener((int)Net.GTMid.CmdTurntableRefreshRes, OnCmdTurntableRefreshRes);
        EventDispatcher.Instance.RemoveEventListener((int)Net.GTMid.CmdTurntableDrawRecordRes, OnTurntableDrawRecordRes);
        OnTicketsChanged = null;
        OnTenItemShowOK = null;
    }
    /// <summary>
    /// 抽奖开始时上次记录的selectfream重置为false
    /// </summary>
    public void ResetLastSelectFream()
    {
        // The bounds check guards endPos against an ItemLists with fewer entries.
        if (ItemLists.Count > endPos && ItemLists[endPos].IsSelect()) {
            ItemLists[endPos].SetSelect(false);
        }
    }

    public void OnTipsClick(GameObject go)
    {
        // Closes any item popup before showing the tips.
        CloseItem(null);
        ShowTipsPanel(true);
    }

    public void OnTipsBgClick(GameObject go)
    {
        // A click on the tips background hides the tips again.
        ShowTipsPanel(false);
    }

    public void ShowTipsPanel(bool flag)
    {
        // The tips object is only shown or hidden; its text was set once in Init.
        m_TipsInfo.SetActive(flag);
    }
}
