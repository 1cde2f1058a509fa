/*
 * Drives the on-screen virtual joystick and reports direction and strength to subscribers of the
 * static EventMoveController. A drag starts when MiracleJoyArea calls CaculateDragArea, which
 * stores the base's screen centre and calls OnPress(true); pressing interrupts hanging, path
 * finding, point moves and several auto behaviours and enables joystick movement. While pressed,
 * Update releases the stick when UI is touched, the hero is dead or the tracked finger is gone,
 * and otherwise passes that touch through TouchControlJoys and ControlSpr. OnPress(false) restores
 * hang state, sends angle 0 with ratio -1 and returns the sprites to rest.
 */
using UnityEngine;

public class MiracleJoystick : MonoBehaviour {

    /// <summary>
    /// Angle in degrees from Axis2Angle and a strength from 0 to 1; release sends ratio -1.
    /// </summary>
    public delegate void JoystickControlModel(float fl_angle, float fl_runRatio);
    public static event JoystickControlModel EventMoveController = null;
    private Rect rect_Joystick;


    /// <summary>
    /// fingerId of the steering touch, -1 when none.
    /// </summary>
    [HideInInspector]
    public int int_touchIndex = -1;

    /// <summary>
    /// all_pre is the base (this object) and tra_pre the movable knob child; both are bound in
    /// InitComp.
    /// </summary>
    public Transform all_pre = null;
    public Transform tra_pre = null;

    /// <summary>
    /// Only size.x/2 is used as the knob's travel radius; the full size sets the drag rectangle.
    /// </summary>
    public Vector2 size = new Vector2(100.0f, 100.0f);

    /// <summary>
    /// ve2_center is the base centre in screen pixels; ve2_move is centre minus the current touch.
    /// </summary>
    private Vector2 ve2_center = Vector2.zero;
    private Vector2 ve2_move = Vector2.zero;

    private Vector3 ve3_preRegin = Vector3.zero;

    private UISprite m_PreSprite;

    [HideInInspector]
    public bool bool_InJoy = false;

    /// <summary>
    /// 1 when the tracked finger is among current touches, 0 otherwise.
    /// </summary>
    private byte flag = 1;

    private float fl_x = 0;
    private float fl_y = 0;

    private float fl_length = 0;

    /// <summary>
    /// Replaced in InitComp by the layer named "UI".
    /// </summary>
    private int layer_ui = 5;

    private bool init;

    /// <summary>
    /// Overwrites any Inspector values of all_pre and tra_pre with this object and its child
    /// "UI_Movable".
    /// </summary>
    void InitComp()
    {
        if (init)
            return;
        all_pre = this.transform;
        tra_pre = this.transform.FindChild("UI_Movable");
        layer_ui = LayerMask.NameToLayer("UI");
    }

    void Awake()
    {
        InitComp();
    }

    /// <summary>
    /// The rest position lets a release snap the base back; all_pre needs a UISprite because
    /// OnPress tints it on every press and release.
    /// </summary>
    void Start ()
    {
        ve3_preRegin = all_pre.localPosition;
        m_PreSprite = all_pre.GetComponent<UISprite>();
    }

    /// <summary>
    /// Needs MiracleJoyArea.Instance with a UI camera. Example: centre (200, 150) with size 100x100
    /// gives a rect from (150, 100) to (250, 200).
    /// </summary>
    public void CaculateDragArea()
    {
        ve2_center = MiracleJoyArea.Instance.RootUICamera.WorldToScreenPoint(this.transform.position);
        rect_Joystick = new Rect(ve2_center.x - size.x / 2f,ve2_center.y - size.y / 2f,size.x,size.y);
        OnPress(true);
    }

    bool beginmove = false;

