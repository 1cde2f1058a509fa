/*
 * Holds one optional unsigned field, ringid at tag 1, for protobuf-net. A null backing field means
 * unset: it reads as 0 and is not encoded, while an assigned 0 is still sent. Any unknown incoming
 * fields stay in the extension object.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Proto
{
    [ProtoContract(Name = @"CmdTransformersRingActivationReq")]
    [Serializable]
    public class CmdTransformersRingActivationReq : IExtensible
    {
        private uint? _ringid;
        private IExtension extensionObject;

        public CmdTransformersRingActivationReq()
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
                // Acts only when the flag changes. Setting true on a null field stores the
                // getter's 0, and setting false on a field holding 7 makes it null again.
                if (value == (_ringid == null))
                    _ringid = value ? ringid : (uint?)null;
            }
        }
        private bool ShouldSerializeringid() { return ringidSpecified; }
        private void Resetringid() { ringidSpecified = false; }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
