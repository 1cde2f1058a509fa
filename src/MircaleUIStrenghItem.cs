/*
 * Shows one refine attribute of a god equipment: its name, its formatted value, a progress bar
 * against a configured maximum, and a lock toggle. Awake caches the child widgets. UpdateView
 * fills them from a GodEquipActivateAttr and its config rows. SetPosInfo records the equipment id
 * and slot index that SendChangeLockAttrReq puts into the lock-change request. Clicking the lock
 * sends that request at once for a type 1 attribute; for other types it first shows a confirmation
 * box, unless that tip key is already in twiceTipsHashSet.
 */
using UnityEngine;
using System;

using Proto;
using ProtoBuf;

public class MircaleUIStrenghItem : MonoBehaviour
{
    /// <summary>
    /// Offset added to an attribute id to get its surface text id.
    /// </summary>
    private const int baseId = 1000;

    private UILabel m_attrName;

    private UILabel m_attrVal;
    private UILabel m_arrowNum;
    public UISprite spr_ExpLine;
	public UISprite spr_Bar;

    private Proto.GodEquipActivateAttr m_attrData;
    private UISprite m_attrLock;

    /// <summary>
    /// Equipment id and slot index set by SetPosInfo; both are copied into every lock-change
    /// request this row sends.
    /// </summary>
    private int numId;
    private uint pos;

    /// <summary>
    /// Attribute type taken from the last UpdateView data. A lock change requests the other state:
    /// 0 becomes 1, and any other value becomes 0.
    /// </summary>
    private uint type;
    public void Awake()
    {
        InitComponet();
    }
    public void Start()
    {

    }

    public void Update()
    {

    }
    #region 所有初始化
    /// <summary>
    /// Full length of the progress line. InitComponet replaces the default with the prefab sprite's
    /// width, and ShowProcessBar scales against this value.
    /// </summary>
    public int width = 186;
    private bool init;

    public void InitComponet()
    {
        if (init)
            return;

        init = true;

        Transform tf = this.transform;

        m_attrName = tf.FindChild("Label_name").GetComponent<UILabel>();
        m_attrName.text = "";

        m_attrVal = tf.FindChild("Num_Label").GetComponent<UILabel>();
        spr_ExpLine = tf.FindChild("UI_LineBG/Sprite").GetComponent<UISprite>();
        width = spr_ExpLine.width;
        spr_Bar = tf.FindChild("UI_LineBG/Sprite/Deco").GetComponent<UISprite>();
        m_arrowNum = tf.FindChild("AddNum_Label").GetComponent<UILabel>();
        m_attrLock = tf.FindChild("Lock").GetComponent<UISprite>();

        // Clicks on the lock sprite go to ChangeLockAttr, which may confirm first and then send.
        UIEventListener.Get(m_attrLock.gameObject).onClick = ChangeLockAttr;
        m_arrowNum.gameObject.SetActive(false);
        
    }

