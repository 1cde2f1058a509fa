/*
 * Response message holding one optional nested TeamInstanceDayTime as protobuf field 1. Null means
 * absent, so nothing is written for it, and DefaultValue(null) marks null as the field's default.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Proto
{
	[ProtoContract(Name="CmdTeamInstanceBuyDayTimesRes")]
	[Serializable]
	public class CmdTeamInstanceBuyDayTimesRes : IExtensible
	{
		private TeamInstanceDayTime _dayTimes;
		[ProtoMember(1, IsRequired=false, Name="dayTimes", DataFormat=DataFormat.Default)]
		[DefaultValue(null)]
		public TeamInstanceDayTime dayTimes
		{
			get
			{
				return _dayTimes;
			}
			set
			{
				_dayTimes = value;
			}
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
