/*
 * Defines a protobuf-net message with two optional unsigned fields, ringid at tag 1 and skinid at
 * tag 2. Null backing values mark fields as unset: their getters yield 0 and they are omitted when
 * writing, while an assigned 0 is still written. Unknown fields are retained in the extension
 * object.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
    [ProtoContract(Name = @"CmdTransformersSkinActivationReq")]
    [Serializable]
    public class CmdTransformersSkinActivationReq : IExtensible
    {
        private uint? _ringid;
        private uint? _skinid;
        private IExtension extensionObject;

        public CmdTransformersSkinActivationReq()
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
                // For example, setting the flag true while _ringid is null stores 0, and setting
                // it false while it holds 4 clears it back to null.
                if (value == (_ringid == null))
                    _ringid = value ? ringid : (uint?)null;
            }
        }
        private bool ShouldSerializeringid() { return ringidSpecified; }
        private void Resetringid() { ringidSpecified = false; }

        [ProtoMember(2, IsRequired = false, Name = @"skinid", DataFormat = DataFormat.TwosComplement)]
        public uint skinid
        {
            get { return _skinid.GetValueOrDefault(); }
            set { _skinid = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool skinidSpecified
        {
            get { return _skinid != null; }
            set
            {
                if (value == (_skinid == null))
                    _skinid = value ? skinid : (uint?)null;
            }
        }
        /// <summary>
        /// protobuf-net reads this by name, and false here means tag 2 is skipped.
        /// </summary>
        private bool ShouldSerializeskinid() { return skinidSpecified; }
        private void Resetskinid() { skinidSpecified = false; }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
