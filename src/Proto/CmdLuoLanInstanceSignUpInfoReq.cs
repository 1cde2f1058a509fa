/*
 * Request message with no fields of its own. Its only state is the extension object where
 * protobuf-net stores fields it does not recognize.
 */
using System;
using ProtoBuf;

namespace Proto
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdLuoLanInstanceSignUpInfoReq")]
  public partial class CmdLuoLanInstanceSignUpInfoReq : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
