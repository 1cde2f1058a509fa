/*
 * Defines a protobuf-net response pairing an optional guildUid (field 1) with an optional rankNum
 * (field 2), both unsigned varints. Each value sits in a nullable field: reading an unset one
 * yields 0, and only set ones are serialized.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Proto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdGuildRankNumRes")]
  public class CmdGuildRankNumRes : global::ProtoBuf.IExtensible
  {
    private ulong? _guildUid;
    private uint? _rankNum;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guildUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
    private bool ShouldSerializeguildUid() { return guildUidSpecified; }
    private void ResetguildUid() { guildUidSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rankNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint rankNum
    {
      get { return _rankNum ?? default(uint); }
      set { _rankNum = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool rankNumSpecified
    {
      get { return _rankNum != null; }
      // Example: on a new instance, rankNumSpecified = true stores this.rankNum, which is 0, so
      // field 2 is then sent as 0. Setting rankNumSpecified = false afterwards sets it back to
      // null and drops it.
      set { if (value == (_rankNum == null)) _rankNum = value ? this.rankNum : (uint?)null; }
    }
    private bool ShouldSerializerankNum() { return rankNumSpecified; }
    /// <summary>
    /// Clears the value through the Specified setter, returning the field to the never-set state.
    /// </summary>
    private void ResetrankNum() { rankNumSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
