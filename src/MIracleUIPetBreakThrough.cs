/*
 * Drives the pet achievement breakthrough panel. It reads the online hero role's pet count, total
 * score, step and level. It looks up PetTotalInfo rows keyed by step*100+level and
 * PetTotalStepInfo rows keyed by step, then fills labels with the current bonuses and the gains of
 * the next level and the next step. A score slider toward the next level's score decides whether
 * the breakthrough button is lit and clickable, and a click sends a step-up request. Init must run
 * before anything touches the cached widgets, and Awake, ShowData and SetNextParagraphData all
 * call it.
 */
using System;
using UnityEngine;
using Proto;
using Net;

public class MIracleUIPetBreakThrough : MonoBehaviour
{
    public UILabel lab_collectPetNum;
    public UILabel lab_TotalScore;

    public UILabel lab_curScoreLevel;
    public UILabel lab_hpAdded;
    public UILabel lab_atkAdded;
    public UILabel lab_phyDefAdded;
    public UILabel lab_magDefAdded;
    public UISlider sld_score;
    /// <summary>
    /// Thumb sprite of the score slider, hidden whenever the slider sits at zero.
    /// </summary>
    public GameObject sld_thumb;
    public UILabel lab_score;

    public UILabel lab_Attr1_hpAdded;
    public UILabel lab_Attr1_atkAdded;
    public UILabel lab_Attr1_phyDefAdded;
    public UILabel lab_Attr1_magDefAdded;

    public UILabel lab_Attr2_hpAdded;
    public UILabel lab_Attr2_atkAdded;
    public UILabel lab_Attr2_phyDefAdded;
    public UILabel lab_Attr2_magDefAdded;

    /// <summary>
    /// These three avatar widgets belong to a sibling panel under the grandparent; they are hidden
    /// while this panel is enabled and shown again when it is disabled.
    /// </summary>
    public GameObject qualifition;
    public GameObject petName;
    public GameObject changeGname;

    public GameObject m_btnBreakthrough;
    public UILabel m_breakLabel;
    public UISprite m_btnBreakSprite;
    private Transform mytrans;
    /// <summary>
    /// Set on the first Init call so later calls return at once.
    /// </summary>
    private bool isInit = false;

    private MiracleUIPet uipet;

    /// <summary>
    /// Static hook bound to whichever panel ran Init last, so outside code can trigger that panel's
    /// success effect.
    /// </summary>
    public static System.Action OnBreakThroughSuccess;

