/*
 * Notification message for protobuf-net with one optional integer, comKillCount, kept in a
 * nullable so the field can be absent. The getter reports absence as 0 and the Specified property
 * reports or toggles presence. ShouldSerialize and Reset, found by name by the library, read and
 * clear that same state.
 */
namespace Proto
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [Serializable, ProtoContract(Name="CmdGuildManorComKillCountNtf")]
    public class CmdGuildManorComKillCountNtf : IExtensible
    {
        private int? _comKillCount;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="comKillCount", DataFormat=DataFormat.TwosComplement)]
        public int comKillCount
        {
            get
            {
                return (this._comKillCount.HasValue ? this._comKillCount.GetValueOrDefault() : 0);
            }
            set
            {
                this._comKillCount = new int?(value);
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool comKillCountSpecified
        {
            get
            {
                return this._comKillCount.HasValue;
            }
            set
            {
                // Only a mismatch changes state: true on an absent field stores 0 so an explicit
                // zero is written, and false clears the value.
                if (value == !this._comKillCount.HasValue)
                {
                    this._comKillCount = value ? new int?(this.comKillCount) : null;
                }
            }
        }

        private bool ShouldSerializecomKillCount()
        {
            return this.comKillCountSpecified;
        }

        private void ResetcomKillCount()
        {
            this.comKillCountSpecified = false;
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
