/*
 * A clickable world-map entry that shows one map's name and level requirement and, when clicked,
 * sends the player to that map. SetMapInfo fills the labels and picks the icon sprite and name
 * color from the hero's level and current map. It calls InitComponent itself, so it can run before
 * Awake. OnClick runs ChangeScene, which shows a tip for the current map or for a map above the
 * hero's level. Otherwise it stops pathfinding, movement and hanging, hides the map panel and
 * switches scenes. ChangeScene reads the map info stored by SetMapInfo, so SetMapInfo must be
 * called first.
 */
using UnityEngine;

public class MiracleUIMapArea : MonoBehaviour {
    public int m_MapId;

    public UILabel m_LabMapName;

    public UILabel m_LabLevLim;

    public UISprite m_Sprite;

    string curScene = "UI_WorldmapIcon-01";

    string unlockScene = "UI_WorldmapIcon-02";

    string lockScene = "UI_WorldmapIcon-03";

    Color canNotEnterColor = new Color(0.16f, 0.16f, 0.16f);

    Color canEnterColor = new Color(0.19f, 0.11f, 0.06f);

    Color curMapColor = new Color(0.81f, 0.49f, 0.1f);

    BigMapInfo mapInfo;

    private void Awake() {
        this.InitComponent();
    }

    bool init;

    /// <summary>
    /// The init flag means the child lookups run once, even though both Awake and SetMapInfo call
    /// this; the object needs children named Lab_Name and Lab_Level and a UISprite on itself.
    /// </summary>
    public void InitComponent() {
        if (this.init) {
            return;
        }

        this.init = true;
        Transform transform = base.transform;
        this.m_LabMapName = transform.FindChild("Lab_Name").GetComponent<UILabel>();
        this.m_LabLevLim = transform.FindChild("Lab_Level").GetComponent<UILabel>();
        this.m_Sprite = transform.GetComponent<UISprite>();
    }

    public void OnClick() {
        this.ChangeScene();
    }

    public void SetMapInfo(BigMapInfo map) {
        this.InitComponent();
        this.m_MapId = map.ID;
        this.mapInfo = map;
        this.m_LabMapName.text = Singleton<MiracleLanguageManager>.Instance.GetText(this.mapInfo.nameLanID);
        this.m_LabLevLim.text = Singleton<MiracleLanguageManager>.Instance.GetText(550, Singleton<ToolHelper>.Instance.GetCurLvlShowName(this.mapInfo.openLev));
        // Three icon states: if the hero's level reaches openLev and this is the hero's mapId, it
        // shows the current icon; if the level reaches openLev on another map, it shows the
        // unlocked icon; otherwise it shows the locked icon. For example, level 30 with openLev 40
        // is locked.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.level >= this.mapInfo.openLev) {
            if (map.ID == Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId) {
                this.m_Sprite.spriteName = this.curScene;
                this.m_LabMapName.color = this.curMapColor;
            } else {
                this.m_Sprite.spriteName = this.unlockScene;
                this.m_LabMapName.color = this.canEnterColor;
            }
        } else {
            this.m_Sprite.spriteName = this.lockScene;
            this.m_LabMapName.color = this.canNotEnterColor;
        }
    }

    public void ChangeScene() {
        // The current map here comes from the game manager's loaded map, not from the hero role's
        // mapId used in SetMapInfo.
        if (MiracleGameManager.Instance.MapInfo.ID == this.m_MapId) {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5260), true, false);
        } else if (this.mapInfo.openLev > Singleton<MiracleHero>.Instance.OnLineHeroRole.level) {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(550, Singleton<ToolHelper>.Instance.GetCurLvlShowName(this.mapInfo.openLev)), true, false);
        } else {
            if (MiracleTaskMoveControl.Instance.TaskPathFinding) {
                MiracleTaskMoveControl.Instance.TaskPathFinding = false;
            }

            // In joystick mode the controller is stopped and disabled, and only if it was enabled;
            // otherwise it is only stopped and stays enabled.
            if (MiracleGameManager.Instance.IsUseJoyStick) {
                if (null != MiracleGameManager.Instance.m_player) {
                    MiraclePlayerMoveController moveController = MiracleGameManager.Instance.MainPlayerMoveController;
                    if (moveController.enabled) {
                        moveController.Stop();
                        moveController.enabled = false;
                    }
                }
            } else if (null != MiracleGameManager.Instance.m_player) {
                MiraclePlayerMoveController moveController2 = MiracleGameManager.Instance.MainPlayerMoveController;
                moveController2.Stop();
            }

            MiracleHangerControl.Instance.EndHang(false);
            if (null != MiracleGameManager.Instance && MiracleGameManager.Instance.GameUI != null) {
                MiracleGameManager.Instance.GameUI.isChangeSence = true;
            }

            MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIMap);
            MiracleGameManager.Instance.SwitchScenes((uint)this.m_MapId);
            // The hang check runs after SwitchScenes has been called.
            if (MiracleGameManager.Instance.GameUI.IsPandoraHang()) {
                MiracleGameManager.Instance.GameUI.PandoraHang(false);
            }

            MiracleUIManager.Instance.StopTreasureLoading();
        }
    }
}