    public void ChangeLockAttr(GameObject go)
    {
        InitComponet();
        // Type 1 attributes skip the confirmation entirely. Other types are asked to confirm only
        // while the tip key is absent from twiceTipsHashSet.
        if (type == 1)
        {
            SendChangeLockAttrReq();
            return;
        }
        if (!Singleton<MiracleData>.Instance.twiceTipsHashSet.Contains("MiracleGodEquipLockAttrTips"))
        {
            MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIConfirmBox, Vector3.zero, (box)=> {
                string t = Singleton<MiracleLanguageManager>.Instance.GetText(1323, new object[]{});
                // The same tip key checked above is passed to the box, and SendChangeLockAttrReq
                // is the action the box runs.
                box.ShowBox(t, SendChangeLockAttrReq, null,true, "MiracleGodEquipLockAttrTips");
            });
            return;
        }
        SendChangeLockAttrReq();

    }
   

    #endregion

    public void SendChangeLockAttrReq()
    {
        Proto.CmdGodEquipChangeLockAttrReq req = new Proto.CmdGodEquipChangeLockAttrReq();
        req.id = numId;
        req.pos = pos;
        // Example: a row of type 0 asks for type 1, and a row of type 1 asks for type 0. The reply
        // handler in the widget then writes the new type back into ActiveAttrList.
        if (type == 0)
        {
            req.type = 1;
        }
        else
        {
            req.type = 0;
        }
        byte[] buff1 = Message<GodEquipChangeLockAttrReq>.Instance.GetData<Proto.CmdGodEquipChangeLockAttrReq>(req);
        Net.NetClient.Instance.SendData(buff1, true);
    }
    /// <summary>
    /// 设置每条属性信息
    /// </summary>
    /// <param name="data"></param>
    public void UpdateView(Proto.GodEquipActivateAttr data,bool isNew = false)
    {
        InitComponet();

        m_attrData = data;
        // Null data hides the row and returns, leaving the labels, lock and bar from any earlier
        // data.
        this.gameObject.SetActive(data != null);
        if (data == null)
        {
            return;
        }
        // The attribute's config row gives both the real attribute id and the bar maximum.
        GodEquipActiveAttrInfo godEquipActiveAttrInfo = InfoMgr<GodEquipActiveAttrInfo>.Instance.GetInfo(m_attrData.attrId);

        //初始化锁
		type = (uint)m_attrData.type;
        // The lock is refreshed before the config check, so it updates even when no config row
        // exists.
        UpdateLockState(m_attrData.type == 1);

        int currVal = 0;
        currVal = m_attrData.attrVal;

        int totalVal = 0;
        string valStr = "";

        // Without a config row, only the lock is refreshed; the name, value and bar keep their old
        // content.
        if (godEquipActiveAttrInfo != null)
        {
            totalVal = godEquipActiveAttrInfo.maxAdvancedStrengh;

            AttrInfo attrInfo = InfoMgr<AttrInfo>.Instance.GetInfo(godEquipActiveAttrInfo.attrID);
            if (attrInfo != null)
            {
                // Type 1 shows the raw value. Type 2 uses integer division by 100, so 1550 shows
                // as +15%. Any other type leaves the value label unchanged.
                if (attrInfo.attrType == 1)
                {
                    valStr = string.Format("+{0}", currVal);
                    m_attrVal.text = valStr;
                }
                else if (attrInfo.attrType == 2)
                {
                    valStr = string.Format("+{0}%", currVal / 100);
                    m_attrVal.text = valStr;
                }

                m_attrName.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(godEquipActiveAttrInfo.attrID + baseId, new object[] { });
            }
            else
            {
                // Ids missing from AttrInfo are looked up as special attributes and shown as raw
                // values. If neither table has the id, both labels stay unchanged.
                SpecialAttrInfo specialAttrInfo = InfoMgr<SpecialAttrInfo>.Instance.GetInfo(godEquipActiveAttrInfo.attrID);
                if (specialAttrInfo != null)
                {
                    valStr = string.Format("+{0}", currVal);
                    m_attrVal.text = valStr;
                    m_attrName.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(godEquipActiveAttrInfo.attrID + baseId, new object[] { });
                }
            }



            // The bar runs from the current value up to maxAdvancedStrengh.
            ShowProcessBar(currVal, totalVal);
        }

    }

    public void SetPosInfo(int id,UInt32 p)
    {
        numId = id;
        pos = p;
    }

    /// <summary>
    /// 更新刷新状态
    /// </summary>
    /// <param name="show"></param>
    public void UpdateLockState(bool show)
    {
        InitComponet();
        // For rows not of type 1, the lock visibility depends on GetLockAttrNum. For example, with
        // 4 active attributes and 3 counted, both conditions hold and the sprite is hidden.
        if (!show)
        {
            //当可锁的属性为1条并且未锁定状态，当保护属性数量满3条隐藏
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroGodEquipData.GetLockAttrNum() + 1 == Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroGodEquipData.ActiveAttrList.Count || Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroGodEquipData.GetLockAttrNum() == 3)
            {
                m_attrLock.gameObject.SetActive(false);
                return;
            }
            else
            {

                m_attrLock.gameObject.SetActive(true);
                m_attrLock.spriteName = "UI_GodEquipLock01";
                return;
            }

        }
        else
        {
            // Type 1 rows always show the lock, with the second sprite, so the player can click it
            // to switch back.
            m_attrLock.gameObject.SetActive(true);
            m_attrLock.spriteName = "UI_GodEquipLock02";
        }
    }
    /// <summary>
    /// Shows or hides only the lock, without touching its sprite; the preview rows call it with
    /// false.
    /// </summary>
    public void NewAttrHideLock(bool show)
    {
        InitComponet();
        m_attrLock.gameObject.SetActive(show);
    }
    public void ShowProcessBar(int FZ, int FM)
    {
        // A zero maximum leaves the bar untouched, which also avoids dividing by zero.
        if (FM != 0)
        {
            // Bar length is ceil(FZ * width / FM). For example, value 50, maximum 200 and width
            // 186 give 46.5, which rounds up to 47.
            int len = Mathf.CeilToInt((FZ * width * 1.0f) / FM);
            if (len >= width)
            {
                spr_ExpLine.width = width;
                spr_ExpLine.enabled = true;
                spr_Bar.enabled = true;
                return;
            }
            else if (len <= 0)
            {
                // A zero or negative length collapses the line and disables the end decoration.
                spr_ExpLine.width = 0;
                spr_Bar.enabled = false;
                return;
            }
            else
            {
                spr_ExpLine.width = len;
                // Under 10 pixels, the decoration is placed at line width minus 20, so a 6-pixel
                // line puts it at x = -14. Longer lines do not reset this position.
                if (len < 10)
                {
                    spr_Bar.transform.localPosition = new Vector3(spr_ExpLine.width - 20, 0);
                }
                spr_Bar.enabled = true;
                // NGUI's MarkAsChanged makes the decoration be rebuilt with the new state.
                spr_Bar.MarkAsChanged();
            }
        }

    }
}
