/*
 * Describes a protobuf-net message with ringid and skinid as optional unsigned fields at tags 1
 * and 2, and endtime as an optional signed 64-bit field at tag 3. Each field is backed by a
 * nullable value: unset reads as 0 and is left out of the bytes, while any assigned value is
 * written. Fields the type does not declare are kept in the extension object.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
    [ProtoContract(Name = @"CmdTransformersSkinActivationRes")]
    [Serializable]
    public class CmdTransformersSkinActivationRes : IExtensible
    {
        private uint? _ringid;
        private uint? _skinid;
        private long? _endtime;
        private IExtension extensionObject;

        public CmdTransformersSkinActivationRes()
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
        /// TwosComplement on a long writes a plain varint, so a negative endtime takes ten bytes on
        /// the wire while small positive values stay short.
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
                // The cast to long? gives both branches of the conditional the nullable type.
                // Setting true on an unset endtime stores 0L.
                if (value == (_endtime == null))
                    _endtime = value ? endtime : (long?)null;
            }
        }
        /// <summary>
        /// protobuf-net checks this by name, and endtime is written only when it returns true.
        /// </summary>
        private bool ShouldSerializeendtime() { return endtimeSpecified; }
        private void Resetendtime() { endtimeSpecified = false; }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
