/*
 * Request message with no fields; its only state is the extension slot for unrecognised incoming
 * fields.
 */
using System;
using ProtoBuf;

namespace Proto
{
	[Serializable]
	[ProtoContract(Name = "CmdGuildGuardHomeRefreshReq")]
	public class CmdGuildGuardHomeRefreshReq : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
