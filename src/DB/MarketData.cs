/*
 * Holds one market listing as a protobuf-net message: scalar fields such as the seller role, price
 * and counts, plus an optional nested item, pet or horse record. Each scalar lives in a nullable
 * field so the object can tell "never set" from "set to zero". The public property reads zero or
 * false in both cases, while the matching Specified flag reports whether a value is present. The
 * ShouldSerialize methods pass that flag to the serializer, so a field is written only after a
 * setter or a true Specified flag has given it a value. Reference members use null for absence
 * instead. Fields that the contract does not declare survive a round trip through the extension
 * object.
 */
namespace DB
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;
    
    /// <summary>
    /// The contract name and the ProtoMember tag numbers, not property names or their order,
    /// identify the fields in encoded data, so changing a tag breaks reading of data already
    /// stored.
    /// </summary>
    [Serializable, ProtoContract(Name="MarketData")]
    public class MarketData : IExtensible
    {
        /// <summary>
        /// Null means the field was never set or was cleared through idSpecified; only then is it
        /// left out of the encoded message.
        /// </summary>
        private ulong? _id;
        private ulong? _roleId;
        private uint? _onSaleTime;
        private uint? _price;
        private uint? _count;
        private uint? _maxCount;
        private uint? _pos;
        /// <summary>
        /// The three nested records have no presence flag: null is absence, and a non-null value is
        /// written as a length-prefixed sub-message.
        /// </summary>
        private ItemData _item;
        private PetData _pet;
        private int? _marketClass;
        private bool? _anonymity;
        private global::Proto.HorseData _horse;
        private uint? _noticeTime;
        /// <summary>
        /// Holds unknown fields met while decoding; stays null until the serializer asks for it
        /// with createIfMissing true.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;

        public MarketData()
        {
        }

        /// <summary>
        /// Unsigned 64-bit value written as a plain varint: small ids take one byte, while values
        /// at or above 2^63 need the full ten.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement)]
        public ulong id
        {
            // Reads 0 both when unset and when explicitly set to 0; check idSpecified to tell the
            // two apart.
            get
            {
                ulong? nullable = this._id;
                if (!nullable.HasValue)
                {
                    return 0L;
                }
                return nullable.GetValueOrDefault();
            }
            set
            {
                // Any assignment, including 0, marks the field present, so it is serialized from
                // then on.
                this._id = new ulong?(value);
            }
        }

        /// <summary>
        /// XmlIgnore keeps the flag from being written as its own XML element, and Browsable(false)
        /// hides it from property grids; it holds no state of its own beyond _id.
        /// </summary>
        [XmlIgnore, Browsable(false)]
        public bool idSpecified
        {
            get
            {
                return this._id.HasValue;
            }
            set
            {
                // The branch runs only when the flag would change. Trace: with _id null, setting
                // true stores the getter's current value, 0, so id becomes present as 0; with _id
                // 42, setting false clears it to null, and setting true while it holds 42 leaves
                // 42 alone.
                if (value == !this._id.HasValue)
                {
                    this._id = value ? new ulong?(this.id) : null;
                }
            }
        }

        /// <summary>
        /// Serializers that follow the ShouldSerialize naming convention call this to skip writing
        /// id while it is unset.
        /// </summary>
        private bool ShouldSerializeid()
        {
            return this.idSpecified;
        }

        /// <summary>
        /// Partner of ShouldSerializeid in the Reset pattern: clears id to null through the flag
        /// setter, after which id reads 0 and is no longer written.
        /// </summary>
        private void Resetid()
        {
            this.idSpecified = false;
        }

        /// <summary>
        /// Same presence rules as id; an unset roleId reads 0, which callers cannot distinguish
        /// from a real 0 without roleIdSpecified.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="roleId", DataFormat=DataFormat.TwosComplement)]
        public ulong roleId
        {
            get
            {
                ulong? nullable = this._roleId;
                if (!nullable.HasValue)
                {
                    return 0L;
                }
                return nullable.GetValueOrDefault();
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

        private bool ShouldSerializeroleId()
        {
            return this.roleIdSpecified;
        }

        private void ResetroleId()
        {
            this.roleIdSpecified = false;
        }

        /// <summary>
        /// uint fields are plain varints: a value below 128 takes one byte, 300 takes two, and the
        /// largest uint takes five.
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="onSaleTime", DataFormat=DataFormat.TwosComplement)]
        public uint onSaleTime
        {
            get
            {
                uint? nullable = this._onSaleTime;
                if (!nullable.HasValue)
                {
                    return 0;
                }
                return nullable.GetValueOrDefault();
            }
            set
            {
                this._onSaleTime = new uint?(value);
            }
        }

        [Browsable(false), XmlIgnore]
        public bool onSaleTimeSpecified
        {
            get
            {
                return this._onSaleTime.HasValue;
            }
            set
            {
                if (value == !this._onSaleTime.HasValue)
                {
                    this._onSaleTime = value ? new uint?(this.onSaleTime) : null;
                }
            }
        }

        private bool ShouldSerializeonSaleTime()
        {
            return this.onSaleTimeSpecified;
        }

        private void ResetonSaleTime()
        {
            this.onSaleTimeSpecified = false;
        }

        [ProtoMember(4, IsRequired=false, Name="price", DataFormat=DataFormat.TwosComplement)]
        public uint price
        {
            get
            {
                uint? nullable = this._price;
                if (!nullable.HasValue)
                {
                    return 0;
                }
                return nullable.GetValueOrDefault();
            }
            set
            {
                this._price = new uint?(value);
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool priceSpecified
        {
            get
            {
                return this._price.HasValue;
            }
            set
            {
                // Clearing priceSpecified and then setting it true again yields an explicit price
                // of 0, not the old value, because the clear discards the stored number.
                if (value == !this._price.HasValue)
                {
                    this._price = value ? new uint?(this.price) : null;
                }
            }
        }

        private bool ShouldSerializeprice()
        {
            return this.priceSpecified;
        }

        private void Resetprice()
        {
            this.priceSpecified = false;
        }

        [ProtoMember(5, IsRequired=false, Name="count", DataFormat=DataFormat.TwosComplement)]
        public uint count
        {
            get
            {
                uint? nullable = this._count;
                if (!nullable.HasValue)
                {
                    return 0;
                }
                return nullable.GetValueOrDefault();
            }
            set
            {
                this._count = new uint?(value);
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool countSpecified
        {
            get
            {
                return this._count.HasValue;
            }
            set
            {
                if (value == !this._count.HasValue)
                {
                    this._count = value ? new uint?(this.count) : null;
                }
            }
        }

        private bool ShouldSerializecount()
        {
            return this.countSpecified;
        }

        private void Resetcount()
        {
            this.countSpecified = false;
        }

        /// <summary>
        /// No check ties count to maxCount; each is stored and written independently.
        /// </summary>
        [ProtoMember(6, IsRequired=false, Name="maxCount", DataFormat=DataFormat.TwosComplement)]
        public uint maxCount
        {
            get
            {
                uint? nullable = this._maxCount;
                if (!nullable.HasValue)
                {
                    return 0;
                }
                return nullable.GetValueOrDefault();
            }
            set
            {
                this._maxCount = new uint?(value);
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool maxCountSpecified
        {
            get
            {
                return this._maxCount.HasValue;
            }
            set
            {
                if (value == !this._maxCount.HasValue)
                {
                    this._maxCount = value ? new uint?(this.maxCount) : null;
                }
            }
        }

        private bool ShouldSerializemaxCount()
        {
            return this.maxCountSpecified;
        }

        private void ResetmaxCount()
        {
            this.maxCountSpecified = false;
        }

        /// <summary>
        /// The tag is 8, not 7, and it is this number that marks pos in encoded data; the contract
        /// declares no member with tag 7.
        /// </summary>
        [ProtoMember(8, IsRequired=false, Name="pos", DataFormat=DataFormat.TwosComplement)]
        public uint pos
        {
            get
            {
                uint? nullable = this._pos;
                if (!nullable.HasValue)
                {
                    return 0;
                }
                return nullable.GetValueOrDefault();
            }
            set
            {
                this._pos = new uint?(value);
            }
        }

        [Browsable(false), XmlIgnore]
        public bool posSpecified
        {
            get
            {
                return this._pos.HasValue;
            }
            set
            {
                if (value == !this._pos.HasValue)
                {
                    this._pos = value ? new uint?(this.pos) : null;
                }
            }
        }

        private bool ShouldSerializepos()
        {
            return this.posSpecified;
        }

        private void Resetpos()
        {
            this.posSpecified = false;
        }

        /// <summary>
        /// DefaultValue(null) marks null as the default, so a null item is omitted on write;
        /// decoding a message without tag 9 leaves the property null.
        /// </summary>
        [DefaultValue((string) null), ProtoMember(9, IsRequired=false, Name="item", DataFormat=DataFormat.Default)]
        public ItemData item
        {
            get
            {
                return this._item;
            }
            set
            {
                this._item = value;
            }
        }

        /// <summary>
        /// Same null-means-absent rule as item, under tag 10.
        /// </summary>
        [DefaultValue((string) null), ProtoMember(10, IsRequired=false, Name="pet", DataFormat=DataFormat.Default)]
        public PetData pet
        {
            get
            {
                return this._pet;
            }
            set
            {
                this._pet = value;
            }
        }

        /// <summary>
        /// Signed but encoded as two's complement, not ZigZag: 5 takes one byte, while -1 is
        /// sign-extended to 64 bits and takes ten.
        /// </summary>
        [ProtoMember(11, IsRequired=false, Name="marketClass", DataFormat=DataFormat.TwosComplement)]
        public int marketClass
        {
            get
            {
                int? nullable = this._marketClass;
                if (!nullable.HasValue)
                {
                    return 0;
                }
                return nullable.GetValueOrDefault();
            }
            set
            {
                this._marketClass = new int?(value);
            }
        }

        [Browsable(false), XmlIgnore]
        public bool marketClassSpecified
        {
            get
            {
                return this._marketClass.HasValue;
            }
            set
            {
                if (value == !this._marketClass.HasValue)
                {
                    this._marketClass = value ? new int?(this.marketClass) : null;
                }
            }
        }

        private bool ShouldSerializemarketClass()
        {
            return this.marketClassSpecified;
        }

        private void ResetmarketClass()
        {
            this.marketClassSpecified = false;
        }

        /// <summary>
        /// Encoded as a varint 0 or 1; an unset value reads false, identical to an explicit false
        /// unless anonymitySpecified is checked.
        /// </summary>
        [ProtoMember(12, IsRequired=false, Name="anonymity", DataFormat=DataFormat.Default)]
        public bool anonymity
        {
            get
            {
                bool? nullable = this._anonymity;
                if (!nullable.HasValue)
                {
                    return false;
                }
                return nullable.GetValueOrDefault();
            }
            set
            {
                this._anonymity = new bool?(value);
            }
        }

        [Browsable(false), XmlIgnore]
        public bool anonymitySpecified
        {
            get
            {
                return this._anonymity.HasValue;
            }
            set
            {
                if (value == !this._anonymity.HasValue)
                {
                    this._anonymity = value ? new bool?(this.anonymity) : null;
                }
            }
        }

        private bool ShouldSerializeanonymity()
        {
            return this.anonymitySpecified;
        }

        private void Resetanonymity()
        {
            this.anonymitySpecified = false;
        }

        /// <summary>
        /// Refers to Proto.HorseData from the global namespace, so a type named Proto inside DB
        /// cannot shadow it; null means no horse and nothing is written.
        /// </summary>
        [ProtoMember(13, IsRequired=false, Name="horse", DataFormat=DataFormat.Default), DefaultValue((string) null)]
        public global::Proto.HorseData horse
        {
            get
            {
                return this._horse;
            }
            set
            {
                this._horse = value;
            }
        }

        /// <summary>
        /// Tag 14 is the highest in this contract; like onSaleTime, it stays out of the message
        /// while unset.
        /// </summary>
        [ProtoMember(14, IsRequired=false, Name="noticeTime", DataFormat=DataFormat.TwosComplement)]
        public uint noticeTime
        {
            get
            {
                uint? nullable = this._noticeTime;
                if (!nullable.HasValue)
                {
                    return 0;
                }
                return nullable.GetValueOrDefault();
            }
            set
            {
                this._noticeTime = new uint?(value);
            }
        }

        [Browsable(false), XmlIgnore]
        public bool noticeTimeSpecified
        {
            get
            {
                return this._noticeTime.HasValue;
            }
            set
            {
                if (value == !this._noticeTime.HasValue)
                {
                    this._noticeTime = value ? new uint?(this.noticeTime) : null;
                }
            }
        }

        private bool ShouldSerializenoticeTime()
        {
            return this.noticeTimeSpecified;
        }

        private void ResetnoticeTime()
        {
            this.noticeTimeSpecified = false;
        }

        /// <summary>
        /// Explicit interface implementation, so it is reachable only through an IExtensible
        /// reference; the library helper creates the extension object lazily and stores it back in
        /// the field through ref.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
