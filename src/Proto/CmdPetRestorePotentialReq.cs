/*
 * Declares a protobuf-net message holding one optional petId at tag 1. A nullable field separates
 * unset from zero, a Specified flag exposes that state, and ShouldSerializepetId lets the
 * serializer skip the tag when unset.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
    [Serializable, ProtoContract(Name = "CmdPetRestorePotentialReq")]
    public class CmdPetRestorePotentialReq : IExtensible
    {
        private uint? _petId;
        private IExtension extensionObject;

        public CmdPetRestorePotentialReq()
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
                    // Unset reads as 0, the same as an explicit zero.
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
                    // Only a real change acts: true on an unset field stores 0, and false on a set
                    // field clears it.
                    this._petId = value ? new uint?(this.petId) : default(uint?);
                }
            }
        }
        /// <summary>
        /// Checked by name before writing tag 1.
        /// </summary>
        private bool ShouldSerializepetId()
        {
            return this.petIdSpecified;
        }
        private void ResetpetId()
        {
            this.petIdSpecified = false;
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
