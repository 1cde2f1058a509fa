/*
 * Protobuf-net contract carrying one optional bool, bOpen, as field 1. The nullable backing field
 * records whether a value was ever stored, so an unset flag reads as false yet stays off the wire.
 * Unknown fields read from incoming data are kept in extensionObject.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using System.Xml.Serialization;

namespace Proto
{
    [Serializable, ProtoContract(Name = @"CmdItemAutoRecoverGarbageNtf")]
    public class CmdItemAutoRecoverGarbageNtf : IExtensible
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
                // Acts only on a real change of state: true on an unset field stores false, and
                // false on a set field clears it.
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