    public void Init()
    {
        // The guard lets Awake, ShowData and SetNextParagraphData all call Init without finding
        // children again or binding the button a second time.
        if (isInit)
            return;
        isInit = true;
        mytrans = this.transform;
        lab_collectPetNum = mytrans.FindChild("achAttr/attr1/Label_AttributeNum").GetComponent<UILabel>();
        lab_TotalScore = mytrans.FindChild("achAttr/attr2/Label_AttributeNum").GetComponent<UILabel>();
        lab_curScoreLevel = mytrans.FindChild("ScoreAttr1/attr1/Label_AttributeNum").GetComponent<UILabel>();
        lab_hpAdded = mytrans.FindChild("ScoreAttr1/attr2/Label_AttributeNum").GetComponent<UILabel>();
        lab_atkAdded = mytrans.FindChild("ScoreAttr1/attr3/Label_AttributeNum").GetComponent<UILabel>();
        lab_phyDefAdded = mytrans.FindChild("ScoreAttr1/attr4/Label_AttributeNum").GetComponent<UILabel>();
        lab_magDefAdded = mytrans.FindChild("ScoreAttr1/attr5/Label_AttributeNum").GetComponent<UILabel>();
        sld_score = mytrans.FindChild("ScoreProcess/ProcessFrame/ProcessLine").GetComponent<UISlider>();
        sld_thumb = mytrans.FindChild("ScoreProcess/ProcessFrame/ProcessLine/Sprite").gameObject;
        lab_score = mytrans.FindChild("ScoreProcess/ProcessFrame/Label_AttributeNum").GetComponent<UILabel>();

        lab_Attr1_hpAdded = mytrans.FindChild("NextAttr1/attr1/Label_AttributeNum").GetComponent<UILabel>();
        lab_Attr1_atkAdded = mytrans.FindChild("NextAttr1/attr2/Label_AttributeNum").GetComponent<UILabel>();
        lab_Attr1_phyDefAdded = mytrans.FindChild("NextAttr1/attr3/Label_AttributeNum").GetComponent<UILabel>();
        lab_Attr1_magDefAdded = mytrans.FindChild("NextAttr1/attr4/Label_AttributeNum").GetComponent<UILabel>();
        lab_Attr2_hpAdded = mytrans.FindChild("NextAttr2/attr1/Label_AttributeNum").GetComponent<UILabel>();
        lab_Attr2_atkAdded = mytrans.FindChild("NextAttr2/attr2/Label_AttributeNum").GetComponent<UILabel>();
        lab_Attr2_phyDefAdded = mytrans.FindChild("NextAttr2/attr3/Label_AttributeNum").GetComponent<UILabel>();
        lab_Attr2_magDefAdded = mytrans.FindChild("NextAttr2/attr4/Label_AttributeNum").GetComponent<UILabel>();

        m_btnBreakthrough = mytrans.FindChild("UI_Btn").gameObject;
        m_breakLabel = mytrans.FindChild("UI_Btn/Label").GetComponent<UILabel>();
        m_btnBreakSprite = mytrans.FindChild("UI_Btn").GetComponent<UISprite>();
        // The avatar widgets are looked up under the grandparent, so this panel must sit two
        // levels below the object holding InterFace_Left; a missing path gives a null Transform
        // and the .gameObject access fails.
        var parent = mytrans.parent.parent;
        qualifition = parent.FindChild("InterFace_Left/Avatar/UI_PetQualifition").gameObject;
        petName = parent.FindChild("InterFace_Left/Avatar/Label_CharactorName").gameObject;
        changeGname = parent.FindChild("InterFace_Left/Avatar/UI_ChangeNameBtn").gameObject;

        UIEventListener.Get(m_btnBreakthrough).onClick = OnBreakThroughClick;
        // Assigning the static replaces any earlier panel's callback, so only the most recently
        // initialized panel gets the success effect.
        OnBreakThroughSuccess = OnBreakThroughSuccessCallback;
    }

    public void Awake()
    {
        Init();
    }
    /// <summary>
    /// 显示信息
    /// </summary>
    public void ShowData()
    {
        Init();
        DebugUtil.Log("open petview UI");
        SetPetTotalData();
        SetPetCurrentData();
        // Level gains use totalLevel and step gains use totalStep, both cast from the role's
        // fields.
        SetNextLvlData((int)(MiracleHero.Instance.OnLineHeroRole.totalLevel));
        SetNextParagraphData((int)(MiracleHero.Instance.OnLineHeroRole.totalStep));
    }

    public void OnEnable()
    {
        // Unity runs Awake before OnEnable, so Init has already filled these fields by the first
        // enable.
        qualifition.SetActive(false);
        petName.SetActive(false);
        changeGname.SetActive(false);
    }

