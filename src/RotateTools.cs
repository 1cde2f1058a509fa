/*
 * Spins its GameObject every frame by speed × deltaTime degrees about whichever axes are enabled;
 * the flags combine, so several rotations can apply in one frame.
 */
using UnityEngine;

public class RotateTools : MonoBehaviour
{
    [Header("绕自身X轴旋转")]
    public bool Rotate_X;

    [Header("绕自身Y轴旋转")]
    public bool Rotate_Y;

    [Header("绕自身Z轴旋转")]
    public bool Rotate_Z;

    [Header("绕其它物体旋转")]
    public bool rotateAroundOtherObj;

    [Header("绕中心物体")]
    public GameObject  centerObj;

    [Header("旋转速度")]
    public int speed = 50;

    [Header("绕自身旋转")]
    public bool rotateAround;

    void Update()
    {
        if(Rotate_X)
        {
            // Uses world axes; at speed 50 and a 0.02 s frame, each step is 1 degree.
            this.transform.Rotate(Vector3.left, (Time.deltaTime * speed), Space.World);
        }
        if (Rotate_Y)
        {
            this.transform.Rotate(Vector3.up, (Time.deltaTime * speed), Space.World);
        }
        if (Rotate_Z )
        {
            this.transform.Rotate(Vector3.back, (Time.deltaTime * speed), Space.World);
        }
        if(rotateAround)
        {
            this.transform.Rotate(Vector3.up, speed * Time.deltaTime, Space.Self);
        }

        if (rotateAroundOtherObj)
        {
            // centerObj must be assigned whenever this flag is set.
            this.transform.RotateAround(centerObj.transform.position, Vector3.up, (Time.deltaTime * speed));
        }
    }
}
