#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace Proto
{

    /// <summary>
    /// Carries personal and guild standing (fields 1 to 4), two ranking lists, the caller's own
    /// award items, one guild award and a guild contribution figure. Fields 5 to 9 here are
    /// numbered differently from CmdKDBossLastTimeRewardNtf, so the two types cannot read each
    /// other's bytes past field 4.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"CmdKDBossEndNtf")]
    [global::System.Serializable]
    public class CmdKDBossEndNtf : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A new instance has every optional field unset, every list empty and guildAward null, so
        /// it serializes to zero bytes until something is assigned.
        /// </summary>
        public CmdKDBossEndNtf() {}
        
        /// <summary>
        /// Null here means the field was not received or not set, which keeps it off the wire; 0 is
        /// a real value that does get written.
        /// </summary>
        private uint? _rank;
        private uint? _score;
        private uint? _guildRank;
        private uint? _guildScore;
        /// <summary>
        /// The lists are created once and never replaced, so callers and the deserializer only add
        /// to, remove from or clear the same instance.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Proto.CmdRankRole> _roles = new global::System.Collections.Generic.List<Proto.CmdRankRole>();
        private readonly global::System.Collections.Generic.List<Proto.CmdRankGuild> _guilds = new global::System.Collections.Generic.List<Proto.CmdRankGuild>();
        private readonly global::System.Collections.Generic.List<Proto.CmdKDBossAwardItem> _myAward = new global::System.Collections.Generic.List<Proto.CmdKDBossAwardItem>();
        /// <summary>
        /// A reference rather than a nullable struct, so null itself is the "absent" state and no
        /// Specified flag is needed.
        /// </summary>
        private Proto.CmdKDBossAwardItem _guildAward;
        private uint? _guildContribution;

        /// <summary>
        /// The number 1 is the field's identity on the wire; renumbering breaks compatibility with
        /// the peer. TwosComplement means a plain varint, so rank = 300 is written as tag 0x08
        /// followed by bytes 0xAC 0x02.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint rank
        {
            // Reading an unset field yields 0, so a caller who needs to tell "missing" from "zero"
            // has to check rankSpecified instead.
            get { return _rank ?? default(uint); }
            // Any assignment, including 0, marks the field present, and it will then be
            // serialized.
            set { _rank = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool rankSpecified
        {
            get { return _rank != null; }
            // The assignment runs only when the flag actually changes. Setting true on an unset
            // field stores 0 as an explicit value; setting false on a set field clears it to null.
            // Setting true when already set keeps the current number, and setting false when
            // already unset does nothing.
            set { if (value == (_rank == null)) _rank = value ? this.rank : (uint?)null; }
        }
        /// <summary>
        /// The serializer finds this method by its name pattern and calls it to decide whether
        /// field 1 is written, so an unset rank produces no bytes.
        /// </summary>
        private bool ShouldSerializerank() { return rankSpecified; }
        /// <summary>
        /// Found by the same name pattern; it returns the field to the unset state by way of the
        /// flag setter.
        /// </summary>
        private void Resetrank() { rankSpecified = false; }

        /// <summary>
        /// Same optional-uint pattern as rank, under field number 2.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"guildRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint guildRank
        {
            get { return _guildRank ?? default(uint); }
            set { _guildRank = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool guildRankSpecified
        {
            get { return _guildRank != null; }
            set { if (value == (_guildRank == null)) _guildRank = value ? this.guildRank : (uint?)null; }
        }
        private bool ShouldSerializeguildRank() { return guildRankSpecified; }
        private void ResetguildRank() { guildRankSpecified = false; }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"guildScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint guildScore
        {
            get { return _guildScore ?? default(uint); }
            set { _guildScore = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool guildScoreSpecified
        {
            get { return _guildScore != null; }
            set { if (value == (_guildScore == null)) _guildScore = value ? this.guildScore : (uint?)null; }
        }
        private bool ShouldSerializeguildScore() { return guildScoreSpecified; }
        private void ResetguildScore() { guildScoreSpecified = false; }

        /// <summary>
        /// Each CmdRankRole element is written as its own length-delimited record with tag 0x2A
        /// (field 5, wire type 2). An empty list writes nothing, and the receiver then sees an
        /// empty list, not null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name=@"roles", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Proto.CmdRankRole> roles
        {
            get { return _roles; }
        }

        /// <summary>
        /// Same as roles, but holds CmdRankGuild elements under field 6.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, Name=@"guilds", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Proto.CmdRankGuild> guilds
        {
            get { return _guilds; }
        }

        /// <summary>
        /// Holds the caller's own award entries as repeated field 7; the order of the list is kept
        /// on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, Name=@"myAward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Proto.CmdKDBossAwardItem> myAward
        {
            get { return _myAward; }
        }

        /// <summary>
        /// DefaultValue(null) marks null as the default, so a missing guildAward is simply not
        /// written and reads back as null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"guildAward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Proto.CmdKDBossAwardItem guildAward
        {
            get { return _guildAward; }
            set { _guildAward = value; }
        }

        /// <summary>
        /// Field 9 in this message, with tag byte 0x48. The matching value in
        /// CmdKDBossLastTimeRewardNtf sits at field 7 under a differently spelled name.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"guildContribution", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint guildContribution
        {
            get { return _guildContribution ?? default(uint); }
            set { _guildContribution = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool guildContributionSpecified
        {
            get { return _guildContribution != null; }
            set { if (value == (_guildContribution == null)) _guildContribution = value ? this.guildContribution : (uint?)null; }
        }
        private bool ShouldSerializeguildContribution() { return guildContributionSpecified; }
        private void ResetguildContribution() { guildContributionSpecified = false; }


        /// <summary>
        /// Stores fields whose numbers this class does not declare, so they survive a read and a
        /// later write. It stays null until the serializer or a caller asks for it with
        /// createIfMissing set.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// An explicit interface implementation keeps this off the public surface. The helper
        /// creates the slot only when createIfMissing is true and otherwise may hand back null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Declares no fields; without extension data it serializes to zero bytes, so the message type
    /// alone carries its meaning.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"CmdKDBossTakeAwardReq")]
    [global::System.Serializable]
    public class CmdKDBossTakeAwardReq : global::ProtoBuf.IExtensible
    {
        public CmdKDBossTakeAwardReq() {}
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Also empty, so the same bytes (none) stand for this reply; only the type chosen at the call
    /// site tells it apart from the request.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"CmdKDBossTakeAwardRes")]
    [global::System.Serializable]
    public class CmdKDBossTakeAwardRes : global::ProtoBuf.IExtensible
    {
        public CmdKDBossTakeAwardRes() {}
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Shares fields 1 to 4 with CmdKDBossEndNtf, but has no ranking lists, and its award and
    /// contribution fields move down to numbers 5, 6 and 7.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"CmdKDBossLastTimeRewardNtf")]
    [global::System.Serializable]
    public class CmdKDBossLastTimeRewardNtf : global::ProtoBuf.IExtensible
    {
        public CmdKDBossLastTimeRewardNtf() {}
        
        private uint? _rank;
        private uint? _score;
        private uint? _guildRank;
        private uint? _guildScore;
        private readonly global::System.Collections.Generic.List<Proto.CmdKDBossAwardItem> _myAward = new global::System.Collections.Generic.List<Proto.CmdKDBossAwardItem>();
        private Proto.CmdKDBossAwardItem _guildAward;
        /// <summary>
        /// Backing value for the guildCountribution property; the spelling here must stay in step
        /// with the wire name below.
        /// </summary>
        private uint? _guildCountribution;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint rank
        {
            get { return _rank ?? default(uint); }
            set { _rank = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool rankSpecified
        {
            get { return _rank != null; }
            set { if (value == (_rank == null)) _rank = value ? this.rank : (uint?)null; }
        }
        private bool ShouldSerializerank() { return rankSpecified; }
        private void Resetrank() { rankSpecified = false; }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"guildRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint guildRank
        {
            get { return _guildRank ?? default(uint); }
            set { _guildRank = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool guildRankSpecified
        {
            get { return _guildRank != null; }
            set { if (value == (_guildRank == null)) _guildRank = value ? this.guildRank : (uint?)null; }
        }
        private bool ShouldSerializeguildRank() { return guildRankSpecified; }
        private void ResetguildRank() { guildRankSpecified = false; }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"guildScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint guildScore
        {
            get { return _guildScore ?? default(uint); }
            set { _guildScore = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool guildScoreSpecified
        {
            get { return _guildScore != null; }
            set { if (value == (_guildScore == null)) _guildScore = value ? this.guildScore : (uint?)null; }
        }
        private bool ShouldSerializeguildScore() { return guildScoreSpecified; }
        private void ResetguildScore() { guildScoreSpecified = false; }

        /// <summary>
        /// Field 5 here holds award items, while in CmdKDBossEndNtf field 5 holds CmdRankRole
        /// entries, so the two messages must never be decoded as each other.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name=@"myAward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Proto.CmdKDBossAwardItem> myAward
        {
            get { return _myAward; }
        }

        /// <summary>
        /// As in CmdKDBossEndNtf, null means no guild award was sent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"guildAward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Proto.CmdKDBossAwardItem guildAward
        {
            get { return _guildAward; }
            set { _guildAward = value; }
        }

        /// <summary>
        /// The Name value is the wire name used by name-based formats and schema output; renaming
        /// the property without keeping it changes that name.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"guildCountribution", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint guildCountribution
        {
            get { return _guildCountribution ?? default(uint); }
            set { _guildCountribution = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool guildCountributionSpecified
        {
            get { return _guildCountribution != null; }
            set { if (value == (_guildCountribution == null)) _guildCountribution = value ? this.guildCountribution : (uint?)null; }
        }
        private bool ShouldSerializeguildCountribution() { return guildCountributionSpecified; }
        private void ResetguildCountribution() { guildCountributionSpecified = false; }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Two optional uints: a count under field 1 and lastsetDay under field 2, each sent only when
    /// set.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"CmdKDBossAttendTimesNtf")]
    [global::System.Serializable]
    public class CmdKDBossAttendTimesNtf : global::ProtoBuf.IExtensible
    {
        public CmdKDBossAttendTimesNtf() {}
        
        private uint? _attendTimes;
        private uint? _lastsetDay;

        /// <summary>
        /// An unset count reads as 0; attendTimesSpecified shows whether the peer actually sent it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"attendTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint attendTimes
        {
            get { return _attendTimes ?? default(uint); }
            set { _attendTimes = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool attendTimesSpecified
        {
            get { return _attendTimes != null; }
            set { if (value == (_attendTimes == null)) _attendTimes = value ? this.attendTimes : (uint?)null; }
        }
        private bool ShouldSerializeattendTimes() { return attendTimesSpecified; }
        private void ResetattendTimes() { attendTimesSpecified = false; }

        /// <summary>
        /// Stored as a bare uint with no unit attached here; an explicit 0 is still written once
        /// assigned.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lastsetDay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint lastsetDay
        {
            get { return _lastsetDay ?? default(uint); }
            set { _lastsetDay = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool lastsetDaySpecified
        {
            get { return _lastsetDay != null; }
            set { if (value == (_lastsetDay == null)) _lastsetDay = value ? this.lastsetDay : (uint?)null; }
        }
        private bool ShouldSerializelastsetDay() { return lastsetDaySpecified; }
        private void ResetlastsetDay() { lastsetDaySpecified = false; }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Holds one repeated int field listing gift ids; it has the same shape and field number as
    /// CmdLevelGiftGetRes.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"CmdLevelGiftDataNtf")]
    [global::System.Serializable]
    public class CmdLevelGiftDataNtf : global::ProtoBuf.IExtensible
    {
        public CmdLevelGiftDataNtf() {}
        
        /// <summary>
        /// Read-only list that the serializer appends to. Duplicate ids are kept as they are, with
        /// no check against repeats.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _receivedGift = new global::System.Collections.Generic.List<int>();

        /// <summary>
        /// Not marked IsPacked, so each element is written with its own tag: the list [3, 7]
        /// becomes 08 03 08 07.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"receivedGift", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> receivedGift
        {
            get { return _receivedGift; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Carries a single optional signed id under field 1.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"CmdLevelGiftGetReq")]
    [global::System.Serializable]
    public class CmdLevelGiftGetReq : global::ProtoBuf.IExtensible
    {
        public CmdLevelGiftGetReq() {}
        
        private int? _infoId;

        /// <summary>
        /// TwosComplement on a signed int uses no ZigZag step, so 5 takes one byte but -1 is
        /// sign-extended to a ten-byte varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int infoId
        {
            get { return _infoId ?? default(int); }
            set { _infoId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool infoIdSpecified
        {
            get { return _infoId != null; }
            // The cast to int? is needed so the conditional has one type for both branches; the
            // toggle works as in the uint fields.
            set { if (value == (_infoId == null)) _infoId = value ? this.infoId : (int?)null; }
        }
        private bool ShouldSerializeinfoId() { return infoIdSpecified; }
        private void ResetinfoId() { infoIdSpecified = false; }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Same field number and element type as CmdLevelGiftDataNtf, so the bytes of one decode
    /// cleanly as the other.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"CmdLevelGiftGetRes")]
    [global::System.Serializable]
    public class CmdLevelGiftGetRes : global::ProtoBuf.IExtensible
    {
        public CmdLevelGiftGetRes() {}
        
        private readonly global::System.Collections.Generic.List<int> _receivedGift = new global::System.Collections.Generic.List<int>();

        [global::ProtoBuf.ProtoMember(1, Name=@"receivedGift", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> receivedGift
        {
            get { return _receivedGift; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Two optional uints, time under field 1 and flag under field 2, each absent until assigned.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"CmdTimeLimitGiftDataNtf")]
    [global::System.Serializable]
    public class CmdTimeLimitGiftDataNtf : global::ProtoBuf.IExtensible
    {
        public CmdTimeLimitGiftDataNtf() {}
        
        private uint? _time;
        private uint? _flag;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint time
        {
            get { return _time ?? default(uint); }
            set { _time = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool timeSpecified
        {
            // True only once time has been assigned or received, even when the value is 0.
            get { return _time != null; }
            set { if (value == (_time == null)) _time = value ? this.time : (uint?)null; }
        }
        private bool ShouldSerializetime() { return timeSpecified; }
        private void Resettime() { timeSpecified = false; }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
            set { if (value == (_flag == null)) _flag = value ? this.flag : (uint?)null; }
        }
        private bool ShouldSerializeflag() { return flagSpecified; }
        private void Resetflag() { flagSpecified = false; }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Holds no fields, so the request names no particular gift and carries only its type.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"CmdTimeLimitGiftBuyReq")]
    [global::System.Serializable]
    public class CmdTimeLimitGiftBuyReq : global::ProtoBuf.IExtensible
    {
        public CmdTimeLimitGiftBuyReq() {}
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    /// <summary>
    /// One item entry: an id under field 1 and a count under field 2, both optional uints that read
    /// as 0 when unset.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"GiftItem")]
    [global::System.Serializable]
    public class GiftItem : global::ProtoBuf.IExtensible
    {
        public GiftItem() {}
        
        private uint? _itemid;
        private uint? _itemnum;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint itemid
        {
            get { return _itemid ?? default(uint); }
            set { _itemid = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool itemidSpecified
        {
            get { return _itemid != null; }
            // Setting this to true on an unset id stores an explicit 0, which will then be
            // serialized.
            set { if (value == (_itemid == null)) _itemid = value ? this.itemid : (uint?)null; }
        }
        private bool ShouldSerializeitemid() { return itemidSpecified; }
        private void Resetitemid() { itemidSpecified = false; }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"itemnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint itemnum
        {
            get { return _itemnum ?? default(uint); }
            set { _itemnum = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool itemnumSpecified
        {
            get { return _itemnum != null; }
            set { if (value == (_itemnum == null)) _itemnum = value ? this.itemnum : (uint?)null; }
        }
        private bool ShouldSerializeitemnum() { return itemnumSpecified; }
        private void Resetitemnum() { itemnumSpecified = false; }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// The reply lists GiftItem entries, one length-delimited record per element under field 1, in
    /// list order.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"CmdTimeLimitGiftBuyRes")]
    [global::System.Serializable]
    public class CmdTimeLimitGiftBuyRes : global::ProtoBuf.IExtensible
    {
        public CmdTimeLimitGiftBuyRes() {}
        
        /// <summary>
        /// Read-only, so a reused instance keeps its old entries unless the caller clears it before
        /// deserializing into it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Proto.GiftItem> _item = new global::System.Collections.Generic.List<Proto.GiftItem>();

        [global::ProtoBuf.ProtoMember(1, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Proto.GiftItem> item
        {
            get { return _item; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Sends a list of uint ids under field 1; an empty list sends an empty message.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"CmdLootPickItemReq")]
    [global::System.Serializable]
    public class CmdLootPickItemReq : global::ProtoBuf.IExtensible
    {
        public CmdLootPickItemReq() {}
        
        private readonly global::System.Collections.Generic.List<uint> _id = new global::System.Collections.Generic.List<uint>();

        /// <summary>
        /// Unpacked like receivedGift: each id carries its own tag byte, so ids 1 and 200 become 08
        /// 01 08 C8 01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<uint> id
        {
            get { return _id; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
