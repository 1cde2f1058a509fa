/*
 * Notification that carries a list of DtoBuff entries under repeated tag 1.
 */
namespace Proto {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdBuffListNtf")]
  public class CmdBuffListNtf : global::ProtoBuf.IExtensible {
    /// <summary>
    /// The list is read-only and created up front, so buff is never null. protobuf-net adds decoded
    /// items into this same list, and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<DtoBuff> _buff = new global::System.Collections.Generic.List<DtoBuff>();
    [global::ProtoBuf.ProtoMember(1, Name=@"buff", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<DtoBuff> buff
    {
      get { return _buff; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
