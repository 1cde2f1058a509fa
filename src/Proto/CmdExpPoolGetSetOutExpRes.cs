/*
 * A protobuf-net message contract carrying an optional boolean at tag 1 and an optional unsigned
 * 64-bit value at tag 2. Each sits in a nullable field, read through a value property that falls
 * back to false or 0. A Specified property and a ShouldSerialize hook report whether the field was
 * ever set.
 */
using System;
using ProtoBuf;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Proto {
    [Serializable, ProtoContract(Name = @"CmdExpPoolGetSetOutExpRes")]
    public class CmdExpPoolGetSetOutExpRes : IExtensible
    {
        private bool? _result;

        [ProtoMember(1, IsRequired = false, Name = @"result", DataFormat = DataFormat.Default)]
        public bool result
        {
            // A message whose tag 1 never arrived reads as false here, the same as an explicit
            // false; check resultSpecified to tell them apart.
            get { return _result ?? default(bool); }
            set { _result = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool resultSpecified
        {
            get { return _result != null; }
            set
            {
                if (value == (_result == null))
                    _result = value ? this.result : (bool?)null;
            }
        }

        private bool ShouldSerializeresult() { return resultSpecified; }

        /// <summary>
        /// Resets to default
        /// </summary>
        private void Resetresult() { resultSpecified = false; }

        private ulong? _finalAddExp;

        [ProtoMember(2, IsRequired = false, Name = @"finalAddExp", DataFormat = DataFormat.TwosComplement)]
        public ulong finalAddExp
        {
            get { return _finalAddExp ?? default(ulong); }
            set { _finalAddExp = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool finalAddExpSpecified
        {
            get { return _finalAddExp != null; }
            set
            {
                // With _finalAddExp holding 500, setting finalAddExpSpecified = true does nothing
                // and 500 stays. Setting it to false nulls the field, so it is omitted.
                if (value == (_finalAddExp == null))
                    _finalAddExp = value ? this.finalAddExp : (ulong?)null;
            }
        }

        private bool ShouldSerializefinalAddExp() { return finalAddExpSpecified; }

        /// <summary>
        /// Resets to default
        /// </summary>
        private void ResetfinalAddExp() { finalAddExpSpecified = false; }

        private IExtension extensionObject;

        /// <summary>Gets the extension object, or creates one if missing</summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
