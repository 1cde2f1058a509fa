/*
 * Field-less request contract. Its only state is the extension store, which keeps unrecognised
 * tags across a decode and re-encode.
 */
using System;
using ProtoBuf;

namespace Proto
{
    [Serializable, ProtoContract(Name="CmdArenaInstanceRefreshReq")]
    public class CmdArenaInstanceRefreshReq : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
