/*
 * Turns this object every frame to face the main camera taken from MiracleGameManager in Start;
 * with no camera then, only an inspector-assigned LookatCamera is used.
 */
using UnityEngine;

public class MiracleLookatCamera : MonoBehaviour
{
    public Transform LookatCamera;
    public Transform trans;

    private void Start()
    {
        if (MiracleGameManager.Instance != null && MiracleGameManager.Instance.mainCamera != null)
        {
            LookatCamera = MiracleGameManager.Instance.mainCamera.transform;
        }
        trans = transform;
    }

    private void Update()
    {
        if (null != LookatCamera)
        {
            trans.LookAt(LookatCamera);
        }
    }
}
