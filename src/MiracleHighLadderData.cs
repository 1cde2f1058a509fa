/*
 * Holds one shared CmdEloMatchInfoRes for the ladder screens; the getter creates an empty instance
 * on first read or after null is assigned, so readers never receive null.
 */
using UnityEngine;
using Random = UnityEngine.Random;
using Proto;
using ProtoBuf;
using System;

public class MiracleHighLadderData : Singleton<MiracleHighLadderData>
{
    Proto.CmdEloMatchInfoRes _eloMatchInfo;
    public Proto.CmdEloMatchInfoRes eloMatchInfo
    {
        get
        {
            if (_eloMatchInfo == null)
            {
                _eloMatchInfo = new Proto.CmdEloMatchInfoRes();
            }
            return _eloMatchInfo;
        }
        set
        {
            _eloMatchInfo = value;
        }
    }
}
