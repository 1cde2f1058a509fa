/*
 * Carries one skill target as a protobuf-net message: a target type, a 64-bit target id, a
 * position as two floats and a current hp. Every field is optional and held as a nullable. Its
 * property reads as 0 when the field is absent, and a Specified flag plus name-matched
 * ShouldSerialize and Reset methods let protobuf-net write only the fields that were set. Fields
 * with tags the class does not declare are kept in the extension object.
 */
using ProtoBuf;
using System;

namespace Proto {
    [Serializable, ProtoContract(Name = @"DtoSkillTarget")]
    public class DtoSkillTarget : IExtensible {

        private uint? _targetType;
        [ProtoMember(1, IsRequired = false, Name = @"targetType", DataFormat = DataFormat.TwosComplement)]
        public uint targetType {
            get { return _targetType ?? default(uint); }
            set { _targetType = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Xml.Serialization.XmlIgnore]
        public bool targetTypeSpecified {
            get { return _targetType != null; }
            set {
                // True on an unset type stores 0, and false clears it; a request matching the
                // current state does nothing.
                if (value == (_targetType == null)) _targetType = value ? this.targetType : (uint?)null;
            }
        }
        private bool ShouldSerializetargetType() { return targetTypeSpecified; }
        private void ResettargetType() { targetTypeSpecified = false; }


        private ulong? _targetId;
        /// <summary>
        /// As a plain varint, a ulong takes one to ten bytes; values under 128 fit in one byte
        /// after key 0x10.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"targetId", DataFormat = DataFormat.TwosComplement)]
        public ulong targetId {
            get { return _targetId ?? default(ulong); }
            // Any assignment, including 0, marks the id present.
            set { _targetId = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Xml.Serialization.XmlIgnore]
        public bool targetIdSpecified {
            get { return _targetId != null; }
            set {
                if (value == (_targetId == null)) _targetId = value ? this.targetId : (ulong?)null;
            }
        }
        private bool ShouldSerializetargetId() { return targetIdSpecified; }
        private void ResettargetId() { targetIdSpecified = false; }


        private float? _curPosX;
        /// <summary>
        /// FixedSize writes the float as four little-endian bytes under wire type 5, so curPosX
        /// always costs key 0x1D plus four bytes, whatever its value.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"curPosX", DataFormat = DataFormat.FixedSize)]
        public float curPosX {
            get { return _curPosX ?? default(float); }
            // A set position of 0.0 is still sent, while an unset one is skipped. A receiver
            // reading 0 cannot tell the two apart without curPosXSpecified.
            set { _curPosX = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Xml.Serialization.XmlIgnore]
        public bool curPosXSpecified {
            get { return _curPosX != null; }
            set {
                // Turning the flag on for an unset coordinate stores 0.0, and turning it off
                // clears it.
                if (value == (_curPosX == null)) _curPosX = value ? this.curPosX : (float?)null;
            }
        }
        private bool ShouldSerializecurPosX() { return curPosXSpecified; }
        private void ResetcurPosX() { curPosXSpecified = false; }


        private float? _curPosY;
        /// <summary>
        /// Tag 4 with wire type 5 gives the key byte 0x25.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"curPosY", DataFormat = DataFormat.FixedSize)]
        public float curPosY {
            get { return _curPosY ?? default(float); }
            set { _curPosY = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Xml.Serialization.XmlIgnore]
        public bool curPosYSpecified {
            get { return _curPosY != null; }
            set {
                if (value == (_curPosY == null)) _curPosY = value ? this.curPosY : (float?)null;
            }
        }
        private bool ShouldSerializecurPosY() { return curPosYSpecified; }
        private void ResetcurPosY() { curPosYSpecified = false; }


        private uint? _curHp;
        /// <summary>
        /// Tag 5 as a varint gives key 0x28; curHp 1000 follows as 0xE8 0x07.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"curHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint curHp {
            get { return _curHp ?? default(uint); }
            set { _curHp = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Xml.Serialization.XmlIgnore]
        public bool curHpSpecified {
            get { return _curHp != null; }
            set {
                if (value == (_curHp == null)) _curHp = value ? this.curHp : (uint?)null;
            }
        }
        private bool ShouldSerializecurHp() { return curHpSpecified; }
        /// <summary>
        /// Reset goes through the Specified setter and leaves the hp null, so it is not written.
        /// </summary>
        private void ResetcurHp() { curHpSpecified = false; }


        private global::ProtoBuf.IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            // The store of undeclared fields is created through the ref field only when
            // createIfMissing is true, and otherwise returned as is, possibly null.
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
