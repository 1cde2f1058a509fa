using System;
using ProtoBuf;

namespace Proto
{
    /// <summary>
    /// Asks for the first top-up reward (CmdCharge.CmdFCReward_GetReq, 2103). Carries no fields.
    /// </summary>
    [Serializable, ProtoContract(Name = @"CmdFCRewardGetReq")]
    public class CmdFCRewardGetReq : IExtensible
    {
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private IExtension extensionObject;
    }
}
