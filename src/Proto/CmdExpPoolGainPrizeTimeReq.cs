/*
 * A protobuf-net message contract with one optional boolean field, tag 1, stored as a nullable
 * bool so that absence is distinct from false and only a set value is written.
 */
using System;
using ProtoBuf;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Proto {
    [Serializable, ProtoContract(Name = @"CmdExpPoolGainPrizeTimeReq")]
    public class CmdExpPoolGainPrizeTimeReq : IExtensible
    {
        private bool? _useItem;

        [ProtoMember(1, IsRequired = false, Name = @"useItem", DataFormat = DataFormat.Default)]
        public bool useItem
        {
            get { return _useItem ?? default(bool); }
            set { _useItem = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool useItemSpecified
        {
            get { return _useItem != null; }
            set
            {
                // Assigning useItemSpecified = true on an empty message stores false and makes the
                // field serialize; assigning false drops whatever value was held.
                if (value == (_useItem == null))
                    _useItem = value ? this.useItem : (bool?)null;
            }
        }

        private bool ShouldSerializeuseItem() { return useItemSpecified; }

        /// <summary>
        /// Resets to default
        /// </summary>
        private void ResetuseItem() { useItemSpecified = false; }

        private IExtension extensionObject;

        /// <summary>Gets the extension object, or creates one if missing</summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
