/*
 * Shows one guild boss as an entry in the alliance dragon crusade list, with its name, remaining
 * HP percentage, HP bar, icon, open or closed state and a battle mark. Init finds the child
 * widgets on its first call and then refreshes them from the given GuildBossData each time it
 * runs. The Go button checks level and story state and shows the loading flower. DelayToGo then
 * keeps retrying through Invoke until the task mover allows movement, hides the alliance panels
 * and sends the hero to the boss on map 150. The parent control drives the matching entry by
 * infoId through SetSelectState and MoveToBossById.
 */
using UnityEngine;
using System;
using Proto;

public class MiracleUIAllenceDragonCrusadeItem : MonoBehaviour
{
    /// <summary>
    /// Init calls SelectBoss on this, so it must be assigned before Init runs for the boss whose
    /// infoId matches selectGuildBossInfoId.
    /// </summary>
    public MiracleUIAllenceDragonCrusadeControl m_AllenceDragonCrusade;
    private UILabel nameLab;
    private UILabel curHpLab;
    private UITexture iconTexture;
    private GameObject goBtnObj;
    private GameObject _battleMark;
    private GameObject _open;
    private GameObject _noOpen;
    private UISlider hpSpr;

    private GuildBossData bossData;
    /// <summary>
    /// Starts at -1 so that the first Init always loads the icon.
    /// </summary>
    private int lastBossID = -1;

    public void Init(GuildBossData data)
    {
        // A null nameLab marks the first call, so the child lookups and handler wiring run once
        // per instance.
        if (null == nameLab)
        {
            Transform root = transform;
            nameLab = root.Find("Open/Label_Name").GetComponent<UILabel>();
            curHpLab = root.Find("Open/Label_SurplusHp/Label_SurplusHpNum").GetComponent<UILabel>();
            iconTexture = root.Find("Sprite_MongsterIcon").GetComponent<UITexture>();

            // The leader check runs only on the first Init, so ClickBtn gets its handler only if
            // the role was leader at that moment.
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.leaderId == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
            {
                UIEventListener.Get(root.FindChild("ClickBtn").gameObject).onClick = MongsterIconClick;
            }

            hpSpr = root.Find("Open/HpBg/Hp").GetComponent<UISlider>();

            goBtnObj = root.Find("Btn_Go").gameObject;
            UIEventListener.Get(goBtnObj).onClick = OnClickGo;
            _battleMark = root.FindChild("BattleMark").gameObject;
            _open = root.FindChild("Open").gameObject;
            _noOpen = root.FindChild("NoOpen").gameObject;
        }

        bossData = data;
        GuildBossInfo boss = InfoMgr<GuildBossInfo>.Instance.GetInfo(bossData.infoId);
        nameLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(boss.nameID);
        DebugUtil.Log(bossData.infoId.ToString() + "  curHp " + bossData.curHp.ToString() + "  maxHp " + bossData.maxHp.ToString() + " monsterId " + bossData.monsterId);

        float curValue = 0f;       
        // Example: curHp 3000 and maxHp 12000 give 0.25, shown as "25%". FloorToInt rounds down,
        // so 999 of 1000 shows "99%".
        curValue = (float)bossData.curHp / ((float)bossData.maxHp * 1f);
        curHpLab.text = Mathf.FloorToInt(curValue * 100f).ToString() + "%";
        DebugUtil.Log(bossData.infoId.ToString() + "  curHp " + bossData.guildDmg.ToString() + "  maxHp " + bossData.totalDmg.ToString());
        UpdateHp(curValue);

        // The icon loads again only when the boss infoId changes, so repeated Init calls for the
        // same boss keep the current texture.
        if (lastBossID != bossData.infoId)
        {
            MiracleResourceManager.Instance.LoadAssetBundle(boss.icon, MiracleEnumType.TargetType.Textrue, typeof(Texture), delegate(UnityEngine.Object asset)
            {
                Texture image = asset as Texture;
                if (image != null && iconTexture.mainTexture != image)
                {
                    iconTexture.mainTexture = image;
                    image = null;
                }
                else
                {
                    DebugUtil.LogError("cant find npc icon in Resources/Texture " + boss.icon);
                }
            });
            lastBossID = bossData.infoId;
        }

        // A boss at 0 HP shows the NoOpen panel only when dragOpened is set; otherwise the Open
        // panel stays visible.
        if (Singleton<MiracleAllienceData>.Instance.dragOpened && bossData.curHp == 0)
        {
            _open.SetActive(false);
            _noOpen.SetActive(true);
        }
        else
        {
            _open.SetActive(true);
            _noOpen.SetActive(false);
        }
        // The selected boss id is kept in the alliance data singleton, so an entry rebuilt by Init
        // selects itself again through the parent.
        if (Singleton<MiracleAllienceData>.Instance.selectGuildBossInfoId == bossData.infoId)
        {
            m_AllenceDragonCrusade.SelectBoss(bossData.infoId);
        }
    }
    /// <summary>
    /// Under free world-boss delivery, the label's localizer is turned off so that text 575 is not
    /// overwritten; otherwise OnLocalize restores the localized text.
    /// </summary>
    public void CheckIsWorldBossFreeDelivery(){
        UILabel timesLab = transform.FindChild("BtnGoTo/Label_GoTo").GetComponent<UILabel>();
        if (timesLab != null && Singleton<MiracleHero>.Instance.OnLineHeroRole.IsWorldBossFreeDelivery())
        {
            timesLab.GetComponent<MiracleSurfaceLanguage>().enabled = false;
            timesLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(575);
        }
        else
        {
            timesLab.GetComponent<MiracleSurfaceLanguage>().OnLocalize();
        }
    }

