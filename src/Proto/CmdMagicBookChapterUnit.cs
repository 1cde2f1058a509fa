/*
 * Protobuf-net contract with an optional uint chapterid at tag 1 and pos at tag 2;
 * CmdMagicBookInfoNtf carries a list of these at its tag 3 and writes each one as a nested
 * message.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Proto
{
	[Serializable, ProtoContract(Name="CmdMagicBookChapterUnit")]
	public class CmdMagicBookChapterUnit : IExtensible
	{
		private uint? _chapterid;
		[ProtoMember(1, IsRequired=false, Name="chapterid", DataFormat=DataFormat.TwosComplement), DefaultValue(default(uint))]
		public uint chapterid
		{
			// A missing value reads as 0, so check chapteridSpecified wherever 0 and absent must
			// be told apart.
			get { return _chapterid ?? default(uint); }
			set { _chapterid = value; }
		}
		[XmlIgnore, Browsable(false)]
		public bool chapteridSpecified
		{
			get { return _chapterid != null; }
			set
			{
				if (value == (_chapterid == null))
					_chapterid = value ? chapterid : (uint?)null;
			}
		}
		private bool ShouldSerializechapterid() { return chapteridSpecified; }
		/// <summary>
		/// Named by protobuf-net's Reset convention; it clears the field back to null through the
		/// Specified setter, after which the getter reads 0 again.
		/// </summary>
		private void Resetchapterid() { chapteridSpecified = false; }

		private uint? _pos;
		[ProtoMember(2, IsRequired=false, Name="pos", DataFormat=DataFormat.TwosComplement), DefaultValue(default(uint))]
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
				if (value == (_pos == null))
					_pos = value ? pos : (uint?)null;
			}
		}
		private bool ShouldSerializepos() { return posSpecified; }
		private void Resetpos() { posSpecified = false; }

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
