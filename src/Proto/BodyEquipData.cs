/*
 * Carries one protobuf message that holds a repeated list of Item entries under tag 2 and an
 * optional unsigned occupation value under tag 1. protobuf-net reads and writes it through the
 * attributes. occupation keeps its presence in a nullable field, so a sent 0 stays distinct from a
 * missing value. Fields whose tags this class does not map are kept in the extension object.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ProtoBuf;

namespace Proto
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BodyEquipData")]
	public class BodyEquipData : global::ProtoBuf.IExtensible
	{
		public BodyEquipData() {}
		/// <summary>
		/// The list is read-only and created up front, so items is never null. protobuf-net fills a
		/// get-only list by adding to it, so decoding into a reused instance appends to the entries
		/// rather than replacing them.
		/// </summary>
		private readonly List<global::Proto.Item> _items = new List<global::Proto.Item>();
		[global::ProtoBuf.ProtoMember(2, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::Proto.Item> items
		{
			get { return _items; }
		}
  
		private uint? _occupation;
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"occupation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint occupation
		{
			get { return _occupation ?? default(uint); }
			set { _occupation = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool occupationSpecified
		{
			get { return _occupation != null; }
			set { if (value == (_occupation == null)) _occupation = value ? this.occupation : (uint?)null; }
		}
		private bool ShouldSerializeoccupation() { return occupationSpecified; }
		private void Resetoccupation() { occupationSpecified = false; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