    void Update () 
    {
        if (bool_InJoy)
        {
            //UI点击优先
            if (TouchUI())
            {
                OnPress(false);
                return;
            }
            //死亡状态不可拖动
            if (MiracleHero.Instance.OnLineHeroRole.isHeroDie)
            {
                OnPress(false);
                return;
            }

            // A touch list without the tracked finger, or no touches at all, releases the stick.
            if (Input.touchCount > 0)
            {
                flag = 0;
                for (int index = 0; index < Input.touchCount; index++)
                {
                    if (Input.touches[index].fingerId == int_touchIndex)
                    {
                        flag = 1;
                        break;
                    }
                }

                if (flag == 0)
                {
                    OnPress(false);
                    return;
                }
           }
            else
            {
                OnPress(false);
                return;
            }
            // Only the touch whose fingerId matches int_touchIndex moves the stick.
            for (int index = 0; index < Input.touchCount; index++)
            {
                Touch temp_touch = Input.GetTouch(index);

                SetTouchIndex(temp_touch, temp_touch.fingerId);
                if (int_touchIndex == temp_touch.fingerId)
                {
                    TouchControlJoys(temp_touch);
                }
            }
        }

    }

    /// <summary>
    /// Ignored when the state would not change or no player exists, so releases from Update and
    /// OnDisable run the release steps only once.
    /// </summary>
    public void OnPress(bool bool_down)
    {
        if (bool_InJoy == bool_down || MiracleGameManager.Instance.m_player == null)
        {
            return;
        }
        bool_InJoy = bool_down;
        if (bool_down)
        {
            beginmove = true;
            // Full opacity while pressed; release drops alpha to 0.39.
            m_PreSprite.color = new Color(1f, 1f, 1f, 1f);
            //跳出挂机
            MiracleHero.Instance.OnLineHeroRole.Setting.ExitHang();
            MiraclePlayerAutoDothing.Instance.FindPath = false;

            //打断自动寻路
            if (MiracleTaskMoveControl.Instance.TaskPathFinding)
            {
                MiracleTaskMoveControl.Instance.StopTaskMove(false);
            }
            if (MiracleTaskMoveControl.Instance.IsUseFlyBootToMonster)
            {
                MiracleGameManager.Instance.GameUI.CancleDelyTimeToHang();
            }

            if (MiracleTaskMoveControl.Instance.PointMove.enabled == true)
            {
                MiracleTaskMoveControl.Instance.PointMove.Stop();
                MiracleTaskMoveControl.Instance.PointMove.enabled = false;
            }
            if (MiracleTaskMoveControl.Instance.JoyStickMove.enabled == false)
            {
                MiracleTaskMoveControl.Instance.JoyStickMove.enabled = true;
            }
            if (MiracleGameManager.Instance.GameUI.InstanceHung != null)
            {
                MiracleGameManager.Instance.GameUI.InstanceHung();
                MiracleGameManager.Instance.GameUI.InstanceHung = null;
            }
            if (MiracleGameManager.Instance.GameUI.IsPandoraHang())
            {
                MiracleGameManager.Instance.GameUI.PandoraHang(false);
                MiraclePandoraControlManager.Instance.StopPandora();
            }
            MiracleUIManager.Instance.StopTreasureLoading();
            //挂机判断
            MiracleHangerControl.Instance.PauseHang();
        }
        else
        {
            // If hanging was on, a safe hero stops hanging completely, while an unsafe hero enters
            // hang again.
            beginmove = false;
            //扳手中断挂机
            if (MiracleHero.Instance.OnLineHeroRole.Setting.IsHang)            
            {
                if (MiracleHero.Instance.OnLineHeroRole.isHeroSafe)
                {
                    MiracleHero.Instance.OnLineHeroRole.Setting.IsHang = false;
                    MiracleGameManager.Instance.GameUI.UpdateHungText();

                    if (null != MiracleGameManager.Instance.m_player)
                    {
                        MiraclePlayerHangController controller = MiracleGameManager.Instance.MainPlayerHangController;
                        controller.StopHang();
                    }

                }
                else
                {
                    MiracleHero.Instance.OnLineHeroRole.Setting.EnterHang();
                }
            }
            if (MiracleGameManager.Instance.GameUI.IsPandoraHang())
            {
                MiracleGameManager.Instance.GameUI.PandoraHang(false);
                MiraclePandoraControlManager.Instance.StopPandora();
            }
            MiracleUIManager.Instance.StopTreasureLoading();
            // Reset so the next drag starts with no tracked finger and a neutral vector, then base
            // and knob return to rest.
            flag = 1;
            int_touchIndex = -1;
            ve2_move = Vector2.zero;
            if (EventMoveController != null) EventMoveController(0, -1);
            m_PreSprite.color = new Color(1f, 1f, 1f, 0.39f);
            all_pre.localPosition = ve3_preRegin;
            tra_pre.localPosition = Vector3.zero;
        }
    }

