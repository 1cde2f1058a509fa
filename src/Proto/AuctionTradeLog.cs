/*
 * One entry of an auction trade log as a protobuf-net message, with six optional fields under tags
 * 1 to 6. Each field is kept in a nullable backing value, and its getter reads 0 when the field is
 * unset. Its Specified property tells an unset field from an explicit 0, and its ShouldSerialize
 * method lets protobuf-net skip a field that was never set. Fields with tags the class has no
 * member for are held in the extension object.
 */
namespace Proto {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AuctionTradeLog")]
  public class AuctionTradeLog : global::ProtoBuf.IExtensible {
    private int? _actId;
    private uint? _itemInfoId;
    private uint? _count;
    private uint? _tradeTime;
    private uint? _tradeType;
    private uint? _tradePrice;
    /// <summary>
    /// actId is the only signed field here; with TwosComplement, a negative value goes out as a
    /// ten-byte varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"actId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int actId
    {
      // Reading an unset actId gives 0 without storing it, so actIdSpecified stays false after the
      // read.
      get { return _actId ?? default(int); }
      set { _actId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool actIdSpecified {
      get { return _actId != null; }
      set {
        // Example: on a fresh log, setting actIdSpecified to true stores 0 and makes the field go
        // out. Setting it to false later clears the field again. Setting true twice changes
        // nothing the second time.
        if (value == (_actId == null))
          _actId = value ? this.actId : (int?)null;    
      }
    }
    private bool ShouldSerializeactId() { return actIdSpecified; }
    private void ResetactId() { actIdSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"itemInfoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint itemInfoId
    {
      get { return _itemInfoId ?? default(uint); }
      set { _itemInfoId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool itemInfoIdSpecified {
      get { return _itemInfoId != null; }
      set {
        if (value == (_itemInfoId == null))
          _itemInfoId = value ? this.itemInfoId : (uint?)null;    
      }
    }
    private bool ShouldSerializeitemInfoId() { return itemInfoIdSpecified; }
    private void ResetitemInfoId() { itemInfoIdSpecified = false; }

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
    private bool ShouldSerializecount() { return countSpecified; }
    private void Resetcount() { countSpecified = false; }

    /// <summary>
    /// The class does no conversion: tradeTime keeps whatever uint the sender wrote.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"tradeTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint tradeTime
    {
      get { return _tradeTime ?? default(uint); }
      set { _tradeTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool tradeTimeSpecified {
      get { return _tradeTime != null; }
      set {
        if (value == (_tradeTime == null))
          _tradeTime = value ? this.tradeTime : (uint?)null;    
      }
    }
    private bool ShouldSerializetradeTime() { return tradeTimeSpecified; }
    private void ResettradeTime() { tradeTimeSpecified = false; }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"tradeType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint tradeType
    {
      get { return _tradeType ?? default(uint); }
      set { _tradeType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool tradeTypeSpecified {
      get { return _tradeType != null; }
      set {
        if (value == (_tradeType == null))
          _tradeType = value ? this.tradeType : (uint?)null;    
      }
    }
    private bool ShouldSerializetradeType() { return tradeTypeSpecified; }
    private void ResettradeType() { tradeTypeSpecified = false; }

    /// <summary>
    /// Assigning tradePrice = 0 marks it specified, so it is written as tag 6 with value 0, unlike
    /// a log whose price was never set.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"tradePrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint tradePrice
    {
      get { return _tradePrice ?? default(uint); }
      set { _tradePrice = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool tradePriceSpecified {
      get { return _tradePrice != null; }
      set {
        if (value == (_tradePrice == null))
          _tradePrice = value ? this.tradePrice : (uint?)null;    
      }
    }
    private bool ShouldSerializetradePrice() { return tradePriceSpecified; }
    private void ResettradePrice() { tradePriceSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Keeps fields with unknown tags, so a log that is read and written again loses none of them.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
