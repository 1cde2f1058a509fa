/*
 * Empty protobuf-net message with no fields of its own. It only keeps any unknown fields read from
 * the wire in its extension object.
 */
using System;
using ProtoBuf;

namespace WorldSvr
{
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"CmdServerWorldConnected")]
    public class CmdServerWorldConnected : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        public CmdServerWorldConnected() { }

        /// <summary>
        /// Creates that store only when createIfMissing is true.
        /// </summary>
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
