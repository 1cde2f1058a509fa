/*
 * A protobuf-net message pairing an id with a count; both are optional signed ints that read 0
 * when absent.
 */
namespace Proto {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NormalShopItem")]
  public class NormalShopItem : global::ProtoBuf.IExtensible {
    private int? _id;
    private int? _count;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id ?? default(int); }
      set { _id = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool idSpecified {
      get { return _id != null; }
      set {
        // Setting idSpecified on for an unset id stores 0, so the field becomes present. Setting
        // it off clears a set id. Other calls change nothing.
        if (value == (_id == null))
          _id = value ? this.id : (int?)null;    
      }
    }
    /// <summary>
    /// Keeps an unset id off the wire, while an id set to 0 is still written.
    /// </summary>
    private bool ShouldSerializeid() { return idSpecified; }
    private void Resetid() { idSpecified = false; }

    /// <summary>
    /// A negative count written as TwosComplement takes ten bytes, because the int is sign-extended
    /// to 64 bits before varint encoding.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int count
    {
      get { return _count ?? default(int); }
      set { _count = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool countSpecified {
      get { return _count != null; }
      set {
        if (value == (_count == null))
          _count = value ? this.count : (int?)null;    
      }
    }
    private bool ShouldSerializecount() { return countSpecified; }
    private void Resetcount() { countSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
