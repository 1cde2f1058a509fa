/*
 * Holds a skill's info with its unlock and configured flags.
 */
using UnityEngine;

public class SkillCfg
{
    public SkillInfo skillInfo;
    public bool isUnlock;
    public bool isConfig;
}
