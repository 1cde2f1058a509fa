using UnityEngine;

/// <summary>
/// Bound to the BindScript object when the Event03 scene is entered. The first commit names no
/// instance event of this scene, so it registers none.
/// </summary>
public class Event03MonsterController : MonoBehaviour
{
}
