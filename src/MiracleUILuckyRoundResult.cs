/*
 * Drives the result panel shown after a lucky-wheel draw. Init runs once from Awake or SetData: it
 * finds the child widgets by path, collects a TweenAlpha and a MiracleTurntableItem from each
 * child of Grid_List, and wires the button clicks. SetData resets the slots and shows the
 * guaranteed item. It then lays out either one result with the one-draw price or several with the
 * ten-draw price, using the cost entry whose level band holds the hero's server level. The panel
 * is hidden by moving it off screen, and draw-again clicks are throttled and forwarded to
 * MiracleUILuckyRound.OnTenGetAgainCallBack.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Proto;

public class MiracleUILuckyRoundResult : MonoBehaviour
{
    public GameObject Shelter;
    public GameObject btnClose;
    public GameObject btnOK;
    public GameObject btnOne;
    public UISprite m_spMoney;
    public UILabel m_onePrice;
    public UILabel lab_reBuy;
    public GameObject btnTen;
    public UISprite m_spMoney10;
    public UILabel m_tenPrice;

    public UILabel lab_mustGetInfo;
    public UISprite spr_mustGet;
    public UILabel lab_mustGetNum;

    public GameObject GridRoot;


    private Transform myTrans;
    /// <summary>
    /// Guards Init so widget lookup and click wiring happen once, even though both Awake and
    /// SetData call it.
    /// </summary>
    private bool isInit = false;

    public int num;

    public UIPanel panel;
    private float delaytime = 0.25f;

    /// <summary>
    /// Real time of the last accepted draw-again click, used for the one-second throttle in
    /// GetRewardTenAgain.
    /// </summary>
    private float lastClickTime;


    /// <summary>
    /// Particle prefab cached after the first asset bundle load; later CreatParticle calls reuse
    /// it.
    /// </summary>
    private GameObject particle;



    /// <summary>
    /// Parallel to tweenAlphas: index i in both lists refers to the same grid child.
    /// </summary>
    public List<MiracleTurntableItem> TurntableItems = new List<MiracleTurntableItem>();
    public List<TweenAlpha> tweenAlphas = new List<TweenAlpha>();


    public void Awake()
    {
        Init();
    }
    public void Init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        myTrans = transform;

        panel = myTrans.GetComponent<UIPanel>();

        Shelter = myTrans.FindChild("Shelter").gameObject;
        btnClose = myTrans.FindChild("BG/Btn_Closed").gameObject;
        btnOK = myTrans.FindChild("Btn_OK").gameObject;
        btnOne = myTrans.FindChild("Btn_Once").gameObject;
        m_onePrice = myTrans.FindChild("Btn_Once/Sprite/Label").GetComponent<UILabel>();
        m_spMoney = myTrans.FindChild("Btn_Once/Sprite").GetComponent<UISprite>();
        // Takes the first UILabel found on or under the one-draw button; SetSingleGetLabelState
        // later writes its text.
        lab_reBuy = btnOne.GetComponentInChildren<UILabel>();

        btnTen = myTrans.FindChild("Btn_Ten").gameObject;
        m_tenPrice = myTrans.FindChild("Btn_Ten/Sprite/Label").GetComponent<UILabel>();
        m_spMoney10 = myTrans.FindChild("Btn_Ten/Sprite").GetComponent<UISprite>();

        lab_mustGetInfo = myTrans.FindChild("BG/Label_Reward").GetComponent<UILabel>();
        spr_mustGet = myTrans.FindChild("BG/Label_Reward/Sprite").GetComponent<UISprite>();
        lab_mustGetNum = myTrans.FindChild("BG/Label_Reward/Sprite/Label").GetComponent<UILabel>();
        GridRoot = myTrans.FindChild("Grid_List").gameObject;

        // Each grid child must carry both a TweenAlpha and a MiracleTurntableItem. Each tween is
        // played in reverse with zero delay, moving its slot toward the tween's start value.
        for (int i = 0; i < GridRoot.transform.childCount; i++)
        {
            TweenAlpha tweenAlpha = GridRoot.transform.GetChild(i).gameObject.GetComponent<TweenAlpha>();
            tweenAlpha.PlayReverse();
            tweenAlpha.delay = 0f;
            tweenAlphas.Add(tweenAlpha);
            TurntableItems.Add(GridRoot.transform.GetChild(i).GetComponent<MiracleTurntableItem>());
        }
        

        UIEventListener.Get(btnClose).onClick = CloseResultPanel;
        UIEventListener.Get(btnOK).onClick  = CloseResultPanel;
        // Both draw buttons share the same handler, which passes the clicked object on to the
        // callback.
        UIEventListener.Get(btnOne).onClick = GetRewardTenAgain;
        UIEventListener.Get(btnTen).onClick = GetRewardTenAgain;

        // Clicking the shelter closes any open item tooltip.
        UIEventListener.Get(Shelter).onClick = CloseItemDetial;
    }
    public void SetData(List<ActivityTurntableItem> turntableItems) //设置抽到的Items
    {
        Init();
        transform.localPosition = Vector3.zero;
        for (int i = 0; i < tweenAlphas.Count; i++)
        {
            // Only slots more than 35% visible are faded back, so slots that are already hidden
            // are not replayed.
            if (tweenAlphas[i].value > 0.35f)
            {
                tweenAlphas[i].PlayReverse();
            }

            // Every slot's effects and coroutines are stopped before the new results are applied,
            // whatever its alpha.
            TurntableItems[i].stop = true;
            TurntableItems[i].StopParticularEffect();
            TurntableItems[i].StopAllCoroutines();
        }

        // The guaranteed item's info is looked up by id; if it is missing, only a log line is
        // written and the previous label and icon stay.
        ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo((int)Singleton<MiracleUILuckyRoundData>.Instance.mustGetItem.itemId);

        if (info != null)
        {
            lab_mustGetInfo.text = string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(7890), Singleton<MiracleLanguageManager>.Instance.GetText(info.nameID));
            spr_mustGet.spriteName = info.icon;
        }
        else
        {
            DebugUtil.Log(Singleton<MiracleUILuckyRoundData>.Instance.mustGetItem.itemId + "not exist itemInfo");
        }


        //抽到的Item类型  
        if (turntableItems.Count == 1)
        {
            // A single result uses the one-draw button, the first slot and the one-draw cost; any
            // other count goes to the ten-draw layout.
            btnOne.SetActive(true);
            btnTen.SetActive(false);
            // The price is the costnum of the first one-draw cost entry whose inclusive level band
            // holds the hero's level. For example, bands 1–49 and 50–99 at level 50 give the
            // second entry.
            m_onePrice.text = Singleton<MiracleUILuckyRoundData>.Instance.turntableDrawCostOne.Where((s) => s.beginlvl <= Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel && s.endlvl >= Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel).FirstOrDefault().costnum.ToString();

            DebugUtil.Log("单抽奖励结果");
            TurntableItems[0].SetResultData(turntableItems[0]);
            tweenAlphas[0].PlayForward();

            GridRoot.transform.localPosition = new Vector3(0, 30, 0);
            uint costID = Singleton<MiracleUILuckyRoundData>.Instance.turntableDrawCostOne.Where((s) => s.beginlvl <= Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel && s.endlvl >= Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel).FirstOrDefault().costid;
            // costid is cast to CurrencyType to pick the currency icon shown on the button.
            m_spMoney.spriteName = Singleton<ToolHelper>.Instance.GetCostIconNameByCurrencyType((CurrencyType)costID);

            //显示次数相关信息
            lab_mustGetNum.text = Singleton<MiracleUILuckyRoundData>.Instance.mustGetItem.itemNum.ToString();

            SetSingleGetLabelState();
        }
        else
        {
            // In the multi-result path, slots 0 to Count-1 are filled with results and later slots
            // are left as the reset above left them.
            for (int j = 0; j < TurntableItems.Count; j++)
                TurntableItems[j].StopAllCoroutines();
            DebugUtil.Log("十连抽抽奖励结果");
            btnOne.SetActive(false);
            btnTen.SetActive(true);
            m_tenPrice.text = Singleton<MiracleUILuckyRoundData>.Instance.turntableDrawCostTen.Where((s) => s.beginlvl <= Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel && s.endlvl >= Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel).FirstOrDefault().costnum.ToString();

            for (int i = 0; i < turntableItems.Count; i++)
            {
                // Slot i shows result i. Unlike the single path, the slot tweens are not played
                // forward here.
                TurntableItems[i].SetResultData(turntableItems[i]);
            }

            GridRoot.transform.localPosition = new Vector3(-265,85, 0);
            // Reposition runs after the grid is moved so UIGrid lays out its children at the new
            // spot.
            GridRoot.GetComponent<UIGrid>().Reposition();

            uint costID = Singleton<MiracleUILuckyRoundData>.Instance.turntableDrawCostTen.Where((s) => s.beginlvl <= Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel && s.endlvl >= Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel).FirstOrDefault().costid;
            m_spMoney10.spriteName = Singleton<ToolHelper>.Instance.GetCostIconNameByCurrencyType((CurrencyType)costID);
           
            //显示次数相关信息
            lab_mustGetNum.text = (Singleton<MiracleUILuckyRoundData>.Instance.mustGetItem.itemNum * 10).ToString();
        }
    }

    /// <summary>
    /// Sets the one-draw button state. While free draws remain, it formats text 5415 with the used
    /// count and hides the button's second child. Otherwise it shows text 5417 and activates that
    /// child. For example, 0 used of 1 free takes the first branch.
    /// </summary>
    public void SetSingleGetLabelState()
    {
        DebugUtil.Log("MiracleUILuckyRoundData.InstancefreeTimes(use)：" + Singleton<MiracleUILuckyRoundData>.Instance.freeTimes);
        DebugUtil.Log("MiracleUILuckyRoundData.Instance.DayMaxTimes：" + Singleton<MiracleUILuckyRoundData>.Instance.DayFreeTimes);

        if (Singleton<MiracleUILuckyRoundData>.Instance.freeTimes < Singleton<MiracleUILuckyRoundData>.Instance.DayFreeTimes)
        {
            lab_reBuy.text = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(5415).cn, Singleton<MiracleUILuckyRoundData>.Instance.freeTimes);
            btnOne.transform.GetChild(1).gameObject.SetActive(false);
        }
        else
        {
            lab_reBuy.text = InfoMgr<LanguageInfo>.Instance.GetInfo(5417).cn;
            btnOne.transform.GetChild(1).gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Hides the panel by moving it to x = 2000, then resets the slots from a coroutine.
    /// </summary>
    public void CloseResultPanel(GameObject go)
    {
        transform.localPosition = new Vector3(2000, 0, 0);
        StartCoroutine(ClosePanel());
    }
    public IEnumerator ClosePanel()
    {
        // Defers the slot reset to the end of the current frame.
        yield return new WaitForEndOfFrame();
        //重置Itemstate
        for (int i = 0; i <= 9; i++)
        {
            // Resets the first ten slots by index. StopCoroutine with a string stops only
            // coroutines started with that same string name.
            tweenAlphas[i].PlayReverse();
            TurntableItems[i].stop = true;
            TurntableItems[i].StopCoroutine("CreateItemRefrshParticle");
        }
    }
    public void GetRewardTenAgain(GameObject go)
    {
        // Clicks within one second of the last accepted click are ignored; lastClickTime is
        // updated only after a click is accepted.
        if (Time.realtimeSinceStartup - lastClickTime < 1.0f)
        {
            return;
        }
        for (int i = 0; i < TurntableItems.Count; i++)
        {
            TurntableItems[i].StopParticularEffect();
        }
        // The panel is made nearly transparent and moved off screen instead of being deactivated;
        // SetData moves it back to the origin.
        panel.alpha = 0.005f;
        panel.transform.localPosition = new Vector3(3000, 0);
        if (MiracleUILuckyRound.OnTenGetAgainCallBack != null)
        {
            MiracleUILuckyRound.OnTenGetAgainCallBack(go);
        }
        lastClickTime = Time.realtimeSinceStartup;
    }

    /// <summary>
    /// Same reset as in SetData, except every slot is faded back regardless of its current alpha.
    /// </summary>
    public void ResetRewardsItemState()
    {
        for (int i = 0; i < TurntableItems.Count; i++)
        {
            tweenAlphas[i].PlayReverse();
            TurntableItems[i].stop = true;
            TurntableItems[i].StopParticularEffect();
            TurntableItems[i].StopAllCoroutines();
        }
    }

    /// <summary>
    /// Closes the item tooltip only if it exists and is active; go may be null.
    /// </summary>
    public void CloseItemDetial(GameObject go = null)
    {
        MiracleUIItemBoxInfo itemTip = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
        if (null != itemTip && MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
            itemTip.Close(null);
    }
    /// <summary>
    /// 界面开启时，显示转盘item粒子特效
    /// </summary>
    public void CreateItemParticle(Transform parent)
    {
        // With the default delayed destroy, the effect is removed after 1.5 seconds.
        CreatParticle("UI_effect/Fx_UI_baoshixiangqian/Fx_UI_baoshixiangqian", parent, Vector3.zero, 1.5f);
    }

    /// <summary>
    /// On first use, loads the prefab asynchronously through the resource manager and spawns it in
    /// the load callback; once cached, it spawns at once. If the load yields null, nothing spawns
    /// and a later call tries again.
    /// </summary>
    public void CreatParticle(string path, Transform parent, Vector3 localPos, float delyDestoryTime, bool needDelayDestory = true)
    {
        if (particle == null)
        {

            MiracleResourceManager.Instance.LoadAssetBundle(path,
                        MiracleEnumType.TargetType.DataTable,
                        typeof(GameObject),
                        (asset) =>
                        {
                            particle = (GameObject)asset;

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

    public void CreateParticle(Transform parent, Vector3 pos, bool needDestroy, float delyDestoryTime)
    {
        // The instance is parented to the given transform with unit scale and the requested local
        // position.
        var obj = Instantiate(particle, Vector3.zero, Quaternion.identity) as GameObject;

        obj.transform.parent = parent;
        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = pos;
        obj.name = "Particle";
        // Layer 5 is Unity's built-in UI layer. Only the root and its direct children are set, not
        // deeper descendants.
        obj.layer = 5;

        for (int i = 0; i < obj.transform.childCount; i++)
        {
            obj.transform.GetChild(i).gameObject.layer = 5;
        }

        //创建的特效挂载UI渲染队列
        Renderer[] renders = obj.transform.GetComponentsInChildren<Renderer>();
        if (renders != null && renders.Length > 0)
        {
            for (int i = 0; i < renders.Length; i++)
            {
                if (renders[i].sharedMaterial != null)
                    renders[i].sharedMaterial.renderQueue = 3500;
            }
        }

        if (needDestroy)
        {
            // Only when needDestroy is set is a MiracleEffectDestroyTime added and given the
            // delay.
            MiracleEffectDestroyTime detoryTime = obj.AddComponent<MiracleEffectDestroyTime>();

            if (detoryTime != null)
                detoryTime.destroyTime = delyDestoryTime;
        }
    }
}
