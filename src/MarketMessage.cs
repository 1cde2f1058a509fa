/*
 * Builds market and auction packets. Each class serializes its request argument with protobuf-net,
 * copies the written bytes from a MemoryStream, and asks the Net.MessageHelper singleton to make a
 * packet tagged with a 16-bit id from Proto.CmdMarket or Proto.CmdAuction. The classes are
 * stateless and independent, so any order of calls works at this level. Starting and ending an
 * auction-list watch are two separate builders, AuctionListReq and EndAuctionListWatchReq, with no
 * link between them in this code.
 */
using UnityEngine;
using ProtoBuf;
using System.IO;

public class MarketSaleRecordReq : Message<MarketSaleRecordReq>
{
    public override byte[] GetData<CmdMarket_SaleRecordReq>(CmdMarket_SaleRecordReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize<CmdMarket_SaleRecordReq>(ms, req);
            byte[] body = ms.ToArray();
            byte[] data = Net.MessageHelper.Instance.MakePacket((ushort)Proto.CmdMarket.CmdMarket_SaleRecordReq, body);
            return data;
        }
    }
}


/// <summary>
/// Builders in this group use the Marke prefix while their ids use CmdMarket_, so match them by the
/// enum member.
/// </summary>
public class MarkeCheckMarketValidReq : Message<MarkeCheckMarketValidReq>
{
    public override byte[] GetData<CmdMarket_CheckMarketValidReq>(CmdMarket_CheckMarketValidReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize<CmdMarket_CheckMarketValidReq>(ms, req);
            byte[] body = ms.ToArray();
            byte[] data = Net.MessageHelper.Instance.MakePacket((ushort)Proto.CmdMarket.CmdMarket_CheckMarketValidReq, body);
            return data;
        }
    }
}


public class MarkeReSaleReq : Message<MarkeReSaleReq>
{
    public override byte[] GetData<CmdMarket_ReSaleReq>(CmdMarket_ReSaleReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize<CmdMarket_ReSaleReq>(ms, req);
            byte[] body = ms.ToArray();
            byte[] data = Net.MessageHelper.Instance.MakePacket((ushort)Proto.CmdMarket.CmdMarket_ReSaleReq, body);
            return data;
        }
    }
}

public class MarkeDirectlyListReq : Message<MarkeDirectlyListReq>
{
    public override byte[] GetData<CmdMarket_DirectlyListReq>(CmdMarket_DirectlyListReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize<CmdMarket_DirectlyListReq>(ms, req);
            byte[] body = ms.ToArray();
            byte[] data = Net.MessageHelper.Instance.MakePacket((ushort)Proto.CmdMarket.CmdMarket_DirectlyListReq, body);
            return data;
        }
    }
}

public class MarketSaleCountReq : Message<MarketSaleCountReq>
{
    public override byte[] GetData<CmdMarket_MarketSaleCountReq>(CmdMarket_MarketSaleCountReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize<CmdMarket_MarketSaleCountReq>(ms, req);
            byte[] body = ms.ToArray();
            byte[] data = Net.MessageHelper.Instance.MakePacket((ushort)Proto.CmdMarket.CmdMarket_MarketSaleCountReq, body);
            return data;
        }
    }
}

/// <summary>
/// Sends CmdAuction_WatchAuctionListReq. The stop request is built separately by
/// EndAuctionListWatchReq, and nothing here tracks whether a watch is open.
/// </summary>
public class AuctionListReq : Message<AuctionListReq>
{
    public override byte[] GetData<CmdAuction_WatchAuctionListReq>(CmdAuction_WatchAuctionListReq req)
    {
        // A fresh stream is created on every call, so no bytes from an earlier body can leak into
        // this one.
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize<CmdAuction_WatchAuctionListReq>(ms, req);
            byte[] body = ms.ToArray();
            byte[] data = Net.MessageHelper.Instance.MakePacket((ushort)Proto.CmdAuction.CmdAuction_WatchAuctionListReq, body);
            return data;
        }
    }
    
}

public class AuctionTradeLogReq : Message<AuctionTradeLogReq>
{
    public override byte[] GetData<CmdAuction_TradeLogReq>(CmdAuction_TradeLogReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize<CmdAuction_TradeLogReq>(ms, req);
            byte[] body = ms.ToArray();
            byte[] data = Net.MessageHelper.Instance.MakePacket((ushort)Proto.CmdAuction.CmdAuction_TradeLogReq, body);
            return data;
        }
    }
}
/// <summary>
/// Compete and Fixed are separate auction commands with their own ids. Choosing the builder decides
/// which id the body travels under.
/// </summary>
public class AuctionCompeteReq : Message<AuctionCompeteReq>
{
    public override byte[] GetData<CmdAuction_CompeteReq>(CmdAuction_CompeteReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize<CmdAuction_CompeteReq>(ms, req);
            byte[] body = ms.ToArray();
            byte[] data = Net.MessageHelper.Instance.MakePacket((ushort)Proto.CmdAuction.CmdAuction_CompeteReq, body);
            return data;
        }
    }
}
public class AuctionFixedReq : Message<AuctionFixedReq>
{
    public override byte[] GetData<CmdAuction_FixedReq>(CmdAuction_FixedReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize<CmdAuction_FixedReq>(ms, req);
            byte[] body = ms.ToArray();
            byte[] data = Net.MessageHelper.Instance.MakePacket((ushort)Proto.CmdAuction.CmdAuction_FixedReq, body);
            return data;
        }
    }
}
/// <summary>
/// Carries the stop side of auction-list watching; it shares no state with AuctionListReq.
/// </summary>
public class EndAuctionListWatchReq : Message<EndAuctionListWatchReq>
{
    public override byte[] GetData<CmdAuction_EndAuctionListWatchReq>(CmdAuction_EndAuctionListWatchReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize<CmdAuction_EndAuctionListWatchReq>(ms, req);
            byte[] body = ms.ToArray();
            byte[] data = Net.MessageHelper.Instance.MakePacket((ushort)Proto.CmdAuction.CmdAuction_EndAuctionListWatchReq, body);
            return data;
        }
    }
}
