namespace Proto {
  /// <summary>
  /// Carries no fields of its own, so an instance serializes to zero bytes unless unknown fields
  /// from an earlier decode are held in extensionObject.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdActivityRefluxDataReq")]
  public class CmdActivityRefluxDataReq : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Holds fields read off the wire whose numbers this class does not declare, so they can be
    /// written back out unchanged; it stays null until something needs it.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Passes the field by reference so protobuf-net can create the extension store lazily when
    /// createIfMissing is true and assign it here.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdActivityRefluxDataRes")]
  public class CmdActivityRefluxDataRes : global::ProtoBuf.IExtensible {
    /// <summary>
    /// The list is created once and has no setter, so it is never null; when deserializing,
    /// protobuf-net adds decoded entries to this existing instance.
    /// </summary>
    private readonly global::System.Collections.Generic.List<RecallData> _recallRoles = new global::System.Collections.Generic.List<RecallData>();
    /// <summary>
    /// Repeated field 1 is written once per RecallData element, and an empty list writes nothing,
    /// so empty and absent look the same to a reader.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"recallRoles", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<RecallData> recallRoles
    {
      get { return _recallRoles; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The request's wire identity is this contract name plus its field numbers; the class name can
  /// change, but changing a field number breaks compatibility with the other side.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdActivityRefluxSetRecallRloeReq")]
  public class CmdActivityRefluxSetRecallRloeReq : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Starts as null, meaning not present; because it is a reference type no separate nullable
    /// wrapper is needed to track presence.
    /// </summary>
    private byte[] _base64Code = null;
    /// <summary>
    /// Written as a length-prefixed bytes field, exactly as held, with no encoding or decoding done
    /// in this class.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"base64Code", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] base64Code
    {
      get { return _base64Code; }
      set { _base64Code = value; }
    }
    /// <summary>
    /// These attributes keep the presence flag out of XML serialization and property grids, so only
    /// the value itself shows up there.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool base64CodeSpecified {
      // An empty array still counts as present and is written with length zero, while null is
      // skipped.
      get { return base64Code != null; }
      set {
        // Setting false while an array is assigned clears it to null, so the field is dropped from
        // the next serialization.
        if (value == (base64Code == null))
          base64Code = value ? this.base64Code : (byte[])null;    
      }
    }
    /// <summary>
    /// protobuf-net calls this by naming convention before writing field 1 and skips the field when
    /// it returns false.
    /// </summary>
    private bool ShouldSerializebase64Code() { return base64CodeSpecified; }
    /// <summary>
    /// Clears the field back to not present by going through the flag setter.
    /// </summary>
    private void Resetbase64Code() { base64CodeSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdActivityRefluxSetRecallRloeRes")]
  public class CmdActivityRefluxSetRecallRloeRes : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Both fields are optional scalars backed by nullables, so a sender can tell an explicit zero
  /// apart from a field it never set.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdActivityTreasureBoxBeginNtf")]
  public class CmdActivityTreasureBoxBeginNtf : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Null means the field was never set or never received; the public property hides that by
    /// reading as zero.
    /// </summary>
    private uint? _actFlag;
    private uint? _actId;
    /// <summary>
    /// TwosComplement writes a uint as a plain varint, so 5 takes one byte and 300 takes two.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"actFlag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint actFlag
    {
      // Reading an unset field returns 0, so use actFlagSpecified to tell absence from a real
      // zero.
      get { return _actFlag ?? default(uint); }
      set { _actFlag = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool actFlagSpecified {
      get { return _actFlag != null; }
      set {
        // Only acts when the request differs from the current state: with _actFlag null, setting
        // true stores this.actFlag, which is 0, so the field becomes present with value 0; with
        // _actFlag 5, setting true changes nothing; setting false from 5 clears it.
        if (value == (_actFlag == null))
          _actFlag = value ? this.actFlag : (uint?)null;    
      }
    }
    /// <summary>
    /// Returning false for an unset field means nothing is written for it, while a field explicitly
    /// set to 0 is still written.
    /// </summary>
    private bool ShouldSerializeactFlag() { return actFlagSpecified; }
    private void ResetactFlag() { actFlagSpecified = false; }

    /// <summary>
    /// Field numbers are per message, so field 2 here has no relation to field 2 in any other
    /// contract in this file.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"actId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint actId
    {
      get { return _actId ?? default(uint); }
      set { _actId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool actIdSpecified {
      get { return _actId != null; }
      set {
        if (value == (_actId == null))
          _actId = value ? this.actId : (uint?)null;    
      }
    }
    private bool ShouldSerializeactId() { return actIdSpecified; }
    private void ResetactId() { actIdSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Two optional counters and a repeated item list; the counters keep their own presence flags,
  /// while the list has none and is always present.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdActivityTurntableDrawRes")]
  public class CmdActivityTurntableDrawRes : global::ProtoBuf.IExtensible {
    private uint? _freetimes;
    private uint? _times;
    /// <summary>
    /// Readonly and never null; deserializing appends to it, so reusing an instance for a second
    /// decode mixes both results.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ActivityTurntableItem> _item = new global::System.Collections.Generic.List<ActivityTurntableItem>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"freetimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint freetimes
    {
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

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint times
    {
      get { return _times ?? default(uint); }
      set { _times = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool timesSpecified {
      get { return _times != null; }
      set {
        if (value == (_times == null))
          _times = value ? this.times : (uint?)null;    
      }
    }
    private bool ShouldSerializetimes() { return timesSpecified; }
    private void Resettimes() { timesSpecified = false; }

    /// <summary>
    /// No IsRequired or ShouldSerialize is needed for a repeated field; each ActivityTurntableItem
    /// is written as its own field-3 entry in list order.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ActivityTurntableItem> item
    {
      get { return _item; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Holds the same two counters as CmdActivityTurntableDrawRes but with times as field 1 and
  /// freetimes as field 2, the reverse order, so the two messages cannot be decoded as each other.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdActivityTurntableRecordNtf")]
  public class CmdActivityTurntableRecordNtf : global::ProtoBuf.IExtensible {
    private uint? _times;
    private uint? _freetimes;
    /// <summary>
    /// Entries stay in the order they were received, since deserialization only adds to the end of
    /// this list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ActivityDrawHistroyData> _data = new global::System.Collections.Generic.List<ActivityDrawHistroyData>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint times
    {
      get { return _times ?? default(uint); }
      set { _times = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool timesSpecified {
      get { return _times != null; }
      set {
        if (value == (_times == null))
          _times = value ? this.times : (uint?)null;    
      }
    }
    private bool ShouldSerializetimes() { return timesSpecified; }
    private void Resettimes() { timesSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"freetimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint freetimes
    {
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
    /// Each ActivityDrawHistroyData element is written as a separate embedded message under field
    /// 3.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ActivityDrawHistroyData> data
    {
      get { return _data; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// One entry of CmdActivityRefluxDataRes.recallRoles, with three optional numbers that each track
  /// presence separately.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RecallData")]
  public class RecallData : global::ProtoBuf.IExtensible {
    private uint? _level;
    /// <summary>
    /// Signed, unlike the other two fields, so negative values can be stored.
    /// </summary>
    private int? _vipLvel;
    private uint? _power;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint level
    {
      get { return _level ?? default(uint); }
      set { _level = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool levelSpecified {
      get { return _level != null; }
      set {
        if (value == (_level == null))
          _level = value ? this.level : (uint?)null;    
      }
    }
    private bool ShouldSerializelevel() { return levelSpecified; }
    private void Resetlevel() { levelSpecified = false; }

    /// <summary>
    /// With TwosComplement a negative int such as -1 is sign-extended and written as a ten-byte
    /// varint, while small positive values stay short.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"vipLvel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int vipLvel
    {
      // An unset vipLvel reads as 0, the same as an explicit 0, so check vipLvelSpecified where
      // the difference matters.
      get { return _vipLvel ?? default(int); }
      set { _vipLvel = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool vipLvelSpecified {
      get { return _vipLvel != null; }
      set {
        if (value == (_vipLvel == null))
          _vipLvel = value ? this.vipLvel : (int?)null;    
      }
    }
    private bool ShouldSerializevipLvel() { return vipLvelSpecified; }
    private void ResetvipLvel() { vipLvelSpecified = false; }

    /// <summary>
    /// Field 3 follows the same optional pattern as level: unset reads as 0 and is left out of the
    /// output.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint power
    {
      get { return _power ?? default(uint); }
      set { _power = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool powerSpecified {
      get { return _power != null; }
      set {
        if (value == (_power == null))
          _power = value ? this.power : (uint?)null;    
      }
    }
    /// <summary>
    /// Keeps power off the wire unless it was set, so a partial RecallData decodes with only the
    /// fields that were sent.
    /// </summary>
    private bool ShouldSerializepower() { return powerSpecified; }
    private void Resetpower() { powerSpecified = false; }

    /// <summary>
    /// Each instance has its own extension store, so unknown fields are kept only with the object
    /// that received them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
