/*
 * Describes the protobuf-net message "ItemData", which is a flat set of optional scalar fields
 * plus three repeated lists of ItemAttr messages. Each scalar uses a nullable backing field. The
 * getter falls back to 0 or false, the setter marks the field present, and XxxSpecified,
 * ShouldSerializeXxx and ResetXxx expose and clear that presence so that only fields actually
 * assigned are written. The three lists are readonly instances that deserialization appends into.
 * Unrecognised fields are kept through the IExtensible extension object, so an ItemData read from
 * newer data and written back keeps them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace DB
{
	[Serializable, ProtoContract(Name = "ItemData")]
	public class ItemData : IExtensible
	{
		/// <summary>
		/// All three ItemAttr lists are created with the object and never reassigned. A caller
		/// holding one sees every later change to it, and each list starts empty rather than null.
		/// </summary>
		private readonly List<ItemAttr> _reAttr = new List<ItemAttr>();

		private readonly List<ItemAttr> _reAttrCache = new List<ItemAttr>();

		private readonly List<ItemAttr> _soulAttrC = new List<ItemAttr>();

		private uint? _itemType;

		private uint? _itemNum;

		private ulong? _itemId;

		private uint? _pos;

		private bool? _bound;

		private uint? _marketCDEnd;

		private uint? _luckyValue;

		private uint? _score;

		private uint? _luckyRate;

		private uint? _equipAdvanceProp;

		private uint? _equipBlessValue;

		private uint? _suitid;

		private uint? _savesuitid;

		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "itemType", DataFormat = DataFormat.TwosComplement)]
		public uint itemType
		{
			get
			{
				return this._itemType ?? 0u;
			}
			set
			{
				this._itemType = new uint?(value);
			}
		}

		[Browsable(false)]
		[XmlIgnore]
		public bool itemTypeSpecified
		{
			get
			{
				return this._itemType != null;
			}
			set
			{
				bool flag = value == (this._itemType == null);
				if (flag)
				{
					this._itemType = (value ? new uint?(this.itemType) : null);
				}
			}
		}

		private bool ShouldSerializeitemType()
		{
			return this.itemTypeSpecified;
		}

		private void ResetitemType()
		{
			this.itemTypeSpecified = false;
		}

		[ProtoMember(2, IsRequired = false, Name = "itemNum", DataFormat = DataFormat.TwosComplement)]
		public uint itemNum
		{
			get
			{
				return this._itemNum ?? 0u;
			}
			set
			{
				this._itemNum = new uint?(value);
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool itemNumSpecified
		{
			get
			{
				return this._itemNum != null;
			}
			set
			{
				bool flag = value == (this._itemNum == null);
				if (flag)
				{
					this._itemNum = (value ? new uint?(this.itemNum) : null);
				}
			}
		}

		private bool ShouldSerializeitemNum()
		{
			return this.itemNumSpecified;
		}

		private void ResetitemNum()
		{
			this.itemNumSpecified = false;
		}

		/// <summary>
		/// itemId is 64-bit. The 0u fallback widens to a ulong 0, so an unset id reads as 0, the
		/// same as an id set to 0. Only itemIdSpecified tells the two cases apart.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name = "itemId", DataFormat = DataFormat.TwosComplement)]
		public ulong itemId
		{
			get
			{
				return this._itemId ?? 0u;
			}
			set
			{
				this._itemId = new ulong?(value);
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool itemIdSpecified
		{
			get
			{
				return this._itemId != null;
			}
			set
			{
				bool flag = value == (this._itemId == null);
				if (flag)
				{
					this._itemId = (value ? new ulong?(this.itemId) : null);
				}
			}
		}

		private bool ShouldSerializeitemId()
		{
			return this.itemIdSpecified;
		}

		private void ResetitemId()
		{
			this.itemIdSpecified = false;
		}

		/// <summary>
		/// pos uses tag 6 but is declared before bound, which uses tag 5. protobuf-net matches
		/// members by tag, so this declaration order changes nothing on the wire.
		/// </summary>
		[ProtoMember(6, IsRequired = false, Name = "pos", DataFormat = DataFormat.TwosComplement)]
		public uint pos
		{
			get
			{
				return this._pos ?? 0u;
			}
			set
			{
				this._pos = new uint?(value);
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool posSpecified
		{
			get
			{
				return this._pos != null;
			}
			set
			{
				bool flag = value == (this._pos == null);
				if (flag)
				{
					this._pos = (value ? new uint?(this.pos) : null);
				}
			}
		}

		private bool ShouldSerializepos()
		{
			return this.posSpecified;
		}

		private void Resetpos()
		{
			this.posSpecified = false;
		}

		/// <summary>
		/// A bool is sent as a varint 0 or 1. Because presence is tracked apart from the value, an
		/// explicitly set false is still written, while an unset field is left out and reads back
		/// as false.
		/// </summary>
		[ProtoMember(5, IsRequired = false, Name = "bound", DataFormat = DataFormat.Default)]
		public bool bound
		{
			get
			{
				return this._bound ?? false;
			}
			set
			{
				this._bound = new bool?(value);
			}
		}

		[Browsable(false), XmlIgnore]
		public bool boundSpecified
		{
			get
			{
				return this._bound != null;
			}
			set
			{
				bool flag = value == (this._bound == null);
				// Works the same as the numeric flags. Setting true on a null field stores the
				// getter's fallback of false. Setting false on a present field drops it back to
				// null. Any other combination changes nothing.
				if (flag)
				{
					this._bound = (value ? new bool?(this.bound) : null);
				}
			}
		}

		/// <summary>
		/// This returns presence, not the value, so a field holding false is still serialized as
		/// long as it has been assigned.
		/// </summary>
		private bool ShouldSerializebound()
		{
			return this.boundSpecified;
		}

		private void Resetbound()
		{
			this.boundSpecified = false;
		}

		[ProtoMember(8, IsRequired = false, Name = "marketCDEnd", DataFormat = DataFormat.TwosComplement)]
		public uint marketCDEnd
		{
			get
			{
				return this._marketCDEnd ?? 0u;
			}
			set
			{
				this._marketCDEnd = new uint?(value);
			}
		}

		[Browsable(false)]
		[XmlIgnore]
		public bool marketCDEndSpecified
		{
			get
			{
				return this._marketCDEnd != null;
			}
			set
			{
				bool flag = value == (this._marketCDEnd == null);
				if (flag)
				{
					this._marketCDEnd = (value ? new uint?(this.marketCDEnd) : null);
				}
			}
		}

		private bool ShouldSerializemarketCDEnd()
		{
			return this.marketCDEndSpecified;
		}

		private void ResetmarketCDEnd()
		{
			this.marketCDEndSpecified = false;
		}

		/// <summary>
		/// reAttr and reAttrCache are separate instances with their own tags, 14 and 15. Filling
		/// one has no effect on the other, and any copying between them happens outside this type.
		/// </summary>
		[ProtoMember(14, DataFormat = DataFormat.Default, Name = "reAttr")]
		public List<ItemAttr> reAttr
		{
			get
			{
				return this._reAttr;
			}
		}

		[ProtoMember(11, IsRequired = false, Name = "luckyValue", DataFormat = DataFormat.TwosComplement)]
		public uint luckyValue
		{
			get
			{
				return this._luckyValue ?? 0u;
			}
			set
			{
				this._luckyValue = new uint?(value);
			}
		}

		[Browsable(false)]
		[XmlIgnore]
		public bool luckyValueSpecified
		{
			get
			{
				return this._luckyValue != null;
			}
			set
			{
				bool flag = value == (this._luckyValue == null);
				if (flag)
				{
					this._luckyValue = (value ? new uint?(this.luckyValue) : null);
				}
			}
		}

		private bool ShouldSerializeluckyValue()
		{
			return this.luckyValueSpecified;
		}

		private void ResetluckyValue()
		{
			this.luckyValueSpecified = false;
		}

		[ProtoMember(12, IsRequired = false, Name = "score", DataFormat = DataFormat.TwosComplement)]
		public uint score
		{
			get
			{
				return this._score ?? 0u;
			}
			set
			{
				this._score = new uint?(value);
			}
		}

		[Browsable(false)]
		[XmlIgnore]
		public bool scoreSpecified
		{
			get
			{
				return this._score != null;
			}
			set
			{
				bool flag = value == (this._score == null);
				if (flag)
				{
					this._score = (value ? new uint?(this.score) : null);
				}
			}
		}

		private bool ShouldSerializescore()
		{
			return this.scoreSpecified;
		}

		private void Resetscore()
		{
			this.scoreSpecified = false;
		}

		[ProtoMember(13, IsRequired = false, Name = "luckyRate", DataFormat = DataFormat.TwosComplement)]
		public uint luckyRate
		{
			get
			{
				return this._luckyRate ?? 0u;
			}
			set
			{
				this._luckyRate = new uint?(value);
			}
		}

		[Browsable(false)]
		[XmlIgnore]
		public bool luckyRateSpecified
		{
			get
			{
				return this._luckyRate != null;
			}
			set
			{
				bool flag = value == (this._luckyRate == null);
				if (flag)
				{
					this._luckyRate = (value ? new uint?(this.luckyRate) : null);
				}
			}
		}

		private bool ShouldSerializeluckyRate()
		{
			return this.luckyRateSpecified;
		}

		private void ResetluckyRate()
		{
			this.luckyRateSpecified = false;
		}

		/// <summary>
		/// Each element is written as a nested ItemAttr message under tag 15. An empty list writes
		/// nothing and reads back as empty.
		/// </summary>
		[ProtoMember(15, DataFormat = DataFormat.Default, Name = "reAttrCache")]
		public List<ItemAttr> reAttrCache
		{
			get
			{
				return this._reAttrCache;
			}
		}

		[ProtoMember(16, IsRequired = false, Name = "equipAdvanceProp", DataFormat = DataFormat.TwosComplement)]
		public uint equipAdvanceProp
		{
			get
			{
				return this._equipAdvanceProp ?? 0u;
			}
			set
			{
				this._equipAdvanceProp = new uint?(value);
			}
		}

		[Browsable(false)]
		[XmlIgnore]
		public bool equipAdvancePropSpecified
		{
			get
			{
				return this._equipAdvanceProp != null;
			}
			set
			{
				bool flag = value == (this._equipAdvanceProp == null);
				if (flag)
				{
					this._equipAdvanceProp = (value ? new uint?(this.equipAdvanceProp) : null);
				}
			}
		}

		private bool ShouldSerializeequipAdvanceProp()
		{
			return this.equipAdvancePropSpecified;
		}

		private void ResetequipAdvanceProp()
		{
			this.equipAdvancePropSpecified = false;
		}

		[ProtoMember(17, IsRequired = false, Name = "equipBlessValue", DataFormat = DataFormat.TwosComplement)]
		public uint equipBlessValue
		{
			get
			{
				return this._equipBlessValue ?? 0u;
			}
			set
			{
				this._equipBlessValue = new uint?(value);
			}
		}

		[XmlIgnore, Browsable(false)]
		public bool equipBlessValueSpecified
		{
			get
			{
				return this._equipBlessValue != null;
			}
			set
			{
				bool flag = value == (this._equipBlessValue == null);
				if (flag)
				{
					this._equipBlessValue = (value ? new uint?(this.equipBlessValue) : null);
				}
			}
		}

		private bool ShouldSerializeequipBlessValue()
		{
			return this.equipBlessValueSpecified;
		}

		private void ResetequipBlessValue()
		{
			this.equipBlessValueSpecified = false;
		}

		/// <summary>
		/// soulAttrC is declared before the fields tagged 18 and 19, but it is tag 20.
		/// Serialization follows the tag numbers, not the position in the source.
		/// </summary>
		[ProtoMember(20, DataFormat = DataFormat.Default, Name = "soulAttrC")]
		public List<ItemAttr> soulAttrC
		{
			get
			{
				return this._soulAttrC;
			}
		}

		/// <summary>
		/// suitid and savesuitid are independent fields with their own presence flags. Setting one
		/// does not touch the other.
		/// </summary>
		[ProtoMember(18, IsRequired = false, Name = "suitid", DataFormat = DataFormat.TwosComplement)]
		public uint suitid
		{
			get
			{
				return this._suitid ?? 0u;
			}
			set
			{
				this._suitid = new uint?(value);
			}
		}

		[Browsable(false), XmlIgnore]
		public bool suitidSpecified
		{
			get
			{
				return this._suitid != null;
			}
			set
			{
				bool flag = value == (this._suitid == null);
				if (flag)
				{
					this._suitid = (value ? new uint?(this.suitid) : null);
				}
			}
		}

		private bool ShouldSerializesuitid()
		{
			return this.suitidSpecified;
		}

		private void Resetsuitid()
		{
			this.suitidSpecified = false;
		}

		[ProtoMember(19, IsRequired = false, Name = "savesuitid", DataFormat = DataFormat.TwosComplement)]
		public uint savesuitid
		{
			get
			{
				return this._savesuitid ?? 0u;
			}
			set
			{
				this._savesuitid = new uint?(value);
			}
		}

		[Browsable(false), XmlIgnore]
		public bool savesuitidSpecified
		{
			get
			{
				return this._savesuitid != null;
			}
			set
			{
				bool flag = value == (this._savesuitid == null);
				if (flag)
				{
					this._savesuitid = (value ? new uint?(this.savesuitid) : null);
				}
			}
		}

		private bool ShouldSerializesavesuitid()
		{
			return this.savesuitidSpecified;
		}

		private void Resetsavesuitid()
		{
			this.savesuitidSpecified = false;
		}

		/// <summary>
		/// Delegates to protobuf-net's helper with the field passed by reference. The helper
		/// creates and stores the extension lazily, only when createIfMissing is true, and
		/// otherwise may return null.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
