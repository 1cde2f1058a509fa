/*
 * Serializes experience-pool requests with protobuf-net and wraps each body in a packet tagged
 * with a Proto.CmdExpPool command id through the shared Net.MessageHelper singleton. Every class
 * repeats the same three steps: serialize into a fresh MemoryStream, copy the written bytes out,
 * then call MakePacket. The classes differ only in the command id, and none keeps state between
 * calls.
 */
using UnityEngine;
using ProtoBuf;
using System.IO;


/// <summary>
/// Sends CmdExpPool_BeginSetOutReq. The generic parameter only names the body type the caller is
/// expected to pass.
/// </summary>
public class ExpPoolMssage : Message<ExpPoolMssage>
{
    public override byte[] GetData<CmdExpPoolBeginSetOutReq>(CmdExpPoolBeginSetOutReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize<CmdExpPoolBeginSetOutReq>(ms, req);
            byte[] body = ms.ToArray();
            byte[] data = Net.MessageHelper.Instance.MakePacket((ushort)Proto.CmdExpPool.CmdExpPool_BeginSetOutReq, body);
            return data;
        }
    }
}

public class ExpPoolGetMssage : Message<ExpPoolGetMssage>
{
    public override byte[] GetData<CmdExpPoolGetSetOutExpReq>(CmdExpPoolGetSetOutExpReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize<CmdExpPoolGetSetOutExpReq>(ms, req);
            byte[] body = ms.ToArray();
            byte[] data = Net.MessageHelper.Instance.MakePacket((ushort)Proto.CmdExpPool.CmdExpPool_GetSetOutExpReq, body);
            return data;
        }
    }
}

public class ExpPoolPrizeExpReq : Message<ExpPoolPrizeExpReq>
{
    public override byte[] GetData<CmdExpPoolPrizeExpReq>(CmdExpPoolPrizeExpReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize<CmdExpPoolPrizeExpReq>(ms, req);
            byte[] body = ms.ToArray();
            byte[] data = Net.MessageHelper.Instance.MakePacket((ushort)Proto.CmdExpPool.CmdExpPool_PrizeExpReq, body);
            return data;
        }
    }
}

/// <summary>
/// Unlike its neighbours, this builder tags the body with a notification member,
/// CmdExpPool_PrizeExpNtf, yet it follows the identical serialize-then-wrap path.
/// </summary>
public class ExpPoolPrizeExpNtfMessage : Message<ExpPoolPrizeExpNtfMessage>
{
    public override byte[] GetData<CmdExpPool_PrizeExpNtf>(CmdExpPool_PrizeExpNtf req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize<CmdExpPool_PrizeExpNtf>(ms, req);
            byte[] body = ms.ToArray();
            byte[] data = Net.MessageHelper.Instance.MakePacket((ushort)Proto.CmdExpPool.CmdExpPool_PrizeExpNtf, body);
            return data;
        }
    }
}

public class ExpPoolGainPrizeTimeReq : Message<ExpPoolGainPrizeTimeReq>
{
    public override byte[] GetData<CmdExpPoolGainPrizeTimeReq>(CmdExpPoolGainPrizeTimeReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize<CmdExpPoolGainPrizeTimeReq>(ms, req);
            byte[] body = ms.ToArray();
            byte[] data = Net.MessageHelper.Instance.MakePacket((ushort)Proto.CmdExpPool.CmdExpPool_GainPrizeTimeReq, body);
            return data;
        }
    }
}

public class ExpPool_GainOffPrizeReq : Message<ExpPool_GainOffPrizeReq>
{
    public override byte[] GetData<CmdExpPool_GainOffPrizeReq>(CmdExpPool_GainOffPrizeReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize<CmdExpPool_GainOffPrizeReq>(ms, req);
            byte[] body = ms.ToArray();
            byte[] data = Net.MessageHelper.Instance.MakePacket((ushort)Proto.CmdExpPool.CmdExpPool_GainOffPrizeReq, body);
            return data;
        }
    }
}

/// <summary>
/// Uses the same type-parameter name as ExpPool_GainOffPrizeReq. Because that name is only a method
/// type parameter, the two builders are told apart solely by their command ids: GainOffPrizeReq
/// versus GetPrizeExpWholeReq.
/// </summary>
public class ExpPool_GetPrizeExpWholeReq : Message<ExpPool_GetPrizeExpWholeReq>
{
    public override byte[] GetData<CmdExpPool_GainOffPrizeReq>(CmdExpPool_GainOffPrizeReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize<CmdExpPool_GainOffPrizeReq>(ms, req);
            byte[] body = ms.ToArray();
            byte[] data = Net.MessageHelper.Instance.MakePacket((ushort)Proto.CmdExpPool.CmdExpPool_GetPrizeExpWholeReq, body);
            return data;
        }
    }
}


/// <summary>
/// The builder name, the generic parameter (spelled without the underscore) and the enum member it
/// sends are three distinct names that only look alike.
/// </summary>
public class CmdExpPool_AddOffTimeReq : Message<CmdExpPool_AddOffTimeReq>
{
    public override byte[] GetData<CmdExpPoolAddOffTimeReq>(CmdExpPoolAddOffTimeReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize<CmdExpPoolAddOffTimeReq>(ms, req);
            byte[] body = ms.ToArray();
            byte[] data = Net.MessageHelper.Instance.MakePacket((ushort)Proto.CmdExpPool.CmdExpPool_AddOffTimeReq, body);
            return data;
        }
    }
}
