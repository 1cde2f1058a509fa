/*
 * Reports the outcome of a climb-tower instance as a protobuf-net message. It carries a signed
 * insInfoId, a bool result, and unsigned nextInsInfoId, coin and exp values (tags 1 to 5), plus a
 * repeated list of ClimbTowerAwardItem entries (tag 6). Every scalar sits in a nullable field with
 * a Specified flag and a ShouldSerialize hook. Only fields actually set are written, and unset
 * ones read back as 0 or false. insInfoId is signed while nextInsInfoId is unsigned, so a caller
 * comparing the two must convert one of them.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
	[Serializable, ProtoContract(Name="CmdClimbTowerInstanceEndNtf")]
	public class CmdClimbTowerInstanceEndNtf : IExtensible
	{
		/// <summary>
		/// Signed, unlike the other numbers here. With TwosComplement, a negative value is written
		/// as a ten-byte varint rather than zigzag-encoded.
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
		/// DataFormat.Default encodes the bool as a varint of 0 or 1.
		/// </summary>
		private bool? _result;
		[ProtoMember(2, IsRequired=false, Name="result", DataFormat=DataFormat.Default)]
		public bool result
		{
			get
			{
				// Unset reads as false, so a missing result and an explicit false look the same
				// unless resultSpecified is checked.
				bool? flag = this._result;
				if (!flag.HasValue)
				{
					return false;
				}
				return flag.GetValueOrDefault();
			}
			set
			{
				this._result = new bool?(value);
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
				// This is the same toggle as the numeric flags. For example, resultSpecified =
				// true on an unset field stores an explicit false, which is then serialized as
				// present.
				bool flag = value == !this._result.HasValue;
				if (flag)
				{
					this._result = (value ? new bool?(this.result) : null);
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
		private uint? _nextInsInfoId;
		[ProtoMember(3, IsRequired=false, Name="nextInsInfoId", DataFormat=DataFormat.TwosComplement)]
		public uint nextInsInfoId
		{
			get
			{
				uint? nullable = this._nextInsInfoId;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._nextInsInfoId = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool nextInsInfoIdSpecified
		{
			get
			{
				return this._nextInsInfoId.HasValue;
			}
			set
			{
				bool flag = value == !this._nextInsInfoId.HasValue;
				if (flag)
				{
					this._nextInsInfoId = (value ? new uint?(this.nextInsInfoId) : null);
				}
			}
		}
		private bool ShouldSerializenextInsInfoId()
		{
			return this.nextInsInfoIdSpecified;
		}
		private void ResetnextInsInfoId()
		{
			this.nextInsInfoIdSpecified = false;
		}
		/// <summary>
		/// If left unset, the coin amount is omitted from the message and reads back as 0.
		/// </summary>
		private uint? _coin;
		[ProtoMember(4, IsRequired=false, Name="coin", DataFormat=DataFormat.TwosComplement)]
		public uint coin
		{
			get
			{
				uint? nullable = this._coin;
				if (!nullable.HasValue)
				{
					return 0u;
				}
				return nullable.GetValueOrDefault();
			}
			set
			{
				this._coin = new uint?(value);
			}
		}
		[XmlIgnore, Browsable(false)]
		public bool coinSpecified
		{
			get
			{
				return this._coin.HasValue;
			}
			set
			{
				bool flag = value == !this._coin.HasValue;
				if (flag)
				{
					this._coin = (value ? new uint?(this.coin) : null);
				}
			}
		}
		private bool ShouldSerializecoin()
		{
			return this.coinSpecified;
		}
		private void Resetcoin()
		{
			this.coinSpecified = false;
		}
		private uint? _exp;
		[ProtoMember(5, IsRequired=false, Name="exp", DataFormat=DataFormat.TwosComplement)]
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
		/// <summary>
		/// Readonly, with a getter only. Award items are added to this same list, written one entry
		/// per item under tag 6, and nothing is emitted when the list is empty.
		/// </summary>
		private readonly List<ClimbTowerAwardItem> _awardItems = new List<ClimbTowerAwardItem>();
		[ProtoMember(6, Name="awardItems", DataFormat=DataFormat.Default)]
		public List<ClimbTowerAwardItem> awardItems
		{
			get
			{
				return this._awardItems;
			}
		}
		/// <summary>
		/// Holds fields of this message that the contract does not declare. It is created on demand
		/// when createIfMissing is true, so those fields survive being read and written again.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