    /// <summary>
    /// Returns false at once when the top UI type is one of the listed types, so drags continue
    /// over them; this depends only on lastUIType, so it is decided on the first touch. Otherwise
    /// UI counts as touched when UIPandoraReward is active or a touch hits a UI-layer collider.
    /// </summary>
    private bool TouchUI()
    {
        int temp_touchCount = Input.touchCount;
        Touch temp_touch;
        for (int int_index = 0; int_index < temp_touchCount; int_index++)
        {
            temp_touch = Input.GetTouch(int_index);
            if (MiracleUIManager.Instance.lastUIType == MiracleEnumType.UIType.None
                || MiracleUIManager.Instance.lastUIType == MiracleEnumType.UIType.GameUI
                || MiracleUIManager.Instance.lastUIType == MiracleEnumType.UIType.UINPCDialogue
                || MiracleUIManager.Instance.lastUIType == MiracleEnumType.UIType.UI_Match
                || MiracleUIManager.Instance.lastUIType == MiracleEnumType.UIType.ImprisonedIsland
                || MiracleUIManager.Instance.lastUIType == MiracleEnumType.UIType.UIAnabasis
                || MiracleUIManager.Instance.lastUIType == MiracleEnumType.UIType.UICheckpointStatistics
                || MiracleUIManager.Instance.lastUIType == MiracleEnumType.UIType.UIMelee
                || MiracleUIManager.Instance.lastUIType == MiracleEnumType.UIType.UIAncientBattlefieldInfo
                || MiracleUIManager.Instance.lastUIType == MiracleEnumType.UIType.UIAllienceMonsterInvInstance
                || MiracleUIManager.Instance.lastUIType == MiracleEnumType.UIType.UIReceptionTest
                || MiracleUIManager.Instance.lastUIType == MiracleEnumType.UIType.UIChaosCastle
                || MiracleUIManager.Instance.lastUIType == MiracleEnumType.UIType.UI_Chat)
            {
                return false;
            }

            //宠物碎片激活开启遮罩
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIPandoraReward))
            {
                return true;
            }

            if (UICamera.Raycast(temp_touch.position) && UICamera.lastHit.collider.gameObject.layer == layer_ui)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Adopts the finger only when no finger is tracked and it lies inside the drag rectangle.
    /// </summary>
    private void SetTouchIndex(Touch touch,int int_index)
    {
        if(-1 == int_touchIndex && rect_Joystick.Contains(touch.position))
        {
            int_touchIndex = int_index;
        }
    }

    /// <summary>
    /// The radian angle of ve2_move is what ControlSpr uses to clamp the knob.
    /// </summary>
    private void TouchControlJoys(Touch touch)
    {
        Vector2 ve2_cur = touch.position;
        ve2_move = ve2_center - ve2_cur;
        float temp_angle = Axis2Angle(false);
        ControlSpr(touch,temp_angle);
    }

