/*
 * Declares a protobuf-net message with an optional petId at tag 1 and an optional PetPotential
 * sub-message, savePoteantial, at tag 2. petId tracks presence through a nullable field, a
 * Specified flag and a ShouldSerialize method. The sub-message is absent whenever it is null.
 * Unknown tags are kept in the extension object.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
    [Serializable, ProtoContract(Name = "CmdPetSavePotentialRes")]
    public class CmdPetSavePotentialRes : IExtensible
    {
        private uint? _petId;
        /// <summary>
        /// Reference-typed and without a Specified flag; null means the tag is not sent.
        /// </summary>
        private PetPotential _savePoteantial;
        private IExtension extensionObject;

        public CmdPetSavePotentialRes()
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
                    // Acting only on a change of state: enabling stores 0 as present, and
                    // disabling clears a stored id.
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
        /// Together with the ProtoMember below, a null savePoteantial counts as the default and is
        /// omitted; otherwise it is written as a nested message.
        /// </summary>
        [DefaultValue(null)]
        [ProtoMember(2, IsRequired = false, Name = "savePoteantial", DataFormat = DataFormat.Default)]
        public PetPotential savePoteantial
        {
            get
            {
                return this._savePoteantial;
            }
            set
            {
                this._savePoteantial = value;
            }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
