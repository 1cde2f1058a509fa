/*
 * Defines three protobuf-net message classes in which every field is optional. Each value lives in
 * a nullable backing field, so "unset" is distinct from zero. Public properties return the stored
 * value or a default of 0, false or null, and writing any value marks the field present. Each
 * field has an XxxSpecified flag that reports presence and can clear it. protobuf-net finds the
 * private ShouldSerializeXxx and ResetXxx methods by name and routes writing and resetting through
 * those flags. Unknown fields met while reading are kept in a per-instance extension object so
 * they can be written back out.
 */
namespace DB
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    /// <summary>
    /// Holds eight optional fields with wire tags 1 to 8. The tags come from the ProtoMember
    /// attributes, not from declaration order, so reordering members is harmless. Changing a tag
    /// number would make data already encoded decode into the wrong field.
    /// </summary>
    [Serializable, ProtoContract(Name="GuildContriData")]
    public class GuildContriData : IExtensible
    {
        /// <summary>
        /// A null value means the field was never set or was cleared. The public getter turns null
        /// into 0, so only addBonusSpecified can tell an unset value from a stored zero. The same
        /// holds for every nullable field below.
        /// </summary>
        private uint? _addBonus;
        private uint? _addMoney;
        private uint? _addPrestige;
        private uint? _contriId;
        private uint? _contriNum;
        private uint? _contriTime;
        /// <summary>
        /// This is a ulong, unlike the other numeric fields, so values above uint.MaxValue fit. Its
        /// getter still defaults to 0 when unset.
        /// </summary>
        private ulong? _roleId;
        /// <summary>
        /// Presence here is simply a non-null array rather than HasValue. The setter stores the
        /// reference as given and the getter returns it without copying, so changing the array's
        /// bytes afterwards changes this message.
        /// </summary>
        private byte[] _roleName;
        /// <summary>
        /// Created lazily by Extensible.GetExtensionObject. protobuf-net uses it to hold fields
        /// whose tags this class does not declare, so they survive a read-then-write round trip.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// This is an explicit interface implementation, so the extension store is reachable only
        /// through IExtensible. Passing createIfMissing as false returns the current store without
        /// creating one.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// protobuf-net calls ShouldSerializeXxx before writing a member and skips the member when
        /// this returns false. An unset field is therefore left off the wire instead of being
        /// written as 0.
        /// </summary>
        private bool ShouldSerializeaddBonus()
        {
            return this.addBonusSpecified;
        }

        private bool ShouldSerializeaddMoney()
        {
            return this.addMoneySpecified;
        }

        private bool ShouldSerializeaddPrestige()
        {
            return this.addPrestigeSpecified;
        }

        private bool ShouldSerializecontriId()
        {
            return this.contriIdSpecified;
        }

        private bool ShouldSerializecontriNum()
        {
            return this.contriNumSpecified;
        }

        private bool ShouldSerializecontriTime()
        {
            return this.contriTimeSpecified;
        }

        private bool ShouldSerializeroleId()
        {
            return this.roleIdSpecified;
        }

        private bool ShouldSerializeroleName()
        {
            return this.roleNameSpecified;
        }

        /// <summary>
        /// ResetXxx is the matching naming convention. It clears presence through the Specified
        /// setter, so the field returns to null rather than holding 0.
        /// </summary>
        private void ResetaddBonus()
        {
            this.addBonusSpecified = false;
        }

        private void ResetaddMoney()
        {
            this.addMoneySpecified = false;
        }

        private void ResetaddPrestige()
        {
            this.addPrestigeSpecified = false;
        }

        private void ResetcontriId()
        {
            this.contriIdSpecified = false;
        }

        private void ResetcontriNum()
        {
            this.contriNumSpecified = false;
        }

        private void ResetcontriTime()
        {
            this.contriTimeSpecified = false;
        }

        private void ResetroleId()
        {
            this.roleIdSpecified = false;
        }

        private void ResetroleName()
        {
            this.roleNameSpecified = false;
        }

        /// <summary>
        /// TwosComplement on an unsigned field gives the plain varint encoding, so small values
        /// take few bytes. The setter stores any value, zero included, and that alone marks the
        /// field present.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="addBonus", DataFormat=DataFormat.TwosComplement)]
        public uint addBonus
        {
            get
            {
                return (this._addBonus ?? 0);
            }
            set
            {
                this._addBonus = new uint?(value);
            }
        }

        /// <summary>
        /// XmlIgnore keeps XmlSerializer from writing this flag as its own element, and
        /// Browsable(false) hides it from property grids. Only the value property carries a
        /// ProtoMember tag.
        /// </summary>
        [Browsable(false), XmlIgnore]
        public bool addBonusSpecified
        {
            get
            {
                return this._addBonus.HasValue;
            }
            set
            {
                // The setter acts only when the requested state differs from the current one. With
                // _addBonus null, setting true gives true == true and stores the getter's default,
                // 0. Setting true when _addBonus is 7 gives true == false, so 7 is kept. Setting
                // false when it is 7 stores null.
                if (value == !this._addBonus.HasValue)
                {
                    this._addBonus = value ? new uint?(this.addBonus) : null;
                }
            }
        }

        [Browsable(false), XmlIgnore]
        public bool addMoneySpecified
        {
            get
            {
                return this._addMoney.HasValue;
            }
            set
            {
                if (value == !this._addMoney.HasValue)
                {
                    this._addMoney = value ? new uint?(this.addMoney) : null;
                }
            }
        }

        /// <summary>
        /// Tag 3. Assigning 0 here is not the same as leaving the field unset: 0 is then written on
        /// the wire because addMoneySpecified becomes true.
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="addMoney", DataFormat=DataFormat.TwosComplement)]
        public uint addMoney
        {
            get
            {
                return (this._addMoney ?? 0);
            }
            set
            {
                this._addMoney = new uint?(value);
            }
        }

        [ProtoMember(4, IsRequired=false, Name="addPrestige", DataFormat=DataFormat.TwosComplement)]
        public uint addPrestige
        {
            get
            {
                return (this._addPrestige ?? 0);
            }
            set
            {
                this._addPrestige = new uint?(value);
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool addPrestigeSpecified
        {
            get
            {
                return this._addPrestige.HasValue;
            }
            set
            {
                if (value == !this._addPrestige.HasValue)
                {
                    this._addPrestige = value ? new uint?(this.addPrestige) : null;
                }
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool contriIdSpecified
        {
            get
            {
                return this._contriId.HasValue;
            }
            set
            {
                if (value == !this._contriId.HasValue)
                {
                    this._contriId = value ? new uint?(this.contriId) : null;
                }
            }
        }

        /// <summary>
        /// Tag 7, even though the member is declared between other tags. Only the number in the
        /// attribute decides the field's identity on the wire.
        /// </summary>
        [ProtoMember(7, IsRequired=false, Name="contriId", DataFormat=DataFormat.TwosComplement)]
        public uint contriId
        {
            get
            {
                return (this._contriId ?? 0);
            }
            set
            {
                this._contriId = new uint?(value);
            }
        }

        [Browsable(false), XmlIgnore]
        public bool contriNumSpecified
        {
            get
            {
                return this._contriNum.HasValue;
            }
            set
            {
                if (value == !this._contriNum.HasValue)
                {
                    this._contriNum = value ? new uint?(this.contriNum) : null;
                }
            }
        }

        [ProtoMember(8, IsRequired=false, Name="contriNum", DataFormat=DataFormat.TwosComplement)]
        public uint contriNum
        {
            get
            {
                return (this._contriNum ?? 0);
            }
            set
            {
                this._contriNum = new uint?(value);
            }
        }

        [Browsable(false), XmlIgnore]
        public bool contriTimeSpecified
        {
            get
            {
                return this._contriTime.HasValue;
            }
            set
            {
                if (value == !this._contriTime.HasValue)
                {
                    this._contriTime = value ? new uint?(this.contriTime) : null;
                }
            }
        }

        [ProtoMember(6, IsRequired=false, Name="contriTime", DataFormat=DataFormat.TwosComplement)]
        public uint contriTime
        {
            get
            {
                return (this._contriTime ?? 0);
            }
            set
            {
                this._contriTime = new uint?(value);
            }
        }

        /// <summary>
        /// Tag 1. The 0L literal converts to ulong, so an unset id reads as 0, the same as a stored
        /// zero.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="roleId", DataFormat=DataFormat.TwosComplement)]
        public ulong roleId
        {
            get
            {
                return (this._roleId ?? 0L);
            }
            set
            {
                this._roleId = new ulong?(value);
            }
        }

        [Browsable(false), XmlIgnore]
        public bool roleIdSpecified
        {
            get
            {
                return this._roleId.HasValue;
            }
            set
            {
                if (value == !this._roleId.HasValue)
                {
                    this._roleId = value ? new ulong?(this.roleId) : null;
                }
            }
        }

        /// <summary>
        /// DataFormat.Default makes the array a length-prefixed bytes field. Coalescing to null in
        /// the getter only returns the stored reference unchanged.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="roleName", DataFormat=DataFormat.Default)]
        public byte[] roleName
        {
            get
            {
                return (this._roleName ?? null);
            }
            set
            {
                this._roleName = value;
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool roleNameSpecified
        {
            get
            {
                return (this._roleName != null);
            }
            set
            {
                // Presence is tested with a null check. Setting false drops the array, so roleName
                // then reads null. Setting true keeps whatever array is already held.
                if (value == (this._roleName == null))
                {
                    this._roleName = value ? this.roleName : null;
                }
            }
        }
    }

    /// <summary>
    /// Holds nine optional fields with tags 1 to 9: eight unsigned integers and one bool. It
    /// follows the same presence pattern as the class above, with a ShouldSerialize, Reset and
    /// Specified member for each field.
    /// </summary>
    [Serializable, ProtoContract(Name="GuildInstanceData")]
    public class GuildInstanceData : IExtensible
    {
        private uint? _activityId;
        private uint? _curDefiniteTime;
        private uint? _curOpenedMode;
        /// <summary>
        /// This is the only non-integer value field in the class. An unset value reads as false, so
        /// defTimeSetFlagSpecified is the only way to tell a stored false from no value.
        /// </summary>
        private bool? _defTimeSetFlag;
        private uint? _definiteMode;
        private uint? _definiteTime;
        private uint? _lastDefRefreshTime;
        private uint? _lastInstId;
        private uint? _lastTime;
        /// <summary>
        /// Holds fields with undeclared tags, created on demand, so a message read and written
        /// again keeps them.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Returning false leaves tag 1 out of the output entirely. A reader then sees activityId
        /// as unset and its getter yields 0.
        /// </summary>
        private bool ShouldSerializeactivityId()
        {
            return this.activityIdSpecified;
        }

        private bool ShouldSerializecurDefiniteTime()
        {
            return this.curDefiniteTimeSpecified;
        }

        private bool ShouldSerializecurOpenedMode()
        {
            return this.curOpenedModeSpecified;
        }

        private bool ShouldSerializedefiniteMode()
        {
            return this.definiteModeSpecified;
        }

        private bool ShouldSerializedefiniteTime()
        {
            return this.definiteTimeSpecified;
        }

        private bool ShouldSerializedefTimeSetFlag()
        {
            return this.defTimeSetFlagSpecified;
        }

        private bool ShouldSerializelastDefRefreshTime()
        {
            return this.lastDefRefreshTimeSpecified;
        }

        private bool ShouldSerializelastInstId()
        {
            return this.lastInstIdSpecified;
        }

        private bool ShouldSerializelastTime()
        {
            return this.lastTimeSpecified;
        }

        /// <summary>
        /// After this runs, activityIdSpecified is false and the field's last value is gone, not
        /// merely hidden.
        /// </summary>
        private void ResetactivityId()
        {
            this.activityIdSpecified = false;
        }

        private void ResetcurDefiniteTime()
        {
            this.curDefiniteTimeSpecified = false;
        }

        private void ResetcurOpenedMode()
        {
            this.curOpenedModeSpecified = false;
        }

        private void ResetdefiniteMode()
        {
            this.definiteModeSpecified = false;
        }

        private void ResetdefiniteTime()
        {
            this.definiteTimeSpecified = false;
        }

        private void ResetdefTimeSetFlag()
        {
            this.defTimeSetFlagSpecified = false;
        }

        private void ResetlastDefRefreshTime()
        {
            this.lastDefRefreshTimeSpecified = false;
        }

        private void ResetlastInstId()
        {
            this.lastInstIdSpecified = false;
        }

        private void ResetlastTime()
        {
            this.lastTimeSpecified = false;
        }

        [XmlIgnore, Browsable(false)]
        public bool activityIdSpecified
        {
            get
            {
                return this._activityId.HasValue;
            }
            set
            {
                // Clearing loses the stored value. If activityId was 12 and this flag is set to
                // false, _activityId becomes null and activityId reads 0. Setting the flag back to
                // true then stores 0, not 12.
                if (value == !this._activityId.HasValue)
                {
                    this._activityId = value ? new uint?(this.activityId) : null;
                }
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool curDefiniteTimeSpecified
        {
            get
            {
                return this._curDefiniteTime.HasValue;
            }
            set
            {
                if (value == !this._curDefiniteTime.HasValue)
                {
                    this._curDefiniteTime = value ? new uint?(this.curDefiniteTime) : null;
                }
            }
        }

        [Browsable(false), XmlIgnore]
        public bool curOpenedModeSpecified
        {
            get
            {
                return this._curOpenedMode.HasValue;
            }
            set
            {
                if (value == !this._curOpenedMode.HasValue)
                {
                    this._curOpenedMode = value ? new uint?(this.curOpenedMode) : null;
                }
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool definiteModeSpecified
        {
            get
            {
                return this._definiteMode.HasValue;
            }
            set
            {
                if (value == !this._definiteMode.HasValue)
                {
                    this._definiteMode = value ? new uint?(this.definiteMode) : null;
                }
            }
        }

        [Browsable(false), XmlIgnore]
        public bool definiteTimeSpecified
        {
            get
            {
                return this._definiteTime.HasValue;
            }
            set
            {
                if (value == !this._definiteTime.HasValue)
                {
                    this._definiteTime = value ? new uint?(this.definiteTime) : null;
                }
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool defTimeSetFlagSpecified
        {
            get
            {
                return this._defTimeSetFlag.HasValue;
            }
            set
            {
                // With _defTimeSetFlag null, setting true stores false, the getter's default. The
                // field becomes present with the value false and will be written on the wire.
                if (value == !this._defTimeSetFlag.HasValue)
                {
                    this._defTimeSetFlag = value ? new bool?(this.defTimeSetFlag) : null;
                }
            }
        }

        [Browsable(false), XmlIgnore]
        public bool lastDefRefreshTimeSpecified
        {
            get
            {
                return this._lastDefRefreshTime.HasValue;
            }
            set
            {
                if (value == !this._lastDefRefreshTime.HasValue)
                {
                    this._lastDefRefreshTime = value ? new uint?(this.lastDefRefreshTime) : null;
                }
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool lastInstIdSpecified
        {
            get
            {
                return this._lastInstId.HasValue;
            }
            set
            {
                if (value == !this._lastInstId.HasValue)
                {
                    this._lastInstId = value ? new uint?(this.lastInstId) : null;
                }
            }
        }

        [Browsable(false), XmlIgnore]
        public bool lastTimeSpecified
        {
            get
            {
                return this._lastTime.HasValue;
            }
            set
            {
                if (value == !this._lastTime.HasValue)
                {
                    this._lastTime = value ? new uint?(this.lastTime) : null;
                }
            }
        }

        /// <summary>
        /// Tag 5. The setter wraps the value in a new nullable, so even 0 makes
        /// definiteTimeSpecified true.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="definiteTime", DataFormat=DataFormat.TwosComplement)]
        public uint definiteTime
        {
            get
            {
                return (this._definiteTime ?? 0);
            }
            set
            {
                this._definiteTime = new uint?(value);
            }
        }

        [ProtoMember(4, IsRequired=false, Name="curOpenedMode", DataFormat=DataFormat.TwosComplement)]
        public uint curOpenedMode
        {
            get
            {
                return (this._curOpenedMode ?? 0);
            }
            set
            {
                this._curOpenedMode = new uint?(value);
            }
        }

        [ProtoMember(8, IsRequired=false, Name="curDefiniteTime", DataFormat=DataFormat.TwosComplement)]
        public uint curDefiniteTime
        {
            get
            {
                return (this._curDefiniteTime ?? 0);
            }
            set
            {
                this._curDefiniteTime = new uint?(value);
            }
        }

        /// <summary>
        /// DataFormat.Default encodes the bool as a varint of 0 or 1. The setter marks the field
        /// present for either value.
        /// </summary>
        [ProtoMember(9, IsRequired=false, Name="defTimeSetFlag", DataFormat=DataFormat.Default)]
        public bool defTimeSetFlag
        {
            get
            {
                return (this._defTimeSetFlag ?? false);
            }
            set
            {
                this._defTimeSetFlag = new bool?(value);
            }
        }

        /// <summary>
        /// Tag 1, the lowest in this class. As with every field here, a value is written only when
        /// the field is present.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="activityId", DataFormat=DataFormat.TwosComplement)]
        public uint activityId
        {
            get
            {
                return (this._activityId ?? 0);
            }
            set
            {
                this._activityId = new uint?(value);
            }
        }

        [ProtoMember(6, IsRequired=false, Name="definiteMode", DataFormat=DataFormat.TwosComplement)]
        public uint definiteMode
        {
            get
            {
                return (this._definiteMode ?? 0);
            }
            set
            {
                this._definiteMode = new uint?(value);
            }
        }

        /// <summary>
        /// Tag 7. When unset, the getter yields 0 and ShouldSerializelastDefRefreshTime keeps it
        /// off the wire.
        /// </summary>
        [ProtoMember(7, IsRequired=false, Name="lastDefRefreshTime", DataFormat=DataFormat.TwosComplement)]
        public uint lastDefRefreshTime
        {
            get
            {
                return (this._lastDefRefreshTime ?? 0);
            }
            set
            {
                this._lastDefRefreshTime = new uint?(value);
            }
        }

        [ProtoMember(3, IsRequired=false, Name="lastInstId", DataFormat=DataFormat.TwosComplement)]
        public uint lastInstId
        {
            get
            {
                return (this._lastInstId ?? 0);
            }
            set
            {
                this._lastInstId = new uint?(value);
            }
        }

        [ProtoMember(2, IsRequired=false, Name="lastTime", DataFormat=DataFormat.TwosComplement)]
        public uint lastTime
        {
            get
            {
                return (this._lastTime ?? 0);
            }
            set
            {
                this._lastTime = new uint?(value);
            }
        }
    }

    /// <summary>
    /// Holds six optional fields with tags 1 to 6: five uint values and one ulong in totalContri.
    /// Presence, defaults and the serialization hooks follow the same pattern as the two classes
    /// above.
    /// </summary>
    [Serializable, ProtoContract(Name="GuildStatData")]
    public class GuildStatData : IExtensible
    {
        private uint? _actCount;
        private uint? _dayContri;
        private uint? _dayContriCount;
        private uint? _lastActiveTime;
        private uint? _lastStatRefreshTime;
        /// <summary>
        /// This is the only ulong in this class, so it holds values that a uint field would not.
        /// </summary>
        private ulong? _totalContri;
        /// <summary>
        /// Lazily created store for fields with undeclared tags, kept so they can be written back
        /// unchanged.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Consulted by protobuf-net before writing tag 1. A false result omits the field instead
        /// of encoding 0.
        /// </summary>
        private bool ShouldSerializeactCount()
        {
            return this.actCountSpecified;
        }

        private bool ShouldSerializedayContri()
        {
            return this.dayContriSpecified;
        }

        private bool ShouldSerializedayContriCount()
        {
            return this.dayContriCountSpecified;
        }

        private bool ShouldSerializelastActiveTime()
        {
            return this.lastActiveTimeSpecified;
        }

        private bool ShouldSerializelastStatRefreshTime()
        {
            return this.lastStatRefreshTimeSpecified;
        }

        private bool ShouldSerializetotalContri()
        {
            return this.totalContriSpecified;
        }

        /// <summary>
        /// Clearing goes through actCountSpecified, which sets _actCount to null only if it
        /// currently has a value.
        /// </summary>
        private void ResetactCount()
        {
            this.actCountSpecified = false;
        }

        private void ResetdayContri()
        {
            this.dayContriSpecified = false;
        }

        private void ResetdayContriCount()
        {
            this.dayContriCountSpecified = false;
        }

        private void ResetlastActiveTime()
        {
            this.lastActiveTimeSpecified = false;
        }

        private void ResetlastStatRefreshTime()
        {
            this.lastStatRefreshTimeSpecified = false;
        }

        private void ResettotalContri()
        {
            this.totalContriSpecified = false;
        }

        [Browsable(false), XmlIgnore]
        public bool actCountSpecified
        {
            get
            {
                return this._actCount.HasValue;
            }
            set
            {
                if (value == !this._actCount.HasValue)
                {
                    // Setting true on an unset count stores 0. Setting true on a stored count
                    // leaves it as it is.
                    this._actCount = value ? new uint?(this.actCount) : null;
                }
            }
        }

        [Browsable(false), XmlIgnore]
        public bool dayContriCountSpecified
        {
            get
            {
                return this._dayContriCount.HasValue;
            }
            set
            {
                if (value == !this._dayContriCount.HasValue)
                {
                    this._dayContriCount = value ? new uint?(this.dayContriCount) : null;
                }
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool dayContriSpecified
        {
            get
            {
                return this._dayContri.HasValue;
            }
            set
            {
                if (value == !this._dayContri.HasValue)
                {
                    this._dayContri = value ? new uint?(this.dayContri) : null;
                }
            }
        }

        [Browsable(false), XmlIgnore]
        public bool lastActiveTimeSpecified
        {
            get
            {
                return this._lastActiveTime.HasValue;
            }
            set
            {
                if (value == !this._lastActiveTime.HasValue)
                {
                    this._lastActiveTime = value ? new uint?(this.lastActiveTime) : null;
                }
            }
        }

        [Browsable(false), XmlIgnore]
        public bool lastStatRefreshTimeSpecified
        {
            get
            {
                return this._lastStatRefreshTime.HasValue;
            }
            set
            {
                if (value == !this._lastStatRefreshTime.HasValue)
                {
                    // When this becomes true on an unset field, it stores the getter's default of
                    // 0, which is then written as a real value.
                    this._lastStatRefreshTime = value ? new uint?(this.lastStatRefreshTime) : null;
                }
            }
        }

        [ProtoMember(6, IsRequired=false, Name="lastActiveTime", DataFormat=DataFormat.TwosComplement)]
        public uint lastActiveTime
        {
            get
            {
                return (this._lastActiveTime ?? 0);
            }
            set
            {
                this._lastActiveTime = new uint?(value);
            }
        }

        [ProtoMember(5, IsRequired=false, Name="lastStatRefreshTime", DataFormat=DataFormat.TwosComplement)]
        public uint lastStatRefreshTime
        {
            get
            {
                return (this._lastStatRefreshTime ?? 0);
            }
            set
            {
                this._lastStatRefreshTime = new uint?(value);
            }
        }

        [Browsable(false), XmlIgnore]
        public bool totalContriSpecified
        {
            get
            {
                return this._totalContri.HasValue;
            }
            set
            {
                if (value == !this._totalContri.HasValue)
                {
                    // This rebuilds the nullable as ulong? from the getter. Setting true on an
                    // unset total therefore stores 0UL and marks it present.
                    this._totalContri = value ? new ulong?(this.totalContri) : null;
                }
            }
        }

        [ProtoMember(1, IsRequired=false, Name="actCount", DataFormat=DataFormat.TwosComplement)]
        public uint actCount
        {
            get
            {
                return (this._actCount ?? 0);
            }
            set
            {
                this._actCount = new uint?(value);
            }
        }

        [ProtoMember(4, IsRequired=false, Name="dayContriCount", DataFormat=DataFormat.TwosComplement)]
        public uint dayContriCount
        {
            get
            {
                return (this._dayContriCount ?? 0);
            }
            set
            {
                this._dayContriCount = new uint?(value);
            }
        }

        [ProtoMember(3, IsRequired=false, Name="dayContri", DataFormat=DataFormat.TwosComplement)]
        public uint dayContri
        {
            get
            {
                return (this._dayContri ?? 0);
            }
            set
            {
                this._dayContri = new uint?(value);
            }
        }

        /// <summary>
        /// Tag 2. The class does no arithmetic on this value. It only stores what the setter
        /// receives and returns it, or 0 when unset.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="totalContri", DataFormat=DataFormat.TwosComplement)]
        public ulong totalContri
        {
            get
            {
                return (this._totalContri ?? 0L);
            }
            set
            {
                this._totalContri = new ulong?(value);
            }
        }
    }
}
