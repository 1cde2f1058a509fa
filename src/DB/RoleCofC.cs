/*
 * Carries two optional unsigned values, lastSaleTime and saleCount, as a protobuf-net message.
 * Each uses a nullable backing field and a getter that defaults to 0. A Specified flag is driven
 * by whether a value is stored, and the serializer calls ShouldSerialize and Reset hooks so unset
 * fields stay off the wire. The extension object keeps fields this class does not declare, so a
 * message that is read and rewritten loses none of them.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace DB
{
    [Serializable, ProtoContract(Name="RoleCofC")]
    public class RoleCofC : IExtensible
    {
        private uint? _lastSaleTime;
        private uint? _saleCount;
        private IExtension extensionObject;
        
        /// <summary>
        /// Field numbers 1 and 2 fix the wire identity. Renaming the property is harmless, but
        /// changing the number breaks reading data already stored.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="lastSaleTime", DataFormat=DataFormat.TwosComplement)]
        public uint lastSaleTime
        {
            get
            {
                uint? local1 = this._lastSaleTime;
                if (local1 == null)
                {
                    return 0;
                }
                return local1.GetValueOrDefault();
            }
            set
            {
                this._lastSaleTime = new uint?(value);
            }
        }
        [Browsable(false), XmlIgnore]
        public bool lastSaleTimeSpecified
        {
            get
            {
                return this._lastSaleTime.HasValue;
            }
            set
            {
                // False on a set field drops the value. True on an unset field stores 0, so
                // setting true and then reading gives 0, and the field is now written.
                if (value == !this._lastSaleTime.HasValue)
                {
                    RoleCofC hofc = this;
                    hofc._lastSaleTime = !value ? new uint?() : new uint?(this.lastSaleTime);
                }
            }
        }
        private bool ShouldSerializelastSaleTime()
        {
            return this.lastSaleTimeSpecified;
        }
        /// <summary>
        /// Reset goes through the flag, so afterwards lastSaleTime reads 0 and is no longer
        /// serialized.
        /// </summary>
        private void ResetlastSaleTime()
        {
            this.lastSaleTimeSpecified = false;
        }
        [ProtoMember(2, IsRequired=false, Name="saleCount", DataFormat=DataFormat.TwosComplement)]
        public uint saleCount
        {
            get
            {
                uint? local1 = this._saleCount;
                if (local1 == null)
                {
                    return 0;
                }
                return local1.GetValueOrDefault();
            }
            set
            {
                this._saleCount = new uint?(value);
            }
        }
        [XmlIgnore, Browsable(false)]
        public bool saleCountSpecified
        {
            get
            {
                return this._saleCount.HasValue;
            }
            set
            {
                if (value == !this._saleCount.HasValue)
                {
                    RoleCofC hofc = this;
                    hofc._saleCount = !value ? new uint?() : new uint?(this.saleCount);
                }
            }
        }
        private bool ShouldSerializesaleCount()
        {
            return this.saleCountSpecified;
        }
        private void ResetsaleCount()
        {
            this.saleCountSpecified = false;
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
