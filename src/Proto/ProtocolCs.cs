/*
 * Defines protobuf-net message contracts for team operations. The server and client exchange them
 * as requests, responses, notifications and one report. Each optional scalar field is kept in a
 * nullable backing field, with null meaning absent. Its public property reads back a default when
 * the field is unset. Its Specified property and its ShouldSerialize and Reset methods let
 * protobuf-net skip unset fields when writing. Repeated fields are read-only lists created with
 * the object. Every class carries an extension object so that unknown fields read from the wire
 * are kept for re-serialization.
 */
namespace Proto
{

  /// <summary>
  /// Single optional field 1. protobuf-net matches fields on the wire by number, so renaming a
  /// property is harmless but changing 1 breaks compatibility with the peer.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdTeamResSomebodyAskJoinTeamNtf")]
  public class CmdTeamResSomebodyAskJoinTeamNtf : global::ProtoBuf.IExtensible
  {
    public CmdTeamResSomebodyAskJoinTeamNtf() {}
    
    /// <summary>
    /// Null means field 1 was never set or was not on the wire, which lets a sent 0 be told apart
    /// from an absent value.
    /// </summary>
    private uint? _teamId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"teamId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint teamId
    {
      // Unset reads as 0, so callers that must distinguish "team 0" from "no team" have to check
      // teamIdSpecified instead of the value.
      get { return _teamId ?? default(uint); }
      set { _teamId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool teamIdSpecified
    {
      get { return _teamId != null; }
      // The body runs only when the requested state differs from the current one. On a fresh
      // object, setting true stores the getter's 0 so that 0 is then written explicitly; setting
      // false on a set field nulls it; setting true again when already set changes nothing.
      set { if (value == (_teamId == null)) _teamId = value ? this.teamId : (uint?)null; }
    }
    /// <summary>
    /// protobuf-net finds this method by its name pattern; while the field is null it returns false
    /// and field 1 is left out of the output entirely.
    /// </summary>
    private bool ShouldSerializeteamId() { return teamIdSpecified; }
    /// <summary>
    /// Clearing via the Specified setter drops the value back to null rather than to 0, so the
    /// field is omitted on the next write.
    /// </summary>
    private void ResetteamId() { teamIdSpecified = false; }
    
    /// <summary>
    /// Lazily created by Extensible.GetExtensionObject only when createIfMissing is true; it stores
    /// fields this contract does not declare so they survive a read-then-write round trip.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdTeamTransLeaderReq")]
  public class CmdTeamTransLeaderReq : global::ProtoBuf.IExtensible
  {
    public CmdTeamTransLeaderReq() {}
    
    /// <summary>
    /// A 64-bit value written as a varint, so large identifiers take up to ten bytes on the wire
    /// while small ones take one.
    /// </summary>
    private ulong? _toRoleId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"toRoleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong toRoleId
    {
      get { return _toRoleId ?? default(ulong); }
      set { _toRoleId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool toRoleIdSpecified
    {
      get { return _toRoleId != null; }
      set { if (value == (_toRoleId == null)) _toRoleId = value ? this.toRoleId : (ulong?)null; }
    }
    private bool ShouldSerializetoRoleId() { return toRoleIdSpecified; }
    private void ResettoRoleId() { toRoleIdSpecified = false; }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdTeamAnnounceInveiteCDEndNtf")]
  public class CmdTeamAnnounceInveiteCDEndNtf : global::ProtoBuf.IExtensible
  {
    public CmdTeamAnnounceInveiteCDEndNtf() {}
    
    /// <summary>
    /// Fields 1 and 2 are independent nullables: a message may carry either, both or neither, and
    /// each is checked through its own Specified flag.
    /// </summary>
    private uint? _endTime;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint endTime
    {
      get { return _endTime ?? default(uint); }
      set { _endTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool endTimeSpecified
    {
      get { return _endTime != null; }
      set { if (value == (_endTime == null)) _endTime = value ? this.endTime : (uint?)null; }
    }
    private bool ShouldSerializeendTime() { return endTimeSpecified; }
    private void ResetendTime() { endTimeSpecified = false; }
    
    /// <summary>
    /// Same pattern as endTime under number 2; an unset endGuildTime reads as 0 even when endTime
    /// is present.
    /// </summary>
    private uint? _endGuildTime;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"endGuildTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint endGuildTime
    {
      get { return _endGuildTime ?? default(uint); }
      set { _endGuildTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool endGuildTimeSpecified
    {
      get { return _endGuildTime != null; }
      set { if (value == (_endGuildTime == null)) _endGuildTime = value ? this.endGuildTime : (uint?)null; }
    }
    private bool ShouldSerializeendGuildTime() { return endGuildTimeSpecified; }
    private void ResetendGuildTime() { endGuildTimeSpecified = false; }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdTeamBatchAskJoinReq")]
  public class CmdTeamBatchAskJoinReq : global::ProtoBuf.IExtensible
  {
    public CmdTeamBatchAskJoinReq() {}
    
    /// <summary>
    /// Read-only and created with the object, so the list is never null and callers add to it
    /// rather than replace it. Deserialization appends into this same list. Without IsPacked, each
    /// element is written as its own tagged entry, and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _teamId = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(1, Name=@"teamId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> teamId
    {
      get { return _teamId; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdTeamSetApplyFlagReq")]
  public class CmdTeamSetApplyFlagReq : global::ProtoBuf.IExtensible
  {
    public CmdTeamSetApplyFlagReq() {}
    
    /// <summary>
    /// The nullable bool has three states. Assigning false marks the field present and writes it as
    /// 0, while leaving it unset omits field 1, though both read back as false.
    /// </summary>
    private bool? _setFlag;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"setFlag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool setFlag
    {
      get { return _setFlag ?? default(bool); }
      set { _setFlag = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool setFlagSpecified
    {
      get { return _setFlag != null; }
      set { if (value == (_setFlag == null)) _setFlag = value ? this.setFlag : (bool?)null; }
    }
    private bool ShouldSerializesetFlag() { return setFlagSpecified; }
    private void ResetsetFlag() { setFlagSpecified = false; }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdTeamSetApplyFlagRes")]
  public class CmdTeamSetApplyFlagRes : global::ProtoBuf.IExtensible
  {
    public CmdTeamSetApplyFlagRes() {}
    
    /// <summary>
    /// Carries its flag under the same field number 1 as the request. A receiver can only tell an
    /// explicit false from a missing field through setFlagSpecified.
    /// </summary>
    private bool? _setFlag;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"setFlag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool setFlag
    {
      get { return _setFlag ?? default(bool); }
      set { _setFlag = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool setFlagSpecified
    {
      get { return _setFlag != null; }
      set { if (value == (_setFlag == null)) _setFlag = value ? this.setFlag : (bool?)null; }
    }
    private bool ShouldSerializesetFlag() { return setFlagSpecified; }
    private void ResetsetFlag() { setFlagSpecified = false; }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdTeamReqEventReq")]
  public class CmdTeamReqEventReq : global::ProtoBuf.IExtensible
  {
    public CmdTeamReqEventReq() {}
    
    private TeamEventEnum? _eventID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"eventID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public TeamEventEnum eventID
    {
      // When eventID is unset, the getter returns ETeamEvent_JoinMatchInstacne rather than
      // default(TeamEventEnum). An absent field and one set to that member read the same unless
      // eventIDSpecified is checked.
      get { return _eventID ?? TeamEventEnum.ETeamEvent_JoinMatchInstacne; }
      set { _eventID = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool eventIDSpecified
    {
      get { return _eventID != null; }
      // With value true on an unset field, this stores ETeamEvent_JoinMatchInstacne from the
      // getter, so that member is what gets written.
      set { if (value == (_eventID == null)) _eventID = value ? this.eventID : (TeamEventEnum?)null; }
    }
    private bool ShouldSerializeeventID() { return eventIDSpecified; }
    private void ReseteventID() { eventIDSpecified = false; }
    
    /// <summary>
    /// The @ prefix is required because params is a C# keyword; the wire name stays "params"
    /// through the ProtoMember Name.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _params = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(2, Name=@"params", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> @params
    {
      get { return _params; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdTeamReqEventRes")]
  public class CmdTeamReqEventRes : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Declares no fields, so an instance serializes to zero bytes unless extension data was
    /// captured from a received message.
    /// </summary>
    public CmdTeamReqEventRes() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdTeamReqEventAgreeNtf")]
  public class CmdTeamReqEventAgreeNtf : global::ProtoBuf.IExtensible
  {
    public CmdTeamReqEventAgreeNtf() {}
    
    private TeamEventEnum? _eventID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"eventID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public TeamEventEnum eventID
    {
      // Same fallback as the request: an unset eventID reads as ETeamEvent_JoinMatchInstacne.
      get { return _eventID ?? TeamEventEnum.ETeamEvent_JoinMatchInstacne; }
      set { _eventID = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool eventIDSpecified
    {
      get { return _eventID != null; }
      set { if (value == (_eventID == null)) _eventID = value ? this.eventID : (TeamEventEnum?)null; }
    }
    private bool ShouldSerializeeventID() { return eventIDSpecified; }
    private void ReseteventID() { eventIDSpecified = false; }
    
    /// <summary>
    /// Field 2 here, after eventID; unset reads as 0, so use leadIDSpecified to detect a missing
    /// value.
    /// </summary>
    private ulong? _leadID;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"leadID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong leadID
    {
      get { return _leadID ?? default(ulong); }
      set { _leadID = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool leadIDSpecified
    {
      get { return _leadID != null; }
      set { if (value == (_leadID == null)) _leadID = value ? this.leadID : (ulong?)null; }
    }
    private bool ShouldSerializeleadID() { return leadIDSpecified; }
    private void ResetleadID() { leadIDSpecified = false; }
    
    /// <summary>
    /// Field numbers are per message, so params is 3 here but 2 in CmdTeamReqEventReq; code copying
    /// between the two must map by property, not by number.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _params = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(3, Name=@"params", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> @params
    {
      get { return _params; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdTeamReqEventAgreeRpt")]
  public class CmdTeamReqEventAgreeRpt : global::ProtoBuf.IExtensible
  {
    public CmdTeamReqEventAgreeRpt() {}
    
    private TeamEventEnum? _eventID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"eventID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public TeamEventEnum eventID
    {
      get { return _eventID ?? TeamEventEnum.ETeamEvent_JoinMatchInstacne; }
      set { _eventID = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool eventIDSpecified
    {
      get { return _eventID != null; }
      set { if (value == (_eventID == null)) _eventID = value ? this.eventID : (TeamEventEnum?)null; }
    }
    private bool ShouldSerializeeventID() { return eventIDSpecified; }
    private void ReseteventID() { eventIDSpecified = false; }
    
    /// <summary>
    /// Three states as with other optional bools. An explicit false is written to the wire while an
    /// unset value is omitted, yet both read as false.
    /// </summary>
    private bool? _bAgree;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bAgree", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool bAgree
    {
      get { return _bAgree ?? default(bool); }
      set { _bAgree = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool bAgreeSpecified
    {
      get { return _bAgree != null; }
      // Setting true on an unset field stores false explicitly, so field 2 is then written as 0.
      set { if (value == (_bAgree == null)) _bAgree = value ? this.bAgree : (bool?)null; }
    }
    private bool ShouldSerializebAgree() { return bAgreeSpecified; }
    private void ResetbAgree() { bAgreeSpecified = false; }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdTeamMemberAgreeInfoNtf")]
  public class CmdTeamMemberAgreeInfoNtf : global::ProtoBuf.IExtensible
  {
    public CmdTeamMemberAgreeInfoNtf() {}
    
    private TeamEventEnum? _eventID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"eventID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public TeamEventEnum eventID
    {
      get { return _eventID ?? TeamEventEnum.ETeamEvent_JoinMatchInstacne; }
      set { _eventID = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool eventIDSpecified
    {
      get { return _eventID != null; }
      set { if (value == (_eventID == null)) _eventID = value ? this.eventID : (TeamEventEnum?)null; }
    }
    private bool ShouldSerializeeventID() { return eventIDSpecified; }
    private void ReseteventID() { eventIDSpecified = false; }
    
    /// <summary>
    /// Same field layout as in CmdTeamReqEventAgreeRpt for fields 1 and 2, so the eventID and
    /// bAgree values map across by matching numbers.
    /// </summary>
    private bool? _bAgree;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bAgree", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool bAgree
    {
      get { return _bAgree ?? default(bool); }
      set { _bAgree = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool bAgreeSpecified
    {
      get { return _bAgree != null; }
      set { if (value == (_bAgree == null)) _bAgree = value ? this.bAgree : (bool?)null; }
    }
    private bool ShouldSerializebAgree() { return bAgreeSpecified; }
    private void ResetbAgree() { bAgreeSpecified = false; }
    
    /// <summary>
    /// The setter keeps the caller's array reference rather than a copy, so changing that array's
    /// contents after assignment changes what is serialized.
    /// </summary>
    private byte[] _roleName;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"roleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] roleName
    {
      // The null-coalesce returns the field unchanged; null is both the default and the absent
      // marker for this reference type.
      get { return _roleName ?? null; }
      set { _roleName = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleNameSpecified
    {
      get { return _roleName != null; }
      // Setting true while the field is null assigns the getter's null, so the field stays unset;
      // only assigning an array makes roleName present. Setting false clears it.
      set { if (value == (_roleName == null)) _roleName = value ? this.roleName : null; }
    }
    /// <summary>
    /// An empty but non-null array still counts as specified and is written as a zero-length field
    /// 3.
    /// </summary>
    private bool ShouldSerializeroleName() { return roleNameSpecified; }
    private void ResetroleName() { roleNameSpecified = false; }
    
    private ulong? _roleID;
    /// <summary>
    /// Field 4 follows roleName; like the other ulong fields it is written as a plain varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"roleID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong roleID
    {
      get { return _roleID ?? default(ulong); }
      set { _roleID = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleIDSpecified
    {
      get { return _roleID != null; }
      set { if (value == (_roleID == null)) _roleID = value ? this.roleID : (ulong?)null; }
    }
    private bool ShouldSerializeroleID() { return roleIDSpecified; }
    private void ResetroleID() { roleIDSpecified = false; }
    
    /// <summary>
    /// Each message keeps its own extension store, so unknown fields are never shared between
    /// instances.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
