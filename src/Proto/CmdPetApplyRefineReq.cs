/*
 * Declares a protobuf-net message with two optional unsigned fields, petId at tag 1 and use at tag
 * 2. Each value sits in a nullable field, so "never set" stays distinct from zero. The getter
 * reports 0 in both cases, and the matching Specified property exposes and toggles presence. The
 * ShouldSerialize methods let the serializer skip unset tags. Tags the class does not know are
 * kept in the extension object when a message is read.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
    [Serializable, ProtoContract(Name = "CmdPetApplyRefineReq")]
    public class CmdPetApplyRefineReq : IExtensible
    {
        private uint? _petId;
        private uint? _use;
        /// <summary>
        /// Holds fields with unrecognised tags met during deserialization; stays null until
        /// GetExtensionObject is asked to create it.
        /// </summary>
        private IExtension extensionObject;

        public CmdPetApplyRefineReq()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = "petId", DataFormat = DataFormat.TwosComplement)]
        public uint petId
        {
            get
            {
                // An unset field reads as 0, so this getter cannot tell absent from zero;
                // petIdSpecified can.
                uint? nullable = this._petId;
                if (!nullable.HasValue)
                {
                    return 0;
                }
                return nullable.GetValueOrDefault();
            }
            set
            {
                // Any assignment, 0 included, marks the field present, so it will be written on
                // serialization.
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
                // Acts only when the requested state differs from the current one. For example,
                // true on a fresh message stores the getter's 0 and makes the field present, while
                // false on a present field clears it.
                if (value == (this._petId == null))
                {
                    this._petId = value ? new uint?(this.petId) : default(uint?);
                }
            }
        }
        /// <summary>
        /// protobuf-net finds this by name; returning false keeps tag 1 off the wire.
        /// </summary>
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

        [XmlIgnore, Browsable(false)]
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
                    // Same presence toggle as petId: true on an unset use stores 0 as a present
                    // value, and false drops whatever is stored.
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
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