    /// <summary>
    /// Does nothing if the joy area, its camera, the game manager or the hero role is missing. The
    /// first frame of a drag stamps Startmovetime.
    /// </summary>
    private void ControlSpr(Touch touch,float fl_angle)
    {
        if (null == MiracleJoyArea.Instance || null == MiracleJoyArea.Instance.RootUICamera || null == MiracleGameManager.Instance || MiracleHero.Instance.OnLineHeroRole == null)
        {
            return;
        }
        fl_length = Mathf.Sqrt(ve2_move.x * ve2_move.x + ve2_move.y * ve2_move.y);
        if (beginmove == true)
        {
            MiracleGameManager.Instance.Startmovetime = Time.realtimeSinceStartup;
            beginmove = false;
        }
        fl_x = touch.position.x;
        fl_y = touch.position.y;
        // Inside the radius the ratio is linear: with size.x 100 the radius is 50, so a touch 25
        // pixels from centre sends 0.5 and the knob sits under the finger.
        if (fl_length < (size.x / 2f))
        {
            float fl_tempRatio = fl_length / (size.x / 2f);
            float temp_angle = Axis2Angle(true);
            if (EventMoveController != null) EventMoveController(temp_angle, fl_tempRatio);
            tra_pre.position = MiracleJoyArea.Instance.RootUICamera.ScreenToWorldPoint(new Vector3(fl_x, fl_y, 0f));
        }
        else
        {
            // Outside, the ratio is 1 and the knob is placed on the rim; sin and cos are
            // subtracted because ve2_move points from the touch toward the centre, which puts the
            // knob on the finger's side.
            float fl_tempRatio = 1;
            float temp_angle = Axis2Angle(true);
            if (EventMoveController != null) EventMoveController(temp_angle, fl_tempRatio);
            float temp_x = ve2_center.x - Mathf.Sin(fl_angle) * (size.x/2f);
            float temp_y = ve2_center.y - Mathf.Cos(fl_angle) * (size.x/2f);
            //设定摇杆位置
            Vector3 temp_v3 = MiracleJoyArea.Instance.RootUICamera.ScreenToWorldPoint(new Vector3(temp_x, temp_y, 0f));
            tra_pre.position = temp_v3;
            // Unless locked globally or by the hero's setting, the base shifts by the gap between
            // finger and knob and the centre is recomputed; the knob is a child of the base, so it
            // ends under the finger.
            if (MiracleGameManager.Instance.lockjoystick == false)
            {
                if (MiracleHero.Instance.OnLineHeroRole.Setting.isLockJoyStickPos == false)
                {
                    Vector3 temp_target = MiracleJoyArea.Instance.RootUICamera.ScreenToWorldPoint(new Vector3(fl_x, fl_y, 0f));
                    all_pre.position = all_pre.position + (temp_target - tra_pre.position);
                    ve2_center = MiracleJoyArea.Instance.RootUICamera.WorldToScreenPoint(all_pre.position);
                }
            }
        }
    }

    private float Angle2FixAngle(float angle)
    {
        if (angle > -22.5f && angle <= 22.5f) return 0f;
        if (angle > 22.5f && angle <= 67.5f) return 45f;
        if (angle > 67.5f && angle <= 112.5f) return 90f;
        if (angle > 112.5f && angle <= 157.5f) return 135f;
        if (angle > 157.5f && angle <= 180f || (angle >= -180f && angle < -157.5f)) return 180f;
        if (angle > -157.5f && angle <= -112.5f) return -135f;
        if (angle > -112.5f && angle <= -67.5f) return -90f;
        if (angle > -67.5f && angle <= -22.5f) return -45f;
        return 0f;
    }

    /// <summary>
    /// Angle from +y toward +x in -180 to 180 degrees. Since ve2_move is centre minus touch it
    /// points opposite the drag: dragging up gives atan2(0, -d) = 180, dragging right gives -90.
    /// </summary>
    public float Axis2Angle(bool inDegree = true)
    {
        float temp_angle = Mathf.Atan2(ve2_move.x,ve2_move.y);
        if (inDegree)
        {
            return temp_angle * Mathf.Rad2Deg;
        }
        else
        {
            return temp_angle;
        }
    }
}
