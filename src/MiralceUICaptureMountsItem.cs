/*
 * One row of the capture-mounts list. SetData fills the map name, the opening level and up to two
 * NPC lines with counts, and activates the row only when the map exists. The Go button refuses
 * when the hero is already on that map or below its level. Otherwise it either asks for
 * confirmation, with text built from today's collect count and the maximum, or switches scene at
 * once, depending on whether "MiralceUICaptureMountsItem" is in twiceTipsHashSet.
 */
using System;
using UnityEngine;
using Proto;

public class MiralceUICaptureMountsItem : MonoBehaviour
{
    public UILabel MapLab;
    public UILabel MapLvLab;
    public UILabel Mount01Lab;
    public UILabel Mount02Lab;

    private int _mapId;
    private bool _init;
    /// <summary>
    /// Language text loaded once in Init and shown in place of a count whenever the count is
    /// negative.
    /// </summary>
    private string numStr;

    public void Init()
    {
        if (_init)
        {
            return;
        }
        _init = true;
        Transform trans = transform;

        MapLab = trans.Find("Label_Map").GetComponent<UILabel>();
        MapLvLab = trans.Find("Label_Level").GetComponent<UILabel>();
        Mount01Lab = trans.Find("Label_Mounts01").GetComponent<UILabel>();
        Mount02Lab = trans.Find("Label_Mounts02").GetComponent<UILabel>();

        UIEventListener.Get(trans.Find("Btn_Go").gameObject).onClick = GoBtn_Event;

        numStr = Singleton<MiracleLanguageManager>.Instance.GetText(5655);
    }


    public void SetData(int mapId, int npcId01, int num01, int npcId02, int num02)
    {
        Init();
        BigMapInfo mapInfo = InfoMgr<BigMapInfo>.Instance.GetInfo(mapId);
        // An unknown map leaves the row unchanged and inactive; the list hides surplus rows
        // separately.
        if (mapInfo == null)
        {
            return;
        }
        else
        {
            this.gameObject.SetActive(true);
        }
        _mapId = mapId;
        MapLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(mapInfo.nameLanID);

        // Stored for the level check in GoBtn_Event.
        _mapLevel = mapInfo.openLev;
        MapLvLab.text = mapInfo.openLev.ToString();

        NpcInfo npcInfo = InfoMgr<NpcInfo>.Instance.GetInfo(npcId01);
        // If an NPC id has no NpcInfo, its label keeps whatever text it had before.
        if (npcInfo != null)
        {
            // num01 of 3 reads "name : 3", while -1 reads "name : " followed by the placeholder
            // text.
            Mount01Lab.text = Singleton<MiracleLanguageManager>.Instance.GetText(npcInfo.nameLanID) + " : " + (num01 < 0 ? numStr : num01.ToString());
        }

        npcInfo = InfoMgr<NpcInfo>.Instance.GetInfo(npcId02);
        if (npcInfo != null)
        {
            Mount02Lab.text = Singleton<MiracleLanguageManager>.Instance.GetText(npcInfo.nameLanID) + " : " + (num02 < 0 ? numStr : num02.ToString());
        }
    }
    private int _mapLevel;
    public void GoBtn_Event(GameObject go)
    {
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId == _mapId)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5260), true, false);
            return;
        }

        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.level < _mapLevel)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5372), true, false);
            return;
        }

        // The key checked here is the same string passed to ShowBox below.
        if (!Singleton<MiracleData>.Instance.twiceTipsHashSet.Contains("MiralceUICaptureMountsItem"))
        {
            MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(
                MiracleEnumType.UIType.UIConfirm,
                Vector3.zero,
                confirm =>
                {
                    string content = Singleton<MiracleLanguageManager>.Instance.GetText(5851, Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroHorses.CollectDayTimes,MiracleGameManager.Instance.MaxCollectTimes);
                    confirm.ShowBox(content, SwitchToCaptureMounts, null,true, "MiralceUICaptureMountsItem");
                });
        }
        else
        {
            SwitchToCaptureMounts();
        }

    }
    /// <summary>
    /// Runs either directly or as the confirm callback. It changes scene to the stored map, then
    /// closes the whole capture window.
    /// </summary>
    public void SwitchToCaptureMounts()
    {
        MiracleTaskMoveControl.Instance.SwitchChangeScene(_mapId);
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UICaptureMounts);
    }
}
