/*
 * Defines protobuf-net message contracts that nest into three groups: per-occupation GodEquip
 * lists gathered under RoleGodEquip, a magic book with its RoleChapterEnchant records, and charge
 * ranking rows grouped per activity, plus a standalone EloMatchData. Each optional scalar lives in
 * a nullable backing field, so that "never set" and "set to zero" stay distinct. Its public getter
 * turns null into the type default, and a companion Specified property reports and toggles whether
 * a value is present. The ShouldSerialize and Reset methods let the serializer skip absent fields.
 * Repeated fields are get-only lists created with the object, and every class keeps an extension
 * object so that fields with undeclared tags survive a decode and re-encode.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DB
{
    /// <summary>
    /// Pairs one occupation number with its list of GodEquip messages. RoleGodEquip holds these in
    /// a list, and nothing here stops two entries from carrying the same occuaption value, so code
    /// that looks entries up by occupation must decide which match it uses.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"OccupationGodEquip")]
    public class OccupationGodEquip : IExtensible
    {
        /// <summary>
        /// Null means never set or cleared, and then tag 1 is left off the wire; any assigned
        /// value, zero included, makes the field present and is written.
        /// </summary>
        private int? _occuaption;

        /// <summary>
        /// Tag 1 is this field's identity on the wire, so renumbering it makes earlier encoded data
        /// land in another field or in the extension object. TwosComplement writes a plain varint,
        /// so a negative number costs ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"occuaption", DataFormat = DataFormat.TwosComplement)]
        public int occuaption
        {
            // An unset field reads as 0 here, the same as an explicit 0, so use
            // occuaptionSpecified to tell the two apart.
            get { return _occuaption ?? default(int); }
            set { _occuaption = value; }
        }

        /// <summary>
        /// Mirrors whether the backing field holds a value. XmlIgnore keeps this flag out of XML
        /// output, and Browsable(false) hides it from property grids.
        /// </summary>
        [XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public bool occuaptionSpecified
        {
            get { return _occuaption != null; }
            set
            {
                // Acts only when the request differs from the current state. True on a null field
                // stores the getter's result, 0, so the field becomes present as zero; false on a
                // stored value clears it to null. Example: with 7 stored, setting false leaves the
                // getter returning 0, and setting true again stores 0, not 7.
                if (value == (_occuaption == null))
                    _occuaption = value ? occuaption : (int?) null;
            }
        }

        /// <summary>
        /// protobuf-net looks up ShouldSerialize followed by the member name by reflection and
        /// writes tag 1 only when this returns true, which is why the method can stay private.
        /// </summary>
        private bool ShouldSerializeoccuaption()
        {
            return occuaptionSpecified;
        }

        /// <summary>
        /// Found through the same naming pattern. It returns the field to its unset state instead
        /// of writing 0 into it.
        /// </summary>
        private void Resetoccuaption()
        {
            occuaptionSpecified = false;
        }

        /// <summary>
        /// Readonly and created with the object, so the list is never null and cannot be swapped
        /// out. Decoding adds elements to this instance, and an empty list writes nothing for tag
        /// 2.
        /// </summary>
        private readonly List<DB.GodEquip> _godEquips = new List<DB.GodEquip>();

        [ProtoMember(2, Name = @"godEquips", DataFormat = DataFormat.Default)]
        public List<DB.GodEquip> godEquips
        {
            get { return _godEquips; }
        }

        /// <summary>
        /// Holds fields whose tags this class does not declare, so data from a wider schema is
        /// written back out when the object is re-encoded.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // Hands the field to the library helper by ref. With createIfMissing true the helper
            // creates and stores an extension there; with false it may return null when nothing
            // unknown has been read.
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// One repeated field of OccupationGodEquip messages, each carrying its own GodEquip list, so a
    /// single encoded RoleGodEquip holds equipment for every occupation it lists.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"RoleGodEquip")]
    public class RoleGodEquip : IExtensible
    {
        /// <summary>
        /// Each element is written as a length-prefixed nested message under tag 1, and list order
        /// is kept on the wire and restored on decode.
        /// </summary>
        private readonly List<DB.OccupationGodEquip> _occupationGodEquips = new List<DB.OccupationGodEquip>();

        [ProtoMember(1, Name = @"occupationGodEquips", DataFormat = DataFormat.Default)]
        public List<DB.OccupationGodEquip> occupationGodEquips
        {
            get { return _occupationGodEquips; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// One enchant record: a repeated list of unsigned numbers plus an optional score.
    /// RoleMagicBook keeps several of these in its enchant field.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"RoleChapterEnchant")]
    public class RoleChapterEnchant : IExtensible
    {
        /// <summary>
        /// Not packed, so each element goes out as its own tag-1 varint in list order, and repeated
        /// values are kept as they are.
        /// </summary>
        private readonly List<uint> _vaule = new List<uint>();

        [ProtoMember(1, Name = @"vaule", DataFormat = DataFormat.TwosComplement)]
        public List<uint> vaule
        {
            get { return _vaule; }
        }

        /// <summary>
        /// Same presence rule as the other optional scalars: an assigned 0 writes tag 2, while a
        /// null score omits it and reads back as 0.
        /// </summary>
        private uint? _score;

        [ProtoMember(2, IsRequired = false, Name = @"score", DataFormat = DataFormat.TwosComplement)]
        public uint score
        {
            get { return _score ?? default(uint); }
            set { _score = value; }
        }

        [XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public bool scoreSpecified
        {
            get { return _score != null; }
            set
            {
                // Setting scoreSpecified true on an unset score makes it present as 0; setting it
                // false drops any stored score, whatever its value.
                if (value == (_score == null))
                    _score = value ? score : (uint?) null;
            }
        }

        private bool ShouldSerializescore()
        {
            return scoreSpecified;
        }

        private void Resetscore()
        {
            scoreSpecified = false;
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Gathers lvl, blessvalue and failvalue as optional unsigned scalars with the usual presence
    /// pattern, and chapterid, item and enchant as repeated fields, under tags 1 to 6.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"RoleMagicBook")]
    public class RoleMagicBook : IExtensible
    {
        /// <summary>
        /// An unset lvl and an assigned lvl of 0 encode differently: the first omits tag 1 and the
        /// second writes it, though both read back as 0 through the getter.
        /// </summary>
        private uint? _lvl;

        [ProtoMember(1, IsRequired = false, Name = @"lvl", DataFormat = DataFormat.TwosComplement)]
        public uint lvl
        {
            get { return _lvl ?? default(uint); }
            set { _lvl = value; }
        }

        [XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public bool lvlSpecified
        {
            get { return _lvl != null; }
            set
            {
                if (value == (_lvl == null))
                    _lvl = value ? lvl : (uint?) null;
            }
        }

        private bool ShouldSerializelvl()
        {
            return lvlSpecified;
        }

        private void Resetlvl()
        {
            lvlSpecified = false;
        }

        /// <summary>
        /// Encoded as an unsigned varint, so values up to 127 take one byte and 128 takes two. The
        /// field stays off the wire until it is assigned or marked as specified.
        /// </summary>
        private uint? _blessvalue;

        [ProtoMember(2, IsRequired = false, Name = @"blessvalue", DataFormat = DataFormat.TwosComplement)]
        public uint blessvalue
        {
            get { return _blessvalue ?? default(uint); }
            set { _blessvalue = value; }
        }

        [XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public bool blessvalueSpecified
        {
            get { return _blessvalue != null; }
            set
            {
                if (value == (_blessvalue == null))
                    _blessvalue = value ? blessvalue : (uint?) null;
            }
        }

        private bool ShouldSerializeblessvalue()
        {
            return blessvalueSpecified;
        }

        private void Resetblessvalue()
        {
            blessvalueSpecified = false;
        }

        /// <summary>
        /// Not packed, so each entry becomes its own tag-3 varint. The list keeps repeats and
        /// insertion order, with no sorting.
        /// </summary>
        private readonly List<uint> _chapterid = new List<uint>();

        [ProtoMember(3, Name = @"chapterid", DataFormat = DataFormat.TwosComplement)]
        public List<uint> chapterid
        {
            get { return _chapterid; }
        }

        /// <summary>
        /// Elements are written as nested messages under tag 4 in list order, and decoding appends
        /// to this same list instance.
        /// </summary>
        private readonly List<ItemBase> _item = new List<ItemBase>();

        [ProtoMember(4, Name = @"item", DataFormat = DataFormat.Default)]
        public List<ItemBase> item
        {
            get { return _item; }
        }

        /// <summary>
        /// Follows the same nullable pattern as lvl and blessvalue: tag 5 is written only after an
        /// assignment or after failvalueSpecified is set true.
        /// </summary>
        private uint? _failvalue;

        [ProtoMember(5, IsRequired = false, Name = @"failvalue", DataFormat = DataFormat.TwosComplement)]
        public uint failvalue
        {
            get { return _failvalue ?? default(uint); }
            set { _failvalue = value; }
        }

        [XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public bool failvalueSpecified
        {
            get { return _failvalue != null; }
            set
            {
                if (value == (_failvalue == null))
                    _failvalue = value ? failvalue : (uint?) null;
            }
        }

        private bool ShouldSerializefailvalue()
        {
            return failvalueSpecified;
        }

        private void Resetfailvalue()
        {
            failvalueSpecified = false;
        }

        /// <summary>
        /// Each RoleChapterEnchant is a nested message under tag 6 carrying its own vaule list and
        /// optional score.
        /// </summary>
        private readonly List<DB.RoleChapterEnchant> _enchant = new List<DB.RoleChapterEnchant>();

        [ProtoMember(6, Name = @"enchant", DataFormat = DataFormat.Default)]
        public List<DB.RoleChapterEnchant> enchant
        {
            get { return _enchant; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Eleven tagged fields: signed ratings for now and last season, unsigned counters and a
    /// refresh time, three bool flags, and a repeated gradingInfo list. Every scalar follows the
    /// nullable presence pattern used throughout this file.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"EloMatchData")]
    public class EloMatchData : IExtensible
    {
        /// <summary>
        /// Signed, so a rating below zero is kept, but as a TwosComplement varint a negative value
        /// takes ten bytes on the wire.
        /// </summary>
        private int? _eloValue;

        [ProtoMember(1, IsRequired = false, Name = @"eloValue", DataFormat = DataFormat.TwosComplement)]
        public int eloValue
        {
            get { return _eloValue ?? default(int); }
            set { _eloValue = value; }
        }

        [XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public bool eloValueSpecified
        {
            get { return _eloValue != null; }
            set
            {
                // A true request on an unset rating makes it present as 0; a false request
                // discards a stored rating, so a later read returns 0.
                if (value == (_eloValue == null))
                    _eloValue = value ? eloValue : (int?) null;
            }
        }

        private bool ShouldSerializeeloValue()
        {
            return eloValueSpecified;
        }

        private void ReseteloValue()
        {
            eloValueSpecified = false;
        }

        private uint? _todayRewardState;

        [ProtoMember(2, IsRequired = false, Name = @"todayRewardState", DataFormat = DataFormat.TwosComplement)]
        public uint todayRewardState
        {
            get { return _todayRewardState ?? default(uint); }
            set { _todayRewardState = value; }
        }

        [XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public bool todayRewardStateSpecified
        {
            get { return _todayRewardState != null; }
            set
            {
                if (value == (_todayRewardState == null))
                    _todayRewardState = value ? todayRewardState : (uint?) null;
            }
        }

        private bool ShouldSerializetodayRewardState()
        {
            return todayRewardStateSpecified;
        }

        private void ResettodayRewardState()
        {
            todayRewardStateSpecified = false;
        }

        /// <summary>
        /// Signed counter; a negative value is stored and encoded like any other int, in ten bytes.
        /// </summary>
        private int? _todayJoinTimes;

        [ProtoMember(3, IsRequired = false, Name = @"todayJoinTimes", DataFormat = DataFormat.TwosComplement)]
        public int todayJoinTimes
        {
            get { return _todayJoinTimes ?? default(int); }
            set { _todayJoinTimes = value; }
        }

        [XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public bool todayJoinTimesSpecified
        {
            get { return _todayJoinTimes != null; }
            set
            {
                if (value == (_todayJoinTimes == null))
                    _todayJoinTimes = value ? todayJoinTimes : (int?) null;
            }
        }

        private bool ShouldSerializetodayJoinTimes()
        {
            return todayJoinTimesSpecified;
        }

        private void ResettodayJoinTimes()
        {
            todayJoinTimesSpecified = false;
        }

        private uint? _gotHorseCoin;

        [ProtoMember(4, IsRequired = false, Name = @"gotHorseCoin", DataFormat = DataFormat.TwosComplement)]
        public uint gotHorseCoin
        {
            get { return _gotHorseCoin ?? default(uint); }
            set { _gotHorseCoin = value; }
        }

        [XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public bool gotHorseCoinSpecified
        {
            get { return _gotHorseCoin != null; }
            set
            {
                if (value == (_gotHorseCoin == null))
                    _gotHorseCoin = value ? gotHorseCoin : (uint?) null;
            }
        }

        private bool ShouldSerializegotHorseCoin()
        {
            return gotHorseCoinSpecified;
        }

        private void ResetgotHorseCoin()
        {
            gotHorseCoinSpecified = false;
        }

        /// <summary>
        /// Kept separately from eloValue under tag 5, so assigning one never changes the other.
        /// </summary>
        private int? _lastSeasonEloValue;

        [ProtoMember(5, IsRequired = false, Name = @"lastSeasonEloValue", DataFormat = DataFormat.TwosComplement)]
        public int lastSeasonEloValue
        {
            get { return _lastSeasonEloValue ?? default(int); }
            set { _lastSeasonEloValue = value; }
        }

        [XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public bool lastSeasonEloValueSpecified
        {
            get { return _lastSeasonEloValue != null; }
            set
            {
                if (value == (_lastSeasonEloValue == null))
                    _lastSeasonEloValue = value ? lastSeasonEloValue : (int?) null;
            }
        }

        private bool ShouldSerializelastSeasonEloValue()
        {
            return lastSeasonEloValueSpecified;
        }

        private void ResetlastSeasonEloValue()
        {
            lastSeasonEloValueSpecified = false;
        }

        /// <summary>
        /// Three states: null for absent, false and true. An explicit false is still written under
        /// tag 6 as varint 0, and a reader can tell it from absence only through
        /// canGetLastSeasonRewardSpecified.
        /// </summary>
        private bool? _canGetLastSeasonReward;

        [ProtoMember(6, IsRequired = false, Name = @"canGetLastSeasonReward", DataFormat = DataFormat.Default)]
        public bool canGetLastSeasonReward
        {
            get { return _canGetLastSeasonReward ?? default(bool); }
            set { _canGetLastSeasonReward = value; }
        }

        [XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public bool canGetLastSeasonRewardSpecified
        {
            get { return _canGetLastSeasonReward != null; }
            set
            {
                if (value == (_canGetLastSeasonReward == null))
                    _canGetLastSeasonReward = value ? canGetLastSeasonReward : (bool?) null;
            }
        }

        private bool ShouldSerializecanGetLastSeasonReward()
        {
            return canGetLastSeasonRewardSpecified;
        }

        private void ResetcanGetLastSeasonReward()
        {
            canGetLastSeasonRewardSpecified = false;
        }

        /// <summary>
        /// Unsigned 32-bit and stored exactly as assigned; reading it while unset gives 0.
        /// </summary>
        private uint? _lastRefreshTime;

        [ProtoMember(7, IsRequired = false, Name = @"lastRefreshTime", DataFormat = DataFormat.TwosComplement)]
        public uint lastRefreshTime
        {
            get { return _lastRefreshTime ?? default(uint); }
            set { _lastRefreshTime = value; }
        }

        [XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public bool lastRefreshTimeSpecified
        {
            get { return _lastRefreshTime != null; }
            set
            {
                if (value == (_lastRefreshTime == null))
                    _lastRefreshTime = value ? lastRefreshTime : (uint?) null;
            }
        }

        private bool ShouldSerializelastRefreshTime()
        {
            return lastRefreshTimeSpecified;
        }

        private void ResetlastRefreshTime()
        {
            lastRefreshTimeSpecified = false;
        }

        /// <summary>
        /// Repeated unsigned field under tag 8, not packed. Decoding into an object that already
        /// has entries appends to them instead of replacing them.
        /// </summary>
        private readonly List<uint> _gradingInfo = new List<uint>();

        [ProtoMember(8, Name = @"gradingInfo", DataFormat = DataFormat.TwosComplement)]
        public List<uint> gradingInfo
        {
            get { return _gradingInfo; }
        }

        /// <summary>
        /// Same three-state bool storage as canGetLastSeasonReward, encoded under tag 9.
        /// </summary>
        private bool? _bEscape;

        [ProtoMember(9, IsRequired = false, Name = @"bEscape", DataFormat = DataFormat.Default)]
        public bool bEscape
        {
            get { return _bEscape ?? default(bool); }
            set { _bEscape = value; }
        }

        [XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public bool bEscapeSpecified
        {
            get { return _bEscape != null; }
            set
            {
                if (value == (_bEscape == null))
                    _bEscape = value ? bEscape : (bool?) null;
            }
        }

        private bool ShouldSerializebEscape()
        {
            return bEscapeSpecified;
        }

        private void ResetbEscape()
        {
            bEscapeSpecified = false;
        }

        /// <summary>
        /// Tag 10 follows the unsigned-varint rules of the other counters here, and 0 is written
        /// only when it was assigned explicitly.
        /// </summary>
        private uint? _lastValue;

        [ProtoMember(10, IsRequired = false, Name = @"lastValue", DataFormat = DataFormat.TwosComplement)]
        public uint lastValue
        {
            get { return _lastValue ?? default(uint); }
            set { _lastValue = value; }
        }

        [XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public bool lastValueSpecified
        {
            get { return _lastValue != null; }
            set
            {
                if (value == (_lastValue == null))
                    _lastValue = value ? lastValue : (uint?) null;
            }
        }

        private bool ShouldSerializelastValue()
        {
            return lastValueSpecified;
        }

        private void ResetlastValue()
        {
            lastValueSpecified = false;
        }

        /// <summary>
        /// Tri-state like the other flags, so clearing it with bNeedSyncRankSpecified = false
        /// differs on the wire from storing false.
        /// </summary>
        private bool? _bNeedSyncRank;

        [ProtoMember(11, IsRequired = false, Name = @"bNeedSyncRank", DataFormat = DataFormat.Default)]
        public bool bNeedSyncRank
        {
            get { return _bNeedSyncRank ?? default(bool); }
            set { _bNeedSyncRank = value; }
        }

        [XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public bool bNeedSyncRankSpecified
        {
            get { return _bNeedSyncRank != null; }
            set
            {
                if (value == (_bNeedSyncRank == null))
                    _bNeedSyncRank = value ? bNeedSyncRank : (bool?) null;
            }
        }

        private bool ShouldSerializebNeedSyncRank()
        {
            return bNeedSyncRankSpecified;
        }

        private void ResetbNeedSyncRank()
        {
            bNeedSyncRankSpecified = false;
        }

        /// <summary>
        /// Preserves fields with tags outside 1 to 11 across a decode and re-encode.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// One ranking row made of raw name bytes, a 64-bit id and an unsigned charge total.
    /// MiscActivityChargeRankData lists these rows under rankItem.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"MiscActivityChargeRank")]
    public class MiscActivityChargeRank : IExtensible
    {
        /// <summary>
        /// Here presence is simply whether an array reference is held: an empty array counts as
        /// present and is written as a zero-length field, while null leaves tag 1 out.
        /// </summary>
        private byte[] _roleName;

        /// <summary>
        /// The bytes are written exactly as held, with no text encoding applied, so callers decide
        /// how a name becomes bytes and back.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"roleName", DataFormat = DataFormat.Default)]
        public byte[] roleName
        {
            get { return _roleName ?? null; }
            // Assignment keeps the caller's array reference, so later edits to that same array
            // change what gets serialized.
            set { _roleName = value; }
        }

        [XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public bool roleNameSpecified
        {
            get { return _roleName != null; }
            set
            {
                // With a null array, true stores roleName, which is still null, so the flag stays
                // false; only assigning an array makes this field present.
                if (value == (_roleName == null))
                    _roleName = value ? roleName : null;
            }
        }

        private bool ShouldSerializeroleName()
        {
            return roleNameSpecified;
        }

        private void ResetroleName()
        {
            roleNameSpecified = false;
        }

        /// <summary>
        /// Any ulong is valid. Values at or above 2^63 take the full ten varint bytes, and an
        /// explicitly assigned 0 still counts as present.
        /// </summary>
        private ulong? _roleID;

        [ProtoMember(2, IsRequired = false, Name = @"roleID", DataFormat = DataFormat.TwosComplement)]
        public ulong roleID
        {
            get { return _roleID ?? default(ulong); }
            set { _roleID = value; }
        }

        [XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public bool roleIDSpecified
        {
            get { return _roleID != null; }
            set
            {
                if (value == (_roleID == null))
                    _roleID = value ? roleID : (ulong?) null;
            }
        }

        private bool ShouldSerializeroleID()
        {
            return roleIDSpecified;
        }

        private void ResetroleID()
        {
            roleIDSpecified = false;
        }

        /// <summary>
        /// Unsigned total under tag 3; an assigned 0 is written, so a zero charge stays
        /// distinguishable from an unset one.
        /// </summary>
        private uint? _chargeValue;

        [ProtoMember(3, IsRequired = false, Name = @"chargeValue", DataFormat = DataFormat.TwosComplement)]
        public uint chargeValue
        {
            get { return _chargeValue ?? default(uint); }
            set { _chargeValue = value; }
        }

        [XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public bool chargeValueSpecified
        {
            get { return _chargeValue != null; }
            set
            {
                if (value == (_chargeValue == null))
                    _chargeValue = value ? chargeValue : (uint?) null;
            }
        }

        private bool ShouldSerializechargeValue()
        {
            return chargeValueSpecified;
        }

        private void ResetchargeValue()
        {
            chargeValueSpecified = false;
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Groups the rank rows for one activityId, together with a bSend flag, into one message.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"MiscActivityChargeRankData")]
    public class MiscActivityChargeRankData : IExtensible
    {
        private uint? _activityId;

        [ProtoMember(1, IsRequired = false, Name = @"activityId", DataFormat = DataFormat.TwosComplement)]
        public uint activityId
        {
            get { return _activityId ?? default(uint); }
            set { _activityId = value; }
        }

        [XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public bool activityIdSpecified
        {
            get { return _activityId != null; }
            set
            {
                if (value == (_activityId == null))
                    _activityId = value ? activityId : (uint?) null;
            }
        }

        private bool ShouldSerializeactivityId()
        {
            return activityIdSpecified;
        }

        private void ResetactivityId()
        {
            activityIdSpecified = false;
        }

        /// <summary>
        /// Rows keep the order they were added in. Nothing here sorts by chargeValue or removes
        /// rows that repeat a roleID, so the ranking order is whatever the code that fills the list
        /// produced.
        /// </summary>
        private readonly List<DB.MiscActivityChargeRank> _rankItem = new List<DB.MiscActivityChargeRank>();

        [ProtoMember(2, Name = @"rankItem", DataFormat = DataFormat.Default)]
        public List<DB.MiscActivityChargeRank> rankItem
        {
            get { return _rankItem; }
        }

        /// <summary>
        /// Tri-state bool under tag 3. An explicit false is written, while an unset flag is omitted
        /// and reads back as false.
        /// </summary>
        private bool? _bSend;

        [ProtoMember(3, IsRequired = false, Name = @"bSend", DataFormat = DataFormat.Default)]
        public bool bSend
        {
            get { return _bSend ?? default(bool); }
            set { _bSend = value; }
        }

        [XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public bool bSendSpecified
        {
            get { return _bSend != null; }
            set
            {
                if (value == (_bSend == null))
                    _bSend = value ? bSend : (bool?) null;
            }
        }

        private bool ShouldSerializebSend()
        {
            return bSendSpecified;
        }

        private void ResetbSend()
        {
            bSendSpecified = false;
        }

        /// <summary>
        /// Keeps undeclared tags so they are carried through a round trip of this message.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
