/*
 * Carries one physical damage result of a skill as a protobuf-net message. It has the same tags
 * and layout as the magic damage message: damage type, damage, show time, flag and shield damage.
 * Each value lives in a nullable field whose property reads 0 or false when absent. A Specified
 * flag and name-matched ShouldSerialize and Reset methods decide whether protobuf-net writes the
 * field. Unknown tags read from the wire are kept in the extension object.
 */
using ProtoBuf;
using System;

namespace Proto {
    [Serializable, ProtoContract(Name = @"DtoSkillPhyDmgEffect")]
    public class DtoSkillPhyDmgEffect : IExtensible {

        private uint? _dmgType;
        /// <summary>
        /// Field numbers run 1, 2, 3, 5, 6 with no member on 4. The numbers are what the wire
        /// carries, so renumbering breaks reading by the other side.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"dmgType", DataFormat = DataFormat.TwosComplement)]
        public uint dmgType {
            // An absent damage type reads as 0, so only dmgTypeSpecified tells an unset value from
            // a real type 0.
            get { return _dmgType ?? default(uint); }
            set { _dmgType = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Xml.Serialization.XmlIgnore]
        public bool dmgTypeSpecified {
            get { return _dmgType != null; }
            set {
                // Setting true on a null field stores 0, and setting false on a set field stores
                // null. Repeating the current state changes nothing.
                if (value == (_dmgType == null)) _dmgType = value ? this.dmgType : (uint?)null;
            }
        }
        private bool ShouldSerializedmgType() { return dmgTypeSpecified; }
        private void ResetdmgType() { dmgTypeSpecified = false; }


        private uint? _dmg;
        [ProtoMember(2, IsRequired = false, Name = @"dmg", DataFormat = DataFormat.TwosComplement)]
        public uint dmg {
            get { return _dmg ?? default(uint); }
            // Any write, 0 included, makes the field present and written.
            set { _dmg = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Xml.Serialization.XmlIgnore]
        public bool dmgSpecified {
            get { return _dmg != null; }
            set {
                if (value == (_dmg == null)) _dmg = value ? this.dmg : (uint?)null;
            }
        }
        private bool ShouldSerializedmg() { return dmgSpecified; }
        private void Resetdmg() { dmgSpecified = false; }


        private uint? _showTime;
        [ProtoMember(3, IsRequired = false, Name = @"showTime", DataFormat = DataFormat.TwosComplement)]
        public uint showTime {
            get { return _showTime ?? default(uint); }
            set { _showTime = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Xml.Serialization.XmlIgnore]
        public bool showTimeSpecified {
            get { return _showTime != null; }
            set {
                if (value == (_showTime == null)) _showTime = value ? this.showTime : (uint?)null;
            }
        }
        private bool ShouldSerializeshowTime() { return showTimeSpecified; }
        private void ResetshowTime() { showTimeSpecified = false; }


        private bool? _backAct;
        /// <summary>
        /// The bool is sent as a varint under tag 5, key 0x28, value 0x00 or 0x01.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"backAct", DataFormat = DataFormat.Default)]
        public bool backAct {
            get { return _backAct ?? default(bool); }
            set { _backAct = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Xml.Serialization.XmlIgnore]
        public bool backActSpecified {
            get { return _backAct != null; }
            set {
                if (value == (_backAct == null)) _backAct = value ? this.backAct : (bool?)null;
            }
        }
        private bool ShouldSerializebackAct() { return backActSpecified; }
        private void ResetbackAct() { backActSpecified = false; }


        private uint? _shieldDmg;
        [ProtoMember(6, IsRequired = false, Name = @"shieldDmg", DataFormat = DataFormat.TwosComplement)]
        public uint shieldDmg {
            get { return _shieldDmg ?? default(uint); }
            // shieldDmg 300 is written as key 0x30, then the varint bytes 0xAC 0x02.
            set { _shieldDmg = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Xml.Serialization.XmlIgnore]
        public bool shieldDmgSpecified {
            get { return _shieldDmg != null; }
            set {
                if (value == (_shieldDmg == null)) _shieldDmg = value ? this.shieldDmg : (uint?)null;
            }
        }
        private bool ShouldSerializeshieldDmg() { return shieldDmgSpecified; }
        /// <summary>
        /// Reset goes through the Specified setter, so it leaves the field null and off the wire.
        /// </summary>
        private void ResetshieldDmg() { shieldDmgSpecified = false; }


        private global::ProtoBuf.IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            // Extensible.GetExtensionObject creates the store only when createIfMissing is true,
            // and otherwise returns the current one, which may be null.
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
