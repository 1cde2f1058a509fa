/*
 * Declares a protobuf-net message carrying roleId (tag 1) and petId (tag 2) plus a PetData
 * sub-message at tag 3. The two integers track presence through nullable fields, Specified flags
 * and ShouldSerialize methods. The PetData reference has no flag and is absent simply when null.
 * Tags this class does not define are kept in the extension object when bytes are read.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
    [Serializable, ProtoContract(Name = "CmdPetLookupRes")]
    public class CmdPetLookupRes : IExtensible
    {
        private ulong? _roleId;
        private uint? _petId;
        /// <summary>
        /// No Specified flag for this one: null means absent, and DefaultValue(null) on the
        /// property marks null as the default.
        /// </summary>
        private PetData _pet;
        private IExtension extensionObject;

        public CmdPetLookupRes()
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
                    // An unset roleId reads as 0uL, indistinguishable here from an explicit zero.
                    return 0uL;
                }
                return nullable.GetValueOrDefault();
            }
            set
            {
                this._roleId = value;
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
                // For example, roleIdSpecified = true on a fresh message stores 0 and makes tag 1
                // present. Repeating it changes nothing, because the state already matches.
                if (value == (this._roleId == null))
                {
                    this._roleId = value ? new ulong?(this.roleId) : default(ulong?);
                }
            }
        }
        /// <summary>
        /// protobuf-net calls this by name; tag 1 is written only while _roleId holds a value.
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
        /// Written as a nested message under tag 3 when non-null, and skipped when null.
        /// </summary>
        [DefaultValue(null), ProtoMember(3, IsRequired = false, Name = "pet", DataFormat = DataFormat.Default)]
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
        /// Gives the serializer the extension store by ref, so it can be created on demand.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
