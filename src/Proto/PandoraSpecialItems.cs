/*
 * A protobuf-net message with three optional unsigned values: type, itemId and count. The class
 * does nothing with type beyond carrying it. How type selects a meaning for itemId is decided by
 * the code that reads the message.
 */
namespace Proto {
  /// <summary>
  /// One reward of the special Pandora box: type 1 and 2 are items of the item table, others Pandora rows.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PandoraSpecialItems")]
  public class PandoraSpecialItems : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Each backing field stays null until it is set or read from the wire, and the getters turn
    /// null into 0.
    /// </summary>
    private uint? _type;
    private uint? _itemId;
    private uint? _count;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint type
    {
      get { return _type ?? default(uint); }
      set { _type = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool typeSpecified {
      get { return _type != null; }
      set {
        // Setting typeSpecified on for an unset type stores 0, which is then written as an
        // explicit type 0. Setting it off removes the field.
        if (value == (_type == null))
          _type = value ? this.type : (uint?)null;
      }
    }
    private bool ShouldSerializetype() { return typeSpecified; }
    private void Resettype() { typeSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint itemId
    {
      get { return _itemId ?? default(uint); }
      set { _itemId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool itemIdSpecified {
      get { return _itemId != null; }
      set {
        if (value == (_itemId == null))
          _itemId = value ? this.itemId : (uint?)null;
      }
    }
    private bool ShouldSerializeitemId() { return itemIdSpecified; }
    private void ResetitemId() { itemIdSpecified = false; }

    /// <summary>
    /// count is unsigned, so it cannot carry a negative amount. Values over 127 take two or more
    /// varint bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint count
    {
      get { return _count ?? default(uint); }
      set { _count = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool countSpecified {
      get { return _count != null; }
      set {
        if (value == (_count == null))
          _count = value ? this.count : (uint?)null;
      }
    }
    /// <summary>
    /// Lets protobuf-net skip count on write while it is unset.
    /// </summary>
    private bool ShouldSerializecount() { return countSpecified; }
    private void Resetcount() { countSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
