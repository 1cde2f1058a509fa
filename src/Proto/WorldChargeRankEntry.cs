/*
 * Describes one rank band keyed by charge value, laid out field for field like the wing-score
 * entry: four varint unsigned fields, two byte-array fields and a repeated ActivityItem reward
 * list under tags 1 to 7. Whether an optional field is present is the null state of its backing
 * value. The Specified properties expose and toggle that state, the private ShouldSerialize
 * methods pass it to protobuf-net, and the Reset methods clear it. Absent uint fields read 0 and
 * absent byte arrays read null.
 */
namespace Proto
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Xml.Serialization;

    [ProtoContract(Name="WorldChargeRankEntry")]
    [Serializable]
    public class WorldChargeRankEntry : IExtensible
    {
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// chargeValue is an unsigned 32-bit value, so it cannot hold a negative amount and tops
        /// out at 4294967295.
        /// </summary>
        private uint? _chargeValue = null;
        private uint? _takeTimes = null;
        private byte[] _picId = null;
        private uint? _minRank = null;
        private uint? _maxRank = null;
        private byte[] _name = null;
        private readonly List<ActivityItem> _awardItems = new List<ActivityItem>();
        /// <summary>
        /// 充值额
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="chargeValue", DataFormat=DataFormat.TwosComplement)]
        public uint chargeValue
        {
            get
            {
                // Returns 0 both when no charge is recorded and for an explicit 0;
                // chargeValueSpecified separates the two.
                return (uint)(this._chargeValue ?? 0);
            }
            set
            {
                this._chargeValue = new uint?(value);
            }
        }
        /// <summary>
        /// 奖励次数
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="takeTimes", DataFormat=DataFormat.TwosComplement)]
        public uint takeTimes
        {
            get
            {
                return (uint)(this._takeTimes ?? 0);
            }
            set
            {
                this._takeTimes = new uint?(value);
            }
        }
        /// <summary>
        /// --头像ID
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="picId", DataFormat=DataFormat.Default)]
        public byte[] picId
        {
            get
            {
                return this._picId;
            }
            set
            {
                // Stores the given array itself, not a copy; assigning null marks picId absent.
                this._picId = value;
            }
        }
        /// <summary>
        /// 排名
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="minRank", DataFormat=DataFormat.TwosComplement)]
        public uint minRank
        {
            get
            {
                return (uint)(this._minRank ?? 0);
            }
            set
            {
                // Assigning any value, including 0, makes minRank present on the wire.
                this._minRank = new uint?(value);
            }
        }
        /// <summary>
        /// 排名
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="maxRank", DataFormat=DataFormat.TwosComplement)]
        public uint maxRank
        {
            get
            {
                return (uint)(this._maxRank ?? 0);
            }
            set
            {
                this._maxRank = new uint?(value);
            }
        }
        /// <summary>
        /// 奖励列表
        /// </summary>
        [ProtoMember(6, Name="awardItems", DataFormat=DataFormat.Default)]
        public List<ActivityItem> awardItems
        {
            get
            {
                // A read-only list created with the object; protobuf-net appends decoded
                // ActivityItem entries to it, and each element is written as its own field 6
                // record.
                return this._awardItems;
            }
        }
        /// <summary>
        /// 名称
        /// </summary>
        [ProtoMember(7, IsRequired=false, Name="name", DataFormat=DataFormat.Default)]
        public byte[] name
        {
            get
            {
                // Returns whatever array was last assigned or read, or null.
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }

        [Browsable(false), XmlIgnore]
        public bool chargeValueSpecified
        {
            get
            {
                return (null != this._chargeValue);
            }
            set
            {
                // Only a change of state does anything: flag on while null stores 0, and flag off
                // while set forgets the amount. Repeating the current state does nothing.
                if (value == (null == this._chargeValue))
                {
                    this._chargeValue = value ? new uint?(this.chargeValue) : null;
                }
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool takeTimesSpecified
        {
            get
            {
                return (null != this._takeTimes);
            }
            set
            {
                if (value == (null == this._takeTimes))
                {
                    this._takeTimes = value ? new uint?(this.takeTimes) : null;
                }
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool picIdSpecified
        {
            get
            {
                // Present means a non-null array reference; the length is not checked.
                return (null != this._picId);
            }
            set
            {
                if (value == (null == this._picId))
                {
                    // Turning the flag off releases the array reference, so picId then reads null
                    // and is not written.
                    this._picId = value ? this.picId : null;
                }
            }
        }

        [Browsable(false), XmlIgnore]
        public bool minRankSpecified
        {
            get
            {
                return (null != this._minRank);
            }
            set
            {
                if (value == (null == this._minRank))
                {
                    this._minRank = value ? new uint?(this.minRank) : null;
                }
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool maxRankSpecified
        {
            get
            {
                return (null != this._maxRank);
            }
            set
            {
                if (value == (null == this._maxRank))
                {
                    this._maxRank = value ? new uint?(this.maxRank) : null;
                }
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool nameSpecified
        {
            get
            {
                return (null != this._name);
            }
            set
            {
                if (value == (null == this._name))
                {
                    this._name = value ? this.name : null;
                }
            }
        }

        /// <summary>
        /// Delegates to protobuf-net's Extensible helper with this instance's field, which the
        /// helper fills on first use when createIfMissing is true.
        /// </summary>
        ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Consulted per member during serialisation through protobuf-net's ShouldSerialize naming
        /// pattern; each returns the null test behind its Specified flag.
        /// </summary>
        private bool ShouldSerializechargeValue()
        {
            return this.chargeValueSpecified;
        }

        private bool ShouldSerializetakeTimes()
        {
            return this.takeTimesSpecified;
        }

        private bool ShouldSerializepicId()
        {
            return this.picIdSpecified;
        }

        private bool ShouldSerializeminRank()
        {
            return this.minRankSpecified;
        }

        private bool ShouldSerializemaxRank()
        {
            return this.maxRankSpecified;
        }

        private bool ShouldSerializename()
        {
            return this.nameSpecified;
        }

        /// <summary>
        /// Clearing chargeValue here makes it read 0 and drop out of the next write.
        /// </summary>
        private void ResetchargeValue()
        {
            this.chargeValueSpecified = false;
        }

        private void ResettakeTimes()
        {
            this.takeTimesSpecified = false;
        }

        private void ResetpicId()
        {
            this.picIdSpecified = false;
        }

        private void ResetminRank()
        {
            this.minRankSpecified = false;
        }

        private void ResetmaxRank()
        {
            this.maxRankSpecified = false;
        }

        private void Resetname()
        {
            // Clears name by setting nameSpecified to false, so the property returns null.
            this.nameSpecified = false;
        }
    }
}
