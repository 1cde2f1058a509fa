/*
 * Declares two protobuf-net messages built on SevenDayAchieve lists. CmdSevenAchieveDataNtf pairs
 * an optional openTime at field 1 with a list at field 2. CmdSevenAchieveUpdateNtf carries a uint
 * day list at field 1 beside a SevenDayAchieve list at field 2, and no code here ties the two
 * lists' lengths together.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdSevenAchieveDataNtf")]
	public class CmdSevenAchieveDataNtf : IExtensible
	{
		/// <summary>
		/// Null means openTime was never set. The getter returns 0 in that case too, so only
		/// openTimeSpecified tells a missing value from 0.
		/// </summary>
		private uint? _openTime;
		[ProtoMember(1, IsRequired=false, Name="openTime", DataFormat=DataFormat.TwosComplement)]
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
				// The flag changes state only on a real switch. With openTime unset,
				// openTimeSpecified = true evaluates true == !false, stores the getter's 0, and
				// the field is then written as 0. Setting false on a set field clears it.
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
		private readonly List<SevenDayAchieve> _sevenAchieve = new List<SevenDayAchieve>();
		[ProtoMember(2, Name="sevenAchieve", DataFormat=DataFormat.Default)]
		public List<SevenDayAchieve> sevenAchieve
		{
			get
			{
				return this._sevenAchieve;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdSevenAchieveUpdateNtf")]
	public class CmdSevenAchieveUpdateNtf : IExtensible
	{
		/// <summary>
		/// IsPacked isn't set, so each day value is written as its own tagged varint under field 1.
		/// </summary>
		private readonly List<uint> _day = new List<uint>();
		[ProtoMember(1, Name="day", DataFormat=DataFormat.TwosComplement)]
		public List<uint> day
		{
			get
			{
				return this._day;
			}
		}
		private readonly List<SevenDayAchieve> _dayAchieve = new List<SevenDayAchieve>();
		[ProtoMember(2, Name="dayAchieve", DataFormat=DataFormat.Default)]
		public List<SevenDayAchieve> dayAchieve
		{
			get
			{
				return this._dayAchieve;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
