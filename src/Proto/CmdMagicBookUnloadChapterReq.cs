/*
 * Protobuf-net contract with an optional uint bodyPos at tag 1 and infoId at tag 2, the reverse of
 * the tag order in CmdMagicBookUnloadChapterRes and CmdMagicBookChapterLevelUpReq. Code sets these
 * properties by name, so the order matters only to the wire layout.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdMagicBookUnloadChapterReq")]
	public class CmdMagicBookUnloadChapterReq : IExtensible
	{
		private uint? _bodyPos;
		[ProtoMember(1, IsRequired=false, Name="bodyPos", DataFormat=DataFormat.TwosComplement), DefaultValue(default(uint))]
		public uint bodyPos
		{
			get { return _bodyPos ?? default(uint); }
			set { _bodyPos = value; }
		}
		[XmlIgnore, Browsable(false)]
		public bool bodyPosSpecified
		{
			get { return _bodyPos != null; }
			set
			{
				// Does nothing when the flag already matches; otherwise true stores 0 if the field
				// is unset, and false clears it to null.
				if (value == (_bodyPos == null))
					_bodyPos = value ? bodyPos : (uint?)null;
			}
		}
		private bool ShouldSerializebodyPos() { return bodyPosSpecified; }
		private void ResetbodyPos() { bodyPosSpecified = false; }

		private uint? _infoId;
		[ProtoMember(2, IsRequired=false, Name="infoId", DataFormat=DataFormat.TwosComplement), DefaultValue(default(uint))]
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

		/// <summary>
		/// Holds fields read with tags this class does not declare; it is created only when
		/// protobuf-net asks with createIfMissing true.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
