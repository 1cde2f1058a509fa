/*
 * Defines protobuf-net message contracts for a timed mail entry, a list of those entries, a
 * city-war guild entry and a castellan record. Every optional scalar keeps a nullable backing
 * field, so an unset field stays distinct from an explicit 0 or false. The plain getter returns
 * the type's default in both cases, and only the matching Specified property can tell them apart.
 * protobuf-net finds the ShouldSerialize and Reset methods by naming convention, so unset fields
 * are never written. Repeated fields are read-only lists created with the object, so they are
 * never null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace DB
{
    /// <summary>
    /// One timed mail entry, with optional scalars and byte payloads plus two repeated lists; on a
    /// message the unset scalars are simply absent.
    /// </summary>
    [Serializable, ProtoContract(Name=@"MiscTimerMailUnit")]
    public class MiscTimerMailUnit : IExtensible
    {
        /// <summary>
        /// Null means the time field was never set or read; the getter then returns 0.
        /// </summary>
        private uint? _time;
        /// <summary>
        /// Field numbers are the wire identity, so renumbering any member makes earlier stored data
        /// decode into the wrong fields. TwosComplement writes a plain varint.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name=@"time", DataFormat = DataFormat.TwosComplement)]
        public uint time
        {
            get { return _time ?? default(uint); }
            set { _time = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool timeSpecified
        {
          get { return _time != null; }
          // The assignment runs only when the request changes state. For example, time = 7 then
          // timeSpecified = false stores null and the getter reads 0; timeSpecified = true
          // afterwards stores 0, not 7, because this.time now reads the default.
          set { if (value == (_time == null)) _time = value ? this.time : (uint?)null; }
        }
        /// <summary>
        /// Returning false makes protobuf-net omit the field, so an unset time round-trips as
        /// absent rather than as an explicit 0.
        /// </summary>
        private bool ShouldSerializetime() { return timeSpecified; }
        /// <summary>
        /// Goes through the Specified setter, so it clears the backing field to null.
        /// </summary>
        private void Resettime() { timeSpecified = false; }

        /// <summary>
        /// Presence is a non-null reference, so an empty array counts as set. The getter hands out
        /// the stored array itself, so editing it changes this message.
        /// </summary>
        private byte[] _title;
        [ProtoMember(2, IsRequired = false, Name=@"title", DataFormat = DataFormat.Default)]
        public byte[] title
        {
          get { return _title ?? null; }
          set { _title = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool titleSpecified
        {
          get { return _title != null; }
          // Setting titleSpecified to true while absent leaves it null, because this.title is
          // null. Unlike the numeric fields, only assigning an array marks it present.
          set { if (value == (_title == null)) _title = value ? this.title : null; }
        }
        private bool ShouldSerializetitle() { return titleSpecified; }
        private void Resettitle() { titleSpecified = false; }

        private byte[] _body;
        [ProtoMember(3, IsRequired = false, Name=@"body", DataFormat = DataFormat.Default)]
        public byte[] body
        {
          get { return _body ?? null; }
          set { _body = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool bodySpecified
        {
          get { return _body != null; }
          set { if (value == (_body == null)) _body = value ? this.body : null; }
        }
        private bool ShouldSerializebody() { return bodySpecified; }
        private void Resetbody() { bodySpecified = false; }

        /// <summary>
        /// There is no setter, so replacing the contents means Clear then Add. Deserializing
        /// appends to whatever the list already holds.
        /// </summary>
        private readonly List<ItemBase> _item = new List<ItemBase>();
        /// <summary>
        /// An empty list writes nothing, and reading a message without this field leaves the list
        /// empty, not null.
        /// </summary>
        [ProtoMember(4, Name=@"item", DataFormat = DataFormat.Default)]
        public List<ItemBase> item
        {
            get { return _item; }
        }

        /// <summary>
        /// Min and max are stored independently. Nothing here checks that min is at most max, or
        /// that one bound is set only with its partner.
        /// </summary>
        private int? _limitLevelMin;
        [ProtoMember(5, IsRequired = false, Name=@"limitLevelMin", DataFormat = DataFormat.TwosComplement)]
        public int limitLevelMin
        {
            get { return _limitLevelMin ?? default(int); }
            set { _limitLevelMin = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool limitLevelMinSpecified
        {
          get { return _limitLevelMin != null; }
          // Same toggle rule as time: clearing stores null, and re-enabling stores 0, not the
          // earlier value.
          set { if (value == (_limitLevelMin == null)) _limitLevelMin = value ? this.limitLevelMin : (int?)null; }
        }
        private bool ShouldSerializelimitLevelMin() { return limitLevelMinSpecified; }
        private void ResetlimitLevelMin() { limitLevelMinSpecified = false; }

        private int? _limitLevelMax;
        [ProtoMember(6, IsRequired = false, Name=@"limitLevelMax", DataFormat = DataFormat.TwosComplement)]
        public int limitLevelMax
        {
            get { return _limitLevelMax ?? default(int); }
            set { _limitLevelMax = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool limitLevelMaxSpecified
        {
          get { return _limitLevelMax != null; }
          set { if (value == (_limitLevelMax == null)) _limitLevelMax = value ? this.limitLevelMax : (int?)null; }
        }
        private bool ShouldSerializelimitLevelMax() { return limitLevelMaxSpecified; }
        private void ResetlimitLevelMax() { limitLevelMaxSpecified = false; }

        private int? _limitVIPMin;
        [ProtoMember(7, IsRequired = false, Name=@"limitVIPMin", DataFormat = DataFormat.TwosComplement)]
        public int limitVIPMin
        {
            get { return _limitVIPMin ?? default(int); }
            set { _limitVIPMin = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool limitVIPMinSpecified
        {
          get { return _limitVIPMin != null; }
          set { if (value == (_limitVIPMin == null)) _limitVIPMin = value ? this.limitVIPMin : (int?)null; }
        }
        private bool ShouldSerializelimitVIPMin() { return limitVIPMinSpecified; }
        private void ResetlimitVIPMin() { limitVIPMinSpecified = false; }

        private int? _limitVIPMax;
        [ProtoMember(8, IsRequired = false, Name=@"limitVIPMax", DataFormat = DataFormat.TwosComplement)]
        public int limitVIPMax
        {
            get { return _limitVIPMax ?? default(int); }
            set { _limitVIPMax = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool limitVIPMaxSpecified
        {
          get { return _limitVIPMax != null; }
          set { if (value == (_limitVIPMax == null)) _limitVIPMax = value ? this.limitVIPMax : (int?)null; }
        }
        private bool ShouldSerializelimitVIPMax() { return limitVIPMaxSpecified; }
        private void ResetlimitVIPMax() { limitVIPMaxSpecified = false; }

        /// <summary>
        /// Not packed, so each channel is written with its own tag. Order and duplicates are kept
        /// exactly as in the list.
        /// </summary>
        private readonly List<int> _limitChannel = new List<int>();
        [ProtoMember(9, Name=@"limitChannel", DataFormat = DataFormat.TwosComplement)]
        public List<int> limitChannel
        {
            get { return _limitChannel; }
        }

        /// <summary>
        /// An unset flag and an explicit false both read as false; use topFlagSpecified to tell
        /// them apart.
        /// </summary>
        private bool? _topFlag;
        [ProtoMember(10, IsRequired = false, Name=@"topFlag", DataFormat = DataFormat.Default)]
        public bool topFlag
        {
            get { return _topFlag ?? default(bool); }
            set { _topFlag = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool topFlagSpecified
        {
          get { return _topFlag != null; }
          set { if (value == (_topFlag == null)) _topFlag = value ? this.topFlag : (bool?)null; }
        }
        private bool ShouldSerializetopFlag() { return topFlagSpecified; }
        private void ResettopFlag() { topFlagSpecified = false; }

        private bool? _officialFlag;
        [ProtoMember(11, IsRequired = false, Name=@"officialFlag", DataFormat = DataFormat.Default)]
        public bool officialFlag
        {
            get { return _officialFlag ?? default(bool); }
            set { _officialFlag = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool officialFlagSpecified
        {
          get { return _officialFlag != null; }
          set { if (value == (_officialFlag == null)) _officialFlag = value ? this.officialFlag : (bool?)null; }
        }
        private bool ShouldSerializeofficialFlag() { return officialFlagSpecified; }
        private void ResetofficialFlag() { officialFlagSpecified = false; }

        /// <summary>
        /// Holds wire fields this contract does not declare, so unknown data survives a read and a
        /// rewrite. It is only allocated when GetExtensionObject is called with createIfMissing
        /// true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Container whose only field is the list of timed mail entries; each entry is a
    /// length-delimited sub-message under field 1, in list order.
    /// </summary>
    [Serializable, ProtoContract(Name=@"MiscTimerMailData")]
    public class MiscTimerMailData : IExtensible
    {
        /// <summary>
        /// Appended to on deserialization like every other list here. Merging into an already
        /// filled instance therefore accumulates entries instead of replacing them.
        /// </summary>
        private readonly List<MiscTimerMailUnit> _unit = new List<MiscTimerMailUnit>();
        [ProtoMember(1, Name=@"unit", DataFormat = DataFormat.Default)]
        public List<MiscTimerMailUnit> unit
        {
            get { return _unit; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One city-war entry for a guild; every member is optional and reads as 0 or null when absent.
    /// </summary>
    [Serializable, ProtoContract(Name=@"MiscLuoLanCityWarUnit")]
    public class MiscLuoLanCityWarUnit : IExtensible
    {
        /// <summary>
        /// ulong is written as an unsigned varint, so the full 64-bit range round-trips.
        /// </summary>
        private ulong? _guildid;
        [ProtoMember(1, IsRequired = false, Name=@"guildid", DataFormat = DataFormat.TwosComplement)]
        public ulong guildid
        {
            get { return _guildid ?? default(ulong); }
            set { _guildid = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool guildidSpecified
        {
          get { return _guildid != null; }
          set { if (value == (_guildid == null)) _guildid = value ? this.guildid : (ulong?)null; }
        }
        private bool ShouldSerializeguildid() { return guildidSpecified; }
        private void Resetguildid() { guildidSpecified = false; }

        private uint? _guildbattle;
        [ProtoMember(2, IsRequired = false, Name=@"guildbattle", DataFormat = DataFormat.TwosComplement)]
        public uint guildbattle
        {
            get { return _guildbattle ?? default(uint); }
            set { _guildbattle = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool guildbattleSpecified
        {
          get { return _guildbattle != null; }
          set { if (value == (_guildbattle == null)) _guildbattle = value ? this.guildbattle : (uint?)null; }
        }
        private bool ShouldSerializeguildbattle() { return guildbattleSpecified; }
        private void Resetguildbattle() { guildbattleSpecified = false; }

        /// <summary>
        /// Absent and group 0 both read as 0 from the getter; check groupSpecified where 0 could be
        /// a real group.
        /// </summary>
        private uint? _group;
        [ProtoMember(3, IsRequired = false, Name=@"group", DataFormat = DataFormat.TwosComplement)]
        public uint group
        {
            get { return _group ?? default(uint); }
            set { _group = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool groupSpecified
        {
          get { return _group != null; }
          set { if (value == (_group == null)) _group = value ? this.group : (uint?)null; }
        }
        private bool ShouldSerializegroup() { return groupSpecified; }
        private void Resetgroup() { groupSpecified = false; }

        private uint? _svrid;
        [ProtoMember(4, IsRequired = false, Name=@"svrid", DataFormat = DataFormat.TwosComplement)]
        public uint svrid
        {
            get { return _svrid ?? default(uint); }
            set { _svrid = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool svridSpecified
        {
          get { return _svrid != null; }
          set { if (value == (_svrid == null)) _svrid = value ? this.svrid : (uint?)null; }
        }
        private bool ShouldSerializesvrid() { return svridSpecified; }
        private void Resetsvrid() { svridSpecified = false; }

        /// <summary>
        /// Raw bytes with no text encoding applied here; producer and consumer must agree on one.
        /// </summary>
        private byte[] _guildname;
        [ProtoMember(5, IsRequired = false, Name=@"guildname", DataFormat = DataFormat.Default)]
        public byte[] guildname
        {
          get { return _guildname ?? null; }
          set { _guildname = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool guildnameSpecified
        {
          get { return _guildname != null; }
          set { if (value == (_guildname == null)) _guildname = value ? this.guildname : null; }
        }
        private bool ShouldSerializeguildname() { return guildnameSpecified; }
        private void Resetguildname() { guildnameSpecified = false; }

        /// <summary>
        /// An unset leader reads as 0 here, so code treating 0 as "no leader" cannot tell it from
        /// an unread field without leaderidSpecified.
        /// </summary>
        private ulong? _leaderid;
        [ProtoMember(6, IsRequired = false, Name=@"leaderid", DataFormat = DataFormat.TwosComplement)]
        public ulong leaderid
        {
            get { return _leaderid ?? default(ulong); }
            set { _leaderid = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool leaderidSpecified
        {
          get { return _leaderid != null; }
          set { if (value == (_leaderid == null)) _leaderid = value ? this.leaderid : (ulong?)null; }
        }
        private bool ShouldSerializeleaderid() { return leaderidSpecified; }
        private void Resetleaderid() { leaderidSpecified = false; }

        private uint? _serverlvl;
        [ProtoMember(7, IsRequired = false, Name=@"serverlvl", DataFormat = DataFormat.TwosComplement)]
        public uint serverlvl
        {
            get { return _serverlvl ?? default(uint); }
            set { _serverlvl = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool serverlvlSpecified
        {
          get { return _serverlvl != null; }
          set { if (value == (_serverlvl == null)) _serverlvl = value ? this.serverlvl : (uint?)null; }
        }
        private bool ShouldSerializeserverlvl() { return serverlvlSpecified; }
        private void Resetserverlvl() { serverlvlSpecified = false; }

        /// <summary>
        /// Same extension mechanism as the mail entry: unknown fields are preserved across a round
        /// trip.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Shares the member names group and guildname with the city-war entry but uses field numbers 2
    /// and 3 instead of 3 and 5. Copy between the two by name, never by tag.
    /// </summary>
    [Serializable, ProtoContract(Name=@"MiscLuoLanCastellan")]
    public class MiscLuoLanCastellan : IExtensible
    {
        private ulong? _roleid;
        [ProtoMember(1, IsRequired = false, Name=@"roleid", DataFormat = DataFormat.TwosComplement)]
        public ulong roleid
        {
            get { return _roleid ?? default(ulong); }
            set { _roleid = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool roleidSpecified
        {
          get { return _roleid != null; }
          set { if (value == (_roleid == null)) _roleid = value ? this.roleid : (ulong?)null; }
        }
        private bool ShouldSerializeroleid() { return roleidSpecified; }
        private void Resetroleid() { roleidSpecified = false; }

        private uint? _group;
        [ProtoMember(2, IsRequired = false, Name=@"group", DataFormat = DataFormat.TwosComplement)]
        public uint group
        {
            get { return _group ?? default(uint); }
            set { _group = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool groupSpecified
        {
          get { return _group != null; }
          set { if (value == (_group == null)) _group = value ? this.group : (uint?)null; }
        }
        private bool ShouldSerializegroup() { return groupSpecified; }
        private void Resetgroup() { groupSpecified = false; }

        /// <summary>
        /// The same array-presence rule applies: setting guildnameSpecified to true while absent
        /// keeps it null.
        /// </summary>
        private byte[] _guildname;
        [ProtoMember(3, IsRequired = false, Name=@"guildname", DataFormat = DataFormat.Default)]
        public byte[] guildname
        {
          get { return _guildname ?? null; }
          set { _guildname = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool guildnameSpecified
        {
          get { return _guildname != null; }
          set { if (value == (_guildname == null)) _guildname = value ? this.guildname : null; }
        }
        private bool ShouldSerializeguildname() { return guildnameSpecified; }
        private void Resetguildname() { guildnameSpecified = false; }

        /// <summary>
        /// Lazily created holder for fields this contract does not declare.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
