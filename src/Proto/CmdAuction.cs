/*
 * Maps each CmdAuction message kind to a fixed integer, using protobuf-net ProtoContract and
 * ProtoEnum attributes whose names and values repeat the C# members'. The explicit names keep the
 * contract names unchanged if the C# identifiers are renamed. No member is 0, so
 * default(CmdAuction) holds a number that no code names.
 */
namespace Proto {

  /// <summary>
  /// The underlying type is int. A number cast from received data is not checked against the member
  /// list, so an unknown value passes through as an unnamed CmdAuction.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"CmdAuction")]
  public enum CmdAuction {
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAuction_GuildAuctionDataNtf", Value = 6601)]
    CmdAuction_GuildAuctionDataNtf = 6601,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAuction_UpdateActiveNtf", Value = 6602)]
    CmdAuction_UpdateActiveNtf = 6602,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAuction_UpdateCompeteNtf", Value = 6603)]
    CmdAuction_UpdateCompeteNtf = 6603,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAuction_MyAuctionUpdateNtf", Value = 6604)]
    CmdAuction_MyAuctionUpdateNtf = 6604,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAuction_MyAuctionDelNtf", Value = 6605)]
    CmdAuction_MyAuctionDelNtf = 6605,
    /// <summary>
    /// WatchAuctionListReq (6606) and EndAuctionListWatchReq (6615) are separate codes, and the
    /// reply paired with WatchAuctionListReq is WatchAuctionListRes on 6607.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAuction_WatchAuctionListReq", Value = 6606)]
    CmdAuction_WatchAuctionListReq = 6606,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAuction_WatchAuctionListRes", Value = 6607)]
    CmdAuction_WatchAuctionListRes = 6607,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAuction_TradeLogReq", Value = 6608)]
    CmdAuction_TradeLogReq = 6608,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAuction_TradeLogRes", Value = 6009)]
    CmdAuction_TradeLogRes = 6009,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAuction_CompeteReq", Value = 6010)]
    CmdAuction_CompeteReq = 6010,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAuction_CompeteRes", Value = 6011)]
    CmdAuction_CompeteRes = 6011,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAuction_FixedReq", Value = 6012)]
    CmdAuction_FixedReq = 6012,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAuction_FixedRes", Value = 6013)]
    CmdAuction_FixedRes = 6013,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAuction_MyAuctionDataNtf", Value = 6614)]
    CmdAuction_MyAuctionDataNtf = 6614,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAuction_EndAuctionListWatchReq", Value = 6615)]
    CmdAuction_EndAuctionListWatchReq = 6615,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAuction_AuctionDelNtf", Value = 6616)]
    CmdAuction_AuctionDelNtf = 6616,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAuction_NewAuctionNtf", Value = 6617)]
    CmdAuction_NewAuctionNtf = 6617,
    /// <summary>
    /// AuctionEmptyNtf at 6618 is the highest value in this enum.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAuction_AuctionEmptyNtf", Value = 6618)]
    CmdAuction_AuctionEmptyNtf = 6618,
  }

}
