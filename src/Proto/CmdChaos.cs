/*
 * Defines the CmdChaos message codes, numbered consecutively from 7300 to 7318. Each is tagged
 * with protobuf-net ProtoEnum metadata, so the name and number in the contract match the C#
 * member. CmdChaosClient continues just above this range at 7320, so the two enums do not overlap.
 */
namespace Proto {

  [global::ProtoBuf.ProtoContract(Name = @"CmdChaos")]
  public enum CmdChaos {
    [global::ProtoBuf.ProtoEnum(Name = @"CmdChaos_RegServerReq", Value = 7300)]
    CmdChaos_RegServerReq = 7300,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdChaos_RegServerRes", Value = 7301)]
    CmdChaos_RegServerRes = 7301,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdChaos_PostRoleReq", Value = 7302)]
    CmdChaos_PostRoleReq = 7302,
    /// <summary>
    /// PosRoleRes (7303) is the code right after PostRoleReq (7302). Its name does not repeat the
    /// request's, so a search for PostRole will not find it.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"CmdChaos_PosRoleRes", Value = 7303)]
    CmdChaos_PosRoleRes = 7303,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdChaos_ReturnRoleReq", Value = 7304)]
    CmdChaos_ReturnRoleReq = 7304,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdChaos_ReturnRoleRes", Value = 7305)]
    CmdChaos_ReturnRoleRes = 7305,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdChaos_GSDirConnect", Value = 7306)]
    CmdChaos_GSDirConnect = 7306,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdChaos_ReturnAwardToGS", Value = 7307)]
    CmdChaos_ReturnAwardToGS = 7307,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdChaos_GetRoleBackReq", Value = 7308)]
    CmdChaos_GetRoleBackReq = 7308,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdChaos_GetRoleBackRes", Value = 7309)]
    CmdChaos_GetRoleBackRes = 7309,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdChaos_GMCmdReq", Value = 7310)]
    CmdChaos_GMCmdReq = 7310,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdChaos_GMCmdRes", Value = 7311)]
    CmdChaos_GMCmdRes = 7311,
    /// <summary>
    /// NotToChaosReq (7312) has no ...Res member here. Neither do GSDirConnect, ReturnAwardToGS,
    /// RoleConnectNtf or WorldLvlNtf.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"CmdChaos_NotToChaosReq", Value = 7312)]
    CmdChaos_NotToChaosReq = 7312,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdChaos_RemoveRoleReq", Value = 7313)]
    CmdChaos_RemoveRoleReq = 7313,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdChaos_RemoveRoleRes", Value = 7314)]
    CmdChaos_RemoveRoleRes = 7314,
    /// <summary>
    /// RequestRoleBackReq (7315) is followed by RequestRoleBackAck (7316). This is the only member
    /// in the enum whose name ends in Ack rather than Res.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"CmdChaos_RequestRoleBackReq", Value = 7315)]
    CmdChaos_RequestRoleBackReq = 7315,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdChaos_RequestRoleBackAck", Value = 7316)]
    CmdChaos_RequestRoleBackAck = 7316,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdChaos_RoleConnectNtf", Value = 7317)]
    CmdChaos_RoleConnectNtf = 7317,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdChaos_WorldLvlNtf", Value = 7318)]
    CmdChaos_WorldLvlNtf = 7318,
  }

}
