/*
 * Empty request message with no fields; it carries only the extension store, so unknown fields it
 * receives are kept for re-serialization.
 */
using System;
using ProtoBuf;

namespace Proto
{
    [Serializable, ProtoContract(Name="CmdArenaInstanceBuyTimesReq")]
    public class CmdArenaInstanceBuyTimesReq : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

}
