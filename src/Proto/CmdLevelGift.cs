/*
 * Declares a protobuf-net contract enum of six consecutive codes, 0x10cd = 4301 to 0x10d2 = 4306.
 * Its last three members carry a CmdTimeLimitGift_ prefix but share this enum's value space.
 */
namespace Proto
{
    using ProtoBuf;

    [ProtoContract(Name="CmdLevelGift")]
    public enum CmdLevelGift
    {
        [ProtoEnum(Name="CmdLevelGift_DataNtf", Value=0x10cd)]
        CmdLevelGift_DataNtf = 0x10cd,
        [ProtoEnum(Name="CmdLevelGift_GetReq", Value=0x10ce)]
        CmdLevelGift_GetReq = 0x10ce,
        [ProtoEnum(Name="CmdLevelGift_GetRes", Value=0x10cf)]
        CmdLevelGift_GetRes = 0x10cf,
        [ProtoEnum(Name="CmdTimeLimitGift_DataNtf", Value=0x10d0)]
        CmdTimeLimitGift_DataNtf = 0x10d0,
        [ProtoEnum(Name="CmdTimeLimitGift_BuyReq", Value=0x10d1)]
        CmdTimeLimitGift_BuyReq = 0x10d1,
        [ProtoEnum(Name="CmdTimeLimitGift_BuyRes", Value=0x10d2)]
        CmdTimeLimitGift_BuyRes = 0x10d2
    }
}
