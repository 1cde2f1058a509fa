/*
 * Protobuf-net contract with an optional uint infoId at tag 1 and bodyPos at tag 2, the same
 * fields as CmdMagicBookUnloadChapterReq with the tags swapped. Each value sits in a uint?, so
 * unset and 0 differ on the wire and in the Specified flags.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdMagicBookUnloadChapterRes")]
	public class CmdMagicBookUnloadChapterRes : IExtensible
	{
		private uint? _infoId;
		[ProtoMember(1, IsRequired=false, Name="infoId", DataFormat=DataFormat.TwosComplement), DefaultValue(default(uint))]
		public uint infoId
		{
			get { return _infoId ?? default(uint); }
			set { _infoId = value; }
		}
		/// <summary>
		/// XmlIgnore and Browsable(false) keep this flag out of XML serialization and property
		/// grids; it only mirrors whether _infoId is null.
		/// </summary>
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
		/// <summary>
		/// Clearing the field through the flag, rather than setting it to 0, is what drops bodyPos
		/// from the encoded message.
		/// </summary>
		private void ResetbodyPos() { bodyPosSpecified = false; }

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
