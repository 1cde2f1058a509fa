/*
 * Defines protobuf-net message contracts for turntable draws, reflux entries and return-role
 * codes. Each optional scalar sits in a nullable backing field, so "absent" and "present with
 * value 0" stay distinct. A public property reads through to a default when the field is absent. A
 * matching XxxSpecified property reports or clears presence, and ShouldSerializeXxx/ResetXxx let
 * protobuf-net skip absent fields. Repeated fields are readonly lists that the serializer fills in
 * place. TurntableEntry nests TurntableMustItem, TurntableDrawCost and TurntableItemInfo messages,
 * and RefluxEntry nests ActivityItem messages. Fields with unrecognised tags are kept in each
 * message's extension object.
 */
namespace Proto {
  
  #region Messages
  /// <summary>
  /// Five optional uint fields use tags 1, 2, 5, 6 and 7. Tags 3 and 4 map to no property here, so
  /// incoming values with those numbers go to the extension object rather than being dropped.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name=@"TurntableMustItem")]
  [global::System.SerializableAttribute()]
  public class TurntableMustItem : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Null means the field was not on the wire or was cleared, which is different from an explicit
    /// 0.
    /// </summary>
    private uint? _itemId;
    
    private uint? _itemNum;
    
    private uint? _beginlvl;
    
    private uint? _endlvl;
    
    private uint? _bind;
    private global::ProtoBuf.IExtension extensionObject;
    
    public TurntableMustItem() {}
    
