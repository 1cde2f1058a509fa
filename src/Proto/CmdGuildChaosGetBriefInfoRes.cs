/*
 * Defines a protobuf-net response with four optional fields, numbered 1 to 4: guildId, guildName,
 * svrId and leaderId. Each numeric field keeps a nullable backing field, so its Specified flag and
 * ShouldSerialize method can tell an absent value from a zero, and its getter falls back to 0 when
 * absent. guildName is held as raw bytes, with null meaning absent, and no text decoding happens
 * here.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Proto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdGuildChaosGetBriefInfoRes")]
  public class CmdGuildChaosGetBriefInfoRes : global::ProtoBuf.IExtensible
  {
    private ulong? _guildId;
    /// <summary>
    /// Null marks the name as absent. An empty array counts as present and is written as a
    /// zero-length field 2.
    /// </summary>
    private byte[] _guildName;
    private uint? _svrId;
    private ulong? _leaderId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guildId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong guildId
    {
      get { return _guildId ?? default(ulong); }
      set { _guildId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool guildIdSpecified
    {
      get { return _guildId != null; }
      set { if (value == (_guildId == null)) _guildId = value ? this.guildId : (ulong?)null; }
    }
    private bool ShouldSerializeguildId() { return guildIdSpecified; }
    private void ResetguildId() { guildIdSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"guildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] guildName
    {
      get { return _guildName; }
      set { _guildName = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool guildNameSpecified
    {
      get { return _guildName != null; }
      // Unlike the numeric flags, setting this true while the array is null keeps it null, because
      // this.guildName returns that same null. Assign an array instead to mark the name present.
      set { if (value == (_guildName == null)) _guildName = value ? this.guildName : (byte[])null; }
    }
    private bool ShouldSerializeguildName() { return guildNameSpecified; }
    private void ResetguildName() { guildNameSpecified = false; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"svrId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint svrId
    {
      get { return _svrId ?? default(uint); }
      set { _svrId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool svrIdSpecified
    {
      get { return _svrId != null; }
      set { if (value == (_svrId == null)) _svrId = value ? this.svrId : (uint?)null; }
    }
    private bool ShouldSerializesvrId() { return svrIdSpecified; }
    private void ResetsvrId() { svrIdSpecified = false; }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"leaderId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Holds fields read during deserialization whose tag numbers are not declared here, so they
    /// can be written back out. The library helper allocates this store only when createIfMissing
    /// is true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
