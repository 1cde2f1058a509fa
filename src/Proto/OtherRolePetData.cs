/*
 * Carries the figures for another role's pet as a protobuf-net message: fifteen optional unsigned
 * fields, a byte-array name and a repeated list of skill ids, spread over tags 1 to 17 with each
 * tag used once. Each optional field keeps a nullable backing value, and null there means absent.
 * Each public property reads an absent field as 0, or as null for name. Its Specified,
 * ShouldSerialize and Reset members read or clear that same null state, so only fields that are
 * present are written. Unknown fields survive a round trip through an extension object.
 */
namespace Proto
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable, ProtoContract(Name="OtherRolePetData")]
    public class OtherRolePetData : IExtensible
    {
        /// <summary>
        /// Each of these stays null until it is assigned or read from the wire, and a null one is
        /// left out when writing.
        /// </summary>
        private uint? _cons;
        /// <summary>
        /// The name is kept as raw bytes, and this class applies no text encoding to it.
        /// </summary>
        private byte[] _name;
        private uint? _streRate;
        private uint? _dext;
        private uint? _dextRate;
        private uint? _gridNum;
        private uint? _growRate;
        private uint? _infoId;
        private uint? _inte;
        private uint? _inteRate;
        private uint? _level;
        private uint? _power;
        private uint? _step;
        private uint? _stre;
        private uint? _consRate;
        private uint? _color;
        /// <summary>
        /// Holds unknown fields and is created only on demand by the IExtensible member at the end
        /// of the class.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Readonly and created at construction, so skills is never null; decoded ids are added to
        /// this same list because the property has no setter.
        /// </summary>
        private readonly List<uint> _skills = new List<uint>();

        /// <summary>
        /// Tag 6. Tags, not the order of members here, decide the wire layout, so a tag must not be
        /// renumbered or reused while older data still has to read back.
        /// </summary>
        [ProtoMember(6, IsRequired=false, Name="cons", DataFormat=DataFormat.TwosComplement)]
        public uint cons
        {
            get
            {
                // Reads 0 for an absent field, so 0 here cannot tell missing from an explicit
                // zero; consSpecified can.
                uint? nullable = this._cons;
                return (nullable.HasValue ? nullable.GetValueOrDefault() : 0);
            }
            set
            {
                this._cons = new uint?(value);
            }
        }

        /// <summary>
        /// Tag 11. The four Rate fields use tags 9 to 12 for stre, dext, cons and inte in that
        /// order, while the four base values use tags 4 to 7 in the same order.
        /// </summary>
        [ProtoMember(11, IsRequired=false, Name="consRate", DataFormat=DataFormat.TwosComplement)]
        public uint consRate
        {
            get
            {
                uint? nullable = this._consRate;
                return (nullable.HasValue ? nullable.GetValueOrDefault() : 0);
            }
            set
            {
                this._consRate = new uint?(value);
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool consRateSpecified
        {
            get
            {
                return this._consRate != null;
            }
            set
            {
                // Acts only when the request differs from the current state. Example: with
                // consRate absent, setting consRateSpecified to true stores the getter's 0, so the
                // next write includes tag 11 with value 0. Setting it to false afterwards returns
                // the field to null, and the tag is dropped again.
                if (value == (this._consRate == null))
                {
                    this._consRate = value ? new uint?(this.consRate) : null;
                }
            }
        }

        /// <summary>
        /// protobuf-net looks up this method by name and writes consRate only when it returns true.
        /// </summary>
        private bool ShouldSerializeconsRate()
        {
            return this.consRateSpecified;
        }

        /// <summary>
        /// Found by name like ShouldSerialize; it returns consRate to absent through the Specified
        /// setter.
        /// </summary>
        private void ResetconsRate()
        {
            this.consRateSpecified = false;
        }

        [XmlIgnore, Browsable(false)]
        public bool consSpecified
        {
            get
            {
                return this._cons != null;
            }
            set
            {
                if (value == (this._cons == null))
                {
                    // Switching on an absent cons stores 0 as a real value; switching on a present
                    // one keeps what is there.
                    this._cons = value ? new uint?(this.cons) : null;
                }
            }
        }

        private bool ShouldSerializecons()
        {
            return this.consSpecified;
        }

        private void Resetcons()
        {
            this.consSpecified = false;
        }

        /// <summary>
        /// Tag 10. Its members appear before those of dext (tag 5), but the pairing of each
        /// property with its Specified, ShouldSerialize and Reset members goes by name alone.
        /// </summary>
        [ProtoMember(10, IsRequired=false, Name="dextRate", DataFormat=DataFormat.TwosComplement)]
        public uint dextRate
        {
            get
            {
                uint? nullable = this._dextRate;
                return (nullable.HasValue ? nullable.GetValueOrDefault() : 0);
            }
            set
            {
                this._dextRate = new uint?(value);
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool dextRateSpecified
        {
            get
            {
                return this._dextRate != null;
            }
            set
            {
                if (value == (this._dextRate == null))
                {
                    this._dextRate = value ? new uint?(this.dextRate) : null;
                }
            }
        }

        private bool ShouldSerializedextRate()
        {
            return this.dextRateSpecified;
        }

        private void ResetdextRate()
        {
            this.dextRateSpecified = false;
        }

        [ProtoMember(5, IsRequired=false, Name="dext", DataFormat=DataFormat.TwosComplement)]
        public uint dext
        {
            get
            {
                uint? nullable = this._dext;
                return (nullable.HasValue ? nullable.GetValueOrDefault() : 0);
            }
            set
            {
                this._dext = new uint?(value);
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool dextSpecified
        {
            get
            {
                return this._dext != null;
            }
            set
            {
                if (value == (this._dext == null))
                {
                    this._dext = value ? new uint?(this.dext) : null;
                }
            }
        }

        private bool ShouldSerializedext()
        {
            return this.dextSpecified;
        }

        private void Resetdext()
        {
            this.dextSpecified = false;
        }

        /// <summary>
        /// Tag 13. Like every uint field here it is written as an unsigned varint, so a small value
        /// takes one byte and the largest uint takes five.
        /// </summary>
        [ProtoMember(13, IsRequired=false, Name="gridNum", DataFormat=DataFormat.TwosComplement)]
        public uint gridNum
        {
            get
            {
                uint? nullable = this._gridNum;
                return (nullable.HasValue ? nullable.GetValueOrDefault() : 0);
            }
            set
            {
                this._gridNum = new uint?(value);
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool gridNumSpecified
        {
            get
            {
                return this._gridNum != null;
            }
            set
            {
                if (value == (this._gridNum == null))
                {
                    this._gridNum = value ? new uint?(this.gridNum) : null;
                }
            }
        }

        private bool ShouldSerializegridNum()
        {
            return this.gridNumSpecified;
        }

        private void ResetgridNum()
        {
            this.gridNumSpecified = false;
        }

        /// <summary>
        /// Tag 16 needs a two-byte field key on the wire: 16 shifted left by 3 bits is 128, which
        /// no longer fits in one varint byte.
        /// </summary>
        [ProtoMember(16, IsRequired=false, Name="growRate", DataFormat=DataFormat.TwosComplement)]
        public uint growRate
        {
            get
            {
                uint? nullable = this._growRate;
                return (nullable.HasValue ? nullable.GetValueOrDefault() : 0);
            }
            set
            {
                this._growRate = new uint?(value);
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool growRateSpecified
        {
            get
            {
                return this._growRate != null;
            }
            set
            {
                if (value == (this._growRate == null))
                {
                    this._growRate = value ? new uint?(this.growRate) : null;
                }
            }
        }

        private bool ShouldSerializegrowRate()
        {
            return this.growRateSpecified;
        }

        private void ResetgrowRate()
        {
            this.growRateSpecified = false;
        }

        [ProtoMember(1, IsRequired=false, Name="infoId", DataFormat=DataFormat.TwosComplement)]
        public uint infoId
        {
            get
            {
                // An absent infoId and an infoId of 0 read the same here; infoIdSpecified is the
                // only way to tell which one the sender meant.
                uint? nullable = this._infoId;
                return (nullable.HasValue ? nullable.GetValueOrDefault() : 0);
            }
            set
            {
                this._infoId = new uint?(value);
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool infoIdSpecified
        {
            get
            {
                return this._infoId != null;
            }
            set
            {
                if (value == (this._infoId == null))
                {
                    this._infoId = value ? new uint?(this.infoId) : null;
                }
            }
        }

        private bool ShouldSerializeinfoId()
        {
            return this.infoIdSpecified;
        }

        private void ResetinfoId()
        {
            this.infoIdSpecified = false;
        }

        [ProtoMember(7, IsRequired=false, Name="inte", DataFormat=DataFormat.TwosComplement)]
        public uint inte
        {
            get
            {
                uint? nullable = this._inte;
                return (nullable.HasValue ? nullable.GetValueOrDefault() : 0);
            }
            set
            {
                this._inte = new uint?(value);
            }
        }

        /// <summary>
        /// Tag 12. Its Specified, ShouldSerialize and Reset members follow this property, and they
        /// come before those of inte.
        /// </summary>
        [ProtoMember(12, IsRequired=false, Name="inteRate", DataFormat=DataFormat.TwosComplement)]
        public uint inteRate
        {
            get
            {
                uint? nullable = this._inteRate;
                return (nullable.HasValue ? nullable.GetValueOrDefault() : 0);
            }
            set
            {
                this._inteRate = new uint?(value);
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool inteRateSpecified
        {
            get
            {
                return this._inteRate != null;
            }
            set
            {
                if (value == (this._inteRate == null))
                {
                    this._inteRate = value ? new uint?(this.inteRate) : null;
                }
            }
        }

        private bool ShouldSerializeinteRate()
        {
            return this.inteRateSpecified;
        }

        private void ResetinteRate()
        {
            this.inteRateSpecified = false;
        }

        [XmlIgnore, Browsable(false)]
        public bool inteSpecified
        {
            get
            {
                return this._inte != null;
            }
            set
            {
                if (value == (this._inte == null))
                {
                    this._inte = value ? new uint?(this.inte) : null;
                }
            }
        }

        private bool ShouldSerializeinte()
        {
            return this.inteSpecified;
        }

        private void Resetinte()
        {
            this.inteSpecified = false;
        }

        /// <summary>
        /// Tag 2. It follows the same rules as the other uint fields: getter 0 when absent, written
        /// only when present.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="level", DataFormat=DataFormat.TwosComplement)]
        public uint level
        {
            get
            {
                uint? nullable = this._level;
                return (nullable.HasValue ? nullable.GetValueOrDefault() : 0);
            }
            set
            {
                this._level = new uint?(value);
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool levelSpecified
        {
            get
            {
                return this._level != null;
            }
            set
            {
                if (value == (this._level == null))
                {
                    this._level = value ? new uint?(this.level) : null;
                }
            }
        }

        private bool ShouldSerializelevel()
        {
            return this.levelSpecified;
        }

        private void Resetlevel()
        {
            this.levelSpecified = false;
        }

        /// <summary>
        /// Unlike the uint fields, turning this on while name is null stores this.name, which is
        /// still null, so it stays false; name becomes present only when a non-null array is
        /// assigned. Turning it off drops the stored array reference.
        /// </summary>
        [XmlIgnore, Browsable(false)]
        public bool nameSpecified
        {
            get
            {
                return (this._name != null);
            }
            set
            {
                if (value == (this._name == null))
                {
                    this._name = value ? this.name : null;
                }
            }
        }

        private bool ShouldSerializename()
        {
            return this.nameSpecified;
        }

        private void Resetname()
        {
            this.nameSpecified = false;
        }

        /// <summary>
        /// Tag 3. Assigning stores the caller's array reference as it is, so later changes to that
        /// array show in this property and in what gets written. An empty array counts as present
        /// and a null one as absent.
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="name", DataFormat=DataFormat.Default)]
        public byte[] name
        {
            get
            {
                return (this._name ?? null);
            }
            set
            {
                this._name = value;
            }
        }

        /// <summary>
        /// Repeated field on tag 14 with no setter, so callers change it through the returned list,
        /// and an empty list writes nothing.
        /// </summary>
        [ProtoMember(14, Name="skills", DataFormat=DataFormat.TwosComplement)]
        public List<uint> skills
        {
            get
            {
                return this._skills;
            }
        }

        /// <summary>
        /// Tag 15 is the highest tag that still fits a one-byte field key, since 15 shifted left by
        /// 3 bits is 120.
        /// </summary>
        [ProtoMember(15, IsRequired=false, Name="power", DataFormat=DataFormat.TwosComplement)]
        public uint power
        {
            get
            {
                uint? nullable = this._power;
                return (nullable.HasValue ? nullable.GetValueOrDefault() : 0);
            }
            set
            {
                this._power = new uint?(value);
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool powerSpecified
        {
            get
            {
                return this._power != null;
            }
            set
            {
                if (value == (this._power == null))
                {
                    this._power = value ? new uint?(this.power) : null;
                }
            }
        }

        private bool ShouldSerializepower()
        {
            return this.powerSpecified;
        }

        private void Resetpower()
        {
            this.powerSpecified = false;
        }

        /// <summary>
        /// Tag 17 is the highest number used in this message, so a new field would need an unused
        /// number such as 18.
        /// </summary>
        [ProtoMember(17, IsRequired=false, Name="step", DataFormat=DataFormat.TwosComplement)]
        public uint step
        {
            get
            {
                uint? nullable = this._step;
                return (nullable.HasValue ? nullable.GetValueOrDefault() : 0);
            }
            set
            {
                this._step = new uint?(value);
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool stepSpecified
        {
            get
            {
                return this._step != null;
            }
            set
            {
                if (value == (this._step == null))
                {
                    this._step = value ? new uint?(this.step) : null;
                }
            }
        }

        private bool ShouldSerializestep()
        {
            return this.stepSpecified;
        }

        private void Resetstep()
        {
            this.stepSpecified = false;
        }

        [ProtoMember(4, IsRequired=false, Name="stre", DataFormat=DataFormat.TwosComplement)]
        public uint stre
        {
            get
            {
                uint? nullable = this._stre;
                return (nullable.HasValue ? nullable.GetValueOrDefault() : 0);
            }
            set
            {
                this._stre = new uint?(value);
            }
        }

        /// <summary>
        /// Tag 9, the Rate partner of stre on tag 4. Its Specified, ShouldSerialize and Reset
        /// members follow here, before those of stre.
        /// </summary>
        [ProtoMember(9, IsRequired=false, Name="streRate", DataFormat=DataFormat.TwosComplement)]
        public uint streRate
        {
            get
            {
                uint? nullable = this._streRate;
                return (nullable.HasValue ? nullable.GetValueOrDefault() : 0);
            }
            set
            {
                this._streRate = new uint?(value);
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool streRateSpecified
        {
            get
            {
                return this._streRate != null;
            }
            set
            {
                if (value == (this._streRate == null))
                {
                    this._streRate = value ? new uint?(this.streRate) : null;
                }
            }
        }

        private bool ShouldSerializestreRate()
        {
            return this.streRateSpecified;
        }

        private void ResetstreRate()
        {
            this.streRateSpecified = false;
        }

        [XmlIgnore, Browsable(false)]
        public bool streSpecified
        {
            get
            {
                return this._stre != null;
            }
            set
            {
                if (value == (this._stre == null))
                {
                    this._stre = value ? new uint?(this.stre) : null;
                }
            }
        }

        private bool ShouldSerializestre()
        {
            return this.streSpecified;
        }

        private void Resetstre()
        {
            this.streSpecified = false;
        }

        /// <summary>
        /// Tag 8. It follows the same nullable pattern, and colorSpecified tells an explicit 0
        /// apart from a missing field.
        /// </summary>
        [ProtoMember(8, IsRequired=false, Name="color", DataFormat=DataFormat.TwosComplement)]
        public uint color
        {
            get
            {
                uint? nullable = this._color;
                return (nullable.HasValue ? nullable.GetValueOrDefault() : 0);
            }
            set
            {
                this._color = new uint?(value);
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool colorSpecified
        {
            get
            {
                return this._color != null;
            }
            set
            {
                if (value == (this._color == null))
                {
                    this._color = value ? new uint?(this.color) : null;
                }
            }
        }

        private bool ShouldSerializecolor()
        {
            return this.colorSpecified;
        }

        private void Resetcolor()
        {
            this.colorSpecified = false;
        }

        /// <summary>
        /// Passes the extension field by reference so the helper can create it and store it here on
        /// first use when createIfMissing is true; with false it returns what is stored, which may
        /// be null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
