/*
 * Stores five optional values, nextGiftRefreshTime, dailyGiftCount, nextGetGiftTime,
 * offExpGainCount and lastOffExpTimeGainTime, numbered 1 to 5 for protobuf-net. Each is backed by
 * a nullable field. The public property reads 0 when unset and marks the field set on any
 * assignment, while the Specified property reports and toggles that state. The private
 * ShouldSerialize and Reset methods, which protobuf-net finds through their names, tie
 * serialization to the same flag. dailyGiftCount is the only signed member. An extension object
 * keeps unrecognized fields across a deserialize and serialize cycle.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace DB
{
    [Serializable, ProtoContract(Name="RoleGuildWelfare")]
    public class RoleGuildWelfare : IExtensible
    {
        /// <summary>
        /// Each nullable backing field is null until it is assigned or read from the wire. Null and
        /// 0 read the same through the getters, so code that must tell them apart has to check the
        /// Specified flag.
        /// </summary>
        private uint? _nextGiftRefreshTime;
        private int? _dailyGiftCount;
        private uint? _nextGetGiftTime;
        private uint? _offExpGainCount;
        private uint? _lastOffExpTimeGainTime;
        /// <summary>
        /// Extensible.GetExtensionObject creates this when called with createIfMissing true;
        /// otherwise it can stay null.
        /// </summary>
        private IExtension extensionObject;
        
        [ProtoMember(1, IsRequired=false, Name="nextGiftRefreshTime", DataFormat=DataFormat.TwosComplement)]
        public uint nextGiftRefreshTime
        {
            get
            {
                uint? local1 = this._nextGiftRefreshTime;
                if (local1 == null)
                {
                    return 0;
                }
                return local1.GetValueOrDefault();
            }
            set
            {
                this._nextGiftRefreshTime = new uint?(value);
            }
        }
        [XmlIgnore, Browsable(false)]
        public bool nextGiftRefreshTimeSpecified
        {
            get
            {
                return this._nextGiftRefreshTime.HasValue;
            }
            set
            {
                // The condition is true only when the requested state differs from the current
                // one. Repeated writes of the same flag do nothing and never overwrite a stored
                // time.
                if (value == !this._nextGiftRefreshTime.HasValue)
                {
                    RoleGuildWelfare trole = this;
                    // Turning on an unset field stores the getter result, which is 0 because the
                    // field is null. Turning it off drops any value.
                    trole._nextGiftRefreshTime = !value ? new uint?() : new uint?(this.nextGiftRefreshTime);
                }
            }
        }
        private bool ShouldSerializenextGiftRefreshTime()
        {
            return this.nextGiftRefreshTimeSpecified;
        }
        private void ResetnextGiftRefreshTime()
        {
            this.nextGiftRefreshTimeSpecified = false;
        }
        /// <summary>
        /// This member is signed and uses TwosComplement, so a negative dailyGiftCount is encoded
        /// as a ten-byte varint. Values of 0 and up encode as the uint fields do.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="dailyGiftCount", DataFormat=DataFormat.TwosComplement)]
        public int dailyGiftCount
        {
            get
            {
                int? local1 = this._dailyGiftCount;
                if (local1 == null)
                {
                    return 0;
                }
                return local1.GetValueOrDefault();
            }
            set
            {
                this._dailyGiftCount = new int?(value);
            }
        }
        [Browsable(false), XmlIgnore]
        public bool dailyGiftCountSpecified
        {
            get
            {
                return this._dailyGiftCount.HasValue;
            }
            set
            {
                if (value == !this._dailyGiftCount.HasValue)
                {
                    RoleGuildWelfare trole = this;
                    trole._dailyGiftCount = !value ? new int?() : new int?(this.dailyGiftCount);
                }
            }
        }
        private bool ShouldSerializedailyGiftCount()
        {
            return this.dailyGiftCountSpecified;
        }
        /// <summary>
        /// protobuf-net uses this to clear the member. Because it routes through the flag,
        /// dailyGiftCount then reads 0 and is omitted on the next write.
        /// </summary>
        private void ResetdailyGiftCount()
        {
            this.dailyGiftCountSpecified = false;
        }
        [ProtoMember(3, IsRequired=false, Name="nextGetGiftTime", DataFormat=DataFormat.TwosComplement)]
        public uint nextGetGiftTime
        {
            get
            {
                uint? local1 = this._nextGetGiftTime;
                if (local1 == null)
                {
                    return 0;
                }
                return local1.GetValueOrDefault();
            }
            set
            {
                this._nextGetGiftTime = new uint?(value);
            }
        }
        [Browsable(false), XmlIgnore]
        public bool nextGetGiftTimeSpecified
        {
            get
            {
                return this._nextGetGiftTime.HasValue;
            }
            set
            {
                if (value == !this._nextGetGiftTime.HasValue)
                {
                    RoleGuildWelfare trole = this;
                    trole._nextGetGiftTime = !value ? new uint?() : new uint?(this.nextGetGiftTime);
                }
            }
        }
        private bool ShouldSerializenextGetGiftTime()
        {
            return this.nextGetGiftTimeSpecified;
        }
        private void ResetnextGetGiftTime()
        {
            this.nextGetGiftTimeSpecified = false;
        }
        /// <summary>
        /// Assigning 0 here still marks the field specified. An explicit 0 is written, which
        /// differs on the wire from never having been set.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="offExpGainCount", DataFormat=DataFormat.TwosComplement)]
        public uint offExpGainCount
        {
            get
            {
                uint? local1 = this._offExpGainCount;
                if (local1 == null)
                {
                    return 0;
                }
                return local1.GetValueOrDefault();
            }
            set
            {
                this._offExpGainCount = new uint?(value);
            }
        }
        [Browsable(false), XmlIgnore]
        public bool offExpGainCountSpecified
        {
            get
            {
                return this._offExpGainCount.HasValue;
            }
            set
            {
                if (value == !this._offExpGainCount.HasValue)
                {
                    RoleGuildWelfare trole = this;
                    trole._offExpGainCount = !value ? new uint?() : new uint?(this.offExpGainCount);
                }
            }
        }
        private bool ShouldSerializeoffExpGainCount()
        {
            return this.offExpGainCountSpecified;
        }
        private void ResetoffExpGainCount()
        {
            this.offExpGainCountSpecified = false;
        }
        /// <summary>
        /// Field 5 is optional like the others: a message missing it deserializes without error,
        /// and the getter returns 0.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="lastOffExpTimeGainTime", DataFormat=DataFormat.TwosComplement)]
        public uint lastOffExpTimeGainTime
        {
            get
            {
                uint? local1 = this._lastOffExpTimeGainTime;
                if (local1 == null)
                {
                    return 0;
                }
                return local1.GetValueOrDefault();
            }
            set
            {
                this._lastOffExpTimeGainTime = new uint?(value);
            }
        }
        [XmlIgnore, Browsable(false)]
        public bool lastOffExpTimeGainTimeSpecified
        {
            get
            {
                return this._lastOffExpTimeGainTime.HasValue;
            }
            set
            {
                if (value == !this._lastOffExpTimeGainTime.HasValue)
                {
                    RoleGuildWelfare trole = this;
                    trole._lastOffExpTimeGainTime = !value ? new uint?() : new uint?(this.lastOffExpTimeGainTime);
                }
            }
        }
        private bool ShouldSerializelastOffExpTimeGainTime()
        {
            return this.lastOffExpTimeGainTimeSpecified;
        }
        private void ResetlastOffExpTimeGainTime()
        {
            this.lastOffExpTimeGainTimeSpecified = false;
        }
        /// <summary>
        /// This is an explicit interface implementation, so the extension object is reached only
        /// through an IExtensible reference, for example by protobuf-net while handling unknown
        /// fields.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
