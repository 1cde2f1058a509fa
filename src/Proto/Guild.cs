/*
 * Defines protobuf-net message contracts for guild task notifications and guild welfare requests
 * and responses. Each class only holds data, and the ProtoContract and ProtoMember attributes tell
 * the serializer how to map it to wire tags. Request classes carry no fields. Optional scalar
 * fields are kept in nullable backing fields, so "not set" stays distinct from zero. Each of those
 * fields is paired with a Specified property and ShouldSerialize/Reset methods that report or
 * clear that state. Every class implements IExtensible, so fields with tags it does not declare
 * are kept and written back out.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
namespace Proto
{
    /// <summary>
    /// Notification holding one optional nested GuildBuildTask under tag 1. A null value means the
    /// field is absent and is not written. Default format encodes the nested object as a
    /// length-prefixed sub-message.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdGuildTaskDataNtf")]
    public class CmdGuildTaskDataNtf : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The serializer builds instances through this parameterless constructor when reading, so
        /// it must stay available.
        /// </summary>
        public CmdGuildTaskDataNtf() {}
        
        private GuildBuildTask _buildTask = null;
        /// <summary>
        /// Tag 1 is what appears on the wire. Renumbering it breaks compatibility with any peer
        /// using the current numbering, while renaming the C# property does not.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"buildTask", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public GuildBuildTask buildTask
        {
            get { return _buildTask; }
            set { _buildTask = value; }
        }
        /// <summary>
        /// Store for fields with unknown tags found while reading. It stays null until the
        /// serializer asks for it with createIfMissing set.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Hands the lazily created store to protobuf-net's helper, which allocates it into the
        /// field by reference. With createIfMissing false, it can return null when nothing unknown
        /// was read.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Same shape and tag layout as CmdGuildTaskDataNtf, but registered under its own contract
    /// name. The Attribute-suffixed forms used here mean the same as the short forms above.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CmdGuildTaskBuildTaskNtf")]
    public class CmdGuildTaskBuildTaskNtf : global::ProtoBuf.IExtensible
    {
        public CmdGuildTaskBuildTaskNtf() {}
        
        private GuildBuildTask _buildTask = null;
        [global::System.ComponentModel.DefaultValueAttribute(null), global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"buildTask", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public GuildBuildTask buildTask
        {
            get { return _buildTask; }
            set { _buildTask = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// 获取工会福利数据
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CmdGuildWelfareDataReq")]
    public class CmdGuildWelfareDataReq : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Has no fields, so with no extension data it serializes to an empty payload.
        /// </summary>
        public CmdGuildWelfareDataReq() {}
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Response with eight optional numeric fields on tags 1 to 8. Each field follows the same
    /// nullable-plus-Specified pattern, so a receiver can tell which values the sender actually
    /// included.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CmdGuildWelfareDataRes")]
    public class CmdGuildWelfareDataRes : global::ProtoBuf.IExtensible
    {
        public CmdGuildWelfareDataRes() {}
        
        /// <summary>
        /// Null means the value was never set or was not present in the received message.
        /// </summary>
        private int? _myBonus;
        /// <summary>
        /// TwosComplement writes a plain varint, so a negative int costs ten bytes on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"myBonus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int myBonus
        {
            // Returns 0 when unset, so a caller that must tell "missing" from a real zero has to
            // check myBonusSpecified.
            get { return _myBonus ?? default(int); }
            set { _myBonus = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool myBonusSpecified
        {
            get { return _myBonus != null; }
            // Acts only when the requested state differs from the current one. If _myBonus is
            // null, setting true stores the getter's fallback 0. If it holds 5, setting true
            // changes nothing and setting false clears it to null.
            set { if (value == (_myBonus == null)) _myBonus = value ? this.myBonus : (int?)null; }
        }
        /// <summary>
        /// protobuf-net calls this to decide whether to write the field. An unset value is skipped,
        /// but an explicit 0 is still written because it is non-null.
        /// </summary>
        private bool ShouldSerializemyBonus() { return myBonusSpecified; }
        /// <summary>
        /// Lets the serializer return the member to its unset state, as clearing the Specified flag
        /// does.
        /// </summary>
        private void ResetmyBonus() { myBonusSpecified = false; }
        
        private int? _remainBonus;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"remainBonus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int remainBonus
        {
            get { return _remainBonus ?? default(int); }
            set { _remainBonus = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool remainBonusSpecified
        {
            get { return _remainBonus != null; }
            // Same transition rule as myBonusSpecified. Turning it on from null stores 0, and
            // turning it off discards any held value.
            set { if (value == (_remainBonus == null)) _remainBonus = value ? this.remainBonus : (int?)null; }
        }
        private bool ShouldSerializeremainBonus() { return remainBonusSpecified; }
        private void ResetremainBonus() { remainBonusSpecified = false; }
        
        /// <summary>
        /// An unsigned value encoded as a varint. Values above int.MaxValue still encode correctly
        /// in at most five bytes.
        /// </summary>
        private uint? _nextBonusTime;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nextBonusTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint nextBonusTime
        {
            // Yields 0 when absent, which matches a value the sender set to 0 explicitly; only the
            // Specified flag separates the two cases.
            get { return _nextBonusTime ?? default(uint); }
            set { _nextBonusTime = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool nextBonusTimeSpecified
        {
            get { return _nextBonusTime != null; }
            set { if (value == (_nextBonusTime == null)) _nextBonusTime = value ? this.nextBonusTime : (uint?)null; }
        }
        private bool ShouldSerializenextBonusTime() { return nextBonusTimeSpecified; }
        private void ResetnextBonusTime() { nextBonusTimeSpecified = false; }
        
        private int? _myGiftCount;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"myGiftCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int myGiftCount
        {
            get { return _myGiftCount ?? default(int); }
            set { _myGiftCount = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool myGiftCountSpecified
        {
            get { return _myGiftCount != null; }
            // Assigning true after the count was already set keeps the existing number rather than
            // resetting it to 0.
            set { if (value == (_myGiftCount == null)) _myGiftCount = value ? this.myGiftCount : (int?)null; }
        }
        private bool ShouldSerializemyGiftCount() { return myGiftCountSpecified; }
        private void ResetmyGiftCount() { myGiftCountSpecified = false; }
        
        private uint? _nextGetGiftTime;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"nextGetGiftTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint nextGetGiftTime
        {
            get { return _nextGetGiftTime ?? default(uint); }
            set { _nextGetGiftTime = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool nextGetGiftTimeSpecified
        {
            get { return _nextGetGiftTime != null; }
            set { if (value == (_nextGetGiftTime == null)) _nextGetGiftTime = value ? this.nextGetGiftTime : (uint?)null; }
        }
        private bool ShouldSerializenextGetGiftTime() { return nextGetGiftTimeSpecified; }
        private void ResetnextGetGiftTime() { nextGetGiftTimeSpecified = false; }
        
        private uint? _nextGiftRefreshTime;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"nextGiftRefreshTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint nextGiftRefreshTime
        {
            // Setting the property always marks it present, even when the assigned value is 0.
            get { return _nextGiftRefreshTime ?? default(uint); }
            set { _nextGiftRefreshTime = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool nextGiftRefreshTimeSpecified
        {
            get { return _nextGiftRefreshTime != null; }
            set { if (value == (_nextGiftRefreshTime == null)) _nextGiftRefreshTime = value ? this.nextGiftRefreshTime : (uint?)null; }
        }
        private bool ShouldSerializenextGiftRefreshTime() { return nextGiftRefreshTimeSpecified; }
        private void ResetnextGiftRefreshTime() { nextGiftRefreshTimeSpecified = false; }
        
        private uint? _offExpGainCount;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"offExpGainCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint offExpGainCount
        {
            // Like the other getters, this never returns null; absence shows only through
            // offExpGainCountSpecified.
            get { return _offExpGainCount ?? default(uint); }
            set { _offExpGainCount = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool offExpGainCountSpecified
        {
            get { return _offExpGainCount != null; }
            set { if (value == (_offExpGainCount == null)) _offExpGainCount = value ? this.offExpGainCount : (uint?)null; }
        }
        private bool ShouldSerializeoffExpGainCount() { return offExpGainCountSpecified; }
        private void ResetoffExpGainCount() { offExpGainCountSpecified = false; }
        
        private uint? _lastOffExpTimeGainTime;
        /// <summary>
        /// Tag 8 is the highest one this response uses. Any higher tag a peer sends lands in
        /// extensionObject instead of a property.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"lastOffExpTimeGainTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint lastOffExpTimeGainTime
        {
            get { return _lastOffExpTimeGainTime ?? default(uint); }
            set { _lastOffExpTimeGainTime = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool lastOffExpTimeGainTimeSpecified
        {
            get { return _lastOffExpTimeGainTime != null; }
            set { if (value == (_lastOffExpTimeGainTime == null)) _lastOffExpTimeGainTime = value ? this.lastOffExpTimeGainTime : (uint?)null; }
        }
        private bool ShouldSerializelastOffExpTimeGainTime() { return lastOffExpTimeGainTimeSpecified; }
        private void ResetlastOffExpTimeGainTime() { lastOffExpTimeGainTimeSpecified = false; }
        /// <summary>
        /// Holds unknown-tag data for this response, so a relay that reads and re-sends the message
        /// does not drop those fields.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Empty request message; all of its meaning comes from its contract name.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CmdGuildWelfareGetBonusReq")]
    public class CmdGuildWelfareGetBonusReq : global::ProtoBuf.IExtensible
    {
        public CmdGuildWelfareGetBonusReq() {}
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Response carrying one optional bonus amount on tag 1, using the same nullable convention as
    /// CmdGuildWelfareDataRes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CmdGuildWelfareGetBonusRes")]
    public class CmdGuildWelfareGetBonusRes : global::ProtoBuf.IExtensible
    {
        public CmdGuildWelfareGetBonusRes() {}
        
        private int? _bonus;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bonus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int bonus
        {
            get { return _bonus ?? default(int); }
            // Any assignment, including 0, makes the field present and so written.
            set { _bonus = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool bonusSpecified
        {
            get { return _bonus != null; }
            // Clearing with false sets _bonus to null, after which the getter reports 0 and the
            // field is left out of output.
            set { if (value == (_bonus == null)) _bonus = value ? this.bonus : (int?)null; }
        }
        private bool ShouldSerializebonus() { return bonusSpecified; }
        private void Resetbonus() { bonusSpecified = false; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Empty request identified only by its contract name. It serializes to nothing unless
    /// extension data is attached.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CmdGuildWelfareGetGiftReq")]
    public class CmdGuildWelfareGetGiftReq : global::ProtoBuf.IExtensible
    {
        public CmdGuildWelfareGetGiftReq() {}
        /// <summary>
        /// Kept so unknown fields on this request survive being read and written again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
