/*
 * Defines two protobuf-net message contracts, AuctionEntry and AuctionActive, that the ProtoBuf
 * serializer turns to and from the protobuf wire format. Each scalar or byte-array field keeps a
 * nullable or reference backing field so that "absent" stays distinct from a zero value. A
 * matching Specified property and ShouldSerialize method let protobuf-net write a field only when
 * it is present. Nested message fields use null for absence instead. Each class also keeps an
 * extension object that holds fields read from the wire that match no declared member.
 */
using System;






namespace Proto{
	/// <summary>
	/// The ProtoContract Name and the ProtoMember tags below fix the wire layout. Renumbering or
	/// reusing a tag breaks decoding against any peer that still uses the old numbers, while the
	/// property names themselves never reach the wire.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AuctionEntry")]
	public class AuctionEntry : global::ProtoBuf.IExtensible
	{
		public AuctionEntry() {}
		
		/// <summary>
		/// Null here means the field was never set or was read as missing. An assigned 0 is a real
		/// value that still gets written.
		/// </summary>
		private ulong? _id;
		/// <summary>
		/// TwosComplement writes this ulong as a plain varint, so small ids take few bytes and
		/// values near ulong.MaxValue take ten.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong id
		{
			// The getter returns 0 when the field is absent, so callers cannot tell "unset" from
			// "set to 0" through id alone and must check idSpecified.
			get { return _id ?? default(ulong); }
			set { _id = value; }
		}
		/// <summary>
		/// XmlIgnore keeps this flag from being written as its own element by XmlSerializer, and
		/// Browsable(false) hides it from property grids. Neither attribute affects protobuf
		/// output.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool idSpecified
		{
			get { return _id != null; }
			// This changes state only when the requested value differs from the current presence.
			// On a fresh object, idSpecified = true finds _id null, so true == true, and it stores
			// this.id, which is 0, making 0 present. Setting false on a present field stores null.
			// A repeated true or false does nothing.
			set { if (value == (_id== null)) _id = value ? this.id : (ulong?)null; }
		}
		/// <summary>
		/// protobuf-net calls this by naming convention before writing member 1 and skips the field
		/// when it returns false.
		/// </summary>
		private bool ShouldSerializeid() { return idSpecified; }
		/// <summary>
		/// Clearing goes through idSpecified, so the backing field becomes null rather than 0 and
		/// the field drops out of the next serialization.
		/// </summary>
		private void Resetid() { idSpecified = false; }
		
