/*
 * Defines protobuf-net message contracts that carry guild equipment-making blessing entries and
 * guild caravan state, targets and requests. Each scalar field is held in a nullable backing
 * field, so "never set" can be told apart from a set zero or false. The public property hides that
 * difference by returning 0 or false when the field is unset. The matching Specified property,
 * ShouldSerialize method and Reset method expose and clear that presence. Lists are created once
 * and exposed only through getters, so deserialization and callers fill them in place, and every
 * type keeps an extension object so unknown fields survive a read-and-write round trip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Schema;
using System.Xml.Serialization;
using ProtoBuf;
namespace Proto
{
    /// <summary>
    /// Used as the element type of CmdGuildBuildingEquipMakeDataNtf.blessList. Its two optional
    /// fields use numbers 1 and 2, and changing a number breaks compatibility with any peer that
    /// still uses the old one.
    /// </summary>
    [Serializable, ProtoContract(Name="GuildEquipMakeBless")]
    public class GuildEquipMakeBless : IExtensible
    {
        
        /// <summary>
        /// Leaves every field unset, so a fresh instance serializes to zero bytes until a property
        /// is assigned.
        /// </summary>
        public GuildEquipMakeBless()
        {
        }
        
        /// <summary>
        /// Null means the field was absent on the wire or never assigned. Any non-null value,
        /// including 0, counts as present and is written.
        /// </summary>
        private int? _infoId;
        [ProtoMember(1, IsRequired=false, Name="infoId", DataFormat=DataFormat.TwosComplement)]
        public int infoId
        {
            get
            {
                // Reading into a local and branching on HasValue is the same as _infoId ?? 0. An
                // absent field reads as 0, so code that must tell an absent field from a real 0
                // has to check infoIdSpecified instead.
                int? infoId = this._infoId;
                bool hasValue = infoId.HasValue;
                if (!hasValue)
                {
                    return 0;
                }
                else
                {
                    return infoId.GetValueOrDefault();
                }
            }
            set
            {
                // Any assignment marks the field present, even 0. To make it absent again, set
                // infoIdSpecified to false or call ResetinfoId.
                this._infoId = new int?(value);
            }
        }
        /// <summary>
        /// Hidden from XmlSerializer and property grids so that only infoId itself shows there. The
        /// flag mirrors whether _infoId holds a value.
        /// </summary>
        [Browsable(false), XmlIgnore]
        public bool infoIdSpecified
        {
            get
            {
                return this._infoId != null;
            }
            set
            {
                // The body runs only when the requested state differs from the current one, so
                // setting true on a present field keeps its value. Example: with _infoId null,
                // setting true stores new int?(this.infoId), which is 0 because the getter maps
                // null to 0. Setting false on a present field discards the stored value.
                if (value == (this._infoId == null))
                {
                    this._infoId = (value ? new int?(this.infoId) : null);
                }
            }
        }
        /// <summary>
        /// Found by name through the ShouldSerialize pattern rather than called here. Returning
        /// false makes the serializer skip field 1 entirely.
        /// </summary>
        private bool ShouldSerializeinfoId()
        {
            return this.infoIdSpecified;
        }
        /// <summary>
        /// Companion to ShouldSerializeinfoId in the same naming pattern. Clearing presence brings
        /// the getter back to 0.
        /// </summary>
        private void ResetinfoId()
        {
            this.infoIdSpecified = false;
        }
        private int? _blessValue;
        /// <summary>
        /// TwosComplement means a plain varint. Small non-negative values are short (5 takes one
        /// byte, 300 takes two), while any negative int such as -1 is sign-extended and takes ten
        /// bytes.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="blessValue", DataFormat=DataFormat.TwosComplement)]
        public int blessValue
        {
            get
            {
                // Same pattern as infoId: an absent value reads as 0, and blessValueSpecified is
                // the only way to tell a sent 0 from no value.
                int? blessValue = this._blessValue;
                bool hasValue = blessValue.HasValue;
                if (!hasValue)
                {
                    return 0;
                }
                else
                {
                    return blessValue.GetValueOrDefault();
                }
            }
            set
            {
                this._blessValue = new int?(value);
            }
        }
        [Browsable(false), XmlIgnore]
        public bool blessValueSpecified
        {
            get
            {
                return this._blessValue != null;
            }
            set
            {
                // Changes only on a change of presence. Turning it on for an absent field stores
                // 0, and turning it off drops whatever was stored.
                if (value == (this._blessValue == null))
                {
                    this._blessValue = (value ? new int?(this.blessValue) : null);
                }
            }
        }
        private bool ShouldSerializeblessValue()
        {
            return this.blessValueSpecified;
        }
        private void ResetblessValue()
        {
            this.blessValueSpecified = false;
        }
        /// <summary>
        /// Holds fields read from the wire whose numbers this contract does not declare. It stays
        /// null until an extension is needed.
        /// </summary>
        private IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // Extensible.GetExtensionObject creates the store through the ref only when
            // createIfMissing is true, so reading known fields allocates nothing. Keeping unknown
            // fields here lets extra fields from a peer pass through a read and a write unchanged.
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Wraps one repeated field of GuildEquipMakeBless elements and nothing else.
    /// </summary>
    [Serializable, ProtoContract(Name="CmdGuildBuildingEquipMakeDataNtf")]
    public class CmdGuildBuildingEquipMakeDataNtf : IExtensible
    {
        
        public CmdGuildBuildingEquipMakeDataNtf()
        {
        }
        
        /// <summary>
        /// Readonly and created inline, so the list is never null. Deserialization appends to this
        /// same instance, and callers change it with Add or Clear rather than replacing it.
        /// </summary>
        private readonly List<GuildEquipMakeBless> _blessList = new List<GuildEquipMakeBless>();
        /// <summary>
        /// An empty list writes nothing, so a receiver cannot tell an empty list from one that was
        /// never sent. Each element is written as its own length-prefixed entry under field number
        /// 1.
        /// </summary>
        [ProtoMember(1, Name="blessList", DataFormat=DataFormat.Default)]
        public List<GuildEquipMakeBless> blessList
        {
            get
            {
                // Returns the live list, not a copy, so changes made through it alter what this
                // message will serialize.
                return this._blessList;
            }
        }
        private IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Shared by CmdGuildCaravanDataNtf.targets, CmdGuildCaravanAcceptRes.targets and
    /// CmdGuildCaravanTargetNtf.target, so any change to its field numbers affects all three
    /// messages.
    /// </summary>
    [Serializable, ProtoContract(Name="GuildCaravanTarget")]
    public class GuildCaravanTarget : IExtensible
    {
        
        public GuildCaravanTarget()
        {
        }
        
        /// <summary>
        /// Optional field 1. CmdGuildCaravanCommitReq declares an int tagId under the same number.
        /// </summary>
        private int? _tagId;
        [ProtoMember(1, IsRequired=false, Name="tagId", DataFormat=DataFormat.TwosComplement)]
        public int tagId
        {
            get
            {
                // An absent value reads as 0 here, so a target with no tagId is indistinguishable
                // from tagId 0 unless tagIdSpecified is checked.
                int? tagId = this._tagId;
                bool hasValue = tagId.HasValue;
                if (!hasValue)
                {
                    return 0;
                }
                else
                {
                    return tagId.GetValueOrDefault();
                }
            }
            set
            {
                this._tagId = new int?(value);
            }
        }
        [Browsable(false), XmlIgnore]
        public bool tagIdSpecified
        {
            get
            {
                return this._tagId != null;
            }
            set
            {
                // Same presence toggle as the other Specified setters: true on an absent field
                // stores 0, and false clears it.
                if (value == (this._tagId == null))
                {
                    this._tagId = (value ? new int?(this.tagId) : null);
                }
            }
        }
        private bool ShouldSerializetagId()
        {
            return this.tagIdSpecified;
        }
        private void ResettagId()
        {
            this.tagIdSpecified = false;
        }
        /// <summary>
        /// curProgress and totalProgress are independent optional ints. No relation between them,
        /// such as curProgress staying within 0..totalProgress, is checked here.
        /// </summary>
        private int? _curProgress;
        [ProtoMember(2, IsRequired=false, Name="curProgress", DataFormat=DataFormat.TwosComplement)]
        public int curProgress
        {
            get
            {
                int? curProgress = this._curProgress;
                bool hasValue = curProgress.HasValue;
                if (!hasValue)
                {
                    return 0;
                }
                else
                {
                    return curProgress.GetValueOrDefault();
                }
            }
            set
            {
                this._curProgress = new int?(value);
            }
        }
        [Browsable(false), XmlIgnore]
        public bool curProgressSpecified
        {
            get
            {
                return this._curProgress != null;
            }
            set
            {
                if (value == (this._curProgress == null))
                {
                    this._curProgress = (value ? new int?(this.curProgress) : null);
                }
            }
        }
        private bool ShouldSerializecurProgress()
        {
            return this.curProgressSpecified;
        }
        private void ResetcurProgress()
        {
            this.curProgressSpecified = false;
        }
        /// <summary>
        /// An absent totalProgress reads as 0, so a ratio built from curProgress over totalProgress
        /// would meet a zero divisor whenever field 3 was not sent.
        /// </summary>
        private int? _totalProgress;
        [ProtoMember(3, IsRequired=false, Name="totalProgress", DataFormat=DataFormat.TwosComplement)]
        public int totalProgress
        {
            get
            {
                int? totalProgress = this._totalProgress;
                bool hasValue = totalProgress.HasValue;
                if (!hasValue)
                {
                    return 0;
                }
                else
                {
                    return totalProgress.GetValueOrDefault();
                }
            }
            set
            {
                this._totalProgress = new int?(value);
            }
        }
        [Browsable(false), XmlIgnore]
        public bool totalProgressSpecified
        {
            get
            {
                return this._totalProgress != null;
            }
            set
            {
                if (value == (this._totalProgress == null))
                {
                    this._totalProgress = (value ? new int?(this.totalProgress) : null);
                }
            }
        }
        private bool ShouldSerializetotalProgress()
        {
            return this.totalProgressSpecified;
        }
        private void ResettotalProgress()
        {
            this.totalProgressSpecified = false;
        }
        /// <summary>
        /// Bool fields use DataFormat.Default, which writes a one-byte varint of 0 or 1 whenever
        /// the field is present. An explicit false is therefore still sent once isCommitSpecified
        /// is true.
        /// </summary>
        private bool? _isCommit;
        [ProtoMember(4, IsRequired=false, Name="isCommit", DataFormat=DataFormat.Default)]
        public bool isCommit
        {
            get
            {
                // An absent value reads as false, the same as an explicit false, so presence has
                // to be read from isCommitSpecified.
                bool? isCommit = this._isCommit;
                bool hasValue = isCommit.HasValue;
                if (!hasValue)
                {
                    return false;
                }
                else
                {
                    return isCommit.GetValueOrDefault();
                }
            }
            set
            {
                this._isCommit = new bool?(value);
            }
        }
        [XmlIgnore, Browsable(false)]
        public bool isCommitSpecified
        {
            get
            {
                return this._isCommit != null;
            }
            set
            {
                // Changes only on a change of presence. Turning it on for an absent field stores
                // false.
                if (value == (this._isCommit == null))
                {
                    this._isCommit = (value ? new bool?(this.isCommit) : null);
                }
            }
        }
        private bool ShouldSerializeisCommit()
        {
            return this.isCommitSpecified;
        }
        private void ResetisCommit()
        {
            this.isCommitSpecified = false;
        }
        /// <summary>
        /// Field 5 of the target. As with isCommit, an explicit false is written while an absent
        /// value is not.
        /// </summary>
        private bool? _seekHelpFlag;
        [ProtoMember(5, IsRequired=false, Name="seekHelpFlag", DataFormat=DataFormat.Default)]
        public bool seekHelpFlag
        {
            get
            {
                bool? seekHelpFlag = this._seekHelpFlag;
                bool hasValue = seekHelpFlag.HasValue;
                if (!hasValue)
                {
                    return false;
                }
                else
                {
                    return seekHelpFlag.GetValueOrDefault();
                }
            }
            set
            {
                this._seekHelpFlag = new bool?(value);
            }
        }
        [Browsable(false), XmlIgnore]
        public bool seekHelpFlagSpecified
        {
            get
            {
                return this._seekHelpFlag != null;
            }
            set
            {
                if (value == (this._seekHelpFlag == null))
                {
                    this._seekHelpFlag = (value ? new bool?(this.seekHelpFlag) : null);
                }
            }
        }
        private bool ShouldSerializeseekHelpFlag()
        {
            return this.seekHelpFlagSpecified;
        }
        private void ResetseekHelpFlag()
        {
            this.seekHelpFlagSpecified = false;
        }
        private IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Carries caravan state in eight fields: three flags, two signed counters, three uint times
    /// and the repeated targets list.
    /// </summary>
    [Serializable, ProtoContract(Name="CmdGuildCaravanDataNtf")]
    public class CmdGuildCaravanDataNtf : IExtensible
    {
        
        public CmdGuildCaravanDataNtf()
        {
        }
        
        /// <summary>
        /// Once set, an explicit false is sent. Only a flag that was never assigned, or was reset,
        /// is omitted.
        /// </summary>
        private bool? _finishFlag;
        [ProtoMember(1, IsRequired=false, Name="finishFlag", DataFormat=DataFormat.Default)]
        public bool finishFlag
        {
            get
            {
                bool? finishFlag = this._finishFlag;
                bool hasValue = finishFlag.HasValue;
                if (!hasValue)
                {
                    return false;
                }
                else
                {
                    return finishFlag.GetValueOrDefault();
                }
            }
            set
            {
                this._finishFlag = new bool?(value);
            }
        }
        [Browsable(false), XmlIgnore]
        public bool finishFlagSpecified
        {
            get
            {
                return this._finishFlag != null;
            }
            set
            {
                if (value == (this._finishFlag == null))
                {
                    this._finishFlag = (value ? new bool?(this.finishFlag) : null);
                }
            }
        }
        private bool ShouldSerializefinishFlag()
        {
            return this.finishFlagSpecified;
        }
        private void ResetfinishFlag()
        {
            this.finishFlagSpecified = false;
        }
        /// <summary>
        /// Held as uint, so the value ranges from 0 to 4294967295 and can never be negative. As a
        /// varint, values under 128 take one byte and the largest take five.
        /// </summary>
        private uint? _lastFinishTime;
        [ProtoMember(2, IsRequired=false, Name="lastFinishTime", DataFormat=DataFormat.TwosComplement)]
        public uint lastFinishTime
        {
            get
            {
                uint? lastFinishTime = this._lastFinishTime;
                bool hasValue = lastFinishTime.HasValue;
                if (!hasValue)
                {
                    return 0;
                }
                else
                {
                    return lastFinishTime.GetValueOrDefault();
                }
            }
            set
            {
                this._lastFinishTime = new uint?(value);
            }
        }
        [XmlIgnore, Browsable(false)]
        public bool lastFinishTimeSpecified
        {
            get
            {
                return this._lastFinishTime != null;
            }
            set
            {
                if (value == (this._lastFinishTime == null))
                {
                    this._lastFinishTime = (value ? new uint?(this.lastFinishTime) : null);
                }
            }
        }
        private bool ShouldSerializelastFinishTime()
        {
            return this.lastFinishTimeSpecified;
        }
        private void ResetlastFinishTime()
        {
            this.lastFinishTimeSpecified = false;
        }
        /// <summary>
        /// Signed int here and in CmdGuildCaravanAcceptRes, but under number 3 here and number 2
        /// there.
        /// </summary>
        private int? _seekHelpCount;
        [ProtoMember(3, IsRequired=false, Name="seekHelpCount", DataFormat=DataFormat.TwosComplement)]
        public int seekHelpCount
        {
            get
            {
                int? seekHelpCount = this._seekHelpCount;
                bool hasValue = seekHelpCount.HasValue;
                if (!hasValue)
                {
                    return 0;
                }
                else
                {
                    return seekHelpCount.GetValueOrDefault();
                }
            }
            set
            {
                this._seekHelpCount = new int?(value);
            }
        }
        [XmlIgnore, Browsable(false)]
        public bool seekHelpCountSpecified
        {
            get
            {
                return this._seekHelpCount != null;
            }
            set
            {
                if (value == (this._seekHelpCount == null))
                {
                    this._seekHelpCount = (value ? new int?(this.seekHelpCount) : null);
                }
            }
        }
        private bool ShouldSerializeseekHelpCount()
        {
            return this.seekHelpCountSpecified;
        }
        private void ResetseekHelpCount()
        {
            this.seekHelpCountSpecified = false;
        }
        /// <summary>
        /// Declared as int here but as uint in CmdGuildCaravanAcceptRes, so a negative value set
        /// here has no matching value there.
        /// </summary>
        private int? _helpCount;
        [ProtoMember(4, IsRequired=false, Name="helpCount", DataFormat=DataFormat.TwosComplement)]
        public int helpCount
        {
            get
            {
                int? helpCount = this._helpCount;
                bool hasValue = helpCount.HasValue;
                if (!hasValue)
                {
                    return 0;
                }
                else
                {
                    return helpCount.GetValueOrDefault();
                }
            }
            set
            {
                this._helpCount = new int?(value);
            }
        }
        [XmlIgnore, Browsable(false)]
        public bool helpCountSpecified
        {
            get
            {
                return this._helpCount != null;
            }
            set
            {
                if (value == (this._helpCount == null))
                {
                    this._helpCount = (value ? new int?(this.helpCount) : null);
                }
            }
        }
        private bool ShouldSerializehelpCount()
        {
            return this.helpCountSpecified;
        }
        private void ResethelpCount()
        {
            this.helpCountSpecified = false;
        }
        /// <summary>
        /// Same uint range and varint size rules as lastFinishTime. An absent value reads as 0.
        /// </summary>
        private uint? _lastHelpTime;
        [ProtoMember(5, IsRequired=false, Name="lastHelpTime", DataFormat=DataFormat.TwosComplement)]
        public uint lastHelpTime
        {
            get
            {
                uint? lastHelpTime = this._lastHelpTime;
                bool hasValue = lastHelpTime.HasValue;
                if (!hasValue)
                {
                    return 0;
                }
                else
                {
                    return lastHelpTime.GetValueOrDefault();
                }
            }
            set
            {
                this._lastHelpTime = new uint?(value);
            }
        }
        [Browsable(false), XmlIgnore]
        public bool lastHelpTimeSpecified
        {
            get
            {
                return this._lastHelpTime != null;
            }
            set
            {
                if (value == (this._lastHelpTime == null))
                {
                    this._lastHelpTime = (value ? new uint?(this.lastHelpTime) : null);
                }
            }
        }
        private bool ShouldSerializelastHelpTime()
        {
            return this.lastHelpTimeSpecified;
        }
        private void ResetlastHelpTime()
        {
            this.lastHelpTimeSpecified = false;
        }
        /// <summary>
        /// Field 6, with the same never-null, append-in-place rule as blessList. Merging a second
        /// payload into the same instance adds its targets after the existing ones instead of
        /// replacing them.
        /// </summary>
        private readonly List<GuildCaravanTarget> _targets = new List<GuildCaravanTarget>();
        [ProtoMember(6, Name="targets", DataFormat=DataFormat.Default)]
        public List<GuildCaravanTarget> targets
        {
            get
            {
                return this._targets;
            }
        }
        /// <summary>
        /// acceptFlag and lastAcceptTime use numbers 7 and 8 here but 4 and 5 in
        /// CmdGuildCaravanAcceptRes. The two messages cannot be parsed as each other even where
        /// field names match.
        /// </summary>
        private bool? _acceptFlag;
        [ProtoMember(7, IsRequired=false, Name="acceptFlag", DataFormat=DataFormat.Default)]
        public bool acceptFlag
        {
            get
            {
                bool? acceptFlag = this._acceptFlag;
                bool hasValue = acceptFlag.HasValue;
                if (!hasValue)
                {
                    return false;
                }
                else
                {
                    return acceptFlag.GetValueOrDefault();
                }
            }
            set
            {
                this._acceptFlag = new bool?(value);
            }
        }
        [Browsable(false), XmlIgnore]
        public bool acceptFlagSpecified
        {
            get
            {
                return this._acceptFlag != null;
            }
            set
            {
                if (value == (this._acceptFlag == null))
                {
                    this._acceptFlag = (value ? new bool?(this.acceptFlag) : null);
                }
            }
        }
        private bool ShouldSerializeacceptFlag()
        {
            return this.acceptFlagSpecified;
        }
        private void ResetacceptFlag()
        {
            this.acceptFlagSpecified = false;
        }
        /// <summary>
        /// uint field 8. An absent value reads as 0, so a real time of 0 and a missing time look
        /// the same unless lastAcceptTimeSpecified is checked.
        /// </summary>
        private uint? _lastAcceptTime;
        [ProtoMember(8, IsRequired=false, Name="lastAcceptTime", DataFormat=DataFormat.TwosComplement)]
        public uint lastAcceptTime
        {
            get
            {
                uint? lastAcceptTime = this._lastAcceptTime;
                bool hasValue = lastAcceptTime.HasValue;
                if (!hasValue)
                {
                    return 0;
                }
                else
                {
                    return lastAcceptTime.GetValueOrDefault();
                }
            }
            set
            {
                this._lastAcceptTime = new uint?(value);
            }
        }
        [XmlIgnore, Browsable(false)]
        public bool lastAcceptTimeSpecified
        {
            get
            {
                return this._lastAcceptTime != null;
            }
            set
            {
                if (value == (this._lastAcceptTime == null))
                {
                    this._lastAcceptTime = (value ? new uint?(this.lastAcceptTime) : null);
                }
            }
        }
        private bool ShouldSerializelastAcceptTime()
        {
            return this.lastAcceptTimeSpecified;
        }
        private void ResetlastAcceptTime()
        {
            this.lastAcceptTimeSpecified = false;
        }
        private IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Wraps a single GuildCaravanTarget by reference rather than copying its fields.
    /// </summary>
    [Serializable, ProtoContract(Name="CmdGuildCaravanTargetNtf")]
    public class CmdGuildCaravanTargetNtf : IExtensible
    {
        
        public CmdGuildCaravanTargetNtf()
        {
        }
        
        /// <summary>
        /// Null means absent, and nothing is written for field 1. A non-null target is written as
        /// one length-prefixed nested message, even when all of its own fields are unset, in which
        /// case its body is empty.
        /// </summary>
        private GuildCaravanTarget _target;
        /// <summary>
        /// DefaultValue(null) marks null as the default. Unlike the scalar fields, there is no
        /// Specified flag here, because null already marks absence.
        /// </summary>
        [DefaultValue(null)]
        [ProtoMember(1, IsRequired=false, Name="target", DataFormat=DataFormat.Default)]
        public GuildCaravanTarget target
        {
            get
            {
                return this._target;
            }
            set
            {
                // Stores the caller's instance itself, so later changes to that object show up in
                // what this message serializes.
                this._target = value;
            }
        }
        private IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Has no declared fields, so it serializes to zero bytes unless unknown fields were kept in
    /// its extension object.
    /// </summary>
    [Serializable, ProtoContract(Name="CmdGuildCaravanAcceptReq")]
    public class CmdGuildCaravanAcceptReq : IExtensible
    {
        
        public CmdGuildCaravanAcceptReq()
        {
        }
        private IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Repeats several CmdGuildCaravanDataNtf fields under different numbers: finishFlag 1,
    /// seekHelpCount 2, targets 3, acceptFlag 4, lastAcceptTime 5 and helpCount 6. It has no
    /// lastFinishTime or lastHelpTime.
    /// </summary>
    [Serializable, ProtoContract(Name="CmdGuildCaravanAcceptRes")]
    public class CmdGuildCaravanAcceptRes : IExtensible
    {
        
        public CmdGuildCaravanAcceptRes()
        {
        }
        
        private bool? _finishFlag;
        [ProtoMember(1, IsRequired=false, Name="finishFlag", DataFormat=DataFormat.Default)]
        public bool finishFlag
        {
            get
            {
                bool? finishFlag = this._finishFlag;
                bool hasValue = finishFlag.HasValue;
                if (!hasValue)
                {
                    return false;
                }
                else
                {
                    return finishFlag.GetValueOrDefault();
                }
            }
            set
            {
                this._finishFlag = new bool?(value);
            }
        }
        [Browsable(false), XmlIgnore]
        public bool finishFlagSpecified
        {
            get
            {
                return this._finishFlag != null;
            }
            set
            {
                // Changes only on a change of presence. Turning it on for an absent field stores
                // false.
                if (value == (this._finishFlag == null))
                {
                    this._finishFlag = (value ? new bool?(this.finishFlag) : null);
                }
            }
        }
        private bool ShouldSerializefinishFlag()
        {
            return this.finishFlagSpecified;
        }
        private void ResetfinishFlag()
        {
            this.finishFlagSpecified = false;
        }
        private int? _seekHelpCount;
        [ProtoMember(2, IsRequired=false, Name="seekHelpCount", DataFormat=DataFormat.TwosComplement)]
        public int seekHelpCount
        {
            get
            {
                int? seekHelpCount = this._seekHelpCount;
                bool hasValue = seekHelpCount.HasValue;
                if (!hasValue)
                {
                    return 0;
                }
                else
                {
                    return seekHelpCount.GetValueOrDefault();
                }
            }
            set
            {
                this._seekHelpCount = new int?(value);
            }
        }
        [Browsable(false), XmlIgnore]
        public bool seekHelpCountSpecified
        {
            get
            {
                return this._seekHelpCount != null;
            }
            set
            {
                // Same presence toggle: true on an absent field stores 0, and false clears it.
                if (value == (this._seekHelpCount == null))
                {
                    this._seekHelpCount = (value ? new int?(this.seekHelpCount) : null);
                }
            }
        }
        private bool ShouldSerializeseekHelpCount()
        {
            return this.seekHelpCountSpecified;
        }
        private void ResetseekHelpCount()
        {
            this.seekHelpCountSpecified = false;
        }
        /// <summary>
        /// Field 3 here. It uses the same never-null, append-in-place list rule as
        /// CmdGuildCaravanDataNtf.targets.
        /// </summary>
        private readonly List<GuildCaravanTarget> _targets = new List<GuildCaravanTarget>();
        [ProtoMember(3, Name="targets", DataFormat=DataFormat.Default)]
        public List<GuildCaravanTarget> targets
        {
            get
            {
                return this._targets;
            }
        }
        private bool? _acceptFlag;
        [ProtoMember(4, IsRequired=false, Name="acceptFlag", DataFormat=DataFormat.Default)]
        public bool acceptFlag
        {
            get
            {
                bool? acceptFlag = this._acceptFlag;
                bool hasValue = acceptFlag.HasValue;
                if (!hasValue)
                {
                    return false;
                }
                else
                {
                    return acceptFlag.GetValueOrDefault();
                }
            }
            set
            {
                this._acceptFlag = new bool?(value);
            }
        }
        [XmlIgnore, Browsable(false)]
        public bool acceptFlagSpecified
        {
            get
            {
                return this._acceptFlag != null;
            }
            set
            {
                if (value == (this._acceptFlag == null))
                {
                    this._acceptFlag = (value ? new bool?(this.acceptFlag) : null);
                }
            }
        }
        private bool ShouldSerializeacceptFlag()
        {
            return this.acceptFlagSpecified;
        }
        private void ResetacceptFlag()
        {
            this.acceptFlagSpecified = false;
        }
        /// <summary>
        /// uint field 5. An absent value reads as 0, and the largest value takes five varint bytes.
        /// </summary>
        private uint? _lastAcceptTime;
        [ProtoMember(5, IsRequired=false, Name="lastAcceptTime", DataFormat=DataFormat.TwosComplement)]
        public uint lastAcceptTime
        {
            get
            {
                uint? lastAcceptTime = this._lastAcceptTime;
                bool hasValue = lastAcceptTime.HasValue;
                if (!hasValue)
                {
                    return 0;
                }
                else
                {
                    return lastAcceptTime.GetValueOrDefault();
                }
            }
            set
            {
                this._lastAcceptTime = new uint?(value);
            }
        }
        [Browsable(false), XmlIgnore]
        public bool lastAcceptTimeSpecified
        {
            get
            {
                return this._lastAcceptTime != null;
            }
            set
            {
                if (value == (this._lastAcceptTime == null))
                {
                    this._lastAcceptTime = (value ? new uint?(this.lastAcceptTime) : null);
                }
            }
        }
        private bool ShouldSerializelastAcceptTime()
        {
            return this.lastAcceptTimeSpecified;
        }
        private void ResetlastAcceptTime()
        {
            this.lastAcceptTimeSpecified = false;
        }
        /// <summary>
        /// uint here, not int as in CmdGuildCaravanDataNtf. Copying a negative int from there needs
        /// an explicit cast, which in an unchecked context turns -1 into 4294967295.
        /// </summary>
        private uint? _helpCount;
        [ProtoMember(6, IsRequired=false, Name="helpCount", DataFormat=DataFormat.TwosComplement)]
        public uint helpCount
        {
            get
            {
                uint? helpCount = this._helpCount;
                bool hasValue = helpCount.HasValue;
                if (!hasValue)
                {
                    return 0;
                }
                else
                {
                    return helpCount.GetValueOrDefault();
                }
            }
            set
            {
                this._helpCount = new uint?(value);
            }
        }
        [XmlIgnore, Browsable(false)]
        public bool helpCountSpecified
        {
            get
            {
                return this._helpCount != null;
            }
            set
            {
                // Same presence toggle: turning it on for an absent field stores 0u, and turning
                // it off drops the stored count.
                if (value == (this._helpCount == null))
                {
                    this._helpCount = (value ? new uint?(this.helpCount) : null);
                }
            }
        }
        private bool ShouldSerializehelpCount()
        {
            return this.helpCountSpecified;
        }
        private void ResethelpCount()
        {
            this.helpCountSpecified = false;
        }
        private IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Sends one optional tagId under field number 1, the same number and type that
    /// GuildCaravanTarget uses for its tagId.
    /// </summary>
    [Serializable, ProtoContract(Name="CmdGuildCaravanCommitReq")]
    public class CmdGuildCaravanCommitReq : IExtensible
    {
        
        public CmdGuildCaravanCommitReq()
        {
        }
        
        /// <summary>
        /// Null until assigned. A request built without setting tagId carries no field at all.
        /// </summary>
        private int? _tagId;
        [ProtoMember(1, IsRequired=false, Name="tagId", DataFormat=DataFormat.TwosComplement)]
        public int tagId
        {
            get
            {
                int? tagId = this._tagId;
                bool hasValue = tagId.HasValue;
                if (!hasValue)
                {
                    return 0;
                }
                else
                {
                    return tagId.GetValueOrDefault();
                }
            }
            set
            {
                this._tagId = new int?(value);
            }
        }
        [XmlIgnore, Browsable(false)]
        public bool tagIdSpecified
        {
            get
            {
                return this._tagId != null;
            }
            set
            {
                if (value == (this._tagId == null))
                {
                    this._tagId = (value ? new int?(this.tagId) : null);
                }
            }
        }
        /// <summary>
        /// Returning false leaves the request with an empty body, and a reader of that body then
        /// sees tagId as 0.
        /// </summary>
        private bool ShouldSerializetagId()
        {
            return this.tagIdSpecified;
        }
        private void ResettagId()
        {
            this.tagIdSpecified = false;
        }
        private IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
