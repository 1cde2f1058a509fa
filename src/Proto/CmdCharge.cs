/*
 * Assigns CmdCharge message codes between 2100 and 2120 through protobuf-net attributes that
 * repeat each member's name and value. The numbers are not consecutive: 2105 to 2109, 2111 and
 * 2113 have no member.
 */
namespace Proto {

  [global::ProtoBuf.ProtoContract(Name = @"CmdCharge")]
  public enum CmdCharge {
    [global::ProtoBuf.ProtoEnum(Name = @"CmdCharge_DataNtf", Value = 2100)]
    CmdCharge_DataNtf = 2100,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdCharge_ChargeReq", Value = 2101)]
    CmdCharge_ChargeReq = 2101,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdCharge_ChargeNtf", Value = 2102)]
    CmdCharge_ChargeNtf = 2102,
    /// <summary>
    /// CmdFCReward_GetReq and CmdFCReward_GetRes (2103/2104) belong to CmdCharge even though their
    /// prefix is CmdFCReward, so any reference to them has to go through CmdCharge.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"CmdFCReward_GetReq", Value = 2103)]
    CmdFCReward_GetReq = 2103,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdFCReward_GetRes", Value = 2104)]
    CmdFCReward_GetRes = 2104,
    /// <summary>
    /// BuyCardReq (2110) and TakeCardAwardReq (2112) have no ...Res member in this enum. The card
    /// codes end with CardDataNtf at 2114.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"CmdCharge_BuyCardReq", Value = 2110)]
    CmdCharge_BuyCardReq = 2110,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdCharge_TakeCardAwardReq", Value = 2112)]
    CmdCharge_TakeCardAwardReq = 2112,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdCharge_CardDataNtf", Value = 2114)]
    CmdCharge_CardDataNtf = 2114,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdCharge_GrowDataNtf", Value = 2115)]
    CmdCharge_GrowDataNtf = 2115,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdCharge_TakeGrowAwardReq", Value = 2116)]
    CmdCharge_TakeGrowAwardReq = 2116,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdCharge_TRChargeReq", Value = 2117)]
    CmdCharge_TRChargeReq = 2117,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdCharge_TRChargeRes", Value = 2118)]
    CmdCharge_TRChargeRes = 2118,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdCharge_VNTransIdReq", Value = 2119)]
    CmdCharge_VNTransIdReq = 2119,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdCharge_VNTransIdRes", Value = 2120)]
    CmdCharge_VNTransIdRes = 2120,
  }

}
