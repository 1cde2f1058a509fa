/*
 * Drives the turntable result panel. SetData fills either one slot or one slot per reward from the
 * grid items collected in Init, places the grid for that layout and refreshes the re-draw button
 * label. The panel is never deactivated: closing moves it to x 2000 and resets the cells a frame
 * later, while re-drawing makes it almost transparent at x 3000 and hands the click to
 * MiracleUILotto.OnTenGetAgainCallBack. tweenAlphas and TurntableItems are filled together in
 * child order, so index i in both refers to the same grid cell.
 */
using UnityEngine;
using System;
using System.Collections;
using Proto;
using System.Collections.Generic;

public class MiracleTurntableResult : MonoBehaviour {

    public GameObject Shelter;
    float delaytime = 0.25f;
    public GameObject btnClose;
    public GameObject btnOK;
    public GameObject btnOne;
    public UILabel lab_reBuy;
    public GameObject btnTen;
    public GameObject GridRoot;
    public UILabel rewardScore;
    public List<MiracleTurntableItem> TurntableItems = new List<MiracleTurntableItem>();
    Transform myTrans;
    bool isInit;

    public int num = 0;
    public List<TweenAlpha> tweenAlphas = new List<TweenAlpha>();
    public UIPanel panel;
    /// <summary>
    /// Real time of the last accepted re-draw click, used to throttle clicks.
    /// </summary>
    float lastClickTime;
    public void Awake()
    {
        Init();
    }
    public void Init()
    {
        if (isInit)
            return;
        isInit = true;
        myTrans = transform;
        panel = myTrans.GetComponent<UIPanel>();
        Shelter = myTrans.FindChild("Shelter").gameObject;
        btnClose = myTrans.FindChild("BG/Btn_Closed").gameObject;
        btnOK = myTrans.FindChild("Btn_OK").gameObject;
        btnOne = myTrans.FindChild("Btn_One").gameObject;
        lab_reBuy = btnOne.GetComponentInChildren<UILabel>();
        btnTen = myTrans.FindChild("Btn_Ten").gameObject;
        rewardScore = myTrans.FindChild("BG/Label_Reward/Sprite/Label").GetComponent<UILabel>();
        GridRoot = myTrans.FindChild("Grid_List").gameObject;
        // Each child must carry both a TweenAlpha and a MiracleTurntableItem; both lists are
        // appended in the same order.
        for (int i = 0; i < GridRoot.transform.childCount; i++)
        {
            TweenAlpha TA = GridRoot.transform.GetChild(i).gameObject.GetComponent<TweenAlpha>();
            TA.PlayReverse();
            TA.delay = 0f;
            tweenAlphas.Add(TA);
            TurntableItems.Add(GridRoot.transform.GetChild(i).GetComponent<MiracleTurntableItem>());
        }
        UIEventListener.Get(btnClose).onClick = CloseResultPanel;
        UIEventListener.Get(btnOK).onClick = CloseResultPanel;
        UIEventListener.Get(btnOne).onClick = GetRewardTenAgain;
        // Both buttons share one handler; the callback receives the clicked button, so its
        // receiver can tell them apart.
        UIEventListener.Get(btnTen).onClick = GetRewardTenAgain;
        UIEventListener.Get(Shelter).onClick = CloseItemDetial;
    }
    //抽奖结果
    public void SetData(List<TurntableItems> turntableItems)
    {
        Init();
        transform.localPosition = new Vector3(0, 0, 0);
        // Indexes 0 to 9, so the grid must have at least ten children; every cell starts faded out
        // before new results are shown.
        for (int i = 0; i <= 9; i++)
        {
            tweenAlphas[i].PlayReverse();
        }
        panel.alpha = 1;
        // Exactly one reward uses the single layout; any other count, including zero, takes the
        // ten-draw path, and rewardScore shows 1 or 10 whatever the list length.
        if (turntableItems.Count == 1)
        {
            rewardScore.text = "1";
            btnOne.SetActive(true);
            btnTen.SetActive(false);
            DebugUtil.Log("单抽奖励结果");
            TurntableItems[0].SetResultData(turntableItems[0]);
            tweenAlphas[0].PlayForward();
            GridRoot.transform.localPosition = new Vector3(0f, 30, 0);
        }
        else
        {
            DebugUtil.Log("十连抽抽奖励结果");
            rewardScore.text = "10";
            btnOne.SetActive(false);
            btnTen.SetActive(true);
            // Fills as many cells as there are rewards; more rewards than grid children would run
            // past the list.
            for (int i = 0; i < turntableItems.Count; i++)
            {
                TurntableItems[i].SetResultData(turntableItems[i]);
            }
            GridRoot.transform.localPosition = new Vector3(-265f, 85f, 0f);
            GridRoot.GetComponent<UIGrid>().Reposition();
        }
        SetSingleGetLabelState();
    }

