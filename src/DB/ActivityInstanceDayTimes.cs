/*
 * Holds one activity's daily counters as a protobuf-net message: times, buyTimes and itemAddTimes,
 * each alongside a uint time field, plus the activityId they belong to. Each field keeps a
 * nullable backing value so "unset" and "zero" differ. The getter hides that by returning 0, every
 * assignment marks the field present, and the Specified/ShouldSerialize/Reset members let
 * serializers skip untouched fields. Undeclared tags are kept in the extension object so they
 * survive a round trip.
 */
namespace DB
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using ProtoBuf;

    [Serializable, ProtoContract(Name="ActivityInstanceDayTimes")]
    public class ActivityInstanceDayTimes : IExtensible
    {
        /// <summary>
        /// times and activityId are signed ints, while the remaining counters and time fields are
        /// uints. The time values are stored as the raw numbers the caller assigns, with no unit
        /// conversion in this class.
        /// </summary>
        private int? _times;
        private uint? _lastTime;
        private int? _activityId;
        private uint? _buyTimes;
        private uint? _lastBuyTime;
        private uint? _itemAddTimes;
        private uint? _lastItemAddTime;
        private IExtension extensionObject;

        /// <summary>
        /// lastBuyTime and buyTimes are independent: updating one does not touch the other, and
        /// each is serialized according to its own flag.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="lastBuyTime", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public uint lastBuyTime
        {
            get
            {
                return (this._lastBuyTime ?? 0);
            }
            set
            {
                this._lastBuyTime = new uint?(value);
            }
        }

        [Browsable(false), XmlIgnore]
        public bool lastBuyTimeSpecified
        {
            get
            {
                return this._lastBuyTime.HasValue;
            }
            set
            {
                // Example: with lastBuyTime unset, setting true stores 0 and makes it present.
                // With lastBuyTime 500, setting false clears it to null, and setting true again
                // stores 0, not 500.
                if (value == !this._lastBuyTime.HasValue)
                {
                    this._lastBuyTime = value ? new uint?(this.lastBuyTime) : null;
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
        /// Nothing here enforces that activityId is unique across entries. Two entries with the
        /// same id in a list are both kept and both serialized.
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="activityId", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int activityId
        {
            get
            {
                return (this._activityId ?? 0);
            }
            set
            {
                this._activityId = new int?(value);
            }
        }

        [Browsable(false), XmlIgnore]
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
                    this._activityId = value ? new int?(this.activityId) : null;
                }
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
                    this._buyTimes = value ? new uint?(this.buyTimes) : null;
                }
            }
        }

        /// <summary>
        /// Unsigned counter; a decrement from 0 in calling code wraps to the uint maximum instead
        /// of going negative.
        /// </summary>
        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="buyTimes", DataFormat=DataFormat.TwosComplement)]
        public uint buyTimes
        {
            get
            {
                return (this._buyTimes ?? 0);
            }
            set
            {
                this._buyTimes = new uint?(value);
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

        /// <summary>
        /// protobuf-net uses this to park fields with tags 8 and above, or any tag not declared
        /// here, so they are written back out unchanged.
        /// </summary>
        ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [Browsable(false), XmlIgnore]
        public bool itemAddTimesSpecified
        {
            get
            {
                return this._itemAddTimes.HasValue;
            }
            set
            {
                if (value == !this._itemAddTimes.HasValue)
                {
                    this._itemAddTimes = value ? new uint?(this.itemAddTimes) : null;
                }
            }
        }

        /// <summary>
        /// Tag 6. Counted apart from buyTimes, with its own time field under tag 7.
        /// </summary>
        [ProtoMember(6, IsRequired=false, Name="itemAddTimes", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public uint itemAddTimes
        {
            get
            {
                return (this._itemAddTimes ?? 0);
            }
            set
            {
                this._itemAddTimes = new uint?(value);
            }
        }

        private bool ShouldSerializeitemAddTimes()
        {
            return this.itemAddTimesSpecified;
        }

        private void ResetitemAddTimes()
        {
            this.itemAddTimesSpecified = false;
        }

        /// <summary>
        /// Assigning 0 still marks this present and writes it, which differs on the wire from never
        /// assigning it.
        /// </summary>
        [ProtoMember(7, IsRequired=false, Name="lastItemAddTime", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public uint lastItemAddTime
        {
            get
            {
                return (this._lastItemAddTime ?? 0);
            }
            set
            {
                this._lastItemAddTime = new uint?(value);
            }
        }

        [Browsable(false), XmlIgnore]
        public bool lastItemAddTimeSpecified
        {
            get
            {
                return this._lastItemAddTime.HasValue;
            }
            set
            {
                if (value == !this._lastItemAddTime.HasValue)
                {
                    this._lastItemAddTime = value ? new uint?(this.lastItemAddTime) : null;
                }
            }
        }

        private bool ShouldSerializelastItemAddTime()
        {
            return this.lastItemAddTimeSpecified;
        }

        private void ResetlastItemAddTime()
        {
            this.lastItemAddTimeSpecified = false;
        }

        [XmlIgnore, Browsable(false)]
        public bool lastTimeSpecified
        {
            get
            {
                return this._lastTime.HasValue;
            }
            set
            {
                if (value == !this._lastTime.HasValue)
                {
                    this._lastTime = value ? new uint?(this.lastTime) : null;
                }
            }
        }

        /// <summary>
        /// Tag 2. An unset lastTime reads as 0, the same as an explicit 0, so callers comparing
        /// times should check lastTimeSpecified if the difference matters.
        /// </summary>
        [DefaultValue(0), ProtoMember(2, IsRequired=false, Name="lastTime", DataFormat=DataFormat.TwosComplement)]
        public uint lastTime
        {
            get
            {
                return (this._lastTime ?? 0);
            }
            set
            {
                this._lastTime = new uint?(value);
            }
        }

        private bool ShouldSerializelastTime()
        {
            return this.lastTimeSpecified;
        }

        private void ResetlastTime()
        {
            this.lastTimeSpecified = false;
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
        /// protobuf-net consults this by name before writing tag 1. It returns false after
        /// Resettimes or before any assignment.
        /// </summary>
        private bool ShouldSerializetimes()
        {
            return this.timesSpecified;
        }

        private void Resettimes()
        {
            this.timesSpecified = false;
        }

        /// <summary>
        /// A signed counter; negative values are accepted and encode as ten-byte varints under
        /// TwosComplement.
        /// </summary>
        [DefaultValue(0), ProtoMember(1, IsRequired=false, Name="times", DataFormat=DataFormat.TwosComplement)]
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
    }
}
