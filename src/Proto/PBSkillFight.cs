/*
 * Defines protobuf-net data contracts that map skill-related messages to and from the protocol
 * buffer wire format. Each optional scalar field sits in a nullable backing field, so "never set"
 * and "set to zero" stay distinct. The matching Specified, ShouldSerialize and Reset members
 * expose that presence to the serializer, which writes a field only when it is present.
 * Message-typed members are plain references that count as absent when null. Repeated members are
 * read-only lists that the serializer fills by appending. DtoSkillTargetEffect holds a list of
 * DtoSkillEffect, DtoSkillEffect references DtoSkillShieldDmgEffect and sixteen other effect
 * types, and each class keeps its own extension object for fields it does not declare.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;
namespace Proto {
  /// <summary>
  /// Carries two optional unsigned integers, shieldDmg under tag 1 and showTime under tag 2. An
  /// instance where neither has been assigned serializes to an empty message body.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DtoSkillShieldDmgEffect")]
  public class DtoSkillShieldDmgEffect : global::ProtoBuf.IExtensible
  {
    public DtoSkillShieldDmgEffect() {}
    
    /// <summary>
    /// Null means the field is absent from the message. This is the only state that the Specified
    /// property and ShouldSerializeshieldDmg read.
    /// </summary>
    private uint? _shieldDmg;
    /// <summary>
    /// TwosComplement on a uint gives a plain varint, so small values stay short. For example, 300
    /// becomes the two bytes 0xAC 0x02 after the one-byte key 0x08.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"shieldDmg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint shieldDmg
    {
      // Returns 0 when the field is absent, so a reader cannot tell "absent" from "explicitly 0"
      // without checking shieldDmgSpecified.
      get { return _shieldDmg ?? default(uint); }
      // Any assignment marks the field present, including assigning 0. That means an explicit 0 is
      // written to the wire, while an untouched field is not.
      set { _shieldDmg = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool shieldDmgSpecified
    {
      get { return _shieldDmg != null; }
      // Acts only when the requested presence differs from the current one. Setting true on an
      // absent field stores the getter's value (0), making it present as 0. Setting false on a
      // present field drops the value back to null. Setting true when already present, or false
      // when already absent, changes nothing.
      set { if (value == (_shieldDmg== null)) _shieldDmg = value ? this.shieldDmg : (uint?)null; }
    }
    /// <summary>
    /// protobuf-net finds this method by its name pattern and calls it to decide whether to emit
    /// tag 1. Being private does not stop it from being used.
    /// </summary>
    private bool ShouldSerializeshieldDmg() { return shieldDmgSpecified; }
    /// <summary>
    /// Returns the field to the absent state; the serializer uses the matching Reset name pattern
    /// for that.
    /// </summary>
    private void ResetshieldDmg() { shieldDmgSpecified = false; }
    /// <summary>
    /// Same presence scheme as shieldDmg, under tag 2.
    /// </summary>
    private uint? _showTime;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"showTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint showTime
    {
      get { return _showTime ?? default(uint); }
      set { _showTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool showTimeSpecified
    {
      get { return _showTime != null; }
      set { if (value == (_showTime== null)) _showTime = value ? this.showTime : (uint?)null; }
    }
    private bool ShouldSerializeshowTime() { return showTimeSpecified; }
    private void ResetshowTime() { showTimeSpecified = false; }
    /// <summary>
    /// Stays null until the serializer or a caller asks for it. It holds fields read from the wire
    /// that this class does not declare, so writing the object back out can include them again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// With createIfMissing false this returns the stored extension (possibly null). With true it
    /// allocates one and stores it through the ref, so later calls see the same instance.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Groups seventeen optional sub-messages under tags 1 to 17. Each non-null member is written as
  /// its own nested message. Nothing in this class limits how many are set at once, so readers
  /// should check every member rather than assume only one is filled.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DtoSkillEffect")]
  public class DtoSkillEffect : global::ProtoBuf.IExtensible
  {
    public DtoSkillEffect() {}
    
    /// <summary>
    /// A null reference is the absent state for message-typed members; there is no separate
    /// Specified flag for them.
    /// </summary>
    private Proto.DtoSkillPhyDmgEffect _phyDmgEffect = null;
    /// <summary>
    /// DataFormat.Default on a message type writes it as a length-prefixed nested message. On
    /// reading, the nested fields are decoded into a DtoSkillPhyDmgEffect instance.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"phyDmgEffect", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Proto.DtoSkillPhyDmgEffect phyDmgEffect
    {
      get { return _phyDmgEffect; }
      // Stores the reference as given, so later changes to that object appear when this container
      // is serialized. Assigning null removes tag 1 from the output.
      set { _phyDmgEffect = value; }
    }
    private Proto.DtoSkillMagDmgEffect _magDmgEffect = null;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"magDmgEffect", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Proto.DtoSkillMagDmgEffect magDmgEffect
    {
      get { return _magDmgEffect; }
      set { _magDmgEffect = value; }
    }
    private Proto.DtoSkillAddBuffEffect _addBuffEffect = null;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"addBuffEffect", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Proto.DtoSkillAddBuffEffect addBuffEffect
    {
      get { return _addBuffEffect; }
      set { _addBuffEffect = value; }
    }
    private Proto.DtoSkillDelBuffEffect _delBuffEffect = null;
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"delBuffEffect", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Proto.DtoSkillDelBuffEffect delBuffEffect
    {
      get { return _delBuffEffect; }
      set { _delBuffEffect = value; }
    }
    private Proto.DtoSkillHitBackEffect _hitBackEffect = null;
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"hitBackEffect", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Proto.DtoSkillHitBackEffect hitBackEffect
    {
      get { return _hitBackEffect; }
      set { _hitBackEffect = value; }
    }
    private Proto.DtoSkillHitDownEffect _hitDownEffect = null;
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"hitDownEffect", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Proto.DtoSkillHitDownEffect hitDownEffect
    {
      get { return _hitDownEffect; }
      set { _hitDownEffect = value; }
    }
    private Proto.DtoSkillSummonEffect _summonEffect = null;
    /// <summary>
    /// Tag 7. Like every other effect member here, it is independent of the rest and is written
    /// only when non-null.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"summonEffect", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Proto.DtoSkillSummonEffect summonEffect
    {
      get { return _summonEffect; }
      set { _summonEffect = value; }
    }
    private Proto.DtoSkillChargeEffect _chargeEffect = null;
    [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name=@"chargeEffect", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Proto.DtoSkillChargeEffect chargeEffect
    {
      get { return _chargeEffect; }
      set { _chargeEffect = value; }
    }
    private Proto.DtoSkillDraftEffect _draftEffect = null;
    [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name=@"draftEffect", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Proto.DtoSkillDraftEffect draftEffect
    {
      get { return _draftEffect; }
      set { _draftEffect = value; }
    }
    private Proto.DtoSkillDownDraftEffect _downDraftEffect = null;
    [global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = false, Name=@"downDraftEffect", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Proto.DtoSkillDownDraftEffect downDraftEffect
    {
      get { return _downDraftEffect; }
      set { _downDraftEffect = value; }
    }
    private Proto.DtoSkillHitFlyEffect _hitFlyEffect = null;
    /// <summary>
    /// Tag 11. The tag numbers, not the order of declarations, identify each member on the wire, so
    /// changing one breaks compatibility with peers that use the old number.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(11, IsRequired = false, Name=@"hitFlyEffect", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Proto.DtoSkillHitFlyEffect hitFlyEffect
    {
      get { return _hitFlyEffect; }
      set { _hitFlyEffect = value; }
    }
    private Proto.DtoSkillForwardFlyEffect _forwardFlyEffect = null;
    [global::ProtoBuf.ProtoMemberAttribute(12, IsRequired = false, Name=@"forwardFlyEffect", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Proto.DtoSkillForwardFlyEffect forwardFlyEffect
    {
      get { return _forwardFlyEffect; }
      set { _forwardFlyEffect = value; }
    }
    private Proto.DtoSkillHitBackOutMapEffect _hitBackOutMapEffect = null;
    [global::ProtoBuf.ProtoMemberAttribute(13, IsRequired = false, Name=@"hitBackOutMapEffect", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Proto.DtoSkillHitBackOutMapEffect hitBackOutMapEffect
    {
      get { return _hitBackOutMapEffect; }
      set { _hitBackOutMapEffect = value; }
    }
    private Proto.DtoSkillMonsterTeleportEffect _monsterTeleportEffect = null;
    [global::ProtoBuf.ProtoMemberAttribute(14, IsRequired = false, Name=@"monsterTeleportEffect", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Proto.DtoSkillMonsterTeleportEffect monsterTeleportEffect
    {
      get { return _monsterTeleportEffect; }
      set { _monsterTeleportEffect = value; }
    }
    private Proto.DtoSkillTeleportEffect _teleportEffect = null;
    [global::ProtoBuf.ProtoMemberAttribute(15, IsRequired = false, Name=@"teleportEffect", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Proto.DtoSkillTeleportEffect teleportEffect
    {
      get { return _teleportEffect; }
      set { _teleportEffect = value; }
    }
    private Proto.DtoSkillHitBackNoBreakEffect _hitBackNoBreakEffect = null;
    [global::ProtoBuf.ProtoMemberAttribute(16, IsRequired = false, Name=@"hitBackNoBreakEffect", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Proto.DtoSkillHitBackNoBreakEffect hitBackNoBreakEffect
    {
      get { return _hitBackNoBreakEffect; }
      set { _hitBackNoBreakEffect = value; }
    }
    /// <summary>
    /// Tag 17 links this container to DtoSkillShieldDmgEffect declared above. An attached but empty
    /// DtoSkillShieldDmgEffect is still written, as a zero-length nested message.
    /// </summary>
    private Proto.DtoSkillShieldDmgEffect _shieldDmgEffect = null;
    [global::ProtoBuf.ProtoMemberAttribute(17, IsRequired = false, Name=@"shieldDmgEffect", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Proto.DtoSkillShieldDmgEffect shieldDmgEffect
    {
      get { return _shieldDmgEffect; }
      set { _shieldDmgEffect = value; }
    }
    /// <summary>
    /// Extension storage for this class alone; unknown tags inside nested effects go to those
    /// nested objects' own storage.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Pairs an optional target reference with a repeated list of DtoSkillEffect entries, so one
  /// target can carry any number of effect groups.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DtoSkillTargetEffect")]
  public class DtoSkillTargetEffect : global::ProtoBuf.IExtensible
  {
    public DtoSkillTargetEffect() {}
    
    /// <summary>
    /// Null target means tag 1 is omitted; the effect list is written regardless of whether target
    /// is set.
    /// </summary>
    private Proto.DtoSkillTarget _target = null;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"target", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Proto.DtoSkillTarget target
    {
      get { return _target; }
      set { _target = value; }
    }
    /// <summary>
    /// Readonly and never null, so callers add to or clear the list but cannot replace it.
    /// Deserializing into an existing instance appends to whatever is already in it, so a reused
    /// instance must be cleared first or entries pile up.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Proto.DtoSkillEffect> _effect = new global::System.Collections.Generic.List<Proto.DtoSkillEffect>();
    /// <summary>
    /// A repeated field, so it has no IsRequired flag. Each element is written as its own tag-2
    /// entry, and an empty list writes nothing, which a reader sees as an empty list.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, Name=@"effect", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Proto.DtoSkillEffect> effect
    {
      get { return _effect; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds one optional skillId under tag 1. A request with skillId never assigned is sent with no
  /// fields at all.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdSkillPrepareReq")]
  public class CmdSkillPrepareReq : global::ProtoBuf.IExtensible
  {
    public CmdSkillPrepareReq() {}
    
    private uint? _skillId;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"skillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint skillId
    {
      get { return _skillId ?? default(uint); }
      set { _skillId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool skillIdSpecified
    {
      get { return _skillId != null; }
      // For example, setting skillIdSpecified to true on a fresh instance makes skillId present
      // with value 0, which then is written to the wire.
      set { if (value == (_skillId== null)) _skillId = value ? this.skillId : (uint?)null; }
    }
    private bool ShouldSerializeskillId() { return skillIdSpecified; }
    private void ResetskillId() { skillIdSpecified = false; }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds three optional identifiers: roleId (tag 1, 64-bit), skillId (tag 2) and monsterId (tag
  /// 3). Each has its own presence flag.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdSkillPrepareNtf")]
  public class CmdSkillPrepareNtf : global::ProtoBuf.IExtensible
  {
    public CmdSkillPrepareNtf() {}
    
    /// <summary>
    /// ulong keeps the full 64-bit range; as a varint, the largest values take up to ten bytes on
    /// the wire.
    /// </summary>
    private ulong? _roleId;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong roleId
    {
      get { return _roleId ?? default(ulong); }
      set { _roleId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleIdSpecified
    {
      get { return _roleId != null; }
      // Same presence toggle as the uint fields, using a ulong? null to mark absence.
      set { if (value == (_roleId== null)) _roleId = value ? this.roleId : (ulong?)null; }
    }
    private bool ShouldSerializeroleId() { return roleIdSpecified; }
    private void ResetroleId() { roleIdSpecified = false; }
    private uint? _skillId;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"skillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint skillId
    {
      get { return _skillId ?? default(uint); }
      set { _skillId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool skillIdSpecified
    {
      get { return _skillId != null; }
      set { if (value == (_skillId== null)) _skillId = value ? this.skillId : (uint?)null; }
    }
    private bool ShouldSerializeskillId() { return skillIdSpecified; }
    private void ResetskillId() { skillIdSpecified = false; }
    private uint? _monsterId;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"monsterId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint monsterId
    {
      get { return _monsterId ?? default(uint); }
      set { _monsterId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool monsterIdSpecified
    {
      get { return _monsterId != null; }
      // Toggling monsterIdSpecified affects only monsterId; the other two fields keep their own
      // presence.
      set { if (value == (_monsterId== null)) _monsterId = value ? this.monsterId : (uint?)null; }
    }
    private bool ShouldSerializemonsterId() { return monsterIdSpecified; }
    private void ResetmonsterId() { monsterIdSpecified = false; }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Combines an optional skillId (tag 1), a repeated target list (tag 2) and nine optional
  /// single-precision floats under tags 5 to 13. Each float is independently present or absent.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdSkillFightReq")]
  public class CmdSkillFightReq : global::ProtoBuf.IExtensible
  {
    public CmdSkillFightReq() {}
    
    private uint? _skillId;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"skillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint skillId
    {
      get { return _skillId ?? default(uint); }
      set { _skillId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool skillIdSpecified
    {
      get { return _skillId != null; }
      set { if (value == (_skillId== null)) _skillId = value ? this.skillId : (uint?)null; }
    }
    private bool ShouldSerializeskillId() { return skillIdSpecified; }
    private void ResetskillId() { skillIdSpecified = false; }
    
    /// <summary>
    /// Same list rules as DtoSkillTargetEffect.effect: never null, appended to on deserialization,
    /// and nothing written when empty.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Proto.DtoSkillTarget> _target = new global::System.Collections.Generic.List<Proto.DtoSkillTarget>();
    [global::ProtoBuf.ProtoMemberAttribute(2, Name=@"target", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Proto.DtoSkillTarget> target
    {
      get { return _target; }
    }
  
    /// <summary>
    /// Absent returns 0f from the getter, which is also an ordinary coordinate value, so use
    /// fPosXSpecified to tell the two apart.
    /// </summary>
    private float? _fPosX;
    /// <summary>
    /// FixedSize writes each float as four raw bytes after its key, whatever the value, so a
    /// present float costs five bytes here.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"fPosX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float fPosX
    {
      get { return _fPosX ?? default(float); }
      set { _fPosX = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool fPosXSpecified
    {
      get { return _fPosX != null; }
      // Setting fPosXSpecified to true on an absent field stores 0f as a present value.
      set { if (value == (_fPosX== null)) _fPosX = value ? this.fPosX : (float?)null; }
    }
    private bool ShouldSerializefPosX() { return fPosXSpecified; }
    private void ResetfPosX() { fPosXSpecified = false; }
    /// <summary>
    /// X and Y carry separate presence flags, so one axis can be sent without the other. Nothing in
    /// this class requires them to be set together.
    /// </summary>
    private float? _fPosY;
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"fPosY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float fPosY
    {
      get { return _fPosY ?? default(float); }
      set { _fPosY = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool fPosYSpecified
    {
      get { return _fPosY != null; }
      set { if (value == (_fPosY== null)) _fPosY = value ? this.fPosY : (float?)null; }
    }
    private bool ShouldSerializefPosY() { return fPosYSpecified; }
    private void ResetfPosY() { fPosYSpecified = false; }
    /// <summary>
    /// curPosX and curPosY (tags 7 and 8) follow the same float presence scheme as fPosX and fPosY.
    /// </summary>
    private float? _curPosX;
    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"curPosX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float curPosX
    {
      get { return _curPosX ?? default(float); }
      set { _curPosX = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool curPosXSpecified
    {
      get { return _curPosX != null; }
      set { if (value == (_curPosX== null)) _curPosX = value ? this.curPosX : (float?)null; }
    }
    private bool ShouldSerializecurPosX() { return curPosXSpecified; }
    private void ResetcurPosX() { curPosXSpecified = false; }
    private float? _curPosY;
    [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name=@"curPosY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float curPosY
    {
      get { return _curPosY ?? default(float); }
      set { _curPosY = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool curPosYSpecified
    {
      get { return _curPosY != null; }
      set { if (value == (_curPosY== null)) _curPosY = value ? this.curPosY : (float?)null; }
    }
    private bool ShouldSerializecurPosY() { return curPosYSpecified; }
    private void ResetcurPosY() { curPosYSpecified = false; }
    /// <summary>
    /// summonPosX, summonPosY and summonAngle (tags 9 to 11) are optional floats, each handled on
    /// its own.
    /// </summary>
    private float? _summonPosX;
    [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name=@"summonPosX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float summonPosX
    {
      get { return _summonPosX ?? default(float); }
      set { _summonPosX = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool summonPosXSpecified
    {
      get { return _summonPosX != null; }
      set { if (value == (_summonPosX== null)) _summonPosX = value ? this.summonPosX : (float?)null; }
    }
    private bool ShouldSerializesummonPosX() { return summonPosXSpecified; }
    private void ResetsummonPosX() { summonPosXSpecified = false; }
    private float? _summonPosY;
    [global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = false, Name=@"summonPosY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float summonPosY
    {
      get { return _summonPosY ?? default(float); }
      set { _summonPosY = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool summonPosYSpecified
    {
      get { return _summonPosY != null; }
      set { if (value == (_summonPosY== null)) _summonPosY = value ? this.summonPosY : (float?)null; }
    }
    private bool ShouldSerializesummonPosY() { return summonPosYSpecified; }
    private void ResetsummonPosY() { summonPosYSpecified = false; }
    /// <summary>
    /// summonAngle is stored and sent as given, with no range limit or unit conversion in this
    /// class.
    /// </summary>
    private float? _summonAngle;
    [global::ProtoBuf.ProtoMemberAttribute(11, IsRequired = false, Name=@"summonAngle", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float summonAngle
    {
      get { return _summonAngle ?? default(float); }
      set { _summonAngle = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool summonAngleSpecified
    {
      get { return _summonAngle != null; }
      set { if (value == (_summonAngle== null)) _summonAngle = value ? this.summonAngle : (float?)null; }
    }
    private bool ShouldSerializesummonAngle() { return summonAngleSpecified; }
    private void ResetsummonAngle() { summonAngleSpecified = false; }
    /// <summary>
    /// dirX and dirY (tags 12 and 13) are stored as given. The class does not normalize them or
    /// check that they form a unit vector.
    /// </summary>
    private float? _dirX;
    [global::ProtoBuf.ProtoMemberAttribute(12, IsRequired = false, Name=@"dirX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float dirX
    {
      get { return _dirX ?? default(float); }
      set { _dirX = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool dirXSpecified
    {
      get { return _dirX != null; }
      set { if (value == (_dirX== null)) _dirX = value ? this.dirX : (float?)null; }
    }
    private bool ShouldSerializedirX() { return dirXSpecified; }
    private void ResetdirX() { dirXSpecified = false; }
    private float? _dirY;
    [global::ProtoBuf.ProtoMemberAttribute(13, IsRequired = false, Name=@"dirY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float dirY
    {
      get { return _dirY ?? default(float); }
      set { _dirY = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool dirYSpecified
    {
      get { return _dirY != null; }
      set { if (value == (_dirY== null)) _dirY = value ? this.dirY : (float?)null; }
    }
    private bool ShouldSerializedirY() { return dirYSpecified; }
    private void ResetdirY() { dirYSpecified = false; }
    /// <summary>
    /// Keeps fields from received payloads that this class does not declare, so they can be written
    /// back when the object is serialized again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
