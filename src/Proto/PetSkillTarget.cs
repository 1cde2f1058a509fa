/*
 * Declares the protobuf-net messages for a pet skill's effect on targets. PetSkillTarget
 * identifies a target by a type and a 64-bit id and carries its current HP. PetSkillTargetEffect
 * nests one target together with optional effect sub-messages. PetSkillAddBuffEffect describes an
 * added buff with its instance id, and PetSkillRemoveBuffEffect lists the instance ids being
 * removed. Scalars use nullable backing fields with Specified flags, while sub-messages use null
 * to mean absent.
 */
namespace Proto {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PetSkillTarget")]
  public class PetSkillTarget : global::ProtoBuf.IExtensible {
    private uint? _targetType;
    /// <summary>
    /// targetId is a ulong; as a varint it takes up to ten bytes.
    /// </summary>
    private ulong? _targetId;
    private uint? _curHp;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"targetType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint targetType
    {
      get { return _targetType ?? default(uint); }
      set { _targetType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool targetTypeSpecified {
      get { return _targetType != null; }
      set {
        if (value == (_targetType == null))
          _targetType = value ? this.targetType : (uint?)null;    
      }
    }
    private bool ShouldSerializetargetType() { return targetTypeSpecified; }
    private void ResettargetType() { targetTypeSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"targetId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong targetId
    {
      get { return _targetId ?? default(ulong); }
      set { _targetId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool targetIdSpecified {
      get { return _targetId != null; }
      set {
        // Setting targetIdSpecified true on an unset id stores 0, which marks a target id of 0 as
        // present. Setting it false clears it.
        if (value == (_targetId == null))
          _targetId = value ? this.targetId : (ulong?)null;    
      }
    }
    private bool ShouldSerializetargetId() { return targetIdSpecified; }
    private void ResettargetId() { targetIdSpecified = false; }

    /// <summary>
    /// curHp is unsigned and optional. An absent HP and an HP of 0 both read 0, so only
    /// curHpSpecified tells them apart.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"curHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint curHp
    {
      get { return _curHp ?? default(uint); }
      set { _curHp = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool curHpSpecified {
      get { return _curHp != null; }
      set {
        if (value == (_curHp == null))
          _curHp = value ? this.curHp : (uint?)null;    
      }
    }
    /// <summary>
    /// protobuf-net calls this before writing curHp, so a target with no HP set carries none on the
    /// wire.
    /// </summary>
    private bool ShouldSerializecurHp() { return curHpSpecified; }
    private void ResetcurHp() { curHpSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PetSkillTargetEffect")]
  public class PetSkillTargetEffect : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Sub-message fields need no nullable wrapper, because null already means absent.
    /// </summary>
    private PetSkillTarget _target;
    private PetSkillAddBuffEffect _addBuffEffect;
    private PetSkillRemoveBuffEffect _removeBuffEffect;
    private PetSkillPhyEffect _phyEffect;
    private PetSkillMagEffect _magEffect;
    private PetSkillHealEffect _healEffect;
    private PetSkillSummonEffect _summonEffect;
    private PetSkillLootCointEffect _lootCointEffect;
    /// <summary>
    /// DefaultValue(null) together with a null value leaves field 1 off the wire; a non-null target
    /// is written as a nested message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"target", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public PetSkillTarget target
    {
      // The getter hands out the stored instance itself, so edits made through it change this
      // message.
      get { return _target; }
      set { _target = value; }
    }

    /// <summary>
    /// Each effect slot is independent. The class sets no rule on how many of fields 2 to 8 are
    /// filled, so one message can carry several effects or none.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"addBuffEffect", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public PetSkillAddBuffEffect addBuffEffect
    {
      get { return _addBuffEffect; }
      set { _addBuffEffect = value; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"removeBuffEffect", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public PetSkillRemoveBuffEffect removeBuffEffect
    {
      get { return _removeBuffEffect; }
      set { _removeBuffEffect = value; }
    }

    /// <summary>
    /// Field numbers, not property names, identify these members on the wire, so renumbering one
    /// breaks messages that are already encoded.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"phyEffect", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public PetSkillPhyEffect phyEffect
    {
      get { return _phyEffect; }
      set { _phyEffect = value; }
    }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"magEffect", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public PetSkillMagEffect magEffect
    {
      get { return _magEffect; }
      set { _magEffect = value; }
    }

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"healEffect", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public PetSkillHealEffect healEffect
    {
      get { return _healEffect; }
      set { _healEffect = value; }
    }

    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"summonEffect", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public PetSkillSummonEffect summonEffect
    {
      get { return _summonEffect; }
      set { _summonEffect = value; }
    }

    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"lootCointEffect", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public PetSkillLootCointEffect lootCointEffect
    {
      get { return _lootCointEffect; }
      set { _lootCointEffect = value; }
    }

    /// <summary>
    /// Any field number this class does not declare is kept here rather than dropped.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PetSkillAddBuffEffect")]
  public class PetSkillAddBuffEffect : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Each backing field here sits just before its property. Placement has no effect on the wire,
    /// which uses the ProtoMember numbers.
    /// </summary>
    private uint? _showTime;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"showTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint showTime
    {
      get { return _showTime ?? default(uint); }
      set { _showTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool showTimeSpecified {
      get { return _showTime != null; }
      set {
        // Setting showTimeSpecified on for an unset value stores 0 so that it is written. Setting
        // it off removes it. Matching the current state does nothing.
        if (value == (_showTime == null))
          _showTime = value ? this.showTime : (uint?)null;    
      }
    }
    private bool ShouldSerializeshowTime() { return showTimeSpecified; }
    private void ResetshowTime() { showTimeSpecified = false; }

    /// <summary>
    /// insId is a 64-bit instance id, the same ulong type as the entries PetSkillRemoveBuffEffect
    /// lists.
    /// </summary>
    private ulong? _insId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"insId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
        if (value == (_insId == null))
          _insId = value ? this.insId : (ulong?)null;
      }
    }
    private bool ShouldSerializeinsId() { return insIdSpecified; }
    private void ResetinsId() { insIdSpecified = false; }

    private uint? _buffId;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"buffId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint buffId
    {
      get { return _buffId ?? default(uint); }
      set { _buffId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool buffIdSpecified {
      get { return _buffId != null; }
      set {
        if (value == (_buffId == null))
          _buffId = value ? this.buffId : (uint?)null;
      }
    }
    private bool ShouldSerializebuffId() { return buffIdSpecified; }
    private void ResetbuffId() { buffIdSpecified = false; }

    /// <summary>
    /// time and showTime are separate optional fields, 4 and 1, and setting one does not set the
    /// other.
    /// </summary>
    private uint? _time;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
    /// <summary>
    /// Clearing through the flag makes time read 0 and keeps it off the wire.
    /// </summary>
    private void Resettime() { timeSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PetSkillRemoveBuffEffect")]
  public class PetSkillRemoveBuffEffect : global::ProtoBuf.IExtensible {
    /// <summary>
    /// The list is readonly and built at construction, so insId is never null and is filled in
    /// place on deserialization.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ulong> _insId = new global::System.Collections.Generic.List<ulong>();
    private uint? _showTime;
    /// <summary>
    /// No packed option is set, so each id goes out as its own tagged varint under field 1, and an
    /// empty list writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"insId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<ulong> insId
    {
      get { return _insId; }
    }

    /// <summary>
    /// showTime is field 2 here but field 1 in PetSkillAddBuffEffect; each class keeps its own
    /// numbering.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"showTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint showTime
    {
      get { return _showTime ?? default(uint); }
      set { _showTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool showTimeSpecified {
      get { return _showTime != null; }
      set {
        if (value == (_showTime == null))
          _showTime = value ? this.showTime : (uint?)null;    
      }
    }
    /// <summary>
    /// An unset showTime is not written, while one explicitly set to 0 is.
    /// </summary>
    private bool ShouldSerializeshowTime() { return showTimeSpecified; }
    private void ResetshowTime() { showTimeSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
