/*
 * SwallowInfo pairs an int itemId (tag 1) with an int count (tag 2). Each is made optional through
 * a nullable backing field together with Specified and ShouldSerialize members, which protobuf-net
 * uses to skip unset values.
 */
namespace Proto {
  /// <summary>
  /// One item the holy vessel swallows, and how many.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SwallowInfo")]
  public class SwallowInfo : global::ProtoBuf.IExtensible {
    private int? _itemId;
    private int? _count;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int itemId
    {
      get { return _itemId ?? default(int); }
      set { _itemId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool itemIdSpecified {
      get { return _itemId != null; }
      set {
        if (value == (_itemId == null))
          _itemId = value ? this.itemId : (int?)null;
      }
    }
    private bool ShouldSerializeitemId() { return itemIdSpecified; }
    private void ResetitemId() { itemIdSpecified = false; }

    /// <summary>
    /// count is a signed int, so it can carry a negative value, which TwosComplement encodes as a
    /// ten-byte varint. When unset it reads as 0 and is omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int count
    {
      get { return _count ?? default(int); }
      set { _count = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool countSpecified {
      get { return _count != null; }
      set {
        // Only a change of presence has any effect: true on an unset count stores 0, and false on
        // a set one nulls it.
        if (value == (_count == null))
          _count = value ? this.count : (int?)null;
      }
    }
    private bool ShouldSerializecount() { return countSpecified; }
    private void Resetcount() { countSpecified = false; }

    /// <summary>
    /// Holds undeclared wire fields so they round-trip.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
