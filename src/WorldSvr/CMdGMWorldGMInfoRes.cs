/*
 * Defines a reply whose only content is field 1, a repeated list of ServerData entries, each
 * element encoded as its own occurrence of field 1.
 */
using System;

using System.Collections.Generic;
using Proto;

namespace WorldSvr
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CMdGMWorldGMInfoRes")]
  public class CMdGMWorldGMInfoRes : global::ProtoBuf.IExtensible
  {
    public CMdGMWorldGMInfoRes() {}
    
    /// <summary>
    /// The field is readonly and has no setter, so the list is never null and protobuf-net appends
    /// decoded entries to this instance; an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ServerData> _sd = new global::System.Collections.Generic.List<ServerData>();
    [global::ProtoBuf.ProtoMember(1, Name=@"sd", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ServerData> sd
    {
      get { return _sd; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
