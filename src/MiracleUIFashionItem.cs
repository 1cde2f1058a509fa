/*
 * Shows one fashion item cell: quality frame, icon, worn marker, mask and "can get" label. Either
 * setter caches the data and a click callback, then picks one state in this order: worn,
 * activatable but not yet activated, activated, or locked. SetAttrData checks equiped for the worn
 * state, and SetApearData checks isAppearEquiped. A click passes the cached data to the callback
 * and then shows the selection frame.
 */
using System;
using UnityEngine;

/// <summary>
/// 时装item
/// </summary>
public class MiracleUIFashionItem : MonoBehaviour
{
    #region 属性

    public GameObject StateGo;

    public UISprite Qulity;//品质

    public GameObject SelectGo;//选中框

    public UISprite Icon;//图标

    public GameObject Mask;//遮罩

    public GameObject CanActiveGo;//可获得 可激活

    /// <summary>
    /// Guards Init so the child lookups and the click binding happen once; both setters call Init
    /// first.
    /// </summary>
    private bool _init = false;

    private Action<MiracleUIFashionItemData> clickCallback;
    public MiracleUIFashionItemData cacheData;

    #endregion



    #region 函数
    // init
    public void Init()
    {
        if (_init)
        {
            return;
        }

        _init = true;
        Transform window = this.transform;

        StateGo = window.Find("Sprite").gameObject;//已穿戴

        Qulity = window.Find("qulity").GetComponent<UISprite>();

        SelectGo = window.Find("Select").gameObject;

        Icon = window.Find("Icon").GetComponent<UISprite>();

        Mask = window.Find("mask").gameObject;

        CanActiveGo = window.Find("material").gameObject;

        UIEventListener.Get(this.gameObject).onClick = OnClicked;

        // New cells start unselected.
        SelectItem(false);
    }

    //设置属性
    public void SetAttrData(MiracleUIFashionItemData data, Action<MiracleUIFashionItemData> clickedCallback)
    {
        Init();
        clickCallback = clickedCallback;
        cacheData = data;

        var q = InfoMgr<FashionDress>.Instance.GetInfo((int)data.cfgId).quality;
        Singleton<ToolHelper>.Instance.SetItemStaticQulity(q, Qulity);

        Icon.alpha = 1f;

        //已经穿戴
        if (data.equiped == true)
        {
            StateGo.SetActive(true);
            Mask.SetActive(false);
            CanActiveGo.SetActive(false);
        }
        else if (!data.alreadyActivity && data.canActivity)
        {
            // Activatable but not yet activated: shows the "can get" label with text 560000002.
            StateGo.SetActive(false);
            Mask.SetActive(false);
            CanActiveGo.SetActive(true);
            //可获得
            CanActiveGo.GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetText(560000002);
        }
        else if (data.alreadyActivity)
        {
            // Already activated: no marker, no mask and the label text is cleared.
            StateGo.SetActive(false);
            Mask.SetActive(false);
            CanActiveGo.SetActive(false);
            CanActiveGo.GetComponent<UILabel>().text = "";
        }
        else//不可激活
        {
            // Locked: mask on and icon at half alpha.
            StateGo.SetActive(false);
            Mask.SetActive(true);
            // The label follows canActivity, but reaching this branch means canActivity is false,
            // so it stays hidden.
            CanActiveGo.SetActive(data.canActivity);


            Icon.alpha = 0.5f;

        }

        Icon.spriteName = InfoMgr<FashionDress>.Instance.GetInfo((int)data.cfgId).icon;
    }

    /// <summary>
    /// Same state logic as SetAttrData, except the worn marker follows isAppearEquiped instead of
    /// equiped.
    /// </summary>
    public void SetApearData(MiracleUIFashionItemData data, Action<MiracleUIFashionItemData> clickedCallback)
    {

        Init();
        clickCallback = clickedCallback;
        cacheData = data;

        var q = InfoMgr<FashionDress>.Instance.GetInfo((int)data.cfgId).quality;
        Singleton<ToolHelper>.Instance.SetItemStaticQulity(q, Qulity);

        Icon.alpha = 1f;

        //已经穿戴
        if (data.isAppearEquiped == true)
        {
            StateGo.SetActive(true);
            Mask.SetActive(false);
            CanActiveGo.SetActive(false);
        }
        else if (!data.alreadyActivity && data.canActivity)
        {
            StateGo.SetActive(false);
            Mask.SetActive(false);
            CanActiveGo.SetActive(true);
            //可获得
            CanActiveGo.GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetText(560000002);
        }
        else if (data.alreadyActivity)
        {
            StateGo.SetActive(false);
            Mask.SetActive(false);
            CanActiveGo.SetActive(false);
            CanActiveGo.GetComponent<UILabel>().text = "";
        }
        else//不可激活
        {
            StateGo.SetActive(false);
            Mask.SetActive(true);
            CanActiveGo.SetActive(data.canActivity);

            Icon.alpha = 0.5f;
        }

        Icon.spriteName = InfoMgr<FashionDress>.Instance.GetInfo((int)data.cfgId).icon;
    }

    public void OnClicked(GameObject obj)
    {
        // Calls the callback stored by the last setter call before showing the selection frame; a
        // click before any setter call finds no callback set.
        clickCallback(cacheData);
        SelectItem(true);
    }

    public void SelectItem(bool select)
    {
        SelectGo.SetActive(select);
    }
    #endregion
}
