/*
 * Request message that carries a list of LuoLanGuildContriItem entries as protobuf field 1.
 * protobuf-net fills and writes the list through the get-only items property.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Proto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdLuoLanInstancePostGuildContriRewardReq")]
  public partial class CmdLuoLanInstancePostGuildContriRewardReq : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Created once and readonly, so items is never null. Decoding appends to this same list, and
    /// an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Proto.LuoLanGuildContriItem> _items = new global::System.Collections.Generic.List<Proto.LuoLanGuildContriItem>();
    [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Proto.LuoLanGuildContriItem> items
    {
      get { return _items; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
