/*
 * Declares the protobuf contracts for the reflux-gift, treasure-box and activity-reward messages.
 * protobuf-net reads and writes each property under the field number in its ProtoMember attribute.
 * Every optional scalar keeps a nullable backing field, so an object can tell "never set" from
 * "set to zero". The getter hides that difference by returning the type default, while the paired
 * Specified property and the ShouldSerialize/Reset methods expose and control presence. Repeated
 * fields are readonly lists created with the object and filled in place during deserialization.
 * Incoming fields with no matching member go to a per-object extension store, so they survive a
 * read-then-write round trip.
 */
namespace Proto {
  /// <summary>
  /// The Name in ProtoContract is the message name protobuf-net uses for this type, independent of
  /// the C# class name.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RefluxGiftData")]
  public class RefluxGiftData : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Null means the field was absent on the wire or never assigned; any value, even 0, means
    /// present, and a present field is written.
    /// </summary>
    private int? _index;
    private int? _refluxRolesNum;
    private uint? _takeTimes;
    /// <summary>
    /// Field number 1 is the wire tag that both sides match on, so renumbering breaks exchange with
    /// peers. TwosComplement writes a plain varint: 300 becomes the two bytes 0xAC 0x02, while a
    /// negative int such as -1 takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int index
    {
      // An absent field reads as 0, so this getter alone cannot tell absent from an explicit 0;
      // indexSpecified can.
      get { return _index ?? default(int); }
      // Any assignment, including 0, marks the field present.
      set { _index = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool indexSpecified {
      get { return _index != null; }
      set {
        // The setter acts only when the requested state differs from the current one. Example:
        // with _index null, indexSpecified = true gives true == (null == null), so _index becomes
        // this.index, which is 0, and 0 is now written. Setting false on a present field stores
        // null.
        if (value == (_index == null))
          _index = value ? this.index : (int?)null;    
      }
    }
    /// <summary>
    /// ShouldSerializeX and ResetX are located by name, so they must keep the exact property name
    /// through any rename.
    /// </summary>
    private bool ShouldSerializeindex() { return indexSpecified; }
    /// <summary>
    /// Reset goes through the Specified setter, so it returns the field to null rather than to 0.
    /// </summary>
    private void Resetindex() { indexSpecified = false; }

    /// <summary>
    /// Tag 2, same presence rules as index: assigning 0 still sends the field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"refluxRolesNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int refluxRolesNum
    {
      get { return _refluxRolesNum ?? default(int); }
      set { _refluxRolesNum = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool refluxRolesNumSpecified {
      get { return _refluxRolesNum != null; }
      set {
        if (value == (_refluxRolesNum == null))
          _refluxRolesNum = value ? this.refluxRolesNum : (int?)null;    
      }
    }
    private bool ShouldSerializerefluxRolesNum() { return refluxRolesNumSpecified; }
    private void ResetrefluxRolesNum() { refluxRolesNumSpecified = false; }

    /// <summary>
    /// A uint with TwosComplement is an unsigned varint: values below 128 take one byte, and
    /// 4294967295 takes five, with no sign extension.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"takeTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint takeTimes
    {
      get { return _takeTimes ?? default(uint); }
      set { _takeTimes = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool takeTimesSpecified {
      get { return _takeTimes != null; }
      set {
        if (value == (_takeTimes == null))
          _takeTimes = value ? this.takeTimes : (uint?)null;    
      }
    }
    /// <summary>
    /// Written only while _takeTimes is non-null.
    /// </summary>
    private bool ShouldSerializetakeTimes() { return takeTimesSpecified; }
    private void ResettakeTimes() { takeTimesSpecified = false; }

    /// <summary>
    /// Holds fields read from the wire that this class has no member for; protobuf-net writes them
    /// back out on serialization, so unknown data from a peer is kept.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Extensible.GetExtensionObject creates the store lazily, only when createIfMissing is true,
    /// so an object that never saw unknown fields keeps extensionObject null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RefluxGiftEntry")]
  public class RefluxGiftEntry : global::ProtoBuf.IExtensible {
    private int? _needRefluxRoleNum;
    private int? _pickLevel;
    /// <summary>
    /// Byte arrays need no nullable wrapper because a null reference is the absent state; the bytes
    /// travel as a length-prefixed field with no text decoding here.
    /// </summary>
    private byte[] _name = null;
    /// <summary>
    /// Readonly and created once, so the list reference never changes. Deserialization appends into
    /// it, and callers edit it with Add, Remove or Clear instead of replacing it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ActivityItem> _awardItems = new global::System.Collections.Generic.List<ActivityItem>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"needRefluxRoleNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int needRefluxRoleNum
    {
      // Absent reads as 0; check needRefluxRoleNumSpecified when 0 must mean an explicit value.
      get { return _needRefluxRoleNum ?? default(int); }
      set { _needRefluxRoleNum = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool needRefluxRoleNumSpecified {
      get { return _needRefluxRoleNum != null; }
      set {
        if (value == (_needRefluxRoleNum == null))
          _needRefluxRoleNum = value ? this.needRefluxRoleNum : (int?)null;    
      }
    }
    private bool ShouldSerializeneedRefluxRoleNum() { return needRefluxRoleNumSpecified; }
    private void ResetneedRefluxRoleNum() { needRefluxRoleNumSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pickLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pickLevel
    {
      get { return _pickLevel ?? default(int); }
      set { _pickLevel = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool pickLevelSpecified {
      get { return _pickLevel != null; }
      set {
        if (value == (_pickLevel == null))
          _pickLevel = value ? this.pickLevel : (int?)null;    
      }
    }
    private bool ShouldSerializepickLevel() { return pickLevelSpecified; }
    private void ResetpickLevel() { pickLevelSpecified = false; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] name
    {
      get { return _name; }
      set { _name = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool nameSpecified {
      // Presence is the reference being non-null, so an empty array counts as present and is
      // written as a zero-length field.
      get { return name != null; }
      set {
        // Passing false sets name to null. Passing true stores name back into itself, so a null
        // name stays absent until a byte array is assigned.
        if (value == (name == null))
          name = value ? this.name : (byte[])null;    
      }
    }
    private bool ShouldSerializename() { return nameSpecified; }
    private void Resetname() { nameSpecified = false; }

    /// <summary>
    /// A repeated field has no Specified pair: an empty list writes nothing, and each ActivityItem
    /// is written as its own nested message under tag 4, in list order.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"awardItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ActivityItem> awardItems
    {
      get { return _awardItems; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Declares no fields of its own, so every field in an incoming message lands in the extension
  /// store and is written back unchanged; with nothing stored, the message serializes to zero
  /// bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReturnRoleCodeData")]
  public class ReturnRoleCodeData : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TreasureBoxData")]
  public class TreasureBoxData : global::ProtoBuf.IExtensible {
    /// <summary>
    /// The same field name as in RefluxGiftData, but a separate field on a separate message; the
    /// two are not linked.
    /// </summary>
    private uint? _takeTimes;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"takeTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint takeTimes
    {
      get { return _takeTimes ?? default(uint); }
      set { _takeTimes = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool takeTimesSpecified {
      get { return _takeTimes != null; }
      set {
        if (value == (_takeTimes == null))
          _takeTimes = value ? this.takeTimes : (uint?)null;    
      }
    }
    private bool ShouldSerializetakeTimes() { return takeTimesSpecified; }
    private void ResettakeTimes() { takeTimesSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TreasureBoxEntry")]
  public class TreasureBoxEntry : global::ProtoBuf.IExtensible {
    private uint? _maxCollectCount;
    /// <summary>
    /// No packed option is given, so each uint goes out under tag 2 with its own key, one entry per
    /// list element.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _showList = new global::System.Collections.Generic.List<uint>();
    /// <summary>
    /// Each TreasureBoxInfo is a nested message under tag 3; list order is wire order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<TreasureBoxInfo> _treasureBox = new global::System.Collections.Generic.List<TreasureBoxInfo>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"maxCollectCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint maxCollectCount
    {
      get { return _maxCollectCount ?? default(uint); }
      set { _maxCollectCount = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool maxCollectCountSpecified {
      get { return _maxCollectCount != null; }
      set {
        if (value == (_maxCollectCount == null))
          _maxCollectCount = value ? this.maxCollectCount : (uint?)null;    
      }
    }
    /// <summary>
    /// maxCollectCount is sent only once it has been assigned or marked specified.
    /// </summary>
    private bool ShouldSerializemaxCollectCount() { return maxCollectCountSpecified; }
    private void ResetmaxCollectCount() { maxCollectCountSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, Name=@"showList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> showList
    {
      get { return _showList; }
    }

    [global::ProtoBuf.ProtoMember(3, Name=@"treasureBox", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<TreasureBoxInfo> treasureBox
    {
      get { return _treasureBox; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActivityRewardItem")]
  public class ActivityRewardItem : global::ProtoBuf.IExtensible {
    /// <summary>
    /// count is unsigned while infoId is signed, so a negative infoId costs ten bytes on the wire
    /// but still reads back exactly.
    /// </summary>
    private uint? _count;
    private int? _infoId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
    /// Tag 1 is written only while _count is non-null.
    /// </summary>
    private bool ShouldSerializecount() { return countSpecified; }
    private void Resetcount() { countSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int infoId
    {
      get { return _infoId ?? default(int); }
      set { _infoId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool infoIdSpecified {
      get { return _infoId != null; }
      set {
        if (value == (_infoId == null))
          _infoId = value ? this.infoId : (int?)null;    
      }
    }
    private bool ShouldSerializeinfoId() { return infoIdSpecified; }
    private void ResetinfoId() { infoIdSpecified = false; }

    /// <summary>
    /// A separate extension store per instance, so unknown fields stay with the item they arrived
    /// in.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
