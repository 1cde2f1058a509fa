/*
 * Numbers the CmdBuff message kinds 801 to 808 consecutively. Each is marked with a protobuf-net
 * ProtoEnum attribute whose Value equals the C# constant.
 */
namespace Proto {

  [global::ProtoBuf.ProtoContract(Name = @"CmdBuff")]
  public enum CmdBuff {
    [global::ProtoBuf.ProtoEnum(Name = @"CmdBuff_ListNtf", Value = 801)]
    CmdBuff_ListNtf = 801,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdBuff_AddNtf", Value = 802)]
    CmdBuff_AddNtf = 802,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdBuff_RemoveNtf", Value = 803)]
    CmdBuff_RemoveNtf = 803,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdBuff_UpdateNtf", Value = 804)]
    CmdBuff_UpdateNtf = 804,
    /// <summary>
    /// EncourgeReq/EncourgeRes (805/806) and TeamReq/TeamRes (807/808) each put the ...Res code one
    /// above its ...Req.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"CmdBuff_EncourgeReq", Value = 805)]
    CmdBuff_EncourgeReq = 805,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdBuff_EncourgeRes", Value = 806)]
    CmdBuff_EncourgeRes = 806,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdBuff_TeamReq", Value = 807)]
    CmdBuff_TeamReq = 807,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdBuff_TeamRes", Value = 808)]
    CmdBuff_TeamRes = 808,
  }

}
