/*
 * Defines protobuf-net message contracts whose fields carry guild leave time, guild job, monster
 * and role HP changes, power, occupation grade, camp and honor. Each class is a plain data holder
 * that the protobuf-net serializer reads and writes by field number, and no method here calls
 * another class. Every scalar field follows one pattern: a nullable backing field records
 * presence, the public property reads it as zero or false when absent, a Specified flag exposes
 * presence, and ShouldSerialize and Reset methods let the serializer and component model check and
 * clear it. Each class also keeps an extension object, so fields with unknown numbers survive a
 * decode and re-encode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace Proto {
  #region Messages

  /// <summary>
  /// The contract name fixes the message name protobuf-net reports for this type, separately from
  /// the C# class name.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CmdAttrRoleGuildLeaveTimeNtf")]
  public class CmdAttrRoleGuildLeaveTimeNtf : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Null means the field was never set or was not in the decoded input. This is the only record
    /// of presence, because the public getter turns null into 0.
    /// </summary>
    private uint? _guildLeaveTime;
    /// <summary>
    /// Field number 1 is what goes on the wire, so it must stay fixed for both ends to agree.
    /// TwosComplement writes a plain varint: for example, 300 becomes the two bytes 0xAC 0x02.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="guildLeaveTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint guildLeaveTime {
      // Reading an unset field gives 0, so a caller sees the same value for an absent field and
      // for an explicit 0. Check guildLeaveTimeSpecified to tell the two apart.
      get { return _guildLeaveTime ?? default(uint); }
      set { _guildLeaveTime = value; }
    }
    /// <summary>
    /// XmlIgnore keeps this presence flag out of XmlSerializer output, and Browsable(false) hides
    /// it from property grids. It describes the field rather than carrying data.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool guildLeaveTimeSpecified {
      get { return _guildLeaveTime != null; }
      // The assignment runs only when the flag would change. Setting true on an unset field stores
      // the current getter value, 0, which marks it present. Setting false on a set field makes it
      // null. Example: with _guildLeaveTime at 7, setting true leaves the 7 in place, and setting
      // false clears it.
      set { if (value == (_guildLeaveTime == null)) _guildLeaveTime = value ? guildLeaveTime : (uint?)null; }
    }
    /// <summary>
    /// protobuf-net finds this method by its name and calls it before writing. An unset field is
    /// therefore left out entirely, while an explicit 0 is still written.
    /// </summary>
    private bool ShouldSerializeguildLeaveTime() { return guildLeaveTimeSpecified; }
    /// <summary>
    /// Reset methods follow the System.ComponentModel naming convention for restoring a default.
    /// Here the default is "not present", not a stored 0.
    /// </summary>
    private void ResetguildLeaveTime() { guildLeaveTimeSpecified = false; }

    /// <summary>
    /// Holds fields with unknown numbers read during deserialization, so they are written back out
    /// when the message is serialized again. It stays null until first needed.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// This is an explicit interface implementation that protobuf-net calls. With createIfMissing
    /// false it can return null. With true it allocates the extension object and stores it through
    /// the ref.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }


  /// <summary>
  /// Uses the same presence pattern for two fields. roleId and guildJob are independent, so either
  /// can be sent alone and the other then reads as 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name="CmdAttrRoleGuildJobNtf")]
  public class CmdAttrRoleGuildJobNtf : global::ProtoBuf.IExtensible {
    /// <summary>
    /// A ulong varint takes up to ten bytes on the wire, while values under 128 take one.
    /// </summary>
    private ulong? _roleId;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong roleId {
      get { return _roleId ?? default(ulong); }
      set { _roleId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleIdSpecified {
      get { return _roleId != null; }
      set { if (value == (_roleId == null)) _roleId = value ? roleId : (ulong?)null; }
    }
    private bool ShouldSerializeroleId() { return roleIdSpecified; }
    private void ResetroleId() { roleIdSpecified = false; }

    /// <summary>
    /// Field number 2 follows roleId. Numbers are unique within a message, and reusing or swapping
    /// them would make peers read each other's values into the wrong fields.
    /// </summary>
    private uint? _guildJob;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name="guildJob", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint guildJob {
      get { return _guildJob ?? default(uint); }
      set { _guildJob = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool guildJobSpecified {
      get { return _guildJob != null; }
      set { if (value == (_guildJob == null)) _guildJob = value ? guildJob : (uint?)null; }
    }
    private bool ShouldSerializeguildJob() { return guildJobSpecified; }
    private void ResetguildJob() { guildJobSpecified = false; }

    /// <summary>
    /// Each instance has its own extension store, so unknown data read into one message is written
    /// back only with that message.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }


  /// <summary>
  /// Carries four independent optional fields. A decoder may receive any subset of them, and each
  /// absent one reads as 0 with its Specified flag false.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name="CmdAttrMonsterHpChangedNtf")]
  public class CmdAttrMonsterHpChangedNtf : global::ProtoBuf.IExtensible {
    private uint? _monsterId;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="monsterId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint monsterId {
      get { return _monsterId ?? default(uint); }
      set { _monsterId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool monsterIdSpecified {
      get { return _monsterId != null; }
      set { if (value == (_monsterId == null)) _monsterId = value ? monsterId : (uint?)null; }
    }
    private bool ShouldSerializemonsterId() { return monsterIdSpecified; }
    private void ResetmonsterId() { monsterIdSpecified = false; }

    /// <summary>
    /// This field is signed, unlike curHp, so it can hold a negative change. The int? backing field
    /// keeps the sign through a round trip.
    /// </summary>
    private int? _changedHp;
    /// <summary>
    /// With TwosComplement a negative int is sign-extended to 64 bits before varint encoding, so -5
    /// takes ten bytes while 5 takes one. Switching to ZigZag would change the bytes and stop this
    /// end from agreeing with peers that use the present format.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name="changedHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int changedHp {
      get { return _changedHp ?? default(int); }
      set { _changedHp = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool changedHpSpecified {
      get { return _changedHp != null; }
      set { if (value == (_changedHp == null)) _changedHp = value ? changedHp : (int?)null; }
    }
    private bool ShouldSerializechangedHp() { return changedHpSpecified; }
    private void ResetchangedHp() { changedHpSpecified = false; }

    /// <summary>
    /// buffId is a signed int written with TwosComplement, so, as with changedHp, a negative value
    /// encodes in ten bytes.
    /// </summary>
    private int? _buffId;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name="buffId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int buffId {
      get { return _buffId ?? default(int); }
      set { _buffId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool buffIdSpecified {
      get { return _buffId != null; }
      set { if (value == (_buffId == null)) _buffId = value ? buffId : (int?)null; }
    }
    private bool ShouldSerializebuffId() { return buffIdSpecified; }
    private void ResetbuffId() { buffIdSpecified = false; }

    /// <summary>
    /// curHp is unsigned and travels in field 4 separately from changedHp. The code does not derive
    /// either value from the other.
    /// </summary>
    private uint? _curHp;
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name="curHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint curHp {
      get { return _curHp ?? default(uint); }
      set { _curHp = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool curHpSpecified {
      get { return _curHp != null; }
      set { if (value == (_curHp == null)) _curHp = value ? curHp : (uint?)null; }
    }
    private bool ShouldSerializecurHp() { return curHpSpecified; }
    private void ResetcurHp() { curHpSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }


  /// <summary>
  /// Has the same four field numbers and formats as the monster HP message, keyed by a ulong roleId
  /// instead of a uint monsterId, plus a fifth bool field.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name="CmdAttrRoleHpChangedNtf")]
  public class CmdAttrRoleHpChangedNtf : global::ProtoBuf.IExtensible {
    private ulong? _roleId;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong roleId {
      get { return _roleId ?? default(ulong); }
      set { _roleId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleIdSpecified {
      get { return _roleId != null; }
      set { if (value == (_roleId == null)) _roleId = value ? roleId : (ulong?)null; }
    }
    private bool ShouldSerializeroleId() { return roleIdSpecified; }
    private void ResetroleId() { roleIdSpecified = false; }

    /// <summary>
    /// changedHp matches field 2 of the monster message in both number and format, so negative
    /// values cost ten bytes here too.
    /// </summary>
    private int? _changedHp;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name="changedHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int changedHp {
      get { return _changedHp ?? default(int); }
      set { _changedHp = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool changedHpSpecified {
      get { return _changedHp != null; }
      set { if (value == (_changedHp == null)) _changedHp = value ? changedHp : (int?)null; }
    }
    private bool ShouldSerializechangedHp() { return changedHpSpecified; }
    private void ResetchangedHp() { changedHpSpecified = false; }

    private int? _buffId;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name="buffId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int buffId {
      get { return _buffId ?? default(int); }
      set { _buffId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool buffIdSpecified {
      get { return _buffId != null; }
      set { if (value == (_buffId == null)) _buffId = value ? buffId : (int?)null; }
    }
    private bool ShouldSerializebuffId() { return buffIdSpecified; }
    private void ResetbuffId() { buffIdSpecified = false; }

    private uint? _curHp;
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name="curHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint curHp {
      get { return _curHp ?? default(uint); }
      set { _curHp = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool curHpSpecified {
      get { return _curHp != null; }
      set { if (value == (_curHp == null)) _curHp = value ? curHp : (uint?)null; }
    }
    private bool ShouldSerializecurHp() { return curHpSpecified; }
    private void ResetcurHp() { curHpSpecified = false; }

    /// <summary>
    /// A nullable bool gives three states: null when absent, false and true. The getter folds the
    /// absent state into false.
    /// </summary>
    private bool? _headTips;
    /// <summary>
    /// DataFormat.Default for bool writes a one-byte varint, 0 or 1, under field number 5.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name="headTips", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool headTips {
      get { return _headTips ?? default(bool); }
      set { _headTips = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool headTipsSpecified {
      get { return _headTips != null; }
      set { if (value == (_headTips == null)) _headTips = value ? headTips : (bool?)null; }
    }
    private bool ShouldSerializeheadTips() { return headTipsSpecified; }
    private void ResetheadTips() { headTipsSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }


  /// <summary>
  /// Carries a single optional uint. An empty encoding decodes to power 0 with powerSpecified
  /// false.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name="CmdAttrPowerNtf")]
  public class CmdAttrPowerNtf : global::ProtoBuf.IExtensible {
    private uint? _power;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint power {
      get { return _power ?? default(uint); }
      set { _power = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool powerSpecified {
      get { return _power != null; }
      set { if (value == (_power == null)) _power = value ? power : (uint?)null; }
    }
    private bool ShouldSerializepower() { return powerSpecified; }
    private void Resetpower() { powerSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }


  /// <summary>
  /// Carries only grade in field 1. The class below has the identical layout, so bytes written from
  /// one decode into the other, and the type the receiver picks decides how they are read.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name="CmdAttrOccupationUpgradeReq")]
  public class CmdAttrOccupationUpgradeReq : global::ProtoBuf.IExtensible {
    private uint? _grade;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="grade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint grade {
      get { return _grade ?? default(uint); }
      set { _grade = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool gradeSpecified {
      get { return _grade != null; }
      set { if (value == (_grade == null)) _grade = value ? grade : (uint?)null; }
    }
    private bool ShouldSerializegrade() { return gradeSpecified; }
    private void Resetgrade() { gradeSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }


  /// <summary>
  /// Structurally identical to the class above. The two differ only in C# type and contract name.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name="CmdAttrOccupationUpgradeRes")]
  public class CmdAttrOccupationUpgradeRes : global::ProtoBuf.IExtensible {
    private uint? _grade;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="grade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint grade {
      get { return _grade ?? default(uint); }
      set { _grade = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool gradeSpecified {
      get { return _grade != null; }
      set { if (value == (_grade == null)) _grade = value ? grade : (uint?)null; }
    }
    private bool ShouldSerializegrade() { return gradeSpecified; }
    private void Resetgrade() { gradeSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }


  /// <summary>
  /// Combines two optional scalars with two repeated uint lists. The lists have no presence flag,
  /// because an empty list simply means no elements were sent.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name="CmdAttrOccupationUpgradeNtf")]
  public class CmdAttrOccupationUpgradeNtf : global::ProtoBuf.IExtensible {
    private ulong? _roleId;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong roleId {
      get { return _roleId ?? default(ulong); }
      set { _roleId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleIdSpecified {
      get { return _roleId != null; }
      set { if (value == (_roleId == null)) _roleId = value ? roleId : (ulong?)null; }
    }
    private bool ShouldSerializeroleId() { return roleIdSpecified; }
    private void ResetroleId() { roleIdSpecified = false; }

    private uint? _grade;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name="grade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint grade {
      get { return _grade ?? default(uint); }
      set { _grade = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool gradeSpecified {
      get { return _grade != null; }
      set { if (value == (_grade == null)) _grade = value ? grade : (uint?)null; }
    }
    private bool ShouldSerializegrade() { return gradeSpecified; }
    private void Resetgrade() { gradeSpecified = false; }

    /// <summary>
    /// The list is readonly and created up front, so the property never returns null and callers
    /// add to it rather than replace it. protobuf-net appends decoded elements into this same list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _infoId = new global::System.Collections.Generic.List<uint>();
    /// <summary>
    /// The field is not marked as packed, so each element is written as its own field-3 tag plus
    /// varint; three ids cost three tags. An empty list writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(3, Name="infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> infoId {
      get { return _infoId; }
    }

    /// <summary>
    /// Field 4 is a list separate from infoId, and the code imposes no length or index relation
    /// between the two.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _pos = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMemberAttribute(4, Name="pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> pos {
      get { return _pos; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }


  /// <summary>
  /// roleId and camp are each optional. camp is a signed int in field 2, so a negative value takes
  /// ten bytes under TwosComplement.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name="CmdAttrRoleCampNtf")]
  public class CmdAttrRoleCampNtf : global::ProtoBuf.IExtensible {
    private ulong? _roleId;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong roleId {
      get { return _roleId ?? default(ulong); }
      set { _roleId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleIdSpecified {
      get { return _roleId != null; }
      set { if (value == (_roleId == null)) _roleId = value ? roleId : (ulong?)null; }
    }
    private bool ShouldSerializeroleId() { return roleIdSpecified; }
    private void ResetroleId() { roleIdSpecified = false; }

    private int? _camp;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name="camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int camp {
      get { return _camp ?? default(int); }
      set { _camp = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool campSpecified {
      get { return _camp != null; }
      set { if (value == (_camp == null)) _camp = value ? camp : (int?)null; }
    }
    private bool ShouldSerializecamp() { return campSpecified; }
    private void Resetcamp() { campSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }


  /// <summary>
  /// Has no fields, so an instance encodes to zero bytes unless unknown fields were captured in its
  /// extension object.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name="CmdAttrPromoteHonorReq")]
  public class CmdAttrPromoteHonorReq : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }


  /// <summary>
  /// The field order differs from the other messages here: honor is field 1 and roleId is field 2.
  /// Code that handles several roleId messages alike must not assume roleId is field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name="CmdAttrPromoteHonorNtf")]
  public class CmdAttrPromoteHonorNtf : global::ProtoBuf.IExtensible {
    /// <summary>
    /// honor is a signed int written with TwosComplement, so a negative value encodes in ten bytes
    /// and comes back unchanged.
    /// </summary>
    private int? _honor;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="honor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int honor {
      get { return _honor ?? default(int); }
      set { _honor = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool honorSpecified {
      get { return _honor != null; }
      set { if (value == (_honor == null)) _honor = value ? honor : (int?)null; }
    }
    private bool ShouldSerializehonor() { return honorSpecified; }
    private void Resethonor() { honorSpecified = false; }

    /// <summary>
    /// roleId sits in field 2 in this message, so its number must match the sender's layout for
    /// this message, not the layout of the other roleId messages.
    /// </summary>
    private ulong? _roleId;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name="roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong roleId {
      get { return _roleId ?? default(ulong); }
      set { _roleId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleIdSpecified {
      get { return _roleId != null; }
      set { if (value == (_roleId == null)) _roleId = value ? roleId : (ulong?)null; }
    }
    private bool ShouldSerializeroleId() { return roleIdSpecified; }
    private void ResetroleId() { roleIdSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }


  #endregion

}
