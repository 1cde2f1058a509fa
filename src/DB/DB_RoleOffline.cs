/*
 * Defines six protobuf-net message contracts that only hold data and call nothing but the
 * serializer library. Each optional scalar sits in a nullable backing field, so an object can tell
 * "never set" apart from "set to zero". A matching Specified property, ShouldSerialize method and
 * Reset method expose that state to protobuf-net and other serializers. Repeated values live in
 * read-only lists that deserialization fills in place. Every class also keeps an extension object,
 * so fields with numbers it does not declare survive a read-and-write round trip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;
namespace DB
{
	/// <summary>
	/// The numbers in each ProtoMember identify fields in encoded data, not the property names.
	/// Renaming a property is harmless, but renumbering a member or reusing an old number makes
	/// existing bytes decode into the wrong member.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoleOfflineGm")]
	public class RoleOfflineGm : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The parameterless constructor lets the serializers create an instance before filling it.
		/// A new instance has every optional field unset and every list empty.
		/// </summary>
		public RoleOfflineGm() {}
		
		/// <summary>
		/// Null means the field was never assigned or was cleared through coinSpecified or
		/// Resetcoin. The serializer writes the field only when this holds a value.
		/// </summary>
		private int? _coin;
		/// <summary>
		/// TwosComplement writes a plain varint. Small positive values take one byte, but a
		/// negative int such as -1 is sign-extended to 64 bits and takes ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"coin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int coin
		{
			// Reading an unset field yields 0, so this getter cannot tell unset from zero; check
			// coinSpecified for that.
			get { return _coin ?? default(int); }
			set { _coin = value; }
		}
		/// <summary>
		/// XmlIgnore keeps the flag itself out of XML output, while the Specified naming convention
		/// still lets XmlSerializer skip unset values. Browsable(false) hides the flag in property
		/// grids.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool coinSpecified
		{
			get { return _coin != null; }
			// The setter acts only when the requested state differs from the current one. With
			// _coin null, setting true stores this.coin, which is 0. With _coin holding 5, setting
			// true leaves the 5 alone. Setting false clears the field to null.
			set { if (value == (_coin == null)) _coin = value ? this.coin : (int?)null; }
		}
		/// <summary>
		/// Serializers find ShouldSerialize plus the member name by convention. As a result, coin
		/// is written only after an assignment, and that includes an explicit coin = 0.
		/// </summary>
		private bool ShouldSerializecoin() { return coinSpecified; }
		/// <summary>
		/// Reset plus the member name is found by the same convention and returns the field to the
		/// unset state.
		/// </summary>
		private void Resetcoin() { coinSpecified = false; }
		
		private int? _ticket;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ticket", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ticket
		{
			get { return _ticket ?? default(int); }
			set { _ticket = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool ticketSpecified
		{
			get { return _ticket != null; }
			set { if (value == (_ticket == null)) _ticket = value ? this.ticket : (int?)null; }
		}
		private bool ShouldSerializeticket() { return ticketSpecified; }
		private void Resetticket() { ticketSpecified = false; }
		
		private int? _cyanite;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"cyanite", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int cyanite
		{
			get { return _cyanite ?? default(int); }
			set { _cyanite = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool cyaniteSpecified
		{
			get { return _cyanite != null; }
			set { if (value == (_cyanite == null)) _cyanite = value ? this.cyanite : (int?)null; }
		}
		private bool ShouldSerializecyanite() { return cyaniteSpecified; }
		private void Resetcyanite() { cyaniteSpecified = false; }
		
		/// <summary>
		/// The list has no setter, so deserialization adds decoded elements to this same list.
		/// Merging into an instance that already holds items keeps those items and appends the new
		/// ones.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ulong> _removeitem = new global::System.Collections.Generic.List<ulong>();
		/// <summary>
		/// Without IsPacked, each element is written as its own tagged entry. An empty list writes
		/// nothing, and after a read the list is empty rather than null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, Name=@"removeitem", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<ulong> removeitem
		{
			get { return _removeitem; }
		}
		
		private int? _vipExp;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"vipExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int vipExp
		{
			get { return _vipExp ?? default(int); }
			set { _vipExp = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool vipExpSpecified
		{
			get { return _vipExp != null; }
			set { if (value == (_vipExp == null)) _vipExp = value ? this.vipExp : (int?)null; }
		}
		private bool ShouldSerializevipExp() { return vipExpSpecified; }
		private void ResetvipExp() { vipExpSpecified = false; }
		
		/// <summary>
		/// This uses the same read-only list pattern as removeitem. Callers change the contents
		/// through Add, Remove or Clear, because the reference cannot be replaced.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _compensateList = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(6, Name=@"compensateList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> compensateList
		{
			get { return _compensateList; }
		}
		
		private int? _credit;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"credit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int credit
		{
			get { return _credit ?? default(int); }
			set { _credit = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool creditSpecified
		{
			get { return _credit != null; }
			set { if (value == (_credit == null)) _credit = value ? this.credit : (int?)null; }
		}
		private bool ShouldSerializecredit() { return creditSpecified; }
		private void Resetcredit() { creditSpecified = false; }
		
		/// <summary>
		/// A long backs exp, so values beyond the int range of the other counters fit. A negative
		/// value still takes ten bytes on the wire.
		/// </summary>
		private long? _exp;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long exp
		{
			get { return _exp ?? default(long); }
			set { _exp = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool expSpecified
		{
			get { return _exp != null; }
			set { if (value == (_exp == null)) _exp = value ? this.exp : (long?)null; }
		}
		private bool ShouldSerializeexp() { return expSpecified; }
		private void Resetexp() { expSpecified = false; }
		
		/// <summary>
		/// With an unsigned type, the varint never needs the ten-byte negative form; 300, for
		/// example, encodes in two bytes.
		/// </summary>
		private uint? _totalRecharge;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"totalRecharge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint totalRecharge
		{
			get { return _totalRecharge ?? default(uint); }
			set { _totalRecharge = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool totalRechargeSpecified
		{
			get { return _totalRecharge != null; }
			set { if (value == (_totalRecharge == null)) _totalRecharge = value ? this.totalRecharge : (uint?)null; }
		}
		private bool ShouldSerializetotalRecharge() { return totalRechargeSpecified; }
		private void ResettotalRecharge() { totalRechargeSpecified = false; }
		/// <summary>
		/// Holds fields whose numbers this class does not declare. It stays null until something
		/// asks for it with createIfMissing set.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Delegates to Extensible.GetExtensionObject, which stores a new extension in
		/// extensionObject only when createIfMissing is true. Otherwise it returns whatever the
		/// field already holds, which may be null.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoleOfflineMarketBaojing")]
	public class RoleOfflineMarketBaojing : global::ProtoBuf.IExtensible
	{
		public RoleOfflineMarketBaojing() {}
		
		/// <summary>
		/// The three members here follow the same nullable pattern as RoleOfflineGm: each is
		/// written only once assigned, and reads return 0 while unset.
		/// </summary>
		private uint? _lastTradeTime;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"lastTradeTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint lastTradeTime
		{
			get { return _lastTradeTime ?? default(uint); }
			set { _lastTradeTime = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool lastTradeTimeSpecified
		{
			get { return _lastTradeTime != null; }
			// Setting false discards the stored time. Setting true on an unset field stores 0,
			// which is then serialized as an explicit zero rather than left out.
			set { if (value == (_lastTradeTime == null)) _lastTradeTime = value ? this.lastTradeTime : (uint?)null; }
		}
		private bool ShouldSerializelastTradeTime() { return lastTradeTimeSpecified; }
		private void ResetlastTradeTime() { lastTradeTimeSpecified = false; }
		
		private uint? _saleTimes;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"saleTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint saleTimes
		{
			get { return _saleTimes ?? default(uint); }
			set { _saleTimes = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool saleTimesSpecified
		{
			get { return _saleTimes != null; }
			// A reader of saleTimes cannot tell an instance that never sold from an unset field
			// unless it checks saleTimesSpecified.
			set { if (value == (_saleTimes == null)) _saleTimes = value ? this.saleTimes : (uint?)null; }
		}
		private bool ShouldSerializesaleTimes() { return saleTimesSpecified; }
		private void ResetsaleTimes() { saleTimesSpecified = false; }
		
		private uint? _saleLimit;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"saleLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint saleLimit
		{
			get { return _saleLimit ?? default(uint); }
			set { _saleLimit = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool saleLimitSpecified
		{
			get { return _saleLimit != null; }
			// saleLimit follows the same rule, and nothing in this class checks saleTimes against
			// saleLimit.
			set { if (value == (_saleLimit == null)) _saleLimit = value ? this.saleLimit : (uint?)null; }
		}
		private bool ShouldSerializesaleLimit() { return saleLimitSpecified; }
		private void ResetsaleLimit() { saleLimitSpecified = false; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoleOfflineTitleData")]
	public class RoleOfflineTitleData : global::ProtoBuf.IExtensible
	{
		public RoleOfflineTitleData() {}
		
		/// <summary>
		/// Field numbers restart at 1 here because protobuf numbering is scoped to each message, so
		/// titleid and coin share a number without conflict.
		/// </summary>
		private uint? _titleid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"titleid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint titleid
		{
			get { return _titleid ?? default(uint); }
			set { _titleid = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool titleidSpecified
		{
			get { return _titleid != null; }
			set { if (value == (_titleid == null)) _titleid = value ? this.titleid : (uint?)null; }
		}
		private bool ShouldSerializetitleid() { return titleidSpecified; }
		private void Resettitleid() { titleidSpecified = false; }
		
		private uint? _endtime;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"endtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint endtime
		{
			get { return _endtime ?? default(uint); }
			set { _endtime = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool endtimeSpecified
		{
			get { return _endtime != null; }
			// Clearing endtime makes it read 0 and drops it from output, so a receiver sees an
			// absent field rather than a zero time.
			set { if (value == (_endtime == null)) _endtime = value ? this.endtime : (uint?)null; }
		}
		private bool ShouldSerializeendtime() { return endtimeSpecified; }
		private void Resetendtime() { endtimeSpecified = false; }
		/// <summary>
		/// Each class keeps its own extension object; unknown fields are not shared between
		/// messages.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoleOfflineLuoLanData")]
	public class RoleOfflineLuoLanData : global::ProtoBuf.IExtensible
	{
		public RoleOfflineLuoLanData() {}
		
		/// <summary>
		/// This is the only field in the message. An instance with it unset encodes to no bytes
		/// apart from any extension data.
		/// </summary>
		private uint? _guildContri;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guildContri", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint guildContri
		{
			get { return _guildContri ?? default(uint); }
			set { _guildContri = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool guildContriSpecified
		{
			get { return _guildContri != null; }
			set { if (value == (_guildContri == null)) _guildContri = value ? this.guildContri : (uint?)null; }
		}
		private bool ShouldSerializeguildContri() { return guildContriSpecified; }
		private void ResetguildContri() { guildContriSpecified = false; }
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MarketOffTicket")]
	public class MarketOffTicket : global::ProtoBuf.IExtensible
	{
		public MarketOffTicket() {}
		
		/// <summary>
		/// A ulong varint takes up to ten bytes for the largest identifiers, and one byte for
		/// values below 128.
		/// </summary>
		private ulong? _marketId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"marketId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong marketId
		{
			get { return _marketId ?? default(ulong); }
			set { _marketId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool marketIdSpecified
		{
			get { return _marketId != null; }
			set { if (value == (_marketId == null)) _marketId = value ? this.marketId : (ulong?)null; }
		}
		private bool ShouldSerializemarketId() { return marketIdSpecified; }
		private void ResetmarketId() { marketIdSpecified = false; }
		
		/// <summary>
		/// This ticket is a uint while RoleOfflineGm.ticket is an int. The two are separate
		/// messages, so copying between them needs a cast, and a negative int wraps to a large
		/// uint.
		/// </summary>
		private uint? _ticket;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ticket", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint ticket
		{
			get { return _ticket ?? default(uint); }
			set { _ticket = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool ticketSpecified
		{
			get { return _ticket != null; }
			set { if (value == (_ticket == null)) _ticket = value ? this.ticket : (uint?)null; }
		}
		private bool ShouldSerializeticket() { return ticketSpecified; }
		private void Resetticket() { ticketSpecified = false; }
		
		/// <summary>
		/// Any uint is accepted; this class does not restrict actionType to particular values.
		/// </summary>
		private uint? _actionType;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"actionType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint actionType
		{
			get { return _actionType ?? default(uint); }
			set { _actionType = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool actionTypeSpecified
		{
			get { return _actionType != null; }
			set { if (value == (_actionType == null)) _actionType = value ? this.actionType : (uint?)null; }
		}
		private bool ShouldSerializeactionType() { return actionTypeSpecified; }
		private void ResetactionType() { actionTypeSpecified = false; }
		
		/// <summary>
		/// itemInfoId is kept separate from marketId and uses a narrower unsigned type.
		/// </summary>
		private uint? _itemInfoId;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"itemInfoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint itemInfoId
		{
			get { return _itemInfoId ?? default(uint); }
			set { _itemInfoId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool itemInfoIdSpecified
		{
			get { return _itemInfoId != null; }
			set { if (value == (_itemInfoId == null)) _itemInfoId = value ? this.itemInfoId : (uint?)null; }
		}
		private bool ShouldSerializeitemInfoId() { return itemInfoIdSpecified; }
		private void ResetitemInfoId() { itemInfoIdSpecified = false; }
		/// <summary>
		/// Unknown fields read into a MarketOffTicket are written back out unchanged when the same
		/// instance is serialized again.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoleOfflineRefluxCount")]
	public class RoleOfflineRefluxCount : global::ProtoBuf.IExtensible
	{
		public RoleOfflineRefluxCount() {}
		
		/// <summary>
		/// count is a signed int, so negative counts can be stored, at a cost of ten bytes each on
		/// the wire.
		/// </summary>
		private int? _count;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int count
		{
			get { return _count ?? default(int); }
			set { _count = value; }
		}
		[global::System.Xml.Serialization.XmlIgnoreAttribute]
		[global::System.ComponentModel.Browsable(false)]
		public bool countSpecified
		{
			get { return _count != null; }
			// With countSpecified false, count reads 0 and the field is omitted, so a reader sees
			// it as unset rather than as 0.
			set { if (value == (_count == null)) _count = value ? this.count : (int?)null; }
		}
		private bool ShouldSerializecount() { return countSpecified; }
		private void Resetcount() { countSpecified = false; }
		/// <summary>
		/// This follows the same lazy extension storage as the other messages and is created only
		/// on request.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
