/*
 * Protobuf-net message contract with an embedded PetData at tag 1 and an optional bool at tag 2.
 * Any tags read from the wire that the class does not declare are kept in an extension object, so
 * they can be written back out.
 */
namespace Proto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdPetAddPetNtf")]
  public class CmdPetAddPetNtf : global::ProtoBuf.IExtensible
  {
    private PetData _pet;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pet", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PetData pet
    {
      get { return _pet; }
      set { _pet = value; }
    }

    /// <summary>
    /// Null means absent. newGet reads false either way, but only an explicit assignment, even of
    /// false, makes ShouldSerializenewGet true so that tag 2 is written.
    /// </summary>
    private bool? _newGet;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"newGet", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool newGet
    {
      get { return _newGet ?? default(bool); }
      set { _newGet = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool newGetSpecified
    {
      get { return _newGet != null; }
      set { if (value == (_newGet == null)) _newGet = value ? this.newGet : (bool?)null; }
    }
    private bool ShouldSerializenewGet() { return newGetSpecified; }
    private void ResetnewGet() { newGetSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}
