/*
 * Carries one magic damage result of a skill as a protobuf-net message, with optional damage type,
 * damage, show time, flag and shield damage. Every field is held as a nullable so that absence can
 * be told apart from zero. The plain properties read as 0 or false when absent. The Specified
 * flags, together with the name-matched ShouldSerialize and Reset methods, let protobuf-net skip
 * fields that were never set. Fields with undeclared tags are kept in the extension object.
 */
using ProtoBuf;
using System;

namespace Proto {
    [System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DtoSkillMagDmgEffect")]
    public class DtoSkillMagDmgEffect : IExtensible {

        private uint? _dmgType;
        /// <summary>
        /// The tags here are 1, 2, 3, 5 and 6. Tag numbers, not names, identify fields on the wire,
        /// so each must match the schema the peer uses.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"dmgType", DataFormat = DataFormat.TwosComplement)]
        public uint dmgType {
            get { return _dmgType ?? default(uint); }
            set { _dmgType = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool dmgTypeSpecified {
            get { return _dmgType != null; }
            set {
                if (value == (_dmgType == null)) _dmgType = value ? this.dmgType : (uint?)null;
            }
        }
        private bool ShouldSerializedmgType() { return dmgTypeSpecified; }
        private void ResetdmgType() { dmgTypeSpecified = false; }


        private uint? _dmg;
        [ProtoMember(2, IsRequired = false, Name = @"dmg", DataFormat = DataFormat.TwosComplement)]
        public uint dmg {
            get { return _dmg ?? default(uint); }
            // Assigning marks the field set even for zero: dmg = 0 is sent as key 0x10 then 0x00,
            // while an unset dmg is left out entirely.
            set { _dmg = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Xml.Serialization.XmlIgnore]
        public bool dmgSpecified {
            get { return _dmg != null; }
            set {
                // Only a change of state acts: true stores the current default 0, and false drops
                // the stored value.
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
        /// <summary>
        /// Reset clears the show time back to absent by going through the Specified setter.
        /// </summary>
        private void ResetshowTime() { showTimeSpecified = false; }


        private bool? _backAct;
        /// <summary>
        /// Tag 5 gives this varint bool the key byte 0x28.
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
        /// <summary>
        /// A uint varint takes one to five bytes: shieldDmg 128 is sent as key 0x30, then 0x80
        /// 0x01.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name = @"shieldDmg", DataFormat = DataFormat.TwosComplement)]
        public uint shieldDmg {
            get { return _shieldDmg ?? default(uint); }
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
        private void ResetshieldDmg() { shieldDmgSpecified = false; }


        private global::ProtoBuf.IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            // The store is made through the ref field only when createIfMissing is true, and
            // otherwise returned as is, possibly null.
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
