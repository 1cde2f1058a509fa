/*
 * Defines a response message with no fields of its own. It serializes to zero bytes unless its
 * extension object holds unknown fields read earlier, which protobuf-net writes back.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;
using System.ComponentModel;

namespace Proto {
  [global::ProtoBuf.ProtoContract(Name=@"CmdDragonFightInsSetRendezvousRes")]
  [global::System.Serializable]
  public class CmdDragonFightInsSetRendezvousRes : pb::IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
  
    public CmdDragonFightInsSetRendezvousRes() {}
    
    global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

#endregion
