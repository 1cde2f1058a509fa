using Net;
using UnityEngine;

/// <summary>
/// datatype:msg | dataformat:byte[]
/// </summary>
public class MiracleLuaEvt
{
    public NetMsg data;
    /// <summary>
    /// Wraps the network message as received; no parsing happens here.
    /// </summary>
    public MiracleLuaEvt(NetMsg msg)
    {
        data = msg;
    }
}
