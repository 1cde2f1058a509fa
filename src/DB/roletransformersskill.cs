/*
 * Holds one transformer skill as a protobuf-net message with an optional skill id at tag 1 and an
 * optional level at tag 2. It is the element type of a ring's active and passive skill lists.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace DB
{
    [Serializable, ProtoContract(Name=@"RoleTransformersskill")]
    public class RoleTransformersskill : ProtoBuf.IExtensible
    {
        public RoleTransformersskill() {}

        private uint? _skillid;
        [ProtoMember(1, IsRequired = false, Name=@"skillid", DataFormat = DataFormat.TwosComplement)]
        public uint skillid
        {
            // Reads 0 when unset; check skillidSpecified to tell a missing id from an id of 0.
            get { return _skillid ?? default(uint); }
            set { _skillid = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool skillidSpecified
        {
            get { return _skillid != null; }
            // For example, with the id unset, setting this to true stores 0 and marks it present,
            // and setting it to true again changes nothing.
            set { if (value == (_skillid == null)) _skillid = value ? this.skillid : (uint?)null; }
        }
        private bool ShouldSerializeskillid() { return skillidSpecified; }
        private void Resetskillid() { skillidSpecified = false; }

        private uint? _skilllvl;
        [ProtoMember(2, IsRequired = false, Name=@"skilllvl", DataFormat = DataFormat.TwosComplement)]
        public uint skilllvl
        {
            get { return _skilllvl ?? default(uint); }
            set { _skilllvl = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool skilllvlSpecified
        {
            get { return _skilllvl != null; }
            set { if (value == (_skilllvl == null)) _skilllvl = value ? this.skilllvl : (uint?)null; }
        }
        private bool ShouldSerializeskilllvl() { return skilllvlSpecified; }
        /// <summary>
        /// Clearing the level makes ShouldSerializeskilllvl return false, so tag 2 is dropped on
        /// the next write.
        /// </summary>
        private void Resetskilllvl() { skilllvlSpecified = false; }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
