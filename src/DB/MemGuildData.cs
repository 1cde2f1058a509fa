/*
 * Defines three protobuf-net message contracts for guild storage: a member record, a guild event
 * entry and a join request. Each optional scalar sits in a nullable backing field, so null means
 * "never set", while the public property hides that and returns the type default. The paired
 * Specified flag and the ShouldSerialize/Reset methods let protobuf-net and XmlSerializer tell an
 * unset field from one set to zero. Nested messages and byte arrays are plain references where
 * null means absent. Each class keeps an extension object, so fields with tags it does not declare
 * survive a read and rewrite.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Xml.Serialization;
namespace DB
{
    /// <summary>
    /// The ProtoContract name fixes the message name in the schema. Members are matched by the tag
    /// numbers in ProtoMember, so renaming a property is harmless but renumbering a tag breaks
    /// reading data already written.
    /// </summary>
    [Serializable, ProtoBuf.ProtoContract(Name=@"GuildMemberData")]
    public class GuildMemberData : IExtensible
    {
    
        /// <summary>
        /// Each nullable field below is null until its property is set or a read finds its tag.
        /// That null is the only record that a value was absent, which the Specified properties
        /// expose.
        /// </summary>
        private ulong? _roleId;
        private int? _position;
        private int? _totalcont;
        private uint? _dailyActive;
        private uint? _lastActiveRefreshTime;
        private uint? _joinTime;
        private int? _bonus;
        /// <summary>
        /// Message-typed fields start as null. A member read from data without tag 8 therefore has
        /// no boss object, and callers must check for null before using it.
        /// </summary>
        private DB.MemGuildBossActiveWhole _bossAct = null;
        private int? _guardHomeJoinTimes;
        private DB.GuildMemAuctionData _auction = null;
        private uint? _kickStartTime;
        private DB.MemGuildCaravan _caravan = null;
        private uint? _behelptime;
        /// <summary>
        /// Lazily created holder for the raw bytes of unrecognised tags. It stays null until
        /// protobuf-net asks for it with createIfMissing true.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// TwosComplement writes the value as a plain varint with no zigzag step. Tag 1 is the wire
        /// identity of this field.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"roleId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public ulong roleId
        {
            // An unset field reads as 0, the same as an explicit 0. Code that must tell them apart
            // has to check roleIdSpecified.
            get { return _roleId ?? default(ulong);}
            // Any assignment, including 0, makes the field specified, so the value is written on
            // the next serialisation.
            set { _roleId = value;}
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool roleIdSpecified
        {
            get { return _roleId != null; }
            // Acts only when the requested state differs from the current one. Setting true on an
            // unset field stores the getter's 0 and marks it present. Setting false clears it to
            // null. Setting true on a field already holding 5 leaves 5 untouched.
            set { if (value == (_roleId == null)) _roleId = value ? this.roleId : (ulong?)null; }
        }
        /// <summary>
        /// Found by name by protobuf-net and XmlSerializer. Returning false leaves the field out of
        /// the output entirely rather than writing 0.
        /// </summary>
        private bool ShouldSerializeroleId() { return roleIdSpecified; }
        /// <summary>
        /// Reset by name clears the field back to null through the Specified setter, the same as
        /// never having set it.
        /// </summary>
        private void ResetroleId() { roleIdSpecified = false; }
    
        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"position", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int position
        {
            get { return _position ?? default(int);}
            set { _position = value;}
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool positionSpecified
        {
            get { return _position != null; }
            set { if (value == (_position == null)) _position = value ? this.position : (int?)null; }
        }
        private bool ShouldSerializeposition() { return positionSpecified; }
        private void Resetposition() { positionSpecified = false; }
    
        [ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"totalcont", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int totalcont
        {
            // Same unset-reads-as-0 rule as roleId. A stored 0 and an absent tag give the same
            // number here.
            get { return _totalcont ?? default(int);}
            set { _totalcont = value;}
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool totalcontSpecified
        {
            get { return _totalcont != null; }
            set { if (value == (_totalcont == null)) _totalcont = value ? this.totalcont : (int?)null; }
        }
        private bool ShouldSerializetotalcont() { return totalcontSpecified; }
        private void Resettotalcont() { totalcontSpecified = false; }
    
        [ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"dailyActive", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint dailyActive
        {
            // Unsigned, so the varint holds only the value's own bits. 300, for example, encodes
            // in two bytes.
            get { return _dailyActive ?? default(uint);}
            set { _dailyActive = value;}
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool dailyActiveSpecified
        {
            get { return _dailyActive != null; }
            set { if (value == (_dailyActive == null)) _dailyActive = value ? this.dailyActive : (uint?)null; }
        }
        private bool ShouldSerializedailyActive() { return dailyActiveSpecified; }
        private void ResetdailyActive() { dailyActiveSpecified = false; }
    
        [ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"lastActiveRefreshTime", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint lastActiveRefreshTime
        {
            // Default 0 when absent; check lastActiveRefreshTimeSpecified to know whether a value
            // was ever stored.
            get { return _lastActiveRefreshTime ?? default(uint);}
            set { _lastActiveRefreshTime = value;}
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool lastActiveRefreshTimeSpecified
        {
            get { return _lastActiveRefreshTime != null; }
            set { if (value == (_lastActiveRefreshTime == null)) _lastActiveRefreshTime = value ? this.lastActiveRefreshTime : (uint?)null; }
        }
        private bool ShouldSerializelastActiveRefreshTime() { return lastActiveRefreshTimeSpecified; }
        private void ResetlastActiveRefreshTime() { lastActiveRefreshTimeSpecified = false; }
    
        [ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"joinTime", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint joinTime
        {
            // Unset reads as 0, indistinguishable from a stored 0 without joinTimeSpecified.
            get { return _joinTime ?? default(uint);}
            set { _joinTime = value;}
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool joinTimeSpecified
        {
            get { return _joinTime != null; }
            set { if (value == (_joinTime == null)) _joinTime = value ? this.joinTime : (uint?)null; }
        }
        private bool ShouldSerializejoinTime() { return joinTimeSpecified; }
        private void ResetjoinTime() { joinTimeSpecified = false; }
    
        [ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"bonus", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int bonus
        {
            // Signed like position, so a negative value is written in ten bytes rather than
            // zigzag-encoded.
            get { return _bonus ?? default(int);}
            set { _bonus = value;}
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool bonusSpecified
        {
            get { return _bonus != null; }
            set { if (value == (_bonus == null)) _bonus = value ? this.bonus : (int?)null; }
        }
        private bool ShouldSerializebonus() { return bonusSpecified; }
        private void Resetbonus() { bonusSpecified = false; }
    
        /// <summary>
        /// DataFormat.Default writes the nested object as a length-delimited submessage. There is
        /// no Specified flag: a null reference is what keeps tag 8 out of the output.
        /// </summary>
        [ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"bossAct", DataFormat = ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public DB.MemGuildBossActiveWhole bossAct
        {
            // Returns the held reference itself, so changes made through it change this member's
            // data. Null when the tag was absent.
            get { return _bossAct;}
            set { _bossAct = value;}
        }
        /// <summary>
        /// Tag 9 falls between two message-typed fields, but wire order follows tag numbers, not
        /// the kind of field. It keeps the same nullable scalar pattern.
        /// </summary>
        [ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"guardHomeJoinTimes", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int guardHomeJoinTimes
        {
            get { return _guardHomeJoinTimes ?? default(int);}
            set { _guardHomeJoinTimes = value;}
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool guardHomeJoinTimesSpecified
        {
            get { return _guardHomeJoinTimes != null; }
            set { if (value == (_guardHomeJoinTimes == null)) _guardHomeJoinTimes = value ? this.guardHomeJoinTimes : (int?)null; }
        }
        private bool ShouldSerializeguardHomeJoinTimes() { return guardHomeJoinTimesSpecified; }
        private void ResetguardHomeJoinTimes() { guardHomeJoinTimesSpecified = false; }
    
        /// <summary>
        /// Tag 10 is a nested submessage with the same null-means-absent rule as bossAct. It has no
        /// Specified companion.
        /// </summary>
        [ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"auction", DataFormat = ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public DB.GuildMemAuctionData auction
        {
            // Returns the stored reference, not a copy. Callers sharing it see each other's edits.
            get { return _auction;}
            set { _auction = value;}
        }
        [ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"kickStartTime", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint kickStartTime
        {
            // Unset reads as 0; kickStartTimeSpecified shows whether a value was stored.
            get { return _kickStartTime ?? default(uint);}
            set { _kickStartTime = value;}
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool kickStartTimeSpecified
        {
            get { return _kickStartTime != null; }
            set { if (value == (_kickStartTime == null)) _kickStartTime = value ? this.kickStartTime : (uint?)null; }
        }
        private bool ShouldSerializekickStartTime() { return kickStartTimeSpecified; }
        private void ResetkickStartTime() { kickStartTimeSpecified = false; }
    
        /// <summary>
        /// Tag 12 is a submessage field; assigning null drops it from the next serialisation.
        /// </summary>
        [ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"caravan", DataFormat = ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public DB.MemGuildCaravan caravan
        {
            get { return _caravan;}
            set { _caravan = value;}
        }
        [ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"behelptime", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint behelptime
        {
            // Tag 13 is the highest tag this class declares. A tag above it in the input goes to
            // the extension object.
            get { return _behelptime ?? default(uint);}
            set { _behelptime = value;}
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool behelptimeSpecified
        {
            get { return _behelptime != null; }
            set { if (value == (_behelptime == null)) _behelptime = value ? this.behelptime : (uint?)null; }
        }
        private bool ShouldSerializebehelptime() { return behelptimeSpecified; }
        private void Resetbehelptime() { behelptimeSpecified = false; }
    
        /// <summary>
        /// Explicit interface implementation called by protobuf-net. The field is passed by ref so
        /// the helper can store a newly created extension when createIfMissing is true; with false
        /// it may return null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// One guild event record. Two ulong identifiers, a ulong and a byte-array parameter and two
    /// byte-array names travel alongside the event id and a uint time.
    /// </summary>
    [Serializable, ProtoBuf.ProtoContract(Name=@"GuildEventData")]
    public class GuildEventData : IExtensible
    {
    
        private uint? _eventId;
        private uint? _createTime;
        private ulong? _operatorId;
        private ulong? _targetId;
        private ulong? _intParam;
        /// <summary>
        /// Names and the string parameter are kept as raw bytes. No text encoding is chosen in this
        /// class, so readers and writers must agree on one.
        /// </summary>
        private byte[] _operatorName;
        private byte[] _targetName;
        private byte[] _strParam;
        private IExtension extensionObject;
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"eventId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint eventId
        {
            // Unset reads as 0; eventIdSpecified distinguishes a stored 0.
            get { return _eventId ?? default(uint);}
            set { _eventId = value;}
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool eventIdSpecified
        {
            get { return _eventId != null; }
            set { if (value == (_eventId == null)) _eventId = value ? this.eventId : (uint?)null; }
        }
        private bool ShouldSerializeeventId() { return eventIdSpecified; }
        private void ReseteventId() { eventIdSpecified = false; }
    
        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"createTime", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint createTime
        {
            get { return _createTime ?? default(uint);}
            set { _createTime = value;}
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool createTimeSpecified
        {
            get { return _createTime != null; }
            set { if (value == (_createTime == null)) _createTime = value ? this.createTime : (uint?)null; }
        }
        private bool ShouldSerializecreateTime() { return createTimeSpecified; }
        private void ResetcreateTime() { createTimeSpecified = false; }
    
        [ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"operatorId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public ulong operatorId
        {
            // A ulong varint: values at or above 2^63 still encode, taking ten bytes.
            get { return _operatorId ?? default(ulong);}
            set { _operatorId = value;}
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool operatorIdSpecified
        {
            get { return _operatorId != null; }
            set { if (value == (_operatorId == null)) _operatorId = value ? this.operatorId : (ulong?)null; }
        }
        private bool ShouldSerializeoperatorId() { return operatorIdSpecified; }
        private void ResetoperatorId() { operatorIdSpecified = false; }
    
        [ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"targetId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public ulong targetId
        {
            get { return _targetId ?? default(ulong);}
            set { _targetId = value;}
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool targetIdSpecified
        {
            get { return _targetId != null; }
            set { if (value == (_targetId == null)) _targetId = value ? this.targetId : (ulong?)null; }
        }
        private bool ShouldSerializetargetId() { return targetIdSpecified; }
        private void ResettargetId() { targetIdSpecified = false; }
    
        [ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"intParam", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public ulong intParam
        {
            // Unset reads as 0, like the other scalar fields.
            get { return _intParam ?? default(ulong);}
            set { _intParam = value;}
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool intParamSpecified
        {
            get { return _intParam != null; }
            set { if (value == (_intParam == null)) _intParam = value ? this.intParam : (ulong?)null; }
        }
        private bool ShouldSerializeintParam() { return intParamSpecified; }
        private void ResetintParam() { intParamSpecified = false; }
    
        /// <summary>
        /// A byte array is written as a length-delimited bytes field. An empty array is not null,
        /// so it counts as specified and is written as a zero-length field.
        /// </summary>
        [ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"operatorName", DataFormat = ProtoBuf.DataFormat.Default)]
        public byte[] operatorName
        {
            // Returns the stored array itself, so writing into its elements changes the message's
            // data.
            get { return _operatorName;}
            set { _operatorName = value;}
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool operatorNameSpecified
        {
            get { return _operatorName != null; }
            // Unlike the scalar fields, setting true on an absent array assigns the getter's null
            // back, so the flag stays false until an array is assigned. Setting false drops the
            // array.
            set { if (value == (_operatorName == null)) _operatorName = value ? this.operatorName : (byte[])null; }
        }
        private bool ShouldSerializeoperatorName() { return operatorNameSpecified; }
        private void ResetoperatorName() { operatorNameSpecified = false; }
    
        [ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"targetName", DataFormat = ProtoBuf.DataFormat.Default)]
        public byte[] targetName
        {
            get { return _targetName;}
            set { _targetName = value;}
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool targetNameSpecified
        {
            get { return _targetName != null; }
            set { if (value == (_targetName == null)) _targetName = value ? this.targetName : (byte[])null; }
        }
        private bool ShouldSerializetargetName() { return targetNameSpecified; }
        private void ResettargetName() { targetNameSpecified = false; }
    
        [ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"strParam", DataFormat = ProtoBuf.DataFormat.Default)]
        public byte[] strParam
        {
            // Null when tag 8 was absent. The Specified flag is simply a null test on this
            // reference.
            get { return _strParam;}
            set { _strParam = value;}
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool strParamSpecified
        {
            get { return _strParam != null; }
            set { if (value == (_strParam == null)) _strParam = value ? this.strParam : (byte[])null; }
        }
        private bool ShouldSerializestrParam() { return strParamSpecified; }
        private void ResetstrParam() { strParamSpecified = false; }
    
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// A pending join request holding only a ulong asker id and a uint time, with the same
    /// optional-field pattern as the classes above.
    /// </summary>
    [Serializable, ProtoBuf.ProtoContract(Name=@"GuildAskJoinData")]
    public class GuildAskJoinData : IExtensible
    {
    
            /// <summary>
            /// Null until set or read; askerIdSpecified reports that state.
            /// </summary>
            private ulong? _askerId;
            private uint? _askTime;
            private IExtension extensionObject;
            [ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"askerId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
            public ulong askerId
            {
                // Unset reads as 0, so an absent id looks like id 0 unless askerIdSpecified is
                // checked.
                get { return _askerId ?? default(ulong);}
                set { _askerId = value;}
            }
            [global::System.Xml.Serialization.XmlIgnore]
            [global::System.ComponentModel.Browsable(false)]
            public bool askerIdSpecified
            {
                get { return _askerId != null; }
                set { if (value == (_askerId == null)) _askerId = value ? this.askerId : (ulong?)null; }
            }
            private bool ShouldSerializeaskerId() { return askerIdSpecified; }
            private void ResetaskerId() { askerIdSpecified = false; }
    
            [ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"askTime", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
            public uint askTime
            {
                get { return _askTime ?? default(uint);}
                set { _askTime = value;}
            }
            [global::System.Xml.Serialization.XmlIgnore]
            [global::System.ComponentModel.Browsable(false)]
            public bool askTimeSpecified
            {
                get { return _askTime != null; }
                // Setting true on an unset time stores 0 and marks it present; setting false
                // clears it.
                set { if (value == (_askTime == null)) _askTime = value ? this.askTime : (uint?)null; }
            }
            private bool ShouldSerializeaskTime() { return askTimeSpecified; }
            private void ResetaskTime() { askTimeSpecified = false; }
            /// <summary>
            /// Gives protobuf-net a place to keep fields with tags other than 1 and 2, so they are
            /// written back out with the rest of this message.
            /// </summary>
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
                { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
