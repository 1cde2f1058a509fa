/*
 * Request message carrying a list of LuoLanInstanceResultInfo records as repeated protobuf field
 * 1. The list is exposed through the get-only infos property, which protobuf-net fills and writes.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Proto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdLuoLanInstanceReturnDataReq")]
  public partial class CmdLuoLanInstanceReturnDataReq : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Readonly and built at construction, so infos is never null. Each decoded record is appended
    /// here, and an empty list puts nothing on the wire.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Proto.LuoLanInstanceResultInfo> _infos = new global::System.Collections.Generic.List<Proto.LuoLanInstanceResultInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Proto.LuoLanInstanceResultInfo> infos
    {
      get { return _infos; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
