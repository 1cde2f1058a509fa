/*
 * Declares a protobuf-net contract enum of three consecutive codes, 0x44d = 1101 to 0x44f = 1103:
 * one Req/Res pair and one Ntf.
 */
namespace Proto
{
    using ProtoBuf;

    [ProtoContract(Name="CmdLoot")]
    public enum CmdLoot
    {
        [ProtoEnum(Name="CmdLoot_PickItemReq", Value=0x44d)]
        CmdLoot_PickItemReq = 0x44d,
        [ProtoEnum(Name="CmdLoot_PickItemRes", Value=0x44e)]
        CmdLoot_PickItemRes = 0x44e,
        [ProtoEnum(Name="CmdLoot_UpdateItemOwnerNtf", Value=0x44f)]
        CmdLoot_UpdateItemOwnerNtf = 0x44f
    }
}
