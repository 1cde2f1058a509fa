/*
 * Request message carrying one optional signed id, insInfoId, as protobuf field 1. A nullable
 * backing field decides whether it is written.
 */
using System;
using ProtoBuf;

namespace Proto
{
	[ProtoContract(Name="CmdTeamInstanceGetRewardReq")]
	[Serializable]
	public class CmdTeamInstanceGetRewardReq : IExtensible
	{
		private int? _insInfoId;
		/// <summary>
		/// TwosComplement writes a plain varint, so a negative id takes 10 bytes on the wire.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name="insInfoId", DataFormat=DataFormat.TwosComplement)]
		public int insInfoId
		{
			get
			{
				int? _insInfoId2 = _insInfoId;
				return (!_insInfoId2.HasValue) ? default(global::System.Int32) : _insInfoId2.GetValueOrDefault();
			}
			set
			{
				_insInfoId = value;
			}
		}

		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool insInfoIdSpecified
		{
			get
			{
				return _insInfoId != null;
			}
			set
			{
				if (value == (_insInfoId == null))
				{
					_insInfoId = (value ? new int?(insInfoId) : ((int?)null));
				}
			}
		}

		/// <summary>
		/// protobuf-net finds this method by its name and calls it before writing field 1. A false
		/// result skips the field, so an unset id never reaches the wire.
		/// </summary>
		private bool ShouldSerializeinsInfoId()
		{
			return insInfoIdSpecified;
		}

		private void ResetinsInfoId()
		{
			insInfoIdSpecified = false;
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
