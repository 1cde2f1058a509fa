/*
 * Protobuf-net contract with one optional bool field, bOpen, tagged 1. Reading bOpen when nothing
 * was stored gives false, so bOpenSpecified is the way to tell an absent flag from an explicit
 * false. Unknown tags are held by the IExtensible extension object.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using System.Xml.Serialization;

namespace Proto
{
    [Serializable, ProtoContract(Name = @"CmdItemSetAutoRecoverFlagRes")]
    public class CmdItemSetAutoRecoverFlagRes : IExtensible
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
                if (value == (_bOpen == null))
                    _bOpen = value ? bOpen : (bool?) null;
            }
        }
        /// <summary>
        /// Protobuf-net calls this to decide whether tag 1 is written.
        /// </summary>
        private bool ShouldSerializebOpen() { return bOpenSpecified; }
        private void ResetbOpen() { bOpenSpecified = false; }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
