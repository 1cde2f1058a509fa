/*
 * Represents one cell of the horse-skin list. SetData finds its child widgets once, then binds a
 * skin entry and a status key. The status key matches the panel's sort buckets: 0 activated, 1
 * activatable, 2 other. OnClick hands the cell back to the owning MiracleUIHorseSkin to show its
 * details. The classes after it are event payload types, some empty, others carrying ids or a
 * list.
 */
using UnityEngine;
using System.Collections.Generic;
using Proto;
using enum2int;

public class MiracleUIHorseSkinItem : MonoBehaviour
{
    public GameObject StateGo;
    public UISprite Qulity;
    public GameObject SelectGo;
    public UISprite Icon;
    public GameObject Mask;
    public GameObject CanActiveGo;

    public HorseSkinInfo SkinInfo;
    private bool _init;
    private MiracleUIHorseSkin _uiSkin;

    public void Init()
    {
        if (_init) return;
        _init = true;
        Transform transform = this.transform;

        StateGo = transform.Find("Sprite").gameObject;
        Qulity = transform.Find("qulity").GetComponent<UISprite>();
        SelectGo = transform.Find("Select").gameObject;
        Icon = transform.Find("Icon").GetComponent<UISprite>();
        Mask = transform.Find("mask").gameObject;
        CanActiveGo = transform.Find("material").gameObject;
    }

    public void SetData(MiracleUIHorseSkin uiSkin, HorseSkinInfo info, int horseSkinType)
    {
        Init();
        _uiSkin = uiSkin;
        SkinInfo = info;

        Singleton<ToolHelper>.Instance.SetItemStaticQulity(SkinInfo.quality, Qulity, null);
        Icon.spriteName = SkinInfo.icon;

        // Each rebind clears the highlight; the panel restores it for the selected cell.
        SelectItem(false);

        //设置展示
        if (horseSkinType == 2) //未激活
        {
            Mask.SetActive(true);
            StateGo.SetActive(false);
            CanActiveGo.SetActive(false);
        }
        else if (horseSkinType == 1) //可激活
        {
            Mask.SetActive(true);
            StateGo.SetActive(false);
            CanActiveGo.SetActive(true);
        }
        else if (horseSkinType == 0)  //已激活
        {
            Mask.SetActive(false);
            StateGo.SetActive(Singleton<MiracleHero>.Instance.OnLineHeroRole.CurrHorseSkinId == info.id);
            CanActiveGo.SetActive(false);
        }
    }
    public void OnClick()
    {
        // Needs SetData to have run, since the owning panel is stored there.
        _uiSkin.ClickSkinItem(this);
    }

    public void SelectItem(bool select)
    {
        SelectGo.SetActive(select);
    }
}
public class MiracleRefreshHorstListEvt
{
}
public class MiracleUpdateCurrentHorseAttr
{
}
public class MiracleUpdateCurrentHorseAdvance
{
    public uint id;
    public MiracleUpdateCurrentHorseAdvance(uint tempid)
    {
        this.id = tempid;
    }
}

public class MiracleUpdateCurrentHorseRefine
{
    public uint id;
    public MiracleUpdateCurrentHorseRefine(uint tempid)
    {
        this.id = tempid;
    }
}

public class MiracleUpdateCurrentHorseAdvRefItem
{
}

public class MiracleCurrentHorseLevelUp
{
}
public class MiracleRefreshHorseEquip
{
    public uint horseId;
    public int equipRefreshType;
    public MiracleRefreshHorseEquip(uint horseId, int equipRefreshType)
    {
        this.horseId = horseId;
        this.equipRefreshType = equipRefreshType;
    }
}
public class MiracleRefreshCaptureMountEvent
{
    public List<DragonLandInfo> DragonLandInfoList;
}

public class MiracleRefreshHorseSkinEvent
{
}
