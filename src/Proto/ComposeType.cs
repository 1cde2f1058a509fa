/*
 * Declares ComposeType with three protobuf-net members, 1 to 3. Since none is 0,
 * default(ComposeType) matches no member, so an unassigned C# field of this type is not
 * ComposeType_All.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace Proto
{

    #region Enums

    [global::ProtoBuf.ProtoContract(Name = @"ComposeType")]
    public enum ComposeType
    {

        [global::ProtoBuf.ProtoEnum(Name = @"ComposeType_All", Value = 1)]
        ComposeType_All = 1,

        [global::ProtoBuf.ProtoEnum(Name = @"ComposeType_OnlyBind", Value = 2)]
        ComposeType_OnlyBind = 2,

        [global::ProtoBuf.ProtoEnum(Name = @"ComposeType_OnlyUnBind", Value = 3)]
        ComposeType_OnlyUnBind = 3
    }

    #endregion

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
