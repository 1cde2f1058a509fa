/*
 * Messages for charging: card data and growth data notifications, a charge notification with a
 * running total and a sale count, a charge request by saleId, a TRCharge request/response keyed by
 * productId, award-claim requests by cardType or takeId, and a VNTransId request/response. Scalars
 * use nullable fields with ...Specified flags and ShouldSerialize/Reset hooks so protobuf-net
 * writes only members that are set. Byte-array members count as present whenever they are
 * non-null. Repeated uint members are get-only lists that start empty. Each instance keeps unknown
 * tags in its own extension object.
 */
namespace Proto {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdChargeCardDataNtf")]
  public class CmdChargeCardDataNtf : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Five independent optional uints. A notification can carry any subset; an absent one reads as
    /// 0 with its Specified flag false.
    /// </summary>
    private uint? _privilegeCardBuyTime;
    private uint? _yuekaTime;
    private uint? _foreverCardBuyTime;
    private uint? _mTakeInfo;
    private uint? _lastTakeTime;
    /// <summary>
    /// Written as an unsigned varint: a value below 128 takes one byte, and uint.MaxValue needs
    /// five.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"privilegeCardBuyTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint privilegeCardBuyTime
    {
      // Falls back to 0 when unset, so 0 here does not prove the sender included the field.
      get { return _privilegeCardBuyTime ?? default(uint); }
      set { _privilegeCardBuyTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool privilegeCardBuyTimeSpecified {
      get { return _privilegeCardBuyTime != null; }
      set {
        // Toggles presence without choosing a value. true on an unset field makes it present as 0,
        // false clears it, and a request matching the current state does nothing.
        if (value == (_privilegeCardBuyTime == null))
          _privilegeCardBuyTime = value ? this.privilegeCardBuyTime : (uint?)null;    
      }
    }
    /// <summary>
    /// protobuf-net finds these hooks by name. A false return keeps tag 1 out of the output, and
    /// Reset clears the value back to absent.
    /// </summary>
    private bool ShouldSerializeprivilegeCardBuyTime() { return privilegeCardBuyTimeSpecified; }
    private void ResetprivilegeCardBuyTime() { privilegeCardBuyTimeSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"yuekaTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint yuekaTime
    {
      get { return _yuekaTime ?? default(uint); }
      set { _yuekaTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool yuekaTimeSpecified {
      get { return _yuekaTime != null; }
      set {
        if (value == (_yuekaTime == null))
          _yuekaTime = value ? this.yuekaTime : (uint?)null;    
      }
    }
    private bool ShouldSerializeyuekaTime() { return yuekaTimeSpecified; }
    private void ResetyuekaTime() { yuekaTimeSpecified = false; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"foreverCardBuyTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint foreverCardBuyTime
    {
      get { return _foreverCardBuyTime ?? default(uint); }
      set { _foreverCardBuyTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool foreverCardBuyTimeSpecified {
      get { return _foreverCardBuyTime != null; }
      set {
        if (value == (_foreverCardBuyTime == null))
          _foreverCardBuyTime = value ? this.foreverCardBuyTime : (uint?)null;    
      }
    }
    private bool ShouldSerializeforeverCardBuyTime() { return foreverCardBuyTimeSpecified; }
    private void ResetforeverCardBuyTime() { foreverCardBuyTimeSpecified = false; }

    /// <summary>
    /// Tag 4 follows the same optional uint pattern as the other card fields; its presence is
    /// tracked independently.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"mTakeInfo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint mTakeInfo
    {
      get { return _mTakeInfo ?? default(uint); }
      set { _mTakeInfo = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool mTakeInfoSpecified {
      get { return _mTakeInfo != null; }
      set {
        if (value == (_mTakeInfo == null))
          _mTakeInfo = value ? this.mTakeInfo : (uint?)null;    
      }
    }
    private bool ShouldSerializemTakeInfo() { return mTakeInfoSpecified; }
    private void ResetmTakeInfo() { mTakeInfoSpecified = false; }

    /// <summary>
    /// Tag 5 is the last declared field. An incoming tag above 5 is not lost; it goes to the
    /// extension object below.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"lastTakeTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint lastTakeTime
    {
      get { return _lastTakeTime ?? default(uint); }
      set { _lastTakeTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool lastTakeTimeSpecified {
      get { return _lastTakeTime != null; }
      set {
        if (value == (_lastTakeTime == null))
          _lastTakeTime = value ? this.lastTakeTime : (uint?)null;    
      }
    }
    private bool ShouldSerializelastTakeTime() { return lastTakeTimeSpecified; }
    private void ResetlastTakeTime() { lastTakeTimeSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdChargeChargeNtf")]
  public class CmdChargeChargeNtf : global::ProtoBuf.IExtensible {
    /// <summary>
    /// The three members are optional single values. saleId and saleNum here are scalars, unlike
    /// the lists with the same names in CmdChargeDataNtf.
    /// </summary>
    private uint? _totalCharge;
    private uint? _saleId;
    private uint? _saleNum;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"totalCharge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint totalCharge
    {
      get { return _totalCharge ?? default(uint); }
      set { _totalCharge = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool totalChargeSpecified {
      get { return _totalCharge != null; }
      set {
        // Example: a fresh notification with totalChargeSpecified = true sends totalCharge 0,
        // while leaving it false sends nothing for tag 1.
        if (value == (_totalCharge == null))
          _totalCharge = value ? this.totalCharge : (uint?)null;    
      }
    }
    private bool ShouldSerializetotalCharge() { return totalChargeSpecified; }
    private void ResettotalCharge() { totalChargeSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"saleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint saleId
    {
      get { return _saleId ?? default(uint); }
      set { _saleId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool saleIdSpecified {
      get { return _saleId != null; }
      set {
        if (value == (_saleId == null))
          _saleId = value ? this.saleId : (uint?)null;    
      }
    }
    private bool ShouldSerializesaleId() { return saleIdSpecified; }
    private void ResetsaleId() { saleIdSpecified = false; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"saleNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint saleNum
    {
      get { return _saleNum ?? default(uint); }
      set { _saleNum = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool saleNumSpecified {
      get { return _saleNum != null; }
      set {
        if (value == (_saleNum == null))
          _saleNum = value ? this.saleNum : (uint?)null;    
      }
    }
    private bool ShouldSerializesaleNum() { return saleNumSpecified; }
    private void ResetsaleNum() { saleNumSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdChargeChargeReq")]
  public class CmdChargeChargeReq : global::ProtoBuf.IExtensible {
    /// <summary>
    /// This is the request's only field. If saleId is never set, tag 1 is omitted and the receiver
    /// reads 0.
    /// </summary>
    private uint? _saleId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"saleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint saleId
    {
      get { return _saleId ?? default(uint); }
      set { _saleId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool saleIdSpecified {
      get { return _saleId != null; }
      set {
        if (value == (_saleId == null))
          _saleId = value ? this.saleId : (uint?)null;    
      }
    }
    private bool ShouldSerializesaleId() { return saleIdSpecified; }
    private void ResetsaleId() { saleIdSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdChargeDataNtf")]
  public class CmdChargeDataNtf : global::ProtoBuf.IExtensible {
    /// <summary>
    /// The lists are read-only and never null. protobuf-net appends each decoded element, so
    /// emptying one means calling Clear rather than assigning a new list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _saleId = new global::System.Collections.Generic.List<uint>();
    /// <summary>
    /// Nothing in this class ties the length of saleNum to that of saleId; any pairing by index
    /// depends on the code that fills and reads them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _saleNum = new global::System.Collections.Generic.List<uint>();
    private bool? _fcRewardReceived;
    private uint? _totalCharge;
    /// <summary>
    /// Repeated and not packed, so each element is its own tag-and-varint pair: saleId {3, 5} is
    /// written as 0x08 0x03 0x08 0x05.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"saleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> saleId
    {
      get { return _saleId; }
    }

    [global::ProtoBuf.ProtoMember(2, Name=@"saleNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> saleNum
    {
      get { return _saleNum; }
    }

    /// <summary>
    /// Written as varint 0 or 1 when set. An unset field reads as false, the same as an explicit
    /// false, so use fcRewardReceivedSpecified to tell them apart.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"fcRewardReceived", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool fcRewardReceived
    {
      get { return _fcRewardReceived ?? default(bool); }
      set { _fcRewardReceived = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool fcRewardReceivedSpecified {
      get { return _fcRewardReceived != null; }
      set {
        if (value == (_fcRewardReceived == null))
          _fcRewardReceived = value ? this.fcRewardReceived : (bool?)null;    
      }
    }
    private bool ShouldSerializefcRewardReceived() { return fcRewardReceivedSpecified; }
    private void ResetfcRewardReceived() { fcRewardReceivedSpecified = false; }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"totalCharge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint totalCharge
    {
      get { return _totalCharge ?? default(uint); }
      set { _totalCharge = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool totalChargeSpecified {
      get { return _totalCharge != null; }
      set {
        if (value == (_totalCharge == null))
          _totalCharge = value ? this.totalCharge : (uint?)null;    
      }
    }
    private bool ShouldSerializetotalCharge() { return totalChargeSpecified; }
    private void ResettotalCharge() { totalChargeSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdChargeGrowDataNtf")]
  public class CmdChargeGrowDataNtf : global::ProtoBuf.IExtensible {
    /// <summary>
    /// growBuyTime2 takes tag 1 and growBuyTime tag 2, so tag numbers do not follow the names;
    /// match by tag, not by name.
    /// </summary>
    private uint? _growBuyTime2;
    private uint? _growBuyTime;
    /// <summary>
    /// Repeated uint under tag 3, alongside the two scalar growBuyTime members; its length does not
    /// depend on them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _growBuyTime3n = new global::System.Collections.Generic.List<uint>();
    private uint? _takeInfo;
    private uint? _takeInfo2;
    /// <summary>
    /// Repeated uint under tag 6. Like growBuyTime3n it is never null, and it is simply empty when
    /// the sender included no elements.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _takeInfo3n = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"growBuyTime2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint growBuyTime2
    {
      get { return _growBuyTime2 ?? default(uint); }
      set { _growBuyTime2 = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool growBuyTime2Specified {
      get { return _growBuyTime2 != null; }
      set {
        if (value == (_growBuyTime2 == null))
          _growBuyTime2 = value ? this.growBuyTime2 : (uint?)null;    
      }
    }
    private bool ShouldSerializegrowBuyTime2() { return growBuyTime2Specified; }
    private void ResetgrowBuyTime2() { growBuyTime2Specified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"growBuyTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint growBuyTime
    {
      get { return _growBuyTime ?? default(uint); }
      set { _growBuyTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool growBuyTimeSpecified {
      get { return _growBuyTime != null; }
      set {
        if (value == (_growBuyTime == null))
          _growBuyTime = value ? this.growBuyTime : (uint?)null;    
      }
    }
    private bool ShouldSerializegrowBuyTime() { return growBuyTimeSpecified; }
    private void ResetgrowBuyTime() { growBuyTimeSpecified = false; }

    /// <summary>
    /// Each element is written unpacked as tag 0x18 plus its varint, so a list of three values
    /// produces three tag-and-value pairs.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"growBuyTime3n", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> growBuyTime3n
    {
      get { return _growBuyTime3n; }
    }

    /// <summary>
    /// takeInfo and takeInfo2 are separate optional scalars under tags 4 and 5; setting one does
    /// not affect the other or the takeInfo3n list.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"takeInfo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint takeInfo
    {
      get { return _takeInfo ?? default(uint); }
      set { _takeInfo = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool takeInfoSpecified {
      get { return _takeInfo != null; }
      set {
        if (value == (_takeInfo == null))
          _takeInfo = value ? this.takeInfo : (uint?)null;    
      }
    }
    private bool ShouldSerializetakeInfo() { return takeInfoSpecified; }
    private void ResettakeInfo() { takeInfoSpecified = false; }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"takeInfo2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint takeInfo2
    {
      get { return _takeInfo2 ?? default(uint); }
      set { _takeInfo2 = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool takeInfo2Specified {
      get { return _takeInfo2 != null; }
      set {
        if (value == (_takeInfo2 == null))
          _takeInfo2 = value ? this.takeInfo2 : (uint?)null;    
      }
    }
    private bool ShouldSerializetakeInfo2() { return takeInfo2Specified; }
    private void ResettakeInfo2() { takeInfo2Specified = false; }

    [global::ProtoBuf.ProtoMember(6, Name=@"takeInfo3n", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> takeInfo3n
    {
      get { return _takeInfo3n; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdChargeTRChargeReq")]
  public class CmdChargeTRChargeReq : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Numeric productId here, unlike CmdChargeVNTransIdReq, where productId is a byte array; the
    /// two requests cannot share a value without conversion.
    /// </summary>
    private uint? _productId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"productId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint productId
    {
      get { return _productId ?? default(uint); }
      set { _productId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool productIdSpecified {
      get { return _productId != null; }
      set {
        if (value == (_productId == null))
          _productId = value ? this.productId : (uint?)null;    
      }
    }
    private bool ShouldSerializeproductId() { return productIdSpecified; }
    private void ResetproductId() { productIdSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdChargeTRChargeRes")]
  public class CmdChargeTRChargeRes : global::ProtoBuf.IExtensible {
    /// <summary>
    /// amount, ext_data, productName and sign are raw byte arrays with no conversion in this class,
    /// so their encoding is whatever the sender put in.
    /// </summary>
    private byte[] _amount = null;
    private byte[] _ext_data = null;
    private uint? _productId;
    private byte[] _productName = null;
    private byte[] _sign = null;
    private uint? _gameOrderId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"amount", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] amount
    {
      get { return _amount; }
      set { _amount = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool amountSpecified {
      get { return amount != null; }
      set {
        // Setting true while amount is null leaves it null, because it assigns amount to itself.
        // Only assigning an array marks it present; setting false drops it.
        if (value == (amount == null))
          amount = value ? this.amount : (byte[])null;    
      }
    }
    private bool ShouldSerializeamount() { return amountSpecified; }
    private void Resetamount() { amountSpecified = false; }

    /// <summary>
    /// The underscore in ext_data is part of the wire name and the hook names
    /// ShouldSerializeext_data and Resetext_data, which protobuf-net matches by exact spelling.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ext_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] ext_data
    {
      get { return _ext_data; }
      set { _ext_data = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool ext_dataSpecified {
      get { return ext_data != null; }
      set {
        if (value == (ext_data == null))
          ext_data = value ? this.ext_data : (byte[])null;    
      }
    }
    private bool ShouldSerializeext_data() { return ext_dataSpecified; }
    private void Resetext_data() { ext_dataSpecified = false; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"productId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint productId
    {
      get { return _productId ?? default(uint); }
      set { _productId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool productIdSpecified {
      get { return _productId != null; }
      set {
        if (value == (_productId == null))
          _productId = value ? this.productId : (uint?)null;    
      }
    }
    private bool ShouldSerializeproductId() { return productIdSpecified; }
    private void ResetproductId() { productIdSpecified = false; }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"productName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] productName
    {
      get { return _productName; }
      set { _productName = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool productNameSpecified {
      get { return productName != null; }
      set {
        if (value == (productName == null))
          productName = value ? this.productName : (byte[])null;    
      }
    }
    private bool ShouldSerializeproductName() { return productNameSpecified; }
    private void ResetproductName() { productNameSpecified = false; }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"sign", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] sign
    {
      get { return _sign; }
      set { _sign = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool signSpecified {
      get { return sign != null; }
      set {
        if (value == (sign == null))
          sign = value ? this.sign : (byte[])null;    
      }
    }
    private bool ShouldSerializesign() { return signSpecified; }
    private void Resetsign() { signSpecified = false; }

    /// <summary>
    /// Tag 6 is an optional uint varint. An absent order id reads as 0, so check
    /// gameOrderIdSpecified before treating 0 as a real id.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"gameOrderId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint gameOrderId
    {
      get { return _gameOrderId ?? default(uint); }
      set { _gameOrderId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool gameOrderIdSpecified {
      get { return _gameOrderId != null; }
      set {
        if (value == (_gameOrderId == null))
          _gameOrderId = value ? this.gameOrderId : (uint?)null;    
      }
    }
    private bool ShouldSerializegameOrderId() { return gameOrderIdSpecified; }
    private void ResetgameOrderId() { gameOrderIdSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdChargeTakeCardAwardReq")]
  public class CmdChargeTakeCardAwardReq : global::ProtoBuf.IExtensible {
    /// <summary>
    /// The request's only field. An unset cardType is not written, and the receiver reads it as 0.
    /// </summary>
    private uint? _cardType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cardType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint cardType
    {
      get { return _cardType ?? default(uint); }
      set { _cardType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool cardTypeSpecified {
      get { return _cardType != null; }
      set {
        if (value == (_cardType == null))
          _cardType = value ? this.cardType : (uint?)null;    
      }
    }
    private bool ShouldSerializecardType() { return cardTypeSpecified; }
    private void ResetcardType() { cardTypeSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdChargeTakeGrowAwardReq")]
  public class CmdChargeTakeGrowAwardReq : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Same single optional uint pattern as CmdChargeTakeCardAwardReq: unset means tag 1 is omitted
    /// and the value reads as 0.
    /// </summary>
    private uint? _takeId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"takeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint takeId
    {
      get { return _takeId ?? default(uint); }
      set { _takeId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool takeIdSpecified {
      get { return _takeId != null; }
      set {
        if (value == (_takeId == null))
          _takeId = value ? this.takeId : (uint?)null;    
      }
    }
    private bool ShouldSerializetakeId() { return takeIdSpecified; }
    private void ResettakeId() { takeIdSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdChargeVNTransIdReq")]
  public class CmdChargeVNTransIdReq : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Starts null, so the request carries no productId until an array, even an empty one, is
    /// assigned.
    /// </summary>
    private byte[] _productId = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"productId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] productId
    {
      get { return _productId; }
      set { _productId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool productIdSpecified {
      get { return productId != null; }
      set {
        if (value == (productId == null))
          productId = value ? this.productId : (byte[])null;    
      }
    }
    private bool ShouldSerializeproductId() { return productIdSpecified; }
    private void ResetproductId() { productIdSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdChargeVNTransIdRes")]
  public class CmdChargeVNTransIdRes : global::ProtoBuf.IExtensible {
    /// <summary>
    /// transId is returned as raw bytes; null means the response carried no tag 1, while an empty
    /// array means the tag was present with zero length.
    /// </summary>
    private byte[] _transId = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"transId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] transId
    {
      get { return _transId; }
      set { _transId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool transIdSpecified {
      get { return transId != null; }
      set {
        if (value == (transId == null))
          transId = value ? this.transId : (byte[])null;    
      }
    }
    private bool ShouldSerializetransId() { return transIdSpecified; }
    private void ResettransId() { transIdSpecified = false; }

    /// <summary>
    /// Holds any tags this response does not declare, so they are written back out if the same
    /// instance is serialized again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
