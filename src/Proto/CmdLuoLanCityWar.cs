/*
 * Declares a protobuf-net contract enum of three Req/Res pairs at consecutive codes 0x21fd = 8701
 * through 0x2202 = 8706. The members use a CmdLuoLan_ prefix, shorter than the type name, and each
 * attribute repeats it exactly.
 */
namespace Proto
{
    using ProtoBuf;

    [ProtoContract(Name="CmdLuoLanCityWar")]
    public enum CmdLuoLanCityWar
    {
        [ProtoEnum(Name="CmdLuoLan_GuildRankReq", Value=0x21fd)]
        CmdLuoLan_GuildRankReq = 0x21fd,
        [ProtoEnum(Name="CmdLuoLan_GuildRankRes", Value=0x21fe)]
        CmdLuoLan_GuildRankRes = 0x21fe,
        [ProtoEnum(Name="CmdLuoLan_CityWarInfoReq", Value=0x21ff)]
        CmdLuoLan_CityWarInfoReq = 0x21ff,
        [ProtoEnum(Name="CmdLuoLan_CityWarInfoRes", Value=0x2200)]
        CmdLuoLan_CityWarInfoRes = 0x2200,
        [ProtoEnum(Name="CmdLuoLan_CityWarGMSyncTimeReq", Value=0x2201)]
        CmdLuoLan_CityWarGMSyncTimeReq = 0x2201,
        [ProtoEnum(Name="CmdLuoLan_CityWarGMSyncTimeRes", Value=0x2202)]
        CmdLuoLan_CityWarGMSyncTimeRes = 0x2202
    }
}