    /// <summary>
    /// For uint, TwosComplement is the plain protobuf varint encoding, so small values such as 3
    /// take a single byte.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint itemId {
      // Returns 0 when the field is absent, so a 0 here can mean either "absent" or "sent as 0".
      // Check itemIdSpecified to tell them apart.
      get { return _itemId ?? default(uint); }
      set { _itemId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool itemIdSpecified {
      get { return _itemId != null; }
      set {
        // The setter acts only when the requested state differs from the current one. True while
        // null stores the getter's 0, making the field present with value 0. False while set nulls
        // it. True while already holding 5 keeps 5.
        if (value == (_itemId == null))
          _itemId = value ? this.itemId : (uint?)null;
      }
    }
    /// <summary>
    /// protobuf-net calls this by naming convention before writing tag 1, so an absent field is
    /// left out of the output. Reset clears it through the same Specified path.
    /// </summary>
    private bool ShouldSerializeitemId() { return itemIdSpecified; }
    private void ResetitemId() { itemIdSpecified = false; }
    
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"itemNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint itemNum {
      get { return _itemNum ?? default(uint); }
      set { _itemNum = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool itemNumSpecified {
      get { return _itemNum != null; }
      set {
        if (value == (_itemNum == null))
          _itemNum = value ? this.itemNum : (uint?)null;
      }
    }
    private bool ShouldSerializeitemNum() { return itemNumSpecified; }
    private void ResetitemNum() { itemNumSpecified = false; }
    
    /// <summary>
    /// Tag 5 comes directly after tag 2 in this contract. The wire identity is the number, not the
    /// position in the class.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"beginlvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint beginlvl {
      get { return _beginlvl ?? default(uint); }
      set { _beginlvl = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool beginlvlSpecified {
      get { return _beginlvl != null; }
      set {
        if (value == (_beginlvl == null))
          _beginlvl = value ? this.beginlvl : (uint?)null;
      }
    }
    private bool ShouldSerializebeginlvl() { return beginlvlSpecified; }
    private void Resetbeginlvl() { beginlvlSpecified = false; }
    
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"endlvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint endlvl {
      get { return _endlvl ?? default(uint); }
      set { _endlvl = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool endlvlSpecified {
      get { return _endlvl != null; }
      set {
        if (value == (_endlvl == null))
          _endlvl = value ? this.endlvl : (uint?)null;
      }
    }
    private bool ShouldSerializeendlvl() { return endlvlSpecified; }
    private void Resetendlvl() { endlvlSpecified = false; }
    
    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"bind", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint bind {
      get { return _bind ?? default(uint); }
      set { _bind = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool bindSpecified {
      get { return _bind != null; }
      set {
        if (value == (_bind == null))
          _bind = value ? this.bind : (uint?)null;
      }
    }
    private bool ShouldSerializebind() { return bindSpecified; }
    private void Resetbind() { bindSpecified = false; }
    
    /// <summary>
    /// The extension object is created only when createIfMissing is true. It holds unknown fields
    /// so they survive a read-then-write round trip.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Combines optional counters (isfree, freetimes, maxtimes) with four repeated nested-message
  /// lists.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name=@"TurntableEntry")]
  [global::System.SerializableAttribute()]
  public class TurntableEntry : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Each list is created once at construction and never replaced, so callers never see null.
    /// There is no setter, so callers change contents with Add, Clear or AddRange. Deserializing
    /// into an existing instance appends to whatever the list already holds.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::Proto.TurntableMustItem> _item = new global::System.Collections.Generic.List<global::Proto.TurntableMustItem>();
    
    /// <summary>
    /// The lists one and ten share the element type TurntableDrawCost but are kept apart by tags 4
    /// and 5.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::Proto.TurntableDrawCost> _one = new global::System.Collections.Generic.List<global::Proto.TurntableDrawCost>();
    
    private readonly global::System.Collections.Generic.List<global::Proto.TurntableDrawCost> _ten = new global::System.Collections.Generic.List<global::Proto.TurntableDrawCost>();
    
    private readonly global::System.Collections.Generic.List<global::Proto.TurntableItemInfo> _iteminfo = new global::System.Collections.Generic.List<global::Proto.TurntableItemInfo>();
    
    private uint? _isfree;
    
    private uint? _freetimes;
    
    private uint? _maxtimes;
    private global::ProtoBuf.IExtension extensionObject;
    
    public TurntableEntry() {}
    
    /// <summary>
    /// Tag numbers run isfree 1, freetimes 2, the lists 3 to 6, then maxtimes 7. Keep these numbers
    /// fixed when reordering or adding members, or old data will decode into the wrong fields.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"isfree", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint isfree {
      get { return _isfree ?? default(uint); }
      set { _isfree = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool isfreeSpecified {
      get { return _isfree != null; }
      set {
        if (value == (_isfree == null))
          _isfree = value ? this.isfree : (uint?)null;
      }
    }
    private bool ShouldSerializeisfree() { return isfreeSpecified; }
    private void Resetisfree() { isfreeSpecified = false; }
    
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"freetimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint freetimes {
      get { return _freetimes ?? default(uint); }
      set { _freetimes = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool freetimesSpecified {
      get { return _freetimes != null; }
      set {
        if (value == (_freetimes == null))
          _freetimes = value ? this.freetimes : (uint?)null;
      }
    }
    private bool ShouldSerializefreetimes() { return freetimesSpecified; }
    private void Resetfreetimes() { freetimesSpecified = false; }
    
    /// <summary>
    /// A repeated field with DataFormat.Default writes each element as its own length-delimited
    /// nested message under tag 3. An empty list writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(3, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::Proto.TurntableMustItem> item {
      get { return _item; }
    }
    
    [global::ProtoBuf.ProtoMemberAttribute(4, Name=@"one", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::Proto.TurntableDrawCost> one {
      get { return _one; }
    }
    
    [global::ProtoBuf.ProtoMemberAttribute(5, Name=@"ten", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::Proto.TurntableDrawCost> ten {
      get { return _ten; }
    }
    
    [global::ProtoBuf.ProtoMemberAttribute(6, Name=@"iteminfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::Proto.TurntableItemInfo> iteminfo {
      get { return _iteminfo; }
    }
    
    /// <summary>
    /// Declared after the lists but encoded as tag 7. It follows the same nullable-with-Specified
    /// scheme as isfree and freetimes.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"maxtimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint maxtimes {
      get { return _maxtimes ?? default(uint); }
      set { _maxtimes = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool maxtimesSpecified {
      get { return _maxtimes != null; }
      set {
        if (value == (_maxtimes == null))
          _maxtimes = value ? this.maxtimes : (uint?)null;
      }
    }
    private bool ShouldSerializemaxtimes() { return maxtimesSpecified; }
    private void Resetmaxtimes() { maxtimesSpecified = false; }
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Unlike the turntable types, the scalar fields here are signed int. It also carries a
  /// byte-array field and a nested SubType enum.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name=@"RefluxEntry")]
  [global::System.SerializableAttribute()]
  public class RefluxEntry : global::ProtoBuf.IExtensible {
    private readonly global::System.Collections.Generic.List<global::Proto.ActivityItem> _awardItems = new global::System.Collections.Generic.List<global::Proto.ActivityItem>();
    
    /// <summary>
    /// Signed int with TwosComplement is not zigzag encoded, so a negative value such as -1 is
    /// sign-extended and takes ten bytes on the wire.
    /// </summary>
    private int? _subType;
    
    private int? _condition;
    
    private int? _needNum;
    
    /// <summary>
    /// Stored as raw bytes with no text decoding in this class. Any conversion to a string is up to
    /// the caller.
    /// </summary>
    private byte[] _name;
    private global::ProtoBuf.IExtension extensionObject;
    
    public RefluxEntry() {}
    
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"subType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int subType {
      get { return _subType ?? default(int); }
      set { _subType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool subTypeSpecified {
      get { return _subType != null; }
      set {
        if (value == (_subType == null))
          _subType = value ? this.subType : (int?)null;
      }
    }
    private bool ShouldSerializesubType() { return subTypeSpecified; }
    private void ResetsubType() { subTypeSpecified = false; }
    
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"condition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int condition {
      get { return _condition ?? default(int); }
      set { _condition = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool conditionSpecified {
      get { return _condition != null; }
      set {
        if (value == (_condition == null))
          _condition = value ? this.condition : (int?)null;
      }
    }
    private bool ShouldSerializecondition() { return conditionSpecified; }
    private void Resetcondition() { conditionSpecified = false; }
    
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"needNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int needNum {
      get { return _needNum ?? default(int); }
      set { _needNum = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool needNumSpecified {
      get { return _needNum != null; }
      set {
        if (value == (_needNum == null))
          _needNum = value ? this.needNum : (int?)null;
      }
    }
    private bool ShouldSerializeneedNum() { return needNumSpecified; }
    private void ResetneedNum() { needNumSpecified = false; }
    
    [global::ProtoBuf.ProtoMemberAttribute(4, Name=@"awardItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::Proto.ActivityItem> awardItems {
      get { return _awardItems; }
    }
    
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] name {
      // The getter returns the stored array reference itself, and the setter stores the caller's
      // reference. Writing into either array changes this message's name.
      get { return _name ?? null; }
      set { _name = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool nameSpecified {
      get { return _name != null; }
      set {
        // The getter yields null when absent, so setting true on an absent name stores null again
        // and the field stays absent. Only false has an effect, dropping the array.
        if (value == (_name == null))
          _name = value ? this.name : null;
      }
    }
    private bool ShouldSerializename() { return nameSpecified; }
    private void Resetname() { nameSpecified = false; }
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    #region Nested types
    /// <summary>
    /// The subType property is typed int, not SubType, so converting between them needs an explicit
    /// cast. The enum has no member for 0, which is what subType reads as when absent.
    /// </summary>
    [global::ProtoBuf.ProtoContractAttribute(Name=@"SubType")]
    public enum SubType {
      
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"Level", Value=1)]
      Level = 1,
      
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"vipLevel", Value=2)]
      vipLevel = 2,
      
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"Power", Value=3)]
      Power = 3,
    }
  
    #endregion
  }
  
  /// <summary>
  /// Holds one optional bytes field at tag 1 and nothing else but the extension object.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name=@"ReturnRoleCodeEntry")]
  [global::System.SerializableAttribute()]
  public class ReturnRoleCodeEntry : global::ProtoBuf.IExtensible {
    private byte[] _codes;
    private global::ProtoBuf.IExtension extensionObject;
    
    public ReturnRoleCodeEntry() {}
    
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"codes", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] codes {
      // Returns the stored array itself, so a caller that changes its contents changes this
      // message's codes.
      get { return _codes ?? null; }
      set { _codes = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool codesSpecified {
      get { return _codes != null; }
      set {
        // As with RefluxEntry.name, setting true while codes is null leaves it null. Setting false
        // drops the array and makes the field absent.
        if (value == (_codes == null))
          _codes = value ? this.codes : null;
      }
    }
    private bool ShouldSerializecodes() { return codesSpecified; }
    private void Resetcodes() { codesSpecified = false; }
    
    /// <summary>
    /// Unknown fields read into this message are kept here and written back out when it is
    /// serialized again.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  #endregion
  
}
#pragma warning restore 1591, 0612
