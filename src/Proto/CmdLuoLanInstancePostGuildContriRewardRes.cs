/*
 * Response message with no declared fields. protobuf-net still keeps any fields it does not
 * recognize in extensionObject, so they survive a decode and re-encode.
 */
using System;
using ProtoBuf;

namespace Proto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdLuoLanInstancePostGuildContriRewardRes")]
  public partial class CmdLuoLanInstancePostGuildContriRewardRes : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
