/*
 * Describes one role's reflux state as a protobuf-net message with four optional scalars: two
 * flags, a version and a recalled role's 64-bit id. Each scalar sits in a nullable field, so the
 * message can tell a value set to 0 apart from one never set, and only set fields are written.
 * Fields the contract has no member for are kept in the extension object, so they survive a read
 * and rewrite.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace DB
{
    [Serializable, ProtoContract(Name=@"RefluxData")]
    public class RefluxData : ProtoBuf.IExtensible
    {
        public RefluxData() {}

        private int? _refluxFlag;
        [ProtoMember(1, IsRequired = false, Name=@"refluxFlag", DataFormat = DataFormat.TwosComplement)]
        public int refluxFlag
        {
            // Returns 0 when unset, so callers that need to know whether a flag arrived must check
            // refluxFlagSpecified rather than compare against 0.
            get { return _refluxFlag ?? default(int); }
            set { _refluxFlag = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool refluxFlagSpecified
        {
            get { return _refluxFlag != null; }
            // Acts only when the requested state differs from the current one. Setting true on an
            // unset field stores the getter's value, 0, and setting false drops the value back to
            // null.
            set { if (value == (_refluxFlag == null)) _refluxFlag = value ? this.refluxFlag : (int?)null; }
        }
        private bool ShouldSerializerefluxFlag() { return refluxFlagSpecified; }
        private void ResetrefluxFlag() { refluxFlagSpecified = false; }

        private ulong? _recallRoleId;
        /// <summary>
        /// TwosComplement on an unsigned 64-bit id writes a plain varint, so large ids take up to
        /// ten bytes on the wire.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name=@"recallRoleId", DataFormat = DataFormat.TwosComplement)]
        public ulong recallRoleId
        {
            get { return _recallRoleId ?? default(ulong); }
            set { _recallRoleId = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool recallRoleIdSpecified
        {
            get { return _recallRoleId != null; }
            set { if (value == (_recallRoleId == null)) _recallRoleId = value ? this.recallRoleId : (ulong?)null; }
        }
        /// <summary>
        /// protobuf-net calls this by naming convention to decide whether tag 2 is written, and it
        /// returns false until a value has been assigned.
        /// </summary>
        private bool ShouldSerializerecallRoleId() { return recallRoleIdSpecified; }
        private void ResetrecallRoleId() { recallRoleIdSpecified = false; }

        private int? _refluxVersion;
        [ProtoMember(3, IsRequired = false, Name=@"refluxVersion", DataFormat = DataFormat.TwosComplement)]
        public int refluxVersion
        {
            get { return _refluxVersion ?? default(int); }
            set { _refluxVersion = value; }
        }
        [XmlIgnoreAttribute]
        [Browsable(false)]
        public bool refluxVersionSpecified
        {
            get { return _refluxVersion != null; }
            set { if (value == (_refluxVersion == null)) _refluxVersion = value ? this.refluxVersion : (int?)null; }
        }
        private bool ShouldSerializerefluxVersion() { return refluxVersionSpecified; }
        private void ResetrefluxVersion() { refluxVersionSpecified = false; }

        private int? _pickAwardFlag;
        [ProtoMember(4, IsRequired = false, Name=@"pickAwardFlag", DataFormat = DataFormat.TwosComplement)]
        public int pickAwardFlag
        {
            get { return _pickAwardFlag ?? default(int); }
            set { _pickAwardFlag = value; }
        }
        [XmlIgnoreAttribute]
        [Browsable(false)]
        public bool pickAwardFlagSpecified
        {
            get { return _pickAwardFlag != null; }
            set { if (value == (_pickAwardFlag == null)) _pickAwardFlag = value ? this.pickAwardFlag : (int?)null; }
        }
        private bool ShouldSerializepickAwardFlag() { return pickAwardFlagSpecified; }
        private void ResetpickAwardFlag() { pickAwardFlagSpecified = false; }

        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Creates the extension store on first need when createIfMissing is true; otherwise a
        /// message that never received unknown fields has no store to return.
        /// </summary>
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
