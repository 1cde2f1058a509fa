/*
 * Protobuf-net contract combining two optional uints, lvl at tag 1 and blessvalue at tag 2, with
 * two repeated fields of nested messages: CmdMagicBookChapterUnit at tag 3 and ChapterEnchantUnit
 * at tag 4. The scalars use nullable backing fields so that unset and 0 stay distinct. The lists
 * are created with the object and are never null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Proto
{
	[Serializable, ProtoContract(Name="CmdMagicBookInfoNtf")]
	public class CmdMagicBookInfoNtf : IExtensible
	{
		private uint? _lvl;
		[ProtoMember(1, IsRequired=false, Name="lvl", DataFormat=DataFormat.TwosComplement), DefaultValue(default(uint))]
		public uint lvl
		{
			get { return _lvl ?? default(uint); }
			set { _lvl = value; }
		}
		[XmlIgnore, Browsable(false)]
		public bool lvlSpecified
		{
			get { return _lvl != null; }
			set
			{
				if (value == (_lvl == null))
					_lvl = value ? lvl : (uint?)null;
			}
		}
		private bool ShouldSerializelvl() { return lvlSpecified; }
		private void Resetlvl() { lvlSpecified = false; }

		private uint? _blessvalue;
		[ProtoMember(2, IsRequired=false, Name="blessvalue", DataFormat=DataFormat.TwosComplement), DefaultValue(default(uint))]
		public uint blessvalue
		{
			get { return _blessvalue ?? default(uint); }
			set { _blessvalue = value; }
		}
		[XmlIgnore, Browsable(false)]
		public bool blessvalueSpecified
		{
			get { return _blessvalue != null; }
			set
			{
				if (value == (_blessvalue == null))
					_blessvalue = value ? blessvalue : (uint?)null;
			}
		}
		private bool ShouldSerializeblessvalue() { return blessvalueSpecified; }
		private void Resetblessvalue() { blessvalueSpecified = false; }

		/// <summary>
		/// Readonly with no setter, so deserialization adds items into this same list, and callers
		/// fill it with Add rather than assigning a new one. An empty list writes nothing.
		/// </summary>
		private readonly List<CmdMagicBookChapterUnit> _info = new List<CmdMagicBookChapterUnit>();
		[ProtoMember(3, Name="info", DataFormat=DataFormat.Default)]
		public List<CmdMagicBookChapterUnit> info
		{
			get { return _info; }
		}

		/// <summary>
		/// DataFormat.Default writes each ChapterEnchantUnit as a length-prefixed nested message,
		/// one entry per item.
		/// </summary>
		private readonly List<ChapterEnchantUnit> _enchant = new List<ChapterEnchantUnit>();
		[ProtoMember(4, Name="enchant", DataFormat=DataFormat.Default)]
		public List<ChapterEnchantUnit> enchant
		{
			get { return _enchant; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
