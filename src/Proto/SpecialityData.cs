/*
 * SpecialityData is a protobuf-net message with no declared fields; any tags it receives are kept
 * only in its extension object.
 */
namespace Proto {
  /// <summary>
  /// One specialization of the hero.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SpecialityData")]
  public class SpecialityData : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
