/*
 * Protobuf-net contract with two independent optional uint fields, petId at tag 1 and infoId at
 * tag 2. Each field has a nullable backing field, a Specified flag, and ShouldSerialize and Reset
 * hooks that the serializer calls to omit or clear unset values.
 */
namespace Proto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdPetSetCurrentPetReq")]
  public class CmdPetSetCurrentPetReq : global::ProtoBuf.IExtensible
  {
    private uint? _petId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"petId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint petId
    {
      get { return _petId ?? default(uint); }
      set { _petId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool petIdSpecified
    {
      get { return _petId != null; }
      // The guard compares the requested flag with the current null state, so repeating the same
      // setting does nothing and keeps any stored value.
      set { if (value == (_petId == null)) _petId = value ? this.petId : (uint?)null; }
    }
    private bool ShouldSerializepetId() { return petIdSpecified; }
    private void ResetpetId() { petIdSpecified = false; }

    /// <summary>
    /// Independent of petId: either field may be present alone, and neither getter checks the
    /// other.
    /// </summary>
    private uint? _infoId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
    private void ResetinfoId() { infoIdSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}
