/*
 * Component with no fields or behaviour beyond MonoBehaviour.
 */
using UnityEngine;

public class MiracleTeamBox : MonoBehaviour
{
}
