/*
 * Drives a top-down camera that follows the player at a fixed offset and draws into a screen
 * rectangle computed from two HUD world points; the rectangle is moved off-screen to hide it and
 * reapplied to show it.
 */
using UnityEngine;
/// <summary>
//------------------------------------------
///
///	小地图Camera跟随角色
///
//------------------------------------------
/// </summary>
public class MiracleTopCameraFollow : MonoBehaviour {
	
    private Transform m_selfTrans;//透视相机的Transform
    public Transform target;//跟随角色
    public Vector3 distance = new Vector3(0, 1, 0);//距离
    private Camera m_Camera;//这会小应该是RenderToTexture的相机
    public static MiracleTopCameraFollow instance;
    Vector2 TextureSize = new Vector2(256, 256);//渲染目标纹理的大小

    Rect cameraRect;

    void Awake()
    {
        m_Camera = (Camera)transform.GetComponent(typeof(Camera));
        // A viewport at (-1,-1) sized 0.1 lies outside the screen, so the camera shows nothing
        // until a rect is applied.
        m_Camera.rect = new Rect(-1, -1, 0.1f, 0.1f);
        m_selfTrans = transform;
        instance = this;
        
    }

    //获取渲染目标纹理
    public RenderTexture FindTexture()
    {  
        if (m_Camera == null || m_Camera.targetTexture == null)
            return null;
        return m_Camera.targetTexture;
    }

    public void UpdateRenderArea(Vector3 pos, Vector3 otherPos)
    {
        Camera camera = NGUITools.FindCameraForLayer(HUDRoot.go.layer);
        Vector3 posNGUI = camera.WorldToScreenPoint(pos);
        Vector3 otherPosNGUI = camera.WorldToScreenPoint(otherPos);

        // Normalises pixel corners to viewport units, e.g. on 1280x720 the corners (960,480) and
        // (1216,704) give x 0.75, y 0.667, width 0.2, height 0.311.
        cameraRect = new Rect(posNGUI.x / Screen.width, posNGUI.y / Screen.height,
                            (otherPosNGUI.x - posNGUI.x) / Screen.width,
                            (otherPosNGUI.y - posNGUI.y) / Screen.height);

        m_Camera.rect = cameraRect;
    }

    public void HideTopCam()
    {
        m_Camera.rect = new Rect(-1, -1, 0.1f, 0.1f);
    }

    public void ShowTopCam()
    {
        // Reuses the last rect from UpdateRenderArea; before any call it is the all-zero default
        // Rect.
        m_Camera.rect = cameraRect;
    }

    void CreateTexture()
    { 
     
	}

    void LateUpdate()
    {
        if (null == target)
        { 
            // Retried every frame until the manager supplies a player.
            target = MiracleGameManager.Instance.m_player;
        }

        if(target){
            m_selfTrans.position = target.position + distance;
         }
    }


}
