/*
 * Protobuf-net contract with a single optional uint petId at tag 1, laid out like
 * CmdPetRefinePetReq. Its extension storage keeps unknown tags for re-serialization.
 */
namespace Proto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdPetUnLockSkillGridReq")]
  public class CmdPetUnLockSkillGridReq : global::ProtoBuf.IExtensible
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
      set { if (value == (_petId == null)) _petId = value ? this.petId : (uint?)null; }
    }
    /// <summary>
    /// Lets the serializer decide whether tag 1 is written: it is true once petId is assigned, even
    /// to 0, and false after ResetpetId.
    /// </summary>
    private bool ShouldSerializepetId() { return petIdSpecified; }
    private void ResetpetId() { petIdSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}
