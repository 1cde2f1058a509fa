using UnityEngine;

/// <summary>
/// Main camera following the hero: it stays distance away from the hero, pitched X degrees down
/// (the map's paramX, set by MiracleGameManager.SetCameraParam) at its own yaw, and looks at the
/// hero.
/// </summary>
public class MiracleCameraFollow : MonoBehaviour
{
    public int X = 45;
    public float distance = 12f;
    public Transform target;

    private Transform m_selfTrans;
    private float m_yaw;

    public void Awake()
    {
        m_selfTrans = transform;
        m_yaw = m_selfTrans.eulerAngles.y;
    }

    public void LateUpdate()
    {
        if (null == target)
        {
            target = MiracleGameManager.Instance.m_player;
        }
        if (null == target)
            return;
        Quaternion rotation = Quaternion.Euler(X, m_yaw, 0f);
        m_selfTrans.position = target.position + rotation * new Vector3(0f, 0f, -distance);
        m_selfTrans.rotation = rotation;
    }
}
