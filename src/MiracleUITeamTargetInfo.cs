/*
 * Stores one team target option's data and its selection-flag object; the class has no behaviour
 * of its own.
 */
using System;
using UnityEngine;

public class MiracleUITeamTargetInfo : MonoBehaviour
{
    public int teamInstanceId;
    public TeamTargetInfo teamTargetInfo;
    public TeamInstanceInfo teamInstanceInfo;
    public UInt32 targetId = 0;
    public bool allTeam = false;
    public bool activeAll = false;

    public GameObject SelectFlagGo;
}
