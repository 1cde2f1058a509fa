/*
 * Carries the buff effects that a skill removes, as a protobuf-net message. It holds a repeated
 * list of instance ids plus an optional show time and flag. The optional fields use the same
 * nullable-plus-Specified pattern, and fields with undeclared tags are kept in the extension
 * object.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace Proto {
    [System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DtoSkillDelBuffEffect")]
    public class DtoSkillDelBuffEffect : IExtensible {

        /// <summary>
        /// Created once and never replaced, since there is no setter; callers and the deserializer
        /// add to this same list. An empty list writes nothing for tag 1.
        /// </summary>
        private readonly List<ulong> _insId = new List<ulong>();
        /// <summary>
        /// Without IsPacked, each id is written as its own tag 1 entry, so ids 5 and 7 become 0x08
        /// 0x05 0x08 0x07.
        /// </summary>
        [ProtoMember(1, Name = @"insId", DataFormat = DataFormat.TwosComplement)]
        public List<ulong> insId {
            get { return _insId; }
        }

        private uint? _showTime;
        [ProtoMember(2, IsRequired = false, Name = @"showTime", DataFormat = DataFormat.TwosComplement)]
        public uint showTime {
            get { return _showTime ?? default(uint); }
            set { _showTime = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Xml.Serialization.XmlIgnore]
        public bool showTimeSpecified {
            get { return _showTime != null; }
            set {
                // True on an unset show time stores 0, so tag 2 is then sent with value 0; false
                // clears it so tag 2 is skipped.
                if (value == (_showTime == null)) _showTime = value ? this.showTime : (uint?)null;
            }
        }
        private bool ShouldSerializeshowTime() { return showTimeSpecified; }
        private void ResetshowTime() { showTimeSpecified = false; }


        private bool? _backAct;
        [ProtoMember(3, IsRequired = false, Name = @"backAct", DataFormat = DataFormat.Default)]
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


        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Returns the lazily created store of fields this class does not declare, or null when
        /// none exists and createIfMissing is false.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
