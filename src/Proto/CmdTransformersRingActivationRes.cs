/*
 * Describes a protobuf-net message with two optional unsigned fields, ringid (tag 1) and skiinid
 * (tag 2), plus a repeated list of Transformersskill messages at tag 3. Each optional field keeps
 * a nullable backing value. An unset field reads as 0 and is left out of the output, while any
 * assigned value, 0 included, marks it present. Tags the type does not declare are kept through
 * the extension object.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
    [ProtoContract(Name = @"CmdTransformersRingActivationRes")]
    [Serializable]
    public class CmdTransformersRingActivationRes : IExtensible
    {
        private uint? _ringid;
        private uint? _skiinid;
        private IExtension extensionObject;
        /// <summary>
        /// Created once and never replaced. The property has no setter, so protobuf-net adds
        /// decoded items to this same instance, and an empty list writes no tag 3 entries.
        /// </summary>
        private readonly List<Transformersskill> _activeskill = new List<Transformersskill>();

        public CmdTransformersRingActivationRes()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = @"ringid", DataFormat = DataFormat.TwosComplement)]
        public uint ringid
        {
            get { return _ringid.GetValueOrDefault(); }
            set { _ringid = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool ringidSpecified
        {
            get { return _ringid != null; }
            set
            {
                if (value == (_ringid == null))
                    _ringid = value ? ringid : (uint?)null;
            }
        }
        private bool ShouldSerializeringid() { return ringidSpecified; }
        private void Resetringid() { ringidSpecified = false; }

        [ProtoMember(2, IsRequired = false, Name = @"skiinid", DataFormat = DataFormat.TwosComplement)]
        public uint skiinid
        {
            get { return _skiinid.GetValueOrDefault(); }
            set { _skiinid = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool skiinidSpecified
        {
            get { return _skiinid != null; }
            set
            {
                // This follows the same toggle rule as ringidSpecified: true on an unset field
                // stores 0, and false clears the value.
                if (value == (_skiinid == null))
                    _skiinid = value ? skiinid : (uint?)null;
            }
        }
        private bool ShouldSerializeskiinid() { return skiinidSpecified; }
        private void Resetskiinid() { skiinidSpecified = false; }

        [ProtoMember(3, Name = @"activeskill", DataFormat = DataFormat.Default)]
        public List<Transformersskill> activeskill
        {
            get { return _activeskill; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
