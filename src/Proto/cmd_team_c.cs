/*
 * Defines four protobuf-net message contracts built from optional scalar fields, plus one nested
 * message and three repeated lists spread over the second to fourth classes. Each scalar lives in
 * a nullable backing field, so an absent field is told apart from one holding zero or false. The
 * public getter hides that difference by returning the type default, while the matching Specified
 * property, ShouldSerialize method and Reset method read and clear presence. protobuf-net reads
 * and writes each property under its ProtoMember number, asks ShouldSerialize before writing an
 * optional scalar, and parks unrecognised field numbers in the per-instance extension object so
 * they survive a read-then-write round trip. Instances share no state and need no call order.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace Proto {
    /// <summary>
    /// Contract with four optional fields numbered 1 to 4; the Name given here is the message name
    /// protobuf-net uses for schema output, while the wire format only carries the field numbers.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmdTeamInstanceInviteTeamMemberConfirmRes")]
    public class CmdTeamInstanceInviteTeamMemberConfirmRes : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Parameterless constructor for the serializer to create an empty instance with every
        /// field absent.
        /// </summary>
        public CmdTeamInstanceInviteTeamMemberConfirmRes() { }
        
        /// <summary>
        /// Null means the field was neither set locally nor present on the wire; any assignment
        /// through the property, even of 0, makes it present.
        /// </summary>
        private int? _infoId;
        /// <summary>
        /// Field number 1 is the wire identity, so renaming the property is harmless but
        /// renumbering breaks compatibility with the other side. TwosComplement writes a plain
        /// varint, so a negative value costs ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int infoId {
            // Returns 0 when absent, so a received 0 and a missing field look the same here; check
            // infoIdSpecified to tell them apart.
            get { return _infoId ?? default(int); }
            set { _infoId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool infoIdSpecified {
            get { return _infoId != null; }
            // The body acts only when the requested state differs from the current one. Setting
            // true while null stores this.infoId, which is 0, so the field becomes present with
            // value 0. Setting false while present nulls it. Setting true while already present
            // changes nothing, so a stored 7 stays 7.
            set { if (value == (_infoId == null)) _infoId = value ? this.infoId : (int?)null; }
        }
        /// <summary>
        /// Private, but found by its ShouldSerialize-plus-property-name pattern; returning false
        /// makes the serializer skip field 1 entirely.
        /// </summary>
        private bool ShouldSerializeinfoId() { return infoIdSpecified; }
        /// <summary>
        /// Clears presence through the Specified setter, so a later getter call returns 0 and the
        /// field is not written.
        /// </summary>
        private void ResetinfoId() { infoIdSpecified = false; }
        
        /// <summary>
        /// Unsigned 64-bit id written as a varint, so values at or above 2^63 take the full ten
        /// bytes.
        /// </summary>
        private ulong? _roleId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong roleId {
            get { return _roleId ?? default(ulong); }
            set { _roleId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool roleIdSpecified {
            get { return _roleId != null; }
            set { if (value == (_roleId == null)) _roleId = value ? this.roleId : (ulong?)null; }
        }
        private bool ShouldSerializeroleId() { return roleIdSpecified; }
        private void ResetroleId() { roleIdSpecified = false; }
        
        /// <summary>
        /// Raw bytes with no text encoding applied here; turning them into a string is left to the
        /// caller.
        /// </summary>
        private byte[] _roleName;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"roleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] roleName {
            // The ?? null adds nothing, so this returns the stored array reference as is, and
            // callers that change its elements change the message.
            get { return _roleName ?? null; }
            set { _roleName = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool roleNameSpecified {
            get { return _roleName != null; }
            // Unlike the value-type fields, setting true while the array is null stores
            // this.roleName, which is still null, so nothing changes. Presence comes only from
            // assigning an array, and setting false drops the reference.
            set { if (value == (_roleName == null)) _roleName = value ? this.roleName : (byte[])null; }
        }
        private bool ShouldSerializeroleName() { return roleNameSpecified; }
        private void ResetroleName() { roleNameSpecified = false; }
        
        /// <summary>
        /// A bool goes on the wire as a one-byte varint 0 or 1; an absent flag reads back as false.
        /// </summary>
        private bool? _agree;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = @"agree", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool agree {
            get { return _agree ?? default(bool); }
            set { _agree = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool agreeSpecified {
            get { return _agree != null; }
            set { if (value == (_agree == null)) _agree = value ? this.agree : (bool?)null; }
        }
        private bool ShouldSerializeagree() { return agreeSpecified; }
        private void Resetagree() { agreeSpecified = false; }
        
        /// <summary>
        /// Created lazily and null until the serializer meets a field number this class does not
        /// declare.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit interface implementation, so it is reached only through IExtensible. With
        /// createIfMissing false it returns the current object, possibly null; with true it creates
        /// and stores one first.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Message with six optional scalars and one nested message, numbered 1 to 7.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdTeamInstanceEnterNtf")]
    public class CmdTeamInstanceEnterNtf : global::ProtoBuf.IExtensible {
        public CmdTeamInstanceEnterNtf() { }
        
        private int? _insInfoId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"insInfoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int insInfoId {
            get { return _insInfoId ?? default(int); }
            set { _insInfoId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool insInfoIdSpecified {
            get { return _insInfoId != null; }
            set { if (value == (_insInfoId == null)) _insInfoId = value ? this.insInfoId : (int?)null; }
        }
        private bool ShouldSerializeinsInfoId() { return insInfoIdSpecified; }
        private void ResetinsInfoId() { insInfoIdSpecified = false; }
        
        /// <summary>
        /// uint with TwosComplement is a plain unsigned varint; absent reads as 0.
        /// </summary>
        private uint? _createTime;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"createTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint createTime {
            get { return _createTime ?? default(uint); }
            set { _createTime = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool createTimeSpecified {
            get { return _createTime != null; }
            set { if (value == (_createTime == null)) _createTime = value ? this.createTime : (uint?)null; }
        }
        private bool ShouldSerializecreateTime() { return createTimeSpecified; }
        private void ResetcreateTime() { createTimeSpecified = false; }
        
        /// <summary>
        /// Nested message field with no nullable wrapper or Specified pair: a null reference itself
        /// means absent.
        /// </summary>
        private TeamInstanceDayTime _dayTimes;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dayTimes", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public TeamInstanceDayTime dayTimes {
            // Returns the reference with no substitution, unlike the scalar getters, so callers
            // must null-check before reading its members.
            get { return _dayTimes; }
            set { _dayTimes = value; }
        }

        private uint? _startTime;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint startTime {
            get { return _startTime ?? default(uint); }
            set { _startTime = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool startTimeSpecified {
            get { return _startTime != null; }
            set { if (value == (_startTime == null)) _startTime = value ? this.startTime : (uint?)null; }
        }
        private bool ShouldSerializestartTime() { return startTimeSpecified; }
        private void ResetstartTime() { startTimeSpecified = false; }
        
        /// <summary>
        /// Same presence pattern as the fields above; 0 is returned both for a sent 0 and for an
        /// absent field.
        /// </summary>
        private uint? _initJoinMemCount;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"initJoinMemCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint initJoinMemCount {
            get { return _initJoinMemCount ?? default(uint); }
            set { _initJoinMemCount = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool initJoinMemCountSpecified {
            get { return _initJoinMemCount != null; }
            set { if (value == (_initJoinMemCount == null)) _initJoinMemCount = value ? this.initJoinMemCount : (uint?)null; }
        }
        private bool ShouldSerializeinitJoinMemCount() { return initJoinMemCountSpecified; }
        private void ResetinitJoinMemCount() { initJoinMemCountSpecified = false; }
        
        /// <summary>
        /// 64-bit here, while the field of the same name in CmdTeamInstanceEndNtf is a 32-bit uint
        /// under number 10, so values do not move between the two classes without a narrowing cast.
        /// </summary>
        private ulong? _gainExp;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"gainExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong gainExp {
            get { return _gainExp ?? default(ulong); }
            set { _gainExp = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool gainExpSpecified {
            get { return _gainExp != null; }
            set { if (value == (_gainExp == null)) _gainExp = value ? this.gainExp : (ulong?)null; }
        }
        private bool ShouldSerializegainExp() { return gainExpSpecified; }
        private void ResetgainExp() { gainExpSpecified = false; }
        
        /// <summary>
        /// Absent and false both read as false; use bExtraEnterSpecified when the difference
        /// matters.
        /// </summary>
        private bool? _bExtraEnter;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"bExtraEnter", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool bExtraEnter {
            get { return _bExtraEnter ?? default(bool); }
            set { _bExtraEnter = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool bExtraEnterSpecified {
            get { return _bExtraEnter != null; }
            set { if (value == (_bExtraEnter == null)) _bExtraEnter = value ? this.bExtraEnter : (bool?)null; }
        }
        private bool ShouldSerializebExtraEnter() { return bExtraEnterSpecified; }
        private void ResetbExtraEnter() { bExtraEnterSpecified = false; }
        
        /// <summary>
        /// Holds unknown fields for this instance only; each message keeps its own.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Message with eight optional scalars and two repeated lists, numbered 1 to 10.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdTeamInstanceEndNtf")]
    public class CmdTeamInstanceEndNtf : global::ProtoBuf.IExtensible
    {
        public CmdTeamInstanceEndNtf() {}
        
        private int? _insInfoId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"insInfoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int insInfoId
        {
            get { return _insInfoId ?? default(int); }
            set { _insInfoId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool insInfoIdSpecified
        {
            get { return _insInfoId != null; }
            set { if (value == (_insInfoId == null)) _insInfoId = value ? this.insInfoId : (int?)null; }
        }
        private bool ShouldSerializeinsInfoId() { return insInfoIdSpecified; }
        private void ResetinsInfoId() { insInfoIdSpecified = false; }
        
        /// <summary>
        /// Signed, so negative codes are possible, each costing ten bytes on the wire under
        /// TwosComplement.
        /// </summary>
        private int? _passResult;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"passResult", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int passResult
        {
            get { return _passResult ?? default(int); }
            set { _passResult = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool passResultSpecified
        {
            get { return _passResult != null; }
            set { if (value == (_passResult == null)) _passResult = value ? this.passResult : (int?)null; }
        }
        private bool ShouldSerializepassResult() { return passResultSpecified; }
        private void ResetpassResult() { passResultSpecified = false; }
        
        /// <summary>
        /// Separate from the coin field in CmdTeamInstanceStepEndNtf; the two classes share names
        /// but not instances.
        /// </summary>
        private uint? _coin;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"coin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint coin
        {
            get { return _coin ?? default(uint); }
            set { _coin = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool coinSpecified
        {
            get { return _coin != null; }
            set { if (value == (_coin == null)) _coin = value ? this.coin : (uint?)null; }
        }
        private bool ShouldSerializecoin() { return coinSpecified; }
        private void Resetcoin() { coinSpecified = false; }
        
        private uint? _exp;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint exp
        {
            get { return _exp ?? default(uint); }
            set { _exp = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool expSpecified
        {
            get { return _exp != null; }
            set { if (value == (_exp == null)) _exp = value ? this.exp : (uint?)null; }
        }
        private bool ShouldSerializeexp() { return expSpecified; }
        private void Resetexp() { expSpecified = false; }
        
        /// <summary>
        /// Readonly and created up front, so the list is never null and always the same object.
        /// When data is read into an existing instance, new elements are appended to what is
        /// already there, so clear it before reusing the message.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _itemInfoId = new global::System.Collections.Generic.List<int>();
        /// <summary>
        /// No IsRequired because a repeated field has no presence flag: an empty list writes
        /// nothing and reads back empty. Without IsPacked, each element goes out under its own tag
        /// 5.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name=@"itemInfoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> itemInfoId
        {
            // Getter only, so callers fill or clear the contents but cannot replace or null the
            // list.
            get { return _itemInfoId; }
        }

        /// <summary>
        /// Repeated nested messages, each element encoded as its own length-delimited entry under
        /// tag 6; same append-on-read rule as itemInfoId.
        /// </summary>
        private readonly global::System.Collections.Generic.List<TeamInstanceItem> _fixedItem = new global::System.Collections.Generic.List<TeamInstanceItem>();
        [global::ProtoBuf.ProtoMember(6, Name=@"fixedItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<TeamInstanceItem> fixedItem
        {
            get { return _fixedItem; }
        }
  
        /// <summary>
        /// Unsigned 32-bit value; absent reads as 0.
        /// </summary>
        private uint? _passTime;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"passTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint passTime
        {
            get { return _passTime ?? default(uint); }
            set { _passTime = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool passTimeSpecified
        {
            get { return _passTime != null; }
            set { if (value == (_passTime == null)) _passTime = value ? this.passTime : (uint?)null; }
        }
        private bool ShouldSerializepassTime() { return passTimeSpecified; }
        private void ResetpassTime() { passTimeSpecified = false; }
        
        /// <summary>
        /// Signed, so it can carry negative values; absent reads as 0.
        /// </summary>
        private int? _damagePer;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"damagePer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int damagePer
        {
            get { return _damagePer ?? default(int); }
            set { _damagePer = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool damagePerSpecified
        {
            get { return _damagePer != null; }
            set { if (value == (_damagePer == null)) _damagePer = value ? this.damagePer : (int?)null; }
        }
        private bool ShouldSerializedamagePer() { return damagePerSpecified; }
        private void ResetdamagePer() { damagePerSpecified = false; }
        
        /// <summary>
        /// Independent of passResult: either, both or neither may be present, and nothing here
        /// keeps them consistent.
        /// </summary>
        private bool? _pass;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"pass", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool pass
        {
            get { return _pass ?? default(bool); }
            set { _pass = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool passSpecified
        {
            get { return _pass != null; }
            set { if (value == (_pass == null)) _pass = value ? this.pass : (bool?)null; }
        }
        private bool ShouldSerializepass() { return passSpecified; }
        private void Resetpass() { passSpecified = false; }
        
        /// <summary>
        /// Coexists with exp under field 4; the two are separate wire fields and neither is derived
        /// from the other.
        /// </summary>
        private uint? _gainExp;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"gainExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint gainExp
        {
            get { return _gainExp ?? default(uint); }
            set { _gainExp = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool gainExpSpecified
        {
            get { return _gainExp != null; }
            set { if (value == (_gainExp == null)) _gainExp = value ? this.gainExp : (uint?)null; }
        }
        private bool ShouldSerializegainExp() { return gainExpSpecified; }
        private void ResetgainExp() { gainExpSpecified = false; }
        
        /// <summary>
        /// Per-instance store for unrecognised fields, created only on demand.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Message with five optional scalars and one repeated list, numbered 1 to 6.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmdTeamInstanceStepEndNtf")]
    public class CmdTeamInstanceStepEndNtf : global::ProtoBuf.IExtensible
    {
        public CmdTeamInstanceStepEndNtf() {}
        
        private int? _insInfoId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"insInfoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int insInfoId
        {
            get { return _insInfoId ?? default(int); }
            set { _insInfoId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool insInfoIdSpecified
        {
            get { return _insInfoId != null; }
            set { if (value == (_insInfoId == null)) _insInfoId = value ? this.insInfoId : (int?)null; }
        }
        private bool ShouldSerializeinsInfoId() { return insInfoIdSpecified; }
        private void ResetinsInfoId() { insInfoIdSpecified = false; }
        
        /// <summary>
        /// Absent reads as false, the same as an explicit false; resultSpecified tells them apart.
        /// </summary>
        private bool? _result;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool result
        {
            get { return _result ?? default(bool); }
            set { _result = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool resultSpecified
        {
            get { return _result != null; }
            set { if (value == (_result == null)) _result = value ? this.result : (bool?)null; }
        }
        private bool ShouldSerializeresult() { return resultSpecified; }
        private void Resetresult() { resultSpecified = false; }
        
        /// <summary>
        /// Same presence rule: a missing hasNext reads as false.
        /// </summary>
        private bool? _hasNext;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"hasNext", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool hasNext
        {
            get { return _hasNext ?? default(bool); }
            set { _hasNext = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool hasNextSpecified
        {
            get { return _hasNext != null; }
            set { if (value == (_hasNext == null)) _hasNext = value ? this.hasNext : (bool?)null; }
        }
        private bool ShouldSerializehasNext() { return hasNextSpecified; }
        private void ResethasNext() { hasNextSpecified = false; }
        
        /// <summary>
        /// Unsigned, so zero is the floor; absent also reads as 0.
        /// </summary>
        private uint? _coin;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"coin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint coin
        {
            get { return _coin ?? default(uint); }
            set { _coin = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool coinSpecified
        {
            get { return _coin != null; }
            set { if (value == (_coin == null)) _coin = value ? this.coin : (uint?)null; }
        }
        private bool ShouldSerializecoin() { return coinSpecified; }
        private void Resetcoin() { coinSpecified = false; }
        
        private uint? _exp;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint exp
        {
            get { return _exp ?? default(uint); }
            set { _exp = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool expSpecified
        {
            get { return _exp != null; }
            set { if (value == (_exp == null)) _exp = value ? this.exp : (uint?)null; }
        }
        private bool ShouldSerializeexp() { return expSpecified; }
        private void Resetexp() { expSpecified = false; }
        
        /// <summary>
        /// Readonly list that is never null; reading into a reused instance appends, so clear it
        /// first when reusing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<TeamInstanceItem> _items = new global::System.Collections.Generic.List<TeamInstanceItem>();
        /// <summary>
        /// Repeated field with no presence flag; an empty list writes nothing under tag 6.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<TeamInstanceItem> items
        {
            get { return _items; }
        }
  
        /// <summary>
        /// Keeps unknown fields from the wire so writing this instance back out re-emits them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
