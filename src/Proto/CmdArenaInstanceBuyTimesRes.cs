/*
 * Reply contract with two optional unsigned fields: buyTimes at tag 1 and lastBuyTime at tag 2.
 * Each keeps a nullable backing value, and the public property reads 0 when the field is absent.
 * The Specified flag shows and toggles presence. protobuf-net writes only the fields whose
 * ShouldSerialize method returns true, and the Reset methods clear a field back to absent.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Proto
{
    [Serializable, ProtoContract(Name="CmdArenaInstanceBuyTimesRes")]
    public class CmdArenaInstanceBuyTimesRes : IExtensible
    {
        /// <summary>
        /// An absent field and an explicit 0 read the same through buyTimes; only buyTimesSpecified
        /// tells them apart.
        /// </summary>
        private uint? _buyTimes;
        [ProtoMember(1, IsRequired=false, Name="buyTimes", DataFormat=DataFormat.TwosComplement)]
        public uint buyTimes
        {
            set
            {
                this._buyTimes = new uint?(value);
            }
            get
            {
                return this._buyTimes != null ? this._buyTimes.Value : 0u;
            }
        }
        [XmlIgnore, Browsable(false)]
        public bool buyTimesSpecified
        {
            get
            {
                return this._buyTimes != null;
            }
            set
            {
                // Turning presence on while absent stores 0, the getter's default. Turning it off
                // drops the stored value, so a later read gives 0 again.
                if (value == (null == this._buyTimes))
                {
                    this._buyTimes = (value ? new uint?(this.buyTimes) : null);
                }
            }
        }
        private bool ShouldSerializebuyTimes()
        {
            return this.buyTimesSpecified;
        }
        private void ResetbuyTimes()
        {
            this.buyTimesSpecified = false;
        }

        private uint? _lastBuyTime;
        [ProtoMember(2, IsRequired=false, Name="lastBuyTime", DataFormat=DataFormat.TwosComplement)]
        public uint lastBuyTime
        {
            set
            {
                this._lastBuyTime = new uint?(value);
            }
            get
            {
                return this._lastBuyTime != null ? this._lastBuyTime.Value : 0u;
            }
        }
        [Browsable(false), XmlIgnore]
        public bool lastBuyTimeSpecified
        {
            get
            {
                return this._lastBuyTime != null;
            }
            set
            {
                if (value == (null == this._lastBuyTime))
                {
                    this._lastBuyTime = (value ? new uint?(this.lastBuyTime) : null);
                }
            }
        }
        private bool ShouldSerializelastBuyTime()
        {
            return this.lastBuyTimeSpecified;
        }
        private void ResetlastBuyTime()
        {
            this.lastBuyTimeSpecified = false;
        }
        /// <summary>
        /// Holds fields with tags this contract does not declare, so they survive a decode and
        /// re-encode.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

}
