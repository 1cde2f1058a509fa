/*
 * Describes one guild as seven optional protobuf fields, numbered 1 to 7. Each value lives in a
 * nullable backing field whose null state means absent, and the public getter substitutes 0, or
 * null for guildName. The matching Specified property reports and toggles presence, and
 * protobuf-net calls each ShouldSerialize method so that only present fields are written.
 * Instances are collected in LuoLanInstanceIns.guildInfos.
 */
using System;
using ProtoBuf;

namespace Proto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LuoLanInstanceGuild")]
  public partial class LuoLanInstanceGuild : global::ProtoBuf.IExtensible
  {
    private ulong? _guildUid;
    private ulong? _leaderId;
    private uint? _serverId;
    private uint? _serverLevel;
    /// <summary>
    /// Raw bytes; this class applies no text encoding to the name.
    /// </summary>
    private byte[] _guildName;
    private int? _battleFiled;
    private int? _hpAdd;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guildUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong guildUid
    {
      // An absent guildUid reads as 0, so check guildUidSpecified before treating 0 as a real
      // identifier.
      get { return _guildUid ?? default(ulong); }
      set { _guildUid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool guildUidSpecified
    {
      get { return _guildUid != null; }
      // Setting true on an unset field stores 0 and marks it present, and setting false drops the
      // value. Setting the flag to its current state changes nothing.
      set { if (value == (_guildUid == null)) _guildUid = value ? this.guildUid : (ulong?)null; }
    }
    /// <summary>
    /// protobuf-net finds this private method by name and skips field 1 when it returns false.
    /// ResetguildUid returns the field to absent.
    /// </summary>
    private bool ShouldSerializeguildUid() { return guildUidSpecified; }
    private void ResetguildUid() { guildUidSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"leaderId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

    /// <summary>
    /// Encoded as an unsigned varint, so a serverId of 127 fits in one byte and 128 needs two.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"serverId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
      set { if (value == (_serverId == null)) _serverId = value ? this.serverId : (uint?)null; }
    }
    private bool ShouldSerializeserverId() { return serverIdSpecified; }
    private void ResetserverId() { serverIdSpecified = false; }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"serverLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint serverLevel
    {
      get { return _serverLevel ?? default(uint); }
      set { _serverLevel = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool serverLevelSpecified
    {
      get { return _serverLevel != null; }
      set { if (value == (_serverLevel == null)) _serverLevel = value ? this.serverLevel : (uint?)null; }
    }
    private bool ShouldSerializeserverLevel() { return serverLevelSpecified; }
    private void ResetserverLevel() { serverLevelSpecified = false; }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"guildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] guildName
    {
      // The ?? null is a plain pass-through: an absent name reads as null rather than as an empty
      // array.
      get { return _guildName ?? null; }
      set { _guildName = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool guildNameSpecified
    {
      get { return _guildName != null; }
      // The true branch copies back the getter's current value, so only assigning an actual array
      // marks the name present. An empty array counts as present and is written with zero length.
      set { if (value == (_guildName == null)) _guildName = value ? this.guildName : null; }
    }
    private bool ShouldSerializeguildName() { return guildNameSpecified; }
    private void ResetguildName() { guildNameSpecified = false; }

    /// <summary>
    /// For signed fields TwosComplement writes a plain varint. A negative battleFiled such as -1
    /// therefore occupies ten bytes, while small positive values take one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"battleFiled", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int battleFiled
    {
      get { return _battleFiled ?? default(int); }
      set { _battleFiled = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool battleFiledSpecified
    {
      get { return _battleFiled != null; }
      set { if (value == (_battleFiled == null)) _battleFiled = value ? this.battleFiled : (int?)null; }
    }
    private bool ShouldSerializebattleFiled() { return battleFiledSpecified; }
    private void ResetbattleFiled() { battleFiledSpecified = false; }

    /// <summary>
    /// Same encoding as battleFiled: an hpAdd of 5 takes one byte and -5 takes ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"hpAdd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hpAdd
    {
      get { return _hpAdd ?? default(int); }
      set { _hpAdd = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool hpAddSpecified
    {
      get { return _hpAdd != null; }
      set { if (value == (_hpAdd == null)) _hpAdd = value ? this.hpAdd : (int?)null; }
    }
    private bool ShouldSerializehpAdd() { return hpAddSpecified; }
    private void ResethpAdd() { hpAddSpecified = false; }

    /// <summary>
    /// Holds fields that protobuf-net reads but does not map to a member. GetExtensionObject
    /// creates it lazily, and only when createIfMissing is true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
