/*
 * A protobuf-net message with no declared fields. Without extension data it serializes to zero
 * bytes, and any fields read from a stream go only into the lazily created extension object.
 */
using System;

namespace Proto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdClimbTowerInstanceEnterReq")]
  public class CmdClimbTowerInstanceEnterReq : global::ProtoBuf.IExtensible
  {
    public CmdClimbTowerInstanceEnterReq() {}
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
