/*
 * Holds a role id, the role name as bytes, and a damage total as optional protobuf-net fields,
 * each with a presence flag. Absent fields read as 0 or null, and only present fields are written.
 */
namespace Proto {
  /// <summary>
  /// One player of the world boss damage rank.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WorldBossDmgRankEntry")]
  public class WorldBossDmgRankEntry : global::ProtoBuf.IExtensible {
    /// <summary>
    /// The ulong is written as a plain varint, so an id of 2^63 or more still encodes but takes ten
    /// bytes.
    /// </summary>
    private ulong? _roleId;
    private byte[] _roleName;
    /// <summary>
    /// dmg ranges from 0 to 4294967295, and the largest value takes five bytes as a varint.
    /// </summary>
    private uint? _dmg;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong roleId
    {
      get { return _roleId ?? default(ulong); }
      set { _roleId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleIdSpecified {
      get { return _roleId != null; }
      set {
        if (value == (_roleId == null))
          _roleId = value ? this.roleId : (ulong?)null;
      }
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
    public bool roleNameSpecified {
      get { return _roleName != null; }
      set {
        // Only clearing acts here. False while the name is present sets it to null, and true while
        // it is null leaves it null.
        if (value == (_roleName == null))
          _roleName = value ? this.roleName : null;
      }
    }
    private bool ShouldSerializeroleName() { return roleNameSpecified; }
    private void ResetroleName() { roleNameSpecified = false; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dmg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint dmg
    {
      get { return _dmg ?? default(uint); }
      set { _dmg = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool dmgSpecified {
      get { return _dmg != null; }
      set {
        if (value == (_dmg == null))
          _dmg = value ? this.dmg : (uint?)null;
      }
    }
    private bool ShouldSerializedmg() { return dmgSpecified; }
    private void Resetdmg() { dmgSpecified = false; }

    /// <summary>
    /// Per-instance store for undeclared fields. It is filled on read and written back out with
    /// this entry.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
