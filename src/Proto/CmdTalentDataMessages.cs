/*
 * Defines a protobuf-net notification holding two optional uint counters and one nested
 * OccupationTalent message. The counters use the nullable presence pattern, where an absent value
 * reads 0, while the nested message uses null to mean absent.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdTalentInfoNtf")]
	public class CmdTalentInfoNtf : IExtensible
	{
		private uint? _totalpoint;
		[ProtoMember(1, IsRequired=false, Name="totalpoint", DataFormat=DataFormat.TwosComplement)]
		public uint totalpoint
		{
			get
			{
				uint? nullable = this._totalpoint;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._totalpoint = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool totalpointSpecified
		{
			get
			{
				return this._totalpoint.HasValue;
			}
			set
			{
				// Changes state only when the request differs from the current presence; turning
				// presence on stores 0 unless a value is already held.
				bool flag = value == !this._totalpoint.HasValue;
				if (flag)
				{
					this._totalpoint = (value ? new uint?(this.totalpoint) : null);
				}
			}
		}
		private bool ShouldSerializetotalpoint()
		{
			return this.totalpointSpecified;
		}
		private void Resettotalpoint()
		{
			this.totalpointSpecified = false;
		}
		private uint? _buypoint;
		[ProtoMember(2, IsRequired=false, Name="buypoint", DataFormat=DataFormat.TwosComplement)]
		public uint buypoint
		{
			get
			{
				uint? nullable = this._buypoint;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._buypoint = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool buypointSpecified
		{
			get
			{
				return this._buypoint.HasValue;
			}
			set
			{
				bool flag = value == !this._buypoint.HasValue;
				if (flag)
				{
					this._buypoint = (value ? new uint?(this.buypoint) : null);
				}
			}
		}
		private bool ShouldSerializebuypoint()
		{
			return this.buypointSpecified;
		}
		private void Resetbuypoint()
		{
			this.buypointSpecified = false;
		}
		private OccupationTalent _occtalent;
		/// <summary>
		/// A message-typed field with no Specified pair, so presence is the reference itself. Null
		/// is omitted on write, and an absent tag leaves the field null after a read.
		/// </summary>
		[ProtoMember(3, IsRequired=false, Name="occtalent", DataFormat=DataFormat.Default), DefaultValue(null)]
		public OccupationTalent occtalent
		{
			get
			{
				return this._occtalent;
			}
			set
			{
				this._occtalent = value;
			}
		}
		private IExtension extensionObject;
		/// <summary>
		/// Unknown tags from the wire are kept per instance here and written back if the message is
		/// reserialized.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
