/*
 * Describes sweep state as a protobuf-net message. It has two optional unsigned numbers,
 * curSweepCount and nextSweepTime (tags 1 and 2), and a repeated list of ClimbTowerSeepAward
 * entries (tag 3), each of which nests its own award item list. The scalar fields keep presence in
 * nullable backing fields, exposed through Specified flags that protobuf-net consults via
 * ShouldSerialize. As a result, an unset count is omitted rather than written as 0.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	[Serializable, ProtoContract(Name="ClimbTowerSweepData")]
	public class ClimbTowerSweepData : IExtensible
	{
		/// <summary>
		/// A null value means tag 1 is absent. An explicit 0 is still written.
		/// </summary>
		private uint? _curSweepCount;
		[ProtoMember(1, IsRequired=false, Name="curSweepCount", DataFormat=DataFormat.TwosComplement)]
		public uint curSweepCount
		{
			get
			{
				uint? nullable = this._curSweepCount;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._curSweepCount = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool curSweepCountSpecified
		{
			get
			{
				return this._curSweepCount.HasValue;
			}
			set
			{
				// Compares the requested presence with the current one. For example, with
				// curSweepCount unset, passing true gives true == true, and the next line stores 0
				// as an explicit value.
				bool flag = value == !this._curSweepCount.HasValue;
				if (flag)
				{
					this._curSweepCount = (value ? new uint?(this.curSweepCount) : null);
				}
			}
		}
		private bool ShouldSerializecurSweepCount()
		{
			return this.curSweepCountSpecified;
		}
		private void ResetcurSweepCount()
		{
			this.curSweepCountSpecified = false;
		}
		private uint? _nextSweepTime;
		[ProtoMember(2, IsRequired=false, Name="nextSweepTime", DataFormat=DataFormat.TwosComplement)]
		public uint nextSweepTime
		{
			get
			{
				uint? nullable = this._nextSweepTime;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._nextSweepTime = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool nextSweepTimeSpecified
		{
			get
			{
				return this._nextSweepTime.HasValue;
			}
			set
			{
				bool flag = value == !this._nextSweepTime.HasValue;
				if (flag)
				{
					this._nextSweepTime = (value ? new uint?(this.nextSweepTime) : null);
				}
			}
		}
		private bool ShouldSerializenextSweepTime()
		{
			return this.nextSweepTimeSpecified;
		}
		private void ResetnextSweepTime()
		{
			this.nextSweepTimeSpecified = false;
		}
		/// <summary>
		/// This is a read-only reference: callers and the deserializer fill or clear this same
		/// list. Each entry is written under tag 3 in list order.
		/// </summary>
		private readonly List<ClimbTowerSeepAward> _sweepAwards = new List<ClimbTowerSeepAward>();
		[ProtoMember(3, Name="sweepAwards", DataFormat=DataFormat.Default)]
		public List<ClimbTowerSeepAward> sweepAwards
		{
			get
			{
				return this._sweepAwards;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
