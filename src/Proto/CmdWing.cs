#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace Proto
{

    #region Enums

    [global::ProtoBuf.ProtoContract(Name = @"CmdWing")]
    public enum CmdWing
    {

        [global::ProtoBuf.ProtoEnum(Name = @"CmdWing_ListNtf", Value = 1801)]
        CmdWing_ListNtf = 1801,

        [global::ProtoBuf.ProtoEnum(Name = @"CmdWing_EnhanceReq", Value = 1802)]
        CmdWing_EnhanceReq = 1802,

        [global::ProtoBuf.ProtoEnum(Name = @"CmdWing_EnhanceRes", Value = 1803)]
        CmdWing_EnhanceRes = 1803,

        [global::ProtoBuf.ProtoEnum(Name = @"CmdWing_ActiveReq", Value = 1804)]
        CmdWing_ActiveReq = 1804,

        [global::ProtoBuf.ProtoEnum(Name = @"CmdWing_ActiveRes", Value = 1805)]
        CmdWing_ActiveRes = 1805,

        [global::ProtoBuf.ProtoEnum(Name = @"CmdWing_AdvanceReq", Value = 1806)]
        CmdWing_AdvanceReq = 1806,

        [global::ProtoBuf.ProtoEnum(Name = @"CmdWing_AdvanceRes", Value = 1807)]
        CmdWing_AdvanceRes = 1807,

        [global::ProtoBuf.ProtoEnum(Name = @"CmdWing_UpdateNtf", Value = 1808)]
        CmdWing_UpdateNtf = 1808,

        /// <summary>
        /// From 1809 on, the members use a CmdGodWing_ prefix, yet they stay in CmdWing and
        /// continue its numbering.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"CmdGodWing_ListNtf", Value = 1809)]
        CmdGodWing_ListNtf = 1809,

        [global::ProtoBuf.ProtoEnum(Name = @"CmdGodWing_EnhanceReq", Value = 1810)]
        CmdGodWing_EnhanceReq = 1810,

        [global::ProtoBuf.ProtoEnum(Name = @"CmdGodWing_EnhanceRes", Value = 1811)]
        CmdGodWing_EnhanceRes = 1811
    }

    #endregion

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
