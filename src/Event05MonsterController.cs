using UnityEngine;

/// <summary>
/// Bound to the BindScript object when the Event05 scene is entered. Instance event 3 of this scene
/// drops the hero: it gets Event05FallDown, which stays on it until the instance is left (and makes
/// a reconnect replay the event).
/// </summary>
public class Event05MonsterController : MonoBehaviour
{
    public const int FallDownEvent = 3;

    public void Start()
    {
        MiracleGameManager.Instance.RegisterInstanceEvent(FallDownEvent, OnFallDown);
    }

    void OnFallDown()
    {
        Transform player = MiracleGameManager.Instance.m_player;
        if (null == player)
            return;
        Event05FallDown fall = Singleton<ToolHelper>.Instance.GetComponentNeed<Event05FallDown>(player.gameObject);
        fall.Fall();
    }
}
