/*
 * Declares the single protobuf-net error code ErrorPK_PointZero with value 1601.
 */
using ProtoBuf;

namespace Proto
{
  [global::ProtoBuf.ProtoContractAttribute(Name = @"ErrorPK")]
  public enum ErrorPK
  {
    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorPK_PointZero", Value = 1601)]
    ErrorPK_PointZero = 1601
  }
}
