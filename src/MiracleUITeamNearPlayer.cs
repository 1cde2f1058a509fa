/*
 * Shows a nearby player who can be invited to the team. Awake caches the widgets, and SetData
 * stores the role id and fills the icon, level and name. Pressing apply swaps the button for the
 * applied mark and sends TeamInviteToTeamReq with the stored id. OnEnable resets the entry to the
 * unapplied state and binds the click again.
 */
using System;
using UnityEngine;

public class MiracleUITeamNearPlayer : MonoBehaviour
{
    public GameObject ApplyBtn;
    public GameObject UI_ApplyMark;
    public UISprite icon;
    public UILabel LevelLab;
    public UILabel NameLab;

    private UInt64 _roleId;
    
    public void Awake()
    {
        Transform tran = transform;
        ApplyBtn = tran.FindChild("Btn_Apply").gameObject;
        UI_ApplyMark = tran.FindChild("UI_ApplyMark").gameObject;
        icon = tran.FindChild("Member01/Sprite").GetComponent<UISprite>();
        LevelLab = tran.FindChild("Member01/Label_Level").GetComponent<UILabel>();
        NameLab = tran.FindChild("Label_Name").GetComponent<UILabel>();
    }
    void OnEnable()
    {
        SetApplyState(false);
        UIEventListener.Get(ApplyBtn).onClick = ApplyBtn_Event;
    }

    void OnDisable()
    {
    }

    #region
    public void ApplyBtn_Event(GameObject go)
    {
        SetApplyState(true);

        Singleton<MiracleTeamMessage>.Instance.TeamInviteToTeamReq(_roleId);
    }
    #endregion
    #region 功能方法
    public void SetApplyState(bool isApply)
    {
        // Does nothing while the entry is inactive in the hierarchy. OnEnable resets the state on
        // each activation anyway.
        if (!gameObject.activeInHierarchy)
        {
            return;
        }
        UI_ApplyMark.SetActive(isApply);
        ApplyBtn.SetActive(!isApply);
    }

    public void SetData(UInt64 roleId, UInt32 occu, string lv, string name, int headIconmId)
    {
        // Ignored until Awake has cached the widgets.
        if (icon == null) return;
        _roleId = roleId;
        icon.spriteName = Singleton<ToolHelper>.Instance.GetHeadCicleIconNameByHeadIconID(headIconmId);
        // lv must parse as an int, or int.Parse throws FormatException.
        LevelLab.text = Singleton<ToolHelper>.Instance.GetCurLvlShowName(int.Parse(lv));
        NameLab.text = name;
    }
    #endregion
}
