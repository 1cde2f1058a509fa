/*
 * Defines a protobuf-net message with three optional unsigned fields at tags 1 to 3. Each field is
 * kept in a nullable backing field, so an unset field stays distinct from one set to zero. The
 * public getter returns 0 when the field is unset, and the matching Specified property reports and
 * toggles presence. ShouldSerialize and Reset expose the same flag to the serializer and the
 * component model, and unknown tags read from the wire are kept in extensionObject.
 */
using Proto;
using System;
using ProtoBuf;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Proto
{
    [Serializable, ProtoContract(Name=@"CmdEnhanceEnhanceNtf")]
    public class CmdEnhanceEnhanceNtf : IExtensible
    {
        /// <summary>
        /// Null means the field was absent on the wire or never assigned; any assignment, including
        /// 0, makes it present and so written out.
        /// </summary>
        private ulong? _roleId;
        private uint? _pos;
        private uint? _enhanceLvl;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name=@"roleId", DataFormat = DataFormat.TwosComplement)]
        public ulong roleId
        {
            get { return _roleId ?? default(ulong); }
            set { _roleId = value; }
        }
        [XmlIgnore, Browsable(false)]
        public bool roleIdSpecified
        {
            get { return _roleId != null; }
            // Acts only when the requested state differs from the current one: with _roleId null,
            // setting true stores this.roleId, which is 0, while setting true on a stored 7 leaves
            // 7 untouched.
            set { if (value == (_roleId == null))_roleId = value ? this.roleId : (ulong?)null; }
        }
        private bool ShouldSerializeroleId() { return roleIdSpecified; }
        private void ResetroleId() { roleIdSpecified = false; }

        [ProtoMember(2, IsRequired = false, Name=@"pos", DataFormat = DataFormat.TwosComplement)]
        public uint pos
        {
            get { return _pos ?? default(uint); }
            set { _pos = value; }
        }
        [XmlIgnore, Browsable(false)]
        public bool posSpecified
        {
            get { return _pos != null; }
            set { if (value == (_pos == null))_pos = value ? this.pos : (uint?)null; }
        }
        private bool ShouldSerializepos() { return posSpecified; }
        private void Resetpos() { posSpecified = false; }

        [ProtoMember(3, IsRequired = false, Name=@"enhanceLvl", DataFormat = DataFormat.TwosComplement)]
        public uint enhanceLvl
        {
            get { return _enhanceLvl ?? default(uint); }
            set { _enhanceLvl = value; }
        }
        [XmlIgnore, Browsable(false)]
        public bool enhanceLvlSpecified
        {
            get { return _enhanceLvl != null; }
            set { if (value == (_enhanceLvl == null))_enhanceLvl = value ? this.enhanceLvl : (uint?)null; }
        }
        private bool ShouldSerializeenhanceLvl() { return enhanceLvlSpecified; }
        private void ResetenhanceLvl() { enhanceLvlSpecified = false; }
        #region IExtensible Members
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}
