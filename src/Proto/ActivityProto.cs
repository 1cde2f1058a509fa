/*
 * Declares protobuf-net message contracts that turn activity data to and from the protobuf wire
 * format, with no logic beyond field storage. Single-value scalar and byte fields sit in nullable
 * backing fields, so "never set or never received" stays apart from zero; a paired Specified flag
 * and the ShouldSerialize/Reset methods expose that presence to serializers. Repeated fields are
 * get-only lists that deserialization fills in place. The types nest: the info response holds rank
 * infos, which hold player entries; items hold award wrappers, and entries hold items. Every class
 * keeps an extension slot so unknown fields can be stored and written back.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;
using Newtonsoft.Json;
namespace Proto
{
    /// <summary>
    /// Holds one ranking, made of an ordered list of player entries (tag 1) and one separate player
    /// entry (tag 2).
    /// </summary>
    [ProtoContract(Name = @"MonsterNianRankInfo")]
    [Serializable]
    public class MonsterNianRankInfo : IExtensible
    {
        /// <summary>
        /// A null reference is the "absent" state for this message field, so it needs no Specified
        /// flag; when it is null, nothing is written for tag 2.
        /// </summary>
        private global::Proto.MonsterNianRankInfo.PlayerInfo _killItem;
        /// <summary>
        /// Readonly and created up front, so the list is never null and callers can Add at once.
        /// Deserialization appends each tag-1 record it reads to this same instance. To replace the
        /// contents, clear the list, because there is no setter.
        /// </summary>
        private readonly List<global::Proto.MonsterNianRankInfo.PlayerInfo> _rankItem = new List<global::Proto.MonsterNianRankInfo.PlayerInfo>();
        [ProtoMember(1, Name = @"rankItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<global::Proto.MonsterNianRankInfo.PlayerInfo> rankItem
        {
            get { return _rankItem; }
        }

        /// <summary>
        /// DefaultValue(null) marks null as the default value; a missing tag 2 in the input leaves
        /// the property null.
        /// </summary>
        [DefaultValue(null)]
        [ProtoMember(2, IsRequired = false, Name=@"killItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::Proto.MonsterNianRankInfo.PlayerInfo killItem
        {
            get { return _killItem; }
            set { _killItem = value; }
        }

        /// <summary>
        /// Nested contract with its own tag numbering (1 to 3), independent of the enclosing
        /// class's tags.
        /// </summary>
        [ProtoContract(Name = @"PlayerInfo")]
        [Serializable]
        public class PlayerInfo : IExtensible
        {
            /// <summary>
            /// Null means the id was never assigned or read. This differs from 0, which is written
            /// to the wire if set explicitly.
            /// </summary>
            private ulong? _roleId;
            [ProtoMember(1, IsRequired = false, Name = @"roleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public ulong roleId
            {
                // Absent reads as 0, so a reader cannot tell absent from zero through this getter;
                // check roleIdSpecified for that.
                get { return _roleId ?? default(ulong); }
                set { _roleId = value; }
            }
            [global::System.ComponentModel.Browsable(false)]
            [global::System.Xml.Serialization.XmlIgnore]
            public bool roleIdSpecified
            {
                get { return _roleId != null; }
                // Acts only when the request differs from the current state. Setting true while
                // null stores the current getter value, 0, so the field then serializes as 0.
                // Setting false while set stores null. Setting true when already set, or false
                // when already null, changes nothing.
                set { if (value == (_roleId == null)) _roleId = value ? this.roleId : (ulong?)null; }
            }
            /// <summary>
            /// protobuf-net calls this to decide whether to emit tag 1. Assigning roleId = 0 still
            /// makes it emit, because the backing field becomes non-null.
            /// </summary>
            private bool ShouldSerializeroleId() { return roleIdSpecified; }
            /// <summary>
            /// Resetting goes through the Specified setter, which nulls the backing field when it
            /// holds a value.
            /// </summary>
            private void ResetroleId() { roleIdSpecified = false; }

            /// <summary>
            /// Stored as raw bytes (length-delimited on the wire); this class applies no text
            /// encoding, so turning it into a string is up to the caller.
            /// </summary>
            private byte[] _roleName;
            [ProtoMember(2, IsRequired = false, Name = @"roleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public byte[] roleName
            {
                get { return _roleName ?? null; }
                set { _roleName = value; }
            }
            [global::System.ComponentModel.Browsable(false)]
            [global::System.Xml.Serialization.XmlIgnoreAttribute]
            public bool roleNameSpecified
            {
                // Presence is simply a non-null array; an empty, zero-length array still counts as
                // specified and is written.
                get { return _roleName != null; }
                set { if (value == (_roleName == null)) _roleName = value ? this.roleName : null; }
            }
            private bool ShouldSerializeroleName() { return roleNameSpecified; }
            private void ResetroleName() { roleNameSpecified = false; }

            /// <summary>
            /// Varint encoded. For example, dmg = 300 is written as tag byte 0x18 (field 3, wire
            /// type 0) followed by AC 02.
            /// </summary>
            private uint? _dmg;
            [ProtoMember(3, IsRequired = false, Name = @"dmg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint dmg
            {
                get { return _dmg ?? default(uint); }
                set { _dmg = value; }
            }
            [global::System.ComponentModel.Browsable(false)]
            [global::System.Xml.Serialization.XmlIgnoreAttribute]
            public bool dmgSpecified
            {
                get { return _dmg != null; }
                set { if (value == (_dmg == null)) _dmg = value ? this.dmg : (uint?)null; }
            }
            private bool ShouldSerializedmg() { return dmgSpecified; }
            private void Resetdmg() { dmgSpecified = false; }
            /// <summary>
            /// Starts null. The protobuf-net helper below creates the store only when asked with
            /// createIfMissing true, and unknown fields met during reading are kept there.
            /// </summary>
            private IExtension extensionObject;
            /// <summary>
            /// Explicit interface member, so it is reached only through an IExtensible reference,
            /// not as a public method of the class.
            /// </summary>
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }

        /// <summary>
        /// Separate extension slot for the outer ranking message, distinct from the one each player
        /// entry owns.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Pairs an optional activity id (tag 1) with a list of rankings (tag 2); each ranking is a
    /// nested message carrying its own player list.
    /// </summary>
    [ProtoContract(Name = @"CmdActivityGetMonsterYearInfoRes")]
    [Serializable]
    public class CmdActivityGetMonsterYearInfoRes : IExtensible
    {
        /// <summary>
        /// Nullable so that an unset id is left out of the output rather than sent as 0.
        /// </summary>
        private uint? _actId;
        private readonly List<global::Proto.MonsterNianRankInfo> _rankInfo = new List<global::Proto.MonsterNianRankInfo>();
        [ProtoMember(1, IsRequired = false, Name = @"actId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint actId
        {
            get { return _actId ?? default(uint); }
            set { _actId = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        public bool actIdSpecified
        {
            get { return _actId != null; }
            set { if (value == (_actId == null)) _actId = value ? this.actId : (uint?)null; }
        }
        private bool ShouldSerializeactId() { return actIdSpecified; }
        private void ResetactId() { actIdSpecified = false; }

        /// <summary>
        /// Has no Specified flag: an empty list writes nothing for tag 2, and the elements keep
        /// their list order on the wire.
        /// </summary>
        [ProtoMember(2, Name = @"rankInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<global::Proto.MonsterNianRankInfo> rankInfo
        {
            get { return _rankInfo; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Wraps a list of items in its own message, so a field such as rankAward can hold a list of
    /// lists, which a bare repeated field cannot express.
    /// </summary>
    [ProtoContract(Name = @"Award_Nian")]
    [Serializable]
    public class Award_Nian : IExtensible
    {
        private readonly List<global::Proto.ActivityItem> _items = new List<global::Proto.ActivityItem>();
        [ProtoMember(1, Name = @"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<global::Proto.ActivityItem> items
        {
            get { return _items; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Describes one monster entry: an id, a list of award groups (tag 2), two single optional
    /// award groups (tags 3 and 7) and an optional map position (tags 4 to 6). Declaration order
    /// does not affect the wire order, which follows the tag numbers.
    /// </summary>
    [ProtoContract(Name = @"MonsterNianItem")]
    [Serializable]
    public class MonsterNianItem : IExtensible
    {
        private uint? _monsterId;
        /// <summary>
        /// Each element is a whole Award_Nian, so index 0 holds one list of items, index 1 another,
        /// and so on.
        /// </summary>
        private readonly List<global::Proto.Award_Nian> _rankAward = new List<global::Proto.Award_Nian>();
        private global::Proto.Award_Nian _killAward;
        /// <summary>
        /// posX, posY and mapId have independent presence, so a message may carry any subset of
        /// them. Check each Specified flag rather than treating 0 as missing.
        /// </summary>
        private uint? _posX;
        private uint? _posY;
        private uint? _mapId;
        private global::Proto.Award_Nian _attendAward;
        [ProtoMember(1, IsRequired = false, Name = @"monsterId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint monsterId
        {
            get { return _monsterId ?? default(uint); }
            set { _monsterId = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        public bool monsterIdSpecified
        {
            get { return _monsterId != null; }
            set { if (value == (_monsterId == null)) _monsterId = value ? this.monsterId : (uint?)null; }
        }
        private bool ShouldSerializemonsterId() { return monsterIdSpecified; }
        private void ResetmonsterId() { monsterIdSpecified = false; }

        [ProtoMember(2, Name = @"rankAward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<global::Proto.Award_Nian> rankAward
        {
            get { return _rankAward; }
        }

        /// <summary>
        /// Null here and for attendAward means no award group was sent; an Award_Nian with an empty
        /// item list is present but empty.
        /// </summary>
        [DefaultValue(null)]
        [ProtoMember(3, IsRequired = false, Name=@"killAward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::Proto.Award_Nian killAward
        {
            get { return _killAward; }
            set { _killAward = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"posX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint posX
        {
            get { return _posX ?? default(uint); }
            set { _posX = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        public bool posXSpecified
        {
            get { return _posX != null; }
            // Same toggle rule as the other flags: posXSpecified = true on an unset field stores
            // 0; false clears it.
            set { if (value == (_posX == null)) _posX = value ? this.posX : (uint?)null; }
        }
        private bool ShouldSerializeposX() { return posXSpecified; }
        private void ResetposX() { posXSpecified = false; }

        [ProtoMember(5, IsRequired = false, Name = @"posY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint posY
        {
            get { return _posY ?? default(uint); }
            set { _posY = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        public bool posYSpecified
        {
            get { return _posY != null; }
            set { if (value == (_posY == null)) _posY = value ? this.posY : (uint?)null; }
        }
        private bool ShouldSerializeposY() { return posYSpecified; }
        private void ResetposY() { posYSpecified = false; }

        [ProtoMember(6, IsRequired = false, Name = @"mapId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint mapId
        {
            get { return _mapId ?? default(uint); }
            set { _mapId = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        public bool mapIdSpecified
        {
            get { return _mapId != null; }
            set { if (value == (_mapId == null)) _mapId = value ? this.mapId : (uint?)null; }
        }
        private bool ShouldSerializemapId() { return mapIdSpecified; }
        private void ResetmapId() { mapIdSpecified = false; }

        [DefaultValue(null)]
        [ProtoMember(7, IsRequired = false, Name=@"attendAward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::Proto.Award_Nian attendAward
        {
            get { return _attendAward; }
            set { _attendAward = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Holds a list of monster items plus three optional unsigned values; this class does not
    /// define what units those values use.
    /// </summary>
    [ProtoContract(Name = @"MonsterNianEntry")]
    [Serializable]
    public class MonsterNianEntry : IExtensible
    {
        private readonly List<global::Proto.MonsterNianItem> _nianItem = new List<global::Proto.MonsterNianItem>();
        /// <summary>
        /// All three are unsigned 32-bit, so they range from 0 to 4294967295. Absent values read as
        /// 0, so use the Specified flags to detect them.
        /// </summary>
        private uint? _fightBegin;
        private uint? _fightEnd;
        private uint? _delayBorn;
        /// <summary>
        /// Deserialization appends to this list. Reading into an instance that already holds items
        /// adds to them rather than replacing them.
        /// </summary>
        [ProtoMember(1, Name = @"nianItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<global::Proto.MonsterNianItem> nianItem
        {
            get { return _nianItem; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"fightBegin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint fightBegin
        {
            get { return _fightBegin ?? default(uint); }
            set { _fightBegin = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        public bool fightBeginSpecified
        {
            get { return _fightBegin != null; }
            set { if (value == (_fightBegin == null)) _fightBegin = value ? this.fightBegin : (uint?)null; }
        }
        private bool ShouldSerializefightBegin() { return fightBeginSpecified; }
        private void ResetfightBegin() { fightBeginSpecified = false; }

        [ProtoMember(3, IsRequired = false, Name = @"fightEnd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint fightEnd
        {
            get { return _fightEnd ?? default(uint); }
            set { _fightEnd = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        public bool fightEndSpecified
        {
            get { return _fightEnd != null; }
            set { if (value == (_fightEnd == null)) _fightEnd = value ? this.fightEnd : (uint?)null; }
        }
        private bool ShouldSerializefightEnd() { return fightEndSpecified; }
        private void ResetfightEnd() { fightEndSpecified = false; }

        [ProtoMember(4, IsRequired = false, Name = @"delayBorn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint delayBorn
        {
            get { return _delayBorn ?? default(uint); }
            set { _delayBorn = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        public bool delayBornSpecified
        {
            get { return _delayBorn != null; }
            set { if (value == (_delayBorn == null)) _delayBorn = value ? this.delayBorn : (uint?)null; }
        }
        private bool ShouldSerializedelayBorn() { return delayBornSpecified; }
        private void ResetdelayBorn() { delayBornSpecified = false; }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries only an optional activity id. With actId unset the message serializes to zero bytes;
    /// actId = 5 gives the two bytes 08 05.
    /// </summary>
    [ProtoContract(Name = @"CmdActivityGetMonsterYearInfoReq")]
    [Serializable]
    public class CmdActivityGetMonsterYearInfoReq : IExtensible
    {
        private uint? _actId;
        [ProtoMember(1, IsRequired = false, Name = @"actId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint actId
        {
            get { return _actId ?? default(uint); }
            set { _actId = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        public bool actIdSpecified
        {
            get { return _actId != null; }
            set { if (value == (_actId == null)) _actId = value ? this.actId : (uint?)null; }
        }
        private bool ShouldSerializeactId() { return actIdSpecified; }
        private void ResetactId() { actIdSpecified = false; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Same layout as the other single-id messages (actId at tag 1), so their encoded bytes are
    /// identical for the same id; only the surrounding code tells them apart.
    /// </summary>
    [ProtoContract(Name = @"CmdActivityGetMonsterYearRewardInfoReq")]
    [Serializable]
    public class CmdActivityGetMonsterYearRewardInfoReq : IExtensible
    {
        private uint? _actId;
        [ProtoMember(1, IsRequired = false, Name = @"actId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint actId
        {
            get { return _actId ?? default(uint); }
            set { _actId = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        public bool actIdSpecified
        {
            get { return _actId != null; }
            set { if (value == (_actId == null)) _actId = value ? this.actId : (uint?)null; }
        }
        private bool ShouldSerializeactId() { return actIdSpecified; }
        private void ResetactId() { actIdSpecified = false; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    /// <summary>
    /// Single optional id at tag 1; if actIdSpecified is false, the message serializes to zero
    /// bytes.
    /// </summary>
    [ProtoContract(Name = @"CmdActivityGetMonsterYearAwardReq")]
    [Serializable]
    public class CmdActivityGetMonsterYearAwardReq : IExtensible
    {
        private uint? _actId;
        [ProtoMember(1, IsRequired = false, Name = @"actId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint actId
        {
            get { return _actId ?? default(uint); }
            set { _actId = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        public bool actIdSpecified
        {
            get { return _actId != null; }
            set { if (value == (_actId == null)) _actId = value ? this.actId : (uint?)null; }
        }
        private bool ShouldSerializeactId() { return actIdSpecified; }
        private void ResetactId() { actIdSpecified = false; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Single optional unsigned value at tag 1. Reading it unset gives 0, so use flagSpecified to
    /// detect a missing value.
    /// </summary>
    [ProtoContract(Name = @"CmdActivityGetMonsterYearAwardRes")]
    [Serializable]
    public class CmdActivityGetMonsterYearAwardRes : IExtensible
    {
        private uint? _flag;

        [ProtoMember(1, IsRequired = false, Name = @"flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint flag
        {
            get { return _flag ?? default(uint); }
            set { _flag = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        public bool flagSpecified
        {
            get { return _flag != null; }
            set { if (value == (_flag == null)) _flag = value ? this.flag : (uint?)null; }
        }
        private bool ShouldSerializeflag() { return flagSpecified; }
        private void Resetflag() { flagSpecified = false; }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Here actId is tag 2 and takeTimes is tag 1, unlike the other messages, where actId is tag 1.
    /// Bytes from one of those classes therefore do not map onto this one field for field.
    /// </summary>
    [ProtoContract(Name = @"CmdActivityGetChargeRankRewardNtf")]
    [Serializable]
    public class CmdActivityGetChargeRankRewardNtf : IExtensible
    {
        /// <summary>
        /// Both fields are nullable, so either, both or neither can be present in a message.
        /// </summary>
        private uint? _takeTimes;
        private uint? _actId;

        [ProtoMember(1, IsRequired = false, Name = @"takeTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint takeTimes
        {
            get { return _takeTimes ?? default(uint); }
            set { _takeTimes = value; }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        public bool takeTimesSpecified
        {
            get { return _takeTimes != null; }
            // Setting takeTimesSpecified = true on an unset field stores 0, which is then emitted
            // as tag 1 with value 0.
            set { if (value == (_takeTimes == null)) _takeTimes = value ? this.takeTimes : (uint?)null; }
        }
        private bool ShouldSerializetakeTimes() { return takeTimesSpecified; }
        private void ResettakeTimes() { takeTimesSpecified = false; }

        [ProtoMember(2, IsRequired = false, Name = @"actId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint actId
        {
            get { return _actId ?? default(uint); }
            set { _actId = value; }
        }

        /// <summary>
        /// These attributes appear in a different order than on the other flags; attribute order
        /// has no effect on behaviour.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool actIdSpecified
        {
            get { return _actId != null; }
            set { if (value == (_actId == null)) _actId = value ? this.actId : (uint?)null; }
        }
        /// <summary>
        /// protobuf-net uses this to skip tag 2 when actId was never set, so an unset id is left
        /// out rather than sent as 0.
        /// </summary>
        private bool ShouldSerializeactId() { return actIdSpecified; }
        private void ResetactId() { actIdSpecified = false; }

        /// <summary>
        /// Extension slot for this message, created lazily like the others through the helper
        /// below.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
