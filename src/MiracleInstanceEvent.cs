/*
 * Declares instance event types. Only MiracleEventTimeEvt holds data, an int StoryId set by its
 * constructor; the rest are empty.
 */
using Net;
using Proto;
using ProtoBuf;
using ProtoBuf.Meta;
using UnityEngine;
using WellFired;

public class MiracleInstanceEvt
{
}

//副本排行榜
public class MiracleInstanceInfoEvt
{
}

public class MiracleEventTimeEvt
{
    private int storyId;

    public int StoryId
    {
        get { return storyId; }
        set { storyId = value; }
    }

    public MiracleEventTimeEvt(int storyId)
    {
        this.StoryId = storyId;
    }
}

public class MiracleInstanceTipsEvt
{

}

public class MiracleInstanceRewardEvt
{

}
