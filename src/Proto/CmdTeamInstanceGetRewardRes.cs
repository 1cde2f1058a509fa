/*
 * Response message with no declared fields. Its extension object still keeps any fields read from
 * the wire, so they survive re-serialization.
 */
using System;
using ProtoBuf;

namespace Proto
{
	[ProtoContract(Name="CmdTeamInstanceGetRewardRes")]
	[Serializable]
	public class CmdTeamInstanceGetRewardRes : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
