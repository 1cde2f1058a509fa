/*
 * Notification message with two independent optional fields: a signed insInfoId (field 1) and an
 * unsigned startTime (field 2). Each has its own nullable backing field, Specified flag and
 * ShouldSerialize hook, so a message may carry either, both or neither. protobuf-net consults the
 * hooks field by field when writing.
 */
using System;
using ProtoBuf;

namespace Proto
{
	[ProtoContract(Name="CmdTeamInstanceStartNtf")]
	[Serializable]
	public class CmdTeamInstanceStartNtf : IExtensible
	{
		private int? _insInfoId;
		/// <summary>
		/// Null means startTime was never set. This is kept apart from _insInfoId so that setting
		/// one never marks the other as present.
		/// </summary>
		private uint? _startTime;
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

		/// <summary>
		/// An unset startTime reads as 0. Check startTimeSpecified before treating 0 as a value
		/// that was sent.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name="startTime", DataFormat=DataFormat.TwosComplement)]
		public uint startTime
		{
			get
			{
				uint? _startTime2 = _startTime;
				return (!_startTime2.HasValue) ? default(global::System.UInt32) : _startTime2.GetValueOrDefault();
			}
			set
			{
				_startTime = value;
			}
		}

		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool startTimeSpecified
		{
			get
			{
				return _startTime != null;
			}
			set
			{
				// Example: on a fresh message, startTimeSpecified = true stores startTime's
				// current value, 0, so field 2 is then written as 0. Setting it to false
				// afterwards restores null.
				if (value == (_startTime == null))
				{
					_startTime = (value ? new uint?(startTime) : ((uint?)null));
				}
			}
		}

		private bool ShouldSerializestartTime()
		{
			return startTimeSpecified;
		}

		private void ResetstartTime()
		{
			startTimeSpecified = false;
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
