/*
 * Declares DeadType with protobuf-net members numbered 1, 2 and 3. Since none is 0,
 * default(DeadType) is unnamed and Enum.IsDefined reports false for it.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace Proto
{

    #region Enums

    [global::ProtoBuf.ProtoContract(Name = @"DeadType")]
    public enum DeadType
    {

        [global::ProtoBuf.ProtoEnum(Name = @"DeadType_Normal", Value = 1)]
        DeadType_Normal = 1,

        [global::ProtoBuf.ProtoEnum(Name = @"DeadType_CaveIn", Value = 2)]
        DeadType_CaveIn = 2,

        [global::ProtoBuf.ProtoEnum(Name = @"DeadType_HitOutMap", Value = 3)]
        DeadType_HitOutMap = 3
    }

    #endregion

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
