/*
 * Declares an empty protobuf-net message. Its only state is the extension object, which carries
 * undeclared fields through a read and write.
 */
using ProtoBuf;
using System;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdClimbTowerInstanceGetSweepAwardReq")]
	public class CmdClimbTowerInstanceGetSweepAwardReq : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
