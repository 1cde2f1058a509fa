/*
 * Holds one body slot of another role as a protobuf-net message: a position, several optional
 * unsigned numbers, an optional nested OtherRoleItem and a repeated list of uints. Each optional
 * number keeps a nullable backing field, and its getter reads an absent field as 0. The matching
 * Specified property, ShouldSerialize method and Reset method all test or clear that same backing
 * field, and that decides whether the value is written. Unknown fields read from a message go into
 * an extension object, so they survive a read and write round trip.
 */
namespace Proto
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable, ProtoContract(Name="OtherRoleBody")]
    public class OtherRoleBody : IExtensible
    {
        // The body at a body position: this one when it sits there, otherwise null.
        public OtherRoleBody this[uint pos]
        {
            // Because bodyPos reads 0 when no position was ever set, asking for position 0 on a
            // fresh body returns this body rather than null. For example, a body with bodyPos 3
            // gives this for [3] and null for [0] or [4].
            get { return this.bodyPos == pos ? this : null; }
        }
        /// <summary>
        /// Null in any of these nullable fields means the field is absent from the message, which
        /// is not the same as a stored 0.
        /// </summary>
        private uint? _bodyPos;
        private uint? _enhancelvl;
        private uint? _powerOnlvl;
        private OtherRoleItem _equip;
        private uint? _enhanceLucky;
        private uint? _enhanceStep;
        private uint? _suitid;
        private uint? _attrlvl;
        /// <summary>
        /// Holds unknown fields and is created only on demand through the IExtensible member at the
        /// end of the class.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Readonly and created up front, so gemInfoId is never null; protobuf-net adds decoded
        /// items to this existing list in place because the property has no setter.
        /// </summary>
        private readonly List<uint> _gemInfoId = new List<uint>();

        /// <summary>
        /// Tag 1 on the wire, and TwosComplement writes the value as a plain varint. Tag numbers,
        /// not the order of members in the class, identify each field, so existing data reads back
        /// only while they stay unchanged.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="bodyPos", DataFormat=DataFormat.TwosComplement)]
        public uint bodyPos
        {
            get
            {
                uint? nullable = this._bodyPos;
                // An absent field reads as 0 here, so callers who must tell absent from an
                // explicit zero check bodyPosSpecified instead.
                return (nullable.HasValue ? nullable.GetValueOrDefault() : 0);
            }
            set
            {
                this._bodyPos = new uint?(value);
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool bodyPosSpecified
        {
            get
            {
                return this._bodyPos != null;
            }
            set
            {
                // Acts only when the requested state differs from the current one. Turning it on
                // for an absent field stores the getter's 0, which makes the field an explicit 0
                // that will be written. Turning it off sets the field to null, and asking for the
                // state it already has keeps any stored value.
                if (value == (this._bodyPos == null))
                {
                    this._bodyPos = value ? new uint?(this.bodyPos) : null;
                }
            }
        }

        /// <summary>
        /// protobuf-net finds this method by its name and uses it to leave the field out of the
        /// output when it is absent.
        /// </summary>
        private bool ShouldSerializebodyPos()
        {
            return this.bodyPosSpecified;
        }

        /// <summary>
        /// Found by name like ShouldSerialize; it clears the value back to absent through the
        /// Specified setter.
        /// </summary>
        private void ResetbodyPos()
        {
            this.bodyPosSpecified = false;
        }

        /// <summary>
        /// Tag 4 carries a nested message and has no Specified pair, so presence is simply a
        /// non-null reference and a null equip is not written.
        /// </summary>
        [DefaultValue((string) null), ProtoMember(4, IsRequired=false, Name="equip", DataFormat=DataFormat.Default)]
        public OtherRoleItem equip
        {
            get
            {
                return (this._equip ?? null);
            }
            set
            {
                this._equip = value;
            }
        }

        [ProtoMember(5, IsRequired=false, Name="enhanceLucky", DataFormat=DataFormat.TwosComplement)]
        public uint enhanceLucky
        {
            get
            {
                // After a read, a field that was not in the message stays null, so
                // enhanceLuckySpecified tells whether the sender included it at all.
                uint? nullable = this._enhanceLucky;
                return (nullable.HasValue ? nullable.GetValueOrDefault() : 0);
            }
            set
            {
                this._enhanceLucky = new uint?(value);
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool enhanceLuckySpecified
        {
            get
            {
                return this._enhanceLucky != null;
            }
            set
            {
                if (value == (this._enhanceLucky == null))
                {
                    this._enhanceLucky = value ? new uint?(this.enhanceLucky) : null;
                }
            }
        }

        private bool ShouldSerializeenhanceLucky()
        {
            return this.enhanceLuckySpecified;
        }

        private void ResetenhanceLucky()
        {
            this.enhanceLuckySpecified = false;
        }

        [ProtoMember(6, IsRequired=false, Name="enhanceStep", DataFormat=DataFormat.TwosComplement)]
        public uint enhanceStep
        {
            get
            {
                uint? nullable = this._enhanceStep;
                return (nullable.HasValue ? nullable.GetValueOrDefault() : 0);
            }
            set
            {
                this._enhanceStep = new uint?(value);
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool enhanceStepSpecified
        {
            get
            {
                return this._enhanceStep != null;
            }
            set
            {
                if (value == (this._enhanceStep == null))
                {
                    this._enhanceStep = value ? new uint?(this.enhanceStep) : null;
                }
            }
        }

        private bool ShouldSerializeenhanceStep()
        {
            return this.enhanceStepSpecified;
        }

        private void ResetenhanceStep()
        {
            this.enhanceStepSpecified = false;
        }

        /// <summary>
        /// Carries tag 2 although it appears after tags 5 and 6; only the number matters on the
        /// wire.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="enhancelvl", DataFormat=DataFormat.TwosComplement)]
        public uint enhancelvl
        {
            get
            {
                uint? nullable = this._enhancelvl;
                return (nullable.HasValue ? nullable.GetValueOrDefault() : 0);
            }
            set
            {
                this._enhancelvl = new uint?(value);
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool enhancelvlSpecified
        {
            get
            {
                return this._enhancelvl != null;
            }
            set
            {
                if (value == (this._enhancelvl == null))
                {
                    this._enhancelvl = value ? new uint?(this.enhancelvl) : null;
                }
            }
        }

        private bool ShouldSerializeenhancelvl()
        {
            return this.enhancelvlSpecified;
        }

        private void Resetenhancelvl()
        {
            this.enhancelvlSpecified = false;
        }

        /// <summary>
        /// Repeated field on tag 7 with no setter: callers change it through the returned list, and
        /// an empty list writes nothing.
        /// </summary>
        [ProtoMember(7, Name="gemInfoId", DataFormat=DataFormat.TwosComplement)]
        public List<uint> gemInfoId
        {
            get
            {
                return this._gemInfoId;
            }
        }

        /// <summary>
        /// The Specified, ShouldSerialize and Reset members for powerOnlvl (tag 3) come before its
        /// property; they pair with it by name, so their place in the class does not matter.
        /// </summary>
        [XmlIgnore, Browsable(false)]
        public bool powerOnlvlSpecified
        {
            get
            {
                return this._powerOnlvl != null;
            }
            set
            {
                if (value == (this._powerOnlvl == null))
                {
                    this._powerOnlvl = value ? new uint?(this.powerOnlvl) : null;
                }
            }
        }

        private bool ShouldSerializepowerOnlvl()
        {
            return this.powerOnlvlSpecified;
        }

        private void ResetpowerOnlvl()
        {
            this.powerOnlvlSpecified = false;
        }

        [ProtoMember(3, IsRequired=false, Name="powerOnlvl", DataFormat=DataFormat.TwosComplement)]
        public uint powerOnlvl
        {
            get
            {
                uint? nullable = this._powerOnlvl;
                return (nullable.HasValue ? nullable.GetValueOrDefault() : 0);
            }
            set
            {
                this._powerOnlvl = new uint?(value);
            }
        }

        /// <summary>
        /// suitid on tag 8 and attrlvl on tag 9 use the same nullable pattern, and suitid's
        /// Specified, ShouldSerialize and Reset members sit after attrlvl's.
        /// </summary>
        [ProtoMember(8, IsRequired=false, Name="suitid", DataFormat=DataFormat.TwosComplement)]
        public uint suitid
        {
            get
            {
                uint? nullable = this._suitid;
                return (nullable.HasValue ? nullable.GetValueOrDefault() : 0);
            }
            set
            {
                this._suitid = new uint?(value);
            }
        }

        [ProtoMember(9, IsRequired=false, Name="attrlvl", DataFormat=DataFormat.TwosComplement)]
        public uint attrlvl
        {
            get
            {
                uint? nullable = this._attrlvl;
                return (nullable.HasValue ? nullable.GetValueOrDefault() : 0);
            }
            set
            {
                this._attrlvl = new uint?(value);
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool attrlvlSpecified
        {
            get
            {
                return this._attrlvl != null;
            }
            set
            {
                if (value == (this._attrlvl == null))
                {
                    // Same rule as the other Specified setters: switching on an absent attrlvl
                    // stores 0, so it is then written as an explicit zero.
                    this._attrlvl = value ? new uint?(this.attrlvl) : null;
                }
            }
        }

        private bool ShouldSerializeattrlvl()
        {
            return this.attrlvlSpecified;
        }

        private void Resetattrlvl()
        {
            this.attrlvlSpecified = false;
        }

        [XmlIgnore, Browsable(false)]
        public bool suitidSpecified
        {
            get
            {
                return this._suitid != null;
            }
            set
            {
                if (value == (this._suitid == null))
                {
                    this._suitid = value ? new uint?(this.suitid) : null;
                }
            }
        }

        private bool ShouldSerializesuitid()
        {
            return this.suitidSpecified;
        }

        private void Resetsuitid()
        {
            this.suitidSpecified = false;
        }

        /// <summary>
        /// Passes the extension field by reference so that the helper can create it and store it
        /// here on first use when createIfMissing is true; with false it returns what is already
        /// stored, which may be null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
