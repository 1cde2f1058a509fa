/*
 * Protobuf-net contract with an optional uint infoId at tag 1 and bodypos at tag 2.
 * CmdMagicBookInlayChapterReq carries the same pair at tags 1 and 3, so the tag numbers of
 * matching fields differ between the two messages.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdMagicBookInlayChapterRes")]
	public class CmdMagicBookInlayChapterRes : IExtensible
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
				// Only a change of state has an effect: true when unset stores 0, false when set
				// stores null, and a repeated true or false does nothing.
				if (value == (_infoId == null))
					_infoId = value ? infoId : (uint?)null;
			}
		}
		private bool ShouldSerializeinfoId() { return infoIdSpecified; }
		private void ResetinfoId() { infoIdSpecified = false; }

		private uint? _bodypos;
		[ProtoMember(2, IsRequired=false, Name="bodypos", DataFormat=DataFormat.TwosComplement), DefaultValue(default(uint))]
		public uint bodypos
		{
			// Returns 0 when bodypos was never set or was cleared.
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
