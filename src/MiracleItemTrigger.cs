using UnityEngine;

/// <summary>
/// Sits on a dropped item's object (ItemGameObj). The object is named by the item id, so id and
/// confid (from MiracleData.itemsConId) follow the item the pooled object shows; ownid is the
/// owner (0: anyone may pick). FlytoPlayer moves the item onto the hero once it is picked.
/// </summary>
public class MiracleItemTrigger : MonoBehaviour
{
    public ulong ownid = 0;
    public float flyTime = 0.5f;

    private bool isFlying = false;
    private float flyStart;
    private Vector3 startPos;

    public uint id
    {
        get
        {
            uint value = 0;
            uint.TryParse(gameObject.name, out value);
            return value;
        }
    }

    public int confid
    {
        get
        {
            int value = 0;
            Singleton<MiracleData>.Instance.itemsConId.TryGetValue(id, out value);
            return value;
        }
    }

    public void OnEnable()
    {
        isFlying = false;
        ownid = 0;
    }

    public void FlytoPlayer()
    {
        if (null == MiracleGameManager.Instance.m_player)
            return;
        isFlying = true;
        flyStart = Time.time;
        startPos = transform.position;
    }

    public void Update()
    {
        if (!isFlying)
            return;
        Transform player = MiracleGameManager.Instance.m_player;
        if (null == player)
        {
            isFlying = false;
            return;
        }
        float t = (Time.time - flyStart) / flyTime;
        transform.position = Vector3.Lerp(startPos, player.position, Mathf.Clamp01(t));
        if (t >= 1f)
        {
            isFlying = false;
        }
    }
}
