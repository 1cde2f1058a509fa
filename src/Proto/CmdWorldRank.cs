/*
 * Declares CmdWorldRank, nine protobuf-net members numbered 4101 to 4109 in sequence. The
 * ProtoEnum Value is what is serialized, so existing numbers must stay fixed, and no member is 0.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace Proto
{

    #region Enums

    [global::ProtoBuf.ProtoContract(Name = @"CmdWorldRank")]
    public enum CmdWorldRank
    {

        [global::ProtoBuf.ProtoEnum(Name = @"CmdWorldRank_RankListReq", Value = 4101)]
        CmdWorldRank_RankListReq = 4101,

        [global::ProtoBuf.ProtoEnum(Name = @"CmdWorldRank_RankListRes", Value = 4102)]
        CmdWorldRank_RankListRes = 4102,

        /// <summary>
        /// CmdWorldRank_WorshipNtf at 4103 shifts the parity. 4101 is a _Req on an odd number, but
        /// 4104, 4106 and 4108 are _Req members on even numbers, with the _Res-named members at
        /// 4105, 4107 and 4109.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"CmdWorldRank_WorshipNtf", Value = 4103)]
        CmdWorldRank_WorshipNtf = 4103,

        [global::ProtoBuf.ProtoEnum(Name = @"CmdWorldRank_WorshipReq", Value = 4104)]
        CmdWorldRank_WorshipReq = 4104,

        [global::ProtoBuf.ProtoEnum(Name = @"CmdWorldRank_WorshipSucRes", Value = 4105)]
        CmdWorldRank_WorshipSucRes = 4105,

        [global::ProtoBuf.ProtoEnum(Name = @"CmdWorldRank_NumReq", Value = 4106)]
        CmdWorldRank_NumReq = 4106,

        [global::ProtoBuf.ProtoEnum(Name = @"CmdWorldRank_NumRes", Value = 4107)]
        CmdWorldRank_NumRes = 4107,

        [global::ProtoBuf.ProtoEnum(Name = @"CmdWorldRank_SmpRankListReq", Value = 4108)]
        CmdWorldRank_SmpRankListReq = 4108,

        [global::ProtoBuf.ProtoEnum(Name = @"CmdWorldRank_SmpRankListRes", Value = 4109)]
        CmdWorldRank_SmpRankListRes = 4109
    }

    #endregion

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
