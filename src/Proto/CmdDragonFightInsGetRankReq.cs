namespace Proto {
  /// <summary>
  /// Request of the dragon fight rank lists; it has no fields (answered by CmdDragonFightInsGetRankRes).
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdDragonFightInsGetRankReq")]
  public class CmdDragonFightInsGetRankReq : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
