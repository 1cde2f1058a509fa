/*
 * Holds two optional unsigned values, curTotalBonus and lastBonusTime, as a protobuf-net message
 * that writes a field only when it has been set. Each value sits in a nullable backing field
 * behind a property that reads 0 when unset. A Specified flag shows whether a value is stored, and
 * ShouldSerialize and Reset hooks, which protobuf-net finds by their names, tie output to that
 * flag. Fields the class does not declare are kept in the extension object, so they survive
 * reading and writing the message again.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace DB
{
    [Serializable, ProtoContract(Name="GuildWelfare")]
    public class GuildWelfare : IExtensible
    {
        /// <summary>
        /// Null means the field is absent from the message. The getter cannot tell absent from a
        /// stored 0; only curTotalBonusSpecified can.
        /// </summary>
        private uint? _curTotalBonus;
        private uint? _lastBonusTime;
        private IExtension extensionObject;
        
        /// <summary>
        /// TwosComplement on a uint is a plain varint. Assigning any value, 0 included, marks the
        /// field set, so it is written.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="curTotalBonus", DataFormat=DataFormat.TwosComplement)]
        public uint curTotalBonus
        {
            get
            {
                uint? local1 = this._curTotalBonus;
                if (local1 == null)
                {
                    return 0;
                }
                return local1.GetValueOrDefault();
            }
            set
            {
                this._curTotalBonus = new uint?(value);
            }
        }
        [XmlIgnore, Browsable(false)]
        public bool curTotalBonusSpecified
        {
            get
            {
                return this._curTotalBonus.HasValue;
            }
            set
            {
                // Acts only when the flag would change state. Turning it on while unset stores the
                // getter's 0, so unset then true gives a stored 0 that is now serialized. Turning
                // it off clears the value. Setting true on a field that is already set keeps its
                // value.
                if (value == !this._curTotalBonus.HasValue)
                {
                    GuildWelfare twelfare = this;
                    twelfare._curTotalBonus = !value ? new uint?() : new uint?(this.curTotalBonus);
                }
            }
        }
        private bool ShouldSerializecurTotalBonus()
        {
            return this.curTotalBonusSpecified;
        }
        private void ResetcurTotalBonus()
        {
            this.curTotalBonusSpecified = false;
        }
        [ProtoMember(2, IsRequired=false, Name="lastBonusTime", DataFormat=DataFormat.TwosComplement)]
        public uint lastBonusTime
        {
            get
            {
                uint? local1 = this._lastBonusTime;
                if (local1 == null)
                {
                    return 0;
                }
                return local1.GetValueOrDefault();
            }
            set
            {
                this._lastBonusTime = new uint?(value);
            }
        }
        [Browsable(false), XmlIgnore]
        public bool lastBonusTimeSpecified
        {
            get
            {
                return this._lastBonusTime.HasValue;
            }
            set
            {
                if (value == !this._lastBonusTime.HasValue)
                {
                    GuildWelfare twelfare = this;
                    twelfare._lastBonusTime = !value ? new uint?() : new uint?(this.lastBonusTime);
                }
            }
        }
        private bool ShouldSerializelastBonusTime()
        {
            return this.lastBonusTimeSpecified;
        }
        private void ResetlastBonusTime()
        {
            this.lastBonusTimeSpecified = false;
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
