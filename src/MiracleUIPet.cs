/*
 * Runs a three-tab panel for mounts, pets and elves: it switches which child panel is active,
 * keeps the paging toggles in step, and shows or hides the red tip markers on the tabs. Awake
 * first calls InitComponent to look up children by fixed paths, then wires the click and drag
 * handlers and the static OnToggleStateChanged hook. OnEnable and OnBack refresh the tabs through
 * SetButtonStatue, which greys out locked tabs and works out the pet and elf tips. Each tab method
 * checks the unlock state with MiracleFunctionPushManager, swaps panels, drops the current 3D
 * model, and records lastSelectedBtn and the static ToggleIndex. OnDestroy resets that shared
 * static state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MiracleUIPet : MonoBehaviour
{
    public MiracleUIPetControler petControler;
    public GameObject mClose;
    public UITexture texture;
    public GameObject btnPet;
    public UISprite petToggleIcon;
    public UILabel lab_Pet;
    public GameObject btnElf;
    public UILabel lab_Elf;
    public UISprite elfToggleIcon;
    public GameObject btnHorse;
    /// <summary>
    /// Unlike the other panels this reference is private, so it is only ever set by InitComponent.
    /// </summary>
    private GameObject PetPanel;
    public GameObject ElfPanel;
    public GameObject HorsePanel;
    public GameObject PetTips;
    public GameObject ElfTips;
    //UI 防止穿透
    private GameObject m_shelter;

    [HideInInspector]
    public MiracleUIHorseManager m_horseManager;
    /// <summary>
    /// Holds the pet label's colour from before any greying, so both tab labels can be restored to
    /// it once their feature unlocks.
    /// </summary>
    private Color txtColor = Color.white;
    /// <summary>
    /// Replaced in Awake by the shared config dictionary, keyed by pet info id.
    /// </summary>
    Dictionary<int, PetInfo> petsInfo = new Dictionary<int, PetInfo>();
    /// <summary>
    /// Filled by CheckPetCanActive with the info ids of the pets the hero owns.
    /// </summary>
    List<int> activePets = new List<int>();
    public bool ElfPanelIsOpen;
    bool isInit;
    public static bool isFirstSelect = true;
    //上一次操作的UIToggle  主要用来重新刷新界面
    private GameObject lastSelectedBtn;
    //引导用来关闭坐骑
     public static int ToggleIndex = -1;//Horse 0,Pet 1,Elf 2

     /// <summary>
     /// Guarded by isInit so it can be called before Awake, or more than once, without redoing
     /// lookups. A missing child path throws at .gameObject. lastSelectedBtn starts as the mount
     /// button, so the mount tab counts as the first selection.
     /// </summary>
     public  void InitComponent()
     {
         if (isInit)
         {
             return;
         }
         isInit = true;
         Transform self = transform;
         mClose = self.FindChild("BG/PlayerInfo_MainBG/BtnClose").gameObject;
         texture = self.FindChild("Pet/InterFace_Left/Avatar/AvatarTexture").GetComponent<UITexture>();

         btnPet = self.FindChild("BG/PagingBtns/Pet").gameObject;
         btnElf = self.FindChild("BG/PagingBtns/Elf").gameObject;
         ElfTips = self.FindChild("BG/PagingBtns/Elf/Tips").gameObject;
         btnHorse = self.FindChild("BG/PagingBtns/Mounts").gameObject;
         PetPanel = self.FindChild("Pet").gameObject;
         ElfPanel = self.FindChild("Elf").gameObject;
         HorsePanel = self.FindChild("Ride").gameObject;

         petControler = self.FindChild("Pet").GetComponent<MiracleUIPetControler>();
         m_horseManager = ToolHelper.Instance.GetComponentNeed<MiracleUIHorseManager>(HorsePanel);

         m_shelter = self.FindChild("BG/PlayerInfo_MainBG/UIShelter").gameObject;

         PetTips = self.FindChild("BG/PagingBtns/Pet/Sprite").gameObject;

         petToggleIcon = btnPet.transform.FindChild("Mark").GetComponent<UISprite>();
         lab_Pet = btnPet.transform.FindChild("Label").GetComponent<UILabel>();
         // Read before SetButtonStatue can grey the label; reading it later could capture the grey
         // colour instead.
         txtColor = lab_Pet.color;

         elfToggleIcon = btnElf.transform.FindChild("Mark").GetComponent<UISprite>();
         lab_Elf = btnElf.transform.FindChild("Label").GetComponent<UILabel>();
         lastSelectedBtn = btnHorse;
     }

    public void Awake()
    {
        // Must run before the handlers below, since they need the button references.
        InitComponent();
        //UIButton
        UIEventListener.Get(mClose).onClick = HideUIPetPanel;
        UIEventListener.Get(btnPet).onClick = OnBtnPetClick;
        UIEventListener.Get(btnElf).onClick = OnBtnElfClick;
        UIEventListener.Get(btnHorse).onClick = OnBtnHorseClick;
        UIEventListener.Get(texture.gameObject).onDrag = DragAvatar;
        UIEventListener.Get(m_shelter).onClick = CloseTips;
        // Plain assignment, so the last instance to wake owns the static hook.
        OnToggleStateChanged = OnToggleStateReset;
        petsInfo = InfoMgr<PetInfo>.Instance.InfoDic;
    }

    public void OnEnable()
    {
        SetButtonStatue();
    }

    public void OnBack()
    {
        SetButtonStatue();
        // On return, the mount page hands back to its manager and the pet page re-selects the last
        // pet; the elf page gets only the button refresh.
        if (ToggleIndex != -1 && ToggleIndex == (int)MiracleUIPetControler.Paneltype.Horse)
        {
            if (m_horseManager!= null)
            {
                m_horseManager.OnBack();
            }
        }
        if (ToggleIndex != -1 && ToggleIndex == (int)MiracleUIPetControler.Paneltype.Pet)
        {
            petControler.ChoseLastSelectPet();

        }
    }

    /// <summary>
    /// For each configured pet the hero does not own, runs the checks in order: step-up, level-up,
    /// breakthrough at the hero's total level, then activation. The first true result shows PetTips
    /// and ends the loop. If the hero owns every configured pet, the body never runs and PetTips
    /// keeps whatever state it had.
    /// </summary>
    public void CheckPetCanActive()
    {
        int i = 0;
        for (i = 0; i < Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count; i++)
        {
            activePets.Add((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].infoId);
        }
        bool tips = false;
        foreach (var item in petsInfo)
        {
            if (!activePets.Contains(item.Key))
            {
                tips = ToolHelper.Instance.CheckPetCanStepUp();
                if (!tips)
                {
                    tips = ToolHelper.Instance.CheckPetCanLevelUp(0);
                }
                if (!tips)
                {
                    tips = ToolHelper.Instance.IsPetCanBreakthrough((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.totalLevel);
                }
                if (!tips)
                {
                    tips = ToolHelper.Instance.CheckPetCanActive();
                }
                if (tips)
                {
                    PetTips.SetActive(tips);
                    break;
                }
                else
                {
                    PetTips.SetActive(tips);
                }
            }
        }
    }
    //精灵传奇延迟解锁
    public void SetButtonStatue()
    {

        // When pets are unlocked, restore the normal atlas and colour and compute the tip; when
        // locked, grey the tab and hide its tip.
        if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Pet))
        {
            petToggleIcon.atlas = ToolHelper.Instance.ReplaceAtlasNormal(petToggleIcon.atlas);
            lab_Pet.color = txtColor;
            CheckPetCanActive();
        }
        else
        {
            petToggleIcon.atlas = ToolHelper.Instance.ReplaceAtlasGray(petToggleIcon.atlas);
           ToolHelper.Instance.SetButtonLabelColor_Gray(lab_Pet);
            PetTips.SetActive(false);
        }

        if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Sprite))
        {
            // Elf tip rules: nothing equipped but an active sprite exists shows the tip; an
            // equipped sprite whose expiry is later than server time hides it; an expired equipped
            // sprite shows it if any owned sprite is still unexpired. Example: equipped sprite
            // expires at 1000, now is 1200, and another expires at 1500, so the tip shows. The
            // equipped id must be a key of SpiritList. If the expiry equals server time, no branch
            // runs.
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.equipedSpriteId == 0 && Singleton<MiracleHero>.Instance.OnLineHeroRole.hasActiveSprite)
            {
                ElfTips.gameObject.SetActive(true);
            }
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.equipedSpriteId != 0 && Singleton<MiracleHero>.Instance.OnLineHeroRole.SpiritList[Singleton<MiracleHero>.Instance.OnLineHeroRole.equipedSpriteId] > MiracleTime.Instance.CurServerTime)
            {
                ElfTips.gameObject.SetActive(false);
            }
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.equipedSpriteId != 0 && Singleton<MiracleHero>.Instance.OnLineHeroRole.SpiritList[Singleton<MiracleHero>.Instance.OnLineHeroRole.equipedSpriteId] < MiracleTime.Instance.CurServerTime)
            {
                foreach (uint item in Singleton<MiracleHero>.Instance.OnLineHeroRole.SpiritList.Keys)
                {
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.SpiritList[item] > MiracleTime.Instance.CurServerTime)
                    {
                        ElfTips.gameObject.SetActive(true);
                        break;
                    }
                }
            }
            elfToggleIcon.atlas = ToolHelper.Instance.ReplaceAtlasNormal(petToggleIcon.atlas);
            lab_Elf.color = txtColor;
        }
        else
        {
            elfToggleIcon.atlas = ToolHelper.Instance.ReplaceAtlasGray(petToggleIcon.atlas);
            ToolHelper.Instance.SetButtonLabelColor_Gray(lab_Elf);
            ElfTips.SetActive(false);
        }
        // Makes NGUI rebuild the labels after their colours were changed.
        lab_Pet.MarkAsChanged();
        lab_Elf.MarkAsChanged();
    }

    /// <summary>
    /// When pets are locked, shows the unlock condition and moves the toggle back to the mount tab.
    /// When PetAll is locked, the pet page is still shown but its list is not built, and
    /// lastSelectedBtn and ToggleIndex are left unchanged.
    /// </summary>
    public void OnBtnPetClick(GameObject go = null)
    {
        if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Pet))
        {
            MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.Pet),true,false);
            // The click has already flipped this toggle, so it has to be set back by hand.
            btnPet.GetComponent<UIToggle>().value = false;
            btnHorse.GetComponent<UIToggle>().value = true;
            return;
        }
        btnPet.GetComponent<UIToggle>().Set(true, true);
        MiracleUIPetControler.selectPanelType = MiracleUIPetControler.Paneltype.Pet;
        PetPanel.SetActive(true);
        ElfPanel.SetActive(false);
        HorsePanel.SetActive(false);
        ElfPanelIsOpen = false;

        // The previous tab's 3D model is removed before the new page builds its own.
        Miracle3DUIModelManager.Instance.Destroy3DModel();
        if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.PetAll))
        {
            MiracleUIManager.Instance.OpenErrorTips(InfoMgr<LanguageInfo>.Instance.GetInfo(5091).cn, true, false);
            return;
        }
        petControler.InitPetList(null);
        CloseTips(null);
         lastSelectedBtn = go;
        ToggleIndex = (int)MiracleUIPetControler.Paneltype.Pet;
    }

    /// <summary>
    /// When elves are locked, the selection falls back to the mount tab if pets are also locked;
    /// otherwise it goes to the last selected tab, or to mounts if none is recorded.
    /// </summary>
    public void OnBtnElfClick(GameObject go = null)
    {
        if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Sprite))
        {

            MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.Sprite),true,false);
            btnElf.GetComponent<UIToggle>().value = false;
            if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Pet))
            {
                btnHorse.GetComponent<UIToggle>().value = true;
            }
            else
            {
                btnElf.GetComponent<UIToggle>().value = false;

                // Null after OnDisable, OnMoveOut, SelectSpriteById, or a call with a null go.
                if (lastSelectedBtn == null)
                {
                    lastSelectedBtn = btnHorse;
                    lastSelectedBtn.GetComponent<UIToggle>().value = true;
                }
                else
                {
                    lastSelectedBtn.GetComponent<UIToggle>().value = true;
                }
            }

            return;
        }
        btnElf.GetComponent<UIToggle>().Set(true, true);
        MiracleUIPetControler.selectPanelType = MiracleUIPetControler.Paneltype.Elf;
        PetPanel.SetActive(false);
        ElfPanel.SetActive(true);
        HorsePanel.SetActive(false);
        ElfPanelIsOpen = true;
        Miracle3DUIModelManager.Instance.Destroy3DModel();
        // Unity's object bool check skips a missing or destroyed manager.
        if (SpiritManager.Instance)
        {
            SpiritManager.Instance.SetDefultState();
        }
        CloseTips(null);
        // go is null when called from OnToggleStateReset, which clears the record.
        lastSelectedBtn = go;
        ToggleIndex = (int)MiracleUIPetControler.Paneltype.Elf;
    }

    //直接跳转过来了选定某个轩辕之灵
    public void SelectSpriteById(uint id)
    {
        // Uses the same lock fallback and panel switch as OnBtnElfClick, then selects the sprite
        // with the given id instead of the default state.
        if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Sprite))
        {

            MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.Sprite),true,false);
            btnElf.GetComponent<UIToggle>().value = false;
            if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Pet))
            {
                btnHorse.GetComponent<UIToggle>().value = true;
            }
            else
            {
                btnElf.GetComponent<UIToggle>().value = false;

                if (lastSelectedBtn == null)
                {
                    lastSelectedBtn = btnHorse;
                    lastSelectedBtn.GetComponent<UIToggle>().value = true;
                }
                else
                {
                    lastSelectedBtn.GetComponent<UIToggle>().value = true;
                }
            }

            return;
        }
        btnElf.GetComponent<UIToggle>().Set(true, true);
        MiracleUIPetControler.selectPanelType = MiracleUIPetControler.Paneltype.Elf;
        PetPanel.SetActive(false);
        ElfPanel.SetActive(true);
        HorsePanel.SetActive(false);
        ElfPanelIsOpen = true;
        Miracle3DUIModelManager.Instance.Destroy3DModel();
        if (SpiritManager.Instance)
        {
            SpiritManager.Instance.SelectOneSprite(id);
        }
        CloseTips(null);
        // Cleared so that a later mount click is never treated as a repeat click.
        lastSelectedBtn = null;
        ToggleIndex = (int)MiracleUIPetControler.Paneltype.Elf;
    }

    public void OnBtnHorseClick(GameObject go = null)
    {
        // A second click on the button already recorded as selected is ignored; a call with a null
        // go always goes through.
        if (null != go && lastSelectedBtn == go)
        {
            return;
        }
        // Type 1 is used when the hero has no mount; otherwise it comes from the mount's config.
        int type = 1;
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroHorses.m_HeroHorse != null)
        {
            HorseInfo horseInfo = InfoMgr<HorseInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroHorses.m_HeroHorse.infoId);
            type = horseInfo.types;
        }
        OpenHorsePanel((int)MiracleUIPetControler.Paneltype.Horse, type);
        CloseTips(null);
        lastSelectedBtn = go;
        ToggleIndex = (int)MiracleUIPetControler.Paneltype.Horse;
    }

    /// <summary>
    /// Sets the shared panel type before the manager builds its page, then marks the mount toggle
    /// and notifies its listeners.
    /// </summary>
    public void OpenHorsePanel(int idx, int type)
    {
        Miracle3DUIModelManager.Instance.Destroy3DModel();
        MiracleUIPetControler.selectPanelType = MiracleUIPetControler.Paneltype.Horse;
        PetPanel.SetActive(false);
        ElfPanel.SetActive(false);
        HorsePanel.SetActive(true);
        m_horseManager.InitHorseInfo(idx, type);

        btnHorse.GetComponent<UIToggle>().Set(true, true);

        ElfPanelIsOpen = false;
    }


    public void DragAvatar(GameObject go,Vector2 v)
    {
        Miracle3DUIModelManager.Instance.OnDrag(v);
    }

    /// <summary>
    /// The shelter click and every tab switch close any open item box on the mount page.
    /// </summary>
    public void CloseTips(GameObject go)
    {
        if (null!=m_horseManager)
        {
            m_horseManager.CloseItemBox();
        }
    }

    //返回关闭这个界面 
    public void HideUIPetPanel(GameObject go)
    {
        // The panel is reset to the mount page with type 1 before closing, so the next open starts
        // on mounts.
        CloseTips(null);
        OpenHorsePanel((int)MiracleUIPetControler.Paneltype.Horse, 1);
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIPet);
        Miracle3DUIModelManager.Instance.Destroy3DModel();
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.equipedSpriteId != 0)
        {
            uint outTime = Singleton<MiracleHero>.Instance.OnLineHeroRole.SpiritList[Singleton<MiracleHero>.Instance.OnLineHeroRole.equipedSpriteId];
        }
    }


    //屏蔽相同的button点击
    public bool SameBtnClick(GameObject go)
    {
        // Comparing a Unity object with false is true when it is null or destroyed, so the names
        // are compared only for a live button. Because the match is by name, different objects
        // with the same name count as the same button.
        if (!(lastSelectedBtn == false) && lastSelectedBtn.name == go.name)
        {
            return true;
        }

        return false;
    }

    //选择召唤兽    首次点击跳转到召唤系统时的选择
    public void SetSelectGuide()
    {
        // Needs at least one pet item in the list. It selects the first item, then the owned pet
        // at the static curSelectPetIndex, guarded only by the pet count.
        petControler.petItemList[0].petItemToggle.value = true;
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count > 0)
        {
            petControler.SetCurrentSelectedPet(Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[MiracleUIPetControler.curSelectPetIndex], 0);
        }
    }

    //精灵过期的状况
    public void SpriteOutDateCallback()
    {
        // Only changes the tip when nothing is equipped: shown if any owned sprite's expiry is
        // later than server time, otherwise hidden. Example: expiries 900 and 1300 at time 1000
        // show the tip.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.equipedSpriteId != 0)
        {
            return;
        }
        else
        {
            foreach (uint item in Singleton<MiracleHero>.Instance.OnLineHeroRole.SpiritList.Keys)
            {
                uint outTime = 0;
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.SpiritList.TryGetValue(item, out outTime))
                {
                    if (outTime > MiracleTime.Instance.CurServerTime)
                    {
                        ElfTips.gameObject.SetActive(true);
                        return;
                    }
                }
            }
            ElfTips.gameObject.SetActive(false);
        }
    }

    //Toggle external Point setState Response
    public void OnToggleStateReset(int ToggleIndex)
    {
        // The parameter shadows the static ToggleIndex. The mount and pet cases only set the
        // toggle, while the elf case also runs the full elf switch with a null go.
        switch (ToggleIndex)
        {
            case (int)MiracleUIPetControler.Paneltype.Horse:
                btnHorse.GetComponent<UIToggle>().Set(true, true);
                break;
            case (int)MiracleUIPetControler.Paneltype.Pet:
                btnPet.GetComponent<UIToggle>().Set(true, true);
                break;
            case (int)MiracleUIPetControler.Paneltype.Elf:
                btnElf.GetComponent<UIToggle>().Set(true, true);
                OnBtnElfClick(null);
                break;
            default:
                break;
        }
    }

    public void OnDisable()
    {
        // Clearing this keeps the same-button guard from swallowing the first mount click after
        // the panel is shown again.
        lastSelectedBtn = null;
    }

    public void OnMoveOut()
    {
        lastSelectedBtn = null;
    }

    public void OnDestroy()
    {
        // Only clears the static hook if it still points at this instance, so another instance's
        // handler is left in place.
        ToggleIndex = -1;
        if (OnToggleStateChanged == (Action<int>)OnToggleStateReset)
        {
            OnToggleStateChanged = null;
        }
    }

    /// <summary>
    /// Shared entry point that lets other code select a tab by passing a Paneltype value as an int.
    /// </summary>
    public static Action<int> OnToggleStateChanged;
}
