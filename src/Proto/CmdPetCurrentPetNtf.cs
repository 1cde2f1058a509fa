/*
 * Protobuf-net contract with three optional integer fields: currPet and infoId as uint at tags 1
 * and 3, and roleId as ulong at tag 2, each tracked through a nullable backing field. The
 * serializer calls each ShouldSerialize method to skip fields that were never assigned.
 * GetExtensionObject keeps any tags this class does not declare.
 */
namespace Proto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdPetCurrentPetNtf")]
  public class CmdPetCurrentPetNtf : global::ProtoBuf.IExtensible
  {
    private uint? _currPet;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"currPet", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint currPet
    {
      get { return _currPet ?? default(uint); }
      set { _currPet = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool currPetSpecified
    {
      get { return _currPet != null; }
      set { if (value == (_currPet == null)) _currPet = value ? this.currPet : (uint?)null; }
    }
    private bool ShouldSerializecurrPet() { return currPetSpecified; }
    private void ResetcurrPet() { currPetSpecified = false; }

    /// <summary>
    /// roleId is the only 64-bit field here, so its varint can take up to ten bytes, against at
    /// most five for the uint fields.
    /// </summary>
    private ulong? _roleId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
      // Example: on a fresh message, roleIdSpecified = true sets _roleId to 0 and writes tag 2
      // with value 0; setting it false afterwards returns _roleId to null.
      set { if (value == (_roleId == null)) _roleId = value ? this.roleId : (ulong?)null; }
    }
    private bool ShouldSerializeroleId() { return roleIdSpecified; }
    private void ResetroleId() { roleIdSpecified = false; }

    private uint? _infoId;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint infoId
    {
      get { return _infoId ?? default(uint); }
      set { _infoId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool infoIdSpecified
    {
      get { return _infoId != null; }
      set { if (value == (_infoId == null)) _infoId = value ? this.infoId : (uint?)null; }
    }
    private bool ShouldSerializeinfoId() { return infoIdSpecified; }
    /// <summary>
    /// Follows the serializer's Reset naming convention and routes through infoIdSpecified, so the
    /// field goes back to null.
    /// </summary>
    private void ResetinfoId() { infoIdSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}
