/*
 * Three protobuf-net message contracts that carry WingData records. The first holds one optional
 * WingData. The second wraps one with two optional unsigned counters. The third pairs a counter
 * with a repeated WingData list. Every scalar is kept in a nullable backing field, so an unset
 * field and an explicit zero stay distinct on the wire. The getter hides that difference by
 * returning 0, and the paired Specified property exposes it. protobuf-net matches the
 * ShouldSerialize methods to their property by exact name, so a rename must keep them in step.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdWingActiveRes")]
	public class CmdWingActiveRes : IExtensible
	{
		/// <summary>
		/// A null reference means the field is absent: nothing is written for it, and after reading
		/// it stays null unless field 1 arrived.
		/// </summary>
		private WingData _wing;
		[ProtoMember(1, IsRequired=false, Name="wing", DataFormat=DataFormat.Default), DefaultValue(null)]
		public WingData wing
		{
			get
			{
				return this._wing;
			}
			set
			{
				this._wing = value;
			}
		}
		private IExtension extensionObject;
		/// <summary>
		/// Wire fields this class does not declare are kept in extensionObject, which is created
		/// only when createIfMissing is true, so they are written back out on reserialization.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdWingEnhanceRes")]
	public class CmdWingEnhanceRes : IExtensible
	{
		/// <summary>
		/// Null means unset, and the getter turns that into 0, so reading luckyValue cannot tell
		/// unset from a real zero; use luckyValueSpecified for that.
		/// </summary>
		private uint? _luckyValue;
		/// <summary>
		/// Example: luckyValue = 5 is written as tag byte 0x08 followed by varint 0x05.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name="luckyValue", DataFormat=DataFormat.TwosComplement)]
		public uint luckyValue
		{
			get
			{
				uint? nullable = this._luckyValue;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._luckyValue = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool luckyValueSpecified
		{
			get
			{
				return this._luckyValue.HasValue;
			}
			set
			{
				// Acts only when the requested state differs from the current one. Setting true on
				// an unset field stores the getter's 0, setting false clears it to null, and
				// repeating the current state keeps any stored value.
				bool flag = value == !this._luckyValue.HasValue;
				if (flag)
				{
					this._luckyValue = (value ? new uint?(this.luckyValue) : null);
				}
			}
		}
		/// <summary>
		/// protobuf-net skips field 1 when this returns false, so an unset counter produces no
		/// bytes at all.
		/// </summary>
		private bool ShouldSerializeluckyValue()
		{
			return this.luckyValueSpecified;
		}
		private void ResetluckyValue()
		{
			this.luckyValueSpecified = false;
		}
		private WingData _wing;
		[ProtoMember(2, IsRequired=false, Name="wing", DataFormat=DataFormat.Default), DefaultValue(null)]
		public WingData wing
		{
			get
			{
				return this._wing;
			}
			set
			{
				this._wing = value;
			}
		}
		private uint? _useTicketNum;
		/// <summary>
		/// Example: useTicketNum = 300 encodes as tag 0x18 followed by the varint bytes 0xAC 0x02.
		/// </summary>
		[ProtoMember(3, IsRequired=false, Name="useTicketNum", DataFormat=DataFormat.TwosComplement)]
		public uint useTicketNum
		{
			get
			{
				uint? nullable = this._useTicketNum;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._useTicketNum = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool useTicketNumSpecified
		{
			get
			{
				return this._useTicketNum.HasValue;
			}
			set
			{
				bool flag = value == !this._useTicketNum.HasValue;
				if (flag)
				{
					this._useTicketNum = (value ? new uint?(this.useTicketNum) : null);
				}
			}
		}
		private bool ShouldSerializeuseTicketNum()
		{
			return this.useTicketNumSpecified;
		}
		private void ResetuseTicketNum()
		{
			this.useTicketNumSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name="CmdWingListNtf")]
	public class CmdWingListNtf : IExtensible
	{
		private uint? _luckyValu;
		[ProtoMember(1, IsRequired=false, Name="luckyValu", DataFormat=DataFormat.TwosComplement)]
		public uint luckyValu
		{
			get
			{
				uint? nullable = this._luckyValu;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._luckyValu = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool luckyValuSpecified
		{
			get
			{
				return this._luckyValu.HasValue;
			}
			set
			{
				bool flag = value == !this._luckyValu.HasValue;
				if (flag)
				{
					this._luckyValu = (value ? new uint?(this.luckyValu) : null);
				}
			}
		}
		private bool ShouldSerializeluckyValu()
		{
			return this.luckyValuSpecified;
		}
		private void ResetluckyValu()
		{
			this.luckyValuSpecified = false;
		}
		/// <summary>
		/// Readonly and getter-only: deserialization appends to this existing list, one
		/// length-delimited WingData for each field 2 entry, and an empty list writes nothing.
		/// </summary>
		private readonly List<WingData> _wing = new List<WingData>();
		[ProtoMember(2, Name="wing", DataFormat=DataFormat.Default)]
		public List<WingData> wing
		{
			get
			{
				return this._wing;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
