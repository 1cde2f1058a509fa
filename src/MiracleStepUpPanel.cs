/*
 * Shows the selected pet's step, the materials owned against the count needed, and sends the
 * step-up request. RefreshPetStepUp fills the page from a PetData and keeps it in m_pet. The
 * button handler checks the cost again from m_pet, then either opens the item-need box or asks the
 * parent MiracleUIPetControler to send the request. While the page is enabled it listens on the
 * static OnStepUpCallback, whose handler looks the pet up again by info id and refills the page.
 */
using System;
using UnityEngine;

/// <summary>
/// Step-up page of the pet panel (Pet/InterFace_Right/Panel_StepUp): the selected pet's stars and
/// what the next step costs (StepItemNum of its step, paid with the pet's own activation items and
/// the common material). The button sends the step-up request through the pet controller; the
/// reply calls OnStepUpCallback, which refreshes the page.
/// </summary>
public class MiracleStepUpPanel : MonoBehaviour
{
    /// <summary>
    /// Static, so the reply handler can reach any panel without a reference to it. After the last
    /// enabled panel unsubscribes, the field is null again, so it has to be checked before it is
    /// invoked.
    /// </summary>
    public static Action OnStepUpCallback = null;

    private UISprite m_stars;
    private UISprite m_itemIcon;
    private UILabel m_itemNumLab;
    private GameObject m_stepUpBtn;
    private GameObject m_maxObj;
    private Proto.PetData m_pet;
    /// <summary>
    /// Lets Awake and RefreshPetStepUp both call Init, whichever runs first, while the children are
    /// found and the click handler attached only once.
    /// </summary>
    private bool init = false;

    public void Init()
    {
        if (init)
            return;
        init = true;
        Transform t = transform;
        m_stars = t.FindChild("Stars").GetComponent<UISprite>();
        m_itemIcon = t.FindChild("Cost/Icon").GetComponent<UISprite>();
        m_itemNumLab = t.FindChild("Cost/Num").GetComponent<UILabel>();
        m_stepUpBtn = t.FindChild("Btn_StepUp").gameObject;
        m_maxObj = t.FindChild("Max").gameObject;
        UIEventListener.Get(m_stepUpBtn).onClick = OnClickStepUp;
    }

    public void Awake()
    {
        Init();
    }

    public void OnEnable()
    {
        OnStepUpCallback += OnStepUp;
    }

    public void OnDisable()
    {
        OnStepUpCallback -= OnStepUp;
    }

    void OnStepUp()
    {
        if (null == m_pet)
            return;
        // The reply replaced the pet in petList, so the fresh entry is looked up again.
        Proto.PetData pet = Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Find(x => x.infoId == m_pet.infoId);
        RefreshPetStepUp(pet);
    }

    public void RefreshPetStepUp(Proto.PetData pet)
    {
        // Repeated here because a caller may refresh the page before Awake has run.
        Init();
        m_pet = pet;
        if (null == pet)
        {
            m_stepUpBtn.SetActive(false);
            return;
        }
        PetInfo info = InfoMgr<PetInfo>.Instance.GetInfo((int)pet.infoId);
        m_stars.spriteName = pet.step == 0 ? "" : "Mounts_Star0" + pet.step;
        // The step is also the index into StepItemNum. With 3 entries, steps 0 to 2 have a cost
        // and step 3 counts as max. A missing row or cost array counts as max too.
        bool isMax = null == info || null == info.StepItemNum || pet.step >= info.StepItemNum.Length;
        m_maxObj.SetActive(isMax);
        m_stepUpBtn.SetActive(!isMax);
        m_itemIcon.gameObject.SetActive(!isMax);
        m_itemNumLab.gameObject.SetActive(!isMax);
        if (isMax)
            return;
        ItemInfo item = InfoMgr<ItemInfo>.Instance.GetInfo(info.activeItemId);
        if (null != item)
        {
            m_itemIcon.spriteName = item.icon;
        }
        int owned = GetOwnedCount(info);
        int need = info.StepItemNum[pet.step];
        // Owning 4 of 10 gives "[AF3339]4[-]/10", and owning 12 of 10 gives "12[-]/10".
        m_itemNumLab.text = (owned >= need ? "" : "[AF3339]") + owned + "[-]/" + need;
    }

    int GetOwnedCount(PetInfo info)
    {
        MiracleHeroBackpack bag = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack;
        // The pet's own activation item and the common material both count toward the same cost.
        return bag.GetItemCountByID(info.activeItemId) + bag.GetItemCountByID(info.CommonMaterialItem);
    }

    void OnClickStepUp(GameObject go)
    {
        if (null == m_pet)
            return;
        PetInfo info = InfoMgr<PetInfo>.Instance.GetInfo((int)m_pet.infoId);
        if (null == info || m_pet.step >= info.StepItemNum.Length)
            return;
        if (GetOwnedCount(info) < info.StepItemNum[m_pet.step])
        {
            ItemInfo item = InfoMgr<ItemInfo>.Instance.GetInfo(info.activeItemId);
            Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(item, MiracleEnumType.UIType.UIPet);
            return;
        }
        // The request goes through the nearest MiracleUIPetControler above this panel; without
        // one, the click does nothing.
        MiracleUIPetControler controler = GetComponentInParent<MiracleUIPetControler>();
        if (null != controler)
        {
            controler.StepUpPetReq(m_pet.infoId);
        }
    }
}
