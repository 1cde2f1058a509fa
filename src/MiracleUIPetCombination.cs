/*
 * Runs a pet-combination screen. It builds an upper list of pet items and a lower list of tick
 * boxes from the hero's pet list. The player ticks pets into one battle slot and into the unlocked
 * assist slots, and the screen shows the battle pet's element, damage rate and skills plus the
 * summed stat bonus of every chosen pet. Edits live in three collections and in the names of the
 * slot transforms, which hold a pet info id or "0", and each edit rebuilds the ordered id list
 * from those names. Prefabs load asynchronously, so a coroutine waits until both lists exist
 * before replaying the stored group. Closing or switching pages sends a set-group request only
 * when the edited order differs from the stored one, and the server reply rewrites the stored
 * group and replays it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Proto;
using UnityEngine;

// 宠物组合和协战技能设置界面
public class MiracleUIPetCombination : MonoBehaviour
{
    #region public param

    /// <summary>
    /// Visibility is driven by the panel alpha, not by deactivating the object: OpenPanel sets it
    /// to 1 and OnCloseClick sets it to 0, so the component keeps running while hidden.
    /// </summary>
    public UIPanel thisPanel;

    /// <summary>
    /// Cached in Init and used as the root of every child lookup there.
    /// </summary>
    private Transform myTrans;

    public Transform BG;                            //背景框
    public Transform btn_close;                     //关闭按钮
    public Transform petList;                       //上
    public Transform UI_TipsArrowUP;                //上箭头
    public Transform UI_TipsArrowDown;              //下箭头
    public Transform ScrollView;                    //上滚动面板
    public Transform Grid1;                         //上格子列表

    public Transform Grid2;                         //下格子列表
    public Transform PagingBtn;                     //左侧页签按钮

    public GameObject BtnChangeGroup;               //切换设置组合按钮

    /// <summary>
    /// Awake, Start and OpenPanel all call Init, so this flag keeps the page buttons, NonePets and
    /// AssistPet from being appended a second time.
    /// </summary>
    private bool isInit;
    /// <summary>
    /// Each prefab stays null until its asset-bundle callback runs, and SetActivePetdata uses that
    /// null to decide whether it still has to start a load.
    /// </summary>
    GameObject prb_petItem;
    GameObject prb_CheckItem;
    /// <summary>
    /// Index i holds the item built from petList[i]. Many loops here index petList and petItemList
    /// with the same i, so both lists must keep the same order and length.
    /// </summary>
    public List<MiracleUIPetItem> petItemList = new List<MiracleUIPetItem>();
    /// <summary>
    /// Holds the three group page toggles, so the GroupIndex setter only accepts values 0 to 2 and
    /// any other value throws.
    /// </summary>
    public List<UIToggle> pageBtn = new List<UIToggle>();
    /// <summary>
    /// Check items in Grid2, each named by a pet info id. Child 0 of each is the check mark, and
    /// its active state is the only record of whether that pet is ticked.
    /// </summary>
    public List<Transform> toggles = new List<Transform>();

    public Transform m_BattleFrame;                                                   //技能栏
    public UISprite petAttr;                                                          //属性

    public UILabel lab_harm;

    /// <summary>
    /// Four skill cells of the battle pet. Each cell's name carries its skill id, or "0" when
    /// empty, and OnCombinationPanelSkillClick parses that name.
    /// </summary>
    public List<Transform> battleSkillGrid = new List<Transform>();                   //技能栏格子
    public Transform m_Assist;                                                        //宠物栏
    /// <summary>
    /// Index i of NonePets and AssistPet stands for assist slot i + 1 (objects Assist01 to
    /// Assist04). NonePets shows the locked state and AssistPet the usable slot.
    /// </summary>
    public List<Transform>  NonePets = new List<Transform>();                         //格子
    /// <summary>
    /// Each AssistPet name holds the assigned pet's info id or "0". OnToggleSelect and OnCloseClick
    /// read these names back to build the group order.
    /// </summary>
    public List<Transform> AssistPet = new List<Transform>();                         //协战宠物

    public UILabel numLife;                                                           //属性显示
    public UILabel numAtk;
    public UILabel numPhyDef;
    public UILabel numMagDef;

    /// <summary>
    /// Start subscribes SetGroupResCallBack and OnDestroy removes it. The field is static, so the
    /// handler is shared by every instance of this screen.
    /// </summary>
    public static Action OnPetGroupCallBack;

    private int groupIndex = 0;
    /// <summary>
    /// The setter does more than store the value: it also ticks the matching page toggle and logs.
    /// Some methods read the private groupIndex field directly, which skips these side effects.
    /// </summary>
    public int GroupIndex                                                             //设定的组合索引
    {
        get
        {
            return groupIndex;
        }
        set
        {
            groupIndex = value;
            pageBtn[groupIndex].value = true;
            DebugUtil.Log("currentGroupIndex:" + GroupIndex.ToString());
            lastSelectPageIndex = groupIndex;

        }
    }
    /// <summary>
    /// Ordered, de-duplicated info ids of the group being edited: the battle pet first, then the
    /// filled assist slots in slot order. SendSetNewGroupReq sends exactly this list object.
    /// </summary>
    private List<uint> petsInfoId = new List<uint>();
    /// <summary>
    /// The pet item last highlighted by OnPetSelect. It is cleared whenever a group is reloaded, so
    /// the next selection highlights without trying to un-highlight an old item.
    /// </summary>
    private GameObject lastSelectObj = null;
    /// <summary>
    /// Info id of the pet last passed through OnPetSelect. OnToggleSelect and AddToAssistGrid act
    /// on this value after calling OnPetSelect, so that call has to come first.
    /// </summary>
    private static int curSelectPetInfoid;
    private static int lastSelectPageIndex = -1;
    /// <summary>
    /// Bundles a page index with the two slot dictionaries. The constructor stores the dictionary
    /// references it is given, so later changes to the caller's dictionaries show through.
    /// </summary>
    public class PetGroupData
    {
        public int pageIndex;
        public Dictionary<int, int> m_BattlePetGridDic = new Dictionary<int, int>();
        public Dictionary<int, int> m_AssistGridUseDic = new Dictionary<int, int>();

        public PetGroupData(int page, Dictionary<int, int> BattlePetGridDic, Dictionary<int, int> AssistGridUseDic)
        {
            pageIndex = page;
            m_BattlePetGridDic = BattlePetGridDic;
            m_AssistGridUseDic = AssistGridUseDic;
        }
    }


    /// <summary>
    /// Number of unlocked assist slots, 0 to 4, set by UnLockAssistPetgrid. It bounds the loops
    /// over AssistPet and the zero padding in SetGroupPetReq.
    /// </summary>
    private int AssistGridNum = 0;                                                                                                     // 协助格子数

    //当前选中组合设定
    public Dictionary<int, int> BattlePetGridDic = new Dictionary<int, int>();
    /// <summary>
    /// AssistGridUseDic maps an assist slot number (1 to 4) to a pet info id. BattlePetGridDic,
    /// above it, maps a petItemList index to the battle pet's info id and holds at most one entry,
    /// since a second pet is only added once the first is removed.
    /// </summary>
    public Dictionary<int, int> AssistGridUseDic = new Dictionary<int, int>();


    /// <summary>
    /// Ordered list of info ids in the sequence the pets were chosen. The end of OnToggleSelect
    /// replaces it with the order read from the slot names.
    /// </summary>
    private List<int> PetGroupDic = new List<int>();
    public List<Dictionary<int, List<uint>>> PetGroupList = new List<Dictionary<int, List<uint>>>();

    /// <summary>
    /// Slot numbers AddToAssistGrid picks from. With slots 1 and 3 in use, Except leaves [2, 4] and
    /// slot 2 is filled next.
    /// </summary>
    public readonly List<int> ConstAssistIndexList = new List<int>()
        {
            1,2,3,4
        };


    /// <summary>
    /// Start adds UpdateChangeGroupBtnState. OnDestroy assigns null instead of removing that
    /// handler, which drops every subscriber of this static event.
    /// </summary>
    public static Action OnUpdateChangeGroupCallback;


    /// <summary>
    /// Controller found on the parent object in Init. Its petSkillInfo panel is the shared
    /// skill-detail view that the skill cells open.
    /// </summary>
    public MiracleUIPetControler uiPet;

    //升阶回调
    public static Action<uint> OnStepUpCallBack;

    /// <summary>
    /// Raised from outside this class. The handler recomputes the unlocked assist slots.
    /// </summary>
    public static Action OnVipLevelChange;

    /// <summary>
    /// Set once both the pet items and the tick boxes exist in equal numbers. SetSelectStatue polls
    /// it before it replays the stored group.
    /// </summary>
    private bool initOk = false;
    #endregion

    #region basic Fun

    /// <summary>
    /// Init runs here, so the child references exist before OnEnable and Start use them. The
    /// network listener added here is removed in OnDestroy.
    /// </summary>
    public void Awake()
    {
        Init(); //初始化
        Net.EventDispatcher.Instance.AddEventListener((int)MiracleProtoMessage.V_CmdPetSetGroupNewRes, OnPetSetGroupRes);
    }

    public void Init()
    {
        if (isInit) //防止重复初始化
        {
            return;
        }
        isInit = true;
        myTrans = transform;
        thisPanel = myTrans.GetComponent<UIPanel>();
        // Each lookup expects the named child to exist. A missing name yields null, and the next
        // line that uses it throws.
        BG = myTrans.FindChild("BG");
        btn_close = BG.FindChild("Btn_Closed");
        petList = myTrans.FindChild("PetList");
        UI_TipsArrowUP = petList.FindChild("UI_TipsArrowUP");
        UI_TipsArrowDown = petList.FindChild("UI_TipsArrowDown");
        ScrollView = petList.FindChild("Scroll View");
        Grid1 = ScrollView.Find("Grid");
        Grid2 = ScrollView.Find("Grid2");
        PagingBtn = myTrans.FindChild("PagingBtn");
        // The buttons BtnDark0 to BtnDark2 are renamed "0" to "2". OnPageClick still picks the
        // group from the sibling index, so the hierarchy order must match the group numbers.
        for (int i = 0; i < 3; i++)
        {
            Transform pageToggle = PagingBtn.FindChild("BtnDark" + i);
            pageToggle.transform.name = i.ToString();
            UIToggle pageBtnToggle = pageToggle.GetComponent<UIToggle>();
            pageBtn.Add(pageBtnToggle);

            UIEventListener.Get(pageToggle.gameObject).onClick = OnPageClick;
        }
        //战斗
        m_BattleFrame = myTrans.FindChild("Pet_Battle/Frame");
        petAttr = myTrans.FindChild("Pet_Battle/UI_PetNaturalAttr").GetComponent<UISprite>();

        lab_harm = myTrans.FindChild("Pet_Battle/Label/Label").GetComponent<UILabel>();

        battleSkillGrid.Clear();
        // The four cells are taken by child position 0 to 3 under the grid, so that grid needs at
        // least four children.
        for (int i = 0; i < 4; i++)
        {
            Transform skillItem = myTrans.FindChild("Pet_Battle/SkillAttr/scrollview/Grid").GetChild(i);
            battleSkillGrid.Add(skillItem);
            UIEventListener.Get(skillItem.gameObject).onClick = OnCombinationPanelSkillClick;
        }
        //助战
        m_Assist = myTrans.FindChild("Pet_Assist");
        // i runs from 1 to 4 to build Assist01 to Assist04, which places slot 1 at list index 0.
        for (int i = 1; i < 5; i++)
        {
            NonePets.Add(m_Assist.FindChild("Assist0" + i + "/NonePet"));
            AssistPet.Add(m_Assist.FindChild("Assist0" + i + "/AssistPet"));
        }
        //属性
        numLife = myTrans.FindChild("Lab/Num_Life").GetComponent<UILabel>();
        numAtk = myTrans.FindChild("Lab/Num_Atk").GetComponent<UILabel>();
        numPhyDef = myTrans.FindChild("Lab/Num_PhyDef").GetComponent<UILabel>();
        numMagDef = myTrans.FindChild("Lab/Num_MagDef").GetComponent<UILabel>();

        // The stat labels stay blank until CalculatePetAddProperty fills them from a selection.
        numLife.text = "";
        numAtk.text = "";
        numMagDef.text = "";
        numPhyDef.text = "";
        uiPet = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIPetControler>(transform.parent.gameObject);
        //组合设定按钮
        BtnChangeGroup = myTrans.FindChild("Btn").gameObject;
        UIEventListener.Get(BtnChangeGroup).onClick = OnBtnGroupChangeClick;

        UIEventListener.Get(btn_close.gameObject).onClick = OnCloseClick;
    }

    /// <summary>
    /// The clicked cell's name is the skill id. "0" marks an empty cell and hides the detail panel.
    /// A name that does not parse leaves skillId at 0, so the panel is not switched on by the first
    /// branch.
    /// </summary>
    public void OnCombinationPanelSkillClick(GameObject go)
    {
        if (go.name == "0")
        {
            uiPet.petSkillInfo.gameObject.SetActive(false);
            return;
        }



        int skillId = 0;
        int.TryParse(go.name, out skillId);
        if (skillId != 0)
        {
            // Only the combination collider of the shared detail panel stays active, and the
            // colliders the other pet views use are switched off.
            uiPet.petSkillInfo.gameObject.SetActive(true);
            uiPet.petSkillInfo.qualificationBgColider.SetActive(false);
            uiPet.petSkillInfo.propertyBgColider.SetActive(false);
            uiPet.petSkillInfo.refineBgColider.SetActive(false);
            uiPet.petSkillInfo.combinationBgColider.SetActive(true);

        }
        // Active skills are looked up first and passive skills second. For example, a cell named
        // "1203" shows the active entry 1203 if that table has it, and otherwise the passive entry
        // with the same id.
        PetSkillInfo skillInfo = InfoMgr<PetSkillInfo>.Instance.GetInfo(skillId);
        if (skillInfo != null)
        {
            uiPet.petSkillInfo.SetPetSkillInfo(skillId);
        }
        else
        {
            PetPassiveSkillInfo passiveSkillInfo = InfoMgr<PetPassiveSkillInfo>.Instance.GetInfo(skillId);
            if (passiveSkillInfo != null)
            {
                uiPet.petSkillInfo.gameObject.SetActive(true);
                uiPet.petSkillInfo.SetPetSkillInfo(skillId);
            }
        }


    }

    /// <summary>
    /// Runs on every enable, so level or VIP changes since the last showing reach the slot layout.
    /// Awake has already run Init, so NonePets and AssistPet are filled by then.
    /// </summary>
    public void OnEnable()
    {
        UnLockAssistPetgrid();

    }

    /// <summary>
    /// Init is a no-op here after Awake. Prefab loading starts first, and the coroutine later
    /// applies the stored group once both lists are built.
    /// </summary>
    public void Start()
    {
        Init();
        SetActivePetdata();

        ResetPetGroupData();
        ResetToggleState();

       

        // These subscriptions are made in Start, not OnEnable, so they stay active while the
        // object is disabled and are removed only in OnDestroy.
        OnUpdateChangeGroupCallback += UpdateChangeGroupBtnState;
        OnStepUpCallBack += UpdatePetStep;
        OnVipLevelChange += OnVipLevelChangeCallBack;
        OnPetGroupCallBack += SetGroupResCallBack;

       

        StartCoroutine(SetSelectStatue());





    }

    /// <summary>
    /// Polls initOk once per frame, since yielding a plain value makes Unity resume on the next
    /// frame. It then waits 0.2 seconds, selects the hero's active group page and replays that
    /// group's stored ids.
    /// </summary>
    public IEnumerator SetSelectStatue()
    {
        while (initOk == false)
        {
            yield return initOk;
        }
        DebugUtil.Log(string.Format("<color=yellow>ItemList initOk：{0}</color>", initOk));
        yield return new WaitForSeconds(0.2f);

        // currGroup is cast to int and passed to the GroupIndex setter, so it must be 0 to 2.
        GroupIndex = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.currGroup;
        SetPetSetect(Singleton<MiracleHero>.Instance.OnLineHeroRole.petFightGroup[(uint)GroupIndex]);
      
        UpdateChangeGroupBtnState();
    }

    /// <summary>
    /// The first OpenPanel call only sets the arrows, because Start has already built the lists and
    /// started the selection replay.
    /// </summary>
    private bool isFirst = true;

    /// <summary>
    /// The group list as it stood at the previous OpenPanel. The next call compares it with
    /// petsInfoId to decide whether to rebuild the selection.
    /// </summary>
    private List<uint> list2 = new List<uint>();

    /// <summary>
    /// Set to false by SetPetSetect before each replayed tick, so OnToggleSelect applies the
    /// stored-group rules for the battle slot. OnToggleSelect sets it back to true.
    /// </summary>
    private bool ClickSelect = true;
    public void OpenPanel()
    {
        DebugUtil.Log("open compation panel");
        Init();

        // Scroll arrows appear only with five or more pets.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count >= 5)
        {
            UI_TipsArrowUP.gameObject.SetActive(true);
            UI_TipsArrowDown.gameObject.SetActive(true);
        }
        else
        {
            UI_TipsArrowUP.gameObject.SetActive(false);
            UI_TipsArrowDown.gameObject.SetActive(false);
        }

        if (isFirst)
        {
            isFirst = false;
            return;
        }

        // The lists are rebuilt only when the hero has more pets than there are items.
        if (petItemList.Count < Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count)
        {
            SetActivePetdata();
        }

        bool changeFlag = false;
       // A count mismatch forces a full reset and replay. For example, [11, 12] against [11, 12,
       // 13] resets. With equal counts, any position that differs also resets, as with [11, 12]
       // against [12, 11].
       if (list2.Count != petsInfoId.Count)
        {
            Debug.Log("<color=red>出站组合个数变更，更新出战选中出战标记</color>");
           ResetToggleState();
            ResetPetGroupData();
            BattlePetGridDic.Clear();
            AssistGridUseDic.Clear();
            PetGroupDic.Clear();
            UpdatePetFightState();
            SetPetSetect(Singleton<MiracleHero>.Instance.OnLineHeroRole.petFightGroup[(uint)GroupIndex]);
        }
        else
        {
            for (int i = 0; i < list2.Count; i++)
            {
                if (list2[i] != petsInfoId[i])
                {
                    changeFlag = true;
                }
            }

            if (changeFlag)
            {
                Debug.Log("<color=red>组合顺序不同，新组合更新选中</color>");
                ResetToggleState();
                ResetPetGroupData();
                BattlePetGridDic.Clear();
                AssistGridUseDic.Clear();
                PetGroupDic.Clear();
                UpdatePetFightState();
                SetPetSetect(Singleton<MiracleHero>.Instance.OnLineHeroRole.petFightGroup[(uint)GroupIndex]);
            }
            else
            {
                Debug.Log("<color=green>组合顺序完全相同</color>");
            }
        }

        // Records the stored group of the page now shown, for the comparison on the next open.
        list2 = Singleton<MiracleHero>.Instance.OnLineHeroRole.petFightGroup[(uint)GroupIndex];
        thisPanel.alpha = 1;
    }

    /// <summary>
    /// Sets the markers from the hero's active group, not from the page being viewed: the battle
    /// marker on OnBattlePetId, the assist marker on the other members, and no marker on the rest.
    /// It relies on petItemList following petList index by index.
    /// </summary>
    public void UpdatePetFightState()
    {
        for (int i = 0; i < Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count; i++)
        {
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.petFightGroup[Singleton<MiracleHero>.Instance.OnLineHeroRole.currGroup].Contains(Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].infoId))
            {
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].infoId == Singleton<MiracleHero>.Instance.OnLineHeroRole.OnBattlePetId)
                {
                    petItemList[i].onBattleObj.SetActive(true);
                    petItemList[i].spr_Assist.gameObject.SetActive(false);

                }
                else
                {
                    petItemList[i].onBattleObj.SetActive(false);
                    petItemList[i].spr_Assist.gameObject.SetActive(true);
                }
            }
            else
            {
                petItemList[i].onBattleObj.SetActive(false);
                petItemList[i].spr_Assist.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Each prefab is fetched only when it is still null, and its callback builds the matching
    /// list. Each builder sets initOk when both counts agree, so whichever finishes second
    /// completes the check. With 6 pets, items built first give 6 against 0, and the tick boxes
    /// then give 6 against 6.
    /// </summary>
    public void SetActivePetdata()
    {
        if (prb_petItem == null)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("UI_PetItem", MiracleEnumType.TargetType.PREFAB, typeof(GameObject), (asset) =>
            {
                prb_petItem = asset as GameObject;
                ShowPetItemList();
            });
        }
        else
        {
            ShowPetItemList();
        }


        if (prb_CheckItem == null)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("UI_CheckItem", MiracleEnumType.TargetType.PREFAB, typeof(GameObject), (asset) =>
            {
                prb_CheckItem = asset as GameObject;
                ShowToggelList();
            });
        }
        else
        {
            ShowToggelList();
        }
    }

    /// <summary>
    /// Rebuilds Grid2 with one check item per pet, named by info id so SetPetSetect can find it by
    /// id. With zero pets both lists are empty, 0 equals 0, and initOk is set.
    /// </summary>
    public void ShowToggelList()
    {
        Singleton<ToolHelper>.Instance.DestroyTransChilds(Grid2);
        toggles.Clear();
        for (int j = 0; j < Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count; j++)
        {
            GameObject item = NGUITools.AddChild(Grid2.gameObject, prb_CheckItem);
            if (item != null)
            {
                item.transform.name = Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[j].infoId.ToString();
                UIEventListener.Get(item).onClick = OnToggleSelect;
                toggles.Add(item.transform);
            }
        }
        Grid2.GetComponent<UIGrid>().Reposition();
        if (petItemList.Count == toggles.Count)
        {
            initOk = true;
        }
    }

    /// <summary>
    /// Rebuilds Grid1 with one item per pet, in petList order. The name and petInfoid both carry
    /// the info id, and OnPetSelect parses the name.
    /// </summary>
    public void ShowPetItemList()
    {
        Singleton<ToolHelper>.Instance.DestroyTransChilds(Grid1);
        petItemList.Clear();
        for (int i = 0; i < Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count; i++)
        {

            GameObject item = NGUITools.AddChild(Grid1.gameObject, prb_petItem);
            if (item != null)
            {
                MiracleUIPetItem script = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIPetItem>(item);
                script.InitCompnent();

                script.petInfoid = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].infoId;
                item.transform.name = Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].infoId.ToString();
                script.SetPetListItem(Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i]);
                script.Tips.SetActive(false);

                // The item's toggle is disabled and its UIToggle is destroyed, so only
                // SetSelectStatue controls the highlight and clicks go only to OnPetSelect.
                script.petItemToggle.enabled = false;
                Destroy(item.GetComponent<UIToggle>());
                petItemList.Add(script);
                // Markers come from the hero's active group: battle on OnBattlePetId, assist on
                // other members, none otherwise.
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.petFightGroup[Singleton<MiracleHero>.Instance.OnLineHeroRole.currGroup].Contains(Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].infoId))
                {
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].infoId == Singleton<MiracleHero>.Instance.OnLineHeroRole.OnBattlePetId)
                    {
                        petItemList[i].onBattleObj.SetActive(true);
                        petItemList[i].spr_Assist.gameObject.SetActive(false);

                    }
                    else
                    {
                        uint assistPetId = Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].infoId;
                        DebugUtil.Log(assistPetId.ToString() + "是协战宠物");
                        petItemList[i].onBattleObj.SetActive(false);
                        petItemList[i].spr_Assist.gameObject.SetActive(true);
                    }
                }
                else
                {
                    petItemList[i].onBattleObj.SetActive(false);
                    petItemList[i].spr_Assist.gameObject.SetActive(false);
                }
                if (script != null)
                {
                    UIEventListener.Get(item).onClick = OnPetSelect;
                }

            }

            // Step 0 clears the stars and steps 1 to 5 pick the matching star sprite. Any other
            // step value leaves the sprite as it was.
            switch (Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].step)
            {
                case (int)EnumPetStep.Step0:
                    petItemList[i].SpriteStars.spriteName = "";
                    break;
                case (int)EnumPetStep.Step1:
                    petItemList[i].SpriteStars.spriteName = "Mounts_Star01";
                    break;
                case (int)EnumPetStep.Step2:
                    petItemList[i].SpriteStars.spriteName = "Mounts_Star02";
                    break;
                case (int)EnumPetStep.Step3:
                    petItemList[i].SpriteStars.spriteName = "Mounts_Star03";
                    break;
                case (int)EnumPetStep.Step4:
                    petItemList[i].SpriteStars.spriteName = "Mounts_Star04";
                    break;
                case (int)EnumPetStep.Step5:
                    petItemList[i].SpriteStars.spriteName = "Mounts_Star05";
                    break;
            }

        }
        if (petItemList.Count == toggles.Count)
        {
            initOk = true;
        }
        Grid1.GetComponent<UIGrid>().Reposition();

        // 设置宠物选中标记，显示主宠数据
        SetPetSelectState();
    }

    /// <summary>
    /// Clears all highlights, then highlights the battle pet's item. If no item matches
    /// OnBattlePetId, battleObj stays 0 and the first item is highlighted, so a hero with no battle
    /// pet still gets a selection.
    /// </summary>
    public void SetPetSelectState()
    {
        DebugUtil.Log("重置选中");
        for (int i = 0; i < petItemList.Count; i++)
        {
            petItemList[i].SetSelectStatue(false);
        }

        int battleObj = 0;
        for (int i = 0; i < petItemList.Count; i++)
        {
            if ((ulong)Singleton<MiracleHero>.Instance.OnLineHeroRole.OnBattlePetId == (ulong)petItemList[i].petInfoid)
            {
                battleObj = petItemList[i].petInfoid;
                OnPetSelect(petItemList[i].gameObject);
                break;
            }
        }

        if (petItemList.Count > 0)
        {
            if (battleObj == 0)
            {
                OnPetSelect(petItemList[0].gameObject);
                curSelectPetInfoid = petItemList[0].petInfoid;
            }
        }
    }

    /// <summary>
    /// Works out how many assist slots are open from the PetSetGridInfo rows, checking level and
    /// VIP separately and keeping the larger result. The walk treats the rows, in the order the
    /// dictionary yields them, as ascending thresholds.
    /// </summary>
    public void UnLockAssistPetgrid()
    {
        Dictionary<int, PetSetGridInfo> infoDic = InfoMgr<PetSetGridInfo>.Instance.InfoDic;

        int lv = 0;
        int vip = 0;
        List<PetSetGridInfo> gridRows = infoDic.Values.ToList();
        for (int i = 0; i < gridRows.Count; i++)
        {

            // The walk stops at the first row whose level is above the hero's and takes the
            // previous row's gridIndex. For example, with rows at levels 10, 20, 30 and 40 and
            // gridIndex 1 to 4, a level-25 hero stops at the third row and gets the second row's
            // index, 2. A hero past every row gets the last row's index, and an empty table gives
            // 0.
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.level < gridRows[i].level)
            {

                lv = i > 0 ? gridRows[i - 1].gridIndex : 0;
                break;
            }
            else
            {
                lv = gridRows[gridRows.Count - 1].gridIndex;
            }

        }
        for (int i = 0; i < gridRows.Count; i++)
        {
            // VIP 0 leaves vip at 0, so only the level result counts. Otherwise the same threshold
            // walk runs on the vip column.
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.vip == 0)
            {
                break;
            }
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.vip < gridRows[i].vip)
            {

                vip = i > 0 ? gridRows[i - 1].gridIndex : 0;
                break;
            }
            else
            {
                vip = gridRows[gridRows.Count - 1].gridIndex;
            }


        }
        // Both results are capped at 4, matching the four slot objects, and the larger one wins.
        lv = Math.Min(lv, 4);
        vip = Math.Min(vip, 4);
        AssistGridNum = Math.Max(lv, vip);

        // Unlocked slots are shown and their names reset to "0". Every later read of the slot
        // names therefore treats these slots as empty until a pet is placed again.
        for (int i = 0; i < AssistGridNum; i++)
        {
            NonePets[i].gameObject.SetActive(false);
            AssistPet[i].gameObject.SetActive(true);
            AssistPet[i].name = "0";
        }
        PetSetGridInfo info = null;
        // Locked slots get their unlock text from row i + 1, with that row's level and vip values
        // in the format string.
        for (int i = AssistGridNum; i < 4; i++)
        {
            info = InfoMgr<PetSetGridInfo>.Instance.GetInfo(i + 1);
            if (info != null)
            {
                NonePets[i].FindChild("Label").GetComponent<UILabel>().text = string.Format(Singleton<MiracleLanguageManager>.Instance.GetText((int)EnumOperateCode.Petassisthelp), info.level, info.vip);
            }

        }
        
    }

    //设置出战显示基本信息
    private PetData BattlePetData()
    {
        // An OnBattlePetId of 0 means no battle pet, and the method returns null then or when the
        // id is not in the pet list.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.OnBattlePetId != 0)
        {
            for (int i = 0; i < Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count; i++)
            {
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.OnBattlePetId == Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].infoId)
                {
                    return Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Maps the element type to its sprite, where NONE clears it. An unlisted value leaves the
    /// previous sprite in place.
    /// </summary>
    public void ShowPetElement(int type)
    {
        switch (type)
        {
            case (int)PetSystemHelper.PetElement.NONE:
                petAttr.spriteName = "";
                break;
            case (int)PetSystemHelper.PetElement.EARTH:
                petAttr.spriteName = "Element_Land";
                break;
            case (int)PetSystemHelper.PetElement.WATER:
                petAttr.spriteName = "Element_Water";
                break;
            case (int)PetSystemHelper.PetElement.FIRE:
                petAttr.spriteName = "Element_Fire";
                break;
            case (int)PetSystemHelper.PetElement.WIND:
                petAttr.spriteName = "Element_Wind";
                break;
            case (int)PetSystemHelper.PetElement.THUNDER:
                petAttr.spriteName = "Element_Thunder";
                break;
            case (int)PetSystemHelper.PetElement.DARK:
                petAttr.spriteName = "Element_Dark";
                break;
        }
    }

    /// <summary>
    /// Estimates a damage rate from the pet's first listed skill and its main attribute. Rates are
    /// in ten-thousandths and the cooldown is in milliseconds. For example, level 10, growth 5,
    /// attribute 200, rate 5000 and cooldown 2000 give (50 + 100) / 2.0 = 75. The result is rounded
    /// up.
    /// </summary>
    public string GetPetDps(PetData petData)
    {
        PetInfo info = InfoMgr<PetInfo>.Instance.GetInfo((int)petData.infoId);

        PetSkillInfo skillInfo = InfoMgr<PetSkillInfo>.Instance.GetInfo(info.skill[0]);
        int attr = 0;
        // The main attribute type picks which of the four stats feeds the formula. Any other type
        // contributes 0.
        switch (info.mainAttrType)
        {
            case (int)FightAttrType.STRE:
                attr = (int)petData.stre;
                break;
            case (int)FightAttrType.DEXT:
                attr = (int)petData.dext;
                break;
            case (int)FightAttrType.CONS:
                attr = (int)petData.cons;
                break;
            case (int)FightAttrType.INTE:
                attr = (int)petData.inte;
                break;
            default:
                attr = 0;
                break;
        }
        int dps = Mathf.CeilToInt((petData.level * skillInfo.attackGrowth + attr * skillInfo.propertyRate * 0.0001f) / (skillInfo.coldTime * 0.001f));

        return dps.ToString();
    }

    //协战技能
    public void BattelePetSkillSet(PetData petData = null)
    {
        // A null pet blanks the icon and label of all four cells. Their active state and names are
        // left as they were.
        if (petData == null)
        {
            for (int i = 0; i < battleSkillGrid.Count; i++)
            {
                Transform grid = battleSkillGrid[i];
                UISprite sprite = grid.FindChild("Sprite").GetComponent<UISprite>();
                sprite.spriteName = "";
                battleSkillGrid[i].FindChild("UI_NameBG/Label").GetComponent<UILabel>().text = "";
            }
            return;
        }
        PetInfo petinfo = InfoMgr<PetInfo>.Instance.GetInfo((int)petData.infoId);
        Dictionary<int, PetSkillInfo> dicskillinfo = InfoMgr<PetSkillInfo>.Instance.InfoDic;
        Dictionary<int, PetPassiveSkillInfo> dicskill = InfoMgr<PetPassiveSkillInfo>.Instance.InfoDic;

        // Zero ids are filtered out first, so real skills fill the cells from the left and cells
        // past the skill count are hidden.
        List<uint> skillid = petData.currPotential.skills.Where(s => s != 0).ToList();
        for (int i = 0; i < battleSkillGrid.Count; i++)
        {
            battleSkillGrid[i].gameObject.SetActive(false);
            DebugUtil.Log(battleSkillGrid[i].name + " HIDE");
            if (i < skillid.Count)
            {
                if (skillid[i] == 0)
                {
                    DebugUtil.Log("空的技能格子");
                    battleSkillGrid[i].gameObject.SetActive(false);
                }
                else
                {
                    battleSkillGrid[i].gameObject.SetActive(true);
                    DebugUtil.Log("出战技能id:" + skillid[i]);
                    PetSkillInfo info = InfoMgr<PetSkillInfo>.Instance.GetInfo((int)skillid[i]);
                    Transform grid = battleSkillGrid[i];
                    UISprite petFightSkill = grid.FindChild("Sprite").GetComponent<UISprite>();
                    // An id missing from the active table is tried as a passive skill. If it is in
                    // neither table, the cell is named "0" and hidden, so clicking it shows
                    // nothing.
                    if (info == null)
                    {
                        PetPassiveSkillInfo passiveInfo = InfoMgr<PetPassiveSkillInfo>.Instance.GetInfo((int)skillid[i]);
                        if (passiveInfo != null)
                        {
                            grid.name = passiveInfo.id.ToString();
                            petFightSkill.spriteName = passiveInfo.skillIcon;
                            battleSkillGrid[i].FindChild("UI_NameBG/Label").GetComponent<UILabel>().text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(5453).cn;
                            petFightSkill.MakePixelPerfect();
                            petFightSkill.MarkAsChanged();
                        }
                        else
                        {
                            battleSkillGrid[i].FindChild("UI_NameBG/Label").GetComponent<UILabel>().text = "";
                            grid.name = "0";
                            petFightSkill.spriteName = "";
                            battleSkillGrid[i].gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        // The cell name gets the skill id, which is what
                        // OnCombinationPanelSkillClick reads.
                        grid.name = info.id.ToString();
                        petFightSkill.spriteName = info.skillIcon;
                        petFightSkill.MakePixelPerfect();
                        petFightSkill.MarkAsChanged();
                        battleSkillGrid[0].FindChild("UI_NameBG/Label").GetComponent<UILabel>().text = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(5452).cn;
                    }
                }
            }
            else
            {
                battleSkillGrid[i].gameObject.SetActive(false);
            }

        }
    }
    #endregion

    #region Group
    /// <summary>
    /// Asks the server to make the viewed group active. The button state is refreshed straight
    /// away, before any reply arrives.
    /// </summary>
    public void OnBtnGroupChangeClick(GameObject go)
    {
        ChangePetGroupReq((uint)GroupIndex);
        UpdateChangeGroupBtnState();
    }

    /// <summary>
    /// The switch button appears only while the viewed page differs from the hero's active group.
    /// The markers are refreshed in the same pass.
    /// </summary>
    public void UpdateChangeGroupBtnState()
    {
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.currGroup == GroupIndex)
        {
            BtnChangeGroup.SetActive(false);
        }
        else
        {
            BtnChangeGroup.SetActive(true);
        }
        // 更新
        UpdatePetFightState();
    }

    /// <summary>
    /// Before leaving the current page, saves its edits: petsInfoId is rebuilt from PetGroupDic
    /// without duplicates and compared with the stored group, and a request is sent only on a
    /// difference. Then the clicked page loads and its stored ids are replayed.
    /// </summary>
    public void OnPageClick(GameObject go)
    {
        DebugUtil.Log(string.Format("<color=yellow>切换页签：{0} lastGroupIndex:{1}</color>", go.name, GroupIndex));

        petsInfoId.Clear();
        foreach (int uid in PetGroupDic)
        {
            if (!petsInfoId.Contains((uint)uid))
            {
                petsInfoId.Add((uint)uid);
            }
        }

        List<uint> pets = Singleton<MiracleHero>.Instance.OnLineHeroRole.petFightGroup[(uint)GroupIndex];
        // Zeros are removed from the list that petFightGroup returns, and Distinct then builds a
        // new list for the comparison. For example, stored [11, 0, 12] becomes [11, 12], so an
        // edited [12, 11] has the same count but differs at position 0 and sends a request.
        pets.RemoveAll(s => s == 0);
        pets = pets.Distinct().ToList();

        bool changeFlag = false;
        if (pets.Count != petsInfoId.Count)
        {
            DebugUtil.Log("<color=red>组合个数变更，直接出战</color>");
            SetGroupPetReq(GroupIndex, petsInfoId);

        }
        else
        {
            for (int i = 0; i < pets.Count; i++)
            {
                if (pets[i] != petsInfoId[i])
                {
                    changeFlag = true;

                }
            }
            if (changeFlag)
            {
                DebugUtil.Log("<color=red>[req]:</color>组合顺序不同，新组合设定请求");
                SetGroupPetReq(GroupIndex, petsInfoId);
               
            }
            else
            {
                DebugUtil.Log("<color=green>组合顺序完全相同</color>");
            }
        }
        
        // The group number comes from the button's sibling position, not from its name.
        int index = go.transform.GetSiblingIndex();
        //界面显示新组合
        GroupIndex = index;
        UpdateChangeGroupBtnState();
        // Clears all edit state and slot visuals so the replay below starts from empty slots.
        petsInfoId.Clear();
        BattlePetGridDic.Clear();
        AssistGridUseDic.Clear();
        PetGroupDic.Clear();
        lastSelectObj = null;
        ResetPetGroupData();
        ResetToggleState();
        // The replay is skipped when the page number is beyond the stored group count.
        if (GroupIndex < Singleton<MiracleHero>.Instance.OnLineHeroRole.petFightGroup.Count)
        {
            SetPetSetect(Singleton<MiracleHero>.Instance.OnLineHeroRole.petFightGroup[(uint)GroupIndex]);
        }
    }
    #endregion

    #region Pet Fun

    /// <summary>
    /// Resets the highlights and slot visuals, including the slot names, which become "0". It
    /// leaves the three selection collections alone, so callers clear those themselves.
    /// </summary>
    public void ResetPetGroupData()  // 重置上次所选的data
    {
        DebugUtil.Log("宠物信息重置");
        for (int i = 0; i < petItemList.Count; i++)
        {
            petItemList[i].SetSelectStatue(false);
        }

        SetBattlePetData(null);

        for (int i = 1; i <= AssistGridNum; i++)
        {
            SetAssistPetData(i, null);
        }

    }

    /// <summary>
    /// Hides each tick box's check mark (child 0). This is the visual half of clearing a selection.
    /// </summary>
    public void ResetToggleState()
    {
        for (int i = 0; i < toggles.Count; i++)
        {
            GameObject checkMark = toggles[i].transform.GetChild(0).gameObject;
            if (checkMark.activeSelf)
            {
                checkMark.SetActive(false);
            }
        }
    }

    // 选择显示宠物信息
    public void OnPetSelect(GameObject go)
    {
        // The item name must be an integer, or int.Parse throws. Items and tick boxes are named by
        // info id, so this holds for them. The id is stored before the match check, so even an
        // unmatched name updates curSelectPetInfoid.
        curSelectPetInfoid = int.Parse(go.name);

        int key = -1;
        if (key < 0)
        {
            for (int i = 0; i < petItemList.Count; i++)
            {
                if (go.name == petItemList[i].gameObject.name)
                {
                    key = i;
                }
            }
        }

        if (key < 0)
        {
            return;
        }

        // Picking the same object twice does nothing. Otherwise the new item is highlighted and
        // the previous one is found by its sibling index, so Grid1's child order must match
        // petItemList.
        if (lastSelectObj != null)
        {
            if (lastSelectObj == go)
            {
                DebugUtil.Log("select the same one");
                return;
            }
            else
            {
                petItemList[key].SetSelectStatue(true);
                key = lastSelectObj.transform.GetSiblingIndex();
                petItemList[key].SetSelectStatue(false);
            }
        }
        else
        {
            petItemList[key].SetSelectStatue(true);
        }

        lastSelectObj = go;
    }

    /// <summary>
    /// Linear search of the hero's pets by info id. It returns null when no pet matches.
    /// </summary>
    public PetData GetSelectPetData(int petInfoId)
    {
        for (int i = 0; i < Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count; i++)
        {
            if ((ulong)Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].infoId == (ulong)petInfoId)
            {
                return Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i];
            }
        }
        return null;
    }
    /// <summary>
    /// Handles a tick box click, and the replays from SetPetSetect. The tick box's name is matched
    /// to an item name to find the list index, and go is swapped for that tick box so the
    /// check-mark reads below refer to it.
    /// </summary>
    public void OnToggleSelect(GameObject go)
    {
        int key = -1;
        if (key < 0)
        {
            for (int i = 0; i < petItemList.Count; i++)
            {
                if (go.name == petItemList[i].gameObject.name)
                {
                    key = i;
                    go = toggles[i].gameObject;
                }
            }
        }

        if (key < 0)
        {
            return;
        }

        DebugUtil.Log(string.Format("<color=green>peninfoid:{0}</color>", go.name));

        // OnPetSelect runs first because it sets curSelectPetInfoid, which every branch below
        // reads.
        OnPetSelect(petItemList[key].gameObject);

        // 取反勾选
        bool value = go.transform.GetChild(0).gameObject.activeInHierarchy;
        go.transform.GetChild(0).gameObject.SetActive(!value);
       
        // 是否当前宠物已经在队伍中，是，相应格子上去掉该宠物，否，添加该宠物至队伍中
        if (BattlePetGridDic.ContainsValue(curSelectPetInfoid) || AssistGridUseDic.ContainsValue(curSelectPetInfoid))
        {
            if (BattlePetGridDic.ContainsValue(curSelectPetInfoid))
            {
                //是否出阵标记选中
                if (!go.transform.GetChild(0).gameObject.activeInHierarchy)
                {
                    DebugUtil.Log("已占用，卸下");
                    SetBattlePetData(null);
                    // The battle entry is keyed by the pet's list index, matching the key used
                    // when it was added.
                    BattlePetGridDic.Remove(key);
                    PetGroupDic.Remove(curSelectPetInfoid);
                }
            }
            else if (AssistGridUseDic.ContainsValue(curSelectPetInfoid))
            {
                int index = AssistGridUseDic.Where(s => s.Value == int.Parse(go.name)).Select(s => s.Key).FirstOrDefault();
                DebugUtil.Log("卸下协战宠物的index：" + index);

                // Finds the assist slot whose value equals the tick box's id. It is 0 when none
                // matches, and SetAssistPetData ignores 0.
                index = 0;
                foreach (var item in AssistGridUseDic)
                {
                    if (item.Value == int.Parse(go.name))
                    {
                        index = item.Key;
                        break;
                    }
                }

                SetAssistPetData(index, null);
                AssistGridUseDic.Remove(index);

                if (PetGroupDic.Contains(curSelectPetInfoid))
                {
                    PetGroupDic.Remove(curSelectPetInfoid);
                }
            }
            
        }
        else
        {
            // An empty battle slot takes a clicked pet directly. During a replay, the first pet
            // goes to battle only if the group really has one, and otherwise to an assist slot, so
            // the stored layout is kept.
            if (BattlePetGridDic.Count == 0)
            {
                if (ClickSelect == true)
                {
                    DebugUtil.Log("添加到出战格子索引 key:" + key + "  curSelectPetInfoid:" + curSelectPetInfoid);
                    SetBattlePetData(GetSelectPetData(curSelectPetInfoid));
                    BattlePetGridDic.Add(key, curSelectPetInfoid);
                    if (PetGroupDic.Contains(curSelectPetInfoid))
                    {
                        PetGroupDic.Remove(curSelectPetInfoid);
                        PetGroupDic.Add(curSelectPetInfoid);
                    }
                    else
                    {
                        PetGroupDic.Add(curSelectPetInfoid);
                    }
                }
                else if (ClickSelect == false)
                {
                    // When replaying the hero's active group, the hero's OnBattlePetId decides
                    // whether a battle pet exists.
                    if (groupIndex == Singleton<MiracleHero>.Instance.OnLineHeroRole.currGroup)
                    {
                        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.OnBattlePetId != 0)
                        {
                            DebugUtil.Log("添加到出战格子索引 key:" + key + "  curSelectPetInfoid:" + curSelectPetInfoid);
                            SetBattlePetData(GetSelectPetData(curSelectPetInfoid));
                            BattlePetGridDic.Add(key, curSelectPetInfoid);
                            if (PetGroupDic.Contains(curSelectPetInfoid))
                            {
                                PetGroupDic.Remove(curSelectPetInfoid);
                                PetGroupDic.Add(curSelectPetInfoid);
                            }
                            else
                            {
                                PetGroupDic.Add(curSelectPetInfoid);
                            }
                        }
                        else
                        {
                            DebugUtil.Log("主动设置，当前无主宠，需要添加到协战格子");
                            AddToAssistGrid(go);
                        }
                    }
                    else
                    {
                        // For any other group, the stored list puts the battle pet first and uses
                        // 0 when there is none, so its first entry decides.
                        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.petFightGroup[(uint)GroupIndex][0] != 0)
                        {
                            SetBattlePetData(GetSelectPetData(curSelectPetInfoid));
                            BattlePetGridDic.Add(key, curSelectPetInfoid);
                            if (PetGroupDic.Contains(curSelectPetInfoid))
                            {
                                PetGroupDic.Remove(curSelectPetInfoid);
                                PetGroupDic.Add(curSelectPetInfoid);
                            }
                            else
                            {
                                PetGroupDic.Add(curSelectPetInfoid);
                            }
                        }
                        else
                        {
                            DebugUtil.Log("主动设置，当前无主宠，需要添加到协战格子");
                            AddToAssistGrid(go);
                        }
                    }
                    ClickSelect = true;
                }

            }
            else if (BattlePetGridDic.ContainsValue(curSelectPetInfoid))
            {

                //是否出阵标记选中
                if (!go.transform.GetChild(0).gameObject.activeInHierarchy)
                {
                    DebugUtil.Log("已占用，卸下");
                    SetBattlePetData(null);
                    BattlePetGridDic.Remove(key);
                    PetGroupDic.Remove(curSelectPetInfoid);
                }

            }
            else
            {
                AddToAssistGrid(go);
            }
        }

        ClickSelect = true;

        //主协战宠物组合
        DebugUtil.Log(string.Format("<color=red> 选中将要出战组合列表信息:{0}</color>", GroupIndex));
        petsInfoId.Clear();
        foreach (int uid in PetGroupDic)
        {
            if (!petsInfoId.Contains((uint)uid))
            {
                DebugUtil.Log(string.Format("<color=green>select petinfoid:{0}</color>", uid));
                petsInfoId.Add((uint)uid);
            }
        }
        DebugUtil.Log(string.Format("<color=red> 选中将要出战组合列表信息:{0}</color>", GroupIndex));
        petsInfoId.Clear();
        foreach (int uid in PetGroupDic)
        {
            DebugUtil.Log(string.Format("<color=green>select petinfoid No Order:{0}</color>", uid));
        }
        PetGroupDic.Clear();

        // Rebuilds the order from the slot names: the battle frame first, even when it is "0",
        // then each filled unlocked assist slot in slot order. For example, frame "15" with slot
        // names "0", "22", "0" gives [15, 22], and an empty frame gives [0, 22], keeping 0 as the
        // battle placeholder.
        int batFrameId = 0;
        batFrameId = int.Parse(m_BattleFrame.name);
        PetGroupDic.Add(int.Parse(m_BattleFrame.name));
        for (int i = 0; i < AssistGridNum; i++)
        {
            batFrameId = int.Parse(AssistPet[i].name);
            if (batFrameId != 0)
            {
                PetGroupDic.Add(batFrameId);
                batFrameId = 0;
            }
        }

        // Removes duplicates while keeping the first occurrence, so the battle pet stays at the
        // front.
        foreach (int item in PetGroupDic)
        {
            if (!petsInfoId.Contains((uint)item))
            {
                DebugUtil.Log(string.Format("<color=yellow>select petinfoid by order:{0}</color>", item));
                petsInfoId.Add((uint)item);
            }
        }


        // The stats shown always cover the pets now in slots.
        CalculatePetAddProperty(petsInfoId);
    }

    /// <summary>
    /// Places curSelectPetInfoid in the lowest free assist slot, or takes it out if it is already
    /// assisting. When every unlocked slot is full, it shows an error tip and undoes the tick and
    /// the highlight.
    /// </summary>
    public void AddToAssistGrid(GameObject go)
    {

        if (null == go)
        {
            return;
        }

        if (AssistGridUseDic.Count <= AssistGridNum)
        {
            if (AssistGridUseDic.ContainsValue(curSelectPetInfoid))     //协战宠物已经放在队伍中则卸下宠物
            {
                KeyValuePair<int, int> item = AssistGridUseDic.FirstOrDefault(s => s.Value == curSelectPetInfoid);
                int petGridIndex = item.Key;

                DebugUtil.Log("卸下协战宠物格子:" + petGridIndex + " petid:" + curSelectPetInfoid);
                SetAssistPetData(petGridIndex, null);
                AssistGridUseDic.Remove(petGridIndex);
                PetGroupDic.Remove(curSelectPetInfoid);

                return;
            }

            // A full set of unlocked slots rejects the pet. The check mark is turned back off
            // because OnToggleSelect already flipped it on.
            if (AssistGridUseDic.Count == AssistGridNum)  // 最后一个值为 空
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(560001001), true, false);
                go.transform.GetChild(0).gameObject.SetActive(false);
                for (int i = 0; i < petItemList.Count; i++)
                {
                    if (curSelectPetInfoid == petItemList[i].petInfoid)
                    {
                        petItemList[i].SetSelectStatue(false);
                    }
                }
                return;
            }


            // With 3 slots unlocked and slots 1 and 3 in use, free is [2, 4] and the pet goes to
            // slot 2. If free is empty, index stays 0, which SetAssistPetData ignores.
            List<int> free = ConstAssistIndexList.Except(AssistGridUseDic.Keys.ToList()).ToList();
            int index = 0;
            if (free.Count > 0)
            {
                index = free[0];
            }
            else
            {
                DebugUtil.Log("协战格子占满");
            }
            DebugUtil.Log("装备协战宠物索引格子:" + index + " petid:" + curSelectPetInfoid);

            if (AssistGridUseDic.ContainsKey(index))
            {
                AssistGridUseDic[index] = curSelectPetInfoid;
            }
            else
            {
                AssistGridUseDic.Add(index, curSelectPetInfoid);
            }

            // Removing the id and adding it again moves the pet to the end of the order.
            if (PetGroupDic.Contains(curSelectPetInfoid))
            {
                PetGroupDic.Remove(curSelectPetInfoid);
                DebugUtil.Log("已包含key，先移除再添加:" + curSelectPetInfoid);
                PetGroupDic.Add(curSelectPetInfoid);
            }
            else
            {
                DebugUtil.Log("添加:" + curSelectPetInfoid);
                PetGroupDic.Add(curSelectPetInfoid);
            }
            SetAssistPetData(index, GetSelectPetData(curSelectPetInfoid));
        }
        else
        {
            DebugUtil.Log("协战格子已满");
        }

    }

    /// <summary>
    /// Sums stat bonuses over the given ids and floors each total into the four labels. Ids not in
    /// the pet list, including the 0 battle placeholder, add nothing.
    /// </summary>
    public void CalculatePetAddProperty(List<uint> petsId)
    {
        PetInfo info = null;
        float totalAtk_Cons = 0;
        float totalPhyDef_Cons = 0;
        float totalLive_Cons = 0;
        float totalMagDef_Cons = 0;

        float totalAtk = 0;
        float totalPhyDef = 0;
        float totalLive = 0;
        float totalMagDef = 0;

        for (int j = 0; j < petsId.Count; j++)
        {
            // The per-pet values are reset at the top of each pass, so each pet is summed on its
            // own before being added to the totals.
            totalAtk_Cons = 0;
            totalPhyDef_Cons = 0;
            totalLive_Cons = 0;
            totalMagDef_Cons = 0;

            PetData data = GetPetDataByPetInfoId((int)petsId[j]);
            if (data != null)
            {
                info = InfoMgr<PetInfo>.Instance.GetInfo((int)data.infoId);
                // The first four rows, in the order the dictionary yields them, are weighted by
                // cons, stre, dext and inte, and each var is in ten-thousandths. For example, cons
                // 100 with hpVar 2000 adds 100 × 2000 × 0.0001 = 20 life. Fewer than four rows
                // makes the indexing throw.
                List<PetAddOwnAttrVarsInfo> addAttrInfos = InfoMgr<PetAddOwnAttrVarsInfo>.Instance.InfoDic.Values.ToList();
                if (addAttrInfos != null)
                {
                    totalLive_Cons = (data.cons * addAttrInfos[0].hpVar * 0.0001f + data.stre * addAttrInfos[1].hpVar * 0.0001f + data.dext * addAttrInfos[2].hpVar * 0.0001f + data.inte * addAttrInfos[3].hpVar * 0.0001f);
                    totalAtk_Cons = (data.cons * addAttrInfos[0].atkVar * 0.0001f + data.stre * addAttrInfos[1].atkVar * 0.0001f + data.dext * addAttrInfos[2].atkVar * 0.0001f + data.inte * addAttrInfos[3].atkVar * 0.0001f);
                    totalPhyDef_Cons = (data.cons * addAttrInfos[0].phyDefVar * 0.0001f + data.stre * addAttrInfos[1].phyDefVar * 0.0001f + data.dext * addAttrInfos[2].phyDefVar * 0.0001f + data.inte * addAttrInfos[3].phyDefVar * 0.0001f);
                    totalMagDef_Cons = (data.cons * addAttrInfos[0].magDefVar * 0.0001f + data.stre * addAttrInfos[1].magDefVar * 0.0001f + data.dext * addAttrInfos[2].magDefVar * 0.0001f + data.inte * addAttrInfos[3].magDefVar * 0.0001f);

                }
                // For steps 1 to 5, each of the first step entries of stepAddRole adds flat life,
                // attack, physical defence and magic defence, as four '#'-separated integers. For
                // example, step 2 with "50#10#5#5" and "60#12#6#6" adds 110, 22, 11 and 11.
                if (data.step >= (uint)EnumPetStep.Step1 && data.step <= (uint)EnumPetStep.Step5)
                {

                    for (int i = 0; i < data.step; i++)
                    {
                        string[] arr = info.stepAddRole[i].Split('#');
                        if (arr.Length > 0)
                        {
                            totalLive_Cons += int.Parse(arr[0]);
                            totalAtk_Cons += int.Parse(arr[1]);
                            totalPhyDef_Cons += int.Parse(arr[2]);
                            totalMagDef_Cons += int.Parse(arr[3]);
                        }
                    }

                }

                totalAtk += totalAtk_Cons;
                totalPhyDef += totalPhyDef_Cons;
                totalLive += totalLive_Cons;
                totalMagDef += totalMagDef_Cons;
            }



        }


        numLife.text = Mathf.FloorToInt(totalLive).ToString();
        numAtk.text = Mathf.FloorToInt(totalAtk).ToString();
        numMagDef.text = Mathf.FloorToInt(totalMagDef).ToString();
        numPhyDef.text = Mathf.FloorToInt(totalPhyDef).ToString();
    }
    /// <summary>
    /// Compares an int id with the pet's unsigned id. C# widens both to long, so a negative id
    /// never matches.
    /// </summary>
    public PetData GetPetDataByPetInfoId(int petInfoId)
    {
        for (int i = 0; i < Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count; i++)
        {
            if (petInfoId == Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].infoId)
            {
                return Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Fills or clears the battle slot. The frame's name is set to the info id, or "0" for none,
    /// and that name is what later rebuilds read as the battle pet.
    /// </summary>
    public void SetBattlePetData(PetData petData)
    {
        UISprite petFightFrame = m_BattleFrame.FindChild("Sprite").GetComponent<UISprite>();
        UISprite petFightIcon = m_BattleFrame.FindChild("Icon").GetComponent<UISprite>();
        if (petData == null)
        {
            ShowPetElement((int)PetSystemHelper.PetElement.NONE);
            petFightIcon.spriteName = "";
            lab_harm.text = "";
            m_BattleFrame.name = "0";
            Singleton<ToolHelper>.Instance.SetPetQulityColor((int)EnumQualityColor.WHITE, petFightFrame, null);
        }
        else
        {
            PetInfo info = InfoMgr<PetInfo>.Instance.GetInfo((int)petData.infoId);
            Singleton<ToolHelper>.Instance.SetPetQulityColor((int)petData.currPotential.color, petFightFrame, null);

            petFightIcon.spriteName = info.icon;
            m_BattleFrame.name = info.id.ToString();
            ShowPetElement(info.elementType);
            lab_harm.text = GetPetDps(petData);
        }
        // The skill row is refreshed in both cases, and null blanks it.
        BattelePetSkillSet(petData);
    }

    /// <summary>
    /// Slot numbers 1 to 4 map to AssistPet[0] to AssistPet[3]. Any other key, including 0, does
    /// nothing.
    /// </summary>
    public void SetAssistPetData(int key, PetData petData)
    {
        switch (key)
        {
            case 1:
                if (petData == null)
                {
                    ShowAsistPetData(AssistPet[0], null);
                }
                else
                {
                    ShowAsistPetData(AssistPet[0], petData);
                }

                break;
            case 2:
                if (petData == null)
                {
                    ShowAsistPetData(AssistPet[1], null);
                }
                else
                {
                    ShowAsistPetData(AssistPet[1], petData);
                }

                break;
            case 3:
                if (petData == null)
                {
                    ShowAsistPetData(AssistPet[2], null);
                }
                else
                {
                    ShowAsistPetData(AssistPet[2], petData);
                }

                break;
            case 4:
                if (petData == null)
                {
                    ShowAsistPetData(AssistPet[3], null);
                }
                else
                {
                    ShowAsistPetData(AssistPet[3], petData);
                }

                break;

        }
    }

    /// <summary>
    /// The AssistPet parameter hides the field with the same name, so here it is one slot's
    /// transform. The slot name becomes the info id, or "0" when empty, for later rebuilds.
    /// </summary>
    public void ShowAsistPetData(Transform AssistPet, PetData petData)
    {

        Dictionary<int, PetPassiveSkillInfo> petSkillInfo = InfoMgr<PetPassiveSkillInfo>.Instance.InfoDic;

        Transform petFrame = AssistPet.FindChild("Frame");
        UISprite petFrameSprite = petFrame.FindChild("Sprite").GetComponent<UISprite>();
        UISprite petIcon = petFrame.FindChild("Icon").GetComponent<UISprite>();

        if (petData == null)
        {
            petIcon.spriteName = "";
            AssistPet.name = "0";
            Singleton<ToolHelper>.Instance.SetPetQulityColor((int)EnumQualityColor.WHITE, petFrameSprite, null);
            AssistPet.FindChild("SkillAttr").gameObject.SetActive(false);
        }
        else
        {
            AssistPet.FindChild("SkillAttr").gameObject.SetActive(true);
            PetInfo info = InfoMgr<PetInfo>.Instance.GetInfo((int)petData.infoId);
            Singleton<ToolHelper>.Instance.SetPetQulityColor((int)petData.currPotential.color, petFrameSprite, null);

            petIcon.spriteName = info.icon;
            petIcon.MakePixelPerfect();
            petIcon.MarkAsChanged();

            AssistPet.name = info.id.ToString();
        }


        // The three skill cells are collected afresh and their click handler is reassigned on
        // every call.
        List<Transform> skillGridList = new List<Transform>();
        skillGridList.Clear();
        for (int i = 0; i < 3; i++)
        {
            Transform skillItem = AssistPet.FindChild("SkillAttr/scrollview/Grid").GetChild(i);
            skillGridList.Add(skillItem);
            UIEventListener.Get(skillItem.gameObject).onClick = OnCombinationPanelSkillClick;
        }
        // An empty slot blanks, renames and hides all three cells, then returns before the skill
        // scan.
        if (petData == null)
        {
            for (int i = 0; i < 3; i++)
            {
                UISprite sprite = skillGridList[i].FindChild("Sprite").GetComponent<UISprite>();
                sprite.spriteName = "";
                skillGridList[i].name = "0";
                skillGridList[i].gameObject.SetActive(false);
            }


            return;
        }
        // Only passive skills of the Assist type fill cells, left to right. count advances only
        // when a cell is filled, so other skills leave no gap.
        int count = 0;
        if (petData.currPotential.skills.Count > 0)
        {
            for (int i = 0; i < petData.currPotential.skills.Count; i++)
            {
                if (petSkillInfo.ContainsKey((int)petData.currPotential.skills[i]))
                {
                    UISprite sprite = skillGridList[count].FindChild("Sprite").GetComponent<UISprite>();
                    PetPassiveSkillInfo info = InfoMgr<PetPassiveSkillInfo>.Instance.GetInfo((int)petData.currPotential.skills[i]);
                    if (info != null)
                    {
                        if (info.skillType == (int)EnumSkillType.Assist)
                        {
                            skillGridList[count].gameObject.SetActive(true);
                            skillGridList[count].name = petData.currPotential.skills[i].ToString();
                            sprite.spriteName = info.skillIcon;
                            count++;

                            sprite.MakePixelPerfect();
                            sprite.MarkAsChanged();
                        }
                    }
                    else
                    {
                        sprite.spriteName = "0";
                        skillGridList[count].gameObject.SetActive(false);
                    }
                }
                else
                {
                    skillGridList[count].name = "0";
                    skillGridList[count].gameObject.SetActive(false);
                }
            }
        }



    }

    /// <summary>
    /// Replays a stored group by ticking its ids in list order with ClickSelect false, so the first
    /// id takes the battle slot when the rules allow and the rest fill assist slots 1, 2 and so on.
    /// Ids with no matching tick box, such as a 0 placeholder, are skipped.
    /// </summary>
    public void SetPetSetect(List<uint> pets)
    {
        //先清空先前的选中宠物信息

        for (int i = 0; i < petItemList.Count; i++)
        {
            petItemList[i].SetSelectStatue(false);
        }

        for (int i = 0; i < pets.Count; i++)
        {
            for (int j = 0; j < toggles.Count; j++)
            {
                if (toggles[j].name == pets[i].ToString())
                {
                    DebugUtil.Log("按顺序选中pedid:" + toggles[j].name);
                    // Set before each call because OnToggleSelect resets it to true.
                    ClickSelect = false;
                    OnToggleSelect(toggles[j].gameObject);
                    break;
                }
            }
        }

        // Markers follow the stored group only when the viewed page is the active one. For any
        // other page they are all turned off.
        if (GroupIndex == Singleton<MiracleHero>.Instance.OnLineHeroRole.currGroup)
        {
            for (int i = 0; i < petItemList.Count; i++)
            {
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.petFightGroup[(uint)GroupIndex].Contains(Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].infoId))
                {
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].infoId == Singleton<MiracleHero>.Instance.OnLineHeroRole.OnBattlePetId)
                    {
                        petItemList[i].onBattleObj.SetActive(true);
                        petItemList[i].spr_Assist.gameObject.SetActive(false);

                    }
                    else
                    {
                        petItemList[i].onBattleObj.SetActive(false);
                        petItemList[i].spr_Assist.gameObject.SetActive(true);

                    }
                }
                else
                {
                    petItemList[i].onBattleObj.SetActive(false);
                    petItemList[i].spr_Assist.gameObject.SetActive(false);
                }

            }
        }
        else
        {
                for (int i = 0; i < petItemList.Count; i++)
                {
                petItemList[i].onBattleObj.SetActive(false);
                petItemList[i].spr_Assist.gameObject.SetActive(false);

                }
        }
        
    }
    #endregion

   

    /// <summary>
    /// Hides the panel by alpha, rebuilds the order from the slot names, and compares it with the
    /// stored group. A request goes out only when the count or any position differs. For example,
    /// stored [15, 22] against slots holding only 15 gives [15], and the count mismatch sends a
    /// request.
    /// </summary>
    public void OnCloseClick(GameObject go)
    {
        thisPanel.alpha = 0;

        //组合预览和同步数据    数据和服务器不一致则发出组合请求
        petsInfoId.Clear();
        PetGroupDic.Clear();
        int batFrameId = 0;
        batFrameId = int.Parse(m_BattleFrame.name);
        PetGroupDic.Add(int.Parse(m_BattleFrame.name));
        for (int i = 0; i < AssistGridNum; i++)
        {
            batFrameId = int.Parse(AssistPet[i].name);
            if (batFrameId != 0)
            {
                PetGroupDic.Add(batFrameId);
                batFrameId = 0;
            }
        }

        foreach (int item in PetGroupDic)
        {
            if (!petsInfoId.Contains((uint)item))
            {
                DebugUtil.Log(string.Format("<color=yellow>select petinfoid by order:{0}</color>", item));
                petsInfoId.Add((uint)item);
            }
        }

        // Unlike OnPageClick, this comparison keeps any zeros in the stored list.
        List<uint> pets = Singleton<MiracleHero>.Instance.OnLineHeroRole.petFightGroup[(uint)GroupIndex];

        bool changeFlag = false;
        if (pets.Count != petsInfoId.Count)
        {
            DebugUtil.Log("<color=red>[req]:</color>组合个数变更，直接出战");
            SetGroupPetReq(GroupIndex, petsInfoId);
        }
        else
        {
            for (int i = 0; i < pets.Count; i++)
            {
                if (pets[i] != petsInfoId[i])
                {
                    changeFlag = true;
                }
            }
            if (changeFlag)
            {
                SetGroupPetReq(GroupIndex, petsInfoId);
            }
            else
            {
                DebugUtil.Log("<color=green>组合顺序完全相同</color>");
            }
        }
        // 置空选中item
        lastSelectObj = null;
    }
    /// <summary>
    /// An empty list is padded with AssistGridNum + 1 zeros, so 2 unlocked slots give [0, 0, 0].
    /// Callers here pass the petsInfoId field itself, so the padding reaches the request, which
    /// reads the fields and not the parameters.
    /// </summary>
    public void SetGroupPetReq(int groupIndex, List<uint> petsInfoId)
    {
        DebugUtil.Log("宠物组合出战请求");
        if (petsInfoId.Count == 0)
        {
            petsInfoId.Clear();
            DebugUtil.Log("<color=red> 出战组合为空</color>");
            for (int i = 0; i < AssistGridNum + 1; i++)
            {
                petsInfoId.Add(0);
            }

        }
        else
        {

            foreach (uint item in petsInfoId)
            {
                DebugUtil.Log(string.Format("<color=yellow>select petid:{0}</color>", item));
            }
        }
        SendSetNewGroupReq();

    }

    // 发送协战组合设置请求
    public void SendSetNewGroupReq()
    {
        // Builds the set-group request from the groupIndex and petsInfoId fields, packs it with
        // its message id and sends it.
        CmdPetSetGroupNewReq req = new CmdPetSetGroupNewReq();
        req.groupIndex = (uint)groupIndex;
        req.petInfoIds.AddRange(petsInfoId);

        byte[] msgData = BaseMessage.Instance.GetData<CmdPetSetGroupNewReq>(req, (int)MiracleProtoMessage.V_CmdPetSetGroupNewReq);
        Net.NetClient.Instance.SendData(msgData);
    }

    //更换组合请求
    public void ChangePetGroupReq(uint groupIndex)
    {
        // Sends only the group number. This class does not change the active group locally.
        DebugUtil.Log("切换宠物组合请求");
        CmdPetChangeGroupReq req = new CmdPetChangeGroupReq();
        req.groupIndex = groupIndex;
        byte[] msgData = Message<PetChangeGroup>.Instance.GetData<CmdPetChangeGroupReq>(req);
        Net.NetClient.Instance.SendData(msgData);
    }

    /// <summary>
    /// Clears every selection collection and slot visual. OnEnable does not replay a group, so
    /// OpenPanel's comparison decides whether the stored group is shown again.
    /// </summary>
    public void OnDisable()
    {
        DebugUtil.Log("宠物主界关闭,清空出战组合界面数据");
        BattlePetGridDic.Clear();
        AssistGridUseDic.Clear();
        PetGroupDic.Clear();
        ResetPetGroupData();
        ResetToggleState();
    }

    // 组合设置回复协议
    public void OnPetSetGroupRes(Net.NetMsg msg)
    {
        // Replaces the stored list of the reply's group with the ids the server returns, in order.
        // When that group is the active one, its first id becomes OnBattlePetId, so such a reply
        // needs at least one id.
        using (MemoryStream mm = new MemoryStream(msg.data))
        {
            CmdPetSetGroupNewRes res = ProtoBuf.Serializer.Deserialize<CmdPetSetGroupNewRes>(mm);
            if (res.groupIndex == Singleton<MiracleHero>.Instance.OnLineHeroRole.currGroup)
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.OnBattlePetId = res.petInfoIds[0];
            }
            // The stored list is cleared and refilled rather than replaced by a new list.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.petFightGroup[res.groupIndex].Clear();
            for (int i = 0; i < res.petInfoIds.Count; i++)
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.petFightGroup[res.groupIndex].Add(res.petInfoIds[i]);
            }

            MiracleUIPet petPanel = MiracleUIManager.Instance.GetUIRoot<MiracleUIPet>(MiracleEnumType.UIType.UIPet);
            if (petPanel != null)
            {
                petPanel.petControler.RefreshPanel();
            }

            // While a non-active page is viewed, all markers are cleared.
            if (GroupIndex != (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.currGroup) //新创建的组合，默认该组合为出战组合
            {
                for (int i = 0; i < petItemList.Count; i++)
                {
                    petItemList[i].onBattleObj.SetActive(false);
                    petItemList[i].spr_Assist.gameObject.SetActive(false);
                }
            }


            // The page being viewed, which may not be the reply's group, is reset and replayed
            // from its stored list.
            BattlePetGridDic.Clear();
            AssistGridUseDic.Clear();
            PetGroupDic.Clear();
            ResetPetGroupData();
            ResetToggleState();
            lastSelectObj = null;
            SetPetSetect(Singleton<MiracleHero>.Instance.OnLineHeroRole.petFightGroup[(uint)GroupIndex]);
        }
    }

    /// <summary>
    /// Reached through the static OnVipLevelChange event. It redoes the slot unlock with the new
    /// VIP level.
    /// </summary>
    public void OnVipLevelChangeCallBack()
    {
        DebugUtil.Log("Vip leve Change callback");
        UnLockAssistPetgrid();
    }

    /// <summary>
    /// Undoes the network listener and the event subscriptions made in Awake and Start.
    /// </summary>
    public void OnDestroy()
    {
        Net.EventDispatcher.Instance.RemoveEventListener((int)MiracleProtoMessage.V_CmdPetSetGroupNewRes, OnPetSetGroupRes);
        OnUpdateChangeGroupCallback = null;
        OnStepUpCallBack -= UpdatePetStep;
        OnVipLevelChange -= OnVipLevelChangeCallBack;
        OnPetGroupCallBack -= SetGroupResCallBack;
    }

    /// <summary>
    /// Refreshes the markers only while the viewed page is the active group, using the same rules
    /// as UpdatePetFightState.
    /// </summary>
    public void SetGroupResCallBack()
    {
        if (GroupIndex == Singleton<MiracleHero>.Instance.OnLineHeroRole.currGroup)
        {
            for (int i = 0; i < petItemList.Count; i++)
            {
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.petFightGroup[(uint)GroupIndex].Contains(Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].infoId))
                {
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].infoId == Singleton<MiracleHero>.Instance.OnLineHeroRole.OnBattlePetId)
                    {
                        petItemList[i].onBattleObj.SetActive(true);
                        petItemList[i].spr_Assist.gameObject.SetActive(false);

                    }
                    else
                    {
                        petItemList[i].onBattleObj.SetActive(false);
                        petItemList[i].spr_Assist.gameObject.SetActive(true);
                    }
                }
                else
                {
                    petItemList[i].onBattleObj.SetActive(false);
                    petItemList[i].spr_Assist.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Finds the item with the given id and reads the step from petList at the same index, so it
    /// relies on the two lists staying aligned.
    /// </summary>
    public void UpdatePetStep(uint petInfoId)
    {
        for (int i = 0; i < petItemList.Count; i++)
        {
            if (petInfoId == petItemList[i].petInfoid)
            {
                switch (Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].step)
                {
                    case (int)EnumPetStep.Step0:
                        petItemList[i].SpriteStars.spriteName = "";
                        break;
                    case (int)EnumPetStep.Step1:
                        petItemList[i].SpriteStars.spriteName = "Mounts_Star01";
                        break;
                    case (int)EnumPetStep.Step2:
                        petItemList[i].SpriteStars.spriteName = "Mounts_Star02";
                        break;
                    case (int)EnumPetStep.Step3:
                        petItemList[i].SpriteStars.spriteName = "Mounts_Star03";
                        break;
                    case (int)EnumPetStep.Step4:
                        petItemList[i].SpriteStars.spriteName = "Mounts_Star04";
                        break;
                    case (int)EnumPetStep.Step5:
                        petItemList[i].SpriteStars.spriteName = "Mounts_Star05";
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Matches SetPetSetect but leaves ClickSelect true, so each replayed tick follows the click
    /// rules: the first pet placed takes an empty battle slot whether or not the stored group had a
    /// battle pet.
    /// </summary>
    public void SetDefaultFightState(List<uint> pets)
    {
        //先清空先前的选中宠物信息

        for (int i = 0; i < petItemList.Count; i++)
        {
            petItemList[i].SetSelectStatue(false);
        }

        for (int i = 0; i < pets.Count; i++)
        {
            for (int j = 0; j < toggles.Count; j++)
            {
                if (toggles[j].name == pets[i].ToString())
                {
                    DebugUtil.Log("按顺序选中pedid:" + toggles[j].name);
                    OnToggleSelect(toggles[j].gameObject);
                    break;
                }
            }
        }

        if (GroupIndex == Singleton<MiracleHero>.Instance.OnLineHeroRole.currGroup)
        {
            for (int i = 0; i < petItemList.Count; i++)
            {
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.petFightGroup[(uint)GroupIndex].Contains(Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].infoId))
                {
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].infoId == Singleton<MiracleHero>.Instance.OnLineHeroRole.OnBattlePetId)
                    {
                        petItemList[i].onBattleObj.SetActive(true);
                        petItemList[i].spr_Assist.gameObject.SetActive(false);

                    }
                    else
                    {
                        petItemList[i].onBattleObj.SetActive(false);
                        petItemList[i].spr_Assist.gameObject.SetActive(true);
                    }
                }
                else
                {
                    petItemList[i].onBattleObj.SetActive(false);
                    petItemList[i].spr_Assist.gameObject.SetActive(false);
                }

            }
        }
        else
        {
            for (int i = 0; i < petItemList.Count; i++)
            {
                petItemList[i].onBattleObj.SetActive(false);
                petItemList[i].spr_Assist.gameObject.SetActive(false);

            }
        }
    }

}
