/*
 * Pairs an optional unsigned tollGate (tag 1) with a repeated list of ClimbTowerAwardItem entries
 * (tag 2) as a protobuf-net message. tollGate follows the nullable-plus-Specified pattern and
 * reads 0 when absent. The list has no presence flag, so an empty list simply writes nothing.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	[Serializable, ProtoContract(Name="ClimbTowerSeepAward")]
	public class ClimbTowerSeepAward : IExtensible
	{
		private uint? _tollGate;
		[ProtoMember(1, IsRequired=false, Name="tollGate", DataFormat=DataFormat.TwosComplement)]
		public uint tollGate
		{
			get
			{
				uint? nullable = this._tollGate;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._tollGate = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool tollGateSpecified
		{
			get
			{
				return this._tollGate.HasValue;
			}
			set
			{
				bool flag = value == !this._tollGate.HasValue;
				if (flag)
				{
					this._tollGate = (value ? new uint?(this.tollGate) : null);
				}
			}
		}
		private bool ShouldSerializetollGate()
		{
			return this.tollGateSpecified;
		}
		private void ResettollGate()
		{
			this.tollGateSpecified = false;
		}
		/// <summary>
		/// The list is created once and never replaced. Because the property has no setter,
		/// deserialization appends incoming items to this instance, so reading into a reused object
		/// adds to what it already holds.
		/// </summary>
		private readonly List<ClimbTowerAwardItem> _awardItems = new List<ClimbTowerAwardItem>();
		[ProtoMember(2, Name="awardItems", DataFormat=DataFormat.Default)]
		public List<ClimbTowerAwardItem> awardItems
		{
			get
			{
				return this._awardItems;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
