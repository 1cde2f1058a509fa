/*
 * A single cell in a rune inlay list. Init finds the child widgets once by fixed paths, and Awake,
 * SetData and ResetSelect all call it first so those lookups are shared. SetData fills the lock
 * mark, count, quality frame and icon from the item table. For rune entries it also sets a step
 * badge and shows an arrow when this rune scores higher than the rune in the online hero's
 * currently selected rune cell. ResetSelect turns on the highlight only on the cell whose object
 * it is given.
 */
using UnityEngine;

public class MiracleUIRuneMosoicItem : MonoBehaviour {

    public UISprite spr_lock;
    public UISprite spr_icon;
    public UILabel lab_num;
    public UISprite spr_select;
    public UISprite spr_quality;
    public UISprite spr_runeLvl;
    public GameObject spr_UI_EquipArrow;

    public MiracleItemInfo itemInfo;
    public int infoId;
    /// <summary>
    /// Guard that stops Init from running twice, because Awake, SetData and ResetSelect each call
    /// it.
    /// </summary>
    private bool isInit = false;
    private Transform myTrans;

    public void Awake()
    {
        Init();
    }

    /// <summary>
    /// FindChild returns null when a path is missing, so the chained GetComponent or gameObject
    /// access then throws.
    /// </summary>
    public void Init()
    {
        if (isInit)
            return;
        isInit = true;

        myTrans = transform;

        spr_lock = myTrans.FindChild("lock").GetComponent<UISprite>();
        spr_icon = myTrans.FindChild("UI_ICON").GetComponent<UISprite>();
        lab_num = myTrans.FindChild("lab_Num").GetComponent<UILabel>();
        spr_select = myTrans.FindChild("UI_Select").GetComponent<UISprite>();
        spr_quality = myTrans.FindChild("UI_QualityMark").GetComponent<UISprite>();
        spr_runeLvl = myTrans.FindChild("UI_ICON/UI_RuneLock").GetComponent<UISprite>();
        spr_UI_EquipArrow = myTrans.FindChild("UI_EquipArrow").gameObject;
    }

    public void SetData(MiracleItemInfo info)
    {
        // Called here so SetData works even when it runs before Awake has.
        Init();
        infoId = info.infoId;
        itemInfo = info;
        DebugUtil.Log(string.Format("itemId:{0} infoId:{1} isBind:{2} count:{3}", info.itemId, info.infoId, info.isBind, info.count));
        // The display row is looked up by infoId, not by itemId.
        ItemInfo infoLocal = InfoMgr<ItemInfo>.Instance.GetInfo(infoId);
        spr_lock.gameObject.SetActive(info.isBind);
        // The count shows only when it is above 1: count 1 leaves the label empty, and count 5
        // shows "5".
        lab_num.text = (info.count>1)?info.count.ToString():"";
        Singleton<ToolHelper>.Instance.SetItemStaticQulity(infoLocal.color, spr_quality);
        spr_icon.spriteName = infoLocal.icon;


        #region spec

        // This is null for non-rune items, and then the badge and the arrow are left untouched.
        RuneInfo curRuneInfo = InfoMgr<RuneInfo>.Instance.GetInfo(infoId);
        
        // Reads the rune id in the cell chosen by curSelectGrid, where 0 means the cell is empty
        // and no comparison row is loaded.
        int curGridInfoId = Singleton<MiracleHero>.Instance.OnLineHeroRole.runeCellInfo[MiracleUIRuneControler.Instance.curSelectGrid].runeInfoId;
        RuneInfo curGridRuneInfo = null;
        if (curGridInfoId != 0)
            curGridRuneInfo = InfoMgr<RuneInfo>.Instance.GetInfo(curGridInfoId);

        if (curRuneInfo != null)
        {
            spr_runeLvl.gameObject.SetActive(true);
            // Steps below 10 are zero-padded to two digits: step 7 gives "UI_Rune_Lv07" and step
            // 12 gives "UI_Rune_Lv12".
            if (curRuneInfo.step >= 10)
            {
                spr_runeLvl.spriteName = "UI_Rune_Lv" + curRuneInfo.step.ToString(); ;
            }
            else
            {
                spr_runeLvl.spriteName = "UI_Rune_Lv0" + curRuneInfo.step.ToString(); ;
            }
            

            // The arrow needs a strictly higher score, so an equal score hides it, while an empty
            // cell always shows it.
            if (curGridRuneInfo != null)
            {
                if (curRuneInfo.score > curGridRuneInfo.score)
                {
                    spr_UI_EquipArrow.SetActive(true);
                }
                else
                {
                    spr_UI_EquipArrow.SetActive(false);
                }
            }
            else
                spr_UI_EquipArrow.SetActive(true);
        }
        
        #endregion


    }

    public void ResetSelect(GameObject go)
    {
        Init();
        // Instance ids are compared, so only the cell that is go lights up, and calling this on
        // every cell with the same object leaves one highlight.
        if (go.GetInstanceID() == this.gameObject.GetInstanceID())
        {
            spr_select.gameObject.SetActive(true);
        }
        else
        {
            spr_select.gameObject.SetActive(false);
        }
    }
}
