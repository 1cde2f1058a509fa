/*
 * Declares MiracleTeamManager1, an empty MonoBehaviour with no members.
 */
using UnityEngine;

public class MiracleTeamManager1 : MonoBehaviour {
}
