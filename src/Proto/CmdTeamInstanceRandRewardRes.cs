/*
 * Response message with no declared fields. Unknown fields read from the wire are kept in the
 * extension object.
 */
using System;
using ProtoBuf;

namespace Proto
{
	[ProtoContract(Name="CmdTeamInstanceRandRewardRes")]
	[Serializable]
	public class CmdTeamInstanceRandRewardRes : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
