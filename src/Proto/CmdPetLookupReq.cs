/*
 * Declares a protobuf-net message with an optional 64-bit roleId at tag 1 and an optional 32-bit
 * petId at tag 2. Both use nullable backing fields so that presence is tracked apart from value.
 * Getters return 0 when unset, the Specified properties report and toggle presence, and the
 * ShouldSerialize methods let the serializer omit unset tags.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
    [Serializable, ProtoContract(Name = "CmdPetLookupReq")]
    public class CmdPetLookupReq : IExtensible
    {
        /// <summary>
        /// ulong rather than uint, so role identifiers above 4,294,967,295 fit; it is still written
        /// as a varint like the 32-bit field.
        /// </summary>
        private ulong? _roleId;
        private uint? _petId;
        private IExtension extensionObject;

        public CmdPetLookupReq()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = "roleId", DataFormat = DataFormat.TwosComplement)]
        public ulong roleId
        {
            get
            {
                ulong? nullable = this._roleId;
                if (!nullable.HasValue)
                {
                    // 0uL matches the ulong return type; an unset roleId and a zero one read the
                    // same here.
                    return 0uL;
                }
                return nullable.GetValueOrDefault();
            }
            set
            {
                this._roleId = value;
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool roleIdSpecified
        {
            get
            {
                return this._roleId.HasValue;
            }
            set
            {
                // The equality test makes only real state changes act. true on an unset roleId
                // stores 0 as present, and false on a set one clears it.
                if (value == (this._roleId == null))
                {
                    this._roleId = value ? new ulong?(this.roleId) : default(ulong?);
                }
            }
        }
        /// <summary>
        /// Called by name before tag 1 is written; false leaves roleId out of the encoded bytes.
        /// </summary>
        private bool ShouldSerializeroleId()
        {
            return this.roleIdSpecified;
        }
        private void ResetroleId()
        {
            this.roleIdSpecified = false;
        }
        [ProtoMember(2, IsRequired = false, Name = "petId", DataFormat = DataFormat.TwosComplement)]
        public uint petId
        {
            get
            {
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
                if (value == (this._petId == null))
                {
                    // Same toggle for petId: enabling it on an unset field stores 0, and disabling
                    // it discards the stored number.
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
        /// Lets protobuf-net keep unknown tags from incoming bytes in extensionObject, creating it
        /// only when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
