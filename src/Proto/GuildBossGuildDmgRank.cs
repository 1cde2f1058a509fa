/*
 * Defines a protobuf-net entry for one guild in a damage ranking: guildUid (field 1), guildName as
 * raw bytes (field 2) and damage (field 3). Numeric fields use nullable backing values that read
 * as 0 when unset and are skipped on serialization, and the name is skipped when its array is
 * null. No ordering or ranking logic lives in this class.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Proto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildBossGuildDmgRank")]
  public class GuildBossGuildDmgRank : global::ProtoBuf.IExtensible
  {
    private ulong? _guildUid;
    /// <summary>
    /// Held as given, without copying: the getter returns the same array, so changing its contents
    /// alters what this message later serializes.
    /// </summary>
    private byte[] _guildName;
    private ulong? _damage;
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
      // Setting this true when the name is null leaves it null, since the getter returns null.
      // Only false has an effect, clearing a present array.
      set { if (value == (_guildName == null)) _guildName = value ? this.guildName : (byte[])null; }
    }
    private bool ShouldSerializeguildName() { return guildNameSpecified; }
    private void ResetguildName() { guildNameSpecified = false; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong damage
    {
      get { return _damage ?? default(ulong); }
      set { _damage = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool damageSpecified
    {
      get { return _damage != null; }
      set { if (value == (_damage == null)) _damage = value ? this.damage : (ulong?)null; }
    }
    /// <summary>
    /// An explicit damage of 0 is written; only a never-set or reset damage is left out.
    /// </summary>
    private bool ShouldSerializedamage() { return damageSpecified; }
    private void Resetdamage() { damageSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
