/*
 * Declares three protobuf-net contracts. Two have no fields and serialize to zero bytes unless
 * their extension object holds unknown tags that were kept from an earlier read. The third carries
 * one optional 64-bit finalAddExp, which reads as 0 when absent and whose presence is shown by
 * finalAddExpSpecified.
 */
namespace Proto {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdExpPoolBeginSetOutReq")]
  public class CmdExpPoolBeginSetOutReq : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdExpPoolEndSetOutNtf")]
  public class CmdExpPoolEndSetOutNtf : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Nullable so that an absent tag 1 differs from an explicit 0. A value of 1000 is written as
    /// 08 E8 07, and the largest ulong needs a ten-byte varint.
    /// </summary>
    private ulong? _finalAddExp;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"finalAddExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong finalAddExp
    {
      get { return _finalAddExp ?? default(ulong); }
      set { _finalAddExp = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool finalAddExpSpecified {
      get { return _finalAddExp != null; }
      set {
        // Setting finalAddExpSpecified to true on an absent field stores 0, so tag 1 is then sent
        // as 08 00. Setting it to false drops whatever value was held.
        if (value == (_finalAddExp == null))
          _finalAddExp = value ? this.finalAddExp : (ulong?)null;    
      }
    }
    private bool ShouldSerializefinalAddExp() { return finalAddExpSpecified; }
    private void ResetfinalAddExp() { finalAddExpSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdExpPoolGetSetOutExpReq")]
  public class CmdExpPoolGetSetOutExpReq : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
