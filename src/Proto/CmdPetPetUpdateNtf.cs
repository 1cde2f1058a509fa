/*
 * Protobuf-net contract wrapping a single PetData message at tag 1, plus an extension object that
 * holds any undeclared tags.
 */
namespace Proto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdPetPetUpdateNtf")]
  public class CmdPetPetUpdateNtf : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// There is no Specified flag: a null pd is simply not written, and null is also the
    /// DefaultValue declared below.
    /// </summary>
    private PetData _pd;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pd", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PetData pd
    {
      get { return _pd; }
      set { _pd = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}
