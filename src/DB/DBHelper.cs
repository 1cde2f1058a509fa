/*
 * Defines four protobuf-net message contracts: ChargeData, SevenReward, SevenAchieve and
 * SevenDayAchieve. Together they carry optional uint and bool values and repeated lists through
 * serialization. Each scalar lives in a nullable backing field, so the class can tell "never set"
 * apart from a stored zero or false. The public getter hides that difference by returning 0 or
 * false, while the paired Specified property and the ShouldSerialize/Reset methods expose presence
 * to the serializer. Lists are created with the object and only mutated in place, and
 * SevenDayAchieve nests a list of SevenAchieve messages; each class keeps an extension slot for
 * fields it has no member for.
 */
using System;
using System.Collections.Generic;

namespace DB
{
    /// <summary>
    /// The contract Name fixes the message name protobuf-net uses for this type. [Serializable]
    /// additionally lets field-based .NET serializers copy the object, and those work on the
    /// nullable backing fields directly rather than through the properties.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name="ChargeData")]
    [Serializable]
    public class ChargeData : ProtoBuf.IExtensible
    {
        /// <summary>
        /// Null means the value was never set or was cleared through totalChargeSpecified. Any
        /// assignment through the property, even of 0, makes it non-null and so puts it on the
        /// wire.
        /// </summary>
        private uint? _totalCharge;
        /// <summary>
        /// Readonly and initialised here, so chargeNum is never null. protobuf-net adds decoded
        /// elements into this same instance instead of replacing it, so deserializing onto an
        /// object that already holds items adds to them.
        /// </summary>
        private readonly List<ulong> _chargeNum = new List<ulong>();
        /// <summary>
        /// This field and the nullable scalars after it up to _growTakeInfo2 follow the same
        /// null-means-unset rule as _totalCharge. Each is paired below with a property, a Specified
        /// flag and ShouldSerialize/Reset methods.
        /// </summary>
        private uint? _wCardBuyTime;
        private uint? _wCardTakeInfo;
        private uint? _mCardBuyTime;
        private uint? _mCardTakeInfo;
        private uint? _growBuyTime;
        private uint? _growTakeInfo;
        /// <summary>
        /// A nullable bool, so an explicit false can be told apart from never-set in storage, even
        /// though the getter maps both to false.
        /// </summary>
        private bool? _fcRewardReceived;
        private uint? _foreverCardBuyTime;
        private uint? _lastTakeTime;
        private uint? _privilegeCardBuyTime;
        private uint? _growBuyTime2;
        private uint? _growTakeInfo2;
        /// <summary>
        /// _growBuyTime3n and _growTakeInfo3n are independent lists. Nothing here keeps their
        /// lengths in step, so if callers pair them index by index they must keep the lengths
        /// matched themselves.
        /// </summary>
        private readonly List<uint> _growBuyTime3n = new List<uint>();
        private readonly List<uint> _growTakeInfo3n = new List<uint>();
        /// <summary>
        /// Holds data for incoming fields this contract has no member for, so it can be written
        /// back out. It stays null until requested with createIfMissing true.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Leaves every scalar unset and every list empty, so a freshly built instance writes no
        /// fields at all.
        /// </summary>
        public ChargeData()
        {
        }
        