    public void OnDisable()
    {
        qualifition.SetActive(true);
        petName.SetActive(true);
        changeGname.SetActive(true);
    }
    /// <summary>
    /// 显示总数据面板
    /// </summary>
    public void SetPetTotalData()
    {
        DebugUtil.Log("count:" + MiracleHero.Instance.OnLineHeroRole.petList.Count);
        DebugUtil.Log("totalScore:" + MiracleHero.Instance.OnLineHeroRole.totalScore);
        DebugUtil.Log("totalLevel:" + MiracleHero.Instance.OnLineHeroRole.totalLevel);
        lab_collectPetNum.text = MiracleHero.Instance.OnLineHeroRole.petList.Count.ToString();
        lab_TotalScore.text = MiracleHero.Instance.OnLineHeroRole.totalScore.ToString();
    }
    /// <summary>
    /// 显示当前宠物成就属性
    /// </summary>
    public void SetPetCurrentData()
    {
        float atk = 0, phyDef = 0, hp = 0, magDef = 0;
        PetTotalStepInfo totalStepNext = null;
        PetTotalInfo totalNext = null;


        // The variable named level holds totalStep, not totalLevel.
        int level = (int)MiracleHero.Instance.OnLineHeroRole.totalStep;
        // Row ids pack step and level together, for example step 2 level 3 gives 203.
        int petNextID = (int)(MiracleHero.Instance.OnLineHeroRole.totalStep) * 100 + (int)(MiracleHero.Instance.OnLineHeroRole.totalLevel);


        totalNext = InfoMgr<PetTotalInfo>.Instance.GetInfo(petNextID);

        lab_curScoreLevel.text = string.Format(MiracleLanguageManager.Instance.GetText(6787), MiracleHero.Instance.OnLineHeroRole.totalStep, MiracleHero.Instance.OnLineHeroRole.totalLevel);
        // At step 0 or 1 only the level row counts; from step 2 the step row's bonus is added, for
        // example step 3 level 4 sums PetTotalStepInfo 3 and PetTotalInfo 304.
        if (level <= 1)
        {
            if (totalNext != null)
            {
                hp = totalNext.hp;
                atk = totalNext.atk;
                phyDef = totalNext.phyDef;
                magDef = totalNext.magDef;
            }
        }
        else
        {
            totalStepNext = InfoMgr<PetTotalStepInfo>.Instance.GetInfo(level);
            hp = totalStepNext.hp + totalNext.hp;
            atk = totalStepNext.atk + totalNext.atk;
            phyDef = totalStepNext.phyDef + totalNext.phyDef;
            magDef = totalStepNext.magDef + totalNext.magDef;
        }

        // Bonuses are floored for display, so 12.9 shows as 12.
        lab_hpAdded.text = Mathf.FloorToInt(hp).ToString();
        lab_atkAdded.text = Mathf.FloorToInt(atk).ToString();
        lab_phyDefAdded.text = Mathf.FloorToInt(phyDef).ToString();
        lab_magDefAdded.text = Mathf.FloorToInt(magDef).ToString();




    }
    /// <summary>
    /// 显示当前段下一个等级所属属性信息
    /// </summary>
    /// <param name="Level"></param>
    public void SetNextLvlData(int Level)
    {
        DebugUtil.Log("SetNextLvlData:" + Level);

        PetTotalInfo currentLevelInfo = null;
        PetTotalInfo nextLevelInfo = null;
        //当处于经验等级满级10时
        if (Level == 10)
        {
            var currentId = (int)(MiracleHero.Instance.OnLineHeroRole.totalStep) * 100 + Level;
            int currrentparaghra = (int)(MiracleHero.Instance.OnLineHeroRole.totalStep) + 1;
            int currentlvl = 1;
            var nextId = currrentparaghra * 100 + currentlvl;
            DebugUtil.Log(string.Format("<color=red>当前级：{0} 下一级{1}</color>", currentId, nextId));
            currentLevelInfo = InfoMgr<PetTotalInfo>.Instance.GetInfo(currentId);
            nextLevelInfo = InfoMgr<PetTotalInfo>.Instance.GetInfo(nextId);

            // If either row is missing, every next-level gain shows 0.
            if (currentLevelInfo != null && nextLevelInfo != null)
            {
                lab_Attr1_hpAdded.text = (nextLevelInfo.hp - currentLevelInfo.hp).ToString();
                lab_Attr1_atkAdded.text = (nextLevelInfo.atk - currentLevelInfo.atk).ToString();
                lab_Attr1_phyDefAdded.text = (nextLevelInfo.phyDef - currentLevelInfo.phyDef).ToString();
                lab_Attr1_magDefAdded.text = (nextLevelInfo.magDef - currentLevelInfo.magDef).ToString();
            }
            else
            {
                lab_Attr1_hpAdded.text = 0.ToString();
                lab_Attr1_atkAdded.text = 0.ToString();
                lab_Attr1_phyDefAdded.text = 0.ToString();
                lab_Attr1_magDefAdded.text = 0.ToString();
            }
        }
        else
        {
            DebugUtil.Log("MiracleHero.Instance.OnLineHeroRole.totalStep:" + MiracleHero.Instance.OnLineHeroRole.totalStep);
            // Below level 10 the next row is simply the following id, for example 203 compared
            // with 204.
            var currentId = (int)(MiracleHero.Instance.OnLineHeroRole.totalStep) * 100 + Level;
            currentLevelInfo = InfoMgr<PetTotalInfo>.Instance.GetInfo(currentId);
            nextLevelInfo = InfoMgr<PetTotalInfo>.Instance.GetInfo(currentId + 1);
            DebugUtil.Log("当前级：" + currentId + " 下一级:" + (currentId + 1));
            if (currentLevelInfo != null && nextLevelInfo != null)
            {
                lab_Attr1_hpAdded.text = (nextLevelInfo.hp - currentLevelInfo.hp).ToString();
                lab_Attr1_atkAdded.text = (nextLevelInfo.atk - currentLevelInfo.atk).ToString();
                lab_Attr1_phyDefAdded.text = (nextLevelInfo.phyDef - currentLevelInfo.phyDef).ToString();
                lab_Attr1_magDefAdded.text = (nextLevelInfo.magDef - currentLevelInfo.magDef).ToString();
            }
            else
            {
                lab_Attr1_hpAdded.text = 0.ToString();
                lab_Attr1_atkAdded.text = 0.ToString();
                lab_Attr1_phyDefAdded.text = 0.ToString();
                lab_Attr1_magDefAdded.text = 0.ToString();
                DebugUtil.Log("PetTotalInfo is null");
            }
        }

        //当得分上限不为空
        if (currentLevelInfo != null && nextLevelInfo != null)
        {
            // A negative total score is shown and measured as 0.
            float FZ = MiracleHero.Instance.OnLineHeroRole.totalScore < 0 ? 0 : MiracleHero.Instance.OnLineHeroRole.totalScore;

            // The target is the next level row's score, so a score of 150 against 200 gives 0.75.
            var FM = nextLevelInfo.score;

            var percent = FZ / FM;

            sld_score.value = percent;

            lab_score.text = FZ.ToString() + "/" + FM;
            // An empty slider hides the thumb and grays and disables the button.
            if (sld_score.value == 0)
            {
                sld_thumb.SetActive(false);
                m_btnBreakSprite.atlas = ToolHelper.Instance.ReplaceAtlasGray(m_btnBreakSprite.atlas);
                m_btnBreakthrough.GetComponent<BoxCollider>().enabled = false;
            }
            else
            {
                sld_thumb.SetActive(true);
                // Only a slider reading exactly 1 enables the button; 150/200 stays gray, 200/200
                // lights up. Swapping the atlas changes the look, and toggling the BoxCollider is
                // what actually blocks or allows clicks.
                if (sld_score.value == 1)
                {
                    m_btnBreakSprite.atlas = ToolHelper.Instance.ReplaceAtlasNormal(m_btnBreakSprite.atlas);
                    m_btnBreakthrough.GetComponent<BoxCollider>().enabled = true;
                }
                else
                {
                    m_btnBreakSprite.atlas = ToolHelper.Instance.ReplaceAtlasGray(m_btnBreakSprite.atlas);
                    m_btnBreakthrough.GetComponent<BoxCollider>().enabled = false;
                }
            }

            DebugUtil.Log("FZ:" + FZ + "FM:" + nextLevelInfo.levelScore + "percent:" + percent);
        }
        else
        {
            // Without both rows there is no target, so the panel shows 0/0 and keeps the button
            // disabled.
            sld_score.value = 0;
            sld_thumb.SetActive(false);
            lab_score.text = "0/0";
            m_btnBreakSprite.atlas = ToolHelper.Instance.ReplaceAtlasGray(m_btnBreakSprite.atlas);
            m_btnBreakthrough.GetComponent<BoxCollider>().enabled = false;
        }
    }
    /// <summary>
    /// 显示段下一截的具体属性
    /// </summary>
    /// <param name="paragraph"></param>
    public void SetNextParagraphData(int paragraph)
    {
        Init();
        DebugUtil.Log(string.Format("<color=yellow>当前段：{0} </color>", paragraph.ToString()));
        // Step rows are keyed by the step number itself, with no level part.
        var tCurrent = InfoMgr<PetTotalStepInfo>.Instance.GetInfo(paragraph);
        var tNext = InfoMgr<PetTotalStepInfo>.Instance.GetInfo(paragraph + 1);
        if (tCurrent != null)
        {
            if (tNext != null)
            {
                lab_Attr2_hpAdded.text = (tNext.hp - tCurrent.hp).ToString();
                lab_Attr2_atkAdded.text = (tNext.atk - tCurrent.atk).ToString();
                lab_Attr2_phyDefAdded.text = (tNext.phyDef - tCurrent.phyDef).ToString();
                lab_Attr2_magDefAdded.text = (tNext.magDef - tCurrent.magDef).ToString();
            }
            else
            {
                // A current step with no following row shows blank labels, since there is no
                // higher step to list.
                lab_Attr2_hpAdded.text = "";
                lab_Attr2_atkAdded.text = "";
                lab_Attr2_phyDefAdded.text = "";
                lab_Attr2_magDefAdded.text = "";
                DebugUtil.Log("<color=red>宠物已突破到顶阶,表格暂无下阶数据</color>");
            }
        }
        else
        {
            // When the current step has no row (for example before the first breakthrough), the
            // next row's full values are shown instead of a difference.
            if (tNext != null)
            {
                lab_Attr2_hpAdded.text = tNext.hp.ToString();
                lab_Attr2_atkAdded.text = tNext.atk.ToString();
                lab_Attr2_phyDefAdded.text = tNext.phyDef.ToString();
                lab_Attr2_magDefAdded.text = tNext.magDef.ToString();
            }
            else
            {
                lab_Attr2_hpAdded.text = 0.ToString();
                lab_Attr2_atkAdded.text = 0.ToString();
                lab_Attr2_phyDefAdded.text = 0.ToString();
                lab_Attr2_magDefAdded.text = 0.ToString();
            }
            DebugUtil.Log("<color=red>当前段无数据，直接显示下一段的属性</color>");
        }
    }

