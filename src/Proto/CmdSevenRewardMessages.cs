/*
 * Defines three protobuf-net messages whose optional uint fields all follow one pattern. Each
 * field has a nullable backing field and a getter that reports 0 when unset. Its setter marks the
 * field set, and a Specified/ShouldSerialize/Reset trio tells absent from 0. CmdSevenRewardDataNtf
 * holds receivedTime, receivedTimes and openTime at fields 1 to 3. CmdSevenRewardGetRes holds the
 * first two at the same numbers, and CmdSevenRewardGetReq carries only infoId at field 1. The
 * classes share no state, and each instance keeps its own extension store for unknown fields.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdSevenRewardDataNtf")]
	public class CmdSevenRewardDataNtf : IExtensible
	{
		/// <summary>
		/// receivedTime (field 1) and receivedTimes (field 2) differ by one letter but are separate
		/// optional values, each with its own flag and reset.
		/// </summary>
		private uint? _receivedTime;
		[ProtoMember(1, IsRequired=false, Name="receivedTime", DataFormat=DataFormat.TwosComplement)]
		public uint receivedTime
		{
			get
			{
				uint? nullable = this._receivedTime;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				// Any assignment marks the field set, so receivedTime = 0 is still written. Set
				// receivedTimeSpecified to false to leave it out.
				this._receivedTime = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool receivedTimeSpecified
		{
			get
			{
				return this._receivedTime.HasValue;
			}
			set
			{
				bool flag = value == !this._receivedTime.HasValue;
				if (flag)
				{
					this._receivedTime = (value ? new uint?(this.receivedTime) : null);
				}
			}
		}
		/// <summary>
		/// The serializer calls this private method by its naming convention to decide whether
		/// field 1 is written. It returns false while the backing field is null.
		/// </summary>
		private bool ShouldSerializereceivedTime()
		{
			return this.receivedTimeSpecified;
		}
		private void ResetreceivedTime()
		{
			this.receivedTimeSpecified = false;
		}
		private uint? _receivedTimes;
		[ProtoMember(2, IsRequired=false, Name="receivedTimes", DataFormat=DataFormat.TwosComplement)]
		public uint receivedTimes
		{
			get
			{
				uint? nullable = this._receivedTimes;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._receivedTimes = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool receivedTimesSpecified
		{
			get
			{
				return this._receivedTimes.HasValue;
			}
			set
			{
				bool flag = value == !this._receivedTimes.HasValue;
				if (flag)
				{
					this._receivedTimes = (value ? new uint?(this.receivedTimes) : null);
				}
			}
		}
		private bool ShouldSerializereceivedTimes()
		{
			return this.receivedTimesSpecified;
		}
		private void ResetreceivedTimes()
		{
			this.receivedTimesSpecified = false;
		}
		/// <summary>
		/// openTime at field 3 appears only in this class. A CmdSevenRewardGetRes payload read into
		/// this type leaves openTime unset and openTimeSpecified false.
		/// </summary>
		private uint? _openTime;
		[ProtoMember(3, IsRequired=false, Name="openTime", DataFormat=DataFormat.TwosComplement)]
		public uint openTime
		{
			get
			{
				uint? nullable = this._openTime;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._openTime = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool openTimeSpecified
		{
			get
			{
				return this._openTime.HasValue;
			}
			set
			{
				bool flag = value == !this._openTime.HasValue;
				if (flag)
				{
					this._openTime = (value ? new uint?(this.openTime) : null);
				}
			}
		}
		private bool ShouldSerializeopenTime()
		{
			return this.openTimeSpecified;
		}
		private void ResetopenTime()
		{
			this.openTimeSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdSevenRewardGetReq")]
	public class CmdSevenRewardGetReq : IExtensible
	{
		private uint? _infoId;
		/// <summary>
		/// DataFormat.TwosComplement writes infoId as a plain varint: 5 takes one byte and 300
		/// takes two.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name="infoId", DataFormat=DataFormat.TwosComplement)]
		public uint infoId
		{
			get
			{
				uint? nullable = this._infoId;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._infoId = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool infoIdSpecified
		{
			get
			{
				return this._infoId.HasValue;
			}
			set
			{
				// Worked case: after infoId = 5, infoIdSpecified = false evaluates false == !true,
				// so the field becomes null and the getter drops to 0. The earlier 5 is not kept
				// for a later true, which stores 0.
				bool flag = value == !this._infoId.HasValue;
				if (flag)
				{
					this._infoId = (value ? new uint?(this.infoId) : null);
				}
			}
		}
		private bool ShouldSerializeinfoId()
		{
			return this.infoIdSpecified;
		}
		private void ResetinfoId()
		{
			this.infoIdSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdSevenRewardGetRes")]
	public class CmdSevenRewardGetRes : IExtensible
	{
		/// <summary>
		/// These use the same numbers and types as fields 1 and 2 of CmdSevenRewardDataNtf, so the
		/// two classes read each other's values for these fields.
		/// </summary>
		private uint? _receivedTime;
		[ProtoMember(1, IsRequired=false, Name="receivedTime", DataFormat=DataFormat.TwosComplement)]
		public uint receivedTime
		{
			get
			{
				uint? nullable = this._receivedTime;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._receivedTime = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool receivedTimeSpecified
		{
			get
			{
				return this._receivedTime.HasValue;
			}
			set
			{
				bool flag = value == !this._receivedTime.HasValue;
				if (flag)
				{
					this._receivedTime = (value ? new uint?(this.receivedTime) : null);
				}
			}
		}
		private bool ShouldSerializereceivedTime()
		{
			return this.receivedTimeSpecified;
		}
		private void ResetreceivedTime()
		{
			this.receivedTimeSpecified = false;
		}
		private uint? _receivedTimes;
		[ProtoMember(2, IsRequired=false, Name="receivedTimes", DataFormat=DataFormat.TwosComplement)]
		public uint receivedTimes
		{
			get
			{
				uint? nullable = this._receivedTimes;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._receivedTimes = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool receivedTimesSpecified
		{
			get
			{
				return this._receivedTimes.HasValue;
			}
			set
			{
				bool flag = value == !this._receivedTimes.HasValue;
				if (flag)
				{
					this._receivedTimes = (value ? new uint?(this.receivedTimes) : null);
				}
			}
		}
		private bool ShouldSerializereceivedTimes()
		{
			return this.receivedTimesSpecified;
		}
		private void ResetreceivedTimes()
		{
			this.receivedTimesSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
