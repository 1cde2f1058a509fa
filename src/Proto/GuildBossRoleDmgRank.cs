/*
 * Defines a protobuf-net entry for one role in a damage ranking, with the same layout as the guild
 * entry: roleId (field 1), roleName as raw bytes (field 2) and damage (field 3). Each field is
 * emitted only when set: numeric fields when their backing value is non-null, and the name when
 * its array is non-null.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Proto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildBossRoleDmgRank")]
  public class GuildBossRoleDmgRank : global::ProtoBuf.IExtensible
  {
    private ulong? _roleId;
    /// <summary>
    /// roleName carries no encoding of its own; turning the bytes into text, and the reverse, is
    /// left to the code using this message.
    /// </summary>
    private byte[] _roleName;
    private ulong? _damage;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
      set { if (value == (_roleId == null)) _roleId = value ? this.roleId : (ulong?)null; }
    }
    private bool ShouldSerializeroleId() { return roleIdSpecified; }
    private void ResetroleId() { roleIdSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"roleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] roleName
    {
      get { return _roleName; }
      set { _roleName = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleNameSpecified
    {
      get { return _roleName != null; }
      // Because the getter hands back the backing field, setting true while null keeps the name
      // absent. Store an array, even an empty one, to have field 2 written.
      set { if (value == (_roleName == null)) _roleName = value ? this.roleName : (byte[])null; }
    }
    private bool ShouldSerializeroleName() { return roleNameSpecified; }
    private void ResetroleName() { roleNameSpecified = false; }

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
    private bool ShouldSerializedamage() { return damageSpecified; }
    private void Resetdamage() { damageSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// This explicit interface implementation makes the extension store reachable only through
    /// IExtensible. protobuf-net uses the store to hold and re-emit fields with tag numbers this
    /// class does not declare.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
