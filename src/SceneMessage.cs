/*
 * Builds dragon-fight instance packets. Each class serializes its request with protobuf-net and
 * wraps the bytes via Net.MessageHelper.Instance.MakePacket with a Proto.CmdDragonFightIns id,
 * returning the packet rather than sending it.
 */
using UnityEngine;
using ProtoBuf;
using System.IO;

public class DragonFightInsGetRankReq : Message<DragonFightInsGetRankReq>
{
    public override byte[] GetData<CmdDragonFightInsGetRankReq>(CmdDragonFightInsGetRankReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize<CmdDragonFightInsGetRankReq>(ms, req);
            byte[] body = ms.ToArray();
            byte[] data = Net.MessageHelper.Instance.MakePacket((ushort)Proto.CmdDragonFightIns.CmdDragonFightIns_GetRankReq, body);
            return data;
        }
    }
}

public class DragonFightInsEnterInsReq : Message<DragonFightInsEnterInsReq>
{
    public override byte[] GetData<CmdDragonFightInsEnterInsReq>(CmdDragonFightInsEnterInsReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize<CmdDragonFightInsEnterInsReq>(ms, req);
            byte[] body = ms.ToArray();
            byte[] data = Net.MessageHelper.Instance.MakePacket((ushort)Proto.CmdDragonFightIns.CmdDragonFightIns_EnterInsReq, body);
            return data;
        }
    }
}

/// <summary>
/// GetMyRankReq and GetRankReq above are separate ids. Nothing here checks that the body type
/// matches the id, so the caller must keep the right request type with each builder.
/// </summary>
public class DragonFightInsGetMyRankReq : Message<DragonFightInsGetMyRankReq>
{
    public override byte[] GetData<CmdDragonFightInsGetMyRankReq>(CmdDragonFightInsGetMyRankReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize<CmdDragonFightInsGetMyRankReq>(ms, req);
            byte[] body = ms.ToArray();
            byte[] data = Net.MessageHelper.Instance.MakePacket((ushort)Proto.CmdDragonFightIns.CmdDragonFightIns_GetMyRankReq, body);
            return data;
        }
    }
}

/// <summary>
/// Sends CmdDragonFightIns_SetRendezvousReq. As with the other builders, the request body is the
/// only input and the packet bytes are the only output.
/// </summary>
public class DragonFightInsSetRendezvousReq : Message<DragonFightInsSetRendezvousReq>
{
    public override byte[] GetData<CmdDragonFightInsSetRendezvousReq>(CmdDragonFightInsSetRendezvousReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize<CmdDragonFightInsSetRendezvousReq>(ms, req);
            byte[] body = ms.ToArray();
            byte[] data = Net.MessageHelper.Instance.MakePacket((ushort)Proto.CmdDragonFightIns.CmdDragonFightIns_SetRendezvousReq, body);
            return data;
        }
    }
}
