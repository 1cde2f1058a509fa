/*
 * Carries one buff effect that a skill adds, as a protobuf-net message with six optional fields:
 * an instance id, a buff id, a level, two times and a flag. Each field is kept in a nullable
 * backing value and exposed through a plain property that reads as zero or false when absent. Each
 * property is paired with a Specified flag and with ShouldSerialize and Reset methods that
 * protobuf-net finds by name, so only fields that were set get written. Fields with tags this
 * class does not declare are kept in the extension object.
 */
using ProtoBuf;
using System;

namespace Proto {
    [Serializable, ProtoContract(Name = @"DtoSkillAddBuffEffect")]
    public class DtoSkillAddBuffEffect : IExtensible {

        /// <summary>
        /// Null means the field was never set or was not in the received bytes; tag 1 is written
        /// only while this holds a value.
        /// </summary>
        private ulong? _insId;
        [ProtoMember(1, IsRequired = false, Name = @"insId", DataFormat = DataFormat.TwosComplement)]
        public ulong insId {
            get { return _insId ?? default(ulong); }
            // Any assignment marks the field present, zero included: insId = 0 still goes on the
            // wire as key 0x08 followed by 0x00.
            set { _insId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool insIdSpecified {
            get { return _insId != null; }
            set {
                // Acts only when the request differs from the current state. True on an unset
                // field stores the getter's default 0, and false on a set field clears it. Any
                // other call leaves the value as it is.
                if (value == (_insId == null)) _insId = value ? this.insId : (ulong?)null;
            }
        }
        /// <summary>
        /// protobuf-net matches ShouldSerializeinsId and ResetinsId to the property by name, so
        /// both must keep the form ShouldSerialize or Reset followed by the exact property name.
        /// </summary>
        private bool ShouldSerializeinsId() { return insIdSpecified; }
        private void ResetinsId() { insIdSpecified = false; }


        private uint? _buffId;
        /// <summary>
        /// TwosComplement writes the uint as a plain varint: buffId 300 becomes key 0x10, then the
        /// bytes 0xAC 0x02.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"buffId", DataFormat = DataFormat.TwosComplement)]
        public uint buffId {
            get { return _buffId ?? default(uint); }
            set { _buffId = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Xml.Serialization.XmlIgnore]
        public bool buffIdSpecified {
            get { return _buffId != null; }
            set {
                if (value == (_buffId == null)) _buffId = value ? this.buffId : (uint?)null;
            }
        }
        private bool ShouldSerializebuffId() { return buffIdSpecified; }
        private void ResetbuffId() { buffIdSpecified = false; }


        private uint? _level;
        [ProtoMember(3, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
        public uint level {
            get { return _level ?? default(uint); }
            set { _level = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool levelSpecified {
            get { return _level != null; }
            set {
                if (value == (_level == null)) _level = value ? this.level : (uint?)null;
            }
        }
        private bool ShouldSerializelevel() { return levelSpecified; }
        private void Resetlevel() { levelSpecified = false; }


        private uint? _time;
        [ProtoMember(4, IsRequired = false, Name = @"time", DataFormat = DataFormat.TwosComplement)]
        public uint time {
            get { return _time ?? default(uint); }
            set { _time = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Xml.Serialization.XmlIgnore]
        public bool timeSpecified {
            get { return _time != null; }
            set {
                if (value == (_time == null)) _time = value ? this.time : (uint?)null;
            }
        }
        private bool ShouldSerializetime() { return timeSpecified; }
        private void Resettime() { timeSpecified = false; }


        private uint? _showTime;
        [ProtoMember(5, IsRequired = false, Name = @"showTime", DataFormat = DataFormat.TwosComplement)]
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
        /// DataFormat.Default encodes the bool as a one-byte varint under tag 6, so backAct = true
        /// is sent as 0x30 0x01.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name = @"backAct", DataFormat = DataFormat.Default)]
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


        /// <summary>
        /// Stays null until protobuf-net reads a field with an undeclared tag or asks for the
        /// store.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            // The store is created through the ref field only when createIfMissing is true;
            // otherwise the current one is returned, which may be null.
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
