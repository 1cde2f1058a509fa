/*
 * Defines protocol buffer message contracts for protobuf-net, which reads and writes each class's
 * properties by the tag numbers in their ProtoMember attributes. Optional scalar fields live in
 * nullable backing fields, so a field counts as present only once it has been assigned. The
 * matching Specified property reports that presence, and the private ShouldSerialize and Reset
 * methods let the serializer skip absent fields and clear them. Repeated fields are read-only
 * lists created with each object, so decoding adds to the existing list. Each class also keeps a
 * lazily created extension object where the serializer can hold fields whose tags it does not
 * recognise.
 */
namespace Proto
{
  /// <summary>
  /// Carries a repeated ActivityComment field under tag 1 and an optional byte array under tag 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllActivitys")]
  public class AllActivitys : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Created once and never reassigned, so callers add to acts instead of replacing it. A decoded
    /// message with no tag 1 entries leaves the list empty rather than null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Proto.ActivityComment> _acts = new global::System.Collections.Generic.List<Proto.ActivityComment>();
    /// <summary>
    /// Null means the icon field is absent. Any non-null array, even a zero-length one, counts as
    /// present and is written as a length-delimited tag 2 field.
    /// </summary>
    private byte[] _icon;
    /// <summary>
    /// Stays null until the extension store is requested with createIfMissing set. After that it
    /// holds unknown fields, so they survive a read followed by a write.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Tag 2 is declared before the tag 1 list. The wire format matches fields by tag number, so
    /// the order of members in this class does not affect compatibility.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] icon
    {
      // Coalescing to null returns _icon unchanged, so an absent icon reads back as null.
      get { return _icon ?? null; }
      set { _icon = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool iconSpecified
    {
      get { return this._icon != null; }
      // Acts only when the requested state differs from the current one. Setting false on a
      // present icon drops the array, and setting the state it already has changes nothing.
      set { if (value == (this._icon == null)) this._icon = value ? this.icon : (byte[]) null; }
    }
    /// <summary>
    /// Lets the serializer leave out tag 2 when no icon is held, so an unset icon adds no bytes to
    /// the output.
    /// </summary>
    private bool ShouldSerializeicon() { return iconSpecified; }
    /// <summary>
    /// Goes through iconSpecified, which sets the array to null if one was present.
    /// </summary>
    private void Reseticon() { iconSpecified = false; }
    /// <summary>
    /// Each ActivityComment is written as its own length-prefixed tag 1 entry, in list order.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"acts", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Proto.ActivityComment> acts {get { return _acts; } }
    
    /// <summary>
    /// Implemented explicitly, so the extension store is reachable only through IExtensible.
    /// Extensible.GetExtensionObject creates the store in extensionObject when createIfMissing is
    /// true; otherwise it can return nothing.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Holds two separate repeated uint fields. Nothing here ties their lengths or positions
  /// together, so any pairing between id and version is left to the code that fills and reads them.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdActivityActivityIdsNtf")]
  public class CmdActivityActivityIdsNtf : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// TwosComplement on a uint writes each value as a plain varint: 1 takes one byte and 300 takes
    /// two.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _id = new global::System.Collections.Generic.List<uint>();
    /// <summary>
    /// IsPacked is not set, so each element is written as its own tag 2 entry rather than as one
    /// packed block.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _version = new global::System.Collections.Generic.List<uint>();
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// The list is get-only, so merging data into an existing instance appends to the entries
    /// already there. Clear it first if old ids must not remain.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> id {get { return _id; } }
    
    [global::ProtoBuf.ProtoMember(2, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> version {get { return _version; } }
    
    /// <summary>
    /// Uses the same on-demand extension store as the other messages in this namespace.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Sends only a repeated id list under tag 1. With no extension data, an empty list encodes to an
  /// empty message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdActivityActivityCommentReq")]
  public class CmdActivityActivityCommentReq : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Values are kept exactly as added, duplicates and order included; the list does no checking
    /// of its own.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _id = new global::System.Collections.Generic.List<uint>();
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> id {get { return _id; } }
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Uses the same tags, types and data formats as AllActivitys, so bytes written from one type
  /// decode as the other.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdActivityActivityCommentRes")]
  public class CmdActivityActivityCommentRes : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Read-only like the list in AllActivitys. Decoding a response into a reused instance adds the
    /// new comments after the old ones.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Proto.ActivityComment> _acts = new global::System.Collections.Generic.List<Proto.ActivityComment>();
    /// <summary>
    /// Null marks the optional tag 2 blob as absent. A present blob is written as raw
    /// length-delimited bytes.
    /// </summary>
    private byte[] _icon;
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// DefaultValue(null) matches the absent state, so tools that compare against the default treat
    /// a missing icon as unchanged.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] icon
    {
      get { return _icon ?? null; }
      set { _icon = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool iconSpecified
    {
      get { return this._icon != null; }
      // Clears the blob only when it is being switched from present to absent. A request that
      // matches the current state leaves _icon untouched.
      set { if (value == (this._icon == null)) this._icon = value ? this.icon : (byte[]) null; }
    }
    /// <summary>
    /// Returning false here is what keeps an absent icon off the wire.
    /// </summary>
    private bool ShouldSerializeicon() { return iconSpecified; }
    private void Reseticon() { iconSpecified = false; }
    
    /// <summary>
    /// The numbered tag, not the property name, identifies this field on the wire, so renaming acts
    /// would not change the encoded bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"acts", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Proto.ActivityComment> acts {get { return _acts; } }
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Three optional uint fields under tags 1 to 3, each with the nullable-backed presence pattern
  /// shown below.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TotalChargeData")]
  public class TotalChargeData : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Null means absent. The public getter turns that into 0, so read indexSpecified to tell an
    /// absent index from an explicit 0.
    /// </summary>
    private uint? _index;
    private uint? _totalCharge;
    private uint? _takeTimes;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint index
    {
      get { return _index ?? default(uint); }
      // Any assignment, 0 included, marks the field present. After index = 0, indexSpecified is
      // true and tag 1 is written with the value 0.
      set { _index = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool indexSpecified
    {
      get { return _index != null; }
      // Changes state only when asked for the opposite one. Setting true on an absent field stores
      // this.index, which is then 0. Setting false on a present field discards its value.
      set { if (value == (_index == null)) _index = value ? this.index : (uint?)null; }
    }
    /// <summary>
    /// Consulted by the serializer so that absent fields are left off the wire instead of being
    /// written as 0.
    /// </summary>
    private bool ShouldSerializeindex() { return indexSpecified; }
    /// <summary>
    /// Sets indexSpecified to false, which turns a present index back into null.
    /// </summary>
    private void Resetindex() { indexSpecified = false; }
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"totalCharge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint totalCharge
    {
      // An unset totalCharge reads as 0, the same as one explicitly set to 0; use
      // totalChargeSpecified to tell them apart.
      get { return _totalCharge ?? default(uint); }
      set { _totalCharge = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool totalChargeSpecified
    {
      get { return _totalCharge != null; }
      // Same rule as indexSpecified: switching to true stores 0, and switching to false clears the
      // value.
      set { if (value == (_totalCharge == null)) _totalCharge = value ? this.totalCharge : (uint?)null; }
    }
    private bool ShouldSerializetotalCharge() { return totalChargeSpecified; }
    private void ResettotalCharge() { totalChargeSpecified = false; }
    
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"takeTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint takeTimes
    {
      // A takeTimes of 5 is encoded as tag 3 followed by the single varint byte 5.
      get { return _takeTimes ?? default(uint); }
      set { _takeTimes = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool takeTimesSpecified
    {
      get { return _takeTimes != null; }
      set { if (value == (_takeTimes == null)) _takeTimes = value ? this.takeTimes : (uint?)null; }
    }
    private bool ShouldSerializetakeTimes() { return takeTimesSpecified; }
    private void ResettakeTimes() { takeTimesSpecified = false; }
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Has the same three tags, names and formats as TotalChargeData, so the two types are
  /// interchangeable on the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChargeDailyData")]
  public class ChargeDailyData : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Each nullable backing field is independent, so any subset of the three tags can be present
    /// in a decoded message.
    /// </summary>
    private uint? _index;
    private uint? _totalCharge;
    private uint? _takeTimes;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint index
    {
      get { return _index ?? default(uint); }
      set { _index = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool indexSpecified
    {
      get { return _index != null; }
      // Setting true on an absent index leaves it present with the value 0, since the getter
      // supplies 0 for the missing value.
      set { if (value == (_index == null)) _index = value ? this.index : (uint?)null; }
    }
    private bool ShouldSerializeindex() { return indexSpecified; }
    private void Resetindex() { indexSpecified = false; }
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"totalCharge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint totalCharge
    {
      get { return _totalCharge ?? default(uint); }
      set { _totalCharge = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool totalChargeSpecified
    {
      get { return _totalCharge != null; }
      set { if (value == (_totalCharge == null)) _totalCharge = value ? this.totalCharge : (uint?)null; }
    }
    private bool ShouldSerializetotalCharge() { return totalChargeSpecified; }
    private void ResettotalCharge() { totalChargeSpecified = false; }
    
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"takeTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint takeTimes
    {
      // Values up to 127 fit in one varint byte, and larger ones take more bytes, up to five for a
      // uint.
      get { return _takeTimes ?? default(uint); }
      set { _takeTimes = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool takeTimesSpecified
    {
      get { return _takeTimes != null; }
      set { if (value == (_takeTimes == null)) _takeTimes = value ? this.takeTimes : (uint?)null; }
    }
    private bool ShouldSerializetakeTimes() { return takeTimesSpecified; }
    private void ResettakeTimes() { takeTimesSpecified = false; }
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Two optional uint fields: index under tag 1 and maxNum under tag 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SaleStoreData")]
  public class SaleStoreData : global::ProtoBuf.IExtensible
  {
    
    private uint? _index;
    /// <summary>
    /// Null until assigned or decoded; a message without tag 2 leaves maxNum reading as 0 with
    /// maxNumSpecified false.
    /// </summary>
    private uint? _maxNum;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint index
    {
      get { return _index ?? default(uint); }
      set { _index = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool indexSpecified
    {
      get { return _index != null; }
      set { if (value == (_index == null)) _index = value ? this.index : (uint?)null; }
    }
    private bool ShouldSerializeindex() { return indexSpecified; }
    private void Resetindex() { indexSpecified = false; }
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"maxNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint maxNum
    {
      get { return _maxNum ?? default(uint); }
      set { _maxNum = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool maxNumSpecified
    {
      get { return _maxNum != null; }
      // Setting false on a present maxNum makes ShouldSerializemaxNum return false, so tag 2 is
      // then omitted.
      set { if (value == (_maxNum == null)) _maxNum = value ? this.maxNum : (uint?)null; }
    }
    private bool ShouldSerializemaxNum() { return maxNumSpecified; }
    private void ResetmaxNum() { maxNumSpecified = false; }
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Two optional uint fields: index under tag 1 and echangeTimes under tag 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ExchangeData")]
  public class ExchangeData : global::ProtoBuf.IExtensible
  {
    
    private uint? _index;
    /// <summary>
    /// The contract name string on its property must match the schema name exactly; the tag number
    /// alone decides decoding.
    /// </summary>
    private uint? _echangeTimes;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint index
    {
      get { return _index ?? default(uint); }
      set { _index = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool indexSpecified
    {
      get { return _index != null; }
      set { if (value == (_index == null)) _index = value ? this.index : (uint?)null; }
    }
    private bool ShouldSerializeindex() { return indexSpecified; }
    private void Resetindex() { indexSpecified = false; }
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"echangeTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint echangeTimes
    {
      get { return _echangeTimes ?? default(uint); }
      set { _echangeTimes = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool echangeTimesSpecified
    {
      get { return _echangeTimes != null; }
      // Only a change of state does anything. Setting true when already present keeps the current
      // count.
      set { if (value == (_echangeTimes == null)) _echangeTimes = value ? this.echangeTimes : (uint?)null; }
    }
    private bool ShouldSerializeechangeTimes() { return echangeTimesSpecified; }
    private void ResetechangeTimes() { echangeTimesSpecified = false; }
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Three optional uint fields: index, chargeTimes and takeTimes under tags 1 to 3.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ValueChargeData")]
  public class ValueChargeData : global::ProtoBuf.IExtensible
  {
    
    private uint? _index;
    private uint? _chargeTimes;
    private uint? _takeTimes;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint index
    {
      get { return _index ?? default(uint); }
      set { _index = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool indexSpecified
    {
      get { return _index != null; }
      set { if (value == (_index == null)) _index = value ? this.index : (uint?)null; }
    }
    private bool ShouldSerializeindex() { return indexSpecified; }
    private void Resetindex() { indexSpecified = false; }
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"chargeTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint chargeTimes
    {
      get { return _chargeTimes ?? default(uint); }
      set { _chargeTimes = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool chargeTimesSpecified
    {
      get { return _chargeTimes != null; }
      // After chargeTimesSpecified = false, the getter returns 0 and tag 2 is skipped on the next
      // write.
      set { if (value == (_chargeTimes == null)) _chargeTimes = value ? this.chargeTimes : (uint?)null; }
    }
    private bool ShouldSerializechargeTimes() { return chargeTimesSpecified; }
    private void ResetchargeTimes() { chargeTimesSpecified = false; }
    
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"takeTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint takeTimes
    {
      get { return _takeTimes ?? default(uint); }
      set { _takeTimes = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool takeTimesSpecified
    {
      get { return _takeTimes != null; }
      set { if (value == (_takeTimes == null)) _takeTimes = value ? this.takeTimes : (uint?)null; }
    }
    private bool ShouldSerializetakeTimes() { return takeTimesSpecified; }
    private void ResettakeTimes() { takeTimesSpecified = false; }
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Two optional uint fields: index under tag 1 and buyTimes under tag 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CheapBoxData")]
  public class CheapBoxData : global::ProtoBuf.IExtensible
  {
    
    private uint? _index;
    private uint? _buyTimes;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint index
    {
      get { return _index ?? default(uint); }
      set { _index = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool indexSpecified
    {
      get { return _index != null; }
      set { if (value == (_index == null)) _index = value ? this.index : (uint?)null; }
    }
    private bool ShouldSerializeindex() { return indexSpecified; }
    private void Resetindex() { indexSpecified = false; }
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"buyTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint buyTimes
    {
      get { return _buyTimes ?? default(uint); }
      // Assigning any value, even 0, makes buyTimes present and written.
      set { _buyTimes = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool buyTimesSpecified
    {
      get { return _buyTimes != null; }
      set { if (value == (_buyTimes == null)) _buyTimes = value ? this.buyTimes : (uint?)null; }
    }
    private bool ShouldSerializebuyTimes() { return buyTimesSpecified; }
    private void ResetbuyTimes() { buyTimesSpecified = false; }
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Three optional uint fields: index, loginDays and takeTimes under tags 1 to 3.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LoginData")]
  public class LoginData : global::ProtoBuf.IExtensible
  {
    
    private uint? _index;
    /// <summary>
    /// Null means absent; the public getter reports 0 in that case, so check loginDaysSpecified
    /// before treating 0 as a real count.
    /// </summary>
    private uint? _loginDays;
    private uint? _takeTimes;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint index
    {
      get { return _index ?? default(uint); }
      set { _index = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool indexSpecified
    {
      get { return _index != null; }
      set { if (value == (_index == null)) _index = value ? this.index : (uint?)null; }
    }
    private bool ShouldSerializeindex() { return indexSpecified; }
    private void Resetindex() { indexSpecified = false; }
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"loginDays", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint loginDays
    {
      get { return _loginDays ?? default(uint); }
      set { _loginDays = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool loginDaysSpecified
    {
      get { return _loginDays != null; }
      // Only flips presence: true on an absent field stores 0, and false on a present field clears
      // it.
      set { if (value == (_loginDays == null)) _loginDays = value ? this.loginDays : (uint?)null; }
    }
    private bool ShouldSerializeloginDays() { return loginDaysSpecified; }
    private void ResetloginDays() { loginDaysSpecified = false; }
    
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"takeTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint takeTimes
    {
      get { return _takeTimes ?? default(uint); }
      set { _takeTimes = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool takeTimesSpecified
    {
      get { return _takeTimes != null; }
      set { if (value == (_takeTimes == null)) _takeTimes = value ? this.takeTimes : (uint?)null; }
    }
    private bool ShouldSerializetakeTimes() { return takeTimesSpecified; }
    private void ResettakeTimes() { takeTimesSpecified = false; }
    
    /// <summary>
    /// Unknown fields read into a LoginData are kept here and written back out when the object is
    /// serialized again.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