    public void SetSingleGetLabelState()
    {
        // Free draws take priority, then the count of item 1083 in the bag; with neither, text
        // 5417 is used and child 1 of the button is shown. E.g. with freeTimes 0 and 3 of that
        // item, text 5415 is formatted with 3 and child 1 is hidden.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.freeTimes > 0)
        {
            lab_reBuy.text = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(5415).cn, Singleton<MiracleHero>.Instance.OnLineHeroRole.freeTimes);
            btnOne.transform.GetChild(1).gameObject.SetActive(false);
        }
        else
        {
            int itemCount = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(1083);
            if (itemCount > 0)
            {
                btnOne.transform.GetChild(1).gameObject.SetActive(false);
                lab_reBuy.text = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(5415).cn, itemCount);
            }
            else
            {
                lab_reBuy.text = InfoMgr<LanguageInfo>.Instance.GetInfo(5417).cn;
                btnOne.transform.GetChild(1).gameObject.SetActive(true);
            }
        }

       
    }

    public void CloseResultPanel(GameObject go)
    {
        // Moved off screen instead of deactivated, so the object stays active and the coroutine
        // below can start.
        transform.localPosition = new Vector3(2000f, 0, 0);
        StartCoroutine(ClosePanel());
    }

    public IEnumerator ClosePanel()
    {
        // Waits until the end of the frame before resetting; the loop again assumes ten cells.
        yield return new WaitForEndOfFrame();
        for (int i = 0; i <= 9; i++)
        {
            tweenAlphas[i].PlayReverse();
            TurntableItems[i].stop = true;
            TurntableItems[i].StopCoroutine("CreateItemRefrshParticle");
        }
    }
    
    public void GetRewardTenAgain(GameObject go)
    {
        // Uses real time, which timeScale does not affect; e.g. with the last click at 10.2 s, a
        // new one at 10.8 s is ignored. lastClickTime moves only on accepted clicks.
        if (Time.realtimeSinceStartup - lastClickTime < 1.0f)
            return;
        for (int i = 0; i < TurntableItems.Count; i++)
        {
            TurntableItems[i].StopParticularEffect();
        }
        // Alpha is set just above zero and the panel is moved off screen while the next draw runs.
        panel.alpha = 0.005f;
        panel.transform.localPosition = new Vector3(3000f, 0f, 0f);
        if (MiracleUILotto.OnTenGetAgainCallBack != null)
        {
            MiracleUILotto.OnTenGetAgainCallBack(go);
        }
        lastClickTime = Time.realtimeSinceStartup;
    }
    public void ResetRewardsItemState()
    {
        // Loops over TurntableItems.Count and indexes tweenAlphas with the same i, relying on Init
        // filling both lists equally.
        for (int i = 0; i < TurntableItems.Count; i++)
        {
            tweenAlphas[i].PlayReverse();
            TurntableItems[i].stop = true;
            TurntableItems[i].StopParticularEffect();
            TurntableItems[i].StopAllCoroutines();
        }
    }
    
    public void CloseItemDetial(GameObject go = null)
    {
        MiracleUIItemBoxInfo UIRoot_ItemInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
        // Closes only an existing, active detail panel; wired to the Shelter click.
        if (null != UIRoot_ItemInfo && MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
        {
            UIRoot_ItemInfo.Close(null);
        }
    }

    public void CreateItemParticle(Transform parent)
    {
        CreatParticle("UI_effect/Fx_UI_baoshixiangqian/Fx_UI_baoshixiangqian", parent, Vector3.zero, 1.5f);
    }
    GameObject particle = null;
    public void CreatParticle(string path, Transform parent, Vector3 localPos, float delyDestoryTime, bool needDelayDestory = true)
    {
        // Loads through LoadAssetBundle with the SkillEffect target type, unlike the reward cell,
        // which uses LoadUIAssetBundle; the prefab is cached in particle after the first load.
        if (particle == null)
        {
            MiracleResourceManager.Instance.LoadAssetBundle(path, MiracleEnumType.TargetType.SkillEffect, typeof(GameObject), (asset) =>
            {
                particle = asset as GameObject;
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
        GameObject go = UnityEngine.Object.Instantiate(particle, Vector3.zero, Quaternion.identity) as GameObject;
        go.transform.parent = parent;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = pos;
        go.name = "Particle";
        // Layer 5 is set on the root and its direct children only, and the render queue change
        // below applies to shared materials, so it affects every object using them.
        go.layer = 5;
        int i;
        for (i = 0; i < go.transform.childCount; i++)
        {
            go.transform.GetChild(i).gameObject.layer = 5;
        }
        Renderer[] ors = go.transform.GetComponentsInChildren<Renderer>();
        if (ors != null && ors.Length > 0)
        {
            for (i = 0; i < ors.Length; i++)
            {
                if (ors[i].sharedMaterial != null)
                {
                    ors[i].sharedMaterial.renderQueue = 3500;
                }
            }
        }
        if (needDestroy)
        {
            MiracleEffectDestroyTime destroytime = go.AddComponent<MiracleEffectDestroyTime>();
            if (destroytime != null)
            {
                destroytime.destroyTime = delyDestoryTime;
            }
        }
    }
}
