/*
 * Draws the Loland city situation map: eight gate and trigger objects, three ownership points for
 * two statues and the crown, and three selection markers, all hidden in Awake. On enable it
 * requests the map summary, draws ownership from the MiracleLolandCityInstanceMessage singleton
 * and subscribes to two events. The summary response sets gate visibility and the marker, and the
 * statue notification redraws ownership from the singleton. Closing hides the panel and asks the
 * exit-instance UI to refresh its check button.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Proto;

/// <summary>
/// 罗兰城局势界面
/// </summary>
public class MiracleUILolandCitySituation : MonoBehaviour 
{
    #region Private Member
    /// <summary>
    /// This order is the bit order of doorFlag in SetMiniInfoView: indexes 0 to 2 are the outer
    /// gates, 3 and 4 the middle gates, 5 Trigger1, 6 the inner gate and 7 Trigger2.
    /// </summary>
    GameObject[] arr_gates = new GameObject[8];
    /// <summary>
    /// Index i shows the owner of statue info type i+1: types 1 and 2 are the statues and type 3 is
    /// the crown.
    /// </summary>
    UISprite[] arr_point = new UISprite[3];

    GameObject[] arr_selectmark = new GameObject[3];
    #endregion

    #region MonoMethod
    // Use this for initialization
    public void Awake() 
    {
        OnParseComponent();
	}

    public void OnEnable() 
    {
        SendMessage();
        RefreshView();
        OnRegisterEvent();
    }

    public void OnDisable() 
    {
        OnUnregisterEvent();
    }

    /// <summary>
    /// 解析组件
    /// </summary>
    public void OnParseComponent() 
    {
        arr_gates[0] = transform.Find("Node/BG_Map/map/mapCenter/UI_Dead/Gate/OuterGate1").gameObject;
        arr_gates[1] = transform.Find("Node/BG_Map/map/mapCenter/UI_Dead/Gate/OuterGate2").gameObject;
        arr_gates[2] = transform.Find("Node/BG_Map/map/mapCenter/UI_Dead/Gate/OuterGate3").gameObject;
        arr_gates[3] = transform.Find("Node/BG_Map/map/mapCenter/UI_Dead/Gate/MiddleGate1").gameObject;
        arr_gates[4] = transform.Find("Node/BG_Map/map/mapCenter/UI_Dead/Gate/MiddleGate2").gameObject;
        arr_gates[5] = transform.Find("Node/BG_Map/map/mapCenter/UI_Dead/Trigger/Trigger1").gameObject;
        arr_gates[6] = transform.Find("Node/BG_Map/map/mapCenter/UI_Dead/Gate/InnerGate").gameObject;
        arr_gates[7] = transform.Find("Node/BG_Map/map/mapCenter/UI_Dead/Trigger/Trigger2").gameObject;

        arr_point[0] = transform.Find("Node/BG_Map/map/mapCenter/UI_Statue/Point_Statue1").GetComponent<UISprite>();
        arr_point[1] = transform.Find("Node/BG_Map/map/mapCenter/UI_Statue/Point_Statue2").GetComponent<UISprite>();
        arr_point[2] = transform.Find("Node/BG_Map/map/mapCenter/UI_Statue/Point_Crown").GetComponent<UISprite>();

        arr_selectmark[0] = transform.Find("Node/BG_Map/map/mapCenter/UI_Statue/Select_Statue1").gameObject;
        arr_selectmark[1] = transform.Find("Node/BG_Map/map/mapCenter/UI_Statue/Select_Statue2").gameObject;
        arr_selectmark[2] = transform.Find("Node/BG_Map/map/mapCenter/UI_Statue/Select_Crown").gameObject;

        // Everything starts hidden until a summary response or an ownership update says otherwise.
        for (int i = 0; i < arr_gates.Length; i++) 
        {
            arr_gates[i].SetActive(false);
        }

        for (int j = 0; j < arr_point.Length; j++) 
        {
            arr_point[j].gameObject.SetActive(false);
        }

        for (int k = 0; k < arr_selectmark.Length; k++) 
        {
            arr_selectmark[k].SetActive(false);
        }

        UIEventListener.Get(transform.FindChild("Node/Btn_Closed").gameObject).onClick = OnClick_Close;
        
        // On iPhone X the first UIWidget found among the children has its left and right anchors
        // offset from iphonexOffset.
        if (MiracleGameManager.Instance.isIphoneX)
        {
            UIWidget widget = transform.GetComponentInChildren<UIWidget>();
            if (widget != null)
            {
                widget.leftAnchor.absolute = MiracleGameManager.Instance.iphonexOffset - 282;
                widget.rightAnchor.absolute = MiracleGameManager.Instance.iphonexOffset - 280;
            }
        }
    }

    /// <summary>
    /// 注册事件
    /// </summary>
    public void OnRegisterEvent()
    {
        MiracleEventCenter.Instance.Register<MiracleCmdLuoLanInstance_MiniInfoResEvt>(OnCmdLuoLanInstance_MiniInfoResEvt);
        MiracleEventCenter.Instance.Register<MiracleCmdLuoLanInstance_StatueBelongNtfEvt>(OnCmdLuoLanInstance_StatueBelongNtfEvt);
    }

    /// <summary>
    /// 注销事件
    /// </summary>
    public void OnUnregisterEvent() 
    {
        MiracleEventCenter.Instance.Unregister<MiracleCmdLuoLanInstance_MiniInfoResEvt>(OnCmdLuoLanInstance_MiniInfoResEvt);
        MiracleEventCenter.Instance.Unregister<MiracleCmdLuoLanInstance_StatueBelongNtfEvt>(OnCmdLuoLanInstance_StatueBelongNtfEvt);
    }
    #endregion

    #region Public Method
    /// <summary>
    /// 刷新界面
    /// </summary>
    public void RefreshView() 
    {
        SetStatueBelong();
    }

    /// <summary>
    /// 设置城池局势
    /// </summary>
    /// <param name="res"></param>
    public void SetMiniInfoView(CmdLuoLanInstanceMiniInfoRes res)
    {
        bool open = false;

        // A set bit hides the object and a clear bit shows it. For example, doorFlag 5 (binary
        // 101) hides OuterGate1 and OuterGate3 and shows the other six; bits above 7 are ignored.
        for (int i = 0; i < arr_gates.Length; i++) 
        {
            open = !Convert.ToBoolean(res.doorFlag & (1<<i));
            arr_gates[i].SetActive(open);
        }

        SetMark(res.mark);
    }

    public void SetMark(int mark) 
    {
        bool isActive = false;
        for (int i = 0; i < arr_selectmark.Length; i++) 
        {
            // A mark of 1 to 3 shows the matching marker; 0 or any other value hides all three.
            isActive = (mark == i + 1);
            arr_selectmark[i].SetActive(isActive);
        }
    }

    /// <summary>
    /// 设置皇冠和雕像归属
    /// </summary>
    public void SetStatueBelong() 
    {
        List<LuoLanStatueBelongInfo> info = Singleton<MiracleLolandCityInstanceMessage>.Instance.LuoLanInstanceInfo.statueInfos;

        UISprite sprite = null;
        LuoLanStatueBelongInfo tempInfo = null;

        for (int i = 0; i < arr_point.Length; i++) 
        {
            sprite = arr_point[i];
            // The lambda runs inside Find during this iteration, so capturing the loop variable i
            // picks the current type.
            tempInfo = info.Find(x => (x.type == (i + 1)));

            // A missing entry or a guildFlag of 0 hides the point. Otherwise the sprite is named
            // from the flag padded to two digits, so flag 12 gives UI_Loland_Alliance12.
            if (tempInfo == null || tempInfo.guildFlag == 0)
            {
                sprite.gameObject.SetActive(false);
            }
            else 
            {
                sprite.gameObject.SetActive(true);
                sprite.spriteName = string.Format("UI_Loland_Alliance{0}", tempInfo.guildFlag.ToString("D2"));
            }
        }
    }
    #endregion

    #region EventHandler
    public void OnClick_Close(GameObject go)
    {
        gameObject.SetActive(false);

		// After hiding, tells the exit-instance UI held by the game UI to refresh its check
		// button.
		MiracleGameManager.Instance.GameUI.m_UIFunction.m_exitInstance.RefershCheckBtn();
    }

    public void OnCmdLuoLanInstance_MiniInfoResEvt(object sender, MiracleCmdLuoLanInstance_MiniInfoResEvt evt) 
    {
        SetMiniInfoView(evt.ntf);
    }

    public void OnCmdLuoLanInstance_StatueBelongNtfEvt(object sender, MiracleCmdLuoLanInstance_StatueBelongNtfEvt evt) 
    {
        SetStatueBelong();
    }

    #endregion

    #region Private Method
    /// <summary>
    /// The response is handled by OnCmdLuoLanInstance_MiniInfoResEvt, which OnEnable registers
    /// right after this call; until then the gates and marker keep their last state, which is all
    /// hidden on first open.
    /// </summary>
    public void SendMessage() 
    {
        Singleton<MiracleLolandCityInstanceMessage>.Instance.SendCmdLuoLanInstanceMiniInfoReq();
    }
    #endregion
}
