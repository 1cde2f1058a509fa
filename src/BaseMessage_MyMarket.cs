/*
 * Ten Message subclasses, each turning one protobuf request into a packet under a CMD_COFC_ or
 * CMD_MARKET_ command id. Every GetData override runs the same steps: protobuf-net writes req into
 * a MemoryStream, ToArray copies the bytes out as the body, and the body goes with the id, cast to
 * ushort, to MessageHelper.Instance.MakePacket, whose result is returned. The classes share
 * nothing except that helper singleton. Because each override is a generic method, the Cmd name in
 * angle brackets is a type parameter bound by the caller, not a fixed class.
 */
using UnityEngine;
using System.IO;
using ProtoBuf;
using Net;

/// <summary>
/// Frames a serialized request under CMD_COFC_BUY_REQ; the stream is disposed after ToArray copies
/// it.
/// </summary>
public class CocBuyMessage : Message<CocBuyMessage>
{
    public override byte[] GetData<CmdCofC_BuyReq>(CmdCofC_BuyReq req)
    {
        using (MemoryStream memory = new MemoryStream())
        {
            Serializer.Serialize(memory, req);
            byte[] body = memory.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CMD.CMD_COFC_BUY_REQ, body);
            return packet;
        }    
    }
}
/// <summary>
/// Same steps, tagged CMD_COFC_LIST_REQ.
/// </summary>
public class CocListReq : Message<CocListReq>
{
    public override byte[] GetData<CmdCofC_ListReq>(CmdCofC_ListReq req)
    {
        using (MemoryStream memory = new MemoryStream())
        {
            Serializer.Serialize(memory, req);
            byte[] body = memory.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CMD.CMD_COFC_LIST_REQ, body);
            return packet;
        }
    }
}
/// <summary>
/// Serializes the request and frames the body with CMD_COFC_SALE_REQ.
/// </summary>
public class CocSaleReq : Message<CocSaleReq>
{
    public override byte[] GetData<CmdCofC_SaleReq>(CmdCofC_SaleReq req)
    {
        using (MemoryStream memory = new MemoryStream())
        {
            Serializer.Serialize(memory, req);
            byte[] body = memory.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CMD.CMD_COFC_SALE_REQ, body);
            return packet;
        }
    }
}
/// <summary>
/// Builds the packet for CMD_COFC_SALEPRICE_REQ from the protobuf-net body.
/// </summary>
public class CocSalePriceReq : Message<CocSalePriceReq>
{
    public override byte[] GetData<CmdCofC_SalePriceReq>(CmdCofC_SalePriceReq req)
    {
        using (MemoryStream memory = new MemoryStream())
        {
            Serializer.Serialize(memory, req);
            byte[] body = memory.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CMD.CMD_COFC_SALEPRICE_REQ, body);
            return packet;
        }
    }
}
/// <summary>
/// Frames a serialized request with CMD_MARKET_ONSALE_REQ.
/// </summary>
public class MarketOnSaleReq : Message<MarketOnSaleReq>
{
    public override byte[] GetData<CmdMarket_OnSaleReq>(CmdMarket_OnSaleReq req)
    {
        using (MemoryStream memory = new MemoryStream())
        {
            Serializer.Serialize(memory, req);
            byte[] body = memory.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CMD.CMD_MARKET_ONSALE_REQ, body);
            return packet;
        }
    }
}
/// <summary>
/// Serializes the request and wraps it under CMD_MARKET_UPDATETIME_REQ.
/// </summary>
public class MarketUpdateTimeReq : Message<MarketUpdateTimeReq>
{
    public override byte[] GetData< CmdMarket_UpdateTimeReq> (CmdMarket_UpdateTimeReq req)
    {
        using (MemoryStream memory = new MemoryStream())
        {
            Serializer.Serialize(memory, req);
            byte[] body = memory.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CMD.CMD_MARKET_UPDATETIME_REQ, body);
            return packet;
        }
    }
}
/// <summary>
/// Frames the body with CMD_MARKET_OFFSALE_REQ; the MemoryStream is released once its bytes are
/// copied.
/// </summary>
public class MarketOffSaleReq : Message<MarketOffSaleReq>
{
    public override byte[] GetData<CmdMarket_OffSaleReq>(CmdMarket_OffSaleReq req)
    {
        using (MemoryStream memory = new MemoryStream())
        {
            Serializer.Serialize(memory, req);
            byte[] body = memory.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CMD.CMD_MARKET_OFFSALE_REQ, body);
            return packet;
        }
    }
}
/// <summary>
/// Builds the CMD_MARKET_LIST_REQ packet from the serialized request.
/// </summary>
public class MarketListReq : Message<MarketListReq>
{
    public override byte[] GetData<CmdMarket_ListReq>(CmdMarket_ListReq req)
    {
        using (MemoryStream memory = new MemoryStream())
        {
            Serializer.Serialize(memory, req);
            byte[] body = memory.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CMD.CMD_MARKET_LIST_REQ, body);
            return packet;
        }
    }
}
/// <summary>
/// Wraps the protobuf-net body with CMD_MARKET_BUY_REQ.
/// </summary>
public class MarketBuyReq : Message<MarketBuyReq>
{
    public override byte[] GetData<CmdMarket_BuyReq>(CmdMarket_BuyReq req)
    {
        using (MemoryStream memory = new MemoryStream())
        {
            Serializer.Serialize(memory, req);
            byte[] body = memory.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CMD.CMD_MARKET_BUY_REQ, body);
            return packet;
        }
    }
}
/// <summary>
/// Frames a serialized request under CMD_MARKET_SALEPRICE_REQ.
/// </summary>
public class MarketSalePriceReq : Message<MarketSalePriceReq>
{
    public override byte[] GetData<CmdMarket_SalePriceReq>(CmdMarket_SalePriceReq req)
    {
        using (MemoryStream memory = new MemoryStream())
        {
            Serializer.Serialize(memory, req);
            byte[] body = memory.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CMD.CMD_MARKET_SALEPRICE_REQ, body);
            return packet;
        }
    }
}
