/*
 * Declares a protobuf-net message holding one optional petId at tag 1. Its value sits in a
 * nullable field, a Specified flag reports and toggles presence, and ShouldSerializepetId lets the
 * serializer skip the tag when unset.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
    [Serializable, ProtoContract(Name = "CmdPetRestorePotentialRes")]
    public class CmdPetRestorePotentialRes : IExtensible
    {
        private uint? _petId;
        private IExtension extensionObject;

        public CmdPetRestorePotentialRes()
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
                    // An absent petId and a zero petId both read as 0 here.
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
                    // For example, true on a fresh message records 0 as a present value; false on
                    // a present one discards it.
                    this._petId = value ? new uint?(this.petId) : default(uint?);
                }
            }
        }
        /// <summary>
        /// protobuf-net calls this by name; false leaves tag 1 out.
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
