/*
 * Shared cache of world-rank lists keyed by a uint id, plus the last clicked rank type;
 * MiracleLeadBroadInfo bundles one activity's id, rank entries and the player's own value.
 */
using System;
using System.Collections.Generic;

using Proto;
using UnityEngine;
using Object = UnityEngine.Object;


public class MiracleUILeadBroadCacheData : Singleton<MiracleUILeadBroadCacheData>
{
    private Dictionary<uint, List<WorldRankData>> itemDataBuffer = new Dictionary<uint, List<WorldRankData>>();
    public Dictionary<uint, List<WorldRankData>> ItemDataCacheBuffer { get { return itemDataBuffer; } set { itemDataBuffer = value;} }
   
    /// <summary>
    /// -1 means no rank type has been clicked yet.
    /// </summary>
    public int lastClickType = -1;
}

public class MiracleLeadBroadInfo
{
    public uint actID;
    public List<ActWorldRankEntry> rankList;
    public uint myValue;
    public MiracleLeadBroadInfo(uint id,List<ActWorldRankEntry> list , uint Value)
    {
        actID = id;
        rankList = list;
        myValue = Value;
    }
}
