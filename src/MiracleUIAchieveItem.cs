/*
 * Holds an achievement id on a Unity object; no other state is kept.
 */
using Proto;
using UnityEngine;

public class MiracleUIAchieveItem : MonoBehaviour
{
    public uint AchieveId
    {
        get;
        set;
    }
}
