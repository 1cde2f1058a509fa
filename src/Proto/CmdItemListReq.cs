/*
 * Defines a protobuf message with no fields, so an instance serializes to zero bytes unless
 * unknown fields were kept in its extension object.
 */
using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Proto
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdItemListReq")]
	public class CmdItemListReq : global::ProtoBuf.IExtensible
	{
		public CmdItemListReq() {}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
