/*
 * A map button for the monster guide screen. Init caches the child widgets and the name label's
 * starting look, and hooks the click handler. SetMenuData then binds the button to a card panel
 * and a map ID, shows the tips marker, finds the level requirement for that map, grays the label
 * if the online hero is below it, and fills both labels with the map's localized name. On click,
 * the stored requirement either lets the card panel show this map or raises an error tip.
 */
using UnityEngine;
using System.Collections.Generic;

public class MiracleUIMonsterAltasMenu : MonoBehaviour {
    public GameObject Bright; 
   
    public UILabel MenuNameLab; 
    public UILabel BrightMenuNameLab;
    public GameObject Tips;

    public MiracleUIMonsterAltasCard _uiMonsterAltas;

    public int m_MapId;

    /// <summary>
    /// Makes Init run once. Without it, later SetMenuData calls would find the children again and
    /// would save a grayed color as the original.
    /// </summary>
    private bool _init = false;
    private int _needRoleLv = 0;
    private Color _menuNameColor;
    private UILabel.Effect _menuNameEffect;
    public void Init() {
        if (_init) return;
        _init = true;
        Transform trans = this.transform;
        this.Bright = trans.Find("UI_Bright").gameObject; 
        this.MenuNameLab = trans.Find("Label").GetComponent<UILabel>();
        _menuNameColor = this.MenuNameLab.color;
        _menuNameEffect = this.MenuNameLab.effectStyle;
        this.BrightMenuNameLab = trans.Find("UI_Bright/Label").GetComponent<UILabel>();
        this.Tips = trans.Find("Tips").gameObject;
        //UI键事件注册
        UIEventListener.Get(this.gameObject).onClick = MenuClick_Event; 
    }

    /// <summary>
    /// 大地图菜单按钮，名字和被点击事件。
    /// </summary>
    public void SetMenuData(MiracleUIMonsterAltasCard uiMonsterAltas, int mapId) {
        Init();
        _uiMonsterAltas = uiMonsterAltas;

        m_MapId = mapId;
        this.Tips.SetActive(Singleton<MiracleMonsterAltasMessage>.Instance.MonsterAltasNeedProcess(mapId, true));
         
        //取得当前打开的等级里面是不是有指定地图下的图鉴 如果有那怪物图鉴的规格等级是多少
        //如果达到规格怪物图鉴等级是按钮亮着的，如果不是按钮灰色，
        Dictionary<int, MonsterGuideInfo> dic = InfoMgr<MonsterGuideInfo>.Instance.InfoDic;
        // Only the first guide entry with this map ID sets the level requirement, and dictionary
        // order decides which one that is. If no entry matches, the requirement is 0 and the
        // button stays clickable.
        _needRoleLv = 0;
        // Restores the label's look from Init before checking the level. Without this, a reused
        // button would stay gray after being bound to a map the hero has unlocked.
        this.MenuNameLab.color = _menuNameColor;
        this.MenuNameLab.effectStyle = _menuNameEffect;
        foreach (var pair in dic) {
            MonsterGuideInfo info = pair.Value;
            if (info != null) {
                if (info.MapID == m_MapId) {
                    _needRoleLv = info.NeedMonsterLv; 
                    // The comparison is strict: a hero at level 30 with a requirement of 30 keeps
                    // the normal label.
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.level < _needRoleLv) {
                        Singleton<ToolHelper>.Instance.SetButtonLabelColor_Gray(this.MenuNameLab); 
                    }
                    break;
                }
            }
        } 
        BigMapInfo iBigMap = InfoMgr<BigMapInfo>.Instance.GetInfo(mapId);
        if (iBigMap != null) {
            this.MenuNameLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(iBigMap.nameLanID);
            this.BrightMenuNameLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(iBigMap.nameLanID);
        }
    }

    public void MenuClick_Event(GameObject go) {
        // Uses the requirement saved by the last SetMenuData. For example, at level 25 against a
        // requirement of 30, the player sees text 1233 with the requirement's level name, and the
        // cards do not open.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.level < _needRoleLv) {
            string str = Singleton<ToolHelper>.Instance.GetCurLvlShowName(_needRoleLv);
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(1233, str), true, false);  
            return;
        }
        _uiMonsterAltas.SetCardsUI(this); 
    }
     
} 
