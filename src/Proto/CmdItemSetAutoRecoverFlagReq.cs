/*
 * Protobuf-net contract with one optional bool, bOpen, at tag 1. The nullable field separates an
 * explicit false, which is sent, from an unset value, which reads as false but is left out of the
 * encoded message.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using System.Xml.Serialization;

namespace Proto
{
    [Serializable, ProtoContract(Name = @"CmdItemSetAutoRecoverFlagReq")]
    public class CmdItemSetAutoRecoverFlagReq : IExtensible
    {
        private bool? _bOpen = default(bool?);

        [ProtoMember(1, IsRequired = false, Name = @"bOpen", DataFormat = DataFormat.Default)]
        public bool bOpen
        {
            get { return _bOpen ?? default(bool); }
            set { _bOpen = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool bOpenSpecified
        {
            get { return _bOpen != null; }
            set
            {
                // bOpenSpecified = true on an unset field stores false; false clears any stored
                // value.
                if (value == (_bOpen == null))
                    _bOpen = value ? bOpen : (bool?) null;
            }
        }
        private bool ShouldSerializebOpen() { return bOpenSpecified; }
        private void ResetbOpen() { bOpenSpecified = false; }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
