/*
 * Declares a protobuf-net message without declared fields. Anything it receives beyond the
 * contract lands in the extension object.
 */
using ProtoBuf;
using System;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdClimbTowerInstanceGetSweepAwardRes")]
	public class CmdClimbTowerInstanceGetSweepAwardRes : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
