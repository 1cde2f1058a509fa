/*
 * Empty request message for protobuf-net: it sends no fields and only keeps unknown fields read
 * from a peer in its extension object.
 */
namespace Proto
{
    using ProtoBuf;
    using System;

    [Serializable, ProtoContract(Name="CmdGuildManorBattleRealTimeReq")]
    public class CmdGuildManorBattleRealTimeReq : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