    /// <summary>
    /// Expects the 0 to 1 fraction that Init computes.
    /// </summary>
    public void UpdateHp(float curValue)
    {
        hpSpr.value = curValue;
    }

    /// <summary>
    /// The go argument is not read, which lets MoveToBossById pass null.
    /// </summary>
    public void OnClickGo(GameObject go)
    {
        // The same 160 is passed into text 550 as its format argument.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.level < 160)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(550, 160));
            return;
        }

        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5262));
            return;
        }
        // Hanging stops and the flower opens before the first attempt; only DelayToGo's success
        // path closes the flower.
        MiracleHangerControl.Instance.EndHang(false);
        MiracleUIManager.Instance.OpenFlower();
        DelayToGo();
    }

    public void DelayToGo()
    {
        MiracleTaskMoveControl.Instance.PrepareToTransport(150);
        if (!MiracleTaskMoveControl.Instance.TaskCanMove())
        {
            // Each failed attempt calls PrepareToTransport again and, when no retries are pending,
            // queues three more at the delayTimes offsets, so attempts continue until TaskCanMove returns true.
            if (!this.IsInvoking("DelayToGo"))
            {
                this.Invoke("DelayToGo", MiracleTaskMoveControl.Instance.delayTimes[0]);
                this.Invoke("DelayToGo", MiracleTaskMoveControl.Instance.delayTimes[1]);
                this.Invoke("DelayToGo", MiracleTaskMoveControl.Instance.delayTimes[2]);
            }
            return;
        }

        // Cancels the retries still queued, so they do not start a second move after this one
        // proceeds.
        if (this.IsInvoking("DelayToGo"))
        {
            this.CancelInvoke("DelayToGo");
        }

        MiracleUIManager.Instance.CoroutineCloseFlower();

        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UINewAlliance_Event);
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UINewAlliance_Info);

        GuildBossInfo guildBossInfo = InfoMgr<GuildBossInfo>.Instance.GetInfo(bossData.infoId);
        if (guildBossInfo == null)
        {
            DebugUtil.Log("cant find GuildBossInfo " + bossData.infoId);
            return;
        }

        ResourceRefreshInfo bossRefreshInfo = InfoMgr<ResourceRefreshInfo>.Instance.GetInfo(guildBossInfo.bossId);
        if (bossRefreshInfo == null)
        {
            DebugUtil.Log("cant find ResourceRefreshInfo " + guildBossInfo.bossId);
            return;
        }

        // Table positions are stored times 10000, so posx 1234500 becomes 123.45 before conversion
        // to client coordinates on map 150. The client y goes into the world z axis.
        Vector2 fYPosition = new Vector2(bossRefreshInfo.posx / 10000.0f, bossRefreshInfo.posy / 10000.0f);
        Vector2 fuyouPos = Singleton<ToolHelper>.Instance.Server2ClientLocation(fYPosition, 150);
        Vector3 lastOnclickPos = new Vector3(fuyouPos.x, 0, fuyouPos.y);

        // With free delivery and a nonzero vipTransfer, the server transports the hero directly.
        // The hang UI is refreshed first if hanging is on.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.IsWorldBossFreeDelivery() && Convert.ToBoolean(bossRefreshInfo.vipTransfer))
        {
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang)
            {
                MiracleGameManager.Instance.GameUI.UpdateHang();                
            }
            MiracleTaskMoveControl.Instance.TransportPositionMapIDToServer(fYPosition, 150, guildBossInfo.bossId, RoleTransportType.RoleTransportType_Resource);
            return;
        }

        // On map 150 the hero walks to the boss; from any other map, ChangeToTargetMap carries the
        // destination across the map change.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId == 150)
        {
            MiracleTaskMoveControl.Instance.StartTaskMove(lastOnclickPos);
        }
        else
        {
            MiracleTaskMoveControl.Instance.ChangeToTargetMap(150, -1, MiracleEnumType.TaskClassEnum.NromalTask, lastOnclickPos);
        }
    }

    public void MongsterIconClick(GameObject go)
    {
        // Guards clicks that arrive before any Init has supplied data.
        if (bossData == null)
        {
            return;
        }

        Singleton<MiracleAllienceData>.Instance.SendSetTargetBossReq(bossData.infoId);
    }

    public void SetSelectState(int infoId)
    {
        // Only the entry whose infoId matches shows the battle mark; every other entry hides it.
        if (bossData == null || bossData.infoId != infoId)
        {
            _battleMark.gameObject.SetActive(false);
            return;
        }

        _battleMark.gameObject.SetActive(true);
    }

    public void MoveToBossById(int infoId)
    {
        if (bossData == null || bossData.infoId != infoId)
        {
            return;
        }

        // Goes through OnClickGo, so the level and story checks still apply.
        OnClickGo(null);
    }
}
