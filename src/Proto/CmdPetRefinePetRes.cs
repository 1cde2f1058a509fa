/*
 * Declares a protobuf-net message with an optional petId (tag 1), an optional PetPotential
 * sub-message refinePotential (tag 2) and an optional power (tag 3). Both integers keep presence
 * in nullable fields: getters return 0 when unset, Specified properties report and toggle
 * presence, and ShouldSerialize methods let the serializer skip unset tags. refinePotential is
 * absent whenever it is null.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
    [Serializable, ProtoContract(Name = "CmdPetRefinePetRes")]
    public class CmdPetRefinePetRes : IExtensible
    {
        private uint? _petId;
        /// <summary>
        /// Reference-typed and flagless; a null value is what keeps tag 2 off the wire.
        /// </summary>
        private PetPotential _refinePotential;
        private uint? _power;
        private IExtension extensionObject;

        public CmdPetRefinePetRes()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = "petId", DataFormat = DataFormat.TwosComplement)]
        public uint petId
        {
            get
            {
                uint? nullable = this._petId;
                if (!nullable.HasValue)
                {
                    // Unset and zero both read as 0; petIdSpecified tells them apart.
                    return 0;
                }
                return nullable.GetValueOrDefault();
            }
            set
            {
                this._petId = value;
            }
        }

        [Browsable(false), XmlIgnore]
        public bool petIdSpecified
        {
            get
            {
                return this._petId.HasValue;
            }
            set
            {
                if (value == (this._petId == null))
                {
                    // Enabling the flag on an unset petId stores 0 as a present value; disabling
                    // it on a set petId removes the value.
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
        /// <summary>
        /// Encoded as a nested message; DefaultValue(null) marks null as the default, so null is
        /// omitted.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "refinePotential", DataFormat = DataFormat.Default), DefaultValue(null)]
        public PetPotential refinePotential
        {
            get
            {
                return this._refinePotential;
            }
            set
            {
                this._refinePotential = value;
            }
        }
        /// <summary>
        /// An unset power reads as 0, which powerSpecified separates from a real 0.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = "power", DataFormat = DataFormat.TwosComplement)]
        public uint power
        {
            get
            {
                uint? nullable = this._power;
                if (!nullable.HasValue)
                {
                    return 0;
                }
                return nullable.GetValueOrDefault();
            }
            set
            {
                // Assigning 0 still marks power present, so it is sent under tag 3 instead of
                // being skipped.
                this._power = value;
            }
        }

        [Browsable(false), XmlIgnore]
        public bool powerSpecified
        {
            get
            {
                return this._power.HasValue;
            }
            set
            {
                if (value == (this._power == null))
                {
                    this._power = value ? new uint?(this.power) : default(uint?);
                }
            }
        }
        /// <summary>
        /// Found by name by protobuf-net; false means no bytes for tag 3.
        /// </summary>
        private bool ShouldSerializepower()
        {
            return this.powerSpecified;
        }
        private void Resetpower()
        {
            this.powerSpecified = false;
        }
        /// <summary>
        /// Exposes the extension store that keeps unknown tags, allocated lazily when
        /// createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
