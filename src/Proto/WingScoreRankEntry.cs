/*
 * Describes one rank band keyed by wing score. It holds unsigned fields for score, times, minRank
 * and maxRank, raw byte arrays for picId and name, and a repeated list of ActivityItem rewards.
 * The scalars use nullable backing values that read as 0 when absent, while the byte arrays have
 * no fallback and read null. Each Specified flag mirrors whether its backing value is null, and
 * the private ShouldSerialize and Reset methods use those flags, so only present fields are
 * written. The reward list is created with the object and filled in place.
 */
namespace Proto
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Xml.Serialization;

    [Serializable, ProtoContract(Name="WingScoreRankEntry")]
    public class WingScoreRankEntry : IExtensible
    {
        private ProtoBuf.IExtension extensionObject;
        private uint? _wingScore = null;
        private uint? _takeTimes = null;
        /// <summary>
        /// Byte arrays are kept by reference: the setter stores the caller's array without copying,
        /// so later changes to that array show up in the message.
        /// </summary>
        private byte[] _picId = null;
        /// <summary>
        /// minRank and maxRank are independent; nothing here orders them or checks that minRank is
        /// not above maxRank.
        /// </summary>
        private uint? _minRank = null;
        private uint? _maxRank = null;
        private byte[] _name = null;
        private readonly List<ActivityItem> _awardItems = new List<ActivityItem>();
        /// <summary>
        /// 翅膀评分值
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="wingScore", DataFormat=DataFormat.TwosComplement)]
        public uint wingScore
        {
            get
            {
                return (uint)(this._wingScore ?? 0);
            }
            set
            {
                this._wingScore = new uint?(value);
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
                // An unset count reads 0, the same as a count of 0 that was sent explicitly.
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
                // Returns null when unset, unlike the uint properties that fall back to 0, so
                // callers need a null check.
                return this._picId;
            }
            set
            {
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
                // A list has no IsRequired flag; an empty list simply writes no field 6 entries.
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
                return this._name;
            }
            set
            {
                // Assigning null here has the same effect as nameSpecified = false.
                this._name = value;
            }
        }

        [Browsable(false), XmlIgnore]
        public bool wingScoreSpecified
        {
            get
            {
                return (null != this._wingScore);
            }
            set
            {
                // State changes only when the request differs from the current one. With the score
                // unset, true stores 0 and makes it present; with a score set, false nulls it.
                if (value == (null == this._wingScore))
                {
                    this._wingScore = value ? new uint?(this.wingScore) : null;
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
                // Any non-null array counts as present, including an empty one of length 0.
                return (null != this._picId);
            }
            set
            {
                // Setting false while an array is held drops the reference, so the field is
                // skipped on write.
                if (value == (null == this._picId))
                {
                    this._picId = value ? this.picId : null;
                }
            }
        }

        [XmlIgnore, Browsable(false)]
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

        [Browsable(false), XmlIgnore]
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

        [Browsable(false), XmlIgnore]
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
        /// Returns the per-instance holder for undeclared wire fields, created on demand when
        /// createIfMissing is true.
        /// </summary>
        ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        private bool ShouldSerializewingScore()
        {
            return this.wingScoreSpecified;
        }

        private bool ShouldSerializetakeTimes()
        {
            return this.takeTimesSpecified;
        }

        /// <summary>
        /// For picId and name this is a null test on the array, so assigning an empty array still
        /// emits the field.
        /// </summary>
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
        /// Each Reset clears through the Specified setter. For the byte-array fields the property
        /// then returns null; for the uint fields it returns 0.
        /// </summary>
        private void ResetwingScore()
        {
            this.wingScoreSpecified = false;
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
            this.nameSpecified = false;
        }
    }
}
