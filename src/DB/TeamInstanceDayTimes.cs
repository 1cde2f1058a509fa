/*
 * Stores one activity's team-instance daily counters as a protobuf-net message: activityId,
 * updateTime, times, buyTimes and killCount under tags 1 to 4 and 6. It follows the presence
 * pattern of the other DB messages: nullable backing fields, getters that default to 0, setters
 * that mark the field present, and Specified/ShouldSerialize/Reset members that let serializers
 * skip unset fields. Unlike ActivityInstanceDayTimes, buyTimes here is a signed int.
 */
namespace DB
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using ProtoBuf;

    [Serializable, ProtoContract(Name="TeamInstanceDayTimes")]
    public class TeamInstanceDayTimes : IExtensible
    {
        /// <summary>
        /// A single updateTime sits beside all three counters. Nothing in the class resets times,
        /// buyTimes or killCount when updateTime changes.
        /// </summary>
        private int? _activityId;
        private uint? _updateTime;
        private int? _times;
        private int? _buyTimes;
        private int? _killCount;
        private IExtension extensionObject;

        [XmlIgnore, Browsable(false)]
        public bool activityIdSpecified
        {
            get
            {
                return this._activityId.HasValue;
            }
            set
            {
                if (value == !this._activityId.HasValue)
                {
                    // Runs only on a state change. Turning it on while unset stores 0; turning it
                    // off while activityId is 12 drops it to null so tag 1 is no longer written.
                    this._activityId = value ? new int?(this.activityId) : null;
                }
            }
        }

        [ProtoMember(1, IsRequired=false, Name="activityId", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int activityId
        {
            get
            {
                return (this._activityId ?? 0);
            }
            set
            {
                // Any assignment, even 0, marks activityId present.
                this._activityId = new int?(value);
            }
        }

        private bool ShouldSerializeactivityId()
        {
            return this.activityIdSpecified;
        }

        private void ResetactivityId()
        {
            this.activityIdSpecified = false;
        }

        /// <summary>
        /// Signed here, so a negative buyTimes is accepted and costs ten bytes on the wire.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="buyTimes", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int buyTimes
        {
            get
            {
                return (this._buyTimes ?? 0);
            }
            set
            {
                this._buyTimes = new int?(value);
            }
        }

        [Browsable(false), XmlIgnore]
        public bool buyTimesSpecified
        {
            get
            {
                return this._buyTimes.HasValue;
            }
            set
            {
                if (value == !this._buyTimes.HasValue)
                {
                    this._buyTimes = value ? new int?(this.buyTimes) : null;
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

        [XmlIgnore, Browsable(false)]
        public bool killCountSpecified
        {
            get
            {
                return this._killCount.HasValue;
            }
            set
            {
                if (value == !this._killCount.HasValue)
                {
                    this._killCount = value ? new int?(this.killCount) : null;
                }
            }
        }

        /// <summary>
        /// Tag 6. The counter is signed and follows the same presence rule: written only when
        /// assigned or when killCountSpecified is set to true.
        /// </summary>
        [DefaultValue(0), ProtoMember(6, IsRequired=false, Name="killCount", DataFormat=DataFormat.TwosComplement)]
        public int killCount
        {
            get
            {
                return (this._killCount ?? 0);
            }
            set
            {
                this._killCount = new int?(value);
            }
        }

        private bool ShouldSerializekillCount()
        {
            return this.killCountSpecified;
        }

        private void ResetkillCount()
        {
            this.killCountSpecified = false;
        }

        /// <summary>
        /// protobuf-net stores any undeclared tag, including 5, here, so it is kept and rewritten
        /// on the next serialization.
        /// </summary>
        ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [Browsable(false), XmlIgnore]
        public bool timesSpecified
        {
            get
            {
                return this._times.HasValue;
            }
            set
            {
                if (value == !this._times.HasValue)
                {
                    this._times = value ? new int?(this.times) : null;
                }
            }
        }

        /// <summary>
        /// Tag 3. An unset times reads as 0, indistinguishable from an explicit 0 unless
        /// timesSpecified is checked.
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="times", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int times
        {
            get
            {
                return (this._times ?? 0);
            }
            set
            {
                this._times = new int?(value);
            }
        }

        private bool ShouldSerializetimes()
        {
            return this.timesSpecified;
        }

        private void Resettimes()
        {
            this.timesSpecified = false;
        }

        /// <summary>
        /// An unsigned varint of at most five bytes. The value is stored exactly as assigned.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="updateTime", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public uint updateTime
        {
            get
            {
                return (this._updateTime ?? 0);
            }
            set
            {
                this._updateTime = new uint?(value);
            }
        }

        [Browsable(false), XmlIgnore]
        public bool updateTimeSpecified
        {
            get
            {
                return this._updateTime.HasValue;
            }
            set
            {
                if (value == !this._updateTime.HasValue)
                {
                    this._updateTime = value ? new uint?(this.updateTime) : null;
                }
            }
        }

        private bool ShouldSerializeupdateTime()
        {
            return this.updateTimeSpecified;
        }

        /// <summary>
        /// Goes through the Specified setter, so updateTime becomes null and is left out of output
        /// until it is assigned again.
        /// </summary>
        private void ResetupdateTime()
        {
            this.updateTimeSpecified = false;
        }
    }
}
