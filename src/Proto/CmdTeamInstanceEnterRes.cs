/*
 * Response message with one optional signed id, insInfoId, as protobuf field 1. The id stays
 * unset, and unsent, until something assigns it.
 */
using System;
using ProtoBuf;

namespace Proto
{
	[ProtoContract(Name="CmdTeamInstanceEnterRes")]
	[Serializable]
	public class CmdTeamInstanceEnterRes : IExtensible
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
			// Any assigned value, including 0, makes the field specified. An explicit 0 is
			// therefore serialized, while an untouched field is omitted.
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
			insInfoIdSpecified = false;
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
