/*
 * Four protobuf-net message contracts each carry a small set of optional values: SettingActivity
 * and SettingMsgPush hold one int each, SettingOffExp holds two bools and SettingSkill holds two
 * ints. Every field keeps a nullable backing value, so the type can tell an unset field apart from
 * a zero or false one. The public property reads through to a default value. The Specified
 * property and the ShouldSerialize/Reset pair expose whether the field is present to the
 * serializer. Each class also keeps an extension object, so fields it does not declare survive
 * being read and written again.
 */
namespace Proto {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SettingActivity")]
  public class SettingActivity : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Null means the field was never assigned or decoded; any assignment, even 0, makes it
    /// present, and it is then written on the wire.
    /// </summary>
    private int? _id;
    /// <summary>
    /// Field number 1 is the wire tag the other side matches on. TwosComplement writes a plain
    /// varint, so a negative id such as -1 takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      // An unset field reads as 0, so callers that must tell 0 apart from absent have to check
      // idSpecified.
      get { return _id ?? default(int); }
      set { _id = value; }
    }
    /// <summary>
    /// XmlIgnore keeps this out of XmlSerializer output and Browsable(false) hides it from designer
    /// property grids; it only reports or toggles whether _id is present.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool idSpecified {
      get { return _id != null; }
      set {
        // This acts only when the request differs from the current state. Setting true on an unset
        // field stores the getter's value 0, and setting false on a set field clears it to null.
        // For example, with _id = 5, setting true changes nothing.
        if (value == (_id == null))
          _id = value ? this.id : (int?)null;
      }
    }
    /// <summary>
    /// protobuf-net looks up this method by name before writing tag 1, so an unset id is left out
    /// of the message entirely.
    /// </summary>
    private bool ShouldSerializeid() { return idSpecified; }
    private void Resetid() { idSpecified = false; }

    /// <summary>
    /// Holds wire fields this class does not declare, so a decoded message can be encoded again
    /// without losing them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// The explicit IExtensible member protobuf-net calls. Extensible.GetExtensionObject returns
    /// the stored object, or creates and stores one when createIfMissing is true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SettingMsgPush")]
  public class SettingMsgPush : global::ProtoBuf.IExtensible {
    private int? _id;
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
        if (value == (_id == null))
          _id = value ? this.id : (int?)null;    
      }
    }
    private bool ShouldSerializeid() { return idSpecified; }
    private void Resetid() { idSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SettingOffExp")]
  public class SettingOffExp : global::ProtoBuf.IExtensible {
    private bool? _recvMsgFlag;
    private bool? _noDisturbFlag;
    /// <summary>
    /// With DataFormat.Default, a bool is a varint holding 0 or 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"recvMsgFlag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool recvMsgFlag
    {
      // Reads as false when unset, so false and absent look the same unless recvMsgFlagSpecified
      // is checked.
      get { return _recvMsgFlag ?? default(bool); }
      set { _recvMsgFlag = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool recvMsgFlagSpecified {
      get { return _recvMsgFlag != null; }
      set {
        // Setting true on an unset flag stores false explicitly, so that false is then written.
        if (value == (_recvMsgFlag == null))
          _recvMsgFlag = value ? this.recvMsgFlag : (bool?)null;    
      }
    }
    private bool ShouldSerializerecvMsgFlag() { return recvMsgFlagSpecified; }
    private void ResetrecvMsgFlag() { recvMsgFlagSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"noDisturbFlag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool noDisturbFlag
    {
      get { return _noDisturbFlag ?? default(bool); }
      set { _noDisturbFlag = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool noDisturbFlagSpecified {
      get { return _noDisturbFlag != null; }
      set {
        if (value == (_noDisturbFlag == null))
          _noDisturbFlag = value ? this.noDisturbFlag : (bool?)null;    
      }
    }
    private bool ShouldSerializenoDisturbFlag() { return noDisturbFlagSpecified; }
    private void ResetnoDisturbFlag() { noDisturbFlagSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SettingSkill")]
  public class SettingSkill : global::ProtoBuf.IExtensible {
    private int? _occupation;
    private int? _skill;
    /// <summary>
    /// Tags 1 and 2 are tracked separately. If only skill is set, occupation reads 0 and is not
    /// written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"occupation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int occupation
    {
      get { return _occupation ?? default(int); }
      set { _occupation = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool occupationSpecified {
      get { return _occupation != null; }
      set {
        if (value == (_occupation == null))
          _occupation = value ? this.occupation : (int?)null;    
      }
    }
    private bool ShouldSerializeoccupation() { return occupationSpecified; }
    private void Resetoccupation() { occupationSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"skill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int skill
    {
      get { return _skill ?? default(int); }
      set { _skill = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool skillSpecified {
      get { return _skill != null; }
      set {
        if (value == (_skill == null))
          _skill = value ? this.skill : (int?)null;    
      }
    }
    private bool ShouldSerializeskill() { return skillSpecified; }
    private void Resetskill() { skillSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
