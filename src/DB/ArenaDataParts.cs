/*
 * Declares protobuf-net message types with no mapped fields: each carries only its contract name
 * and an extension store. When protobuf-net reads one, every field in the data is unknown to it,
 * so the field is kept in extensionObject and written back when the object is serialized again.
 */
namespace DB {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ArenaBodyData")]
  public class ArenaBodyData : global::ProtoBuf.IExtensible {
    /// <summary>
    /// This stays null until protobuf-net stores unknown fields here or a caller asks for the store
    /// with createIfMissing true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ArenaPetData")]
  public class ArenaPetData : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ArenaSkillData")]
  public class ArenaSkillData : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
