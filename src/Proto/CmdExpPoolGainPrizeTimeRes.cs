/*
 * A protobuf-net message contract with two optional unsigned values: a 32-bit one at tag 1 and a
 * 64-bit one at tag 2, each in a nullable backing field. The Specified properties and
 * ShouldSerialize hooks depend on whether that field is null, so an assigned zero is still written
 * while a field that was never set is left out.
 */
using System;
using ProtoBuf;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Proto {
    [Serializable, ProtoContract(Name = @"CmdExpPoolGainPrizeTimeRes")]
    public class CmdExpPoolGainPrizeTimeRes : IExtensible
    {
        private uint? _addTime;

        /// <summary>
        /// TwosComplement writes the plain unsigned varint, so values below 128 take one byte and
        /// uint.MaxValue takes five.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"addTime", DataFormat = DataFormat.TwosComplement)]
        public uint addTime
        {
            get { return _addTime ?? default(uint); }
            set { _addTime = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool addTimeSpecified
        {
            get { return _addTime != null; }
            set
            {
                if (value == (_addTime == null))
                    _addTime = value ? this.addTime : (uint?)null;
            }
        }

        private bool ShouldSerializeaddTime() { return addTimeSpecified; }

        /// <summary>
        /// Resets to default
        /// </summary>
        private void ResetaddTime() { addTimeSpecified = false; }

        private ulong? _addExp;

        [ProtoMember(2, IsRequired = false, Name = @"addExp", DataFormat = DataFormat.TwosComplement)]
        public ulong addExp
        {
            get { return _addExp ?? default(ulong); }
            set { _addExp = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool addExpSpecified
        {
            get { return _addExp != null; }
            set
            {
                // For ulong the same varint can reach ten bytes. Clearing addExpSpecified sets the
                // field back to null, so addExp then reads 0.
                if (value == (_addExp == null))
                    _addExp = value ? this.addExp : (ulong?)null;
            }
        }

        private bool ShouldSerializeaddExp() { return addExpSpecified; }

        /// <summary>
        /// Resets to default
        /// </summary>
        private void ResetaddExp() { addExpSpecified = false; }

        private IExtension extensionObject;

        /// <summary>Gets the extension object, or creates one if missing</summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
