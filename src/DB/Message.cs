/*
 * Declares protobuf-net message contracts whose optional scalar fields live in nullable backing
 * fields, so each field can tell "never set" apart from "set to the default". Every such field has
 * the same parts: a value property, a Specified flag, and a ShouldSerialize/Reset pair that
 * protobuf-net finds by name and uses to decide whether to write or clear the field. Repeated
 * fields are get-only lists that exist from construction, and deserialization fills them in place.
 * RoleTeamInstance nests lists of TeamInstance and TeamInstanceDayTimes records, TeamInstance
 * nests a list of ItemBase, and the arena classes stand alone. Each class also keeps an extension
 * object for wire fields it does not map.
 */
#pragma warning disable CS1591, CS0612
#region Designer generated code

using ProtoBuf;
using System;
using System.Collections.Generic;

namespace DB
{

    /// <summary>
    /// Message with three optional fields at tags 1 to 3. Each tag number, not the property name or
    /// its order in the class, identifies the field on the wire, so a tag must not be renumbered or
    /// reused.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ItemBase")]
    public class ItemBase : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Null means the field is unset and will not be serialized. Any non-null value, including
        /// 0, counts as set.
        /// </summary>
        private int? _itemId;

        /// <summary>
        /// TwosComplement writes the int as a plain varint. A negative value therefore takes ten
        /// bytes on the wire, while small non-negative values take one or two.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int itemId
        {
            // An unset field reads as 0, the same as an explicit 0. Callers that must tell these
            // apart should check itemIdSpecified instead.
            get { return _itemId ?? ((int)0); }
            // Assigning any value, even 0, marks the field as present, so it will be written on
            // the next serialization.
            set { _itemId = value; }
        }
        /// <summary>
        /// XmlIgnore and Browsable(false) keep this flag out of XML serialization and property
        /// grids, so it stays a protobuf-only presence switch.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool itemIdSpecified
        {
            get { return _itemId != null; }
            // The assignment runs only when the requested state differs from the current one. If
            // _itemId is 7, setting false clears it to null. If it is null, setting true stores
            // the getter's value, which is 0. Setting true on an already set field does nothing,
            // so the stored 7 is kept.
            set { if (value == (_itemId == null)) _itemId = value ? this.itemId : (int?)null; }
        }
        /// <summary>
        /// protobuf-net calls ShouldSerializeitemId before writing tag 1 and skips the field when
        /// it returns false. ResetitemId clears the field back to unset.
        /// </summary>
        private bool ShouldSerializeitemId() => itemIdSpecified;
        private void ResetitemId() => itemIdSpecified = false;

