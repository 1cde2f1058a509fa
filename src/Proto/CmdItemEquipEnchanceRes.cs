/*
 * Protobuf-net contract holding three optional uint fields, bodyPos, lvl and endtime, at tags 1 to
 * 3 in varint form. Every field follows one pattern. It has a nullable backing value and a getter
 * that reports 0 when unset. A Specified flag lets serializers and callers tell 0 from absent, and
 * a Reset method clears the field back to absent. Extension data keeps unknown tags across a read
 * and rewrite.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using System.Xml.Serialization;

namespace Proto
{
    [Serializable, ProtoContract(Name = @"CmdItemEquipEnchanceRes")]
    public class CmdItemEquipEnchanceRes : IExtensible
    {
        /// <summary>
        /// Stays null until assigned or decoded, so a decoded message without tag 1 reports bodyPos
        /// 0 and bodyPosSpecified false.
        /// </summary>
        private uint? _bodyPos = default(uint?);

        [ProtoMember(1, IsRequired = false, Name = @"bodyPos", DataFormat = DataFormat.TwosComplement)]
        public uint bodyPos
        {
            get { return _bodyPos ?? default(uint); }
            set { _bodyPos = value; }
        }
        [XmlIgnore]
        [Browsable(false)]
        public bool bodyPosSpecified
        {
            get { return _bodyPos != null; }
            set
            {
                if (value == (_bodyPos == null))
                    _bodyPos = value ? bodyPos : (uint?) null;
            }
        }
        private bool ShouldSerializebodyPos() { return bodyPosSpecified; }
        private void ResetbodyPos() { bodyPosSpecified = false; }

        private uint? _lvl = default(uint?);

        [ProtoMember(2, IsRequired = false, Name = @"lvl", DataFormat = DataFormat.TwosComplement)]
        public uint lvl
        {
            get { return _lvl ?? default(uint); }
            set { _lvl = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool lvlSpecified
        {
            get { return _lvl != null; }
            set
            {
                if (value == (_lvl == null))
                    _lvl = value ? lvl : (uint?) null;
            }
        }
        private bool ShouldSerializelvl() { return lvlSpecified; }
        private void Resetlvl() { lvlSpecified = false; }

        private uint? _endtime = default(uint?);

        [ProtoMember(3, IsRequired = false, Name = @"endtime", DataFormat = DataFormat.TwosComplement)]
        public uint endtime
        {
            get { return _endtime ?? default(uint); }
            set { _endtime = value; }
        }

        [XmlIgnore]
        [Browsable(false)]
        public bool endtimeSpecified
        {
            get { return _endtime != null; }
            set
            {
                // Example: with endtime unset, endtimeSpecified = true stores 0 and tag 3 is then
                // written; endtimeSpecified = false afterwards nulls it again.
                if (value == (_endtime == null))
                    _endtime = value ? endtime : (uint?) null;
            }
        }
        private bool ShouldSerializeendtime() { return endtimeSpecified; }
        private void Resetendtime() { endtimeSpecified = false; }

        private IExtension extensionObject;

        /// <summary>
        /// Hands protobuf-net the extension store held in extensionObject, creating it only when
        /// createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
