/*
 * Defines the request and reply for an advance operation: the request names an item by a 64-bit id
 * and a position, and the reply declares no fields. The request keeps nullable backing fields with
 * Specified properties so unset values stay off the wire.
 */
namespace Proto {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdArchangelAdvanceReq")]
  public class CmdArchangelAdvanceReq : global::ProtoBuf.IExtensible {
    /// <summary>
    /// itemId is a ulong varint of up to ten bytes and pos a uint varint of up to five; each reads
    /// 0 when unset, so check the Specified properties before trusting a 0.
    /// </summary>
    private ulong? _itemId;
    private uint? _pos;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong itemId
    {
      get { return _itemId ?? default(ulong); }
      set { _itemId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool itemIdSpecified {
      get { return _itemId != null; }
      set {
        if (value == (_itemId == null))
          _itemId = value ? this.itemId : (ulong?)null;    
      }
    }
    private bool ShouldSerializeitemId() { return itemIdSpecified; }
    private void ResetitemId() { itemIdSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint pos
    {
      get { return _pos ?? default(uint); }
      set { _pos = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool posSpecified {
      get { return _pos != null; }
      set {
        if (value == (_pos == null))
          _pos = value ? this.pos : (uint?)null;    
      }
    }
    private bool ShouldSerializepos() { return posSpecified; }
    private void Resetpos() { posSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Declares no fields, so an encoded reply is empty unless unknown fields were kept in the
  /// extension object; a receiver can act only on its arrival.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdArchangelAdvanceRes")]
  public class CmdArchangelAdvanceRes : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
