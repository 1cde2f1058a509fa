/*
 * Protobuf-net contract with two optional uint fields, infoId at tag 1 and bodyPos at tag 2. Each
 * is backed by a uint?, so an unset field reads back as 0 but is not written. The tag numbers, not
 * the property names, identify the fields on the wire, so renumbering them breaks compatibility
 * with the other side.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdMagicBookChapterLevelUpReq")]
	public class CmdMagicBookChapterLevelUpReq : IExtensible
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
		/// <summary>
		/// Named by protobuf-net's ShouldSerialize convention; the serializer asks it before
		/// writing tag 1, so a field that was never assigned is left out.
		/// </summary>
		private bool ShouldSerializeinfoId() { return infoIdSpecified; }
		private void ResetinfoId() { infoIdSpecified = false; }

		private uint? _bodyPos;
		[ProtoMember(2, IsRequired=false, Name="bodyPos", DataFormat=DataFormat.TwosComplement), DefaultValue(default(uint))]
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
				if (value == (_bodyPos == null))
					_bodyPos = value ? bodyPos : (uint?)null;
			}
		}
		private bool ShouldSerializebodyPos() { return bodyPosSpecified; }
		private void ResetbodyPos() { bodyPosSpecified = false; }

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
