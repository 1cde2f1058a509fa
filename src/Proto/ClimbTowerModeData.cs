/*
 * Holds four optional unsigned numbers, tagged 1 to 4, as a protobuf-net message. Each value sits
 * in a nullable field, so "never set" stays distinct from zero. The public property reads 0 when
 * the field is unset. Its Specified companion reports and toggles presence. The private
 * ShouldSerialize and Reset methods, which protobuf-net finds by their naming pattern, route
 * serialization through that same flag. Fields the contract does not declare are kept in the
 * extension object, so they survive being read and written again.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	[Serializable, ProtoContract(Name="ClimbTowerModeData")]
	public class ClimbTowerModeData : IExtensible
	{
		/// <summary>
		/// Null means tag 1 was never set or was cleared. Any stored value, including 0, counts as
		/// present and is serialized.
		/// </summary>
		private uint? _curMode;
		[ProtoMember(1, IsRequired=false, Name="curMode", DataFormat=DataFormat.TwosComplement)]
		public uint curMode
		{
			get
			{
				// An unset field reads as 0, so callers can't tell an absent field from an
				// explicit 0 without checking curModeSpecified.
				uint? nullable = this._curMode;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				// Any assignment, even of 0, marks the field present.
				this._curMode = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool curModeSpecified
		{
			get
			{
				return this._curMode.HasValue;
			}
			set
			{
				// This is true only when the requested presence differs from the current one. For
				// example, asking for true while 5 is stored gives true == false, so nothing
				// changes.
				bool flag = value == !this._curMode.HasValue;
				if (flag)
				{
					// Turning presence on stores the getter's result, which is 0 when unset, so
					// the field becomes an explicit 0. Turning it off drops the value to null.
					this._curMode = (value ? new uint?(this.curMode) : null);
				}
			}
		}
		private bool ShouldSerializecurMode()
		{
			return this.curModeSpecified;
		}
		private void ResetcurMode()
		{
			this.curModeSpecified = false;
		}
		private uint? _curTollGate;
		[ProtoMember(2, IsRequired=false, Name="curTollGate", DataFormat=DataFormat.TwosComplement)]
		public uint curTollGate
		{
			get
			{
				uint? nullable = this._curTollGate;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._curTollGate = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool curTollGateSpecified
		{
			get
			{
				return this._curTollGate.HasValue;
			}
			set
			{
				bool flag = value == !this._curTollGate.HasValue;
				if (flag)
				{
					this._curTollGate = (value ? new uint?(this.curTollGate) : null);
				}
			}
		}
		private bool ShouldSerializecurTollGate()
		{
			return this.curTollGateSpecified;
		}
		private void ResetcurTollGate()
		{
			this.curTollGateSpecified = false;
		}
		private uint? _lastPassedMode;
		[ProtoMember(3, IsRequired=false, Name="lastPassedMode", DataFormat=DataFormat.TwosComplement)]
		public uint lastPassedMode
		{
			get
			{
				uint? nullable = this._lastPassedMode;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._lastPassedMode = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool lastPassedModeSpecified
		{
			get
			{
				return this._lastPassedMode.HasValue;
			}
			set
			{
				bool flag = value == !this._lastPassedMode.HasValue;
				if (flag)
				{
					this._lastPassedMode = (value ? new uint?(this.lastPassedMode) : null);
				}
			}
		}
		private bool ShouldSerializelastPassedMode()
		{
			return this.lastPassedModeSpecified;
		}
		private void ResetlastPassedMode()
		{
			this.lastPassedModeSpecified = false;
		}
		private uint? _nextDailyPrizeTime;
		[ProtoMember(4, IsRequired=false, Name="nextDailyPrizeTime", DataFormat=DataFormat.TwosComplement)]
		public uint nextDailyPrizeTime
		{
			get
			{
				uint? nullable = this._nextDailyPrizeTime;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._nextDailyPrizeTime = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool nextDailyPrizeTimeSpecified
		{
			get
			{
				return this._nextDailyPrizeTime.HasValue;
			}
			set
			{
				bool flag = value == !this._nextDailyPrizeTime.HasValue;
				if (flag)
				{
					this._nextDailyPrizeTime = (value ? new uint?(this.nextDailyPrizeTime) : null);
				}
			}
		}
		private bool ShouldSerializenextDailyPrizeTime()
		{
			return this.nextDailyPrizeTimeSpecified;
		}
		private void ResetnextDailyPrizeTime()
		{
			this.nextDailyPrizeTimeSpecified = false;
		}
		private IExtension extensionObject;
		/// <summary>
		/// Creates the unknown-field store on demand only when createIfMissing is true.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
