/*
 * Declares a protobuf-net message under its own contract name, with the same three fields and tags
 * as CmdTransformersSkinActivationRes: optional unsigned ringid and skinid at tags 1 and 2, and
 * optional signed 64-bit endtime at tag 3. Nullable backing values let a receiver tell an absent
 * field, which reads as 0 and is not encoded, from one set to 0. Unknown tags are preserved in the
 * extension object.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
    [ProtoContract(Name = @"CmdTransformersSkinChangeRes")]
    [Serializable]
    public class CmdTransformersSkinChangeRes : IExtensible
    {
        private uint? _ringid;
        private uint? _skinid;
        private long? _endtime;
        private IExtension extensionObject;

        public CmdTransformersSkinChangeRes()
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
                // Only a change of state does anything: true on a null field stores 0, and false
                // on a set field clears it.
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
        private bool ShouldSerializeskinid() { return skinidSpecified; }
        private void Resetskinid() { skinidSpecified = false; }

        /// <summary>
        /// Encoded as a plain varint, so negative values use ten bytes.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"endtime", DataFormat = DataFormat.TwosComplement)]
        public long endtime
        {
            get { return _endtime.GetValueOrDefault(); }
            set { _endtime = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool endtimeSpecified
        {
            get { return _endtime != null; }
            set
            {
                // Turning on an unset endtime stores 0L, and turning it off drops the stored
                // value.
                if (value == (_endtime == null))
                    _endtime = value ? endtime : (long?)null;
            }
        }
        private bool ShouldSerializeendtime() { return endtimeSpecified; }
        private void Resetendtime() { endtimeSpecified = false; }

        /// <summary>
        /// Allocates the unknown-field store only when asked to create it.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
