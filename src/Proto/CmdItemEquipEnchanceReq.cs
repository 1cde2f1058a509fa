/*
 * Protobuf-net contract with two optional uint fields, bodyPos (tag 1) and lvl (tag 2), both
 * written as plain varints. Each value sits in a nullable field: its getter turns null into 0, its
 * setter marks it present, and its Specified flag and ShouldSerialize method let the serializer
 * skip absent fields.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using System.Xml.Serialization;

namespace Proto
{
    [Serializable, ProtoContract(Name = @"CmdItemEquipEnchanceReq")]
    public class CmdItemEquipEnchanceReq : IExtensible
    {
        /// <summary>
        /// Null means absent; setting bodyPos = 0 still stores 0 and sends field 1 with value 0.
        /// </summary>
        private uint? _bodyPos = default(uint?);

        [ProtoMember(1, IsRequired = false, Name = @"bodyPos", DataFormat = DataFormat.TwosComplement)]
        public uint bodyPos
        {
            get { return _bodyPos ?? default(uint); }
            set { _bodyPos = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool bodyPosSpecified
        {
            get { return _bodyPos != null; }
            set
            {
                // Runs only when the flag differs from the current state: false clears the value,
                // and true on an empty field stores 0.
                if (value == (_bodyPos == null))
                    _bodyPos = value ? bodyPos : (uint?) null;
            }
        }
        private bool ShouldSerializebodyPos() { return bodyPosSpecified; }
        private void ResetbodyPos() { bodyPosSpecified = false; }

        private uint? _lvl = default(uint?);

        [ProtoMember(2, IsRequired = false, Name = @"lvl", DataFormat = DataFormat.TwosComplement)]
        public uint lvl
        {
            get { return _lvl ?? default(uint); }
            set { _lvl = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool lvlSpecified
        {
            get { return _lvl != null; }
            set
            {
                if (value == (_lvl == null))
                    _lvl = value ? lvl : (uint?) null;
            }
        }
        private bool ShouldSerializelvl() { return lvlSpecified; }
        private void Resetlvl() { lvlSpecified = false; }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
