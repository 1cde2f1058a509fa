/*
 * Response message with no declared fields. Unrecognized fields read by protobuf-net are held in
 * extensionObject so they are written back on re-encode.
 */
using System;
using ProtoBuf;

namespace Proto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdLuoLanInstanceReturnDataRes")]
  public partial class CmdLuoLanInstanceReturnDataRes : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
