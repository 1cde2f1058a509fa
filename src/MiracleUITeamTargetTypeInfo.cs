/*
 * Pairs a team target type entry with a team instance entry.
 */
using UnityEngine;

public class MiracleUITeamTargetTypeInfo : MonoBehaviour
{
    public TeamTargetTypeInfo teamTargetTypeInfo;
    public TeamInstanceInfo teamInstanceInfo;
}
