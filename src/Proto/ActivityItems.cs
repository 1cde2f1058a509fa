/*
 * Defines two protobuf-net message contracts. ActivityItems carries an optional unsigned type
 * number (field 1) and twenty-eight optional nested entry messages (fields 2 to 29).
 * ActivityMailInfo pairs an optional mail id with a repeated list of ActivityItem awards. Optional
 * scalars keep a nullable backing field plus a Specified property and ShouldSerialize/Reset
 * methods, so "never set" stays distinct from zero when serializing. Both classes implement
 * IExtensible, so protobuf-net can keep unrecognised wire fields in a per-instance extension
 * object instead of dropping them.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Proto
{
    /// <summary>
    /// The contract name and the field numbers below define the wire format. Renumbering or reusing
    /// a number breaks reading of data already written. Nothing here ties the type value to which
    /// entry is filled, and nothing limits how many entries are set at once.
    /// </summary>
    [ProtoContract(Name=@"ActivityItems")]
    [Serializable]
    public class ActivityItems : IExtensible
    {
        /// <summary>
        /// Null means the field is absent, which is separate from an explicit 0. Only a non-null
        /// value is written.
        /// </summary>
        private uint? _type = null;
        /// <summary>
        /// Entry references start as null, and protobuf-net writes nothing for a null sub-message.
        /// A reader that sees no tag for a field leaves it null.
        /// </summary>
        private TotalChargeEntry _totalChargeEntry = null;
        private SaleStoreEntry _saleStoreEntry = null;
        private CommentEntry _commentEntry = null;
        private RateLootEntry _rateLootEntry = null;
        private ExtraLootEntry _extraLootEntry = null;
        private ExChangeEntry _exchangeEntry = null;
        private ValueChargeEntry _valueCharge = null;
        private CheapBoxEntry _cheapBoxEntry = null;
        private LoginEntry _loginEntry = null;
        private TurntableEntry _turntableEntry = null;
        private ChargeDailyEntry _chargeDailyEntry = null;
        private ChargeRankEntry _chargeRankEntry = null;
        private ConsumeTicketEntry _consumeEntry = null;
        private MonsterNianEntry _monsterNianEntry = null;
        private ReturnPlayerWarriorEntry _warriorEntry = null;
        private BuyBuffEntry _buyBuffEntry = null;
        private RefluxEntry _refluxEntry = null;
        private ReturnRoleCodeEntry _returnRoleCodeEntry = null;
        private RefluxGiftEntry _refluxGiftEntry = null;
        private SuperExpBallEntry _superExpBallEntry = null;
        private TreasureBoxEntry _treasureBoxEntry = null;
        private ConsumeRebatesEntry _consumeRebatesEntry = null;
        private LevelRankEntry _levelRankEntry = null;
        private EquipEnhanceRankEntry _equipEnhanceRankEntry = null;
        private EquipGemRankEntry _equipGemRankEntry = null;
        private PetScoreRankEntry _petScoreRankEntry = null;
        private WingScoreRankEntry _wingScoreRankEntry = null;
        private WorldChargeRankEntry _worldChargeRankEntry = null;
        /// <summary>
        /// Created lazily by Extensible.GetExtensionObject when asked with createIfMissing true.
        /// Until then it stays null, and a message with no unknown fields needs no extension
        /// storage.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// TwosComplement encodes the value as a plain varint on field 1. Changing the DataFormat
        /// changes the bytes and breaks compatibility with existing payloads.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        public uint type
        {
            // Reading an unset type yields 0, so callers that must tell "absent" from 0 have to
            // check typeSpecified first.
            get { return _type ?? default(uint); }
            set { _type = value; }
        }
        /// <summary>
        /// Hidden from XmlSerializer output and from property grids. The flag only reports or
        /// changes whether _type holds a value.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public bool typeSpecified
        {
            get { return _type != null; }
            // The setter acts only when the requested state differs from the current one. Example:
            // when unset, setting true stores this.type (0), so _type becomes 0. When set to 7,
            // setting true does nothing and 7 stays, while setting false clears it to null.
            set { if (value == (_type == null)) _type = value ? this.type : (uint?)null; }
        }
        /// <summary>
        /// protobuf-net finds ShouldSerialize and Reset methods by name even though they are
        /// private. Renaming the property without renaming these pairs loses the absent-versus-zero
        /// handling.
        /// </summary>
        private bool ShouldSerializetype() { return typeSpecified; }
        private void Resettype() { typeSpecified = false; }

        /// <summary>
        /// DefaultValue(null) marks null as the default, so an unset entry is treated as nothing to
        /// emit.
        /// </summary>
        [DefaultValue(null)]
        [ProtoMember(2, IsRequired = false, Name=@"totalChargeEntry", DataFormat = DataFormat.Default)]
        public TotalChargeEntry totalChargeEntry
        {
            // Returns the stored reference itself, so changing the returned object changes this
            // message's content.
            get { return _totalChargeEntry; }
            set { _totalChargeEntry = value; }
        }

        [DefaultValue(null)]
        [ProtoMember(3, IsRequired = false, Name=@"saleStoreEntry", DataFormat = DataFormat.Default)]
        public SaleStoreEntry saleStoreEntry
        {
            get { return _saleStoreEntry; }
            set { _saleStoreEntry = value; }
        }

        [DefaultValue(null)]
        [ProtoMember(4, IsRequired = false, Name=@"commentEntry", DataFormat = DataFormat.Default)]
        public CommentEntry commentEntry
        {
            get { return _commentEntry; }
            set { _commentEntry = value; }
        }

        [DefaultValue(null)]
        [ProtoMember(5, IsRequired = false, Name=@"rateLootEntry", DataFormat = DataFormat.Default)]
        public RateLootEntry rateLootEntry
        {
            get { return _rateLootEntry; }
            set { _rateLootEntry = value; }
        }

        /// <summary>
        /// Each entry property follows the same pattern: a nullable reference on its own field
        /// number, written as a nested message and left null when the sender omits it.
        /// </summary>
        [DefaultValue(null)]
        [ProtoMember(6, IsRequired = false, Name=@"extraLootEntry", DataFormat = DataFormat.Default)]
        public ExtraLootEntry extraLootEntry
        {
            get { return _extraLootEntry; }
            set { _extraLootEntry = value; }
        }

        [DefaultValue(null)]
        [ProtoMember(7, IsRequired = false, Name=@"exchangeEntry", DataFormat = DataFormat.Default)]
        public ExChangeEntry exchangeEntry
        {
            get { return _exchangeEntry; }
            set { _exchangeEntry = value; }
        }

        [DefaultValue(null)]
        [ProtoMember(8, IsRequired = false, Name=@"valueCharge", DataFormat = DataFormat.Default)]
        public ValueChargeEntry valueCharge
        {
            get { return _valueCharge; }
            set { _valueCharge = value; }
        }

        [DefaultValue(null)]
        [ProtoMember(9, IsRequired = false, Name=@"cheapBoxEntry", DataFormat = DataFormat.Default)]
        public CheapBoxEntry cheapBoxEntry
        {
            get { return _cheapBoxEntry; }
            set { _cheapBoxEntry = value; }
        }

        [DefaultValue(null)]
        [ProtoMember(10, IsRequired = false, Name=@"loginEntry", DataFormat = DataFormat.Default)]
        public LoginEntry loginEntry
        {
            get { return _loginEntry; }
            set { _loginEntry = value; }
        }

        [DefaultValue(null)]
        [ProtoMember(11, IsRequired = false, Name=@"turntableEntry", DataFormat = DataFormat.Default)]
        public TurntableEntry turntableEntry
        {
            get { return _turntableEntry; }
            set { _turntableEntry = value; }
        }

        [DefaultValue(null)]
        [ProtoMember(12, IsRequired = false, Name=@"chargeDailyEntry", DataFormat = DataFormat.Default)]
        public ChargeDailyEntry chargeDailyEntry
        {
            get { return _chargeDailyEntry; }
            set { _chargeDailyEntry = value; }
        }

        /// <summary>
        /// Field numbers here run continuously from 2 to 29 in declaration order. A new entry needs
        /// a number not used anywhere in this contract.
        /// </summary>
        [DefaultValue(null)]
        [ProtoMember(13, IsRequired = false, Name=@"chargeRankEntry", DataFormat = DataFormat.Default)]
        public ChargeRankEntry chargeRankEntry
        {
            get { return _chargeRankEntry; }
            set { _chargeRankEntry = value; }
        }

        [DefaultValue(null)]
        [ProtoMember(14, IsRequired = false, Name=@"consumeEntry", DataFormat = DataFormat.Default)]
        public ConsumeTicketEntry consumeEntry
        {
            get { return _consumeEntry; }
            set { _consumeEntry = value; }
        }

        [DefaultValue(null)]
        [ProtoMember(15, IsRequired = false, Name=@"monsterNianEntry", DataFormat = DataFormat.Default)]
        public MonsterNianEntry monsterNianEntry
        {
            get { return _monsterNianEntry; }
            set { _monsterNianEntry = value; }
        }

        [DefaultValue(null)]
        [ProtoMember(16, IsRequired = false, Name=@"warriorEntry", DataFormat = DataFormat.Default)]
        public ReturnPlayerWarriorEntry warriorEntry
        {
            get { return _warriorEntry; }
            set { _warriorEntry = value; }
        }

        [DefaultValue(null)]
        [ProtoMember(17, IsRequired = false, Name=@"buyBuffEntry", DataFormat = DataFormat.Default)]
        public BuyBuffEntry buyBuffEntry
        {
            get { return _buyBuffEntry; }
            set { _buyBuffEntry = value; }
        }

        [DefaultValue(null)]
        [ProtoMember(18, IsRequired = false, Name=@"refluxEntry", DataFormat = DataFormat.Default)]
        public RefluxEntry refluxEntry
        {
            get { return _refluxEntry; }
            set { _refluxEntry = value; }
        }

        [DefaultValue(null)]
        [ProtoMember(19, IsRequired = false, Name=@"returnRoleCodeEntry", DataFormat = DataFormat.Default)]
        public ReturnRoleCodeEntry returnRoleCodeEntry
        {
            get { return _returnRoleCodeEntry; }
            set { _returnRoleCodeEntry = value; }
        }

        [DefaultValue(null)]
        [ProtoMember(20, IsRequired = false, Name=@"refluxGiftEntry", DataFormat = DataFormat.Default)]
        public RefluxGiftEntry refluxGiftEntry
        {
            get { return _refluxGiftEntry; }
            set { _refluxGiftEntry = value; }
        }

        /// <summary>
        /// Assigning null clears the entry, so it is not written on the next serialize.
        /// </summary>
        [DefaultValue(null)]
        [ProtoMember(21, IsRequired = false, Name=@"superExpBallEntry", DataFormat = DataFormat.Default)]
        public SuperExpBallEntry superExpBallEntry
        {
            get { return _superExpBallEntry; }
            set { _superExpBallEntry = value; }
        }

        [DefaultValue(null)]
        [ProtoMember(22, IsRequired = false, Name=@"treasureBoxEntry", DataFormat = DataFormat.Default)]
        public TreasureBoxEntry treasureBoxEntry
        {
            get { return _treasureBoxEntry; }
            set { _treasureBoxEntry = value; }
        }

        [DefaultValue(null)]
        [ProtoMember(23, IsRequired = false, Name=@"consumeRebatesEntry", DataFormat = DataFormat.Default)]
        public ConsumeRebatesEntry consumeRebatesEntry
        {
            get { return _consumeRebatesEntry; }
            set { _consumeRebatesEntry = value; }
        }

        [DefaultValue(null)]
        [ProtoMember(24, IsRequired = false, Name=@"levelRankEntry", DataFormat = DataFormat.Default)]
        public LevelRankEntry levelRankEntry
        {
            get { return _levelRankEntry; }
            set { _levelRankEntry = value; }
        }

        [DefaultValue(null)]
        [ProtoMember(25, IsRequired = false, Name=@"equipEnhanceRankEntry", DataFormat = DataFormat.Default)]
        public EquipEnhanceRankEntry equipEnhanceRankEntry
        {
            get { return _equipEnhanceRankEntry; }
            set { _equipEnhanceRankEntry = value; }
        }

        [DefaultValue(null)]
        [ProtoMember(26, IsRequired = false, Name=@"equipGemRankEntry", DataFormat = DataFormat.Default)]
        public EquipGemRankEntry equipGemRankEntry
        {
            get { return _equipGemRankEntry; }
            set { _equipGemRankEntry = value; }
        }

        [DefaultValue(null)]
        [ProtoMember(27, IsRequired = false, Name=@"petScoreRankEntry", DataFormat = DataFormat.Default)]
        public PetScoreRankEntry petScoreRankEntry
        {
            get { return _petScoreRankEntry; }
            set { _petScoreRankEntry = value; }
        }

        [DefaultValue(null)]
        [ProtoMember(28, IsRequired = false, Name=@"wingScoreRankEntry", DataFormat = DataFormat.Default)]
        public WingScoreRankEntry wingScoreRankEntry
        {
            get { return _wingScoreRankEntry; }
            set { _wingScoreRankEntry = value; }
        }

        /// <summary>
        /// Field 29 is the highest number used in ActivityItems.
        /// </summary>
        [DefaultValue(null)]
        [ProtoMember(29, IsRequired = false, Name=@"worldChargeRankEntry", DataFormat = DataFormat.Default)]
        public WorldChargeRankEntry worldChargeRankEntry
        {
            get { return _worldChargeRankEntry; }
            set { _worldChargeRankEntry = value; }
        }
        /// <summary>
        /// Explicit interface implementation, reachable only through an IExtensible reference.
        /// protobuf-net calls it to read or store unknown field data.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Wraps one mail id with the award items attached to it. The award list is always present,
    /// even when empty.
    /// </summary>
    [ProtoContract(Name=@"ActivityMailInfo")]
    [Serializable]
    public class ActivityMailInfo : IExtensible
    {
        /// <summary>
        /// Nullable for the same reason as _type: an unset mailId is omitted rather than sent as 0.
        /// </summary>
        private uint? _mailId = null;
        /// <summary>
        /// Readonly and created eagerly, so awardItems is never null. With no setter, protobuf-net
        /// adds decoded items into this existing list. Deserializing into an instance that already
        /// holds items therefore appends to them rather than replacing them.
        /// </summary>
        private readonly System.Collections.Generic.List<ActivityItem> _awardItems = new System.Collections.Generic.List<ActivityItem>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name=@"mailId", DataFormat = DataFormat.TwosComplement)]
        public uint mailId
        {
            // Returns 0 when no id was received. Use mailIdSpecified to tell this apart from a
            // real id of 0.
            get { return _mailId ?? default(uint); }
            set { _mailId = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool mailIdSpecified
        {
            get { return _mailId != null; }
            // Uses the same state-change guard as typeSpecified. Setting true on an unset id
            // stores 0, and setting false on a set id clears it to null.
            set { if (value == (_mailId == null)) _mailId = value ? this.mailId : (uint?)null; }
        }
        /// <summary>
        /// Found by name by protobuf-net, so mailId is written only while it holds a value.
        /// </summary>
        private bool ShouldSerializemailId() { return mailIdSpecified; }
        private void ResetmailId() { mailIdSpecified = false; }

        /// <summary>
        /// Repeated nested message on field 2, with one tag per element. An empty list writes
        /// nothing, and a reader then sees an empty list.
        /// </summary>
        [ProtoMember(2, Name=@"awardItems", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<ActivityItem> awardItems
        {
            get { return _awardItems; }
        }
        /// <summary>
        /// Same extension hook as in ActivityItems, keeping unknown fields of this message with the
        /// instance.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
