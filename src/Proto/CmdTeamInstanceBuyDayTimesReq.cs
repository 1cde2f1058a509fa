/*
 * Request message carrying one optional signed integer, insInfoId, as protobuf field 1. A nullable
 * backing field records whether the id was set, and protobuf-net asks ShouldSerializeinsInfoId
 * before writing it, so an unset id is left out of the message.
 */
using System;
using ProtoBuf;

namespace Proto
{
	[ProtoContract(Name="CmdTeamInstanceBuyDayTimesReq")]
	[Serializable]
	public class CmdTeamInstanceBuyDayTimesReq : IExtensible
	{
		/// <summary>
		/// Null means unset, and the getter then returns 0. Read insInfoIdSpecified to tell an
		/// unset id from an explicit 0.
		/// </summary>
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
			insInfoIdSpecified = false;
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