    /// <summary>
    /// 突破
    /// </summary>
    /// <param name="go"></param>
    public void OnBreakThroughClick(GameObject go)
    {
        // The slider is checked again so that a click below full sends nothing.
        if (sld_score.value == 1)
        {
            OnCmdPetTotalStepUpReq();
        }
    }

    public void OnCmdPetTotalStepUpReq()
    {
        var proto = new CmdPetTotalStepUpReq();
        // No fields are set on the request; the command id alone tells the server to raise the
        // step.
        var data = BaseMessage.Instance.GetData(proto, (ushort)CmdPet.CmdPet_TotalStepUpReq);
        NetClient.Instance.SendData(data);
    }

    public void OnBreakThroughSuccessCallback()
    {
        // The effect is skipped while the panel is hidden.
        if (this.gameObject.activeInHierarchy)
        {
            CreatParticle("UI_effect/Fx_zuoqishengji/Fx_UI_tuposuccess", this.gameObject.transform, new Vector3(231, -45, 0), 1.2f);
        }
    }

    public void CreatParticle(string path, Transform parent, Vector3 localPos, float delyDestoryTime, bool needDelayDestory = true, GameObject refObj = null, int type = 1)
    {
        // Loading is asynchronous, so everything below runs in the callback after this method has
        // returned; if the asset is not a GameObject, nothing is spawned.
        MiracleResourceManager.Instance.LoadAssetBundle(path, MiracleEnumType.TargetType.FX, typeof(GameObject), (asset) =>
        {
            GameObject reset = asset as GameObject;
            if (reset != null)
            {

                GameObject o = Instantiate(reset, Vector3.zero, Quaternion.identity) as GameObject;
                // Setting transform.parent keeps the world transform, so scale and local position
                // are reset right after it.
                o.transform.parent = parent;
                o.transform.localScale = Vector3.one;
                o.transform.localPosition = localPos;
                o.layer = 5;
                // Layer 5 goes only to the root and its direct children; deeper descendants keep
                // their own layer.
                for (int i = 0; i < o.transform.childCount; i++)
                {
                    o.transform.GetChild(i).gameObject.layer = 5;
                }

                Renderer[] rs = o.transform.GetComponentsInChildren<Renderer>();
                if (rs != null && rs.Length > 0)
                {
                    for (int i = 0; i < rs.Length; i++)
                    {
                        if (rs[i].sharedMaterial != null)
                        {
                            // This changes the shared material, so every renderer using that
                            // material draws at queue 4000, after lower queues.
                            rs[i].sharedMaterial.renderQueue = 4000;
                        }
                    }
                }

                // The lifetime passed in, 1.2 seconds for the success effect, becomes destroyTime
                // on the MiracleEffectDestroyTime component when one is returned.
                var dtrotime = ToolHelper.Instance.GetComponentNeed<MiracleEffectDestroyTime>(o);
                if (dtrotime != null)
                {
                    dtrotime.destroyTime = delyDestoryTime;
                }
            }
        });
    }

    /// <summary>
    /// Unity does not call this lowercase method on its own; it clears the static hook for every
    /// panel.
    /// </summary>
    public void onDestroy()
    {
        OnBreakThroughSuccess = null;
    }

    private void OnDestroy()
    {
        // Delegate equality compares target and method, so the hook is cleared only if it still
        // points at this panel's callback, which keeps a newer panel's binding alive.
        if (OnBreakThroughSuccess == OnBreakThroughSuccessCallback)
            onDestroy();
    }
}
