/*
 * Declares a protobuf-net message with four optional fields: a 32-bit itemPos (tag 1), a 64-bit
 * itemId (tag 2), petId (tag 3) and count (tag 4). Each keeps its value in a nullable field so
 * absence differs from zero. Getters return 0 when unset, Specified properties report and toggle
 * presence, and ShouldSerialize/Reset pairs are found by name by the serializer. Unknown tags read
 * from the wire are kept in the extension object.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
    [Serializable, ProtoContract(Name = "CmdPetUseExpItemReq")]
    public class CmdPetUseExpItemReq : IExtensible
    {
        private uint? _itemPos;
        /// <summary>
        /// 64-bit, unlike the other three fields, so values above 4,294,967,295 fit.
        /// </summary>
        private ulong? _itemId;
        private uint? _petId;
        private uint? _count;
        private IExtension extensionObject;

        public CmdPetUseExpItemReq()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = "itemPos", DataFormat = DataFormat.TwosComplement)]
        public uint itemPos
        {
            get
            {
                uint? nullable = this._itemPos;
                if (!nullable.HasValue)
                {
                    // An unset itemPos reads as 0, the same as an explicit zero; itemPosSpecified
                    // separates them.
                    return 0;
                }
                return nullable.GetValueOrDefault();
            }
            set
            {
                this._itemPos = value;
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool itemPosSpecified
        {
            get
            {
                return this._itemPos.HasValue;
            }
            set
            {
                if (value == (this._itemPos == null))
                {
                    // true on an unset itemPos stores 0 as present; false on a set one clears it;
                    // a request matching the current state does nothing.
                    this._itemPos = value ? new uint?(this.itemPos) : default(uint?);
                }
            }
        }
        private bool ShouldSerializeitemPos()
        {
            return this.itemPosSpecified;
        }
        private void ResetitemPos()
        {
            this.itemPosSpecified = false;
        }
        [ProtoMember(2, IsRequired = false, Name = "itemId", DataFormat = DataFormat.TwosComplement)]
        public ulong itemId
        {
            get
            {
                ulong? nullable = this._itemId;
                if (!nullable.HasValue)
                {
                    // The int literal 0 widens implicitly to ulong; an unset itemId reads as 0.
                    return 0;
                }
                return nullable.GetValueOrDefault();
            }
            set
            {
                this._itemId = value;
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool itemIdSpecified
        {
            get
            {
                return this._itemId.HasValue;
            }
            set
            {
                if (value == (this._itemId == null))
                {
                    // Same toggle rule for the 64-bit field: only a change of presence alters
                    // _itemId.
                    this._itemId = value ? new ulong?(this.itemId) : default(ulong?);
                }
            }
        }
        /// <summary>
        /// Tag 2 is written only while _itemId holds a value.
        /// </summary>
        private bool ShouldSerializeitemId()
        {
            return this.itemIdSpecified;
        }
        private void ResetitemId()
        {
            this.itemIdSpecified = false;
        }
        [ProtoMember(3, IsRequired = false, Name = "petId", DataFormat = DataFormat.TwosComplement)]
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
        /// An unset count also reads as 0, so code that must treat a missing count differently from
        /// an explicit zero has to check countSpecified.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = "count", DataFormat = DataFormat.TwosComplement)]
        public uint count
        {
            get
            {
                uint? nullable = this._count;
                if (!nullable.HasValue)
                {
                    return 0;
                }
                return nullable.GetValueOrDefault();
            }
            set
            {
                // Assigning 0 marks count present, so a zero count is sent rather than left out.
                this._count = value;
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool countSpecified
        {
            get
            {
                return this._count.HasValue;
            }
            set
            {
                if (value == (this._count == null))
                {
                    // For example, countSpecified = true on a fresh message makes count present
                    // with value 0. countSpecified = false afterwards returns it to unset.
                    this._count = value ? new uint?(this.count) : default(uint?);
                }
            }
        }
        /// <summary>
        /// protobuf-net calls this by name before writing tag 4.
        /// </summary>
        private bool ShouldSerializecount()
        {
            return this.countSpecified;
        }
        private void Resetcount()
        {
            this.countSpecified = false;
        }
        /// <summary>
        /// Passes the extension field by ref so protobuf-net can create the unknown-field store
        /// when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
