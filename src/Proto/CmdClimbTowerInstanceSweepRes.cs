/*
 * Declares an empty protobuf-net message. Unknown fields it receives are kept in the extension
 * object.
 */
using ProtoBuf;
using System;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdClimbTowerInstanceSweepRes")]
	public class CmdClimbTowerInstanceSweepRes : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
