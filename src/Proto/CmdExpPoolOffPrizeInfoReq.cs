/*
 * A protobuf-net message contract with no fields, so it encodes to zero bytes unless the extension
 * object holds fields it received.
 */
using System;
using ProtoBuf;
using System.Xml.Serialization;

namespace Proto {
    [Serializable, ProtoContract(Name = @"CmdExpPoolOffPrizeInfoReq")]
    public class CmdExpPoolOffPrizeInfoReq : IExtensible
    {
        private IExtension extensionObject;

        /// <summary>Gets the extension object, or creates one if missing</summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
