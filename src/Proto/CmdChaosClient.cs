/*
 * Holds the two CmdChaosClient codes, 7320 and 7321, just above the CmdChaos range, with matching
 * protobuf-net names and values.
 */
namespace Proto {

  [global::ProtoBuf.ProtoContract(Name = @"CmdChaosClient")]
  public enum CmdChaosClient {
    [global::ProtoBuf.ProtoEnum(Name = @"CmdChaosClient_AddrNtf", Value = 7320)]
    CmdChaosClient_AddrNtf = 7320,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdChaosClient_ReturnGSNtf", Value = 7321)]
    CmdChaosClient_ReturnGSNtf = 7321,
  }

}
