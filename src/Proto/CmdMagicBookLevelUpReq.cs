/*
 * Protobuf-net contract with no fields; it encodes to an empty payload unless unknown fields were
 * read in and kept by the extension object.
 */
using System;
using System.Xml.Serialization;
using ProtoBuf;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdMagicBookLevelUpReq")]
	public class CmdMagicBookLevelUpReq : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
