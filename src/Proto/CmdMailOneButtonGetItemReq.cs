/*
 * A request message with no fields of its own. It serializes to an empty payload unless extension
 * data has been attached.
 */
namespace Proto
{
    using ProtoBuf;
    using System;

    [Serializable, ProtoContract(Name="CmdMailOneButtonGetItemReq")]
    public class CmdMailOneButtonGetItemReq : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
