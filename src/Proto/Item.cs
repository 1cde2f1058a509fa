/*
 * Describes one protobuf message of optional scalar values and three repeated lists, keyed by tags
 * 1–4, 6 and 9–21. Each optional value keeps its presence in a nullable backing field: the getter
 * falls back to a default, and the Specified property reads or toggles presence. The private
 * ShouldSerialize/Reset pair is found by naming convention, so only present values are written.
 * Tags 5, 7 and 8 are not mapped here, so data under them is held in the extension object and
 * written back out on re-serialization.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ProtoBuf;

namespace Proto
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Item")]
	public class Item : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// protobuf-net uses this parameterless constructor to create an instance before filling it
		/// from the stream.
		/// </summary>
		public Item() {}
		
		/// <summary>
		/// Null marks pos as absent. Assigning any value, even 0, makes it present, so it will be
		/// sent.
		/// </summary>
		private uint? _pos;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint pos
		{
			get { return _pos ?? default(uint); }
			set { _pos = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool posSpecified
		{
			get { return _pos != null; }
			// Changes state only when asked to flip it. Setting true on an absent pos stores 0,
			// setting false on a present one nulls it, and setting true on a present one does
			// nothing.
			set { if (value == (_pos == null)) _pos = value ? this.pos : (uint?)null; }
		}
		/// <summary>
		/// Both methods are private, yet they are still found by reflection through their name
		/// prefixes. Renaming the property without renaming them breaks that link.
		/// </summary>
		private bool ShouldSerializepos() { return posSpecified; }
		private void Resetpos() { posSpecified = false; }
		
		private ulong? _itemId;
		/// <summary>
		/// A 64-bit value in plain varint form, so large ids take up to ten bytes on the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong itemId
		{
			get { return _itemId ?? default(ulong); }
			set { _itemId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool itemIdSpecified
		{
			get { return _itemId != null; }
			// Because itemId is a ulong, the toggle casts through ulong?. Setting true on an
			// absent itemId stores 0.
			set { if (value == (_itemId == null)) _itemId = value ? this.itemId : (ulong?)null; }
		}
		private bool ShouldSerializeitemId() { return itemIdSpecified; }
		private void ResetitemId() { itemIdSpecified = false; }
		
		private int? _infoId;
		/// <summary>
		/// The value is signed but encoded as a TwosComplement varint rather than ZigZag. Any
		/// negative infoId therefore costs ten bytes on the wire, while non-negative values stay
		/// short.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int infoId
		{
			get { return _infoId ?? default(int); }
			set { _infoId = value; }
		}
		/// <summary>
		/// XmlIgnore keeps the presence flag out of XML output, and Browsable(false) hides it from
		/// property grids, so only infoId itself is shown.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool infoIdSpecified
		{
			get { return _infoId != null; }
			set { if (value == (_infoId == null)) _infoId = value ? this.infoId : (int?)null; }
		}
		private bool ShouldSerializeinfoId() { return infoIdSpecified; }
		private void ResetinfoId() { infoIdSpecified = false; }
		
		private uint? _count;
		[global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint count
		{
			get { return _count ?? default(uint); }
			set { _count = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool countSpecified
		{
			get { return _count != null; }
			set { if (value == (_count == null)) _count = value ? this.count : (uint?)null; }
		}
		private bool ShouldSerializecount() { return countSpecified; }
		private void Resetcount() { countSpecified = false; }
		
		private bool? _bound;
		/// <summary>
		/// Carried as a varint 0 or 1. Because presence is tracked separately, an explicit false is
		/// still sent, while an absent bound reads false without being sent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"bound", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool bound
		{
			get { return _bound ?? default(bool); }
			set { _bound = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool boundSpecified
		{
			get { return _bound != null; }
			set { if (value == (_bound == null)) _bound = value ? this.bound : (bool?)null; }
		}
		private bool ShouldSerializebound() { return boundSpecified; }
		private void Resetbound() { boundSpecified = false; }
		
		/// <summary>
		/// Repeated message field: each ItemAttr is written as its own length-delimited entry under
		/// tag 9, and an empty list contributes nothing. Decoding appends to the existing list.
		/// </summary>
		private readonly List<ItemAttr> _reAttr = new List<ItemAttr>();
		[global::ProtoBuf.ProtoMember(9, Name=@"reAttr", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<ItemAttr> reAttr
		{
			get { return _reAttr; }
		}
		
		private uint? _price;
		/// <summary>
		/// Encoded as an unsigned varint. Any uint from 0 to 4294967295 is accepted as is.
		/// </summary>
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint price
		{
			get { return _price ?? default(uint); }
			set { _price = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool priceSpecified
		{
			get { return _price != null; }
			set { if (value == (_price == null)) _price = value ? this.price : (uint?)null; }
		}
		private bool ShouldSerializeprice() { return priceSpecified; }
		private void Resetprice() { priceSpecified = false; }
		
		private uint? _durability;
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"durability", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint durability
		{
			get { return _durability ?? default(uint); }
			set { _durability = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool durabilitySpecified
		{
			get { return _durability != null; }
			set { if (value == (_durability == null)) _durability = value ? this.durability : (uint?)null; }
		}
		private bool ShouldSerializedurability() { return durabilitySpecified; }
		private void Resetdurability() { durabilitySpecified = false; }
		
		private uint? _marketCDEnd;
		/// <summary>
		/// Optional like the rest. An absent value and an explicit 0 read the same through the
		/// getter, so check marketCDEndSpecified to tell them apart.
		/// </summary>
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"marketCDEnd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint marketCDEnd
		{
			get { return _marketCDEnd ?? default(uint); }
			set { _marketCDEnd = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool marketCDEndSpecified
		{
			get { return _marketCDEnd != null; }
			set { if (value == (_marketCDEnd == null)) _marketCDEnd = value ? this.marketCDEnd : (uint?)null; }
		}
		private bool ShouldSerializemarketCDEnd() { return marketCDEndSpecified; }
		private void ResetmarketCDEnd() { marketCDEndSpecified = false; }
		
		private uint? _luckyValue;
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"luckyValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint luckyValue
		{
			get { return _luckyValue ?? default(uint); }
			set { _luckyValue = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool luckyValueSpecified
		{
			get { return _luckyValue != null; }
			set { if (value == (_luckyValue == null)) _luckyValue = value ? this.luckyValue : (uint?)null; }
		}
		private bool ShouldSerializeluckyValue() { return luckyValueSpecified; }
		private void ResetluckyValue() { luckyValueSpecified = false; }
		
		private uint? _score;
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint score
		{
			get { return _score ?? default(uint); }
			set { _score = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool scoreSpecified
		{
			get { return _score != null; }
			set { if (value == (_score == null)) _score = value ? this.score : (uint?)null; }
		}
		private bool ShouldSerializescore() { return scoreSpecified; }
		private void Resetscore() { scoreSpecified = false; }
		
		private uint? _rate;
		/// <summary>
		/// Unlike the other optional values here, rate falls back to 1, and DefaultValue is set to
		/// match.
		/// </summary>
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"rate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue((uint)1)]
		public uint rate
		{
			// Example: decoding a message without tag 15 gives rate == 1, while rateSpecified
			// stays false.
			get { return _rate ?? (uint)1; }
			set { _rate = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool rateSpecified
		{
			get { return _rate != null; }
			// When rate is absent, setting rateSpecified = true stores the fallback 1 rather than
			// 0, so the value then sent is 1.
			set { if (value == (_rate == null)) _rate = value ? this.rate : (uint?)null; }
		}
		private bool ShouldSerializerate() { return rateSpecified; }
		/// <summary>
		/// Resetting drops the stored value, so rate reads 1 again, not 0.
		/// </summary>
		private void Resetrate() { rateSpecified = false; }
		
		/// <summary>
		/// Has the same element type as reAttr but is a separate list under tag 16. The two lists
		/// are filled and serialized independently of each other.
		/// </summary>
		private readonly List<ItemAttr> _reAttrCache = new List<ItemAttr>();
		[global::ProtoBuf.ProtoMember(16, Name=@"reAttrCache", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<ItemAttr> reAttrCache
		{
			get { return _reAttrCache; }
		}
		
		private uint? _equipAdvanceProp;
		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"equipAdvanceProp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint equipAdvanceProp
		{
			get { return _equipAdvanceProp ?? default(uint); }
			set { _equipAdvanceProp = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool equipAdvancePropSpecified
		{
			get { return _equipAdvanceProp != null; }
			set { if (value == (_equipAdvanceProp == null)) _equipAdvanceProp = value ? this.equipAdvanceProp : (uint?)null; }
		}
		private bool ShouldSerializeequipAdvanceProp() { return equipAdvancePropSpecified; }
		private void ResetequipAdvanceProp() { equipAdvancePropSpecified = false; }
		
		private uint? _equipBlessValue;
		[global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"equipBlessValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint equipBlessValue
		{
			get { return _equipBlessValue ?? default(uint); }
			set { _equipBlessValue = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool equipBlessValueSpecified
		{
			get { return _equipBlessValue != null; }
			set { if (value == (_equipBlessValue == null)) _equipBlessValue = value ? this.equipBlessValue : (uint?)null; }
		}
		private bool ShouldSerializeequipBlessValue() { return equipBlessValueSpecified; }
		private void ResetequipBlessValue() { equipBlessValueSpecified = false; }
		
		private uint? _suitid;
		/// <summary>
		/// ProtoMemberAttribute and ProtoMember name the same attribute, so tag 19 behaves like its
		/// neighbours.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(19, IsRequired = false, Name=@"suitid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint suitid
		{
			get { return _suitid ?? default(uint); }
			set { _suitid = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool suitidSpecified
		{
			get { return _suitid != null; }
			set { if (value == (_suitid == null)) _suitid = value ? this.suitid : (uint?)null; }
		}
		private bool ShouldSerializesuitid() { return suitidSpecified; }
		private void Resetsuitid() { suitidSpecified = false; }
		
		private uint? _savesuitid;
		[global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"savesuitid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint savesuitid
		{
			get { return _savesuitid ?? default(uint); }
			set { _savesuitid = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool savesuitidSpecified
		{
			get { return _savesuitid != null; }
			set { if (value == (_savesuitid == null)) _savesuitid = value ? this.savesuitid : (uint?)null; }
		}
		private bool ShouldSerializesavesuitid() { return savesuitidSpecified; }
		private void Resetsavesuitid() { savesuitidSpecified = false; }
		
		/// <summary>
		/// Repeated unsigned values, unpacked because IsPacked is not set, so each element carries
		/// its own tag 21 header. Duplicates are kept as they are, and wire order follows list
		/// order.
		/// </summary>
		private readonly List<uint> _reLockAttrs = new List<uint>();
		[global::ProtoBuf.ProtoMember(21, Name=@"reLockAttrs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<uint> reLockAttrs
		{
			get { return _reLockAttrs; }
		}
		/// <summary>
		/// Lazily created storage for fields with unmapped tags such as 5, 7 or 8.
		/// Extensible.GetExtensionObject allocates it only when createIfMissing is true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
