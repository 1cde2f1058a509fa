/*
 * Declares guide events: one with a condition type, a condition number and display flags, one
 * holding a GameObject, and two empty ones.
 */
using Net;
using ProtoBuf;
using ProtoBuf.Meta;
using Proto;
using UnityEngine;
using WellFired;

//新手引导事件
public class MiracleNewGuideEvt
{
    public NewGuideConditionType conditionType;
    public int Condition;
    public GameObject obj;
    public bool isParticle;
    public bool first;
    public bool isAimEnd;

    /// <summary>
    /// Only type and condition are required. Left out, obj is null, isParticle and first are false,
    /// and isAimEnd is true.
    /// </summary>
    public MiracleNewGuideEvt(NewGuideConditionType type, int condition, GameObject go = null, bool particle = false, bool firstenter = false, bool isaimend = true)
    {
        conditionType = type;
        Condition = condition;
        obj = go;
        isParticle = particle;
        first = firstenter;
        isAimEnd = isaimend;
    }
}

public class MiracleNewGuideAnimStop
{
    public GameObject obj;
    public MiracleNewGuideAnimStop(GameObject go)
    {
        obj = go;
    }
}

public class MiracleFunctionStartEvt
{
}

public class MiracleFunctionRankEvt
{
}