        /// <summary>
        /// Unsigned field at tag 2, encoded as a varint. It has the same nullable presence rules as
        /// itemId and reads as 0 when unset.
        /// </summary>
        private uint? _num;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint num
        {
            get { return _num ?? ((uint)0); }
            set { _num = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool numSpecified
        {
            get { return _num != null; }
            // Same toggle rule as itemIdSpecified: setting true on an unset field stores 0, and
            // setting false discards the current value.
            set { if (value == (_num == null)) _num = value ? this.num : (uint?)null; }
        }
        private bool ShouldSerializenum() => numSpecified;
        private void Resetnum() => numSpecified = false;

        /// <summary>
        /// Optional bool at tag 3. An unset value reads as false, so only bindSpecified shows
        /// whether false was sent explicitly.
        /// </summary>
        private bool? _bind;

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"bind", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool bind
        {
            get { return _bind ?? false; }
            set { _bind = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool bindSpecified
        {
            get { return _bind != null; }
            set { if (value == (_bind == null)) _bind = value ? this.bind : (bool?)null; }
        }
        private bool ShouldSerializebind() => bindSpecified;
        private void Resetbind() => bindSpecified = false;

        /// <summary>
        /// Holds wire fields whose tags this class does not map, so they survive a read and write
        /// round trip. The storage is created lazily, and only when protobuf-net passes
        /// createIfMissing as true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Message with five optional scalars at tags 1 to 5 and a repeated ItemBase list at tag 6. The
    /// list is declared first in the class, but the wire uses the tag numbers, not the declaration
    /// order.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TeamInstance")]
    public class TeamInstance : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The list is readonly and has no setter, so it is never null. Deserialization adds
        /// decoded items to this same instance, and reading into an existing object adds to
        /// whatever the list already holds.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ItemBase> _item = new global::System.Collections.Generic.List<ItemBase>();
        [global::ProtoBuf.ProtoMember(6, Name = @"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ItemBase> item
        {
            get { return _item; }
        }

        /// <summary>
        /// Optional int at tag 1 with the same presence rules as ItemBase.itemId. It reads as 0
        /// when unset.
        /// </summary>
        private int? _infoId;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int infoId
        {
            get { return _infoId ?? ((int)0); }
            set { _infoId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool infoIdSpecified
        {
            get { return _infoId != null; }
            set { if (value == (_infoId == null)) _infoId = value ? this.infoId : (int?)null; }
        }
        private bool ShouldSerializeinfoId() => infoIdSpecified;
        private void ResetinfoId() => infoIdSpecified = false;

        /// <summary>
        /// Signed and encoded with TwosComplement, so a negative lastResult costs ten bytes on the
        /// wire. Check lastResultSpecified to tell an unset field from an explicit 0.
        /// </summary>
        private int? _lastResult;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"lastResult", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int lastResult
        {
            get { return _lastResult ?? ((int)0); }
            set { _lastResult = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool lastResultSpecified
        {
            get { return _lastResult != null; }
            // Setting true on an unset field stores 0. Setting false discards any stored result.
            set { if (value == (_lastResult == null)) _lastResult = value ? this.lastResult : (int?)null; }
        }
        private bool ShouldSerializelastResult() => lastResultSpecified;
        private void ResetlastResult() => lastResultSpecified = false;

        /// <summary>
        /// Optional bool at tag 3 that reads false when unset. rewardSpecified is the only way to
        /// tell an explicit false from an absent one.
        /// </summary>
        private bool? _reward;

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool reward
        {
            get { return _reward ?? false; }
            set { _reward = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool rewardSpecified
        {
            get { return _reward != null; }
            set { if (value == (_reward == null)) _reward = value ? this.reward : (bool?)null; }
        }
        private bool ShouldSerializereward() => rewardSpecified;
        private void Resetreward() => rewardSpecified = false;

        /// <summary>
        /// Unsigned optional field at tag 4. Values up to 127 encode in one byte, and the largest
        /// uint takes five bytes.
        /// </summary>
        private uint? _exp;

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint exp
        {
            get { return _exp ?? ((uint)0); }
            set { _exp = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool expSpecified
        {
            get { return _exp != null; }
            set { if (value == (_exp == null)) _exp = value ? this.exp : (uint?)null; }
        }
        private bool ShouldSerializeexp() => expSpecified;
        private void Resetexp() => expSpecified = false;

        /// <summary>
        /// Unsigned optional field at tag 5 with the same rules as exp. It has its own presence
        /// flag, so one of the two can be set without the other.
        /// </summary>
        private uint? _money;

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint money
        {
            get { return _money ?? ((uint)0); }
            set { _money = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool moneySpecified
        {
            get { return _money != null; }
            set { if (value == (_money == null)) _money = value ? this.money : (uint?)null; }
        }
        private bool ShouldSerializemoney() => moneySpecified;
        private void Resetmoney() => moneySpecified = false;

        /// <summary>
        /// Holds wire fields this class does not map, so they are kept when the message is written
        /// back out. The storage is created lazily on request.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Container message with only repeated fields, so it has no Specified flags. An empty list
    /// simply writes nothing for its tag.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RoleTeamInstance")]
    public class RoleTeamInstance : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Created together with the object and never replaced. Deserialization appends each
        /// decoded tag-1 record to this list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<TeamInstance> _instance = new global::System.Collections.Generic.List<TeamInstance>();
        [global::ProtoBuf.ProtoMember(1, Name = @"instance", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<TeamInstance> instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Repeated field at tag 2 holding TeamInstanceDayTimes records. Like the instance list it
        /// is readonly, never null, and filled in place.
        /// </summary>
        private readonly global::System.Collections.Generic.List<TeamInstanceDayTimes> _dayTimes = new global::System.Collections.Generic.List<TeamInstanceDayTimes>();
        [global::ProtoBuf.ProtoMember(2, Name = @"dayTimes", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<TeamInstanceDayTimes> dayTimes
        {
            get { return _dayTimes; }
        }

        /// <summary>
        /// Holds unmapped wire fields so they survive a round trip. The storage is created lazily
        /// on request.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Message with two optional unsigned fields: rank at tag 1 and roleId at tag 2. Both read as 0
    /// when unset.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AreanUID")]
    public class AreanUID : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Nullable storage for rank. Null means it was not received or assigned, which differs
        /// from a stored 0.
        /// </summary>
        private uint? _rank;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint rank
        {
            get { return _rank ?? ((uint)0); }
            set { _rank = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool rankSpecified
        {
            get { return _rank != null; }
            set { if (value == (_rank == null)) _rank = value ? this.rank : (uint?)null; }
        }
        private bool ShouldSerializerank() => rankSpecified;
        private void Resetrank() => rankSpecified = false;

        /// <summary>
        /// 64-bit unsigned field encoded as a varint. It takes up to ten bytes, and only small
        /// values stay short.
        /// </summary>
        private ulong? _roleId;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong roleId
        {
            get { return _roleId ?? ((ulong)0); }
            set { _roleId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool roleIdSpecified
        {
            get { return _roleId != null; }
            // Same toggle rule as the other flags: setting true on an unset roleId stores 0, and
            // setting false discards the current id.
            set { if (value == (_roleId == null)) _roleId = value ? this.roleId : (ulong?)null; }
        }
        private bool ShouldSerializeroleId() => roleIdSpecified;
        private void ResetroleId() => roleIdSpecified = false;

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Message with five optional fields. infoId at tag 1 is signed, and exp, money,
    /// refreshOpponentCDTime and lastDefeatTime at tags 2 to 5 are unsigned.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ArenaInstance")]
    public class ArenaInstance : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Signed optional field at tag 1. As in TeamInstance.infoId, a negative value encodes in
        /// ten bytes.
        /// </summary>
        private int? _infoId;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int infoId
        {
            get { return _infoId ?? ((int)0); }
            set { _infoId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool infoIdSpecified
        {
            get { return _infoId != null; }
            set { if (value == (_infoId == null)) _infoId = value ? this.infoId : (int?)null; }
        }
        private bool ShouldSerializeinfoId() => infoIdSpecified;
        private void ResetinfoId() => infoIdSpecified = false;

        /// <summary>
        /// Unsigned optional field at tag 2 that reads as 0 when unset. expSpecified tells an
        /// explicit 0 from an absent one.
        /// </summary>
        private uint? _exp;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint exp
        {
            get { return _exp ?? ((uint)0); }
            set { _exp = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool expSpecified
        {
            get { return _exp != null; }
            set { if (value == (_exp == null)) _exp = value ? this.exp : (uint?)null; }
        }
        private bool ShouldSerializeexp() => expSpecified;
        private void Resetexp() => expSpecified = false;

        /// <summary>
        /// Unsigned optional field at tag 3 with the same presence rules as exp.
        /// </summary>
        private uint? _money;

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint money
        {
            get { return _money ?? ((uint)0); }
            set { _money = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool moneySpecified
        {
            get { return _money != null; }
            set { if (value == (_money == null)) _money = value ? this.money : (uint?)null; }
        }
        private bool ShouldSerializemoney() => moneySpecified;
        private void Resetmoney() => moneySpecified = false;

        /// <summary>
        /// Unsigned optional field at tag 4. Because it is a uint, it cannot hold a negative value,
        /// and it reads as 0 when never set.
        /// </summary>
        private uint? _refreshOpponentCDTime;

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"refreshOpponentCDTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint refreshOpponentCDTime
        {
            get { return _refreshOpponentCDTime ?? ((uint)0); }
            set { _refreshOpponentCDTime = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool refreshOpponentCDTimeSpecified
        {
            get { return _refreshOpponentCDTime != null; }
            // Setting true when the field is unset stores 0. Setting false clears the stored
            // value, so the field is skipped on the next write.
            set { if (value == (_refreshOpponentCDTime == null)) _refreshOpponentCDTime = value ? this.refreshOpponentCDTime : (uint?)null; }
        }
        private bool ShouldSerializerefreshOpponentCDTime() => refreshOpponentCDTimeSpecified;
        private void ResetrefreshOpponentCDTime() => refreshOpponentCDTimeSpecified = false;

        /// <summary>
        /// Unsigned optional field at tag 5. The getter returns 0 when unset, so use
        /// lastDefeatTimeSpecified to see whether a value is actually stored.
        /// </summary>
        private uint? _lastDefeatTime;

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"lastDefeatTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint lastDefeatTime
        {
            get { return _lastDefeatTime ?? ((uint)0); }
            set { _lastDefeatTime = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool lastDefeatTimeSpecified
        {
            get { return _lastDefeatTime != null; }
            set { if (value == (_lastDefeatTime == null)) _lastDefeatTime = value ? this.lastDefeatTime : (uint?)null; }
        }
        private bool ShouldSerializelastDefeatTime() => lastDefeatTimeSpecified;
        private void ResetlastDefeatTime() => lastDefeatTimeSpecified = false;

        /// <summary>
        /// Holds wire fields this class does not map, so they are kept across a round trip. The
        /// storage is created lazily on request.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Message with seven optional fields at tags 1 to 7. infoId and times are signed ints, and the
    /// other five are unsigned. Every field reads as 0 when unset.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ArenaInstanceDayTimes")]
    public class ArenaInstanceDayTimes : global::ProtoBuf.IExtensible
    {
        private int? _infoId;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"infoId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int infoId
        {
            get { return _infoId ?? ((int)0); }
            set { _infoId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool infoIdSpecified
        {
            get { return _infoId != null; }
            set { if (value == (_infoId == null)) _infoId = value ? this.infoId : (int?)null; }
        }
        private bool ShouldSerializeinfoId() => infoIdSpecified;
        private void ResetinfoId() => infoIdSpecified = false;

        /// <summary>
        /// Signed, unlike the unsigned buyTimes and addTimes beside it. A negative value is
        /// accepted and encodes in ten bytes.
        /// </summary>
        private int? _times;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int times
        {
            get { return _times ?? ((int)0); }
            set { _times = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool timesSpecified
        {
            get { return _times != null; }
            set { if (value == (_times == null)) _times = value ? this.times : (int?)null; }
        }
        private bool ShouldSerializetimes() => timesSpecified;
        private void Resettimes() => timesSpecified = false;

        /// <summary>
        /// Unsigned optional field at tag 3. It is independent of times, so either one can be set
        /// without the other.
        /// </summary>
        private uint? _lastTime;

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"lastTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint lastTime
        {
            get { return _lastTime ?? ((uint)0); }
            set { _lastTime = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool lastTimeSpecified
        {
            get { return _lastTime != null; }
            set { if (value == (_lastTime == null)) _lastTime = value ? this.lastTime : (uint?)null; }
        }
        private bool ShouldSerializelastTime() => lastTimeSpecified;
        private void ResetlastTime() => lastTimeSpecified = false;

        /// <summary>
        /// Unsigned optional field at tag 4. An unset value and an explicit 0 both read as 0, and
        /// only buyTimesSpecified distinguishes them.
        /// </summary>
        private uint? _buyTimes;

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"buyTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint buyTimes
        {
            get { return _buyTimes ?? ((uint)0); }
            set { _buyTimes = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool buyTimesSpecified
        {
            get { return _buyTimes != null; }
            set { if (value == (_buyTimes == null)) _buyTimes = value ? this.buyTimes : (uint?)null; }
        }
        private bool ShouldSerializebuyTimes() => buyTimesSpecified;
        private void ResetbuyTimes() => buyTimesSpecified = false;

        /// <summary>
        /// Unsigned optional field at tag 5 with the same nullable presence rules as the other
        /// fields here.
        /// </summary>
        private uint? _lastBuyTime;

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"lastBuyTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint lastBuyTime
        {
            get { return _lastBuyTime ?? ((uint)0); }
            set { _lastBuyTime = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool lastBuyTimeSpecified
        {
            get { return _lastBuyTime != null; }
            set { if (value == (_lastBuyTime == null)) _lastBuyTime = value ? this.lastBuyTime : (uint?)null; }
        }
        private bool ShouldSerializelastBuyTime() => lastBuyTimeSpecified;
        private void ResetlastBuyTime() => lastBuyTimeSpecified = false;

        /// <summary>
        /// Unsigned optional field at tag 6. Assigning 0 still marks it as present, so a 0 is
        /// written rather than omitted.
        /// </summary>
        private uint? _addTimes;

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"addTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint addTimes
        {
            get { return _addTimes ?? ((uint)0); }
            set { _addTimes = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool addTimesSpecified
        {
            get { return _addTimes != null; }
            set { if (value == (_addTimes == null)) _addTimes = value ? this.addTimes : (uint?)null; }
        }
        private bool ShouldSerializeaddTimes() => addTimesSpecified;
        private void ResetaddTimes() => addTimesSpecified = false;

        /// <summary>
        /// Unsigned optional field at tag 7, the highest tag in this message.
        /// </summary>
        private uint? _lastAddTime;

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"lastAddTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint lastAddTime
        {
            get { return _lastAddTime ?? ((uint)0); }
            set { _lastAddTime = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool lastAddTimeSpecified
        {
            get { return _lastAddTime != null; }
            // Setting true on an unset field stores 0. Setting false clears it, and setting true
            // again afterwards restores 0, not the earlier value.
            set { if (value == (_lastAddTime == null)) _lastAddTime = value ? this.lastAddTime : (uint?)null; }
        }
        private bool ShouldSerializelastAddTime() => lastAddTimeSpecified;
        private void ResetlastAddTime() => lastAddTimeSpecified = false;

        /// <summary>
        /// Holds wire fields whose tags this class does not map, so they survive a round trip. The
        /// storage is created lazily on request.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#endregion
#pragma warning restore CS1591, CS0612
