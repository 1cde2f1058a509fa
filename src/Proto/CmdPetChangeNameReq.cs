/*
 * Protobuf-net contract holding an optional unsigned id at tag 1 and a raw byte array name at tag
 * 2. Each field is paired with a Specified flag that the ShouldSerialize and Reset methods expose
 * to the serializer, so absent fields are left off the wire.
 */
namespace Proto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdPetChangeNameReq")]
  public class CmdPetChangeNameReq : global::ProtoBuf.IExtensible
  {
    private uint? _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint id
    {
      get { return _id ?? default(uint); }
      set { _id = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool idSpecified
    {
      get { return _id != null; }
      // Acts only when the flag would change: true on an unset id stores 0 and marks it present,
      // and false on a set id clears it back to null.
      set { if (value == (_id == null)) _id = value ? this.id : (uint?)null; }
    }
    private bool ShouldSerializeid() { return idSpecified; }
    private void Resetid() { idSpecified = false; }

    private byte[] _name;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] name
    {
      get { return _name; }
      set { _name = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool nameSpecified
    {
      get { return name != null; }
      // Setting false nulls the array, which is how Resetname drops tag 2 from the output.
      set { if (value == (name == null)) name = value ? this.name : default(byte[]); }
    }
    private bool ShouldSerializename() { return nameSpecified; }
    private void Resetname() { nameSpecified = false; }


    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}
