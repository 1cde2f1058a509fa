/*
 * Shows one guild boss's remaining HP as text, a slider and an icon, and on its Go button sends
 * the hero toward that boss's spawn point. Init receives a Proto.GuildBossData and keeps it for
 * the click. OnClickGo checks level and story state, calls OpenFlower and starts DelayToGo.
 * DelayToGo retries until MiracleTaskMoveControl lets the hero move, then closes the flower, hides
 * two alliance panels and either requests a server transport or starts a walk or map change to map
 * 150.
 */
using System;
using UnityEngine;

public class MiracleAllianceDragonRankItem : MonoBehaviour
{
    /// <summary>
    /// Null until Init runs, so OnClickGo ignores clicks before then.
    /// </summary>
    private Proto.GuildBossData _bossData;
    private UILabel _hpLab;
    private UITexture _iconTexture;
    private UISlider _hpSpr;
    private Color _yellowColor;

    public void Awake()
    {
        Transform trans = transform;
        _hpLab = trans.Find("HpLab").GetComponent <UILabel>();
        _iconTexture = trans.GetComponent <UITexture>();

        UIEventListener.Get(trans.FindChild("Btn_Go").gameObject).onClick = OnClickGo;
        _hpSpr = trans.Find("HpBg/Hp").GetComponent <UISlider>();
        _yellowColor = new Color(0.2f, 1, 0, 1);
    }

    public void Init(Proto.GuildBossData data)
    {
        _bossData = data;
        var boss = InfoMgr <GuildBossInfo>.Instance.GetInfo(_bossData.infoId);

        DebugUtil.Log(_bossData.infoId + "  curHp " + _bossData.curHp + "  maxHp " + _bossData.maxHp + " monsterId " + _bossData.monsterId);
        float percent = 0;
        // Zero curHp or maxHp shows "0%" in unEnoughColor and leaves percent at 0. The slider is
        // then empty and no division by a zero maxHp happens.
        if (_bossData.curHp == 0 || _bossData.maxHp == 0)
        {
            _hpLab.text = "0%";
            _hpLab.color = ToolHelper.Instance.unEnoughColor;
        }
        else
        {
            // Example: curHp 2999 and maxHp 10000 give 0.2999. The label shows "29%" because
            // FloorToInt rounds down, and the slider gets 0.2999.
            percent = (float)_bossData.curHp / (_bossData.maxHp * 1f);
            _hpLab.text = Mathf.FloorToInt(percent * 100) + "%";
            _hpLab.color = _yellowColor;
        }

        DebugUtil.Log(_bossData.infoId + "  curHp " + _bossData.guildDmg + "  maxHp " + _bossData.totalDmg);

        _hpSpr.value = percent;

        // The icon is requested only when the boss id changes, and _lastBossID starts at -1 so the
        // first Init always loads. The id is recorded when the load is requested, so later Inits
        // with the same id never request the icon again, even if that load failed.
        if (_lastBossID != _bossData.infoId)
        {
            MiracleResourceManager.Instance.LoadAssetBundle(boss.icon, MiracleEnumType.TargetType.GUI, typeof(Texture), (UnityEngine.Object asset) =>
            {
                Texture t = (Texture)asset;
                if (t != null && _iconTexture.mainTexture != t)
                {
                    _iconTexture.mainTexture = t;
                    t = null;
                }
                else
                {
                    DebugUtil.LogError("cant find npc icon in Resources/Texture " + boss.icon);
                }
            });
            _lastBossID = _bossData.infoId;
        }
    }

    int _lastBossID = -1;

    public void OnClickGo(GameObject go)
    {
        if (_bossData == null)
            return;

        // Level 150 is required, and text 550 gets 150 as its argument.
        if (Singleton <MiracleHero>.Instance.OnLineHeroRole.level < 150)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(550, 150), true, false);
            return;
        }

        if (MiracleHero.Instance.OnLineHeroRole.isInStory)
        {
            MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(5262), true, false);
            return;
        }

        MiracleUIManager.Instance.OpenFlower();
        DelayToGo();
    }

    /// <summary>
    /// When movement is blocked, three more tries are queued at delayTimes[0..2], so delayTimes
    /// needs at least three entries. A blocked try with none pending queues three more, and the
    /// first try that can move cancels all pending ones.
    /// </summary>
    public void DelayToGo()
    {
        // PrepareToTransport runs on every try, before TaskCanMove is checked.
        MiracleTaskMoveControl.Instance.PrepareToTransport(150);
        if (!MiracleTaskMoveControl.Instance.TaskCanMove())
        {
            if (IsInvoking("DelayToGo"))
                return;
            Invoke("DelayToGo", MiracleTaskMoveControl.Instance.delayTimes[0]);
            Invoke("DelayToGo", MiracleTaskMoveControl.Instance.delayTimes[1]);
            Invoke("DelayToGo", MiracleTaskMoveControl.Instance.delayTimes[2]);
            return;
        }
        else
        {
            if (IsInvoking("DelayToGo"))
                CancelInvoke("DelayToGo");
        }

        MiracleUIManager.Instance.CoroutineCloseFlower();
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UINewAlliance_Event);
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UINewAlliance_Info);

        var worldBossInfo = InfoMgr<GuildBossInfo>.Instance.GetInfo(_bossData.infoId);
        if (worldBossInfo == null)
        {
            DebugUtil.Log("cant find GuildBossInfo " + _bossData.infoId);
            return;
        }

        // The spawn position comes from the ResourceRefreshInfo keyed by the boss's bossId. A
        // missing entry returns after the flower has already been closed and the panels hidden.
        var posInfo = InfoMgr<ResourceRefreshInfo>.Instance.GetInfo(worldBossInfo.bossId);
        if (posInfo == null)
        {
            DebugUtil.Log("cant find ResourceRefreshInfo " + worldBossInfo.bossId);
            return;
        }

        // Server positions are stored scaled by 10000, so posx 1234500 becomes 123.45. The
        // converted 2D point is then used as x and z, with y set to 0.
        var serverPos = new Vector2(posInfo.posx / 10000f, posInfo.posy / 10000f);
        var endPos = ToolHelper.Instance.Server2ClientLocation(serverPos, 150);

        Vector3 target = new Vector3(endPos.x, 0, endPos.y);
        // With free world boss delivery and a vipTransfer that converts to true, the server
        // transports the hero. Otherwise the hero walks when already on map 150, or changes to map
        // 150 first.
        if (MiracleHero.Instance.OnLineHeroRole.IsWorldBossFreeDelivery() && Convert.ToBoolean(posInfo.vipTransfer))
        {
            MiracleTaskMoveControl.Instance.TransportPositionMapIDToServer(serverPos,
                150u, worldBossInfo.bossId, Proto.RoleTransportType.RoleTransportType_Resource);
        }
        else
        {
            if (MiracleHero.Instance.OnLineHeroRole.mapId == 150)
            {
                MiracleTaskMoveControl.Instance.StartTaskMove(target, -1, MiracleEnumType.TaskClassEnum.NromalTask);
            }
            else
            {
                MiracleTaskMoveControl.Instance.ChangeToTargetMap(150, -1, MiracleEnumType.TaskClassEnum.NromalTask, target);
            }
        }
    }
}
