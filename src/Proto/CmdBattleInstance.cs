/*
 * Assigns the three CmdBattleInstance codes consecutively, 5701 to 5703, with protobuf-net
 * attributes that repeat each member's name and value.
 */
namespace Proto {

  [global::ProtoBuf.ProtoContract(Name = @"CmdBattleInstance")]
  public enum CmdBattleInstance {
    [global::ProtoBuf.ProtoEnum(Name = @"CmdBattleInstance_EnterReq", Value = 5701)]
    CmdBattleInstance_EnterReq = 5701,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdBattleInstance_EnterRes", Value = 5702)]
    CmdBattleInstance_EnterRes = 5702,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdBattleInstance_DataNtf", Value = 5703)]
    CmdBattleInstance_DataNtf = 5703,
  }

}
