/*
 * Shows one rune grid cell and decides whether it is active, can be activated or is locked. The
 * decision draws on the hero's cell data, bag contents and level, and on the static grid, item and
 * rune tables. SetData fixes index, runeId and runeState and draws the matching child objects. The
 * red-dot and inlay checks then read that runeState, so SetData must run before them. Both checks
 * share HasSameRuneTypeCheck to skip runes whose type already sits in a filled cell. Child
 * references are looked up once, by whichever of Awake, SetData or ReSetSelect runs first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Proto;

public class MiracleUIRuneItem : MonoBehaviour
{
    public GameObject m_runeActive;
    public UISprite m_icon;
    public UILabel m_level;
    public UISprite m_quality;
    public UISprite m_runeStep;
    public GameObject m_RuneLock;
    public UILabel m_unlockCondition;

    public GameObject m_runeSelect;
    public GameObject m_redTips;
    public GameObject m_labTips;

    /// <summary>
    /// Guards InitComponments so the child lookups run only once per object.
    /// </summary>
    private bool isInit = false;
    private Transform mytrans;

    /// <summary>
    /// Zero-based cell position; the grid table is read with index + 1, while the hero's
    /// runeCellInfo list is read with index itself.
    /// </summary>
    public int index;
    public int runeId;
    /// <summary>
    /// Set only by SetData; CheckWetherCanMosoic, ShowRuneGridRedTips and HasSameRuneTypeCheck all
    /// return false unless it is Active.
    /// </summary>
    public MiracleUIRuneControler.RuneState runeState;

    public void Awake()
    {
        InitComponments();
    }

    /// <summary>
    /// Finds children by fixed hierarchy paths; if a child is renamed in the prefab, FindChild
    /// returns null and the following gameObject or GetComponent access throws.
    /// </summary>
    public void InitComponments()
    {
        if (isInit)
            return;

        isInit = true;
        mytrans = transform;
        m_runeActive = mytrans.FindChild("RuneMessage").gameObject;
        m_RuneLock = mytrans.FindChild("RuneLock").gameObject;
        m_icon = m_runeActive.transform.FindChild("Rune_Icon").GetComponent<UISprite>();
        m_level = transform.FindChild("runeLevel").GetComponent<UILabel>();
        m_quality = m_runeActive.transform.FindChild("Rune_Quality").GetComponent<UISprite>();
        m_runeStep = m_runeActive.transform.FindChild("UI_RuneLevel").GetComponent<UISprite>();
        m_unlockCondition = mytrans.FindChild("RuneLock/LabelTips").GetComponent<UILabel>();
        m_runeSelect = mytrans.FindChild("Rune_Selecet").gameObject;
        m_redTips = mytrans.FindChild("RedTips").gameObject;
        m_labTips = mytrans.FindChild("LabelTips").gameObject;
    }

    /// <summary>
    /// Takes the server cell record and its position; idx 2 reads grid table row 3.
    /// </summary>
    public void SetData(RuneCell info, int idx)
    {
        InitComponments();
        index = idx;
        runeId = info.runeInfoId;
        //查询八个符文格是否能被激活(需求：XXXX级开启该栏位）
        RuneGridInfo runegrigInfo = InfoMgr<RuneGridInfo>.Instance.GetInfo(index + 1);
        // The level label is filled in every state, including locked cells.
        m_level.text = string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(6222), info.level);
        // An activated cell is Active outright; otherwise it starts DisActive and becomes
        // CanActive only when both the material and the level requirements hold.
        if (info.activated)
        {
            runeState = MiracleUIRuneControler.RuneState.Active;
        }
        else
        {
            runeState = MiracleUIRuneControler.RuneState.DisActive;
            if (runegrigInfo != null && !string.IsNullOrEmpty(runegrigInfo.activeMaterial))
            {
                // activeMaterial holds two '#'-separated numbers: the first is the item id counted
                // in the bag, the second is the count needed.
                string[] temp = runegrigInfo.activeMaterial.Split('#');
                int keyId = int.Parse(temp[0]);
                int value = int.Parse(temp[1]);

                int itemCount = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(keyId);
                // Both conditions must hold; with enough material but a hero level below
                // runeGridLevel, the cell stays DisActive.
                if (itemCount >= value && Singleton<MiracleHero>.Instance.OnLineHeroRole.level >= runegrigInfo.runeGridLevel)
                {
                    runeState = MiracleUIRuneControler.RuneState.CanActive;
                }
            }
        }
        switch (runeState)
        {
            case MiracleUIRuneControler.RuneState.None:
                break;
            case MiracleUIRuneControler.RuneState.Active:
                m_RuneLock.SetActive(false);
                m_runeActive.SetActive(true);
                m_labTips.SetActive(false);
                // ShowRuneGridRedTips reads runeState, which is why the state is assigned above,
                // before this switch.
                m_redTips.SetActive(ShowRuneGridRedTips());
                int infoId = info.runeInfoId;
                ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(infoId);
                RuneInfo runeInfo = InfoMgr<RuneInfo>.Instance.GetInfo(infoId);
                
                // Without an item row, the icon and step sprite are blanked and quality 0 is
                // passed for the frame.
                if (itemInfo != null)
                {
                    m_runeStep.gameObject.SetActive(true);
                    if (runeInfo == null)
                    {
                        m_runeStep.spriteName = "";
                    }
                    else if (runeInfo.step >= 10)
                    {
                        m_runeStep.spriteName = "UI_Rune_Lv" + runeInfo.step;
                    }
                    else
                    {
                        m_runeStep.spriteName = "UI_Rune_Lv0" + runeInfo.step;
                    }
                    m_icon.spriteName = itemInfo.icon;
                    Singleton<ToolHelper>.Instance.SetItemStaticQulity(itemInfo.color, m_quality, null);
                }
                else
                {
                    m_icon.spriteName = "";
                    Singleton<ToolHelper>.Instance.SetItemStaticQulity(0, m_quality, null);
                    m_runeStep.spriteName = "";
                }
                break;
            case MiracleUIRuneControler.RuneState.CanActive:
                m_RuneLock.SetActive(true);
                m_runeActive.SetActive(false);
                m_redTips.SetActive(true);
                m_labTips.SetActive(true);
                // CanActive shows the lock with both tip objects on and no condition text.
                m_unlockCondition.text = "";
                break;
            case MiracleUIRuneControler.RuneState.DisActive:
                m_redTips.SetActive(false);
                m_RuneLock.SetActive(true);
                m_labTips.SetActive(false);
                m_runeActive.SetActive(false);
                // Text 6221 is formatted with the required level only when the hero is below it;
                // otherwise the level is met or no grid row exists, and the label tips object is
                // shown instead.
                if (runegrigInfo != null && Singleton<MiracleHero>.Instance.OnLineHeroRole.level < runegrigInfo.runeGridLevel)
                {
                    m_unlockCondition.text = string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(6221), runegrigInfo.runeGridLevel.ToString());
                    m_labTips.SetActive(false);
                }
                else
                {
                    m_unlockCondition.text = "";
                    m_labTips.SetActive(true);
                }
                break;

        }


    }

    /// <summary>
    /// Lights the selection frame only when go is this cell's own object; calling it on every cell
    /// with the clicked object leaves just that one highlighted.
    /// </summary>
    public void ReSetSelect(GameObject go)
    {
        InitComponments();
        if (go == this.gameObject)
        {
            m_runeSelect.gameObject.SetActive(true);
        }
        else
            m_runeSelect.gameObject.SetActive(false);
    }

    /// <summary>
    /// Reports whether any bag rune could go into this cell. The cell must be Active and have a
    /// grid row. A rune qualifies when no filled cell already holds its type and the grid type is 3
    /// or equals the rune's runeType. Unlike ShowRuneGridRedTips, this check does not require the
    /// cell to be empty, ignores the rune's use level, and does not treat rune type 3 as a match.
    /// </summary>
    public bool CheckWetherCanMosoic()
    {
        if (runeState != MiracleUIRuneControler.RuneState.Active)
            return false;

        bool canMosoic = false;
        RuneGridInfo lastRuneGridInfo = null;
        RuneInfo lastRuneInfo = null;

        lastRuneGridInfo = InfoMgr<RuneGridInfo>.Instance.GetInfo(index + 1);
        if (lastRuneGridInfo == null)
            return false;

        List<MiracleItemInfo> rune = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemByItemType(ItemType.ItemType_Rune);


        // runeCellInfo is indexed with the same zero-based index, so the hero's list must hold an
        // entry for this cell.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.runeCellInfo[index].activated == true)
        {
            for (int i = 0; i < rune.Count; i++)
            {
                lastRuneInfo = InfoMgr<RuneInfo>.Instance.GetInfo(rune[i].infoId);
                if (lastRuneInfo != null)
                {

                    if (HasSameRuneTypeCheck(lastRuneInfo))
                    {
                        DebugUtil.Log("有同种符文已镶嵌");
                    }
                    else
                    {

                        if (lastRuneGridInfo.runeGridType == 3 || lastRuneGridInfo.runeGridType == lastRuneInfo.runeType)
                        {
                            DebugUtil.Log(string.Format("<color=yellow>{0}号符文格子可镶嵌{1}</color>", index + 1, lastRuneInfo.id));
                            canMosoic = true;
                            // The first qualifying rune ends the search.
                            break;
                        }
                    }
                }
               
            }
        }


        return canMosoic;
    }

    /// <summary>
    /// Decides the red dot for an Active cell. The cell must have a grid row and be activated and
    /// empty (runeInfoId 0). The bag must hold a rune within the hero's use level whose type no
    /// filled cell already holds. Its runeType must match the grid type, with 3 on either side
    /// accepted.
    /// </summary>
    public bool ShowRuneGridRedTips()
    {
        bool canMosoic = false;
        if (runeState != MiracleUIRuneControler.RuneState.Active)
            return false;
        RuneGridInfo runeGridInfo = null;
        RuneInfo runeInfo = null;
        List<RuneCell> mosoicRune = new List<RuneCell>();

        runeGridInfo = InfoMgr<RuneGridInfo>.Instance.GetInfo(index + 1);
        if (runeGridInfo == null)
            return false;

        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.runeCellInfo[index].activated == true)
        {
            List<MiracleItemInfo> rune = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemByItemType(ItemType.ItemType_Rune);
            mosoicRune = Singleton<MiracleHero>.Instance.OnLineHeroRole.runeCellInfo.FindAll(s => s.runeInfoId != 0);
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.runeCellInfo[index].runeInfoId == 0)
            {
                if (rune.Count == 0)
                {
                    canMosoic = false;
                    DebugUtil.Log("背包无符文,不可镶嵌");
                }
                else
                {
                    ItemInfo curRuneItemInfo;
                    foreach (MiracleItemInfo curItem in rune)
                    {
                        curRuneItemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(curItem.infoId);
                        // Runes above the hero's level are skipped before their rune row is read.
                        if(curRuneItemInfo.useLevel<=Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
                        {
                            runeInfo = InfoMgr<RuneInfo>.Instance.GetInfo(curItem.infoId);

                            if (HasSameRuneTypeCheck(runeInfo))
                                continue;
                            else
                            {
                                if (runeInfo.runeType == runeGridInfo.runeGridType || runeGridInfo.runeGridType == 3 || runeInfo.runeType == 3)      //满足格子类型
                                {
                                    canMosoic = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }
        // Logs an empty line when no rune fits.
        DebugUtil.Log(!canMosoic ? "" : string.Format("<color=yellow>第{0}号符文格，是否可镶嵌:{1}</color>", index + 1, canMosoic));
        return canMosoic ;
    }

    /// <summary>
    /// Returns true when any filled cell holds a rune whose table type equals the candidate's; it
    /// compares type, not runeType, and a rune already in this very cell counts too. Only Active
    /// cells search; any other state returns false.
    /// </summary>
    public bool HasSameRuneTypeCheck(RuneInfo runeinfo)
    {
        bool hasSame = false;

        List<RuneCell> mosoicRune = Singleton<MiracleHero>.Instance.OnLineHeroRole.runeCellInfo.FindAll(s => s.runeInfoId != 0);
        if (runeState == MiracleUIRuneControler.RuneState.Active)
        {
            foreach (RuneCell curCell in mosoicRune)
            {
                RuneInfo curRuneInfo = InfoMgr<RuneInfo>.Instance.GetInfo(curCell.runeInfoId);
                if (curRuneInfo != null)
                {
                    if (runeinfo.type == curRuneInfo.type)
                    {
                        hasSame = true;
                        DebugUtil.Log("has same runeType ID:" + curCell.runeInfoId);
                        break;
                    }
                }
            }

        }
        return hasSame;
    }
}