        /// <summary>
        /// Field 1, optional, written as a plain varint. Because ShouldSerializetotalCharge exists,
        /// protobuf-net consults it and skips this member when it returns false.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(1, IsRequired=false, Name="totalCharge", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public uint totalCharge
        {
            get
            {
                // Reads the nullable once into a local and returns 0 when it is empty, so callers
                // never see null. A 0 result is therefore ambiguous between unset and a stored 0,
                // and only totalChargeSpecified tells them apart.
                uint? local = this._totalCharge;
                if (!local.HasValue)
                {
                    return 0;
                }
                // Reached only when HasValue is true, so this returns the stored value.
                return local.GetValueOrDefault();
            }
            set
            {
                // Every write marks the field as present. For example, totalCharge = 0 makes
                // totalChargeSpecified true, and that 0 is then serialized, unlike a never-set
                // field.
                this._totalCharge = new uint?(value);
            }
        }
        /// <summary>
        /// Browsable(false) keeps the flag out of property grids, and XmlIgnore stops XmlSerializer
        /// from emitting it as an element of its own. The flag is the switch between present and
        /// absent for totalCharge.
        /// </summary>
        [System.ComponentModel.Browsable(false), System.Xml.Serialization.XmlIgnore]
        public bool totalChargeSpecified
        {
            get
            {
                // Reports presence, not value: it is true after any assignment, even totalCharge =
                // 0.
                return this._totalCharge.HasValue;
            }
            set
            {
                // The comparison is true only when the request changes state: asking for true
                // while the field is null, or for false while it holds a value. Asking for true
                // when already set, or false when already unset, does nothing, so an existing
                // stored value is never overwritten here.
                if (value == (this._totalCharge == null))
                {
                    // Turning the flag on stores the current getter result, which is 0 because the
                    // field was null; turning it off discards the value. Example: totalCharge = 7,
                    // then totalChargeSpecified = false leaves null, and setting the flag back to
                    // true yields 0, not 7.
                    this._totalCharge = value ? new uint?(this.totalCharge) : null;
                }
            }
        }
        /// <summary>
        /// Name-matched hook that protobuf-net calls before writing field 1. Returning the
        /// Specified flag means an unset total is left out of the output.
        /// </summary>
        private bool ShouldSerializetotalCharge()
        {
            return this.totalChargeSpecified;
        }
        /// <summary>
        /// Name-matched hook for resetting the member. Clearing through the Specified setter
        /// returns the field to null rather than to a stored 0.
        /// </summary>
        private void ResettotalCharge()
        {
            this.totalChargeSpecified = false;
        }
        /// <summary>
        /// Repeated field 2 with no setter. Without IsPacked, each element is written with its own
        /// tag, and an empty list writes nothing, so an empty list and an absent field read back
        /// the same.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(2, Name="chargeNum", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public List<ulong> chargeNum
        {
            get
            {
                // Hands out the live list, so whatever callers add or remove is exactly what gets
                // serialized.
                return this._chargeNum;
            }
        }
        /// <summary>
        /// Field 4. Tag 3 belongs to fcRewardReceived further down, because protobuf-net matches
        /// incoming data by tag number, not by where a member is declared.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(4, IsRequired=false, Name="wCardBuyTime", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public uint wCardBuyTime
        {
            get
            {
                // Same unset-to-0 mapping as totalCharge, so a stored 0 and an unset field read
                // identically here.
                uint? local = this._wCardBuyTime;
                if (!local.HasValue)
                {
                    return 0;
                }
                return local.GetValueOrDefault();
            }
            set
            {
                // Assigning marks wCardBuyTime present even when the value is 0.
                this._wCardBuyTime = new uint?(value);
            }
        }
        [System.Xml.Serialization.XmlIgnore, System.ComponentModel.Browsable(false)]
        public bool wCardBuyTimeSpecified
        {
            get
            {
                return this._wCardBuyTime.HasValue;
            }
            set
            {
                // Only a real state change acts: true on a null field stores 0, and false on a set
                // field drops the stored value.
                if (value == (this._wCardBuyTime == null))
                {
                    this._wCardBuyTime = value ? new uint?(this.wCardBuyTime) : null;
                }
            }
        }
        private bool ShouldSerializewCardBuyTime()
        {
            return this.wCardBuyTimeSpecified;
        }
        /// <summary>
        /// Clears the stored value, so afterwards wCardBuyTime reads 0 and is omitted when
        /// serialized.
        /// </summary>
        private void ResetwCardBuyTime()
        {
            this.wCardBuyTimeSpecified = false;
        }
        /// <summary>
        /// Field 5, optional varint. Its presence is tracked apart from its value, just as for
        /// wCardBuyTime.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(5, IsRequired=false, Name="wCardTakeInfo", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public uint wCardTakeInfo
        {
            get
            {
                uint? local = this._wCardTakeInfo;
                if (!local.HasValue)
                {
                    return 0;
                }
                return local.GetValueOrDefault();
            }
            set
            {
                this._wCardTakeInfo = new uint?(value);
            }
        }
        [System.ComponentModel.Browsable(false), System.Xml.Serialization.XmlIgnore]
        public bool wCardTakeInfoSpecified
        {
            get
            {
                return this._wCardTakeInfo.HasValue;
            }
            set
            {
                // Example: a decoded message without field 5 leaves the field null. Setting
                // wCardTakeInfoSpecified = true then stores 0, and that 0 will be written.
                if (value == (this._wCardTakeInfo == null))
                {
                    this._wCardTakeInfo = value ? new uint?(this.wCardTakeInfo) : null;
                }
            }
        }
        private bool ShouldSerializewCardTakeInfo()
        {
            return this.wCardTakeInfoSpecified;
        }
        private void ResetwCardTakeInfo()
        {
            this.wCardTakeInfoSpecified = false;
        }
        /// <summary>
        /// Field 6. A value set here and later dropped with mCardBuyTimeSpecified = false cannot be
        /// recovered by switching the flag back on.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(6, IsRequired=false, Name="mCardBuyTime", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public uint mCardBuyTime
        {
            get
            {
                uint? local = this._mCardBuyTime;
                if (!local.HasValue)
                {
                    return 0;
                }
                return local.GetValueOrDefault();
            }
            set
            {
                this._mCardBuyTime = new uint?(value);
            }
        }
        [System.Xml.Serialization.XmlIgnore, System.ComponentModel.Browsable(false)]
        public bool mCardBuyTimeSpecified
        {
            get
            {
                return this._mCardBuyTime.HasValue;
            }
            set
            {
                if (value == (this._mCardBuyTime == null))
                {
                    this._mCardBuyTime = value ? new uint?(this.mCardBuyTime) : null;
                }
            }
        }
        /// <summary>
        /// Called by protobuf-net before writing field 6. When the value is unset, the field is
        /// simply absent from the bytes.
        /// </summary>
        private bool ShouldSerializemCardBuyTime()
        {
            return this.mCardBuyTimeSpecified;
        }
        private void ResetmCardBuyTime()
        {
            this.mCardBuyTimeSpecified = false;
        }
        /// <summary>
        /// Field 7. It is stored and serialized independently of mCardBuyTime, with no check here
        /// linking one to the other.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(7, IsRequired=false, Name="mCardTakeInfo", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public uint mCardTakeInfo
        {
            get
            {
                uint? local = this._mCardTakeInfo;
                if (!local.HasValue)
                {
                    return 0;
                }
                return local.GetValueOrDefault();
            }
            set
            {
                this._mCardTakeInfo = new uint?(value);
            }
        }
        [System.Xml.Serialization.XmlIgnore, System.ComponentModel.Browsable(false)]
        public bool mCardTakeInfoSpecified
        {
            get
            {
                return this._mCardTakeInfo.HasValue;
            }
            set
            {
                // True only for a state change, so re-asserting true keeps any existing
                // mCardTakeInfo value.
                if (value == (this._mCardTakeInfo == null))
                {
                    this._mCardTakeInfo = value ? new uint?(this.mCardTakeInfo) : null;
                }
            }
        }
        private bool ShouldSerializemCardTakeInfo()
        {
            return this.mCardTakeInfoSpecified;
        }
        private void ResetmCardTakeInfo()
        {
            this.mCardTakeInfoSpecified = false;
        }
        /// <summary>
        /// Field 8. growBuyTime, growBuyTime2 (field 13) and the list growBuyTime3n (field 15) are
        /// separate members, and nothing in this class copies or syncs values between them.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(8, IsRequired=false, Name="growBuyTime", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public uint growBuyTime
        {
            get
            {
                uint? local = this._growBuyTime;
                if (!local.HasValue)
                {
                    return 0;
                }
                return local.GetValueOrDefault();
            }
            set
            {
                this._growBuyTime = new uint?(value);
            }
        }
        [System.ComponentModel.Browsable(false), System.Xml.Serialization.XmlIgnore]
        public bool growBuyTimeSpecified
        {
            get
            {
                return this._growBuyTime.HasValue;
            }
            set
            {
                if (value == (this._growBuyTime == null))
                {
                    // Switching on from unset stores 0, the getter's default.
                    this._growBuyTime = value ? new uint?(this.growBuyTime) : null;
                }
            }
        }
        private bool ShouldSerializegrowBuyTime()
        {
            return this.growBuyTimeSpecified;
        }
        private void ResetgrowBuyTime()
        {
            this.growBuyTimeSpecified = false;
        }
        /// <summary>
        /// Field 9, with the same presence rules as the other optional uints.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(9, IsRequired=false, Name="growTakeInfo", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public uint growTakeInfo
        {
            get
            {
                uint? local = this._growTakeInfo;
                if (!local.HasValue)
                {
                    return 0;
                }
                return local.GetValueOrDefault();
            }
            set
            {
                this._growTakeInfo = new uint?(value);
            }
        }
        [System.Xml.Serialization.XmlIgnore, System.ComponentModel.Browsable(false)]
        public bool growTakeInfoSpecified
        {
            get
            {
                return this._growTakeInfo.HasValue;
            }
            set
            {
                // The guard is true only for a state change, so re-asserting true keeps whatever
                // growTakeInfo already holds.
                if (value == (this._growTakeInfo == null))
                {
                    this._growTakeInfo = value ? new uint?(this.growTakeInfo) : null;
                }
            }
        }
        private bool ShouldSerializegrowTakeInfo()
        {
            return this.growTakeInfoSpecified;
        }
        private void ResetgrowTakeInfo()
        {
            this.growTakeInfoSpecified = false;
        }
        /// <summary>
        /// Field 3, declared out of numeric order. DataFormat.Default encodes the bool as a 0 or 1
        /// varint.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(3, IsRequired=false, Name="fcRewardReceived", DataFormat=ProtoBuf.DataFormat.Default)]
        public bool fcRewardReceived
        {
            get
            {
                bool? local = this._fcRewardReceived;
                if (!local.HasValue)
                {
                    // Unset reads as false, so the getter alone cannot distinguish never-recorded
                    // from an explicit false; check fcRewardReceivedSpecified for that.
                    return false;
                }
                return local.GetValueOrDefault();
            }
            set
            {
                this._fcRewardReceived = new bool?(value);
            }
        }
        [System.Xml.Serialization.XmlIgnore, System.ComponentModel.Browsable(false)]
        public bool fcRewardReceivedSpecified
        {
            get
            {
                return this._fcRewardReceived.HasValue;
            }
            set
            {
                if (value == (this._fcRewardReceived == null))
                {
                    // Switching on from unset stores false, the getter's default, rather than
                    // true.
                    this._fcRewardReceived = value ? new bool?(this.fcRewardReceived) : null;
                }
            }
        }
        private bool ShouldSerializefcRewardReceived()
        {
            return this.fcRewardReceivedSpecified;
        }
        private void ResetfcRewardReceived()
        {
            this.fcRewardReceivedSpecified = false;
        }
        /// <summary>
        /// Field 10, an optional varint like the other uints in this class.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(10, IsRequired=false, Name="foreverCardBuyTime", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public uint foreverCardBuyTime
        {
            get
            {
                uint? local = this._foreverCardBuyTime;
                if (!local.HasValue)
                {
                    return 0;
                }
                return local.GetValueOrDefault();
            }
            set
            {
                this._foreverCardBuyTime = new uint?(value);
            }
        }
        [System.ComponentModel.Browsable(false), System.Xml.Serialization.XmlIgnore]
        public bool foreverCardBuyTimeSpecified
        {
            get
            {
                return this._foreverCardBuyTime.HasValue;
            }
            set
            {
                // Turning the flag on for an unset field stores 0; turning it off discards any
                // stored value.
                if (value == (this._foreverCardBuyTime == null))
                {
                    this._foreverCardBuyTime = value ? new uint?(this.foreverCardBuyTime) : null;
                }
            }
        }
        private bool ShouldSerializeforeverCardBuyTime()
        {
            return this.foreverCardBuyTimeSpecified;
        }
        private void ResetforeverCardBuyTime()
        {
            this.foreverCardBuyTimeSpecified = false;
        }
        /// <summary>
        /// Field 11. Once set, an explicit 0 is still written, so a reader can see lastTakeTime was
        /// recorded as 0 rather than missing.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(11, IsRequired=false, Name="lastTakeTime", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public uint lastTakeTime
        {
            get
            {
                uint? local = this._lastTakeTime;
                if (!local.HasValue)
                {
                    return 0;
                }
                return local.GetValueOrDefault();
            }
            set
            {
                this._lastTakeTime = new uint?(value);
            }
        }
        [System.Xml.Serialization.XmlIgnore, System.ComponentModel.Browsable(false)]
        public bool lastTakeTimeSpecified
        {
            get
            {
                return this._lastTakeTime.HasValue;
            }
            set
            {
                if (value == (this._lastTakeTime == null))
                {
                    this._lastTakeTime = value ? new uint?(this.lastTakeTime) : null;
                }
            }
        }
        private bool ShouldSerializelastTakeTime()
        {
            return this.lastTakeTimeSpecified;
        }
        private void ResetlastTakeTime()
        {
            this.lastTakeTimeSpecified = false;
        }
        /// <summary>
        /// Field 12, optional varint. Presence is tracked by the nullable field, and unset reads as
        /// 0.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(12, IsRequired=false, Name="privilegeCardBuyTime", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public uint privilegeCardBuyTime
        {
            get
            {
                uint? local = this._privilegeCardBuyTime;
                if (!local.HasValue)
                {
                    return 0;
                }
                return local.GetValueOrDefault();
            }
            set
            {
                this._privilegeCardBuyTime = new uint?(value);
            }
        }
        [System.ComponentModel.Browsable(false), System.Xml.Serialization.XmlIgnore]
        public bool privilegeCardBuyTimeSpecified
        {
            get
            {
                return this._privilegeCardBuyTime.HasValue;
            }
            set
            {
                // Acts only when the requested state differs from the current one.
                if (value == (this._privilegeCardBuyTime == null))
                {
                    this._privilegeCardBuyTime = value ? new uint?(this.privilegeCardBuyTime) : null;
                }
            }
        }
        private bool ShouldSerializeprivilegeCardBuyTime()
        {
            return this.privilegeCardBuyTimeSpecified;
        }
        private void ResetprivilegeCardBuyTime()
        {
            this.privilegeCardBuyTimeSpecified = false;
        }
        /// <summary>
        /// Field 13. It is independent of field 8 despite the similar name.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(13, IsRequired=false, Name="growBuyTime2", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public uint growBuyTime2
        {
            get
            {
                uint? local = this._growBuyTime2;
                if (!local.HasValue)
                {
                    return 0;
                }
                return local.GetValueOrDefault();
            }
            set
            {
                this._growBuyTime2 = new uint?(value);
            }
        }
        [System.Xml.Serialization.XmlIgnore, System.ComponentModel.Browsable(false)]
        public bool growBuyTime2Specified
        {
            get
            {
                return this._growBuyTime2.HasValue;
            }
            set
            {
                if (value == (this._growBuyTime2 == null))
                {
                    // Switching on from unset stores 0; switching off clears growBuyTime2 back to
                    // null.
                    this._growBuyTime2 = value ? new uint?(this.growBuyTime2) : null;
                }
            }
        }
        private bool ShouldSerializegrowBuyTime2()
        {
            return this.growBuyTime2Specified;
        }
        private void ResetgrowBuyTime2()
        {
            this.growBuyTime2Specified = false;
        }
        /// <summary>
        /// Field 14, an optional varint stored separately from field 9.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(14, IsRequired=false, Name="growTakeInfo2", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public uint growTakeInfo2
        {
            get
            {
                uint? local = this._growTakeInfo2;
                if (!local.HasValue)
                {
                    return 0;
                }
                return local.GetValueOrDefault();
            }
            set
            {
                this._growTakeInfo2 = new uint?(value);
            }
        }
        [System.ComponentModel.Browsable(false), System.Xml.Serialization.XmlIgnore]
        public bool growTakeInfo2Specified
        {
            get
            {
                return this._growTakeInfo2.HasValue;
            }
            set
            {
                if (value == (this._growTakeInfo2 == null))
                {
                    // The same state-change guard as every other Specified setter in this class.
                    this._growTakeInfo2 = value ? new uint?(this.growTakeInfo2) : null;
                }
            }
        }
        private bool ShouldSerializegrowTakeInfo2()
        {
            return this.growTakeInfo2Specified;
        }
        private void ResetgrowTakeInfo2()
        {
            this.growTakeInfo2Specified = false;
        }
        /// <summary>
        /// Repeated field 15 of uints, unpacked. Because it is get-only, protobuf-net fills the
        /// existing list during deserialization.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(15, Name="growBuyTime3n", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public List<uint> growBuyTime3n
        {
            get
            {
                return this._growBuyTime3n;
            }
        }
        /// <summary>
        /// Repeated field 16. Like field 15, it is never null, and an empty list reads back as
        /// empty.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(16, Name="growTakeInfo3n", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public List<uint> growTakeInfo3n
        {
            get
            {
                return this._growTakeInfo3n;
            }
        }
        /// <summary>
        /// Explicit interface implementation, so the extension slot is reachable only through an
        /// IExtensible reference. The ref lets the helper create the extension object on first
        /// demand and store it in the field. With createIfMissing false, it can return null when no
        /// unknown data has been read.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Three optional uints under tags 1 to 3. They use the same nullable-backing and Specified
    /// pattern as ChargeData, and the class has its own extension slot.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name="SevenReward")]
    [Serializable]
    public class SevenReward : ProtoBuf.IExtensible
    {
        /// <summary>
        /// Null means absent. The getters return 0 for unset, and assignments, even of 0, mark the
        /// value present.
        /// </summary>
        private uint? _receivedTime;
        private uint? _receivedTimes;
        private uint? _openTime;
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Starts with all three values unset, so an untouched instance serializes to nothing.
        /// </summary>
        public SevenReward()
        {
        }
        
