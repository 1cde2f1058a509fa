/*
 * Protobuf-net contract with three optional uint fields: infoId at tag 1, bagpos at tag 2 and
 * bodypos at tag 3. Each uses a uint? backing field, a Specified flag, and the ShouldSerialize and
 * Reset hooks that protobuf-net finds by name, so only assigned fields are written.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdMagicBookInlayChapterReq")]
	public class CmdMagicBookInlayChapterReq : IExtensible
	{
		private uint? _infoId;
		[ProtoMember(1, IsRequired=false, Name="infoId", DataFormat=DataFormat.TwosComplement), DefaultValue(default(uint))]
		public uint infoId
		{
			get { return _infoId ?? default(uint); }
			set { _infoId = value; }
		}
		[XmlIgnore, Browsable(false)]
		public bool infoIdSpecified
		{
			get { return _infoId != null; }
			set
			{
				if (value == (_infoId == null))
					_infoId = value ? infoId : (uint?)null;
			}
		}
		private bool ShouldSerializeinfoId() { return infoIdSpecified; }
		private void ResetinfoId() { infoIdSpecified = false; }

		private uint? _bagpos;
		[ProtoMember(2, IsRequired=false, Name="bagpos", DataFormat=DataFormat.TwosComplement), DefaultValue(default(uint))]
		public uint bagpos
		{
			get { return _bagpos ?? default(uint); }
			set { _bagpos = value; }
		}
		[XmlIgnore, Browsable(false)]
		public bool bagposSpecified
		{
			get { return _bagpos != null; }
			set
			{
				// Flipping bagposSpecified from false to true stores an explicit 0. Setting it
				// true when bagpos is already, say, 4 leaves 4 in place.
				if (value == (_bagpos == null))
					_bagpos = value ? bagpos : (uint?)null;
			}
		}
		private bool ShouldSerializebagpos() { return bagposSpecified; }
		private void Resetbagpos() { bagposSpecified = false; }

		private uint? _bodypos;
		/// <summary>
		/// The binary encoding uses only tag 3; the Name text, spelled bodypos here and bodyPos in
		/// other messages, is not on the wire.
		/// </summary>
		[ProtoMember(3, IsRequired=false, Name="bodypos", DataFormat=DataFormat.TwosComplement), DefaultValue(default(uint))]
		public uint bodypos
		{
			get { return _bodypos ?? default(uint); }
			set { _bodypos = value; }
		}
		[XmlIgnore, Browsable(false)]
		public bool bodyposSpecified
		{
			get { return _bodypos != null; }
			set
			{
				if (value == (_bodypos == null))
					_bodypos = value ? bodypos : (uint?)null;
			}
		}
		private bool ShouldSerializebodypos() { return bodyposSpecified; }
		private void Resetbodypos() { bodyposSpecified = false; }

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
