using UnityEngine;

/// <summary>
/// On the hero in the Event05 scene once it has fallen: Fall drops it under gravity onto the
/// navigation mesh below it.
/// </summary>
public class Event05FallDown : MonoBehaviour
{
    public float gravity = 9.8f;

    private bool isFalling = false;
    private float speed = 0f;
    private float groundY = 0f;

    public void Fall()
    {
        groundY = Singleton<ToolHelper>.Instance.NavMeshHitPosition(transform.position).y;
        speed = 0f;
        isFalling = transform.position.y > groundY;
    }

    public void Update()
    {
        if (!isFalling)
            return;
        speed += gravity * Time.deltaTime;
        Vector3 pos = transform.position;
        pos.y -= speed * Time.deltaTime;
        if (pos.y <= groundY)
        {
            pos.y = groundY;
            isFalling = false;
        }
        transform.position = pos;
    }
}
