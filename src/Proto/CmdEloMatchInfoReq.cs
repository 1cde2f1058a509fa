/*
 * Defines a request message with no fields. GetExtensionObject creates storage for unknown fields
 * only when asked, so a plain instance serializes to an empty message.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;
using System.ComponentModel;

namespace Proto {
  [global::ProtoBuf.ProtoContract(Name=@"CmdEloMatchInfoReq")]
  [global::System.Serializable]
  public class CmdEloMatchInfoReq : pb::IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
  
    public CmdEloMatchInfoReq() {}
    
    global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

#endregion
