/*
 * Holds an optional unsigned prizeMoney (tag 1) and a repeated list of ClimbTowerAwardItem entries
 * (tag 2) as a protobuf-net message. prizeMoney reads 0 when absent and is only written when
 * prizeMoneySpecified is true. The list has no presence flag, so an empty list and a missing one
 * decode alike.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdClimbTowerInstanceGetDailyPrizeRes")]
	public class CmdClimbTowerInstanceGetDailyPrizeRes : IExtensible
	{
		private uint? _prizeMoney;
		[ProtoMember(1, IsRequired=false, Name="prizeMoney", DataFormat=DataFormat.TwosComplement)]
		public uint prizeMoney
		{
			get
			{
				uint? nullable = this._prizeMoney;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._prizeMoney = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool prizeMoneySpecified
		{
			get
			{
				return this._prizeMoney.HasValue;
			}
			set
			{
				// True only when presence would change. Setting true on an unset field stores an
				// explicit 0.
				bool flag = value == !this._prizeMoney.HasValue;
				if (flag)
				{
					this._prizeMoney = (value ? new uint?(this.prizeMoney) : null);
				}
			}
		}
		private bool ShouldSerializeprizeMoney()
		{
			return this.prizeMoneySpecified;
		}
		private void ResetprizeMoney()
		{
			this.prizeMoneySpecified = false;
		}
		/// <summary>
		/// A readonly reference that deserialization appends into, one entry per tag 2 record.
		/// </summary>
		private readonly List<ClimbTowerAwardItem> _prizeItems = new List<ClimbTowerAwardItem>();
		[ProtoMember(2, Name="prizeItems", DataFormat=DataFormat.Default)]
		public List<ClimbTowerAwardItem> prizeItems
		{
			get
			{
				return this._prizeItems;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
