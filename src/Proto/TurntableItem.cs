/*
 * Describes one prize entry as seven optional unsigned protobuf fields numbered 1 to 7, each
 * varint-encoded. Every field uses the same scheme: a nullable backing value and a property that
 * reads 0 when it is null. A Specified flag reports and toggles that null state, and private
 * ShouldSerialize and Reset methods call the flag. Only non-null fields are written, so a value,
 * even 0, must be assigned for it to reach the wire; the extension storage keeps fields this
 * contract does not declare.
 */
namespace Proto
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Xml.Serialization;

    [ProtoContract(Name="TurntableItem")]
    [Serializable]
    public class TurntableItem : IExtensible
    {
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// All seven backing fields start null, so a fresh instance serialises to an empty message.
        /// </summary>
        private uint? _itemId = null;
        private uint? _itemNum = null;
        private uint? _bind = null;
        private uint? _rate = null;
        private uint? _beginlvl = null;
        private uint? _endlvl = null;
        private uint? _isshow = null;
        /// <summary>
        /// 抽中的物品id
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="itemId", DataFormat=DataFormat.TwosComplement)]
        public uint itemId
        {
            get
            {
                // Returns 0 when no item id has been assigned or read; check itemIdSpecified to
                // tell that apart from an item id of 0.
                return (uint)(this._itemId ?? 0);
            }
            set
            {
                this._itemId = new uint?(value);
            }
        }
        /// <summary>
        /// 数量
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="itemNum", DataFormat=DataFormat.TwosComplement)]
        public uint itemNum
        {
            get
            {
                return (uint)(this._itemNum ?? 0);
            }
            set
            {
                this._itemNum = new uint?(value);
            }
        }
        /// <summary>
        /// 是否绑定
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="bind", DataFormat=DataFormat.TwosComplement)]
        public uint bind
        {
            get
            {
                // Kept as a uint on the wire; the code does not restrict it to 0 or 1.
                return (uint)(this._bind ?? 0);
            }
            set
            {
                this._bind = new uint?(value);
            }
        }

        /// <summary>
        /// Field 4 has no range check or normalisation here, and an unset rate reads 0. Nothing in
        /// this class relates it to the rate of any other entry.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="rate", DataFormat=DataFormat.TwosComplement)]
        public uint rate
        {
            get
            {
                return (uint)(this._rate ?? 0);
            }
            set
            {
                this._rate = new uint?(value);
            }
        }
        /// <summary>
        /// 开始等级
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="beginlvl", DataFormat=DataFormat.TwosComplement)]
        public uint beginlvl
        {
            get
            {
                // The explicit cast on the 0 fallback gives the same result as the other getters:
                // an unset beginlvl reads 0.
                return (uint)(this._beginlvl ?? ((uint)0));
            }
            set
            {
                this._beginlvl = new uint?(value);
            }
        }
        /// <summary>
        /// 结束等级
        /// </summary>
        [ProtoMember(6, IsRequired=false, Name="endlvl", DataFormat=DataFormat.TwosComplement)]
        public uint endlvl
        {
            get
            {
                return (uint)(this._endlvl ?? 0);
            }
            set
            {
                this._endlvl = new uint?(value);
            }
        }
        /// <summary>
        /// 是否展示
        /// </summary>
        [ProtoMember(7, IsRequired=false, Name="isshow", DataFormat=DataFormat.TwosComplement)]
        public uint isshow
        {
            get
            {
                // Like bind, a numeric flag with no range check; unset reads 0.
                return (uint)(this._isshow ?? 0);
            }
            set
            {
                this._isshow = new uint?(value);
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool itemIdSpecified
        {
            get
            {
                return (null != this._itemId);
            }
            set
            {
                // Runs only on a change of state. Turning the flag on while the id is null stores
                // itemId's fallback, 0, and makes it present. Turning it off discards whatever id
                // was set, so a later read gives 0.
                if (value == (null == this._itemId))
                {
                    this._itemId = value ? new uint?(this.itemId) : null;
                }
            }
        }

        [Browsable(false), XmlIgnore]
        public bool itemNumSpecified
        {
            get
            {
                return (null != this._itemNum);
            }
            set
            {
                if (value == (null == this._itemNum))
                {
                    this._itemNum = value ? new uint?(this.itemNum) : null;
                }
            }
        }

        [Browsable(false), XmlIgnore]
        public bool bindSpecified
        {
            get
            {
                return (null != this._bind);
            }
            set
            {
                if (value == (null == this._bind))
                {
                    this._bind = value ? new uint?(this.bind) : null;
                }
            }
        }

        [Browsable(false), XmlIgnore]
        public bool rateSpecified
        {
            get
            {
                return (null != this._rate);
            }
            set
            {
                if (value == (null == this._rate))
                {
                    this._rate = value ? new uint?(this.rate) : null;
                }
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool beginlvlSpecified
        {
            get
            {
                return (null != this._beginlvl);
            }
            set
            {
                if (value == (null == this._beginlvl))
                {
                    this._beginlvl = value ? new uint?(this.beginlvl) : null;
                }
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool endlvlSpecified
        {
            get
            {
                return (null != this._endlvl);
            }
            set
            {
                if (value == (null == this._endlvl))
                {
                    this._endlvl = value ? new uint?(this.endlvl) : null;
                }
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool isshowSpecified
        {
            get
            {
                return (null != this._isshow);
            }
            set
            {
                if (value == (null == this._isshow))
                {
                    this._isshow = value ? new uint?(this.isshow) : null;
                }
            }
        }

        /// <summary>
        /// When asked, lazily creates the holder for wire fields that have no ProtoMember here, so
        /// they are carried through a read followed by a write.
        /// </summary>
        ProtoBuf.IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// protobuf-net calls methods following this ShouldSerialize-plus-name pattern to decide
        /// whether to emit a member; each one here returns the matching Specified flag.
        /// </summary>
        private bool ShouldSerializeitemId()
        {
            return this.itemIdSpecified;
        }

        private bool ShouldSerializeitemNum()
        {
            return this.itemNumSpecified;
        }

        private bool ShouldSerializebind()
        {
            return this.bindSpecified;
        }

        private bool ShouldSerializerate()
        {
            return this.rateSpecified;
        }

        private bool ShouldSerializebeginlvl()
        {
            return this.beginlvlSpecified;
        }

        private bool ShouldSerializeendlvl()
        {
            return this.endlvlSpecified;
        }

        private bool ShouldSerializeisshow()
        {
            return this.isshowSpecified;
        }

        /// <summary>
        /// Reset methods clear a field by setting its Specified flag to false, which nulls the
        /// backing value so the field is skipped on the next write.
        /// </summary>
        private void ResetitemId()
        {
            this.itemIdSpecified = false;
        }

        private void ResetitemNum()
        {
            this.itemNumSpecified = false;
        }

        private void Resetbind()
        {
            this.bindSpecified = false;
        }

        private void Resetrate()
        {
            this.rateSpecified = false;
        }

        private void Resetbeginlvl()
        {
            this.beginlvlSpecified = false;
        }

        private void Resetendlvl()
        {
            this.endlvlSpecified = false;
        }

        /// <summary>
        /// Afterwards isshow reads 0 and isshowSpecified is false.
        /// </summary>
        private void Resetisshow()
        {
            this.isshowSpecified = false;
        }
    }
}
