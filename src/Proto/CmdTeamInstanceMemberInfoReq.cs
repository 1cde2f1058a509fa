/*
 * Request message with no fields of its own. Only the extension store, which holds unknown fields,
 * is kept.
 */
using System;
using ProtoBuf;

namespace Proto
{
	[ProtoContract(Name="CmdTeamInstanceMemberInfoReq")]
	[Serializable]
	public class CmdTeamInstanceMemberInfoReq : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
