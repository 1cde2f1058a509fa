/*
 * Reports one guild's outcome as eight optional scalar fields plus a repeated joinMembers list,
 * and is collected in CmdLuoLanInstanceReturnDataReq.infos. Each scalar sits in a nullable backing
 * field: null means absent, and the public getter falls back to 0, false or null. The Specified
 * property reports and toggles presence, and protobuf-net calls the matching ShouldSerialize
 * method so only present values are written. joinMembers has no presence flag; an empty list
 * simply emits nothing.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Proto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LuoLanInstanceResultInfo")]
  public partial class LuoLanInstanceResultInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// serverId here is field 1, while in LuoLanInstanceGuild it is field 3. The field numbers, not
    /// the names, decide how bytes map to members, so they must not be changed once messages are
    /// exchanged.
    /// </summary>
    private uint? _serverId;
    private ulong? _guildUid;
    private ulong? _leaderId;
    private byte[] _guildName;
    private int? _group;
    private int? _insInfoId;
    private bool? _result;
    private readonly global::System.Collections.Generic.List<ulong> _joinMembers = new global::System.Collections.Generic.List<ulong>();
    private int? _battleField;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"serverId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint serverId
    {
      get { return _serverId ?? default(uint); }
      set { _serverId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool serverIdSpecified
    {
      get { return _serverId != null; }
      // Setting true on an unset field stores the getter's 0 and marks it present, and setting
      // false clears it. A call matching the current state is ignored.
      set { if (value == (_serverId == null)) _serverId = value ? this.serverId : (uint?)null; }
    }
    private bool ShouldSerializeserverId() { return serverIdSpecified; }
    private void ResetserverId() { serverIdSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"guildUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong guildUid
    {
      get { return _guildUid ?? default(ulong); }
      set { _guildUid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool guildUidSpecified
    {
      get { return _guildUid != null; }
      set { if (value == (_guildUid == null)) _guildUid = value ? this.guildUid : (ulong?)null; }
    }
    /// <summary>
    /// Named so protobuf-net picks it up by convention. Returning false keeps guildUid off the wire
    /// entirely rather than writing 0.
    /// </summary>
    private bool ShouldSerializeguildUid() { return guildUidSpecified; }
    private void ResetguildUid() { guildUidSpecified = false; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"leaderId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong leaderId
    {
      get { return _leaderId ?? default(ulong); }
      set { _leaderId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool leaderIdSpecified
    {
      get { return _leaderId != null; }
      set { if (value == (_leaderId == null)) _leaderId = value ? this.leaderId : (ulong?)null; }
    }
    private bool ShouldSerializeleaderId() { return leaderIdSpecified; }
    private void ResetleaderId() { leaderIdSpecified = false; }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"guildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] guildName
    {
      // Hands back the stored array without copying, so changes to it alter this message. An
      // absent name reads as null.
      get { return _guildName ?? null; }
      set { _guildName = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool guildNameSpecified
    {
      get { return _guildName != null; }
      // Only assigning an array, even an empty one, makes the name present, since the true branch
      // copies back the getter's current value.
      set { if (value == (_guildName == null)) _guildName = value ? this.guildName : null; }
    }
    private bool ShouldSerializeguildName() { return guildNameSpecified; }
    private void ResetguildName() { guildNameSpecified = false; }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"group", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int group
    {
      // Signed and written as a plain varint, so a negative group costs ten bytes.
      get { return _group ?? default(int); }
      set { _group = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool groupSpecified
    {
      get { return _group != null; }
      set { if (value == (_group == null)) _group = value ? this.group : (int?)null; }
    }
    private bool ShouldSerializegroup() { return groupSpecified; }
    private void Resetgroup() { groupSpecified = false; }

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"insInfoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int insInfoId
    {
      get { return _insInfoId ?? default(int); }
      set { _insInfoId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool insInfoIdSpecified
    {
      get { return _insInfoId != null; }
      set { if (value == (_insInfoId == null)) _insInfoId = value ? this.insInfoId : (int?)null; }
    }
    private bool ShouldSerializeinsInfoId() { return insInfoIdSpecified; }
    private void ResetinsInfoId() { insInfoIdSpecified = false; }

    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool result
    {
      // Absent reads as false, the same as an explicit false. Check resultSpecified when the
      // difference matters.
      get { return _result ?? default(bool); }
      set { _result = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool resultSpecified
    {
      get { return _result != null; }
      // Setting true on an unset result stores false and marks it present, so it will then be
      // written.
      set { if (value == (_result == null)) _result = value ? this.result : (bool?)null; }
    }
    private bool ShouldSerializeresult() { return resultSpecified; }
    private void Resetresult() { resultSpecified = false; }

    /// <summary>
    /// Unpacked repeated field: each member id is written with its own field 8 tag followed by an
    /// unsigned varint. Three ids therefore produce three tag-value pairs.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, Name=@"joinMembers", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<ulong> joinMembers
    {
      // Get-only and never null. Decoding appends ids here, and duplicates are kept as separate
      // entries.
      get { return _joinMembers; }
    }

    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"battleField", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int battleField
    {
      // Field 9 reads as 0 when absent; battleFieldSpecified tells that apart from an explicit 0.
      get { return _battleField ?? default(int); }
      set { _battleField = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool battleFieldSpecified
    {
      get { return _battleField != null; }
      set { if (value == (_battleField == null)) _battleField = value ? this.battleField : (int?)null; }
    }
    private bool ShouldSerializebattleField() { return battleFieldSpecified; }
    private void ResetbattleField() { battleFieldSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
