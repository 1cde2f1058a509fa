/*
 * Keeps five optional unsigned values, extraTimes, extraTime, signTime, signTimes and refreshTime,
 * with field numbers 1 to 5, as a protobuf-net message. Each value lives in a nullable field and
 * is read through a property that yields 0 when unset. Setting the property also marks the value
 * present. The Specified properties expose and switch that presence, and the private
 * ShouldSerialize and Reset methods let protobuf-net skip or clear each field by name. Undeclared
 * fields are carried in the extension object.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace DB
{
    [Serializable, ProtoContract(Name="RoleSignReward")]
    public class RoleSignReward : IExtensible
    {
        /// <summary>
        /// Fields 1 and 2, and fields 3 and 4, have names that differ only by a trailing s. Each
        /// pair maps to distinct protobuf numbers, so mixing them up changes which value is
        /// written.
        /// </summary>
        private uint? _extraTimes;
        private uint? _extraTime;
        private uint? _signTime;
        private uint? _signTimes;
        private uint? _refreshTime;
        private IExtension extensionObject;
        
        /// <summary>
        /// An unset extraTimes is skipped on output because ShouldSerializeextraTimes returns
        /// false, so readers see it as absent and get 0.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="extraTimes", DataFormat=DataFormat.TwosComplement)]
        public uint extraTimes
        {
            get
            {
                uint? local1 = this._extraTimes;
                if (local1 == null)
                {
                    return 0;
                }
                return local1.GetValueOrDefault();
            }
            set
            {
                this._extraTimes = new uint?(value);
            }
        }
        [Browsable(false), XmlIgnore]
        public bool extraTimesSpecified
        {
            get
            {
                return this._extraTimes.HasValue;
            }
            set
            {
                // For example, with _extraTimes null, setting the flag true makes the condition
                // true and stores 0. Setting it true again finds HasValue already true and leaves
                // the value alone.
                if (value == !this._extraTimes.HasValue)
                {
                    RoleSignReward hsignreward = this;
                    hsignreward._extraTimes = !value ? new uint?() : new uint?(this.extraTimes);
                }
            }
        }
        private bool ShouldSerializeextraTimes()
        {
            return this.extraTimesSpecified;
        }
        private void ResetextraTimes()
        {
            this.extraTimesSpecified = false;
        }
        
        /// <summary>
        /// Assignment always wraps the value, so extraTime = 0 makes extraTimeSpecified true and
        /// writes a 0.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="extraTime", DataFormat=DataFormat.TwosComplement)]
        public uint extraTime
        {
            get
            {
                uint? local1 = this._extraTime;
                if (local1 == null)
                {
                    return 0;
                }
                return local1.GetValueOrDefault();
            }
            set
            {
                this._extraTime = new uint?(value);
            }
        }
        [Browsable(false), XmlIgnore]
        public bool extraTimeSpecified
        {
            get
            {
                return this._extraTime.HasValue;
            }
            set
            {
                if (value == !this._extraTime.HasValue)
                {
                    RoleSignReward hsignreward = this;
                    hsignreward._extraTime = !value ? new uint?() : new uint?(this.extraTime);
                }
            }
        }
        private bool ShouldSerializeextraTime()
        {
            return this.extraTimeSpecified;
        }
        private void ResetextraTime()
        {
            this.extraTimeSpecified = false;
        }
        
        [ProtoMember(3, IsRequired=false, Name="signTime", DataFormat=DataFormat.TwosComplement)]
        public uint signTime
        {
            get
            {
                uint? local1 = this._signTime;
                if (local1 == null)
                {
                    return 0;
                }
                return local1.GetValueOrDefault();
            }
            set
            {
                this._signTime = new uint?(value);
            }
        }
        [XmlIgnore, Browsable(false)]
        public bool signTimeSpecified
        {
            get
            {
                return this._signTime.HasValue;
            }
            set
            {
                // Setting false while a signTime is stored clears it. The getter then returns 0,
                // and the field is no longer written.
                if (value == !this._signTime.HasValue)
                {
                    RoleSignReward hsignreward = this;
                    hsignreward._signTime = !value ? new uint?() : new uint?(this.signTime);
                }
            }
        }
        private bool ShouldSerializesignTime()
        {
            return this.signTimeSpecified;
        }
        private void ResetsignTime()
        {
            this.signTimeSpecified = false;
        }
        
        /// <summary>
        /// TwosComplement on a uint is an ordinary varint, so signTimes values from 0 to 127 take
        /// one byte.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="signTimes", DataFormat=DataFormat.TwosComplement)]
        public uint signTimes
        {
            get
            {
                uint? local1 = this._signTimes;
                if (local1 == null)
                {
                    return 0;
                }
                return local1.GetValueOrDefault();
            }
            set
            {
                this._signTimes = new uint?(value);
            }
        }
        [Browsable(false), XmlIgnore]
        public bool signTimesSpecified
        {
            get
            {
                return this._signTimes.HasValue;
            }
            set
            {
                if (value == !this._signTimes.HasValue)
                {
                    RoleSignReward hsignreward = this;
                    hsignreward._signTimes = !value ? new uint?() : new uint?(this.signTimes);
                }
            }
        }
        private bool ShouldSerializesignTimes()
        {
            return this.signTimesSpecified;
        }
        private void ResetsignTimes()
        {
            this.signTimesSpecified = false;
        }
        /// <summary>
        /// Field 5 reads 0 both when it was never set and when it was explicitly set to 0;
        /// refreshTimeSpecified tells the two apart.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="refreshTime", DataFormat=DataFormat.TwosComplement)]
        public uint refreshTime
        {
            get
            {
                uint? local1 = this._refreshTime;
                if (local1 == null)
                {
                    return 0;
                }
                return local1.GetValueOrDefault();
            }
            set
            {
                this._refreshTime = new uint?(value);
            }
        }
        [XmlIgnore, Browsable(false)]
        public bool refreshTimeSpecified
        {
            get
            {
                return this._refreshTime.HasValue;
            }
            set
            {
                if (value == !this._refreshTime.HasValue)
                {
                    RoleSignReward hsignreward = this;
                    hsignreward._refreshTime = !value ? new uint?() : new uint?(this.refreshTime);
                }
            }
        }
        private bool ShouldSerializerefreshTime()
        {
            return this.refreshTimeSpecified;
        }
        /// <summary>
        /// Reset clears through refreshTimeSpecified rather than the field directly, keeping a
        /// single path that changes presence.
        /// </summary>
        private void ResetrefreshTime()
        {
            this.refreshTimeSpecified = false;
        }
        /// <summary>
        /// Returns the stored extension, creating it only when createIfMissing is true. It holds
        /// unrecognized fields so they are written back on serialization.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
