/*
 * Declares two protobuf-net messages. MarketBaojing holds five optional unsigned fields.
 * RoleMarket holds an optional credit, a repeated list of MarketTradeRecord entries and an
 * optional nested MarketBaojing. Every scalar pairs a nullable backing value with a getter that
 * reads 0 when unset, plus a Specified flag that drives ShouldSerialize and Reset, so presence is
 * tracked apart from the value. The list and the nested object have no flag. An empty list or a
 * null reference is simply not written.
 */
using System;
using System . Collections . Generic ;
using ProtoBuf ;
using System . ComponentModel ;
using System . IO ;
using System . Text ;

namespace DB
{
    /// <summary>
    /// Stored bytes carry member numbers only. Renaming the class or its properties keeps existing
    /// data readable, but renumbering a member does not.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MarketBaojing")]
    public  class MarketBaojing : global::ProtoBuf.IExtensible
    {
        public MarketBaojing() {}
        
        /// <summary>
        /// Stays null until assigned. Reading bytes that lack tag 1 leaves it null, so
        /// lastTradeTimeSpecified is false and the getter reports 0.
        /// </summary>
        private uint? _lastTradeTime;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"lastTradeTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint lastTradeTime
        {
            get { return _lastTradeTime ?? default(uint); }
            set { _lastTradeTime = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool lastTradeTimeSpecified
        {
            get { return _lastTradeTime != null; }
            // Example: with _lastTradeTime null, setting true stores 0, and the field is then
            // written as 0. Setting true again changes nothing. Setting false returns it to null.
            set { if (value == (_lastTradeTime == null)) _lastTradeTime = value ? this.lastTradeTime : (uint?)null; }
        }
        private bool ShouldSerializelastTradeTime() { return lastTradeTimeSpecified; }
        private void ResetlastTradeTime() { lastTradeTimeSpecified = false; }
        
        private uint? _buyTimes;
        /// <summary>
        /// As a uint this count cannot go below 0. Subtracting past zero in unchecked code wraps to
        /// a value near uint.MaxValue instead of failing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"buyTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint buyTimes
        {
            get { return _buyTimes ?? default(uint); }
            set { _buyTimes = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool buyTimesSpecified
        {
            get { return _buyTimes != null; }
            set { if (value == (_buyTimes == null)) _buyTimes = value ? this.buyTimes : (uint?)null; }
        }
        private bool ShouldSerializebuyTimes() { return buyTimesSpecified; }
        private void ResetbuyTimes() { buyTimesSpecified = false; }
        
        private uint? _buyLimit;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"buyLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint buyLimit
        {
            get { return _buyLimit ?? default(uint); }
            set { _buyLimit = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool buyLimitSpecified
        {
            get { return _buyLimit != null; }
            // Clearing this flag drops buyLimit from the next write. A reader of those bytes sees
            // buyLimit as 0 with buyLimitSpecified false.
            set { if (value == (_buyLimit == null)) _buyLimit = value ? this.buyLimit : (uint?)null; }
        }
        private bool ShouldSerializebuyLimit() { return buyLimitSpecified; }
        private void ResetbuyLimit() { buyLimitSpecified = false; }
        
        private uint? _saleTimes;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"saleTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint saleTimes
        {
            get { return _saleTimes ?? default(uint); }
            set { _saleTimes = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool saleTimesSpecified
        {
            get { return _saleTimes != null; }
            set { if (value == (_saleTimes == null)) _saleTimes = value ? this.saleTimes : (uint?)null; }
        }
        private bool ShouldSerializesaleTimes() { return saleTimesSpecified; }
        private void ResetsaleTimes() { saleTimesSpecified = false; }
        
        private uint? _saleLimit;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"saleLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint saleLimit
        {
            get { return _saleLimit ?? default(uint); }
            set { _saleLimit = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool saleLimitSpecified
        {
            get { return _saleLimit != null; }
            set { if (value == (_saleLimit == null)) _saleLimit = value ? this.saleLimit : (uint?)null; }
        }
        private bool ShouldSerializesaleLimit() { return saleLimitSpecified; }
        private void ResetsaleLimit() { saleLimitSpecified = false; }
        
        /// <summary>
        /// Keeps fields with undeclared tag numbers so they are written back out. The store is
        /// created only when createIfMissing is true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Only credit uses the presence flag here. The record list relies on being empty, and
    /// marketBaoJing relies on being null.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RoleMarket")]
    public  class RoleMarket : global::ProtoBuf.IExtensible
    {
        public RoleMarket() {}
        
        private uint? _credit;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"credit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint credit
        {
            get { return _credit ?? default(uint); }
            set { _credit = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool creditSpecified
        {
            get { return _credit != null; }
            set { if (value == (_credit == null)) _credit = value ? this.credit : (uint?)null; }
        }
        private bool ShouldSerializecredit() { return creditSpecified; }
        private void Resetcredit() { creditSpecified = false; }
        
        /// <summary>
        /// The list is created once and never replaced, so callers add or remove records in place.
        /// Reading into an existing instance appends each tag-2 record to whatever the list already
        /// holds.
        /// </summary>
        private readonly global::System.Collections.Generic.List<global::Proto.MarketTradeRecord> _marketSaleRecord = new global::System.Collections.Generic.List<global::Proto.MarketTradeRecord>();
        /// <summary>
        /// DataFormat.Default writes each MarketTradeRecord as its own length-prefixed nested
        /// message, one tag-2 entry per element, in list order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"marketSaleRecord", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<global::Proto.MarketTradeRecord> marketSaleRecord
        {
            get { return _marketSaleRecord; }
        }
        
        /// <summary>
        /// Starts null, and stays null after reading bytes without tag 3. Callers must check for
        /// null before reading its counters.
        /// </summary>
        private MarketBaojing _marketBaoJing;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"marketBaoJing", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public MarketBaojing marketBaoJing
        {
            get { return _marketBaoJing; }
            // Assignment shares the reference rather than copying it. Later edits through either
            // reference change what this RoleMarket writes.
            set { _marketBaoJing = value; }
        }
        /// <summary>
        /// Same unknown-field store as MarketBaojing, kept separately for each RoleMarket.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
