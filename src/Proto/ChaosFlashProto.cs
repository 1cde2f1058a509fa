/*
 * Declares five protobuf-net message contracts that only hold data and read or write their fields.
 * Each optional number or byte field keeps a nullable or null-by-reference backing field and a
 * Specified flag. Private ShouldSerialize and Reset methods sit over each of these fields, and
 * protobuf-net uses them so that only fields that were assigned reach the wire, including fields
 * assigned zero. Repeated fields are read-only lists that the serializer fills in place. Each
 * class also keeps an extension object, so that fields it does not declare can be read and written
 * back out.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace Proto {
    /// <summary>
    /// Four independent repeated unsigned lists, two optional byte fields, an optional count and
    /// one more list. The Name in ProtoContract, not the C# class name, is the message name that
    /// protobuf-net reports in schemas.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ExChangeEntry")]
    public class ExChangeEntry : global::ProtoBuf.IExtensible {
        /// <summary>
        /// The list is created once and never replaced, so deserialization appends decoded values
        /// into it. Merging into an instance that already holds items keeps the old items in front
        /// of the new ones.
        /// </summary>
        private readonly global::System.Collections.Generic.List<uint> _sourceItemId = new global::System.Collections.Generic.List<uint>();
        /// <summary>
        /// The field is not packed, so each element gets its own tag and varint: the values 1 and 2
        /// become bytes 08 01 08 02. For a uint, TwosComplement means a plain varint with no zigzag
        /// step.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"sourceItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<uint> sourceItemId {
            get { return _sourceItemId; }
        }
  
        /// <summary>
        /// Nothing in this class checks that sourceItemNum has as many elements as sourceItemId, so
        /// any pairing by index is up to the code that reads them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<uint> _sourceItemNum = new global::System.Collections.Generic.List<uint>();
        [global::ProtoBuf.ProtoMember(2, Name=@"sourceItemNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<uint> sourceItemNum {
            get { return _sourceItemNum; }
        }
  
        /// <summary>
        /// destItemId and destItemNum are likewise separate lists with no length check between
        /// them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<uint> _destItemId = new global::System.Collections.Generic.List<uint>();
        [global::ProtoBuf.ProtoMember(3, Name=@"destItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<uint> destItemId {
            get { return _destItemId; }
        }
  
        private readonly global::System.Collections.Generic.List<uint> _destItemNum = new global::System.Collections.Generic.List<uint>();
        /// <summary>
        /// Member 4 follows the same unpacked layout as member 1, with key byte 20 hex before each
        /// value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name=@"destItemNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<uint> destItemNum {
            get { return _destItemNum; }
        }
  
        /// <summary>
        /// A null array means the field is absent. An empty array counts as present and is written
        /// as tag 5 with length zero, bytes 2A 00.
        /// </summary>
        private byte[] _picId;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"picId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] picId
        {
            // The getter returns the stored reference itself, so changing the returned array
            // changes what gets serialized.
            get { return _picId; }
            set { _picId = value; }
        }
        /// <summary>
        /// XmlIgnore keeps this flag out of XML output as a member of its own, and Browsable(false)
        /// hides it from property grids. Neither affects protobuf output.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool picIdSpecified
        {
            // Presence comes from the reference alone, so assigning picId = null has the same
            // effect as clearing the flag.
            get { return _picId != null; }
            set
            {
                // The branch runs only when the request differs from the current state. Passing
                // false while the array is set drops it, and passing the state it already has
                // changes nothing.
                if (value == (_picId == null))
                    _picId = value ? this.picId : (byte[])null;
            }
        }
        /// <summary>
        /// protobuf-net finds ShouldSerialize plus the member name by reflection before writing
        /// member 5, so a null picId is left out entirely instead of being written as empty.
        /// </summary>
        private bool ShouldSerializepicId() { return picIdSpecified; }
        /// <summary>
        /// This is the matching clear hook. It goes through the Specified setter, which leaves the
        /// field null.
        /// </summary>
        private void ResetpicId() { picIdSpecified = false; }
  
        /// <summary>
        /// Nullable storage tells never-set apart from set-to-zero, which the plain uint property
        /// cannot show.
        /// </summary>
        private uint? _maxCount;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"maxCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint maxCount
        {
            // An unset field reads as 0. A fresh entry returns maxCount 0 while maxCountSpecified
            // is false, and nothing is written for member 6.
            get { return _maxCount ?? default(uint); }
            // Any assignment, 0 included, marks the field present: maxCount = 0 makes the entry
            // write key 30 followed by value 00.
            set { _maxCount = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool maxCountSpecified
        {
            get { return _maxCount != null; }
            set
            {
                // Setting the flag true while unset stores the getter's current result, which is
                // 0, so the field becomes present with value 0. Setting it false while set puts
                // null back.
                if (value == (_maxCount == null))
                    _maxCount = value ? this.maxCount as uint? : null;
            }
        }
        /// <summary>
        /// The field is skipped on output whenever the nullable is empty, so an unset value and 0
        /// produce different bytes.
        /// </summary>
        private bool ShouldSerializemaxCount() { return maxCountSpecified; }
        private void ResetmaxCount() { maxCountSpecified = false; }
  
        /// <summary>
        /// The raw bytes are stored as given. This class applies no text encoding, so turning them
        /// into a string is up to the caller.
        /// </summary>
        private byte[] _comment;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"comment", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] comment
        {
            get { return _comment; }
            // The setter keeps the caller's array reference rather than a copy, so later edits to
            // that array show up when the entry is written.
            set { _comment = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool commentSpecified
        {
            get { return _comment != null; }
            set
            {
                // The same toggle rule as picId: clearing sets the reference to null, and a
                // request that matches the current state is ignored.
                if (value == (_comment == null))
                    _comment = value ? this.comment : (byte[])null;
            }
        }
        private bool ShouldSerializecomment() { return commentSpecified; }
        private void Resetcomment() { commentSpecified = false; }
  
        /// <summary>
        /// Like the other lists, jobs is never null, so callers can add to it without a null check.
        /// An empty list writes no bytes for member 8.
        /// </summary>
        private readonly global::System.Collections.Generic.List<uint> _jobs = new global::System.Collections.Generic.List<uint>();
        [global::ProtoBuf.ProtoMember(8, Name=@"jobs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<uint> jobs {
            get { return _jobs; }
        }
  
        /// <summary>
        /// Stays null until a reader meets fields this class does not declare. It then holds those
        /// fields so that a later write can emit them again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// This is an explicit interface implementation that protobuf-net reaches through
        /// IExtensible. With createIfMissing false it returns whatever is stored, which may be
        /// null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// An optional signed id, three optional byte fields, an optional limit and a list of nested
    /// ActivityItem messages.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ValueChargeEntry")]
    public class ValueChargeEntry : global::ProtoBuf.IExtensible {
        /// <summary>
        /// chargeId is signed. With TwosComplement, a negative value such as -1 is sign-extended to
        /// 64 bits and written as a ten-byte varint.
        /// </summary>
        private int? _chargeId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"chargeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int chargeId
        {
            // An unset field and an explicit 0 both read as 0 here. Check chargeIdSpecified to
            // tell them apart.
            get { return _chargeId ?? default(int); }
            set { _chargeId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool chargeIdSpecified
        {
            get { return _chargeId != null; }
            set
            {
                // The toggle works as it does for the unsigned fields, only with int?: true while
                // unset stores 0, and false while set clears.
                if (value == (_chargeId == null))
                    _chargeId = value ? this.chargeId as int? : null;
            }
        }
        private bool ShouldSerializechargeId() { return chargeIdSpecified; }
        private void ResetchargeId() { chargeIdSpecified = false; }
  
        /// <summary>
        /// Member 2 here, although comment is member 7 in ExChangeEntry and member 3 in LoginEntry.
        /// Field numbers belong to each message, so the shared name says nothing about the wire
        /// position.
        /// </summary>
        private byte[] _comment;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"comment", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] comment
        {
            get { return _comment; }
            set { _comment = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool commentSpecified
        {
            get { return _comment != null; }
            set
            {
                if (value == (_comment == null))
                    _comment = value ? this.comment : (byte[])null;
            }
        }
        private bool ShouldSerializecomment() { return commentSpecified; }
        private void Resetcomment() { commentSpecified = false; }
  
        /// <summary>
        /// Each ActivityItem is written as its own length-delimited record under member 3, key 1A.
        /// The list holds references, so one instance added twice is written twice.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ActivityItem> _awardItems = new global::System.Collections.Generic.List<ActivityItem>();
        [global::ProtoBuf.ProtoMember(3, Name=@"awardItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ActivityItem> awardItems {
            get { return _awardItems; }
        }
  
        /// <summary>
        /// An optional limit stored as a uint. The class only carries it and never counts against
        /// it.
        /// </summary>
        private uint? _maxTakeTimes;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"maxTakeTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint maxTakeTimes
        {
            get { return _maxTakeTimes ?? default(uint); }
            set { _maxTakeTimes = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool maxTakeTimesSpecified
        {
            get { return _maxTakeTimes != null; }
            set
            {
                // Turning the flag on while unset stores 0, because that is what the getter
                // returns at that moment.
                if (value == (_maxTakeTimes == null))
                    _maxTakeTimes = value ? this.maxTakeTimes as uint? : null;
            }
        }
        private bool ShouldSerializemaxTakeTimes() { return maxTakeTimesSpecified; }
        private void ResetmaxTakeTimes() { maxTakeTimesSpecified = false; }
  
        /// <summary>
        /// Optional like the other byte fields: null means absent, while an empty array is still
        /// written.
        /// </summary>
        private byte[] _prePriceComment;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"prePriceComment", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] prePriceComment
        {
            get { return _prePriceComment; }
            set { _prePriceComment = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool prePriceCommentSpecified
        {
            get { return _prePriceComment != null; }
            set
            {
                if (value == (_prePriceComment == null))
                    _prePriceComment = value ? this.prePriceComment : (byte[])null;
            }
        }
        private bool ShouldSerializeprePriceComment() { return prePriceCommentSpecified; }
        private void ResetprePriceComment() { prePriceCommentSpecified = false; }
  
        /// <summary>
        /// nameComment is member 6 with key 32 hex. Its bytes are not interpreted here.
        /// </summary>
        private byte[] _nameComment;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"nameComment", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] nameComment
        {
            get { return _nameComment; }
            set { _nameComment = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool nameCommentSpecified
        {
            get { return _nameComment != null; }
            set
            {
                if (value == (_nameComment == null))
                    _nameComment = value ? this.nameComment : (byte[])null;
            }
        }
        private bool ShouldSerializenameComment() { return nameCommentSpecified; }
        private void ResetnameComment() { nameCommentSpecified = false; }
  
        /// <summary>
        /// Extension storage for undeclared fields, handled the same way as in the classes above.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// A single nested ActivityItem plus an optional name, a limit, a cost id, two prices, picture
    /// bytes and a further item list.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CheapBoxEntry")]
    public class CheapBoxEntry : global::ProtoBuf.IExtensible {
        /// <summary>
        /// A reference field with no Specified flag: null is the absent state, protobuf-net writes
        /// nothing for a null member, and DefaultValue(null) records that same default.
        /// </summary>
        private ActivityItem _item = null;
        /// <summary>
        /// When set, the item is written as a length-delimited nested message under member 1 with
        /// key byte 0A.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ActivityItem item
        {
            get { return _item; }
            set { _item = value; }
        }
        private byte[] _boxname;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"boxname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] boxname
        {
            get { return _boxname; }
            set { _boxname = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool boxnameSpecified
        {
            get { return _boxname != null; }
            set
            {
                if (value == (_boxname == null))
                    _boxname = value ? this.boxname : (byte[])null;
            }
        }
        private bool ShouldSerializeboxname() { return boxnameSpecified; }
        private void Resetboxname() { boxnameSpecified = false; }
  
        /// <summary>
        /// Unset and 0 read the same through maxNum. maxNumSpecified decides whether member 3 is
        /// written.
        /// </summary>
        private uint? _maxNum;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"maxNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint maxNum
        {
            get { return _maxNum ?? default(uint); }
            set { _maxNum = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool maxNumSpecified
        {
            get { return _maxNum != null; }
            set
            {
                if (value == (_maxNum == null))
                    _maxNum = value ? this.maxNum as uint? : null;
            }
        }
        private bool ShouldSerializemaxNum() { return maxNumSpecified; }
        private void ResetmaxNum() { maxNumSpecified = false; }
  
        /// <summary>
        /// Only the id number is stored. The class does not check it against any item list.
        /// </summary>
        private uint? _costItemId;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"costItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint costItemId
        {
            get { return _costItemId ?? default(uint); }
            set { _costItemId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool costItemIdSpecified
        {
            get { return _costItemId != null; }
            set
            {
                if (value == (_costItemId == null))
                    _costItemId = value ? this.costItemId as uint? : null;
            }
        }
        private bool ShouldSerializecostItemId() { return costItemIdSpecified; }
        private void ResetcostItemId() { costItemIdSpecified = false; }
  
        /// <summary>
        /// prePrice and currPrice are independent optional values, and the class neither compares
        /// nor orders them.
        /// </summary>
        private uint? _prePrice;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"prePrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint prePrice
        {
            get { return _prePrice ?? default(uint); }
            set { _prePrice = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool prePriceSpecified
        {
            get { return _prePrice != null; }
            set
            {
                if (value == (_prePrice == null))
                    _prePrice = value ? this.prePrice as uint? : null;
            }
        }
        private bool ShouldSerializeprePrice() { return prePriceSpecified; }
        private void ResetprePrice() { prePriceSpecified = false; }
  
        /// <summary>
        /// Member 6, key 30. Setting currPrice to 0 still writes it, because the nullable becomes
        /// non-null.
        /// </summary>
        private uint? _currPrice;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"currPrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint currPrice
        {
            get { return _currPrice ?? default(uint); }
            set { _currPrice = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool currPriceSpecified
        {
            get { return _currPrice != null; }
            set
            {
                if (value == (_currPrice == null))
                    _currPrice = value ? this.currPrice as uint? : null;
            }
        }
        private bool ShouldSerializecurrPrice() { return currPriceSpecified; }
        private void ResetcurrPrice() { currPriceSpecified = false; }
  
        /// <summary>
        /// Member 7 here, unlike member 5 for picId in ExChangeEntry, so the two classes cannot
        /// read each other's bytes for this field.
        /// </summary>
        private byte[] _picId;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"picId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] picId
        {
            get { return _picId; }
            set { _picId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool picIdSpecified
        {
            get { return _picId != null; }
            set
            {
                if (value == (_picId == null))
                    _picId = value ? this.picId : (byte[])null;
            }
        }
        private bool ShouldSerializepicId() { return picIdSpecified; }
        private void ResetpicId() { picIdSpecified = false; }
  
        /// <summary>
        /// Member 8, key 42 hex. Each item is written as a separate record followed by its byte
        /// length.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ActivityItem> _conItems = new global::System.Collections.Generic.List<ActivityItem>();
        [global::ProtoBuf.ProtoMember(8, Name=@"conItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ActivityItem> conItems {
            get { return _conItems; }
        }
  
        /// <summary>
        /// Holds unknown fields for CheapBoxEntry, so that they survive being read and written
        /// again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// An optional day number, a list of ActivityItem messages and an optional byte comment.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LoginEntry")]
    public class LoginEntry : global::ProtoBuf.IExtensible {
        /// <summary>
        /// The property returns 0 both for day 0 and for an unset day; only daySpecified separates
        /// the two.
        /// </summary>
        private uint? _day;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint day
        {
            get { return _day ?? default(uint); }
            set { _day = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool daySpecified
        {
            get { return _day != null; }
            set
            {
                if (value == (_day == null))
                    _day = value ? this.day as uint? : null;
            }
        }
        private bool ShouldSerializeday() { return daySpecified; }
        private void Resetday() { daySpecified = false; }
  
        /// <summary>
        /// Filled in place during reading. Because the getter has no setter, callers clear it with
        /// Clear rather than by assigning a new list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ActivityItem> _awardItems = new global::System.Collections.Generic.List<ActivityItem>();
        [global::ProtoBuf.ProtoMember(2, Name=@"awardItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ActivityItem> awardItems {
            get { return _awardItems; }
        }
  
        /// <summary>
        /// Member 3, key 1A, written only when the array is not null.
        /// </summary>
        private byte[] _comment;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"comment", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] comment
        {
            get { return _comment; }
            set { _comment = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool commentSpecified
        {
            get { return _comment != null; }
            set
            {
                if (value == (_comment == null))
                    _comment = value ? this.comment : (byte[])null;
            }
        }
        private bool ShouldSerializecomment() { return commentSpecified; }
        private void Resetcomment() { commentSpecified = false; }
  
        /// <summary>
        /// Extension holder for LoginEntry, created on demand through GetExtensionObject.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Six optional unsigned values, an optional byte comment and an item list. The member numbers
    /// do not follow the order of declaration.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ConsumeTicketEntry")]
    public class ConsumeTicketEntry : global::ProtoBuf.IExtensible {
        /// <summary>
        /// ticketNum is member 1 with key 08, written only after it has been assigned.
        /// </summary>
        private uint? _ticketNum;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ticketNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint ticketNum
        {
            get { return _ticketNum ?? default(uint); }
            set { _ticketNum = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool ticketNumSpecified
        {
            get { return _ticketNum != null; }
            set
            {
                if (value == (_ticketNum == null))
                    _ticketNum = value ? this.ticketNum as uint? : null;
            }
        }
        private bool ShouldSerializeticketNum() { return ticketNumSpecified; }
        private void ResetticketNum() { ticketNumSpecified = false; }
  
        private byte[] _comment;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"comment", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] comment
        {
            get { return _comment; }
            set { _comment = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool commentSpecified
        {
            get { return _comment != null; }
            set
            {
                if (value == (_comment == null))
                    _comment = value ? this.comment : (byte[])null;
            }
        }
        private bool ShouldSerializecomment() { return commentSpecified; }
        private void Resetcomment() { commentSpecified = false; }
  
        /// <summary>
        /// Stored and written as one varint. The class reads no bits from it.
        /// </summary>
        private uint? _flag;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint flag
        {
            get { return _flag ?? default(uint); }
            set { _flag = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool flagSpecified
        {
            get { return _flag != null; }
            set
            {
                if (value == (_flag == null))
                    _flag = value ? this.flag as uint? : null;
            }
        }
        private bool ShouldSerializeflag() { return flagSpecified; }
        private void Resetflag() { flagSpecified = false; }
  
        /// <summary>
        /// No scaling or range check is applied. Any value up to 4294967295 is written as given,
        /// and the largest values take five varint bytes.
        /// </summary>
        private uint? _rate;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"rate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint rate
        {
            get { return _rate ?? default(uint); }
            set { _rate = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool rateSpecified
        {
            get { return _rate != null; }
            set
            {
                if (value == (_rate == null))
                    _rate = value ? this.rate as uint? : null;
            }
        }
        private bool ShouldSerializerate() { return rateSpecified; }
        private void Resetrate() { rateSpecified = false; }
  
        /// <summary>
        /// Member 5 here, whereas day is member 1 in LoginEntry.
        /// </summary>
        private uint? _day;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint day
        {
            get { return _day ?? default(uint); }
            set { _day = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool daySpecified
        {
            get { return _day != null; }
            set
            {
                if (value == (_day == null))
                    _day = value ? this.day as uint? : null;
            }
        }
        private bool ShouldSerializeday() { return daySpecified; }
        private void Resetday() { daySpecified = false; }
  
        /// <summary>
        /// Declared before backRate and backType but numbered 9, with key 4A. Readers match fields
        /// by number, so moving this declaration leaves the format unchanged, but changing 9 would
        /// not.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ActivityItem> _awardItems = new global::System.Collections.Generic.List<ActivityItem>();
        [global::ProtoBuf.ProtoMember(9, Name=@"awardItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ActivityItem> awardItems {
            get { return _awardItems; }
        }
  
        private uint? _backRate;
        /// <summary>
        /// backRate is member 7 even though it is declared after member 9, and its key byte is 38.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"backRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint backRate
        {
            get { return _backRate ?? default(uint); }
            set { _backRate = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool backRateSpecified
        {
            get { return _backRate != null; }
            set
            {
                if (value == (_backRate == null))
                    _backRate = value ? this.backRate as uint? : null;
            }
        }
        private bool ShouldSerializebackRate() { return backRateSpecified; }
        private void ResetbackRate() { backRateSpecified = false; }
  
        private uint? _backType;
        /// <summary>
        /// backType is member 8 with key 40 hex, and it follows the same presence rules as the
        /// other optional uints.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"backType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint backType
        {
            get { return _backType ?? default(uint); }
            set { _backType = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool backTypeSpecified
        {
            get { return _backType != null; }
            set
            {
                // Clearing the flag sets _backType to null, so the next write leaves member 8 out.
                if (value == (_backType == null))
                    _backType = value ? this.backType as uint? : null;
            }
        }
        /// <summary>
        /// When this returns false, protobuf-net skips member 8, so a reader sees backType as 0 and
        /// backTypeSpecified as false.
        /// </summary>
        private bool ShouldSerializebackType() { return backTypeSpecified; }
        private void ResetbackType() { backTypeSpecified = false; }
  
        /// <summary>
        /// Extension holder for ConsumeTicketEntry. It stays null until an undeclared field is read
        /// or an extension is requested with createIfMissing true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
