/*
 * Declares CmdWorldBoss, eleven protobuf-net members numbered 3201 to 3211 without gaps. Each
 * ProtoEnum Value is the number that is sent, so existing values must not move. No member is 0, so
 * default(CmdWorldBoss) is an unnamed value.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace Proto
{

    #region Enums

    [global::ProtoBuf.ProtoContract(Name = @"CmdWorldBoss")]
    public enum CmdWorldBoss
    {

        /// <summary>
        /// _Req and _Res members come in adjacent pairs with the _Req on the odd number (3201/3202,
        /// 3203/3204, 3205/3206, 3210/3211). The three _Ntf members at 3207–3209 sit between those
        /// pairs and have no matching neighbour, so parity alone cannot tell a member's kind.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"CmdWorldBoss_StatusReq", Value = 3201)]
        CmdWorldBoss_StatusReq = 3201,

        [global::ProtoBuf.ProtoEnum(Name = @"CmdWorldBoss_StatusRes", Value = 3202)]
        CmdWorldBoss_StatusRes = 3202,

        [global::ProtoBuf.ProtoEnum(Name = @"CmdWorldBoss_DmgRankReq", Value = 3203)]
        CmdWorldBoss_DmgRankReq = 3203,

        [global::ProtoBuf.ProtoEnum(Name = @"CmdWorldBoss_DmgRankRes", Value = 3204)]
        CmdWorldBoss_DmgRankRes = 3204,

        [global::ProtoBuf.ProtoEnum(Name = @"CmdWorldBoss_LastDmgRankReq", Value = 3205)]
        CmdWorldBoss_LastDmgRankReq = 3205,

        [global::ProtoBuf.ProtoEnum(Name = @"CmdWorldBoss_LastDmgRankRes", Value = 3206)]
        CmdWorldBoss_LastDmgRankRes = 3206,

        [global::ProtoBuf.ProtoEnum(Name = @"CmdWorldBoss_BottomPrizeListNtf", Value = 3207)]
        CmdWorldBoss_BottomPrizeListNtf = 3207,

        [global::ProtoBuf.ProtoEnum(Name = @"CmdWorldBoss_BottomPrizeUpdateNtf", Value = 3208)]
        CmdWorldBoss_BottomPrizeUpdateNtf = 3208,

        [global::ProtoBuf.ProtoEnum(Name = @"CmdWorldBoss_BottomPrizeDelNtf", Value = 3209)]
        CmdWorldBoss_BottomPrizeDelNtf = 3209,

        [global::ProtoBuf.ProtoEnum(Name = @"CmdWorldBoss_GetBottomPrizeReq", Value = 3210)]
        CmdWorldBoss_GetBottomPrizeReq = 3210,

        [global::ProtoBuf.ProtoEnum(Name = @"CmdWorldBoss_GetBottomPrizeRes", Value = 3211)]
        CmdWorldBoss_GetBottomPrizeRes = 3211
    }

    #endregion

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
