/*
 * Carries a request with no fields of its own. Without extension data it encodes to zero bytes,
 * and any unknown fields read into it are kept in extensionObject.
 */
using Proto;
using ProtoBuf;
using System;
using System.Xml.Serialization;

namespace Proto
{
    [Serializable, ProtoContract(Name = @"CmdTeamInstanceBossInfoReq")]
    public class CmdTeamInstanceBossInfoReq : IExtensible
    {
        public CmdTeamInstanceBossInfoReq() { }
        
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }    
}
