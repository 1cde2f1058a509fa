/*
 * Defines protobuf-net message contracts for activity scores, shares, items, loot, mail, buffs,
 * comments and charge entries, each mapped to wire field numbers by its ProtoMember attributes.
 * Every optional scalar keeps a nullable backing field, so the class can tell "never set" apart
 * from "set to zero". The serializer calls the matching ShouldSerialize method to decide whether
 * to write a field, and the Reset method to clear it. Repeated fields are read-only lists that are
 * filled in place. Each class keeps an extension object so that unknown fields survive a
 * read-then-write round trip.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{	
	/// <summary>
	/// The properties are declared in the order 4, 3, 1, 2, 5, but the wire identity comes only
	/// from the ProtoMember numbers, so reordering declarations is harmless while renumbering
	/// breaks compatibility with existing peers.
	/// </summary>
	[Serializable, ProtoContract(Name=@"CmdActiveScoreInfoNtf")]
	public class CmdActiveScoreInfoNtf : IExtensible
	{
		/// <summary>
		/// A null value means the field was absent on the wire or never assigned, and is then left
		/// out of the output.
		/// </summary>
		private uint? _totalScore;
		private uint? _takeData;
		private uint? _lastTime;
		
		public CmdActiveScoreInfoNtf() {
		}
		
		/// <summary>
		/// The list has no setter, so deserialization appends each incoming element to this
		/// existing instance. Reusing an object without clearing it therefore accumulates old and
		/// new ids. An empty list writes nothing.
		/// </summary>
		private readonly List<uint> _id = new List<uint>();
		[ProtoMember(4, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public List<uint> id
		{
			get { return _id; }
		}
		
		private readonly List<uint> _activeData = new List<uint>();
		/// <summary>
		/// Tag 3 carries unsigned values as plain varints, one per element, in list order.
		/// </summary>
		[ProtoMember(3, Name=@"activeData", DataFormat = DataFormat.TwosComplement)]
		public List<uint> activeData
		{
			get { return _activeData; }
		}
		
		[ProtoMember(1, IsRequired = false, Name=@"totalScore", DataFormat = DataFormat.TwosComplement)]
		public uint totalScore
		{
			// Reading an absent field yields 0, so callers must check totalScoreSpecified to tell
			// "absent" from "zero".
			get { return _totalScore ?? default(uint); }
			// Any assignment marks the field present, including 0. For example, totalScore = 0
			// makes totalScoreSpecified true, so tag 1 is written with the value 0.
			set { _totalScore = value; }
		}
		[System.ComponentModel.Browsable(false)]
		[System.Xml.Serialization.XmlIgnore]
		public bool totalScoreSpecified
		{
			get { return _totalScore != null; }
			// The assignment runs only when presence must change. Setting true while null stores
			// the getter's value, which is 0. Setting false while present clears the field.
			// Setting true on a field that is already present leaves the stored value untouched.
			set { if (value == (_totalScore == null)) _totalScore = value ? this.totalScore : (uint?)null; }
		}
		/// <summary>
		/// protobuf-net finds this method by its ShouldSerialize prefix and consults it before
		/// writing tag 1.
		/// </summary>
		private bool ShouldSerializetotalScore() { return totalScoreSpecified; }
		/// <summary>
		/// Used through the Reset naming pattern, this clears presence rather than storing 0.
		/// </summary>
		private void ResettotalScore() { totalScoreSpecified = false; }

		[ProtoMember(2, IsRequired = false, Name=@"takeData", DataFormat = DataFormat.TwosComplement)]
		public uint takeData
		{
			get { return _takeData ?? default(uint); }
			set { _takeData = value; }
		}
		[System.ComponentModel.Browsable(false)]
		[System.Xml.Serialization.XmlIgnore]
		public bool takeDataSpecified
		{
			get { return _takeData != null; }
			set { if (value == (_takeData == null)) _takeData = value ? this.takeData : (uint?)null; }
		}
		private bool ShouldSerializetakeData() { return takeDataSpecified; }
		private void ResettakeData() { takeDataSpecified = false; }

		/// <summary>
		/// Tag 5 is the highest number in this message even though it is declared last among the
		/// scalars.
		/// </summary>
		[ProtoMember(5, IsRequired = false, Name=@"lastTime", DataFormat = DataFormat.TwosComplement)]
		public uint lastTime
		{
			get { return _lastTime ?? default(uint); }
			set { _lastTime = value; }
		}
		[System.ComponentModel.Browsable(false)]
		[System.Xml.Serialization.XmlIgnore]
		public bool lastTimeSpecified
		{
			get { return _lastTime != null; }
			set { if (value == (_lastTime == null)) _lastTime = value ? this.lastTime : (uint?)null; }
		}
		private bool ShouldSerializelastTime() { return lastTimeSpecified; }
		private void ResetlastTime() { lastTimeSpecified = false; }
		
		/// <summary>
		/// Created lazily and holds fields whose numbers this class does not declare.
		/// </summary>
		private IExtension extensionObject;
		/// <summary>
		/// With createIfMissing false this can return null when no unknown data was read. With true
		/// it allocates the extension and stores it in the field through the ref argument.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Declares no fields, so it serializes to an empty payload apart from any extension data it
	/// carries.
	/// </summary>
	[Serializable, ProtoContract(Name=@"CmdActiveCompleteShareReq")]
	public class CmdActiveCompleteShareReq : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"CmdActiveShareDataNtf")]
	public class CmdActiveShareDataNtf : IExtensible
	{
		private uint? _lastShareTime;

		[ProtoMember(1, IsRequired = false, Name=@"lastShareTime", DataFormat = DataFormat.TwosComplement)]
		public uint lastShareTime
		{
			// Yields 0 when no share time has been received or assigned.
			get { return _lastShareTime ?? default(uint); }
			set { _lastShareTime = value; }
		}
		[System.ComponentModel.Browsable(false)]
		[System.Xml.Serialization.XmlIgnore]
		public bool lastShareTimeSpecified
		{
			get { return _lastShareTime != null; }
			// Follows the same presence rule: true on an absent field stores 0, and false clears
			// it.
			set { if (value == (_lastShareTime == null)) _lastShareTime = value ? this.lastShareTime : (uint?)null; }
		}
		private bool ShouldSerializelastShareTime() { return lastShareTimeSpecified; }
		private void ResetlastShareTime() { lastShareTimeSpecified = false; }
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// The property named value clashes with the setter's implicit parameter name, which affects
	/// how the accessors below read.
	/// </summary>
	[Serializable, ProtoContract(Name=@"ActivityTypeValue")]
	public class ActivityTypeValue : IExtensible
	{
		private uint? _type;
		private uint? _value;
		
		[ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
		public uint type
		{
			get { return _type ?? default(uint); }
			set { _type = value; }
		}
		[System.ComponentModel.Browsable(false)]
		[System.Xml.Serialization.XmlIgnore]
		public bool typeSpecified
		{
			get { return _type != null; }
			set { if (value == (_type == null)) _type = value ? this.type : (uint?)null; }
		}
		private bool ShouldSerializetype() { return typeSpecified; }
		private void Resettype() { typeSpecified = false; }
		
		[ProtoMember(2, IsRequired = false, Name=@"value", DataFormat = DataFormat.TwosComplement)]
		public uint value
		{
			get { return _value ?? default(uint); }
			// Inside this setter, the bare word value is the incoming argument, not the property.
			set { _value = value; }
		}
		[System.ComponentModel.Browsable(false)]
		[System.Xml.Serialization.XmlIgnore]
		public bool valueSpecified
		{
			get { return _value != null; }
			// Here value is the bool argument of the Specified setter, so the uint property has to
			// be reached as this.value.
			set { if (value == (_value == null)) _value = value ? this.value : (uint?)null; }
		}
		private bool ShouldSerializevalue() { return valueSpecified; }
		private void Resetvalue() { valueSpecified = false; }
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"ActivityItem")]
	public class ActivityItem : IExtensible
	{
		private uint? _itemId;
		private uint? _itemNum;
		/// <summary>
		/// The nullable bool allows false to be sent explicitly while an unset bind stays off the
		/// wire.
		/// </summary>
		private bool? _bind;
		private uint? _job;
		
		[ProtoMember(1, IsRequired = false, Name=@"itemId", DataFormat = DataFormat.TwosComplement)]
		public uint itemId
		{
			get { return _itemId ?? default(uint); }
			set { _itemId = value; }
		}
		[System.ComponentModel.Browsable(false)]
		[System.Xml.Serialization.XmlIgnore]
		public bool itemIdSpecified
		{
			get { return _itemId != null; }
			set { if (value == (_itemId == null)) _itemId = value ? this.itemId : (uint?)null; }
		}
		private bool ShouldSerializeitemId() { return itemIdSpecified; }
		private void ResetitemId() { itemIdSpecified = false; }
		
		[ProtoMember(2, IsRequired = false, Name=@"itemNum", DataFormat = DataFormat.TwosComplement)]
		public uint itemNum
		{
			get { return _itemNum ?? default(uint); }
			set { _itemNum = value; }
		}
		[System.ComponentModel.Browsable(false)]
		[System.Xml.Serialization.XmlIgnore]
		public bool itemNumSpecified
		{
			get { return _itemNum != null; }
			set { if (value == (_itemNum == null)) _itemNum = value ? this.itemNum : (uint?)null; }
		}
		private bool ShouldSerializeitemNum() { return itemNumSpecified; }
		private void ResetitemNum() { itemNumSpecified = false; }
		
		/// <summary>
		/// DataFormat.Default encodes the bool as a varint 0 or 1 under tag 3.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"bind", DataFormat = DataFormat.Default)]
		public bool bind
		{
			get { return _bind ?? default(bool); }
			set { _bind = value; }
		}
		[System.ComponentModel.Browsable(false)]
		[System.Xml.Serialization.XmlIgnore]
		public bool bindSpecified
		{
			get { return _bind != null; }
			// Setting true while absent stores false, which makes bind present with the value
			// false.
			set { if (value == (_bind == null)) _bind = value ? this.bind : (bool?)null; }
		}
		private bool ShouldSerializebind() { return bindSpecified; }
		private void Resetbind() { bindSpecified = false; }
		
		[ProtoMember(4, IsRequired = false, Name=@"job", DataFormat = DataFormat.TwosComplement)]
		public uint job
		{
			get { return _job ?? default(uint); }
			set { _job = value; }
		}
		[System.ComponentModel.Browsable(false)]
		[System.Xml.Serialization.XmlIgnore]
		public bool jobSpecified
		{
			get { return _job != null; }
			set { if (value == (_job == null)) _job = value ? this.job : (uint?)null; }
		}
		private bool ShouldSerializejob() { return jobSpecified; }
		private void Resetjob() { jobSpecified = false; }
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"ActivityLoot")]
	public class ActivityLoot : IExtensible
	{
		/// <summary>
		/// A nested message with no Specified pair: a null reference means absent and is not
		/// written.
		/// </summary>
		private ActivityItem _item = null;
		private uint? _weight;

		/// <summary>
		/// DefaultValue(null) marks null as the default, so an item is written only when one has
		/// been assigned.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"item", DataFormat = DataFormat.Default)]
		[System.ComponentModel.DefaultValue(null)]
		public ActivityItem item
		{
			get { return _item; }
			set { _item = value; }
		}
		[ProtoMember(2, IsRequired = false, Name=@"weight", DataFormat = DataFormat.TwosComplement)]
		public uint weight
		{
			// Reads as 0 when absent, so code that sums weights sees unset entries as zero weight.
			get { return _weight ?? default(uint); }
			set { _weight = value; }
		}
		[System.ComponentModel.Browsable(false)]
		[System.Xml.Serialization.XmlIgnore]
		public bool weightSpecified
		{
			get { return _weight != null; }
			set { if (value == (_weight == null)) _weight = value ? this.weight : (uint?)null; }
		}
		private bool ShouldSerializeweight() { return weightSpecified; }
		private void Resetweight() { weightSpecified = false; }

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"ActivityMail")]
	public class ActivityMail : IExtensible
	{
		/// <summary>
		/// Signed and encoded TwosComplement, so a negative id such as -1 takes the full ten-byte
		/// varint on the wire.
		/// </summary>
		private int? _infoId;
		
		[ProtoMember(1, IsRequired = false, Name=@"infoId", DataFormat = DataFormat.TwosComplement)]
		public int infoId
		{
			get { return _infoId ?? default(int); }
			set { _infoId = value; }
		}
		[System.ComponentModel.Browsable(false)]
		[System.Xml.Serialization.XmlIgnore]
		public bool infoIdSpecified
		{
			get { return _infoId != null; }
			set { if (value == (_infoId == null)) _infoId = value ? this.infoId : (int?)null; }
		}
		private bool ShouldSerializeinfoId() { return infoIdSpecified; }
		private void ResetinfoId() { infoIdSpecified = false; }
		
		/// <summary>
		/// Each ActivityItem is written as its own length-prefixed submessage under tag 2. On read,
		/// items are appended to this same list instance.
		/// </summary>
		private readonly List<ActivityItem> _items = new List<ActivityItem>();
		[ProtoMember(2, Name=@"items", DataFormat = DataFormat.Default)]
		public List<ActivityItem> items
		{
			get { return _items; }
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name=@"ActivityBuff")]
	public class ActivityBuff : IExtensible
	{
		/// <summary>
		/// The fields use different types: a signed id alongside unsigned level and time, each
		/// stored as nullable for presence.
		/// </summary>
		private int? _infoId;
		private uint? _level;
		private uint? _time;
		
		[ProtoMember(1, IsRequired = false, Name=@"infoId", DataFormat = DataFormat.TwosComplement)]
		public int infoId
		{
			get { return _infoId ?? default(int); }
			set { _infoId = value; }
		}
		[System.ComponentModel.Browsable(false)]
		[System.Xml.Serialization.XmlIgnore]
		public bool infoIdSpecified
		{
			get { return _infoId != null; }
			// The cast target is int? here, matching the signed backing field.
			set { if (value == (_infoId == null)) _infoId = value ? this.infoId : (int?)null; }
		}
		private bool ShouldSerializeinfoId() { return infoIdSpecified; }
		private void ResetinfoId() { infoIdSpecified = false; }
		
		[ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
		public uint level
		{
			get { return _level ?? default(uint); }
			set { _level = value; }
		}
		[System.ComponentModel.Browsable(false)]
		[System.Xml.Serialization.XmlIgnore]
		public bool levelSpecified
		{
			get { return _level != null; }
			set { if (value == (_level == null)) _level = value ? this.level : (uint?)null; }
		}
		private bool ShouldSerializelevel() { return levelSpecified; }
		private void Resetlevel() { levelSpecified = false; }
		
		[ProtoMember(3, IsRequired = false, Name=@"time", DataFormat = DataFormat.TwosComplement)]
		public uint time
		{
			get { return _time ?? default(uint); }
			set { _time = value; }
		}
		[System.ComponentModel.Browsable(false)]
		[System.Xml.Serialization.XmlIgnore]
		public bool timeSpecified
		{
			get { return _time != null; }
			// Setting timeSpecified true on an absent time stores 0 and makes it present.
			set { if (value == (_time == null)) _time = value ? this.time : (uint?)null; }
		}
		private bool ShouldSerializetime() { return timeSpecified; }
		private void Resettime() { timeSpecified = false; }
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"CommentEntry")]
	public class CommentEntry : IExtensible
	{
		/// <summary>
		/// Byte arrays are reference types, so null itself marks absence and no wrapper is needed.
		/// Bytes are carried as raw length-prefixed data, and this class does not decode them.
		/// </summary>
		private byte[] _name;
		private byte[] _coment;
		private byte[] _picId;

		[ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
		public byte[] name
		{
			// The null-coalescing expression returns _name unchanged, so the getter yields null
			// when absent.
			get { return _name ?? null; }
			// Assigning null here clears presence, exactly as nameSpecified = false would.
			set { _name = value; }
		}
		[System.ComponentModel.Browsable(false)]
		[System.Xml.Serialization.XmlIgnore]
		public bool nameSpecified
		{
			get { return _name != null; }
			// Setting true while null stores this.name, which is still null, so presence stays
			// false. Only assigning an array, even an empty one, makes the field present.
			set { if (value == (_name == null)) _name = value ? this.name : null; }
		}
		private bool ShouldSerializename() { return nameSpecified; }
		private void Resetname() { nameSpecified = false; }

		[ProtoMember(2, IsRequired = false, Name=@"coment", DataFormat = DataFormat.Default)]
		public byte[] coment
		{
			get { return _coment ?? null; }
			set { _coment = value; }
		}
		[System.ComponentModel.Browsable(false)]
		[System.Xml.Serialization.XmlIgnore]
		public bool comentSpecified
		{
			get { return _coment != null; }
			// The same rule applies to coment: it becomes present only when an actual array is
			// assigned.
			set { if (value == (_coment == null)) _coment = value ? this.coment : null; }
		}
		private bool ShouldSerializecoment() { return comentSpecified; }
		private void Resetcoment() { comentSpecified = false; }

		[ProtoMember(3, IsRequired = false, Name=@"picId", DataFormat = DataFormat.Default)]
		public byte[] picId
		{
			get { return _picId ?? null; }
			set { _picId = value; }
		}
		[System.ComponentModel.Browsable(false)]
		[System.Xml.Serialization.XmlIgnore]
		public bool picIdSpecified
		{
			get { return _picId != null; }
			// As with the other byte fields, nothing changes when picIdSpecified is set true
			// before an array exists.
			set { if (value == (_picId == null)) _picId = value ? this.picId : null; }
		}
		private bool ShouldSerializepicId() { return picIdSpecified; }
		private void ResetpicId() { picIdSpecified = false; }

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"TotalChargeEntry")]
	public class TotalChargeEntry : IExtensible
	{
		private uint? _maxProgress;
		private uint? _takeTimes;
		/// <summary>
		/// Two opaque byte fields sit beside two counters. Their tags are 3 and 5, with the award
		/// list at 4 between them.
		/// </summary>
		private byte[] _picId;
		private byte[] _name;
		
		[ProtoMember(1, IsRequired = false, Name=@"maxProgress", DataFormat = DataFormat.TwosComplement)]
		public uint maxProgress
		{
			get { return _maxProgress ?? default(uint); }
			set { _maxProgress = value; }
		}
		[System.ComponentModel.Browsable(false)]
		[System.Xml.Serialization.XmlIgnore]
		public bool maxProgressSpecified
		{
			get { return _maxProgress != null; }
			set { if (value == (_maxProgress == null)) _maxProgress = value ? this.maxProgress : (uint?)null; }
		}
		private bool ShouldSerializemaxProgress() { return maxProgressSpecified; }
		private void ResetmaxProgress() { maxProgressSpecified = false; }
		
		/// <summary>
		/// Tag 4 sits between picId (3) and name (5) on the wire. On read, elements are added to
		/// this same list.
		/// </summary>
		private readonly List<ActivityItem> _awardItems = new List<ActivityItem>();
		[ProtoMember(4, Name=@"awardItems", DataFormat = DataFormat.Default)]
		public List<ActivityItem> awardItems
		{
			get { return _awardItems; }
		}

		[ProtoMember(2, IsRequired = false, Name=@"takeTimes", DataFormat = DataFormat.TwosComplement)]
		public uint takeTimes
		{
			// Returns 0 when absent, so "no takes recorded" and "zero takes" are indistinguishable
			// without takeTimesSpecified.
			get { return _takeTimes ?? default(uint); }
			set { _takeTimes = value; }
		}
		[System.ComponentModel.Browsable(false)]
		[System.Xml.Serialization.XmlIgnore]
		public bool takeTimesSpecified
		{
			get { return _takeTimes != null; }
			// True on an absent field stores 0, and false clears it.
			set { if (value == (_takeTimes == null)) _takeTimes = value ? this.takeTimes : (uint?)null; }
		}
		private bool ShouldSerializetakeTimes() { return takeTimesSpecified; }
		private void ResettakeTimes() { takeTimesSpecified = false; }

		[ProtoMember(3, IsRequired = false, Name=@"picId", DataFormat = DataFormat.Default)]
		public byte[] picId
		{
			get { return _picId ?? null; }
			set { _picId = value; }
		}
		[System.ComponentModel.Browsable(false)]
		[System.Xml.Serialization.XmlIgnore]
		public bool picIdSpecified
		{
			get { return _picId != null; }
			// Setting true while _picId is null leaves it null, as in CommentEntry.
			set { if (value == (_picId == null)) _picId = value ? this.picId : null; }
		}
		private bool ShouldSerializepicId() { return picIdSpecified; }
		private void ResetpicId() { picIdSpecified = false; }

		[ProtoMember(5, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
		public byte[] name
		{
			get { return _name ?? null; }
			set { _name = value; }
		}
		[System.ComponentModel.Browsable(false)]
		[System.Xml.Serialization.XmlIgnore]
		public bool nameSpecified
		{
			get { return _name != null; }
			// Only assigning a non-null array makes name present under tag 5.
			set { if (value == (_name == null)) _name = value ? this.name : null; }
		}
		private bool ShouldSerializename() { return nameSpecified; }
		private void Resetname() { nameSpecified = false; }

		/// <summary>
		/// Holds tags beyond 1 to 5 that were seen while reading, so they can be written back
		/// unchanged.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
