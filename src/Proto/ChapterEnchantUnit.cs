/*
 * Protobuf-net contract holding an optional uint at tag 1 and a repeated uint list at tag 2;
 * CmdMagicBookInfoNtf nests a list of these at its tag 4.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Proto
{
	[Serializable, ProtoContract(Name="ChapterEnchantUnit")]
	public class ChapterEnchantUnit : IExtensible
	{
		private uint? _pos;
		[ProtoMember(1, IsRequired=false, Name="pos", DataFormat=DataFormat.TwosComplement), DefaultValue(default(uint))]
		public uint pos
		{
			get { return _pos ?? default(uint); }
			set { _pos = value; }
		}
		[XmlIgnore, Browsable(false)]
		public bool posSpecified
		{
			get { return _pos != null; }
			set
			{
				// The flag changes state only when asked for the opposite of its current one.
				// Setting it true on an unset field stores an explicit 0, and setting it false
				// clears the field to null. Setting it true when the value is already 7 keeps 7.
				if (value == (_pos == null))
					_pos = value ? pos : (uint?)null;
			}
		}
		private bool ShouldSerializepos() { return posSpecified; }
		private void Resetpos() { posSpecified = false; }

		private readonly List<uint> _vaule = new List<uint>();
		[ProtoMember(2, Name="vaule", DataFormat=DataFormat.TwosComplement)]
		public List<uint> vaule
		{
			get { return _vaule; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
