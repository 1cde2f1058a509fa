/*
 * Numbers the five CmdChat message codes 1201 to 1205 consecutively, tagging each with a
 * protobuf-net ProtoEnum whose Name and Value match the member.
 */
namespace Proto {

  [global::ProtoBuf.ProtoContract(Name = @"CmdChat")]
  public enum CmdChat {
    [global::ProtoBuf.ProtoEnum(Name = @"CmdChat_SysTipNtf", Value = 1201)]
    CmdChat_SysTipNtf = 1201,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdChat_ChatReq", Value = 1202)]
    CmdChat_ChatReq = 1202,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdChat_ChatNtf", Value = 1203)]
    CmdChat_ChatNtf = 1203,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdChat_SingleReq", Value = 1204)]
    CmdChat_SingleReq = 1204,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdChat_SingleRes", Value = 1205)]
    CmdChat_SingleRes = 1205,
  }

}
