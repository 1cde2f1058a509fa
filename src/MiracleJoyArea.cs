/*
 * Defines the screen region where a touch may start the virtual joystick. Each frame, while the
 * joystick is idle and no guide mask step is active, Update looks for a new touch. TouchPoint
 * rejects touches on the UI layer, closes several open menus, and accepts a touch only if
 * PtInControl finds it inside rect. An accepted touch moves the joystick to the finger, stores the
 * fingerId on it and calls CaculateDragArea, which presses it. The static Instance is set while
 * enabled and read by MiracleJoystick for its camera.
 */
using UnityEngine;

public class MiracleJoyArea : MonoBehaviour {

    /// <summary>
    /// Centre offset and size in this transform's local space; PtInControl builds the four corners
    /// from it.
    /// </summary>
    public Rect rect = new Rect(0f, 0f, 500f, 500f);
    public MiracleJoystick joystick;
    public static MiracleJoyArea Instance;

    private Camera rootUICamera;
    /// <summary>
    /// Found once from the UICamera that renders this object's layer, then cached.
    /// </summary>
    public Camera RootUICamera
    {
        get
        {
            if (null == rootUICamera)
            {
                rootUICamera = UICamera.FindCameraForLayer(gameObject.layer).GetComponent<Camera>() as Camera;
            }

            return rootUICamera;
        }
        private set { rootUICamera = value; }
    }

    void OnEnable()
    {
        MiracleJoyArea.Instance = this;
    }

    /// <summary>
    /// Releasing first resets the joystick state so no drag survives the area being disabled.
    /// </summary>
    void OnDisable()
    {
        if (null != joystick) joystick.OnPress(false);
        MiracleJoyArea.Instance = null;
    }

    void Start ()
    {
        if (null == joystick)
        {
            joystick = gameObject.GetComponentInChildren<MiracleJoystick>() as MiracleJoystick;
        }
    }

    Vector2 pos = Vector2.zero;
    void Update()
    {
        if (MiracleNewGuidelManerger.Instance != null && MiracleNewGuidelManerger.Instance.IsInMaskStep())
        {
            return;
        }
        // Only new touches are examined, and only while no drag is active, so a finger already
        // steering is not reassigned.
        if(!joystick.bool_InJoy && Input.touchCount > 0 && TouchPoint(out pos))
        {
            SetTouchPosition(pos);
            joystick.CaculateDragArea();
        }
    }

    /// <summary>
    /// The first Began touch that hits the UI layer ends the search with false, even if a later
    /// touch would qualify. Each other Began touch closes the attack mode menu, the aim guide text
    /// and the team window, whether or not it lands in the area.
    /// </summary>
    private bool TouchPoint(out Vector2 position)
    {
        int temp_touchCount = Input.touchCount;
        Touch temp_touch;
        for(int int_index = 0; int_index < temp_touchCount; int_index++)
        {
            temp_touch = Input.GetTouch(int_index);
            if(temp_touch.phase == TouchPhase.Began)
            {
                position = RootUICamera.ScreenToWorldPoint(temp_touch.position);
                if (UICamera.Raycast(temp_touch.position)&&UICamera.lastHit.collider.gameObject.layer == LayerMask.NameToLayer("UI"))
                {
                    return false;
                }
                if (MiracleGameManager.Instance.GameUI != null)
                {
                    if (MiracleGameManager.Instance.GameUI.m_UIHead != null)
                    {
                        MiracleGameManager.Instance.GameUI.m_UIHead.CloseAtkModeMenu();
                    }
                    if (MiracleGameManager.Instance.GameUI.m_AimGuide != null)
                    {
                        MiracleGameManager.Instance.GameUI.m_AimGuide.CloseDesc();
                    }
                }
                MiracleTeamWindows uiTeamWindow = MiracleUIManager.Instance.GetUIRoot<MiracleTeamWindows>(MiracleEnumType.UIType.UITeamWindow);
                if (uiTeamWindow != null)
                {
                    uiTeamWindow.ClosePanel();
                }

                if (PtInControl(temp_touch.position))
                {
                    position = RootUICamera.ScreenToWorldPoint(temp_touch.position);
                    joystick.int_touchIndex = temp_touch.fingerId;
                    return true;
                }
            }
        }

        position = Vector2.zero;
        return false;
    }

    public void SetTouchPosition(Vector2 point)
    {
        if (null != joystick && null != joystick.all_pre)
        {
            joystick.all_pre.position = point;
        } 
    }

    /// <summary>
    /// Returns false while no UI camera is found; otherwise the corners go to world space through
    /// this transform and the screen point through the UI camera.
    /// </summary>
    public bool PtInControl(Vector2 point)
    {
        if (null == RootUICamera)
        {
            return false;
        }

        float heightX = rect.width / 2f;
        float heightY = rect.height / 2f;

        Vector3[] temp_vetors = new Vector3[4];
        //左上角
        temp_vetors[0] = transform.TransformPoint(rect.x - heightX, rect.y + heightY, 0f);
        //右上角
        temp_vetors[1] = transform.TransformPoint(rect.x + heightX, rect.y + heightY, 0f);
        //右下角
        temp_vetors[2] = transform.TransformPoint(rect.x + heightX, rect.y - heightY, 0f);
        //左下角
        temp_vetors[3] = transform.TransformPoint(rect.x - heightX, rect.y - heightY, 0f);

        Vector3 temp_targetVector = RootUICamera.ScreenToWorldPoint(point);

        return PointInPolygon(temp_vetors, temp_targetVector);
    }

    /// <summary>
    /// Even-odd test that casts a ray downward from the point and toggles for each edge crossed
    /// below it. Vertical edges give an infinite or NaN k and never toggle. Example: corners
    /// (-1,1),(1,1),(1,-1),(-1,-1) and point (0,0): only the bottom edge has k 0.5 and y1 -1 &lt;=
    /// 0, so the result is true.
    /// </summary>
    private bool PointInPolygon(Vector3[] v, Vector2 point)
    {
        bool isIn = false;
        var verts = v;
        int totalPoints = verts.Length;
        for (var index = 0; index < totalPoints; index++)
        {
            if (point.y < verts[index].y && point.y < verts[(index + 1) % totalPoints].y)
            {
                continue;
            }
            if (verts[index].x <= point.x && verts[(index + 1) % totalPoints].x <= point.x)
            {
                continue;
            }
            float dx = verts[(index + 1) % totalPoints].x - verts[index].x;
            float dy = verts[(index + 1) % totalPoints].y - verts[index].y;
            float k = (point.x - verts[index].x) / dx;
            float y1 = k * dy + verts[index].y;
            if (y1 <= point.y && k >= 0 && k <= 1)
            {
                isIn = !isIn;
            }
        }
        return isIn;
    }

    private void SetTransformPostion()
    {
        this.transform.localPosition = new Vector3(rect.width / 2f - Screen.width / 2, rect.height / 2f - Screen.height / 2, 0);
    }
}
