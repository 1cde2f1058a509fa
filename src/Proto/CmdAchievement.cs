/*
 * Declares six protobuf-net contracts. Three are records of optional uint fields
 * (AchieventProcessUnit, AchieventmentUnit, AchiventmentPoint), and three are messages that carry
 * them or an id. CmdAchievementDataInfoNtf holds a list of uint ids plus lists of
 * AchieventmentUnit and AchiventmentPoint, CmdAchieventProcessNtf holds a list of
 * AchieventProcessUnit, and CmdAchievementDrawReq carries one optional id. Scalar fields keep
 * presence in nullable backing fields that the Specified properties, ShouldSerialize and Reset
 * methods all share. List fields are created once, never replaced, and filled in place when bytes
 * are read.
 */
namespace Proto {
  /// <summary>
  /// A record of three optional uint fields numbered 1 to 3. It reaches the wire inside
  /// CmdAchieventProcessNtf.unit.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AchieventProcessUnit")]
  public class AchieventProcessUnit : global::ProtoBuf.IExtensible {
    /// <summary>
    /// All three start null, so a freshly built record encodes to zero bytes until a field is set.
    /// </summary>
    private uint? _type;
    private uint? _value;
    private uint? _reach;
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
        if (value == (_type == null))
          _type = value ? this.type : (uint?)null;    
      }
    }
    private bool ShouldSerializetype() { return typeSpecified; }
    private void Resettype() { typeSpecified = false; }

    /// <summary>
    /// The property is named value, which collides with the setter's implicit parameter. Inside an
    /// accessor, bare value means the parameter, and this.value is needed to reach the property.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint value
    {
      get { return _value ?? default(uint); }
      // Here value is the incoming uint parameter, not the property, so this line stores the
      // caller's number.
      set { _value = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool valueSpecified {
      get { return _value != null; }
      set {
        // In this setter, value is the bool parameter and this.value is the uint property. With
        // the field absent, assigning true stores 0 from the property getter.
        if (value == (_value == null))
          _value = value ? this.value : (uint?)null;    
      }
    }
    private bool ShouldSerializevalue() { return valueSpecified; }
    private void Resetvalue() { valueSpecified = false; }

    /// <summary>
    /// Field 3 encodes with tag byte 0x18, that is 3 shifted left three bits with wire type 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"reach", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint reach
    {
      get { return _reach ?? default(uint); }
      set { _reach = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool reachSpecified {
      get { return _reach != null; }
      set {
        // Assigning true to an already present reach keeps its number, because the guard only
        // fires when presence would change.
        if (value == (_reach == null))
          _reach = value ? this.reach : (uint?)null;    
      }
    }
    private bool ShouldSerializereach() { return reachSpecified; }
    private void Resetreach() { reachSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Holds the same type and value field numbers as AchieventProcessUnit but lacks reach. A reader
  /// using this contract on bytes that do contain field 3 keeps that field in the extension store
  /// instead of dropping it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AchieventmentUnit")]
  public class AchieventmentUnit : global::ProtoBuf.IExtensible {
    private uint? _type;
    private uint? _value;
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
        if (value == (_type == null))
          _type = value ? this.type : (uint?)null;    
      }
    }
    private bool ShouldSerializetype() { return typeSpecified; }
    private void Resettype() { typeSpecified = false; }

    /// <summary>
    /// Shares the same parameter-name shadowing as AchieventProcessUnit.value, so any edit to these
    /// accessors must keep the this qualifier.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint value
    {
      get { return _value ?? default(uint); }
      set { _value = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool valueSpecified {
      get { return _value != null; }
      set {
        if (value == (_value == null))
          _value = value ? this.value : (uint?)null;    
      }
    }
    private bool ShouldSerializevalue() { return valueSpecified; }
    private void Resetvalue() { valueSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A pair of optional uints, id in field 1 and point in field 2, carried as elements of
  /// CmdAchievementDataInfoNtf.point.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AchiventmentPoint")]
  public class AchiventmentPoint : global::ProtoBuf.IExtensible {
    private uint? _id;
    private uint? _point;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint id
    {
      get { return _id ?? default(uint); }
      set { _id = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool idSpecified {
      get { return _id != null; }
      set {
        if (value == (_id == null))
          _id = value ? this.id : (uint?)null;    
      }
    }
    private bool ShouldSerializeid() { return idSpecified; }
    private void Resetid() { idSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"point", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint point
    {
      get { return _point ?? default(uint); }
      set { _point = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool pointSpecified {
      get { return _point != null; }
      set {
        if (value == (_point == null))
          _point = value ? this.point : (uint?)null;    
      }
    }
    private bool ShouldSerializepoint() { return pointSpecified; }
    private void Resetpoint() { pointSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A message made only of three repeated fields. Each list is empty by default and writes nothing
  /// while empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdAchievementDataInfoNtf")]
  public class CmdAchievementDataInfoNtf : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Readonly and created inline, so the list is never null and callers add to it rather than
    /// assign a new one.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _complete_id = new global::System.Collections.Generic.List<uint>();
    private readonly global::System.Collections.Generic.List<AchieventmentUnit> _data = new global::System.Collections.Generic.List<AchieventmentUnit>();
    private readonly global::System.Collections.Generic.List<AchiventmentPoint> _point = new global::System.Collections.Generic.List<AchiventmentPoint>();
    /// <summary>
    /// No packed option is set, so each uint is written as its own tag byte 0x08 plus varint. For
    /// example, ids 1 and 2 encode as 08 01 08 02.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"complete_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> complete_id
    {
      // Getter only. The deserializer adds into this existing list, so reading into an instance
      // that already holds items appends to them.
      get { return _complete_id; }
    }

    /// <summary>
    /// Each AchieventmentUnit is written as a separate length-delimited record under tag 0x12, so
    /// list order is kept on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AchieventmentUnit> data
    {
      get { return _data; }
    }

    /// <summary>
    /// The list property and its element type both relate to points, but the element type is
    /// AchiventmentPoint, not a number. Each entry is a nested record under tag 0x1A.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"point", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AchiventmentPoint> point
    {
      get { return _point; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries a single optional id. With idSpecified false, the request encodes to zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdAchievementDrawReq")]
  public class CmdAchievementDrawReq : global::ProtoBuf.IExtensible {
    private uint? _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint id
    {
      get { return _id ?? default(uint); }
      set { _id = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool idSpecified {
      get { return _id != null; }
      set {
        if (value == (_id == null))
          _id = value ? this.id : (uint?)null;    
      }
    }
    private bool ShouldSerializeid() { return idSpecified; }
    private void Resetid() { idSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Wraps a list of AchieventProcessUnit in field 1. An empty list produces an empty message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdAchieventProcessNtf")]
  public class CmdAchieventProcessNtf : global::ProtoBuf.IExtensible {
    private readonly global::System.Collections.Generic.List<AchieventProcessUnit> _unit = new global::System.Collections.Generic.List<AchieventProcessUnit>();
    [global::ProtoBuf.ProtoMember(1, Name=@"unit", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AchieventProcessUnit> unit
    {
      // The same instance is returned every time, so holding onto the list and mutating it later
      // changes what a later serialization of this message writes.
      get { return _unit; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
