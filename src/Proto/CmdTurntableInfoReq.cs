/*
 * Defines a protobuf-net message with no declared fields, and any fields in received bytes are
 * kept through the extension object.
 */
using ProtoBuf;
using System;
using System.Xml.Serialization;
namespace Proto
{
    [ProtoContract(Name = @"CmdTurntableInfoReq")]
    [Serializable]
    public class CmdTurntableInfoReq : IExtensible
    {
        private IExtension extensionObject;

        public CmdTurntableInfoReq()
        {
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
