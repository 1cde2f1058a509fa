/*
 * Shows one pending alliance join request as a row with name, level, combat power and occupation.
 * It has agree and refuse buttons that send an operation message after a permission check, and on
 * agree also a member-capacity check. Init caches the labels and wires the buttons. InitItem fills
 * the row from a GuildRequestJoinInfo. Selection and the expandable detail panel are handled
 * together with the shared alliance member data, which receives this item on click and can place a
 * detail object under the row with SetTweenTarget.
 */
using UnityEngine;
using Proto;
using System;

public class MiracleUIAllienceApplyItem : MonoBehaviour
{
    /// <summary>
    /// Nothing shown sets this to true, so InitItem calls Init on every fill.
    /// </summary>
    bool haveInit = false;

    UILabel nameLab;
    UILabel lvLab;
    UILabel powerLab;//战力
    UILabel occLab;//职务

    [HideInInspector]
    public GuildRequestJoinInfo joinData;

    Transform targetParTrans;
    [HideInInspector]
    public UIPlayTween tween;

    UISprite selectSpr;
    UISprite bgSpr;

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        Transform src = transform;
        nameLab = src.Find("Item/Label_Name").GetComponent<UILabel>();
        lvLab = src.Find("Item/Label_MemberLevel").GetComponent<UILabel>();
        powerLab = src.Find("Item/Label_MemberCombat").GetComponent<UILabel>();
        occLab = src.Find("Item/Label_AllianceOccupation").GetComponent<UILabel>();
        UIEventListener.Get(src.Find("Item/Btn_Refuse").gameObject).onClick = OnClickOperate;
        UIEventListener.Get(src.Find("Item/Btn_Agree").gameObject).onClick = OnClickOperate;

        targetParTrans = src.Find("Tween/UI_DetailsBG").transform;
        tween = src.Find("Item").GetComponent<UIPlayTween>();
        UIEventListener.Get(src.Find("Item").gameObject).onClick = OnClickSelect;
        // The detail section starts hidden, and selSpr starts disabled until the row is selected.
        tween.tweenTarget.gameObject.SetActive(false);

        selectSpr = src.Find("Item/UI_BrightBG").GetComponent<UISprite>();
        bgSpr = src.Find("Item/Bg").GetComponent<UISprite>();
        selectSpr.enabled = false;
    }

    public void OnClickSelect(GameObject go)
    {
        // The shared member view gets this row's highlight sprite and the row itself, so it can
        // manage the highlight and the detail panel across rows.
        Singleton<MiracleAllienceData>.Instance.allienceMember.OnClickSelectAllienceApply(selectSpr, this);
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    /// <param name="data"></param>
    public void InitItem(GuildRequestJoinInfo data)
    {
        if (!haveInit)
            Init();
        joinData = data;

        //名称
        nameLab.text = Singleton<ToolHelper>.Instance.ConvertByteToString(data.name);
        //等级
        lvLab.text = Singleton<ToolHelper>.Instance.GetCurLvlShowName(data.level);
        //战力
        powerLab.text = data.pkPoint.ToString();

        // If no OccupationInfo matches, occLab keeps its previous text.
        OccupationInfo oInfo = InfoMgr<OccupationInfo>.Instance.GetInfo(data.occupation);
        if (null != oInfo)
        {
            occLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(oInfo.nameId);
        }
    }

    /// <summary>
    /// 操作同意还是拒绝
    /// </summary>
    /// <param name="go"></param>
    public void OnClickOperate(GameObject go)
    {
        // Both buttons are blocked with an error tip when the hero's alliance does not allow
        // accepting join requests.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.canAskJoinAccept == false)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5076));
            return;
        }
        ulong mark = 0;
        if (go.name.Equals("Btn_Agree", StringComparison.OrdinalIgnoreCase))
        {
            // Members plus backup members are compared with the limit for the alliance level.
            // Example: 28 + 2 against a limit of 30 gives 30 >= 30, so agree is refused.
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.memCount + Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.backUpMemCount >= Singleton<MiracleAllienceData>.Instance.GetAllienceMaxNormalUnMormalMemberCount(Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.level))
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90003314));
                DebugUtil.Log(Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.memCount + " back " + Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.backUpMemCount + " max " + Singleton<MiracleAllienceData>.Instance.GetAllienceMaxNormalUnMormalMemberCount(Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.level));
                return;
            }
            // Agree sends mark 1. Refuse sends the default 0.
            mark = 1;
        }
        Singleton<MiracleAllienceData>.Instance.SendOperateAllienceMsg(8, "", mark, joinData.id);
    }

    /// <summary>
    /// Reparents go under this row's detail background and resets its local position to zero and
    /// its scale to one.
    /// </summary>
    public void SetTweenTarget(GameObject go)
    {
        go.transform.parent = targetParTrans;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
    }
}
