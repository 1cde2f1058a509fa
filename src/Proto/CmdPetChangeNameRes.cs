/*
 * Protobuf-net contract with the same two fields as CmdPetChangeNameReq: tag 1 is an optional uint
 * id written as a plain varint, and tag 2 is a byte array name carried as raw bytes with no text
 * encoding applied. Undeclared tags are held in the extension object.
 */
namespace Proto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdPetChangeNameRes")]
  public class CmdPetChangeNameRes : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The backing field stays null until a value arrives, which lets idSpecified tell an explicit
    /// 0 from no id at all; the id getter hides that difference by returning 0.
    /// </summary>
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
      // Presence of name is judged by the array reference alone, so an empty array still counts as
      // specified and is serialized as a zero-length field.
      get { return name != null; }
      set { if (value == (name == null)) name = value ? this.name : default(byte[]); }
    }
    private bool ShouldSerializename() { return nameSpecified; }
    private void Resetname() { nameSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}
