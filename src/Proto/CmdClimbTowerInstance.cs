/*
 * Assigns the CmdClimbTowerInstance message codes through protobuf-net enum attributes whose names
 * and values mirror the C# members. The codes form two consecutive runs, 4201 to 4203 and 4210 to
 * 4220, and 4204 to 4209 are unassigned.
 */
namespace Proto {

  [global::ProtoBuf.ProtoContract(Name = @"CmdClimbTowerInstance")]
  public enum CmdClimbTowerInstance {
    [global::ProtoBuf.ProtoEnum(Name = @"CmdClimbTowerInstance_EnterReq", Value = 4201)]
    CmdClimbTowerInstance_EnterReq = 4201,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdClimbTowerInstance_EnterRes", Value = 4202)]
    CmdClimbTowerInstance_EnterRes = 4202,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdClimbTowerInstance_EndNtf", Value = 4203)]
    CmdClimbTowerInstance_EndNtf = 4203,
    /// <summary>
    /// DataNtf starts the second run at 4210. A number from 4204 to 4209 cast to
    /// CmdClimbTowerInstance is still a valid value at runtime, but it matches no name.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"CmdClimbTowerInstance_DataNtf", Value = 4210)]
    CmdClimbTowerInstance_DataNtf = 4210,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdClimbTowerInstance_ModeDataUpdateNtf", Value = 4211)]
    CmdClimbTowerInstance_ModeDataUpdateNtf = 4211,
    /// <summary>
    /// SweepReq/SweepRes, GetSweepAwardReq/Res and GetDailyPrizeReq/Res fill 4212 to 4217 as three
    /// consecutive pairs, each ...Res one above its ...Req.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"CmdClimbTowerInstance_SweepReq", Value = 4212)]
    CmdClimbTowerInstance_SweepReq = 4212,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdClimbTowerInstance_SweepRes", Value = 4213)]
    CmdClimbTowerInstance_SweepRes = 4213,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdClimbTowerInstance_GetSweepAwardReq", Value = 4214)]
    CmdClimbTowerInstance_GetSweepAwardReq = 4214,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdClimbTowerInstance_GetSweepAwardRes", Value = 4215)]
    CmdClimbTowerInstance_GetSweepAwardRes = 4215,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdClimbTowerInstance_GetDailyPrizeReq", Value = 4216)]
    CmdClimbTowerInstance_GetDailyPrizeReq = 4216,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdClimbTowerInstance_GetDailyPrizeRes", Value = 4217)]
    CmdClimbTowerInstance_GetDailyPrizeRes = 4217,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdClimbTowerInstance_SweepDataUpdateNtf", Value = 4218)]
    CmdClimbTowerInstance_SweepDataUpdateNtf = 4218,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdClimbTowerInstance_TargetUpdateNtf", Value = 4219)]
    CmdClimbTowerInstance_TargetUpdateNtf = 4219,
    /// <summary>
    /// RecordUpdateNtf at 4220 is the highest code in this enum.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"CmdClimbTowerInstance_RecordUpdateNtf", Value = 4220)]
    CmdClimbTowerInstance_RecordUpdateNtf = 4220,
  }

}
