/*
 * Describes a response message with five optional scalar fields at tags 1 to 5. Each value sits in
 * a nullable backing field, so an unset value can be told apart from an explicit zero. The public
 * property reads 0 when the field is unset. Before writing a field, protobuf-net calls the
 * matching private ShouldSerialize method, which reads the Specified flag, and the Reset method
 * clears that flag. The property setter always marks the field as set, even when the value
 * assigned is 0.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdOnlineRewardGetRes")]
	public class CmdOnlineRewardGetRes : IExtensible
	{
		/// <summary>
		/// Null means the field was absent on the wire or never assigned, and
		/// ShouldSerializereceivedTime depends on that distinction.
		/// </summary>
		private uint? _receivedTime;
		/// <summary>
		/// TwosComplement selects plain varint encoding, so small values take one byte and values
		/// near uint.MaxValue take five.
		/// </summary>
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
				// The flag is true only when the requested state differs from the current one, so
				// setting true on a field that already has a value keeps that value instead of
				// overwriting it.
				bool flag = value == !this._receivedTime.HasValue;
				if (flag)
				{
					// Turning the flag on for an absent field stores the getter's default. For
					// example, setting receivedTimeSpecified to true on a fresh instance leaves
					// receivedTime at 0, but tag 1 is now emitted with value 0.
					this._receivedTime = (value ? new uint?(this.receivedTime) : null);
				}
			}
		}
		/// <summary>
		/// protobuf-net finds this private method through its name pattern and skips the member
		/// when it returns false.
		/// </summary>
		private bool ShouldSerializereceivedTime()
		{
			return this.receivedTimeSpecified;
		}
		/// <summary>
		/// Goes through the Specified setter, so the backing field returns to null and the getter
		/// reads 0 again.
		/// </summary>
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
		private uint? _storedOnlineTime;
		[ProtoMember(3, IsRequired=false, Name="storedOnlineTime", DataFormat=DataFormat.TwosComplement)]
		public uint storedOnlineTime
		{
			get
			{
				uint? nullable = this._storedOnlineTime;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._storedOnlineTime = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool storedOnlineTimeSpecified
		{
			get
			{
				return this._storedOnlineTime.HasValue;
			}
			set
			{
				bool flag = value == !this._storedOnlineTime.HasValue;
				if (flag)
				{
					this._storedOnlineTime = (value ? new uint?(this.storedOnlineTime) : null);
				}
			}
		}
		private bool ShouldSerializestoredOnlineTime()
		{
			return this.storedOnlineTimeSpecified;
		}
		private void ResetstoredOnlineTime()
		{
			this.storedOnlineTimeSpecified = false;
		}
		private uint? _lastEndStoreTime;
		[ProtoMember(4, IsRequired=false, Name="lastEndStoreTime", DataFormat=DataFormat.TwosComplement)]
		public uint lastEndStoreTime
		{
			get
			{
				uint? nullable = this._lastEndStoreTime;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._lastEndStoreTime = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool lastEndStoreTimeSpecified
		{
			get
			{
				return this._lastEndStoreTime.HasValue;
			}
			set
			{
				bool flag = value == !this._lastEndStoreTime.HasValue;
				if (flag)
				{
					this._lastEndStoreTime = (value ? new uint?(this.lastEndStoreTime) : null);
				}
			}
		}
		private bool ShouldSerializelastEndStoreTime()
		{
			return this.lastEndStoreTimeSpecified;
		}
		private void ResetlastEndStoreTime()
		{
			this.lastEndStoreTimeSpecified = false;
		}
		/// <summary>
		/// Unlike the four uint fields before it, infoId is a signed int, so under TwosComplement a
		/// negative value is sign-extended and encoded as a ten-byte varint.
		/// </summary>
		private int? _infoId;
		[ProtoMember(5, IsRequired=false, Name="infoId", DataFormat=DataFormat.TwosComplement)]
		public int infoId
		{
			get
			{
				int? nullable = this._infoId;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._infoId = new int?(value);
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
				bool flag = value == !this._infoId.HasValue;
				if (flag)
				{
					this._infoId = (value ? new int?(this.infoId) : null);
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
		/// <summary>
		/// Holds fields the decoder did not recognise so they can be written back on
		/// re-serialisation. Extensible.GetExtensionObject creates it lazily when createIfMissing
		/// is true.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
