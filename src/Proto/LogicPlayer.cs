/*
 * Defines protobuf-net message contracts: four rank-entry messages with the same four-field
 * layout, and RoleActivityItemsData, which holds a numeric type plus optional nested messages,
 * four of them the rank entries. Each scalar field is stored as a nullable uint, so the object can
 * tell "never set" apart from "set to zero". A paired Specified flag, ShouldSerialize method and
 * Reset method all read or clear that one backing field, which lets protobuf-net write only fields
 * that were assigned. Each class also keeps an extension object so that fields with tags it does
 * not declare survive a read and rewrite.
 */
using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Proto
{
    /// <summary>
    /// Rank entry with tags 1 to 4 (index, totalLevel, takeTimes, rank), all optional unsigned
    /// integers; RoleActivityItemsData carries one of these at tag 19.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipGemRankItemData")]
    public class EquipGemRankItemData : global::ProtoBuf.IExtensible
    {
        
        /// <summary>
        /// Null means the field was never set or was reset; every accessor for index goes through
        /// this one field, so it alone decides whether tag 1 is written.
        /// </summary>
        private uint? _index;
        /// <summary>
        /// Tag 1 is part of the wire format and must not be renumbered; TwosComplement on a uint
        /// gives a plain base-128 varint, so 5 takes one byte and 300 takes two.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint index
        {
            // An unset field reads as 0, so callers that need to tell "absent" from "zero" must
            // check indexSpecified rather than the value.
            get { return _index ?? default(uint); }
            // Any assignment, including 0, makes the field present, so setting index = 0 still
            // causes tag 1 to be written with value 0.
            set { _index = value; }
        }
        /// <summary>
        /// XmlIgnore keeps this flag out of XML output, where it would otherwise appear as its own
        /// element, and Browsable(false) hides it from property grids; it mirrors the backing field
        /// and stores nothing itself.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool indexSpecified
        {
            get { return _index != null; }
            // The body runs only when the requested state differs from the current one. With
            // _index null, setting true stores this.index, which is 0, so the field becomes
            // present as zero; with _index 5, setting true changes nothing and keeps 5; setting
            // false with 5 clears it to null.
            set { if (value == (_index == null)) _index = value ? this.index : (uint?)null; }
        }
        /// <summary>
        /// protobuf-net calls this by naming convention before writing tag 1 and skips the field
        /// when it returns false.
        /// </summary>
        private bool ShouldSerializeindex() { return indexSpecified; }
        /// <summary>
        /// Clears the field back to absent through the Specified setter, so the value reads as 0
        /// and is not serialized.
        /// </summary>
        private void Resetindex() { indexSpecified = false; }
        
        /// <summary>
        /// Same nullable scheme as index, for tag 2; a stored 0 differs from an absent value only
        /// in whether it is written.
        /// </summary>
        private uint? _totalLevel;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"totalLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint totalLevel
        {
            get { return _totalLevel ?? default(uint); }
            set { _totalLevel = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool totalLevelSpecified
        {
            get { return _totalLevel != null; }
            // Setting true while unset stores 0; setting true while holding a value such as 40
            // leaves 40 in place.
            set { if (value == (_totalLevel == null)) _totalLevel = value ? this.totalLevel : (uint?)null; }
        }
        private bool ShouldSerializetotalLevel() { return totalLevelSpecified; }
        private void ResettotalLevel() { totalLevelSpecified = false; }
        
        /// <summary>
        /// Tag 3, encoded as a varint like the other scalars in this class.
        /// </summary>
        private uint? _takeTimes;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"takeTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint takeTimes
        {
            get { return _takeTimes ?? default(uint); }
            set { _takeTimes = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool takeTimesSpecified
        {
            get { return _takeTimes != null; }
            // Turning the flag off drops the stored count, after which takeTimes reads 0 and tag 3
            // is left out.
            set { if (value == (_takeTimes == null)) _takeTimes = value ? this.takeTimes : (uint?)null; }
        }
        private bool ShouldSerializetakeTimes() { return takeTimesSpecified; }
        private void ResettakeTimes() { takeTimesSpecified = false; }
        
        /// <summary>
        /// Tag 4 is the last declared field; higher tags read from the wire go to the extension
        /// object instead.
        /// </summary>
        private uint? _rank;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
            // Behaves like the other Specified setters: false clears _rank, and true on an unset
            // field stores 0.
            set { if (value == (_rank == null)) _rank = value ? this.rank : (uint?)null; }
        }
        private bool ShouldSerializerank() { return rankSpecified; }
        private void Resetrank() { rankSpecified = false; }

        /// <summary>
        /// Created lazily and stays null until protobuf-net needs to store a field this class does
        /// not declare, such as one from a newer sender.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit interface implementation, so it is reached only through IExtensible; passing
        /// createIfMissing false returns the current object without allocating one.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Rank entry with the same tag layout as EquipGemRankItemData, except that tag 2 holds
    /// totalPetScore; RoleActivityItemsData carries it at tag 20.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PetScoreRankItemData")]
    public class PetScoreRankItemData : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Tag 1 backing field; null keeps index off the wire and makes it read as 0.
        /// </summary>
        private uint? _index;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint index
        {
            get { return _index ?? default(uint); }
            set { _index = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool indexSpecified
        {
            get { return _index != null; }
            set { if (value == (_index == null)) _index = value ? this.index : (uint?)null; }
        }
        private bool ShouldSerializeindex() { return indexSpecified; }
        private void Resetindex() { indexSpecified = false; }
        
        /// <summary>
        /// Tag 2 for this message; a peer decoding it as totalLevel would read the same bytes,
        /// because only tag numbers and wire types travel, not names.
        /// </summary>
        private uint? _totalPetScore;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"totalPetScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint totalPetScore
        {
            get { return _totalPetScore ?? default(uint); }
            // Assigning any value, 0 included, marks the field present.
            set { _totalPetScore = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool totalPetScoreSpecified
        {
            get { return _totalPetScore != null; }
            // Example: a fresh object with totalPetScoreSpecified set to true holds 0 and writes
            // tag 2 as 0; setting it false afterwards returns the field to null.
            set { if (value == (_totalPetScore == null)) _totalPetScore = value ? this.totalPetScore : (uint?)null; }
        }
        /// <summary>
        /// Looked up by name by protobuf-net; renaming the property without renaming this method
        /// breaks the pairing and the field falls back to default handling.
        /// </summary>
        private bool ShouldSerializetotalPetScore() { return totalPetScoreSpecified; }
        private void ResettotalPetScore() { totalPetScoreSpecified = false; }
        
        private uint? _takeTimes;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"takeTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint takeTimes
        {
            // An unset takeTimes reads 0 here, the same as an explicit zero.
            get { return _takeTimes ?? default(uint); }
            set { _takeTimes = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool takeTimesSpecified
        {
            get { return _takeTimes != null; }
            set { if (value == (_takeTimes == null)) _takeTimes = value ? this.takeTimes : (uint?)null; }
        }
        private bool ShouldSerializetakeTimes() { return takeTimesSpecified; }
        private void ResettakeTimes() { takeTimesSpecified = false; }
        
        private uint? _rank;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint rank
        {
            // Reads 0 when tag 4 was missing from the input.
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

        /// <summary>
        /// Holds unknown fields read from input so they can be written back on reserialization.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Rank entry laid out like the pet and gem entries, with totalWingScore at tag 2;
    /// RoleActivityItemsData carries it at tag 21.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WingScoreRankItemData")]
    public class WingScoreRankItemData : global::ProtoBuf.IExtensible
    {
        
        /// <summary>
        /// Null until assigned or read from input; drives indexSpecified and ShouldSerializeindex.
        /// </summary>
        private uint? _index;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint index
        {
            get { return _index ?? default(uint); }
            set { _index = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool indexSpecified
        {
            get { return _index != null; }
            set { if (value == (_index == null)) _index = value ? this.index : (uint?)null; }
        }
        private bool ShouldSerializeindex() { return indexSpecified; }
        private void Resetindex() { indexSpecified = false; }
        
        /// <summary>
        /// Tag 2 for this message; unsigned, so wing scores cannot be negative, and values at or
        /// above 2^28 take five varint bytes.
        /// </summary>
        private uint? _totalWingScore;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"totalWingScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint totalWingScore
        {
            get { return _totalWingScore ?? default(uint); }
            set { _totalWingScore = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool totalWingScoreSpecified
        {
            get { return _totalWingScore != null; }
            // Only a change of state has an effect: true on an unset field stores 0, false on a
            // set field clears it.
            set { if (value == (_totalWingScore == null)) _totalWingScore = value ? this.totalWingScore : (uint?)null; }
        }
        private bool ShouldSerializetotalWingScore() { return totalWingScoreSpecified; }
        /// <summary>
        /// Leaves the field absent, matching a freshly constructed object.
        /// </summary>
        private void ResettotalWingScore() { totalWingScoreSpecified = false; }
        
        private uint? _takeTimes;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"takeTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint takeTimes
        {
            get { return _takeTimes ?? default(uint); }
            set { _takeTimes = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool takeTimesSpecified
        {
            get { return _takeTimes != null; }
            // Keeps an existing count when set to true again, so toggling true twice does not
            // reset it to 0.
            set { if (value == (_takeTimes == null)) _takeTimes = value ? this.takeTimes : (uint?)null; }
        }
        private bool ShouldSerializetakeTimes() { return takeTimesSpecified; }
        private void ResettakeTimes() { takeTimesSpecified = false; }
        
        private uint? _rank;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint rank
        {
            // Returns the stored rank, or 0 when none was set.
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

        /// <summary>
        /// Lazily filled by protobuf-net; null when the input held only tags 1 to 4.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Rank entry with chargeValue at tag 2 and otherwise the same layout as the three messages
    /// above; RoleActivityItemsData carries it at tag 22.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WorldChargeRankItemData")]
    public class WorldChargeRankItemData : global::ProtoBuf.IExtensible
    {
        
        /// <summary>
        /// Nullable so an explicit index of 0 can still be written and told apart from an absent
        /// index.
        /// </summary>
        private uint? _index;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint index
        {
            get { return _index ?? default(uint); }
            set { _index = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool indexSpecified
        {
            get { return _index != null; }
            set { if (value == (_index == null)) _index = value ? this.index : (uint?)null; }
        }
        private bool ShouldSerializeindex() { return indexSpecified; }
        private void Resetindex() { indexSpecified = false; }
        
        /// <summary>
        /// Tag 2 for this message, an unsigned varint; the largest value it can hold is 4294967295.
        /// </summary>
        private uint? _chargeValue;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"chargeValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint chargeValue
        {
            get { return _chargeValue ?? default(uint); }
            // Stores the value as present, so even a charge of 0 is serialized.
            set { _chargeValue = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool chargeValueSpecified
        {
            get { return _chargeValue != null; }
            // With _chargeValue null, setting true stores 0; with 250 stored, setting true keeps
            // 250 and setting false clears it.
            set { if (value == (_chargeValue == null)) _chargeValue = value ? this.chargeValue : (uint?)null; }
        }
        private bool ShouldSerializechargeValue() { return chargeValueSpecified; }
        private void ResetchargeValue() { chargeValueSpecified = false; }
        
        private uint? _takeTimes;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"takeTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint takeTimes
        {
            get { return _takeTimes ?? default(uint); }
            set { _takeTimes = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool takeTimesSpecified
        {
            get { return _takeTimes != null; }
            // Same single-transition rule as the other Specified setters.
            set { if (value == (_takeTimes == null)) _takeTimes = value ? this.takeTimes : (uint?)null; }
        }
        private bool ShouldSerializetakeTimes() { return takeTimesSpecified; }
        private void ResettakeTimes() { takeTimesSpecified = false; }
        
        private uint? _rank;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint rank
        {
            get { return _rank ?? default(uint); }
            // Any write here, 0 included, makes tag 4 present.
            set { _rank = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool rankSpecified
        {
            get { return _rank != null; }
            // Setting false clears the rank; reading rank afterwards gives 0.
            set { if (value == (_rank == null)) _rank = value ? this.rank : (uint?)null; }
        }
        private bool ShouldSerializerank() { return rankSpecified; }
        private void Resetrank() { rankSpecified = false; }

        /// <summary>
        /// Carries any undeclared fields from the wire through a read and rewrite of this message.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Container message: a numeric type at tag 1 followed by nested messages at tags 2 to 22, each
    /// optional and each null until assigned or read from input. Nothing here ties type to which
    /// nested field is filled; any combination may be present.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoleActivityItemsData")]
    public class RoleActivityItemsData : global::ProtoBuf.IExtensible
    {
        
        /// <summary>
        /// The only scalar in this message, handled with the same nullable and Specified scheme as
        /// the rank entries.
        /// </summary>
        private uint? _type;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
            // true on an unset type stores 0 and makes tag 1 present; false clears it.
            set { if (value == (_type == null)) _type = value ? this.type : (uint?)null; }
        }
        private bool ShouldSerializetype() { return typeSpecified; }
        private void Resettype() { typeSpecified = false; }
        
        /// <summary>
        /// Reference-typed fields need no Specified flag: null means absent, and protobuf-net
        /// leaves a null member out of the output.
        /// </summary>
        private Proto.TotalChargeData _totalChargeEntry = null;
        /// <summary>
        /// DataFormat.Default on a contract type writes the nested message length-prefixed under
        /// tag 2; on reading, the decoded object is stored here.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"totalChargeEntry", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Proto.TotalChargeData totalChargeEntry
        {
            get { return _totalChargeEntry; }
            set { _totalChargeEntry = value; }
        }
        
        /// <summary>
        /// Tag 3 nested message; assigning null removes it from the next serialization.
        /// </summary>
        private Proto.SaleStoreData _saleStoreEntry = null;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"saleStoreEntry", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Proto.SaleStoreData saleStoreEntry
        {
            get { return _saleStoreEntry; }
            set { _saleStoreEntry = value; }
        }
        
        /// <summary>
        /// Tag 4; the property and field names differ only by the leading underscore, as in the
        /// other members.
        /// </summary>
        private Proto.ExchangeData _exchangeData = null;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"exchangeData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Proto.ExchangeData exchangeData
        {
            get { return _exchangeData; }
            set { _exchangeData = value; }
        }
        
        /// <summary>
        /// Tag 5 nested message; optional like every member of this class.
        /// </summary>
        private Proto.ValueChargeData _valueChargeData = null;
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"valueChargeData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Proto.ValueChargeData valueChargeData
        {
            get { return _valueChargeData; }
            set { _valueChargeData = value; }
        }
        
        /// <summary>
        /// Tag 6 nested message.
        /// </summary>
        private Proto.CheapBoxData _cheapBoxData = null;
        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"cheapBoxData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Proto.CheapBoxData cheapBoxData
        {
            get { return _cheapBoxData; }
            set { _cheapBoxData = value; }
        }
        
        /// <summary>
        /// Tag 7 nested message.
        /// </summary>
        private Proto.LoginData _loginData = null;
        [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"loginData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Proto.LoginData loginData
        {
            get { return _loginData; }
            set { _loginData = value; }
        }
        
        /// <summary>
        /// The name chargeDaylyEntry is the wire name used by the contract, so changing its
        /// spelling in Name would change how tag 8 is labelled in schema-based tools.
        /// </summary>
        private Proto.ChargeDailyData _chargeDaylyEntry = null;
        [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name=@"chargeDaylyEntry", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Proto.ChargeDailyData chargeDaylyEntry
        {
            get { return _chargeDaylyEntry; }
            set { _chargeDaylyEntry = value; }
        }
        
        /// <summary>
        /// Tag 9 holds a ChargeRankItemData message.
        /// </summary>
        private Proto.ChargeRankItemData _chargeRankData = null;
        [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name=@"chargeRankData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Proto.ChargeRankItemData chargeRankData
        {
            get { return _chargeRankData; }
            set { _chargeRankData = value; }
        }
        
        /// <summary>
        /// Tag 10 nested message.
        /// </summary>
        private Proto.BackTicketData _backTicketData = null;
        [global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = false, Name=@"backTicketData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Proto.BackTicketData backTicketData
        {
            get { return _backTicketData; }
            set { _backTicketData = value; }
        }
        
        /// <summary>
        /// Tag 11 nested message.
        /// </summary>
        private Proto.RefluxData _refluxData = null;
        [global::ProtoBuf.ProtoMemberAttribute(11, IsRequired = false, Name=@"refluxData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Proto.RefluxData refluxData
        {
            get { return _refluxData; }
            set { _refluxData = value; }
        }
        
        /// <summary>
        /// Tag 12 nested message.
        /// </summary>
        private Proto.BuyBuffData _buyBuffData = null;
        [global::ProtoBuf.ProtoMemberAttribute(12, IsRequired = false, Name=@"buyBuffData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Proto.BuyBuffData buyBuffData
        {
            get { return _buyBuffData; }
            set { _buyBuffData = value; }
        }
        
        /// <summary>
        /// Tag 13 nested message.
        /// </summary>
        private Proto.RefluxGiftData _refluxGiftData = null;
        [global::ProtoBuf.ProtoMemberAttribute(13, IsRequired = false, Name=@"refluxGiftData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Proto.RefluxGiftData refluxGiftData
        {
            get { return _refluxGiftData; }
            set { _refluxGiftData = value; }
        }
        
        /// <summary>
        /// Tag 14 nested message.
        /// </summary>
        private Proto.ReturnRoleCodeData _returnRoleCodeData = null;
        [global::ProtoBuf.ProtoMemberAttribute(14, IsRequired = false, Name=@"returnRoleCodeData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Proto.ReturnRoleCodeData returnRoleCodeData
        {
            get { return _returnRoleCodeData; }
            set { _returnRoleCodeData = value; }
        }
        
        /// <summary>
        /// Tag 15 nested message.
        /// </summary>
        private Proto.TreasureBoxData _treasureBoxData = null;
        [global::ProtoBuf.ProtoMemberAttribute(15, IsRequired = false, Name=@"treasureBoxData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Proto.TreasureBoxData treasureBoxData
        {
            get { return _treasureBoxData; }
            set { _treasureBoxData = value; }
        }
        
        /// <summary>
        /// Tag 16 nested message.
        /// </summary>
        private Proto.ConsumeRebatesData _consumeRebatesData = null;
        [global::ProtoBuf.ProtoMemberAttribute(16, IsRequired = false, Name=@"consumeRebatesData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Proto.ConsumeRebatesData consumeRebatesData
        {
            get { return _consumeRebatesData; }
            set { _consumeRebatesData = value; }
        }
        
        /// <summary>
        /// Tag 17 holds a level rank entry, the first of a run of rank-entry messages at tags 17 to
        /// 22.
        /// </summary>
        private Proto.LevelRankItemData _levelRankData = null;
        [global::ProtoBuf.ProtoMemberAttribute(17, IsRequired = false, Name=@"levelRankData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Proto.LevelRankItemData levelRankData
        {
            get { return _levelRankData; }
            set { _levelRankData = value; }
        }
        
        /// <summary>
        /// Tag 18 nested rank entry.
        /// </summary>
        private Proto.EquipEnhanceRankItemData _equipEnhanceRankData = null;
        [global::ProtoBuf.ProtoMemberAttribute(18, IsRequired = false, Name=@"equipEnhanceRankData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Proto.EquipEnhanceRankItemData equipEnhanceRankData
        {
            get { return _equipEnhanceRankData; }
            set { _equipEnhanceRankData = value; }
        }
        
        /// <summary>
        /// Tag 19 holds the gem rank entry declared at the top of this file; an unset field inside
        /// it is still left out when this container is written.
        /// </summary>
        private Proto.EquipGemRankItemData _equipGemRankData = null;
        [global::ProtoBuf.ProtoMemberAttribute(19, IsRequired = false, Name=@"equipGemRankData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Proto.EquipGemRankItemData equipGemRankData
        {
            get { return _equipGemRankData; }
            set { _equipGemRankData = value; }
        }
        
        /// <summary>
        /// Tag 20 holds PetScoreRankItemData; its own index, score, takeTimes and rank are only
        /// written when their Specified flags are true.
        /// </summary>
        private Proto.PetScoreRankItemData _petScoreRankData = null;
        [global::ProtoBuf.ProtoMemberAttribute(20, IsRequired = false, Name=@"petScoreRankData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Proto.PetScoreRankItemData petScoreRankData
        {
            get { return _petScoreRankData; }
            set { _petScoreRankData = value; }
        }
        
        /// <summary>
        /// Tag 21 holds WingScoreRankItemData.
        /// </summary>
        private Proto.WingScoreRankItemData _wingScoreRankData = null;
        [global::ProtoBuf.ProtoMemberAttribute(21, IsRequired = false, Name=@"wingScoreRankData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Proto.WingScoreRankItemData wingScoreRankData
        {
            get { return _wingScoreRankData; }
            set { _wingScoreRankData = value; }
        }
        
        /// <summary>
        /// Tag 22 holds WorldChargeRankItemData, the highest declared tag; anything above it read
        /// from input goes to the extension object.
        /// </summary>
        private Proto.WorldChargeRankItemData _worldChargeRankData = null;
        [global::ProtoBuf.ProtoMemberAttribute(22, IsRequired = false, Name=@"worldChargeRankData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Proto.WorldChargeRankItemData worldChargeRankData
        {
            get { return _worldChargeRankData; }
            set { _worldChargeRankData = value; }
        }
        /// <summary>
        /// Keeps tags outside 1 to 22 read from input so they are written back unchanged; created
        /// only on demand through GetExtensionObject.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
