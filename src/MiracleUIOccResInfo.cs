/*
 * Shows the capture progress of one resource area with UI sprites: a background and five cells
 * that follow the same rules as the in-world progress effects. The area is chosen by the id passed
 * to SetData, and everything starts hidden. Area info updates are received only while the
 * component is enabled.
 */
using Proto;
using System.Collections.Generic;
using UnityEngine;

public class MiracleUIOccResInfo : MonoBehaviour
{
    private UISprite sprite_Bg;                                  //容器
    private List<UISprite> lst_Cell = new List<UISprite>();      //cell;
 
    /// <summary>
    /// Compared with each event's resAreaId; it stays 0 until SetData is called.
    /// </summary>
    private int resAreaId;

    public void SetData(int id)
    {
        resAreaId = id;
    }

    #region MonoBehaviour
    private void Awake()
    {
        OnParseComponent();
    }
 
    private void OnEnable()
    {
        OnRegisterEvent();
    }
 
    private void OnDisable()
    {
        OnUnregisterEvent();
    }
    #endregion

    public void OnParseComponent()
    {
        sprite_Bg = base.transform.FindChild("Sprite_Bg").GetComponent<UISprite>();
 
        UISprite sprite = null;
        // i runs from 1 to 5, giving "Cell/Sprite_Cell_01" through "Cell/Sprite_Cell_05", so list
        // index 0 is cell 01.
        for (int i = 1; i < 6; i++)
        {
            sprite = base.transform.FindChild(string.Format("Cell/Sprite_Cell_0{0}", i)).GetComponent<UISprite>();
            lst_Cell.Add(sprite);
        }
 
        sprite_Bg.gameObject.SetActive(false);
        for (int i = 0; i < lst_Cell.Count; i++)
        {
            lst_Cell[i].gameObject.SetActive(false);
        }
    }
 
    public void OnRegisterEvent()
    {
        MiracleEventCenter.Instance.Register<PVPInsResAreaInfo>(PVPInstanceUpdateResAreaInfoNtf);
    }
 
    public void OnUnregisterEvent()
    {
        MiracleEventCenter.Instance.Unregister<PVPInsResAreaInfo>(PVPInstanceUpdateResAreaInfoNtf);
    }

    public void PVPInstanceUpdateResAreaInfoNtf(object o, PVPInsResAreaInfo evt)
    {
        if (evt == null || evt.resAreaId != resAreaId)
        {
            return;
        }
 
        int roleCamp = Singleton<MiraclePVPInstanceMessage>.Instance.GetRoleCamp(Singleton<MiracleHero>.Instance.onLineRoleID);
        // processCamp 0 means no capture is running, so the background and every cell are hidden.
        if (evt.processCamp == 0)
        {
            sprite_Bg.gameObject.SetActive(false);
            for (int i = 0; i < lst_Cell.Count; i++)
            {
                lst_Cell[i].gameObject.SetActive(false);
            }
            return;
        }
        sprite_Bg.gameObject.SetActive(true);
        // The 02 sprites mark a capture by the local role's camp, and the 01 sprites mark a
        // capture by any other camp.
        sprite_Bg.spriteName = evt.processCamp == roleCamp ? "UI_SiYuanBg02" : "UI_SiYuanBg01";
 
        for (int i = 0; i < lst_Cell.Count; i++)
        {
            // Example with curProcess 2 and isBreak true: cells 0 and 1 use the camp line, cell 2
            // uses the 03 break line, and cells 3 and 4 are hidden.
            if (i < evt.curProcess)
            {
                lst_Cell[i].gameObject.SetActive(true);
                lst_Cell[i].spriteName = evt.processCamp == roleCamp ? "UI_SiYuanLine02" : "UI_SiYuanLine01";
            }
            else if (i == evt.curProcess && evt.isBreak)
            {
                lst_Cell[i].gameObject.SetActive(true);
                lst_Cell[i].spriteName = "UI_SiYuanLine03";
            }
            else
            {
                lst_Cell[i].gameObject.SetActive(false);
            }
        }
    }
}