        /// <summary>
        /// Field 1, optional varint. receivedTime and receivedTimes (field 2) are distinct members
        /// that differ only by a trailing s.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(1, IsRequired=false, Name="receivedTime", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public uint receivedTime
        {
            get
            {
                uint? local = this._receivedTime;
                if (!local.HasValue)
                {
                    return 0;
                }
                return local.GetValueOrDefault();
            }
            set
            {
                this._receivedTime = new uint?(value);
            }
        }
        [System.ComponentModel.Browsable(false), System.Xml.Serialization.XmlIgnore]
        public bool receivedTimeSpecified
        {
            get
            {
                return this._receivedTime.HasValue;
            }
            set
            {
                // Acts only on a state change; turning on an unset receivedTime stores 0.
                if (value == (this._receivedTime == null))
                {
                    this._receivedTime = value ? new uint?(this.receivedTime) : null;
                }
            }
        }
        private bool ShouldSerializereceivedTime()
        {
            return this.receivedTimeSpecified;
        }
        private void ResetreceivedTime()
        {
            this.receivedTimeSpecified = false;
        }
        /// <summary>
        /// Field 2, optional varint, with unset reading as 0.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(2, IsRequired=false, Name="receivedTimes", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public uint receivedTimes
        {
            get
            {
                uint? local = this._receivedTimes;
                if (!local.HasValue)
                {
                    return 0;
                }
                return local.GetValueOrDefault();
            }
            set
            {
                this._receivedTimes = new uint?(value);
            }
        }
        [System.ComponentModel.Browsable(false), System.Xml.Serialization.XmlIgnore]
        public bool receivedTimesSpecified
        {
            get
            {
                return this._receivedTimes.HasValue;
            }
            set
            {
                // Example: after receivedTimes = 3, setting receivedTimesSpecified = true leaves 3
                // in place because the guard is false. Setting receivedTimesSpecified = false then
                // clears it.
                if (value == (this._receivedTimes == null))
                {
                    this._receivedTimes = value ? new uint?(this.receivedTimes) : null;
                }
            }
        }
        private bool ShouldSerializereceivedTimes()
        {
            return this.receivedTimesSpecified;
        }
        private void ResetreceivedTimes()
        {
            this.receivedTimesSpecified = false;
        }
        /// <summary>
        /// Field 3, optional varint.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(3, IsRequired=false, Name="openTime", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public uint openTime
        {
            get
            {
                uint? local = this._openTime;
                if (!local.HasValue)
                {
                    return 0;
                }
                return local.GetValueOrDefault();
            }
            set
            {
                this._openTime = new uint?(value);
            }
        }
        [System.Xml.Serialization.XmlIgnore, System.ComponentModel.Browsable(false)]
        public bool openTimeSpecified
        {
            get
            {
                return this._openTime.HasValue;
            }
            set
            {
                if (value == (this._openTime == null))
                {
                    this._openTime = value ? new uint?(this.openTime) : null;
                }
            }
        }
        /// <summary>
        /// Gates field 3 on presence, so an unset openTime is omitted from the output.
        /// </summary>
        private bool ShouldSerializeopenTime()
        {
            return this.openTimeSpecified;
        }
        private void ResetopenTime()
        {
            this.openTimeSpecified = false;
        }
        /// <summary>
        /// The same extension hook as in ChargeData, backed by this class's own field.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    /// <summary>
    /// Five optional members under tags 1 to 5: a uint type, two bools, a uint counter and an open
    /// flag. This type is the element type of SevenDayAchieve.dayAchieve.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name="SevenAchieve")]
    [Serializable]
    public class SevenAchieve : ProtoBuf.IExtensible
    {
        /// <summary>
        /// Three of the five fields are nullable bools, so false and unset are distinct in storage
        /// but read the same through the getters.
        /// </summary>
        private uint? _type;
        private bool? _hasAchieved;
        private bool? _hasGot;
        private uint? _curProcess;
        private bool? _open;
        private ProtoBuf.IExtension extensionObject;
        public SevenAchieve()
        {
        }
        
