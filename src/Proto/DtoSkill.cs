/*
 * Two protobuf-net contracts. DtoSkill has an unsigned skillId and a signed skillLevel. DtoBuff
 * has a signed buffId, an unsigned time and an unsigned 64-bit insId. Every field is optional and
 * held in a nullable backing field whose getter falls back to 0, while a Specified property
 * reports and toggles presence. The ShouldSerialize methods let protobuf-net skip unset fields,
 * and the Reset methods clear a field back to unset. Both classes keep undeclared wire fields in
 * an extension object so they are written back out unchanged.
 */
namespace Proto {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DtoSkill")]
  public class DtoSkill : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Null in either backing field means the value was never assigned or received, which the
    /// getters report as 0.
    /// </summary>
    private uint? _skillId;
    private int? _skillLevel;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"skillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint skillId
    {
      get { return _skillId ?? default(uint); }
      set { _skillId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool skillIdSpecified {
      get { return _skillId != null; }
      set {
        // Only acts when the requested presence differs from the current one; turning it on stores
        // the getter's default 0.
        if (value == (_skillId == null))
          _skillId = value ? this.skillId : (uint?)null;    
      }
    }
    private bool ShouldSerializeskillId() { return skillIdSpecified; }
    private void ResetskillId() { skillIdSpecified = false; }

    /// <summary>
    /// Signed with TwosComplement: skillLevel = -1 is written as a ten-byte varint after tag 0x10,
    /// not as a single byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"skillLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int skillLevel
    {
      get { return _skillLevel ?? default(int); }
      set { _skillLevel = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool skillLevelSpecified {
      get { return _skillLevel != null; }
      set {
        if (value == (_skillLevel == null))
          _skillLevel = value ? this.skillLevel : (int?)null;    
      }
    }
    /// <summary>
    /// Returning false keeps field 2 off the wire, so a reader sees skillLevelSpecified as false
    /// rather than a level of 0.
    /// </summary>
    private bool ShouldSerializeskillLevel() { return skillLevelSpecified; }
    private void ResetskillLevel() { skillLevelSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DtoBuff")]
  public class DtoBuff : global::ProtoBuf.IExtensible {
    private int? _buffId;
    private uint? _time;
    /// <summary>
    /// buffId = 7 is written as 08 07; unset writes nothing and reads back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"buffId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int buffId
    {
      get { return _buffId ?? default(int); }
      set { _buffId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool buffIdSpecified {
      get { return _buffId != null; }
      set {
        if (value == (_buffId == null))
          _buffId = value ? this.buffId : (int?)null;    
      }
    }
    private bool ShouldSerializebuffId() { return buffIdSpecified; }
    private void ResetbuffId() { buffIdSpecified = false; }

    /// <summary>
    /// Field 2 with tag 0x10; time = 0 set explicitly still emits 10 00, which a reader sees as
    /// set.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint time
    {
      get { return _time ?? default(uint); }
      set { _time = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool timeSpecified {
      get { return _time != null; }
      set {
        if (value == (_time == null))
          _time = value ? this.time : (uint?)null;    
      }
    }
    private bool ShouldSerializetime() { return timeSpecified; }
    private void Resettime() { timeSpecified = false; }

    /// <summary>
    /// Unsigned 64-bit varint under tag 0x18. No sign extension applies, so values above 2^63 take
    /// at most ten bytes like any other large ulong.
    /// </summary>
    private ulong? _insId;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"insId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong insId
    {
      get { return _insId ?? default(ulong); }
      set { _insId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool insIdSpecified {
      get { return _insId != null; }
      set {
        // Setting insIdSpecified = false drops any stored instance id; setting it true on an unset
        // field stores 0.
        if (value == (_insId == null))
          _insId = value ? this.insId : (ulong?)null;
      }
    }
    private bool ShouldSerializeinsId() { return insIdSpecified; }
    private void ResetinsId() { insIdSpecified = false; }

    /// <summary>
    /// Created lazily by Extensible.GetExtensionObject only when createIfMissing is true, and it
    /// holds fields not declared above.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
