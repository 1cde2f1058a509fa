/*
 * Declares a protobuf-net message with no fields of its own. Only undeclared fields, kept through
 * the extension object, travel with it.
 */
using ProtoBuf;
using System;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdClimbTowerInstanceGetDailyPrizeReq")]
	public class CmdClimbTowerInstanceGetDailyPrizeReq : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
