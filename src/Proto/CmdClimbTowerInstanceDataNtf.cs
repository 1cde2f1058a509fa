/*
 * Bundles climb-tower state into one protobuf-net message. It holds a nested ClimbTowerModeData
 * (tag 1), a nested ClimbTowerSweepData (tag 2), and two optional unsigned numbers, modeRecord and
 * tollGateRecord (tags 3 and 4). The nested parts use a plain null reference for absence. The
 * numbers use the nullable-plus-Specified pattern and read 0 when unset.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdClimbTowerInstanceDataNtf")]
	public class CmdClimbTowerInstanceDataNtf : IExtensible
	{
		/// <summary>
		/// Null means tag 1 is absent, and DefaultValue(null) lets the serializer skip it. A reader
		/// must check for null before reaching into the nested fields.
		/// </summary>
		private ClimbTowerModeData _modeData;
		[DefaultValue(null), ProtoMember(1, IsRequired=false, Name="modeData", DataFormat=DataFormat.Default)]
		public ClimbTowerModeData modeData
		{
			get
			{
				return this._modeData;
			}
			set
			{
				this._modeData = value;
			}
		}
		private ClimbTowerSweepData _sweepData;
		[DefaultValue(null), ProtoMember(2, IsRequired=false, Name="sweepData", DataFormat=DataFormat.Default)]
		public ClimbTowerSweepData sweepData
		{
			get
			{
				return this._sweepData;
			}
			set
			{
				this._sweepData = value;
			}
		}
		/// <summary>
		/// Kept nullable so that a record of 0 stays distinguishable from no record, via
		/// modeRecordSpecified.
		/// </summary>
		private uint? _modeRecord;
		[ProtoMember(3, IsRequired=false, Name="modeRecord", DataFormat=DataFormat.TwosComplement)]
		public uint modeRecord
		{
			get
			{
				uint? nullable = this._modeRecord;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._modeRecord = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool modeRecordSpecified
		{
			get
			{
				return this._modeRecord.HasValue;
			}
			set
			{
				bool flag = value == !this._modeRecord.HasValue;
				if (flag)
				{
					this._modeRecord = (value ? new uint?(this.modeRecord) : null);
				}
			}
		}
		private bool ShouldSerializemodeRecord()
		{
			return this.modeRecordSpecified;
		}
		private void ResetmodeRecord()
		{
			this.modeRecordSpecified = false;
		}
		private uint? _tollGateRecord;
		[ProtoMember(4, IsRequired=false, Name="tollGateRecord", DataFormat=DataFormat.TwosComplement)]
		public uint tollGateRecord
		{
			get
			{
				uint? nullable = this._tollGateRecord;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._tollGateRecord = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool tollGateRecordSpecified
		{
			get
			{
				return this._tollGateRecord.HasValue;
			}
			set
			{
				// Acts only on a change of presence. Setting false while a value is stored nulls
				// it; setting true while unset stores 0.
				bool flag = value == !this._tollGateRecord.HasValue;
				if (flag)
				{
					this._tollGateRecord = (value ? new uint?(this.tollGateRecord) : null);
				}
			}
		}
		private bool ShouldSerializetollGateRecord()
		{
			return this.tollGateRecordSpecified;
		}
		private void ResettollGateRecord()
		{
			this.tollGateRecordSpecified = false;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
