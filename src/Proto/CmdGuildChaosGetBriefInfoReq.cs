/*
 * Defines a protobuf-net request carrying one optional unsigned 64-bit guildId in field 1, encoded
 * as a varint. Whether the backing field is null decides whether the field is emitted.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Proto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdGuildChaosGetBriefInfoReq")]
  public class CmdGuildChaosGetBriefInfoReq : global::ProtoBuf.IExtensible
  {
    private ulong? _guildId;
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
    /// <summary>
    /// protobuf-net calls this by naming convention. A fresh instance reports false here, so
    /// nothing is written for guildId and the message serializes as empty.
    /// </summary>
    private bool ShouldSerializeguildId() { return guildIdSpecified; }
    private void ResetguildId() { guildIdSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