        /// <summary>
        /// Field 1, optional varint. Unset reads as 0, so a caller that treats 0 as a meaningful
        /// type cannot tell it from absent without typeSpecified.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(1, IsRequired=false, Name="type", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public uint type
        {
            get
            {
                uint? local = this._type;
                if (!local.HasValue)
                {
                    return 0;
                }
                return local.GetValueOrDefault();
            }
            set
            {
                this._type = new uint?(value);
            }
        }
        [System.ComponentModel.Browsable(false), System.Xml.Serialization.XmlIgnore]
        public bool typeSpecified
        {
            get
            {
                return this._type.HasValue;
            }
            set
            {
                if (value == (this._type == null))
                {
                    // Switching on from unset stores 0; switching off drops the stored type.
                    this._type = value ? new uint?(this.type) : null;
                }
            }
        }
        private bool ShouldSerializetype()
        {
            return this.typeSpecified;
        }
        private void Resettype()
        {
            this.typeSpecified = false;
        }
        /// <summary>
        /// Field 2, a bool in the default 0 or 1 varint form.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(2, IsRequired=false, Name="hasAchieved", DataFormat=ProtoBuf.DataFormat.Default)]
        public bool hasAchieved
        {
            get
            {
                bool? local = this._hasAchieved;
                if (!local.HasValue)
                {
                    return false;
                }
                return local.GetValueOrDefault();
            }
            set
            {
                this._hasAchieved = new bool?(value);
            }
        }
        [System.Xml.Serialization.XmlIgnore, System.ComponentModel.Browsable(false)]
        public bool hasAchievedSpecified
        {
            get
            {
                return this._hasAchieved.HasValue;
            }
            set
            {
                if (value == (this._hasAchieved == null))
                {
                    // Turning the flag on for an unset field stores false.
                    this._hasAchieved = value ? new bool?(this.hasAchieved) : null;
                }
            }
        }
        private bool ShouldSerializehasAchieved()
        {
            return this.hasAchievedSpecified;
        }
        private void ResethasAchieved()
        {
            this.hasAchievedSpecified = false;
        }
        /// <summary>
        /// Field 3, independent of hasAchieved. No code here forces hasGot to follow hasAchieved.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(3, IsRequired=false, Name="hasGot", DataFormat=ProtoBuf.DataFormat.Default)]
        public bool hasGot
        {
            get
            {
                bool? local = this._hasGot;
                if (!local.HasValue)
                {
                    return false;
                }
                return local.GetValueOrDefault();
            }
            set
            {
                this._hasGot = new bool?(value);
            }
        }
        [System.ComponentModel.Browsable(false), System.Xml.Serialization.XmlIgnore]
        public bool hasGotSpecified
        {
            get
            {
                return this._hasGot.HasValue;
            }
            set
            {
                if (value == (this._hasGot == null))
                {
                    // Acts only on a state change, so an existing true or false is kept when the
                    // flag is re-asserted.
                    this._hasGot = value ? new bool?(this.hasGot) : null;
                }
            }
        }
        private bool ShouldSerializehasGot()
        {
            return this.hasGotSpecified;
        }
        private void ResethasGot()
        {
            this.hasGotSpecified = false;
        }
        /// <summary>
        /// Field 4, an optional uint counter with no upper bound enforced here.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(4, IsRequired=false, Name="curProcess", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public uint curProcess
        {
            get
            {
                uint? local = this._curProcess;
                if (!local.HasValue)
                {
                    return 0;
                }
                return local.GetValueOrDefault();
            }
            set
            {
                this._curProcess = new uint?(value);
            }
        }
        [System.ComponentModel.Browsable(false), System.Xml.Serialization.XmlIgnore]
        public bool curProcessSpecified
        {
            get
            {
                return this._curProcess.HasValue;
            }
            set
            {
                if (value == (this._curProcess == null))
                {
                    // Switching on from unset stores 0 as the counter.
                    this._curProcess = value ? new uint?(this.curProcess) : null;
                }
            }
        }
        private bool ShouldSerializecurProcess()
        {
            return this.curProcessSpecified;
        }
        private void ResetcurProcess()
        {
            this.curProcessSpecified = false;
        }
        /// <summary>
        /// Field 5. Like the other bools, clearing openSpecified makes the getter read false again.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(5, IsRequired=false, Name="open", DataFormat=ProtoBuf.DataFormat.Default)]
        public bool open
        {
            get
            {
                bool? local = this._open;
                if (!local.HasValue)
                {
                    return false;
                }
                return local.GetValueOrDefault();
            }
            set
            {
                this._open = new bool?(value);
            }
        }
        [System.Xml.Serialization.XmlIgnore, System.ComponentModel.Browsable(false)]
        public bool openSpecified
        {
            get
            {
                return this._open.HasValue;
            }
            set
            {
                if (value == (this._open == null))
                {
                    this._open = value ? new bool?(this.open) : null;
                }
            }
        }
        private bool ShouldSerializeopen()
        {
            return this.openSpecified;
        }
        private void Resetopen()
        {
            this.openSpecified = false;
        }
        /// <summary>
        /// Extension hook for SevenAchieve. Unknown fields inside a nested element are kept on that
        /// element instance.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Wraps a single repeated field of SevenAchieve messages. Each element is written as its own
    /// length-delimited sub-message under tag 1.
    /// </summary>
    [ProtoBuf.ProtoContractAttribute(Name="SevenDayAchieve")]
    [Serializable]
    public class SevenDayAchieve : ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly and created up front, so dayAchieve is never null. Deserialization adds one new
        /// SevenAchieve per incoming element.
        /// </summary>
        private readonly List<SevenAchieve> _dayAchieve = new List<SevenAchieve>();
        private ProtoBuf.IExtension extensionObject;
        public SevenDayAchieve()
        {
        }
        
        /// <summary>
        /// List order is the order on the wire, so element positions survive a round trip.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(1, Name="dayAchieve", DataFormat=ProtoBuf.DataFormat.Default)]
        public List<SevenAchieve> dayAchieve
        {
            get
            {
                return this._dayAchieve;
            }
        }
        /// <summary>
        /// Extension slot for the wrapper itself, separate from the slots of the contained
        /// elements.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
