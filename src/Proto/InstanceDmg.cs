/*
 * Describes one damage entry as a protobuf-net message: a name as raw bytes plus two unsigned
 * counters. The counters keep the nullable-plus-Specified pattern. The byte array uses null itself
 * to mean "not set", so an empty array still counts as present and is written as a zero-length
 * field.
 */
namespace Proto {
  /// <summary>
  /// The damage one member did in the instance.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"InstanceDmg")]
  public class InstanceDmg : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Raw bytes with no decoding here; turning them into text is left to the caller.
    /// </summary>
    private byte[] _roleName;
    private uint? _occupation;
    private uint? _damage;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] roleName
    {
      // Returns the stored array itself, so changes to its bytes show up in this message.
      get { return _roleName; }
      set { _roleName = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool roleNameSpecified {
      get { return _roleName != null; }
      set {
        // Setting true while the array is null reassigns that same null, so only setting false
        // changes anything, by dropping the array.
        if (value == (_roleName == null))
          _roleName = value ? this.roleName : null;
      }
    }
    private bool ShouldSerializeroleName() { return roleNameSpecified; }
    private void ResetroleName() { roleNameSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"occupation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint occupation
    {
      get { return _occupation ?? default(uint); }
      set { _occupation = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool occupationSpecified {
      get { return _occupation != null; }
      set {
        if (value == (_occupation == null))
          _occupation = value ? this.occupation : (uint?)null;
      }
    }
    private bool ShouldSerializeoccupation() { return occupationSpecified; }
    private void Resetoccupation() { occupationSpecified = false; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint damage
    {
      // Reads 0 when unset; the uint type holds values from 0 to 4294967295.
      get { return _damage ?? default(uint); }
      set { _damage = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool damageSpecified {
      get { return _damage != null; }
      set {
        if (value == (_damage == null))
          _damage = value ? this.damage : (uint?)null;
      }
    }
    private bool ShouldSerializedamage() { return damageSpecified; }
    private void Resetdamage() { damageSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
