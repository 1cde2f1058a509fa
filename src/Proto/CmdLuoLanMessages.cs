/*
 * Declares one protobuf-net request with no fields. It encodes to nothing beyond unknown tags kept
 * in its extension object, so its type alone carries meaning.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdLuoLanCityWarInfoReq")]
	public class CmdLuoLanCityWarInfoReq : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
