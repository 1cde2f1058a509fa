/*
 * Request message carrying one optional signed id, insInfoId, as protobuf field 1. The id is
 * written only once it has been set.
 */
using System;
using ProtoBuf;

namespace Proto
{
	[ProtoContract(Name="CmdTeamInstanceRandRewardReq")]
	[Serializable]
	public class CmdTeamInstanceRandRewardReq : IExtensible
	{
		private int? _insInfoId;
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

		private bool ShouldSerializeinsInfoId()
		{
			return insInfoIdSpecified;
		}

		private void ResetinsInfoId()
		{
			// The Reset hook clears the field through insInfoIdSpecified = false. That sets the
			// backing field to null, so the getter returns 0 and the field is no longer written.
			insInfoIdSpecified = false;
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
