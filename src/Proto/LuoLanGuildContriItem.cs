/*
 * Pairs a roleId with a guildContri value as two optional protobuf fields. Each nullable backing
 * field records presence: the public getters fall back to 0, and the Specified flags show whether
 * a value was set. protobuf-net consults the ShouldSerialize methods, so unset fields are left out
 * of the output.
 */
using System;
using ProtoBuf;

namespace Proto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LuoLanGuildContriItem")]
  public partial class LuoLanGuildContriItem : global::ProtoBuf.IExtensible
  {
    private ulong? _roleId;
    private uint? _guildContri;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong roleId
    {
      // Returns 0 when absent, so read roleIdSpecified to tell a missing roleId from an explicit
      // 0.
      get { return _roleId ?? default(ulong); }
      set { _roleId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleIdSpecified
    {
      get { return _roleId != null; }
      // Setting true on an unset roleId stores 0 and marks it present, and setting false drops the
      // value. Setting the flag to its current state changes nothing.
      set { if (value == (_roleId == null)) _roleId = value ? this.roleId : (ulong?)null; }
    }
    private bool ShouldSerializeroleId() { return roleIdSpecified; }
    private void ResetroleId() { roleIdSpecified = false; }

    /// <summary>
    /// TwosComplement on an unsigned field is a plain varint. A guildContri of 300 therefore takes
    /// two bytes after the tag, and 0 takes one, though 0 is written only when guildContriSpecified
    /// is true.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"guildContri", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint guildContri
    {
      get { return _guildContri ?? default(uint); }
      set { _guildContri = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool guildContriSpecified
    {
      get { return _guildContri != null; }
      set { if (value == (_guildContri == null)) _guildContri = value ? this.guildContri : (uint?)null; }
    }
    private bool ShouldSerializeguildContri() { return guildContriSpecified; }
    private void ResetguildContri() { guildContriSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
