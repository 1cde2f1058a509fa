/*
 * Request contract with no fields of its own. The extension object is its only member and
 * preserves unknown tags when the message is re-encoded.
 */
using System;
using ProtoBuf;

namespace Proto
{
    [Serializable, ProtoContract(Name="CmdArenaInstanceResetDefeatCDReq")]
    public class CmdArenaInstanceResetDefeatCDReq : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

}
