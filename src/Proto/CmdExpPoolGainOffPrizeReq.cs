/*
 * A protobuf-net message contract with two optional boolean fields, tags 1 and 2, each kept in a
 * nullable bool so that an absent field differs from false. Each value property, its Specified
 * flag and its private ShouldSerialize and Reset hooks all read and write that one backing field.
 * Unknown wire fields are kept in the extension object.
 */
using System;
using ProtoBuf;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Proto {
    [Serializable, ProtoContract(Name = @"CmdExpPoolGainOffPrizeReq")]
    public class CmdExpPoolGainOffPrizeReq : IExtensible
    {
        private bool? _isvipbuy;

        [ProtoMember(1, IsRequired = false, Name = @"isvipbuy", DataFormat = DataFormat.Default)]
        public bool isvipbuy
        {
            // An absent field reads as false, so only isvipbuySpecified tells unset from an
            // explicit false. Any assignment, even false, marks the field set so it is written.
            get { return _isvipbuy ?? default(bool); }
            set { _isvipbuy = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool isvipbuySpecified
        {
            get { return _isvipbuy != null; }
            set
            {
                // Changes state only when asked to flip it. True on a null field stores false,
                // false clears the field to null, and true on a field already holding true keeps
                // true.
                if (value == (_isvipbuy == null))
                    _isvipbuy = value ? this.isvipbuy : (bool?)null;
            }
        }

        private bool ShouldSerializeisvipbuy() { return isvipbuySpecified; }

        /// <summary>
        /// Resets to default
        /// </summary>
        private void Resetisvipbuy() { isvipbuySpecified = false; }

        private bool? _isdouble;

        [ProtoMember(2, IsRequired = false, Name = @"isdouble", DataFormat = DataFormat.Default)]
        public bool isdouble
        {
            get { return _isdouble ?? default(bool); }
            set { _isdouble = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool isdoubleSpecified
        {
            get { return _isdouble != null; }
            set
            {
                if (value == (_isdouble == null))
                    _isdouble = value ? this.isdouble : (bool?)null;
            }
        }

        private bool ShouldSerializeisdouble() { return isdoubleSpecified; }

        /// <summary>
        /// Resets to default
        /// </summary>
        private void Resetisdouble() { isdoubleSpecified = false; }

        private IExtension extensionObject;

        /// <summary>Gets the extension object, or creates one if missing</summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
