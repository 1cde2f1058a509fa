/*
 * Spins the object each frame about its own selected axes, at speed degrees per second.
 */
using UnityEngine;

public class MiracleFirstChargeModelRotate : MonoBehaviour {

    [Header("绕自身X轴旋转")]
    public bool Rotate_X = false;

    [Header("绕自身Y轴旋转")]
    public bool Rotate_Y = false;

    [Header("绕自身Z轴旋转")]
    public bool Rotate_Z = false;

    public int speed;

    // Update is called once per frame
    public void Update()
    {
        if (Rotate_X)
        {
            // Vector3.left and Vector3.back make a positive speed turn about negative X and
            // negative Z.
            this.transform.Rotate(Vector3.left, Time.deltaTime * speed, Space.Self);
        }

        if (Rotate_Y)
        {
            this.transform.Rotate(Vector3.up, Time.deltaTime * speed, Space.Self);
        }

        if (Rotate_Z)
        {
            this.transform.Rotate(Vector3.back, Time.deltaTime * speed, Space.Self);
        }
    }
}
