/*
 * Declares a protobuf-net message holding one repeated items field at tag 1, plus an extension
 * slot that keeps unknown fields through a decode and re-encode.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdOffPrizeItemNtf")]
	public class CmdOffPrizeItemNtf : IExtensible
	{
		private readonly List<Item> _items = new List<Item>();
		[ProtoMember(1, Name="items", DataFormat=DataFormat.Default)]
		public List<Item> items
		{
			get
			{
				return this._items;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
