/*
 * Declares a single notification with seven optional scalars at tags 1 to 7 and two repeated
 * PVPItemInfo lists at tags 8 and 9. The scalars use the nullable-plus-Specified pattern: the
 * getter yields 0 or false when a field is unset, and ShouldSerialize decides whether the field is
 * written. The lists have no setter, and protobuf-net fills them in place as it decodes the
 * repeated entries.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdPVPInstanceEndNtf")]
	public class CmdPVPInstanceEndNtf : IExtensible
	{
		/// <summary>
		/// Signed id kept as a nullable, and insInfoIdSpecified is the only way to tell an id that
		/// was not sent from id 0.
		/// </summary>
		private int? _insInfoId;
		[ProtoMember(1, IsRequired=false, Name="insInfoId", DataFormat=DataFormat.TwosComplement)]
		public int insInfoId
		{
			get
			{
				int? nullable = this._insInfoId;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._insInfoId = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool insInfoIdSpecified
		{
			get
			{
				return this._insInfoId.HasValue;
			}
			set
			{
				bool flag = value == !this._insInfoId.HasValue;
				if (flag)
				{
					this._insInfoId = (value ? new int?(this.insInfoId) : null);
				}
			}
		}
		private bool ShouldSerializeinsInfoId()
		{
			return this.insInfoIdSpecified;
		}
		private void ResetinsInfoId()
		{
			this.insInfoIdSpecified = false;
		}
		/// <summary>
		/// result is a signed int, so under TwosComplement a value such as -1 is written as a
		/// ten-byte varint rather than one byte.
		/// </summary>
		private int? _result;
		[ProtoMember(2, IsRequired=false, Name="result", DataFormat=DataFormat.TwosComplement)]
		public int result
		{
			get
			{
				int? nullable = this._result;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._result = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool resultSpecified
		{
			get
			{
				return this._result.HasValue;
			}
			set
			{
				bool flag = value == !this._result.HasValue;
				if (flag)
				{
					this._result = (value ? new int?(this.result) : null);
				}
			}
		}
		private bool ShouldSerializeresult()
		{
			return this.resultSpecified;
		}
		private void Resetresult()
		{
			this.resultSpecified = false;
		}
		/// <summary>
		/// A nullable bool has three states: unset, false and true. bgrading reads false for both
		/// unset and false, so use bgradingSpecified to separate them.
		/// </summary>
		private bool? _bgrading;
		/// <summary>
		/// With DataFormat.Default a bool is written as a single varint byte, 0 or 1, after its
		/// tag.
		/// </summary>
		[ProtoMember(3, IsRequired=false, Name="bgrading", DataFormat=DataFormat.Default)]
		public bool bgrading
		{
			get
			{
				bool? nullable = this._bgrading;
				if (!nullable.HasValue)
				{
					return false;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._bgrading = new bool?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool bgradingSpecified
		{
			get
			{
				return this._bgrading.HasValue;
			}
			set
			{
				bool flag = value == !this._bgrading.HasValue;
				if (flag)
				{
					this._bgrading = (value ? new bool?(this.bgrading) : null);
				}
			}
		}
		private bool ShouldSerializebgrading()
		{
			return this.bgradingSpecified;
		}
		private void Resetbgrading()
		{
			this.bgradingSpecified = false;
		}
		private int? _oldEloValue;
		[ProtoMember(4, IsRequired=false, Name="oldEloValue", DataFormat=DataFormat.TwosComplement)]
		public int oldEloValue
		{
			get
			{
				int? nullable = this._oldEloValue;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._oldEloValue = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool oldEloValueSpecified
		{
			get
			{
				return this._oldEloValue.HasValue;
			}
			set
			{
				// Clearing the flag sets _oldEloValue to null. The getter then returns 0 and tag 4
				// is no longer written.
				bool flag = value == !this._oldEloValue.HasValue;
				if (flag)
				{
					this._oldEloValue = (value ? new int?(this.oldEloValue) : null);
				}
			}
		}
		private bool ShouldSerializeoldEloValue()
		{
			return this.oldEloValueSpecified;
		}
		private void ResetoldEloValue()
		{
			this.oldEloValueSpecified = false;
		}
		/// <summary>
		/// Signed like oldEloValue, so negative values round-trip unchanged. The getter returns 0
		/// when tag 5 was absent.
		/// </summary>
		private int? _changeElo;
		[ProtoMember(5, IsRequired=false, Name="changeElo", DataFormat=DataFormat.TwosComplement)]
		public int changeElo
		{
			get
			{
				int? nullable = this._changeElo;
				if (!nullable.HasValue)
				{
					return 0;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._changeElo = new int?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool changeEloSpecified
		{
			get
			{
				return this._changeElo.HasValue;
			}
			set
			{
				bool flag = value == !this._changeElo.HasValue;
				if (flag)
				{
					this._changeElo = (value ? new int?(this.changeElo) : null);
				}
			}
		}
		private bool ShouldSerializechangeElo()
		{
			return this.changeEloSpecified;
		}
		private void ResetchangeElo()
		{
			this.changeEloSpecified = false;
		}
		/// <summary>
		/// exp and money are unsigned, so assigning a negative int needs a cast that wraps; for
		/// example, (uint)-1 becomes 4294967295.
		/// </summary>
		private uint? _exp;
		[ProtoMember(6, IsRequired=false, Name="exp", DataFormat=DataFormat.TwosComplement)]
		public uint exp
		{
			get
			{
				uint? nullable = this._exp;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._exp = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool expSpecified
		{
			get
			{
				return this._exp.HasValue;
			}
			set
			{
				bool flag = value == !this._exp.HasValue;
				if (flag)
				{
					this._exp = (value ? new uint?(this.exp) : null);
				}
			}
		}
		private bool ShouldSerializeexp()
		{
			return this.expSpecified;
		}
		private void Resetexp()
		{
			this.expSpecified = false;
		}
		private uint? _money;
		[ProtoMember(7, IsRequired=false, Name="money", DataFormat=DataFormat.TwosComplement)]
		public uint money
		{
			get
			{
				uint? nullable = this._money;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._money = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool moneySpecified
		{
			get
			{
				return this._money.HasValue;
			}
			set
			{
				bool flag = value == !this._money.HasValue;
				if (flag)
				{
					this._money = (value ? new uint?(this.money) : null);
				}
			}
		}
		private bool ShouldSerializemoney()
		{
			return this.moneySpecified;
		}
		private void Resetmoney()
		{
			this.moneySpecified = false;
		}
		/// <summary>
		/// A readonly reference with no setter, so protobuf-net appends decoded entries to this
		/// existing list. Decoding into an instance that already holds items adds to them rather
		/// than replacing them.
		/// </summary>
		private readonly List<PVPItemInfo> _items = new List<PVPItemInfo>();
		[ProtoMember(8, Name="items", DataFormat=DataFormat.Default)]
		public List<PVPItemInfo> items
		{
			get
			{
				return this._items;
			}
		}
		/// <summary>
		/// A separate list at tag 9. Entries keep their order within each list, and an empty list
		/// writes no bytes.
		/// </summary>
		private readonly List<PVPItemInfo> _rankItems = new List<PVPItemInfo>();
		[ProtoMember(9, Name="rankItems", DataFormat=DataFormat.Default)]
		public List<PVPItemInfo> rankItems
		{
			get
			{
				return this._rankItems;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