		private ulong? _roleId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong roleId
		{
			get { return _roleId ?? default(ulong); }
			set { _roleId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool roleIdSpecified
		{
			get { return _roleId != null; }
			set { if (value == (_roleId== null)) _roleId = value ? this.roleId : (ulong?)null; }
		}
		private bool ShouldSerializeroleId() { return roleIdSpecified; }
		private void ResetroleId() { roleIdSpecified = false; }
		
		private ulong? _guildUid;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"guildUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong guildUid
		{
			get { return _guildUid ?? default(ulong); }
			set { _guildUid = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool guildUidSpecified
		{
			get { return _guildUid != null; }
			set { if (value == (_guildUid== null)) _guildUid = value ? this.guildUid : (ulong?)null; }
		}
		private bool ShouldSerializeguildUid() { return guildUidSpecified; }
		private void ResetguildUid() { guildUidSpecified = false; }
		
		private int? _competePrice;
		/// <summary>
		/// With TwosComplement a negative int such as -1 is sign-extended to 64 bits and takes ten
		/// varint bytes, whereas 100 takes one. ZigZag would be needed to keep negatives short.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"competePrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int competePrice
		{
			get { return _competePrice ?? default(int); }
			set { _competePrice = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool competePriceSpecified
		{
			get { return _competePrice != null; }
			set { if (value == (_competePrice== null)) _competePrice = value ? this.competePrice : (int?)null; }
		}
		private bool ShouldSerializecompetePrice() { return competePriceSpecified; }
		private void ResetcompetePrice() { competePriceSpecified = false; }
		
		private ulong? _competeRoleId;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"competeRoleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong competeRoleId
		{
			get { return _competeRoleId ?? default(ulong); }
			set { _competeRoleId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool competeRoleIdSpecified
		{
			get { return _competeRoleId != null; }
			set { if (value == (_competeRoleId== null)) _competeRoleId = value ? this.competeRoleId : (ulong?)null; }
		}
		private bool ShouldSerializecompeteRoleId() { return competeRoleIdSpecified; }
		private void ResetcompeteRoleId() { competeRoleIdSpecified = false; }
		
		/// <summary>
		/// A byte array has no nullable wrapper, so null itself marks absence. An empty array
		/// counts as present and is written as a zero-length field.
		/// </summary>
		private byte[] _competeRoleName = default(byte[]);
		/// <summary>
		/// DataFormat.Default writes these bytes length-prefixed and unchanged, and the getter
		/// hands back the stored array reference.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"competeRoleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] competeRoleName
		{
			// Unlike the scalar getters, this one has no fallback value, so readers must be ready
			// for null when the field was missing.
			get { return _competeRoleName; }
			set { _competeRoleName = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool competeRoleNameSpecified
		{
			get { return _competeRoleName != null; }
			set { if (value == (_competeRoleName== null)) _competeRoleName = value ? this.competeRoleName : (byte[])null; }
		}
		private bool ShouldSerializecompeteRoleName() { return competeRoleNameSpecified; }
		private void ResetcompeteRoleName() { competeRoleNameSpecified = false; }
		
		private int? _fixedPrice;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"fixedPrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int fixedPrice
		{
			get { return _fixedPrice ?? default(int); }
			set { _fixedPrice = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool fixedPriceSpecified
		{
			get { return _fixedPrice != null; }
			set { if (value == (_fixedPrice== null)) _fixedPrice = value ? this.fixedPrice : (int?)null; }
		}
		private bool ShouldSerializefixedPrice() { return fixedPriceSpecified; }
		private void ResetfixedPrice() { fixedPriceSpecified = false; }
		
		private uint? _auctionTime;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"auctionTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint auctionTime
		{
			get { return _auctionTime ?? default(uint); }
			set { _auctionTime = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool auctionTimeSpecified
		{
			get { return _auctionTime != null; }
			set { if (value == (_auctionTime== null)) _auctionTime = value ? this.auctionTime : (uint?)null; }
		}
		private bool ShouldSerializeauctionTime() { return auctionTimeSpecified; }
		private void ResetauctionTime() { auctionTimeSpecified = false; }
		
		private int? _actId;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"actId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int actId
		{
			get { return _actId ?? default(int); }
			set { _actId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool actIdSpecified
		{
			get { return _actId != null; }
			set { if (value == (_actId== null)) _actId = value ? this.actId : (int?)null; }
		}
		private bool ShouldSerializeactId() { return actIdSpecified; }
		private void ResetactId() { actIdSpecified = false; }
		
		/// <summary>
		/// The property is named type, which shadows nothing in C# but means code inside the class
		/// must use this.type or the property name to reach it.
		/// </summary>
		private uint? _type;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint type
		{
			get { return _type ?? default(uint); }
			set { _type = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool typeSpecified
		{
			get { return _type != null; }
			set { if (value == (_type== null)) _type = value ? this.type : (uint?)null; }
		}
		private bool ShouldSerializetype() { return typeSpecified; }
		private void Resettype() { typeSpecified = false; }
		
		/// <summary>
		/// The four nested message members have no Specified property. DefaultValue(null) together
		/// with a null reference is what keeps them off the wire.
		/// </summary>
		private global::Proto.ItemBase _smpItem = null;
		/// <summary>
		/// Each of tags 11 to 14 holds a separate embedded message, so any combination of them can
		/// be set at once and the code enforces no choice between them.
		/// </summary>
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"smpItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::Proto.ItemBase smpItem
		{
			get { return _smpItem; }
			set { _smpItem = value; }
		}
		
		/// <summary>
		/// Assigning a new instance replaces the old one outright, and the old object is not copied
		/// or merged by this setter.
		/// </summary>
		private global::Proto.Item _item = null;
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::Proto.Item item
		{
			get { return _item; }
			set { _item = value; }
		}
		
		private global::Proto.PetData _pet = null;
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"pet", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::Proto.PetData pet
		{
			get { return _pet; }
			set { _pet = value; }
		}
		
		private global::Proto.HorseData _horse = null;
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"horse", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::Proto.HorseData horse
		{
			get { return _horse; }
			set { _horse = value; }
		}
		
		/// <summary>
		/// Like the other uint fields, this is written as an unsigned varint, so values up to 127
		/// take one byte and values above 2^28 take five.
		/// </summary>
		private uint? _auctionDisTime;
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"auctionDisTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint auctionDisTime
		{
			get { return _auctionDisTime ?? default(uint); }
			set { _auctionDisTime = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool auctionDisTimeSpecified
		{
			get { return _auctionDisTime != null; }
			set { if (value == (_auctionDisTime== null)) _auctionDisTime = value ? this.auctionDisTime : (uint?)null; }
		}
		private bool ShouldSerializeauctionDisTime() { return auctionDisTimeSpecified; }
		private void ResetauctionDisTime() { auctionDisTimeSpecified = false; }
		
		/// <summary>
		/// This field is independent of fixedMoneyType at tag 18. Setting one leaves the other's
		/// presence unchanged.
		/// </summary>
		private int? _moneyType;
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"moneyType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int moneyType
		{
			get { return _moneyType ?? default(int); }
			set { _moneyType = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool moneyTypeSpecified
		{
			get { return _moneyType != null; }
			set { if (value == (_moneyType== null)) _moneyType = value ? this.moneyType : (int?)null; }
		}
		private bool ShouldSerializemoneyType() { return moneyTypeSpecified; }
		private void ResetmoneyType() { moneyTypeSpecified = false; }
		
		/// <summary>
		/// This field and the other optional fields here each fall back to 0 when unset, so
		/// arithmetic on them silently uses 0 unless the matching Specified flag is checked first.
		/// </summary>
		private uint? _competeAddPrice;
		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"competeAddPrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint competeAddPrice
		{
			get { return _competeAddPrice ?? default(uint); }
			set { _competeAddPrice = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool competeAddPriceSpecified
		{
			get { return _competeAddPrice != null; }
			set { if (value == (_competeAddPrice== null)) _competeAddPrice = value ? this.competeAddPrice : (uint?)null; }
		}
		private bool ShouldSerializecompeteAddPrice() { return competeAddPriceSpecified; }
		private void ResetcompeteAddPrice() { competeAddPriceSpecified = false; }
		
		private int? _fixedMoneyType;
		[global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"fixedMoneyType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int fixedMoneyType
		{
			get { return _fixedMoneyType ?? default(int); }
			set { _fixedMoneyType = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool fixedMoneyTypeSpecified
		{
			get { return _fixedMoneyType != null; }
			set { if (value == (_fixedMoneyType== null)) _fixedMoneyType = value ? this.fixedMoneyType : (int?)null; }
		}
		private bool ShouldSerializefixedMoneyType() { return fixedMoneyTypeSpecified; }
		private void ResetfixedMoneyType() { fixedMoneyTypeSpecified = false; }
		
		/// <summary>
		/// This field is serialized whenever it is present, including a stored 0. Only a null
		/// backing field omits it.
		/// </summary>
		private uint? _secretPrice;
		[global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"secretPrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint secretPrice
		{
			get { return _secretPrice ?? default(uint); }
			set { _secretPrice = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool secretPriceSpecified
		{
			get { return _secretPrice != null; }
			set { if (value == (_secretPrice== null)) _secretPrice = value ? this.secretPrice : (uint?)null; }
		}
		private bool ShouldSerializesecretPrice() { return secretPriceSpecified; }
		private void ResetsecretPrice() { secretPriceSpecified = false; }
		
		/// <summary>
		/// This holds unknown fields read from the wire, such as tags that a newer peer added. They
		/// can then be written back out on re-serialization instead of being dropped.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Implemented explicitly, so callers reach it only through the IExtensible interface. With
		/// createIfMissing false it can return null when no unknown fields were ever read.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
  
	/// <summary>
	/// This class follows the same presence pattern as AuctionEntry but is an independent contract.
	/// Its tag numbers restart at 1, so its tags share numbers with AuctionEntry's without meaning
	/// the same fields.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AuctionActive")]
	public class AuctionActive : global::ProtoBuf.IExtensible
	{
		public AuctionActive() {}
		
		/// <summary>
		/// Tag 1 here carries the same name and type as AuctionEntry's tag 9, but nothing in the
		/// code links the two values.
		/// </summary>
		private int? _actId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"actId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int actId
		{
			get { return _actId ?? default(int); }
			set { _actId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool actIdSpecified
		{
			get { return _actId != null; }
			set { if (value == (_actId== null)) _actId = value ? this.actId : (int?)null; }
		}
		private bool ShouldSerializeactId() { return actIdSpecified; }
		private void ResetactId() { actIdSpecified = false; }
		
		/// <summary>
		/// Read without checking lastStartTimeSpecified, a missing value and a stored 0 look the
		/// same.
		/// </summary>
		private uint? _lastStartTime;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lastStartTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint lastStartTime
		{
			get { return _lastStartTime ?? default(uint); }
			set { _lastStartTime = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool lastStartTimeSpecified
		{
			get { return _lastStartTime != null; }
			set { if (value == (_lastStartTime== null)) _lastStartTime = value ? this.lastStartTime : (uint?)null; }
		}
		private bool ShouldSerializelastStartTime() { return lastStartTimeSpecified; }
		private void ResetlastStartTime() { lastStartTimeSpecified = false; }
		
		/// <summary>
		/// For bool the nullable wrapper matters most, because an explicit false is present and
		/// written as varint 0, while null leaves the field off the wire.
		/// </summary>
		private bool? _isEnd;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isEnd", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool isEnd
		{
			// When the field is absent the getter yields false, so an unset isEnd reads exactly
			// like an explicit false.
			get { return _isEnd ?? default(bool); }
			set { _isEnd = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool isEndSpecified
		{
			get { return _isEnd != null; }
			// For example, isEndSpecified = true on an absent field stores this.isEnd, which is
			// false, so an explicit false becomes present. Setting it to false on a present field
			// clears it to null.
			set { if (value == (_isEnd== null)) _isEnd = value ? this.isEnd : (bool?)null; }
		}
		private bool ShouldSerializeisEnd() { return isEndSpecified; }
		private void ResetisEnd() { isEndSpecified = false; }
		
		/// <summary>
		/// Serialization treats this field the same way as isEnd, with presence held in the
		/// nullable and the value written as a 0 or 1 varint.
		/// </summary>
		private bool? _myJoinFlag;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"myJoinFlag", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool myJoinFlag
		{
			get { return _myJoinFlag ?? default(bool); }
			set { _myJoinFlag = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool myJoinFlagSpecified
		{
			get { return _myJoinFlag != null; }
			set { if (value == (_myJoinFlag== null)) _myJoinFlag = value ? this.myJoinFlag : (bool?)null; }
		}
		private bool ShouldSerializemyJoinFlag() { return myJoinFlagSpecified; }
		private void ResetmyJoinFlag() { myJoinFlagSpecified = false; }
		
		/// <summary>
		/// When absent, the getter returns 0, so summing myBonus across instances counts missing
		/// entries as zero.
		/// </summary>
		private uint? _myBonus;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"myBonus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint myBonus
		{
			get { return _myBonus ?? default(uint); }
			set { _myBonus = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool myBonusSpecified
		{
			get { return _myBonus != null; }
			set { if (value == (_myBonus== null)) _myBonus = value ? this.myBonus : (uint?)null; }
		}
		/// <summary>
		/// protobuf-net calls this by naming convention to decide whether tag 5 is written, and
		/// XmlSerializer also honors the myBonusSpecified flag it reads.
		/// </summary>
		private bool ShouldSerializemyBonus() { return myBonusSpecified; }
		private void ResetmyBonus() { myBonusSpecified = false; }
		
		/// <summary>
		/// Each instance keeps its own extension store, filled lazily. Copying fields by hand to
		/// another AuctionActive does not carry unknown fields across.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
