/*
 * The shop item is a protobuf-net message of three signed optional fields. Each sits behind a
 * nullable backing value that reads 0 when unset and is written only when it has been assigned or
 * marked specified.
 */
namespace Proto {
  /// <summary>
  /// One item of the black market (mystery) shop: its shop row id, how many are left and the price.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BlackShopItem")]
  public class BlackShopItem : global::ProtoBuf.IExtensible {
    private int? _id;
    private int? _count;
    private int? _price;
    /// <summary>
    /// With TwosComplement, a negative id, count or price is sent as a ten-byte varint, while
    /// values from 0 to 127 take one byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id ?? default(int); }
      set { _id = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool idSpecified {
      get { return _id != null; }
      set {
        // Only a change of state acts: marking an unset field specified stores 0 in it, and
        // unmarking a set field empties it.
        if (value == (_id == null))
          _id = value ? this.id : (int?)null;
      }
    }
    private bool ShouldSerializeid() { return idSpecified; }
    private void Resetid() { idSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int count
    {
      // A count of 0 read here may be either an explicit 0 or a field the message did not carry;
      // countSpecified tells which.
      get { return _count ?? default(int); }
      set { _count = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool countSpecified {
      get { return _count != null; }
      set {
        if (value == (_count == null))
          _count = value ? this.count : (int?)null;
      }
    }
    private bool ShouldSerializecount() { return countSpecified; }
    private void Resetcount() { countSpecified = false; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int price
    {
      get { return _price ?? default(int); }
      set { _price = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool priceSpecified {
      get { return _price != null; }
      set {
        if (value == (_price == null))
          _price = value ? this.price : (int?)null;
      }
    }
    private bool ShouldSerializeprice() { return priceSpecified; }
    private void Resetprice() { priceSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Holds fields with tags this class has no member for, so they are written back out when the
    /// item is serialized again.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
