/*
 * Declares a protobuf-net message with six optional unsigned integers (petId, use, stre, dext,
 * cons, inte) and an optional PetPotential sub-message at tag 10. Every integer follows one
 * scheme: a nullable backing field, a getter that yields 0 when unset, a Specified flag that
 * reports and toggles presence, and ShouldSerialize/Reset pairs the serializer calls by name. The
 * sub-message has no flag; null alone marks it absent. Tag numbers, not declaration order,
 * identify each field on the wire.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
    [Serializable, ProtoContract(Name = "CmdPetApplyRefineRes")]
    public class CmdPetApplyRefineRes : IExtensible
    {
        private uint? _petId;
        private uint? _use;
        private uint? _stre;
        /// <summary>
        /// Declared before _dext, yet cons carries tag 8 and dext tag 7; the order of fields in the
        /// class has no effect on encoding.
        /// </summary>
        private uint? _cons;
        private uint? _dext;
        private uint? _inte;
        /// <summary>
        /// Reference-typed, so null is what means absent; no Specified flag exists for it.
        /// </summary>
        private PetPotential _currPotential;
        /// <summary>
        /// Stores unknown tags met while reading, so a message that is decoded and re-encoded keeps
        /// them; created lazily.
        /// </summary>
        private IExtension extensionObject;

        public CmdPetApplyRefineRes()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = "petId", DataFormat = DataFormat.TwosComplement)]
        public uint petId
        {
            get
            {
                // Returns 0 for both an unset petId and an explicit 0; petIdSpecified separates
                // the two.
                uint? nullable = this._petId;
                if (!nullable.HasValue)
                {
                    return 0;
                }
                return nullable.GetValueOrDefault();
            }
            set
            {
                this._petId = value;
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool petIdSpecified
        {
            get
            {
                return this._petId.HasValue;
            }
            set
            {
                // Only a change of state does anything. Asking for true when _petId is null stores
                // the current getter value, 0. Asking for false when it holds, say, 7 drops the
                // value.
                if (value == (this._petId == null))
                {
                    this._petId = value ? new uint?(this.petId) : default(uint?);
                }
            }
        }
        private bool ShouldSerializepetId()
        {
            return this.petIdSpecified;
        }
        private void ResetpetId()
        {
            this.petIdSpecified = false;
        }
        [ProtoMember(2, IsRequired = false, Name = "use", DataFormat = DataFormat.TwosComplement)]
        public uint use
        {
            get
            {
                uint? nullable = this._use;
                if (!nullable.HasValue)
                {
                    return 0;
                }
                return nullable.GetValueOrDefault();
            }
            set
            {
                this._use = value;
            }
        }

        [Browsable(false), XmlIgnore]
        public bool useSpecified
        {
            get
            {
                return this._use.HasValue;
            }
            set
            {
                if (value == (this._use == null))
                {
                    this._use = value ? new uint?(this.use) : default(uint?);
                }
            }
        }
        private bool ShouldSerializeuse()
        {
            return this.useSpecified;
        }
        private void Resetuse()
        {
            this.useSpecified = false;
        }
        /// <summary>
        /// Tag 6 follows tag 2 directly here. A peer decoding this message must use the same
        /// numbers, or the values land in the wrong fields.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name = "stre", DataFormat = DataFormat.TwosComplement)]
        public uint stre
        {
            get
            {
                uint? nullable = this._stre;
                if (!nullable.HasValue)
                {
                    return 0;
                }
                return nullable.GetValueOrDefault();
            }
            set
            {
                // Setting stre = 0 still marks it present, so a zero is sent rather than skipped.
                this._stre = value;
            }
        }

        [Browsable(false), XmlIgnore]
        public bool streSpecified
        {
            get
            {
                return this._stre.HasValue;
            }
            set
            {
                if (value == (this._stre == null))
                {
                    this._stre = value ? new uint?(this.stre) : default(uint?);
                }
            }
        }
        /// <summary>
        /// protobuf-net consults this by name before writing tag 6; an unset stre produces no
        /// bytes.
        /// </summary>
        private bool ShouldSerializestre()
        {
            return this.streSpecified;
        }
        /// <summary>
        /// Goes through the flag setter, which clears _stre only if it currently has a value.
        /// </summary>
        private void Resetstre()
        {
            this.streSpecified = false;
        }
        [ProtoMember(7, IsRequired = false, Name = "dext", DataFormat = DataFormat.TwosComplement)]
        public uint dext
        {
            get
            {
                uint? nullable = this._dext;
                if (!nullable.HasValue)
                {
                    return 0;
                }
                return nullable.GetValueOrDefault();
            }
            set
            {
                this._dext = value;
            }
        }

        [Browsable(false), XmlIgnore]
        public bool dextSpecified
        {
            get
            {
                return this._dext.HasValue;
            }
            set
            {
                if (value == (this._dext == null))
                {
                    this._dext = value ? new uint?(this.dext) : default(uint?);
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
        /// Tag 8 even though cons is declared ahead of dext; the number given here is what the wire
        /// uses.
        /// </summary>
        [ProtoMember(8, IsRequired = false, Name = "cons", DataFormat = DataFormat.TwosComplement)]
        public uint cons
        {
            get
            {
                uint? nullable = this._cons;
                if (!nullable.HasValue)
                {
                    return 0;
                }
                return nullable.GetValueOrDefault();
            }
            set
            {
                this._cons = value;
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool consSpecified
        {
            get
            {
                return this._cons.HasValue;
            }
            set
            {
                if (value == (this._cons == null))
                {
                    this._cons = value ? new uint?(this.cons) : default(uint?);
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
        [ProtoMember(9, IsRequired = false, Name = "inte", DataFormat = DataFormat.TwosComplement)]
        public uint inte
        {
            get
            {
                uint? nullable = this._inte;
                if (!nullable.HasValue)
                {
                    return 0;
                }
                return nullable.GetValueOrDefault();
            }
            set
            {
                this._inte = value;
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool inteSpecified
        {
            get
            {
                return this._inte.HasValue;
            }
            set
            {
                if (value == (this._inte == null))
                {
                    // Turning the flag on for an unset inte records 0 as a real value, which is
                    // then written under tag 9.
                    this._inte = value ? new uint?(this.inte) : default(uint?);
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
        /// DataFormat.Default writes the PetPotential as a nested message. DefaultValue(null) marks
        /// null as the default, so a null currPotential is left out.
        /// </summary>
        [ProtoMember(10, IsRequired = false, Name = "currPotential", DataFormat = DataFormat.Default), DefaultValue(null)]
        public PetPotential currPotential
        {
            get
            {
                return this._currPotential;
            }
            set
            {
                this._currPotential = value;
            }
        }
        /// <summary>
        /// Explicit interface implementation, reached only through IExtensible. The field is passed
        /// by ref so the library can allocate the store on first need when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
