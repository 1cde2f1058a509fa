/*
 * Declares a protobuf-net message with no fields. Only its extension object, created on demand,
 * holds any data.
 */
using ProtoBuf;
using System;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdClimbTowerInstanceSweepReq")]
	public class CmdClimbTowerInstanceSweepReq : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
